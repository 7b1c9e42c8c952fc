using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Work
{
	/// <summary>
	/// 打开工程：列出工程文件夹(clsPub.SavePath)下的工程，或浏览选择一个工程文件
	/// </summary>
	public class frmOpenWork : PE.FormDir.ImeForm
	{
		private bool m_openWork = false;
		private string m_openWorkName = "";
		private PE.UserControl.ctlOpenWork ctlOpenWork;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmOpenWork()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The project folder whose first file is selected when the list opens.
		/// </summary>
		public string DefaultProjectName
		{
			set{ctlOpenWork.DefaultProjectName = value;}
		}
		/// <summary>
		/// True when an existing work file was chosen.
		/// </summary>
		public bool OpenWork
		{
			get{return m_openWork;}
		}
		/// <summary>
		/// The full path of the chosen work file, as clsWork.Open takes it.
		/// </summary>
		public string OpenWorkName
		{
			get{return m_openWorkName;}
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
			this.ctlOpenWork = new PE.UserControl.ctlOpenWork();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ctlOpenWork
			// 
			this.ctlOpenWork.Location = new System.Drawing.Point(0, 0);
			this.ctlOpenWork.Name = "ctlOpenWork";
			this.ctlOpenWork.Size = new System.Drawing.Size(464, 248);
			this.ctlOpenWork.TabIndex = 0;
			// 
			// btnSure
			// 
			this.btnSure.Location = new System.Drawing.Point(296, 256);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "打开";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(376, 256);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// frmOpenWork
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 288);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.ctlOpenWork);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOpenWork";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "打开工程";
			this.Load += new System.EventHandler(this.frmOpenWork_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmOpenWork_Load(object sender, System.EventArgs e)
		{
			this.ctlOpenWork.OpenBrowWork += new EventHandler(ctlOpenWork_OpenBrowWork);
			this.ctlOpenWork.DoubleClick += new EventHandler(ctlOpenWork_DoubleClick);
			ctlOpenWork.Path = Project.clsPub.SavePath;
			ctlOpenWork.LoadWork();
		}

		/// <summary>
		/// Only an existing file closes the dialog; a folder or the root leaves it open.
		/// </summary>
		private void SelectWork(string p_fileName)
		{
			if(System.IO.File.Exists(p_fileName))
			{
				m_openWorkName = p_fileName;
				m_openWork = true;
				this.DialogResult = DialogResult.OK;
			}
		}

		private void ctlOpenWork_OpenBrowWork(object sender, EventArgs e)
		{
			// For this event the sender carries the chosen file path as a string.
			SelectWork((string)sender);
		}

		private void ctlOpenWork_DoubleClick(object sender, EventArgs e)
		{
			SelectWork(ctlOpenWork.OpenWorkFileName);
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			SelectWork(ctlOpenWork.OpenWorkFileName);
		}
	}
}
