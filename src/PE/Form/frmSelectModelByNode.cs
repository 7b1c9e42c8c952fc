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
	public class frmSelectModelByNode : frmIcoCellBase
	{
		private System.Windows.Forms.TreeView m_tree;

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
				m_icoCell.DefaultRate=DefaultRate;
				m_tree.SelectedNode=selNode;
			}
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.m_tree = new System.Windows.Forms.TreeView();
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
			this.m_tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IcoList_KeyDown);
			// 
			// btnSure
			// 
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// frmSelectModelByNode
			// 
			this.Controls.Add(this.m_tree);
			this.Name = "frmSelectModelByNode";
			this.Text = "模型";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			if(!HasCell())return;
			m_icoString=m_icoCell.ICO.ToString();
		}

		private void m_tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reselecting the icon already shown keeps the values typed into it.
			if(IsLeaf(e.Node) && (m_icoCell==null || m_icoCell.ICO.Name!=e.Node.Text))
			{
				RefreshCell(e.Node.Text);
				m_icoCell.DefaultRate=DefaultRate;
			}
		}
	}
}
