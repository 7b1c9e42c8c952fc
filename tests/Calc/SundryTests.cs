using System;
using Xunit;

namespace PE.Tests.Calc
{
    // Sundry members (010 FenvoRo.LX.clsLX), 非抗震, C25 B bars 34d; A bars get two 180° hooks of 6.25d.
    public class SundryTests
    {
        static PE.GJ.clsJPackages Calc(string p_kind, params string[] p_cols)
        {
            return PartRun.Run("非抗震", PartRun.Xml(p_kind, new string[0], p_cols),
                w => new FenvoRo.LX.clsLX("LX", p_kind, 1, w).GetGangJPackages());
        }

        [Fact]
        public void Eave_A1Section()
        {
            // 挑檐截面样式A-1 defaults: support 240, slab 600 x 100, upstand 80 x 400, B8@200 (15d end), A6@200; cover 15.
            PE.GJ.clsJPackages packs = Calc("挑檐", "Name=TY1", "Num=1", "Code=1", "L=6000");
            PE.GJ.clsJPackage p = packs[0];
            // Upstand 80-30 / 400-30 / 80-30 / slab 100-30 / 240+600+80-30 / 15*8; over 5970/200 -> 30+1.
            Assert.Equal("31 B8 504|A=50,B=370,C=50,D=70,E=890,F=120", PartRun.Of(p, "受力筋"));
            Assert.Equal(1550, PartRun.Bar(p, "受力筋").Len);
            // Along 6000-30: in the slab 进位((600-50)/200) = 3, in the upstand 进位((400-100-15)/200)+1 = 3.
            Assert.Equal("3 A6 001|A=5970", PartRun.Of(p, "分布筋(平板)"));
            Assert.Equal("3 A6 001|A=5970", PartRun.Of(p, "分布筋(竖板)"));
            Assert.Equal(6045, PartRun.Bar(p, "分布筋(竖板)").Len);
        }

        [Fact]
        public void Chairs_UprightAndInclined()
        {
            // Kind 0: feet 150/100, leg 120-15-10 = 95, Area 20 x 1. Kind 1 (60°): legs (200-15-10)/cos30 = 202, top 100;
            // Area 15 x 2 a unit x Num 2.
            PE.GJ.clsJPackages packs = Calc("马凳筋", "Code=MD1~MD2", "Num=1~2", "Kind=0~1", "Area=20~15", "H=120~200", "D=10~10", "J=B12~2A10");
            Assert.Equal(1, packs.Count);
            Assert.Equal("20 B12 435|A=150,B=95,C=100", PartRun.Of(packs[0], "MD1"));
            Assert.Equal(440, PartRun.Bar(packs[0], "MD1").Len);
            Assert.Equal("60 A10 354|A=202,B=100", PartRun.Of(packs[0], "MD2"));
            Assert.Equal(504, PartRun.Bar(packs[0], "MD2").Len);
        }

        [Fact]
        public void OpeningBars_WidthPlusTwoExtensions()
        {
            PE.GJ.clsJPackages packs = Calc("洞口加筋", "Code=DK1~DK2", "Num=2~1", "KD=800~1000+200", "L=400~300", "J=2B12~2A10+2B14");
            PE.GJ.clsJCollection jc = packs[0].JCollection;
            Assert.Equal(3, jc.Count);
            Assert.Equal("4 B12 000|A=1600", PartRun.Of(packs[0], "DK1"));
            // 1000+200 + 2*300; the A bars take shape 001 (hooked: +2*6.25*10).
            Assert.Equal("2 A10 001|A=1800", jc[1].Num + " " + jc[1].Rate + jc[1].Dia + " " + jc[1].Code);
            Assert.Equal(1925, jc[1].Len);
            Assert.Equal("2 B14 000|A=1800", jc[2].Num + " " + jc[2].Rate + jc[2].Dia + " " + jc[2].Code);
        }

        [Fact]
        public void Trench_RingBeamBarsAndDeduction_GetTheirOwnIDs()
        {
            // 地沟截面-1 defaults: ring beam 2B12 and A6@200 stirrups, deck A8@150 / A6@200; 10000 in 3000 pieces, 500 off.
            PE.GJ.clsJPackages packs = Calc("地沟", "Name=DG1", "Num=1", "Code=1", "L=10000", "L_GB=3000", "L_GB_Del=500");
            PE.GJ.clsJPackage p = packs[0];
            // The remainder piece's Y bars keep their own label; the deduction, the ring-beam bars and both stirrups get theirs.
            Assert.Equal("地沟-*Y方向筋-#2-@0@0-#1", p.JCollection[3].ID);
            Assert.Equal("地沟-*钢筋扣减-@0@0-#1", PartRun.Bar(p, "纵向筋(扣减)").ID);
            Assert.Equal("地沟-*圈梁纵筋-@0@0-#1", PartRun.Bar(p, "圈梁纵筋").ID);
            Assert.Equal("-*箍筋-#1-@0@0-#1", p.JCollection[6].ID);
            Assert.Equal("-*箍筋-#2-@0@0-#1", p.JCollection[7].ID);
        }

        [Fact]
        public void KindWithoutRoutine_GivesNoBars()
        {
            Assert.Equal(0, Calc("栏板", "Name=LB1", "Num=1").Count);
        }
    }
}
