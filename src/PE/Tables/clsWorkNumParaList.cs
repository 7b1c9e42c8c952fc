/*
 * Lists the kind-1 entries of a parameter set in a grid, and floats a "设为基数" button over the
 * current cell of column 5. Load accepts a package collection's sum, per-part saved files merged
 * into one set, or a set already in memory. Clicking the button builds a base-value code and
 * expression from the current row and from the tree node of Work. It adds them to Work's
 * BaseValueCollection unless that code already exists, then refreshes BaseParaForm if it is open.
 * Work must be set before the button is clicked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using PE.Work;
using PE.WorkNum;
using Project;


namespace PE.Tables
{
    /// <summary>
    /// clsWorkNumParaList 的摘要说明。
    /// </summary>
    public class clsWorkNumParaList
    {
        private C1FlexGrid m_f;
		private Button m_button;
        /// <summary>
        /// Stays null with the parameterless constructor; Button_Click dereferences it.
        /// </summary>
        private clsWork m_work=null;
        public Control Table
        {
            get { return m_f; }
        }
        public clsWork Work
        {
            get { return m_work; }
            set { m_work = value; }
        }
        /// <summary>
        /// Column 0 is the fixed tree column, so data columns start at 1.
        /// </summary>
        private int m_col_code = 1;//参数编号
        private int m_col_name = 2;//名称
        private int m_col_unit = 3;//单位
        private int m_col_num = 4;//计算结果
        private int m_col_call = 5;//设为基数
        private int m_col_sm = 6;//备注
        public clsWorkNumParaList()
        {
            InitializeComponent();
            RefreshF();
        }
        public clsWorkNumParaList(clsWork p_work)
        {
            m_work = p_work;
            InitializeComponent();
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
			m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			m_f.ColumnInfo = "10,1,0,0,0,0,Columns:";
			m_f.ExtendLastCol = true;
			m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			((System.Windows.Forms.Control)(m_f)).ForeColor = System.Drawing.SystemColors.WindowText;
			m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			((System.Windows.Forms.Control)(m_f)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(m_f)).Name = "m_f";
			m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			m_f.ExtendLastCol = true;
			m_f.Cols.Fixed = 1;
			m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Flat;
			m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
			((System.Windows.Forms.Control)(m_f)).Left = 0;
			((System.Windows.Forms.Control)(m_f)).Top = 0;
			((System.Windows.Forms.Control)(m_f)).Visible = true;
			m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			m_f.Tree.Column = 0;
			m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			//
			// m_button
			//
			this.m_button = new System.Windows.Forms.Button();
			this.m_button.Text = "设为基数";
			this.m_button.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.m_button.Width = 60;
			this.m_button.Height = 18;
			this.m_button.Visible = false;
			this.m_f.Controls.Add(this.m_button);
			this.m_button.Click += new System.EventHandler(this.Button_Click);
			((System.ComponentModel.ISupportInitialize)(m_f)).EndInit();

		
        }

        private void RefreshF()
        {
            //初始化界面        

            m_f.Cols.Count = 7;
            // One row is kept as the header that holds the labels set below.
            m_f.Rows.Count = 1;
            m_f.Rows.MinSize = 22;
            m_f.Cols.MinSize = 0;
            m_f.Rows[0].Height = 20;

            m_f.Cols[0].Width = 20;
            m_f.Cols[m_col_code].Width = 70;//参数编号
            m_f.Cols[m_col_name].Width = 150;//名称
            m_f.Cols[m_col_unit].Width = 40;//单位
            m_f.Cols[m_col_num].Width = 60;//计算结果
            m_f.Cols[m_col_call].Width = 80;//设为基数
            m_f.Cols[m_col_sm].Width = 60;//备注
            
            m_f[0, m_col_code] = "参数编号";
            m_f[0, m_col_name] = "名称";
            m_f[0, m_col_unit] = "单位";
            m_f[0, m_col_num] = "计算结果";
            m_f[0, m_col_call] = "[设为基数]";
            m_f[0, m_col_sm] = "备注";

            for (int p_i = 0; p_i < m_f.Cols.Count; p_i++)
            {
                m_f.Cols[p_i].TextAlignFixed = TextAlignEnum.CenterCenter;
            }
            
            m_f.Cols[m_col_code].TextAlign = TextAlignEnum.LeftCenter;//参数编号
            m_f.Cols[m_col_name].TextAlign = TextAlignEnum.LeftCenter;//名称
            m_f.Cols[m_col_unit].TextAlign = TextAlignEnum.CenterCenter;//单位
            m_f.Cols[m_col_num].TextAlign = TextAlignEnum.RightCenter;//计算结果
            m_f.Cols[m_col_call].TextAlign = TextAlignEnum.CenterCenter;//设为基数
            m_f.Cols[m_col_sm].TextAlign = TextAlignEnum.LeftCenter;//备注
        }

        public void Load(clsWorkNumPackages p_WorkNumPackages)
        {
            clsWorkNumPara l_para = p_WorkNumPackages.GetSumWorkNumPara();
            this.Load(l_para);
        }
        //从文件加载
        public void Load(clsPartsCollection p_pc,clsWork p_work)
        {
            clsWorkNumPara l_para = new clsWorkNumPara();
            for (int p_i = 0; p_i < p_pc.Count; p_i++)
            {
                clsWorkNumPara l_para2 = new clsWorkNumPara();
                // Each part has its own file, for example ID 12 gives SavePath +
                // "WorkNumPara_12.xml"; with no parts, the merged set is empty and only the header
                // remains.
                string l_f = p_work.SavePath + "WorkNumPara_" + p_pc[p_i].ID.ToString() + ".xml";
                l_para2.LoadBySaveFile(l_f);
                l_para.Merging(l_para2);
            } 
            this.Load(l_para);
        }
        //从内存加载
        public void Load(clsWorkNumPara p_WorkNumPara)
        {
            // Resetting to the header row makes every Load replace the earlier rows; entries whose
            // Kind is not 1 are skipped, and column 5 is left empty for the button.
            m_f.Rows.Count = 1;
            for(int p_i=0;p_i<p_WorkNumPara.Count;p_i++)            
            {
                if(p_WorkNumPara[p_i].Kind==1)//是基数
                {
                    m_f.Rows.Count++;
                    int l_r=m_f.Rows.Count-1;
                    m_f[l_r,m_col_code]=p_WorkNumPara[p_i].Code;
                    m_f[l_r,m_col_name]=p_WorkNumPara[p_i].Name;
                    m_f[l_r,m_col_unit]=p_WorkNumPara[p_i].Unit;
                    m_f[l_r,m_col_num]=p_WorkNumPara[p_i].Value.ToString();
                    m_f[l_r,m_col_sm]=p_WorkNumPara[p_i].SM;
                }
            }
        }

        //设为基数
        private void Button_Click(object sender, System.EventArgs e)
        {
            // Row 0 is the header, so only data rows can become base values.
            if (m_f.Row <= 0) return;
            string l_Code, l_Name, l_Name2, l_JStr, l_JCode; ;
            l_Code = clsPub.GetStringByObject(m_f[m_f.Row, m_col_code]);
            l_Name = clsPub.GetStringByObject(m_f[m_f.Row, m_col_name]) + "(" + m_work.Tree.GetNodeFullName() + ")";
            l_JStr = clsPub.GetStringByObject(m_f[m_f.Row, m_col_num]);
            l_JCode = "";
            // A leaf node suffixes the code with GetNodeTagString2 and wraps the value as "@(…)";
            // any other node uses its full name and "@[…]". For example, code A1 on non-leaf node
            // X with result 5 gives A1_X and @[5].
            if (m_work.Tree.GetNodeKind() == "Leaf")
            {
                string l_Path = m_work.Tree.GetNodeTagString2();
                l_JCode = l_Code + "_" + l_Path;
                l_JStr = "@(" + l_JStr + ")";
            }
            else
            {
                l_Name2 = m_work.Tree.GetNodeFullName();
                l_JCode = l_Code + "_" + l_Name2;
                l_JStr = "@[" + l_JStr + "]";
            }
            // The duplicate check and Add both see the code after these three substitutions.
            l_JCode = clsPub.GetStringBySwapString(l_JCode, "-", "―");
            l_JCode = clsPub.GetStringBySwapString(l_JCode, "[", "<");
            l_JCode = clsPub.GetStringBySwapString(l_JCode, "]", ">");

            //检查是否已有相应基数
            if (m_work.BaseValueCollection.HaveSame(l_JCode))
            {
                clsPub.ShowWarning("同名工程基数已经存在！不需要再设置！");
                return;
            }
                      
            m_work.BaseValueCollection.Add(l_JCode, l_JStr, l_Name, 0);

            //刷新界面，实时反映
            if (m_work.BaseParaForm != null && m_work.BaseParaForm.Visible)
                m_work.BaseParaForm.RefreshInfo();
        }

        //显示当前行的按钮
        private void m_f_AfterRowColChange(object sender, RangeEventArgs e)
        {
            // Hiding first removes the button whenever the cursor leaves the call column or
            // reaches the header. The button is a child of the grid, so the cell rectangle's
            // coordinates apply to it directly.
            m_button.Visible = false;
            if (m_f.Col != m_col_call || m_f.Row <= 0) return;

            Rectangle l_rect = m_f.GetCellRect(m_f.Row, m_f.Col);
            m_button.Left = l_rect.Left;
            m_button.Top = l_rect.Top;
            m_button.Width = l_rect.Width;
            m_button.Height = l_rect.Height;
            m_button.Visible = true;
        }
    }
}
