using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Ico;

namespace PE.Form
{
	/// <summary>
	/// Picks an icon (图元) by name from a '|' list and fills in its parameters. IcoName is the
	/// picked name, IcoString the icon with its values ("name|p1=v1,...").
	/// </summary>
	public class frmSelectIcoByName : frmIcoCellBase
	{
		private System.Windows.Forms.ListBox m_lst;

		private string m_icoName="";
		private string m_icoString="";

		public string IcoName
		{
			get{return m_icoName;}
		}
		public string IcoString
		{
			get{return m_icoString;}
		}

		/// <summary>
		/// p_icoString, when it names an icon of the list, is shown with its values; otherwise the
		/// first name of the list is shown.
		/// </summary>
		public frmSelectIcoByName(string p_refValue,string p_icoString)
		{
			InitializeComponent();
			foreach(string s in p_refValue.Split('|'))
			{
				if(s!="")m_lst.Items.Add(s);
			}
			string name="";
			if(p_icoString!="")
			{
				clsIco ico=new clsIco(p_icoString);
				name=ico.Name;
			}
			int idx=m_lst.Items.IndexOf(name);
			if(idx<0 && m_lst.Items.Count>0)
			{
				idx=0;
				p_icoString=m_lst.Items[0].ToString();
			}
			if(idx>=0)
			{
				// The cell is built first, so selecting its own name keeps the values carried in
				// p_icoString.
				RefreshCell(p_icoString);
				m_lst.SelectedIndex=idx;
			}
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.m_lst = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// m_lst
			// 
			this.m_lst.ItemHeight = 12;
			this.m_lst.Location = new System.Drawing.Point(4, 4);
			this.m_lst.Name = "m_lst";
			this.m_lst.Size = new System.Drawing.Size(150, 316);
			this.m_lst.TabIndex = 0;
			this.m_lst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IcoList_KeyDown);
			this.m_lst.SelectedIndexChanged += new System.EventHandler(this.m_lst_SelectedIndexChanged);
			// 
			// lblback
			// 
			this.lblback.Location = new System.Drawing.Point(160, 4);
			this.lblback.Size = new System.Drawing.Size(420, 316);
			// 
			// btnSure
			// 
			this.btnSure.Location = new System.Drawing.Point(416, 328);
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(500, 328);
			// 
			// frmSelectIcoByName
			// 
			this.ClientSize = new System.Drawing.Size(586, 360);
			this.Controls.Add(this.m_lst);
			this.Name = "frmSelectIcoByName";
			this.Text = "选择图元";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			if(!HasCell())return;
			m_icoName=m_icoCell.ICO.Name;
			m_icoString=m_icoCell.ICO.ToString();
		}

		private void m_lst_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_lst.SelectedIndex<0)return;
			string name=m_lst.Items[m_lst.SelectedIndex].ToString();
			// Reselecting the icon already shown keeps the values typed into it.
			if(m_icoCell==null || m_icoCell.ICO.Name!=name)
				RefreshCell(name);
		}
	}
}
