using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace PE.Tests.Core
{
    // The grid under 021's main-parameter table (PE.Tables.clsMainParaTable): Refresh fills one row per parameter of
    // the part; an edit in the value column raises AfterEdit, which applies the table's rules and hands the value on.
    public class GridTests
    {
        const string Def =
            "<Parts Name=\"{0}\"><MainPara>" +
            "<Para Name=\"BH_L\" Caption=\"砼标号\" Value=\"C30\" RefValue=\"\" Align=\"居中\" ParaKind=\"砼标号\" Width=\"60\"/>" +
            "<Para Name=\"BHC_L\" Caption=\"保护层\" Value=\"25\" RefValue=\"\" Align=\"居中\" ParaKind=\"数值\" Width=\"60\"/>" +
            "<Para Name=\"J_Up\" Caption=\"上部筋\" Value=\"\" RefValue=\"\" Align=\"居中\" ParaKind=\"钢筋信息\" Width=\"60\"/>" +
            "</MainPara></Parts>";

        internal static PE.Tables.clsMainParaTable Table(string p_save, out C1FlexGrid p_grid)
        {
            string name = "测试梁" + Guid.NewGuid().ToString("N").Substring(0, 6);
            File.WriteAllText(TestDirs.AppDir + "System/Parts/" + name + ".xml", string.Format(Def, name));
            PE.Parts.clsParts p = new PE.Parts.clsParts(name, p_save, 7);
            File.Delete(TestDirs.AppDir + "System/Parts/" + name + ".xml");
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = p_save;
            w.WorkInfo = new PE.Work.clsWorkInfo();
            w.WorkInfo.CircsKind = "露天或室内高湿度环境";
            p.Work = w;
            PE.Tables.clsMainParaTable t = new PE.Tables.clsMainParaTable();
            t.Parts = p;
            System.Windows.Forms.Form f = new System.Windows.Forms.Form();
            f.Controls.Add(t.Table);
            f.Show();
            t.Refresh();
            p_grid = t.Table.Controls.OfType<C1FlexGrid>().First();
            return t;
        }

        // Edits cell (row, 3) as a user would: the editor opens, takes the text, and leaving the cell commits it.
        static Control Edit(C1FlexGrid p_grid, int p_row, string p_text)
        {
            p_grid.Row = p_row;
            p_grid.Col = 3;
            p_grid.StartEditing();
            Control ed = p_grid.Editor;
            if (ed is ComboBox) ((ComboBox)ed).SelectedItem = p_text;
            else ed.Text = p_text;
            p_grid.Row = p_row == 1 ? 2 : 1;
            return ed;
        }

        [Fact]
        public void MainParaTable_RowsFilled_ComboEditRaisesAfterEdit()
        {
            string save = WorkTests.Start();
            C1FlexGrid g;
            PE.Tables.clsMainParaTable t = Table(save, out g);
            Assert.Equal(4, g.Rows.Count);
            Assert.Equal("BH_L 砼标号 C30", g[1, 1] + " " + g[1, 2] + " " + g[1, 3]);
            Assert.Equal("J_Up", g[3, 1]);
            Assert.StartsWith("C15|C20|", g.GetCellStyleDisplay(1, 3).ComboList);   // the grades of System\Concrete.XML

            Assert.IsType<ComboBox>(Edit(g, 1, "C20"));
            Assert.Equal("C20", t.Parts.GetParaValue("BH_L"));
            Assert.Equal("45", g[2, 3].ToString());               // the cover below follows the grade and the environment
            Directory.Delete(save, true);
        }

        [Fact]
        public void BarText_GradeAdded_InvalidTextRefused()
        {
            string save = WorkTests.Start();
            C1FlexGrid g;
            PE.Tables.clsMainParaTable t = Table(save, out g);
            PE.Sys.clsSystemSetup sys = new PE.Sys.clsSystemSetup();
            Edit(g, 3, "420+222");                                 // no grade given: the project's default (二级钢)
            Assert.Equal("4" + sys.WithStr_B + "20+2" + sys.WithStr_B + "22", g[3, 3]);
            Assert.Equal(g[3, 3], t.Parts.GetParaValue("J_Up"));

            WorkTests.Answer(DialogResult.OK);
            Edit(g, 3, "4" + sys.WithStr_B + "20@@");
            Assert.NotNull(g.Editor);                              // the edit stays open on the cell
            Assert.Equal(3, g.Row);
            Assert.Equal("4" + sys.WithStr_B + "20+2" + sys.WithStr_B + "22", t.Parts.GetParaValue("J_Up"));
            g.Editor.Text = "";                                    // an empty text is taken
            g.Row = 1;
            Assert.Equal("", t.Parts.GetParaValue("J_Up"));
            Directory.Delete(save, true);
        }

        // A part table turns grade letters into the grade symbols as they are typed, also after a list cell was edited first.
        [Fact]
        public void OtherParaTable_GradeLettersSwappedAfterListCellEdited()
        {
            string save = WorkTests.Start();
            string name = "测试柱" + Guid.NewGuid().ToString("N").Substring(0, 6);
            File.WriteAllText(TestDirs.AppDir + "System/Parts/" + name + ".xml", "<Parts Name=\"" + name + "\"><MainPara/><OtherPara>" +
                "<Para Name=\"SFY\" Caption=\"满布\" Value=\"否\" RefValue=\"是|否\" Align=\"居中\" ParaKind=\"字符串\" Width=\"60\"/>" +
                "<Para Name=\"J_J\" Caption=\"纵筋\" Value=\"\" RefValue=\"\" Align=\"居中\" ParaKind=\"钢筋信息\" Width=\"60\"/>" +
                "</OtherPara></Parts>");
            PE.Parts.clsParts p = new PE.Component.clsPartsCell(name, save, 7).Parts;
            File.Delete(TestDirs.AppDir + "System/Parts/" + name + ".xml");
            PE.Work.clsWork w = new PE.Work.clsWork();
            w.SavePath = save;
            p.Work = w;
            PE.Tables.clsOtherParaTable t = new PE.Tables.clsOtherParaTable();
            t.Work = w;
            t.Parts = p;
            System.Windows.Forms.Form f = new System.Windows.Forms.Form();
            f.Controls.Add(t.Table);
            f.Show();
            t.Refresh();
            C1FlexGrid g = t.Table.Controls.Find("m_f", true).OfType<C1FlexGrid>().First();
            g.Row = g.Rows.Fixed; g.Col = 2; g.Col = 1;
            g.StartEditing();
            Assert.IsType<ComboBox>(g.Editor);
            g.Col = 2;
            g.StartEditing();
            g.Editor.Text = "4B25";
            Assert.Equal("4" + new PE.Sys.clsSystemSetup().WithStr_B + "25", g.Editor.Text);
            f.Close();
            Directory.Delete(save, true);
        }

        // The table shows the help window 蓝博助手 again on a cell move; showing it leaves the focus in the table.
        [Fact]
        public void HelpViewShownOnCellMove_FocusStaysInTable()
        {
            string save = WorkTests.Start();
            C1FlexGrid g;
            Table(save, out g);
            Project.clsPub.ShowHelpViewState = 1;
            g.Focus();
            g.Row = 2;
            bool shown = Project.clsPub.HelpView.Visible, focused = g.Focused;
            Project.clsPub.ShowHelpViewState = 0;
            Project.clsPub.HelpView.Hide();
            Assert.True(shown);
            Assert.True(focused);
            Directory.Delete(save, true);
        }

        // 表格输入 (frmTableInput, opened on a 表格 parameter with the cell's text): a text of more rows than the grid's
        // first 50 opens again, and 确定 gives every row back.
        [Fact]
        public void TableInput_MoreRowsThanTheGrid_OpenedAgainWhole()
        {
            string rows = string.Join("|", Enumerable.Range(1, 60).Select(i => i + ",B10@200"));
            PE.Form.frmTableInput f = new PE.Form.frmTableInput("长度|钢筋");
            f.InputString = rows;
            WorkTests.WhenShown<PE.Form.frmTableInput>(o => ((Button)o.Controls["btnSure"]).PerformClick());
            Assert.Equal(DialogResult.OK, f.ShowDialog());
            Assert.Equal(rows, f.InputString);
        }

        // 系统 > 损耗设置 (frmWaste): the rates edited in the set the form opens on are saved under its name and shown
        // again when the form is opened anew (its tree has no fixed row, so the cursor starts on row 0).
        [Fact]
        public void WasteSetup_EditSavedAndReadBack()
        {
            string dir = TestDirs.NewTemp();
            Directory.CreateDirectory(dir + "System");
            File.Copy(TestDirs.AppDir + "System/WasteIndex.xml", dir + "System/WasteIndex.xml");
            File.Copy(TestDirs.AppDir + "System/无损耗.xml", dir + "System/无损耗.xml");
            Project.clsPub.Path = dir;
            PE.Config.frmWaste f = new PE.Config.frmWaste();
            f.Show();
            C1FlexGrid rates = f.Controls.OfType<C1FlexGrid>().First(g => g.Name == "m_f");
            Assert.Equal("1", rates[1, 3]);
            rates[1, 3] = "1.05";
            f.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
            f.Close();
            f = new PE.Config.frmWaste();
            f.Show();
            Assert.Equal("1.05", f.Controls.OfType<C1FlexGrid>().First(g => g.Name == "m_f")[1, 3]);
            f.Close();
            Assert.Contains("Waste1=\"1.05\"", File.ReadAllText(dir + "System/无损耗.xml"));
            Project.clsPub.Path = TestDirs.AppDir;
            Directory.Delete(dir, true);
        }
    }
}
