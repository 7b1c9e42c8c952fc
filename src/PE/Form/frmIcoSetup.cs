/*
 * Edits a tree of directories and leaf items, with a property grid and an editing panel for the
 * selected leaf. Picking a node whose Tag is "Leaf" builds a new clsIcoCell in the right panel and
 * fills the grid with its name, formula and feature tag. Picking a parameter inside that cell
 * switches the grid to that parameter's properties. m_f.Tag records the grid's mode ("Ico", "Para"
 * or empty), and AfterEdit uses it to decide where edited values are written back. Toolbar buttons
 * change the tree, the parameters and the images, and save the tree and the current cell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using C1.Win.C1FlexGrid;
using Project;
using PE.FormDir;

namespace PE.Form
{
/// <summary>
/// Form hosting the tree, the property grid and the current leaf's editing cell.
/// </summary>
public class frmIcoSetup :PE.FormDir.ImeForm
{
		/// <summary>
		/// Holds the cell for the most recently selected leaf; it is null until a leaf is first
		/// selected, so the toolbar handlers test it before use.
		/// </summary>
		PE.Component.clsIcoCell m_icoCell;
		/// <summary>
		/// Created in Form1_Load; every handler other than the constructor assumes it already
		/// exists.
		/// </summary>
		PE.Component.clsTree m_tree;
		private System.Windows.Forms.ImageList img;
		private System.Windows.Forms.ToolStrip tlb;
		private System.Windows.Forms.ToolStripButton btnAddDir;
		private System.Windows.Forms.ToolStripButton btnAddLeaf;
		private System.Windows.Forms.ToolStripButton btnAddChildDir;
		private System.Windows.Forms.ToolStripSeparator btnLie1;
		private System.Windows.Forms.ToolStripButton btnDelNode;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.ToolStripSeparator btnLie2;
		private System.Windows.Forms.ToolStripButton btnAddPara;
		private System.Windows.Forms.ToolStripButton btnDelPara;
		private System.Windows.Forms.ToolStripSeparator btnLie3;
		private System.Windows.Forms.ToolStripButton btnCallPic;
		private System.Windows.Forms.ToolStripButton btnCallPic_Small;
		private System.Windows.Forms.ToolStripButton btnDelPic_Small;
		private System.Windows.Forms.SplitContainer sp;
		private System.Windows.Forms.StatusStrip state;
		private System.Windows.Forms.ToolStripStatusLabel lbl1;
		private System.Windows.Forms.SplitContainer sp1;
		/// <summary>
		/// Property grid: column 1 holds captions, column 2 holds editable values, and row 0 is the
		/// header row.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmIcoSetup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIcoSetup));
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnAddDir = new System.Windows.Forms.ToolStripButton();
            this.btnAddChildDir = new System.Windows.Forms.ToolStripButton();
            this.btnAddLeaf = new System.Windows.Forms.ToolStripButton();
            this.btnLie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelNode = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnLie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddPara = new System.Windows.Forms.ToolStripButton();
            this.btnDelPara = new System.Windows.Forms.ToolStripButton();
            this.btnLie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCallPic = new System.Windows.Forms.ToolStripButton();
            this.btnCallPic_Small = new System.Windows.Forms.ToolStripButton();
            this.btnDelPic_Small = new System.Windows.Forms.ToolStripButton();
            this.sp = new System.Windows.Forms.SplitContainer();
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.state = new System.Windows.Forms.StatusStrip();
            this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlb.SuspendLayout();
            this.sp.Panel1.SuspendLayout();
            this.sp.SuspendLayout();
            this.sp1.Panel2.SuspendLayout();
            this.sp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.state.SuspendLayout();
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
            this.img.Images.SetKeyName(9, "");
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDir,
            this.btnAddChildDir,
            this.btnAddLeaf,
            this.btnLie1,
            this.btnDelNode,
            this.btnSave,
            this.btnLie2,
            this.btnAddPara,
            this.btnDelPara,
            this.btnLie3,
            this.btnCallPic,
            this.btnCallPic_Small,
            this.btnDelPic_Small});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(822, 25);
            this.tlb.TabIndex = 13;
            this.tlb.Text = "toolStrip1";
            // 
            // btnAddDir
            // 
            this.btnAddDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDir.Image")));
            this.btnAddDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDir.Name = "btnAddDir";
            this.btnAddDir.Size = new System.Drawing.Size(59, 22);
            this.btnAddDir.Text = "+目录";
            this.btnAddDir.Click += new System.EventHandler(this.btnAddDir_Click);
            // 
            // btnAddChildDir
            // 
            this.btnAddChildDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildDir.Image")));
            this.btnAddChildDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddChildDir.Name = "btnAddChildDir";
            this.btnAddChildDir.Size = new System.Drawing.Size(71, 22);
            this.btnAddChildDir.Text = "+子目录";
            this.btnAddChildDir.Click += new System.EventHandler(this.btnAddChildDir_Click);
            // 
            // btnAddLeaf
            // 
            this.btnAddLeaf.Image = ((System.Drawing.Image)(resources.GetObject("btnAddLeaf.Image")));
            this.btnAddLeaf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddLeaf.Name = "btnAddLeaf";
            this.btnAddLeaf.Size = new System.Drawing.Size(75, 22);
            this.btnAddLeaf.Text = "添加构件";
            this.btnAddLeaf.Click += new System.EventHandler(this.btnAddLeaf_Click);
            // 
            // btnLie1
            // 
            this.btnLie1.Name = "btnLie1";
            this.btnLie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDelNode
            // 
            this.btnDelNode.Image = ((System.Drawing.Image)(resources.GetObject("btnDelNode.Image")));
            this.btnDelNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelNode.Name = "btnDelNode";
            this.btnDelNode.Size = new System.Drawing.Size(51, 22);
            this.btnDelNode.Text = "删除";
            this.btnDelNode.Click += new System.EventHandler(this.btnDelNode_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(51, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLie2
            // 
            this.btnLie2.Name = "btnLie2";
            this.btnLie2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddPara
            // 
            this.btnAddPara.Image = ((System.Drawing.Image)(resources.GetObject("btnAddPara.Image")));
            this.btnAddPara.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddPara.Name = "btnAddPara";
            this.btnAddPara.Size = new System.Drawing.Size(75, 22);
            this.btnAddPara.Text = "添加参数";
            this.btnAddPara.Click += new System.EventHandler(this.btnAddPara_Click);
            // 
            // btnDelPara
            // 
            this.btnDelPara.Image = ((System.Drawing.Image)(resources.GetObject("btnDelPara.Image")));
            this.btnDelPara.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelPara.Name = "btnDelPara";
            this.btnDelPara.Size = new System.Drawing.Size(75, 22);
            this.btnDelPara.Text = "删除参数";
            this.btnDelPara.Click += new System.EventHandler(this.btnDelPara_Click);
            // 
            // btnLie3
            // 
            this.btnLie3.Name = "btnLie3";
            this.btnLie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCallPic
            // 
            this.btnCallPic.Image = ((System.Drawing.Image)(resources.GetObject("btnCallPic.Image")));
            this.btnCallPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallPic.Name = "btnCallPic";
            this.btnCallPic.Size = new System.Drawing.Size(51, 22);
            this.btnCallPic.Text = "底图";
            this.btnCallPic.Click += new System.EventHandler(this.btnCallPic_Click);
            // 
            // btnCallPic_Small
            // 
            this.btnCallPic_Small.Image = ((System.Drawing.Image)(resources.GetObject("btnCallPic_Small.Image")));
            this.btnCallPic_Small.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallPic_Small.Name = "btnCallPic_Small";
            this.btnCallPic_Small.Size = new System.Drawing.Size(51, 22);
            this.btnCallPic_Small.Text = "视图";
            this.btnCallPic_Small.Click += new System.EventHandler(this.btnCallPic_Small_Click);
            // 
            // btnDelPic_Small
            // 
            this.btnDelPic_Small.Image = ((System.Drawing.Image)(resources.GetObject("btnDelPic_Small.Image")));
            this.btnDelPic_Small.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelPic_Small.Name = "btnDelPic_Small";
            this.btnDelPic_Small.Size = new System.Drawing.Size(75, 22);
            this.btnDelPic_Small.Text = "清空视图";
            this.btnDelPic_Small.Click += new System.EventHandler(this.btnDelPic_Small_Click);
            // 
            // sp
            // 
            this.sp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp.Location = new System.Drawing.Point(0, 25);
            this.sp.Name = "sp";
            // 
            // sp.Panel1
            // 
            this.sp.Panel1.Controls.Add(this.sp1);
            this.sp.Size = new System.Drawing.Size(822, 411);
            this.sp.SplitterDistance = 211;
            this.sp.TabIndex = 14;
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            this.sp1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sp1.Panel2
            // 
            this.sp1.Panel2.Controls.Add(this.m_f);
            this.sp1.Size = new System.Drawing.Size(211, 411);
            this.sp1.SplitterDistance = 203;
            this.sp1.TabIndex = 0;
            // 
            // m_f
            // 
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.m_f.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(0, 0);
            this.m_f.Name = "m_f";
            this.m_f.Rows.DefaultSize = 18;
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f.Size = new System.Drawing.Size(211, 204);
            this.m_f.TabIndex = 13;
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.Click += new System.EventHandler(this.m_f_Click);
            // 
            // state
            // 
            this.state.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl1});
            this.state.Location = new System.Drawing.Point(0, 414);
            this.state.Name = "state";
            this.state.Size = new System.Drawing.Size(822, 22);
            this.state.TabIndex = 15;
            this.state.Text = "statusStrip1";
            // 
            // lbl1
            // 
            this.lbl1.Image = ((System.Drawing.Image)(resources.GetObject("lbl1.Image")));
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(47, 17);
            this.lbl1.Text = "就绪";
            // 
            // frmIcoSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(822, 436);
            this.Controls.Add(this.state);
            this.Controls.Add(this.sp);
            this.Controls.Add(this.tlb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmIcoSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图元设计";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.sp.Panel1.ResumeLayout(false);
            this.sp.ResumeLayout(false);
            this.sp1.Panel2.ResumeLayout(false);
            this.sp1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            this.state.ResumeLayout(false);
            this.state.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion




		/// <summary>
		/// Loads the directory tree from the same IcoDir.xml path that btnSave_Click writes. It
		/// also defines the grid's columns and the named drop-down styles used by
		/// m_f_AfterRowColChange.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			//载入目录树	
			string path=clsPub.Path+"\\System\\IcoDir.xml";
			m_tree =new PE.Component.clsTree(path,false);
			m_tree.Width=200;
			m_tree.Height=400;
			m_tree.Left=0;
			m_tree.Top=0;
			m_tree.LabelEdit =true;
	
			m_tree.Dock =DockStyle.Top;
			m_tree.TabIndex =0;
			m_tree.HideSelection =false;
			// 绑定结点选中变化事件响应函数
			m_tree.AfterSelect +=new TreeViewEventHandler(OnTreeSelect);
			m_tree.AfterLabelEdit +=new NodeLabelEditEventHandler(OnTreeLabelEdit);

			// The tree's Cell control, not m_tree itself, is what gets docked into the upper panel
			// of sp1.
			m_tree.Cell.Dock =DockStyle.Fill;
			sp1.Panel1.Controls.Add(m_tree.Cell);
	
			// Sets three columns: a narrow column 0 followed by caption and value columns. Ten
			// rows give one header row plus nine data rows.
			this.m_f.Cols.Count=3;
			this.m_f.Rows.Count=10;				
			this.m_f.Cols[0].Width=12;
			this.m_f.Cols[1].Width=80;
			this.m_f.Cols[2].Width=80;
			this.m_f.Cols[1].Caption="属性名称";
			this.m_f.Cols[2].Caption="值";		
			this.m_f.Cols[1].TextAlign=TextAlignEnum.LeftCenter;
			this.m_f.Cols[2].TextAlign=TextAlignEnum.LeftCenter;
			//设置最后一列自动调整
			this.m_f.ExtendLastCol=true;
			// 设置FlexGrid样式
			C1.Win.C1FlexGrid.CellStyle cs=this.m_f.Styles.Add("Place");
			cs.DataType=typeof(string);
			cs.ComboList="居左|居右|居中";
			
			cs=this.m_f.Styles.Add("Kind");
			cs.DataType=typeof(string);
			cs.ComboList="text|comboBox";

			cs=this.m_f.Styles.Add("ShowBorder");
			cs.DataType=typeof(string);
			cs.ComboList="是|否";


			cs=this.m_f.Styles.Add("Normal");
			cs.DataType=typeof(string);
			cs.TextAlign=TextAlignEnum.LeftCenter;
			cs.ComboList="";
				
			cs=this.m_f.Styles.Add("ParaKind");
			cs.DataType=typeof(string);
			// Joins the enum's values with "|", leaving a trailing pipe; an enum with values A and
			// B yields "A|B|".
			Array arr=System.Enum.GetValues(typeof(ParaKind));
			string combList="";
			for(int i=0;i<arr.Length;i++)
			{
				combList=combList+arr.GetValue(i)+"|";
			}
			cs.ComboList=combList;


			cs=this.m_f.Styles.Add("ParaClass");
			cs.DataType=typeof(string);
			arr=System.Enum.GetValues(typeof(enumParaClass));
			combList="";
			for(int i=0;i<arr.Length;i++)
			{
				combList=combList+arr.GetValue(i)+"|";
			}
			cs.ComboList=combList;



		
			
			this.m_f.TabIndex =1;
			this.m_f.Dock =DockStyle.Fill;



		}


		/// <summary>
		/// A leaf selection builds a fresh clsIcoCell and subscribes to its events each time.
		/// Clearing Panel2 removes the previous cell's control from view.
		/// </summary>
		private void OnTreeSelect(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Tag!=null&&e.Node.Tag.ToString()=="Leaf")
			{
					
					string name=e.Node.Text;
					m_icoCell=new PE.Component.clsIcoCell(name);
					m_icoCell.Cell.Dock =DockStyle.Fill;
					m_icoCell.State =IcoState.设计;
					sp.Panel2.Controls.Clear();
					sp.Panel2.Controls.Add(m_icoCell.Cell);
					m_icoCell.Show();
					m_icoCell.ParaSelected +=new System.EventHandler(OnParaSelected);
					m_icoCell.UnParaSelected+=new System.EventHandler(OnUnParaSelected);
					m_icoCell.ParaVarChanged +=new PE.Component.EventHandlerParaVarChanged(ParaVarChanged);
					// Dropping to one row keeps only the header and discards the old data; growing
					// back to ten gives empty rows. Every grid refill below uses the same pattern.
					this.m_f.Rows.Count=1;		
					this.m_f.Rows.Count=10;				
					this.m_f.Tag ="Ico";				
					this.m_f[1,1]="名称";
					this.m_f[1,2]=name;
					this.m_f[2,1]="公式";
					this.m_f[2,2]=m_icoCell.Wffs;
					this.m_f[3,1]="特征符";
					this.m_f[3,2]=m_icoCell.ICO.Tag;
					CellRange r=this.m_f.GetCellRange(1,2,1,this.m_f.Rows.Count-1);
					
					
			}
			else
			{
				// An empty Tag makes m_f_AfterEdit and ParaVarChanged ignore grid edits while a
				// directory is selected.
				this.m_f.Tag ="";
				this.m_f.Rows.Count=1;		
				this.m_f.Rows.Count=10;				
			
				if(m_icoCell!=null)m_icoCell.Hide();
			}
			
		}

		/// <summary>
		/// Passes the node's text to the cell that was created when this leaf was selected.
		/// </summary>
		private void OnTreeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if(e.Node.Tag.ToString()=="Leaf")
			{
				string name=e.Node.Text;
				m_icoCell.ChangeName(name);
			}
		}

		/// <summary>
		/// Restores the three-row leaf view, taking the name from the tree's selected text rather
		/// than from the cell.
		/// </summary>
		private void OnUnParaSelected(object sender, System.EventArgs e)
		{			
					this.m_f.Rows.Count=1;		
					this.m_f.Rows.Count=10;		
					this.m_f.Tag ="Ico";				
					this.m_f[1,1]="名称";
					this.m_f[1,2]=m_tree.SelectedText;
					this.m_f[2,1]="公式";
					this.m_f[2,2]=m_icoCell.Wffs;
					this.m_f[3,1]="特征符";
					this.m_f[3,2]=m_icoCell.ICO.Tag;
		}

		/// <summary>
		/// Shows the selected parameter in rows 1 to 11; twelve rows include the header.
		/// m_f_AfterEdit reads these rows back by the same fixed indices, so the row order must
		/// stay in step with it.
		/// </summary>
		private void OnParaSelected(object sender, System.EventArgs e)
		{
			
			this.m_f.Tag ="Para";				
			this.m_f.Rows.Count=1;		
			this.m_f.Rows.Count=12;				
			this.m_f[1,1]="参数名称";
			this.m_f[1,2]=m_icoCell.ICO.SelectedPara.Name;
			this.m_f[2,1]="默认值";
			this.m_f[2,2]=m_icoCell.ICO.SelectedPara.Value;
			this.m_f[3,1]="位置";
			this.m_f[3,2]=m_icoCell.ICO.SelectedPara.Align;
			this.m_f[4,1]="X坐标";
			this.m_f[4,2]=m_icoCell.ICO.SelectedPara.LocationX.ToString();
			this.m_f[5,1]="Y坐标";
			this.m_f[5,2]=m_icoCell.ICO.SelectedPara.LocationY.ToString();
			this.m_f[6,1]="提示信息";
			this.m_f[6,2]=m_icoCell.ICO.SelectedPara.ToolTip;
			this.m_f[7,1]="索引";
			this.m_f[7,2]=m_icoCell.ICO.SelectedPara.TabIndex.ToString();		
			this.m_f[8,1]="显示边框";
			// A ShowBorder of 1 shows "是"; any other value shows "否", matching the ShowBorder
			// combo list.
			if(m_icoCell.ICO.SelectedPara.ShowBorder==1)
				this.m_f[8,2]="是";
			else
				this.m_f[8,2]="否";
			
			this.m_f[9,1]="固定宽度";
			this.m_f[9,2]=m_icoCell.ICO.SelectedPara.FixWidth.ToString();
			
			this.m_f[10,1]="输入类型";
			this.m_f[10,2]=m_icoCell.ICO.SelectedPara.ParaKind.ToString();

			this.m_f[11,1]="分类";
			this.m_f[11,2]=m_icoCell.ICO.SelectedPara.ParaClass.ToString();

			CellRange r=this.m_f.GetCellRange(1,2,this.m_f.Rows.Count-1,2);
			
			
			
		}


		/// <summary>
		/// Keeps the name and default-value rows in sync with changes made in the cell, but only
		/// while the grid is in parameter mode.
		/// </summary>
		private void ParaVarChanged(string name, string paraValue)
		{
			if(this.m_f.Tag.ToString()=="Para")
			{
				this.m_f[1,2]=name;
				this.m_f[2,2]=paraValue;
			}
		}


		private void m_f_SelChange(object sender, System.EventArgs e)
		{
		
		}



		/// <summary>
		/// The three add buttons create a node with a default label and then return focus to the
		/// tree.
		/// </summary>
		private void btnAddDir_Click(object sender, System.EventArgs e)
		{
			m_tree.AddDir("新目录");
			m_tree.Focus();
		}

		private void btnAddChildDir_Click(object sender, System.EventArgs e)
		{
			m_tree.AddChildDir("新目录");
			m_tree.Focus();
		}

		private void btnAddLeaf_Click(object sender, System.EventArgs e)
		{
			m_tree.AddLeaf("构件");
			m_tree.Focus();
		}

		private void btnDelNode_Click(object sender, System.EventArgs e)
		{
			// Despite its name, leaf holds the selected node's key, which is compared with "Leaf".
			string leaf=m_tree.SelectedKey;
			string filename="";
			string icoFile="";
			if(leaf=="Leaf")
			{
				// Both paths are built before DelNode runs, while the selection still points at
				// the node being removed. For example, a selected text of "Beam" yields
				// clsPub.Path + "System\\ProjectIco\\IcoFile\\Beam.xml".
				filename=clsPub.Path+"System\\ProjectIco\\IcoFile\\"+m_tree.SelectedText +".xml";
				icoFile=clsPub.Path+"System\\ProjectIco\\Ico\\" + m_icoCell.ICO.IcoName+ ".gif";

			}
			// Files are deleted only when IsDelNode returns true, and only for leaf nodes.
			if(m_tree.IsDelNode())
			{
				m_tree.DelNode();
				if(leaf=="Leaf")
				{
					if(System.IO.File.Exists(filename))System.IO.File.Delete(filename);
					if(System.IO.File.Exists(icoFile))System.IO.File.Delete(icoFile);
				}
				
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string s=clsPub.Path+"\\System\\IcoDir.xml";
			m_tree.Save(s);
			// Renames the cell to the node's current label before saving it, so the saved item
			// matches the tree.
			if(m_tree.SelectedKey=="Leaf"&&m_icoCell!=null)
			{
				string name=m_tree.SelectedText;
				m_icoCell.ChangeName(name);
				m_icoCell.Save();
			}
		}

		private void btnAddPara_Click(object sender, System.EventArgs e)
		{
			// The null guards in these handlers cover clicks made before any leaf has been
			// selected.
			if(m_icoCell!=null)m_icoCell.AddPara();
		}

		private void btnDelPara_Click(object sender, System.EventArgs e)
		{
			if(m_icoCell!=null)m_icoCell.DelPara();
		}

		private void btnCallPic_Click(object sender, System.EventArgs e)
		{
			if(m_icoCell!=null)m_icoCell.LoadImg();
		}

		private void btnCallPic_Small_Click(object sender, System.EventArgs e)
		{
			if(m_icoCell!=null)
			{
				m_icoCell.ICO.LoadSmallImg();
				// Redraws the cell so the changed small image shows at once.
				m_icoCell.Refresh();		
			}
		}

		private void btnDelPic_Small_Click(object sender, System.EventArgs e)
		{
			if(m_icoCell!=null)
			{
				m_icoCell.ICO.ClearSmallImg();
				m_icoCell.Refresh();
			}
		}

		private void state_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
		}




		private void m_f_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// In leaf mode, all three rows are written back on any edit. In parameter mode, an edit to
		/// the name row is handled on its own; any other edit writes rows 2 to 11 back to the
		/// selected parameter.
		/// </summary>
		private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if(this.m_f.Tag.ToString()=="Ico")
			{
				m_icoCell.ChangeName(this.m_f[1,2].ToString());
				m_icoCell.Wffs=clsPub.GetStringByObject(this.m_f[2,2]);
				m_icoCell.ICO.Tag =clsPub.GetStringByObject(this.m_f[3,2]);
			}
			else
			{
				if(this.m_f.Tag.ToString()=="Para")
				{
					if(this.m_f[this.m_f.Row,1].ToString()=="参数名称"&&this.m_f.Col==2)
					{
						string s=clsPub.GetStringByObject(this.m_f[this.m_f.Row,2]);
						// EnterChangePara decides whether the new name is accepted. If it is
						// rejected, the grid cell reverts to the current name, and the early
						// return skips writing the remaining rows.
						if(m_icoCell.ICO.EnterChangePara(s))
						{
							m_icoCell.ICO.SelectedPara.Name=s;
							m_icoCell.ICO.SelectedPara.Var=s;

						}
						else
						{
							this.m_f[this.m_f.Row,2]=m_icoCell.ICO.SelectedPara.Name;
						}
						m_icoCell.Refresh();
						return;
				}
					// Returns early when no parameter is selected, so there is nothing to write
					// the values into.
					if(m_icoCell.ICO.SelectedPara==null)return;
					m_icoCell.ICO.SelectedPara.Value=clsPub.GetStringByObject(this.m_f[2,2]);					
					m_icoCell.ICO.SelectedPara.Align=clsPub.GetStringByObject(this.m_f[3,2]);
					string lx=clsPub.GetStringByObject(this.m_f[4,2]);
					string ly=clsPub.GetStringByObject(this.m_f[5,2]);				
					// Coordinates, tab index and fixed width are entered as text and converted
					// with clsPub.ToInt.
					m_icoCell.ICO.SelectedPara.LocationX =clsPub.ToInt(lx);
					m_icoCell.ICO.SelectedPara.LocationY =clsPub.ToInt(ly);
					m_icoCell.ICO.SelectedPara.ToolTip =clsPub.GetStringByObject(this.m_f[6,2]);
					string ind=clsPub.GetStringByObject(this.m_f[7,2]);
					m_icoCell.ICO.SelectedPara.TabIndex =clsPub.ToInt(ind);
					string sb=clsPub.GetStringByObject(this.m_f[8,2]);
					// Only "是" sets ShowBorder to 1; any other text, including empty, sets it to
					// 0.
					if(sb=="是")m_icoCell.ICO.SelectedPara.ShowBorder =1;
					else m_icoCell.ICO.SelectedPara.ShowBorder =0;
					
					string fw=clsPub.GetStringByObject(this.m_f[9,2]);
					m_icoCell.ICO.SelectedPara.FixWidth=clsPub.ToInt(fw);
					m_icoCell.ICO.SelectedPara.ParaKind=clsPub.GetStringByObject(this.m_f[10,2]);
					m_icoCell.ICO.SelectedPara.ParaClass=clsPub.GetStringByObject(this.m_f[11,2]);
					
					m_icoCell.Refresh();
				}
			}
		}

		/// <summary>
		/// Chooses the value cell's style from the caption in column 1, so rows such as 位置 or 分类
		/// get their drop-down lists. Rows with any other caption get the plain Normal style.
		/// </summary>
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// Row 0 is the header, and rows with no caption are empty filler rows, so neither gets
			// a style.
			if(this.m_f.Row<=0)return;
			if(this.m_f[this.m_f.Row,1]==null)return;
			CellRange r=this.m_f.GetCellRange(this.m_f.Row,2);
			if(this.m_f[this.m_f.Row,1].ToString()=="位置")
			{
				r.Style=this.m_f.Styles["Place"];
			}else
				if(this.m_f[this.m_f.Row,1].ToString()=="类型")
				{
					r.Style=this.m_f.Styles["Kind"];
				}else
				   if(this.m_f[this.m_f.Row,1].ToString()=="显示边框")
				   {
					   r.Style=this.m_f.Styles["ShowBorder"];
				   }
				   else
					   if(this.m_f[this.m_f.Row,1].ToString()=="输入类型")
					   {
						   r.Style=this.m_f.Styles["ParaKind"];
					   }
					   else
					       if(this.m_f[this.m_f.Row,1].ToString()=="分类")
					       {
						       r.Style=this.m_f.Styles["ParaClass"];
					      }

					   else
				   {
					   r.Style=this.m_f.Styles["Normal"];
				   }
			// Only the value column can be edited; the captions stay read-only.
			if(this.m_f.Col==2)
				this.m_f.AllowEditing=true;
			else
				this.m_f.AllowEditing=false;
		}

	
	}
}
