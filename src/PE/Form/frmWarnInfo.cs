/*
 * Small tool window with no control box whose single label shows the part being calculated; the
 * caller shows it and sets Caption for each part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 计算时显示当前正在计算的构件
	/// </summary>
	public class frmWarnInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// The form's only content; the write-only Caption sets its text.
		/// </summary>
		private System.Windows.Forms.Label lbl;
		private System.ComponentModel.Container components = null;

		public frmWarnInfo()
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
			this.lbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbl
			// 
			this.lbl.Location = new System.Drawing.Point(8, 10);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(320, 17);
			this.lbl.TabIndex = 0;
			// 
			// frmWarnInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(338, 39);
			this.ControlBox = false;
			this.Controls.Add(this.lbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmWarnInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "蓝博钢筋";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Refresh repaints at once, so the text shows while the caller keeps the UI thread busy.
		/// </summary>
		public string Caption
		{
			set
			{
				lbl.Text = value;
				this.Refresh();
			}
		}
	}
}
