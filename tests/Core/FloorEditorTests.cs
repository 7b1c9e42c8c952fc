/*
 * Drives 021's project dialogs on shown forms through their buttons, grids and lists, then checks
 * what each returns. Text flattens a floor list to space-separated Name:SameCount:FloorHeight
 * items so a whole list is compared in one assertion. Floors supplies a two-entry list whose
 * second entry stands for two same floors. Most tests call WorkTests.Start before building a form.
 * The folder test creates its folders before the wizard is built and deletes them in a finally
 * block.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PE.Tests.Core
{
    // The rules behind the project dialogs of 021: the floors PE.UserControl.ctlFloorEditor returns, the floor codes
    // PE.Form.frmSelectCaleFloor returns, the part kinds PE.Form.frmSelectParts offers for one category, and the
    // new-project wizard PE.Work.frmNewWork.
    public class FloorEditorTests
    {
        /// <summary>
        /// Example: the list from Floors gives "1:1:4.2 2,3:2:3.3"; an empty list gives "" because
        /// the trailing space is trimmed.
        /// </summary>
        static string Text(PE.Floor.clsFloors p_floors)
        {
            string s = "";
            for (int i = 0; i < p_floors.Count; i++)
                s += p_floors[i].Name + ":" + p_floors[i].SameCount + ":" + p_floors[i].FloorHeight + " ";
            return s.Trim();
        }

        /// <summary>
        /// The string indexer searches only the direct children of p_parent by name; a missing
        /// button gives null and the call throws.
        /// </summary>
        static void Click(Control p_parent, string p_button)
        {
            ((Button)p_parent.Controls[p_button]).PerformClick();
        }

        /// <summary>
        /// LevelAtBottom is set so the editor test can check that it is carried through LoadFloors
        /// and GetFloors.
        /// </summary>
        static PE.Floor.clsFloors Floors()
        {
            PE.Floor.clsFloors floors = new PE.Floor.clsFloors();
            floors.AddFloor("1", 1, 4.2);
            floors.AddFloor("2,3", 2, 3.3);
            floors.LevelAtBottom = -1.5;
            return floors;
        }

        [Fact]
        public void FloorEditor_ReturnsLoadedAndEditedFloors()
        {
            WorkTests.Start();
            PE.UserControl.ctlFloorEditor ed = new PE.UserControl.ctlFloorEditor();
            System.Windows.Forms.Form f = new System.Windows.Forms.Form();
            f.Controls.Add(ed);
            f.Show();
            ed.LoadFloors(Floors());
            Assert.Equal("1:1:4.2 2,3:2:3.3", Text(ed.GetFloors));
            Assert.Equal(-1.5, ed.GetFloors.LevelAtBottom);

            DataGridView g = (DataGridView)ed.Controls["m_f"];
            Click(ed, "btnAdd");                                 // a new name, one floor, the height of the floor below
            Assert.Equal("1:1:4.2 2,3:2:3.3 新建楼层1:1:3.3", Text(ed.GetFloors));
            // Row 1 is "2,3"; the inserted row lands at index 1, takes the height 4.2 of floor "1"
            // and the next generated name.
            g.CurrentCell = g[0, 1];
            Click(ed, "btnInsert");                              // under the current floor
            Assert.Equal("1:1:4.2 新建楼层2:1:4.2 2,3:2:3.3 新建楼层1:1:3.3", Text(ed.GetFloors));
            // Row 1 is now the inserted floor, so btnDel removes it, leaving "1", "2,3" and the
            // added floor.
            g.CurrentCell = g[0, 1];
            Click(ed, "btnDel");
            g[0, 2].Value = "3";                                 // already one of "2,3": dropped
            g[0, 0].Value = " ";                                 // no name: skipped
            // The renamed row 2 and the blanked row 0 both drop out, so only "2,3" remains.
            Assert.Equal("2,3:2:3.3", Text(ed.GetFloors));
            f.Close();
        }

        [Fact]
        public void SelectCaleFloor_SameFloorsGiveEachCode()
        {
            PE.Form.frmSelectCaleFloor frm = new PE.Form.frmSelectCaleFloor(Floors());
            frm.Show();
            CheckedListBox lst = frm.Controls.OfType<CheckedListBox>().First();
            lst.SetItemChecked(0, true);
            lst.SetItemChecked(1, true);
            Click(frm, "btnSure");
            // Both checked entries come first, then "2" and "3": the entry for two same floors
            // adds one code per floor.
            Assert.Equal("1|2,3|2|3", string.Join("|", frm.SelectedFloorArray.Cast<string>()));
            frm.Close();
        }

        [Fact]
        public void SelectParts_OffersTheKindsOfOneCategory()
        {
            WorkTests.Start();
            PE.Form.frmSelectParts frm = new PE.Form.frmSelectParts("梁");
            ArrayList added = new ArrayList();
            // Each OnAddParts event appends "name/text", so the list shows how often btnAdd raised
            // it and with what.
            frm.OnAddParts += delegate (string p_name, string p_text) { added.Add(p_name + "/" + p_text); };
            frm.Show();
            TreeView tree = frm.Controls.OfType<TreeView>().First();
            Assert.Equal(1, tree.Nodes.Count);
            Assert.Equal("梁", tree.Nodes[0].Text);
            Assert.Equal(21, tree.Nodes[0].Nodes.Count);         // the 梁 kinds of System\PartsDir.xml
            Assert.Equal("框架梁", frm.Controls["txtName"].Text);   // the first kind, proposed as the part's name

            // Index 1 is the second kind; its name, not the typed text, becomes PartsName.
            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            frm.Controls["txtName"].Text = "L1";
            Click(frm, "btnAdd");
            Click(frm, "btnSure");
            Assert.Equal("次梁/L1", string.Join(",", added.Cast<string>()));
            Assert.Equal("次梁", frm.PartsName);
            Assert.Equal("L1", frm.PartsText);
            tree.SelectedNode = tree.Nodes[0];                    // a folder is no kind
            Click(frm, "btnSure");
            // With a folder selected, btnSure leaves PartsName empty.
            Assert.Equal("", frm.PartsName);
            frm.Close();
        }

        [Fact]
        public void NewWork_EmptyCodeRefusedOnFinish()
        {
            WorkTests.Start();
            PE.Work.frmNewWork frm = new PE.Work.frmNewWork();
            frm.Show();
            Click(frm, "btnDown");                               // 新建工程: the info page
            // Find with true searches all nested controls, not only direct children.
            frm.Controls.Find("txtWorkCode", true)[0].Text = "";
            Click(frm, "btnDown");                               // floors
            Click(frm, "btnDown");                               // parameters
            WorkTests.Answer(DialogResult.OK);                   // "工程编号不能为空值!"
            Click(frm, "btnDown");                               // finish
            Assert.False(frm.OpenWork);
            Assert.True(frm.Controls["ctlWork"].Visible);        // back on the info page
            frm.Close();
        }

        [Fact]
        public void NewWork_OpenWithNoProjectChosen_StaysOnTheList()
        {
            WorkTests.Start();
            PE.Work.frmNewWork frm = new PE.Work.frmNewWork();
            frm.Show();
            ((RadioButton)frm.Controls.Find("rdoOpen", true)[0]).Checked = true;
            Click(frm, "btnDown");                               // the saved projects
            Click(frm, "btnDown");                               // 完成 with none chosen
            Assert.False(frm.OpenWork);
            Assert.True(frm.Controls["ctlOpenWork"].Visible);    // not the floors page of a new project
            frm.Close();
        }

        [Fact]
        public void NewWork_ListsEveryProjectFolder()
        {
            WorkTests.Start();
            // GUID suffixes keep the two folder names from matching any folder already under 工程,
            // so a match can only come from the folders made here.
            string root = Project.clsPub.Path + "工程/", a = "甲" + Guid.NewGuid().ToString("N"), b = "乙" + Guid.NewGuid().ToString("N");
            System.IO.Directory.CreateDirectory(root + a);
            System.IO.Directory.CreateDirectory(root + b);
            PE.Work.frmNewWork frm = new PE.Work.frmNewWork();
            try
            {
                frm.Show();                                      // 采用项目管理模式 lists the folders of 工程
                C1.Win.C1FlexGrid.C1FlexGrid g = (C1.Win.C1FlexGrid.C1FlexGrid)frm.Controls["ctlCreateOrOpenWork"].Controls.Find("m_f", true)[0];
                // Column 2 of every row, fixed rows included, joined with "|".
                string names = string.Join("|", Enumerable.Range(0, g.Rows.Count).Select(r => g[r, 2]));
                // Wrapping both sides in "|" makes the check match whole names, not a name that
                // merely contains another.
                Assert.Contains("|" + a + "|", "|" + names + "|");
                Assert.Contains("|" + b + "|", "|" + names + "|");
            }
            finally
            {
                // Runs even when an assertion fails; Directory.Delete without recursion needs the
                // folders empty, which they are as created.
                frm.Close();
                System.IO.Directory.Delete(root + a);
                System.IO.Directory.Delete(root + b);
            }
        }
    }
}
