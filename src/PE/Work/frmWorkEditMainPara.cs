/*
 * Shows a fixed-size dialog holding the table control of a clsMainParaTable, filled from the parts
 * passed to the constructor. The constructor only stores the parts, and the Load handler wires
 * them into the table, places its control in the panel and builds it. The close button returns OK
 * and is also the form's cancel button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.Parts;
using PE.Tables;

namespace PE.Work
{
	/// <summary>
	/// 属性
	/// </summary>
	public class frmWorkEditMainPara : PE.FormDir.ImeForm
	{
		private PE.Parts.clsParts m_parts;
	    /// <summary>
	    /// Created with the form, but linked to the parts and the panel only when the Load handler
	    /// runs.
	    /// </summary>
	    private clsMainParaTable m_mainParaTable= new clsMainParaTable();
        private System.Windows.Forms.Panel pel;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmWorkEditMainPara(PE.Parts.clsParts p_parts)
        {
			m_parts = p_parts;
			InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.pel = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pel
			// 
			this.pel.Location = new System.Drawing.Point(0, 2);
			this.pel.Name = "pel";
			this.pel.Size = new System.Drawing.Size(384, 352);
			this.pel.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(264, 360);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmWorkEditMainPara
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(386, 391);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkEditMainPara";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "集中标注";
			this.Load += new System.EventHandler(this.frmWorkEditMainPara_Load);
			this.ResumeLayout(false);
		}
        #endregion

        /// <summary>
        /// Parts must be assigned before Refresh so the table fills from this member; the table is
        /// docked to fill the panel.
        /// </summary>
        private void frmWorkEditMainPara_Load(object sender, System.EventArgs e)
        {
            m_mainParaTable.Parts = m_parts;
			m_mainParaTable.HideButton();
			m_mainParaTable.Table.Dock = DockStyle.Fill;
            // The table control goes inside the panel rather than straight on the form, so the
            // filled table stays clear of the close button below it.
            pel.Controls.Add(m_mainParaTable.Table);
			m_mainParaTable.Refresh();
			m_mainParaTable.Expanded();
			m_mainParaTable.SetColWidth(190,2);
        }

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Escape also runs this handler, because this button is the form's cancel button.
			Close();
		}
    }
}
