using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PE.Form
{
	/// <summary>
	/// Base of the dialogs that fill in an icon's parameters: the icon (clsIcoCell) lies over
	/// lblback, Enter after its last parameter moves to OK. A dialog places lblback, btnSure and
	/// btnCancel where its layout differs and hooks its own OK handling to btnSure.
	/// </summary>
	public class frmIcoCellBase : PE.FormDir.ImeForm
	{
		protected System.Windows.Forms.Label lblback;
		protected System.Windows.Forms.Button btnSure;
		protected System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		protected Component.clsIcoCell m_icoCell;

		public frmIcoCellBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows p_icoString (an icon name, or an icon with its values) in a new cell over lblback.
		/// </summary>
		protected void RefreshCell(string p_icoString)
		{
			if(m_icoCell!=null&&this.Controls.Contains(m_icoCell.Cell))
				this.Controls.Remove(m_icoCell.Cell);
			m_icoCell=new Component.clsIcoCell(p_icoString);
			m_icoCell.EndParaEnter+=new EventHandler(IcoEndParaEnter);
			m_icoCell.Cell.Left=lblback.Left+1;
			m_icoCell.Cell.Top=lblback.Top+1;
			m_icoCell.Cell.Width=lblback.Width-2;
			m_icoCell.Cell.Height=lblback.Height-2;
			this.Controls.Add(m_icoCell.Cell);
			m_icoCell.Cell.BringToFront();
		}

		/// <summary>
		/// Without an icon shown there is nothing to return, so the dialog stays open.
		/// </summary>
		protected bool HasCell()
		{
			if(m_icoCell==null)
				this.DialogResult=DialogResult.None;
			return m_icoCell!=null;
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
			this.lblback.Location = new System.Drawing.Point(200, 4);
			this.lblback.Name = "lblback";
			this.lblback.Size = new System.Drawing.Size(536, 340);
			this.lblback.TabIndex = 1;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(568, 352);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 2;
			this.btnSure.Text = "确定";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(656, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// frmIcoCellBase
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
			this.Name = "frmIcoCellBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// KeyDown of the icon list or tree: Enter moves to the first parameter; with none, focus
		/// goes to OK.
		/// </summary>
		protected void IcoList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return && m_icoCell!=null)
			{
				if(m_icoCell.ActiveEditPara()==false)
					btnSure.Focus();
			}
		}

		private void IcoEndParaEnter(object sender,EventArgs e)
		{
			btnSure.Focus();
		}

		/// <summary>
		/// Fills a tree from the elements of System\IcoDir.xml below p_ele: the Name attribute is
		/// the text, Kind ("Leaf" when missing) the tag.
		/// </summary>
		protected static void AddNodes(XmlElement p_ele,TreeNodeCollection p_nodes)
		{
			foreach(XmlNode n in p_ele.ChildNodes)
			{
				XmlElement ele=n as XmlElement;
				if(ele==null || ele.Attributes["Name"]==null)continue;
				TreeNode node=new TreeNode(ele.Attributes["Name"].InnerText);
				node.Tag=(ele.Attributes["Kind"]!=null)?ele.Attributes["Kind"].InnerText:"Leaf";
				p_nodes.Add(node);
				AddNodes(ele,node.Nodes);
			}
		}

		/// <summary>
		/// Finds the first icon node of that name, or with p_name null the first icon node.
		/// </summary>
		protected static TreeNode FindLeaf(TreeNodeCollection p_nodes,string p_name)
		{
			foreach(TreeNode node in p_nodes)
			{
				if(IsLeaf(node) && (p_name==null || node.Text==p_name))
					return node;
				TreeNode child=FindLeaf(node.Nodes,p_name);
				if(child!=null)return child;
			}
			return null;
		}

		protected static bool IsLeaf(TreeNode p_node)
		{
			return p_node.Tag!=null && p_node.Tag.ToString().Split('|')[0]=="Leaf";
		}
	}
}
