using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 蓝博助手：浮在最前面的说明窗口，显示当前参数的说明文字。
	/// clsPub 在静态字段中创建本窗体，所以构造时不读任何文件。
	/// </summary>
	public class frmHelpView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txt;
		private System.ComponentModel.Container components = null;
		private bool m_showing;

		public frmHelpView()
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
			this.txt = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txt
			// 
			this.txt.BackColor = System.Drawing.Color.LightYellow;
			this.txt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txt.Multiline = true;
			this.txt.Name = "txt";
			this.txt.ReadOnly = true;
			this.txt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txt.TabIndex = 0;
			this.txt.TabStop = false;
			// 
			// frmHelpView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(240, 200);
			this.Controls.Add(this.txt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmHelpView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "蓝博助手";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmHelpView_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHelpView_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The tables show this window on every cell move, so showing it must not take the focus
		/// from the table.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get{return true;}
		}

		/// <summary>
		/// Mono focuses a form it shows whatever ShowWithoutActivation says, so when this one is shown
		/// the focus goes back to the control that had it (WM_SETFOCUS names it in WParam).
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			m_showing=value;
			base.SetVisibleCore(value);
			m_showing=false;
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			Control had=m.Msg==7 && m_showing ? Control.FromHandle(m.WParam) : null;
			if(had!=null) had.Focus();
		}

		/// <summary>
		/// 显示说明文字
		/// </summary>
		public void LoadText(string p_text)
		{
			txt.Text = p_text;
		}

		private void frmHelpView_Load(object sender, System.EventArgs e)
		{
			// 1: the tables show this window again whenever the current cell changes.
			Project.clsPub.ShowHelpViewState = 1;
		}

		/// <summary>
		/// The window stays referenced by clsPub.HelpView, so the user's close only hides it and
		/// stops the tables from showing it again.
		/// </summary>
		private void frmHelpView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				Project.clsPub.ShowHelpViewState = 0;
				e.Cancel = true;
				this.Hide();
			}
		}
	}
}
