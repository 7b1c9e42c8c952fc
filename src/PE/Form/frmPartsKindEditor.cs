/*
 * Dialog that splits a comma-joined kind string into three fields and fills both combo boxes from
 * the '|' lists of configured part kinds and concrete grades. It rebuilds the string only when 确定
 * is clicked. Until then Kind returns the string it was opened with, so a cancelled dialog gives
 * back the input unchanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Edits the 类型 cell of the single-bar table: Kind is "part kind,concrete grade,cover", the
	/// form clsSingleJTable splits at ',' (kind gives the bar class, then BH and BHC).
	/// </summary>
	public class frmPartsKindEditor : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.ComboBox cboKind;
		private System.Windows.Forms.Label lblBH;
		private System.Windows.Forms.ComboBox cboBH;
		private System.Windows.Forms.Label lblBHC;
		private System.Windows.Forms.TextBox txtBHC;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private string m_kind="";

		public string Kind
		{
			get{return m_kind;}
		}

		/// <summary>
		/// Missing parts of p_kind show the defaults the table uses for them: C20 and 15.
		/// </summary>
		public frmPartsKindEditor(string p_kind)
		{
			InitializeComponent();
			m_kind=p_kind;
			// Empty entries, from leading, trailing or doubled '|', are skipped. The combo boxes
			// keep their default editable style, so a value not in the list can still be typed.
			foreach(string s in new PE.Config.clsPartsKind().ToString().Split('|'))
			{
				if(s!="")cboKind.Items.Add(s);
			}
			foreach(string s in new PE.Config.clsConcrete().ToString().Split('|'))
			{
				if(s!="")cboBH.Items.Add(s);
			}
			// For example, "梁" splits into one field, so the boxes show 梁, C20 and 15. Any fields
			// past the third are ignored.
			string[] strs=p_kind.Split(',');
			cboKind.Text=strs[0];
			cboBH.Text=(strs.Length>1)?strs[1]:"C20";
			txtBHC.Text=(strs.Length>2)?strs[2]:"15";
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
			this.lblKind = new System.Windows.Forms.Label();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lblBH = new System.Windows.Forms.Label();
			this.cboBH = new System.Windows.Forms.ComboBox();
			this.lblBHC = new System.Windows.Forms.Label();
			this.txtBHC = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKind
			// 
			this.lblKind.Location = new System.Drawing.Point(12, 16);
			this.lblKind.Name = "lblKind";
			this.lblKind.Size = new System.Drawing.Size(90, 18);
			this.lblKind.TabIndex = 0;
			this.lblKind.Text = "构件类型：";
			this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboKind
			// 
			this.cboKind.Location = new System.Drawing.Point(106, 14);
			this.cboKind.Name = "cboKind";
			this.cboKind.Size = new System.Drawing.Size(140, 20);
			this.cboKind.TabIndex = 1;
			// 
			// lblBH
			// 
			this.lblBH.Location = new System.Drawing.Point(12, 46);
			this.lblBH.Name = "lblBH";
			this.lblBH.Size = new System.Drawing.Size(90, 18);
			this.lblBH.TabIndex = 2;
			this.lblBH.Text = "砼标号：";
			this.lblBH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboBH
			// 
			this.cboBH.Location = new System.Drawing.Point(106, 44);
			this.cboBH.Name = "cboBH";
			this.cboBH.Size = new System.Drawing.Size(140, 20);
			this.cboBH.TabIndex = 3;
			// 
			// lblBHC
			// 
			this.lblBHC.Location = new System.Drawing.Point(12, 76);
			this.lblBHC.Name = "lblBHC";
			this.lblBHC.Size = new System.Drawing.Size(90, 18);
			this.lblBHC.TabIndex = 4;
			this.lblBHC.Text = "保护层(mm)：";
			this.lblBHC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBHC
			// 
			this.txtBHC.Location = new System.Drawing.Point(106, 74);
			this.txtBHC.Name = "txtBHC";
			this.txtBHC.Size = new System.Drawing.Size(140, 21);
			this.txtBHC.TabIndex = 5;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(86, 110);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 6;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(170, 110);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// frmPartsKindEditor
			// 
			this.AcceptButton = this.btnSure;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(258, 146);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txtBHC);
			this.Controls.Add(this.lblBHC);
			this.Controls.Add(this.cboBH);
			this.Controls.Add(this.lblBH);
			this.Controls.Add(this.cboKind);
			this.Controls.Add(this.lblKind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPartsKindEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "构件类型";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The trimmed fields are joined with ',' again, and the cover passes through ToInt.
			// For example, kind 梁, grade C30 and cover 25 give "梁,C30,25".
			m_kind=cboKind.Text.Trim()+","+cboBH.Text.Trim()+","+Project.clsPub.ToInt(txtBHC.Text).ToString();
		}
	}
}
