/*
 * A modal dialog asks for a name and accepts it only if a matching XML file exists under
 * clsPub.Path in System\ProjectIco\IcoFile. The typed text is exposed through IcoName. When the
 * file is found, OK closes the dialog with DialogResult.OK. When it isn't, a warning is shown and
 * the dialog stays open for another try. Cancel closes through the button's own DialogResult and
 * never touches IcoName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.FormDir;

namespace PE.Form
{
	/// <summary>
	/// frmCallIco 的摘要说明。
	/// </summary>
	public class frmCallIco : ImeForm
	{
		#region property
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Stays null until OK is first clicked. Read it only after ShowDialog returns OK: if a
		/// name is rejected and the user then cancels, this still holds the rejected name.
		/// </summary>
		private string m_icoName;
		public string IcoName
		{
			get{return m_icoName;}
		}
		#endregion

		private System.ComponentModel.Container components = null;

		public frmCallIco()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCallIco));
			this.lbl = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl
			// 
			this.lbl.Location = new System.Drawing.Point(16, 20);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(56, 16);
			this.lbl.TabIndex = 0;
			this.lbl.Text = "图元名称";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(72, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(152, 21);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(176, 56);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmCallIco
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(280, 125);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCallIco";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "调用图元";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// IcoName is stored before the check, so it holds the typed name even when the file is
			// missing.
			m_icoName = txtName.Text;
			// Looks for <name>.xml in the System\ProjectIco\IcoFile folder under clsPub.Path.
			string fileName = Project.clsPub.Path + @"System\ProjectIco\IcoFile\" + m_icoName + ".xml";
			// 图元不存在，不予调用
			if (!System.IO.File.Exists(fileName))
			{
				Project.clsPub.ShowWarning("调用的图元不存在！");
				// Setting None cancels the button's OK result, so the dialog stays open for
				// another name.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				txtName.Focus();
				return;
			}
			// DialogResult is still OK from the button here, so ShowDialog returns OK.
			Close();
		}


	}
}
