using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Picks the slab model of a part's 板集 icon among the children of 板模型图元 in
	/// System\IcoDir.xml and fills in its parameters. ToString gives the picked icon with its
	/// values ("name|p1=v1,...").
	/// </summary>
	public class frmSelectB : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.ListBox m_lst;
		private System.Windows.Forms.Label lblback;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private Component.clsIcoCell m_cell;
		private string m_icoString="";

		public override string ToString()
		{
			return m_icoString;
		}

		public frmSelectB()
		{
			InitializeComponent();
			foreach(string s in Project.clsPub.GetBModelString().Split('|'))
			{
				if(s!="")m_lst.Items.Add(s);
			}
			if(m_lst.Items.Count>0)
				m_lst.SelectedIndex=0;
		}

		private void RefreshCell(string p_icoName)
		{
			if(m_cell!=null&&this.Controls.Contains(m_cell.Cell))
				this.Controls.Remove(m_cell.Cell);
			m_cell=new Component.clsIcoCell(p_icoName);
			m_cell.EndParaEnter+=new EventHandler(IcoEndParaEnter);
			m_cell.Cell.Left=lblback.Left+1;
			m_cell.Cell.Top=lblback.Top+1;
			m_cell.Cell.Width=lblback.Width-2;
			m_cell.Cell.Height=lblback.Height-2;
			this.Controls.Add(m_cell.Cell);
			m_cell.Cell.BringToFront();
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
			this.m_lst = new System.Windows.Forms.ListBox();
			this.lblback = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lst
			// 
			this.m_lst.ItemHeight = 12;
			this.m_lst.Location = new System.Drawing.Point(4, 4);
			this.m_lst.Name = "m_lst";
			this.m_lst.Size = new System.Drawing.Size(150, 316);
			this.m_lst.TabIndex = 0;
			this.m_lst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lst_KeyDown);
			this.m_lst.SelectedIndexChanged += new System.EventHandler(this.m_lst_SelectedIndexChanged);
			// 
			// lblback
			// 
			this.lblback.BackColor = System.Drawing.Color.Gray;
			this.lblback.Location = new System.Drawing.Point(160, 4);
			this.lblback.Name = "lblback";
			this.lblback.Size = new System.Drawing.Size(420, 316);
			this.lblback.TabIndex = 1;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(416, 328);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(500, 328);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmSelectB
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(586, 360);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblback);
			this.Controls.Add(this.m_lst);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectB";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择板模型";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// With an empty list there is no icon to return, so the dialog stays open.
			if(m_cell==null)
			{
				this.DialogResult=DialogResult.None;
				return;
			}
			m_icoString=m_cell.ICO.ToString();
		}

		private void m_lst_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(m_lst.SelectedIndex<0)return;
			string name=m_lst.Items[m_lst.SelectedIndex].ToString();
			// Reselecting the icon already shown keeps the values typed into it.
			if(m_cell==null || m_cell.ICO.Name!=name)
				RefreshCell(name);
		}

		private void m_lst_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return && m_cell!=null)
			{
				// Enter moves to the first parameter; with none, focus goes to OK.
				if(m_cell.ActiveEditPara()==false)
					btnSure.Focus();
			}
		}

		private void IcoEndParaEnter(object sender,EventArgs e)
		{
			btnSure.Focus();
		}
	}
}
