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
	public class frmEditSingleJ : PE.Form.frmIcoCellBase
	{
		private PE.Component.clsSelectSingleJCell m_selectCell;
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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// lblback
			// 
			this.lblback.Location = new System.Drawing.Point(228, 4);
			this.lblback.Size = new System.Drawing.Size(508, 340);
			// 
			// btnSure
			// 
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmEditSingleJ
			// 
			this.Name = "frmEditSingleJ";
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
	}
}
