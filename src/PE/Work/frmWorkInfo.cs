/*
 * A tool window that shows a work's base values in a grid built by clsInfoTable and passes each
 * toolbar button to that table's row operation. The constructor places the grid below the toolbar,
 * and RefreshInfo reloads it from the work's BaseValueCollection. Print copies every non-blank
 * grid row and the work's header details into a print-preview object, closes the window and opens
 * the preview.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using PE.Tables;

namespace PE.Work
{
	public class frmWorkInfo : PE.FormDir.ImeForm
	{
		private PE.Tables.clsInfoTable m_table = null;



		#region 构造和析构
		private clsWork m_work=null;
		public frmWorkInfo(clsWork p_work)
		{
			m_work = p_work;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// InitializeComponent must run first, because the sizing below reads the Width and
			// Height that the designer code sets through ClientSize.
			m_table = new PE.Tables.clsInfoTable(m_work);
			this.Controls.Add(m_table.Table);
			m_table.Table.Left=0;
			// Top 28 puts the grid under the 25-pixel toolbar, and the anchor keeps the grid
			// resizing with the window.
			m_table.Table.Top = 28;
			m_table.Table.Width = this.Width - 8;
			m_table.Table.Height=this.Height-52;
			m_table.Table.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;


		}
		public void RefreshInfo()
		{
			m_table.LoadInfo(m_work.BaseValueCollection);
		}



		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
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
		private System.Windows.Forms.ImageList img;
		private System.Windows.Forms.ToolStrip tlb;
		private System.Windows.Forms.ToolStripButton btnAddChildRow;
		private System.Windows.Forms.ToolStripButton btnAddRow;
		private System.Windows.Forms.ToolStripButton btnDel;
		private System.Windows.Forms.ToolStripSeparator btnLie1;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnPast;
		private System.Windows.Forms.ToolStripSeparator btnLie2;
		private System.Windows.Forms.ToolStripButton btnMoveup;
		private System.Windows.Forms.ToolStripButton btnMoveDown;
		private System.Windows.Forms.ToolStripSeparator btnLie3;
		private System.Windows.Forms.ToolStripButton btnCallText;
		private System.Windows.Forms.ToolStripButton btnPrint;
		private System.ComponentModel.IContainer components;

		#endregion

		#region 界面设计
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkInfo));
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnAddChildRow = new System.Windows.Forms.ToolStripButton();
            this.btnAddRow = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnLie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPast = new System.Windows.Forms.ToolStripButton();
            this.btnLie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMoveup = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.btnLie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCallText = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.tlb.SuspendLayout();
            this.SuspendLayout();
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "");
            this.img.Images.SetKeyName(1, "");
            this.img.Images.SetKeyName(2, "");
            this.img.Images.SetKeyName(3, "");
            this.img.Images.SetKeyName(4, "");
            this.img.Images.SetKeyName(5, "");
            this.img.Images.SetKeyName(6, "");
            this.img.Images.SetKeyName(7, "");
            this.img.Images.SetKeyName(8, "");
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddChildRow,
            this.btnAddRow,
            this.btnDel,
            this.btnLie1,
            this.btnCopy,
            this.btnPast,
            this.btnLie2,
            this.btnMoveup,
            this.btnMoveDown,
            this.btnLie3,
            this.btnCallText,
            this.btnPrint});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(360, 25);
            this.tlb.TabIndex = 0;
            this.tlb.Text = "toolStrip1";
            // 
            // btnAddChildRow
            // 
            this.btnAddChildRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddChildRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildRow.Image")));
            this.btnAddChildRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddChildRow.Name = "btnAddChildRow";
            this.btnAddChildRow.Size = new System.Drawing.Size(23, 22);
            this.btnAddChildRow.Text = "添加子项";
            this.btnAddChildRow.Click += new System.EventHandler(this.btnAddChildRow_Click);
            // 
            // btnAddRow
            // 
            this.btnAddRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddRow.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRow.Image")));
            this.btnAddRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(23, 22);
            this.btnAddRow.Text = "插行";
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // btnDel
            // 
            this.btnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(23, 22);
            this.btnDel.Text = "删行";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnLie1
            // 
            this.btnLie1.Name = "btnLie1";
            this.btnLie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Text = "复制";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPast
            // 
            this.btnPast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPast.Image = ((System.Drawing.Image)(resources.GetObject("btnPast.Image")));
            this.btnPast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPast.Name = "btnPast";
            this.btnPast.Size = new System.Drawing.Size(23, 22);
            this.btnPast.Text = "粘贴";
            this.btnPast.Click += new System.EventHandler(this.btnPast_Click);
            // 
            // btnLie2
            // 
            this.btnLie2.Name = "btnLie2";
            this.btnLie2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMoveup
            // 
            this.btnMoveup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveup.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveup.Image")));
            this.btnMoveup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveup.Name = "btnMoveup";
            this.btnMoveup.Size = new System.Drawing.Size(23, 22);
            this.btnMoveup.Text = "上移";
            this.btnMoveup.Click += new System.EventHandler(this.btnMoveup_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 22);
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnLie3
            // 
            this.btnLie3.Name = "btnLie3";
            this.btnLie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCallText
            // 
            this.btnCallText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCallText.Image = ((System.Drawing.Image)(resources.GetObject("btnCallText.Image")));
            this.btnCallText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallText.Name = "btnCallText";
            this.btnCallText.Size = new System.Drawing.Size(23, 22);
            this.btnCallText.Text = "调用";
            this.btnCallText.Click += new System.EventHandler(this.btnCallText_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 22);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // frmWorkInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(360, 456);
            this.Controls.Add(this.tlb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmWorkInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工程基数";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmWorkInfo_Load);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region 事件处理
		private void frmWorkInfo_Load(object sender, System.EventArgs e)
		{

		}
		//打印信息
		private void Print()
		{
			
			//信息打印
			Pre.clsPre_MainClass pre=new Pre.clsPre_MainClass();
			pre.GetAppName="LBGJ";
			pre.GetSystemPath=Project.clsPub.Path + @"System\PrintSetup\";
			pre.GetPart="";		//篇名
			pre.GetTablesKey="WorkNumPara";

			short i;
			int sort=0;

			C1.Win.C1FlexGrid.C1FlexGrid fg=(C1.Win.C1FlexGrid.C1FlexGrid)m_table.Table;

			// The first pass only counts printable rows. A row whose columns 1 and 2 are both
			// empty is skipped, and row 0 is never read.
			for(i=1;i<fg.Rows.Count;i++)
			{
				if((Project.clsPub.GetStringByObject(fg[i,1])=="") && (Project.clsPub.GetStringByObject(fg[i,2])==""))
				{
					continue;
				}
				sort++;
			}

			// With no printable rows, a warning is shown and no preview opens.
			if(sort==0)
			{
				Project.clsPub.ShowWarning("没有打印记录");
				return;
			}
			pre.GetPrintRecordCount=(short)(sort);	//总行数
			short j,row=0;
			string str;
			// The second pass uses the same blank-row test, so preview rows run from 1 to sort
			// without gaps, and columns 1 to 3 of each row are copied. For example, if only grid
			// rows 1 and 3 are non-blank, they become preview rows 1 and 2.
			for(j=1;j<fg.Rows.Count;j++)
			{
				if((Project.clsPub.GetStringByObject(fg[j,1])=="") && (Project.clsPub.GetStringByObject(fg[j,2])==""))
				{
					continue;
				}
				row++;
				for(short j1=1;j1<4;j1++)
				{
					str=Project.clsPub.GetStringByObject(fg[j,j1]);
					// The setter takes its arguments by ref, which is why row, j1 and str are
					// locals.
					pre.set_GetPrintRecordText(ref row,ref j1,ref str);
				}
			}
			// Without a work, the header fields are left unset.
			if (m_work != null)
			{

				pre.GetWorkCode = m_work.Code;
				pre.GetWorkName = m_work.WorkInfo.WorkName;
				pre.GetEditDate = m_work.WorkInfo.EditDate;
				pre.GetEditMan = m_work.WorkInfo.EditMan;
				pre.GetCheckMan = m_work.WorkInfo.CheckMan;
				pre.GetWorkArea = m_work.WorkInfo.Area;

			}
			
			// This TopMost window is closed before the preview opens.
			this.Close();
			pre.LoadPreview();
		}
		#endregion

		private void btnAddChildRow_Click(object sender, System.EventArgs e)
		{
			m_table.AddChildRow();
		}

		private void btnAddRow_Click(object sender, System.EventArgs e)
		{
			m_table.AddRow();
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			m_table.DelRow();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			m_table.CopyRow();
		}

		private void btnPast_Click(object sender, System.EventArgs e)
		{
			m_table.PastRow();
		}

		private void btnMoveup_Click(object sender, System.EventArgs e)
		{
			m_table.MoveUp();
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			m_table.MoveDown();
		}

		private void btnCallText_Click(object sender, System.EventArgs e)
		{
			m_work.FillTextToEditor(m_table.GetSelectedText());	//将内容输出到编辑器中
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print();
		}
	}
}
