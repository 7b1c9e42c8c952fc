/*
 * Splash window that shows the program title with a version from the shared project settings, a
 * text for the current step and a four-step progress bar; callers report each step through
 * RefreshSM and SetProgressBarValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 启动画面：软件启动、检索加密锁及更新图库时显示进度信息。
	/// </summary>
	public class frmStart : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblSM;
		private System.Windows.Forms.ProgressBar pb;
		private System.ComponentModel.Container components = null;

		public frmStart()
		{
			InitializeComponent();
			lblTitle.Text = "蓝博抽筋算量系统(V" + Project.clsPub.Var + ")";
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
			this.lblSM = new System.Windows.Forms.Label();
			this.pb = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(16, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(368, 32);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSM
			// 
			this.lblSM.Location = new System.Drawing.Point(16, 88);
			this.lblSM.Name = "lblSM";
			this.lblSM.Size = new System.Drawing.Size(368, 18);
			this.lblSM.TabIndex = 1;
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(16, 112);
			this.pb.Maximum = 4;
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(368, 16);
			this.pb.TabIndex = 2;
			// 
			// frmStart
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 144);
			this.ControlBox = false;
			this.Controls.Add(this.pb);
			this.Controls.Add(this.lblSM);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmStart";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 显示当前的启动步骤
		/// </summary>
		public void RefreshSM(string p_sm)
		{
			lblSM.Text = p_sm;
			// Painted at once instead of waiting for the message loop, which is busy with startup
			// work.
			this.Refresh();
		}

		/// <summary>
		/// 图库更新进度，共4步
		/// </summary>
		public void SetProgressBarValue(int p_value)
		{
			// Maximum is 4, so p_value must be between 0 and 4; ProgressBar throws for a value
			// outside that range.
			pb.Value = p_value;
			this.Refresh();
		}
	}
}
