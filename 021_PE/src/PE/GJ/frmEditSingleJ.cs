using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.GJ
{
	/// <summary>
	/// Fills in the shape of one single bar: the bar code typed in the single-bar table opens its
	/// shape (单筋图元) with the parameters to enter; a double-click in the shape tree on the left
	/// swaps the shape. After OK, FormUnloadState is "Sure" and IcoCode the shape with its values
	/// ("name|p1=v1,..."); after Cancel it is "Cancel".
	/// </summary>
	public class frmEditSingleJ : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label lblback;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private PE.Component.clsSelectSingleJCell m_selectCell;
		private PE.Component.clsIcoCell m_icoCell;
		private string m_formUnloadState="";
		private string m_icoCode="";

		public string FormUnloadState
		{
			get{return m_formUnloadState;}
		}
		public string IcoCode
		{
			get{return m_icoCode;}
		}

		/// <summary>
		/// p_code is a shape name or a shape with values.
		/// </summary>
		public frmEditSingleJ(string p_code)
		{
			InitializeComponent();
			m_icoCode=p_code;

			m_selectCell=new PE.Component.clsSelectSingleJCell();
			m_selectCell.Width=lblback.Left-8;
			m_selectCell.Height=lblback.Height;
			m_selectCell.Cell.Left=4;
			m_selectCell.Cell.Top=lblback.Top;
			m_selectCell.DoubleClickIco+=new PE.Component.EventHandlerDoubleClickIco(SelectCell_DoubleClickIco);
			this.Controls.Add(m_selectCell.Cell);

			RefreshCell(p_code);
		}

		private void RefreshCell(string p_icoString)
		{
			if(m_icoCell!=null&&this.Controls.Contains(m_icoCell.Cell))
				this.Controls.Remove(m_icoCell.Cell);
			m_icoCell=new PE.Component.clsIcoCell(p_icoString);
			m_icoCell.EndParaEnter+=new EventHandler(IcoEndParaEnter);
			m_icoCell.Cell.Left=lblback.Left+1;
			m_icoCell.Cell.Top=lblback.Top+1;
			m_icoCell.Cell.Width=lblback.Width-2;
			m_icoCell.Cell.Height=lblback.Height-2;
			this.Controls.Add(m_icoCell.Cell);
			m_icoCell.Cell.BringToFront();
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
			this.lblback = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblback
			// 
			this.lblback.BackColor = System.Drawing.Color.Gray;
			this.lblback.Location = new System.Drawing.Point(228, 4);
			this.lblback.Name = "lblback";
			this.lblback.Size = new System.Drawing.Size(508, 340);
			this.lblback.TabIndex = 0;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(568, 352);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(656, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmEditSingleJ
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(740, 383);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblback);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditSingleJ";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "单筋图元";
			this.Load += new System.EventHandler(this.frmEditSingleJ_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The first parameter takes the input at once, so the values can be typed right after
		/// the code.
		/// </summary>
		private void frmEditSingleJ_Load(object sender, System.EventArgs e)
		{
			m_icoCell.ActiveEditPara();
		}

		private void SelectCell_DoubleClickIco(string p_icoString)
		{
			RefreshCell(p_icoString);
			if(m_icoCell.ActiveEditPara()==false)
				btnSure.Focus();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			m_icoCode=m_icoCell.ICO.ToString();
			m_formUnloadState="Sure";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			m_formUnloadState="Cancel";
		}

		private void IcoEndParaEnter(object sender,EventArgs e)
		{
			btnSure.Focus();
		}
	}
}
