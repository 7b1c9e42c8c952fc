/*
 * Lists work files under a folder as a tree and reports the user's pick. Once Path, and optionally
 * DefaultProjectName, is set, LoadWork builds a root node with the .LBGJ and .LBGJ5 files in that
 * folder, plus one node per subfolder holding its own files. OpenWorkName and OpenWorkFileName
 * turn the selected node back into a relative name and a full path. The browse button and tree
 * double-click raise events for the host. The delete button removes the selected file itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PE.UserControl
{
	public class ctlOpenWork : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.TreeView m_tree;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Button btnBrow;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.Button btnDelWork;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised with the file chosen in the browse dialog passed as the sender.
        /// </summary>
        public event EventHandler OpenBrowWork;
        /// <summary>
        /// Forwards the tree's double-click, with the tree as sender.
        /// </summary>
        public event EventHandler DoubleClick;

        /// <summary>
        /// Folder listed by LoadWork. OpenWorkFileName joins it directly to the node path, so it
        /// needs a trailing separator.
        /// </summary>
        private string m_path = "";
        private string m_DefaultProjectName = "";

        public string Path
        {
            set { m_path = value; }
        }

        public string DefaultProjectName
        {
            set { m_DefaultProjectName = value; }
        }


        public System.Windows.Forms.TreeView Tree
        {
            get { return m_tree; }
        }


        /// <summary>
        /// Drops the first three characters of FullPath: the root text "工程" plus the tree's default
        /// "\" separator. The extension kept in Tag is then appended. E.g. "工程\ProjA\W1" with Tag
        /// ".LBGJ" gives m_path + "ProjA\W1.LBGJ". The root node alone (length 2) gives "". A
        /// project node has no Tag, so Convert.ToString yields "" and the result is a folder path.
        /// </summary>
        public string OpenWorkFileName
        {
            get
            {
                string returnValue = "";
                if (m_tree.SelectedNode != null)
                {
                    string path = m_tree.SelectedNode.FullPath;
                    if (path.Length > 3)
                        returnValue = m_path + path.Substring(3) + Convert.ToString(m_tree.SelectedNode.Tag);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Same path without m_path or extension, e.g. "ProjA\W1", or "W1" for a file directly
        /// under the root.
        /// </summary>
        public string OpenWorkName
        {
            get
            {
                string returnValue = "";
                if (m_tree.SelectedNode != null)
                {
                    string path = m_tree.SelectedNode.FullPath;
                    if (path.Length > 3)
                        returnValue = path.Substring(3);
                }
                return returnValue;
            }
        }

        
		public ctlOpenWork()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Rebuilds the whole tree on each call. Each file node's Tag keeps its extension so the
        /// file name can be rebuilt. Only one level of subfolders is read.
        /// </summary>
        public void LoadWork()
        {
            m_tree.Nodes.Clear();
            System.Windows.Forms.TreeNode oNode = null;
            System.Windows.Forms.TreeNode tNode = new System.Windows.Forms.TreeNode();
            tNode.Text = "工程";
            tNode.ImageIndex = 0;
            tNode.SelectedImageIndex = 0;
            // The patterns are written in the case the files are saved with (.LBGJ/.LBGJ5), as a case-sensitive file system needs.
            string[] agj = System.IO.Directory.GetFiles(m_path, "*.LBGJ");
            for (int i = 0; i < agj.Length; i++)
            {
                System.Windows.Forms.TreeNode a = new System.Windows.Forms.TreeNode();
                a.Text = System.IO.Path.GetFileNameWithoutExtension(agj[i]);
                a.Tag = ".LBGJ";
                a.ImageIndex = 2;
                a.SelectedImageIndex = 2;
                tNode.Nodes.Add(a);
            }

            agj = System.IO.Directory.GetFiles(m_path, "*.LBGJ5");
            for (int i = 0; i < agj.Length; i++)
            {
                System.Windows.Forms.TreeNode a = new System.Windows.Forms.TreeNode();
                a.Text = System.IO.Path.GetFileNameWithoutExtension(agj[i]);
                a.Tag = ".LBGJ5";
                a.ImageIndex = 2;
                a.SelectedImageIndex = 2;
                tNode.Nodes.Add(a);
            }

            //项目的处理
            string[] pathArr = System.IO.Directory.GetDirectories(m_path);
            for (int i = 0; i < pathArr.Length; i++)
            {
                string strPath = pathArr[i];

                // Keeps only the text after the last \ or /, i.e. the folder name; index 0 is
                // never tested.
                int j = strPath.Length - 1;
                while (j > 0)
                {
                    if (strPath.Substring(j, 1) == "\\" || strPath.Substring(j, 1) == "/")
                    {
                        strPath = strPath.Substring(j + 1);
                        break;
                    }
                    j--;
                }
                //去掉临时项目的处理
                if (strPath.Length > 4 && (strPath.Substring(0, 4).ToUpper() == "TEMP" || strPath.Substring(0, 4).ToUpper() == "DATA"))
                    continue; 

                // Subfolders whose names are longer than four characters and start with TEMP or
                // DATA in any case were skipped just above. For example, "Data_W1" is skipped,
                // while a folder named "DATA" is kept.
                System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode();
                // The subfolder named DefaultProjectName is remembered, so it can be expanded and
                // selected once the tree is built.
                if (m_DefaultProjectName == strPath)
                {
                    oNode = node;
                }
                node.Text = strPath;
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;


                string[] arr = System.IO.Directory.GetFiles(pathArr[i], "*.LBGJ");
                for (int j2 = 0; j2 < arr.Length; j2++)
                {
                    System.Windows.Forms.TreeNode a = new System.Windows.Forms.TreeNode();
                    a.Text = System.IO.Path.GetFileNameWithoutExtension(arr[j2]);
                    a.Tag = ".LBGJ";
                    a.ImageIndex = 2;
                    a.SelectedImageIndex = 2;
                    node.Nodes.Add(a);
                }

                arr = System.IO.Directory.GetFiles(pathArr[i], "*.LBGJ5");
                for (int j2 = 0; j2 < arr.Length; j2++)
                {
                    System.Windows.Forms.TreeNode a = new System.Windows.Forms.TreeNode();
                    a.Text = System.IO.Path.GetFileNameWithoutExtension(arr[j2]);
                    a.Tag = ".LBGJ5";
                    a.ImageIndex = 2;
                    a.SelectedImageIndex = 2;
                    node.Nodes.Add(a);
                }

                tNode.Nodes.Add(node);
            }

            m_tree.Nodes.Add(tNode);
            // With a matching project, its first work is selected, or the project itself if it has
            // none. Otherwise only the root, Nodes[0] after the Clear, is expanded.
            if (oNode != null)
            {
                oNode.Expand();
                if (oNode.Nodes.Count > 0)
                    m_tree.SelectedNode = oNode.Nodes[0];
                else
                    m_tree.SelectedNode = oNode;

            }
            else
            {
                m_tree.Nodes[0].Expand();
            }
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlOpenWork));
            this.m_tree = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnBrow = new System.Windows.Forms.Button();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.btnDelWork = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_tree
            // 
            this.m_tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tree.ImageIndex = 0;
            this.m_tree.ImageList = this.imgList;
            this.m_tree.Location = new System.Drawing.Point(4, 4);
            this.m_tree.Name = "m_tree";
            this.m_tree.SelectedImageIndex = 0;
            this.m_tree.Size = new System.Drawing.Size(456, 208);
            this.m_tree.TabIndex = 0;
            this.m_tree.DoubleClick += new System.EventHandler(this.m_tree_DoubleClick);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "");
            this.imgList.Images.SetKeyName(1, "");
            this.imgList.Images.SetKeyName(2, "File1.ico");
            this.imgList.Images.SetKeyName(3, "");
            this.imgList.Images.SetKeyName(4, "");
            this.imgList.Images.SetKeyName(5, "");
            // 
            // btnBrow
            // 
            this.btnBrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBrow.Location = new System.Drawing.Point(16, 216);
            this.btnBrow.Name = "btnBrow";
            this.btnBrow.Size = new System.Drawing.Size(80, 24);
            this.btnBrow.TabIndex = 1;
            this.btnBrow.Text = "浏览...";
            this.btnBrow.Click += new System.EventHandler(this.btnBrow_Click);
            // 
            // btnDelWork
            // 
            this.btnDelWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelWork.Location = new System.Drawing.Point(112, 216);
            this.btnDelWork.Name = "btnDelWork";
            this.btnDelWork.Size = new System.Drawing.Size(88, 24);
            this.btnDelWork.TabIndex = 2;
            this.btnDelWork.Text = "删除工程";
            this.btnDelWork.Click += new System.EventHandler(this.btnDelWork_Click);
            // 
            // ctlOpenWork
            // 
            this.Controls.Add(this.btnDelWork);
            this.Controls.Add(this.btnBrow);
            this.Controls.Add(this.m_tree);
            this.Name = "ctlOpenWork";
            this.Size = new System.Drawing.Size(464, 248);
            this.Load += new System.EventHandler(this.ctlOpenWork_Load);
            this.ResumeLayout(false);

		}
		#endregion

        private void ctlOpenWork_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Picks a work file outside the tree; only an OK result raises OpenBrowWork.
        /// </summary>
        private void btnBrow_Click(object sender, System.EventArgs e)
        {
            openFile.Filter = "蓝博钢筋文件(*.LBGJ;*.LBGJ5)|*.LBGJ;*.LBGJ5";
            openFile.CheckFileExists = true;
            openFile.DefaultExt = ".LBGJ";
            DialogResult dr = openFile.ShowDialog();
            if (dr == DialogResult.OK)
            {
                if (OpenBrowWork != null)
                {
                    OpenBrowWork((object)openFile.FileName, new EventArgs());
                }
            }
        }

        private void m_tree_DoubleClick(object sender, System.EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(sender, e);
        }

        /// <summary>
        /// After Yes (No is the default button), deletes the selected file, then recursively
        /// deletes the folder SavePath + "Data_" + OpenWorkName, e.g. "Data_ProjA\W1". When the
        /// selection is not an existing file, nothing is deleted and the tree is unchanged. This
        /// covers no selection, the root and project nodes.
        /// </summary>
        private void btnDelWork_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = MessageBox.Show("是否要删除当前选择的工程!", "蓝博钢筋", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                string fileName = OpenWorkFileName;
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);

                    fileName = Project.clsPub.SavePath + "Data_" + OpenWorkName;
                    if (System.IO.Directory.Exists(fileName))
                    {
                        System.IO.Directory.Delete(fileName, true);
                    }
                    
                    // The node is removed only after its file is deleted, keeping the tree matched
                    // to disk.
                    m_tree.SelectedNode.Remove();
                }
            }
        }

        private void btnZip_Click(object sender, System.EventArgs e)
        {
            
        }

	}
}
