/*
 * Feeds small hand-made grids to clsPrintTable.Preview and checks, through the engine behind the
 * opened preview, which rows, cells and header fields it received. Preview polls with a timer
 * because the preview dialog blocks the call. Field reads the engine's private row-to-column text
 * map. Grid places rows from row 1 and column 1, leaving row 0 and one last row empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace PE.Tests.Core
{
    // PE.Work.clsPrintTable hands a result table's rows to the print engine (Pre.clsPre_MainClass) and opens its preview.
    // The test takes the engine from the preview that opens, reads what it was given, and closes the preview.
    public class PrintTests
    {
        static Pre.clsPre_MainClass Preview(PE.Work.clsPrintTable p_print, string p_kind, C1FlexGrid p_grid)
        {
            // Stays null when no preview opens, which is how the empty-table test sees that
            // nothing was shown.
            Pre.clsPre_MainClass engine = null;
            Timer t = new Timer();
            t.Interval = 50;
            // A Windows Forms timer ticks on the UI thread, so it fires while the modal preview
            // runs its message loop inside Preview.
            t.Tick += delegate
            {
                System.Windows.Forms.Form[] forms = Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray();
                // Mono's preview reports "No printers are installed" where the machine has none: answered first.
                System.Windows.Forms.Form box = forms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) { box.DialogResult = DialogResult.OK; return; }
                PrintPreviewDialog dlg = forms.OfType<PrintPreviewDialog>().FirstOrDefault(f => f.Visible);
                if (dlg == null || engine != null) return;
                // The handler of the PrintPage event is read from a non-public field of that name;
                // the delegate's Target is the object whose method prints the pages.
                FieldInfo fi = typeof(PrintDocument).GetField("PrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
                engine = (Pre.clsPre_MainClass)((Delegate)fi.GetValue(dlg.Document)).Target;
                // Cancel closes the dialog, which lets the blocked Preview call return so the
                // timer can be stopped.
                dlg.DialogResult = DialogResult.Cancel;
            };
            t.Start();
            p_print.Preview(p_kind, "钢筋汇总表", "Preview", p_grid);
            t.Stop();
            return engine;
        }

        static string Field(Pre.clsPre_MainClass p_engine, int p_row, int p_col)
        {
            var texts = (Dictionary<int, Dictionary<int, string>>)typeof(Pre.clsPre_MainClass)
                .GetField("m_Texts", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p_engine);
            // Null means the engine got no text for that cell.
            return texts.ContainsKey(p_row) && texts[p_row].ContainsKey(p_col) ? texts[p_row][p_col] : null;
        }

        static C1FlexGrid Grid(params string[] p_rows)
        {
            C1FlexGrid g = new C1FlexGrid();
            g.Cols.Count = 8;
            // Two more rows than the data: row 0 for the header and one trailing empty row, which
            // ends the records.
            g.Rows.Count = p_rows.Length + 2;
            for (int r = 0; r < p_rows.Length; r++)
            {
                string[] cells = p_rows[r].Split('|');
                for (int c = 0; c < cells.Length; c++) g[r + 1, c + 1] = cells[c];
            }
            return g;
        }

        [Fact]
        public void SumTable_RowsHandedToEngine_WithProjectHeader()
        {
            string save = WorkTests.Start();
            PE.Work.clsWork w = WorkTests.NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            C1FlexGrid g = Grid("现浇构件二级钢|Φ20|2|0.077|0.077", "  小 计|||0.077|0.077", "  合 计|||0.077|0.077");
            // Rows 1 to 3 hold data, row 4 stays empty and row 5 gets text.
            g.Rows.Count = 6;
            g[5, 1] = "不打印";                                  // below the first empty row: not a record
            Pre.clsPre_MainClass e = Preview(new PE.Work.clsPrintTable(w), "HZ", g);
            Assert.Equal("HZ", e.GetTablesKey);
            // Only the three data rows above the empty row 4 count.
            Assert.Equal(3, e.GetPrintRecordCount);
            Assert.Equal("现浇构件二级钢", Field(e, 1, 1));
            Assert.Equal("Φ20", Field(e, 1, 2));
            Assert.Equal("0.077", Field(e, 3, 5));
            // Row 1 has five cells, so column 6 carries nothing.
            Assert.Null(Field(e, 1, 6));
            Assert.Equal("钢筋汇总表", e.GetPart);
            Assert.Equal("测试工程", e.GetWorkName);
            Assert.Equal(w.Code, e.GetWorkCode);
            WorkTests.End(w, save);
        }

        [Fact]
        public void EmptyTable_WarnsAndShowsNothing()
        {
            WorkTests.Start();
            // Queued before the call, for the warning an empty grid raises.
            WorkTests.Answer(DialogResult.OK);
            Assert.Null(Preview(new PE.Work.clsPrintTable(), "HZ", Grid()));
        }

        [Fact]
        public void WorkNumList_FormulaRowsPrintedAsFormula()
        {
            WorkTests.Start();
            // Only the second row has "Wffs" in column 7; it is the row printed as a formula, with
            // "*" shown as "×" and its result appended.
            C1FlexGrid g = Grid("KL1|||||", "C30砼|m3|0.3*0.6*6|1|1.08||Wffs", "模板||||||", "|||||KL2|");
            Pre.clsPre_MainClass e = Preview(new PE.Work.clsPrintTable(), "WorkNumList", g);
            Assert.Equal("!@0.3×0.6×6=1.08", Field(e, 2, 3));
            Assert.Equal("", Field(e, 2, 5));                   // the result goes into the formula
            Assert.Equal("  KL2", Field(e, 4, 1));               // column 6 replaces column 1, indented
            Assert.Null(e.GetWorkName);                          // no project: no header
        }
    }
}
