/*
 * Dialog that collects a span count, a span length and a support width as text. OK copies the
 * three boxes into fields, which the caller reads through GetCount, GetL and GetB after the dialog
 * returns. Enter moves through the boxes in tab order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Project;

namespace PE.Form
{
	/// <summary>
	/// Lays out the spans of a beam at once: GetCount spans, each GetL long. GetB is the support
	/// width split at the axis as "left/right" (B1/B2), or one number used for both sides.
	/// </summary>
	public class frmDefineL : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblCount;
		private System.Windows.Forms.TextBox txtCount;
		private System.Windows.Forms.Label lblL;
		private System.Windows.Forms.TextBox txtL;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.TextBox txtB;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays 0 until OK is clicked, so a cancelled dialog reports 0 spans and empty strings.
		/// </summary>
		private int m_count=0;
		private string m_b="";
		private string m_l="";

		public int GetCount
		{
			get{return m_count;}
		}
		public string GetB
		{
			get{return m_b;}
		}
		public string GetL
		{
			get{return m_l;}
		}

		public frmDefineL()
		{
			InitializeComponent();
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
			this.lblCount = new System.Windows.Forms.Label();
			this.txtCount = new System.Windows.Forms.TextBox();
			this.lblL = new System.Windows.Forms.Label();
			this.txtL = new System.Windows.Forms.TextBox();
			this.lblB = new System.Windows.Forms.Label();
			this.txtB = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCount
			// 
			this.lblCount.Location = new System.Drawing.Point(12, 16);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(120, 18);
			this.lblCount.TabIndex = 0;
			this.lblCount.Text = "跨数：";
			this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCount
			// 
			this.txtCount.Location = new System.Drawing.Point(136, 14);
			this.txtCount.Name = "txtCount";
			this.txtCount.Size = new System.Drawing.Size(120, 21);
			this.txtCount.TabIndex = 1;
			this.txtCount.Text = "1";
			this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			// 
			// lblL
			// 
			this.lblL.Location = new System.Drawing.Point(12, 46);
			this.lblL.Name = "lblL";
			this.lblL.Size = new System.Drawing.Size(120, 18);
			this.lblL.TabIndex = 2;
			this.lblL.Text = "跨长(L)：";
			this.lblL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtL
			// 
			this.txtL.Location = new System.Drawing.Point(136, 44);
			this.txtL.Name = "txtL";
			this.txtL.Size = new System.Drawing.Size(120, 21);
			this.txtL.TabIndex = 3;
			this.txtL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			// 
			// lblB
			// 
			this.lblB.Location = new System.Drawing.Point(12, 76);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(120, 18);
			this.lblB.TabIndex = 4;
			this.lblB.Text = "支座宽(左/右)：";
			this.lblB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtB
			// 
			this.txtB.Location = new System.Drawing.Point(136, 74);
			this.txtB.Name = "txtB";
			this.txtB.Size = new System.Drawing.Size(120, 21);
			this.txtB.TabIndex = 5;
			this.txtB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(96, 110);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 6;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(180, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// frmDefineL
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(270, 146);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtB);
			this.Controls.Add(this.lblB);
			this.Controls.Add(this.txtL);
			this.Controls.Add(this.lblL);
			this.Controls.Add(this.txtCount);
			this.Controls.Add(this.lblCount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefineL";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "定义梁跨";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The count text is converted with clsPub.ToInt, while length and width stay as
			// trimmed text for the caller to parse.
			m_count=clsPub.ToInt(txtCount.Text);
			m_l=txtL.Text.Trim();
			m_b=txtB.Text.Trim();
		}

		/// <summary>
		/// Enter moves to the next box; on the last box it presses OK.
		/// </summary>
		private void txt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
			{
				// Suppressing the key keeps the Enter from also being handled as a key press by
				// the text box.
				e.SuppressKeyPress=true;
				if(sender==txtB)
					btnSure.PerformClick();
				else
					this.SelectNextControl((Control)sender,true,true,false,true);
			}
		}
	}
}
