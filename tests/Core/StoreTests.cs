/*
 * Checks the project store and the help-text database through the real work and table classes. One
 * test saves a project file several times, closes the work, deletes its scratch folder and reopens
 * the store to find the last non-empty content written back. The other drives the grid's help
 * menu, lets a timer fill the dialog, and reads the text back. Both start from WorkTests.Start's
 * scratch folder and delete it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace PE.Tests.Core
{
    // The SQLite files of 017 PE.DB.clsDataBase: the project store <code>.LBGJ5 that PE.Work.clsWork saves the
    // project's files into and writes out again on opening, and the help texts of System\Help\SM.mdb.
    public class StoreTests
    {
        /// <summary>
        /// Opens the database, counts the rows the query returns and closes it before returning, so
        /// no connection stays open between calls.
        /// </summary>
        static int Rows(string p_db, string p_sql)
        {
            PE.DB.clsDataBase db = new PE.DB.clsDataBase(p_db);
            int n = db.ExeQuery(p_sql).Rows.Count;
            db.Close();
            return n;
        }

        [Fact]
        public void SavedFile_ComesBackWhenStoreOpened_SecondSaveUpdates()
        {
            string save = WorkTests.Start();
            // A random code gives each run its own store file, so rows left by earlier runs cannot
            // change the counts.
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PE.Work.clsWork w = WorkTests.NewWork(save, code);
            File.WriteAllText(w.SavePath + "7.xml", "<Parts V=\"1\"/>");
            w.SaveToDB("7.xml");
            File.WriteAllText(w.SavePath + "7.xml", "<Parts V=\"2\"/>");
            w.SaveToDB("7.xml");
            File.WriteAllText(w.SavePath + "7.xml", "");
            w.SaveToDB("7.xml");                                   // an empty file keeps what is stored
            // Saving a file that does not exist must add no row, as checked below.
            w.SaveToDB("无此文件.xml");
            string temp = w.SavePath;
            w.WorkEditor.MdiParent.Close();
            w.CloseWork();
            // With the scratch copy deleted, the read after Open can only see content written back
            // from the store.
            Directory.Delete(temp, true);
            Assert.Equal(1, Rows(save + code + ".LBGJ5", "SELECT * FROM File WHERE Name='7.xml'"));
            Assert.Equal(0, Rows(save + code + ".LBGJ5", "SELECT * FROM File WHERE Name='无此文件.xml'"));

            PE.Work.clsWork o = new PE.Work.clsWork();
            o.Open(save + code + ".LBGJ5");
            Assert.Equal("<Parts V=\"2\"/>", File.ReadAllText(o.SavePath + "7.xml"));
            Assert.True(File.Exists(o.SavePath + "Work.XML"));
            o.CloseWork();
            Directory.Delete(o.SavePath, true);
            Directory.Delete(save, true);
        }

        [Fact]
        public void HelpText_WrittenFromTable_ReadBackByGetHelpInfo()
        {
            string save = WorkTests.Start();
            string sm = TestDirs.AppDir + "System/Help/SM.mdb";
            // EditHelp writes into the shared SM.mdb, so a copy is kept here and restored in
            // finally.
            File.Copy(sm, save + "SM.mdb");
            try
            {
                C1FlexGrid g;
                PE.Tables.clsMainParaTable t = GridTests.Table(save, out g);
                string name = t.Parts.Name;
                Assert.Equal("", Project.clsPub.GetHelpInfo(name, "BH_L", "Row"));
                EditHelp(g, "按环境类别选用");
                // The second edit, which holds a quote, must replace the first rather than add a
                // row, so exactly one row is expected.
                EditHelp(g, "按环境类别 ' 选用");
                Assert.Equal("按环境类别 ' 选用", Project.clsPub.GetHelpInfo(name, "BH_L", "Row"));
                Assert.Equal("", Project.clsPub.GetHelpInfo(name, "BH_L", "Col"));   // a row's text is no column's
                Assert.Equal(1, Rows(sm, "SELECT * FROM HelpInfo WHERE PartsName='" + name + "'"));
            }
            finally
            {
                File.Copy(save + "SM.mdb", sm, true);
                Directory.Delete(save, true);
            }
        }

        // The table's menu 编辑列帮助信息 on the first row; the dialog is filled in and confirmed.
        static void EditHelp(C1FlexGrid p_grid, string p_text)
        {
            // PerformClick blocks while the modal dialog is open, so a timer polls for it. Setting
            // DialogResult closes the dialog, and Stop keeps the text from being filled twice.
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                PE.Form.frmHelpEdit f = Application.OpenForms.OfType<PE.Form.frmHelpEdit>().FirstOrDefault();
                if (f == null) return;
                t.Stop();
                f.HelpInfo = p_text;
                f.DialogResult = DialogResult.OK;
            };
            t.Start();
            p_grid.Row = 1;
            p_grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "编辑列帮助信息(&H)").PerformClick();
        }
    }
}
