/*
 * On load, builds a clsTree from the index file, puts it in the left pane and shows the page of
 * the node that starts selected. Each later selection goes through the same ShowPage check. That
 * check loads only leaf nodes whose file exists into the WebBrowser, and sets the window title to
 * the node's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE
{
	/// <summary>
	/// 计算规则与案例工程的浏览窗口：左边为目录树(Path+TreeName+".xml"，元素带 Name 与 Kind)，
	/// 右边显示所选页面。页面文件为 Path 下 Kind 的第二段(如 Kind="Leaf|Q-1-1.htm")，
	/// 没有第二段时为 Path+Name+".htm"。
	/// </summary>
	public class frmWorkNumRuler : System.Windows.Forms.Form
	{
		private PE.Component.clsTree m_tree;
		private string m_path = "";
		private string m_treeName = "";
		private System.Windows.Forms.SplitContainer sp;
		private System.Windows.Forms.WebBrowser web;
		private System.ComponentModel.Container components = null;

		public frmWorkNumRuler()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The folder of the index and its pages, ending with a separator.
		/// </summary>
		public string Path
		{
			get{return m_path;}
			set{m_path = value;}
		}
		/// <summary>
		/// The index file name without folder and extension.
		/// </summary>
		public string TreeName
		{
			set{m_treeName = value;}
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
			this.sp = new System.Windows.Forms.SplitContainer();
			this.web = new System.Windows.Forms.WebBrowser();
			this.sp.Panel2.SuspendLayout();
			this.sp.SuspendLayout();
			this.SuspendLayout();
			// 
			// sp
			// 
			this.sp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sp.Location = new System.Drawing.Point(0, 0);
			this.sp.Name = "sp";
			this.sp.Panel2.Controls.Add(this.web);
			this.sp.Size = new System.Drawing.Size(760, 520);
			this.sp.SplitterDistance = 200;
			this.sp.TabIndex = 0;
			// 
			// web
			// 
			this.web.Dock = System.Windows.Forms.DockStyle.Fill;
			this.web.Name = "web";
			this.web.TabIndex = 0;
			// 
			// frmWorkNumRuler
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 520);
			this.Controls.Add(this.sp);
			this.Name = "frmWorkNumRuler";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "计算规则";
			this.Load += new System.EventHandler(this.frmWorkNumRuler_Load);
			this.sp.Panel2.ResumeLayout(false);
			this.sp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmWorkNumRuler_Load(object sender, System.EventArgs e)
		{
			// Path and TreeName must be set before the form loads, because the index path is built
			// from them only once, here.
			m_tree = new PE.Component.clsTree(m_path + m_treeName + ".xml", false);
			m_tree.Dock = DockStyle.Fill;
			m_tree.HideSelection = false;
			m_tree.AfterSelect += new TreeViewEventHandler(OnTreeSelect);
			sp.Panel1.Controls.Add(m_tree.Cell);
			if(m_tree.SelectedNode != null)
				ShowPage(m_tree.SelectedNode);
		}

		private void OnTreeSelect(object sender, TreeViewEventArgs e)
		{
			ShowPage(e.Node);
		}

		/// <summary>
		/// Folders show nothing new; a page whose file is missing leaves the last page shown.
		/// </summary>
		private void ShowPage(TreeNode p_node)
		{
			if(m_tree.GetNodeKind(p_node) != "Leaf") return;
			string fileName = m_tree.GetNodeTagString1(p_node);
			// For Kind "Leaf" with node text "Q-1", the file becomes Path+"Q-1.htm".
			if(fileName == "") fileName = p_node.Text + ".htm";
			fileName = m_path + fileName;
			if(System.IO.File.Exists(fileName))
			{
				// The title changes only together with the page, so a missing file leaves both the
				// title and the page as they were.
				this.Text = p_node.Text;
				web.Navigate(fileName);
			}
		}
	}
}
