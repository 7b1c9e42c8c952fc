/*
 * Turns a grid into a picker that lays codes out three to a row, with each name cell followed by
 * an image cell. LoadSingleJ reads an XML catalogue under clsPub.Path and picks a group element by
 * the code's first character. It fills the grid from that group's children, attaches a GIF for
 * each name when one exists, and selects the cell matching the requested code. Pressing Enter
 * raises EnterCode with the code under the cursor, and every cursor move raises AfterCodeChange.
 * Callers place the control returned by Table on a form and then call LoadSingleJ.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Project;

namespace PE.Tables
{
	/// <summary>
	/// clsSelectSingleJTable 的摘要说明。
	/// </summary>
	public class clsSelectSingleJTable
	{
        /// <summary>
        /// The only grid; it is built in InitializeComponent and handed out through Table.
        /// </summary>
        private C1FlexGrid m_f;
        public Control Table
        {
            get { return m_f; }
        }
        public string SingleJCode
        {
            get 
            {
                // Column 0 has zero width and is never filled by LoadSingleJ, so the code is
                // read from the visible cell through GetCurCode.
                if (m_f.Row >= 0) return GetCurCode();
                else return "";
            }
        }

        /// <summary>
        /// Minimum row height; LoadSingleJ also counts each row as m_rowHeight + 1 (23 px) when
        /// sizing the grid.
        /// </summary>
        private int m_rowHeight = 22;
		public clsSelectSingleJTable()
		{
            InitializeComponent();
            // RefreshF configures m_f, so it must run after InitializeComponent has created the
            // grid.
            RefreshF();
        }
        private void InitializeComponent()
        {
			//
			// m_f
			//
			m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(m_f)).BeginInit();
			((System.Windows.Forms.Control)(m_f)).BackColor = System.Drawing.SystemColors.Window;
			m_f.ColumnInfo = "2,0,0,0,0,75,Columns:";
			m_f.ExtendLastCol = true;
			m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
			((System.Windows.Forms.Control)(m_f)).ForeColor = System.Drawing.SystemColors.WindowText;
			m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
			((System.Windows.Forms.Control)(m_f)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(m_f)).Name = "m_f";
			m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			m_f.ExtendLastCol = true;
			m_f.Cols.Fixed = 1;
			m_f.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
			m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			m_f.AllowEditing = false;
			m_f.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyDown);
            m_f.AfterRowColChange+=new RangeEventHandler(m_f_AfterRowColChange);
			((System.ComponentModel.ISupportInitialize)(m_f)).EndInit();
            m_f.Width = 200;
            m_f.Height = 90;
        }

        private void RefreshF()
        {
            //初始化界面        
            m_f.Cols.Count = 7;
            // No header row is kept, so data starts at row 0.
            m_f.Rows.Count = 0;
            m_f.Rows.MinSize = m_rowHeight;

            // Column 0 is the hidden fixed column; columns 1, 3 and 5 hold names and columns 2, 4
            // and 6 hold their images.
            m_f.Cols[0].Width = 0;
            m_f.Cols[1].Width = 28;
            m_f.Cols[2].Width = 32;
            m_f.Cols[3].Width = 28;
            m_f.Cols[4].Width = 32;
            m_f.Cols[5].Width = 28;
            m_f.Cols[6].Width = 32;

            m_f.Cols[1].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[2].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[3].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[4].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[5].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[6].TextAlign = TextAlignEnum.CenterCenter;

        }

        public void Move(int p_x, int p_y)
        {
            m_f.Left = p_x;
            m_f.Top = p_y;
        }

        public void MoveNextRow()
        {
            if (m_f.Row < m_f.Rows.Count - 1)
                m_f.Row = m_f.Row + 1;
        }
        public void MoveUpRow()
        {
            if (m_f.Row > 0)
                m_f.Row = m_f.Row - 1;
        }
        public void MoveLeftCol()
        {
            // Stops at column 1, so the cursor never lands on the hidden column 0.
            if (m_f.Col > 1)
                m_f.Col = m_f.Col - 1;
        }
        public void MoveRightCol()
        {
            if (m_f.Col < m_f.Cols.Count - 1)
                m_f.Col = m_f.Col + 1;
        }
        public void Hide()
        {
            m_f.Visible = false;
        }
        public void Show()
        {
            m_f.Visible = true;
        }
        public void Focus()
        {
            m_f.Focus();
        }

        //根据大分类编码加载内容
        public void LoadSingleJ(string p_code)
        {
            // An empty code returns before the grid is cleared, so the previous contents stay, as
            // they do when the XML file is missing.
            if (p_code == "") return;

            string l_pic = clsPub.Path + "System\\IcoDir.xml";
            if (File.Exists(l_pic) == false) return;

             m_f.Rows.Count = 0;

            // The empty check above guarantees at least one character here; any first character
            // other than 0–9 keeps the default group name.
            string l_str1 = p_code.Substring(0,1);

            XmlDocument l_pad;
            l_pad = new XmlDocument();
            l_pad.Load(l_pic);

            string l_first = "零折筋";
            if (l_str1 == "0") l_first = "零折筋";
            else if (l_str1 == "1") l_first = "一折筋";
            else if (l_str1 == "2") l_first = "二折筋";
            else if (l_str1 == "3") l_first = "三折筋";
            else if (l_str1 == "4") l_first = "四折筋";
            else if (l_str1 == "5") l_first = "五折筋";
            else if (l_str1 == "6") l_first = "六折筋";
            else if (l_str1 == "7") l_first = "七折筋";
            else if (l_str1 == "8") l_first = "八折筋";
            else if (l_str1 == "9") l_first = "九折筋";

            XmlElement pe_Data2;
            pe_Data2 = clsPub.GetElementByAttrible(l_pad.DocumentElement, "Name", l_first);

            int l_i = 0;

            int l_rickRow =-1;
            int l_rickCol = -1;
            
            // A missing group ends loading with the grid already emptied.
            if (pe_Data2 == null) return;
            foreach (XmlElement pe_Data in pe_Data2.ChildNodes)
            {
                // l_i cycles 1, 2, 3 and a row is added on each 1; for example, seven children
                // give three rows, and the last row fills only column 1.
                l_i = l_i + 1;
                if (l_i == 4) l_i = 1;
                if (l_i == 1) m_f.Rows.Count = m_f.Rows.Count + 1;
                int l_row = m_f.Rows.Count - 1;
                string l_name = pe_Data.Attributes["Name"].InnerText;
                int l_col = 0;
                if (l_i == 1) l_col = 1;
                else if (l_i == 2) l_col = 3;
                else if (l_i == 3) l_col = 5;
                m_f[l_row, l_col] = l_name;

                // An exact match always takes the selection, even over an earlier one. A
                // two-character prefix match is used only while nothing is selected yet, and only
                // that case scrolls TopRow.
                if (l_name == p_code)
                {
                    l_rickRow = l_row;
                    l_rickCol = l_col;
                }
                else if (p_code.Length == 2 && l_name.Substring(0, 2) == p_code && l_rickRow < 0 && l_rickCol < 0)
                {
                    l_rickRow = l_row;
                    l_rickCol = l_col;
                    m_f.TopRow = l_row;
                }

                string l_fName;
                // The image for a name is looked up by that name and placed in the column just
                // right of it.
                l_fName = clsPub.Path + "System\\ProjectIco\\SingleJ\\" + l_name + ".gif";

                if (File.Exists(l_fName) == true)
                {
                    System.Drawing.Image l_pic2 = new System.Drawing.Bitmap(l_fName.Replace('\\','/'));
                    if (l_i == 1) m_f.SetCellImage(l_row, 2, l_pic2);
                    else if (l_i == 2) m_f.SetCellImage(l_row, 4, l_pic2);
                    else if (l_i == 3) m_f.SetCellImage(l_row, 6, l_pic2);
                }
            }

            // Up to four rows are shown without scrolling; for example, two rows give 46 px and
            // six rows are capped at 92 px.
            if (m_f.Rows.Count <= 4)
            {
                int l_Height = m_f.Rows.Count * (m_rowHeight + 1);
                m_f.Height = l_Height;
            }
            else m_f.Height = 4 * (m_rowHeight + 1);

            //设置当前活动位置
            if (l_rickRow >= 0 && l_rickCol > 0)
            {
                // Setting Row and Col moves the cursor to the chosen cell, which is what
                // GetCurCode later reads.
                m_f.Row = l_rickRow;
                m_f.Col = l_rickCol;
            }
        }

        private void m_f_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (EnterCode != null)
                {
                    // The event fires only when a handler is attached.
                    EnterCode(GetCurCode());
                }
            }
        }
      
        private void m_f_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (AfterCodeChange != null)
                AfterCodeChange(GetCurCode());
        }

        /// <summary>
        /// A name cell returns its own text, and an image cell returns the name to its left; for
        /// example, column 4 reads column 3. Column 0 or an empty grid gives "".
        /// </summary>
        public string GetCurCode()
        {
            string p_str = "";
            if (m_f.Row >= 0)
            {
                if (m_f.Col == 1 || m_f.Col == 3 || m_f.Col == 5)
                {
                    p_str = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col]);
                }
                else if(m_f.Col == 2 || m_f.Col == 4 || m_f.Col == 6)
                {
                    p_str = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col-1]);
                }
            }
            return p_str;
        }

        public event EventHandlerEnterCode EnterCode;
        public event EventHandlerEnterCode AfterCodeChange;
    }
}
