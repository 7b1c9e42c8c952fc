/*
 * Hosts the editing window for one work: a tree of directories and components on the left, two
 * parameter tables, and a tab strip of statistics tables on the right. Changing the tree selection
 * first saves the component being left (BeforeSelect), then rebuilds the data-entry tab and clears
 * every cached statistic (AfterSelect). Each tab change calls RefreshTalbe, which builds rebar or
 * quantity statistics when first needed and loads each table once, guarded by integer flags that
 * node changes and recalculations reset. A timer saves periodically. Closing saves the tree and
 * work unless auto-zip is on, then raises the unload event.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using PE;

namespace PE.Work
{
	/// <summary>
	/// 工程编辑主窗口类
	/// </summary>
	public class frmWorkEditor : PE.FormDir.ImeForm
	{
        /// <summary>
        /// The work being edited, set by the constructor; every table, save and file path below
        /// goes through it.
        /// </summary>
        private clsWork m_work = null;
        private PE.Tables.clsOtherParaTable m_otherParaTable = new PE.Tables.clsOtherParaTable();
        private PE.Tables.clsMainParaTable m_mainParaTable = new PE.Tables.clsMainParaTable();
        /// <summary>
        /// Created in frmWorkEditor_Load and null before it, so methods that read the tree must not
        /// run before Load.
        /// </summary>
        private PE.Component.clsTree m_tree = null;
        /// <summary>
        /// Edit-mode single rebar table shown on tab 1. m_InputJTable below is the input-mode table
        /// shown in the data-entry tab for "单筋输入" leaves.
        /// </summary>
        private PE.Tables.clsSingleJTable m_JTable = new PE.Tables.clsSingleJTable(Project.enumSingleJTableKind.编辑单筋模式);
        private PE.Tables.clsSumJoinTable m_JTable_Join = new PE.Tables.clsSumJoinTable();
        private PE.Tables.clsSingleJTable m_InputJTable = new PE.Tables.clsSingleJTable(Project.enumSingleJTableKind.输入单筋模式);
        private PE.Tables.clsPartsTable m_PartsTable = new PE.Tables.clsPartsTable();
        private PE.Tables.clsSumJTable m_JTable_Sum = null;
        /// <summary>
        /// Component cell for the currently selected leaf, replaced on each leaf selection; the
        /// save methods write its Parts, so they rely on it matching the selected node.
        /// </summary>
        private PE.Component.clsPartsCell m_partsCell = null;
        private bool m_ViewIcoCell = true;
        private bool m_ViewTree = true;
        /// <summary>
        /// Lazy-load flags, one per statistics tab: 0 means the table is rebuilt on its next visit,
        /// 1 means it is already loaded. CaleGangJ and RefreshNode reset all five to 0.
        /// </summary>
        private int m_HaveLoadGJTable = 0;
        private int m_HaveLoadGJSumTable = 0;
        private int m_HaveLoadGJJoinTable = 0;
        private int m_HaveLoadWorkNumList = 0;
        private int m_HaveLoadWorkNumSum = 0;
        /// <summary>
        /// Rebar statistics shared by tabs 1 to 3; while null, RefreshTalbe builds them from the
        /// current tree selection.
        /// </summary>
        private PE.Stats.clsGJ m_StatsGJ = null;
        public PE.Stats.clsGJ StatesGJ
        {
            get
            {
                return m_StatsGJ;
            }
            set
            {
                this.m_StatsGJ = value;
            }
        }
        /// <summary>
        /// Quantity statistics shared by tabs 4 and 5; while null, RefreshTalbe builds them from
        /// the whole work's parts collection.
        /// </summary>
        private PE.Stats.clsWorkNumList m_StatsWorkNumList = null;
        public PE.Stats.clsWorkNumList StatsWorkNumList
        {
            get
            {
                return m_StatsWorkNumList;
            }
            set
            {
                this.m_StatsWorkNumList = value;
            }
        }

        private PE.Tables.clsWorkNumList m_WorkNumListTable = new PE.Tables.clsWorkNumList();
        private PE.Tables.clsWorkNumSum m_WorkNumSumTable = new PE.Tables.clsWorkNumSum();
        /// <summary>
        /// This initial instance is replaced in the constructor by one bound to the work.
        /// </summary>
        private PE.Tables.clsWorkNumParaList m_WorkNumParaTable = new PE.Tables.clsWorkNumParaList();
        
        public clsWork EditWork
		{
			get
			{
                return m_work;
			}
			set
			{
                m_work = value;
			}
		}
        public PE.Component.clsTree Tree
        {
            get
            {
                return m_tree;
            }
        }
        public PE.Tables.clsSumJTable JTable_Sum
        {
            get
            {
                return m_JTable_Sum;
            }
        }
        public PE.Tables.clsSingleJTable JTable_SingleJ
        {
            get
            {
                return m_JTable;
            }
        }
        public PE.Tables.clsMainParaTable MainParaTable
        {
            get
            {
                return m_mainParaTable;
            }
        }
        public PE.Tables.clsOtherParaTable OtherParaTable
        {
            get
            {
                return m_otherParaTable;
            }
        }
        public PE.Tables.clsWorkNumSum WorkNumSumTable
        {
            get
            {
                return m_WorkNumSumTable;
            }
        }
        public PE.Tables.clsWorkNumList WorkNumListTable
        {
            get
            {
                return m_WorkNumListTable;
            }
        }
        /// <summary>
        /// Index of the visible tab: 0 data entry, 1 rebar detail, 2 rebar summary, 3 joint count,
        /// 4 quantity list, 5 quantity summary, 6 quantity parameters.
        /// </summary>
        public int SelectTabIndex
        {
            get
            {
                return Pagetab.SelectedIndex;
            }
        }

        System.Windows.Forms.Splitter m_sp_h = new Splitter();
        /// <summary>
        /// Picture shown in the data-entry tab while a directory is selected; m_lbl sits on it and
        /// shows the node name.
        /// </summary>
        System.Windows.Forms.PictureBox m_pic = new PictureBox();
        System.Windows.Forms.Label m_lbl = new Label();
        System.Windows.Forms.Panel pnlDir = new Panel();
        /// <summary>
        /// The work and the work-bound parameter list are assigned before InitializeComponent, and
        /// the picture and label are configured once here so RefreshParts() only has to re-add
        /// them.
        /// </summary>
        public frmWorkEditor(clsWork p_work,System.Windows.Forms.Form p_MdiForm)
        {
            m_work = p_work;
            m_JTable_Sum = new PE.Tables.clsSumJTable();
            m_WorkNumParaTable = new PE.Tables.clsWorkNumParaList(m_work);
            MdiParent = p_MdiForm;
            InitializeComponent();
            this.m_JTable.Work = m_work;
            this.m_lbl.BackColor = Color.White;
            this.m_lbl.Width = 100;
            this.m_lbl.Height = 16;
            this.m_pic.Controls.Add(m_lbl);
            this.m_lbl.Left = 2;
            this.m_lbl.Top = 5;
            this.m_pic.BackColor = Color.White;
            // The image path is built with backslashes and then converted to forward slashes
            // before loading.
            this.m_pic.Image = new Bitmap((Project.clsPub.Path + "System\\Ico\\misavan.gif").Replace('\\','/'));
            this.m_pic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_MouseDown);
            this.m_pic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_MouseMove);
        }

        private void pic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Two click zones on the picture: x from 14 to 201 with y from 38 to 60 shows the
            // parts count table, and the same x with y from 73 to 95 calls CallParts. The bounds
            // in pic_MouseMove must stay identical.
            if (e.X > 13 && e.X < 202 && e.Y > 37 && e.Y < 61)
            {
                // The parts count table replaces whatever the data-entry tab showed;
                // RefreshPartsTable fills it only when a directory is selected.
                this.m_PartsTable.Table.Dock = DockStyle.Fill;
                this.page_Tag.Controls.Clear();
                this.page_Tag.Controls.Add(this.m_PartsTable.Table);
                RefreshPartsTable();
            }
            else if (e.X > 13 && e.X < 202 && e.Y > 72 && e.Y < 96)
            {
                this.m_work.CallParts();
            }
        }

        private void pic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same rectangles as pic_MouseDown, so the hand cursor appears exactly where a click
            // has an effect.
            if (e.X > 13 && e.X < 202 && e.Y > 37 && e.Y < 61)
            {
                this.m_pic.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else if (e.X > 13 && e.X < 202 && e.Y > 72 && e.Y < 96)
            {
                this.m_pic.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                this.m_pic.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
                
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void
            Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private System.Windows.Forms.SplitContainer sp;
        private System.Windows.Forms.SplitContainer sp1;
        private System.Windows.Forms.SplitContainer sp2;
		
		/// <summary>
		/// Owns the timer, so disposing the form also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1DockingTab Pagetab;
        private C1.Win.C1Command.C1DockingTabPage page_Tag;
        private C1.Win.C1Command.C1DockingTabPage page_GJTable;
        private C1.Win.C1Command.C1DockingTabPage page_GJSum;
        private C1.Win.C1Command.C1DockingTabPage page_JoinTable;
        private C1.Win.C1Command.C1DockingTabPage page_WorkNumList;
        private C1.Win.C1Command.C1DockingTabPage page_WorkNumSum;
        private C1.Win.C1Command.C1DockingTabPage page_Para;
        private System.Windows.Forms.Timer tim;
        #region "确保只调用一次事件"
        /// <summary>
        /// Backing fields for the custom OnFormActive and OnFormUnload events; the form invokes
        /// them directly in Activated and Closed.
        /// </summary>
        private EventHandlerEditorFormActive m_FormActiveHandler = null;
        private EventHandlerEditorFormUnload m_FormUnloadHandler = null;
        #endregion
		/// <summary>
		/// Lays out sp as left and right halves: sp1 stacks the tree (added in Load) over the main
		/// parameter table, and sp2 stacks the tab strip over the other parameter table. The timer
		/// starts enabled at 60000 ms until Load replaces the interval. Pages are added in the
		/// order that gives the indices 0 to 6 used by RefreshTalbe and Preview.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkEditor));
            this.tim = new System.Windows.Forms.Timer(this.components);
            this.sp = new System.Windows.Forms.SplitContainer();
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.sp2 = new System.Windows.Forms.SplitContainer();
            this.Pagetab = new C1.Win.C1Command.C1DockingTab();
            this.page_Tag = new C1.Win.C1Command.C1DockingTabPage();
            this.page_GJTable = new C1.Win.C1Command.C1DockingTabPage();
            this.page_GJSum = new C1.Win.C1Command.C1DockingTabPage();
            this.page_JoinTable = new C1.Win.C1Command.C1DockingTabPage();
            this.page_WorkNumList = new C1.Win.C1Command.C1DockingTabPage();
            this.page_WorkNumSum = new C1.Win.C1Command.C1DockingTabPage();
            this.page_Para = new C1.Win.C1Command.C1DockingTabPage();
            this.sp.Panel1.SuspendLayout();
            this.sp.Panel2.SuspendLayout();
            this.sp.SuspendLayout();
            this.sp1.SuspendLayout();
            this.sp2.Panel1.SuspendLayout();
            this.sp2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pagetab)).BeginInit();
            this.Pagetab.SuspendLayout();
            this.SuspendLayout();
            // 
            // tim
            // 
            this.tim.Enabled = true;
            this.tim.Interval = 60000;
            this.tim.Tick += new System.EventHandler(this.tim_Tick);
            // 
            // sp
            // 
            this.sp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp.Location = new System.Drawing.Point(0, 0);
            this.sp.Name = "sp";
            // 
            // sp.Panel1
            // 
            this.sp.Panel1.Controls.Add(this.sp1);
            // 
            // sp.Panel2
            // 
            this.sp.Panel2.Controls.Add(this.sp2);
            this.sp.Size = new System.Drawing.Size(920, 436);
            this.sp.SplitterDistance = 209;
            this.sp.TabIndex = 0;
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            this.sp1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sp1.Size = new System.Drawing.Size(209, 436);
            this.sp1.SplitterDistance = 300;
            this.sp1.TabIndex = 0;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp2.Location = new System.Drawing.Point(0, 0);
            this.sp2.Name = "sp2";
            this.sp2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp2.Panel1
            // 
            this.sp2.Panel1.Controls.Add(this.Pagetab);
            this.sp2.Size = new System.Drawing.Size(707, 436);
            this.sp2.SplitterDistance = 300;
            this.sp2.TabIndex = 0;
            // 
            // Pagetab
            // 
            this.Pagetab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pagetab.CausesValidation = false;
            this.Pagetab.Controls.Add(this.page_Tag);
            this.Pagetab.Controls.Add(this.page_GJTable);
            this.Pagetab.Controls.Add(this.page_GJSum);
            this.Pagetab.Controls.Add(this.page_JoinTable);
            this.Pagetab.Controls.Add(this.page_WorkNumList);
            this.Pagetab.Controls.Add(this.page_WorkNumSum);
            this.Pagetab.Controls.Add(this.page_Para);
            this.Pagetab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pagetab.Location = new System.Drawing.Point(0, 0);
            this.Pagetab.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Pagetab.Name = "Pagetab";
            this.Pagetab.SelectedIndex = 0;
            this.Pagetab.SelectedTabBold = true;
            this.Pagetab.ShowTabList = true;
            this.Pagetab.Size = new System.Drawing.Size(707, 300);
            this.Pagetab.TabAreaSpacing = 3;
            this.Pagetab.TabIndex = 0;
            this.Pagetab.TabsSpacing = -4;
            this.Pagetab.TabStyle = C1.Win.C1Command.TabStyleEnum.Rounded;
            this.Pagetab.SelectedIndexChanged += new System.EventHandler(this.Pagetab_SelectedIndexChanged);
            // 
            // page_Tag
            // 
            this.page_Tag.Image = ((System.Drawing.Image)(resources.GetObject("page_Tag.Image")));
            this.page_Tag.Location = new System.Drawing.Point(1, 26);
            this.page_Tag.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_Tag.Name = "page_Tag";
            this.page_Tag.Size = new System.Drawing.Size(705, 273);
            this.page_Tag.TabBackColor = System.Drawing.Color.White;
            this.page_Tag.TabIndex = 0;
            this.page_Tag.Text = "数据录入";
            this.page_Tag.Click += new System.EventHandler(this.page_Tag_Click);
            // 
            // page_GJTable
            // 
            this.page_GJTable.Location = new System.Drawing.Point(1, 26);
            this.page_GJTable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_GJTable.Name = "page_GJTable";
            this.page_GJTable.Size = new System.Drawing.Size(705, 273);
            this.page_GJTable.TabBackColor = System.Drawing.Color.White;
            this.page_GJTable.TabIndex = 1;
            this.page_GJTable.Text = "钢筋明细";
            // 
            // page_GJSum
            // 
            this.page_GJSum.Location = new System.Drawing.Point(1, 26);
            this.page_GJSum.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_GJSum.Name = "page_GJSum";
            this.page_GJSum.Size = new System.Drawing.Size(705, 273);
            this.page_GJSum.TabBackColor = System.Drawing.Color.White;
            this.page_GJSum.TabIndex = 2;
            this.page_GJSum.Text = "钢筋汇总";
            // 
            // page_JoinTable
            // 
            this.page_JoinTable.Location = new System.Drawing.Point(1, 26);
            this.page_JoinTable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_JoinTable.Name = "page_JoinTable";
            this.page_JoinTable.Size = new System.Drawing.Size(705, 273);
            this.page_JoinTable.TabBackColor = System.Drawing.Color.White;
            this.page_JoinTable.TabIndex = 3;
            this.page_JoinTable.Text = "接头统计";
            // 
            // page_WorkNumList
            // 
            this.page_WorkNumList.Location = new System.Drawing.Point(1, 26);
            this.page_WorkNumList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_WorkNumList.Name = "page_WorkNumList";
            this.page_WorkNumList.Size = new System.Drawing.Size(705, 273);
            this.page_WorkNumList.TabBackColor = System.Drawing.Color.White;
            this.page_WorkNumList.TabIndex = 4;
            this.page_WorkNumList.Text = "工程量明细";
            // 
            // page_WorkNumSum
            // 
            this.page_WorkNumSum.Location = new System.Drawing.Point(1, 26);
            this.page_WorkNumSum.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_WorkNumSum.Name = "page_WorkNumSum";
            this.page_WorkNumSum.Size = new System.Drawing.Size(705, 273);
            this.page_WorkNumSum.TabBackColor = System.Drawing.Color.White;
            this.page_WorkNumSum.TabIndex = 5;
            this.page_WorkNumSum.Text = "工程量汇总";
            // 
            // page_Para
            // 
            this.page_Para.Location = new System.Drawing.Point(1, 26);
            this.page_Para.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.page_Para.Name = "page_Para";
            this.page_Para.Size = new System.Drawing.Size(705, 273);
            this.page_Para.TabBackColor = System.Drawing.Color.White;
            this.page_Para.TabIndex = 6;
            this.page_Para.Text = "算量参数";
            // 
            // frmWorkEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(920, 436);
            this.Controls.Add(this.sp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWorkEditor";
            this.Text = "工程";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.frmWorkEditor_Closed);
            this.Enter += new System.EventHandler(this.frmWorkEditor_Enter);
            this.Activated += new System.EventHandler(this.frmWorkEditor_Activated);
            this.Load += new System.EventHandler(this.frmWorkEditor_Load);
            this.sp.Panel1.ResumeLayout(false);
            this.sp.Panel2.ResumeLayout(false);
            this.sp.ResumeLayout(false);
            this.sp1.ResumeLayout(false);
            this.sp2.Panel1.ResumeLayout(false);
            this.sp2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Pagetab)).EndInit();
            this.Pagetab.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        //刷新工程量等
        public void CaleGangJ()
        {
            // All load flags are reset and the statistics cleared so every tab rebuilds from the
            // new calculation.
            this.m_HaveLoadGJTable = 0;
            this.m_HaveLoadGJSumTable = 0;
            this.m_HaveLoadGJJoinTable = 0;
            this.m_HaveLoadWorkNumList = 0;
            this.m_HaveLoadWorkNumSum = 0;
            m_StatsGJ = null;
            m_StatsWorkNumList = null;
            //程序中存入PartsCollection
            clsPartsCollection p_pc = this.m_work.GetPartsCollection();
            PE.Stats.clsGJ gj = new PE.Stats.clsGJ(m_work);
            gj.Load(p_pc, this.m_work.SavePath);
            //钢筋明细
            m_StatsGJ = gj;
            // Opens rebar detail if any rebar packages exist, otherwise the quantity list.
            // Changing SelectedIndex already triggers RefreshTalbe through SelectedIndexChanged.
            // The explicit call below covers the case where the index does not change.
            if (gj.JPackages.Count > 0)
            {
                this.Pagetab.SelectedIndex = 1;
            }
            else
            {
                this.Pagetab.SelectedIndex = 4;
            }
            RefreshTalbe();
        }

        //审核用，读出文件中钢筋信息
        public void CaleGangJ(PE.Stats.clsGJ p_StatsGJ,PE.Stats.clsWorkNumList p_StatsWorkNum)
        {
            // Audit overload: statistics read from a file are installed before any table is
            // refreshed, so RefreshTalbe finds m_StatsGJ set and does not recompute it. If
            // p_StatsWorkNum is null, the quantity tabs build their own statistics from the work.
            this.m_HaveLoadGJTable = 0;
            this.m_HaveLoadGJSumTable = 0;
            this.m_HaveLoadGJJoinTable = 0;
            this.m_HaveLoadWorkNumList = 0;
            this.m_HaveLoadWorkNumSum = 0;
            m_StatsGJ = p_StatsGJ;
            m_StatsWorkNumList = p_StatsWorkNum;
            // This refreshes the tab that is current at call time; the SelectedIndex change below
            // then loads the target tab through SelectedIndexChanged. p_StatsGJ is dereferenced
            // next, so it must not be null.
            RefreshTalbe();
            if (p_StatsGJ.JPackages.Count > 0)
            {
                this.Pagetab.SelectedIndex = 1;
            }
            else
            {
                this.Pagetab.SelectedIndex = 4;
            }
        }

        /// <summary>
        /// Loads the parts count table from the given collection, but only when a directory is
        /// selected; otherwise nothing happens.
        /// </summary>
        public void RefreshPartsTable(clsPartsCollection p_pc)
        {
            if(this.m_tree.GetNodeKind() == "Dir")
                this.m_PartsTable.LoadParts(p_pc,this.m_work);
		}
        //构件数量统计
        public void RefreshPartsTable()
        {
            // Loads counts for the selected directory node itself instead of a supplied
            // collection.
            if (this.m_tree.GetNodeKind() == "Dir")
                this.m_PartsTable.LoadParts(this.m_tree.SelectedNode,this.m_work);
        }

        /// <summary>
        /// Loads the file into the input-mode table and returns its packages. That table is also
        /// the one shown for "单筋输入" leaves, so its displayed contents change too.
        /// </summary>
        public PE.GJ.clsJPackages GetPackagesFromInputJTable(string p_fileName)
        {
            this.m_InputJTable.Work = this.m_work;
            m_InputJTable.LoadJByFile(p_fileName);
            return m_InputJTable.GetJPackages();
        }

        private void frmWorkEditor_Load(object sender, System.EventArgs e)
		{
            PE.Sys.clsSystemSetup set = new PE.Sys.clsSystemSetup();
            // SaveTime is in seconds and replaces the designer's 60000 ms. For example, 300 gives
            // 300000 ms. Timer.Interval rejects values below 1, so SaveTime must be at least 1.
            this.tim.Interval = 1000 * set.SaveTime;

            // The main table goes under the tree (sp1 bottom) and the other table under the tabs
            // (sp2 bottom).
            m_otherParaTable.Table.Dock = DockStyle.Fill;
            m_mainParaTable.Table.Dock = DockStyle.Fill;
            this.sp1.Panel2.Controls.Add(m_mainParaTable.Table);
            this.sp2.Panel2.Controls.Add(this.m_otherParaTable.Table);
            // Reaching the main table's last column moves focus to the other table, and batch
            // fills are mirrored to it.
            m_mainParaTable.MoveEndCol +=new EventHandler(MainTableMoveEndCol);
			m_mainParaTable.BatchFill += new PE.Tables.EventHandlerBatchFill(MainTableBatchFill);
            this.m_JTable.Table.Dock = DockStyle.Fill;
            this.m_JTable.Refresh();
            this.m_JTable_Sum.Table.Dock = DockStyle.Fill;
            this.m_JTable_Join.Table.Dock = DockStyle.Fill;
            m_WorkNumListTable.Table.Dock = DockStyle.Fill;
            m_WorkNumSumTable.Table.Dock = DockStyle.Fill;
            this.m_WorkNumParaTable.Table.Dock = DockStyle.Fill;

            // Each table is placed on its tab once; later refreshes only reload data into these
            // same controls.
            this.page_GJTable.Controls.Add(m_JTable.Table);
            this.page_GJSum.Controls.Add(this.m_JTable_Sum.Table);
            this.page_JoinTable.Controls.Add(m_JTable_Join.Table);
            this.page_WorkNumList.Controls.Add(m_WorkNumListTable.Table);
            this.page_WorkNumSum.Controls.Add(m_WorkNumSumTable.Table);
            this.page_Para.Controls.Add(m_WorkNumParaTable.Table);
            

		    // Each work keeps its own tree file in its save folder; a missing one is seeded from
		    // the application's template.
		    string fname = m_work.SavePath + "worktree.xml";
			// 判断文件是否存在，不存在则复制文件
			if (!System.IO.File.Exists(fname))
			{
				System.IO.File.Copy(Project.clsPub.Path + "System\\worktree.xml", fname, true);
			}

            // The tree is built from that file and its Cell container, not the tree control, is
            // docked into the upper left panel.
            m_tree = new PE.Component.clsTree(fname, true);
            m_tree.Work = m_work;
            m_tree.Left = 0;
            m_tree.Top = 0;
            m_tree.LabelEdit = true;
            m_tree.TabIndex = 0;
            m_tree.HideSelection = false;
            m_tree.Dock = DockStyle.Fill;
            this.sp1.Panel1.Controls.Add(m_tree.Cell);

            // The tree select handlers are attached after the tree is built and before
            // RefreshNode. DelTreeSelectEvent lets callers change the selection without triggering
            // saves or reloads.
            AddTreeSelectEvent();

            // 按键消息
            m_tree.Tree.KeyDown +=new KeyEventHandler(tree_KeyDown);

            // RefreshNode reads the selected node's Tag, so the tree must have a selected node
            // after construction.
            this.RefreshNode();
            Project.clsPub.ShowHelpView();
            // Places the help view 25 pixels in from the window's right edge at y 125.
            Project.clsPub.HelpView.Left = this.Width - Project.clsPub.HelpView.Width - 25;
            Project.clsPub.HelpView.Top = 125;
		}

        //为树添加选中事件
        public void AddTreeSelectEvent()
        {
            // Each call adds another subscription, so calling it twice without DelTreeSelectEvent
            // makes every selection save and refresh twice.
            m_tree.AfterSelect += new TreeViewEventHandler(OnTreeSelect);
            m_tree.BeforeSelect += new TreeViewCancelEventHandler(OnBeforeTreeSelect);
        }

        //清除树事件
        public void DelTreeSelectEvent()
        {
            // Removal works with fresh delegates because delegate equality compares target and
            // method.
            m_tree.AfterSelect -= new TreeViewEventHandler(OnTreeSelect);
            m_tree.BeforeSelect -= new TreeViewCancelEventHandler(OnBeforeTreeSelect);
        }

        private void OnTreeSelect(object sender, TreeViewEventArgs e)
        {
            // Any cell edit in progress is ended before the tables are reloaded for the new node.
            if (m_otherParaTable != null)
            {
                m_otherParaTable.EndEdit();
            }
            if (m_mainParaTable != null)
            {
                m_mainParaTable.EndEdit();
            }
            RefreshNode(e.Node);
        }

        //选中前保存
        private void OnBeforeTreeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // BeforeSelect fires while the old node is still SelectedNode, so the component being
            // left is the one saved.
            SaveActiveParts();
        }

        /// <summary>
        /// 保存原激活的构件
        /// </summary>
        public void SaveActiveParts()
        {
            // Only leaves with a tag are saved. "单筋输入" leaves are skipped because they have no
            // component cell; their data lives in the input table.
            if (this.m_tree != null && this.m_tree.SelectedNode != null
                && this.m_tree.SelectedNode.Tag != null
                && this.m_tree.GetNodeKind(this.m_tree.SelectedNode) == "Leaf")
            {
                if(this.m_tree.GetNodeTagString1(this.m_tree.SelectedNode) != "单筋输入")
                {
                    //必须，不然节点相应的材料库和过程变量无法保存到数据库
                    m_otherParaTable.SpanTable();//合并后的数据
                    // The component is always written to its default location; door and window
                    // tables and the isolated footing kinds are also written to an extra file.
                    m_partsCell.Parts.SaveCake();
                    //门窗表
                    if (m_partsCell.Parts.Name == "门窗表" ||
                        m_partsCell.Parts.Name == "门窗表(新)")
                    {
                        // For example, ID 12 gives MC_12.xml (door and window) or DJ_12.xml
                        // (footings), each stored in the database.
                        m_partsCell.Parts.SaveCake(this.m_work.SavePath + "MC_" + this.m_partsCell.Parts.ID.ToString() + ".xml");
                        this.m_work.SaveToDB("MC_" + this.m_partsCell.Parts.ID.ToString() + ".xml");
                    }
                    else if (m_partsCell.Parts.Name == "独立基础" ||
                             m_partsCell.Parts.Name == "独立基础2" ||
                             m_partsCell.Parts.Name == "独立基础(双层配筋)")
                    {
                        m_partsCell.Parts.SaveCake(this.m_work.SavePath + "DJ_" + this.m_partsCell.Parts.ID.ToString() + ".xml");
                        this.m_work.SaveToDB("DJ_" + this.m_partsCell.Parts.ID.ToString() + ".xml");
                    }
                    // The default component file <id>.xml is stored in the database for every
                    // non-input leaf.
                    m_work.SaveToDB(m_partsCell.Parts.ID.ToString() + ".xml");
                }
            }
        }

        /// <summary>
        /// 保存原激活的构件,区SpanTable
        /// </summary>
        public void SaveActiveParts_Area()
        {
            // Variant that merges only the other table's current row range and writes to a file
            // named by the negated ID, for example ID 12 gives -12.xml. Nothing is stored in the
            // database.
            if (this.m_tree != null && this.m_tree.SelectedNode != null
                && this.m_tree.SelectedNode.Tag != null
                && this.m_tree.GetNodeKind(this.m_tree.SelectedNode) == "Leaf")
            {
                if (this.m_tree.GetNodeTagString1(this.m_tree.SelectedNode) != "单筋输入")
                {
                    m_otherParaTable.SpanTable(m_otherParaTable.StartRow, m_otherParaTable.EndRow);//合并后的数据
                    int id = m_partsCell.Parts.ID * -1;
                    m_partsCell.Parts.SaveCake(this.m_work.SavePath + id.ToString() + ".xml");                  
                }
            }
        }

        //刷新选中节点
        public void RefreshNode()
        {
            // Refreshes whatever the tree currently has selected.
            RefreshNode(this.m_tree.SelectedNode);
        }

        public void RefreshNode(TreeNode p_node)
        {
            // Any node change invalidates every cached table and statistic. The next tab visit
            // then recomputes for the new selection.
            this.m_HaveLoadGJTable = 0;
            this.m_HaveLoadGJSumTable = 0;
            this.m_HaveLoadGJJoinTable = 0;
            this.m_HaveLoadWorkNumList = 0;
            this.m_HaveLoadWorkNumSum = 0;
            m_StatsGJ = null;
            m_StatsWorkNumList = null;
            string p_name;
            // A node with a null tag, or of any kind other than Leaf or Dir, only clears the
            // caches.
            if (p_node.Tag != null && this.m_tree.GetNodeKind(p_node) == "Leaf")
            {
                p_name = this.m_tree.GetNodeTagString1(p_node);
                // A leaf with an empty first tag string falls back to its visible text as the
                // component name.
                if (p_name == "")
                {
                    p_name = p_node.Text;
                }
                // 刷新构件
                RefreshParts(p_name);

                // The lock state follows the new leaf, so a locked component stays read-only after
                // reselection.
                LockOrUnLockNode(p_node);
                // The tab title alternates: 数据录入 for leaves, and 构件明细 set by RefreshParts() for
                // directories.
                this.page_Tag.Text = "数据录入";
                // If this changes the index, SelectedIndexChanged runs RefreshTalbe, which does
                // nothing for tab 0.
                this.Pagetab.SelectedIndex = 0;
            }
            else if (p_node.Tag != null && this.m_tree.GetNodeKind(p_node) == "Dir")
            {
                // A directory has no single component, so the main table is emptied and disabled
                // and the other table's panel is hidden.
                this.m_mainParaTable.Clear();
                this.m_mainParaTable.Table.Enabled = false;
                this.Pagetab.SelectedIndex = 0;
                this.sp2.Panel2Collapsed = true;
                RefreshParts();
            } 
        }


        //是否锁定构件
        public void LockOrUnLockNode(TreeNode p_node)
        {
            if (p_node.Tag != null && this.m_tree.GetNodeKind(p_node) == "Leaf")
            {
                // A third tag string of "1" locks both parameter tables. Any other value unlocks
                // them.
                if (m_tree.GetNodeTagString3(p_node) == "1")
                {
                    this.m_otherParaTable.Lock = true;
                    this.m_mainParaTable.Lock = true;
                }
                else
                {
                    this.m_otherParaTable.Lock = false;
                    this.m_mainParaTable.Lock = false;
                }
            }
        }

        public void RefreshParts()
        {
            // The previous leaf's cell is hidden before the tab content is swapped for the
            // picture.
            if(m_partsCell != null)
                m_partsCell.Visible = false;
			//图片
			this.page_Tag.Text = "构件明细";
			this.page_Tag.Controls.Clear();
 			m_pic.Dock = DockStyle.Fill;
			this.page_Tag.Controls.Add(m_pic);

 			// For example, a node titled 层1 shows as "[层1]".
 			m_lbl.Text = "[" + this.m_tree.SelectedNode.Text + "]";
		}

		//刷新构件，当树单击叶子节点
        public void RefreshParts(string p_name)
        {
            // The second tag string is the component ID; it names the input file for "单筋输入" leaves
            // and is converted with ToInt for other components.
            string partsID = this.m_tree.GetNodeTagString2();
            if (p_name == "单筋输入")
            {
                this.m_InputJTable.Table.Dock = DockStyle.Fill;
                // For example, ID "7" loads SavePath + "7.xml".
                string filePath = m_work.SavePath + partsID + ".xml";
                this.m_InputJTable.Work = m_work;
                m_InputJTable.LoadJByFile(filePath);
                m_mainParaTable.Clear();
                this.m_mainParaTable.Table.Enabled = false;
                this.page_Tag.Controls.Clear();
                this.page_Tag.Controls.Add(m_InputJTable.Table);
                this.sp2.Panel2Collapsed = true;
            }
            else
            {
                // A new cell is built on each selection from the component name, save folder and
                // numeric ID.
                m_partsCell = new PE.Component.clsPartsCell(p_name, m_work.SavePath, Project.clsPub.ToInt(partsID));
                m_partsCell.DefaultRate = this.m_work.GetWorkParaValue("DefaultRate");
                // Gives the component the tag of its enclosing floor, or "" when there is none.
                m_partsCell.Parts.ParentDirTag = GetParentDirTag(this.m_tree.SelectedNode);
                m_partsCell.Parts.Work = m_work;
                m_partsCell.Parts.LoadWorkNumModel();
                m_partsCell.Cell.Dock = DockStyle.Fill;
                // The work's active part is set to the new cell's Parts. SaveActiveParts later
                // saves m_partsCell.Parts.
                this.m_work.ActiveParts = m_partsCell.Parts;
                this.page_Tag.Controls.Clear();
                this.page_Tag.Controls.Add(m_partsCell.Cell);
                // Both parameter tables and the cell share one Parts object, so edits in any of
                // them reach the same component.
                m_mainParaTable.Parts = m_partsCell.Parts;
                this.m_mainParaTable.Table.Enabled = true;
                m_mainParaTable.Refresh();

                m_otherParaTable.Work = m_work;
                m_otherParaTable.Parts = m_partsCell.Parts;
                m_otherParaTable.Refresh();
                // Applies the current icon-cell visibility to the new cell.
                RefreshView();
                this.sp2.Panel2Collapsed = false;
            }
        }

		private void RefreshView()
		{
			// Before any leaf has been opened there is no cell, so the toggle has no effect.
			if(this.m_partsCell == null)return;
			if(this.m_ViewIcoCell == true)
			{
                this.sp2.Panel1Collapsed = false;
			}
			else
			{
                this.sp2.Panel1Collapsed = true;
			}
		}

		public void ViewIcoCell()
		{
			// Toggles the upper right panel. It has no effect until a component cell exists.
			this.m_ViewIcoCell = !this.m_ViewIcoCell;
			RefreshView();
		}
		//是否显示树
		public void ViewTree()
		{
			// Toggling collapses or restores the left half that holds the tree and main table.
			this.m_ViewTree = !this.m_ViewTree;
			if(this.m_ViewTree == true)
				this.sp.Panel1Collapsed = false;
			else
				this.sp.Panel1Collapsed = true;
		}

		
		private void pnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		

		// tree 键下
		private void tree_KeyDown(object sender, KeyEventArgs  e)
		{
			// Enter in the tree moves focus to the main parameter table.
			if (e.KeyCode == Keys.Return)
				m_mainParaTable.Focus();
		
		}



		/// <summary>
		/// Passes the edited work to subscribers each time this window gains activation.
		/// </summary>
		private void frmWorkEditor_Activated(object sender, System.EventArgs e)
		{
			// Subscribers receive the work each time the window is activated.
			if(this.m_FormActiveHandler != null)m_FormActiveHandler(m_work);
		}

		private void frmWorkEditor_Closed(object sender, System.EventArgs e)
        {
            // The autosave timer is unhooked first so a tick cannot save while the work is
            // closing.
            tim.Tick -= new EventHandler(tim_Tick);

            // A running worker thread of the rebar table is aborted before anything is saved.
            if (this.m_JTable.Thread != null && this.m_JTable.Thread.ThreadState == ThreadState.Running)
            {
                this.m_JTable.Thread.Abort();
            }

            PE.Sys.clsSystemSetup set = new PE.Sys.clsSystemSetup();
            // When AutoZipWork is 1, the component, the tree and the work are not saved or closed
            // here.
            if (set.AutoZipWork != 1)
            {
                SaveActiveParts();
                //保存树：包括节点名称，删除的节点
                m_work.SaveTree();
                //工程类中
                m_work.CloseWork();
            }
			// The unload event is raised in both cases, after any saving.
			if (m_FormUnloadHandler != null)m_FormUnloadHandler(m_work);

            try
            {
                // Any exception from closing the help view is ignored so closing continues.
                Project.clsPub.m_HelpView.Close();
            }
            catch
            {
            }
		}

		/// <summary>
		/// Leaving the main table's last column moves focus to the other parameter table.
		/// </summary>
		private void MainTableMoveEndCol(object sender, System.EventArgs e)
		{
			m_otherParaTable.Focus();
		}
		
		/// <summary>
		/// Batch fills entered in the main table are applied to the same column and row range of
		/// the other parameter table.
		/// </summary>
		private void MainTableBatchFill(string text, int col,int startRow, int endRow )
		{
			m_otherParaTable.BatchFill(text,col,startRow,endRow);
		}

		private void OtherTableMoveFirstCol(object sender, System.EventArgs e)
		{
			m_mainParaTable.Focus();
		}

        //打印预览
        public void Preview(string p_state)
        {
            // Users other than "NetLock" need a correct local lock; a result of 0 downgrades the
            // user to "TryOut" and cancels printing.
            if (!Project.clsPub.UserPower.Equals("NetLock"))
            {
                //加密锁验证
                PE.Lock.clsLocalLock local = new PE.Lock.clsLocalLock();
                if (local.BeRightFullLock() == 0)
                {
                    Project.clsPub.UserPower = "TryOut";
                    Project.clsPub.ShowWarning("安装的加密锁不正确,无法打印！");
                    return;
                }
            }
            // Each tab maps to a report kind name. Tab 6, and tab 0 with a leaf selected, print
            // nothing.
            clsPrintTable pt = new clsPrintTable(this.m_work);
            // The table printed depends on the selected tab. Tab 0 prints only when a directory is
            // selected, using the parts count table.
            if(this.Pagetab.SelectedIndex == 0  && this.m_tree.GetNodeKind() == "Dir" )
            {
                pt.Preview("Parts", m_tree.GetNodeFullName(), p_state, this.m_PartsTable.Table);
                return;
            }
            if (this.Pagetab.SelectedIndex == 1)
            {
                pt.Preview("MX", m_tree.GetNodeFullName(), p_state,this.m_JTable.Table);
                return;
            }
            if (this.Pagetab.SelectedIndex == 2)
            {
                pt.Preview("HZ", m_tree.GetNodeFullName(), p_state,this.m_JTable_Sum.Table);
            }
            if (this.Pagetab.SelectedIndex == 3)
            {
                pt.Preview("Join", m_tree.GetNodeFullName(), p_state,this.m_JTable_Join.Table);
                return;
            }
            if (this.Pagetab.SelectedIndex == 4)
            {
                pt.Preview("WorkNumList", m_tree.GetNodeFullName(), p_state, this.m_WorkNumListTable.Table);
                return;
            }
            if (this.Pagetab.SelectedIndex == 5)
            {
                pt.Preview("WorkNumSum", m_tree.GetNodeFullName(), p_state, this.m_WorkNumSumTable.Table);
                return;
            }
        }

		/// <summary>
		/// Autosave: the active component is saved, then the tree is written to a backup file and
		/// stored in the database. The working tree file is left untouched.
		/// </summary>
		private void tim_Tick(object sender, System.EventArgs e)
		{
            SaveActiveParts();
            int iTim = 0;
            while(iTim < 30){iTim++;}
            // The tree goes to WorkTree_Bak.xml rather than worktree.xml.
            this.m_tree.Save( m_work.SavePath + "WorkTree_Bak.xml");
            m_work.SaveToDB("WorkTree_Bak.xml");
        }

        //梁式楼梯、剪力墙 GJ数据表
        private void RefreshTalbe(string p_tableKind)
        {
            //在编辑模式下
            if (p_tableKind == "GJList" || p_tableKind == "GJSum" || p_tableKind == "GJJoin")
            {
                // Statistics are only built here if no caller supplied them. CaleGangJ fills
                // m_StatsGJ beforehand, so a loaded calculation or file is not replaced by a fresh
                // one.
                if (m_StatsGJ == null)
                {
                    // A directory node takes rebar from the whole work's parts collection. A leaf
                    // node reads only that part's SingleJ_<id>.xml. The small-icon setting differs
                    // between the two. Any other node kind leaves m_StatsGJ null.
                    if (m_tree != null && m_tree.SelectedNode.Tag != null && m_tree.GetNodeKind(m_tree.SelectedNode) == "Dir")
                    {
                        // The directory branch also reloads the parts count table from the same
                        // collection.
                        clsPartsCollection pc = m_work.GetPartsCollection();
                        this.m_PartsTable.LoadParts(pc,this.m_work);
                        PE.Stats.clsGJ gj = new PE.Stats.clsGJ(m_work);
                        gj.Load(pc);
                        m_StatsGJ = gj;
                        this.m_JTable.ObligedShowSmallIco = true;
                    }
                    else if (m_tree != null && m_tree.SelectedNode.Tag != null && m_tree.GetNodeKind(m_tree.SelectedNode) == "Leaf")
                    {
                        string partsID = m_tree.GetNodeTagString2();
                        PE.Stats.clsGJ gj = new PE.Stats.clsGJ(m_work);
                        // For example, ID "5" reads SavePath + "\SingleJ_5.xml".
                        gj.Load(m_work.SavePath + "\\SingleJ_" + partsID + ".xml");
                        m_StatsGJ = gj;
                        this.m_JTable.ObligedShowSmallIco = false;
                    }                    
                }
                if (p_tableKind == "GJList")
                {
                    if (m_HaveLoadGJTable == 0)
                    {
                        // The flag is set after loading so later visits to the tab reuse the
                        // loaded rows until a reset.
                        this.m_JTable.LoadJ(m_StatsGJ.JPackages);
                        m_HaveLoadGJTable = 1;
                    }
                }
                else if (p_tableKind == "GJSum")
                {
                    if (m_HaveLoadGJSumTable == 0)
                    {
                        // The waste name from the work's info is set on the summary collection
                        // before it is loaded.
                        PE.GJ.clsJCollection sumJCol = m_StatsGJ.GetSumJCollection();
                        sumJCol.WasteName = m_work.WorkInfo.Waste;
                        this.m_JTable_Sum.Load(sumJCol, false);
                        m_HaveLoadGJSumTable = 1;
                    }
                }
                else if (p_tableKind == "GJJoin")
                {
                    if (m_HaveLoadGJJoinTable == 0)
                    {
                        // Joints are counted from the same rebar packages as the detail table.
                        this.m_JTable_Join.SumJoin(m_StatsGJ.JPackages);
                        m_HaveLoadGJJoinTable = 1;
                    }
                }
            }
            //工程量模式下
            else if (p_tableKind == "WorkNumList" || p_tableKind == "WorkNumSum")
            {
                // Unlike the rebar statistics, quantity statistics always cover the whole work,
                // whatever node is selected.
                if (m_StatsWorkNumList == null)
                {
                    clsPartsCollection pc = m_work.GetPartsCollection();
                    m_StatsWorkNumList = new PE.Stats.clsWorkNumList();
                    m_StatsWorkNumList.Load(pc, m_work.SavePath);
                }

                if (p_tableKind == "WorkNumList")
                {
                    if (m_HaveLoadWorkNumList == 0)
                    {
                        m_WorkNumListTable.Load(m_StatsWorkNumList.WorkNumPackages);
                        m_HaveLoadWorkNumList = 1;
                    }
                }
                else if (p_tableKind == "WorkNumSum")
                {
                    if (m_HaveLoadWorkNumSum == 0)
                    {
                        // The quantity summary takes its records from
                        // m_JTable_Sum.GetWriteRecords, so the rebar summary must be built first.
                        if (m_HaveLoadGJSumTable == 0)
                        {
                            // This may also build m_StatsGJ, because the GJSum branch fills it
                            // when it is null.
                            RefreshTalbe("GJSum");
                        }
                        m_WorkNumSumTable.Load(m_StatsWorkNumList.GetMatePackages(),this.m_JTable_Sum.GetWriteRecords());
                        m_HaveLoadWorkNumSum = 1;
                    }
                }
            }
        }



		/// <summary>
		/// Maps each tab to its table builder: 1 rebar detail, 2 rebar summary, 3 joint count, 4
		/// quantity list, 5 quantity summary, 6 quantity parameters. Tab 0 has no builder here. Tab
		/// 6 reloads on every visit because it has no load flag.
		/// </summary>
		private void RefreshTalbe ()
		{
			if(this.Pagetab.SelectedIndex  == 1)
			{						
				RefreshTalbe("GJList");					
			}
            else if (this.Pagetab.SelectedIndex == 2)
            {
                RefreshTalbe("GJSum");
            }
            else if (this.Pagetab.SelectedIndex ==3)
            {
                RefreshTalbe("GJJoin");
            }
            else if (this.Pagetab.SelectedIndex == 4)
            {
                RefreshTalbe("WorkNumList");
            }
            else if (this.Pagetab.SelectedIndex == 5)
           {
               RefreshTalbe("WorkNumSum");
            }
            else if (this.Pagetab.SelectedIndex == 6)
            {
                //计算构件量
                clsPartsCollection pc =m_work.GetPartsCollection();
                // Recomputed from the whole work on every visit to tab 6.
                this.m_WorkNumParaTable.Load(pc, this.m_work);
            }
        }

        /*从根节点开始找父亲节点。若为层，返回层的Tag,若找不到返回本身
                  1 工程
                    2 层1
                      3 构件1
           */
        public string GetParentDirTag(TreeNode p_node)
        {
            // Walks up from the node: a directory whose first tag string is "floor" returns its
            // own Tag text. Otherwise the parent is tried, and the root's lack of a parent yields
            // "". For component 1 under floor 1 in the diagram, the result is floor 1's tag.
            string tag = "";
            if (this.m_tree.GetNodeKind(p_node) == "Dir" && this.m_tree.GetNodeTagString1(p_node) == "floor")
            {
                tag = p_node.Tag.ToString();
            }
            else
            {
                if (p_node.Parent != null)tag = GetParentDirTag(p_node.Parent);
                else tag = "";
            }
            return tag;
        }


        //工程量统计中的分组统计功能
        public void GroupWorkNumList()
        {
            // On tab 1 this groups the rebar detail. Otherwise the quantity list is regrouped and
            // the statistics rebuilt from the grouped packages. Only the summary flag is cleared,
            // so the summary is rebuilt from the new grouping.
            if (this.Pagetab.SelectedIndex == 1)
            {
                this.m_JTable.GroupJ();
            }
            else
            {
                // Regroups the list's current packages with GetWorkNumPackagesGroupByDE and shows
                // the grouped result.
                PE.WorkNum.clsWorkNumPackages pgs = this.m_WorkNumListTable.GetWorkNumPackagesGroupByDE();
                m_WorkNumListTable.Load(pgs);
                m_StatsWorkNumList = new PE.Stats.clsWorkNumList();
                // The statistics are replaced by ones built from the grouped packages, so the
                // summary reflects the grouping.
                m_StatsWorkNumList.Load(pgs);
                //重新加载汇总列表
                m_HaveLoadWorkNumSum = 0;
                RefreshTalbe("WorkNumSum");
            }
        }

        #region "管理事件激活次数"
        //激活窗体
        public event EventHandlerEditorFormActive OnFormActive
        {
            // Custom accessors keep the handlers in private fields so the form can invoke them;
            // several subscribers combine into one delegate.
            add
            {
                m_FormActiveHandler += value;
            }
            remove
            {
                m_FormActiveHandler -= value;
            }
        }

        //关闭窗体
        public event EventHandlerEditorFormUnload OnFormUnload
        {
            add
            {
                m_FormUnloadHandler += value;
            }
            remove
            {
                m_FormUnloadHandler -= value;
            }
        }
        #endregion

        private void page_Tag_Click(object sender, System.EventArgs e)
        {
        }

        private void Pagetab_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs on every tab change, including SelectedIndex changes made in code, so the lazy
            // flags stop repeated loads.
            RefreshTalbe();

        }

        private void frmWorkEditor_Enter(object sender, EventArgs e)
        {
        }


	}
}
