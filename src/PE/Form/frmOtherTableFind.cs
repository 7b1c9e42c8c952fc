/*
 * Always-on-top find box tied to the parameter table given at construction. Each 查找下一个 click, or
 * Enter, hands the typed text to that table's FindNext. 关闭, or Esc, closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// Modeless find box over a part's table parameters: each 查找下一个 moves the table's cursor
	/// to the next cell holding the text (clsOtherParaTable.FindNext).
	/// </summary>
	public class frmOtherTableFind : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is the table searched. It is set once, so every search in this form's lifetime goes
		/// to the same table.
		/// </summary>
		private PE.Tables.clsOtherParaTable m_table;

		public frmOtherTableFind(PE.Tables.clsOtherParaTable p_table)
		{
			InitializeComponent();
			m_table=p_table;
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
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.Location = new System.Drawing.Point(8, 14);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(64, 18);
			this.lblFind.TabIndex = 0;
			this.lblFind.Text = "查找内容：";
			this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(76, 12);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(180, 21);
			this.txtFind.TabIndex = 1;
			// 
			// btnFindNext
			// 
			this.btnFindNext.Location = new System.Drawing.Point(264, 10);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(84, 24);
			this.btnFindNext.TabIndex = 2;
			this.btnFindNext.Text = "查找下一个";
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(264, 40);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmOtherTableFind
			// 
			this.AcceptButton = this.btnFindNext;
			this.CancelButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(356, 72);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnFindNext);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.lblFind);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOtherTableFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "查找";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			// An empty box leaves the table's cursor where it is, and no search for an empty
			// string is made.
			if(txtFind.Text=="")return;
			m_table.FindNext(txtFind.Text);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
