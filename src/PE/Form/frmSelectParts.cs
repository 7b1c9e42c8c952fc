/*
 * Lets the user pick a part kind from the part library tree and give the part a name. Parts can be
 * added one at a time through OnAddParts (F2 or the add button) while the window stays open, or
 * the dialog can close with OK so the caller reads PartsName and PartsText. On Load the tree is
 * built from the library file, cut down to the folder whose text equals the category passed to the
 * constructor, and its first kind is selected. Selecting a Leaf copies its text into the name box,
 * and double-clicking a Leaf acts like OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PE.Form
{
	/// <summary>
	/// 添加构件：从构件库(System\PartsDir.xml)中某一类(柱、梁、板…)的构件种类里选择一种。
	/// F2 添加一个构件且不关闭窗口，确定添加后关闭。
	/// </summary>
	public class frmSelectParts : PE.FormDir.ImeForm
	{
		/// <summary>
		/// The arguments are the selected Leaf text and the name box text, in that order.
		/// </summary>
		public delegate void EventHandlerAddParts(string p_partsName, string p_treeNodeText);
		/// <summary>
		/// Raised by F2 (or the add button) with the chosen kind and the name typed for the part.
		/// </summary>
		public event EventHandlerAddParts OnAddParts;

		private PE.Component.clsTree m_tree;
		/// <summary>
		/// The folder text that GetDirNode searches for; it is set before InitializeComponent and
		/// only read at Load.
		/// </summary>
		private string m_partsKind = "";
		/// <summary>
		/// Both stay "" until OK or a double-click copies the selection and the name box into them.
		/// </summary>
		private string m_partsName = "";
		private string m_partsText = "";
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <param name="p_partsKind">构件类别，即构件库中目录的名称，如"柱"</param>
		public frmSelectParts(string p_partsKind)
		{
			m_partsKind = p_partsKind;
			InitializeComponent();
		}

		/// <summary>
		/// The chosen part kind, e.g. "框架柱"; "" when no kind was chosen.
		/// </summary>
		public string PartsName
		{
			get{return m_partsName;}
		}
		/// <summary>
		/// The name the part gets in the project tree.
		/// </summary>
		public string PartsText
		{
			get{return m_partsText;}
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 299);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(64, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "构件名称：";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(72, 296);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(248, 21);
			this.txtName.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(88, 326);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 24);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "添加(F2)";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(168, 326);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 3;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(248, 326);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "取消";
			// 
			// frmSelectParts
			// 
			this.AcceptButton = this.btnSure;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 359);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectParts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "添加构件";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelectParts_KeyDown);
			this.Load += new System.EventHandler(this.frmSelectParts_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the folder named after the category is kept in the tree; when the library has no
		/// such folder the whole library is shown.
		/// </summary>
		private void frmSelectParts_Load(object sender, System.EventArgs e)
		{
			// The tree is made at Load, after InitializeComponent has laid out the form, so its
			// size can follow the client area and the name box: with ClientSize 330 wide and
			// txtName.Top 296 it is 326 by 288.
			m_tree = new PE.Component.clsTree(Project.clsPub.Path + "System\\PartsDir.xml", false);
			m_tree.Left = 2;
			m_tree.Top = 2;
			m_tree.Width = this.ClientSize.Width - 4;
			m_tree.Height = txtName.Top - 8;
			m_tree.HideSelection = false;
			m_tree.AfterSelect += new TreeViewEventHandler(OnTreeSelect);
			m_tree.Tree.DoubleClick += new EventHandler(OnTreeDoubleClick);
			// The tree is shown through its Cell control, which sits above the name box in the
			// dialog.
			this.Controls.Add(m_tree.Cell);

			TreeNode dir = GetDirNode(m_tree.Nodes);
			if(dir != null)
			{
				// The folder is detached from its parent before the collection is cleared, so it
				// survives the Clear and becomes the only root.
				dir.Remove();
				m_tree.Nodes.Clear();
				m_tree.Nodes.Add(dir);
				dir.Expand();
				// Selecting the first child raises AfterSelect, which fills the name box when that
				// child is a Leaf.
				if(dir.Nodes.Count > 0)
					m_tree.SelectedNode = dir.Nodes[0];
			}
			else if(m_tree.SelectedNode != null)
			{
				// The handler was attached after the tree was built, so a node already selected
				// never reached OnTreeSelect; the name box is filled here instead, and left empty
				// for a folder.
				txtName.Text = GetSelectedKind();
			}
		}

		/// <summary>
		/// Depth-first search that checks each parent before its children and returns the first
		/// non-Leaf node whose text equals m_partsKind, or null when none matches; Leaf nodes with
		/// that text are skipped.
		/// </summary>
		private TreeNode GetDirNode(TreeNodeCollection p_nodes)
		{
			foreach(TreeNode node in p_nodes)
			{
				if(m_tree.GetNodeKind(node) != "Leaf" && node.Text == m_partsKind)
					return node;
				TreeNode child = GetDirNode(node.Nodes);
				if(child != null) return child;
			}
			return null;
		}

		/// <summary>
		/// The part kind is the text of a Leaf node of the library; folders give "".
		/// </summary>
		private string GetSelectedKind()
		{
			if(m_tree == null || m_tree.SelectedNode == null) return "";
			if(m_tree.GetNodeKind(m_tree.SelectedNode) != "Leaf") return "";
			return m_tree.SelectedNode.Text;
		}

		private void OnTreeSelect(object sender, TreeViewEventArgs e)
		{
			// A newly chosen kind proposes its own name for the part.
			if(m_tree.GetNodeKind(e.Node) == "Leaf")
				txtName.Text = e.Node.Text;
		}

		private void OnTreeDoubleClick(object sender, EventArgs e)
		{
			// A folder selection or no selection does nothing, so the dialog stays open.
			if(GetSelectedKind() == "") return;
			// The values are copied before DialogResult is set, because setting it closes the
			// modal dialog.
			btnSure_Click(sender, e);
			this.DialogResult = DialogResult.OK;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string kind = GetSelectedKind();
			// Nothing is raised when no Leaf is selected or no handler is attached; the name box
			// is passed as typed, even when it is empty.
			if(kind != "" && OnAddParts != null)
				OnAddParts(kind, txtName.Text);
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Runs on OK before the dialog closes; a folder selection leaves PartsName as "".
			m_partsName = GetSelectedKind();
			m_partsText = txtName.Text;
		}

		private void frmSelectParts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so F2 reaches here from any control.
			if(e.KeyCode == Keys.F2)
				btnAdd_Click(sender, e);
		}
	}
}
