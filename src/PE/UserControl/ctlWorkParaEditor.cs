/*
 * Lists project parameters in a two-column grid and returns them as clsBasePara objects.
 * RefreshValue first reads the child elements of System\WorkPara.XML under clsPub.Path, then adds
 * parameters that only the project holds. Names already shown are skipped, so each Para key
 * appears once. The key rides in the row's Tag while the grid shows the caption. Set Work, and
 * CircsKind for the label, before calling RefreshValue, because the table is only rebuilt there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PE.UserControl
{
	/// <summary>
	/// 工程参数表：System\WorkPara.XML 中的工程参数(元素属性 Para 为参数名，Name 为显示名称，
	/// Value 为默认值)。有工程时显示工程的参数值。
	/// </summary>
	public class ctlWorkParaEditor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblCircsKind;
		private System.Windows.Forms.DataGridView m_f;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
		private string m_circsKind = "";
		private PE.Work.clsWork m_work;
		private System.ComponentModel.Container components = null;

		public ctlWorkParaEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 工程的环境类型，显示在表上方
		/// </summary>
		public string CircsKind
		{
			set
			{
				// The value goes only to the label above the grid.
				m_circsKind = value;
				lblCircsKind.Text = "环境类型：" + m_circsKind;
			}
		}

		/// <summary>
		/// The project whose values RefreshValue shows; null shows the defaults of WorkPara.XML.
		/// </summary>
		public PE.Work.clsWork Work
		{
			set{m_work = value;}
		}

		/// <summary>
		/// Refills the table: every parameter of System\WorkPara.XML, with the project's value when
		/// there is a project, then any parameter the project holds that the file lacks.
		/// </summary>
		public void RefreshValue()
		{
			m_f.Rows.Clear();
			// Collects the keys already shown; files and project lists alike are checked against
			// it to skip duplicates.
			ArrayList names = new ArrayList();
			string fileName = Project.clsPub.Path + "System\\WorkPara.XML";
			// Without the file, only the project's own parameters appear, and none appear when
			// there is no project.
			if(System.IO.File.Exists(fileName))
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched while loading.
				doc.XmlResolver = null;
				doc.Load(fileName);
				foreach(XmlNode node in doc.DocumentElement.ChildNodes)
				{
					XmlElement ele = node as XmlElement;
					// Comments, text nodes and elements without a Para attribute are skipped.
					if(ele == null || ele.GetAttribute("Para") == "") continue;
					string name = ele.GetAttribute("Para");
					// The first element for a key wins; later duplicates in the file are ignored.
					if(names.Contains(name)) continue;
					string caption = ele.GetAttribute("Name");
					if(caption == "") caption = name;
					// With a project, the file's Value default is not used; the shown value comes
					// from GetWorkParaValue.
					string value = m_work == null ? ele.GetAttribute("Value") : m_work.GetWorkParaValue(name);
					AddRow(name, caption, value);
					names.Add(name);
				}
			}
			if(m_work != null)
			{
				for(int i=0;i<m_work.ParaList.Count;i++)
				{
					PE.Para.clsBasePara para = (PE.Para.clsBasePara)m_work.ParaList[i];
					if(names.Contains(para.Name)) continue;
					// A project-only parameter has no caption from the file, so its name is shown
					// as the caption.
					AddRow(para.Name, para.Name, para.Value);
					names.Add(para.Name);
				}
			}
		}

		private void AddRow(string p_name, string p_caption, string p_value)
		{
			int index = m_f.Rows.Add(new object[]{p_caption, p_value});
			// The key is kept in Tag because the visible first column may hold a different
			// caption.
			m_f.Rows[index].Tag = p_name;
		}

		/// <summary>
		/// The parameters shown, as clsBasePara with Name = the Para key and Value = the cell text.
		/// </summary>
		public ArrayList GetParaList
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach(DataGridViewRow row in m_f.Rows)
				{
					// Users cannot add rows and every row comes from AddRow, so each Tag holds the
					// string key.
					PE.Para.clsBasePara para = new PE.Para.clsBasePara((string)row.Tag);
					// Only the value column can be edited, since the caption column is read-only.
					para.Value = Project.clsPub.GetStringByObject(row.Cells[1].Value);
					list.Add(para);
				}
				return list;
			}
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

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.lblCircsKind = new System.Windows.Forms.Label();
			this.m_f = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCircsKind
			// 
			this.lblCircsKind.Location = new System.Drawing.Point(8, 4);
			this.lblCircsKind.Name = "lblCircsKind";
			this.lblCircsKind.Size = new System.Drawing.Size(320, 17);
			this.lblCircsKind.TabIndex = 0;
			// 
			// m_f
			// 
			this.m_f.AllowUserToAddRows = false;
			this.m_f.AllowUserToDeleteRows = false;
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackgroundColor = System.Drawing.SystemColors.Window;
			this.m_f.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colName, this.colValue});
			this.m_f.Location = new System.Drawing.Point(8, 24);
			this.m_f.Name = "m_f";
			this.m_f.RowHeadersWidth = 28;
			this.m_f.Size = new System.Drawing.Size(512, 216);
			this.m_f.TabIndex = 1;
			// 
			// colName
			// 
			this.colName.HeaderText = "参数";
			this.colName.Name = "Name";
			this.colName.ReadOnly = true;
			this.colName.Width = 240;
			// 
			// colValue
			// 
			this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colValue.HeaderText = "值";
			this.colValue.Name = "Value";
			// 
			// ctlWorkParaEditor
			// 
			this.Controls.Add(this.m_f);
			this.Controls.Add(this.lblCircsKind);
			this.Name = "ctlWorkParaEditor";
			this.Size = new System.Drawing.Size(528, 248);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
