/*
 * Runs whole projects as the main form would. Start points the program's static paths at the test
 * output folder and returns a fresh save folder. NewWork fills the project info, two floors and
 * one parameter, then calls New under a new MDI form. That writes the .LBGJ5 archive into the save
 * folder and works in a separate temp folder (SavePath). Answer and WhenShown start UI timers that
 * close or fill the next dialog, so they must be called before the blocking call that opens it.
 * End closes the editor and the project and deletes both folders. The tests cover save and reopen,
 * the dustbin, protected nodes, the trial limit, grade swapping, temp folder naming and archive
 * saving.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PE.Tests.Core
{
    // A project of 021 (PE.Work.clsWork) as frmMain.NewWork/OpenWork drive it: the editor forms open under xvfb.
    public class WorkTests
    {
        internal static string Start()
        {
            // These statics are how the program finds System\ files and rules. AppPath is set
            // before IniRateInfo, which loads the grade symbols that GetWithRate returns.
            Project.clsPub.Path = TestDirs.AppDir;
            App.clsFunction.AppPath = TestDirs.AppDir;
            App.clsFunction.IniRateInfo();
            Ruler.clsFunction.PATH = TestDirs.AppDir;
            // TryOut is the power level that limits a project to ten parts
            // (TrialVersion_RefusesEleventhPart).
            Project.clsPub.UserPower = "TryOut";   // as StartApp leaves it with no dongle
            string save = TestDirs.NewTemp();
            // The returned folder ends in "/", and callers append file names to it directly.
            Project.clsPub.SavePath = save;
            return save;
        }

        internal static PE.Work.clsWork NewWork(string p_save, string p_code)
        {
            PE.Work.clsWork w = new PE.Work.clsWork();
            PE.Work.clsWorkInfo info = new PE.Work.clsWorkInfo();
            info.Code = p_code; info.WorkName = "测试工程"; info.DesignUnit = "设计院"; info.EditUnit = ""; info.WorkUnit = "";
            info.EditMan = "甲"; info.CheckMan = "乙"; info.EditDate = "2024-05-01"; info.Struct = "框架"; info.Area = "全部";
            // FixLen 9000 is read back by the reopen test.
            info.FixLen = 9000; info.JRate = "二级抗震"; info.CircsKind = "一类"; info.Standard = "图集03G101"; info.Waste = "无损耗";
            w.WorkInfo = info;
            w.ZipFileSavePath = p_save;
            w.Code = p_code;
            PE.Floor.clsFloors floors = new PE.Floor.clsFloors();
            // Floor "2,3" is one entry covering two storeys: Count is 2, and Floors["3"] finds it.
            floors.AddFloor("1", 1, 4.2);
            floors.AddFloor("2,3", 2, 3.3);
            floors.LevelAtBottom = -1.5;
            w.Floors = floors;
            PE.Para.clsBasePara para = new PE.Para.clsBasePara("Coe_Mao");
            // This overrides Coe_Mao for the project. Coe_DaJ is not set here and reopens as 1.2.
            para.Value = "1.1";
            w.ParaList.Add(para);
            System.Windows.Forms.Form mdi = new System.Windows.Forms.Form();
            mdi.IsMdiContainer = true;
            // The MDI form is shown before New, which opens the project's editor forms under it.
            mdi.Show();
            // New creates the temp SavePath, writes Work.XML and worktree.xml, and puts the
            // archive in ZipFileSavePath.
            w.New(mdi);
            return w;
        }

        // Answers the next message box (Mono's MessageBoxForm) as a user would.
        internal static void Answer(DialogResult p_result)
        {
            Timer t = new Timer();
            t.Interval = 50;
            // A Windows.Forms timer ticks on the UI thread, so it still runs while the message
            // box's modal loop is pumping.
            t.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                {
                    // Matching is by type name because the box is found only through
                    // Application.OpenForms.
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    // Stopping on the first match means one Answer call answers one box.
                    t.Stop();
                    f.DialogResult = p_result;
                    return;
                }
            };
            t.Start();
        }

        [Fact]
        public void NewProject_SavedAndOpenedBack()
        {
            string save = Start();
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PE.Work.clsWork w = NewWork(save, code);
            // The archive lands in the save folder, while Work.XML lives in the separate temp
            // folder checked next.
            Assert.True(File.Exists(save + code + ".LBGJ5"));
            string temp = w.SavePath;
            Assert.True(File.Exists(temp + "Work.XML"));
            Assert.Equal(3, w.Tree.Nodes[0].Nodes.Count);   // 新目录 and the two floors
            w.WorkEditor.MdiParent.Close();
            w.CloseWork();
            // With the temp folder gone, Open below must rebuild everything from the archive
            // alone.
            Directory.Delete(temp, true);

            PE.Work.clsWork o = new PE.Work.clsWork();
            o.Open(save + code + ".LBGJ5");
            Assert.Equal(code, o.Code);
            Assert.Equal("测试工程", o.WorkInfo.WorkName);
            Assert.Equal("图集03G101", o.WorkInfo.Standard);
            Assert.Equal(9000, o.WorkInfo.FixLen);
            Assert.Equal(2, o.Floors.Count);
            // Floor 3 resolves to the "2,3" entry and its 3.3 height.
            Assert.Equal(3.3, o.Floors["3"].FloorHeight);
            Assert.Equal(-1.5, o.Floors.LevelAtBottom);
            Assert.Equal("1.1", o.GetWorkParaValue("Coe_Mao"));
            // This is the project default, since NewWork added only Coe_Mao.
            Assert.Equal("1.2", o.GetWorkParaValue("Coe_DaJ"));
            Assert.True(File.Exists(o.SavePath + "worktree.xml"));
            // The tree is read from the reopened temp folder, not from the live control.
            PE.Component.clsTree t = new PE.Component.clsTree(o.SavePath + "worktree.xml", false);
            Assert.Equal(3, t.Nodes[0].Nodes.Count);
            o.CloseWork();
            Directory.Delete(o.SavePath, true);
            Directory.Delete(save, true);
        }
            [Fact]
        public void Tree_FolderLeaf_ToDustbinAndBack()
        {
            string save = Start();
            PE.Work.clsWork w = NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            PE.Component.clsTree tree = w.Tree;
            // Selecting the floor makes AddChildDir put 新目录 under it. The new folder is then
            // selected, so AddLeaf goes inside it.
            tree.SelectedNode = tree.GetNodeByText("楼层[ 1 ]");
            w.AddChildDir();
            w.AddLeaf("KL1", "框架梁");
            TreeNode leaf = tree.SelectedNode;
            // The tag is Leaf|kind|id; this first part gets id 1.
            Assert.Equal("Leaf|框架梁|1", leaf.Tag);
            Assert.Equal("新目录", leaf.Parent.Text);

            // Answers DelNode's confirmation, which would otherwise block.
            Answer(DialogResult.Yes);
            w.DelNode();
            Assert.Null(tree.GetNodeByText("KL1"));
            PE.Component.clsTree bin = new PE.Component.clsTree(w.SavePath + "Tree_Del.xml", false);
            TreeNode gone = bin.GetNodeByText("KL1");
            Assert.Equal("工程项目\\楼层[ 1 ]\\新目录\\KL1", gone.FullPath);
            // The dustbin keeps the full path and stores the tag with a trailing "|" added.
            Assert.Equal("Leaf|框架梁|1|", gone.Tag);
            PE.Component.clsTree saved = new PE.Component.clsTree(w.SavePath + "worktree.xml", false);
            Assert.Null(saved.GetNodeByText("KL1"));

            // The dustbin's first folder is selected; 恢复 brings back every leaf under it.
            tree.SelectedNode = tree.GetNodeByText("楼层[ 1 ]").Nodes[0];
            PE.Work.frmDustbin frm = new PE.Work.frmDustbin(w.SavePath + "Tree_Del.xml", w);
            frm.Show();
            Click(frm, "btnUnDo");
            TreeNode back = tree.GetNodeByText("KL1");
            Assert.Equal("Leaf|框架梁|1|", back.Tag);
            // The leaf returns under a folder under floor 1, so its folder comes back with it.
            Assert.Equal("楼层[ 1 ]", back.Parent.Parent.Text);
            // Restoring empties the dustbin's first folder and saves the leaf back into
            // worktree.xml.
            Assert.Empty(new PE.Component.clsTree(w.SavePath + "Tree_Del.xml", false).Nodes[0].Nodes);
            Assert.NotNull(new PE.Component.clsTree(w.SavePath + "worktree.xml", false).GetNodeByText("KL1"));
            frm.Close();
            End(w, save);
        }

        [Fact]
        public void Tree_RootAndFloorFolders_NotDeleted()
        {
            string save = Start();
            PE.Work.clsWork w = NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            w.Tree.SelectedNode = w.Tree.Nodes[0];
            // Answers the refusal message; neither the root nor a floor folder is removed.
            Answer(DialogResult.OK);
            w.DelNode();
            w.Tree.SelectedNode = w.Tree.GetNodeByText("楼层[ 2,3 ]");
            Answer(DialogResult.OK);
            w.DelNode();
            Assert.NotNull(w.Tree.GetNodeByText("楼层[ 2,3 ]"));
            // No dustbin file is written, so nothing was moved.
            Assert.False(File.Exists(w.SavePath + "Tree_Del.xml"));
            End(w, save);
        }

        [Fact]
        public void Dustbin_Delete_RemovesPartFiles()
        {
            string save = Start();
            PE.Work.clsWork w = NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            w.Tree.SelectedNode = w.Tree.GetNodeByText("楼层[ 1 ]");
            w.AddLeaf("KL1", "框架梁");
            // These are the files a part with id 1 can own; dummy contents are enough, because
            // deletion goes by name.
            string[] files = { "1.xml", "J_1.xml", "SingleJ_1.xml", "SumJ_1.xml", "WorkNumList_1.xml" };
            foreach (string f in files) File.WriteAllText(w.SavePath + f, "<Parts/>");
            // The first Yes confirms moving KL1 to the dustbin; the second, before btnDel,
            // confirms deleting it for good.
            Answer(DialogResult.Yes);
            w.DelNode();
            PE.Work.frmDustbin frm = new PE.Work.frmDustbin(w.SavePath + "Tree_Del.xml", w);
            frm.Show();
            Answer(DialogResult.Yes);
            Click(frm, "btnDel");
            foreach (string f in files) Assert.False(File.Exists(w.SavePath + f), f);
            Assert.Empty(new PE.Component.clsTree(w.SavePath + "Tree_Del.xml", false).Nodes[0].Nodes);
            frm.Close();
            End(w, save);
        }

        [Fact]
        public void TrialVersion_RefusesEleventhPart()
        {
            string save = Start();
            PE.Work.clsWork w = NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            w.Tree.SelectedNode = w.Tree.GetNodeByText("楼层[ 1 ]");
            // These ten parts reach the TryOut limit set in Start.
            for (int i = 1; i <= 10; i++) w.AddLeaf("KL" + i, "框架梁");
            // Answers the message that refuses the eleventh part.
            Answer(DialogResult.OK);
            w.AddLeaf("KL11", "框架梁");
            Assert.Null(w.Tree.GetNodeByText("KL11"));
            Assert.Equal(10, w.Tree.GetLeafNodeArray("框架梁").Count);
            End(w, save);
        }

        [Fact]
        public void SwapGJRate_PartAndSingleBarTable()
        {
            string save = Start();
            PE.Work.clsWork w = NewWork(save, "T" + Guid.NewGuid().ToString("N").Substring(0, 6));
            TreeNode floor = w.Tree.GetNodeByText("楼层[ 1 ]");
            w.Tree.SelectedNode = floor;
            // KZ1 is the first part, so id 1; that is why clsParts("框架柱", SavePath, 1) below edits
            // its file.
            w.AddLeaf("KZ1", "框架柱");
            w.Tree.SelectedNode = floor;
            // The bar table is the second leaf, id 2, so its data file is 2.xml.
            w.AddLeaf("单筋表", "单筋输入");
            w.Tree.SelectedNode = floor;
            // Bar text holds the grade symbols, as the tables make them on entry.
            string a = App.clsFunction.GetWithRate("A"), b = App.clsFunction.GetWithRate("B"), c = App.clsFunction.GetWithRate("C");
            PE.Parts.clsParts p = new PE.Parts.clsParts("框架柱", w.SavePath, 1);
            p.Work = w;
            System.Collections.ArrayList row = new System.Collections.ArrayList();
            row.Add(new PE.Para.clsBasePara("J_J")); ((PE.Para.clsBasePara)row[0]).Value = "4" + b + "25";
            row.Add(new PE.Para.clsBasePara("J_GuJ")); ((PE.Para.clsBasePara)row[1]).Value = a + "8@100/200";
            p.AddNewOtherParaRow(row);
            p.SaveCake();
            File.WriteAllText(w.SavePath + "2.xml", "<JTable><Row Name=\"拉筋\" Num=\"4\" Rate=\"" + b + "\" Dia=\"12\"/></JTable>");

            // The order matters. B→C first turns 4B25 and the table's B rate into C, and then A→B
            // turns A8 into B8. Run the other way round, A8 would pass through B on to C.
            Swap(w, "B", "C");   // 编辑 > 替换钢筋等级 as picked from System\GangJRate.XML
            Swap(w, "A", "B");
            PE.Parts.clsParts q = new PE.Parts.clsParts(w.SavePath, 1);
            Assert.Equal("4" + c + "25", q.GetOtherParaValue(0, "J_J"));
            Assert.Equal(b + "8@100/200", q.GetOtherParaValue(0, "J_GuJ"));
            System.Xml.XmlDocument d = new System.Xml.XmlDocument();
            d.Load(w.SavePath + "2.xml");
            // The table row's B became C and the later A→B left it alone.
            Assert.Equal(c, d.DocumentElement.FirstChild.Attributes["Rate"].Value);
            End(w, save);
        }

        [Fact]
        public void TempFolder_ManyOfSameCode_NewOneNotAnotherSessions()
        {
            Start();
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string d = TestDirs.AppDir + "Temp/D" + code;
            Directory.CreateDirectory(d);
            // D<code> and _1 to _12 already exist, so none of them is free for this session.
            for (int i = 1; i <= 12; i++) Directory.CreateDirectory(d + "_" + i);
            PE.Work.clsWork w = new PE.Work.clsWork();
            // Setting Code picks the temp folder, creating it, since _13 is deleted afterwards.
            w.Code = code;
            Assert.EndsWith("D" + code + "_13\\", w.SavePath);   // D<code>_3 belongs to another session
            Directory.Delete(d, true);
            for (int i = 1; i <= 13; i++) Directory.Delete(d + "_" + i, true);
        }

        [Fact]
        public void SaveZipFile_ReportsWhetherArchiveWritten()
        {
            // The .LBGJ archive goes to the project's save folder; once that folder is gone the save says so.
            string save = Start();
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PE.Work.clsWork w = NewWork(save, code);
            // True when the archive was written.
            Assert.True(w.SaveZipFile());
            // This save writes .LBGJ, while New wrote .LBGJ5.
            Assert.True(File.Exists(save + code + ".LBGJ"));
            // A folder that does not exist makes the save report false instead of throwing.
            w.ZipFileSavePath = save + "gone/";
            Assert.False(w.SaveZipFile());
            End(w, save);
        }

        static void Swap(PE.Work.clsWork p_work, string p_from, string p_to)
        {
            // Set up before SwapGJRate, which shows frmSwapGJRate modally and would block. The
            // combo texts are the grade letters.
            WhenShown<PE.Form.frmSwapGJRate>(f =>
            {
                f.Controls["cmbRate1"].Text = p_from;
                f.Controls["cmbRate2"].Text = p_to;
                ((Button)f.Controls["btnSure"]).PerformClick();
            });
            p_work.SwapGJRate();
        }

        // Acts on the first shown dialog of type T once the modal call that opens it runs.
        internal static void WhenShown<T>(Action<T> p_act) where T : System.Windows.Forms.Form
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                {
                    // The Visible check skips forms of the type that exist but are not yet on
                    // screen; "is" also matches subclasses of T.
                    if (!(f is T) || !f.Visible) continue;
                    // Stops first, so the action runs once even if it opens further forms.
                    t.Stop();
                    p_act((T)f);
                    return;
                }
            };
            t.Start();
        }

        internal static void Click(System.Windows.Forms.Form p_form, string p_button)
        {
            // Only the form's top-level controls are searched, and the named item is pressed on
            // every ToolStrip among them.
            foreach (Control c in p_form.Controls)
                if (c is ToolStrip)
                    ((ToolStrip)c).Items[p_button].PerformClick();
        }

        internal static void End(PE.Work.clsWork p_work, string p_save)
        {
            // The temp path is taken before the project is closed, so the folder can still be
            // deleted after CloseWork.
            string temp = p_work.SavePath;
            p_work.WorkEditor.MdiParent.Close();
            p_work.CloseWork();
            Directory.Delete(temp, true);
            Directory.Delete(p_save, true);
        }
    }
}
