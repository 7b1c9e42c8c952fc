/*
 * Edits two diameter-to-value tables, each shown in its own grid, kept in an XML file under the
 * program path. When the form loads, every child element of the file's root is routed by its Kind
 * attribute to one grid and its D children become rows. Add and delete buttons insert a blank row
 * above the current one or remove it. Clicking OK rebuilds the whole file from both grids, writing
 * back the Kind text remembered at load, and Escape or Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PE.FormDir;

namespace PE.Config
{
	/// <summary>
	/// Dialog editing two diameter-to-weight tables, loaded from and saved to System\GangJ.XML
	/// under the program path.
	/// </summary>
	public class frmDensity : ImeForm
	{
		/// <summary>
		/// Holds the first table: column 1 is the diameter, column 2 the value, and row 0 is the
		/// fixed caption row.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f1;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Button btnAdd1;
		private System.Windows.Forms.Button btnDel1;
		private System.Windows.Forms.Button btnAdd2;
		private System.Windows.Forms.Button btnDel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		private C1.Win.C1FlexGrid.C1FlexGrid m_f2;
		private string m_Rate1 = "";
		private string m_Rate2 = "";
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null; 
		public frmDensity()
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
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDensity));
            this.m_f1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.lbl = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd1 = new System.Windows.Forms.Button();
            this.btnDel1 = new System.Windows.Forms.Button();
            this.btnAdd2 = new System.Windows.Forms.Button();
            this.btnDel2 = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.m_f2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_f1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_f2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_f1
            // 
            this.m_f1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_f1.BackColor = System.Drawing.Color.White;
            this.m_f1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f1.ColumnInfo = "3,1,0,0,0,75,Columns:0{Width:30;}\t1{Width:80;Caption:\"直径\";TextAlign:CenterCenter;" +
                "TextAlignFixed:CenterCenter;}\t2{Width:100;Caption:\"比重\";TextAlign:RightCenter;T" +
                "extAlignFixed:CenterCenter;}\t";
            this.m_f1.ExtendLastCol = true;
            this.m_f1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f1.Location = new System.Drawing.Point(2, 27);
            this.m_f1.Name = "m_f1";
            this.m_f1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f1.Size = new System.Drawing.Size(230, 152);
            this.m_f1.TabIndex = 17;
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(3, 10);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(200, 16);
            this.lbl.TabIndex = 18;
            this.lbl.Text = "一级钢、二级钢、三级钢比重：";
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(275, 9);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(176, 16);
            this.lbl2.TabIndex = 20;
            this.lbl2.Text = "冷轧扭比重：";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(432, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 24);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "取消";
            // 
            // btnAdd1
            // 
            this.btnAdd1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd1.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd1.Image")));
            this.btnAdd1.Location = new System.Drawing.Point(240, 32);
            this.btnAdd1.Name = "btnAdd1";
            this.btnAdd1.Size = new System.Drawing.Size(26, 24);
            this.btnAdd1.TabIndex = 23;
            this.btnAdd1.Click += new System.EventHandler(this.btnAdd1_Click);
            // 
            // btnDel1
            // 
            this.btnDel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel1.Image = ((System.Drawing.Image)(resources.GetObject("btnDel1.Image")));
            this.btnDel1.Location = new System.Drawing.Point(240, 57);
            this.btnDel1.Name = "btnDel1";
            this.btnDel1.Size = new System.Drawing.Size(26, 24);
            this.btnDel1.TabIndex = 24;
            this.btnDel1.Click += new System.EventHandler(this.btnDel1_Click);
            // 
            // btnAdd2
            // 
            this.btnAdd2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd2.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd2.Image")));
            this.btnAdd2.Location = new System.Drawing.Point(512, 24);
            this.btnAdd2.Name = "btnAdd2";
            this.btnAdd2.Size = new System.Drawing.Size(26, 24);
            this.btnAdd2.TabIndex = 25;
            this.btnAdd2.Click += new System.EventHandler(this.btnAdd2_Click);
            // 
            // btnDel2
            // 
            this.btnDel2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel2.Image = ((System.Drawing.Image)(resources.GetObject("btnDel2.Image")));
            this.btnDel2.Location = new System.Drawing.Point(512, 49);
            this.btnDel2.Name = "btnDel2";
            this.btnDel2.Size = new System.Drawing.Size(26, 24);
            this.btnDel2.TabIndex = 26;
            this.btnDel2.Click += new System.EventHandler(this.btnDel2_Click);
            // 
            // btnSure
            // 
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSure.Location = new System.Drawing.Point(360, 192);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(67, 24);
            this.btnSure.TabIndex = 27;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // m_f2
            // 
            this.m_f2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_f2.BackColor = System.Drawing.Color.White;
            this.m_f2.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f2.ColumnInfo = "3,1,0,0,0,75,Columns:0{Width:30;}\t1{Width:80;Caption:\"直径\";TextAlign:CenterCenter;" +
                "TextAlignFixed:CenterCenter;}\t2{Width:100;Caption:\"比重\";TextAlign:RightCenter;T" +
                "extAlignFixed:CenterCenter;}\t";
            this.m_f2.ExtendLastCol = true;
            this.m_f2.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f2.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f2.Location = new System.Drawing.Point(275, 25);
            this.m_f2.Name = "m_f2";
            this.m_f2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f2.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f2.Size = new System.Drawing.Size(230, 152);
            this.m_f2.TabIndex = 28;
            // 
            // frmDensity
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(554, 231);
            this.Controls.Add(this.m_f2);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnDel2);
            this.Controls.Add(this.btnAdd2);
            this.Controls.Add(this.btnDel1);
            this.Controls.Add(this.btnAdd1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.m_f1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDensity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "密度";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDensity_KeyDown);
            this.Load += new System.EventHandler(this.frmDensity_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_f1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_f2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region control event

		private void btnAdd1_Click(object sender, System.EventArgs e)
		{
			// Acts when a data row is current, never on the caption row, or when the grid has no data row yet.
			if(m_f1.Row>0) 
			{
				// The new blank row goes above the current one.
				m_f1.Rows.Insert(m_f1.Row);	
				m_f1.Focus();
			}
			else if(m_f1.Rows.Count==1)
			{
				// With only the caption row present, Row is not above 0, so the first data row is
				// appended at the end instead of inserted.
				m_f1.Rows.Count = m_f1.Rows.Count + 1;
				m_f1.Focus();
			}
		}
		private void btnDel1_Click(object sender, System.EventArgs e)
		{
			// Removes the current data row; when no data row is current nothing happens.
			if(m_f1.Row>0) 
			{
				m_f1.Rows.Remove(m_f1.Row);	
				m_f1.Focus();
			}
		}
		private void btnAdd2_Click(object sender, System.EventArgs e)
		{
			// Same rules as btnAdd1_Click, applied to the second grid.
			if(m_f2.Row>0) 
			{
				m_f2.Rows.Insert(m_f2.Row);	
				m_f2.Focus();
			}
			else if(m_f2.Rows.Count==1)
			{
				m_f2.Rows.Count = m_f2.Rows.Count + 1;
				m_f2.Focus();
			}
		}
		private void btnDel2_Click(object sender, System.EventArgs e)
		{
			if(m_f2.Row>0) 
			{
				m_f2.Rows.Remove(m_f2.Row);	
				m_f2.Focus();
			}
		}
		#endregion

		#region function

		private void LoadDensity()
		{
			// Only the first grid is cleared here; the second is cleared only when an element is
			// routed to it.
			m_f1.Rows.Count = 1;
			//读出主数据
			string xmlPath = Project.clsPub.Path+"System\\GangJ.XML";
			// With no file both grids keep their rows and both Kind values stay empty, so a later
			// Save writes empty Kind attributes.
			if(System.IO.File.Exists(xmlPath))
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.Load(xmlPath);
				System.Xml.XmlElement root = xmlDoc.DocumentElement;
				System.Xml.XmlElement x;
				foreach(object obj in root.ChildNodes)
				{
					// Every child of the root must be an element with a Kind attribute, or the
					// cast or the InnerText read throws.
					x = (System.Xml.XmlElement) obj;
					// A Kind containing "A" fills the first grid and any other element fills the
					// second. Each load clears its grid, so with several elements of one kind the
					// last one read wins.
					if(x.Attributes["Kind"].InnerText.IndexOf("A")>= 0)
					{
						// The Kind text is kept so Save writes it back unchanged. Without a file
						// it stays empty.
						m_Rate1 = x.Attributes["Kind"].InnerText;
						LoadDensity(x,m_f1);
					}
					else
					{
						m_Rate2 = x.Attributes["Kind"].InnerText;
						LoadDensity(x,m_f2);
					}
				}
			}
		}
		private void LoadDensity(System.Xml.XmlElement p_ele,C1.Win.C1FlexGrid.C1FlexGrid p_f)
		{
			// Row 0 is the fixed caption row, so one row means no data and rows are filled from 1.
			p_f.Rows.Count = 1;
			int r = 0;
			System.Xml.XmlElement x ;
			foreach(object obj in p_ele.ChildNodes)
			{
				// Each child becomes one row, read as an element carrying Dia and Density
				// attributes.
				x = (System.Xml.XmlElement) obj;
				// The grid grows by one row per child, so r always names the newest row; three D
				// children give Rows.Count 4 and fill rows 1 to 3.
				p_f.Rows.Count = p_f.Rows.Count + 1;
				r ++;
				p_f[r,1] = x.Attributes["Dia"].InnerText; 
				p_f[r,2] = x.Attributes["Density"].InnerText; 
			}
		}

		private void Save()
		{
			// The whole file is rebuilt from both grids, A then B, with blank rows included.
			string xmlPath = Project.clsPub.Path+"System\\GangJ.XML";
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			System.Xml.XmlElement root = xmlDoc.CreateElement("GangJ");
			System.Xml.XmlElement element = xmlDoc.CreateElement("A");
			System.Xml.XmlAttribute xmlAtt = xmlDoc.CreateAttribute("Name");

			xmlAtt.InnerText = "一二级钢";
			element.Attributes.Append(xmlAtt);
			xmlAtt = xmlDoc.CreateAttribute("Kind");
			xmlAtt.InnerText = m_Rate1;
			element.Attributes.Append(xmlAtt);

			System.Xml.XmlElement elementSub;
			// Each data row becomes one D element with Dia and Density attributes, the same shape
			// LoadDensity reads back.
			for(int row=1;row<m_f1.Rows.Count;++row)
			{
				elementSub = xmlDoc.CreateElement("D");
				xmlAtt = xmlDoc.CreateAttribute("Dia");
				xmlAtt.InnerText = Project.clsPub.GetStringByObject(m_f1[row,1]);
				elementSub.Attributes.Append(xmlAtt);
				xmlAtt = xmlDoc.CreateAttribute("Density");
				xmlAtt.InnerText = Project.clsPub.GetStringByObject(m_f1[row,2]);
				elementSub.Attributes.Append(xmlAtt);
				element.AppendChild(elementSub);
			}

			// On reload, routing goes by the Kind text and not by these element names, so this
			// first table returns to m_f1 only when m_Rate1 contains "A".
			System.Xml.XmlElement element2 = xmlDoc.CreateElement("B");
			xmlAtt = xmlDoc.CreateAttribute("Name");
			xmlAtt.InnerText = "冷轧扭";
			element2.Attributes.Append(xmlAtt);
			xmlAtt = xmlDoc.CreateAttribute("Kind");
			xmlAtt.InnerText = m_Rate2;
			element2.Attributes.Append(xmlAtt);

			for(int row=1;row<m_f2.Rows.Count;++row)
			{
				elementSub = xmlDoc.CreateElement("D");
				xmlAtt = xmlDoc.CreateAttribute("Dia");
				xmlAtt.InnerText = Project.clsPub.GetStringByObject(m_f2[row,1]);
				elementSub.Attributes.Append(xmlAtt);
				xmlAtt = xmlDoc.CreateAttribute("Density");
				xmlAtt.InnerText = Project.clsPub.GetStringByObject(m_f2[row,2]);
				elementSub.Attributes.Append(xmlAtt);
				element2.AppendChild(elementSub);
			}

			root.AppendChild(element);
			root.AppendChild(element2);
			xmlDoc.AppendChild(root);
			// This overwrites any existing file, and the System folder must already exist or the
			// save throws.
			xmlDoc.Save(xmlPath);
		}
		#endregion
		#region windows event

		private void frmDensity_Load(object sender, System.EventArgs e)
		{
			// Runs after InitializeComponent has built both grids, so their caption rows exist
			// before any data row is added.
			LoadDensity();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// btnSure has DialogResult OK, so the form closes after this returns and the file is
			// written first.
			Save();
		}

		private void frmDensity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape reaches the form even while a grid has focus.
			if(e.KeyCode==Keys.Escape) Close();
		}
		#endregion
	}
}
