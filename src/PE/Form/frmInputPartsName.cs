/*
 * Modal dialog for a name: the caller may preset PartsName, shows the form and reads PartsName
 * back; 确定 and 取消 close it with OK or Cancel through their DialogResult, and Enter and Esc press
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 复制并生成新构件时输入新构件的名称
	/// </summary>
	public class frmInputPartsName : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmInputPartsName()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads and writes the text box directly, so the value comes back untrimmed and may be
		/// empty.
		/// </summary>
		public string PartsName
		{
			get{return txtName.Text;}
			set{txtName.Text = value;}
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 19);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(72, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "构件名称：";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(80, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 21);
			this.txtName.TabIndex = 1;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(128, 52);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 52);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmInputPartsName
			// 
			this.AcceptButton = this.btnSure;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 86);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInputPartsName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新构件名称";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
