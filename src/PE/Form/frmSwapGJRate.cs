/*
 * Asks for the steel grade to replace and the grade to put in its place, offering the configured
 * grades in two editable combo boxes. The dialog changes nothing itself; the caller reads both
 * grades through GetRate1 and GetRate2 after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 钢筋替换：把工程中所有构件的一种钢筋级别换成另一种
	/// </summary>
	public class frmSwapGJRate : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblRate1;
		private System.Windows.Forms.ComboBox cmbRate1;
		private System.Windows.Forms.Label lblRate2;
		private System.Windows.Forms.ComboBox cmbRate2;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmSwapGJRate()
		{
			InitializeComponent();
			// The grades offered are those of System\GangJRate.XML; others can be typed.
			string[] rates = new PE.Config.clsGangJRate().ToString().Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);
			// Both boxes get the same list; RemoveEmptyEntries drops the empty pieces left by a
			// leading, trailing or doubled '|'.
			cmbRate1.Items.AddRange(rates);
			cmbRate2.Items.AddRange(rates);
		}

		/// <summary>
		/// 原钢筋级别
		/// </summary>
		public string GetRate1()
		{
			// The text is trimmed, so a grade that is not in the list is returned as typed, and a
			// blank box gives "".
			return cmbRate1.Text.Trim();
		}
		/// <summary>
		/// 替换后的钢筋级别
		/// </summary>
		public string GetRate2()
		{
			return cmbRate2.Text.Trim();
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
			this.lblRate1 = new System.Windows.Forms.Label();
			this.cmbRate1 = new System.Windows.Forms.ComboBox();
			this.lblRate2 = new System.Windows.Forms.Label();
			this.cmbRate2 = new System.Windows.Forms.ComboBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblRate1
			// 
			this.lblRate1.Location = new System.Drawing.Point(16, 19);
			this.lblRate1.Name = "lblRate1";
			this.lblRate1.Size = new System.Drawing.Size(88, 17);
			this.lblRate1.TabIndex = 0;
			this.lblRate1.Text = "原钢筋级别：";
			// 
			// cmbRate1
			// 
			this.cmbRate1.Location = new System.Drawing.Point(104, 16);
			this.cmbRate1.Name = "cmbRate1";
			this.cmbRate1.Size = new System.Drawing.Size(120, 20);
			this.cmbRate1.TabIndex = 1;
			// 
			// lblRate2
			// 
			this.lblRate2.Location = new System.Drawing.Point(16, 51);
			this.lblRate2.Name = "lblRate2";
			this.lblRate2.Size = new System.Drawing.Size(88, 17);
			this.lblRate2.TabIndex = 2;
			this.lblRate2.Text = "替换为：";
			// 
			// cmbRate2
			// 
			this.cmbRate2.Location = new System.Drawing.Point(104, 48);
			this.cmbRate2.Name = "cmbRate2";
			this.cmbRate2.Size = new System.Drawing.Size(120, 20);
			this.cmbRate2.TabIndex = 3;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(72, 88);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 4;
			this.btnSure.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(152, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			// 
			// frmSwapGJRate
			// 
			this.AcceptButton = this.btnSure;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 122);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cmbRate2);
			this.Controls.Add(this.lblRate2);
			this.Controls.Add(this.cmbRate1);
			this.Controls.Add(this.lblRate1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSwapGJRate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "钢筋替换";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
