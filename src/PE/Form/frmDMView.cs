/*
 * Tool window that hosts the ActiveX DMCell browser and passes each item picked in it, as code,
 * name and unit, to the attached work's other-parameter table through FillOneDE.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AxViewDM;//定额浏览

using Project;
using PE.WorkNum;
using PE.FormDir;

namespace PE.Form
{
	/// <summary>
	/// 定额浏览窗口
	/// </summary>
	public class frmDMView : ImeForm
	{
		private PE.Work.clsWork m_work=null;
		
		#region 属性
		/// <summary>
		/// 对应的工作
		/// </summary>
		public PE.Work.clsWork Work
		{
			get{return m_work;}
			set{m_work=value;}
		}
		/// <summary>
		/// 定额库标记
		/// </summary>
		public string DEKey
		{
			get{return m_DEKey;}
			set{m_DEKey=value;}
		}
		#endregion

		/// <summary>
		/// Defaults to "EB" and is read only when the form loads, so DEKey must be set before the
		/// form is shown.
		/// </summary>
		private string m_DEKey="EB";
		private AxViewDM.AxDMCell DMCell;
		private System.ComponentModel.Container components = null;

		public frmDMView()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 窗口样式设计
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDMView));
			this.DMCell = new AxViewDM.AxDMCell();
			((System.ComponentModel.ISupportInitialize)(this.DMCell)).BeginInit();
			this.SuspendLayout();
			// 
			// DMCell
			// 
			this.DMCell.Dock = DockStyle.Fill;
			this.DMCell.Enabled = true;
			this.DMCell.Location = new System.Drawing.Point(0, 0);
			this.DMCell.Name = "DMCell";
			this.DMCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DMCell.OcxState")));
			this.DMCell.Size = new System.Drawing.Size(432, 432);
			this.DMCell.TabIndex = 0;
			this.DMCell.CallDE += new AxViewDM.__DMCell_CallDEEventHandler(this.DMCell_CallDE);
			// 
			// frmDMView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(432, 432);
			this.Controls.Add(this.DMCell);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmDMView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "定额浏览";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmDMView_Load);
			((System.ComponentModel.ISupportInitialize)(this.DMCell)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region 事件

		private void frmDMView_Load(object sender, System.EventArgs e)
		{
			DMCell.GetDEKey=m_DEKey;
			DMCell.GetPublicPath=clsPub.WithDEPath;
			DMCell.Load();
		}

		private void DMCell_CallDE(object sender, AxViewDM.__DMCell_CallDEEvent e)
		{
			// With no Work assigned, picks in the browser are ignored.
			if (m_work!=null)
			{
				m_work.WorkEditor.OtherParaTable.FillOneDE(e.dECode,e.dEName,e.dEUnit);
			}
		}
		#endregion
	}
}
