/*
 * Dialog with two multi-line text boxes whose text is exposed directly as HelpInfo and
 * Stipulation; the caller sets them before showing it and reads them back after OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Edits the help texts of one parameter: HelpInfo is the SM column of HelpInfo in
	/// System\Help\SM.mdb, Stipulation its Stipulation column. The caller reads and writes the
	/// database; this dialog only edits the two texts.
	/// </summary>
	public class frmHelpEdit : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.TextBox txtHelp;
		private System.Windows.Forms.Label lblStipulation;
		private System.Windows.Forms.TextBox txtStipulation;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both properties read and write the text box itself, so a caller must check the dialog
		/// result before taking the values.
		/// </summary>
		public string HelpInfo
		{
			get{return txtHelp.Text;}
			set{txtHelp.Text=value;}
		}
		public string Stipulation
		{
			get{return txtStipulation.Text;}
			set{txtStipulation.Text=value;}
		}

		public frmHelpEdit()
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
			this.lblHelp = new System.Windows.Forms.Label();
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.lblStipulation = new System.Windows.Forms.Label();
			this.txtStipulation = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHelp
			// 
			this.lblHelp.Location = new System.Drawing.Point(8, 8);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(120, 16);
			this.lblHelp.TabIndex = 0;
			this.lblHelp.Text = "用途说明：";
			// 
			// txtHelp
			// 
			this.txtHelp.AcceptsReturn = true;
			this.txtHelp.Location = new System.Drawing.Point(8, 26);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHelp.Size = new System.Drawing.Size(456, 130);
			this.txtHelp.TabIndex = 1;
			// 
			// lblStipulation
			// 
			this.lblStipulation.Location = new System.Drawing.Point(8, 164);
			this.lblStipulation.Name = "lblStipulation";
			this.lblStipulation.Size = new System.Drawing.Size(120, 16);
			this.lblStipulation.TabIndex = 2;
			this.lblStipulation.Text = "使用规定：";
			// 
			// txtStipulation
			// 
			this.txtStipulation.AcceptsReturn = true;
			this.txtStipulation.Location = new System.Drawing.Point(8, 182);
			this.txtStipulation.Multiline = true;
			this.txtStipulation.Name = "txtStipulation";
			this.txtStipulation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStipulation.Size = new System.Drawing.Size(456, 130);
			this.txtStipulation.TabIndex = 3;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(304, 322);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 4;
			this.btnSure.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(388, 322);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			// 
			// frmHelpEdit
			// 
			this.AcceptButton = this.btnSure;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(472, 354);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtStipulation);
			this.Controls.Add(this.lblStipulation);
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.lblHelp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHelpEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "编辑帮助信息";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
