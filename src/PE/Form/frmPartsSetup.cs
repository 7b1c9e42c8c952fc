/*
 * Edits a catalogue of components: a tree read from PartsDir.xml under clsPub.Path, where each
 * node tagged "Leaf" is a component kept in its own XML file under System\Parts. Selecting a
 * component node builds a clsPartsCell for it, shows it in the upper right panel and points the
 * shared auxiliary parameter table below it at the component's Parts. Selecting an icon inside
 * that cell loads the icon into the icon table under the tree. Load creates the tree and the icon
 * table, so every tree handler depends on it having run, while handlers that act on a component
 * return early until one has been loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Project;

namespace PE.Form
{
	/// <summary>
	/// Component design form: folder tree and icon table on the left, the selected component's cell
	/// and auxiliary parameter table on the right.
	/// </summary>
	public class frmPartsSetup : PE.FormDir.ImeForm
	{
        /// <summary>
        /// The component now on screen; null until the first component node is selected or pasted
        /// into, and replaced with a new object, not updated, each time after.
        /// </summary>
        private PE.Component.clsPartsCell m_partsCell;
        private PE.Component.clsTree m_tree;
        /// <summary>
        /// Unlike the tree and the icon table, this is created once with the form and reused, each
        /// load only swapping its Parts and refreshing it.
        /// </summary>
        private PE.Tables.clsOtherParaTable m_otherParaTable = new PE.Tables.clsOtherParaTable();
        /// <summary>
        /// Receives the icon last selected in the component cell and sits under the tree.
        /// </summary>
        private PE.Tables.clsIcoTable m_icoTable;

        private ImageList img;
        private ToolStrip tlb;
        private ToolStripButton btnAddDir;
        private ToolStripButton btnAddChildDir;
        private ToolStripButton btnAddLeaf;
        private ToolStripSeparator btnLie1;
        private ToolStripButton btnDelNode;
        private ToolStripButton btnSave;
        private ToolStripSeparator btnLie2;
        private ToolStripButton btnCallIco;
        private ToolStripButton btnDelIco;
        private ToolStripSeparator btnLie3;
        private ToolStripButton btnMainPara;
        private ToolStripButton btnOtherPara;
        private ToolStripButton btnUp;
        private StatusStrip state;
        private ToolStripStatusLabel lbl1;
        private ToolStripButton btnCopy;
        private ToolStripButton btnPast;
        private ToolStripSeparator btnLie4;
        private ToolStripSeparator btnLie5;
        private ToolStripButton btnDown;
        /// <summary>
        /// sp splits left from right; sp1 stacks the tree above the icon table, and sp2 stacks the
        /// component cell above the auxiliary parameter table.
        /// </summary>
        private SplitContainer sp;
        private SplitContainer sp1;
        private SplitContainer sp2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Name of the node last marked by Copy; empty means nothing has been copied, and Paste
        /// does nothing.
        /// </summary>
        private string m_copyName = "";



		/// <summary>
		/// Only the static toolbar, status bar and splitters exist after this; the tree and tables
		/// are added in Load.
		/// </summary>
		public frmPartsSetup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true, while the base class is
			// disposed in both cases.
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartsSetup));
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnAddDir = new System.Windows.Forms.ToolStripButton();
            this.btnAddChildDir = new System.Windows.Forms.ToolStripButton();
            this.btnAddLeaf = new System.Windows.Forms.ToolStripButton();
            this.btnLie1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelNode = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnLie2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPast = new System.Windows.Forms.ToolStripButton();
            this.btnLie3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCallIco = new System.Windows.Forms.ToolStripButton();
            this.btnDelIco = new System.Windows.Forms.ToolStripButton();
            this.btnLie4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMainPara = new System.Windows.Forms.ToolStripButton();
            this.btnOtherPara = new System.Windows.Forms.ToolStripButton();
            this.btnLie5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.btnDown = new System.Windows.Forms.ToolStripButton();
            this.state = new System.Windows.Forms.StatusStrip();
            this.lbl1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sp = new System.Windows.Forms.SplitContainer();
            this.sp1 = new System.Windows.Forms.SplitContainer();
            this.sp2 = new System.Windows.Forms.SplitContainer();
            this.tlb.SuspendLayout();
            this.state.SuspendLayout();
            this.sp.Panel1.SuspendLayout();
            this.sp.Panel2.SuspendLayout();
            this.sp.SuspendLayout();
            this.sp1.SuspendLayout();
            this.sp2.SuspendLayout();
            this.SuspendLayout();
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "");
            this.img.Images.SetKeyName(1, "");
            this.img.Images.SetKeyName(2, "");
            this.img.Images.SetKeyName(3, "");
            this.img.Images.SetKeyName(4, "");
            this.img.Images.SetKeyName(5, "");
            this.img.Images.SetKeyName(6, "");
            this.img.Images.SetKeyName(7, "");
            this.img.Images.SetKeyName(8, "");
            this.img.Images.SetKeyName(9, "");
            this.img.Images.SetKeyName(10, "");
            this.img.Images.SetKeyName(11, "");
            this.img.Images.SetKeyName(12, "");
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddDir,
            this.btnAddChildDir,
            this.btnAddLeaf,
            this.btnLie1,
            this.btnDelNode,
            this.btnSave,
            this.btnLie2,
            this.btnCopy,
            this.btnPast,
            this.btnLie3,
            this.btnCallIco,
            this.btnDelIco,
            this.btnLie4,
            this.btnMainPara,
            this.btnOtherPara,
            this.btnLie5,
            this.btnUp,
            this.btnDown});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(810, 25);
            this.tlb.TabIndex = 14;
            this.tlb.Text = "toolStrip1";
            // 
            // btnAddDir
            // 
            this.btnAddDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddDir.Image")));
            this.btnAddDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddDir.Name = "btnAddDir";
            this.btnAddDir.Size = new System.Drawing.Size(59, 22);
            this.btnAddDir.Text = "+目录";
            this.btnAddDir.Click += new System.EventHandler(this.btnAddDir_Click);
            // 
            // btnAddChildDir
            // 
            this.btnAddChildDir.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildDir.Image")));
            this.btnAddChildDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddChildDir.Name = "btnAddChildDir";
            this.btnAddChildDir.Size = new System.Drawing.Size(71, 22);
            this.btnAddChildDir.Text = "+子目录";
            this.btnAddChildDir.Click += new System.EventHandler(this.btnAddChildDir_Click);
            // 
            // btnAddLeaf
            // 
            this.btnAddLeaf.Image = ((System.Drawing.Image)(resources.GetObject("btnAddLeaf.Image")));
            this.btnAddLeaf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddLeaf.Name = "btnAddLeaf";
            this.btnAddLeaf.Size = new System.Drawing.Size(75, 22);
            this.btnAddLeaf.Text = "添加构件";
            this.btnAddLeaf.Click += new System.EventHandler(this.btnAddLeaf_Click);
            // 
            // btnLie1
            // 
            this.btnLie1.Name = "btnLie1";
            this.btnLie1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDelNode
            // 
            this.btnDelNode.Image = ((System.Drawing.Image)(resources.GetObject("btnDelNode.Image")));
            this.btnDelNode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelNode.Name = "btnDelNode";
            this.btnDelNode.Size = new System.Drawing.Size(51, 22);
            this.btnDelNode.Text = "删除";
            this.btnDelNode.Click += new System.EventHandler(this.btnDelNode_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(51, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLie2
            // 
            this.btnLie2.Name = "btnLie2";
            this.btnLie2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Text = "复制";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPast
            // 
            this.btnPast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPast.Image = ((System.Drawing.Image)(resources.GetObject("btnPast.Image")));
            this.btnPast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPast.Name = "btnPast";
            this.btnPast.Size = new System.Drawing.Size(23, 22);
            this.btnPast.Text = "粘贴";
            this.btnPast.Click += new System.EventHandler(this.btnPast_Click);
            // 
            // btnLie3
            // 
            this.btnLie3.Name = "btnLie3";
            this.btnLie3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCallIco
            // 
            this.btnCallIco.Image = ((System.Drawing.Image)(resources.GetObject("btnCallIco.Image")));
            this.btnCallIco.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCallIco.Name = "btnCallIco";
            this.btnCallIco.Size = new System.Drawing.Size(75, 22);
            this.btnCallIco.Text = "调用图元";
            this.btnCallIco.Click += new System.EventHandler(this.btnCallIco_Click);
            // 
            // btnDelIco
            // 
            this.btnDelIco.Image = ((System.Drawing.Image)(resources.GetObject("btnDelIco.Image")));
            this.btnDelIco.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelIco.Name = "btnDelIco";
            this.btnDelIco.Size = new System.Drawing.Size(75, 22);
            this.btnDelIco.Text = "删除图元";
            this.btnDelIco.Click += new System.EventHandler(this.btnDelIco_Click);
            // 
            // btnLie4
            // 
            this.btnLie4.Name = "btnLie4";
            this.btnLie4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMainPara
            // 
            this.btnMainPara.Image = ((System.Drawing.Image)(resources.GetObject("btnMainPara.Image")));
            this.btnMainPara.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMainPara.Name = "btnMainPara";
            this.btnMainPara.Size = new System.Drawing.Size(66, 22);
            this.btnMainPara.Text = " 主参表";
            this.btnMainPara.Click += new System.EventHandler(this.btnMainPara_Click);
            // 
            // btnOtherPara
            // 
            this.btnOtherPara.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherPara.Image")));
            this.btnOtherPara.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOtherPara.Name = "btnOtherPara";
            this.btnOtherPara.Size = new System.Drawing.Size(63, 22);
            this.btnOtherPara.Text = "辅参表";
            this.btnOtherPara.Click += new System.EventHandler(this.btnOtherPara_Click);
            // 
            // btnLie5
            // 
            this.btnLie5.Name = "btnLie5";
            this.btnLie5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(23, 22);
            this.btnUp.Text = "上移一层";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(23, 22);
            this.btnDown.Text = "下移一层";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // state
            // 
            this.state.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl1});
            this.state.Location = new System.Drawing.Point(0, 279);
            this.state.Name = "state";
            this.state.Size = new System.Drawing.Size(810, 22);
            this.state.TabIndex = 16;
            this.state.Text = "statusStrip1";
            this.state.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.state_ItemClicked);
            // 
            // lbl1
            // 
            this.lbl1.Image = ((System.Drawing.Image)(resources.GetObject("lbl1.Image")));
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(47, 17);
            this.lbl1.Text = "就绪";
            // 
            // sp
            // 
            this.sp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp.Location = new System.Drawing.Point(0, 25);
            this.sp.Name = "sp";
            // 
            // sp.Panel1
            // 
            this.sp.Panel1.Controls.Add(this.sp1);
            // 
            // sp.Panel2
            // 
            this.sp.Panel2.Controls.Add(this.sp2);
            this.sp.Size = new System.Drawing.Size(810, 254);
            this.sp.SplitterDistance = 200;
            this.sp.TabIndex = 17;
            // 
            // sp1
            // 
            this.sp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp1.Location = new System.Drawing.Point(0, 0);
            this.sp1.Name = "sp1";
            this.sp1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sp1.Size = new System.Drawing.Size(200, 254);
            this.sp1.SplitterDistance = 202;
            this.sp1.TabIndex = 0;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sp2.Location = new System.Drawing.Point(0, 0);
            this.sp2.Name = "sp2";
            this.sp2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sp2.Size = new System.Drawing.Size(606, 254);
            this.sp2.SplitterDistance = 202;
            this.sp2.TabIndex = 0;
            // 
            // frmPartsSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(810, 301);
            this.Controls.Add(this.sp);
            this.Controls.Add(this.state);
            this.Controls.Add(this.tlb);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPartsSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "构件设计";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPartsSetup_Load);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.state.ResumeLayout(false);
            this.state.PerformLayout();
            this.sp.Panel1.ResumeLayout(false);
            this.sp.Panel2.ResumeLayout(false);
            this.sp.ResumeLayout(false);
            this.sp1.ResumeLayout(false);
            this.sp2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region 界面事件

        private void frmPartsSetup_Load(object sender, EventArgs e)
        {
            //构件树
            string srcFile = clsPub.Path + "\\System\\PartsDir.xml";
            // Dock Fill below sizes the tree to its panel, so the Width, Height, Left and Top set
            // here do not last.
            m_tree = new PE.Component.clsTree(srcFile, false);
            m_tree.Width = 200;
            m_tree.Height = 400;
            m_tree.Left = 0;
            m_tree.Top = 0;
            m_tree.LabelEdit = true;
            m_tree.Dock = DockStyle.Fill;
            m_tree.TabIndex = 0;
            m_tree.HideSelection = false;
            // AfterSelect drives component loading, and AfterLabelEdit carries a renamed component
            // node's text into the loaded component.
            m_tree.AfterSelect += new TreeViewEventHandler(OnTreeSelect);
            m_tree.AfterLabelEdit += new NodeLabelEditEventHandler(OnTreeLabelEdit);

            m_icoTable = new PE.Tables.clsIcoTable();
            m_icoTable.Table.Dock = DockStyle.Fill;

            // The controls placed on screen are the tree's Cell and the icon table's Table, not
            // the wrapper objects themselves.
            sp1.Panel1.Controls.Add(m_tree.Cell);
            sp1.Panel2.Controls.Add(m_icoTable.Table);
        }

        private void OnTreeSelect(object sender, TreeViewEventArgs e)
        {
            // Only nodes tagged "Leaf" are components; selecting a folder leaves the loaded
            // component in place.
            if (e.Node.Tag != null && e.Node.Tag.ToString() == "Leaf")
            {
                // The node text is the component name, which also names its XML file, as the
                // delete and paste handlers show.
                RefreshTreeNode(e.Node.Text);
            }
        }
        /// <summary>
        /// Builds a new cell from the component name on every call, so whatever is on screen is
        /// replaced, not merged.
        /// </summary>
        private void RefreshTreeNode(string p_name)
        {
            // 构件单元格
            string name = p_name;
            m_partsCell = new PE.Component.clsPartsCell(name);
            m_partsCell.Cell.Dock = DockStyle.Fill;

            m_partsCell.State = Project.IcoState.设计;

            //绑定事件
            m_partsCell.IcoSelected += new EventHandler(OnIcoSelected);

            // Cleared first so the panel only ever holds the current component's cell.
            sp2.Panel1.Controls.Clear();
            sp2.Panel1.Controls.Add(m_partsCell.Cell);

            //其他参数表
            m_otherParaTable.Parts = m_partsCell.Parts;
            // Refresh comes after the Parts assignment so the table reads the newly loaded
            // component; the same table object is then re-added to the cleared lower panel.
            m_otherParaTable.Refresh();
            m_otherParaTable.Table.Dock = DockStyle.Fill;
            sp2.Panel2.Controls.Clear();
            sp2.Panel2.Controls.Add(m_otherParaTable.Table);
        }

        private void OnTreeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit is cancelled, so the name is left alone; folder renames
            // touch only the tree.
            if (e.Label != null && e.Node.Tag != null && e.Node.Tag.ToString() == "Leaf")//构件修改之后，构件表当作修改（名称、存档）
            {
                m_partsCell.Parts.Name = e.Label;
            }
        }
        private void OnIcoSelected(object sender, EventArgs e)
        {
            // The icon raises IcoSelected with itself as sender; any other sender makes this cast
            // throw.
            PE.Parts.clsPartsIco ico = (PE.Parts.clsPartsIco)sender;
            // Refresh follows the assignment so the table shows the newly chosen icon.
            m_icoTable.Ico = ico;

            m_icoTable.Refresh();
        }
        //目录
        private void btnAddDir_Click(object sender, EventArgs e)
        {
            // Each add button passes a default label that can be renamed in place because
            // LabelEdit is on; focus then goes back to the tree from the toolbar.
            m_tree.AddDir("新目录");
            m_tree.Focus();
        }
        private void btnAddChildDir_Click(object sender, EventArgs e)
        {
            m_tree.AddChildDir("新目录");
            m_tree.Focus();
        }
        private void btnAddLeaf_Click(object sender, EventArgs e)
        {
            m_tree.AddLeaf("构件");
            m_tree.Focus();
        }

        private void btnDelNode_Click(object sender, EventArgs e)
        {
            // Read before DelNode, because the selection changes once the node is gone.
            string strKey = m_tree.SelectedKey;
            string strText = m_tree.SelectedText;

            // When IsDelNode returns false, neither the tree nor any file is changed.
            if (m_tree.IsDelNode())
            {
                m_tree.DelNode();

                // Deleting a component also removes its file, while deleting a folder only changes
                // the tree. A file that was never saved is not an error.
                if (strKey == "Leaf") //构件的删除还需要删除文件
                {
                    // A component named A maps to clsPub.Path + "System\Parts\A.xml", the same
                    // pattern the paste handler uses.
                    string file = clsPub.Path + "System\\Parts\\" + strText + ".xml";
                    if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
                }
            }
        }

        /// <summary>
        /// The tree is always written, but only the component loaded now is saved; other edited
        /// components are not.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //构件树
            string desFile = clsPub.Path + "\\System\\PartsDir.xml";
            // The tree is written before the component, so a failing component save still leaves
            // the tree saved.
            m_tree.Save(desFile);

            //构件
            if (m_partsCell != null)
            {
                m_partsCell.Parts.Save();
            }
        }

        private void btnCallIco_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            PE.Form.frmCallIco frmIco = new PE.Form.frmCallIco();
            // IcoName is read only after OK; cancelling the dialog leaves the component unchanged.
            DialogResult dlg = frmIco.ShowDialog();
            if (dlg == DialogResult.OK)
            {
                string icoName = frmIco.IcoName;
                m_partsCell.AddIco(icoName);
            }
        }

        private void btnDelIco_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            // DelIco takes no argument, so the cell decides what is removed; the cell is repainted
            // after.
            m_partsCell.DelIco();
            m_partsCell.Cell.Refresh();
        }
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Only the name is kept. The source file is read at Paste time, so unsaved edits to
            // the source are not copied.
            m_copyName = m_tree.SelectedText;
        }

        private void btnPast_Click(object sender, EventArgs e)
        {
            string strKey = m_tree.SelectedKey;
            string strText, desFile, srcFile;

            // The target must be a component node. Its file is overwritten by the source file and
            // then reloaded so the panels show the copied content.
            if (strKey == "Leaf" && m_copyName != "")
            {
                //构件XML
                srcFile = clsPub.Path + "System\\Parts\\" + m_copyName + ".xml";
                if (System.IO.File.Exists(srcFile))
                {
                    strText = m_tree.SelectedText;
                    desFile = clsPub.Path + "System\\Parts\\" + strText + ".xml";
                    // Overwrite is true, so an existing target file is replaced. Example: copying
                    // A onto leaf B writes A.xml over B.xml, then B is reloaded from that file.
                    System.IO.File.Copy(srcFile, desFile, true);

                    // Reloading by name builds a fresh cell from the new file content, replacing
                    // the component that was on screen.
                    RefreshTreeNode(strText);
                }
            }
        }

        private void btnMainPara_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            // Only the Parts object is changed here; the auxiliary table picks up changes when
            // RefreshTreeNode refreshes it.
            m_partsCell.Parts.SetupMainPara();
        }

        private void btnOtherPara_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            m_partsCell.Parts.SetupOtherPara();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            // The move is made on Parts rather than the cell, so the cell is repainted to show the
            // new icon order.
            m_partsCell.Parts.MoveIco_Up();
            m_partsCell.Cell.Refresh();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (m_partsCell == null) return;
            m_partsCell.Parts.MoveIco_Down();
            m_partsCell.Cell.Refresh();
        }

        private void state_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        #endregion
    }
}
