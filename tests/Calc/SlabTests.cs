using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Slabs as frmMain.GetCalePackage calls them: FenvoRo.B.clsB (整体楼板, 单块板), FenvoRo.B.clsAbnormityB (三角形板1),
    // FenvoRo.CircleB.clsB (圆形板); the part read from System\Parts\<kind>.xml and the saved <id>.xml.
    // Definition defaults: H 120, cover 15 (so bent legs 120-2*15 = 90), J_FB/FBJ A6@250, DaJ_FenBuJin 150.
    // WorkPara 板筋根数计算方式 进位 (clsB appends "+1"), 板钢筋根数计算方式 进位 (distribution bars of clsAbnormityB).
    public class SlabTests
    {
        // p_main "Name=Value;...", p_rows "Column=v1~v2;..." (one value a row), p_ico the Clone string of the part's drawing.
        static PE.GJ.clsJPackages Calc(string p_kind, string p_main, string p_rows, string p_ico)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            string xml = "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"4\"><Ico>" +
                (p_ico == "" ? "" : "<Ico ID=\"1\" Name=\"" + p_kind + "\" Clone=\"" + p_kind + "|" + p_ico + "\"/>") + "</Ico>";
            foreach (string m in p_main.Split(';'))
                if (m != "") xml += "<Para Name=\"" + m.Substring(0, m.IndexOf('=')) + "\" Value=\"" + m.Substring(m.IndexOf('=') + 1) + "\"/>";
            foreach (string r in p_rows.Split(';'))
            {
                if (r == "") continue;
                xml += "<ParaArray Name=\"" + r.Substring(0, r.IndexOf('=')) + "\" Value=\"\" Width=\"0\">";
                foreach (string v in r.Substring(r.IndexOf('=') + 1).Split('~')) xml += "<Para Value=\"" + v + "\"/>";
                xml += "</ParaArray>";
            }
            File.WriteAllText(save + "7.xml", xml + "</Parts>");
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = "图集03G101";
            w.WorkInfo.JRate = "二级抗震";
            PE.GJ.clsJPackages packs;
            if (p_kind.StartsWith("圆形板")) packs = new FenvoRo.CircleB.clsB("B1", p_kind, 7, w).GetGangJPackages();
            else if (p_kind == "三角形板1") packs = new FenvoRo.B.clsAbnormityB("B1", p_kind, 7, w).GetGangJPackages();
            else packs = new FenvoRo.B.clsB("B1", p_kind, 7, w).GetGangJPackages();
            Directory.Delete(save, true);
            return packs;
        }

        // "name rate+dia code xnum" of every bar of the first package, one a line.
        static string Bars(PE.GJ.clsJPackages p_packs)
        {
            string s = "";
            PE.GJ.clsJCollection jc = p_packs[0].JCollection;
            for (int i = 0; i < jc.Count; i++) s += jc[i].Name + " " + jc[i].Rate + jc[i].Dia + " " + jc[i].Code + " x" + jc[i].Num + "\n";
            return s;
        }

        [Fact]
        public void WholeSlab_TwoBays_BottomTopAndDistributionBars()
        {
            // Two bays of 3600 (axes) over a Y span of 3000, beams 250: rows give the spread Lf (clear span);
            // bars are counted over Lf-100 by 进位+1, times the row's Num.
            PE.GJ.clsJPackages packs = Calc("整体楼板", "", "Name=X向底筋~Y向底筋~中间支座负筋~边支座负筋;Num=2~2~1~2;" +
                "Ico_Str=底筋-11|L=3600~底筋-11|L=3000~负筋-23|L0=250,L1=900,L2=900~负筋-21|L0=250,L1=900;" +
                "Lf=2750~3350~2750~2750;J=B10@200~B8@200~B10@150~B8@200", "");
            Assert.Equal(
                // 底筋-11 (中心线): L itself; (JW(2650/200)+1)*2 = 30, (JW(3250/200)+1)*2 = 36
                "底筋 X向底筋 B10 000|A=3600 x30\n底筋 Y向底筋 B8 000|A=3000 x36\n" +
                // 负筋-23 over the middle beam: 900+250+900, legs 90; JW(2650/150)+1 = 19;
                // a distribution set under each arm, the row's spread long, over 900-50: JW(850/250)+1 = 5
                "负筋 中间支座负筋 B10 210|A=2050,B=90,C=90 x19\n负筋分布筋 A6 001|A=2750 x5\n负筋分布筋 A6 001|A=2750 x5\n" +
                // 负筋-21 at the edge beams: 900+250-15 to the beam's outer face, legs 90; (14+1)*2; its distribution (4+1)*2
                "负筋 边支座负筋 B8 210|A=1135,B=90,C=90 x30\n负筋分布筋 A6 001|A=2750 x10\n", Bars(packs));
        }

        const string Single = "X=3600,Y=3000,H=120,A1=125,A2=125,A3=125,A4=125,B1=125,B2=125,B3=125,B4=125,L1=900,L2=900,L3=900,L4=900," +
            "LF1=0,LF2=0,LF3=0,LF4=0,LD1=0,LD2=0,LD3=0,LD4=0,H1=0,H2=0,H3=0,H4=0,JX=B10@200,JY=B10@200,JFB_FuJin=A6@250";

        [Fact]
        public void SingleSlab_BentUp_CaleSingleB_2()
        {
            // 弯起式: the X top bars at both ends (JF1, JF3) are one bar bent up from the bottom at 45 degrees.
            PE.GJ.clsJPackages packs = Calc("单块板", "JKind=弯起式", "", Single + ",JF1=B10@400,JF2=,JF3=B10@400,JF4=,Angle=45");
            Assert.Equal(
                // bottom bars 中心线: over 3000-250-100 -> JW(2650/200)+1 = 15; over 3600-250-100 -> 17+1 = 18
                "横向底筋 B10 000|A=3600 x15\n纵向底筋 B10 000|A=3000 x18\n" +
                // outer faces less cover 3600+250-30 = 3820; tops 900+250-15 = 1135, end legs 90;
                // slope 90/sin45 = 127 over 90, bottom 3820-2*1135-2*90 = 1370; JW(2650/400)+1 = 8
                "横向弯起筋 B10 600|A=90,B=1135,C=127,D=1370,E=127,F=1135,G=90 x8\n" +
                // distribution under each top: 3000-250 (no Y top bars to deduct) + 2*150 laps, over 900-50: 4+1
                "负筋分布筋 A6 001|A=3050 x5\n负筋分布筋 A6 001|A=3050 x5\n", Bars(packs));
        }

        [Fact]
        public void SingleSlab_Separate_DistributionStopsAtTheOtherSidesTopBars()
        {
            // 分离式 (CaleSingleB_1), top bars on two adjacent sides: left (JF1, X) and top (JF2, Y).
            PE.GJ.clsJPackages packs = Calc("单块板", "JKind=分离式", "", Single + ",JF1=B10@200,JF2=B8@200,JF3=,JF4=");
            Assert.Equal("横向底筋 B10 000|A=3600 x15\n纵向底筋 B10 000|A=3000 x18\n" +
                // left: 900+250-15, legs 90, JW(2650/200)+1; its distribution 3000-250 less the top side's L2 900, + 2*150
                "横向负筋(左) B10 210|A=1135,B=90,C=90 x15\n负筋分布筋 A6 001|A=2150 x5\n" +
                // top: JW(3250/200)+1; its distribution 3600-250 less the left side's L1 900, + 2*150
                "纵向负筋(上) B8 210|A=1135,B=90,C=90 x18\n负筋分布筋 A6 001|A=2750 x5\n", Bars(packs));
        }

        [Fact]
        public void SingleSlab_Separate_YBottomBarsOnly_DistributionAcrossX()
        {
            // 分离式 with Y bottom bars and no X bottom bars: the bottom distribution bars run along X, between the supports.
            PE.GJ.clsJPackages packs = Calc("单块板", "JKind=分离式", "", Single.Replace("JX=B10@200", "JX=") + ",JFB_DiJin=A6@250,JF1=,JF2=,JF3=,JF4=");
            Assert.Equal("纵向底筋 B10 000|A=3000 x18\n" +
                // 3600-125-125 long; over 3000-250-100: JW(2650/250)+1 = 12
                "底筋分布筋 A6 001|A=3350 x12\n", Bars(packs));
        }

        [Fact]
        public void TriangleSlab_HalfLengthBottomBars_TopBarsAlongTheSlantSide()
        {
            // 三角形板1: base 3000, apex over 1500, height 3000, supports 100; top bars on the left (slant) side only.
            PE.GJ.clsJPackages packs = Calc("三角形板1", "FBJCaleKind=不扣减", "", "X=3000,X0=1500,Y=3000,X1=100,X2=100,X3=100,X4=100,Y1=100,Y2=100," +
                "L_Left=,L_Left1=200,L_Left2=900,L_Right=,L_Right1=0,L_Right2=0,L_Down=,L_Down1=0,L_Down2=0," +
                "J_Left=B8@200,J_Right=,J_Down=,J_X=B8@200,J_Y=B8@200,J_F_X=,J_F_Y=");
            Assert.Equal(
                // bottom bars half of 3000 long, over 3000-100-100-100: ROUND(2700/200)+1 = 15 (NumCaleKind 四舍五入+1)
                "横向底筋 B8 000|A=1500 x15\n纵向底筋 B8 000|A=1500 x15\n" +
                // slant side ROUND(sqrt(1500^2+3000^2)) = 3354: 200 over the support + 900 in, legs 90; ROUND((3354-300)/200)+1 = 16;
                // distribution 3354-200 long (不扣减), over 900-100-50 = 750 by 进位: 3
                "负筋 B8 210|A=1100,B=90,C=90 x16\n负筋分布筋 A6 001|A=3154 x3\n", Bars(packs));
        }

        [Fact]
        public void TwoSlopeRoof_QuantityPieces_TimesTheSlabCount()
        {
            // 坡屋面板(两面坡样式2) as frmMain takes its quantities: 构件数量 2 times the row's 数量 3, as the other shapes count.
            string save = PE.Tests.Core.WorkTests.Start();
            File.WriteAllText(save + "7.xml", PartRun.Xml("坡屋面板(两面坡样式2)", new[] { "Num=2" },
                "Name=WB1", "Num=3", "L1=3000", "L2=3000", "B=6000", "H1=1500", "H2=1500", "H3=1500", "Hc=3000"));
            PE.Work.clsWork w = ColumnTests.Work(save);
            PE.WorkNum.clsWorkNumPackages wn = new FenvoRo.B.clsWorkNum(new FenvoRo.B.clsB("B1", "坡屋面板(两面坡样式2)", 7, w)).GetWorkNumPackages();
            Directory.Delete(save, true);
            Assert.Equal(6, wn[0].PartsNum);
            Assert.Equal(6, wn[0].WorkNumPara.PartsNum);
        }

        [Fact]
        public void SectorSlab_NoRadius_BottomBarsShortenTowardsTheSlantEdge()
        {
            // 整体楼板(扇形板) with R 0: a triangle of X1 1500 by Y1 1000, supports 100 (A2, A3, B2, B3), bars @500.
            PE.GJ.clsJPackages packs = Calc("整体楼板(扇形板)", "", "Name=B1;Num=1;R=0;X1=1500;X2=0;Y1=1000;Y2=0;" +
                "A1=0;A2=100;A3=100;A4=0;B1=0;B2=100;B3=100;B4=0;J_X=B10@500;J_Y=B10@500", "");
            Assert.StartsWith(
                // X: JW((1000-300)/500)+1 = 3 bars at 150, 650 and 1000-150 up; each 1500*(1000-y)/1000 long
                "横向底筋 B10 000|A=1275 x1\n横向底筋 B10 000|A=525 x1\n横向底筋 B10 000|A=225 x1\n" +
                // Y: JW((1500-300)/500)+1 = 4 bars at 150, 650, 1150 and 1500-150 across; each 1000*(1500-x)/1500 long
                "纵向底筋 B10 000|A=900 x1\n纵向底筋 B10 000|A=566 x1\n纵向底筋 B10 000|A=233 x1\n纵向底筋 B10 000|A=100 x1\n", Bars(packs));
        }

        [Fact]
        public void RoundSlab_ChordsFromTheCentre_OrSymmetric()
        {
            // Diameter 3000, cover 15: R0 = 1485; a bar at offset a is 2*ROUND(sqrt(1485^2-a^2)) long.
            PE.GJ.clsJPackages packs = Calc("圆形板", "", "Name=YB1;Num=1;Dia=3000;J_Down1=B10@200", "");
            // 从圆心布筋: one bar through the centre, then a pair at each 200 while under 1485.
            string s = "";
            foreach (string b in Bars(packs).Split('\n')) if (b != "") s += b.Substring(b.IndexOf("A=") + 2).Replace(",B=0,C=0", "") + ";";
            Assert.Equal("2970 x1;2942 x2;2860 x2;2716 x2;2502 x2;2196 x2;1750 x2;990 x2;", s);
            Assert.StartsWith("横向下部筋 B10 000|A=2970,", Bars(packs));
            // 对称布筋: pairs at 100, 300 ... 1300: 14 bars, the first 2*ROUND(sqrt(1485^2-100^2)) = 2964.
            packs = Calc("圆形板", "LayKind=对称布筋", "Name=YB1;Num=1;Dia=3000;J_Down1=B10@200", "");
            Assert.Equal(7, packs[0].JCollection.Count);
            Assert.Equal("000|A=2964,B=0,C=0", packs[0].JCollection[0].Code);
            Assert.Equal(2, packs[0].JCollection[6].Num);
        }

        [Fact]
        public void RoundSlabBand_NoBottomBarsGiven_NoneAdded()
        {
            // A band 1000 wide from 300 off the centre: JW(900/200)+1 = 6 top bars; the bottom bar cell is left empty.
            PE.GJ.clsJPackages packs = Calc("圆形板(区域布筋1)", "", "Name=YB1;Num=1;Dia=3000;Lf=1000;d=300;J_Up=B10@200;J_Down=", "");
            Assert.Equal(6, packs[0].JCollection.Count);
            Assert.DoesNotContain("横向下部筋", Bars(packs));
        }

        [Fact]
        public void SegmentSlab_YTopBars_WithTheMiddleBar()
        {
            // 整体楼板(弓形板), Y top bars of kind 2 (bent at both ends): the bar over the middle is among them.
            PE.GJ.clsJPackages packs = Calc("整体楼板(弓形板)", "", "Name=B1;Num=1;X=4000;Y1=1000;Y2=0;A1=100;A2=100;A3=100;A4=100;" +
                "B1=100;B2=100;B3=100;B4=100;J_X=B10@200;J_Y=B10@200;J_F_X=;Kind_X=4;J_F_Y=B8@200;Kind_Y=2;RowID=1", "");
            Assert.Contains("纵向负筋(中) B8 ", Bars(packs));
        }

        // 坡屋面板(梯形板): long side A 3000, short side C 2000, rise 3000 by 4000 so the slant Y is 5000, cover 15.
        const string Trapezoid = "Name=TB1;Num=1;A=3000;C=2000;B=3000;A1=100;A2=100;B2=100;H=4000;BH=120;J_1=;M_1=;M_2=;J_MD=;" +
            "J_3=;Kind_3=1;L_3=0;J_4=;Kind_4=1;L_4=0;J_6=;Kind_6=1;L_6=0;";

        // "rate+dia code xnum formula" of the bars named p_name, one a line.
        static string Bars(PE.GJ.clsJPackages p_packs, string p_name)
        {
            string s = "";
            PE.GJ.clsJCollection jc = p_packs[0].JCollection;
            for (int i = 0; i < jc.Count; i++)
                if (jc[i].Name == p_name) s += jc[i].Rate + jc[i].Dia + " " + jc[i].Code + " x" + jc[i].Num + " " + jc[i].NumWffs + "\n";
            return s;
        }

        [Fact]
        public void TrapezoidSlab_YBottomBars_BothEndTrianglesAndTheMiddleBand()
        {
            PE.GJ.clsJPackages packs = Calc("坡屋面板(梯形板)", "", Trapezoid + "J_2=B10@200;J_5=;Kind_5=1;L_5=0", "");
            Assert.Equal(
                // the two end triangles, over A-C less two covers: JW(970/200)+1 = 6, half the slant less two covers
                "B10 000|A=2470 x6 JW((3000-2000-2*15)/200)+1\n" +
                // the band under C, the whole slant less two covers: JW(2000/200)-1 = 9
                "B10 000|A=4970 x9 JW(2000/200)-1\n", Bars(packs, "底筋2"));
        }
    
        [Fact]
        public void TrapezoidSlab_LowerTopBarsWithNoLength_EndTrianglesAndTheMiddleBand()
        {
            // 负筋5 with L_5 0: split as the Y bottom bars are, each set's formula restating its own count; legs 120-30 = 90.
            PE.GJ.clsJPackages packs = Calc("坡屋面板(梯形板)", "", Trapezoid + "J_2=;J_5=B8@200;Kind_5=1;L_5=0", "");
            Assert.Equal("B8 265|A=2470,B=90,C=90 x6 JW((3000-2000-2*15)/200)+1\n" +
                "B8 265|A=4970,B=90,C=90 x9 JW(2000/200)-1\n", Bars(packs, "负筋5"));
        }
    }
}
