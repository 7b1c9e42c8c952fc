/*
 * Dialog that edits a tree of named rule values with descriptions, stored per standard as
 * Ruler00G101.xml or Ruler03G101.xml under m_path. The radio buttons choose the standard, and the
 * Load event and each radio change reload the grid from that standard's file. A missing file is
 * first copied from the program's System folder. OK writes the grid back to the chosen file and
 * records its name in SaveFileName. Default shows the System template without writing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Config
{
	/// <summary>
	/// 计算规则
	/// </summary>
	public class frmEditRuler : PE.FormDir.ImeForm
	{
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rad03G101_1;
		private System.Windows.Forms.RadioButton rad00G101;
        /// <summary>
        /// File names are appended directly to this prefix, so it must end with a path separator.
        /// </summary>
        private string m_path = "";
		/// <summary>
		/// Stays empty until Save runs, then holds the bare file name without the path.
		/// </summary>
		private string m_saveFileName = "";
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        public frmEditRuler(string p_path)
        {
            m_path = p_path;
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
			// Handlers are already wired, so checking the button here fires CheckedChanged and
			// loads the grid before the Load event loads it again.
			rad03G101_1.Checked = true;
        }
		public frmEditRuler(string p_path,string p_standard)
		{
			m_path = p_path;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Any value other than the 03G101 enum name, null included, selects 00G101.
			if(p_standard == Project.enumStandard.图集03G101.ToString())
				rad03G101_1.Checked = true;
			else
				rad00G101.Checked = true;
		}
		public string SaveFileName
		{
			get{return m_saveFileName;}


		}

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnDefault;

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEditRuler));
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rad03G101_1 = new System.Windows.Forms.RadioButton();
			this.rad00G101 = new System.Windows.Forms.RadioButton();
			this.btnDefault = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.m_f.ColumnInfo = "4,1,0,0,0,75,Columns:0{Width:28;TextAlign:CenterCenter;TextAlignFixed:CenterCente" +
				"r;}\t1{Width:180;Caption:\"名称\";TextAlign:LeftCenter;TextAlignFixed:CenterCenter;}" +
				"\t2{Width:100;Caption:\"值\";TextAlign:LeftCenter;TextAlignFixed:CenterCenter;}\t3{Cap" +
				"tion:\"说明\";TextAlign:LeftCenter;TextAlignFixed:CenterCenter;}\t";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.Rows.Count = 10;
			this.m_f.Rows.MinSize = 20;
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(568, 352);
			this.m_f.TabIndex = 18;
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(376, 360);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 19;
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
			this.btnCancel.TabIndex = 20;
			this.btnCancel.Text = "取消";
			// 
			// rad03G101_1
			// 
			this.rad03G101_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rad03G101_1.Location = new System.Drawing.Point(72, 360);
			this.rad03G101_1.Name = "rad03G101_1";
			this.rad03G101_1.Size = new System.Drawing.Size(88, 16);
			this.rad03G101_1.TabIndex = 27;
			this.rad03G101_1.Text = "03G101-1";
			this.rad03G101_1.CheckedChanged += new System.EventHandler(this.rad03G101_1_CheckedChanged);
			// 
			// rad00G101
			// 
			this.rad00G101.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rad00G101.Location = new System.Drawing.Point(8, 360);
			this.rad00G101.Name = "rad00G101";
			this.rad00G101.Size = new System.Drawing.Size(64, 16);
			this.rad00G101.TabIndex = 26;
			this.rad00G101.Text = "00G101";
			this.rad00G101.CheckedChanged += new System.EventHandler(this.rad00G101_CheckedChanged);
			// 
			// btnDefault
			// 
			this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDefault.Location = new System.Drawing.Point(256, 360);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(104, 24);
			this.btnDefault.TabIndex = 28;
			this.btnDefault.Text = "默认值";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// frmEditRuler
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(568, 397);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.rad03G101_1);
			this.Controls.Add(this.rad00G101);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmEditRuler";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "计算规则";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEditRuler_KeyDown);
			this.Load += new System.EventHandler(this.frmEditRuler_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        private void frmEditRuler_Load(object sender, System.EventArgs e)
        {
            
            LoadFile();
        }
        /// <summary>
        /// Picks the file for the checked standard and seeds it from the System copy only when it
        /// is missing, so existing edits are never overwritten. With neither button checked the
        /// path stays empty, and the grid is left with only its header.
        /// </summary>
        public  void LoadFile()
        {
			string l_path = "";
			if(rad00G101.Checked)
			{
				l_path = m_path + "Ruler00G101.xml";
				if(!System.IO.File.Exists(l_path))
				{
					System.IO.File.Copy(Project.clsPub.Path + "System\\Ruler00G101.xml",l_path,true);
				}
			}
			else
			{
				if(rad03G101_1.Checked)
				{
					l_path = m_path + "Ruler03G101.xml";
					if(!System.IO.File.Exists(l_path))
					{

						System.IO.File.Copy(Project.clsPub.Path + "System\\Ruler03G101.xml",l_path,true);
					}
				}
                
			}
			LoadFile(l_path);
        }
        /// <summary>
        /// Column 0 shows the tree symbols, and columns 1 to 3 take the Name, Value and SM
        /// attributes of each root child. Its Level attribute becomes the row's node level. A
        /// missing file leaves just the header row.
        /// </summary>
        public  void LoadFile(string p_name)
        {
			m_f.Tree.Column = 0;
			m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			// Keeps only the fixed header row, so rows from a previous load are discarded.
			m_f.Rows.Count =1;
            string l_fileName = p_name;
            if (System.IO.File.Exists(l_fileName))
            {
                System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();
                l_doc.XmlResolver = null;
                l_doc.Load(l_fileName);
                System.Xml.XmlElement l_root = l_doc.DocumentElement;
                int l_rowIndex = 0;
                foreach (object p_node in l_root.ChildNodes)
                {
					m_f.Rows.Count++;
					l_rowIndex ++;
                    System.Xml.XmlElement l_ele = (System.Xml.XmlElement) p_node;
					m_f[l_rowIndex,1] = l_ele.Attributes["Name"].InnerText;
					m_f[l_rowIndex,2] = l_ele.Attributes["Value"].InnerText;
					m_f[l_rowIndex,3] = l_ele.Attributes["SM"].InnerText;
					int l_level  = Project.clsPub.ToInt(l_ele.Attributes["Level"].InnerText);
					m_f.Rows[l_rowIndex].IsNode = true;
					m_f.Rows[l_rowIndex].Node.Level = l_level;
                }
            }
            // Row 0 is the header, so the scan starts at 1. Every level-1 node is collapsed,
            // hiding its deeper children. For levels 0, 1 and 2, only the first two rows stay
            // visible.
            for(int l_i = 1;l_i < m_f.Rows.Count ;l_i ++)
            {
				if(m_f.Rows[l_i].Node.Level==1)
					m_f.Rows[l_i].Node.Expanded = false;
            }

        }
		/// <summary>
		/// Rebuilds the whole file from the grid, one A element per data row. Level is saved so
		/// that LoadFile can rebuild the same tree.
		/// </summary>
		private void Save()
		{
			System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();

			System.Xml.XmlElement l_root = l_doc.CreateElement("Ruler");
			for(int l_row= 1;l_row<m_f.Rows.Count;l_row++)
			{
				System.Xml.XmlElement l_ele = l_doc.CreateElement("A");
				System.Xml.XmlAttribute l_att = l_doc.CreateAttribute("Name");
				l_att.InnerText = Project.clsPub.GetStringByObject(m_f[l_row,1]);
				l_ele.Attributes.Append(l_att);
				l_att = l_doc.CreateAttribute("Value");
				l_att.InnerText = Project.clsPub.GetStringByObject(m_f[l_row,2]);
				l_ele.Attributes.Append(l_att);

				l_att = l_doc.CreateAttribute("SM");
				l_att.InnerText = Project.clsPub.GetStringByObject(m_f[l_row,3]);
				l_ele.Attributes.Append(l_att);
				int l_level = m_f.Rows[l_row].Node.Level;
				l_att = l_doc.CreateAttribute("Level");
				l_att.InnerText = l_level.ToString();
				l_ele.Attributes.Append(l_att);
				l_root.AppendChild(l_ele);
			}
			l_doc.AppendChild(l_root);
			string l_path="";
			if(rad00G101.Checked)
			{
				l_path = m_path + "Ruler00G101.xml";
				m_saveFileName = "Ruler00G101.xml";
			}
			else
			{
				if(rad03G101_1.Checked)
				{
					l_path = m_path + "Ruler03G101.xml";
					m_saveFileName = "Ruler03G101.xml";
				}
			}
			// Overwrites the per-project file of the checked standard, and the System template is
			// left unchanged.
			l_doc.Save(l_path);

            return;
		}
        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes after Save returns.
        /// </summary>
        private void btnSure_Click(object sender, System.EventArgs e)
        {
            Save();
        }

		private void rad00G101_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadFile();
		}

		private void rad03G101_1_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadFile();
		}

		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
		// Only the value and description columns are editable, and the tree and name columns stay
		// locked.
		if(m_f.Col >1)
			m_f.AllowEditing = true;
		else
			m_f.AllowEditing = false;

		}

		/// <summary>
		/// Fills the grid from the System template without touching disk, so the defaults persist
		/// only if OK is pressed afterwards.
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			string l_path = "";
			if(rad00G101.Checked)
			{
				l_path = Project.clsPub.Path + "System\\Ruler00G101.xml";
			}
			else
			{
				if(rad03G101_1.Checked)
				{
					l_path = Project.clsPub.Path + "System\\Ruler03G101.xml";

				}

			}
			LoadFile(l_path);
		}

        private void frmEditRuler_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set, so Escape closes the form even while the grid has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }
		 
	}

}
