/*
 * Wraps a WinForms TreeView that shows a project as a tree of folder ("Dir") and component
 * ("Leaf") nodes. The tree is built from XML by the recursive GetNode and written back by Save
 * through the recursive GetXmlElement, which names each element by its depth. Every node keeps its
 * data in a pipe-separated Tag string, kind|type|id|lock, which GetNodeKind and
 * GetNodeTagString1-3 split and which decides each node's icon in GetImgIndex and GetNode. Most
 * public methods act on the current selection and move it to the node they create, so they expect
 * a selection to exist. A context menu, attached only when menus are enabled, edits folders,
 * locking and order directly, and hands component add, template, delete and paste to the clsWork
 * object when one is set; the TreeView's select and label-edit events are raised again as this
 * class's own events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections;
using PE.Work;
 
namespace PE.Component
{
    /// <summary>
    /// clsTree 的摘要说明。
    /// </summary>
    public class clsTree
    {
        #region 字段

        /// <summary>
        /// The wrapped control, created in Initialize, which both constructors call before they
        /// touch it.
        /// </summary>
        private TreeView m_tree;
        /// <summary>
        /// Optional owner for component operations; each menu handler that uses it checks for null
        /// first, so without it those menu items do nothing.
        /// </summary>
        private PE.Work.clsWork m_work;
        private ContextMenuStrip contextMnu;
        private ToolStripMenuItem mnu_AddDir;//添加目录
        private ToolStripMenuItem mnu_AddChildDir;//添加子目录
        private ToolStripMenuItem mnu_AddLeaf;//添加叶节点
        private ToolStripMenuItem mnu_SpanLeaf;//以此构件为模版生成新构件
        private ToolStripMenuItem mnu_Del;//删除节点
        private ToolStripMenuItem mnu_Lock;//加锁
        private ToolStripMenuItem mnu_Copy;//复制
        private ToolStripMenuItem mnu_Past;//粘贴
        private ToolStripMenuItem mnu_MoveUp;//上移
        private ToolStripMenuItem mnu_MoveDown;//下移
        private ToolStripSeparator mnu_Lie1;
        private ToolStripSeparator mnu_Lie2;
        private ToolStripSeparator mnu_Lie3;
        private ToolStripSeparator mnu_Lie4;
        /// <summary>
        /// Filled by clsPub.ImgLstLoadImg in Initialize; the icon indices set in this class (0
        /// folder, 2 default component, 17 locked, and the ones in GetImgIndex) are positions in
        /// this list.
        /// </summary>
        ImageList imglist = new ImageList();
        /// <summary>
        /// Read by Initialize to decide whether the context menu is attached; the file constructor
        /// sets it before calling Initialize, and the parameterless constructor keeps the default
        /// of true.
        /// </summary>
        private bool m_showMenu = true;
        #endregion

        #region 属性

        /// <summary>
        /// 获取树的对象
        /// </summary>
        public Control Cell
        {
            get
            {
                return m_tree;
            }
        }
        /// <summary>
        /// 获取工程对象
        /// </summary>
        public PE.Work.clsWork Work
        {
            get
            {
                return m_work;
            }
            set
            {
                m_work = value;
            }
        }
        /// <summary>
        /// 获取树的宽度
        /// </summary>
        public int Width
        {
            get
            {
                return m_tree.Width;
            }
            set
            {
                m_tree.Width = value;
            }
        }
        /// <summary>
        /// 获取树的高度
        /// </summary>
        public int Height
        {
            get
            {
                return m_tree.Height;
            }
            set
            {
                m_tree.Height = value;
            }
        }
        /// <summary>
        /// 获取树的水平位置
        /// </summary>
        public int Left
        {
            get
            {
                return m_tree.Left;
            }
            set
            {
                m_tree.Left = value;
            }
        }
        /// <summary>
        /// 获取树的垂直位置
        /// </summary>
        public int Top
        {
            get
            {
                return m_tree.Top;
            }
            set
            {
                m_tree.Top = value;
            }
        }
        
        /// <summary>
        /// 获取对象的编辑状态
        /// </summary>
        public bool LabelEdit
        {
            get
            {
                return m_tree.LabelEdit;
            }
            set
            {
                m_tree.LabelEdit = value;
            }
        }
        /// <summary>
        /// 获取是否对象停靠在主窗体上
        /// </summary>
        public DockStyle Dock
        {
            get
            {
                return m_tree.Dock;
            }
            set
            {
                m_tree.Dock = value;
            }
        }
        /// <summary>
        /// 获取对象的数值索引号
        /// </summary>
        public int TabIndex
        {
            get
            {
                return m_tree.TabIndex;
            }
            set
            {
                m_tree.TabIndex = value;
            }
        }
        /// <summary>
        /// 获取是否隐藏树的选择节点
        /// </summary>
        public bool HideSelection
        {
            get
            {
                return m_tree.HideSelection;
            }
            set
            {
                m_tree.HideSelection = value;
            }
        }
        /// <summary>
        /// 获取树是否可见
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_tree.Visible;
            }
            set
            {
                m_tree.Visible = value;
            }
        }
        /// <summary>
        /// 获取当前选择节点的GUID值
        /// </summary>
        public string SelectedKey
        {
            get
            {
                // Returns the whole tag string of the selection, all pipe-separated fields rather
                // than one field; throws when nothing is selected or the tag is null.
                return m_tree.SelectedNode.Tag.ToString();
            }
        }
        /// <summary>
        /// 获取当前选择节点的文本值
        /// </summary>
        public string SelectedText
        {
            get
            {
                return m_tree.SelectedNode.Text.ToString();
            }
        }
        /// <summary>
        /// 获取树的节点对象列表
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get
            {
                return m_tree.Nodes;
            }
        }
        /// <summary>
        /// 获取当前选择的节点对象
        /// </summary>
        public TreeNode SelectedNode
        {
            get
            {
                return m_tree.SelectedNode;
            }
            set
            {
                m_tree.SelectedNode = value;
            }
        }
        /// <summary>
        /// 获取树对象
        /// </summary>
        public TreeView Tree
        {
            get
            {
                return m_tree;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsTree(string FileName,bool p_showMenu)
        {
            // Must be set before Initialize, which reads it to decide whether the context menu is
            // attached.
            m_showMenu = p_showMenu;
            Initialize();
            // A missing file leaves the tree empty; Load handles the backup fallback on a failed
            // parse.
            Load(FileName);
            // Nodes[0].Nodes[0] throws when the first root has no children; the empty catch
            // swallows that, leaving the root expanded and no node selected.
            try
            {
                if (m_tree.Nodes.Count > 0)
                {
                    m_tree.Nodes[0].Expand();
                    m_tree.SelectedNode = m_tree.Nodes[0].Nodes[0];
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public clsTree()
        {
            Initialize();
            XmlDocument doc = new XmlDocument();
            // The path is built by plain concatenation, so clsPub.Path is expected to end with a
            // separator; a missing file throws out of the constructor.
            doc.Load(Project.clsPub.Path + @"System\IcoDir.xml");
            // Only the first child of the document element is searched; its children are the
            // candidate root entries.
            XmlElement root = (XmlElement)doc.DocumentElement.ChildNodes[0];
            foreach (Object obj in root.ChildNodes)
            {
                XmlElement element = (XmlElement)obj;
                string kindName = element.Attributes["Name"].InnerText.ToString();
                // Stops at the first entry with this Name, so just that one subtree becomes the
                // tree's single root.
                if (element.Attributes["Name"].InnerText.ToString() == "单筋图元")
                {
                    TreeNode node = GetNode(element);
                    m_tree.Nodes.Add(node);
                    break;
                }

            }
            // No try here, unlike the file constructor: if no entry matched, or the matched entry
            // has no children, these indexers throw out of the constructor.
            m_tree.Nodes[0].Expand();
            m_tree.SelectedNode = m_tree.Nodes[0].Nodes[0];
        }
        /// <summary>
        /// 初始化对象列表
        /// </summary>
        public void Initialize()
        {
            // Creates a fresh TreeView on each call, so calling Initialize again drops the
            // existing nodes and handlers together with the old control.
            m_tree = new TreeView();
            m_tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The image list is loaded before any node is added, since node icons are indices into
            // it.
            Project.clsPub.ImgLstLoadImg(imglist);
            m_tree.ImageList = imglist;
            // AfterSelect, BeforeSelect and AfterLabelEdit are forwarded to this class's events;
            // MouseDown handles right-click selection for the menu.
            m_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            m_tree.AfterLabelEdit += new NodeLabelEditEventHandler(this.tree_AfterLabelEdit);
            m_tree.BeforeSelect += new TreeViewCancelEventHandler(tree_BeforeSelect);
            m_tree.MouseDown += new MouseEventHandler(tree_MouseDown);
            contextMnu = new ContextMenuStrip();
            mnu_Lie1 = new ToolStripSeparator();
            mnu_Lie2 = new ToolStripSeparator();
            mnu_Lie3 = new ToolStripSeparator();
            mnu_Lie4 = new ToolStripSeparator();
            //添加目录
            mnu_AddDir = new System.Windows.Forms.ToolStripMenuItem();
            mnu_AddDir.Text = "添加目录(&M)";
            // Backslashes in the built path are turned into forward slashes before the Bitmap is
            // loaded, as for each menu icon below; a missing icon file throws from the Bitmap
            // constructor and stops Initialize.
            System.Drawing.Image dirImg = new Bitmap((Project.clsPub.Path + @"System\Ico\AddDir.png").Replace('\\','/'));
            mnu_AddDir.Image = dirImg;
            mnu_AddDir.Click += new EventHandler(mnuEdit_AddDir_Click);
            //添加子目录
            mnu_AddChildDir = new ToolStripMenuItem();
            mnu_AddChildDir.Text = "添加子目录(&Z)";
            dirImg = new Bitmap((Project.clsPub.Path + @"System\Ico\AddChildDir.png").Replace('\\','/'));
            mnu_AddChildDir.Image = dirImg;
            mnu_AddChildDir.Click += new EventHandler(mnuEdit_AddChildDir_Click);
            //添加构件
            mnu_AddLeaf = new ToolStripMenuItem();
            mnu_AddLeaf.Text = "添加构件(&G)";
            dirImg = new Bitmap((Project.clsPub.Path + @"System\Ico\AddLeaf.png").Replace('\\','/'));
            mnu_AddLeaf.Image = dirImg;
            mnu_AddLeaf.ShortcutKeys = Keys.Control | Keys.G;
            mnu_AddLeaf.Click += new EventHandler(mnuEdit_AddLeaf_Click);
            //以此构件为模版生成新构件
            mnu_SpanLeaf = new ToolStripMenuItem();
            mnu_SpanLeaf.Text = "复制并生成新构件";
            mnu_SpanLeaf.ShortcutKeys = Keys.F9;
            mnu_SpanLeaf.Click += new EventHandler(mnuEdit_SpanLeaf_Click);
            //删除节点
            mnu_Del = new ToolStripMenuItem();
            mnu_Del.Text = "删除";
            dirImg = new Bitmap((Project.clsPub.Path + @"System\Ico\Del.ico").Replace('\\','/'));
            mnu_Del.Image = dirImg;
            mnu_Del.ShortcutKeys = Keys.Control | Keys.Delete;
            mnu_Del.Click += new EventHandler(mnuEdit_Del_Click);

            //锁定
            mnu_Lock = new ToolStripMenuItem();
            mnu_Lock.Text = "锁定(不参与汇总并禁止编辑)";
            dirImg = new Bitmap((Project.clsPub.Path + @"System\Ico\Node_Lock.ico").Replace('\\','/'));
            mnu_Lock.Image = dirImg;
            mnu_Lock.Click += new EventHandler(mnuEdit_Lock_Click);
            //复制
            mnu_Copy = new ToolStripMenuItem();
            mnu_Copy.Text = "复制构件";
            mnu_Copy.Image = new Bitmap((Project.clsPub.Path + @"System\Ico\Copy.png").Replace('\\','/'));
            mnu_Copy.ShortcutKeys = Keys.Control | Keys.Shift | Keys.C;
            mnu_Copy.Click += new EventHandler(mnuEdit_Copy_Click);
            //粘贴
            mnu_Past = new ToolStripMenuItem();
            mnu_Past.Text = "粘贴构件";
            mnu_Past.Image = new Bitmap((Project.clsPub.Path + @"System\Ico\Past.png").Replace('\\','/'));
            mnu_Past.ShortcutKeys = Keys.Control | Keys.Shift | Keys.V;
            mnu_Past.Click += new EventHandler(mnuEdit_Past_Click);
            //上移节点
            mnu_MoveUp = new ToolStripMenuItem();
            mnu_MoveUp.Text = "上移节点(&U)";
            mnu_MoveUp.Click += new EventHandler(mnuEdit_MoveUp_Click);
            //下移节点
            mnu_MoveDown = new ToolStripMenuItem();
            mnu_MoveDown.Text = "下移节点(&D)";
            mnu_MoveDown.Click += new EventHandler(mnuEdit_MoveDown_Click);
            // The order here is the order shown: folder items, component items, delete and lock,
            // copy and paste, then the move items, each group split by a separator.
            contextMnu.Items.AddRange(new ToolStripItem[]{mnu_AddDir,
                                                          mnu_AddChildDir,
                                                          mnu_Lie1,                                                 
                                                          mnu_AddLeaf,
                                                          mnu_SpanLeaf,
                                                          mnu_Lie2,
                                                          mnu_Del,
                                                          mnu_Lock,
                                                          mnu_Lie3,
                                                          mnu_Copy,
                                                          mnu_Past,
                                                          mnu_Lie4,
                                                          mnu_MoveUp,
                                                          mnu_MoveDown});

            // The items are built either way; only attaching the menu depends on the flag, so a
            // tree created without menus shows no right-click menu.
            if (m_showMenu)
                m_tree.ContextMenuStrip = contextMnu;
            
        }
        /// <summary>
        /// 获取节点类型
        /// </summary>
        public string GetNodeKind()
        {
            // Throws when nothing is selected, because the overload reads the node's Tag.
            return GetNodeKind(m_tree.SelectedNode);
        }
        /// <summary>
        /// 获取节点类型
        /// </summary>
        public string GetNodeKind(TreeNode p_node)
        {
            // A node without a tag has no kind; the empty string then counts as "not Leaf" in the
            // add methods, so such a node is treated like a folder there.
            if (p_node.Tag == null)
                return "";
            string x = p_node.Tag.ToString();
            // The kind is the text before the first pipe: "Leaf|单块板|12|1" gives "Leaf", and a bare
            // "Dir" gives "Dir".
            string[] strGroup = x.Split('|');
            return strGroup[0];
        }
        /// <summary>
        /// 获取节点相关信息字符串1
        /// </summary>
        public string GetNodeTagString1()
        {
            // Same split as GetNodeKind, applied to the selected node; throws when nothing is
            // selected, and a missing field gives "" rather than an error.
            if (m_tree.SelectedNode.Tag == null)
                return "";
            string x = m_tree.SelectedNode.Tag.ToString();
            string[] strGroup = x.Split('|');
            // With tag "Dir|floor|F1" this returns "floor"; a bare "Leaf" splits into one element,
            // so "" comes back.
            if (strGroup.Length < 2)
                return "";
            return strGroup[1];
        }
        /// <summary>
        /// 获取节点相关信息字符串1
        /// </summary>
        public string GetNodeTagString1(TreeNode p_node)
        {
            // Second field of the tag: the component type read by GetImgIndex and the kind filter
            // of AddLeafNodeToArray, or "floor" on floor folders.
            if (p_node.Tag == null)
                return "";
            string x = p_node.Tag.ToString();
            string[] strGroup = x.Split('|');
            if (strGroup.Length < 2)
                return "";
            return strGroup[1];
        }
        /// <summary>
        /// 获取节点相关信息字符串2
        /// </summary>
        public string GetNodeTagString2()
        {
            if (m_tree.SelectedNode.Tag == null)
                return "";
            string x = m_tree.SelectedNode.Tag.ToString();
            string[] strGroup = x.Split('|');
            // Third field: the floor name on floor folders, and the value GetNodeByID compares
            // with.
            if (strGroup.Length < 3)
                return "";
            return strGroup[2];
        }
        /// <summary>
        /// 获取节点相关信息字符串2
        /// </summary>
        public string GetNodeTagString2(TreeNode p_node)
        {
            if (p_node.Tag == null)
                return "";
            string x = p_node.Tag.ToString();
            string[] strGroup = x.Split('|');
            if (strGroup.Length < 3)
                return "";
            return strGroup[2];
        }
        /// <summary>
        /// 获取节点相关信息字符串3
        /// </summary>
        public string GetNodeTagString3()
        {
            if (m_tree.SelectedNode.Tag == null)
                return "";
            string x = m_tree.SelectedNode.Tag.ToString();
            string[] strGroup = x.Split('|');
            // Fourth field, the lock flag: "1" marks a locked node, which gets icon 17. A
            // three-field tag such as "Dir|floor|F1" returns "".
            if (strGroup.Length < 4)
                return "";
            return strGroup[3];
        }
        /// <summary>
        /// 获取节点相关信息字符串3
        /// </summary>
        public string GetNodeTagString3(TreeNode p_node)
        {
            if (p_node.Tag == null)
                return "";
            // Same lock-field lookup for any node, used by GetImgIndex, GetNode, MouseDown and the
            // lock menu handler.
            string x = p_node.Tag.ToString();
            string[] strGroup = x.Split('|');
            if (strGroup.Length < 4)
                return "";
            return strGroup[3];
        }
        /// <summary>
        /// 添加目录
        /// </summary>
        public void AddDir(string name)
        {
            // The new folder becomes a sibling of the selection, so a Leaf selection and a
            // root-level selection (no parent) are both ignored without a message.
            if (this.GetNodeKind(m_tree.SelectedNode) != "Leaf")
                if (m_tree.SelectedNode.Parent != null)
                {
                    TreeNode tNode = new TreeNode();
                    tNode.Text = name;
                    tNode.ImageIndex = 0;
                    tNode.SelectedImageIndex = 0;
                    // A bare "Dir" tag, with no type, id or lock fields.
                    tNode.Tag = "Dir";
                    m_tree.SelectedNode.Parent.Nodes.Add(tNode);
                    // Selecting the new folder lets the caller rename or fill it next.
                    m_tree.SelectedNode = tNode;
                }
        }
        /// <summary>
        /// 添加目录
        /// </summary>
        public void AddDir(string p_name, string p_tag)
        {
            // Only the Leaf check is made here; the folder is added to the selection's parent, so
            // the selection must not be a root node.
            if (this.GetNodeKind(m_tree.SelectedNode) != "Leaf")
            {
                TreeNode tNode = new TreeNode();
                tNode.Text = p_name;
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                // p_tag supplies the remaining fields: "floor|F1" gives "Dir|floor|F1".
                tNode.Tag = "Dir" + "|" + p_tag;
                m_tree.SelectedNode.Parent.Nodes.Add(tNode);
                m_tree.SelectedNode = tNode;
            }
        }
        /// <summary>
        /// 添加子目录
        /// </summary>
        public void AddChildDir(string p_name)
        {
            TreeNode tNode = new TreeNode();
            // Adds under the selection rather than beside it and expands the selection so the new
            // folder is visible; a Leaf selection is ignored.
            if (this.GetNodeKind(m_tree.SelectedNode) != "Leaf")
            {
                tNode.Text = p_name;
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                tNode.Tag = "Dir";
                m_tree.SelectedNode.Nodes.Add(tNode);
                m_tree.SelectedNode.Expand();
                m_tree.SelectedNode = tNode;
            }
        }
        /// <summary>
        /// 添加子目录
        /// </summary>
        public void AddChildDir(string p_name,string p_tag)
        {
            // Same as the one-argument form, with p_tag appended after "Dir|".
            if (this.GetNodeKind(m_tree.SelectedNode) != "Leaf")
            {
                TreeNode tNode = new TreeNode();
                tNode.Text = p_name;
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                tNode.Tag = "Dir"+"|"+p_tag;
                m_tree.SelectedNode.Nodes.Add(tNode);
                m_tree.SelectedNode.Expand();
                m_tree.SelectedNode = tNode;
            }
        }
        /// <summary>
        /// 添加子目录
        /// </summary>
        public void AddChildDir(string p_name, string p_tag, TreeNode p_node)
        {
            // Works on the given parent instead of the selection, but still moves the selection to
            // the new folder.
            if (this.GetNodeKind(p_node) != "Leaf")
            {
                TreeNode tNode = new TreeNode();
                tNode.Text = p_name;
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                tNode.Tag = "Dir" + "|" + p_tag;
                p_node.Nodes.Add(tNode);
                p_node.Expand();
                m_tree.SelectedNode = tNode;
            }
        }
        /// <summary>
        /// 添加构件
        /// </summary>
        public void AddLeaf(string p_name)
        {
            TreeNode tNode = new TreeNode();
            tNode.Text = p_name;
            // Index 2 is the default component icon; this overload does not run GetImgIndex, so no
            // type-specific icon is set.
            tNode.ImageIndex = 2;
            tNode.SelectedImageIndex = 2;
            tNode.Tag = "Leaf";
            // A Leaf selection gets a sibling and any other selection a child, so this method
            // never nests a component under a component; a root-level Leaf has no parent and
            // throws.
            if (this.GetNodeKind(m_tree.SelectedNode) == "Leaf")
                m_tree.SelectedNode.Parent.Nodes.Add(tNode);
            else
            {
                m_tree.SelectedNode.Nodes.Add(tNode);
                m_tree.SelectedNode.Expand();
            }
            m_tree.SelectedNode = tNode;
        }
        /// <summary>
        /// 添加构件
        /// </summary>
        public void AddLeaf(string p_name,string p_tag)
        {
            TreeNode tNode = new TreeNode();
            tNode.Text = p_name;
            // p_tag starts with the component type, which becomes field two and picks the icon
            // below.
            tNode.Tag = "Leaf"+"|"+p_tag;
            
            if (this.GetNodeKind(m_tree.SelectedNode) == "Leaf")
                m_tree.SelectedNode.Parent.Nodes.Add(tNode);
            else
            {
                m_tree.SelectedNode.Nodes.Add(tNode);
                m_tree.SelectedNode.Expand();
            }
            m_tree.SelectedNode = tNode;

            // GetImgIndex only reads the tag, so choosing the icon after insertion and selection
            // gives the same result as choosing it before.
            int index = GetImgIndex(tNode); 
            tNode.ImageIndex = index;
            tNode.SelectedImageIndex = index;
            
        }
        /// <summary>
        /// 获取构件节点的图标索引
        /// </summary>
        public int GetImgIndex(TreeNode p_node)
        {
            // The icon depends only on the type in field two and the lock flag in field four; the
            // node's kind is not checked.
            string name = GetNodeTagString1(p_node);
            // Types not listed below keep icon 2.
            int leafImageIndex = 2;
            // Each branch compares exact strings, so spelling and spaces must match the type names
            // written into tags, as in "条形基础 v1".
            if (name == "框架柱" ||name=="框架柱(非平法)"|| name == "异型柱" || name == "异型柱(非平法)" || name == "圆形柱" || name == "框架柱连输" ||name=="非平法框架柱连输"|| name == "异型柱连输" ||name=="非平法异型柱连输"|| name == "圆形柱连输" || name == "构造柱连输" || name == "剪力墙墙肢" || name == "剪力墙墙肢连输")
            {
                leafImageIndex = 3;//柱
            }
            else if (name == "框架梁" || name == "次梁" || name == "连梁" || name == "连梁(连输)" || name == "单梁(非平法)"|| name == "连续梁(非平法)"|| name == "单梁-1(非平法)"|| name == "连续梁-1(非平法)" ||name=="平法梁(多梁连输)"||name=="平法单梁(多梁连输)")
            {
                leafImageIndex = 4;//梁
            }
            else if (name == "整体楼板" || name == "整体楼板(单板分割法计算)" || name == "整体楼板(单筋法)")
            {
                leafImageIndex = 5;//整体楼板
            }
            else if (name == "单块板")
            {
                leafImageIndex = 5;//单块板
            }
            else if (name == "剪力墙" || name == "剪力墙(按轴线输入)" || name == "弧形剪力墙" || name == "剪力墙(新)")
            {
                leafImageIndex = 6;//剪力墙
            }

            else if (name == "独立基础" || name == "独立基础1" || name == "独立基础2" || name == "条形基础" || name=="条形基础 v1" || name == "杯型基础" || name == "筏式基础"
                || name == "无梁基础" || name == "有梁条基" || name == "无梁条基")
            {
                leafImageIndex = 7;//基础单元（未定义图元）
            }
            else if (name == "AT-1" || name == "AT-2" || name == "AT-3" || name == "AT-4" || name == "AT-5" || name == "BT-1" || name == "BT-2" || name == "BT-3" || name == "BT-4" || name == "CT-1" || name == "CT-2" || name == "CT-3" || name == "CT-4" || name == "DT-1" || name == "DT-2")
            {
                leafImageIndex = 8;//楼梯
            }
            else if (name == "单筋输入")
            {
                leafImageIndex = 10;//单筋单元(未定义图元)
            }
            else if (name == "圈梁"||name=="整体圈梁"||name=="圈梁1")
            {
                leafImageIndex = 11;//圈梁
            }
            else if (name == "过梁")
            {
                leafImageIndex = 12;//过梁
            }
            else if (name == "面积表" || name == "体积表" || name == "计算式" || name == "砌筑墙体表" || name == "墙体(砌筑部分)" 
                || name == "墙体抹灰(按轴线计算)" || name == "墙体抹灰(按开间计算)" || name == "墙肢"
                || name == "门窗表" || name == "门窗表(新)" || name == "管线表" || name == "金属构件表")
            {
                leafImageIndex = 13;//系统表格(其它类单元)
            }
            else if (name == "整体楼板(弓形板)" ||name=="整体楼板(扇形板)")
            {
                leafImageIndex = 16;//弓形板
            }
            // The lock check runs last and overrides any type icon: tag "Leaf|框架梁||1" first gets
            // 4, then 17.
            if (GetNodeTagString3(p_node) == "1")
            {
                leafImageIndex = 17;//不需要生成工程量的构件
            }
            return leafImageIndex;

        }
        /// <summary>
        /// 载入文件
        /// </summary>
        public void Load(string FileName)
        {
            // A missing file is not an error; the method returns with the tree unchanged.
            if (File.Exists(FileName))
            {
                XmlDocument xmldoc = new XmlDocument();
                try
                {
                    xmldoc.Load(FileName);
                    // Each child of the document element becomes one root node, so a file with
                    // several top-level elements loads as several roots.
                    foreach (Object obj in xmldoc.DocumentElement.ChildNodes)
                    {
                        TreeNode node = GetNode((XmlElement)obj);
                        m_tree.Nodes.Add(node);
                    }
                }
                catch (Exception)
                {
                    // Any failure while parsing or building nodes lands here, and roots added
                    // before the failure stay in the tree. The fallback applies only to a file
                    // named WorkTree.xml, compared case-insensitively through ToUpper; other files
                    // stay as far as they loaded.
                    if (Path.GetFileName(FileName).ToUpper() == "WORKTREE.XML")
                    {
                        // The backup is looked for beside the failed file; its name is not
                        // WorkTree.xml, so a failing backup does not lead to another fallback.
                        string fileName = Path.GetDirectoryName(FileName) + "\\WorkTree_Bak.xml";
                        if (File.Exists(fileName))
                        {
                            // The backup's roots are appended after any nodes the failed load left
                            // behind.
                            Load(fileName);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 获取控件焦点
        /// </summary>
        public void Focus()
        {
            m_tree.Focus();
        }
        /// <summary>
        /// 判断当前节点是否可被删除
        /// </summary>
        public bool IsDelNode()
        {
            // Only asks the user through clsPub.GetYesOrNo and returns the answer; no node is
            // removed here.
            if (GetNodeKind(this.SelectedNode) == "Dir")
            {
                if (Project.clsPub.GetYesOrNo("是否删除当前目录,删除后目录下构件自动删除,且无法恢复!"))
                {
                    return true;
                   
                }
                return false;
            }
            else
            {
                // Every kind other than Dir, including a tag-less node, gets the component prompt
                // naming the node's text.
                if (Project.clsPub.GetYesOrNo("是否删除当前构件[" + m_tree.SelectedNode.Text + "],删除后无法恢复"))
                {
                    return true;
                }
                return false;

            }
        }
        /// <summary>
        /// 删除当前选择节点
        /// </summary>
        public void DelNode()
        {
            // Read before Remove detaches the node; for a root node it is null.
            TreeNode parent = this.m_tree.SelectedNode.Parent;
            this.m_tree.SelectedNode.Remove();
            // The Windows tree view selects another node when the selected one goes; Mono's leaves none,
            // and the callers go on with the selected node (restore, add), so the parent is selected.
            if (this.m_tree.SelectedNode == null) this.m_tree.SelectedNode = parent;
        }
        /// <summary>
        /// 根据楼层刷新树
        /// </summary>
        public void RefreshByFloors(PE.Floor.clsFloors p_floors)
        {
            // Rebuilds the floor folders under the first root to match p_floors in count, order
            // and names, keeping the contents of folders whose floor still exists.
            ArrayList list = new ArrayList();//存储刷新完成后的节点数组
            for (int i = 0; i < p_floors.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.Text = p_floors[i].ToString();//节点显示的文字
                // Field two "floor" marks a floor folder and field three holds the floor Name used
                // for matching; the shown text comes from the floor's ToString and may differ from
                // Name.
                tn.Tag = "Dir|floor|" + p_floors[i].Name;//节点tag信息
                // Looks for an existing floor folder with the same Name among the first root's
                // direct children; only the first match is taken.
                for (int j = 0; j < m_tree.Nodes[0].Nodes.Count; j++)
                {
                    TreeNode xNode = m_tree.Nodes[0].Nodes[j];
                    if (GetNodeTagString1(xNode) == "floor" && GetNodeTagString2(xNode) == p_floors[i].Name)
                    {
                        // Removing the matched folder here means the second pass only sees floor
                        // folders that matched no current floor.
                        m_tree.Nodes[0].Nodes.Remove(xNode);
                        for (int k = 0; k < xNode.Nodes.Count; k++)
                        {
                            // The old folder's child nodes are added to the new folder in the same
                            // order.
                            tn.Nodes.Add(xNode.Nodes[k]);
                        }
                        break;
                    }
                }
                // New folders wait in the list until the end, so they are not among the root's
                // children while the loops scan them.
                list.Add(tn);
            }
            // Second pass: any floor folder still present belongs to a floor no longer in
            // p_floors.
            for (int j = 0; j < m_tree.Nodes[0].Nodes.Count; j++)
            {
                TreeNode xNode = m_tree.Nodes[0].Nodes[j];
                if (GetNodeTagString1(xNode) == "floor")
                {
                    TreeNode node = xNode;
                    if (xNode.Nodes.Count == 0)
                    {
                        // Empty leftovers are removed; j-- keeps the index on the node that slid
                        // into this slot.
                        m_tree.Nodes[0].Nodes.Remove(xNode);
                        j--;
                    }
                    else
                    {
                        // Non-empty leftovers are kept as plain folders: the bare "Dir" tag means
                        // they no longer count as floor folders, and the text marks them invalid.
                        xNode.Tag = "Dir";
                        xNode.Text = "楼层[无效]";
                     
                    }
                }
            }
            // New floor folders go after all other children of the first root, in p_floors order;
            // with floors F1, F2 the root ends with F1 then F2, whatever order they had before.
            for (int i = 0; i < p_floors.Count; i++)
            {
                m_tree.Nodes[0].Nodes.Add((TreeNode)list[i]);
            }
        }
        /// <summary>
        /// 获取某一个元素节点和子元素节点的树节点对象
        /// </summary>
        private TreeNode GetNode(XmlElement element)
        {
            // Recursive: a childless element becomes a single node, an element with children a
            // folder whose subtree is built from them. Every element needs Name and Kind
            // attributes, or reading InnerText on the missing attribute throws, which Load
            // catches.
            TreeNode node = new TreeNode();
            if (element.ChildNodes.Count == 0)//当前元素节点没有子元素节点
            {
                node.Text = element.Attributes["Name"].InnerText;
                node.Tag = element.Attributes["Kind"].InnerText;
                // A childless Dir element is an empty folder with icon 0, or 17 when locked; any
                // other kind goes through GetImgIndex.
                if (GetNodeKind(node) == "Dir")
                {
                    if (GetNodeTagString3(node) == "1")
                    {
                        //如果目录节点是非工程量类目录则将文件夹图标设置为红色的特定文件图标
                        node.ImageIndex = 17;
                        node.SelectedImageIndex = 17;

                    }
                    else
                    {
                        node.ImageIndex = 0;
                        node.SelectedImageIndex = 0;
                    }
                }
                else
                {
                    int imgIndex=GetImgIndex(node);
                    node.ImageIndex = imgIndex;
                    node.SelectedImageIndex = imgIndex;
                }

            }
            else
            {
                node.Text = element.Attributes["Name"].InnerText;
                node.Tag = element.Attributes["Kind"].InnerText;
                // An element with children gets the folder icon whatever its Kind says, switched
                // to 17 below when the lock field is "1".
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
                if (GetNodeTagString3(node) == "1")
                {
                    //如果目录节点是非工程量类目录则将文件夹图标设置为红色的特定文件图标
                    node.ImageIndex = 17;
                    node.SelectedImageIndex = 17;

                }
                // Each child is cast to XmlElement, so a comment or text node inside an element
                // makes the cast throw.
                for (int i = 0; i < element.ChildNodes.Count; i++)
                {
                    TreeNode xNode = new TreeNode();
                    xNode = GetNode((XmlElement)element.ChildNodes[i]);
                    node.Nodes.Add(xNode);
                }
            }
            return node;
        }
        /// <summary>
        /// 根据节点文本信息定位节点
        /// </summary>
        public void LocatedNodeByText(string p_name)
        {
            // The selection changes only on a match; top-level nodes are never compared, as in
            // GetNodeByText.
            TreeNode node = GetNodeByText(p_name);
            if (node != null)
                m_tree.SelectedNode = node;

        }
        /// <summary>
        /// 节点上移
        /// </summary>
        public void MoveUp()
        {
            // Throws when nothing is selected. Nothing happens when field two of the selection is
            // "Floor" or the selection is already its parent's first child.
            if (this.GetNodeTagString1() != "Floor" && this.SelectedNode.PrevNode != null)
            {
                // Nodes are not moved past a floor folder: when the previous sibling's field two
                // is "floor", nothing happens.
                if (GetNodeTagString1(this.SelectedNode.PrevNode) != "floor")
                {
                    // SwapNode exchanges the two nodes' contents, not their positions, so the
                    // selection moves to the previous sibling to follow the moved content.
                    this.SwapNode(this.SelectedNode, this.SelectedNode.PrevNode);
                    m_tree.SelectedNode = m_tree.SelectedNode.PrevNode;
                }
            }
        }
        /// <summary>
        /// 节点下移
        /// </summary>
        public void MoveDown()
        {
            // Mirror of MoveUp toward the next sibling, with the same "Floor" and "floor" checks.
            if (this.GetNodeTagString1() != "Floor" && this.SelectedNode.NextNode != null)
            {
                if (GetNodeTagString1(this.SelectedNode.NextNode) != "floor")
                {
                    // As in MoveUp, the contents are swapped, so the selection follows them to the
                    // next sibling.
                    this.SwapNode(m_tree.SelectedNode, m_tree.SelectedNode.NextNode);
                    m_tree.SelectedNode = m_tree.SelectedNode.NextNode;
                }
            }

        }
        /// <summary>
        /// 交换两节点数据
        /// </summary>
        public void SwapNode(TreeNode p_node1, TreeNode p_node2)
        {
            //媒介节点
            object objNode1 = p_node1.Clone();
            // Clone copies each node together with its subtree, so both originals' data survives
            // while they are overwritten below.
            object objNode2 = p_node2.Clone();
            TreeNode node1 = (TreeNode)objNode1;
            TreeNode node2 = (TreeNode)objNode2;
            int x = m_tree.SelectedNode.Parent.Nodes.IndexOf(m_tree.SelectedNode);
            int y = m_tree.SelectedNode.Parent.Nodes.IndexOf(m_tree.SelectedNode.NextNode);
            //选中节点=下节点
            p_node1.Text = node2.Text;
            p_node1.Tag = node2.Tag;
            p_node1.ImageIndex = node2.ImageIndex;
            p_node1.SelectedImageIndex = node2.SelectedImageIndex;
            // Clearing first keeps p_node1's old children from mixing with the ones copied in.
            p_node1.Nodes.Clear();
            if (node2.Nodes.Count > 0)
            {
                for (int i = 0; i < node2.Nodes.Count; i++)
                {
                    p_node1.Nodes.Add(node2.Nodes[i]);
                }
            }
            // p_node2 then takes the saved copy of p_node1, so after the call each position shows
            // the other's data and subtree.
            p_node2.Text = node1.Text;
            p_node2.Tag = node1.Tag;
            p_node2.ImageIndex = node1.ImageIndex;
            p_node2.SelectedImageIndex = node1.SelectedImageIndex;
            p_node2.Nodes.Clear();
            if (node1.Nodes.Count > 0)
            {
                for (int i = 0; i < node1.Nodes.Count; i++)
                {
                    p_node2.Nodes.Add(node1.Nodes[i]);
                }
            }

        }
        /// <summary>
        /// 保存文件
        /// </summary>
        public void Save(string FileName)
        {
            //创建空白的XML文档
            XmlDocument doc = new XmlDocument();
            //创建Node节点
            XmlElement root = doc.CreateElement("IcoCollection");
            //内存级树型数据的循环
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                //获取当前树节点所有的XML元素文档对象
                XmlElement element = GetXmlElement(doc, m_tree.Nodes[i]);
                //添加元素节点
                root.AppendChild(element);
            }
            //添加子节点
            doc.AppendChild(root);
            //保存XML文档
            doc.Save(FileName);
        }
        /// <summary>
        /// 获得节点的XmlElement
        /// </summary>
        private XmlElement GetXmlElement(XmlDocument doc, TreeNode treeNode)
        {
            //获取完整路径文本
            string fullPath = treeNode.FullPath;
            //创建属性
            XmlAttribute attribute;
            //分割字符串
            string[] pathGroup = fullPath.Split('\\');
            //创建节点
            char element = (char)(pathGroup.Length + 64);
            // The element name encodes depth as a letter, segment count plus 64: a root (one
            // segment) is "A", its children "B", grandchildren "C". GetNode reads only nesting and
            // attributes, not these names.
            XmlElement element2 = doc.CreateElement(element.ToString());
            attribute = doc.CreateAttribute("Name");
            attribute.InnerText = treeNode.Text;
            element2.Attributes.Append(attribute);
            // A node without a tag is written without a Kind attribute.
            if (treeNode.Tag != null)
            {
                attribute = doc.CreateAttribute("Kind");
                attribute.InnerText = treeNode.Tag.ToString();
                element2.Attributes.Append(attribute);
            }
            // Children are written in tree order, which Load restores as the same sibling order.
            for (int i = 0; i < treeNode.Nodes.Count; i++)
            {
                XmlElement element3 = GetXmlElement(doc, treeNode.Nodes[i]);
                element2.AppendChild(element3);
            }
            return element2;
        }
        /// <summary>
        /// 节点选择事件
        /// </summary>
        public event TreeViewEventHandler AfterSelect;

        /// <summary>
        /// Raised again with the TreeView as sender, so handlers see the control, not this wrapper.
        /// </summary>
        private void tree_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            if (AfterSelect != null)
            {
                AfterSelect(sender, e);
            }
        }
        /// <summary>
        /// 节点即将被选择事件
        /// </summary>
        public event TreeViewCancelEventHandler BeforeSelect;
        /// <summary>
        /// Handlers can set e.Cancel to keep the current selection.
        /// </summary>
        private void tree_BeforeSelect(Object sender, TreeViewCancelEventArgs e)
        {
            if (BeforeSelect != null)
            {
                BeforeSelect(sender, e);
            }
        }
        /// <summary>
        /// 节点编辑后出发的事件
        /// </summary>
        public event NodeLabelEditEventHandler AfterLabelEdit;

        /// <summary>
        /// Handlers can set e.CancelEdit to reject the new label.
        /// </summary>
        private void tree_AfterLabelEdit(Object sender, NodeLabelEditEventArgs e)
        {
            if (AfterLabelEdit != null)
            {
                AfterLabelEdit(sender, e);
            }
        }
        /// <summary>
        /// 鼠标点击事件，用于右键显示关联菜单框
        /// </summary>
        private void tree_MouseDown(Object sender, MouseEventArgs e)
        {
            // A right-click first selects the node under the pointer, so menu actions work on that
            // node; clicking empty space sets the selection to null.
            if (e.Button == MouseButtons.Right)
            {
                m_tree.SelectedNode = m_tree.GetNodeAt(e.X, e.Y);
                // The lock item reads "unlock" when the node's lock field is "1"; the click
                // handler toggles by the same field.
                if (m_tree.SelectedNode != null && GetNodeTagString3(m_tree.SelectedNode) == "1")
                {
                    mnu_Lock.Text = "解锁";
                }
                else
                    mnu_Lock.Text = "锁定(不参与汇总并禁止编辑)";
            }

        }
        /// <summary>
        /// 根据名称获取节点对象
        /// </summary>
        public TreeNode GetNodeByText(string p_name)
        {
            // Searches each root's descendants depth first and returns the first exact text match;
            // the roots' own texts are not compared, and null means no match.
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                TreeNode node = GetNodeByText(p_name, m_tree.Nodes[i]);
                if (node != null) return node;
            }
            return null;
        }
        /// <summary>
        /// 根据名称获取节点对象
        /// </summary>
        public TreeNode GetNodeByText(string p_name, TreeNode p_node)
        {
            // Pre-order: a child is compared before its subtree is searched, and earlier siblings'
            // subtrees come before later siblings.
            for (int i = 0; i < p_node.Nodes.Count; i++)
            {
                if (p_node.Nodes[i].Text == p_name)
                {
                    return p_node.Nodes[i];
                }
                if (p_node.Nodes[i].Nodes.Count > 0)
                {
                    TreeNode node = GetNodeByText(p_name, p_node.Nodes[i]);
                    if (node != null) return node;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据自动生成工程量数据的ID值获取节点对象
        /// </summary>
        public TreeNode GetNodeByID(int p_ID, TreeNode p_node)
        {
            for (int i = 0; i < p_node.Nodes.Count; i++)
            {
                // Compares field three with the decimal text of p_ID: 7 matches tag "Leaf|框架梁|7".
                if (GetNodeTagString2(p_node.Nodes[i]) == p_ID.ToString())
                {
                    return p_node.Nodes[i];
                }
                if (p_node.Nodes[i].Nodes.Count > 0)
                {
                    TreeNode node = GetNodeByID(p_ID, p_node.Nodes[i]);
                    if (node != null) return node;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据自动生成工程量数据的ID值获取节点对象
        /// </summary>
        public TreeNode GetNodeByID(int p_ID)
        {
            // As with GetNodeByText, root nodes themselves are never matched, and the first hit in
            // pre-order wins.
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                TreeNode node = GetNodeByID(p_ID, m_tree.Nodes[i]);
                if (node != null) return node;
            }
            return null;

        }
        /// <summary>
        /// 获取当前节点的万能定位符,使用反斜杠为间隔的完整路径名称
        /// </summary>
        public string GetNodeFullName()
        {
            // Throws when nothing is selected.
            return GetNodeFullName(m_tree.SelectedNode);
        }
        /// <summary>
        /// 获取当前节点的万能定位符,使用反斜杠为间隔的完整路径名称
        /// </summary>
        public string GetNodeFullName(TreeNode p_node)
        {
            string str = "";
            // FullPath joins texts with the default backslash separator; the first segment, the
            // root's text, is dropped, so "Project\1F\KZ1" gives "1F\KZ1" and a root node gives
            // "".
            string strFullPath = p_node.FullPath;
            string[] strSplit = strFullPath.Split('\\');
            if (strSplit.Length > 1)
            {
                for (int i = 1; i < strSplit.Length; i++)
                {
                    if (str != "") str = str + "\\" + strSplit[i];
                    else str += strSplit[i];
                }

            }
            return str;

        }
        /// <summary>
        /// 根据工程全名查询任意节点
        /// </summary>
        public TreeNode GetNodeByFullName(string p_fullName)
        {
            // Searches only under the first root and throws when the tree has no nodes; names
            // match the form produced by GetNodeFullName.
            return GetNodeByFullName(p_fullName, m_tree.Nodes[0]);
        }
        /// <summary>
        /// 根据工程全名查询任意节点
        /// </summary>
        public TreeNode GetNodeByFullName(string p_fullName, TreeNode p_node)
        {
            for (int i = 0; i < p_node.Nodes.Count; i++)
            {
                // Each visited node's full name is rebuilt and compared; when texts repeat, the
                // first match in pre-order wins.
                if (GetNodeFullName(p_node.Nodes[i]) == p_fullName)
                {
                    return p_node.Nodes[i];
                }
                if (p_node.Nodes[i].Nodes.Count > 0)
                {
                    TreeNode node = GetNodeByFullName(p_fullName, p_node.Nodes[i]);
                    if (node != null) return node;
                }
            }
            return null;
        }


        /// <summary>
        /// 添加目录
        /// </summary>
        private void mnuEdit_AddDir_Click(object sender, EventArgs e)
        {
            // A new folder gets a fixed default name; AddDir ignores the click for a Leaf or
            // root-level selection.
            this.AddDir("新目录");
        }

        /// <summary>
        /// 添加子目录
        /// </summary>
        private void mnuEdit_AddChildDir_Click(object sender, EventArgs e)
        {
            // A new child folder gets the same default name; a Leaf selection is ignored.
            this.AddChildDir("新目录");
        }
        /// <summary>
        /// 添加构件
        /// </summary>
        private void mnuEdit_AddLeaf_Click(object sender, EventArgs e)
        {
            // Component creation is left to clsWork; without it the item does nothing.
            if (m_work != null)
                m_work.AddLeaf();
        }
        /// <summary>
        /// 以此构件为模版生成新构件
        /// </summary>
        private void mnuEdit_SpanLeaf_Click(object sender, EventArgs e)
        {
            if (m_work != null)
                m_work.SpanLeaf();
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void mnuEdit_Del_Click(object sender, EventArgs e)
        {
            // Deletion goes through clsWork rather than calling DelNode directly.
            if (m_work != null)
                m_work.DelNode();
        }
        /// <summary>
        /// 加锁
        /// </summary>
        private void mnuEdit_Lock_Click(object sender, EventArgs e)
        {
            // A right-click on empty space leaves the selection null, so the handler returns early
            // then.
            if (m_tree.SelectedNode == null) return;
            // An empty lock field means unlocked, so this branch locks. The tag is rebuilt with
            // exactly four fields, padding missing ones: "Leaf" becomes "Leaf|||1" and
            // "Dir|floor|F1" becomes "Dir|floor|F1|1".
            if (GetNodeTagString3(m_tree.SelectedNode) == "")
            {
                m_tree.SelectedNode.Tag = GetNodeKind(m_tree.SelectedNode) + "|" + GetNodeTagString1(m_tree.SelectedNode) + "|" + GetNodeTagString2(m_tree.SelectedNode) + "|1";
                m_tree.SelectedNode.ImageIndex = 17;
                m_tree.SelectedNode.SelectedImageIndex = 17;
            }
            else
            {
                // Unlocking keeps four fields with an empty last one, so "Leaf|||1" becomes
                // "Leaf|||"; any non-empty lock value, not only "1", is cleared here.
                m_tree.SelectedNode.Tag = GetNodeKind(m_tree.SelectedNode) + "|" + GetNodeTagString1(m_tree.SelectedNode) + "|" + GetNodeTagString2(m_tree.SelectedNode) + "|";
                // Folders get icon 0 back; components get their type icon from GetImgIndex, which
                // now sees the cleared flag.
                if (GetNodeKind(m_tree.SelectedNode) == "Dir")
                {
                    m_tree.SelectedNode.ImageIndex = 0;
                    m_tree.SelectedNode.SelectedImageIndex = 0;
                }
                else
                {
                    m_tree.SelectedNode.ImageIndex = GetImgIndex(m_tree.SelectedNode);
                    m_tree.SelectedNode.SelectedImageIndex = m_tree.SelectedNode.ImageIndex;
 
                }
            }
            // Without clsWork the change stays in the tree only; with it the tree is saved and the
            // editor is told the node's new lock state.
            if (m_work != null)
            {
                m_work.SaveTree();
                m_work.WorkEditor.LockOrUnLockNode(m_tree.SelectedNode);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        private void mnuEdit_Copy_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        private void mnuEdit_Past_Click(object sender, EventArgs e)
        {
            if (m_work != null)
                m_work.PastNode();
        }
        /// <summary>
        /// 上移节点
        /// </summary>
        private void mnuEdit_MoveUp_Click(object sender, EventArgs e)
        {
            this.MoveUp();
        }
        /// <summary>
        /// 下移节点
        /// </summary>
        private void mnuEdit_MoveDown_Click(object sender, EventArgs e)
        {
            this.MoveDown();
        }
        /// <summary>
        /// 显示节点前的选择框
        /// </summary>
        public void ShowCheckBox()
        {
            // GetLeafNodeArray() collects by the nodes' Checked state, which users can only change
            // once check boxes are shown.
            m_tree.CheckBoxes = true;
        }

        /// <summary>
        /// 获取当前树节点所有的末级节点
        /// </summary>
        public ArrayList GetAllLeafNodeArray()
        {
            // Collects every childless node below each root in pre-order; a root with no children
            // is not included, and an empty folder counts as a leaf because only the child count
            // is tested.
            ArrayList arrList = new ArrayList();
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                AddAllLeafNodeToArray(arrList, m_tree.Nodes[i]);
            }
            return arrList;
        }

        /// <summary>
        /// 获取勾选的树节点的末级节点
        /// </summary>
        public ArrayList GetLeafNodeArray()
        {
            // Collects by check state; AddLeafNodeToArray decides how checked folders expand.
            ArrayList arrList = new ArrayList();
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                AddLeafNodeToArray(arrList, m_tree.Nodes[i]);
            }
            return arrList;
        }
        /// <summary>
        /// 获取当前树节点的指定工程类型单元的末级节点
        /// </summary>
        public ArrayList GetLeafNodeArray(string p_kind)
        {
            // Collects childless nodes whose type field equals p_kind across all roots, including
            // childless roots themselves.
            ArrayList arrList = new ArrayList();
            for (int i = 0; i < m_tree.Nodes.Count; i++)
            {
                AddLeafNodeToArray(arrList, m_tree.Nodes[i], p_kind);
            }
            return arrList;
        }
        /// <summary>
        /// 将节点树类目中勾选的末级节点添加到数组列表中
        /// </summary>
        public void AddLeafNodeToArray(ArrayList p_list, TreeNode p_node)
        {
            // A checked childless node is taken itself; a checked parent contributes all childless
            // descendants whatever their own check marks; an unchecked parent is searched further.
            // Checked folder A with unchecked leaves a1, a2 gives [a1, a2].
            if (p_node.Nodes.Count == 0 && p_node.Checked)
                p_list.Add(p_node);
            else if (p_node.Nodes.Count > 0 && p_node.Checked)
                AddAllLeafNodeToArray(p_list, p_node);
            else
            {
                if (p_node.Nodes.Count > 0)
                {
                    for (int i = 0; i < p_node.Nodes.Count; i++)
                    {
                        AddLeafNodeToArray(p_list, p_node.Nodes[i]);
                    }
                }
            }
        }
        /// <summary>
        /// 将节点树类目中指定类型的末级节点添加到数组列表中
        /// </summary>
        public void AddLeafNodeToArray(ArrayList p_list, TreeNode p_node,string p_kind)
        {
            // Only childless nodes are tested against p_kind, so a folder tagged with that type is
            // not returned, though its childless descendants can be.
            if (p_node.Nodes.Count == 0 && GetNodeTagString1(p_node) == p_kind)
                p_list.Add(p_node);
            else
            {
                if (p_node.Nodes.Count > 0)
                {
                    for (int i = 0; i < p_node.Nodes.Count; i++)
                    {
                        AddLeafNodeToArray(p_list, p_node.Nodes[i], p_kind );
                    }
                }
            }
        }
        /// <summary>
        /// 将节点树类目中的所有末级节点添加到数组列表中
        /// </summary>
        public void AddAllLeafNodeToArray(ArrayList p_list, TreeNode p_node)
        {
            // Looks only at p_node's descendants, never at p_node itself, and adds childless ones
            // in pre-order.
            for (int i = 0; i < p_node.Nodes.Count; i++)
            {
                if (p_node.Nodes[i].Nodes.Count == 0)
                {
                    p_list.Add(p_node.Nodes[i]);
                    continue;
                }
                else
                {
                    AddAllLeafNodeToArray(p_list, p_node.Nodes[i]);
                }
            }
        }

        #endregion


    }
}
