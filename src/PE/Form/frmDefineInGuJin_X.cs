/*
 * Collects three counts for an inner stirrup definition from three combo boxes (defaults 2, 6 and
 * 1), each offering 1 to 10, beside a reference picture. Only the OK click converts the texts with
 * clsPub.ToInt into the fields behind Num_In, Num_Z and Num_GuJin, so the caller should read those
 * properties after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.FormDir;

namespace PE.Form
{
	/// <summary>
	/// frmDefineInGuJin_X 的摘要说明。
	/// </summary>
	public class frmDefineInGuJin_X : ImeForm
	{
		private System.Windows.Forms.PictureBox P;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.ComboBox cboNum_In;

		#region  属性定义
		private System.Windows.Forms.ComboBox cboNum_Z;
		private System.Windows.Forms.ComboBox cboNum_GuJin;
   
		/// <summary>
		/// All three counts stay 0 until OK is clicked, so a cancelled dialog reports zeros.
		/// </summary>
		private int m_Num_Z = 0;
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

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDefineInGuJin_X()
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
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDefineInGuJin_X));
			this.P = new System.Windows.Forms.PictureBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.cboNum_In = new System.Windows.Forms.ComboBox();
			this.cboNum_Z = new System.Windows.Forms.ComboBox();
			this.cboNum_GuJin = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// P
			// 
			this.P.Image = ((System.Drawing.Image)(resources.GetObject("P.Image")));
			this.P.Location = new System.Drawing.Point(0, 0);
			this.P.Name = "P";
			this.P.Size = new System.Drawing.Size(424, 224);
			this.P.TabIndex = 0;
			this.P.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(440, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取消";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(440, 136);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 5;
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
			this.cboNum_In.Location = new System.Drawing.Point(352, 14);
			this.cboNum_In.Name = "cboNum_In";
			this.cboNum_In.Size = new System.Drawing.Size(56, 20);
			this.cboNum_In.TabIndex = 4;
			this.cboNum_In.Text = "2";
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
			this.cboNum_Z.Location = new System.Drawing.Point(352, 96);
			this.cboNum_Z.Name = "cboNum_Z";
			this.cboNum_Z.Size = new System.Drawing.Size(56, 20);
			this.cboNum_Z.TabIndex = 7;
			this.cboNum_Z.Text = "6";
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
			this.cboNum_GuJin.Location = new System.Drawing.Point(352, 124);
			this.cboNum_GuJin.Name = "cboNum_GuJin";
			this.cboNum_GuJin.Size = new System.Drawing.Size(56, 20);
			this.cboNum_GuJin.TabIndex = 8;
			this.cboNum_GuJin.Text = "1";
			// 
			// frmDefineInGuJin_X
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(530, 223);
			this.Controls.Add(this.cboNum_GuJin);
			this.Controls.Add(this.cboNum_Z);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cboNum_In);
			this.Controls.Add(this.P);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefineInGuJin_X";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "内箍筋定义";
			this.Load += new System.EventHandler(this.frmDefineInGuJin_X_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmDefineInGuJin_X_Load(object sender, System.EventArgs e)
		{
		
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The combo boxes keep the default editable style, so the text may hold something
			// other than the listed 1 to 10.
			m_Num_Z = Project.clsPub.ToInt(cboNum_Z.Text);
			m_Num_In = Project.clsPub.ToInt(cboNum_In.Text);
			m_Num_GuJin = Project.clsPub.ToInt(cboNum_GuJin.Text);
		}

	}
}
