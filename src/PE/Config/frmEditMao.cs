/*
 * Edits an anchorage-length table stored as XML, with one grid row for each element and attributes
 * Rate, JRate, Dia, BH and Mao. The radio buttons choose the table file. Checking one calls
 * LoadFile, which copies the system table into m_path if that folder has none, then fills the
 * grid. The default button reloads from the System folder without writing anything. OK writes the
 * grid back to m_path under the selected file name. m_path, and m_standard when used, must be set
 * before the form loads, because Load triggers the first read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Config
{
	/// <summary>
	/// 锚固长度表：编辑 Mao00G101.xml / Mao03G101.xml，即 Ruler.clsFunction.MaoGuLen 查的表。
	/// 每行：钢筋级别(Rate)、抗震等级(JRate，如"1234"或"0")、直径(Dia："" / "≤25" / ">25" / "25")、
	/// 混凝土强度(BH："≥C30" / "&lt;C25" / "C30")、锚固长度(Mao，如"30*d")。按行序查，第一条符合的行有效。
	/// </summary>
	public class frmEditMao : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.DataGridView m_f;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colJRate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDia;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBH;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMao;
		private System.Windows.Forms.RadioButton rad00G101;
		private System.Windows.Forms.RadioButton rad03G101_1;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The folder of the tables, ending with a separator: System\ or the project's save folder.
		/// </summary>
		private string m_path = "";
		/// <summary>
		/// Text of the project's standard, compared on load with the name of enumStandard.图集00G101;
		/// an empty value selects 03G101-1.
		/// </summary>
		private string m_standard = "";
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 系统锚固表，文件夹由 Path 给出
		/// </summary>
		public frmEditMao()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 工程的锚固表：没有时先从 System 中复制
		/// </summary>
		public frmEditMao(string p_path, string p_standard)
		{
			m_path = p_path;
			m_standard = p_standard;
			InitializeComponent();
		}

		public string Path
		{
			get{return m_path;}
			set{m_path = value;}
		}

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
		private void InitializeComponent()
		{
			this.m_f = new System.Windows.Forms.DataGridView();
			this.colRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colJRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDia = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBH = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMao = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rad00G101 = new System.Windows.Forms.RadioButton();
			this.rad03G101_1 = new System.Windows.Forms.RadioButton();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackgroundColor = System.Drawing.SystemColors.Window;
			this.m_f.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colRate, this.colJRate, this.colDia, this.colBH, this.colMao});
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.RowHeadersWidth = 28;
			this.m_f.Size = new System.Drawing.Size(568, 352);
			this.m_f.TabIndex = 0;
			// 
			// colRate
			// 
			this.colRate.HeaderText = "钢筋级别";
			this.colRate.Name = "Rate";
			this.colRate.Width = 90;
			// 
			// colJRate
			// 
			this.colJRate.HeaderText = "抗震等级";
			this.colJRate.Name = "JRate";
			this.colJRate.Width = 90;
			// 
			// colDia
			// 
			this.colDia.HeaderText = "直径";
			this.colDia.Name = "Dia";
			this.colDia.Width = 90;
			// 
			// colBH
			// 
			this.colBH.HeaderText = "混凝土强度";
			this.colBH.Name = "BH";
			this.colBH.Width = 110;
			// 
			// colMao
			// 
			this.colMao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colMao.HeaderText = "锚固长度";
			this.colMao.Name = "Mao";
			// 
			// rad00G101
			// 
			this.rad00G101.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rad00G101.Location = new System.Drawing.Point(8, 364);
			this.rad00G101.Name = "rad00G101";
			this.rad00G101.Size = new System.Drawing.Size(64, 16);
			this.rad00G101.TabIndex = 1;
			this.rad00G101.Text = "00G101";
			this.rad00G101.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// rad03G101_1
			// 
			this.rad03G101_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rad03G101_1.Location = new System.Drawing.Point(72, 364);
			this.rad03G101_1.Name = "rad03G101_1";
			this.rad03G101_1.Size = new System.Drawing.Size(88, 16);
			this.rad03G101_1.TabIndex = 2;
			this.rad03G101_1.Text = "03G101-1";
			this.rad03G101_1.CheckedChanged += new System.EventHandler(this.rad_CheckedChanged);
			// 
			// btnDefault
			// 
			this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDefault.Location = new System.Drawing.Point(256, 360);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(104, 24);
			this.btnDefault.TabIndex = 3;
			this.btnDefault.Text = "默认值";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(376, 360);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 4;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(456, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			// 
			// frmEditMao
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(568, 397);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.rad03G101_1);
			this.Controls.Add(this.rad00G101);
			this.Controls.Add(this.m_f);
			this.Name = "frmEditMao";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "锚固长度";
			this.Load += new System.EventHandler(this.frmEditMao_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts on the project's standard; any standard other than 00G101 starts on 03G101-1.
		/// Checking the radio button loads the table.
		/// </summary>
		private void frmEditMao_Load(object sender, System.EventArgs e)
		{
			if(m_standard == Project.enumStandard.图集00G101.ToString())
				rad00G101.Checked = true;
			else
				rad03G101_1.Checked = true;
		}

		/// <summary>
		/// 当前图集的锚固表文件名
		/// </summary>
		private string GetFileName()
		{
			if(rad00G101.Checked)
				return "Mao00G101.xml";
			return "Mao03G101.xml";
		}

		/// <summary>
		/// Loads the table of the checked standard from the folder, copying the system table there
		/// first when the folder has none.
		/// </summary>
		private void LoadFile()
		{
			string l_path = m_path + GetFileName();
			string l_sysPath = Project.clsPub.Path + "System\\" + GetFileName();
			// The copy happens only when the folder has no table, so an edited project table is
			// kept; if neither file exists, the grid stays empty.
			if(!System.IO.File.Exists(l_path) && System.IO.File.Exists(l_sysPath))
				System.IO.File.Copy(l_sysPath, l_path, true);
			LoadFile(l_path);
		}

		/// <summary>
		/// Rebuilds the grid from a table file; a missing file leaves it empty.
		/// </summary>
		private void LoadFile(string p_fileName)
		{
			m_f.Rows.Clear();
			if(!System.IO.File.Exists(p_fileName)) return;
			System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();
			l_doc.XmlResolver = null;
			l_doc.Load(p_fileName);
			foreach(System.Xml.XmlNode l_node in l_doc.DocumentElement.ChildNodes)
			{
				System.Xml.XmlElement l_ele = l_node as System.Xml.XmlElement;
				// Non-element children such as XML comments are skipped, and GetAttribute returns
				// "" for a missing attribute.
				if(l_ele == null) continue;
				m_f.Rows.Add(new object[]{l_ele.GetAttribute("Rate"), l_ele.GetAttribute("JRate"),
					l_ele.GetAttribute("Dia"), l_ele.GetAttribute("BH"), l_ele.GetAttribute("Mao")});
			}
		}

		/// <summary>
		/// Writes every filled grid row, in grid order, as an "A" element under a "Mao" root.
		/// </summary>
		private void Save()
		{
			System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();
			System.Xml.XmlElement l_root = l_doc.CreateElement("Mao");
			foreach(DataGridViewRow l_row in m_f.Rows)
			{
				// The editing row at the bottom of the grid holds no data and would otherwise be
				// saved as an element with all attributes empty.
				if(l_row.IsNewRow) continue;
				System.Xml.XmlElement l_ele = l_doc.CreateElement("A");
				foreach(DataGridViewColumn l_col in m_f.Columns)
				{
					// Each column's Name becomes the attribute name, so renaming a column in the
					// designer changes the format that LoadFile reads back.
					l_ele.SetAttribute(l_col.Name, Project.clsPub.GetStringByObject(l_row.Cells[l_col.Index].Value));
				}
				l_root.AppendChild(l_ele);
			}
			l_doc.AppendChild(l_root);
			// Saves under the file name of the standard that is checked now; switching standards
			// reloads the grid, so unsaved edits to the other table are discarded.
			l_doc.Save(m_path + GetFileName());
		}

		private void rad_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both buttons raise this; only the one turned on loads.
			if(((RadioButton)sender).Checked)
				LoadFile();
		}

		/// <summary>
		/// Shows the system table without writing it; it is saved only on OK.
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			LoadFile(Project.clsPub.Path + "System\\" + GetFileName());
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// btnSure has DialogResult OK, so the dialog closes once Save returns.
			Save();
		}
	}
}
