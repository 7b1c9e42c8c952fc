/*
 * Edits one span's calculation code. The CalcKind setter turns the string into a radio choice and
 * combo selections, and OK turns the controls back into a string. The three combos share one item
 * list in which each item's first character is its code, and each radio change enables only the
 * combos that belong to the checked radio. The caller sets CalcKind after construction and reads
 * it back after OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Sets how one span's quantities are measured (the CaleKind column of a beam table). CalcKind is
	/// "" for the default, one code for both ends, or two codes for the left and the right end; the
	/// codes are 0 不计算, 1 净长, 2 轴线, 3 至外边.
	/// </summary>
	public class frmSetupLCalcKind : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.RadioButton rdoDefault;
		private System.Windows.Forms.RadioButton rdoSame;
		private System.Windows.Forms.RadioButton rdoSide;
		private System.Windows.Forms.ComboBox cboSame;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.ComboBox cboLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.ComboBox cboRight;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the value given to the setter until OK overwrites it, so Cancel returns the
		/// caller's string unchanged.
		/// </summary>
		private string m_calcKind="";

		public string CalcKind
		{
			get{return m_calcKind;}
			set
			{
				m_calcKind=value;
				if(m_calcKind.Length==0)
					rdoDefault.Checked=true;
				else if(m_calcKind.Length==1)
				{
					rdoSame.Checked=true;
					SelectCode(cboSame,m_calcKind);
				}
				else
				{
					// Any string of two or more characters uses only its first two: "21" selects 2
					// on the left and 1 on the right.
					rdoSide.Checked=true;
					SelectCode(cboLeft,m_calcKind.Substring(0,1));
					SelectCode(cboRight,m_calcKind.Substring(1,1));
				}
			}
		}

		public frmSetupLCalcKind()
		{
			InitializeComponent();
			string[] kinds=new string[]{"0-不计算","1-净长","2-轴线","3-至外边"};
			cboSame.Items.AddRange(kinds);
			cboLeft.Items.AddRange(kinds);
			cboRight.Items.AddRange(kinds);
			// Index 1 is the "1" item, which a new dialog shows and which stays shown when a code
			// is unknown.
			cboSame.SelectedIndex=1;
			cboLeft.SelectedIndex=1;
			cboRight.SelectedIndex=1;
			rdoDefault.Checked=true;
		}

		/// <summary>
		/// Items start with their code, so the code picks the item; an unknown code leaves the
		/// box as it is.
		/// </summary>
		private void SelectCode(ComboBox p_cbo,string p_code)
		{
			for(int i=0;i<p_cbo.Items.Count;i++)
			{
				// Only the first character is compared: code "3" matches "3-至外边" at index 3.
				if(p_cbo.Items[i].ToString().Substring(0,1)==p_code)
				{
					p_cbo.SelectedIndex=i;
					break;
				}
			}
		}

		private string GetCode(ComboBox p_cbo)
		{
			// The combos are DropDownList with an item selected from the constructor on, so Text
			// is one of the items and its first character is the code.
			return p_cbo.Text.Substring(0,1);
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
			this.rdoDefault = new System.Windows.Forms.RadioButton();
			this.rdoSame = new System.Windows.Forms.RadioButton();
			this.rdoSide = new System.Windows.Forms.RadioButton();
			this.cboSame = new System.Windows.Forms.ComboBox();
			this.lblLeft = new System.Windows.Forms.Label();
			this.cboLeft = new System.Windows.Forms.ComboBox();
			this.lblRight = new System.Windows.Forms.Label();
			this.cboRight = new System.Windows.Forms.ComboBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rdoDefault
			// 
			this.rdoDefault.Location = new System.Drawing.Point(12, 12);
			this.rdoDefault.Name = "rdoDefault";
			this.rdoDefault.Size = new System.Drawing.Size(240, 20);
			this.rdoDefault.TabIndex = 0;
			this.rdoDefault.Text = "按工程量设置的计算方式";
			this.rdoDefault.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// rdoSame
			// 
			this.rdoSame.Location = new System.Drawing.Point(12, 40);
			this.rdoSame.Name = "rdoSame";
			this.rdoSame.Size = new System.Drawing.Size(110, 20);
			this.rdoSame.TabIndex = 1;
			this.rdoSame.Text = "本跨两端：";
			this.rdoSame.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// cboSame
			// 
			this.cboSame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSame.Location = new System.Drawing.Point(128, 40);
			this.cboSame.Name = "cboSame";
			this.cboSame.Size = new System.Drawing.Size(110, 20);
			this.cboSame.TabIndex = 2;
			// 
			// rdoSide
			// 
			this.rdoSide.Location = new System.Drawing.Point(12, 70);
			this.rdoSide.Name = "rdoSide";
			this.rdoSide.Size = new System.Drawing.Size(240, 20);
			this.rdoSide.TabIndex = 3;
			this.rdoSide.Text = "左右端分别设置：";
			this.rdoSide.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(30, 98);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(92, 20);
			this.lblLeft.TabIndex = 4;
			this.lblLeft.Text = "左端：";
			this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboLeft
			// 
			this.cboLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLeft.Location = new System.Drawing.Point(128, 98);
			this.cboLeft.Name = "cboLeft";
			this.cboLeft.Size = new System.Drawing.Size(110, 20);
			this.cboLeft.TabIndex = 5;
			// 
			// lblRight
			// 
			this.lblRight.Location = new System.Drawing.Point(30, 126);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(92, 20);
			this.lblRight.TabIndex = 6;
			this.lblRight.Text = "右端：";
			this.lblRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboRight
			// 
			this.cboRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRight.Location = new System.Drawing.Point(128, 126);
			this.cboRight.Name = "cboRight";
			this.cboRight.Size = new System.Drawing.Size(110, 20);
			this.cboRight.TabIndex = 7;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(84, 162);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 8;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 162);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消";
			// 
			// frmSetupLCalcKind
			// 
			this.AcceptButton = this.btnSure;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(258, 196);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cboRight);
			this.Controls.Add(this.lblRight);
			this.Controls.Add(this.cboLeft);
			this.Controls.Add(this.lblLeft);
			this.Controls.Add(this.rdoSide);
			this.Controls.Add(this.cboSame);
			this.Controls.Add(this.rdoSame);
			this.Controls.Add(this.rdoDefault);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupLCalcKind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "梁计算方式";
			this.ResumeLayout(false);

		}
		#endregion

		private void rdo_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shared by all three radios; the unchecked and the newly checked button both raise
			// it, and both calls give the same result.
			cboSame.Enabled=rdoSame.Checked;
			cboLeft.Enabled=rdoSide.Checked;
			cboRight.Enabled=rdoSide.Checked;
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Disabled combos keep their selections, but only the checked radio decides which
			// combos are read: same gives one code, side gives left then right, default gives "".
			if(rdoSame.Checked)
				m_calcKind=GetCode(cboSame);
			else if(rdoSide.Checked)
				m_calcKind=GetCode(cboLeft)+GetCode(cboRight);
			else
				m_calcKind="";
		}
	}
}
