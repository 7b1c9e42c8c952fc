/*
 * Tool window showing a tree read from m_fileName, from which the user restores or permanently
 * deletes the selected node. Restoring walks the selected subtree and hands each leaf's text and
 * joined tag strings to clsWork.ResumeLeaf. Deleting asks clsWork to remove the node's files.
 * After either action the node leaves the tree, the tree is saved back to m_fileName and
 * clsWork.SaveToDB is called with "Tree_Del.xml".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace PE.Work
{
	/// <summary>
	/// frmDustbin 的摘要说明。
	/// </summary>
	public class frmDustbin : PE.FormDir.ImeForm
	{
        private System.Windows.Forms.ImageList imgList;
        private System.ComponentModel.IContainer components;    
        private System.Windows.Forms.Panel pel;
        private PE.Component.clsTree m_tree;
        private clsWork m_work;
		private string m_fileName="";

        /// <param name="p_fileName"></param>
        /// <param name="p_work"></param>
		public frmDustbin(string p_fileName,clsWork p_work)
		{
			m_fileName =p_fileName;
            // The tree is built before InitializeComponent, but its Cell is added to pel only
            // afterwards, because pel exists only once InitializeComponent has run.
            m_tree = new PE.Component.clsTree(m_fileName, false);
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			//根据程序的需要加入构造代码
            m_tree.Dock = System.Windows.Forms.DockStyle.Fill;
            pel.Controls.Add(m_tree.Cell);
            m_work = p_work;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private System.Windows.Forms.ToolStrip tlb;
        private System.Windows.Forms.ToolStripButton btnUnDo;
        private System.Windows.Forms.ToolStripButton btnDel;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDustbin));
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pel = new System.Windows.Forms.Panel();
            this.tlb = new System.Windows.Forms.ToolStrip();
            this.btnUnDo = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.tlb.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "");
            // 
            // pel
            // 
            this.pel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pel.Location = new System.Drawing.Point(0, 32);
            this.pel.Name = "pel";
            this.pel.Size = new System.Drawing.Size(282, 399);
            this.pel.TabIndex = 1;
            this.pel.Paint += new System.Windows.Forms.PaintEventHandler(this.pel_Paint);
            // 
            // tlb
            // 
            this.tlb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUnDo,
            this.btnDel});
            this.tlb.Location = new System.Drawing.Point(0, 0);
            this.tlb.Name = "tlb";
            this.tlb.Size = new System.Drawing.Size(282, 25);
            this.tlb.TabIndex = 2;
            this.tlb.Text = "toolStrip1";
            // 
            // btnUnDo
            // 
            this.btnUnDo.Image = ((System.Drawing.Image)(resources.GetObject("btnUnDo.Image")));
            this.btnUnDo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnDo.Name = "btnUnDo";
            this.btnUnDo.Size = new System.Drawing.Size(51, 22);
            this.btnUnDo.Text = "恢复";
            this.btnUnDo.Click += new System.EventHandler(this.btnUnDo_Click);
            // 
            // btnDel
            // 
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(51, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // frmDustbin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(282, 431);
            this.Controls.Add(this.tlb);
            this.Controls.Add(this.pel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmDustbin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "回收站";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDustbin_Load);
            this.tlb.ResumeLayout(false);
            this.tlb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

       
        private void frmDustbin_Load(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// 恢复节点
        /// </summary>
        private void Resume(TreeNode p_node)
        {
            if (m_tree.GetNodeKind(p_node) == "Leaf")
            {
                // The three tag strings are joined with '|', so tags "x", "y" and "z" give
                // "x|y|z".
                string tag = m_tree.GetNodeTagString1(p_node) + "|" + m_tree.GetNodeTagString2(p_node) + "|" + m_tree.GetNodeTagString3(p_node);
                m_work.ResumeLeaf(p_node.Text, tag);

            }
            else
            {
                // Any kind other than "Leaf" is treated as a container and walked depth-first, so
                // an empty folder restores nothing.
                for (int i = 0; i < p_node.Nodes.Count; i++)
                {
                    Resume(p_node.Nodes[i]);
                }
            }
        }

        private void pel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }



        /// <summary>
        /// 恢复工程
        /// </summary>
        private void btnUnDo_Click(object sender, System.EventArgs e)
        {
            if (m_tree.SelectedNode == null) return;
            // Restoring must come before DelNode, because the walk reads the selected node that
            // DelNode removes.
            Resume(m_tree.SelectedNode);
            m_tree.DelNode();
            m_tree.Save(m_fileName);
			m_work.SaveToDB("Tree_Del.xml");
        }

        /// <summary>
        /// 删除工程
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (m_tree.SelectedNode == null) return;
            // Nothing is deleted unless IsDelNode returns true.
            if (m_tree.IsDelNode())
            {
                //delete file
                if (m_tree.GetNodeKind() == "Leaf")
                {
                    // A leaf passes its second tag string to DelNodeFile, while a "Dir" node
                    // passes the node itself. Any other kind does nothing.
                    string pathfullfilename = m_tree.GetNodeTagString2(m_tree.SelectedNode);
                    m_work.DelNodeFile(pathfullfilename);
                    m_tree.DelNode();
                    m_tree.Save(m_fileName);
                    m_work.SaveToDB("Tree_Del.xml");
                }
                //delete file
                else if (m_tree.GetNodeKind() == "Dir")
                {
                    m_work.DelNodeFile(m_tree.SelectedNode);
                    m_tree.DelNode();
                    m_tree.Save(m_fileName);
                    m_work.SaveToDB("Tree_Del.xml");
                }

            }


        }


	}
}
