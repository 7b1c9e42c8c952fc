/*
 * Tests a part's round trip between its definition, its saved values and its row table, and the
 * bar lengths worked out from it. MakePart writes a definition under the program's System/Parts
 * folder and a saved part 7 into the scratch project folder. Work builds the minimal project that
 * clsParts and clsCaleJ read: a save folder, a standard and a seismic grade. The two data tests
 * delete the definition and the scratch folder they wrote. The designer tests open frmPartsSetup
 * with nothing chosen and press toolbar buttons; they pass when no click throws.
 */
using System;
using System.IO;
using Xunit;

namespace PE.Tests.Core
{
    // A part (021 PE.Parts.clsParts): its definition under System\Parts, its saved values <id>.xml in the project
    // folder, and a bar worked out from them (Project.clsCaleJ, clsPub) with the anchorage rules of 022 Ruler.
    public class PartsTests
    {
        /// <summary>
        /// Format string with the part name at {0}. MainPara holds single values with their
        /// defaults. OtherPara holds the columns of the row table, KLen first and J_Up second.
        /// Coe_Mao has an empty default, so its value falls through to the project.
        /// </summary>
        const string Def =
            "<Parts Name=\"{0}\"><MainPara>" +
            "<Para Name=\"BH_L\" Caption=\"砼标号\" Value=\"C25\" RefValue=\"\" Align=\"居中\" ParaKind=\"字符串\" Width=\"60\"/>" +
            "<Para Name=\"BHC_L\" Caption=\"保护层\" Value=\"25\" RefValue=\"\" Align=\"居中\" ParaKind=\"数值\" Width=\"60\"/>" +
            "<Para Name=\"Coe_Mao\" Caption=\"锚固系数\" Value=\"\" RefValue=\"\" Align=\"居中\" ParaKind=\"数值\" Width=\"60\"/>" +
            "<Para Name=\"Dia_HJ\" Caption=\"焊接直径\" Value=\"25\" RefValue=\"\" Align=\"居中\" ParaKind=\"数值\" Width=\"60\"/>" +
            "<Para Name=\"HJKind\" Caption=\"焊接方式\" Value=\"单面焊\" RefValue=\"\" Align=\"居中\" ParaKind=\"字符串\" Width=\"60\"/>" +
            "</MainPara><OtherPara>" +
            "<Para Name=\"KLen\" Caption=\"跨长\" Value=\"\" RefValue=\"\" Align=\"居中\" ParaKind=\"数值\" Width=\"60\"/>" +
            "<Para Name=\"J_Up\" Caption=\"上部筋\" Value=\"\" RefValue=\"\" Align=\"居中\" ParaKind=\"字符串\" Width=\"80\"/>" +
            "</OtherPara></Parts>";

        /// <summary>
        /// Only BH_L is overridden here. Each ParaArray is one OtherPara column with one Para per
        /// row, so there are two rows. J_Up's second row is empty. ParentDirTag's last field "2,3"
        /// is the floor list that GetFloorCode reads as "2".
        /// </summary>
        const string Saved =
            "<Parts Name=\"{0}\" ParentDirTag=\"Dir|floor|2,3\" MaxRowID=\"0\"><Ico/>" +
            "<Para Name=\"BH_L\" Value=\"C30\"/>" +
            "<ParaArray Name=\"KLen\" Value=\"\" Width=\"0\"><Para Value=\"6000\"/><Para Value=\"4500\"/></ParaArray>" +
            "<ParaArray Name=\"J_Up\" Value=\"\" Width=\"0\"><Para Value=\"2B25\"/><Para Value=\"\"/></ParaArray>" +
            "</Parts>";

        // Writes a definition and a saved part 7; returns the part's name.
        static string MakePart(string p_save)
        {
            // The definition goes into the shared program folder rather than the per-test scratch
            // folder, so a random suffix keeps repeated or parallel runs from overwriting each
            // other's file.
            string name = "测试梁" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(TestDirs.AppDir + "System/Parts");
            // This file lies outside the scratch folder, so each test must delete it itself at its
            // end.
            File.WriteAllText(TestDirs.AppDir + "System/Parts/" + name + ".xml", string.Format(Def, name));
            // p_save ends in "/" (TestDirs.NewTemp), so plain concatenation gives <save>7.xml. The
            // 7 must match the id passed to the clsParts constructor.
            File.WriteAllText(p_save + "7.xml", string.Format(Saved, name));
            return name;
        }

        /// <summary>
        /// The standard names the rules file that GetRulerValue copies into the project
        /// (Ruler03G101.xml). The standard and JRate together choose the anchorage factor that
        /// GetCaleInfo returns.
        /// </summary>
        static PE.Work.clsWork Work(string p_save)
        {
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = p_save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.Standard = "图集03G101";
            w.WorkInfo.JRate = "二级抗震";
            return w;
        }

        [Fact]
        public void Part_LoadsDefinitionAndSavedValues_SavesThemBack()
        {
            string save = WorkTests.Start();
            string name = MakePart(save);
            PE.Parts.clsParts p = new PE.Parts.clsParts(name, save, 7);
            // Work is set before any value is read, because an empty value such as Coe_Mao is
            // resolved through the project.
            p.Work = Work(save);
            Assert.Equal("C30", p.GetParaValue("BH_L"));      // saved value over the definition's
            Assert.Equal("25", p.GetParaValue("BHC_L"));      // definition's default
            Assert.Equal("1", p.GetParaValue("Coe_Mao"));     // empty: the project's (System\WorkPara.XML)
            Assert.Equal("", p.GetParaValue("无此参数"));
            Assert.Equal("4500", p.GetOtherParaValue(1, "KLen"));
            Assert.Equal("2B25", p.GetOtherParaValue(0, "J_Up"));
            // A row index past the saved rows yields "" rather than an exception.
            Assert.Equal("", p.GetOtherParaValue(5, "KLen"));
            Assert.Equal(2, p.MaxRowID);                      // rows numbered 1, 2 in the RowID column
            // From ParentDirTag "Dir|floor|2,3" the first floor of the list, "2", is taken.
            Assert.Equal("2", p.GetFloorCode());

            p.ChangeMainParaValue("BH_L", "C35");
            // Column C0 is the first OtherPara column (KLen) and Rows[1] is the second row, so
            // this replaces 4500.
            p.Table.Rows[1]["C0"] = "4800";
            p.SaveCake();
            // Reloading from disk proves SaveCake wrote 7.xml: the main value, the edited cell and
            // the untouched cell are all checked.
            PE.Parts.clsParts q = new PE.Parts.clsParts(save, 7);   // the name comes from the saved file
            Assert.Equal(name, q.Name);
            Assert.Equal("C35", q.GetParaValue("BH_L"));
            Assert.Equal("4800", q.GetOtherParaValue(1, "KLen"));
            Assert.Equal("6000", q.GetOtherParaValue(0, "KLen"));
            Assert.Equal("", q.GetOtherParaValue(1, "J_Up"));      // the last column is not taken for the row ids
            File.Delete(TestDirs.AppDir + "System/Parts/" + name + ".xml");
            Directory.Delete(save, true);
        }

        [Fact]
        public void Bar_AnchoredByRules_LengthFromShapeFormula()
        {
            string save = WorkTests.Start();
            string name = MakePart(save);
            PE.Work.clsWork w = Work(save);
            PE.Parts.clsParts p = new PE.Parts.clsParts(name, save, 7);
            p.Work = w;
            PE.GJ.clsTagJ tag = new PE.GJ.clsTagJ();
            // GetWithRate turns the grade letter into the symbol the bar text stores, so the rule
            // lookup sees the same text the tables write.
            tag.Rate = App.clsFunction.GetWithRate("B");
            tag.Dia = 20;
            tag.Num = 2;
            // 03G101, grade II, seismic grade 2, C30, d<=25: la = 34d
            PE.Format.clsCaleInfo ci = Project.clsCaleJ.GetCaleInfo(w, p, tag, p.GetParaValue("BH_L"), "1", "1.2");
            Assert.Equal("34*d", ci.MaoWffs);
            // 34 × 20 = 680.
            Assert.Equal(680, ci.MaoLen);
            Assert.Equal("绑扎", ci.JoinKind);                 // d 20 not above Dia_HJ 25

            // Straight anchorage when the support holds MAX(la, 0.5hc+5d)
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            al.Add(Para("la", ci.MaoLen.ToString()));
            al.Add(Para("hc", "500"));
            al.Add(Para("d", "20"));
            // hc 500 and d 20 give 0.5*500+5*20 = 350, which is below la 680. The larger value
            // comes back as a number string.
            Assert.Equal("680", Project.clsPub.GetRulerValue(al, "框架梁纵筋不弯锚的临界值.抗震", w.WorkInfo.Standard, save));
            al[0] = Para("la", "300");
            // With la 300 the expression wins, and it comes back as its formula text, not as 350.
            Assert.Equal("0.5*500+5*20", Project.clsPub.GetRulerValue(al, "框架梁纵筋不弯锚的临界值.抗震", w.WorkInfo.Standard, save));
            Assert.True(File.Exists(save + "Ruler03G101.xml"));  // the project's own copy of the rules

            // A top bar 6000 long with 15d bends at both ends, cover 25
            PE.GJ.clsSingleJ j = Project.clsCaleJ.GetSingleJWithVerMao("15*d", 25, 6000, tag, ci, "Up");
            Assert.Equal("6000-2*25+300+300", j.Wffs);
            Assert.Equal("210|A=5950,B=300,C=300", j.Code);
            Assert.Equal("6550", Project.clsPub.CalExpression(j.Wffs));

            // End anchorage: bend by what the support lacks of la, but at least the bend formula
            PE.GJ.clsJEnd e = Project.clsCaleJ.GetJMaoInfo(400, 25, ci, tag, "15*d");
            // The straight leg is the support less the cover: 400 − 25 = 375.
            Assert.Equal(375, e.A);
            // The bend is la − A = 680 − 375 = 305, which is above the 15d minimum of 300.
            Assert.Equal(305, e.B);
            e = Project.clsCaleJ.GetJMaoInfo(600, 25, ci, tag, "15*d");
            // Now A = 575 and la − A = 105 < 300, so the bend falls back to 15d. Wffs then keeps
            // the formula rather than a number.
            Assert.Equal(300, e.B);
            Assert.Equal("600-25+15*d", e.Wffs);
            File.Delete(TestDirs.AppDir + "System/Parts/" + name + ".xml");
            Directory.Delete(save, true);
        }

        // The part designer (frmPartsSetup) just opened: no component is chosen in the tree yet.
        static PE.Form.frmPartsSetup Designer()
        {
            WorkTests.Start();
            // Show runs the form's load before any toolbar button is pressed.
            PE.Form.frmPartsSetup frm = new PE.Form.frmPartsSetup();
            frm.Show();
            return frm;
        }

        [Fact]
        public void Designer_CallIcoBeforeAnyComponent_DoesNothing()
        {
            PE.Form.frmPartsSetup frm = Designer();
            // If the icon dialog did open, this answers it so the test cannot hang. The test only
            // checks that the click returns without throwing.
            WorkTests.WhenShown<PE.Form.frmCallIco>(f => f.DialogResult = System.Windows.Forms.DialogResult.OK);
            Click(frm, "btnCallIco");
            frm.Close();
        }

        [Fact]
        public void Designer_IcoAndParaButtonsBeforeAnyComponent_DoNothing()
        {
            PE.Form.frmPartsSetup frm = Designer();
            foreach (string b in new string[] { "btnDelIco", "btnMainPara", "btnOtherPara", "btnUp", "btnDown" })
                Click(frm, b);
            frm.Close();
        }

        static void Click(PE.Form.frmPartsSetup p_form, string p_button)
        {
            ((System.Windows.Forms.ToolStrip)p_form.Controls["tlb"]).Items[p_button].PerformClick();
        }

        /// <summary>
        /// The names (la, hc, d) are the variables the rule formulas refer to; the values are their
        /// texts.
        /// </summary>
        static PE.Para.clsBasePara Para(string p_name, string p_value)
        {
            PE.Para.clsBasePara b = new PE.Para.clsBasePara(p_name);
            b.Value = p_value;
            return b;
        }
    }
}
