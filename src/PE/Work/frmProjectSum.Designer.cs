using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Project;
using Crownwood.Magic.Controls;
using PE.Tables;
using PE.Stats;
using System.IO;
using System.Xml;

namespace PE.Work
{
	/// <summary>
	/// 工程显示窗
	/// </summary>
	public class frmProjectSum : PE.FormDir.ImeForm
	{
		private Crownwood.Magic.Controls.TabControl tabKind;
		private Crownwood.Magic.Controls.TabPage tabKind_GangJ;
		private Crownwood.Magic.Controls.TabPage tabKind_GangJSum;
		private Crownwood.Magic.Controls.TabPage tabKind_Join;
		private Crownwood.Magic.Controls.TabPage tabKind_WorkNumList;
		private Crownwood.Magic.Controls.TabPage tabKind_WorkNumSum;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Panel pel;
		private System.Windows.Forms.TreeView m_ProjectTree;
		private System.Windows.Forms.ImageList imgList1;
		private clsSingleJTable	m_JTable = new clsSingleJTable( Project.enumSingleJTableKind.编辑单筋模式 );	//设置为编辑单筋模式
		private clsSumJTable m_JTable_Sum = new clsSumJTable();
		private clsSumJoinTable m_JTable_Join = new clsSumJoinTable();
		private PE.Tables.clsWorkNumList m_WorkNumListTable = new PE.Tables.clsWorkNumList();
		private clsWorkNumSum m_WorkNumSumTable = new clsWorkNumSum();
		private clsWorkNumParaList m_WorkNumParaTable = new clsWorkNumParaList();
		private System.ComponentModel.IContainer components;
		private ToolStrip tlb;
		private ToolStripButton btnOpenProject;
		private ToolStripButton btnSaveProject;
		private ToolStripSeparator btnLie1;
		private ToolStripButton btnCallWork;
		private ToolStripButton btnDelWork;
		private ToolStripSeparator btnLie2;
		private ToolStripButton btnPreview;
		private ToolStripButton btnPrint;
		private ToolStripSeparator btnLie3;
		private ToolStripButton btnSum;
		private ToolStripButton btnGroup;
		private ToolStripSeparator btnLie4;
		private ToolStripButton btnOut;
		private clsWork m_work = null;

		public frmProjectSum()
		{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjectSum));
            this.tabKind = new Crownwood.Magic.Controls.TabControl();
            this.tabKind_GangJ = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_GangJSum = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_Join = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_WorkNumList = new Crownwood.Magic.Controls.TabPage();
            this.tabKind_WorkNumSum = new Crownwood.Magic.Controls.TabPage();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pel = new System.Windows.Forms.Panel();
            this.m_ProjectTree = new System.Windows.Forms.TreeView();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.btnSaveProject = new System.Windows.Forms.ToolStripButton();
            this.btnLie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCallWork = new System.Windows.Forms.ToolStripButton();
            this.btnDelWork = new System.Windows.Forms.ToolStripButton();
            this.btnLie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnLie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSum = new System.Windows.Forms.ToolStripButton();
            this.btnGroup = new System.Windows.Forms.ToolStripButton();
            this.btnLie4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOut = new System.Windows.Forms.ToolStripButton();
            this.tabKind.SuspendLayout();
            this.pel.SuspendLayout();
            this.tlb.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabKind
            // 
            this.tabKind.IDEPixelArea = true;
            this.tabKind.Location = new System.Drawing.Point(0, 0);
            this.tabKind.Name = "tabKind";
            this.tabKind.PositionTop = true;
            this.tabKind.SelectedIndex = 0;
            this.tabKind.SelectedTab = this.tabKind_GangJ;
            this.tabKind.ShowClose = true;
            this.tabKind.Size = new System.Drawing.Size(200, 100);
            this.tabKind.TabIndex = 0;
            this.tabKind.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabKind_GangJ,
            this.tabKind_GangJSum,
            this.tabKind_Join,
            this.tabKind_WorkNumList,
            this.tabKind_WorkNumSum});
            // 
            // tabKind_GangJ
            // 
            this.tabKind_GangJ.Location = new System.Drawing.Point(0, 25);
            this.tabKind_GangJ.Name = "tabKind_GangJ";
            this.tabKind_GangJ.Size = new System.Drawing.Size(200, 75);
            this.tabKind_GangJ.TabIndex = 2;
            this.tabKind_GangJ.Title = "钢筋明细";
            // 
            // tabKind_GangJSum
            // 
            this.tabKind_GangJSum.Location = new System.Drawing.Point(0, 25);
            this.tabKind_GangJSum.Name = "tabKind_GangJSum";
            this.tabKind_GangJSum.Selected = false;
            this.tabKind_GangJSum.Size = new System.Drawing.Size(200, 75);
            this.tabKind_GangJSum.TabIndex = 3;
            this.tabKind_GangJSum.Title = "钢筋汇总";
            // 
            // tabKind_Join
            // 
            this.tabKind_Join.Location = new System.Drawing.Point(0, 25);
            this.tabKind_Join.Name = "tabKind_Join";
            this.tabKind_Join.Selected = false;
            this.tabKind_Join.Size = new System.Drawing.Size(200, 75);
            this.tabKind_Join.TabIndex = 4;
            this.tabKind_Join.Title = "接头统计";
            // 
            // tabKind_WorkNumList
            // 
            this.tabKind_WorkNumList.Location = new System.Drawing.Point(0, 25);
            this.tabKind_WorkNumList.Name = "tabKind_WorkNumList";
            this.tabKind_WorkNumList.Selected = false;
            this.tabKind_WorkNumList.Size = new System.Drawing.Size(200, 75);
            this.tabKind_WorkNumList.TabIndex = 5;
            this.tabKind_WorkNumList.Title = "工程量明细";
            // 
            // tabKind_WorkNumSum
            // 
            this.tabKind_WorkNumSum.Location = new System.Drawing.Point(0, 25);
            this.tabKind_WorkNumSum.Name = "tabKind_WorkNumSum";
            this.tabKind_WorkNumSum.Selected = false;
            this.tabKind_WorkNumSum.Size = new System.Drawing.Size(200, 75);
            this.tabKind_WorkNumSum.TabIndex = 6;
            this.tabKind_WorkNumSum.Title = "工程量汇总";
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
            // 
            // pel
            // 
            this.pel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pel.Controls.Add(this.m_ProjectTree);
            this.pel.Location = new System.Drawing.Point(0, 28);
            this.pel.Name = "pel";
            this.pel.Size = new System.Drawing.Size(784, 426);
            this.pel.TabIndex = 3;
            this.pel.Paint += new System.Windows.Forms.PaintEventHandler(this.pel_Paint);
            // 
            // m_ProjectTree
            // 
            this.m_ProjectTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.m_ProjectTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_ProjectTree.ImageIndex = 0;
            this.m_ProjectTree.ImageList = this.imgList1;
            this.m_ProjectTree.Location = new System.Drawing.Point(3, 3);
            this.m_ProjectTree.Name = "m_ProjectTree";
            this.m_ProjectTree.SelectedImageIndex = 0;
            this.m_ProjectTree.Size = new System.Drawing.Size(240, 420);
            this.m_ProjectTree.TabIndex = 1;
            this.m_ProjectTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_ProjectTree_AfterSelect);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenProject,
            this.btnSaveProject,
            this.btnLie1,
            this.btnCallWork,
            this.btnDelWork,
            this.btnLie2,
            this.btnPreview,
            this.btnPrint,
            this.btnLie3,
            this.btnSum,
            this.btnGroup,
            this.btnLie4,
            this.btnOut});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(784, 25);
            this.tlb.TabIndex = 6;
            this.tlb.Text = "toolStrip1";
            // 
            // btnOpenProject
            // 
            this.btnOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenProject.Image")));
            this.btnOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenProject.Name = "btnOpenProject";
            this.btnOpenProject.Size = new System.Drawing.Size(75, 22);
            this.btnOpenProject.Text = "打开项目";
            this.btnOpenProject.Click += new System.EventHandler(this.btnOpenProject_Click);
            // 
            // btnSaveProject
            // 
            this.btnSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveProject.Image")));
            this.btnSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveProject.Name = "btnSaveProject";
            this.btnSaveProject.Size = new System.Drawing.Size(75, 22);
            this.btnSaveProject.Text = "保存项目";
            this.btnSaveProject.Click += new System.EventHandler(this.btnSaveProject_Click);
            // 
            // btnLie1
            // 
            this.btnLie1.Name = "btnLie1";
            this.btnLie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCallWork
            // 
            this.btnCallWork.Image = ((System.Drawing.Image)(resources.GetObject("btnCallWork.Image")));
            this.btnCallWork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallWork.Name = "btnCallWork";
            this.btnCallWork.Size = new System.Drawing.Size(75, 22);
            this.btnCallWork.Text = "导入工程";
            this.btnCallWork.Click += new System.EventHandler(this.btnCallWork_Click);
            // 
            // btnDelWork
            // 
            this.btnDelWork.Image = ((System.Drawing.Image)(resources.GetObject("btnDelWork.Image")));
            this.btnDelWork.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelWork.Name = "btnDelWork";
            this.btnDelWork.Size = new System.Drawing.Size(75, 22);
            this.btnDelWork.Text = "移出工程";
            this.btnDelWork.Click += new System.EventHandler(this.btnDelWork_Click);
            // 
            // btnLie2
            // 
            this.btnLie2.Name = "btnLie2";
            this.btnLie2.Size = new System.Drawing.Size(6, 25);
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
            // btnLie3
            // 
            this.btnLie3.Name = "btnLie3";
            this.btnLie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSum
            // 
            this.btnSum.Image = ((System.Drawing.Image)(resources.GetObject("btnSum.Image")));
            this.btnSum.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSum.Name = "btnSum";
            this.btnSum.Size = new System.Drawing.Size(51, 22);
            this.btnSum.Text = "汇总";
            this.btnSum.Click += new System.EventHandler(this.btnSum_Click);
            // 
            // btnGroup
            // 
            this.btnGroup.Image = ((System.Drawing.Image)(resources.GetObject("btnGroup.Image")));
            this.btnGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.Size = new System.Drawing.Size(51, 22);
            this.btnGroup.Text = "归类";
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // btnLie4
            // 
            this.btnLie4.Name = "btnLie4";
            this.btnLie4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnOut
            // 
            this.btnOut.Image = ((System.Drawing.Image)(resources.GetObject("btnOut.Image")));
            this.btnOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(75, 22);
            this.btnOut.Text = "导出定额";
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // frmProjectSum
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(784, 452);
            this.Controls.Add(this.tlb);
            this.Controls.Add(this.pel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProjectSum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "项目汇总";
            this.Load += new System.EventHandler(this.frmProjectSum_Load);
            this.tabKind.ResumeLayout(false);
            this.pel.ResumeLayout(false);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// 窗体加载
		/// </summary>
		private void frmProjectSum_Load( object sender, System.EventArgs e )
		{
			clsPub.ImgLstLoadImg( imgList1 );

			tabKind.Dock = DockStyle.Fill;
			m_JTable.Table.Dock = DockStyle.Fill;
			m_JTable_Sum.Table.Dock = DockStyle.Fill;
			m_JTable_Join.Table.Dock = DockStyle.Fill;
			m_WorkNumListTable.Table.Dock = DockStyle.Fill;
			m_WorkNumSumTable.Table.Dock = DockStyle.Fill;

			tabKind_GangJ.Controls.Add( m_JTable.Table );
			tabKind_GangJSum.Controls.Add( m_JTable_Sum.Table );
			tabKind_Join.Controls.Add( m_JTable_Join.Table );
			tabKind_WorkNumList.Controls.Add( m_WorkNumListTable.Table );
			tabKind_WorkNumSum.Controls.Add( m_WorkNumSumTable.Table );

			m_ProjectTree.LabelEdit = true;
			m_ProjectTree.TabIndex = 0;
			m_ProjectTree.HideSelection = false;
			m_ProjectTree.Dock = DockStyle.Left;

			Splitter spl = new Splitter();
			spl.Width = 3;
			spl.Dock = DockStyle.Left;
			pel.Controls.Clear();
			pel.Controls.AddRange( new Control[] { tabKind , spl , m_ProjectTree } );

			TreeNode dd = new TreeNode();
			dd.Text = "工程项目";
			dd.Tag = "Dir|Project";
			dd.ImageIndex = 14;
			dd.SelectedImageIndex = 14;
			m_ProjectTree.Nodes.Add( dd );
		}

		/// <summary>
		/// 加载所有数据
		/// </summary>
		private void LoadTable()
		{
			this.Cursor = Cursors.WaitCursor;
			clsPartsCollection pc = GetPartsCollection();
			PE.Stats.clsGJBase gjStats = new PE.Stats.clsGJBase();	//钢筋统计结果集
			gjStats.Load( pc );

			m_JTable.Work = m_work;
			m_JTable.ObligedShowSmallIco = true;
			m_JTable.LoadJ( gjStats.JPackages );
			PE.GJ.clsJCollection jc = gjStats.GetSumJCollection();
			jc.WasteName = m_work.WorkInfo.Waste;
			m_JTable_Sum.Load( jc , true );
			m_JTable_Join.SumJoin( gjStats.JPackages );

			PE.Stats.clsWorkNumList workNumList = new PE.Stats.clsWorkNumList();
			workNumList.Load( pc );
			m_WorkNumListTable.Load( workNumList.WorkNumPackages );
			m_WorkNumSumTable.Load( workNumList.GetMatePackages() , m_JTable_Sum.GetWriteRecords() );
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 获取树格式中的构件集合
		/// </summary>
		/// <returns></returns>
		private clsPartsCollection GetPartsCollection()
		{
			clsPartsCollection pc = new clsPartsCollection();

			TreeNode sn = m_ProjectTree.SelectedNode;
			if ( sn.Tag != null )
			{
				string[] values = sn.Tag.ToString().Split( '|' );
				if ( values[0] == "Dir" && values.Length > 1 && values[1] == "Project" ) //项目文件夹
				{
					for ( int i = 0 ; i < sn.Nodes.Count ; ++i )
					{
						clsPartsCollection tempPC = GetPartsCollection( sn.Nodes[i] );
						for ( int j = 0 ; j < tempPC.Count ; ++j )
							pc.Add( tempPC[j] );
					}
				}
				else		//工程子菜单的情况
				{
					pc = GetPartsCollection( m_ProjectTree.SelectedNode );
				}
			}
			return pc;
		}

		/// <summary>
		/// 获取工程树菜单中的构件集合
		/// </summary>
		/// <param name="p_node"></param>
		/// <returns></returns>
		private clsPartsCollection GetPartsCollection( TreeNode p_node )
		{
			clsPartsCollection pc = new clsPartsCollection();

			//获取工程保存路径
			string[] values = p_node.Tag.ToString().Split( '|' );
			if ( values[0] == "Dir" &&values.Length > 1 && values[1] == "Work" )			//工程文件夹
			{
				string fileName = values[2];
				pc.Add( p_node );
				for ( int i = 0 ; i < pc.Count ; ++i )
				{
					pc[i].FullSavePath = fileName;
				}
			}
			else		//菜单详细文件夹
			{
				string fullSavePath = GetWorkSavePath( p_node );
				pc.Add( p_node );
				for ( int i = 0 ; i < pc.Count ; ++i )
				{
					pc[i].FullSavePath = fullSavePath;
				}
			}
			return pc;
		}

		/// <summary>
		/// 获取工程的保存路径
		/// </summary>
		/// <param name="p_node"></param>
		/// <returns></returns>
		private string GetWorkSavePath( TreeNode p_node )
		{
			string[] values = p_node.Tag.ToString().Split( '|' );
			if ( values[0] == "Dir" &&values.Length > 1 && values[1] == "Work" )			//工程文件夹
			{
				return values[2];
			}
			else		//菜单详细文件夹
			{
				return GetWorkSavePath( p_node.Parent );
			}
		}

		/// <summary>
		/// 添加工程到项目树中
		/// </summary>
		private void AddWork()
		{
			frmOpenWork oWork = new frmOpenWork();
			oWork.ShowDialog();
			if ( oWork.OpenWork )
			{
				this.Refresh();
				string openFileName = oWork.OpenWorkName;
				AddWork( openFileName );
			}
			if ( m_ProjectTree.Nodes[0].Nodes.Count > 0 )
				m_ProjectTree.Nodes[0].Expand();
		}

		/// <summary>
		/// 添加工程到项目树中
		/// </summary>
		/// <param name="p_fileName"></param>
		private void AddWork( string p_fileName )
		{
			if ( !File.Exists( p_fileName ) )
			{
				clsPub.ShowWarning( "项目中包含的工程 " + p_fileName + " 不存在" );
				return;
			}
			clsWork workTemp = new clsWork();
			workTemp.Open( p_fileName );
			PE.Component.clsTree treeTemp = new PE.Component.clsTree( workTemp.SavePath + "worktree.xml" , false );
			if ( treeTemp.Nodes.Count > 0 )
			{
				TreeNode addingNode = new TreeNode();
				addingNode.Text = workTemp.Code;
				addingNode.Tag = "Dir|Work|" + workTemp.SavePath + "|" + p_fileName;
				addingNode.ImageIndex = 15;
				addingNode.SelectedImageIndex = 15;
				for ( int i = 0 ; i < treeTemp.Nodes[0].Nodes.Count ; ++i )
				{
					addingNode.Nodes.Add( treeTemp.Nodes[0].Nodes[i] );
				}
				m_ProjectTree.Nodes[0].Nodes.Add( addingNode );
			}
			if ( m_work == null )
				m_work = workTemp;
		}

		/// <summary>
		/// 从项目树中移出工程
		/// </summary>
		private void MoveWork()
		{
			string[] values = m_ProjectTree.SelectedNode.Tag.ToString().Split( '|' );
			if ( values[0] == "Dir" &&values.Length > 1 && values[1] == "Project" )			//项目文件夹
			{
				//不能删除"工程项目"
			}
			else
			{
				if ( values[0] == "Dir" &&values.Length > 1 && values[1] == "Work" )			//工程文件夹
				{
					m_ProjectTree.SelectedNode.Remove();
				}
				else		//菜单详细文件夹
				{
					m_ProjectTree.SelectedNode.Remove();
				}
			}
		}

		
		/// <summary>
		/// 打开项目
		/// </summary>
		private void OpenProject()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.FileName = clsPub.Path + "工程\\*.XM";
			ofd.Filter = "蓝博钢筋项目文件(*.XM)|*.XM";
			ofd.CheckFileExists = true;
			ofd.DefaultExt = ".XM";
			DialogResult dr = ofd.ShowDialog();
			if ( dr == DialogResult.OK )
			{
				string fileName = ofd.FileName;

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load( fileName );

				XmlElement xmlEle = xmlDoc.DocumentElement;

				foreach ( XmlElement objEle in xmlEle.ChildNodes )
				{
					string fn = objEle.Attributes["Name"].InnerText;
					this.Refresh();
					AddWork( fn );
				}
			}
			if ( m_ProjectTree.Nodes[0].Nodes.Count > 0 )
				m_ProjectTree.Nodes[0].Expand();
		}

		/// <summary>
		/// 保存项目
		/// </summary>
		private void SaveProject()
		{
			if ( m_ProjectTree.Nodes[0].Nodes.Count == 0 )
			{
				clsPub.ShowWarning( "项目为空项目，无法保存！" );
				return;
			}
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "蓝博钢筋项目文件(*.XM)|*.XM";
			sfd.DefaultExt = ".XM";
			if ( m_work != null )
			{
				sfd.FileName = m_work.Code;
			}
			DialogResult dr = sfd.ShowDialog();
			if ( dr == DialogResult.OK )
			{
				string fileName = sfd.FileName;
				SaveProject( fileName );
			}
		}

		/// <summary>
		/// 保存项目
		/// </summary>
		/// <param name="p_saveName"></param>
		private void SaveProject( string p_saveName )
		{
			XmlDocument xmlDoc = new XmlDocument();

			//创建根元素
			XmlElement rootEle = xmlDoc.CreateElement( "Project" );
			TreeNode projectNode = m_ProjectTree.Nodes[0];
			for ( int i = 0 ; i < projectNode.Nodes.Count ; ++i )
			{
				string[] values = projectNode.Nodes[i].Tag.ToString().Split( '|' );
				XmlElement ele = xmlDoc.CreateElement( "Work" + i.ToString() );
				XmlAttribute att = xmlDoc.CreateAttribute( "Name" );
				att.InnerText = values[3];
				ele.Attributes.Append( att );
				rootEle.AppendChild( ele );
			}
			xmlDoc.AppendChild( rootEle );

			xmlDoc.Save( p_saveName );
		}


		private void m_ProjectTree_AfterSelect( object sender , TreeViewEventArgs e )
		{
			m_JTable.ClearRows();
			m_JTable_Sum.ClearRows();
			m_JTable_Join.ClearRows();
			m_WorkNumListTable.ClearRows();
			m_WorkNumSumTable.ClearRows();
		}

		/// <summary>
		/// 预览和打印表格
		/// </summary>
		public void Preview( string p_state )
		{
			clsPrintTable printTable = new clsPrintTable( m_work );

			if ( tabKind.SelectedTab == tabKind_GangJ )		//单筋表格
			{
				printTable.Preview( "MX" , m_ProjectTree.SelectedNode.FullPath , p_state , m_JTable.Table );
			}
			else if ( tabKind.SelectedTab == tabKind_GangJSum )		//钢筋汇总表格
			{
				printTable.Preview( "HZ" , m_ProjectTree.SelectedNode.FullPath , p_state , m_JTable_Sum.Table );
			}
			else if ( tabKind.SelectedTab == tabKind_Join )		//接头表格
			{
				printTable.Preview( "Join" , m_ProjectTree.SelectedNode.FullPath , p_state , m_JTable_Join.Table );
			}
			else if ( tabKind.SelectedTab == tabKind_WorkNumList )		//工程量明细表格
			{
				printTable.Preview( "WorkNumList" , m_ProjectTree.SelectedNode.FullPath , p_state , m_WorkNumListTable.Table );
			}
			else if ( tabKind.SelectedTab == tabKind_WorkNumSum )		//工程量汇总表格
			{
				printTable.Preview( "WorkNumSum" , m_ProjectTree.SelectedNode.FullPath , p_state , m_WorkNumSumTable.Table );
			}
		}


		private void pel_Paint( object sender , System.Windows.Forms.PaintEventArgs e )
		{

		}

		private void tlb_ItemClicked( object sender , ToolStripItemClickedEventArgs e )
		{

		}


		private void btnOpenProject_Click( object sender , EventArgs e )
		{
			OpenProject();
		}


		private void btnSaveProject_Click( object sender , EventArgs e )
		{
			SaveProject();
		}

		private void btnCallWork_Click( object sender , EventArgs e )
		{
			AddWork();
		}

		private void btnDelWork_Click( object sender , EventArgs e )
		{
			MoveWork();
		}

		private void btnSum_Click( object sender , EventArgs e )
		{
			if ( m_work == null )
			{
				clsPub.ShowWarning( "项目中没有工程，无法汇总！" );
				return;
			}
			LoadTable();
		}

		private void btnPreview_Click( object sender , EventArgs e )
		{
			this.Preview( "Preview" );
		}

		private void btnPrint_Click( object sender , EventArgs e )
		{
			this.Preview( "Print" );
		}

		private void btnGroup_Click( object sender , EventArgs e )
		{
			m_WorkNumListTable.GroupByDE();
		}

		private void btnOut_Click( object sender , EventArgs e )
		{
			m_WorkNumSumTable.SaveDEFile(m_work);
		}

	}
}
