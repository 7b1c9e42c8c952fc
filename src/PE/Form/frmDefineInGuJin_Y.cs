/*
 * A dialog shows a picture with three editable combo boxes over it. Each box offers 1 to 10, with
 * defaults of 6, 2 and 1. The OK handler converts each box's text with clsPub.ToInt and stores the
 * results in Num_Z, Num_In and Num_GuJin. The button's DialogResult then closes the form, so
 * callers read these properties after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.FormDir;

namespace PE.Form
{
	/// <summary>
	/// frmDefineInGuJin_Y 的摘要说明。
	/// </summary>
	public class frmDefineInGuJin_Y :ImeForm
	{
		#region property
		private System.Windows.Forms.ComboBox cboNum_GuJin;
		private System.Windows.Forms.ComboBox cboNum_Z;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.ComboBox cboNum_In;
		/// <summary>
		/// It is added to Controls last, so it sits behind the three combo boxes placed over its
		/// image.
		/// </summary>
		private System.Windows.Forms.PictureBox P;
		private System.ComponentModel.Container components = null;

		private int m_Num_Z = 0;
		/// <summary>
		/// The three counts stay 0 unless OK is clicked, so Cancel leaves all of them at 0.
		/// </summary>
		public int Num_Z
		{
			get{return m_Num_Z;}
		}
		private int m_Num_In = 0;
		public int Num_In
		{
			get{return m_Num_In;}
		}
		private int m_Num_GuJin = 0;
		public int Num_GuJin
		{
			get{return m_Num_GuJin;}
		}
		#endregion

		public frmDefineInGuJin_Y()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}
		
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDefineInGuJin_Y));
			this.cboNum_GuJin = new System.Windows.Forms.ComboBox();
			this.cboNum_Z = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.cboNum_In = new System.Windows.Forms.ComboBox();
			this.P = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// cboNum_GuJin
			// 
			this.cboNum_GuJin.Items.AddRange(new object[] {
															  "1",
															  "2",
															  "3",
															  "4",
															  "5",
															  "6",
															  "7",
															  "8",
															  "9",
															  "10"});
			this.cboNum_GuJin.Location = new System.Drawing.Point(88, 188);
			this.cboNum_GuJin.Name = "cboNum_GuJin";
			this.cboNum_GuJin.Size = new System.Drawing.Size(56, 20);
			this.cboNum_GuJin.TabIndex = 13;
			this.cboNum_GuJin.Text = "1";
			// 
			// cboNum_Z
			// 
			this.cboNum_Z.Items.AddRange(new object[] {
														   "1",
														   "2",
														   "3",
														   "4",
														   "5",
														   "6",
														   "7",
														   "8",
														   "9",
														   "10"});
			this.cboNum_Z.Location = new System.Drawing.Point(159, 12);
			this.cboNum_Z.Name = "cboNum_Z";
			this.cboNum_Z.Size = new System.Drawing.Size(56, 20);
			this.cboNum_Z.TabIndex = 12;
			this.cboNum_Z.Text = "6";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(408, 224);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "取消";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(408, 192);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 10;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// cboNum_In
			// 
			this.cboNum_In.Items.AddRange(new object[] {
														   "1",
														   "2",
														   "3",
														   "4",
														   "5",
														   "6",
														   "7",
														   "8",
														   "9",
														   "10"});
			this.cboNum_In.Location = new System.Drawing.Point(312, 119);
			this.cboNum_In.Name = "cboNum_In";
			this.cboNum_In.Size = new System.Drawing.Size(56, 20);
			this.cboNum_In.TabIndex = 9;
			this.cboNum_In.Text = "2";
			// 
			// P
			// 
			this.P.Image = ((System.Drawing.Image)(resources.GetObject("P.Image")));
			this.P.Location = new System.Drawing.Point(0, -8);
			this.P.Name = "P";
			this.P.Size = new System.Drawing.Size(392, 280);
			this.P.TabIndex = 14;
			this.P.TabStop = false;
			// 
			// frmDefineInGuJin_Y
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(506, 271);
			this.Controls.Add(this.cboNum_GuJin);
			this.Controls.Add(this.cboNum_Z);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cboNum_In);
			this.Controls.Add(this.P);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefineInGuJin_Y";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "定义内箍筋";
			this.Load += new System.EventHandler(this.frmDefineInGuJin_Y_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This is wired to Load, so anything added here runs before the dialog is first shown.
		/// </summary>
		private void frmDefineInGuJin_Y_Load(object sender, System.EventArgs e) {
		}


		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes after this handler. The counts are
		/// read from the combo text, which the user can type over.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Nothing restricts the typed text to the list items, so values outside 1 to 10 are
			// not rejected here.
			m_Num_Z = Project.clsPub.ToInt(cboNum_Z.Text);
			m_Num_In = Project.clsPub.ToInt(cboNum_In.Text);
			m_Num_GuJin = Project.clsPub.ToInt(cboNum_GuJin.Text);
		}

	}
}
