using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Columns (020 FenvoRo.Z clsZ, clsMuchZ, clsNT; 002 FenvoRo.ZOther.clsZOther) as frmMain.GetCalePackage calls them.
    // Project: 03G101, 二级抗震, floors "1" 3.6 m and "2" 3.3 m; WorkPara: Num_AddDia 2, WG135_2 11.9, 柱箍筋根数 进位.
    // Mao03G101: laE B25/B22/B20 at C30 = 34d, B12 at C20 = 44d; laps Coe_DaJ 1.2 x laE. Lengths as PE.Stats.clsGJ works them out.
    public class ColumnTests
    {
        // A saved part: "Name=Value;..." main parameters, "Column=v1~v2;..." table columns, and saved icons.
        internal static string Part(string p_kind, string p_main, string p_rows, string p_ico = "")
        {
            string xml = "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"9\"><Ico>" + p_ico + "</Ico>";
            foreach (string m in p_main.Split(';'))
            {
                int k = m.IndexOf('=');
                xml += "<Para Name=\"" + m.Substring(0, k) + "\" Value=\"" + m.Substring(k + 1) + "\"/>";
            }
            foreach (string r in p_rows.Split(';'))
            {
                if (r == "") continue;
                int k = r.IndexOf('=');
                xml += "<ParaArray Name=\"" + r.Substring(0, k) + "\" Value=\"\" Width=\"0\">";
                foreach (string v in r.Substring(k + 1).Split('~')) xml += "<Para Value=\"" + v + "\"/>";
                xml += "</ParaArray>";
            }
            return xml + "</Parts>";
        }

        internal static PE.Work.clsWork Work(string p_save)
        {
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = p_save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = "图集03G101";
            w.WorkInfo.JRate = "二级抗震";
            PE.Floor.clsFloors f = new PE.Floor.clsFloors();
            f.AddFloor("1", 1, 3.6);
            f.AddFloor("2", 1, 3.3);
            w.Floors = f;
            Project.clsPub.ActiveWork = w;   // stirrup lengths read Num_AddDia from it
            return w;
        }

        // The packages with cutting lengths worked out (clsGJ.Load).
        internal static PE.GJ.clsJPackages Load(PE.Work.clsWork p_work, PE.GJ.clsJPackages p_packs)
        {
            PE.Stats.clsGJ gj = new PE.Stats.clsGJ(p_work);
            gj.Load(p_packs);
            Directory.Delete(p_work.SavePath, true);
            return gj.JPackages;
        }

        internal static void Bar(PE.GJ.clsSingleJ p_j, string p_name, int p_num, string p_code, double p_len)
        {
            Assert.Equal(p_name, p_j.Name);
            Assert.Equal(p_num, p_j.Num);
            Assert.Equal(p_code, p_j.Code);
            Assert.Equal(p_len, p_j.Len);
        }

        const string Base = "基础插筋类型1|H1=0,HJ=800,BHC=40,WZ=6*d,N=2";
        const string Main = "Num=1;BH_Z=C30;BHC_Z=30;Kind=" + Base + ";ZKind=是;Coe_Mao=1;Coe_DaJ=1.2";
        const string Rows = "C_Start=1;C_End=2;Hl=600;B=500;H=500;J_J=4B25;J_B=2B22;J_H=2B22;J_GuJ=A10@100/200;Kind_GuJ=4*4";

        static PE.GJ.clsJPackages KZ(string p_main, string p_rows)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "1.xml", Part("框架柱", p_main, p_rows));
            PE.Work.clsWork w = Work(save);
            return Load(w, new FenvoRo.Z.clsZ("KZ1", "框架柱", 1, w).GetGangJPackages());
        }

        [Fact]
        public void FrameColumn_TwoFloors_MainBarsAndStirrups()
        {
            PE.GJ.clsJPackages p = KZ(Main + ";Place=中柱", Rows);
            Assert.Equal(2, p.Count);
            Assert.Equal("KZ1[第1层]", p[0].Name);
            PE.GJ.clsJCollection jc = p[0].JCollection;
            Assert.Equal(14, jc.Count);
            // Floor 1: Hn = 3600-600 = 3000, bars start Hn/3 = 1000 up; floor 2 starts max(2700/6,500,500) = 500 up;
            // lap 1.2*34*25 = 1020: 3600-1000+500+1020
            Bar(jc[0], "角筋", 4, "000|A=4120", 4120);
            // Starter: 800-40 into the base, +1000 +1020, bend 6d = 150
            Bar(jc[1], "基础插筋", 4, "100|A=2780,B=150", 2930);
            Assert.Equal("柱-*基础插筋-角筋-@0@0-#0", jc[1].ID);
            // B22: lap 897.6 (A rounded, length truncated)
            Bar(jc[2], "B边筋1", 2, "000|A=3998", 3997);
            Bar(jc[3], "基础插筋", 2, "100|A=2658,B=132", 2789);
            Assert.Equal("H边筋2", jc[8].Name);
            // Stirrups: dense bottom Hn/3 = 1000: JW(950/100) = 10; top 500+600: JW(1050/100) = 11;
            // middle 3600-2100 = 1500: JW(1500/200)+1 = 9. Hoop 500-60+2*10 = 460; 4*4 inner: (500-60-22)/3+22+20 = 181
            Bar(jc[10], "箍筋", 30, "300|A=460,B=460", 2078);   // 2*(460+460)+2*11.9*10
            Bar(jc[11], "箍筋", 30, "300|A=181,B=460", 1520);
            Bar(jc[12], "箍筋", 30, "300|A=460,B=181", 1520);
            Bar(jc[13], "箍筋(基础内)", 2, "300|A=460,B=460", 2078);

            // Top floor, middle column: Hl-30 = 570 < laE 850, up to the top less cover, bend 12d
            jc = p[1].JCollection;
            Assert.Equal(8, jc.Count);
            Bar(jc[0], "角筋", 4, "116|A=2770,B=300", 3070);      // 3300-500-30
            Bar(jc[1], "B边筋1", 2, "116|A=2770,B=264", 3034);
            // 500 dense: JW(450/100) = 5; 1100: 11; 3300-1600 = 1700: JW(8.5)+1 = 10
            Bar(jc[5], "箍筋", 26, "300|A=460,B=460", 2078);
        }

        [Fact]
        public void CornerColumn_WeldedJoints_OuterBarsAnchoredInBeam()
        {
            PE.GJ.clsJPackages p = KZ(Main + ";Place=角柱", Rows + ";DaJKind=电渣压力焊");
            // 电渣压力焊: joint length 0
            PE.GJ.clsJCollection jc = p[0].JCollection;
            Bar(jc[0], "角筋", 4, "000|A=3100", 3100);
            Assert.Equal("电渣压力焊", jc[0].Doc);
            Bar(jc[1], "基础插筋", 4, "100|A=1760,B=150", 1910);
            // Top floor: 3 outer corner bars and one face each of b and h side bars reach 1.5 laE from the beam bottom:
            // 1.5*850 - (600-30) = 705; 1.5*748 = 1122 - 570 = 552. The rest as a middle column.
            jc = p[1].JCollection;
            Bar(jc[0], "角筋", 1, "116|A=2770,B=300", 3070);
            Assert.Equal("角筋(外侧)", jc[1].Name);
            Assert.Equal(3, jc[1].Num);
            Assert.Equal(3475, jc[1].Len);                   // 3300-500-600+1.5*(34*25)
            Assert.Equal("B边筋1(外侧)", jc[2].Name);
            Assert.Equal(3322, jc[2].Len);
            Bar(jc[3], "B边筋2", 2, "116|A=2770,B=264", 3034);
            Assert.Equal("H边筋1(外侧)", jc[4].Name);
            Assert.Equal("H边筋2", jc[5].Name);
        }

        [Fact]
        public void CaleToFloor_StopsPackages_ZKindNo_NoBars()
        {
            // Only floor 1 is reported; its bars still reach into floor 2.
            PE.GJ.clsJPackages p = KZ(Main + ";Place=中柱;CaleToFloor=1", Rows);
            Assert.Equal(1, p.Count);
            Assert.Equal(4120, p[0].JCollection[0].Len);
            Assert.Equal(0, KZ(Main.Replace("ZKind=是", "ZKind=否"), Rows).Count);
        }

        [Fact]
        public void ColumnsInOneTable_SameBarsAsSingleColumn()
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "2.xml", Part("框架柱连输", "BH_Z=C30;BHC_Z=30;Coe_Mao=1;Coe_DaJ=1.2",
                "Name=KZ1;Num=1;Place=0;ZKind=1;TopKind=0;BlowKind_Str=" + Base + ";" + Rows + ";RowID=7"));
            PE.Work.clsWork w = Work(save);
            Project.clsPub.LoadStatusForm = new PE.Form.frmLoadStatus();
            PE.GJ.clsJPackages much = Load(w, new FenvoRo.Z.clsMuchZ("KZ连输", "框架柱连输", 2, w).GetGangJPackages());
            PE.GJ.clsJPackages one = KZ(Main + ";Place=中柱", Rows);
            Assert.Equal(one.Count, much.Count);
            for (int p = 0; p < one.Count; p++)
            {
                Assert.Equal(one[p].Name, much[p].Name);
                Assert.Equal(one[p].JCollection.Count, much[p].JCollection.Count);
                for (int i = 0; i < one[p].JCollection.Count; i++)
                {
                    PE.GJ.clsSingleJ a = one[p].JCollection[i], b = much[p].JCollection[i];
                    Bar(b, a.Name, a.Num, a.Code, a.Len);
                    Assert.Equal(a.ID + "-#7", b.ID);   // stamped with the row of the table
                }
            }
        }

        static PE.GJ.clsJCollection NT(string p_row)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "3.xml", Part("牛腿", "BH_Z=C30;BHC_Z=30",
                "Name=NT1;Num=2;B=400;" + p_row + ";H1=400;H2=300;A=400;J_Z=4B20;J_Gu=A8@100;RowID=1"));
            PE.Work.clsWork w = Work(save);
            PE.GJ.clsJPackages p = Load(w, new FenvoRo.Z.clsNT("NT1", "牛腿", 3, w).GetGangJPackages());
            Assert.Equal("NT1", p[0].Name);
            Assert.Equal(2, p[0].Num);
            return p[0].JCollection;
        }

        [Fact]
        public void Corbel_BothSides_MainBarsAndStirrups()
        {
            PE.GJ.clsJCollection jc = NT("B1=300;B2=300");
            Assert.Equal(5, jc.Count);
            // Top 300+300+400-60 = 940, legs 400-30 = 370, slope sqrt(300^2+300^2) = 424 + laE 680
            Bar(jc[0], "受力筋", 4, "438|A=940,B=370,C=1104", 3888);
            // JW(370/100) = 4 full hoops 1000-60+16 = 956 by 400-60+16 = 356
            Bar(jc[1], "箍筋", 4, "300|A=956,B=356", 2814);     // 2*(956+356)+2*11.9*8
            // Haunch hoops from 100-(370-300) = 30 below, every 100 while within H2 = 300: widths 270, 170, 70 each side
            Bar(jc[2], "箍筋", 1, "300|A=896,B=356", 2694);
            Assert.Equal("300|A=696,B=356", jc[3].Code);
            Assert.Equal("300|A=496,B=356", jc[4].Code);
        }

        [Fact]
        public void Corbel_OneSide_BackLegDownTheColumn()
        {
            PE.GJ.clsJCollection jc = NT("B1=300;B2=0");
            // 300+400-60 = 640, 370, 424+680, back leg 400+300-30 = 670
            Bar(jc[0], "受力筋", 4, "316|A=640,B=370,C=1104,D=670", 2784);
            Bar(jc[1], "箍筋", 4, "300|A=656,B=356", 2214);      // 700-60+16 = 656
            Assert.Equal("300|A=626,B=356", jc[2].Code);         // 400+270
        }

        static PE.GJ.clsJPackages GZ(string p_down, string p_base)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "4.xml", Part("单层构造柱", "Num=2;BH_Z=C20;BHC_Z=25;DownMaoKind=" + p_down + ";L_Up=12*d;L_Down=12*d", "",
                "<Ico Name=\"单层构造柱\" ID=\"1\" Clone=\"单层构造柱|Hc=3000,Hl1=100,B=240,H=240,J1=4B12,J2=A6@100/200,L_JM_Up=500\"/>" +
                "<Ico Name=\"构造柱底部\" ID=\"2\" Clone=\"构造柱底部|" + p_base + ",L_JM_Down=500\"/>"));
            PE.Work.clsWork w = Work(save);
            return Load(w, new FenvoRo.ZOther.clsZOther("GZ1", "单层构造柱", 4, w).GetGangJPackages());
        }

        [Fact]
        public void SingleStoreyTieColumn_AnchoredInBeams()
        {
            PE.GJ.clsJPackages p = GZ("直接锚固", "Hl2=100,LC=0");
            Assert.Equal("GZ1", p[0].Name);
            Assert.Equal(2, p[0].Num);
            PE.GJ.clsJCollection jc = p[0].JCollection;
            Assert.Equal(2, jc.Count);
            // 3000-100 clear, 100-25 into each beam; laE 44*12 = 528 > 12d: bend 528-75 = 453 at both ends
            Bar(jc[0], "主筋", 4, "210|A=3050,B=453,C=453", 3956);
            // 240-50+12 = 202; dense 500 at each end JW(450/100) = 5, middle 1900: JW(9.5)+1 = 11
            Bar(jc[1], "箍筋", 21, "300|A=202,B=202", 980);      // 808+2*(1.9*6+75)
        }

        [Fact]
        public void SingleStoreyTieColumn_StarterBars()
        {
            PE.GJ.clsJCollection jc = GZ("预留插筋", "Hl2=100,LC=500")[0].JCollection;
            Assert.Equal(3, jc.Count);
            // Main bar from LC up: 2900-500+100-25 = 2475, bend 453
            Bar(jc[0], "主筋", 4, "100|A=2475,B=453", 2928);
            // Starter: 100-25+500 + lap 1.2*528 = 634, bend 453; length 500+528+633.6
            Bar(jc[1], "插筋", 4, "100|A=1209,B=453", 1661);
            Assert.Equal(21, jc[2].Num);
        }

        [Fact]
        public void FlaringColumnFoot_Formwork_EachFaceSlopesWithTheOtherAxis()
        {
            // 400x400 widening to 1000 wide but still 400 deep over 400: the B faces stay upright, 400 high;
            // the H faces lean out 300 over 400, slant 500. 2*((0.4+1.0)*0.4/2 + (0.4+0.4)*0.5/2)
            FenvoRo.Z.clsCakeZD zd = new FenvoRo.Z.clsCakeZD();
            zd.B1 = 400; zd.H1 = 400; zd.B2 = 1000; zd.H2 = 400; zd.H_D = 400;
            Assert.Equal("2*(0.28+0.2)", zd.GetWffs_M());
        }
    }
}
