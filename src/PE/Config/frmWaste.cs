/*
 * Form that edits waste tables. The left grid m_f_tree lists the table names from WasteIndex.xml.
 * The right grid m_f shows the selected table's Rate, Dia, Waste1 and Waste2 rows in the same XML
 * layout clsWaste reads. On load it sets the headers, fills the name list and shows the table for
 * the first name. Selecting another name reloads the right grid. Save rewrites WasteIndex.xml from
 * the left grid and the selected table's file from the right grid. Add and Delete change only the
 * grid until Save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System.IO;
using System.Xml;
using Project;
using PE.FormDir;

namespace PE.Config
{
	public class frmWaste : ImeForm
	{
		/// <summary>
		/// Name list with one name per row in column 0. It has no fixed row, so row 0 is the first
		/// name.
		/// </summary>
		C1.Win.C1FlexGrid.C1FlexGrid m_f_tree;
		/// <summary>
		/// Table grid. Row 0 is the header, column 0 is left empty and the data sits in columns 1
		/// to 4, set up in frmWaste_Load.
		/// </summary>
		C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmWaste()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmWaste));
			this.m_f_tree = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f_tree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f_tree
			// 
			this.m_f_tree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.m_f_tree.BackColor = System.Drawing.SystemColors.Window;
			this.m_f_tree.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f_tree.ColumnInfo = "1,0,0,0,0,75,Columns:";
			this.m_f_tree.ExtendLastCol = true;
			this.m_f_tree.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f_tree.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f_tree.Location = new System.Drawing.Point(0, 0);
			this.m_f_tree.Name = "m_f_tree";
			this.m_f_tree.Rows.Fixed = 0;
			this.m_f_tree.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f_tree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f_tree.Size = new System.Drawing.Size(216, 336);
			this.m_f_tree.TabIndex = 17;
			this.m_f_tree.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_tree_AfterRowColChange);
			// 
			// m_f
			// 
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(216, 0);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(392, 336);
			this.m_f.TabIndex = 18;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(432, 344);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 19;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(512, 344);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 20;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.Location = new System.Drawing.Point(8, 344);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 21;
			this.btnAdd.Text = "添加";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDel.Location = new System.Drawing.Point(96, 344);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(72, 24);
			this.btnDel.TabIndex = 22;
			this.btnDel.Text = "删除";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// frmWaste
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(608, 381);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.m_f);
			this.Controls.Add(this.m_f_tree);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmWaste";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "钢筋损耗设置";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWaste_KeyDown);
			this.Load += new System.EventHandler(this.frmWaste_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f_tree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 加载损耗索引
		/// <summary>
		/// Appends one row per index entry without clearing first, so a second call would duplicate
		/// the list. Row i holds the i-th Name.
		/// </summary>
		public void LoadWasteIndex()
		{
			string path = clsPub.Path+"System\\WasteIndex.xml";
				
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				int i=0;
				foreach(Object item in RootNode.ChildNodes)
				{
					m_f_tree.Rows.Count+=1;
					
					XmlElement ele = (XmlElement)item;
					m_f_tree[i,0] = ele.Attributes["Name"].InnerText;
				
					i=i+1;
				}	

			}
		}
		#endregion

		#region 加载损耗
		/// <summary>
		/// Cuts the grid back to its header row first, so rows of the previously shown table
		/// vanish. It falls back to the no-waste file as clsWaste does. i is incremented before
		/// writing because row 0 is the header.
		/// </summary>
		public void LoadWaste(string p_name)
		{
			m_f.Rows.Count = 1;
			string path = clsPub.Path+"System\\"+p_name+".xml";		
			if(!File.Exists(path)) path = clsPub.Path+"System\\无损耗.xml";
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				int i=0;
				foreach(Object item in RootNode.ChildNodes)
				{					
					m_f.Rows.Count+=1;

					i=i+1;
					XmlElement ele = (XmlElement)item;
					m_f[i,1] = ele.Attributes["Rate"].InnerText;
					m_f[i,2] = ele.Attributes["Dia"].InnerText;
					m_f[i,3] = ele.Attributes["Waste1"].InnerText;
					m_f[i,4] = ele.Attributes["Waste2"].InnerText;
				}	

			}
		}
		#endregion

		#region 保存
		/// <summary>
		/// Overwrites both files without asking.
		/// </summary>
		public void Save()
		{
			#region 损耗名称
			string path = clsPub.Path+"System\\WasteIndex.xml";		
			XmlDocument m_XmlDoc = new XmlDocument();
			XmlElement BTNode = m_XmlDoc.CreateElement("WasteIndex");
			int i=0;
			while(i<m_f_tree.Rows.Count)
			{
				// Blank name rows are left out of the index but stay in the grid.
				if(clsPub.GetStringByObject(m_f_tree[i,0])!="")
				{
					XmlElement stepNode1 = m_XmlDoc.CreateElement("A");
					XmlAttribute att1 = m_XmlDoc.CreateAttribute("Name");att1.InnerText = clsPub.GetStringByObject(m_f_tree[i,0]);stepNode1.Attributes.Append(att1);
					 BTNode.AppendChild(stepNode1);
				}
				i=i+1;
			}
			m_XmlDoc.AppendChild(BTNode);
			m_XmlDoc.Save(path);
			#endregion

			#region 损耗值
			// The table is written under the name in the selected row. If that row was renamed,
			// the loaded rows go to a file with the new name and the old file is left as it was. A
			// blank name writes no table file.
			string name = m_f_tree.Row>=0 ? clsPub.GetStringByObject(m_f_tree[m_f_tree.Row,0]) : "";
			if(name!="")
			{
				path = clsPub.Path+"System\\"+name+".xml";		
				XmlDocument m_XmlDoc2 = new XmlDocument();
				XmlElement BTNode2 = m_XmlDoc2.CreateElement("Waste");
				i=1;
				// Every data row is written, including empty ones, as an A element with four
				// attributes.
				while(i<m_f.Rows.Count)
				{
					XmlElement stepNode2 = m_XmlDoc2.CreateElement("A");
					XmlAttribute att5 = m_XmlDoc2.CreateAttribute("Rate");att5.InnerText = clsPub.GetStringByObject(m_f[i,1]);stepNode2.Attributes.Append(att5);
					XmlAttribute att6 = m_XmlDoc2.CreateAttribute("Dia");att6.InnerText = clsPub.GetStringByObject(m_f[i,2]);stepNode2.Attributes.Append(att6);					
					XmlAttribute att7 = m_XmlDoc2.CreateAttribute("Waste1");att7.InnerText = clsPub.GetStringByObject(m_f[i,3]);stepNode2.Attributes.Append(att7);
					XmlAttribute att8 = m_XmlDoc2.CreateAttribute("Waste2");att8.InnerText = clsPub.GetStringByObject(m_f[i,4]);stepNode2.Attributes.Append(att8);				
					BTNode2.AppendChild(stepNode2);
					i=i+1;
				}
				m_XmlDoc2.AppendChild(BTNode2);
				m_XmlDoc2.Save(path);	
			}
			#endregion	
		}
		#endregion
	
		/// <summary>
		/// Inserts a blank row at the selected position, pushing the current name down. With no
		/// rows at all, it creates the first row.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(m_f_tree.Row>=0)
				m_f_tree.Rows.Insert(m_f_tree.Row);
			else if(m_f_tree.Rows.Count==0)
				m_f_tree.Rows.Count=1;
		}

		/// <summary>
		/// Removes the name from the grid only. Its table file stays on disk, and the index drops
		/// the name at the next Save.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if(m_f_tree.Row>=0)
				m_f_tree.Rows.Remove(m_f_tree.Row);
		}

		private void frmWaste_Load(object sender, System.EventArgs e)
		{
			#region 表头
			m_f_tree.Cols[0].TextAlign = TextAlignEnum.LeftCenter;

			m_f.Cols.Count = 5;
			m_f.Cols[0].Width = 20;
			m_f.Cols[1].Width = 100;
			m_f.Cols[2].Width = 50;
			m_f.Cols[3].Width = 100;
			m_f.Cols[4].Width = 100;
			m_f[0,1] = "等级";
			m_f[0,2] = "直径";
			m_f[0,3] = "现浇损耗";
			m_f[0,4] = "预制损耗";
			m_f.Cols[1].TextAlignFixed = TextAlignEnum.CenterCenter;
			m_f.Cols[2].TextAlignFixed = TextAlignEnum.CenterCenter;
			m_f.Cols[3].TextAlignFixed = TextAlignEnum.CenterCenter;
			m_f.Cols[4].TextAlignFixed = TextAlignEnum.CenterCenter;
			m_f.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
			m_f.Cols[2].TextAlign = TextAlignEnum.CenterCenter;
			m_f.Cols[3].TextAlign = TextAlignEnum.RightCenter;
			m_f.Cols[4].TextAlign = TextAlignEnum.RightCenter;
			#endregion

			LoadWasteIndex();
			// Shows the first listed table. LoadWaste falls back to the no-waste file when no file
			// exists for that name.
			string name = clsPub.GetStringByObject(m_f_tree[0,0]);
			LoadWaste(name);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Runs on each cell change. A blank name shows the no-waste table.
		/// </summary>
		private void m_f_tree_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			string name = m_f_tree.Row>=0 ? clsPub.GetStringByObject(m_f_tree[m_f_tree.Row,0]) : "";
			if(name!="")
				LoadWaste(name);
			else
				LoadWaste("无损耗");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// KeyPreview is on, so Escape closes the form from any child control, and unsaved edits
		/// are discarded.
		/// </summary>
		private void frmWaste_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
				this.Close(); 		
		}	
	}
}
