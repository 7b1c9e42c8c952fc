/*
 * Fills a C1FlexGrid with per-part steel detail rows, a subtotal row for each part, and a grand
 * total row. Each part's rows are read from its SumJ_<ID>.xml file under the work's save path. The
 * constructor builds and formats the grid. Each LoadParts overload clears the grid back to the
 * header row, fills it, and finishes with AddHJ, which sums the subtotal rows. The tree overload
 * walks the tree depth first and puts a heading row, marked "Title" in the hidden state column,
 * before each group of leaves; it then removes headings that got no part rows. Table exposes the
 * grid for hosting, and PreCols lists its visible data columns.
 */
using System;
using Project;

namespace PE.Tables
{
    public class clsPartsTable
    {
        private PE.Config.clsGangJ m_GangJ = new PE.Config.clsGangJ();
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        /// <summary>
        /// Grid column indexes. Column 0 is the fixed row-header column, and m_col_State is the
        /// zero-width column whose "Title" value marks heading rows.
        /// </summary>
        private int m_col_name = 1;
        private int m_col_num = 2;
        private int m_col_kind = 3;
        private int m_col_rate = 4;
        private int m_col_weight = 5;
        private int m_col_State = 6;
        private int m_haveLoad = 0;
        public System.Windows.Forms.Control Table
        {
            get { return m_f; }
        }
        public PE.Preview.clsPreCols PreCols
        {
            get
            {
                // Lists the five data columns and leaves out the hidden state column.
                PE.Preview.clsPreCols f_rev = new PE.Preview.clsPreCols();
                f_rev.Add(m_col_name);
                f_rev.Add(m_col_num);
                f_rev.Add(m_col_kind);
                f_rev.Add(m_col_rate);
                f_rev.Add(m_col_weight);
                return f_rev;
            }
        }
        public int HaveLoad
        {
            get { return m_haveLoad; }
            set { m_haveLoad = value; }
        }

        public clsPartsTable()
        {
            // The grid must exist before RefreshF sizes its columns and writes the header row.
            InitializeComponent();
            RefreshF();
        }
        /// <summary>
        /// 清除表格
        /// </summary>
        public void ClearRows()
        {
            // Keeps row 0, the header, and drops every data row.
            m_f.Rows.Count = 1;
        }
        /// <summary>
        /// 装载构件
        /// </summary>
        /// <param name="p_ps">构件集合</param>
        /// <param name="p_work">工程</param>
        public void LoadParts(PE.Work.clsPartsCollection p_ps,
            PE.Work.clsWork p_work)
        {
            m_f.Rows.Count = 1;
            LoadPartsGJ(p_ps, p_work);
            AddHJ();
        }
        /// <summary>
        /// 合计
        /// </summary>
        public void AddHJ()
        {
            double f_totalWeight = 0;
            // Starts at 1 to skip the header. Only rows whose kind cell holds the exact padded
            // subtotal label are summed, so detail rows and a total row are never counted. For
            // example, subtotals of 1.75 and 0.4 give 2.15.
            for (int f_i = 1; f_i < m_f.Rows.Count; f_i++)
            {
                if (Project.clsPub.GetStringByObject(m_f[f_i, m_col_kind]) == "    小    计")
                {
                    f_totalWeight=f_totalWeight+
                        Project .clsPub.ToDouble(m_f[f_i, m_col_weight]);
                }
            }
            // A zero sum adds no total row, for example when no part file was found.
            if (f_totalWeight != 0)
            {
                m_f.Rows.Count = m_f.Rows.Count + 1;
                m_f[m_f.Rows.Count - 1, m_col_kind] = "    合    计";
                m_f[m_f.Rows.Count - 1, m_col_weight] = f_totalWeight.ToString();
                m_f.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
            }
            // Lets adjacent cells with equal content in the name and quantity columns merge once
            // merging is enabled.
            m_f.Cols[m_col_name].AllowMerging = true;
            m_f.Cols[m_col_num].AllowMerging = true;
            // Pads the grid with blank rows up to 31 (the header plus 30) so a short result still
            // fills the view. A longer grid keeps its length.
            if (m_f.Rows.Count < 31) m_f.Rows.Count = 31;
        }
        /// <summary>
        /// 装载构件明细信息
        /// </summary>
        /// <param name="p_ps"></param>
        /// <param name="p_work"></param>
        public void LoadPartsGJ(PE.Work.clsPartsCollection p_ps,
          PE.Work.clsWork p_work)
        {
            // Counts the detail elements written for the current part, so the first element can
            // share the row that holds the part's name.
            int f_nt = 0;
            //调下进度条
            PE.Form.frmLoadStatus f_statu = new PE.Form.frmLoadStatus();
            // The bar's maximum is the part count. Each step sets the bar to the part's index
            // before that part is loaded.
            f_statu.SetMaxValue1(p_ps.Count);
            f_statu.SetSM("", "");
            f_statu.Show();

            for (int i = 0; i < p_ps.Count; i++)
            {
                f_statu.SetSM("正在装载构件明细[" + p_ps[i].Name + "]", "");
                f_statu.SetValue1(i);
                f_statu.Refresh();

                // A part whose SumJ_<ID>.xml file is missing from SavePath gets no rows at all.
                // The file name is appended directly, so SavePath has to end with a separator.
                System.IO.FileInfo f_file = new System.IO.FileInfo(p_work.SavePath +
                   "SumJ_" + p_ps[i].ID.ToString() + ".xml");
                double f_001 = 0;
                if (f_file.Exists)
                {
                    //表格--构件名称
                    m_f.Rows.Count = m_f.Rows.Count + 1;
                    int f_row = m_f.Rows.Count - 1;
                    m_f[f_row, m_col_name] = p_ps[i].Name;
                    //表格--构件数量
                    PE.Parts.clsParts f_part = new PE.Parts.clsParts(
                         p_ps[i].Kind, p_work.SavePath, p_ps[i].ID);
                    string f_s = f_part.GetParaValue("Num");
                    // An empty quantity is replaced by a single space, so that cell is never
                    // blank.
                    if (f_s == "") f_s = " ";
                    m_f[f_row, m_col_num] = f_s;
                    //放入其他数据
                    System.Xml.XmlDocument f_doc = new System.Xml.XmlDocument();
                    f_doc.Load(f_file.FullName);
                    System.Xml.XmlElement f_root = f_doc.DocumentElement;
                    f_nt = 0;
                    //表格--构件明细
                    foreach (System.Xml.XmlElement f_ele in f_root.ChildNodes)
                    {
                        // The first element fills the part's name row. Each later element appends
                        // its own row and leaves the name and quantity cells empty.
                        if (f_nt > 0)
                        {
                            m_f.Rows.Count = m_f.Rows.Count + 1;
                            f_row = m_f.Rows.Count - 1;
                        }
                        f_nt = f_nt + 1;

                        m_f[f_row, m_col_kind] = f_ele.Attributes["Kind"].InnerText;
                        m_f[f_row, m_col_rate] = f_ele.Attributes["Rate"].InnerText;
                        m_f[f_row, m_col_weight] = f_ele.Attributes["Weight2"].InnerText;
                        // Weight2 values are summed for the subtotal; for example, 0.5 and 1.25
                        // give 1.75.
                        f_001 = f_001 + Project.clsPub.
                           ToDouble(f_ele.Attributes["Weight2"].InnerText);
                    }
                    //表格--小计
                    m_f.Rows.Count = m_f.Rows.Count + 1;
                    f_row = m_f.Rows.Count - 1;
                    m_f[f_row, m_col_kind] = "    小    计";
                    // A sum of zero or less leaves the subtotal weight blank, but the subtotal row
                    // is still added.
                    if (f_001 > 0)
                        m_f[f_row, m_col_weight] = f_001.ToString();

                }
            }
            f_statu.Close();
            f_statu.Dispose();
        }
        /// <summary>
        /// 按系统树节点装载钢筋构件明细
        /// </summary>
        /// <param name="p_Node">树节点</param>
        /// <param name="p_work">原构工程</param>
        public void LoadParts(System.Windows.Forms.TreeNode p_Node,
                PE.Work.clsWork p_work)
        {
            m_f.Rows.Count = 1;
            LoadParts_ByNode(p_Node, p_work);
            // Walks upward from the last row. When a title row directly follows another title row,
            // the earlier heading got no part rows and is removed, so a run of headings collapses
            // to its last one. A title on row 1 is never compared with the header.
            for (int f_i = m_f.Rows.Count - 1; f_i > 0; )
            {
                if (Project.clsPub.GetStringByObject(m_f[f_i, m_col_State]) == "Title")
                {//是标题
                    if (f_i > 1)
                    {
                        if (Project.clsPub.GetStringByObject(m_f[f_i - 1, m_col_State])
                            == "Title")
                        {//上一行是标题 此行为空标题
                            // On the last row, the removal shifts the kept title up by one, so the
                            // index follows it. Elsewhere, f_i now points at the row below the
                            // title, and the next pass steps back onto the title and compares it
                            // with its new predecessor.
                            if (f_i == m_f.Rows.Count - 1)
                            {//最后一行
                                m_f.RemoveItem(f_i - 1);
                                f_i = f_i - 1;
                            }
                            else
                            {
                                m_f.RemoveItem(f_i - 1);
                            }
                        }
                        else
                        {
                            f_i = f_i - 1;
                        }
                    }
                    else
                    {
                        f_i = f_i - 1;
                    }
                }
                else
                {
                    f_i = f_i - 1;
                }
            }
            AddHJ();
        }
        /// <summary>
        /// 按系统树节点装载钢筋构件明细
        /// </summary>
        /// <param name="p_Node">树节点</param>
        /// <param name="p_work">原构工程</param>
        private void LoadParts_ByNode(System.Windows.Forms.TreeNode p_Node,
                PE.Work.clsWork p_work)
        {
            // A leaf is loaded as one part. A node with children only recurses into them in order,
            // so leaves load depth first.
            if (p_Node.Nodes.Count == 0)
            {//叶节点
                string f_partTitle = p_Node.FullPath;
                //去掉第一个节点
                for (int i = 0; i < f_partTitle.Length; i++)
                {
                    if (f_partTitle.Substring(i, 1) == "\\")
                    {
                        f_partTitle = f_partTitle.Substring(i + 1);
                        break;
                    }
                }
                //去掉构件名称--
                for (int i = f_partTitle.Length - 1; i > 0; i--)
                {
                    if (f_partTitle.Substring(i, 1) == "\\")
                    {
                        f_partTitle = f_partTitle.Substring(0, i);
                        break;
                    }
                }
                if (f_partTitle != "")
                {//有过道
                    //修改过道
                    f_partTitle = "『" + f_partTitle + "』";
                    bool f_goon = false;
                    // Looks back only as far as the nearest heading row. If it already holds this
                    // heading, consecutive leaves of one folder share it and the heading is not
                    // repeated.
                    for (int i = m_f.Rows.Count - 1; i > 0; i--)
                    {
                        if (Project.clsPub.GetStringByObject(m_f[i, m_col_State])
                            == "Title")
                        {//是标题
                            if (Project.clsPub.GetStringByObject(m_f[i, m_col_name])
                               == f_partTitle)
                            {
                                f_goon = true;
                            }
                            break;
                        }
                    }
                    //增加过道
                    if (!f_goon)
                    {
                        m_f.Rows.Count = m_f.Rows.Count + 1;
                        m_f[m_f.Rows.Count - 1, m_col_name] = f_partTitle;
                        m_f[m_f.Rows.Count - 1, m_col_State] = "Title";
                    }
                }
                //添加数据
                PE.Work.clsPartsCollection f_ps = new PE.Work.clsPartsCollection();
                // Wraps the leaf in a one-item collection so it goes through the same file loading
                // as the collection overload.
                f_ps.Add(p_Node);
                LoadPartsGJ(f_ps, p_work);
            }
            else
            {//树节点
                for (int i = 0; i < p_Node.Nodes.Count; i++)
                {
                    LoadParts_ByNode(p_Node.Nodes[i], p_work);
                }
            }
        }
        /// <summary>
        ///  初始化表格
        /// </summary>
        private void InitializeComponent()
        {
            m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(m_f)).BeginInit();
            m_f.BackColor = System.Drawing.SystemColors.Window;
            m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            m_f.ColumnInfo = "10,1,0,0,0,0,Columns:";

            m_f.ExtendLastCol = true;
            m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            m_f.Location = new System.Drawing.Point(0, 0);
            m_f.Name = "m_f";
            m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            m_f.ExtendLastCol = true;
            m_f.Cols.Fixed = 1;
            m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Flat;
            m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;

            m_f.Left = 0;
            m_f.Top = 0;
            m_f.Visible = true;
            m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            m_f.Tree.Column = 0;
            m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
            m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;

            ((System.ComponentModel.ISupportInitialize)(m_f)).EndInit();
        }
        /// <summary>
        /// 表格初始化
        /// </summary>
        private void RefreshF()
        {
            // Eight columns: fixed column 0, the six indexed columns and one more. The state
            // column is given width 0 below, which keeps its "Title" markers hidden.
            m_f.Cols.Count = 8;
            m_f.Rows.Count = 1;
            m_f.Rows.MinSize = 22;
            m_f.Cols.MinSize = 0;
            m_f.Rows[0].Height = 20;
            m_f.Cols[0].Width = 20;
            m_f.Cols[m_col_name].Width = 120;
            m_f.Cols[m_col_num].Width = 60;
            m_f.Cols[m_col_kind].Width = 120;
            m_f.Cols[m_col_rate].Width = 60;
            m_f.Cols[m_col_weight].Width = 80;
            m_f.Cols[m_col_State].Width = 0;
            m_f[0, m_col_name] = "构件名称";
            m_f[0, m_col_num] = "数量";
            m_f[0, m_col_kind] = "钢筋类型";
            m_f[0, m_col_rate] = "规格";
            m_f[0, m_col_weight] = "重量(t)";

            // Header cells in every column are centred; the alignments that follow apply only to
            // data cells.
            for (int i = 0; i < m_f.Cols.Count; i++)
            {
                m_f.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }
            m_f.Cols[m_col_name].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_num].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_kind].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_rate].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_weight].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
        }
    }
}
