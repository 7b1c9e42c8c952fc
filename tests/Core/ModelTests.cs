/*
 * Checks the notation parser, bar merging and material-list packages on concrete values. Item
 * prints a parsed item as count, grade letter and diameter followed by L Loc, I Index and E
 * EndLevel, so each expected string shows where one group sits. Bar and Package build inputs with
 * only the fields a test varies, and Unit builds a parameter whose name equals its code. The
 * package test saves to the folder WorkTests.Start returns, reads the file back through
 * clsWorkNumList, then deletes the folder.
 */
using System;
using System.IO;
using PE.GJ;
using PE.WorkNum;
using Xunit;

namespace PE.Tests.Core
{
    // The shared model of 021: PE.Format.clsTag parses a notation into clsTagJ items; clsJCollection merges equal bars;
    // clsWorkNumPackages saves the material lists that PE.Stats.clsWorkNumList reads back and sums their parameters.
    public class ModelTests
    {
        static string Item(clsTagJ t)
        {
            // Example: four B25 bars in layer 1 of group 1 with EndLevel 2 print as "4B25 L1 I1
            // E2".
            return t.Num + t.Rate + t.Dia + " L" + t.Loc + " I" + t.Index + " E" + t.EndLevel;
        }

        [Fact]
        public void Tag_LayerCountsSplitTheGroupThatCrossesTheFirstLayer()
        {
            // "5/1" puts five bars in layer 1, all 4 of the first group plus 1 of the second; the
            // 1 left of the second group goes to layer 2, and both halves keep group index 2.
            clsTagJs l = new PE.Format.clsTag("4B25+2B22 5/1").TagJList;
            Assert.Equal(3, l.Count);
            Assert.Equal("4B25 L1 I1 E2", Item(l[0]));
            Assert.Equal("1B22 L1 I2 E2", Item(l[1]));
            Assert.Equal("1B22 L2 I2 E2", Item(l[2]));
        }

        [Fact]
        public void Tag_GroupsJoinedByPlus_LayersBySlash()
        {
            // Each "/" starts a new layer whose group index restarts at 1, so 3B22 is L2 I1.
            clsTagJs l = new PE.Format.clsTag("2B20+1B18/3B22").TagJList;
            Assert.Equal(3, l.Count);
            Assert.Equal("2B20 L1 I1 E2", Item(l[0]));
            Assert.Equal("1B18 L1 I2 E2", Item(l[1]));
            Assert.Equal("3B22 L2 I1 E2", Item(l[2]));
            l = new PE.Format.clsTag("6B25 4/2").TagJList;     // one group over two layers
            Assert.Equal(2, l.Count);
            // The 6 bars split 4 and 2, and the second item is in layer 2.
            Assert.Equal("4B25 2", l[0].Num + l[0].Rate + l[0].Dia + " " + l[1].Num);
            Assert.Equal(2, l[1].Loc);
        }

        [Fact]
        public void Tag_Stirrup_SpacingsAndLegs()
        {
            // "A8@100(4)/200" maps to Rate A, Dia 8, JMSpace 100, JMRamus 4 and FJMSpace 200.
            clsTagJ t = new PE.Format.clsTag("A8@100(4)/200").TagJ;
            Assert.Equal("A", t.Rate);
            Assert.Equal(8, t.Dia);
            Assert.Equal(100, t.JMSpace);
            Assert.Equal(4, t.JMRamus);
            Assert.Equal(200, t.FJMSpace);
            t = new PE.Format.clsTag("A10@150").TagJ;
            Assert.Equal(150, t.FJMSpace);                       // no "/": the same spacing throughout
            Assert.Equal(2, t.JMRamus);                          // two legs unless given
            // After "-", the 3 fills DelNum and the number after the comma fills NextLen.
            t = new PE.Format.clsTag("A8@200-3,500").TagJ;
            Assert.Equal(3, t.DelNum);                           // "-" up to 50 is a count to leave out
            Assert.Equal(500, t.NextLen);
            Assert.Equal(900, new PE.Format.clsTag("A8@200-900").TagJ.Len);   // above 50 a length
        }

        [Fact]
        public void Tag_ClassRangeAndInvalidText()
        {
            // A leading G fills JKind, the text after the space fills TagClass, and [2-5] fills
            // Range_S and Range_E.
            clsTagJ t = new PE.Format.clsTag("G4B16[2-5] T").TagJ;
            Assert.Equal("G", t.JKind);
            Assert.Equal(4, t.Num);
            Assert.Equal("T", t.TagClass);
            Assert.Equal(2, t.Range_S);
            Assert.Equal(5, t.Range_E);
            Assert.Equal(0, new PE.Format.clsTag("4B16[5-2]").TagJ.Range_S);   // a reversed range is dropped
            // The text with X in the grade place is refused: isValidate fails, and parsing yields
            // no items and a zero count.
            PE.Format.clsTag bad = new PE.Format.clsTag("4X16");
            Assert.False(bad.isValidate("4X16"));
            Assert.Equal(0, bad.TagJList.Count);
            Assert.Equal(0, bad.TagJ.Num);
        }

        [Fact]
        public void Tag_BothKindPrefixes_AndPlainCount()
        {
            clsTagJ t = new PE.Format.clsTag("NG4B16").TagJ;     // N and G before the count
            Assert.Equal("4B16", t.Num + t.Rate + t.Dia);
            Assert.Equal(3, new PE.Format.clsTag("3").TagJ.Num); // a plain count
        }

        static clsSingleJ Bar(string p_name, double p_dia, int p_num, string p_wffs)
        {
            clsSingleJ j = new clsSingleJ();
            // Rate and Code are the same for every bar, so only name, diameter, count and Wffs can
            // tell two bars apart.
            j.Name = p_name; j.Rate = "B"; j.Dia = p_dia; j.Num = p_num; j.Wffs = p_wffs; j.Code = "000|A=1";
            return j;
        }

        [Fact]
        public void MergingSameJ_OneBarPerEqualBar_CountsAdded()
        {
            clsJCollection c = new clsJCollection();
            c.Add(Bar("水平筋", 12, 1, "3000"));
            c.Add(Bar("水平筋", 12, 1, "2800"));
            c.Add(Bar("水平筋", 12, 1, "3000"));
            c.Add(Bar("水平筋", 14, 1, "3000"));
            c.Add(Bar("水平筋", 12, 2, "3000"));
            // Bars equal in name, diameter and Wffs fold into the first of them: the three 12 bars
            // at 3000 give 1+1+2 = 4, while 2800 and the 14 bar stay single, in order of first
            // appearance.
            c.MergingSameJ();
            Assert.Equal(3, c.Count);
            Assert.Equal("3000 4", c[0].Wffs + " " + c[0].Num);
            Assert.Equal("2800 1", c[1].Wffs + " " + c[1].Num);
            Assert.Equal(14, c[2].Dia);
        }

        static clsWorkNumPackage Package(string p_name, int p_num, string p_setup)
        {
            clsWorkNumPackage p = new clsWorkNumPackage();
            p.PartsName = p_name;
            p.PartsNum = p_num;
            // The setup text lists entries split by ",", with fields split by "|": code, name,
            // unit, DE and a 是/否 flag.
            p.AddMatePackage(p_setup);
            return p;
        }

        [Fact]
        public void WorkNumPackages_SavedAndReadBackByWorkNumList()
        {
            string save = WorkTests.Start();
            clsWorkNumPackages ps = new clsWorkNumPackages();
            // The second entry ends in 否, and only the first is read back.
            clsWorkNumPackage p = Package("KL1", 3, "HNT|C30砼|m3|5-12|是,MB|模板|m2|5-88|否,");
            p.GetMatePackage(0).DEKey = "EB";
            p.GetMatePackage(0).AddWffs(new clsWffs("0.3*0.6*", "截面×长"));
            p.GetMatePackage(0).AddWffs(new clsWffs("  6", ""));
            p.GetMatePackage(0).GetWffs(1).Wffs_User = "6";
            ps.Add(p);
            clsWorkNumPackages more = new clsWorkNumPackages();
            more.Add(Package("KL2", 1, "GJ|钢筋|t|5-1|是"));
            ps.Add(more);
            ps.Save(save + "WorkNumList_7.xml");

            PE.Stats.clsWorkNumList l = new PE.Stats.clsWorkNumList();
            l.Load(save + "WorkNumList_7.xml");
            clsWorkNumPackages back = l.WorkNumPackages;
            Assert.Equal(2, back.Count);
            Assert.Equal("KL1", back[0].PartsName);
            Assert.Equal(3, back[0].PartsNum);
            Assert.Equal(1, back[0].MateCount);                  // the package not taking part is not saved
            clsMatePackage m = back[0].GetMatePackage(0);
            Assert.Equal("HNT C30砼 m3 5-12 EB", m.Code + " " + m.Name + " " + m.Unit + " " + m.DE + " " + m.DEKey);
            Assert.Equal(2, m.WffsCount);
            Assert.Equal("截面×长", m.GetWffs(0).SM);
            Assert.Equal("6", m.GetWffs(1).Wffs_User);
            Assert.Equal("钢筋", back[1].GetMatePackage(0).Name);

            clsMatePackages mates = l.GetMatePackages();
            // 0.3 × 0.6 × 6 = 1.08.
            Assert.Equal(1.08, mates[0].WorkNum);                // continuation line joined to the formula
            // Num is the PartsNum 3 of KL1.
            Assert.Equal(3, mates[0].Num);
            Directory.Delete(save, true);
        }

        static clsWorkNumParaUnit Unit(string p_code, double p_value)
        {
            clsWorkNumParaUnit u = new clsWorkNumParaUnit();
            u.Code = p_code; u.Name = p_code; u.Value = p_value;
            return u;
        }

        [Fact]
        public void SumWorkNumPara_MergedByCode_TimesPartsNum()
        {
            clsWorkNumPackages ps = new clsWorkNumPackages();
            ps.Add(new clsWorkNumPackage());
            ps[0].WorkNumPara.Add(Unit("L", 2.5));
            ps[0].WorkNumPara.PartsNum = 4;
            ps.Add(new clsWorkNumPackage());
            ps[1].WorkNumPara.Add(Unit("S", 3));
            ps[1].WorkNumPara.Add(Unit("L", 1));
            clsWorkNumPara sum = ps.GetSumWorkNumPara();
            Assert.Equal(2, sum.Count);
            // L sums 2.5 × 4 from the first package and 1 from the second, so 10 + 1 = 11; S
            // appears once, with 3.
            Assert.Equal(11, sum.GetValue("L"));
            Assert.Equal(3, sum.GetValue("S"));
            // No packages give an empty sum.
            Assert.Equal(0, new clsWorkNumPackages().GetSumWorkNumPara().Count);
        }
    }
}
