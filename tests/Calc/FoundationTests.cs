using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Foundations (023 FenvoRo.Other): C30, 二级抗震, cover 40, 进位+1; laE 34d for B bars (d14 476, d16 544), 27d for A (d8 216).
    public class FoundationTests
    {
        [Fact]
        public void IsolatedFooting_BothWays_AndShortenedBarsOver2500()
        {
            // 双向间隔: a side over L_Spacing 2500 gets 0.9 bars, the two outer ones full length.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("独立基础", new[] { "BHC_J=40", "Kind_Spacing=双向间隔" },
                "Name=J-1~J-2", "Num=2~1", "L1=2400~3000", "L2=2000~2000", "J1=B12@150~B12@150", "J2=B12@200~B12@200"),
                w => new FenvoRo.Other.clsOtherParts("J", "独立基础", 1, w).GetGangJPackages());
            Assert.Equal(2, packs.Count);
            PE.GJ.clsJPackage p = packs[0];
            Assert.Equal(2, p.Num);
            // 2400-80 over (2000-80)/150 -> 13+1; 2000-80 over 2320/200 -> 12+1.
            Assert.Equal("14 B12 000|A=2320", PartRun.Of(p, "横向筋"));
            Assert.Equal("13 B12 000|A=1920", PartRun.Of(p, "纵向筋"));
            Assert.Equal(2, p.JCollection.Count);

            // 3000: 14 bars less the 2 outer ones at 3000*0.9 = 2700, then the 2 outer at 2920; 2000-80 over 2920/200 -> 15+1.
            p = packs[1];
            Assert.Equal("12 B12 000|A=2700", PartRun.Of(p, "横向筋"));
            Assert.Equal("2 B12 000|A=2920", p.JCollection[1].Num + " B12 " + p.JCollection[1].Code);
            Assert.Equal("16 B12 000|A=1920", PartRun.Of(p, "纵向筋"));
        }

        [Fact]
        public void SumpTwo_StraightWalls()
        {
            // 1500 x 1200 x 800 deep; top bars lapped by DaJie = M (the anchorage) at both ends.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("集水井(二)", new[] { "BHC_J=40", "CaleKind=进位+1",
                "Ico=集水井(二)|L1=1500,L2=1200,H=800,DaJie=M,J_Up1=B16@200,J_Up2=B16@200,J_Down1=B14@150,J_Down2=B14@150,J_Side=B12@200" }),
                w => new FenvoRo.Other.clsOtherParts("JSJ", "集水井(二)", 1, w).GetGangJPackages());
            PE.GJ.clsJPackage p = packs[0];
            Assert.Equal(6, p.JCollection.Count);
            // 1500+2*544 over 1200/200 -> 6+1; 1200+2*544 over 1500/200 -> 8+1.
            Assert.Equal("7 B16 000|A=2588", PartRun.Of(p, "上层横向筋"));
            Assert.Equal("9 B16 000|A=2288", PartRun.Of(p, "上层纵向筋"));
            // Bottom 1500-80 with both legs up the wall and anchored: 800+476; over 1120/150 -> 8+1 and 1420/150 -> 10+1.
            Assert.Equal("9 B14 200|A=1420,B=1276,C=1276", PartRun.Of(p, "横向底筋"));
            Assert.Equal("11 B14 200|A=1120,B=1276,C=1276", PartRun.Of(p, "纵向底筋"));
            Assert.Equal(3972, PartRun.Bar(p, "横向底筋").Len);
            // Walls: up the depth 800-40 -> 进位+1 of 200 = 5, less the bottom bar = 4 a wall, 2 walls each way.
            Assert.Equal("8 B12 000|A=1420", PartRun.Of(p, "井壁横向筋"));
            Assert.Equal("8 B12 000|A=1120", PartRun.Of(p, "井壁纵向筋"));
        }

        [Fact]
        public void SumpMiddle_SlopeFaceBars_TakeTheirOwnTags()
        {
            // 单孔集水井(中间) with its picture's defaults (A1 = B1 1500, D1 200), the bottom bars across and along differing.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("单孔集水井(中间)", new[] { "BHC_J=40", "CaleKind=进位+1",
                "Ico=单孔集水井(中间)|J_Blow1=B16@200,J_Blow2=B12@150" }),
                w => new FenvoRo.Other.clsOtherParts("JSJ", "单孔集水井(中间)", 1, w).GetGangJPackages());
            PE.GJ.clsJPackage p = packs[0];
            // Two slopes, run C1 600 over rise H2 600: 848-40 = 808 up each, less the bottom bar; the bars are
            // (1900+1900+600+600)/2-80 long. Across, J_Blow1 B16@200: 进位(808/200)+1-1 = 5 a slope.
            Assert.Equal("10 B16 000|A=2420", PartRun.Of(p, "坡面横向底筋"));
            // Along, J_Blow2 B12@150: 进位(808/150)+1-1 = 6 a slope.
            Assert.Equal("12 B12 000|A=2420", PartRun.Of(p, "坡面纵向底筋"));
        }

        [Fact]
        public void StripFooting_CornerTee_FreeEndButt_IntoFooting()
        {
            // Section TJ-1: 1200 wide (600 each side of the axis), B12@150 across, A8@250 along. Row 3 starts in the
            // isolated footing J-1 (2400 along the strip), a part of the project tree (clsCakeDJs).
            string tree = "<IcoCollection><A Name=\"工程\" Kind=\"Dir\"><B Name=\"J-1\" Kind=\"Leaf|独立基础|2\"/></A></IcoCollection>";
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("条形基础",
                new[] { "JM1=无梁条基剖面|Code=TJ-1,B_J=1200,B1_J=400,J_J=B12@150,FBJ_J=A8@250" },
                "Name=TJ1~TJ2~TJ3", "Num=1~1~1", "L=6000~6000~6000", "Code=TJ-1~TJ-1~TJ-1", "Kind_Left=L型连接~独立端~独立基础",
                "Code_Left=TJ-1~~J-1", "Kind_Right=T型连接~对接~独立端", "Code_Right=TJ-1~~"),
                w =>
                {
                    File.WriteAllText(w.SavePath + "worktree.xml", tree);
                    File.WriteAllText(w.SavePath + "2.xml", PartRun.Xml("独立基础", new string[0], "Name=J-1", "L1=2400", "L2=2000"));
                    return new FenvoRo.Other.clsTJ("TJ", "条形基础", 1, w).GetGangJPackages();
                });
            Assert.Equal(3, packs.Count);
            // Corner: bars run on 600-40 past the axis; tee: back 600 to the crossing strip's edge, then its
            // anchorage 27*8 = 216 (FBC_T empty): 6176 -> 进位(6176/150)+1 = 43 of 1200-80.
            Assert.Equal("43 B12 000|A=1120", PartRun.Of(packs[0], "条基主筋"));
            // Distribution 6000-600+216 at each end (anchored into the crossing strip), over 1120/250 -> 5+1.
            Assert.Equal("6 A8 001|A=5232", PartRun.Of(packs[0], "分布筋"));
            Assert.Equal(5332, PartRun.Bar(packs[0], "分布筋").Len);
            // Free end: on 600-40; butt end: -40: 6520 -> 44+1; distribution 6000+600-40 then +216 at the butt.
            Assert.Equal("45 B12 000|A=1120", PartRun.Of(packs[1], "条基主筋"));
            Assert.Equal("6 A8 001|A=6776", PartRun.Of(packs[1], "分布筋"));
            // Footing end: back 2400/2 and 50 more, free end on 560: 5310 -> 36+1; distribution 6000-1200+216+560.
            Assert.Equal("37 B12 000|A=1120", PartRun.Of(packs[2], "条基主筋"));
            Assert.Equal("6 A8 001|A=5576", PartRun.Of(packs[2], "分布筋"));
        }

        [Fact]
        public void StripFooting_RingBeamStirrups_CrossFootingWidth()
        {
            // Three free-ended TJ-1 runs with the section's 240 x 240 ring beam, A6@200: none, a crossing footing given as
            // a plain width 500, and the same width in brackets after a name.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("条形基础",
                new[] { "JM1=无梁条基剖面|Code=TJ-1,B_J=1200,B1_J=400,J_J=B12@150,FBJ_J=A8@250" },
                "Name=TJ1~TJ2~TJ3", "Num=1~1~1", "L=6000~6000~6000", "Code=TJ-1~TJ-1~TJ-1", "Kind_Left=独立端~独立端~独立端",
                "Code_Left=~~", "Kind_Right=独立端~独立端~独立端", "Code_Right=~~", "Cross_DJ=~500~J(500)"),
                w => new FenvoRo.Other.clsTJ("TJ", "条形基础", 1, w).GetGangJPackages());
            Assert.Equal("32 A6 300|A=202,B=202", Stirrup(packs[0]));
            // The footing takes its 500 and 100 more off the stirrup run and adds one stirrup, however it is written.
            Assert.Equal("30 A6 300|A=202,B=202", Stirrup(packs[2]));
            Assert.Equal("30 A6 300|A=202,B=202", Stirrup(packs[1]));
        }

        // The ring beam's stirrups, the last bar of a one-segment run.
        static string Stirrup(PE.GJ.clsJPackage p_pack)
        {
            PE.GJ.clsSingleJ b = p_pack.JCollection[p_pack.JCollection.Count - 1];
            return b.Num + " " + b.Rate + b.Dia + " " + b.Code;
        }

        [Fact]
        public void StripFooting_Quantities_RowWithAnUnknownSegmentCode()
        {
            // A run of two segments, TJ-1 and TJ-9, the second not yet defined.
            PE.WorkNum.clsWorkNumPackages wn = null;
            PartRun.Run("二级抗震", PartRun.Xml("条形基础", new[] { "WorkNumSetup=HNT|混凝土|立方||是,",
                "JM1=无梁条基剖面|Code=TJ-1,B_J=1200,B1_J=400,J_J=B12@150,FBJ_J=A8@250" },
                "Name=TJ1", "Num=1", "L=6000,3000", "Code=TJ-1,TJ-9", "Kind_Left=独立端", "Code_Left=", "Kind_Right=独立端", "Code_Right="),
                w =>
                {
                    FenvoRo.Other.clsTJ tj = new FenvoRo.Other.clsTJ("TJ", "条形基础", 1, w);
                    wn = new FenvoRo.Other.clsWorkNum_TJ(tj).GetWorkNumPackages();
                    return tj.GetGangJPackages();
                });
            // TJ-9 is no section of the part: only TJ-1 is taken off, 1.2*0.2 + (1.2+0.4)/2*0.2 over 6000 and the
            // free end's 600.
            Assert.Equal(1, wn.Count);
            wn[0].GetMatePackage(0).CaleWorkNum();
            Assert.Equal(2.64, wn[0].GetMatePackage(0).WorkNum);
        }

        [Fact]
        public void PlainStrip_MainBars_WidthLessCovers_ShortenedOver2500()
        {
            // 无梁条基 with its definition's own main parameters: 6000-80 over 150 -> 40+1 bars across the width.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("无梁条基", new string[0],
                "Name=TJ1~TJ2", "Num=1~1", "L=6000~6000", "KD=1200~3000", "J1=B12@150~B12@150", "J2=A8@250~A8@250"),
                w => new FenvoRo.Other.clsOtherParts("TJ", "无梁条基", 1, w).GetGangJPackages());
            Assert.Equal("41 B12 000|A=1120", PartRun.Of(packs[0], "条基主筋"));
            // Over L_Spacing 2500: (3000-80)*0.9 = 2628.
            Assert.Equal("41 B12 000|A=2628", PartRun.Of(packs[1], "条基主筋"));
        }

        [Fact]
        public void Combined_Plinth_SlopedSides()
        {
            // 基敦-1: 1500 x 1500 base, slopes 300 out over H_J 600.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("集水井、电梯井、基敦、基坑综合", new[] { "BHC_J=40" },
                "Name=JD1", "Num=1", "Kind=基敦-1", "CalcKind=1",
                "Kind_Str=基敦-1|X=1500,Y=1500,X1=300,Y1=300,H_B=500,H_J=600,H_D=100,J_X=B14@200,J_Y=B14@200,J_Side=B12@200,WZ_Side=15*d"),
                w => new FenvoRo.Other.clsOtherParts("ZH", "集水井、电梯井、基敦、基坑综合", 1, w).GetGangJPackages());
            PE.GJ.clsJPackage p = packs[0];
            Assert.Equal(6, p.JCollection.Count);
            // Bottom 1500-80, up each slope sqrt(300²+600²) = 670.8 + 476 -> 1147; over 1420/200 -> 8+1.
            Assert.Equal("9 B14 206|A=1420,B=1147,C=1147", PartRun.Of(p, "横向底筋"));
            Assert.Equal("9 B14 206|A=1420,B=1147,C=1147", PartRun.Of(p, "纵向底筋"));
            // Each sloped face: 进位((670-40)/200) - 1 = 3 bars of (1500+1800)/2-80 with 15d ends.
            Assert.Equal("3 B12 200|A=1720,B=180,C=180", PartRun.Of(p, "坡边筋1"));
            Assert.Equal("3 B12 200|A=1720,B=180,C=180", PartRun.Of(p, "坡边筋4"));
        }
    }
}
