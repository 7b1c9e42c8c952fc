/*
 * Lists the entries of a template XML file, one row for each element child of the root, showing
 * its Name attribute and a short form of its Setup attribute, and lets the user delete rows. Each
 * row's Tag holds its element, so deleting a row also removes the element from the document held
 * in memory. OK saves that document over the same file, and Cancel drops the deletions. A missing
 * file gives an empty list, and OK then writes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PE.Form
{
	/// <summary>
	/// Shows a quantity-setup template file (*.LBMB: a Model root with one Node per part, Name and
	/// Setup) after a part was saved into it. Entries can be deleted; OK writes the file back.
	/// </summary>
	public class frmWorkNumModel : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.ListView m_lst;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colSetup;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private string m_fileName;
		private XmlDocument m_doc=new XmlDocument();

		public frmWorkNumModel(string p_fileName)
		{
			InitializeComponent();
			m_fileName=p_fileName;
			this.Text="工程量模板 - "+Path.GetFileName(p_fileName);
			// With XmlResolver null, external DTDs and entities named in the file are not fetched
			// while loading.
			m_doc.XmlResolver=null;
			if(File.Exists(p_fileName))
			{
				m_doc.Load(p_fileName);
				foreach(XmlNode n in m_doc.DocumentElement.ChildNodes)
				{
					XmlElement ele=n as XmlElement;
					// Comments, whitespace and other non-element children are skipped.
					if(ele==null)continue;
					ListViewItem item=new ListViewItem(ele.Attributes["Name"].InnerText);
					item.SubItems.Add(Project.clsCaleWorkNum.GetWorkNumSetupShortStr(ele.Attributes["Setup"].InnerText));
					item.Tag=ele;
					m_lst.Items.Add(item);
				}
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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.m_lst = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colSetup = new System.Windows.Forms.ColumnHeader();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lst
			// 
			this.m_lst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.colName,
																					this.colSetup});
			this.m_lst.FullRowSelect = true;
			this.m_lst.GridLines = true;
			this.m_lst.HideSelection = false;
			this.m_lst.Location = new System.Drawing.Point(4, 4);
			this.m_lst.Name = "m_lst";
			this.m_lst.Size = new System.Drawing.Size(500, 260);
			this.m_lst.TabIndex = 0;
			this.m_lst.View = System.Windows.Forms.View.Details;
			// 
			// colName
			// 
			this.colName.Text = "构件名称";
			this.colName.Width = 140;
			// 
			// colSetup
			// 
			this.colSetup.Text = "工程量设置";
			this.colSetup.Width = 340;
			// 
			// btnDel
			// 
			this.btnDel.Location = new System.Drawing.Point(4, 272);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(76, 24);
			this.btnDel.TabIndex = 1;
			this.btnDel.Text = "删除";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(344, 272);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(428, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmWorkNumModel
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(508, 304);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.m_lst);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkNumModel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "工程量模板";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Removes the selected entries from the list and from the document; the file changes only
		/// on OK.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			// Removing an item also takes it out of SelectedItems, so taking index 0 each time
			// ends once nothing is selected.
			while(m_lst.SelectedItems.Count>0)
			{
				ListViewItem item=m_lst.SelectedItems[0];
				XmlElement ele=(XmlElement)item.Tag;
				ele.ParentNode.RemoveChild(ele);
				m_lst.Items.Remove(item);
			}
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			if(m_doc.DocumentElement!=null)
				m_doc.Save(m_fileName);
		}
	}
}
