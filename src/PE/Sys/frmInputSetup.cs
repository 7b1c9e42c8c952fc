/*
 * Edits the input setup. On load it reads a new clsInputSetup into two combo boxes and two text
 * boxes; OK writes them into another new clsInputSetup and calls Save. A combo's index is cast to
 * InputKind, so item order must match the enum order. Cancel saves nothing, because only OK's
 * click handler calls Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Sys
{
	/// <summary>
	/// 输入设置：编辑 System\InputSetup.XML (clsInputSetup)
	/// </summary>
	public class frmInputSetup : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.ComboBox cmbB;
		private System.Windows.Forms.Label lblQT;
		private System.Windows.Forms.ComboBox cmbQT;
		private System.Windows.Forms.Label lblPlaceChar;
		private System.Windows.Forms.TextBox txtPlaceChar;
		private System.Windows.Forms.Label lblBCode;
		private System.Windows.Forms.TextBox txtBCode;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmInputSetup()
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
			this.lblB = new System.Windows.Forms.Label();
			this.cmbB = new System.Windows.Forms.ComboBox();
			this.lblQT = new System.Windows.Forms.Label();
			this.cmbQT = new System.Windows.Forms.ComboBox();
			this.lblPlaceChar = new System.Windows.Forms.Label();
			this.txtPlaceChar = new System.Windows.Forms.TextBox();
			this.lblBCode = new System.Windows.Forms.Label();
			this.txtBCode = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblB
			// 
			this.lblB.Location = new System.Drawing.Point(16, 19);
			this.lblB.Name = "lblB";
			this.lblB.Size = new System.Drawing.Size(120, 17);
			this.lblB.TabIndex = 0;
			this.lblB.Text = "整体楼板输入方式：";
			// 
			// cmbB
			// 
			this.cmbB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbB.Items.AddRange(new object[] {"顺序输入", "跳转到尾"});
			this.cmbB.Location = new System.Drawing.Point(144, 16);
			this.cmbB.Name = "cmbB";
			this.cmbB.Size = new System.Drawing.Size(128, 20);
			this.cmbB.TabIndex = 1;
			// 
			// lblQT
			// 
			this.lblQT.Location = new System.Drawing.Point(16, 51);
			this.lblQT.Name = "lblQT";
			this.lblQT.Size = new System.Drawing.Size(120, 17);
			this.lblQT.TabIndex = 2;
			this.lblQT.Text = "砌筑墙体表输入方式：";
			// 
			// cmbQT
			// 
			this.cmbQT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQT.Items.AddRange(new object[] {"顺序输入", "跳转到尾"});
			this.cmbQT.Location = new System.Drawing.Point(144, 48);
			this.cmbQT.Name = "cmbQT";
			this.cmbQT.Size = new System.Drawing.Size(128, 20);
			this.cmbQT.TabIndex = 3;
			// 
			// lblPlaceChar
			// 
			this.lblPlaceChar.Location = new System.Drawing.Point(16, 83);
			this.lblPlaceChar.Name = "lblPlaceChar";
			this.lblPlaceChar.Size = new System.Drawing.Size(120, 17);
			this.lblPlaceChar.TabIndex = 4;
			this.lblPlaceChar.Text = "位置标志：";
			// 
			// txtPlaceChar
			// 
			this.txtPlaceChar.Location = new System.Drawing.Point(144, 80);
			this.txtPlaceChar.Name = "txtPlaceChar";
			this.txtPlaceChar.Size = new System.Drawing.Size(128, 21);
			this.txtPlaceChar.TabIndex = 5;
			// 
			// lblBCode
			// 
			this.lblBCode.Location = new System.Drawing.Point(16, 115);
			this.lblBCode.Name = "lblBCode";
			this.lblBCode.Size = new System.Drawing.Size(120, 17);
			this.lblBCode.TabIndex = 6;
			this.lblBCode.Text = "板编号前缀：";
			// 
			// txtBCode
			// 
			this.txtBCode.Location = new System.Drawing.Point(144, 112);
			this.txtBCode.Name = "txtBCode";
			this.txtBCode.Size = new System.Drawing.Size(128, 21);
			this.txtBCode.TabIndex = 7;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(120, 152);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 8;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消";
			// 
			// frmInputSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(288, 188);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtBCode);
			this.Controls.Add(this.lblBCode);
			this.Controls.Add(this.txtPlaceChar);
			this.Controls.Add(this.lblPlaceChar);
			this.Controls.Add(this.cmbQT);
			this.Controls.Add(this.lblQT);
			this.Controls.Add(this.cmbB);
			this.Controls.Add(this.lblB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInputSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "输入设置";
			this.Load += new System.EventHandler(this.frmInputSetup_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The combo items follow the order of InputKind (Normal, SkipEnd).
		/// </summary>
		private void frmInputSetup_Load(object sender, System.EventArgs e)
		{
			clsInputSetup setup = new clsInputSetup();
			// Any stored value other than SkipEnd, including an empty one, shows as the first
			// item.
			cmbB.SelectedIndex = setup.InputKind_B == InputKind.SkipEnd.ToString() ? 1 : 0;
			cmbQT.SelectedIndex = setup.InputKind_QT == InputKind.SkipEnd.ToString() ? 1 : 0;
			txtPlaceChar.Text = setup.PlaceChar;
			txtBCode.Text = setup.BCode;
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			clsInputSetup setup = new clsInputSetup();
			// Load always leaves index 0 or 1, and DropDownList allows no free text, so the cast
			// gets a valid InputKind.
			setup.InputKind_B = ((InputKind)cmbB.SelectedIndex).ToString();
			setup.InputKind_QT = ((InputKind)cmbQT.SelectedIndex).ToString();
			setup.PlaceChar = txtPlaceChar.Text;
			setup.BCode = txtBCode.Text;
			// The button's DialogResult closes the dialog after this handler has run, so the file
			// is written before the form closes.
			setup.Save();
		}
	}
}
