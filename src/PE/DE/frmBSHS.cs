/*
 * Modal dialog that converts a typed number into an integer multiple. Before showing it, the
 * caller sets BaseNum, NumScale, DEName and Title, which Load copies into the caption, label and
 * text box. Clicking OK stores the result in BS and closes with DialogResult.OK. Cancel leaves BS
 * at its earlier value, which starts at 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.DE
{
	public class frmBSHS : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblSM;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.GroupBox groupBox1;

		#region 属性
		public int BaseNum
		{
			set{m_BaseNum=value;}
			get{return m_BaseNum;}
		}
		public double NumScale
		{
			set{m_Scale=value;}
			get{return m_Scale;}
		}
		public int BS
		{
			get{return m_BS;}
		}

		public string DEName
		{
			set{m_DEName=value;}
			get{return m_DEName;}
		}
		public string Title
		{
			set{m_title=value;}
			get{return m_title;}
		}
		#endregion

		#region 字段
		private int m_BaseNum=0;
		private double m_Scale=1.0f;
		private string m_DEName="";
		private string m_title="";
		private int m_BS=1;
		#endregion

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmBSHS()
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
			lblSM = new System.Windows.Forms.Label();
			txtValue = new System.Windows.Forms.TextBox();
			btnSure = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			groupBox1 = new System.Windows.Forms.GroupBox();
			SuspendLayout();
			// 
			// lblSM
			// 
			lblSM.Location = new System.Drawing.Point(8, 18);
			lblSM.Name = "lblSM";
			lblSM.Size = new System.Drawing.Size(96, 16);
			lblSM.TabIndex = 0;
			lblSM.Text = "倍数换算：";
			lblSM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtValue
			// 
			txtValue.Location = new System.Drawing.Point(104, 16);
			txtValue.Name = "txtValue";
			txtValue.Size = new System.Drawing.Size(160, 21);
			txtValue.TabIndex = 1;
			txtValue.Text = "";
			txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(txtValue_KeyDown);
			// 
			// btnSure
			// 
			btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnSure.Location = new System.Drawing.Point(200, 76);
			btnSure.Name = "btnSure";
			btnSure.Size = new System.Drawing.Size(88, 24);
			btnSure.TabIndex = 2;
			btnSure.Text = "确定";
			btnSure.Click += new System.EventHandler(btnSure_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(200, 104);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(88, 24);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "取消";
			// 
			// groupBox1
			// 
			groupBox1.Location = new System.Drawing.Point(0, 61);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(320, 8);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			// 
			// frmBSHS
			// 
			AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			ClientSize = new System.Drawing.Size(314, 143);
			Controls.Add(groupBox1);
			Controls.Add(btnCancel);
			Controls.Add(btnSure);
			Controls.Add(txtValue);
			Controls.Add(lblSM);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmBSHS";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Load += new System.EventHandler(frmBSHS_Load);
			ResumeLayout(false);
		}
		#endregion


		private void frmBSHS_Load(object sender, System.EventArgs e)
		{
			// The label shows Title, replacing the designer text.
			lblSM.Text=m_title;
			this.Text=DEName;
			txtValue.Text=m_BaseNum.ToString();
		}


		private void txtValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter only moves focus to OK, so a second Enter is needed to confirm.
			if(e.KeyCode==Keys.Return)btnSure.Focus();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The offset from BaseNum is divided by NumScale and truncated toward zero. With
			// BaseNum 5 and NumScale 4, "25" gives 5 and "23" gives 4.
			m_BS=(int)((Project.clsPub.ToDouble(txtValue.Text)-m_BaseNum)/m_Scale);
		}

	}
}
