using System;
using System.IO;
using Xunit;

namespace PE.Tests.Calc
{
    // Stair flights (024 FenvoRo.T.clsT over 021 PE.Model_J.clsTB) as frmMain.GetCalePackage calls them:
    // new clsT(name, kind, id, work).GetGangJPackages(), the part read from System\Parts\<kind>.xml and <id>.xml.
    // Both flights: 11 risers 300x150 (tan 0.5, cos 0.894427, sin 0.447214), so L0 = 10*300 = 3000;
    // slab 1200 wide, 120 thick, cover 15, supports 200 wide, 400 high; C25, non-seismic, grade II la = 34d.
    public class StairTests
    {
        const string Flight = "Count=11;B=300;H=150;W=1200;BH=120;A1=200;H1=400;A2=200;H2=400";

        static PE.GJ.clsJPackages Calc(string p_kind, string p_standard, string p_rows)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            string xml = "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"0\"><Ico/>" +
                "<Para Name=\"BH_T\" Value=\"C25\"/><Para Name=\"BHC_T\" Value=\"15\"/>";
            foreach (string r in (Flight + ";" + p_rows).Split(';'))
            {
                string[] kv = r.Split('=');
                xml += "<ParaArray Name=\"" + kv[0] + "\" Value=\"\" Width=\"0\"><Para Value=\"" + kv[1] + "\"/></ParaArray>";
            }
            File.WriteAllText(save + "7.xml", xml + "</Parts>");
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = p_standard;
            w.WorkInfo.JRate = "非抗震";
            PE.GJ.clsJPackages packs = new FenvoRo.T.clsT("TB1", p_kind, 7, w).GetGangJPackages();
            Directory.Delete(save, true);
            return packs;
        }

        // The bars of one group, by the name in their ID.
        static PE.GJ.clsSingleJ Bar(PE.GJ.clsJPackages p_packs, string p_group)
        {
            PE.GJ.clsJCollection jc = p_packs[0].JCollection;
            for (int i = 0; i < jc.Count; i++)
                if (jc[i].ID.StartsWith("楼梯-*" + p_group + "-")) return jc[i];
            return null;
        }

        [Fact]
        public void AT1_BottomBars_EndTopBars_Distribution()
        {
            // 00G101: the general rules, top bars reaching C = 750 into the flight, 15d into the supports.
            PE.GJ.clsJPackages packs = Calc("AT-1", "图集00G101",
                "C1=750;C2=750;WZ=15*d;J_Down=B12@150;J_UpL=B10@200;J_UpR=B10@200;J_FB=A8@250");
            Assert.Equal(1, packs.Count);
            Assert.Equal("TB1", packs[0].Name);
            Assert.Equal(6, packs[0].JCollection.Count);

            // DA: (3000+200+200-2*15)/cos = 3767.8 -> 3768; JW((1200-30)/150) = 8
            PE.GJ.clsSingleJ b = Bar(packs, "下部筋");
            Assert.Equal("000|A=3768", b.Code);
            Assert.Equal(8, b.Num);
            Assert.Equal("X", b.Class);
            // FXA: hook 120-30 = 90; (200-15)/cos = 207 plus 750/cos = 839; 15d = 150; JW(1170/200) = 6
            b = Bar(packs, "低端上部筋");
            Assert.Equal("226|A=90,B=1046,C=150", b.Code);
            Assert.Equal(6, b.Num);
            // FSA: the same at the high end
            b = Bar(packs, "高端上部筋");
            Assert.Equal("228|A=90,B=1046,C=150", b.Code);
            Assert.Equal(6, b.Num);
            // Distribution, 1200-30 long: under the bottom bars JW(int(3000/cos)=3354 / 250) = 14,
            // under each end's top bars JW(int(750/cos)=838 / 250) = 4
            b = Bar(packs, "分布筋(下部筋)");
            Assert.Equal("001|A=1170", b.Code);
            Assert.Equal(14, b.Num);
            Assert.Equal(4, Bar(packs, "分布筋(低端上部筋)").Num);
            Assert.Equal(4, Bar(packs, "分布筋(高端上部筋)").Num);
        }

        [Fact]
        public void CT1_03G101_HighFlatPlate()
        {
            // High flat plate 800 long, 120 thick; 03G101: the 03 rules (la: 34*12 = 408, 34*10 = 340).
            PE.GJ.clsJPackages packs = Calc("CT-1", "图集03G101",
                "B2=800;BH_Top=120;J_Down=B12@150;J_DownB2=B10@150;J_UpL=B10@200;J_UpR=B10@200;J_FB=A8@250");
            Assert.Equal(7, packs[0].JCollection.Count);

            // 03DC: 11*300/cos = 3690, + max(5d,120) = 120, + (120-30)/sin = 201 across the fold; tail 408-201
            PE.GJ.clsSingleJ b = Bar(packs, "下部筋");
            Assert.Equal("103|A=4011,B=207", b.Code);
            Assert.Equal(8, b.Num);
            // 03FSD: fold segment (150+15-105)/sin = 134, tail 340-134 = 206; 800+120-134*cos(120) = 800
            b = Bar(packs, "高端平板下部筋");
            Assert.Equal("103|A=206,B=800", b.Code);
            Assert.Equal(8, b.Num);
            // 03FXA: (200-15)/cos = 207 (under la), + (3000/4)/cos = 839; tail 340-207 = 133
            b = Bar(packs, "低端上部筋");
            Assert.Equal("226|A=90,B=1046,C=133", b.Code);
            Assert.Equal(6, b.Num);
            // 03FSC: max(3000/5, (3000+800)/4-800) = 600 -> 600/cos = 671; 800-300+0.4*340 = 636; 15d = 150
            b = Bar(packs, "高端上部筋");
            Assert.Equal("336|A=90,B=671,C=636,D=150", b.Code);
            Assert.Equal(6, b.Num);
            // Distribution: bottom 3354+800 -> 17; low end 838 -> 4; high end 838+800 -> 7
            Assert.Equal(17, Bar(packs, "分布筋(下部筋)").Num);
            Assert.Equal(4, Bar(packs, "分布筋(低端上部筋)").Num);
            Assert.Equal(7, Bar(packs, "分布筋(高端上部筋)").Num);
        }
    }
}
