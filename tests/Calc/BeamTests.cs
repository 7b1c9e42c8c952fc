using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Beams (006 FenvoRo.L clsL, clsJL; 018 FenvoRo.LOther.clsLOther) as frmMain.GetCalePackage calls them.
    // Project as in ColumnTests: 03G101, 二级抗震. Ruler03G101: end support straight only when hc-c >= max(laE, 0.5hc+5d),
    // else to the far face and bend 15d; support bars Ln/3; dense stirrups max(1.5hb,500) for 二级.
    public class BeamTests
    {
        static PE.GJ.clsJPackages Calc(string p_kind, string p_main, string p_rows)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "1.xml", ColumnTests.Part(p_kind, p_main, p_rows));
            PE.Work.clsWork w = ColumnTests.Work(save);
            PE.GJ.clsJPackages p;
            if (p_kind == "基础梁(平法)") p = new FenvoRo.L.clsJL("JL1", p_kind, 1, w).GetGangJPackages();
            else if (p_kind == "圈梁" || p_kind == "过梁" || p_kind == "连梁(连输)") p = new FenvoRo.LOther.clsLOther("L1", p_kind, 1, w).GetGangJPackages();
            else p = new FenvoRo.L.clsL("KL1", p_kind, 1, w).GetGangJPackages();
            return ColumnTests.Load(w, p);
        }

        const string KL = "JKind=二级抗震;B=300;H=600;BHC_L=25;BH_L=C30;J_Up=2B25;J_Gu=A8@100/200;Ramus=2";

        [Fact]
        public void FrameBeam_TwoSpans_TopBottomStirrups()
        {
            // Spans 6000 on 400 wide columns (200 each side of the axis): Ln = 5600; room at the ends 375 < 850.
            PE.GJ.clsJPackages p = Calc("框架梁", KL,
                "Code=1~2;L=6000~6000;B1=200~200;B2=200~200;B3=~200;B4=~200;J_A=4B25~;J_C=4B25~4B25;J_D=4B25~4B25");
            Assert.Equal(3, p.Count);
            Assert.Equal("KL1(第2跨)", p[2].Name);
            // 375 + 15d at each end, 12000-400 between, lap 1.2*34*25 = 1020
            ColumnTests.Bar(p[0].JCollection[0], "上部贯通筋", 2, "210|A=12350,B=375,C=375,D=0,E=0,F=0,G=0,H=0", 14120);
            PE.GJ.clsJCollection jc = p[1].JCollection;
            Assert.Equal(4, jc.Count);
            // 4B25 less the 2 through bars; end: 375+375, Ln/3 = 1866.7 into the span
            ColumnTests.Bar(jc[0], "A位置筋", 2, "115|A=2242,B=375", 2616);
            // Over the middle support: Ln/3 + 400 + Ln/3
            ColumnTests.Bar(jc[1], "C位置筋(跨支座)", 2, "000|A=4134", 4133);
            // Bottom: bent at the end support, straight max(laE, 0.5*400+5d) = 850 into the middle one
            ColumnTests.Bar(jc[2], "D位置筋(入支座)", 4, "100|A=6825,B=375", 7200);
            // Dense 900: 2*JW(850/100) = 18, middle JW((5600-1900)/200)+1 = 20; hoop 300-50+16 by 600-50+16
            ColumnTests.Bar(jc[3], "箍筋", 38, "300|A=266,B=566", 1854);   // 2*(266+566)+2*11.9*8
            jc = p[2].JCollection;
            ColumnTests.Bar(jc[0], "C位置筋(弯锚)", 2, "117|A=2242,B=375", 2616);
            ColumnTests.Bar(jc[1], "D位置筋(入支座)", 4, "116|A=6825,B=375", 7200);
        }

        [Fact]
        public void FrameBeam_WideEndSupports_StraightAnchorage()
        {
            // 1000 wide columns: room 975 >= max(850, 500+125): straight 850 past the support face
            PE.GJ.clsJPackages p = Calc("框架梁", KL, "Code=1;L=7000;B1=500;B2=500;B3=500;B4=500;J_D=4B25");
            Assert.Equal(7700, p[0].JCollection[0].Len);   // 850+6000+850
            Assert.Equal("000|A=7700", p[1].JCollection[0].Code);
        }

        [Fact]
        public void CantileverBeam_TopBottomStirrups()
        {
            PE.GJ.clsJPackages p = Calc("悬臂梁", "BHC_L=25;BH_L=C30;JKind=二级抗震",
                "Name=XL1;Place=A轴;Num=3;L1=2200;L2=1500;W=240;H1=400;H2=300;XL=悬挑梁;XL_Str=悬挑梁|J_B=3B18,J_D=2B14,J_Gu=A6@150(2);RowID=1");
            Assert.Equal("XL1(A轴)", p[0].Name);
            Assert.Equal(3, p[0].Num);
            PE.GJ.clsJCollection jc = p[0].JCollection;
            Assert.Equal(3, jc.Count);
            // 12d down at the tip, 1500-25 out, 2200-25 in, 15d bend
            ColumnTests.Bar(jc[0], "上部筋", 3, "210|A=3650,B=216,C=270,D=0,E=0,F=0,G=0,H=0", 4136);
            ColumnTests.Bar(jc[1], "下部筋", 2, "000|A=1685", 1685);    // 1500-25+15d
            // JW((1500-75)/150)+1 = 11; 240-50+12 by the mean height 350-50+12
            ColumnTests.Bar(jc[2], "箍筋", 11, "300|A=202,B=312", 1200);
        }

        [Fact]
        public void FrameBeam_EdgeBeamThenPlainBeam_Formwork()
        {
            // Num "1B+1": an edge beam, then a plain one; slab 120 on both sides, clear span 5600. The edge beam keeps
            // one side whole, the plain beam loses the slab on both.
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "1.xml", ColumnTests.Part("框架梁", KL + ";Num=1B+1;WorkNumSetup=MB|模板|平方||是|",
                "Code=1;L=6000;B1=200;B2=200;B3=200;B4=200;BH=120"));
            PE.Work.clsWork w = ColumnTests.Work(save);
            FenvoRo.L.clsL l = new FenvoRo.L.clsL("KL1", "框架梁", 1, w);
            l.GetGangJPackages();
            PE.WorkNum.clsWorkNumPackages wn = new FenvoRo.L.clsWorkNum(l).GetWorkNumPackages();
            Directory.Delete(save, true);
            Assert.Equal("KL1(边梁)", wn[0].PartsName);
            Assert.Equal("(0.3+0.6+0.48)*5.6", wn[0].GetMatePackage(0).GetWffs(0).Wffs);
            Assert.Equal("KL1", wn[1].PartsName);
            Assert.Equal("(0.3+0.48+0.48)*5.6", wn[1].GetMatePackage(0).GetWffs(0).Wffs);
        }

        const string JL = "Kind=基础主梁;Num=1;B=500;H=900;BHC_L=40;BH_L=C30;J_UpGuanTong=4B22;J_DownGuanTong=4B25;J_Gu=A10@200(4)";

        [Fact]
        public void FoundationBeam_ThroughBars_SupportBars_Stirrups()
        {
            // Spans 6000 on 600 wide supports; no end bend given: H/2 = 450
            PE.GJ.clsJPackages p = Calc("基础梁(平法)", JL, "L=6000~6000;B1=300~300;B2=300~300;B3=~300;B4=~300;J_A=6B25~");
            Assert.Equal(3, p.Count);
            // 12000+600-2*40 between the bends, lap 1.2*30*d: 792 for B22, 900 for B25
            ColumnTests.Bar(p[0].JCollection[0], "上部贯通筋", 4, "210|A=12520,B=450,C=450", 14212);
            ColumnTests.Bar(p[0].JCollection[1], "下部贯通筋", 4, "200|A=12520,B=450,C=450", 14320);
            PE.GJ.clsJCollection jc = p[1].JCollection;
            // 6B25 less 4 through: from the end (300-40) to l0/3 = 2000 past the axis
            ColumnTests.Bar(jc[0], "A位置筋", 2, "100|A=2260,B=450,C=0", 2710);
            ColumnTests.Bar(jc[1], "C位置筋(跨支座)", 2, "000|A=4000,B=0,C=0", 4000);
            // JW((5400-100)/200)+1 = 28; 4 legs: one inner hoop over one of three bar spaces
            ColumnTests.Bar(jc[2], "外箍筋", 28, "300|A=440,B=840", 2798);
            ColumnTests.Bar(jc[3], "内箍筋", 28, "300|A=175,B=840", 2268);
            // In the left support JW(500/200)+1 = 4; the middle support goes with span 2, as does the right end
            Assert.Equal("外箍筋(支座内)", jc[4].Name);
            Assert.Equal(4, jc[4].Num);
            ColumnTests.Bar(p[2].JCollection[0], "C位置筋", 2, "116|A=2260,B=450,C=0", 2710);
        }

        [Fact]
        public void FoundationBeam_TwoRowSupportBars_ThroughBarsInBottomRow()
        {
            // 6B25 2/4: upper row 2, bottom row 4 of which the 4 through bars
            PE.GJ.clsJPackages p = Calc("基础梁(平法)", JL, "L=6000~6000;B1=300~300;B2=300~300;B3=~300;B4=~300;J_A=6B25 2/4~");
            PE.GJ.clsJCollection jc = p[1].JCollection;
            Assert.Equal(2, jc[0].Num);
            Assert.Equal(0, jc[1].Num);
            Assert.Equal(2710, jc[0].Len);
        }

        [Fact]
        public void FoundationBeam_HaunchedMiddleSpan_HaunchBarsAtBothEnds()
        {
            PE.GJ.clsJPackages p = Calc("基础梁(平法)", JL,
                "L=6000~6000~6000;B1=300~300~300;B2=300~300~300;B3=~~300;B4=~~300;Y=~300*200~;J_JaYe=~2B16~");
            int n = 0;
            for (int i = 0; i < p[2].JCollection.Count; i++) if (p[2].JCollection[i].Name == "加腋筋") n++;
            Assert.Equal(2, n);
        }

        [Fact]
        public void RingBeam_BarsAnchoredInSupports()
        {
            PE.GJ.clsJPackages p = Calc("圈梁", "BHC_L=25;BH_L=C20",
                "Name=QL1;Num=2;L0=6000;B1=240;B2=240;J1=4B12;J2=A6@200;JMKind=QL截面样式1;JMKind_Str=QL截面样式1|B=240,H=240;RowID=1");
            Assert.Equal("QL1", p[0].Name);
            Assert.Equal(2, p[0].Num);
            PE.GJ.clsJCollection jc = p[0].JCollection;
            // 6000 + 2*(240-25), laE 44*12 = 528: bend 528-215 = 313
            ColumnTests.Bar(jc[0], "圈梁纵筋", 4, "210|A=6430,B=313,C=313", 7056);
            ColumnTests.Bar(jc[1], "箍筋", 31, "300|A=202,B=202", 980);   // JW(5900/200)+1
        }

        [Fact]
        public void Lintel_BarsOverBearings_StirrupsByKind()
        {
            PE.GJ.clsJPackages p = Calc("过梁", "BHC_L=25;BH_L=C20",
                "Name=GL1~GL2;Num=4~1;L0=1500~1500;B1=250~250;B2=250~250;J1=3B12~;J2=A6@200~;Kind=0~1;JMKind_Str=GL截面样式1|B=240,H=180~;RowID=1~2");
            Assert.Equal(2, p.Count);
            Assert.Equal(4, p[0].Num);
            // 1500+250+250-2*25; stirrups over the bar: JW(1950/200)+1 = 11, 202 by 180-50+12
            ColumnTests.Bar(p[0].JCollection[0], "过梁纵筋", 3, "000|A=1950", 1950);
            ColumnTests.Bar(p[0].JCollection[1], "箍筋", 11, "300|A=202,B=142", 860);
            // Kind 1: stirrups over the opening only, JW(1400/200)+1; bars and section from the row above
            Assert.Equal(1950, p[1].JCollection[0].Len);
            Assert.Equal(8, p[1].JCollection[1].Num);
        }

        [Fact]
        public void CouplingBeams_NoBracingBars_AddNone()
        {
            // 连梁(连输) leaves the bracing bars J_AC and J_Gu_AC blank by default.
            PE.GJ.clsJPackages p = Calc("连梁(连输)", "BHC_L=25;BH_L=C30",
                "Name=LL1;Num=1;B=200;H=600;L0=1200;B1=600;B2=600;J_Top=2B20;J_Down=2B20;J_Gu=A8@100(2);RowID=1");
            PE.GJ.clsJCollection jc = p[0].JCollection;
            for (int i = 0; i < jc.Count; i++) Assert.NotEqual("暗撑纵筋", jc[i].Name);
        }
    }
}
