using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Work
{
	public class frmWarn : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.ProgressBar PB;
		private System.ComponentModel.Container components = null;
		
		public frmWarn()
		{
			InitializeComponent();
		}

		public  void SetTitle( string p_str )
        {
            this.Text = p_str;
        }

		public int ItemCount
		{
			set
			{
				PB.Minimum = 1;
				PB.Maximum = value;
			}
		}

		public int ItemValue
		{
			set
			{
				PB.Value = value;
				this.Refresh();
			}
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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


		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.PB = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// PB
			// 
			this.PB.Location = new System.Drawing.Point(0, 0);
			this.PB.Name = "PB";
			this.PB.Size = new System.Drawing.Size(336, 24);
			this.PB.TabIndex = 3;
			this.PB.Click += new System.EventHandler(this.PB_Click);
			// 
			// frmWarn
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(336, 24);
			this.ControlBox = false;
			this.Controls.Add(this.PB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmWarn";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "正在。。。";
			this.Load += new System.EventHandler(this.frmWarn_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmWarn_Load(object sender, System.EventArgs e)
		{
		
		}

		private void PB_Click(object sender, System.EventArgs e)
		{
		
		}

	}
}
