/*
 * Dialog for editing a set of bars as text. The caller sets ResultString and shows the form. On
 * load a table in 添加辅筋模式 is rebuilt from that string. On OK the table's ToString output is written
 * back. Cancel leaves ResultString as the caller set it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// frmEditSingleJ 的摘要说明。
	/// </summary>
	public class frmEditSingleJ : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Panel pel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private Tables.clsSingleJTable m_table = new PE.Tables.clsSingleJTable( Project.enumSingleJTableKind.添加辅筋模式 );
		private string m_resultString = "";
		public string ResultString
		{
			set
			{
				m_resultString = value;
			}
			get
			{
				return m_resultString;
			}
		}
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmEditSingleJ()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.pel = new System.Windows.Forms.Panel();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pel
			// 
			this.pel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pel.Location = new System.Drawing.Point(0, 0);
			this.pel.Name = "pel";
			this.pel.Size = new System.Drawing.Size(690, 224);
			this.pel.TabIndex = 0;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(496, 232);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(88, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(592, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmEditSingleJ
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(690, 273);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.pel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditSingleJ";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "编辑单筋";
			this.Load += new System.EventHandler(this.frmEditSingleJ_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmEditSingleJ_Load(object sender, System.EventArgs e)
		{
			// The table is made again here, replacing the one from the field initializer, so each
			// load starts from a fresh table.
			m_table = new PE.Tables.clsSingleJTable( Project.enumSingleJTableKind.添加辅筋模式 );
            m_table.Refresh();
			m_table.Table.Dock = DockStyle.Fill;
			// The table is filled from the incoming string after Refresh and before it is shown in
			// the panel.
			m_table.LoadJ( m_resultString );
			pel.Controls.Add( m_table.Table );
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// This runs before the OK button's DialogResult closes the form, so ResultString
			// already holds the edited text when ShowDialog returns.
			m_resultString = m_table.ToString();
		}
	}
}
