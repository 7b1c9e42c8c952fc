/*
 * A fixed dialog that asks for a count from 1 to 10 and an optional spec text. The OK button
 * copies both into private fields, which callers read through GetNum and GetTagStr after the
 * dialog closes, so after a cancel they stay 0 and "". While the spec is typed, the text box
 * rewrites its contents through App.clsFunction.GetStringBySwapRate and puts the caret back. Enter
 * in the count box moves focus to the spec box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data; //引用DataSet


namespace PE.Form
{
	/// <summary>
	/// 计算钢筋
	/// </summary>
	public class frmLaJinNum_X : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.PictureBox P;
		private System.Windows.Forms.ComboBox cboNum;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.TextBox txtTag;
		private System.Windows.Forms.Label label1;
		private int m_Num=0;
		private string m_TagStr="";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public frmLaJinNum_X()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		public int GetNum
		{
			get
			{
				return m_Num;
			}
		}
		public string GetTagStr
		{
			get
			{
				return m_TagStr;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLaJinNum_X));
			this.P = new System.Windows.Forms.PictureBox();
			this.cboNum = new System.Windows.Forms.ComboBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lbl = new System.Windows.Forms.Label();
			this.txtTag = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.P)).BeginInit();
			this.SuspendLayout();
			// 
			// P
			// 
			this.P.Image = ((System.Drawing.Image)(resources.GetObject("P.Image")));
			this.P.Location = new System.Drawing.Point(0, 0);
			this.P.Name = "P";
			this.P.Size = new System.Drawing.Size(352, 208);
			this.P.TabIndex = 0;
			this.P.TabStop = false;
			// 
			// cboNum
			// 
			this.cboNum.Items.AddRange(new object[] {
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
			this.cboNum.Location = new System.Drawing.Point(272, 75);
			this.cboNum.Name = "cboNum";
			this.cboNum.Size = new System.Drawing.Size(69, 20);
			this.cboNum.TabIndex = 1;
			this.cboNum.Text = "1";
			this.cboNum.SelectedIndexChanged += new System.EventHandler(this.cboNum_SelectedIndexChanged);
			this.cboNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboNum_KeyDown);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(376, 128);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(376, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lbl
			// 
			this.lbl.AutoSize = true;
			this.lbl.BackColor = System.Drawing.Color.White;
			this.lbl.ForeColor = System.Drawing.Color.Red;
			this.lbl.Location = new System.Drawing.Point(235, 102);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(41, 12);
			this.lbl.TabIndex = 4;
			this.lbl.Text = "规格：";
			// 
			// txtTag
			// 
			this.txtTag.Location = new System.Drawing.Point(272, 99);
			this.txtTag.Name = "txtTag";
			this.txtTag.Size = new System.Drawing.Size(69, 21);
			this.txtTag.TabIndex = 5;
			this.txtTag.TextChanged += new System.EventHandler(this.txtTag_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(270, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "不输入按默认";
			// 
			// frmLaJinNum_X
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(474, 207);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtTag);
			this.Controls.Add(this.lbl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cboNum);
			this.Controls.Add(this.P);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLaJinNum_X";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "拉筋排数";
			this.Load += new System.EventHandler(this.frmLaJinNum_X_Load);
			((System.ComponentModel.ISupportInitialize)(this.P)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmLaJinNum_X_Load(object sender, System.EventArgs e)
		{
		
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The combo box is editable, so its text is converted here rather than taken from the
			// selected index.
			m_Num=Project.clsPub.ToInt(cboNum.Text);
			m_TagStr=txtTag.Text;
		}

		private void cboNum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void txtTag_TextChanged(object sender, System.EventArgs e)
		{
			string str=txtTag.Text;
			// A single character is left as typed; rewriting begins from the second character.
			if(str.Length>1)
			{
                bool TempHaveMulti = false;
                // Checked on the text as typed, before the rewrite changes it.
                if (str.EndsWith("*6"))
                    TempHaveMulti = true;
                string strTemp = App.clsFunction.GetStringBySwapRate(str);
				
				// Assigning Text resets the caret, so its position is saved first and set again
				// below.
				int SelectIndex=txtTag.SelectionStart;//获取光标位置
				txtTag.Text=strTemp;
				// If the rewrite kept the length, the caret returns to its place, or one step left
				// when the typed text ended in "*6"; if the length changed, it moves back one
				// place.
				if(strTemp.Length==str.Length)
				{
					txtTag.SelectionStart=SelectIndex;
                    if (TempHaveMulti)
                        txtTag.SelectionStart = SelectIndex-1;
				}
				else
				{
					txtTag.SelectionStart=SelectIndex-1;
				}
			}
		}

		private void cboNum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				txtTag.Focus();
			}
		}
	}
}
