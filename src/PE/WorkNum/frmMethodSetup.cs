/*
 * Edits building-method definitions through a directory tree beside an item grid. Selecting a tree
 * leaf loads that method's XML file into the grid. The edition chosen in btnKind and the
 * project-only toggle decide which of the system, user or project folders supply the file. Each
 * cell edit, row insert, row delete or paste writes the grid straight back through Save. Tree
 * edits go to an edition-specific directory file through SaveTree, and m_dt holds copied rows
 * until they are pasted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace PE.WorkNum
{
	/// <summary>
	/// frmMethodSetup 的摘要说明。
	/// </summary>
	public class frmMethodSetup : PE.FormDir.ImeForm
	{
		/// <summary>
		/// Built in Load, so it stays null until then, and btnKind_SelectedIndexChanged uses that
		/// null to skip reloading the tree.
		/// </summary>
		private PE.Component.clsTree m_tree;
		/// <summary>
		/// Project whose SavePath and database receive method files in project-only mode; when it
		/// is null, project-only mode and export are skipped.
		/// </summary>
		private PE.Work.clsWork m_work = null;

		private System.Windows.Forms.Panel pel;
		private System.Windows.Forms.ImageList imgList;
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.ToolStrip tlb;
		private System.Windows.Forms.ToolStripButton btnAddDir;
		private System.Windows.Forms.ToolStripButton btnAddDir_Child;
		private System.Windows.Forms.ToolStripButton btnAddMethod;
		private System.Windows.Forms.ToolStripButton btnDel;
		private System.Windows.Forms.ToolStripSeparator lie1;
		private System.Windows.Forms.ToolStripButton btnMoveUp;
		private System.Windows.Forms.ToolStripButton btnMoveDown;
		private System.Windows.Forms.ToolStripSeparator lie2;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnPast;
		private System.Windows.Forms.ToolStripSeparator lie3;
		private System.Windows.Forms.ToolStripButton btnAddRow;
		private System.Windows.Forms.ToolStripButton btnDelRow;
		private System.Windows.Forms.ToolStripSeparator lie4;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.ToolStripButton btnSend;
		/// <summary>
		/// Its text picks both the directory file and the pair of method folders; LoadOneMethod,
		/// Save and SaveTree test only for "L06J002", so any other value uses the default folders
		/// and MethodDir.xml.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox btnKind;
		/// <summary>
		/// Its Checked state is flipped by hand in its click handler and switches loading and
		/// saving to the project folder.
		/// </summary>
		private System.Windows.Forms.ToolStripButton btnSaveToWork;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public frmMethodSetup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// Use this constructor when a project is open; the parameterless one leaves m_work null.
		/// </summary>
		public frmMethodSetup(PE.Work.clsWork p_work)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			m_work = p_work;
			InitializeComponent();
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMethodSetup));
			this.pel = new System.Windows.Forms.Panel();
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.tlb = new System.Windows.Forms.ToolStrip();
			this.btnAddDir = new System.Windows.Forms.ToolStripButton();
			this.btnAddDir_Child = new System.Windows.Forms.ToolStripButton();
			this.btnAddMethod = new System.Windows.Forms.ToolStripButton();
			this.btnDel = new System.Windows.Forms.ToolStripButton();
			this.lie1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
			this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
			this.lie2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnPast = new System.Windows.Forms.ToolStripButton();
			this.lie3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnAddRow = new System.Windows.Forms.ToolStripButton();
			this.btnDelRow = new System.Windows.Forms.ToolStripButton();
			this.lie4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.btnSend = new System.Windows.Forms.ToolStripButton();
			this.btnKind = new System.Windows.Forms.ToolStripComboBox();
			this.btnSaveToWork = new System.Windows.Forms.ToolStripButton();
			this.pel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.tlb.SuspendLayout();
			this.SuspendLayout();
			// 
			// pel
			// 
			this.pel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pel.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.m_f});
			this.pel.Location = new System.Drawing.Point(0, 28);
			this.pel.Name = "pel";
			this.pel.Size = new System.Drawing.Size(695, 358);
			this.pel.TabIndex = 26;
			this.pel.Paint += new System.Windows.Forms.PaintEventHandler(this.pel_Paint);
			// 
			// m_f
			// 
			this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_f.BackColor = System.Drawing.Color.White;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = resources.GetString("m_f.ColumnInfo");
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(52, 45);
			this.m_f.Name = "m_f";
			this.m_f.Rows.DefaultSize = 18;
			this.m_f.Rows.MinSize = 22;
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(432, 254);
			this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
			this.m_f.TabIndex = 30;
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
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
			// 
			// tlb
			// 
			this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				 this.btnKind,
																				 this.btnAddDir,
																				 this.btnAddDir_Child,
																				 this.btnAddMethod,
																				 this.btnDel,
																				 this.lie1,
																				 this.btnMoveUp,
																				 this.btnMoveDown,
																				 this.lie2,
																				 this.btnCopy,
																				 this.btnPast,
																				 this.lie3,
																				 this.btnAddRow,
																				 this.btnDelRow,
																				 this.lie4,
																				 this.btnSave,
																				 this.btnSaveToWork,
																				 this.btnSend});
			this.tlb.Location = new System.Drawing.Point(0, 0);
			this.tlb.Name = "tlb";
			this.tlb.Size = new System.Drawing.Size(696, 25);
			this.tlb.TabIndex = 31;
			// 
			// btnAddDir
			// 
			this.btnAddDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDir.Image")));
			this.btnAddDir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAddDir.Name = "btnAddDir";
			this.btnAddDir.Size = new System.Drawing.Size(59, 22);
			this.btnAddDir.Text = "+目录";
			this.btnAddDir.ToolTipText = "添加目录";
			this.btnAddDir.Click += new System.EventHandler(this.btnAddDir_Click);
			// 
			// btnAddDir_Child
			// 
			this.btnAddDir_Child.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDir_Child.Image")));
			this.btnAddDir_Child.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAddDir_Child.Name = "btnAddDir_Child";
			this.btnAddDir_Child.Size = new System.Drawing.Size(71, 22);
			this.btnAddDir_Child.Text = "+子目录";
			this.btnAddDir_Child.ToolTipText = "添加子目录";
			this.btnAddDir_Child.Click += new System.EventHandler(this.btnAddDir_Child_Click);
			// 
			// btnAddMethod
			// 
			this.btnAddMethod.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMethod.Image")));
			this.btnAddMethod.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAddMethod.Name = "btnAddMethod";
			this.btnAddMethod.Size = new System.Drawing.Size(83, 22);
			this.btnAddMethod.Text = "+建筑做法";
			this.btnAddMethod.ToolTipText = "添加建筑做法";
			this.btnAddMethod.Click += new System.EventHandler(this.btnAddMethod_Click);
			// 
			// btnDel
			// 
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(51, 22);
			this.btnDel.Text = "删除";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// lie1
			// 
			this.lie1.Name = "lie1";
			this.lie1.Size = new System.Drawing.Size(6, 25);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
			this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(23, 22);
			this.btnMoveUp.Text = "上移";
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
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
			// lie2
			// 
			this.lie2.Name = "lie2";
			this.lie2.Size = new System.Drawing.Size(6, 25);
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
			// lie3
			// 
			this.lie3.Name = "lie3";
			this.lie3.Size = new System.Drawing.Size(6, 25);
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
			// btnDelRow
			// 
			this.btnDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelRow.Image = ((System.Drawing.Image)(resources.GetObject("btnDelRow.Image")));
			this.btnDelRow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelRow.Name = "btnDelRow";
			this.btnDelRow.Size = new System.Drawing.Size(23, 22);
			this.btnDelRow.Text = "删行";
			this.btnDelRow.Click += new System.EventHandler(this.btnDelRow_Click);
			// 
			// lie4
			// 
			this.lie4.Name = "lie4";
			this.lie4.Size = new System.Drawing.Size(6, 25);
			// 
			// btnSave
			// 
			this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(23, 22);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnSend
			// 
			this.btnSend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
			this.btnSend.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(23, 22);
			this.btnSend.Text = "导出";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnKind
			// 
			this.btnKind.AutoSize = false;
			this.btnKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.btnKind.Items.AddRange(new object[] {
														 "L96J002",
														 "L06J002"});
			this.btnKind.Name = "btnKind";
			this.btnKind.Size = new System.Drawing.Size(80, 20);
			this.btnKind.SelectedIndexChanged += new System.EventHandler(this.btnKind_SelectedIndexChanged);
			// 
			// btnSaveToWork
			// 
			this.btnSaveToWork.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSaveToWork.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveToWork.Image")));
			this.btnSaveToWork.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSaveToWork.Name = "btnSaveToWork";
			this.btnSaveToWork.Size = new System.Drawing.Size(23, 22);
			this.btnSaveToWork.Text = "设置为[仅保存到打开的工程]";
			this.btnSaveToWork.Click += new System.EventHandler(this.btnSaveToWork_Click);
			// 
			// frmMethodSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(696, 387);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tlb,
																		  this.pel});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMethodSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "建筑做法设置";
			this.Load += new System.EventHandler(this.frmMethodSetup_Load);
			this.pel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.tlb.ResumeLayout(false);
			this.tlb.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//数据成员
		DataTable m_dt = new DataTable();

		private void frmMethodSetup_Load(object sender, System.EventArgs e)
		{
			// Setting this before m_tree exists fires btnKind_SelectedIndexChanged while m_tree is
			// still null, so that handler returns early and the tree below loads MethodDir.xml
			// directly.
			btnKind.SelectedIndex = 0;
			// The tree always starts from the default directory file, matching index 0 selected
			// just above.
			string s = Project.clsPub.Path + @"\System\MethodDir.xml";
			m_tree = new PE.Component.clsTree(s,false);
			m_tree.Width = 240;
			m_tree.Dock = DockStyle.Left;
			m_tree.LabelEdit = true;
			m_tree.TabIndex = 0;
			m_tree.HideSelection = false;
			// Selecting any node reloads the grid from the file named by that node's text.
			m_tree.AfterSelect    +=new TreeViewEventHandler(OnTreeSelect);
			m_tree.AfterLabelEdit +=new NodeLabelEditEventHandler(OnTreeLabelEdit);

			m_f.Dock = DockStyle.Fill;
			Splitter splitter = new Splitter();
			splitter.Width = 3;
			splitter.Dock = DockStyle.Left;
			pel.Controls.AddRange(new Control[]{m_tree.Tree,splitter,m_f});

			pel.Controls.Add(m_tree.Tree);
		}
		private void OnTreeSelect(object sender, TreeViewEventArgs e)
		{
			LoadOneMethod();
		}
		private void LoadOneMethod()
		{
			// The node text doubles as the file name, so a method named X is read from X.xml, and
			// renaming a node points it at a different file.
			string text = m_tree.SelectedNode.Text;
			string s1 = Project.clsPub.Path + @"System\Method\";
			string s2 = Project.clsPub.Path + @"System\Method_User\";
			// Example: with L06J002 selected, s1 ends as the Method_User_L06J002 folder when a
			// user copy exists, and stays Method_L06J002 when none exists.
			string s3 = btnKind.Items[btnKind.SelectedIndex].ToString();
			if(s3 == "L06J002")
			{
				s1 = Project.clsPub.Path + @"System\Method_L06J002\";
				s2 = Project.clsPub.Path + @"System\Method_User_L06J002\";
			}
			
			if(System.IO.File.Exists(s2 + text + ".xml"))
			{
				s1 = s2;
			}
			// Order of precedence: the project copy wins over the user copy, which wins over the
			// system copy. The project copy is used only while "save to project only" is checked.
			if(m_work != null && btnSaveToWork.Checked && System.IO.File.Exists(m_work.SavePath + text + ".xml"))
			{
				s1 = m_work.SavePath;
			}

			// clsMethod is given a folder and a name, not a full file path.
			clsMethod method = new clsMethod(s1,text);


			// Row 0 is the header, so this clears every data row and keeps the header.
			m_f.Rows.Count = 1;
			for(int i=0;i<method.Count;i++)
			{
				// Grows the grid by one row per item, so grid row i+1 holds item i.
				m_f.Rows.Count += 1;
				int row = m_f.Rows.Count - 1;
				m_f[row,(int)enmCol.Name] = method.GetMethodUnit(i).Name;
				m_f[row,(int)enmCol.Unit] = method.GetMethodUnit(i).Unit;
				m_f[row,(int)enmCol.DE]   = method.GetMethodUnit(i).DE;
				m_f[row,(int)enmCol.SM]   = method.GetMethodUnit(i).SM;
			}
			// Pads the grid to 20 blank data rows below the header. For example, a method with 3
			// items shows rows 1–3 filled and rows 4–20 empty.
			if(m_f.Rows.Count < 21)
				m_f.Rows.Count = 21;
		}

		private void OnTreeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// BeginInvoke defers SaveTree until the label-edit event has finished, so the tree is
			// written after the node's new text has been applied.
			this.BeginInvoke(new MethodInvoker(SaveTree));
		}
		/// <summary>
		/// Writes the tree to the file of the edition currently selected in btnKind.
		/// </summary>
		private void SaveTree()
		{
			string s = btnKind.Items[btnKind.SelectedIndex].ToString();
			if(s == "L06J002")
			{
				m_tree.Save(Project.clsPub.Path + @"\System\MethodDir_L06J002.xml");

			}
			else
			{
				m_tree.Save(Project.clsPub.Path + @"\System\MethodDir.xml");
			}
		}
		private void Save()
		{
			// Only leaf nodes (methods) have item files; directories are saved through SaveTree.
			if(m_tree.GetNodeKind() != "Leaf")return;

			// The selected node's text names the file in every target folder.
			string text = m_tree.SelectedNode.Text;
			string s1 = Project.clsPub.Path + @"System\Method\" + text + ".xml";
			string s2 = Project.clsPub.Path + @"System\Method_User\";
			string s3 = btnKind.Items[btnKind.SelectedIndex].ToString();
			if(s3 == "L06J002")
			{
				s1 = Project.clsPub.Path + @"System\Method_L06J002\" + text + ".xml";
				s2 = Project.clsPub.Path + @"System\Method_User_L06J002\";
			}

			// Only the user folder is created here; the system folder and m_work.SavePath are not
			// checked.
			if(!System.IO.Directory.Exists(s2))
			{
				System.IO.Directory.CreateDirectory(s2);
			}


			// The grid, not the loaded file, is the source, so rows with a blank name disappear
			// from the saved file.
			clsMethod method = GetMethod();
			// In project-only mode the system and user files and the tree file are left untouched.
			if(m_work != null && btnSaveToWork.Checked)
			{
				method.Save(m_work.SavePath + text + ".xml");
				// Writes the same file name into the project database after writing the file.
				m_work.SaveToDB(text + ".xml");
			}
			else
			{
				// s1 is a full file path while s2 is only a folder. The same content goes to both
				// the system and the user folder.
				method.Save(s1);
				method.Save(s2 + text + ".xml");
				// Also rewrites the directory file, so the tree's current shape is stored with
				// each method save.
				SaveTree();
			}
		}
		private clsMethod GetMethod()
		{
			string text = m_tree.SelectedNode.Text;
			clsMethod method = new clsMethod();
			method.Name = text;
			// Starts at 1 to skip the header row.
			for(int i=1;i<m_f.Rows.Count;i++)
			{
				// Rows with a blank name are dropped, so the padding rows are never saved.
				if(Project.clsPub.GetStringByObject(m_f[i,(int)enmCol.Name]) != "")
				{
					method.AddMethodUnit(Project.clsPub.GetStringByObject(m_f[i,(int)enmCol.Name]),
						                 Project.clsPub.GetStringByObject(m_f[i,(int)enmCol.Unit]),
						                 Project.clsPub.GetStringByObject(m_f[i,(int)enmCol.DE]),
						                 Project.clsPub.GetStringByObject(m_f[i,(int)enmCol.SM]));
				}
			}
			return method;
		}

		private void m_f_Click(object sender, System.EventArgs e)
		{
			
		}


		/// <summary>
		/// Values must match the column order in the grid's ColumnInfo. SN in column 0 is never
		/// read or saved.
		/// </summary>
		private enum enmCol
		{
			SN = 0,
			Name,
			Unit,
			DE,
			SM
		}

		private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Every cell edit writes to disk at once, so there is no separate unsaved state.
			Save();
		}

		private void pel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void btnAddDir_Click(object sender, System.EventArgs e)
		{
			m_tree.AddDir("新目录");
		}

		private void btnAddDir_Child_Click(object sender, System.EventArgs e)
		{
			m_tree.AddChildDir("新目录");
		}

		private void btnAddMethod_Click(object sender, System.EventArgs e)
		{
			m_tree.AddLeaf("建筑做法");
		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			m_tree.MoveUp();
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			m_tree.MoveDown();
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if(m_tree.IsDelNode())
				m_tree.DelNode();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Columns are rebuilt on every copy, so the buffer always matches the grid's current
			// column count.
			m_dt.Rows.Clear();
			m_dt.Columns.Clear();
			// Starts at 1 to skip the SN column. Col1 maps to grid column 1, and so on.
			for(int i=1;i<m_f.Cols.Count;i++)
			{
				string sCol = "Col" + i;
				m_dt.Columns.Add(sCol);
			}
			for(int r=1;r<m_f.Rows.Count;r++)
			{
				// Only rows with a name are copied, so blank rows between items are squeezed out.
				if(Project.clsPub.GetStringByObject(m_f[r,(int)enmCol.Name]) != "")
				{
					DataRow dr = m_dt.NewRow();
					for(int c=1;c<m_f.Cols.Count;c++)
					{
						string sCol = "Col" + c;
						// Example: if the grid has the five enmCol columns, Cols.Count is 5, so
						// Col1 to Col4 hold Name, Unit, DE and SM.
						dr[sCol] = Project.clsPub.GetStringByObject(m_f[r,c]);
					}
					m_dt.Rows.Add(dr);
				}
			}
		}

		private void btnPast_Click(object sender, System.EventArgs e)
		{
			// Pasting overwrites from row 1 downward. Rows below the pasted block keep their old
			// values, and those values are saved too.
			int r = 0;
			// Example: a buffer of 3 rows fills grid rows 1 to 3, since buffer row r goes to grid
			// row r+1.
			for(;r<m_dt.Rows.Count;r++)
			{
				// Grows the grid one row at a time when the buffer has more rows than the grid.
				if(r+1 >= m_f.Rows.Count)
					m_f.Rows.Count += 1;
				for(int c=0;c<m_dt.Columns.Count;c++)
				{
					string v = "Col" + (c+1).ToString();
					// Buffer column Col(c+1) goes back to grid column c+1, which undoes the
					// one-column shift made in btnCopy_Click.
					m_f[r+1,c+1] = m_dt.Rows[r][v].ToString();
				}
			}
			// Save writes to whichever method is selected now, so copying from one leaf and
			// pasting into another copies items between methods.
			Save();
		}

		private void btnAddRow_Click(object sender, System.EventArgs e)
		{
			// Row 0 is the header, so nothing is inserted or removed while it is the current row.
			if(m_f.Row > 0)
			{
				// Inserts a blank row above the current one; GetMethod drops that blank row, so
				// the saved item list is unchanged until the row gets a name.
				m_f.Rows.Insert(m_f.Row);
				Save();
				m_f.Focus();
			}
		}
		private void btnDelRow_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row > 0)
			{
				// Removing the row and saving drops that item from the file at once.
				m_f.Rows.Remove(m_f.Row);
				Save();
				m_f.Focus();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Save();
		}

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			// Without a project there is nowhere to send, so the click does nothing.
			if(m_work != null)
			{
				// Sends what the grid currently shows, whether or not it has been saved.
				m_work.WorkEditor.OtherParaTable.FillMethod(GetMethod());
			}
		}
		

		private void btnKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Guards the call made during Load, before the tree has been built.
			if(m_tree == null)return;

			string s = btnKind.Items[btnKind.SelectedIndex].ToString();
			if(s == "L06J002")
			{
				string s1 = Project.clsPub.Path + @"\System\MethodDir_L06J002.xml";
				// Clears the nodes before loading, so nodes from the other edition are not kept.
				m_tree.Nodes.Clear();
				m_tree.Load(s1);
			}
			else if(s == "L96J002")
			{
				string s1 = Project.clsPub.Path + @"\System\MethodDir.xml";
				m_tree.Nodes.Clear();
				m_tree.Load(s1);
			}
		}

		private void btnSaveToWork_Click(object sender, System.EventArgs e)
		{
			// Reloads so the grid shows whichever copy now takes precedence.
			btnSaveToWork.Checked = !btnSaveToWork.Checked;
			LoadOneMethod();
		}

	}
}
