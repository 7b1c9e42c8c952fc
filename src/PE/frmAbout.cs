/*
 * Shows a fixed-size About dialog with the program title and a version line built from
 * Project.clsPub.Var. Its single button is both the accept and the cancel button, so Enter or Esc
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE
{
	/// <summary>
	/// 关于
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVer;
		private System.Windows.Forms.Button btnSure;
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			InitializeComponent();
			lblVer.Text = "版本：V" + Project.clsPub.Var;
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVer = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(288, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "蓝博抽筋算量系统";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVer
			// 
			this.lblVer.Location = new System.Drawing.Point(16, 48);
			this.lblVer.Name = "lblVer";
			this.lblVer.Size = new System.Drawing.Size(288, 18);
			this.lblVer.TabIndex = 1;
			this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(124, 80);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnSure;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnSure;
			this.ClientSize = new System.Drawing.Size(320, 116);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblVer);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "关于";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
