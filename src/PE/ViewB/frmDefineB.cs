/*
 * Hosts an editor where the user builds a grid of axis lines, then defines slabs on it, either one
 * rectangle per selected grid cell or freehand through an area creator. The grid and slab list for
 * one part ID and row ID are kept as an XML file under the work save path. The constructor loads
 * that file, and the Load handler writes it again as snapshot 0.xml. Each grid or slab button then
 * adds a numbered snapshot, and undo and redo reload whole snapshots. Mouse input from the grid
 * goes to the selection logic while m_Creater is null, and to the active creator otherwise.
 */
namespace PE.ViewB {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using PE.GDI;
    using PE.GDI.IU;
    using PE.GDI.CreateIU;
    using PE.Work;
    using Project;
    using PE.UserControl;

    /// <summary>
    /// 定义板窗口
    /// </summary>
    public class frmDefineB : PE.FormDir.ImeForm{
        #region internal Properties

        /// <summary>
        /// Four text values with plain get and set and no checks; SaveFile and LoadFile neither
        /// write nor read them, so they live only as long as this form.
        /// </summary>
        private string m_J_X_Up = "";
        private string m_J_X_Down = "";
        private string m_J_Y_Up = "";
        private string m_J_Y_Down = "";

        #endregion

        #region Properties

        /// <summary>
        /// Starts at 0 and changes only through the BHC property; like the bar strings it is not
        /// part of the saved XML.
        /// </summary>
        private int m_BHC = 0;                                          // 保护层
        /// <summary>
        /// Together with m_PartsID it forms the file name "&lt;PartsID&gt;_&lt;RowID&gt;.Data";
        /// both are assigned only in the constructor.
        /// </summary>
        private int m_RowID = 0;                                        // 标段图ID
        private int m_PartsID = 0;                                      // 部件ID

        /// <summary>
        /// Set to 1 only in tSure_Click, after SaveFile has returned; callers read it through
        /// CloseState.
        /// </summary>
        private int m_CloseState = 0;                                   // 关闭窗口状态(0:非受控关闭,1：受控关闭)

        /// <summary>
        /// Index of the snapshot that matches the screen, with m_MaxStep as the highest index redo
        /// may reach; both start at 0, which matches 0.xml. Example: after three edits both are 3;
        /// two undos leave the index at 1 with the maximum still 3, and a new edit then sets both
        /// to 2.
        /// </summary>
        private int m_StepIndex = 0;                                    // 操作序号
        private int m_MaxStep = 0;                                      // 最大序号

        // 构件
        private clsParts m_parts = new clsParts();                      // 构件清单
        /// <summary>
        /// Holds references to objects that are also in m_parts; only a grid click in selection
        /// mode and Del reset it.
        /// </summary>
        private clsParts m_parts_se = new clsParts();                   // 已选择的构件清单

        // 创建形体的生成类
        private cCreateLine m_CreateLine = new cCreateLine();           // 创建线型构件的
        /// <summary>
        /// The constructor subscribes CreateIU to its CreateIU event, and tSetB_Free_Click makes it
        /// the active creator.
        /// </summary>
        private cCreateArea m_CreateArea = new cCreateArea();           // 创建面型构件的

        private int m_DrawCount = 0;                                    // 桥选区域计算器
        #endregion

        #region Parms
        /// <summary>
        /// Supplies SavePath for the .Data file and SaveToDB for recording its name; set once in
        /// the constructor.
        /// </summary>
        private clsWork m_work;

        /// <summary>
        /// Null means selection mode; when set, grid mouse moves, clicks and repaints are passed on
        /// to it.
        /// </summary>
        private cBaseCreater m_Creater;                                 // 生成形体的类指针（空：不生成）
        #endregion

        #region 控件

        private System.Windows.Forms.ImageList imgList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid control that owns the axis cells and the scale through AxisCarrier, and raises the
        /// redraw, mouse and selection events handled below.
        /// </summary>
        private PE.UserControl.ctlAxis ctlAxis;
        private System.Windows.Forms.ToolStrip tlb1;
        private System.Windows.Forms.ToolStripButton tOpen;
        private System.Windows.Forms.ToolStripButton tSave;
        private System.Windows.Forms.ToolStripSeparator lie1_1;
        private System.Windows.Forms.ToolStripButton tAddRow;
        private System.Windows.Forms.ToolStripButton tAddCol;
        private System.Windows.Forms.ToolStripSeparator lie1_2;
        private System.Windows.Forms.ToolStrip tlb2;
        private System.Windows.Forms.ToolStripButton tDelRow;
        private System.Windows.Forms.ToolStripButton tDelCol;
        private System.Windows.Forms.ToolStripSeparator lie1_3;
        private System.Windows.Forms.ToolStripButton tAddAxis_Y_OutLent;
        private System.Windows.Forms.ToolStripButton tAddAxis_Y_OutRight;
        private System.Windows.Forms.ToolStripButton tAddAxis_X_OutTop;
        private System.Windows.Forms.ToolStripButton tAddAxis_Y_OutBlow;
        private System.Windows.Forms.ToolStripSeparator lie1_4;
        private System.Windows.Forms.ToolStripButton tUnDo;
        private System.Windows.Forms.ToolStripButton tReDo;
        private System.Windows.Forms.ToolStripSeparator lie1_5;
        private System.Windows.Forms.ToolStripButton tViewGJ;
        private System.Windows.Forms.ToolStripSeparator lie1_6;
        private System.Windows.Forms.ToolStripButton tBig;
        private System.Windows.Forms.ToolStripButton tSmall;
        private System.Windows.Forms.ToolStripSeparator lie1_7;
        private System.Windows.Forms.ToolStripButton tSure;
        private System.Windows.Forms.ToolStripButton tSetB;
        private System.Windows.Forms.ToolStripButton tSetB_Free;
        private System.Windows.Forms.ToolStripButton tAddDK;
        private System.Windows.Forms.ToolStripSeparator lie2_1;
        private System.Windows.Forms.ToolStripButton tDel;
        private System.Windows.Forms.ToolStripButton tCutSide;
        private System.Windows.Forms.ToolStripSeparator lie2_2;
        private System.Windows.Forms.ToolStripButton tSetJ_X;
        private System.Windows.Forms.ToolStripButton tSetJ_Y;
        private System.Windows.Forms.StatusStrip state;
        private System.Windows.Forms.ToolStripStatusLabel state_lbl;
        private System.Windows.Forms.ToolStripStatusLabel state_lblSize;
        private System.Windows.Forms.ToolStripButton tSelectState;
        private System.Windows.Forms.ToolStripSeparator lie2_0;
        private System.Windows.Forms.ToolStripButton tAddAxis_Angle;
        private System.Windows.Forms.ToolStripSeparator lie1_4_1;

        #endregion

        #region 构造函数和析构函数

        /// <summary>
        /// InitializeComponent has to run first because LoadFile writes the scale and grid into
        /// ctlAxis, and the fields are set before the path is built from them.
        /// </summary>
        public frmDefineB(int p_PartsID, int p_RowID, clsWork p_work) {
            InitializeComponent();

            m_PartsID = p_PartsID;
            m_RowID = p_RowID;
            m_work = p_work;

            // The grid and slabs persist per part and row as "<PartsID>_<RowID>.Data" under the
            // work save path; SaveFile and GetDefineStr_Axis build the same name, so all three
            // must change together.
            string path = m_work.SavePath + m_PartsID.ToString() + "_" + m_RowID.ToString() + ".Data";

            // Loading runs before the CreateIU handler is attached, so parts read from the file
            // are added directly and never raise that event.
            LoadFile(path);

            // Freehand slabs finished by the area creator arrive through CreateIU and are appended
            // to the part list.
            m_CreateArea.CreateIU += new EventHandlerCreateIU(CreateIU);
        }

        #endregion

        #region 属性

        // 上部纵筋
        public String J_X_Up {
            get { return m_J_X_Up; }
            set { m_J_X_Up = value; }
        }

        // 下步纵筋
        public String J_X_Down {
            get { return m_J_X_Down; }
            set { m_J_X_Down = value; }
        }

        // 左边横筋
        public String J_Y_Up {
            get { return m_J_Y_Up; }
            set { m_J_Y_Up = value; }
        }

        // 右边横筋
        public String J_Y_Down {
            get { return m_J_Y_Down; }
            set { m_J_Y_Down = value; }
        }

        // 保护层
        public int BHC {
            get { return m_BHC; }
            set { m_BHC = value; }
        }

        /// <summary>
        /// Read-only to callers; it stays 0 unless the window was closed through tSure.
        /// </summary>
        public int CloseState {
            get { return m_CloseState; }
        }

        #endregion

        #region 载入、保存一个剪力墙Doc文件

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="p_fileName">文件名</param>
        private void LoadFile(string p_fileName) {
            // A missing file leaves the designer grid, the default scale and an empty part list,
            // so a new part and row start blank.
            if (File.Exists(p_fileName)) {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external entities and DTDs referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                // A malformed file makes Load throw, and this method does not catch the exception.
                doc.Load(p_fileName);

                XmlElement root = doc.DocumentElement;          // Node

                // Scale
                int scale = 0;
                if (root.Attributes["Scale"] != null)
                    scale = clsPub.ToInt(root.Attributes["Scale"].InnerText);
                // A missing, zero or negative Scale keeps the current scale, which starts at 20
                // from the designer settings.
                if (scale > 0) {
                    ctlAxis.AxisCarrier.Scale = scale;
                }

                // Children are matched by name and other element names are skipped; the loop casts
                // every child to XmlElement, so the root may hold only elements, which is what
                // SaveFile writes.
                foreach (XmlElement tmpEle in root.ChildNodes) {
                    // 加载轴网
                    if (tmpEle.Name == "Axis") {
                        // An Axis element without a Str attribute throws here, because the indexer
                        // returns null and InnerText is read from it.
                        string axis = tmpEle.Attributes["Str"].InnerText;
                        // The grid is rebuilt from the same text that SaveFile takes from
                        // ctlAxis.Cells.ToString().
                        ctlAxis.RefreshAxis(axis);
                    }

                    // 加载构件
                    else if (tmpEle.Name == "Parts") {
                        // The part list is replaced, not merged, so loading an undo snapshot
                        // discards the parts drawn since it was taken.
                        m_parts.Clear();
                        // The order of Parts_Child elements becomes the order in m_parts, and so
                        // the order in which Draw paints them.
                        foreach (XmlElement tmpParts in tmpEle.ChildNodes) {
                            // Each child needs both Kind and Str attributes, or reading InnerText
                            // from a missing one throws.
                            string kind = tmpParts.Attributes["Kind"].InnerText;
                            string il = tmpParts.Attributes["Str"].InnerText;
                            m_parts.Add(kind, il);
                        }
                    }
                }
            }
        }

        // 保存操作
        private void SaveDoing() {
            // Snapshots are numbered from 1 upward; 0.xml is written when the window loads and
            // holds the starting state.
            m_StepIndex++;
            // The snapshot name is only the step number, so step 3 is Doing\3.xml; clsPub.Path is
            // joined without a separator and so has to end with one. UnDo and ReDo build the same
            // name.
            SaveFile(Project.clsPub.Path + "Doing\\" + m_StepIndex.ToString() + ".xml");
            // Saving a new step moves the redo limit down to the current step, so any later
            // snapshot files become unreachable even though they stay on disk.
            m_MaxStep = m_StepIndex;

            tUnDo.Enabled = true;
            tReDo.Enabled = false;
        }
        
        /// <summary>
        /// 恢复操作
        /// </summary>
        private void ReDo() {
            // The index is advanced before the check, so it can pass m_MaxStep; the check below
            // then steps it back and disables redo.
            m_StepIndex++;
            string fileName = Project.clsPub.Path + "Doing\\" + m_StepIndex.ToString() + ".xml";
            // A redo step reloads the whole snapshot file, not a difference, so grid and parts
            // both return to that step.
            if (m_StepIndex <= m_MaxStep && File.Exists(fileName)) {
                LoadFile(fileName);
                ctlAxis.RefreshView();

                // Having moved forward, at least one step lies behind, so undo becomes available.
                tUnDo.Enabled = true;
            } else {
                // Restores the index, so a failed redo leaves the position unchanged.
                m_StepIndex--;
                tReDo.Enabled = false;
            }

            // Covers the success case as well: reaching the last saved step leaves nothing to
            // redo. Example: with m_MaxStep 3 and index 2, redo loads 3.xml and then disables the
            // button.
            if (m_StepIndex >= m_MaxStep) {
                tReDo.Enabled = false;
            }
        }

        // 撤销操作
        private void UnDo() {
            // Undo from step 1 reaches 0.xml, the opening state, and then disables the undo
            // button.
            m_StepIndex--;
            string fileName = Project.clsPub.Path + "Doing\\" + m_StepIndex.ToString() + ".xml";
            // A missing snapshot file disables undo and steps the index back.
            if (m_StepIndex >= 0 && File.Exists(fileName)) {
                LoadFile(fileName);
                ctlAxis.RefreshView();

                // After stepping back, at least one later snapshot exists, so redo becomes
                // available.
                tReDo.Enabled = true;
            } else {
                // Undoes the decrement, so the index still matches the state on screen.
                m_StepIndex++;
                tUnDo.Enabled = false;
            }

            // Example: undo from index 1 loads 0.xml, leaves the index at 0, and so turns undo
            // off.
            if (m_StepIndex <= 0)
                tUnDo.Enabled = false;
        }

        /// <summary>
        /// Writes the project data file and then stores the same file name in the database through
        /// the work object.
        /// </summary>
        public void SaveFile() {
            // Writes the file to disk first, then passes only the bare file name, without
            // SavePath, to SaveToDB.
            string fileName = m_work.SavePath + m_PartsID.ToString() + "_" + m_RowID.ToString() + ".Data";

            SaveFile(fileName);
            m_work.SaveToDB(m_PartsID.ToString() + "_" + m_RowID.ToString() + ".Data");
        }

        /// <summary>
        /// Writes the scale, the grid string and one Parts_Child per part with its Kind and Str;
        /// LoadFile reads back exactly these names.
        /// </summary>
        public void SaveFile(string p_fileName) {
            // The document is built in memory and written by the single Save call at the end.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Node");

            // Scale
            XmlAttribute scale = doc.CreateAttribute("Scale");
            scale.InnerText = ctlAxis.AxisCarrier.Scale.ToString();
            // Scale goes on the root, so LoadFile applies it before it rebuilds the grid from the
            // Axis element.
            root.Attributes.Append(scale);           

            // 轴网
            XmlElement Axis = doc.CreateElement("Axis");
            XmlAttribute axis_Attr = doc.CreateAttribute("Str");
            axis_Attr.InnerText = ctlAxis.Cells.ToString();
            Axis.Attributes.Append(axis_Attr);

            // 剪力墙图素
            XmlElement eleParts = doc.CreateElement("Parts");
            // An empty part list still writes an empty Parts element, so loading that file clears
            // m_parts.
            for (int i = 0; i < m_parts.Count; i++) {
                // Each part serializes itself to the Str attribute, and m_parts.Add(kind, il) on
                // load must be able to rebuild it from the same text.
                string str = m_parts[i].ToString();
                XmlElement tmpEle = doc.CreateElement("Parts_Child");

                // KIND 属性
                XmlAttribute kind_Attr = doc.CreateAttribute("Kind");
                kind_Attr.InnerText = m_parts[i].Kind;
                tmpEle.Attributes.Append(kind_Attr);

                // STR 属性
                XmlAttribute str_Attr = doc.CreateAttribute("Str");
                str_Attr.InnerText = str;
                tmpEle.Attributes.Append(str_Attr);

                eleParts.AppendChild(tmpEle);
            }

            // 将其他节点挂接入根节点
            root.AppendChild(Axis);                     // 将轴网节点挂接入根节点
            root.AppendChild(eleParts);                 // 将“部件”节点挂接入根节点

            // 将根节点挂接入Xml文档
            doc.AppendChild(root);

            // Saving overwrites an existing file at this path without asking.
            doc.Save(p_fileName);
        }

        // 获取轴网的定义
        private string GetDefineStr_Axis() {
            // Returns an empty string when the project file does not exist or holds no Axis
            // element; with several Axis elements the last one wins.
            string axisStr = "";
            // Reads the file on disk, not the grid now shown, so edits made since the last
            // SaveFile() are not in the result.
            string fileName = m_work.SavePath + m_PartsID.ToString() + "_" + m_RowID.ToString() + ".Data";
            if (File.Exists(fileName)) {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);

                XmlElement root = doc.DocumentElement;          // Node

                foreach (XmlElement tmpEle in root.ChildNodes) {
                    // 加载轴网
                    if (tmpEle.Name == "Axis") {
                        axisStr = tmpEle.Attributes["Str"].InnerText;
                    }
                }
            }

            return axisStr;
        }

        #endregion

        #region 界面生成代码

        /// <summary>
        /// Disposes the designer components container only when called from Dispose(); the base
        /// form then disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with two toolbars, the grid control and a status bar. The grid starts at
        /// scale 20, with row 1, column 1 selected. The Click wiring here decides which buttons
        /// reach the handlers below.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefineB));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.ctlAxis = new PE.UserControl.ctlAxis();
            PE.GDI.cAxisCarrier cAxisCarrier1 = new PE.GDI.cAxisCarrier();
            PE.GDI.cCells cCells1 = new PE.GDI.cCells();
            this.tlb1 = new System.Windows.Forms.ToolStrip();
            this.tOpen = new System.Windows.Forms.ToolStripButton();
            this.tSave = new System.Windows.Forms.ToolStripButton();
            this.lie1_1 = new System.Windows.Forms.ToolStripSeparator();
            this.tAddRow = new System.Windows.Forms.ToolStripButton();
            this.tAddCol = new System.Windows.Forms.ToolStripButton();
            this.lie1_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tDelRow = new System.Windows.Forms.ToolStripButton();
            this.tDelCol = new System.Windows.Forms.ToolStripButton();
            this.lie1_3 = new System.Windows.Forms.ToolStripSeparator();
            this.tAddAxis_Y_OutLent = new System.Windows.Forms.ToolStripButton();
            this.tAddAxis_Y_OutRight = new System.Windows.Forms.ToolStripButton();
            this.tAddAxis_X_OutTop = new System.Windows.Forms.ToolStripButton();
            this.tAddAxis_Y_OutBlow = new System.Windows.Forms.ToolStripButton();
            this.lie1_4 = new System.Windows.Forms.ToolStripSeparator();
            this.tUnDo = new System.Windows.Forms.ToolStripButton();
            this.tReDo = new System.Windows.Forms.ToolStripButton();
            this.lie1_5 = new System.Windows.Forms.ToolStripSeparator();
            this.tViewGJ = new System.Windows.Forms.ToolStripButton();
            this.lie1_6 = new System.Windows.Forms.ToolStripSeparator();
            this.tBig = new System.Windows.Forms.ToolStripButton();
            this.tSmall = new System.Windows.Forms.ToolStripButton();
            this.lie1_7 = new System.Windows.Forms.ToolStripSeparator();
            this.tSure = new System.Windows.Forms.ToolStripButton();
            this.tlb2 = new System.Windows.Forms.ToolStrip();
            this.tSelectState = new System.Windows.Forms.ToolStripButton();
            this.lie2_0 = new System.Windows.Forms.ToolStripSeparator();
            this.tSetB = new System.Windows.Forms.ToolStripButton();
            this.tSetB_Free = new System.Windows.Forms.ToolStripButton();
            this.tAddDK = new System.Windows.Forms.ToolStripButton();
            this.tCutSide = new System.Windows.Forms.ToolStripButton();
            this.lie2_1 = new System.Windows.Forms.ToolStripSeparator();
            this.tDel = new System.Windows.Forms.ToolStripButton();
            this.lie2_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tSetJ_X = new System.Windows.Forms.ToolStripButton();
            this.tSetJ_Y = new System.Windows.Forms.ToolStripButton();
            this.state = new System.Windows.Forms.StatusStrip();
            this.state_lbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.state_lblSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.tAddAxis_Angle = new System.Windows.Forms.ToolStripButton();
            this.lie1_4_1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlb1.SuspendLayout();
            this.tlb2.SuspendLayout();
            this.state.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            this.imgList.Images.SetKeyName(3, "");
            this.imgList.Images.SetKeyName(4, "");
            this.imgList.Images.SetKeyName(5, "");
            this.imgList.Images.SetKeyName(6, "");
            this.imgList.Images.SetKeyName(7, "");
            this.imgList.Images.SetKeyName(8, "");
            this.imgList.Images.SetKeyName(9, "");
            this.imgList.Images.SetKeyName(10, "");
            this.imgList.Images.SetKeyName(11, "");
            this.imgList.Images.SetKeyName(12, "");
            this.imgList.Images.SetKeyName(13, "");
            this.imgList.Images.SetKeyName(14, "");
            this.imgList.Images.SetKeyName(15, "");
            this.imgList.Images.SetKeyName(16, "");
            this.imgList.Images.SetKeyName(17, "");
            this.imgList.Images.SetKeyName(18, "");
            this.imgList.Images.SetKeyName(19, "");
            this.imgList.Images.SetKeyName(20, "");
            this.imgList.Images.SetKeyName(21, "");
            this.imgList.Images.SetKeyName(22, "");
            this.imgList.Images.SetKeyName(23, "");
            this.imgList.Images.SetKeyName(24, "");
            this.imgList.Images.SetKeyName(25, "");
            this.imgList.Images.SetKeyName(26, "");
            this.imgList.Images.SetKeyName(27, "");
            this.imgList.Images.SetKeyName(28, "");
            this.imgList.Images.SetKeyName(29, "");
            this.imgList.Images.SetKeyName(30, "");
            this.imgList.Images.SetKeyName(31, "");
            this.imgList.Images.SetKeyName(32, "");
            // 
            // ctlAxis
            // 
            this.ctlAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            cAxisCarrier1.AxisKind = 0;
            cAxisCarrier1.Cells = cCells1;
            cAxisCarrier1.Scale = 20;
            this.ctlAxis.AxisCarrier = cAxisCarrier1;
            this.ctlAxis.Col = 1;
            this.ctlAxis.ColSel = 1;
            this.ctlAxis.IsFreeDraw = false;
            this.ctlAxis.Location = new System.Drawing.Point(0, 51);
            this.ctlAxis.Name = "ctlAxis";
            this.ctlAxis.Row = 1;
            this.ctlAxis.RowSel = 1;
            this.ctlAxis.Size = new System.Drawing.Size(856, 373);
            this.ctlAxis.TabIndex = 9;
            // 
            // tlb1
            // 
            this.tlb1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.tOpen,
                        this.tSave,
                        this.lie1_1,
                        this.tAddRow,
                        this.tAddCol,
                        this.lie1_2,
                        this.tDelRow,
                        this.tDelCol,
                        this.lie1_3,
                        this.tAddAxis_Y_OutLent,
                        this.tAddAxis_Y_OutRight,
                        this.tAddAxis_X_OutTop,
                        this.tAddAxis_Y_OutBlow,
                        this.lie1_4,
                        this.tAddAxis_Angle,
                        this.lie1_4_1,
                        this.tUnDo,
                        this.tReDo,
                        this.lie1_5,
                        this.tViewGJ,
                        this.lie1_6,
                        this.tBig,
                        this.tSmall,
                        this.lie1_7,
                        this.tSure});
            this.tlb1.Location = new System.Drawing.Point(0, 0);
            this.tlb1.Name = "tlb1";
            this.tlb1.Size = new System.Drawing.Size(856, 25);
            this.tlb1.TabIndex = 10;
            this.tlb1.Text = "toolStrip1";
            // 
            // tOpen
            // 
            this.tOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tOpen.Image = ((System.Drawing.Image)(resources.GetObject("tOpen.Image")));
            this.tOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tOpen.Name = "tOpen";
            this.tOpen.Size = new System.Drawing.Size(23, 22);
            this.tOpen.Text = "打开轴网";
            this.tOpen.Click += new System.EventHandler(this.tOpen_Click);
            // 
            // tSave
            // 
            this.tSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSave.Image = ((System.Drawing.Image)(resources.GetObject("tSave.Image")));
            this.tSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSave.Name = "tSave";
            this.tSave.Size = new System.Drawing.Size(23, 22);
            this.tSave.Text = "另存轴网";
            // 
            // lie1_1
            // 
            this.lie1_1.Name = "lie1_1";
            this.lie1_1.Size = new System.Drawing.Size(6, 25);
            // 
            // tAddRow
            // 
            this.tAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddRow.Image = ((System.Drawing.Image)(resources.GetObject("tAddRow.Image")));
            this.tAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddRow.Name = "tAddRow";
            this.tAddRow.Size = new System.Drawing.Size(23, 22);
            this.tAddRow.Text = "插行";
            this.tAddRow.Click += new System.EventHandler(this.tAddRow_Click);
            // 
            // tAddCol
            // 
            this.tAddCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddCol.Image = ((System.Drawing.Image)(resources.GetObject("tAddCol.Image")));
            this.tAddCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddCol.Name = "tAddCol";
            this.tAddCol.Size = new System.Drawing.Size(23, 22);
            this.tAddCol.Text = "插列";
            this.tAddCol.Click += new System.EventHandler(this.tAddCol_Click);
            // 
            // lie1_2
            // 
            this.lie1_2.Name = "lie1_2";
            this.lie1_2.Size = new System.Drawing.Size(6, 25);
            // 
            // tDelRow
            // 
            this.tDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tDelRow.Image = ((System.Drawing.Image)(resources.GetObject("tDelRow.Image")));
            this.tDelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tDelRow.Name = "tDelRow";
            this.tDelRow.Size = new System.Drawing.Size(23, 22);
            this.tDelRow.Text = "删行";
            this.tDelRow.Click += new System.EventHandler(this.tDelRow_Click);
            // 
            // tDelCol
            // 
            this.tDelCol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tDelCol.Image = ((System.Drawing.Image)(resources.GetObject("tDelCol.Image")));
            this.tDelCol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tDelCol.Name = "tDelCol";
            this.tDelCol.Size = new System.Drawing.Size(23, 22);
            this.tDelCol.Text = "删列";
            this.tDelCol.Click += new System.EventHandler(this.tDelCol_Click);
            // 
            // lie1_3
            // 
            this.lie1_3.Name = "lie1_3";
            this.lie1_3.Size = new System.Drawing.Size(6, 25);
            // 
            // tAddAxis_Y_OutLent
            // 
            this.tAddAxis_Y_OutLent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddAxis_Y_OutLent.Image = ((System.Drawing.Image)(resources.GetObject("tAddAxis_Y_OutLent.Image")));
            this.tAddAxis_Y_OutLent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddAxis_Y_OutLent.Name = "tAddAxis_Y_OutLent";
            this.tAddAxis_Y_OutLent.Size = new System.Drawing.Size(23, 22);
            this.tAddAxis_Y_OutLent.Text = "添加Y方向辅轴(偏移左轴)";
            this.tAddAxis_Y_OutLent.Click += new System.EventHandler(this.tAddAxis_Y_OutLent_Click);
            // 
            // tAddAxis_Y_OutRight
            // 
            this.tAddAxis_Y_OutRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddAxis_Y_OutRight.Image = ((System.Drawing.Image)(resources.GetObject("tAddAxis_Y_OutRight.Image")));
            this.tAddAxis_Y_OutRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddAxis_Y_OutRight.Name = "tAddAxis_Y_OutRight";
            this.tAddAxis_Y_OutRight.Size = new System.Drawing.Size(23, 22);
            this.tAddAxis_Y_OutRight.Text = "添加Y方向辅轴(偏移右轴)";
            this.tAddAxis_Y_OutRight.Click += new System.EventHandler(this.tAddAxis_Y_OutRight_Click);
            // 
            // tAddAxis_X_OutTop
            // 
            this.tAddAxis_X_OutTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddAxis_X_OutTop.Image = ((System.Drawing.Image)(resources.GetObject("tAddAxis_X_OutTop.Image")));
            this.tAddAxis_X_OutTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddAxis_X_OutTop.Name = "tAddAxis_X_OutTop";
            this.tAddAxis_X_OutTop.Size = new System.Drawing.Size(23, 22);
            this.tAddAxis_X_OutTop.Text = "添加X方向辅轴(偏移上轴)";
            this.tAddAxis_X_OutTop.Click += new System.EventHandler(this.tAddAxis_X_OutTop_Click);
            // 
            // tAddAxis_Y_OutBlow
            // 
            this.tAddAxis_Y_OutBlow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddAxis_Y_OutBlow.Image = ((System.Drawing.Image)(resources.GetObject("tAddAxis_Y_OutBlow.Image")));
            this.tAddAxis_Y_OutBlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddAxis_Y_OutBlow.Name = "tAddAxis_Y_OutBlow";
            this.tAddAxis_Y_OutBlow.Size = new System.Drawing.Size(23, 22);
            this.tAddAxis_Y_OutBlow.Text = "添加X方向辅轴(偏移下轴)";
            this.tAddAxis_Y_OutBlow.Click += new System.EventHandler(this.tAddAxis_Y_OutBlow_Click);
            // 
            // lie1_4
            // 
            this.lie1_4.Name = "lie1_4";
            this.lie1_4.Size = new System.Drawing.Size(6, 25);
            // 
            // tUnDo
            // 
            this.tUnDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tUnDo.Image = ((System.Drawing.Image)(resources.GetObject("tUnDo.Image")));
            this.tUnDo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tUnDo.Name = "tUnDo";
            this.tUnDo.Size = new System.Drawing.Size(23, 22);
            this.tUnDo.Text = "撤销";
            this.tUnDo.Click += new System.EventHandler(this.tUnDo_Click);
            // 
            // tReDo
            // 
            this.tReDo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tReDo.Image = ((System.Drawing.Image)(resources.GetObject("tReDo.Image")));
            this.tReDo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tReDo.Name = "tReDo";
            this.tReDo.Size = new System.Drawing.Size(23, 22);
            this.tReDo.Text = "恢复";
            this.tReDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tReDo.Click += new System.EventHandler(this.tReDo_Click);
            // 
            // lie1_5
            // 
            this.lie1_5.Name = "lie1_5";
            this.lie1_5.Size = new System.Drawing.Size(6, 25);
            // 
            // tViewGJ
            // 
            this.tViewGJ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tViewGJ.Image = ((System.Drawing.Image)(resources.GetObject("tViewGJ.Image")));
            this.tViewGJ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tViewGJ.Name = "tViewGJ";
            this.tViewGJ.Size = new System.Drawing.Size(23, 22);
            this.tViewGJ.Text = "预览钢筋";
            // 
            // lie1_6
            // 
            this.lie1_6.Name = "lie1_6";
            this.lie1_6.Size = new System.Drawing.Size(6, 25);
            // 
            // tBig
            // 
            this.tBig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBig.Image = ((System.Drawing.Image)(resources.GetObject("tBig.Image")));
            this.tBig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBig.Name = "tBig";
            this.tBig.Size = new System.Drawing.Size(23, 22);
            this.tBig.Text = "放大";
            this.tBig.Click += new System.EventHandler(this.tBig_Click);
            // 
            // tSmall
            // 
            this.tSmall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSmall.Image = ((System.Drawing.Image)(resources.GetObject("tSmall.Image")));
            this.tSmall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSmall.Name = "tSmall";
            this.tSmall.Size = new System.Drawing.Size(23, 22);
            this.tSmall.Text = "缩小";
            this.tSmall.Click += new System.EventHandler(this.tSmall_Click);
            // 
            // lie1_7
            // 
            this.lie1_7.Name = "lie1_7";
            this.lie1_7.Size = new System.Drawing.Size(6, 25);
            // 
            // tSure
            // 
            this.tSure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSure.Image = ((System.Drawing.Image)(resources.GetObject("tSure.Image")));
            this.tSure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSure.Name = "tSure";
            this.tSure.Size = new System.Drawing.Size(23, 22);
            this.tSure.Text = "保存并关闭窗口";
            this.tSure.Click += new System.EventHandler(this.tSure_Click);
            // 
            // tlb2
            // 
            this.tlb2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.tSelectState,
                        this.lie2_0,
                        this.tSetB,
                        this.tSetB_Free,
                        this.tAddDK,
                        this.tCutSide,
                        this.lie2_1,
                        this.tDel,
                        this.lie2_2,
                        this.tSetJ_X,
                        this.tSetJ_Y});
            this.tlb2.Location = new System.Drawing.Point(0, 25);
            this.tlb2.Name = "tlb2";
            this.tlb2.Size = new System.Drawing.Size(856, 25);
            this.tlb2.TabIndex = 11;
            this.tlb2.Text = "toolStrip2";
            // 
            // tSelectState
            // 
            this.tSelectState.Checked = true;
            this.tSelectState.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSelectState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSelectState.Image = ((System.Drawing.Image)(resources.GetObject("tSelectState.Image")));
            this.tSelectState.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSelectState.Name = "tSelectState";
            this.tSelectState.Size = new System.Drawing.Size(23, 22);
            this.tSelectState.Text = "选择";
            this.tSelectState.Click += new System.EventHandler(this.tSelectState_Click);
            // 
            // lie2_0
            // 
            this.lie2_0.Name = "lie2_0";
            this.lie2_0.Size = new System.Drawing.Size(6, 25);
            // 
            // tSetB
            // 
            this.tSetB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSetB.Image = ((System.Drawing.Image)(resources.GetObject("tSetB.Image")));
            this.tSetB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSetB.Name = "tSetB";
            this.tSetB.Size = new System.Drawing.Size(23, 22);
            this.tSetB.Text = "设置矩形板";
            this.tSetB.Click += new System.EventHandler(this.tSetB_Click);
            // 
            // tSetB_Free
            // 
            this.tSetB_Free.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSetB_Free.Image = ((System.Drawing.Image)(resources.GetObject("tSetB_Free.Image")));
            this.tSetB_Free.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSetB_Free.Name = "tSetB_Free";
            this.tSetB_Free.Size = new System.Drawing.Size(23, 22);
            this.tSetB_Free.Text = "自由定义板";
            this.tSetB_Free.Click += new System.EventHandler(this.tSetB_Free_Click);
            // 
            // tAddDK
            // 
            this.tAddDK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddDK.Image = ((System.Drawing.Image)(resources.GetObject("tAddDK.Image")));
            this.tAddDK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddDK.Name = "tAddDK";
            this.tAddDK.Size = new System.Drawing.Size(23, 22);
            this.tAddDK.Text = "添加洞口";
            // 
            // tCutSide
            // 
            this.tCutSide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tCutSide.Image = ((System.Drawing.Image)(resources.GetObject("tCutSide.Image")));
            this.tCutSide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tCutSide.Name = "tCutSide";
            this.tCutSide.Size = new System.Drawing.Size(23, 22);
            this.tCutSide.Text = "边部裁剪";
            // 
            // lie2_1
            // 
            this.lie2_1.Name = "lie2_1";
            this.lie2_1.Size = new System.Drawing.Size(6, 25);
            // 
            // tDel
            // 
            this.tDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tDel.Image = ((System.Drawing.Image)(resources.GetObject("tDel.Image")));
            this.tDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tDel.Name = "tDel";
            this.tDel.Size = new System.Drawing.Size(23, 22);
            this.tDel.Text = "删除";
            this.tDel.Click += new System.EventHandler(this.tDel_Click);
            // 
            // lie2_2
            // 
            this.lie2_2.Name = "lie2_2";
            this.lie2_2.Size = new System.Drawing.Size(6, 25);
            // 
            // tSetJ_X
            // 
            this.tSetJ_X.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSetJ_X.Image = ((System.Drawing.Image)(resources.GetObject("tSetJ_X.Image")));
            this.tSetJ_X.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSetJ_X.Name = "tSetJ_X";
            this.tSetJ_X.Size = new System.Drawing.Size(23, 22);
            this.tSetJ_X.Text = "设置横向筋";
            // 
            // tSetJ_Y
            // 
            this.tSetJ_Y.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSetJ_Y.Image = ((System.Drawing.Image)(resources.GetObject("tSetJ_Y.Image")));
            this.tSetJ_Y.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSetJ_Y.Name = "tSetJ_Y";
            this.tSetJ_Y.Size = new System.Drawing.Size(23, 22);
            this.tSetJ_Y.Text = "设置纵向筋";
            // 
            // state
            // 
            this.state.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.state_lbl,
                        this.state_lblSize});
            this.state.Location = new System.Drawing.Point(0, 423);
            this.state.Name = "state";
            this.state.Size = new System.Drawing.Size(856, 22);
            this.state.TabIndex = 12;
            this.state.Text = "statusStrip1";
            // 
            // state_lbl
            // 
            this.state_lbl.Name = "state_lbl";
            this.state_lbl.Size = new System.Drawing.Size(31, 17);
            this.state_lbl.Text = "就绪";
            // 
            // state_lblSize
            // 
            this.state_lblSize.Image = ((System.Drawing.Image)(resources.GetObject("state_lblSize.Image")));
            this.state_lblSize.Name = "state_lblSize";
            this.state_lblSize.Size = new System.Drawing.Size(16, 17);
            // 
            // tAddAxis_Angle
            // 
            this.tAddAxis_Angle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tAddAxis_Angle.Image = ((System.Drawing.Image)(resources.GetObject("tAddAxis_Angle.Image")));
            this.tAddAxis_Angle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tAddAxis_Angle.Name = "tAddAxis_Angle";
            this.tAddAxis_Angle.Size = new System.Drawing.Size(23, 22);
            this.tAddAxis_Angle.Text = "添加夹角轴";
            // 
            // lie1_4_1
            // 
            this.lie1_4_1.Name = "lie1_4_1";
            this.lie1_4_1.Size = new System.Drawing.Size(6, 25);
            // 
            // frmDefineB
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(856, 445);
            this.Controls.Add(this.state);
            this.Controls.Add(this.tlb2);
            this.Controls.Add(this.tlb1);
            this.Controls.Add(this.ctlAxis);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDefineB";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "筏板";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.frmDefineB_Closed);
            this.Load += new System.EventHandler(this.frmDefineB_Load);
            this.tlb1.ResumeLayout(false);
            this.tlb1.PerformLayout();
            this.tlb2.ResumeLayout(false);
            this.tlb2.PerformLayout();
            this.state.ResumeLayout(false);
            this.state.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region 窗口初始化
        /// <summary>
        /// Runs when the form is first shown, after the constructor has loaded the project file.
        /// </summary>
        private void frmDefineB_Load(object sender, EventArgs e) {
            // 处理操作记录文件夹
            if (!Directory.Exists(Project.clsPub.Path + "Doing")) {
                // The Doing folder holds the undo snapshots and is shared by the whole application
                // path, not by this window alone.
                Directory.CreateDirectory(Project.clsPub.Path + "Doing");
            } else {
                // Old snapshots are deleted on each open so that step numbers from an earlier
                // session cannot be reloaded by redo.
                string[] files = Directory.GetFiles(Project.clsPub.Path + "Doing");
                // GetFiles lists files only, so subfolders inside Doing are left in place.
                for (int i = 0; i < files.Length; i++)
                    File.Delete(files[i]);
            }

            // Step 0 has to be written after the constructor has loaded the file, so undo can
            // always return to the state the window opened with.
            SaveFile(Project.clsPub.Path + "Doing\\0.xml");
            // Events are attached here rather than in the constructor, after the initial snapshot
            // is in place.
            ctlAxis.ReDraw += new PE.UserControl.EventHandlerDraw(Draw);
            ctlAxis.GridMouseDown += new MouseEventHandler(ctlAxis_GridMouseDown);
            ctlAxis.GridMouseMove += new MouseEventHandler(ctlAxis_GridMouseMove);
            // SelChange only updates the size text in the status bar.
            ctlAxis.SelChange += new PE.UserControl.EventHandlerSelChange(ctlAxis_SelChange);
        }

        // ctlAxis_SelChange
        private void ctlAxis_SelChange(int p_Row, int p_Col, int p_RowSel, int p_ColSel) {
            cCellRect cellrect = new cCellRect(p_Row, p_Col, p_RowSel, p_ColSel);

            // The status bar shows the width and height summed over the selected columns and rows.
            int x = ctlAxis.Cells.GetColWidth(p_Col, p_ColSel);
            int y = ctlAxis.Cells.GetRowHeight(p_Row, p_RowSel);
            state_lblSize.Text = x.ToString() + "," + y.ToString();
        }

        // ctlAxis_GridMouseMove
        private void ctlAxis_GridMouseMove(object sender, MouseEventArgs e) {
            // Mouse move only matters while a creator is active, that is, in freehand drawing
            // mode.
            if (m_Creater == null) return;

            Point p = new Point(e.X, e.Y);
            using (Graphics g = ctlAxis.Grid.CreateGraphics()) {
                // The Graphics is disposed when the using block ends, so the creator must not keep
                // it after MouseMove returns.
                m_Creater.MouseMove(g, p, ctlAxis.AxisCarrier);
            }
        }

        // ctlAxis_GridMouseDown
        private void ctlAxis_GridMouseDown(object sender, MouseEventArgs e) {
            // With no creator the click selects: every part under the point is selected and
            // earlier selections are cleared.
            if (m_Creater == null) {
                m_parts_se.Clear();
                for (int i = 0; i < m_parts.Count; i++) {
                    if (m_parts[i].Pick(new Point(e.X, e.Y), ctlAxis.AxisCarrier)) {
                        m_parts_se.Add(m_parts[i]);
                    }
                }

                // The grid is repainted only when something was hit, so clicking empty space
                // clears the selection list without redrawing it.
                if (m_parts_se.Count > 0) ctlAxis.Grid.Refresh();
            } else {
                // The right button goes to the creator at the raw pixel position, with no snapping
                // to a crossing.
                if (e.Button == MouseButtons.Right) {
                    Point p = new Point(e.X, e.Y);
                    m_Creater.RButtonDown(ctlAxis.Grid.CreateGraphics(), p, ctlAxis.AxisCarrier);
                } else if (e.Button == MouseButtons.Left) {
                    // Left clicks count only on an axis crossing; clicks elsewhere are ignored.
                    cCrossPoint cross = ctlAxis.AxisCarrier.GetCrossPoint(new Point(e.X, e.Y));
                    if (cross != null) {
                        Point p = new Point();

                        // 设置矩形板的坐标点
                        int m_RowIndex = ctlAxis.Cells.GetRowIndexByID(cross.RowID);
                        int m_ColIndex = ctlAxis.Cells.GetColIndexByID(cross.ColID);
                        cCellRect rect = ctlAxis.AxisCarrier.GetCellRect(m_RowIndex, m_ColIndex);
                        // The creator receives both the crossing and the top-left of the cell at
                        // that row and column.
                        p.X = rect.X;
                        p.Y = rect.Y;

                        m_Creater.LButtonDown(ctlAxis.Grid.CreateGraphics(), cross, p, ctlAxis.AxisCarrier);
                    }
                }
            }
        }

        // 绘制
        public void Draw(Graphics p_Graphics) {
            // 构件
            for (int i = 0; i < m_parts.Count; i++) {
                // Paint order is all parts, then the selected ones again in select mode on top,
                // then the grid lines, then any shape still being built.
                m_parts[i].Draw(p_Graphics, cBaseIU.DrawMode.Normal, ctlAxis.AxisCarrier);
            }

            // 选择状态的构件
            for (int i = 0; i < m_parts_se.Count; i++) {
                m_parts_se[i].Draw(p_Graphics, cBaseIU.DrawMode.Selec, ctlAxis.AxisCarrier);
            }

            // 轴网
            ctlAxis.Cells.Draw(ctlAxis.Grid, p_Graphics);

            // 正在创建的构件
            if (m_Creater != null) {
                // Only set in freehand mode, so the part outline being drawn survives a full
                // repaint.
                m_Creater.ReDraw(p_Graphics, ctlAxis.AxisCarrier);
            }
        }

        // 完成创建构件，将构件返回
        private void CreateIU(cBaseIU p_IU) {
            // Parts added here are not recorded as undo steps, because SaveDoing is not called.
            m_parts.Add(p_IU);
            ctlAxis.Grid.Refresh();
        }

        #endregion

        #region 关闭窗口
        private void frmDefineB_Closed(object sender, EventArgs e) {
        }
        #endregion

        #region 删除
        /// <summary>
        /// With an empty selection nothing is removed, yet the grid is still repainted and
        /// tDel_Click still records a snapshot.
        /// </summary>
        public void Del() {
            // Parts are removed by reference, so the selection must hold the same objects that are
            // in m_parts.
            for (int i = 0; i < m_parts_se.Count; i++) {
                m_parts.Remove(m_parts_se[i]);
            }

            m_parts_se.Clear();

            ctlAxis.Grid.Refresh();
        }
        #endregion

        #region 由网格生成矩形板
        /// <summary>
        /// Takes the current selection from ctlAxis. When the check on row and column 1 refuses it,
        /// nothing is added, but tSetB_Click still saves a snapshot equal to the previous one.
        /// </summary>
        public void SetB() {
            cCellRect cellRect = new cCellRect(ctlAxis.Row, ctlAxis.Col, ctlAxis.RowSel, ctlAxis.ColSel);

            // 若包含了基线行和基线列，则不能生成
            if (cellRect.Row1 == 1 || cellRect.Col1 == 1) {
                clsPub.ShowWarning("首行、首列不能设定板，请重新选择！");
            } else {
                // One slab is made per selected cell, so a 2 by 3 selection gives 6 separate slabs
                // rather than one.
                for (int r = cellRect.Row1; r <= cellRect.Row2; r++) {
                    for (int c = cellRect.Col1; c <= cellRect.Col2; c++) {
                        // Corners are stored as row and column IDs, not indexes. For cell r=2, c=3
                        // they run (2,3), (2,4), (3,4), (3,3) around the cell, and then the first
                        // is repeated.
                        cCrossPoint P1 = new cCrossPoint(ctlAxis.Cells.Row(r).ID, ctlAxis.Cells.Col(c).ID);
                        // Uses row r+1 and column c+1, so the grid needs at least one row and
                        // column of lines past the selection end.
                        cCrossPoint P2 = new cCrossPoint(ctlAxis.Cells.Row(r).ID, ctlAxis.Cells.Col(c + 1).ID);
                        cCrossPoint P3 = new cCrossPoint(ctlAxis.Cells.Row(r + 1).ID, ctlAxis.Cells.Col(c + 1).ID);
                        cCrossPoint P4 = new cCrossPoint(ctlAxis.Cells.Row(r + 1).ID, ctlAxis.Cells.Col(c).ID);

                        cCrossPoints ps = new cCrossPoints();
                        ps.Add(P1);
                        ps.Add(P2);
                        ps.Add(P3);
                        ps.Add(P4);
                        // The first crossing is added again to close the outline: five points for
                        // four corners.
                        ps.Add(P1);

                        cArea p_area = new cArea();
                        // SaveFile writes this Kind to the Kind attribute, and LoadFile passes it
                        // back to m_parts.Add with the Str text.
                        p_area.Kind = "B";
                        p_area.CrossPoints = ps;

                        // The slab is painted at once on a temporary Graphics; a later refresh
                        // draws it again through Draw.
                        p_area.Draw(ctlAxis.Grid.CreateGraphics(), cBaseIU.DrawMode.Normal, ctlAxis.AxisCarrier);
                        m_parts.Add(p_area);
                    }
                }
            }
        }
        #endregion

        #region 菜单事件

        // 打开
        private void tOpen_Click(object sender, EventArgs e) {
        }

        // 插行
        private void tAddRow_Click(object sender, EventArgs e) {
            // Each grid edit is followed by SaveDoing, so the new layout becomes the next undo
            // step; every insert and delete handler below follows the same pair.
            ctlAxis.AddRow();
            SaveDoing();
        }

        // 插列
        private void tAddCol_Click(object sender, EventArgs e) {
            ctlAxis.AddCol();
            SaveDoing();
        }

        // 向外（左）插列
        private void tAddAxis_Y_OutLent_Click(object sender, EventArgs e) {
            ctlAxis.AddCol_OutLeft();
            SaveDoing();
        }

        // 向外（右）插列
        private void tAddAxis_Y_OutRight_Click(object sender, EventArgs e) {
            ctlAxis.AddCol_OutRight();
            SaveDoing();
        }

        // 向外（上）插行
        private void tAddAxis_X_OutTop_Click(object sender, EventArgs e) {
            ctlAxis.AddRow_OutTop();
            SaveDoing();
        }

        // 向外（下）插行
        private void tAddAxis_Y_OutBlow_Click(object sender, EventArgs e) {
            ctlAxis.AddRow_OutBlow();
            SaveDoing();
        }

        // 删行
        private void tDelRow_Click(object sender, EventArgs e) {
            ctlAxis.DelRow();
            SaveDoing();
        }

        // 删列
        private void tDelCol_Click(object sender, EventArgs e) {
            ctlAxis.DelCol();
            SaveDoing();
        }

        // 放大
        private void tBig_Click(object sender, EventArgs e) {
            // Zoom is not recorded as a step, but every snapshot stores the scale, and loading one
            // restores it.
            ctlAxis.Big();
        }

        // 缩小
        private void tSmall_Click(object sender, EventArgs e) {
            ctlAxis.Small();
        }

        // 撤销
        private void tUnDo_Click(object sender, EventArgs e) {
            UnDo();
        }

        // 重做
        private void tReDo_Click(object sender, EventArgs e) {
            ReDo();
        }

        // 保存并退出
        private void tSure_Click(object sender, EventArgs e) {
            // SaveFile runs before Close; if it throws, the window stays open and CloseState stays
            // 0.
            SaveFile();
            // CloseState 1 tells the caller the window was closed after saving; any other close
            // leaves it at 0.
            m_CloseState = 1;
            Close();
        }

        // 设置矩形板
        private void tSetB_Click(object sender, EventArgs e) {
            // SetB adds the slabs first, so the snapshot that SaveDoing writes includes them.
            SetB();
            SaveDoing();
        }

        // 删除
        private void tDel_Click(object sender, EventArgs e) {
            Del();
            SaveDoing();
        }

        // 选择状态
        private void tSelectState_Click(object sender, EventArgs e) {
            // The selection and freehand buttons work as a pair: each handler checks its own
            // button and unchecks the other.
            tSelectState.Checked = true;
            // Clearing the creator puts mouse clicks back into selection mode.
            m_Creater = null;

            tSetB_Free.Checked = false;

            // Kept in step with m_Creater, false here because no creator is active.
            ctlAxis.IsFreeDraw = false;
        }

        // 自由绘制
        private void tSetB_Free_Click(object sender, EventArgs e) {
            tSelectState.Checked = false;
            tSetB_Free.Checked = true;

            // The shared area creator is reused for every freehand slab rather than created per
            // slab.
            m_Creater = m_CreateArea;

            // Set together with m_Creater so the grid control and this form agree on the freehand
            // mode.
            ctlAxis.IsFreeDraw = true;
        }

        #endregion
    }
}
