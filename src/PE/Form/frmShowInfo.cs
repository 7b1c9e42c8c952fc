/*
 * A fixed-size, centred dialog that shows one line of text in a label. Callers set the text
 * through ShowInfo, which repaints the form at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Project;
using System.Windows.Forms;
using App;

namespace PE.Form
{
	/// <summary>
	/// frmShowInfo 的摘要说明。
	/// </summary>
	public class frmShowInfo : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lbl;
		private System.ComponentModel.Container components = null;

		public frmShowInfo()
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
			this.lbl.Size = new System.Drawing.Size(288, 17);
			this.lbl.TabIndex = 0;
			this.lbl.Click += new System.EventHandler(this.lbl_Click);
			// 
			// frmShowInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(338, 39);
			this.Controls.Add(this.lbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShowInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "蓝博钢筋";
			this.Load += new System.EventHandler(this.frmShowInfo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmShowInfo_Load(object sender, System.EventArgs e)
		{
		
		}
		public void ShowInfo(string p_info)
		{
			lbl.Text=p_info;
			// Refresh repaints synchronously, so the new text appears even while the caller keeps
			// the UI thread busy.
			this.Refresh();
		}

		private void lbl_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
