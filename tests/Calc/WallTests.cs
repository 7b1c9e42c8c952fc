using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Runs a calculator as frmMain.GetCalePackage does, on a part saved as <save>1.xml (no XML declaration) in an
    // 03G101 project with two 3 m floors; clsGJ then gives each bar its cutting length (Len). Shared by the wall,
    // pile-cap, foundation and sundry tests.
    internal static class PartRun
    {
        // p_main: "Name=value" main parameters ("Ico=<clone>" saves a placed picture); p_cols: "Name=row1~row2".
        internal static string Xml(string p_kind, string[] p_main, params string[] p_cols)
        {
            string ico = "", xml = "";
            foreach (string m in p_main)
            {
                int k = m.IndexOf('=');
                if (m.StartsWith("Ico=")) ico = "<Ico Name=\"" + m.Substring(4).Split('|')[0] + "\" ID=\"1\" Clone=\"" + m.Substring(4) + "\"/>";
                else xml += "<Para Name=\"" + m.Substring(0, k) + "\" Value=\"" + m.Substring(k + 1) + "\"/>";
            }
            foreach (string c in p_cols)
            {
                int k = c.IndexOf('=');
                xml += "<ParaArray Name=\"" + c.Substring(0, k) + "\" Value=\"\" Width=\"0\">";
                foreach (string v in c.Substring(k + 1).Split('~')) xml += "<Para Value=\"" + v + "\"/>";
                xml += "</ParaArray>";
            }
            return "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"9\"><Ico>" + ico + "</Ico>" + xml + "</Parts>";
        }

        internal static PE.GJ.clsJPackages Run(string p_rate, string p_xml, Func<PE.Work.clsWork, PE.GJ.clsJPackages> p_calc)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "1.xml", p_xml);
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = "图集03G101";
            w.WorkInfo.JRate = p_rate;
            w.Floors = new PE.Floor.clsFloors();
            w.Floors.AddFloor("1", 1, 3.0);
            w.Floors.AddFloor("2", 1, 3.0);
            Project.clsPub.ActiveWork = w;
            Project.clsPub.LoadStatusForm = new PE.Form.frmLoadStatus();
            PE.GJ.clsJPackages packs = p_calc(w);
            new PE.Stats.clsGJ(w).Load(packs);
            Directory.Delete(save, true);
            return packs;
        }

        internal static PE.GJ.clsSingleJ Bar(PE.GJ.clsJPackage p_pack, string p_name)
        {
            for (int i = 0; i < p_pack.JCollection.Count; i++)
                if (p_pack.JCollection[i].Name == p_name) return p_pack.JCollection[i];
            return null;
        }

        // "count grade+dia code" of the first bar of that name.
        internal static string Of(PE.GJ.clsJPackage p_pack, string p_name)
        {
            PE.GJ.clsSingleJ b = Bar(p_pack, p_name);
            return b.Num + " " + b.Rate + b.Dia + " " + b.Code;
        }
    }

    // Shear walls and the civil-defence door frame (008 FenvoRo.Q), C30, 二级抗震: laE = 34d (d12 408, d14 476),
    // lap 1.2*laE; 剪力墙筋根数计算方式 进位 (+1 for runs of bars); cover 15.
    public class WallTests
    {
        [Fact]
        public void ShearWall_TwoFloors_Opening()
        {
            // Q1, 200 thick, 3000 long, floors 1-2, slab 120, B12@200 up, B10@200 across, ties A6@600, opening 1000*2100.
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("剪力墙",
                new[] { "Num=1", "BH_Q=C30", "BHC_Q=15", "Kind=剪力墙底部样式3", "JKind=二级抗震" },
                "Code=Q1", "C_Start=1", "C_End=2", "Num=1", "Hl=120", "Width=200", "L0=3000", "B1=0", "B2=0",
                "J_Y_Out=B12@200", "J_Y_In=B12@200", "J_X_Out=B10@200", "J_X_In=B10@200", "J_LaJie=A6@600", "DK=1000*2100"),
                w => new FenvoRo.Q.clsQ("墙", "剪力墙", 1, w).GetGangJPackages());
            Assert.Equal(2, packs.Count);
            PE.GJ.clsJPackage f1 = packs[0], f2 = packs[1];
            Assert.Equal("Q1[第1层]", f1.Name);
            Assert.Equal("2", f2.FloorCode);

            // Floor 1 runs on into floor 2: 3000 + lap 1.2*408 = 3489.6; JW((3000-50-50)/200)+1 = 16 a face.
            Assert.Equal("16 B12 000|A=3490", PartRun.Of(f1, "竖向主筋(外排)"));
            Assert.Equal(3489, PartRun.Bar(f1, "竖向主筋(内排)").Len);
            // Horizontals: 3000-2*15 with 15d ends; rows from half a spacing up to half a spacing down: JW(2800/200)+1 = 15.
            Assert.Equal("15 B10 210|A=2970,B=150,C=150", PartRun.Of(f1, "水平主筋(外排)"));
            // Opening: 取整(2100/200) = 10 rows cut by 1000+100, 取整(1000/200) = 5 verticals cut by 2100+100,
            // edge bars 2 sides x 10 and 2 x 5 across the wall, 200-2*15.
            Assert.Equal("10 B10 000|A=-1100", PartRun.Of(f1, "扣洞口筋(水平内)"));
            Assert.Equal("5 B12 000|A=-2200", PartRun.Of(f1, "扣洞口筋(竖向外)"));
            Assert.Equal("20 B10 000|A=170", PartRun.Of(f1, "洞边加筋(水平外)"));
            Assert.Equal("10 B12 000|A=170", PartRun.Of(f1, "洞边加筋(竖向内)"));
            // Ties: (进位(2900/600)+1) x (JW(2800/600)+1) = 36, less 取整(1000/600)*取整(2100/600) = 3 in the opening;
            // 200-30+2*6 = 182 plus two 135° hooks 2*4.9*6 -> 240.
            Assert.Equal("33 A6 002|A=182", PartRun.Of(f1, "拉筋"));
            Assert.Equal(240, PartRun.Bar(f1, "拉筋").Len);

            // Top floor: verticals 3000-15 with a bend 408-(120-15) = 303 into the roof slab; rows JW((3000-100-15)/200)+1 = 16.
            Assert.Equal("16 B12 116|A=2985,B=303", PartRun.Of(f2, "竖向主筋(内排)"));
            Assert.Equal("16 B10 210|A=2970,B=150,C=150", PartRun.Of(f2, "水平主筋(内排)"));
            Assert.Equal("33 A6 002|A=182", PartRun.Of(f2, "拉筋"));
        }

        [Fact]
        public void Openings_OrderedByPosition_KeepTheirOxideHeight()
        {
            // A 1000*2100 opening with 300 more for the oxide layer at 2000, then an 800*1000 one at 500: Order() puts the
            // second first, and the first, moved behind it, keeps its H_LL.
            FenvoRo.Q.clsCakeDKs dks = new FenvoRo.Q.clsCakeDKs("1000*2100+300(2000)/800*1000(500)", null);
            dks.Order();
            Assert.Equal("500 800 0;2000 1000 300;", dks[0].Out_X + " " + dks[0].B + " " + dks[0].H_LL + ";" +
                dks[1].Out_X + " " + dks[1].B + " " + dks[1].H_LL + ";");
        }

        [Fact]
        public void ShearWall_Superhigh_FormworkInThreeMetreBands()
        {
            // 8000 high, slab 120, 3000 long: formwork over 3.6 m in JW(4.4/3) = 2 bands, the first a full 3 m (2 faces
            // x 3 x 3), the last up to the clear height 7.88 (2 x 3 x 1.28), weighted by its band number.
            PE.WorkNum.clsWorkNumPackages wn = null;
            PartRun.Run("二级抗震", PartRun.Xml("剪力墙",
                new[] { "Num=1", "BH_Q=C30", "BHC_Q=15", "Kind=剪力墙底部样式3", "JKind=二级抗震",
                    "WorkNumSetup=MB|模板|平方||是|净高,MBCG|超高模板|平方||是|3.6," },
                "Code=Q1", "C_Start=1", "C_End=1", "Num=1", "Hl=8000/120", "Width=200", "L0=3000", "B1=0", "B2=0",
                "J_Y_Out=B12@200", "J_Y_In=B12@200", "J_X_Out=B10@200", "J_X_In=B10@200", "J_LaJie=A6@600", "DK="),
                w =>
                {
                    FenvoRo.Q.clsQ q = new FenvoRo.Q.clsQ("墙", "剪力墙", 1, w);
                    PE.GJ.clsJPackages p = q.GetGangJPackages();
                    wn = new FenvoRo.Q.clsWorkNum(q).GetWorkNumPackages();
                    return p;
                });
            Assert.Equal("MBCG", wn[0].GetMatePackage(1).Code);
            Assert.Equal("18+7.68*2", wn[0].GetMatePackage(1).GetWffs(0).Wffs);
        }

        [Fact]
        public void CivilDefenceDoorFrame_FourFrames()
        {
            // Door 1000 x 2000; side frames 400 wide on 300 supports, 300 thick; 300 haunches below and above, 200 roof slab.
            string side = "|W=300,L=400,QH=300,J_X_Out=B12@200,J_X_In=B12@200,J_Y_Out=B14@200,J_Y_In=B14@200,J_LaJie=A6@400";
            PE.GJ.clsJPackages packs = PartRun.Run("二级抗震", PartRun.Xml("人防门框墙",
                new[] { "BH_Q=C30", "BHC_Q=15", "JKind=二级抗震", "WZ_X_Doc=15*d", "WZ_Y_Blow=15*d", "WZ_Y_Top=15*d" },
                "Name=MK1", "Num=1", "Size_B=1000", "Size_H=2000",
                "Kind_Left=人防墙-左端样式1", "Kind_Left_Str=人防墙-左端样式1" + side,
                "Kind_Right=人防墙-右端样式1", "Kind_Right_Str=人防墙-右端样式1" + side,
                "Kind_Blow=人防墙-底部样式1", "Kind_Blow_Str=人防墙-底部样式1|HQ_Blow=300,J_X_Out=B12@200,J_X_In=B12@200,J_Y_Out=B14@200,J_Y_In=B14@200",
                "Kind_Top=人防墙-顶部样式1", "Kind_Top_Str=人防墙-顶部样式1|HQ_Top=300,H_B=200,J_X_Out=B12@200,J_X_In=B12@200,J_Y_Out=B14@200,J_Y_In=B14@200"),
                w => new FenvoRo.Q.clsQ_RF("人防", "人防门框墙", 1, w).GetGangJPackages());
            Assert.Equal(1, packs.Count);
            PE.GJ.clsJPackage p = packs[0];
            Assert.Equal("MK1", p.Name);

            // Side horizontals: 400 + into the support 300-15 with a bend 408-285 = 123, at the door -15 and a bend
            // 300-2*15; JW((2000-100)/200)+1 = 11.
            Assert.Equal("11 B12 210|A=670,B=123,C=270", PartRun.Of(p, "左边框-水平筋(外侧)"));
            Assert.Equal("11 B12 210|A=670,B=123,C=270", PartRun.Of(p, "右边框-水平筋(内侧)"));
            // Side verticals over 300+2000+300: -15 with 15d at the foot, 200-15 into the slab with 476-185 = 291; JW(335/200) = 2.
            Assert.Equal("2 B14 210|A=2770,B=210,C=291", PartRun.Of(p, "左边框-纵向筋(外侧)"));
            // Ties A6@400: JW(335/400) x JW((2600-15-50)/400) = 7 of 300-30+2*6 = 282, +2*4.9*6 -> 340.
            Assert.Equal("7 A6 002|A=282", PartRun.Of(p, "右边框-拉筋"));
            Assert.Equal(340, PartRun.Bar(p, "右边框-拉筋").Len);
            // Bottom and top horizontals span 400+1000+400 anchored 285+123 at both ends; 2 rows each.
            Assert.Equal("2 B12 210|A=2370,B=123,C=123", PartRun.Of(p, "下边框-水平筋(外侧)"));
            Assert.Equal("2 B12 210|A=2370,B=123,C=123", PartRun.Of(p, "上边框-水平筋(内侧)"));
            // Bottom verticals: 300 high, 15d at the foot, door bend 270; top verticals 300-15+185 with 270 and 291;
            // JW((1000-100)/200)+1 = 6.
            Assert.Equal("6 B14 210|A=270,B=210,C=270", PartRun.Of(p, "下边框-纵向筋(外侧)"));
            Assert.Equal("6 B14 210|A=470,B=270,C=291", PartRun.Of(p, "上边框-纵向筋(外侧)"));
        }
    }
}
