using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PE.Ico;
using Project;

namespace PE.Form
{
	/// <summary>
	/// Picks a model (节点模型) from a folder of System\IcoDir.xml: p_refValue names the folder,
	/// whose sub-folders and icons are shown as a tree. Like frmSelectModel, the picked icon's
	/// parameters are filled in and IcoString returns it ("name|p1=v1,...").
	/// </summary>
	public class frmSelectModelByNode : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.TreeView m_tree;
		private System.Windows.Forms.Label lblback;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private Component.clsIcoCell m_icoCell;
		private string m_icoString="";
		private string m_DefaultRate="二级钢";

		public string DefaultRate
		{
			get{return m_DefaultRate;}
			set{m_DefaultRate=value;if(m_icoCell!=null)m_icoCell.DefaultRate=m_DefaultRate;}
		}
		public string IcoString
		{
			get{return m_icoString;}
		}

		/// <summary>
		/// p_Value is the icon to preselect with its values, "" for none. A folder name not found in
		/// IcoDir.xml is read as a '|' list of icon names.
		/// </summary>
		public frmSelectModelByNode(string p_refValue,string p_Value)
		{
			InitializeComponent();
			string filePath=clsPub.Path+@"System\IcoDir.xml";
			XmlElement dirEle=null;
			if(File.Exists(filePath))
			{
				XmlDocument doc=new XmlDocument();
				doc.XmlResolver=null;
				doc.Load(filePath);
				dirEle=clsPub.GetElementByAttrible(doc.DocumentElement,"Name",p_refValue);
			}
			if(dirEle!=null)
				AddNodes(dirEle,m_tree.Nodes);
			else
			{
				foreach(string s in p_refValue.Split('|'))
				{
					if(s=="")continue;
					TreeNode node=new TreeNode(s);
					node.Tag="Leaf";
					m_tree.Nodes.Add(node);
				}
			}
			m_tree.ExpandAll();

			string selectName="";
			if(p_Value!="")
				selectName=new clsIco(p_Value).Name;
			TreeNode selNode=FindLeaf(m_tree.Nodes,selectName);
			if(selNode==null)
			{
				selNode=FindLeaf(m_tree.Nodes,null);
				p_Value="";
			}
			if(selNode!=null)
			{
				// The cell is built first, so selecting its own node keeps the values carried in
				// p_Value.
				RefreshCell((p_Value!="")?p_Value:selNode.Text);
				m_tree.SelectedNode=selNode;
			}
		}

		private void AddNodes(XmlElement p_ele,TreeNodeCollection p_nodes)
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
		private TreeNode FindLeaf(TreeNodeCollection p_nodes,string p_name)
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

		private bool IsLeaf(TreeNode p_node)
		{
			return p_node.Tag!=null && p_node.Tag.ToString().Split('|')[0]=="Leaf";
		}

		private void RefreshCell(string p_icoName)
		{
			if(m_icoCell!=null&&this.Controls.Contains(m_icoCell.Cell))
				this.Controls.Remove(m_icoCell.Cell);
			m_icoCell=new Component.clsIcoCell(p_icoName);
			m_icoCell.DefaultRate=DefaultRate;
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
			this.m_tree = new System.Windows.Forms.TreeView();
			this.lblback = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_tree
			// 
			this.m_tree.HideSelection = false;
			this.m_tree.Location = new System.Drawing.Point(4, 4);
			this.m_tree.Name = "m_tree";
			this.m_tree.Size = new System.Drawing.Size(192, 340);
			this.m_tree.TabIndex = 0;
			this.m_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tree_AfterSelect);
			this.m_tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tree_KeyDown);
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
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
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
			// frmSelectModelByNode
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(740, 383);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblback);
			this.Controls.Add(this.m_tree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectModelByNode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "模型";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Without an icon shown there is nothing to return, so the dialog stays open.
			if(m_icoCell==null)
			{
				this.DialogResult=DialogResult.None;
				return;
			}
			m_icoString=m_icoCell.ICO.ToString();
		}

		private void m_tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reselecting the icon already shown keeps the values typed into it.
			if(IsLeaf(e.Node) && (m_icoCell==null || m_icoCell.ICO.Name!=e.Node.Text))
				RefreshCell(e.Node.Text);
		}

		private void m_tree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return && m_icoCell!=null)
			{
				// Enter moves to the first parameter; with none, focus goes to OK.
				if(m_icoCell.ActiveEditPara()==false)
					btnSure.Focus();
			}
		}

		private void IcoEndParaEnter(object sender,EventArgs e)
		{
			btnSure.Focus();
		}
	}
}
