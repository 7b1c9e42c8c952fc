/*
 * Shows the stored calculation results for one component, identified by m_ID within m_work, as
 * five tables on tabs: rebar detail, rebar summary, joint count, work-quantity detail and
 * work-quantity summary. The constructor only stores the ID and work; the Load handler docks each
 * table's control into its tab page, puts the tab control into the panel and fills the table on
 * the selected tab. Each tab switch calls RefreshTalbe, which maps the selected tab to a kind
 * string and fills only that table from the saved XML files. Preview and print first pass a lock
 * check for NetLock users, then send the selected tab's table control to clsPrintTable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PE.FormDir;
using PE.Stats;
using PE.Work;
using PE.Tables;
namespace PE.Work
{
	/// <summary>
	/// 显示计算结果表现
	/// </summary>
	public class frmResultView : PE.FormDir.ImeForm
	{
		/// <summary>
		/// 当前构件的钢筋明细表
		/// </summary>
		private clsSingleJTable m_JTable = new clsSingleJTable(Project.enumSingleJTableKind.编辑单筋模式);
		/// <summary>
		/// 当前构件的钢筋汇总表
		/// </summary>
		private clsSumJTable m_JTable_Sum=new clsSumJTable();
		/// <summary>
		/// 当前构件的接头统计表
		/// </summary>
		private clsSumJoinTable m_JTable_Join=new clsSumJoinTable();
		/// <summary>
		/// 工程量明细表
		/// </summary>
		private PE.Tables.clsWorkNumList m_WorkNumListTable=new PE.Tables.clsWorkNumList();
		/// <summary>
		/// 工程量汇总表
		/// </summary>
		private clsWorkNumSum m_WorkNumSumTable=new clsWorkNumSum();
		/// <summary>
		/// 构件ID
		/// </summary>
		private int m_ID=0;
		/// <summary>
		/// 当前工作
		/// </summary>
		private clsWork m_work;

		private Crownwood.Magic.Controls.TabControl tabKind;
		private Crownwood.Magic.Controls.TabPage tabKind_GangJ;
		private Crownwood.Magic.Controls.TabPage tabKind_GangJSum;
		private Crownwood.Magic.Controls.TabPage tabKind_Join;
		private Crownwood.Magic.Controls.TabPage tabKind_WorkNumList;
		private Crownwood.Magic.Controls.TabPage tabKind_WorkNumSum;


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Panel pel;
		private System.Windows.Forms.ToolStrip tlb;
		private System.Windows.Forms.ToolStripButton btnPreview;
		private System.Windows.Forms.ToolStripButton btnPrint;
		private System.Windows.Forms.ToolStripSeparator btnLie;
		private System.Windows.Forms.ToolStripButton btnClose;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="p_partsID">构建ID</param>
		/// <param name="p_work">工作</param>
		public frmResultView(int p_partsID,clsWork p_work)
		{
			// The fields are set before InitializeComponent; the Load handler it wires reads them
			// later.
			m_ID=p_partsID;
			m_work=p_work;
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is created in InitializeComponent and owns the image list, so it is
				// disposed with the form.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResultView));
            this.tabKind = new Crownwood.Magic.Controls.TabControl();
            this.tabKind_GangJ = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_GangJSum = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_Join = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_WorkNumList = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_WorkNumSum = new Crownwood.Magic.Controls.TabPage();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pel = new System.Windows.Forms.Panel();
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnLie = new System.Windows.Forms.ToolStripSeparator();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tabKind.SuspendLayout();
            this.tlb.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabKind
            // 
            this.tabKind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabKind.IDEPixelArea = true;
            this.tabKind.Location = new System.Drawing.Point(0, 0);
            this.tabKind.Name = "tabKind";
            this.tabKind.PositionTop = true;
            this.tabKind.SelectedIndex = 0;
            this.tabKind.SelectedTab = this.tabKind_GangJ;
            this.tabKind.ShowArrows = true;
            this.tabKind.ShowClose = true;
            this.tabKind.Size = new System.Drawing.Size(200, 100);
            this.tabKind.TabIndex = 0;
            this.tabKind.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabKind_GangJ,
            this.tabKind_GangJSum,
            this.tabKind_Join,
            this.tabKind_WorkNumList,
            this.tabKind_WorkNumSum});
            this.tabKind.SelectionChanged += new System.EventHandler(this.tabKind_Change);
            // 
            // tabKind_GangJ
            // 
            this.tabKind_GangJ.Location = new System.Drawing.Point(0, 25);
            this.tabKind_GangJ.Name = "tabKind_GangJ";
            this.tabKind_GangJ.Size = new System.Drawing.Size(200, 75);
            this.tabKind_GangJ.TabIndex = 1;
            this.tabKind_GangJ.Title = "钢筋明细";
            // 
            // tabKind_GangJSum
            // 
            this.tabKind_GangJSum.Location = new System.Drawing.Point(0, 25);
            this.tabKind_GangJSum.Name = "tabKind_GangJSum";
            this.tabKind_GangJSum.Selected = false;
            this.tabKind_GangJSum.Size = new System.Drawing.Size(200, 75);
            this.tabKind_GangJSum.TabIndex = 2;
            this.tabKind_GangJSum.Title = "钢筋汇总";
            // 
            // tabKind_Join
            // 
            this.tabKind_Join.Location = new System.Drawing.Point(0, 25);
            this.tabKind_Join.Name = "tabKind_Join";
            this.tabKind_Join.Selected = false;
            this.tabKind_Join.Size = new System.Drawing.Size(200, 75);
            this.tabKind_Join.TabIndex = 3;
            this.tabKind_Join.Title = "接头统计";
            // 
            // tabKind_WorkNumList
            // 
            this.tabKind_WorkNumList.Location = new System.Drawing.Point(0, 25);
            this.tabKind_WorkNumList.Name = "tabKind_WorkNumList";
            this.tabKind_WorkNumList.Selected = false;
            this.tabKind_WorkNumList.Size = new System.Drawing.Size(200, 75);
            this.tabKind_WorkNumList.TabIndex = 4;
            this.tabKind_WorkNumList.Title = "工程量明细";
            // 
            // tabKind_WorkNumSum
            // 
            this.tabKind_WorkNumSum.Location = new System.Drawing.Point(0, 25);
            this.tabKind_WorkNumSum.Name = "tabKind_WorkNumSum";
            this.tabKind_WorkNumSum.Selected = false;
            this.tabKind_WorkNumSum.Size = new System.Drawing.Size(200, 75);
            this.tabKind_WorkNumSum.TabIndex = 5;
            this.tabKind_WorkNumSum.Title = "工程量汇总";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            // 
            // pel
            // 
            this.pel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pel.Location = new System.Drawing.Point(0, 33);
            this.pel.Name = "pel";
            this.pel.Size = new System.Drawing.Size(584, 207);
            this.pel.TabIndex = 1;
            this.pel.Paint += new System.Windows.Forms.PaintEventHandler(this.pel_Paint);
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPreview,
            this.btnPrint,
            this.btnLie,
            this.btnClose});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(584, 25);
            this.tlb.TabIndex = 2;
            this.tlb.Text = "toolStrip1";
            // 
            // btnPreview
            // 
            this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(51, 22);
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(51, 22);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnLie
            // 
            this.btnLie.Name = "btnLie";
            this.btnLie.Size = new System.Drawing.Size(6, 25);
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(51, 22);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmResultView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(584, 240);
            this.Controls.Add(this.tlb);
            this.Controls.Add(this.pel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmResultView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "即时计算";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmResultView_Load);
            this.tabKind.ResumeLayout(false);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#region 方法

		/// <summary>
		/// 计算结果浏览窗口Load事件
		/// </summary>
		private void frmResultView_Load(object sender, System.EventArgs e)
		{
			// Only the detail table gets the work and an immediate Refresh here; the other four
			// tables stay empty until RefreshTalbe fills the selected one.
			this.m_JTable.Work=this.m_work;
			m_JTable.Table.Dock=DockStyle.Fill;
			this.m_JTable.Refresh();
			this.m_JTable_Sum.Table.Dock=DockStyle.Fill;
			this.m_JTable_Join.Table.Dock=DockStyle.Fill;
			this.m_WorkNumListTable.Table.Dock=DockStyle.Fill;
			this.m_WorkNumSumTable.Table.Dock=DockStyle.Fill;

			this.tabKind_GangJ.Controls.Add(m_JTable.Table);
			this.tabKind_GangJSum.Controls.Add(m_JTable_Sum.Table);
			this.tabKind_Join.Controls.Add(m_JTable_Join.Table);
			this.tabKind_WorkNumList.Controls.Add(m_WorkNumListTable.Table);
			this.tabKind_WorkNumSum.Controls.Add(m_WorkNumSumTable.Table);

			// The tab control goes into the anchored panel, which starts at y=33 below the
			// 25-pixel toolbar, so it resizes with the form without covering the toolbar.
			this.pel.Controls.Add(this.tabKind);

			// At start the designer selects tabKind_GangJ, so this first fill loads the rebar
			// detail table.
			this.RefreshTalbe();
		}

		/// <summary>
		/// 当选择表格发生变化时
		/// </summary>
		private void tabKind_Change(object sender, System.EventArgs e)
		{
			// Fires on each tab switch, so a table is filled only when its tab is shown.
			this.RefreshTalbe();
		}

		/// <summary>
		/// 刷新计算明细表
		/// </summary>
		private void RefreshTalbe(string p_tableKind)
		{
			// Each call reloads the saved files, so switching tabs always shows the latest
			// calculation for component m_ID.
			if (p_tableKind=="GJList"||p_tableKind=="GJSum"||p_tableKind=="GJJoin")
			{
				clsGJ m_GJ=new clsGJ(this.m_work);
				// The path puts "\\" between SavePath and the file name, while the work-quantity
				// file below does not, so SavePath is expected to take both forms as they stand.
				m_GJ.Load(m_work.SavePath+"\\SingleJ_"+this.m_ID.ToString()+".xml");
				// One saved rebar file feeds three tables; only the one matching the kind is
				// refilled, and the others keep their last contents.
				if (p_tableKind=="GJList")
				{
					this.m_JTable.LoadJ(m_GJ.JPackages);
				}
				else if (p_tableKind=="GJSum")
				{
					PE.GJ.clsJCollection m_Sum=m_GJ.GetSumJCollection();
					// The waste name from the work info is set on the collection before it is
					// loaded into the summary table.
					m_Sum.WasteName=m_work.WorkInfo.Waste;
					this.m_JTable_Sum.Load(m_Sum,false);
				}
				else if (p_tableKind=="GJJoin")
				{
					this.m_JTable_Join.SumJoin(m_GJ.JPackages);
				}
			}
			else if (p_tableKind=="WorkNumList"||p_tableKind=="WorkNumSum")
			{
				PE.Stats.clsWorkNumList m_numTab=new PE.Stats.clsWorkNumList();
				m_numTab.Load(m_work.SavePath+"WorkNumList_"+this.m_ID.ToString()+".xml");
				if (p_tableKind=="WorkNumList")
				{
					this.m_WorkNumListTable.Load(m_numTab.WorkNumPackages);
				}
				else if (p_tableKind=="WorkNumSum")
				{
					//汇总表中要用到钢筋的总重、直径和等级
					this.RefreshTalbe("GJSum");
					// GetWriteRecords reads m_JTable_Sum, so this depends on the recursive call
					// above refilling it. Opening this tab therefore also reloads the rebar file
					// and overwrites the rebar summary table.
					this.m_WorkNumSumTable.Load(m_numTab.GetMatePackages(),this.m_JTable_Sum.GetWriteRecords());
				}
			}
		}
		
		/// <summary>
		/// 刷新计算明细表
		/// </summary>
		private void RefreshTalbe()
		{
			// For example, selecting tabKind_Join gives "GJJoin", which loads SingleJ_<ID>.xml and
			// runs SumJoin. A selection that matches no tab loads nothing.
			if (tabKind.SelectedTab==tabKind_GangJ)
			{
				this.RefreshTalbe("GJList");
			}
			else if (tabKind.SelectedTab==tabKind_GangJSum)
			{
				this.RefreshTalbe("GJSum");
			}
			else if (tabKind.SelectedTab==tabKind_Join)
			{
				this.RefreshTalbe("GJJoin");
			}
			else if (tabKind.SelectedTab==tabKind_WorkNumList)
			{
				this.RefreshTalbe("WorkNumList");
			}
			else if (tabKind.SelectedTab==tabKind_WorkNumSum)
			{
				this.RefreshTalbe("WorkNumSum");
			}
		}

		/// <summary>
		/// 预览或打印
		/// </summary>
		public void Preview(string p_state)
		{
            // Only NetLock users are checked. A network lock is tried first and a local lock next;
            // if both fail, the user drops to TryOut and no output is made.
            bool sflag;
            PE.Lock.clsLock_SS m_SS;
            PE.Lock.clsLocalLock m_Local;
            if (Project.clsPub.UserPower == "NetLock")
            {
                sflag = false;
                m_SS = new PE.Lock.clsLock_SS();
                if (m_SS.OpenLock() == true)
                {
                    if (m_SS.IsRight() == true)
                        sflag = true;
                }
                if (sflag == false)     //检查本地加密锁
                {
                    m_Local = new PE.Lock.clsLocalLock();
                    // Any nonzero result from the local lock check counts as a valid lock.
                    if (m_Local.BeRightFullLock() != 0)
                    {
                        sflag = true;
                    }
                }
                if (sflag == false)
                {
                    // UserPower stops being "NetLock" here, so later calls to Preview skip the
                    // lock block entirely.
                    Project.clsPub.UserPower = "TryOut";
                    Project.clsPub.ShowWarning("安装的加密锁不正确,无法打印！");
                    return;
                }
            }

			// The report kind passed here must stay paired with the table on the same tab.
			clsPrintTable p_table;
			// A new print helper is built for the current work on each call.
			p_table=new clsPrintTable(this.m_work);
			//钢筋
			if (tabKind.SelectedTab==tabKind_GangJ)
			{
				// The first argument names the report layout, and the tab's own table control
				// supplies the rows.
				p_table.Preview("MX","",p_state,this.m_JTable.Table);
			}
			else if (tabKind.SelectedTab==tabKind_GangJSum)
			{
				p_table.Preview("HZ","",p_state,this.m_JTable_Sum.Table);
			}
			else if (tabKind.SelectedTab==tabKind_Join)
			{
				p_table.Preview("Join","",p_state,this.m_JTable_Join.Table);
			}
			else if (tabKind.SelectedTab==tabKind_WorkNumList)//工程量表
			{
				p_table.Preview("WorkNumList","",p_state,this.m_WorkNumListTable.Table);
			}
			else if (tabKind.SelectedTab==tabKind_WorkNumSum)//台班表
			{
				p_table.Preview("WorkNumSum","",p_state,this.m_WorkNumSumTable.Table);
			}
		}

		#endregion

        #region 事件

        private void pel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        /// <summary>
        /// Preview and Print share one path and differ only in the state string passed on.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.Preview("Preview");
        }
        /// <summary>
        /// Same path as preview, but with the "Printer" state.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.Preview("Printer");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form disposes it, which runs Dispose and frees the components container.
            this.Close();
        }
        #endregion
    }
}
