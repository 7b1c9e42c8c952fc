/*
 * Builds two packages of bars in memory and passes them through clsGJ, which writes the single-bar
 * and summary files. A fresh clsGJ then reads the single file back, so each length, lap and weight
 * checked comes from disk. The summary rows and the clsSumJTable grid are checked against the same
 * bars. The second test loads three bars of one grade into clsSingleJTable and checks that GroupJ
 * reorders them by diameter with a heading and a subtotal per diameter. Each test deletes its
 * scratch folder.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace PE.Tests.Core
{
    // The results of 021: PE.Stats.clsGJ works out cutting length, laps and weight of the bars of a clsJPackages,
    // writes SingleJ_/SumJ_ files and reads them back; PE.Tables.clsSumJTable totals by class, grade and diameter.
    public class ResultsTests
    {
        /// <summary>
        /// Every bar gets the same shape code; only the formula, the lap formula (DaJLen) and the
        /// counts feed the checked results.
        /// </summary>
        static PE.GJ.clsSingleJ Bar(string p_name, string p_rate, double p_dia, int p_num, string p_wffs, string p_class, string p_daJLen)
        {
            PE.GJ.clsSingleJ j = new PE.GJ.clsSingleJ();
            j.Name = p_name; j.Rate = App.clsFunction.GetWithRate(p_rate); j.Dia = p_dia; j.Num = p_num;
            j.Wffs = p_wffs; j.Class = p_class; j.DaJLen = p_daJLen; j.Code = "000|A=1";
            return j;
        }

        static PE.GJ.clsJPackages Packages()
        {
            PE.GJ.clsJPackages ps = new PE.GJ.clsJPackages();
            // The package count multiplies every bar's Num: two of KL1 turn the top bar's 2 into a
            // TotalNum of 4.
            ps.AddNewPackage("KL1", 2);
            // 6000 − 50 + 2 × 15 × 20 = 6550.
            ps[0].Add(Bar("上部通长筋", "B", 20, 2, "6000-2*25+2*15*d", "X", "34*d"));
            // The lap is 40 × 25 = 1000; two laps make 22000. The weight is 2 bars × 22 m at 25
            // mm, which is 0.1697 t in the grid.
            ps[0].Add(Bar("下部筋", "C", 25, 1, "20000", "X", "40*d"));
            // 1600 − 200 + 2 × 11.9 × 8 = 1590.4, stored as 1590. Then 20 hoops × 1.59 m give
            // 12.56 kg.
            ps[0].Add(Bar("箍筋", "A", 8, 10, "2*(300+500)-8*25+2*WG135*d", "XG", ""));
            ps.AddNewPackage("KL2", 1);
            // JW turns 4900/200 = 24.5 into 25, so the length is 2500.
            ps[1].Add(Bar("架立筋", "B", 20, 2, "JW(4900/200)*100", "X", ""));
            return ps;
        }

        [Fact]
        public void Results_SavedAndLoadedBack_SummedByGradeAndDiameter()
        {
            string save = WorkTests.Start();
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = "图集03G101";
            PE.Stats.clsGJ gj = new PE.Stats.clsGJ(w);
            gj.Load(Packages());
            gj.Save(save + "SingleJ_7.xml");
            gj.SaveSum(save + "SumJ_7.xml");

            PE.Stats.clsGJ back = new PE.Stats.clsGJ(w);
            back.Load(save + "SingleJ_7.xml");
            Assert.Equal(2, back.JPackages.Count);
            Assert.Equal("KL1", back.JPackages[0].Name);
            Assert.Equal(2, back.JPackages[0].Num);
            PE.GJ.clsSingleJ top = back.JPackages[0].JCollection[0];
            Assert.Equal(6550, top.Len);                       // d and the hook put into the formula
            Assert.Equal(4, top.TotalNum);
            Assert.Equal(64.66, top.Weight);                   // 4 x 6.55 m x 2.468 kg/m
            PE.GJ.clsSingleJ bottom = back.JPackages[0].JCollection[1];
            Assert.Equal(22000, bottom.Len);                   // 20000 from 9000 stock: 2 laps of 40d
            Assert.Equal("2*40*d", bottom.DaJWffs);
            // One lap kind per lap, comma-joined.
            Assert.Equal("绑扎,绑扎", bottom.Doc);
            PE.GJ.clsSingleJ hoop = back.JPackages[0].JCollection[2];
            Assert.Equal(1590, hoop.Len);                      // stirrup hook 11.9d; plain bar below 12 has no laps
            Assert.Equal(12.56, hoop.Weight);
            Assert.Equal(2500, back.JPackages[1].JCollection[0].Len);

            XmlDocument sum = new XmlDocument();
            sum.Load(save + "SumJ_7.xml");
            Assert.Equal(3, sum.DocumentElement.ChildNodes.Count);  // B20 of both beams in one row
            // The first summary row is the A8 stirrup, at the same 12.56 kg as the bar itself.
            Assert.Equal("12.56", ((XmlElement)sum.DocumentElement.ChildNodes[0]).GetAttribute("Weight1"));

            PE.Tables.clsSumJTable table = new PE.Tables.clsSumJTable();
            PE.GJ.clsJCollection js = back.GetSumJCollection();
            // With no waste, the tonnages below are the summed weights as they are.
            js.WasteName = "无损耗";
            table.Load(js, false);
            C1.Win.C1FlexGrid.C1FlexGrid f = (C1.Win.C1FlexGrid.C1FlexGrid)table.Table;
            // class X before XG; within a class by grade, then diameter; a subtotal after each class and grade
            string[] kind = { "现浇构件二级钢", "  小 计", "现浇构件三级钢", "  小 计", "现浇构件箍筋一级钢", "  小 计", "  合 计" };
            // B20 is 64.66 kg from KL1 plus 2 × 2.5 m × 2.468 = 12.34 kg from KL2, giving 77.0 kg
            // = 0.077 t. The grand total is 0.077 + 0.1697 + 0.0126 = 0.2593.
            string[] tons = { "0.077", "0.077", "0.1697", "0.1697", "0.0126", "0.0126", "0.2593" };
            for (int r = 0; r < kind.Length; r++)
            {
                // Grid row 0 is the header. Column 1 holds the kind text and column 5 the tons.
                Assert.Equal(kind[r], f[r + 1, 1].ToString());
                Assert.Equal(tons[r], f[r + 1, 5].ToString());
            }
            Directory.Delete(save, true);
        }

        // 分组统计 of the bar list (clsSingleJTable.GroupJ): a heading before and a subtotal after each diameter run.
        [Fact]
        public void BarList_Grouped_EachDiameterHeadedAndSubtotalled()
        {
            string save = WorkTests.Start();
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            PE.GJ.clsJPackages ps = new PE.GJ.clsJPackages();
            ps.AddNewPackage("KL1", 1);
            ps[0].Add(Bar("a", "B", 20, 1, "1000", "X", ""));
            ps[0].Add(Bar("b", "B", 18, 1, "1000", "X", ""));
            ps[0].Add(Bar("c", "B", 22, 1, "1000", "X", ""));
            PE.Tables.clsSingleJTable t = new PE.Tables.clsSingleJTable(Project.enumSingleJTableKind.选择单筋模式);
            t.Work = w;
            t.LoadJ(ps);
            // The bars went in as 20, 18, 22; grouping puts them in rising diameter order.
            t.GroupJ();
            C1.Win.C1FlexGrid.C1FlexGrid f = (C1.Win.C1FlexGrid.C1FlexGrid)t.Table;
            string rate = App.clsFunction.GetWithRate("B");
            string[] rows = { rate + "18", "KL1/b", "小计", rate + "20", "KL1/a", "小计", rate + "22", "KL1/c", "小计" };
            // Nine grouped rows plus the header row.
            Assert.Equal(rows.Length + 1, f.Rows.Count);
            for (int r = 0; r < rows.Length; r++)
                Assert.Equal(rows[r], (f[r + 1, t.Col_Name] + "" + f[r + 1, t.Col_Wffs]).Replace("1000", "").Trim());
            Directory.Delete(save, true);
        }
    }
}
