/*
 * Runs pile caps and one standard part through PartRun.Run, which takes a seismic grade, the
 * part's XML from PartRun.Xml (shared defaults, then this part's values) and a factory that turns
 * the loaded work into steel packages. Each test then checks bar groups by name through
 * PartRun.Of, which gives "count grade+diameter shape|dimensions", and reads a single bar's length
 * or class through PartRun.Bar. The standard-part test also collects the quantity packages from
 * the same object inside the factory.
 */
using System;
using Xunit;

namespace PE.Tests.Calc
{
    // Pile caps (014 FenvoRo.Zhuang) and a standard part (012 FenvoRo.StandardParts.clsPrats): cover 40, 进位+1.
    public class PileCapTests
    {
        [Fact]
        public void RectangularCapA_TopAndBottomBothWays()
        {
            // The defaults array holds cover and rounding for every test, and the remaining
            // strings are this cap's own values. Top and bottom bars each take their own spacing
            // and bend length.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("矩形桩承台A", new[] { "BHC_J=40", "CaleKind=进位+1" },
                "Name=CT1", "Num=2", "L1=2000", "L2=1500", "H1=800", "J1_Up=B12@200", "J2_Up=B12@200", "WZ_Up=10*d",
                "J1_Down=B16@150", "J2_Down=B16@150", "WZ_Down=10*d"),
                w => new FenvoRo.Zhuang.clsZhuang("承台", "矩形桩承台A", 1, w).GetGangJPackages());
            // The cap gives one package, and its Num carries the part count instead of doubling
            // the bar counts.
            PE.GJ.clsJPackage p = packs[0];
            Assert.Equal(2, p.Num);
            // Top bars bent down 10d = 120: 2000-80 over (1500-80)/200 -> 8+1; 1500-80 over 1920/200 -> 10+1.
            Assert.Equal("9 B12 210|A=1920,B=120,C=120", PartRun.Of(p, "上部横向筋"));
            Assert.Equal("11 B12 210|A=1420,B=120,C=120", PartRun.Of(p, "上部纵向筋"));
            // Bottom bars bent up 160: over 1420/150 -> 10+1 and 1920/150 -> 13+1.
            Assert.Equal("11 B16 200|A=1920,B=160,C=160", PartRun.Of(p, "下部横向筋"));
            Assert.Equal("14 B16 200|A=1420,B=160,C=160", PartRun.Of(p, "下部纵向筋"));
            // The bar length is the three legs added up: 1920 + 160 + 160 = 2240.
            Assert.Equal(2240, PartRun.Bar(p, "下部横向筋").Len);
        }

        [Fact]
        public void HexagonalCap_CrossBarsAndThreeStrips()
        {
            // L1 1000 middle, L2 500 each side, half depth B2 600; bends 10d = 160.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("六边形桩承台",
                new[] { "BHC_J=40", "CaleKind=进位+1", "whetherWZ=是", "WZ_Down=10*d" },
                "Name=CT6", "Num=1", "L1=1000", "L2=500", "B2=600", "H2=1000", "J_Heng=B16@200", "J_Zong=B16@200"),
                w => new FenvoRo.Zhuang.clsZhuang_irregular("承台", "六边形桩承台", 1, w).GetGangJPackages());
            PE.GJ.clsJPackage p = packs[0];
            // There is one cross-bar group and three longitudinal strips, left, middle and right.
            Assert.Equal(4, p.JCollection.Count);
            // Across: the mean of 1000 and 2000 less 80, over 1200-80: 进位(1120/200)+1 = 7.
            Assert.Equal("7 B16 200|A=1420,B=160,C=160", PartRun.Of(p, "横向筋"));
            // Side strips: (0+1200)/2-80 over 500-40: 进位 -> 3; middle 1200-80 over 1000: 进位+1 -> 6.
            Assert.Equal("3 B16 200|A=520,B=160,C=160", PartRun.Of(p, "纵向筋(左边)"));
            Assert.Equal("6 B16 200|A=1120,B=160,C=160", PartRun.Of(p, "纵向筋(中间)"));
            // The right strip equals the left one because the single L2 value sets both side
            // widths.
            Assert.Equal("3 B16 200|A=520,B=160,C=160", PartRun.Of(p, "纵向筋(右边)"));
        }

        [Fact]
        public void IsoscelesThreePileCap_OddSlantedCount_DistributionBars()
        {
            // L1 1000, height L2 1200 (slanted side 1300), edge B1 300: tan = 2.4, slanted run 4*300*(2/3)*(12/13) = 738.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("等腰三桩承台", new[] { "BHC_J=40", "CaleKind=进位+1" },
                "Name=CT3", "Num=1", "L1=1000", "L2=1200", "B1=300", "H1=800", "J_Up_L=B12@200", "J_Down_L=B16@150",
                "J_Up_R=B12@200", "J_Down_R=B16@150", "J_Up=B12@200", "J_Down=B16@150", "J_Gu=A8@200", "J_FBJin=A8@200"),
                w => new FenvoRo.Zhuang.clsZhuang("承台", "等腰三桩承台", 1, w).GetGangJPackages());
            // The first three collection entries are the slanted groups, in this order.
            PE.GJ.clsJCollection jc = packs[0].JCollection;
            // 进位(638/200)+1 = 5 slanted bars: two pairs and a single middle bar.
            Assert.Equal("2 2 1", jc[0].Num + " " + jc[1].Num + " " + jc[2].Num);
            // Half-angle sine 500/1300: (2*325*500/1300*2.4 + 1800 - 160)/2 = 1120; (400 + 1400+250 - 160)/2 = 945.
            Assert.Equal("6 A8 001|A=1120", PartRun.Of(packs[0], "纵向分布筋2"));
            // The distribution bars show only an A length in shape 001, with no bends.
            Assert.Equal("9 A8 001|A=945", PartRun.Of(packs[0], "横向分布筋1"));
        }

        [Fact]
        public void OctagonalCap_SlopedStripsOverB2()
        {
            // Middle 1000 x 1200 (L1 x B1), sloped strips L2 500 and B2 400; bends 10d = 160.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("八边形桩承台",
                new[] { "BHC_J=40", "CaleKind=进位+1", "whetherWZ=是", "WZ_Down=10*d" },
                "Name=CT8", "Num=1", "L1=1000", "L2=500", "B1=1200", "B2=400", "H2=1000", "J_Heng=B16@200", "J_Zong=B16@200"),
                w => new FenvoRo.Zhuang.clsZhuang_irregular("承台", "八边形桩承台", 1, w).GetGangJPackages());
            // Sloped strips: mean of 1000 and 2000 less 80, over 400-40: 进位 -> 2; middle 2000-80 over 1200: 进位+1 -> 7.
            Assert.Equal("2 B16 200|A=1420,B=160,C=160", PartRun.Of(packs[0], "横向筋1"));
            // The middle strip runs over B1 (1200), so its span is the full 2000 less cover, not a
            // mean.
            Assert.Equal("7 B16 200|A=1920,B=160,C=160", PartRun.Of(packs[0], "横向筋2"));
            // The third strip mirrors the first, since B2 is shared by both sloped sides.
            Assert.Equal("2 B16 200|A=1420,B=160,C=160", PartRun.Of(packs[0], "横向筋3"));
        }

        [Fact]
        public void StandardPart_TwoRowSteelTable_AndQuantities()
        {
            // Steel table rows "num grade dia shape-code JCode name"; PartsKind 预制构件 gives class Y.
            string xml = PartRun.Xml("自定义标准构件", new[] { "Num=3", "PartsKind=预制构件",
                "J_Table=2 B 12 000|A=2400 000 主筋;10 A 6 300|A=150,B=250 300 箍筋",
                "WN_Table=HNT|混凝土|立方||是|0.2*0.3*2.4,MB|模板|平方||是|2*0.3*2.4," });
            // This must start as null because the lambda assigns it, and the compiler cannot prove
            // the lambda has run before wn is read.
            PE.WorkNum.clsWorkNumPackages wn = null;
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", xml, w =>
            {
                FenvoRo.StandardParts.clsPrats sp = new FenvoRo.StandardParts.clsPrats("标准", "自定义标准构件", 1, w);
                // The quantity packages come from the same clsPrats instance, because Run hands
                // back only the steel packages.
                wn = sp.GetWorkNumPackages();
                return sp.GetGangJPackages();
            });
            Assert.Equal(1, packs.Count);
            Assert.Equal(3, packs[0].Num);
            // Each ';'-separated row of J_Table becomes one bar group, and each row's last field
            // is the group name.
            Assert.Equal(2, packs[0].JCollection.Count);
            Assert.Equal("2 B12 000|A=2400", PartRun.Of(packs[0], "主筋"));
            // Stirrup 2*(150+250) with two 135° hooks 2*4.9*6 = 858.8 -> 858.
            Assert.Equal("10 A6 300|A=150,B=250", PartRun.Of(packs[0], "箍筋"));
            Assert.Equal(858, PartRun.Bar(packs[0], "箍筋").Len);
            // Class Y comes from PartsKind, not from the bar row.
            Assert.Equal("Y", PartRun.Bar(packs[0], "主筋").Class);

            Assert.Equal(1, wn.Count);
            Assert.Equal(3, wn[0].PartsNum);
            // 0.2*0.3*2.4 = 0.144 is one part's concrete, and the count of 3 stays in PartsNum.
            // Rounding to three places removes floating-point noise from the product.
            Assert.Equal("HNT 0.144", wn[0].GetMatePackage(0).Code + " " + Math.Round(wn[0].GetMatePackage(0).WorkNum, 3));
            Assert.Equal("MB 1.44", wn[0].GetMatePackage(1).Code + " " + Math.Round(wn[0].GetMatePackage(1).WorkNum, 3));
        }
    }
}
