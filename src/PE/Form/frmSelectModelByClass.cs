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
	/// Picks the formula of a 计算式 row: an icon chosen by its class in the tree of
	/// System\IcoDir.xml, with its parameters filled in ("name|p1=v1,..."), or a formula typed
	/// here, returned with the prefix '@' (or the prefix '@'/'#' of the formula it was opened with).
	/// </summary>
	public class frmSelectModelByClass : frmIcoCellBase
	{
		private System.Windows.Forms.TreeView m_tree;
		private System.Windows.Forms.CheckBox chkWffs;
		private System.Windows.Forms.TextBox txtWffs;

		private string m_icoString="";
		private string m_prefix="@";

		public string IcoString
		{
			get{return m_icoString;}
		}

		public frmSelectModelByClass(string p_icoString)
		{
			InitializeComponent();
			string filePath=clsPub.Path+@"System\IcoDir.xml";
			if(File.Exists(filePath))
			{
				XmlDocument doc=new XmlDocument();
				doc.XmlResolver=null;
				doc.Load(filePath);
				AddNodes(doc.DocumentElement,m_tree.Nodes);
			}
			if(m_tree.Nodes.Count>0)m_tree.Nodes[0].Expand();

			string icoString="";
			if(p_icoString.Length>0 && (p_icoString.Substring(0,1)=="@" || p_icoString.Substring(0,1)=="#"))
			{
				m_prefix=p_icoString.Substring(0,1);
				txtWffs.Text=p_icoString.Substring(1);
				chkWffs.Checked=true;
			}
			else
				icoString=p_icoString;
			txtWffs.Enabled=chkWffs.Checked;

			TreeNode selNode=(icoString!="")?FindLeaf(m_tree.Nodes,new clsIco(icoString).Name):null;
			if(selNode!=null)
			{
				// The cell is built first, so selecting its own node keeps the values carried in
				// the string.
				RefreshCell(icoString);
				m_tree.SelectedNode=selNode;
				selNode.EnsureVisible();
			}
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.m_tree = new System.Windows.Forms.TreeView();
			this.chkWffs = new System.Windows.Forms.CheckBox();
			this.txtWffs = new System.Windows.Forms.TextBox();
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
			// chkWffs
			// 
			this.chkWffs.Location = new System.Drawing.Point(4, 354);
			this.chkWffs.Name = "chkWffs";
			this.chkWffs.Size = new System.Drawing.Size(132, 20);
			this.chkWffs.TabIndex = 4;
			this.chkWffs.Text = "自定义计算式：";
			this.chkWffs.CheckedChanged += new System.EventHandler(this.chkWffs_CheckedChanged);
			// 
			// txtWffs
			// 
			this.txtWffs.Location = new System.Drawing.Point(140, 354);
			this.txtWffs.Name = "txtWffs";
			this.txtWffs.Size = new System.Drawing.Size(416, 21);
			this.txtWffs.TabIndex = 5;
			// 
			// frmSelectModelByClass
			// 
			this.Controls.Add(this.txtWffs);
			this.Controls.Add(this.chkWffs);
			this.Controls.Add(this.m_tree);
			this.Name = "frmSelectModelByClass";
			this.Text = "选择计算式";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			if(chkWffs.Checked)
			{
				// A bare prefix would be read as an icon name, so an empty formula is not taken.
				if(txtWffs.Text.Trim()=="")
					this.DialogResult=DialogResult.None;
				else
					m_icoString=m_prefix+txtWffs.Text.Trim();
				return;
			}
			if(!HasCell())return;
			m_icoString=m_icoCell.ICO.ToString();
		}

		private void chkWffs_CheckedChanged(object sender, System.EventArgs e)
		{
			txtWffs.Enabled=chkWffs.Checked;
			if(chkWffs.Checked)txtWffs.Focus();
		}

		private void m_tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reselecting the icon already shown keeps the values typed into it.
			if(IsLeaf(e.Node) && (m_icoCell==null || m_icoCell.ICO.Name!=e.Node.Text))
			{
				RefreshCell(e.Node.Text);
				// Picking an icon leaves the typed formula.
				chkWffs.Checked=false;
			}
		}

	}
}
