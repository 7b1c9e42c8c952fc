/*
 * Shows a work object's base value collection as an editable tree grid of name, value and
 * description rows. Each row's tree level is its node level. The constructor builds the grid and
 * its context menu, lays out the columns, and loads the collection. Editing, pasting and deleting
 * all end in FillInfo, which rebuilds the collection from every row and saves the work object.
 * Inserting and moving rows do not call FillInfo, so those changes are saved only by the next
 * edit, paste or delete.
 */
using System;
using System.Windows.Forms;
using PE.Work;
namespace PE.Tables
{
	/// <summary>
	/// 编辑器基础表格类
	/// </summary>
	public class clsInfoTable
	{
        /// <summary>
        /// The only grid; it is created in Init, so it stays null until the constructor has run
        /// Init.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;

        public System.Windows.Forms.Control Table
        {
            get { return m_f; }
        }
		private clsWork m_work;
        /// <summary>
        /// Holds the name, value and description of the last copied row, in that order. A null
        /// first entry means nothing has been copied yet, and PastRow checks for that.
        /// </summary>
        private string[] m_copyInfo = new string[3];
		/// <summary>
		/// Init must run before RefreshF and LoadInfo, because both of them use the grid that Init
		/// creates.
		/// </summary>
		public clsInfoTable(clsWork p_work)
		{	
			m_work = p_work;
			Init();
            RefreshF();
            LoadInfo(m_work.BaseValueCollection);
		}
		#region 表格初始化
		private void Init()
		{
            m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.m_f.BackColor = System.Drawing.SystemColors.Window;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f.ColumnInfo = "2,0,0,0,0,75,Columns:";
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(0, 0);
            this.m_f.Name = "m_f";
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.m_f.ExtendLastCol = true;
            this.m_f.Cols.Fixed = 1;
            this.m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Dotted;
            this.m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
            this.m_f.Left = 0;
            this.m_f.Top = 0;
            this.m_f.Visible = true;
            m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            // The tree is drawn in the name column, so indentation shows each row's node level.
            m_f.Tree.Column = 1;
            m_f.Tree.Style = (C1.Win.C1FlexGrid.TreeStyleFlags)(C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf);
			m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(m_f_AfterEdit);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();



            // Each menu item calls the public method of the same purpose, so the menu and outside
            // callers act the same way.
            MenuItem l_menuAddChild = new MenuItem();
            l_menuAddChild.Text = "添加子节点(&Z)";
            l_menuAddChild.Click += new EventHandler(OnClick_AddChildRow);

            MenuItem l_menuAddRow = new MenuItem();
            l_menuAddRow.Text = "插行";
            l_menuAddRow.Shortcut = Shortcut.CtrlA;
            l_menuAddRow.Click += new EventHandler(OnClick_Add);

            MenuItem l_menuDelRow = new MenuItem();
            l_menuDelRow.Text = "删行";
            l_menuDelRow.Shortcut = Shortcut.CtrlD;
            l_menuDelRow.Click += new EventHandler(OnClick_Del);

            MenuItem l_menu02 = new MenuItem();
            l_menu02.Text = "-";

            MenuItem l_menuCopyRow = new MenuItem();
            l_menuCopyRow.Text = "复制行";
            l_menuCopyRow.Shortcut = Shortcut.CtrlShiftC;
            l_menuCopyRow.Click += new EventHandler(OnClick_Copy);

            MenuItem l_menuPastRow = new MenuItem();
            l_menuPastRow.Text = "粘贴行";
            l_menuPastRow.Shortcut = Shortcut.CtrlShiftV;
            l_menuPastRow.Click += new EventHandler(OnClick_Past);

            MenuItem l_menu2 = new MenuItem();
            l_menu2.Text = "-";

            MenuItem l_menuRowUp = new MenuItem();
            l_menuRowUp.Text = "上移行(&U)";
            l_menuRowUp.Click += new EventHandler(OnClick_MoveUp);

            MenuItem l_menuRowDown = new MenuItem();
            l_menuRowDown.Text = "下移行(&D)";
            l_menuRowDown.Click += new EventHandler(OnClick_MoveDown);

            MenuItem l_menu4 = new MenuItem();
            l_menu4.Text = "-";

            MenuItem l_menuCallText = new MenuItem();
            l_menuCallText.Text = "调用当前参数(&C)";
            l_menuCallText.Click += new EventHandler(OnClick_CallText);
            m_f.ContextMenu = new ContextMenu(new MenuItem[]{l_menuAddChild,
                                                                l_menuAddRow,l_menuDelRow,l_menu02,l_menuCopyRow,l_menuPastRow,l_menu2,
                                                                l_menuRowUp,l_menuRowDown,l_menu4,
                                                                l_menuCallText});
		}
        /// <summary>
        /// Column 0 is the fixed column with width 0, so it is hidden. Row 0 is the header, which
        /// is why every row operation skips row 0.
        /// </summary>
        private void RefreshF()
        {
            m_f.Cols.Count = 4;
            m_f.Rows.Count = 1;
            m_f.Rows.MinSize = 22;
            m_f.Cols.MinSize = 0;

            m_f.Rows[0].Height = 20;
            m_f.Cols[0].Width = 0;
            m_f.Cols[1].Width = 100;
            m_f.Cols[2].Width = 140;
            m_f.Cols[3].Width = 60;
            m_f[0, 1] = "基数名称";
            m_f[0, 2] = "值";
            m_f[0, 3] = "说明";
            m_f.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
        }
		#endregion 

		#region 增加一行
		/// <summary>
		/// Inserts a new node at the current index, so the new row lands above the current row, at
		/// the same level. Nothing happens on the header row.
		/// </summary>
		public void AddRow()
		{
            if (m_f.Row > 0)
            {
                int l_level = m_f.Rows[m_f.Row].Node.Level;
                C1.Win.C1FlexGrid.Row l_row = m_f.Rows.Insert(m_f.Row);
                l_row.IsNode = true;
                l_row.Node.Level = l_level;
            }
		}
		#endregion 

		#region 删除一行
		/// <summary>
		/// Deletes the current row together with the run of following rows that have a deeper
		/// level, which is its subtree. For example, with row 3 at level 0, rows 4 and 5 at level 1
		/// and row 6 at level 0, the count reaches 3 and rows 3 to 5 are removed.
		/// </summary>
		public void DelRow()
		{
            if (m_f.Row > 0)
            {
                int l_level = m_f.Rows[m_f.Row].Node.Level;
                int l_count = 1;
                int l_index = m_f.Row + 1;
                while (l_index < m_f.Rows.Count)
                {
                    if (m_f.Rows[l_index].Node.Level > l_level) l_count++;
                    else break;
                    l_index++;
                }
                m_f.Rows.RemoveRange(m_f.Row,l_count);
                FillInfo();
            }
		}
		#endregion 

		#region 增加子节点
		/// <summary>
		/// Inserts a node just below the current row, one level deeper, so it becomes that row's
		/// first child.
		/// </summary>
		public void AddChildRow()
		{
            if (m_f.Row > 0) m_f.Rows.InsertNode(m_f.Row+1, m_f.Rows[m_f.Row].Node.Level + 1);
		}
		#endregion 

		#region 上移行，下移行
		/// <summary>
		/// Requires row 2 or below, so no row is ever moved into the header. Only the single row
		/// moves; its child rows stay where they are.
		/// </summary>
		public void MoveUp()
		{
            if (m_f.Row > 1) m_f.Rows.Move(m_f.Row, m_f.Row - 1);
		}

		public void MoveDown()
		{
            // The row must be past the header and not the last row, so it has a row below to swap
            // with.
            if (m_f.Row > 0 && m_f.Row < m_f.Rows.Count - 1) m_f.Rows.Move(m_f.Row, m_f.Row + 1);
		}
		#endregion 

		#region 复制粘贴行
		/// <summary>
		/// Copies only the three text cells. The node level is not copied.
		/// </summary>
		public void CopyRow()
		{
            if (m_f.Row > 0)
            {
                m_copyInfo[0] = Project.clsPub.GetStringByObject(m_f[m_f.Row, 1]);
                m_copyInfo[1] = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
                m_copyInfo[2] = Project.clsPub.GetStringByObject(m_f[m_f.Row, 3]);
            }
		}
		/// <summary>
		/// Overwrites the current row's cells but keeps its level, then saves the whole grid at
		/// once.
		/// </summary>
		public void PastRow()
		{
            if (m_f.Row > 0 && m_copyInfo[0] != null)
            {
                m_f[m_f.Row, 1] = m_copyInfo[0];
                m_f[m_f.Row, 2] = m_copyInfo[1];
                m_f[m_f.Row, 3] = m_copyInfo[2];
                FillInfo();
            }
		}
		#endregion 
		#region 表格填充
		/// <summary>
		/// Rows whose name and value are both empty are skipped, even if they have a description,
		/// so the blank padding rows are never stored. The rebuilt collection replaces the old one
		/// before SaveWorkInfo is called.
		/// </summary>
		public void FillInfo()
		{
            PE.Work.clsBaseValueCollection l_base = new clsBaseValueCollection();
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                string l_name = Project.clsPub.GetStringByObject(m_f[i,1]);
                string l_value = Project.clsPub.GetStringByObject(m_f[i, 2]);
                if (l_name + l_value != "")
                {
                    string l_sm = Project.clsPub.GetStringByObject(m_f[i, 3]);
                    int l_level = m_f.Rows[i].Node.Level;
                    l_base.Add(l_name, l_value, l_sm, l_level);
                }
            }
            m_work.BaseValueCollection = l_base;
            m_work.SaveWorkInfo();
		}
		/// <summary>
		/// Clears the grid down to the header and adds one node row per entry. It then pads with
		/// blank level-0 rows until the grid has 51 rows. For example, with 3 entries the count is
		/// 4, and 47 blank rows are added. With 50 or more entries, no padding is added.
		/// </summary>
		public void LoadInfo(PE.Work.clsBaseValueCollection p_baseValue)
		{
            m_f.Rows.Count = 1;
            for (int i = 0; i < p_baseValue.Count; i++)
            {
                m_f.Rows.Count++;
                int l_index = m_f.Rows.Count - 1;
                m_f[l_index, 1] = p_baseValue[i].Name;
                m_f[l_index, 2] = p_baseValue[i].Value;
                m_f[l_index, 3] = p_baseValue[i].SM;
                m_f.Rows[l_index].IsNode = true;
                m_f.Rows[l_index].Node.Level = p_baseValue[i].Level;
            }
            for (int i = m_f.Rows.Count; i < 50 + 1; i++)
            {
                m_f.Rows.Count++;
                int l_index = m_f.Rows.Count - 1;
                m_f.Rows[l_index].IsNode = true;
                m_f.Rows[l_index].Node.Level = 0;
            }
		}
		#endregion 
		#region 当前数据
		/// <summary>
		/// Returns the value column of the current row, or an empty string when the header is
		/// selected.
		/// </summary>
		public string GetSelectedText()
		{
            string l_text = "";
            if (m_f.Row > 0) l_text = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
            return l_text;
		}
		#endregion
        #region 事件
        /// <summary>
        /// Every committed cell edit rebuilds and saves the whole collection.
        /// </summary>
        private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            FillInfo();
        }
        private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            m_f.AllowEditing  = true;
            if (m_f.Row > 0 && m_f.Col < 3)
            {
                string l_text = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
                if (l_text.Length > 1 && l_text.Substring(0, 1) == "@")
                {
                    m_f.AllowEditing = false;
                }
            }
        }
        #endregion
        #region 右键菜单
        private void OnClick_AddChildRow(object sender, EventArgs e)
        {
            AddChildRow();
        }
        private void OnClick_Add(object sender, EventArgs e)
        {
            AddRow();
        }
        private void OnClick_Del(object sender, EventArgs e)
        {
            DelRow();
        }
        private void OnClick_Copy(object sender, EventArgs e)
        {
            CopyRow();
        }
        private void OnClick_Past(object sender, EventArgs e)
        {
            PastRow();
        }
        private void OnClick_MoveUp(object sender, EventArgs e)
        {
            MoveUp();
        }
        private void OnClick_MoveDown(object sender, EventArgs e)
        {
            MoveDown();
        }
        /// <summary>
        /// Sends the current row's value, which may be empty, to the work object's editor.
        /// </summary>
        private void OnClick_CallText(object sender, EventArgs e)
        {
            m_work.FillTextToEditor(GetSelectedText());
        }
        #endregion
	}
}
