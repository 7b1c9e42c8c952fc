using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace PE.Tests.Calc
{
    // The calculation path as frmMain (007) joins it: its private GetCalePackage sends a part to the calculator of its
    // kind and then tags every bar with the part ID; CaleJ multiplies by the SameCount of the part's floor and writes
    // SingleJ_/SumJ_/WorkNumList_/WorkNumPara_<ID>.xml into the project store. And StartApp's licence decision.
    // Project of WorkTests.NewWork: floors "1" (4.2 m, SameCount 1) and "2,3" (3.3 m, SameCount 2), 03G101, 二级抗震,
    // Coe_Mao 1.1; la of B12-B25 in C30 二级 is 34d (Mao03G101.xml), laps 1.2 la.
    public class MainWindowTests
    {
        static PE.Form.frmMain Main(PE.Work.clsWork p_work)
        {
            PE.Form.frmMain f = new PE.Form.frmMain(new string[0]);
            typeof(PE.Form.frmMain).GetField("m_work", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, p_work);
            return f;
        }

        static object Call(PE.Form.frmMain p_main, string p_method, params object[] p_args)
        {
            Type[] types = Array.ConvertAll(p_args, a => a.GetType());
            return typeof(PE.Form.frmMain).GetMethod(p_method, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(p_main, p_args);
        }

        static PE.Work.clsParts Parts(int p_id, string p_kind, string p_floor)
        {
            PE.Work.clsParts p = new PE.Work.clsParts(p_id, "X1", p_kind);
            p.FloorCode = p_floor;
            return p;
        }

        // Saves part p_id: main parameters "Name=Value&..." (a value may hold ';'), table "Column=row1~row2;...".
        static void Save(PE.Work.clsWork p_work, int p_id, string p_kind, string p_main, string p_rows)
        {
            string xml = "<Parts Name=\"" + p_kind + "\" ParentDirTag=\"\" MaxRowID=\"2\"><Ico/>";
            foreach (string m in p_main.Split('&'))
                if (m != "") xml += "<Para Name=\"" + m.Substring(0, m.IndexOf('=')) + "\" Value=\"" + m.Substring(m.IndexOf('=') + 1) + "\"/>";
            foreach (string r in p_rows.Split(';'))
            {
                if (r == "") continue;
                xml += "<ParaArray Name=\"" + r.Substring(0, r.IndexOf('=')) + "\" Value=\"\" Width=\"0\">";
                foreach (string v in r.Substring(r.IndexOf('=') + 1).Split('~')) xml += "<Para Value=\"" + v + "\"/>";
                xml += "</ParaArray>";
            }
            File.WriteAllText(p_work.SavePath + p_id + ".xml", xml + "</Parts>");
        }

        // "package xNum: count code id" of the first bar named p_bar (the ID from frmMain's "-!<part ID>" on, whole
        // when frmMain numbered the bar), or "name xNum: material quota-key" of the first quantity package.
        static string First(PE.Work.clsCalePackage p_pack, string p_bar)
        {
            if (p_bar == "")
            {
                PE.WorkNum.clsWorkNumPackage w = p_pack.WorkNumPackages[0];
                return w.PartsName + " x" + w.PartsNum + ": " + w.GetMatePackage(0).Name + " " + w.GetMatePackage(0).DEKey;
            }
            for (int i = 0; i < p_pack.JPackages.Count; i++)
            {
                PE.GJ.clsJCollection jc = p_pack.JPackages[i].JCollection;
                for (int j = 0; j < jc.Count; j++)
                {
                    if (jc[j].Name != p_bar) continue;
                    string id = jc[j].ID.StartsWith("无钢筋编号") ? jc[j].ID : jc[j].ID.Substring(jc[j].ID.LastIndexOf('-'));
                    return p_pack.JPackages[i].Name + " x" + p_pack.JPackages[i].Num + ": " + jc[j].Num + " " + jc[j].Code + " " + id;
                }
            }
            return "none";
        }

        const string Column = "Num=1&BH_Z=C30&BHC_Z=30&Place=中柱&Kind=基础插筋类型1|H1=0,HJ=800,BHC=40,WZ=6*d,N=2&ZKind=是";
        const string Wall = "Num=1&BH_Q=C30&BHC_Q=15&Kind=剪力墙底部样式3&JKind=二级抗震&JoinKind_Default=绑扎&Dia_HJ=22&Lc=0";
        const string Footing = "Name=J-1;Num=2;L1=2400;L2=2000;J1=B12@150;J2=B12@200;RowID=1";

        [Theory]
        // Floor 1 corners of 4B25: 4200 high, less its own non-lap zone Hn/3 = (4200-600)/3, plus the zone of the
        // floor above max((3300-600)/6, 500, 500), plus the lap 1.2*1.1*34*25 = 1122: 4200-1200+500+1122 = 4622.
        [InlineData(1, "框架柱", Column, "C_Start=1;C_End=2,3;Hl=600;B=500;H=500;J_J=4B25;J_B=2B22;J_H=2B22;J_GuJ=A10@100/200;Kind_GuJ=4*4", "角筋", "X1[第1层] x1: 4 000|A=4622 -!1")]
        // Span 1 stirrups 300-2*25+2*8 = 266 by 566; dense zones 1.5*600: 2*进位(850/100) + 进位(3700/200)+1 = 38.
        [InlineData(2, "框架梁", "JKind=二级抗震&B=300&H=600&BHC_L=25&BH_L=C30&J_Up=2B25&J_Gu=A8@100/200&Ramus=2", "Code=1~2;L=6000~6000;B1=200~200;B2=200~200;B3=~200;B4=~200;J_A=4B25~;J_C=4B25~4B25;J_D=4B25~4B25", "箍筋", "X1(第1跨) x1: 38 300|A=266,B=566 -!2")]
        // 底筋-11 on the centre line: L itself; (进位((2750-100)/200)+1)*2 = 30.
        [InlineData(3, "整体楼板", "", "Name=X向底筋;Num=2;Ico=底筋-11;Ico_Str=底筋-11|L=3600;Lf=2750;J=B10@200", "底筋 X向底筋", "X1 x1: 30 000|A=3600 -!3")]
        // Top floor verticals: 4200-15 up, bent 1.1*34*12 - (120-15) = 343; 进位((3000-50-50)/200)+1 = 16 a face.
        [InlineData(4, "剪力墙", Wall, "Code=Q1;C_Start=1;C_End=1;Num=1;Hl=120;Width=200;L0=3000;B1=0;B2=0;J_Y_Out=B12@200;J_Y_In=B12@200;J_X_Out=B10@200;J_X_In=B10@200;J_LaJie=A6@600", "竖向主筋(外排)", "Q1[第1层] x1: 16 116|A=4185,B=343 -!4")]
        // 2400-2*40 = 2320, 进位((2000-80)/150)+1 = 14; the row's Num on the package.
        [InlineData(5, "独立基础", "BHC_J=40", Footing, "横向筋", "J-1 x2: 14 000|A=2320 -!5")]
        // Distribution bars under the flight: 1200-2*15 = 1170 long, 进位(int(10*300/cos)/250) = 进位(3354/250) = 14.
        [InlineData(6, "AT-1", "BH_T=C25&BHC_T=15", "Count=11;B=300;H=150;W=1200;BH=120;A1=200;H1=400;A2=200;H2=400;C1=750;C2=750;WZ=15*d;J_Down=B12@150;J_UpL=B10@200;J_UpR=B10@200;J_FB=A8@250", "分布筋", "X1 x1: 14 001|A=1170 -!6")]
        // 2000-80 plus two bends of 10*12; 进位((1500-80)/200)+1 = 9.
        [InlineData(7, "矩形桩承台A", "BH_J=C30&BHC_J=40&CaleKind=进位+1", "Name=CT1;Num=2;L1=2000;L2=1500;H1=800;J1_Up=B12@200;J2_Up=B12@200;WZ_Up=10*d;J1_Down=B16@150;J2_Down=B16@150;WZ_Down=10*d", "上部横向筋", "CT1 x2: 9 210|A=1920,B=120,C=120 -!7")]
        // 2B12 at each of two openings, 800 + 2*400 long.
        [InlineData(8, "洞口加筋", "", "Code=DK1;Num=2;KD=800;L=400;J=2B12", "DK1", "X1 x1: 4 000|A=1600 -!8")]
        // The part's own steel table: 2 B12 000|A=2400, the part Num 3 on the package; its bars have no ID, so frmMain numbers them.
        [InlineData(9, "自定义标准构件", "Num=3&BH=C30&PartsKind=预制构件&J_Table=2 B 12 000|A=2400 000 主筋;10 A 6 300|A=150,B=250 300 箍筋", "", "主筋", "X1 x3: 2 000|A=2400 无钢筋编号-1-!9")]
        // Doors: quantities only; the package without a quota key gets the project's (建筑工程定额 -> EC).
        [InlineData(10, "门窗表(新)", "", "Code=M1;Num=3;Size=900*2100;DE=7-1;SM=木门", "", "M1 x3: 木门 EC")]
        public void GetCalePackage_EachFamily(int p_id, string p_kind, string p_main, string p_rows, string p_bar, string p_expected)
        {
            string save = PE.Tests.Core.WorkTests.Start();
            PE.Work.clsWork w = PE.Tests.Core.WorkTests.NewWork(save, "M" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Save(w, p_id, p_kind, p_main, p_rows);
            PE.Work.clsCalePackage pack = (PE.Work.clsCalePackage)Call(Main(w), "GetCalePackage", Parts(p_id, p_kind, "1"), false);
            Assert.Equal(p_expected, First(pack, p_bar));
            PE.Tests.Core.WorkTests.End(w, save);
        }

        [Fact]
        public void GetCalePackage_SingleBarTable_NumberedByPart()
        {
            // The editor's input table: bars without an ID are numbered 无钢筋编号-1, -2 ... then tagged with the part.
            string save = PE.Tests.Core.WorkTests.Start();
            PE.Work.clsWork w = PE.Tests.Core.WorkTests.NewWork(save, "M" + Guid.NewGuid().ToString("N").Substring(0, 6));
            string row = "<Row PartsName=\"{0}\" PartsKind=\"梁\" PartsNum=\"{1}\" Name=\"{2}\" Num=\"{3}\" Rate=\"{4}\" Dia=\"{5}\" JCode=\"\" Wffs=\"\" DaJKind=\"\" Class=\"\" DaJLen=\"\" IcoCode=\"{6}\"/>";
            File.WriteAllText(w.SavePath + "11.xml", "<JTable>" + string.Format(row, "L1", 2, "通长筋", 3, "B", 16, "000|A=5000") +
                string.Format(row, "", "", "箍筋", 20, "A", 8, "300|A=200,B=400") + "</JTable>");
            PE.Work.clsCalePackage pack = (PE.Work.clsCalePackage)Call(Main(w), "GetCalePackage", Parts(11, "单筋输入", "1"), false);
            Assert.Equal("L1 x2: 3 000|A=5000 无钢筋编号-1-!11", First(pack, "通长筋"));
            Assert.Equal("L1 x2: 20 300|A=200,B=400 无钢筋编号-2-!11", First(pack, "箍筋"));
            PE.Tests.Core.WorkTests.End(w, save);
        }

        static XmlElement Root(string p_file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(p_file);
            return doc.DocumentElement;
        }

        [Fact]
        public void CaleJ_FloorSameCount_FilesPerPartInStore()
        {
            string save = PE.Tests.Core.WorkTests.Start();
            string code = "M" + Guid.NewGuid().ToString("N").Substring(0, 6);
            PE.Work.clsWork w = PE.Tests.Core.WorkTests.NewWork(save, code);
            Save(w, 5, "独立基础", "BHC_J=40", Footing);
            Save(w, 6, "整体楼板(单板分割法计算)", "", "Name=B1;Num=1;A=3600;B=3000;J_X=B10@200;J_Y=B10@200");
            PE.Work.clsPartsCollection pc = new PE.Work.clsPartsCollection();
            pc.Add(Parts(5, "独立基础", "2,3"));
            pc.Add(Parts(6, "整体楼板(单板分割法计算)", "1"));
            Call(Main(w), "CaleJ", pc, false);
            string temp = w.SavePath;
            w.WorkEditor.MdiParent.Close();
            w.CloseWork();
            Directory.Delete(temp, true);

            // Read back from the store: the footing (row Num 2) on floor "2,3" counts twice, bars and quantities.
            PE.Work.clsWork o = new PE.Work.clsWork();
            o.Open(save + code + ".LBGJ5");
            XmlElement j = (XmlElement)Root(o.SavePath + "SingleJ_5.xml").FirstChild;
            Assert.Equal("J-1 4", j.GetAttribute("Name") + " " + j.GetAttribute("Num"));
            XmlElement q = (XmlElement)Root(o.SavePath + "WorkNumList_5.xml").FirstChild;
            Assert.Equal("J-1 4", q.GetAttribute("Name") + " " + q.GetAttribute("Num"));
            Assert.True(File.Exists(o.SavePath + "SumJ_5.xml"));
            // The slab on floor 1 once; its parameters (PartsWorkNumPara.XML): net area 3.6*3.0 first.
            j = (XmlElement)Root(o.SavePath + "SingleJ_6.xml").FirstChild;
            Assert.Equal("B1 1", j.GetAttribute("Name") + " " + j.GetAttribute("Num"));
            Assert.True(File.Exists(o.SavePath + "SumJ_6.xml"));
            Assert.True(File.Exists(o.SavePath + "WorkNumList_6.xml"));
            XmlElement p = (XmlElement)Root(o.SavePath + "WorkNumPara_6.xml").FirstChild;
            Assert.Equal("S0_B 10.8", p.GetAttribute("Code") + " " + p.GetAttribute("Value"));
            o.CloseWork();
            Directory.Delete(o.SavePath, true);
            Directory.Delete(save, true);
        }

        [Fact]
        public void CaleJByParts_LeafTickedAlone_KeepsFloorCount()
        {
            // 选择构件计算: the user ticks only the footing under 楼层[ 2,3 ] (SameCount 2) and presses 确定.
            string save = PE.Tests.Core.WorkTests.Start();
            PE.Work.clsWork w = PE.Tests.Core.WorkTests.NewWork(save, "M" + Guid.NewGuid().ToString("N").Substring(0, 6));
            w.Tree.SelectedNode = w.Tree.GetNodeByText("楼层[ 2,3 ]");
            w.AddLeaf("J-1", "独立基础");
            Save(w, 1, "独立基础", "BHC_J=40", Footing);
            PE.Tests.Core.WorkTests.WhenShown<PE.Form.frmCallParts>(o =>
            {
                object tree = typeof(PE.Form.frmCallParts).GetField("m_tree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                ((PE.Component.clsTree)tree).GetNodeByText("J-1").Checked = true;
                ((Button)o.Controls["btnSure"]).PerformClick();
            });
            Call(Main(w), "CaleJByParts");
            // The row's Num 2 times the floor's 2.
            XmlElement j = (XmlElement)Root(w.SavePath + "SingleJ_1.xml").FirstChild;
            Assert.Equal("J-1 4", j.GetAttribute("Name") + " " + j.GetAttribute("Num"));
            PE.Tests.Core.WorkTests.End(w, save);
        }

        [Fact]
        public void CaleJArea_NoParts_NothingToShow()
        {
            // 按行计算 on a new project whose floors hold no parts yet: the run finds nothing and shows no result.
            string save = PE.Tests.Core.WorkTests.Start();
            PE.Work.clsWork w = PE.Tests.Core.WorkTests.NewWork(save, "M" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Call(Main(w), "CaleJ_Area");
            PE.Tests.Core.WorkTests.End(w, save);
        }

        [Fact]
        public void CallWork_AgainOverwritten_DataFolderReplaced()
        {
            // 导入工程 of P.LBGJ5 (with its Data_P folder) a second time: the user picks the file, answers 是 to
            // overwriting and 否 to opening it; the import folder 工程 is under the program's folder.
            string app = TestDirs.NewTemp(), from = TestDirs.NewTemp();
            Directory.CreateDirectory(app + "工程/Data_P");
            File.WriteAllText(app + "工程/P.LBGJ5", "old");
            File.WriteAllText(app + "工程/Data_P/DE.xml", "old");
            Directory.CreateDirectory(from + "Data_P");
            File.WriteAllText(from + "P.LBGJ5", "new");
            File.WriteAllText(from + "Data_P/DE.xml", "new");
            string path = Project.clsPub.Path;
            Project.clsPub.Path = app;
            int boxes = 0;
            // Mono's file dialog opens in the folder it last used, and stops at a message when that folder is gone.
            typeof(FileDialog).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", from });
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (System.Windows.Forms.Form o in Application.OpenForms)
                {
                    if (o.GetType().Name == "DialogForm" && o.Visible)
                    {
                        object fd = o.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                        FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
                        ((ComboBox)name.GetValue(fd)).Text = from + "P.LBGJ5";
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fd)).PerformClick();
                        return;
                    }
                    if (o.GetType().Name == "MessageBoxForm" && o.Visible)
                    {
                        o.DialogResult = ++boxes == 1 ? DialogResult.Yes : DialogResult.No;
                        return;
                    }
                }
            };
            t.Start();
            try { Call(Main(null), "mnuWork_CallWork_Click", this, EventArgs.Empty); }
            finally { t.Stop(); Project.clsPub.Path = path; }
            Assert.Equal(2, boxes);
            Assert.Equal("new", File.ReadAllText(app + "工程/P.LBGJ5"));
            Assert.Equal("new", File.ReadAllText(app + "工程/Data_P/DE.xml"));
            Directory.Delete(app, true);
            Directory.Delete(from, true);
        }

        [Fact]
        public void StartApp_NoDongle_Trial()
        {
            // StartApp takes its folder from the running program (here the test runner's); while its trial warning is
            // up, the test points it at the test's own folders, so the rest (folders, recent list, wizard) runs there.
            string save = TestDirs.NewTemp();
            PE.Form.frmMain f = new PE.Form.frmMain(new string[0]);
            Project.clsPub.UserPower = "Normal";
            string seen = "";
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += delegate
            {
                foreach (System.Windows.Forms.Form o in Application.OpenForms)
                {
                    if (o.GetType().Name == "MessageBoxForm")
                    {
                        seen += "warning ";
                        Project.clsPub.Path = TestDirs.AppDir;
                        Project.clsPub.SavePath = save;
                        o.DialogResult = DialogResult.OK;
                        return;
                    }
                    // then the new-project wizard, which the user leaves
                    if (o is PE.Work.frmNewWork && o.Visible) { seen += "wizard"; t.Stop(); o.DialogResult = DialogResult.Cancel; return; }
                }
            };
            t.Start();
            f.StartApp();
            t.Stop();
            Assert.Equal("warning wizard", seen);
            Assert.Equal("TryOut", Project.clsPub.UserPower);
            StatusStrip state = (StatusStrip)typeof(PE.Form.frmMain).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Assert.Equal("演示版", state.Items["lblVer"].Text);
            f.Dispose();
            Directory.Delete(save, true);
            Directory.Delete(PE.Tests.Core.WorkTests.Start(), true);   // the shared settings back for the other tests
        }
    }
}
