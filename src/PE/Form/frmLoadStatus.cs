/*
 * Progress window whose two label and bar pairs the caller drives step by step through the
 * setters. It has no buttons and no control box, so the caller both shows and closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 载入状态窗口：上面一行为当前项目的明细进度(1)，下面一行为总体进度(2)。
	/// </summary>
	public class frmLoadStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSM1;
		private System.Windows.Forms.ProgressBar pb1;
		private System.Windows.Forms.Label lblSM2;
		private System.Windows.Forms.ProgressBar pb2;
		private System.ComponentModel.Container components = null;

		public frmLoadStatus()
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
			this.lblSM1 = new System.Windows.Forms.Label();
			this.pb1 = new System.Windows.Forms.ProgressBar();
			this.lblSM2 = new System.Windows.Forms.Label();
			this.pb2 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lblSM1
			// 
			this.lblSM1.Location = new System.Drawing.Point(8, 8);
			this.lblSM1.Name = "lblSM1";
			this.lblSM1.Size = new System.Drawing.Size(360, 16);
			this.lblSM1.TabIndex = 0;
			// 
			// pb1
			// 
			this.pb1.Location = new System.Drawing.Point(8, 26);
			this.pb1.Name = "pb1";
			this.pb1.Size = new System.Drawing.Size(360, 16);
			this.pb1.TabIndex = 1;
			// 
			// lblSM2
			// 
			this.lblSM2.Location = new System.Drawing.Point(8, 50);
			this.lblSM2.Name = "lblSM2";
			this.lblSM2.Size = new System.Drawing.Size(360, 16);
			this.lblSM2.TabIndex = 2;
			// 
			// pb2
			// 
			this.pb2.Location = new System.Drawing.Point(8, 68);
			this.pb2.Name = "pb2";
			this.pb2.Size = new System.Drawing.Size(360, 16);
			this.pb2.TabIndex = 3;
			// 
			// frmLoadStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(376, 94);
			this.ControlBox = false;
			this.Controls.Add(this.pb2);
			this.Controls.Add(this.lblSM2);
			this.Controls.Add(this.pb1);
			this.Controls.Add(this.lblSM1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmLoadStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "等待...";
			this.ResumeLayout(false);

		}
		#endregion

		public void SetSM(string p_sm1, string p_sm2)
		{
			lblSM1.Text = p_sm1;
			lblSM2.Text = p_sm2;
		}
		public void SetSM1(string p_sm)
		{
			lblSM1.Text = p_sm;
		}
		public void SetSM2(string p_sm)
		{
			lblSM2.Text = p_sm;
		}
		/// <summary>
		/// Set the maximum before the value. ProgressBar throws ArgumentOutOfRangeException when
		/// Value leaves Minimum..Maximum, and the designer keeps the default range 0..100. For
		/// example, SetValue1(150) before SetMaxValue1(200) throws.
		/// </summary>
		public void SetMaxValue1(int p_max)
		{
			pb1.Maximum = p_max;
		}
		public void SetMaxValue2(int p_max)
		{
			pb2.Maximum = p_max;
		}
		public void SetValue1(int p_value)
		{
			pb1.Value = p_value;
		}
		public void SetValue2(int p_value)
		{
			pb2.Value = p_value;
		}
	}
}
