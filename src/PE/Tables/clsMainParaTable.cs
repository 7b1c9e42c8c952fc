/*
 * Shows one parts object's main parameters as rows of an editable grid inside a header control,
 * and writes every change back to that parts object. Refresh rebuilds the grid from
 * Parts.MainPara, so grid row k always stands for MainPara[k-1]. Column 1 holds the hidden
 * parameter name used as the key, column 3 the shown value and hidden column 4 the full value for
 * dialog-edited kinds. Typed edits, dialogs, paste-by-button, clear and SetValue mostly end in
 * TableAfterEdit, which calls ChangeMainParaValue and DynamicSwapIco. Parts must be set before
 * Refresh or any handler runs, and Lock is re-applied on every cell move.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PE.Parts;
using PE.Para;
using PE.Format;
using PE.WorkNum;
using Project;
using PE.UserControl;

namespace PE.Tables
{
	/// <summary>
	/// clsMainParaTable 的摘要说明。
	/// </summary>
	public class clsMainParaTable
	{
		/// <summary>
		/// The grid. RefreshF lays out five columns: 0 for tree symbols, 1 for the hidden name, 2
		/// for the caption, 3 for the shown value and 4 for the hidden full value. Row 0 is the
		/// header.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private int m_haveLoadTextChangeEven=0;
		private PE.Parts.clsParts m_parts;
		/// <summary>
		/// Read by m_f_AfterEdit for the grade marker strings WithStr_A, WithStr_B, WithStr_C and
		/// WithStr_L that are inserted into rebar text.
		/// </summary>
		private PE.Sys.clsSystemSetup m_sys=new PE.Sys.clsSystemSetup();
        private System.Windows.Forms.Panel m_panel;
        /// <summary>
        /// Hosts the grid under a title strip. It is what Table returns, and its toolbar raises the
        /// click events wired at the end of InitializeComponent.
        /// </summary>
        private PE.UserControl.ctlHead1 m_head;
        /// <summary>
        /// Row kept by OnClick_Copy and read by OnClick_Past. It is null after a copy made on the
        /// header row or with no current row.
        /// </summary>
        private C1.Win.C1FlexGrid.Row m_row;
        private System.Windows.Forms.ToolStripSeparator mnu_Lie1;
        private System.Windows.Forms.ToolStripSeparator mnu_Lie2;
        private System.Windows.Forms.ToolStripSeparator mnu_Lie3;
        private System.Windows.Forms.ToolStripMenuItem mnu_CopyCell;
        private System.Windows.Forms.ToolStripMenuItem mnu_PastCell;
        private System.Windows.Forms.ToolStripMenuItem mnu_ClearCell;
        private System.Windows.Forms.ToolStripMenuItem mnu_EditHelp;
		private System.Windows.Forms.ToolStripMenuItem mnu_SaveAsWorkNumSetup;
        private System.Windows.Forms.ContextMenuStrip contextMnu;
		/// <summary>
		/// Blocks paste and clear, and forces AllowEditing off at the end of every row or column
		/// change.
		/// </summary>
		private bool m_Lock=false;
		/// <summary>
		/// 构造模型
		/// </summary>
		public clsMainParaTable()
		{			
			InitializeComponent();
		}
        /// <summary>
        /// 获得或设置构件
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            // Stays null until set. Refresh and every grid handler index MainPara through it.
            get { return m_parts; }
            set { m_parts = value; }
        }
        /// <summary>
        /// 获得控件
        /// </summary>
        public System.Windows.Forms.Control Table
        {
            // Returns the header control rather than the bare grid, so the caller places the
            // framed unit as a whole.
            get { return m_head; }
        }
		/// <summary>
		/// 是否锁
		/// </summary>
		public bool Lock
		{
			// Write-only. A later cell move recomputes AllowEditing, but m_f_AfterRowColChange
			// checks m_Lock last, so the lock still holds.
			set
			{
				m_Lock = value;
				if(m_Lock)
				{
					m_f.AllowEditing=false;
				}
				else
				{
					m_f.AllowEditing=true;
				}
			}
		}
		//--------------------------------------------------------------------------------------
		/// <summary>
		///  文件隐藏按钮
		/// </summary>
        public void HideButton()
		{
			m_head.HideButton();
		}
		/// <summary>
		/// 初使化窗体
		/// </summary>
		private void InitializeComponent()
		{
            m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            //m_f
            this.m_f.BackColor = System.Drawing.SystemColors.Window;
            this.m_f.ColumnInfo = "2,0,0,0,0,75,Columns:";
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(17, 17);
            this.m_f.Name = "m_f";
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;

            this.m_f.Size = new System.Drawing.Size(200, 150);

            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_CellButtonClick);
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
            this.m_f.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyDown);
            this.m_f.Enter += new System.EventHandler(this.m_f_Enter);
            //m_f
            this.m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Vertical;
            this.m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Dotted;
            this.m_f.Font = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            m_f.ForeColor = Color.Black;
            m_f.Tree.Column = 0;
            m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;

            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            m_panel = new Panel();

            m_head = new ctlHead1();
            m_head.Height = 150;
            m_head.Head = "集中标注";
            m_head.Controls.Add(m_f);
            m_f.Left = 0;
            m_f.Top = 22;

            m_f.Left = 1;
            m_f.Width = m_head.Width - 3;
            m_f.Height = m_head.Height-24;
            //--------------------------------------------------------------------
            this.mnu_Lie1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Lie2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnu_Lie3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMnu = new System.Windows.Forms.ContextMenuStrip();
            this.mnu_CopyCell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_CopyCell.Text = "复制单元格";
            Image img = new Bitmap((clsPub.Path + "System\\Ico\\Copy.png").Replace('\\','/'));
            mnu_CopyCell.Image = img;
            mnu_CopyCell.ShortcutKeys = Keys.F7;
            this.mnu_CopyCell.Click += new System.EventHandler(this.OnClick_Copy);
            this.mnu_PastCell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PastCell.Text = "粘贴单元格";
            img = new Bitmap((clsPub.Path + "System\\Ico\\Past.png").Replace('\\','/'));
            mnu_PastCell.Image = img;
            mnu_PastCell.ShortcutKeys = Keys.F8;
            this.mnu_PastCell.Click += new System.EventHandler(this.OnClick_Past);
            this.mnu_ClearCell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ClearCell.Text = "清空单元格";
            img = new Bitmap((clsPub.Path + "System\\Ico\\ClearCell.png").Replace('\\','/'));
            mnu_ClearCell.Image = img;
            mnu_ClearCell.ShortcutKeys = Keys.RButton | Keys.MButton | Keys.Back | Keys.Space|Keys.Control;
            this.mnu_ClearCell.Click += new System.EventHandler(this.OnClick_ClearCell);
            this.mnu_EditHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_EditHelp.Text = "编辑列帮助信息(&H)";
            this.mnu_EditHelp.Click += new System.EventHandler(this.OnClick_EditHelp);
            img = new Bitmap((clsPub.Path + "System\\Ico\\ClearCell.png").Replace('\\','/'));
            this.mnu_SaveAsWorkNumSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SaveAsWorkNumSetup.Text = "算量设置另存到模板中...";
            this.mnu_SaveAsWorkNumSetup.Click += new System.EventHandler(this.OnClick_SaveAsWorkNumSetup);

            this.contextMnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_CopyCell,
            this.mnu_PastCell,
			this.mnu_Lie1,
			this.mnu_ClearCell,
			this.mnu_Lie2,
            this.mnu_EditHelp,
            this.mnu_Lie3,
			this.mnu_SaveAsWorkNumSetup});
            
            m_f.ContextMenuStrip = contextMnu;
            m_f.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //-------------------------------------------------------
            m_head.Click_Left += new EventHandler(OnClick_Left);
            m_head.Click_Right += new EventHandler(OnClick_Right);
            m_head.Click_WorkNumSetup += new EventHandler(OnClick_WorkNumSetup);
            m_head.Click_ParaSetup += new EventHandler(OnClick_ParaSetup);
			m_head.Click_CopyWorkNumSetup += new EventHandler(OnClick_CopyWorkNumSetup);
			m_head.Click_PastWorkNumSetup += new EventHandler(OnClick_PastWorkNumSetup);
        }
        /// <summary>
        /// Only a data row can be copied. Row 0 is the header and -1 means no current row, and both
        /// reset the stored row.
        /// </summary>
        private void OnClick_Copy(object sender, System.EventArgs e)
        {
            if (m_f.Row > 0)
            {
                m_row = m_f.Rows[m_f.Row];
                m_f.Focus();
            }
            else
                m_row = null;
        }
        private void OnClick_Past(object sender, System.EventArgs e)
        {
            if (m_Lock) return;

            // Pasting needs a stored row and a data row as the target. Otherwise nothing happens.
            if (m_row != null && m_f.Row > 0)
            {
                // Copies the caption and both value columns from column 2 on. Columns 0 and 1
                // stay, so the target keeps its own parameter name.
                for (int i = 2; i < m_f.Cols.Count; i++)
                {
                    m_f.Rows[m_f.Row][i] = m_row[i];
                }
                m_f.Focus();
                // The name is read from column 1 and, by default, the value from column 3.
                string mt = clsPub.GetStringByObject(m_f[m_f.Row, 1]);
                string v = clsPub.GetStringByObject(m_f[m_f.Row, 3]);
                // The index is Row-1 because grid row 0 is the header.
                PE.Para.clsTablePara head = (PE.Para.clsTablePara)m_parts.MainPara[m_f.Row - 1];
                // For these kinds, and for the row named WorkNumSetup, column 3 holds only display
                // text, so the real value is taken from column 4.
                if (head.ParaKind == Project.ParaKind.模型.ToString() || head.ParaKind == Project.ParaKind.节点模型.ToString()
                    || head.ParaKind == Project.ParaKind.自定义单筋.ToString() || head.ParaKind == Project.ParaKind.算量设置.ToString()
                    || head.Name == "WorkNumSetup")
                    v = clsPub.GetStringByObject(m_f[m_f.Row, 4]);
                // This path calls ChangeMainParaValue and SaveCake directly rather than
                // TableAfterEdit.
                m_parts.ChangeMainParaValue(mt, v);
                m_parts.SaveCake();
            }
        }
		//-------------------------------------------------------
		/// <summary>
		/// 保存到模板-设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClick_SaveAsWorkNumSetup(object sender, System.EventArgs e)
		{
			// Forwards to the parts object.
			m_parts.SaveAsWorkNumSetup();
		}
		/// <summary>
        /// 编辑帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_EditHelp(object sender, System.EventArgs e)
        {
            // The help record is keyed by the parts name plus the name of the parameter on the
            // current row.
            PE.Para.clsBasePara head = (PE.Para.clsBasePara)m_parts.MainPara[m_f.Row - 1];
            PE.DB.clsDataBase db = new PE.DB.clsDataBase(clsPub.Path + "System\\Help\\SM.mdb");
            
            // Single quotes are doubled so that names containing apostrophes stay inside the SQL
            // literals.
            System.Data.DataTable dt = db.ExeQuery("SELECT * FROM HelpInfo WHERE PartsName='" + ("" + m_parts.Name).Replace("'", "''") + "' AND RowName='" + ("" + head.Name).Replace("'", "''") + "'");
            
        PE.Form.frmHelpEdit edit = new PE.Form.frmHelpEdit();
            // An existing record fills the dialog. With no match the dialog opens empty.
            if (dt.Rows.Count > 0)
            {
                edit.HelpInfo = dt.Rows[0]["SM"].ToString();
                edit.Stipulation = dt.Rows[0]["Stipulation"].ToString();
            }
            DialogResult result = edit.ShowDialog();
            if (result == DialogResult.OK)
            {
                // With no match, a new record is added. Otherwise the first match is overwritten.
                // Nothing is written unless the dialog returns OK.
                if (dt.Rows.Count == 0)
                {
                    DataRow row = dt.NewRow();
                    row["PartsName"] = m_parts.Name;
                    row["RowName"] = head.Name;
                    row["SM"] = "" + edit.HelpInfo;
                    row["Stipulation"] = "" + edit.Stipulation;
                    dt.Rows.Add(row);
                }
                else
                {
                    dt.Rows[0]["SM"] = edit.HelpInfo;
                    dt.Rows[0]["Stipulation"] = edit.Stipulation;
                }
                // Sends the DataTable's added or changed row back to the help database.
                db.UpdateTable(dt);
            }
        }
        /// <summary>
        /// 清空表格
        /// </summary>
        public void Clear()
        {
            // Rebuilds the layout, which leaves only the header row.
            RefreshF();

            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                m_f[i, 1] = "";
                m_f[i, 2] = "";
                m_f[i, 3] = "";
            }
        }
        /// <summary>
        /// Resets the grid to its empty layout. Both Clear and Refresh call it first, so any
        /// earlier rows are dropped.
        /// </summary>
        private void RefreshF()
        {
            m_f.ExtendLastCol = true;
            m_f.Cols.Fixed = 1;
            m_f.Visible = true;
            m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            // Column 0 is the only fixed column and carries the tree. Width 0 hides column 1 but
            // keeps its name readable from code.
            m_f.Cols.Count = 5;
            // Keeps just the header row. Refresh appends one row per parameter.
            m_f.Rows.Count = 1;
            //设置表格最小行高
            m_f.Rows.MinSize = 0;
            m_f.Cols.MinSize = 0;
            //设置行高列宽
            m_f.Rows[0].Height = 18;
            m_f.Cols[0].Width = 15;
            m_f.Cols[1].Width = 0;
            m_f.Cols[2].Width = 90;
            m_f.Cols[3].Width = 60;
            // Column 4 is never shown. It only carries the full value of dialog-edited parameters.
            m_f.Cols[4].Visible = false;
            //设定列对齐方式
            m_f.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[2].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[3].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            //设置表格表头
            m_f[0, 2] = "『名称』";
            m_f[0, 3] = "『值』";
        }
		/// <summary>
		/// 刷新表格
		/// </summary>
		public void Refresh()
		{
			// A fresh setup object is read so the CaleWorkNum switch is current at each rebuild.
			PE.Sys.clsSystemSetup setup=new PE.Sys.clsSystemSetup();
			RefreshF();

            // With no parameters the grid is hidden rather than left with only a header.
            if (m_parts.MainPara.Count > 0)
            {
                PE.Para.clsTablePara head;

                for (int i = 0; i < m_parts.MainPara.Count; i++)
                {
                    head = (PE.Para.clsTablePara)m_parts.MainPara[i];
                    // Adds one row per parameter, so parameter i lands on row i+1.
                    m_f.Rows.Count = m_f.Rows.Count + 1;
                    int k = m_f.Rows.Count - 1;
                    // Each row gets its own style named "Style" plus the row number for column 3,
                    // for example row 3 gets "Style3". m_f_AfterRowColChange re-applies it by that
                    // name.
                    C1.Win.C1FlexGrid.CellStyle CellStyle = m_f.Styles.Add("Style" + k.ToString());
                    CellStyle.DataType = System.Type.GetType("System.String");
                    CellStyle.ComboList = "";
                    C1.Win.C1FlexGrid.CellRange style = m_f.GetCellRange(k, 3, k, 3);
                    style.Style = CellStyle;
                    // The kind picks column 3's drop list. Config lists are used for five kinds,
                    // and "..." makes the cell show an ellipsis button that raises
                    // CellButtonClick. Any other kind uses RefValue as its list.
                    if (head.ParaKind == Project.ParaKind.砼标号.ToString())
                    {
                        PE.Config.clsConcrete con = new PE.Config.clsConcrete();
                        CellStyle.ComboList = con.ToString();
                    }
                    else if (head.ParaKind == Project.ParaKind.焊接方式.ToString())
                    {
                        PE.Config.clsWeldingKind wel = new PE.Config.clsWeldingKind();
                        CellStyle.ComboList = wel.ToString();
                    }
                    else if (head.ParaKind == Project.ParaKind.搭接方式.ToString())
                    {
                        PE.Config.clsWeldingKind wel = new PE.Config.clsWeldingKind();
                        // The lap kind offers "绑扎" as the first choice, ahead of the welding list.
                        // The pipe separates list items.
                        CellStyle.ComboList = "绑扎|" + wel.ToString();
                    }
                    else if (head.ParaKind == Project.ParaKind.构件类型.ToString())
                    {
                        PE.Config.clsPartsKind k2 = new PE.Config.clsPartsKind();
                        CellStyle.ComboList = k2.ToString();
                    }
                    else if (head.ParaKind == Project.ParaKind.定额类型.ToString())
                    {
                        PE.Config.clsDEIndex k3 = new PE.Config.clsDEIndex();
                        CellStyle.ComboList = k3.ToString();
                    }
                    else if (head.ParaKind == Project.ParaKind.模型.ToString())
                    {
                        CellStyle.ComboList = "...";
                    }
                    else if (head.ParaKind == Project.ParaKind.节点模型.ToString())
                    {
                        CellStyle.ComboList = "...";
                    }
                    else if (head.ParaKind == Project.ParaKind.表格.ToString())
                    {
                        CellStyle.ComboList = "...";
                    }
					else if(head.ParaKind==Project.ParaKind.自定义单筋.ToString())
					{
						CellStyle.ComboList="...";
					}
					else if(head.ParaKind==Project.ParaKind.算量设置.ToString())
					{
						CellStyle.ComboList="...";
					}
                    else
                        CellStyle.ComboList = head.RefValue;
                    // The name DefineL overrides whatever its kind chose and always gets the
                    // button, which opens the batch length dialog.
                    if (head.Name == "DefineL")
                    {
                        CellStyle.ComboList = "...";
                    }
                    // Column 1 keeps the parameter name, which every later write-back uses as its
                    // key.
                    m_f[k, 1] = head.Name;
                    m_f[k, 2] = head.Caption;
                    m_f.Rows[k].Height = 20;
                    // For model kinds, column 4 keeps the icon string and column 3 shows its
                    // TagValue, or its Name when TagValue is empty.
                    if (head.ParaKind == Project.ParaKind.模型.ToString() || head.ParaKind == Project.ParaKind.节点模型.ToString())
                    {
                        m_f[k, 4] = head.Value;
                        PE.Ico.clsIco ico = new PE.Ico.clsIco(head.Value);
                        if (ico.TagValue != "")
                            m_f[k, 3] = ico.TagValue;
                        else
                            m_f[k, 3] = ico.Name;
                    }
					else if(head.ParaKind==Project.ParaKind.自定义单筋.ToString())
					{
						// These two kinds reset Value to RefValue on every refresh and show the
						// placeholder "<>" in column 3.
						head.Value=head.RefValue;
						m_f[k,4]=head.Value;
						m_f[k, 3] = "<>";
					}
					else if(head.ParaKind==Project.ParaKind.算量设置.ToString())
					{
						head.Value=head.RefValue;
						m_f[k,4]=head.Value;
						m_f[k, 3] = "<>";
					}
                    else
                    {
                        m_f[k, 3] = head.Value;
                        // WorkNumSetup shows a short summary in column 3 and keeps the full setup
                        // string in column 4.
                        if (head.Name == "WorkNumSetup")
                        {
                            m_f[k,3] = Project.clsCaleWorkNum.GetWorkNumSetupShortStr(head.Value);
                            m_f[k,4] = head.Value;
                        }
                    }
                    // Every row is a tree node at level Rate, which is how column 0 shows grouping
                    // symbols.
                    m_f.Rows[k].IsNode = true;
                    m_f.Rows[k].Node.Level = head.Rate;
                    // Work-count parameters get a grey value cell and are hidden with height 0
                    // when CaleWorkNum is 0. All other rows get a white cell at height 20.
                    if (head.ParaClass == Project.enumParaClass.算量类.ToString())
                    {
                        C1.Win.C1FlexGrid.CellStyle CellStyle2 = m_f.GetCellStyleDisplay(k, 3);
                        CellStyle2.BackColor = Color.FromArgb(240,240,240);
                        m_f.SetCellStyle(k, 3, CellStyle2);
                        if (setup.CaleWorkNum == 0)
                            m_f.Rows[k].Height = 0;
                    }
                    else
                    {
                        C1.Win.C1FlexGrid.CellStyle CellStyle2 = m_f.GetCellStyleDisplay(k, 3);
                        CellStyle2.BackColor = Color.FromArgb(255,255,255);
                        m_f.SetCellStyle(k, 3, CellStyle2);
                        m_f.Rows[k].Height = 20;
                    }
                }
                // Every node starts collapsed. Expanded() opens them all again.
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                    m_f.Rows[i].Node.Expanded = false;
                }
                m_f.Visible = true;
            }
            else
                m_f.Visible = false;
		}
		//-------------------------------------------------------
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			clsAPI.ChangeHalfKey(m_f.Handle);
			// With state 1 the help view opens on each move, and then the help text for the
			// current row's parameter is loaded.
			if(clsPub.ShowHelpViewState==1) clsPub.HelpView.Visible=true;
			if(m_parts!=null && clsPub.HelpView.Visible && m_f.Row>0)
			{
				clsBasePara head=(PE.Para.clsBasePara)m_parts.MainPara[m_f.Row-1];
				clsPub.HelpView.LoadText(clsPub.GetHelpInfo(m_parts.Name,head.Name,"Row"));
			}
			// Only the value column is editable. Re-applying the row's own style brings back its
			// drop list or button for the editor.
			if(m_f.Col==3)
			{
				m_f.AllowEditing=true;
				if(m_f.Row>0)
				{
					C1.Win.C1FlexGrid.CellRange r=m_f.GetCellRange(m_f.Row,3,m_f.Row,3);
					r.Style=m_f.Styles["Style"+m_f.Row.ToString()];
				}
			}
			else
				m_f.AllowEditing = false;

			// Checked last so the lock wins over the column rule above.
			if(m_Lock) m_f.AllowEditing=false;
		}
		//-------------------------------------------------------

		private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// e.Row-1 maps the edited grid row to its parameter.
			PE.Para.clsTablePara head=(PE.Para.clsTablePara)m_parts.MainPara[e.Row-1];
		    
			// Rebar text longer than one character that has none of the grade markers gets the
			// default grade inserted after the first character of each "+" part. For example, with
			// WithStr_B chosen, "220+318" becomes "2"+B+"20+3"+B+"18". A part is changed only when
			// its first character and the rest both parse above 0.
			if(head.ParaKind==Project.ParaKind.钢筋信息.ToString())
			{
				string s=Project.clsPub.GetStringByObject(m_f[e.Row,3]);
				if(s.Length>1 && s.IndexOf(m_sys.WithStr_A)<0 && s.IndexOf(m_sys.WithStr_B)<0 && s.IndexOf(m_sys.WithStr_C)<0 && s.IndexOf(m_sys.WithStr_L)<0)
				{
				    // The project default grade name picks the marker. Any other value is inserted
				    // unchanged.
				    string level=this.Parts.Work.GetWorkParaValue("DefaultRate");
					if(level=="一级钢")
						level=m_sys.WithStr_A;
					else if(level=="二级钢")
						level=m_sys.WithStr_B;
					else if(level=="三级钢")
					    level=m_sys.WithStr_C;
					else if(level=="冷轧扭")
						level=m_sys.WithStr_L;
					string[] vs=s.Split('+');
					string newStr="";
					for(int i=0;i<vs.Length;i++)
					{
						if(vs[i].Length>1 && Project.clsPub.ToInt(vs[i].Substring(0,1))>0 && Project.clsPub.ToInt(vs[i].Substring(1))>0)
							vs[i]=vs[i].Substring(0,1)+level+vs[i].Substring(1);
						if(newStr!="")
							newStr=newStr+"+"+vs[i];
						else
							newStr=vs[i];
					}
					s=newStr;
					m_f[e.Row,3]=s;
				}
				// Non-empty text that fails the tag check cancels the edit with a warning and
				// skips TableAfterEdit. Empty text passes.
				PE.Format.clsTag tag=new PE.Format.clsTag(s);
				if(s!="" && !tag.isValidate(s))
				{
					Project.clsPub.ShowWarning("输入的钢筋格式无效！");
					e.Cancel=true;
					return;
				}
			}
            TableAfterEdit(e.Row);
		}
        /// <summary>
        /// 输入完成后处理
        /// </summary>
        /// <param name="p_row">行</param>
        private void TableAfterEdit(int p_row)
        {
            // Name from column 1 and value from column 3, the same columns a typed edit uses.
            string mt = clsPub.GetStringByObject(m_f[p_row, 1]);
            string v = clsPub.GetStringByObject(m_f[p_row, 3]);
            // A cover row followed directly by its companion row (BH_Z with BHC_Z, BH_L with
            // BHC_L, BH_B with BHC_V) gets the companion's column 3 recomputed from the new value,
            // the circs kind and the member word.
            if (mt == "BH_Z")
            {
                if (clsPub.GetStringByObject(m_f[p_row + 1, 1]) == "BHC_Z")
                    m_f[p_row + 1, 3] = Ruler.clsFunction.GetBHC(v, Parts.Work.WorkInfo.CircsKind, "柱");
            }
            else if (mt == "BH_L")
            {
                if (clsPub.GetStringByObject(m_f[p_row + 1, 1]) == "BHC_L")
                    m_f[p_row + 1, 3] = Ruler.clsFunction.GetBHC(v, Parts.Work.WorkInfo.CircsKind, "梁");
            }
            else if (mt == "BH_B")
            {
                if (clsPub.GetStringByObject(m_f[p_row + 1, 1]) == "BHC_V")
                    m_f[p_row + 1, 3] = Ruler.clsFunction.GetBHC(v, Parts.Work.WorkInfo.CircsKind, "板");
            }
            PE.Para.clsTablePara head = (PE.Para.clsTablePara)m_parts.MainPara[p_row - 1];
            // For dialog-edited kinds and WorkNumSetup, column 3 is display text only, so the
            // stored value comes from column 4.
            if (head.ParaKind == Project.ParaKind.模型.ToString() || head.ParaKind == Project.ParaKind.节点模型.ToString())
            {
                v = clsPub.GetStringByObject(m_f[p_row, 4]);
            }
			else if(head.ParaKind==Project.ParaKind.自定义单筋.ToString())
			{
				v = clsPub.GetStringByObject(m_f[p_row, 4]);
			}
			else if(head.ParaKind==Project.ParaKind.算量设置.ToString())
			{
				v = clsPub.GetStringByObject(m_f[p_row, 4]);
			}
			
			if(head.Name=="WorkNumSetup")
			{
				v=clsPub.GetStringByObject(m_f[p_row, 4]);
			}
			// Pushes the value into the parts object and then refreshes its icon. Saving is left
			// to callers that call SaveCake.
			m_parts.ChangeMainParaValue(mt, v);
			m_parts.DynamicSwapIco();
        }
		//-------------------------------------------------------

		private void m_f_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// The help view is hidden while a dialog is open.
			if(clsPub.ShowHelpViewState==1) clsPub.HelpView.Visible=false;
			// Uses the grid's current row, not e.Row, to find the parameter.
			PE.Para.clsTablePara head=(PE.Para.clsTablePara)m_parts.MainPara[m_f.Row-1];
			// On OK, the model dialogs put the display text in column 3 and the icon string in
			// column 4, run TableAfterEdit, write the value again by name and save.
			if(head.ParaKind==Project.ParaKind.模型.ToString())
			{
				//弹出模型选择
				PE.Form.frmSelectModel f=new PE.Form.frmSelectModel(head.RefValue,clsPub.GetStringByObject(m_f[m_f.Row,4]));
				f.DefaultRate=m_parts.Work.GetWorkParaValue("DefaultRate");
				DialogResult result=f.ShowDialog();
				if(result==DialogResult.OK)
				{
					string s=f.IcoString;
					PE.Ico.clsIco ico=new PE.Ico.clsIco(s);
					if(ico.TagValue!="")
						m_f[m_f.Row,3]=ico.TagValue;
					else
						m_f[m_f.Row,3]=ico.Name;
					m_f[m_f.Row,4]=s;
					TableAfterEdit(m_f.Row);
					string name=clsPub.GetStringByObject(m_f[m_f.Row,1]);
					m_parts.ChangeMainParaValue(name,s);
					m_parts.SaveCake();
				}
			}
			else if(head.ParaKind==Project.ParaKind.节点模型.ToString())
			{
				PE.Form.frmSelectModelByNode f=new PE.Form.frmSelectModelByNode(head.RefValue,clsPub.GetStringByObject(m_f[m_f.Row,4]));
				f.DefaultRate=m_parts.Work.GetWorkParaValue("DefaultRate");
				DialogResult result=f.ShowDialog();
				if(result==DialogResult.OK)
				{
					string s=f.IcoString;
					PE.Ico.clsIco ico=new PE.Ico.clsIco(s);
					if(ico.TagValue!="")
						m_f[m_f.Row,3]=ico.TagValue;
					else
						m_f[m_f.Row,3]=ico.Name;
					m_f[m_f.Row,4]=s;
					TableAfterEdit(m_f.Row);
					string name=clsPub.GetStringByObject(m_f[m_f.Row,1]);
					m_parts.ChangeMainParaValue(name,s);
					m_parts.SaveCake();
				}
			}
			else if(head.ParaKind==Project.ParaKind.表格.ToString())
			{
				// The table dialog edits the current cell's text directly and then follows the
				// normal edit path.
				PE.Form.frmTableInput f=new PE.Form.frmTableInput(head.RefValue);
				f.InputString=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col]);
				DialogResult result=f.ShowDialog();
				if(result==DialogResult.OK)
				{
					m_f[m_f.Row,m_f.Col]=f.InputString;
					TableAfterEdit(m_f.Row);
				}				
			}
			else if(head.ParaKind==Project.ParaKind.自定义单筋.ToString())
			{
				// The custom bar dialog starts from Value, or from RefValue when Value is empty.
				// Column 3 keeps showing "<>".
				PE.Form.frmEditSingleJ f=new PE.Form.frmEditSingleJ();
				if(head.Value!="")
					f.ResultString=head.Value;
				else
					f.ResultString=head.RefValue;
				DialogResult result=f.ShowDialog();
				if(result==DialogResult.OK)
				{
					string s=f.ResultString;
					m_f[m_f.Row,4]=s;
					TableAfterEdit(m_f.Row);
					string name=clsPub.GetStringByObject(m_f[m_f.Row,1]);
					m_parts.ChangeMainParaValue(name,s);
					m_parts.SaveCake();
				}
			}
			else if(head.ParaKind==Project.ParaKind.算量设置.ToString())
			{
				// An empty Value falls back to RefValue. The dialog always gets "标准构件" as its
				// parts name here.
				string myValue=head.Value;
				if(myValue=="") myValue=head.RefValue;
				frmWorkNumSetup f=new frmWorkNumSetup("标准构件",myValue);
				DialogResult result=f.ShowDialog();
				if(result==DialogResult.OK)
				{
					string s=f.SetupStr;
					m_f[m_f.Row,4]=s;
					TableAfterEdit(m_f.Row);
					string name=clsPub.GetStringByObject(m_f[m_f.Row,1]);
					m_parts.ChangeMainParaValue(name,s);
					m_parts.SaveCake();
				}
			}
            else if (head.Name == "WorkNumSetup")
            {
                // The button sits in column 3, so Col+1 is the hidden full-value column.
                frmWorkNumSetup f = new frmWorkNumSetup(Parts.Name, clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col + 1]));
                DialogResult result = f.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string s = f.SetupStr;
                    m_f[m_f.Row, m_f.Col + 1] = s;
                    m_f[m_f.Row, m_f.Col] = Project.clsCaleWorkNum.GetWorkNumSetupShortStr(s);
                    TableAfterEdit(m_f.Row);
                }
            }
            else if (head.Name == "DefineL")
            {
                // On OK, BatchFill fills another table. Column 1 numbers rows 1 to n and column 2
                // gets the length in every row. GetB "3/5" with n=4 puts 3 in column 4 and 5 in
                // column 5 for rows 1–4, and also in columns 6 and 7 of row 4. A single "4" is
                // used for both, and values of 0 or non-numbers are skipped.
                PE.Form.frmDefineL f = new PE.Form.frmDefineL();
                DialogResult result = f.ShowDialog();
                if (result == DialogResult.OK)
                {
                    int numMax = f.GetCount;
                    string numStr = f.GetB;
                    string anchorageL = f.GetL;
                    if (BatchFill != null)
                    {
                        for (int i = 1; i <= numMax; i++)
                            BatchFill("" + i.ToString(), 1, i, i);
                        BatchFill(anchorageL, 2, 1, numMax);
                        string[] vs = numStr.Split('/');
                        int num1 = 0;
                        int num2 = 0;
                        if (vs.Length > 1)
                        {
                            num1 = clsPub.ToInt(vs[0]);
                            num2 = clsPub.ToInt(vs[1]);
                        }
                        else
                        {
                            num1 = clsPub.ToInt(numStr);
                            num2 = num1;
                        }
                        if (num1 > 0)
                        {
                            BatchFill("" + num1.ToString(), 4, 1, numMax);
                            BatchFill("" + num1.ToString(), 6, numMax, numMax);
                        }
                        if (num2 > 0)
                        {
                            BatchFill("" + num2.ToString(), 5, 1, numMax);
                            BatchFill("" + num2.ToString(), 7, numMax, numMax);
                        }
                    }
                    // Runs even when no BatchFill handler is attached.
                    TableAfterEdit(m_f.Row);
                }
            }
		}
		//-------------------------------------------------------

		private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			if(m_f.Editor!=null)
			{
				// The TextBox and the ComboBox editor are reused: each gets the TextChanged handler
				// once (taken off first), so that no change is handled twice.
				m_f.Editor.TextChanged-=new EventHandler(m_f_TextChanged);
				m_f.Editor.TextChanged+=new EventHandler(m_f_TextChanged);
			}
			// In a quota cell, Enter adds "-" and moves the caret to the end until the text holds
			// two dashes. For example, typing 1, then Enter, 5, Enter gives "1-5-", and the next
			// Enter commits.
			if(e.KeyCode==Keys.Return)
			{
				PE.Para.clsTablePara head=(PE.Para.clsTablePara)m_parts.MainPara[m_f.Row-1];
				if(head.ParaKind==Project.ParaKind.定额.ToString())
				{
					string s=m_f.Editor.Text;
					if(Project.clsPub.GetCharInStringCount(s,"-")<2)
					{
						m_f.Editor.Text=m_f.Editor.Text+"-";
						// Assumes a text box editor for quota cells.
						TextBox txt=(TextBox)m_f.Editor;
						txt.SelectionStart=m_f.Editor.Text.Length;
						e.Handled=true;
					}
				}
			}
		}
		/// <summary>
		/// 激活填充(公用函数)
		/// </summary>
		/// <param name="p_text"></param>
		/// <param name="p_col"></param>
		/// <param name="p_startRow"></param>
		/// <param name="p_endRow"></param>
		public void ActiveBatchFill(string p_text,int p_col,int p_startRow,int p_endRow)
		{
			// Does nothing when no handler is attached.
			if(BatchFill!=null)
			{
				BatchFill(p_text,p_col,p_startRow,p_endRow);
			}
		}
		/// <summary>
		/// 设置某行某列值
		/// </summary>
		/// <param name="p_text"></param>
		/// <param name="p_row"></param>
		public void SetValue(string p_text, int p_row)
		{
			// The row number counts the header, so parameter i is row i+1. The value then takes
			// the same path as a typed edit.
			m_f[p_row,3]=p_text;
			TableAfterEdit(p_row);
		}

		/// <summary>
		/// Runs on each keystroke in a rebar cell. GetStringBySwapRate rewrites the text, and the
		/// caret is put back where the user was typing.
		/// </summary>
		private void m_f_TextChanged(object sender, EventArgs e)
		{
			PE.Para.clsTablePara head=(PE.Para.clsTablePara)m_parts.MainPara[m_f.Row-1];
			if(head.ParaKind==Project.ParaKind.钢筋信息.ToString())
			{
				string s=m_f.Editor.Text;
				if(s.Length>1)
				{
					bool had6=false;
					if(s.EndsWith("*6"))
						had6=true;
					string newS=App.clsFunction.GetStringBySwapRate(s);
					// A non-empty RefValue means the cell has a drop list, so the editor is a
					// combo box. Otherwise it is a text box.
					if(head.RefValue!="")
					{
						System.Windows.Forms.ComboBox ret=(System.Windows.Forms.ComboBox)m_f.Editor;
						int i=((System.Windows.Forms.ComboBox)m_f.Editor).SelectionStart;
						m_f.Editor.Text=newS;
						// If the length is unchanged, the caret stays, except after a trailing
						// "*6" where it moves one back. If the length changed, it moves one back.
						if(newS.Length==s.Length)
						{
							ret.SelectionStart=i;
							if(had6)
								ret.SelectionStart=i-1;
						}
						else
						    ret.SelectionStart=i-1;
				
					}
					else
					{
						System.Windows.Forms.TextBox ret=(System.Windows.Forms.TextBox)m_f.Editor;
						int i=ret.SelectionStart;
						m_f.Editor.Text=newS;
						if(newS.Length==s.Length)
						{
							ret.SelectionStart=i;
							if(had6)
								ret.SelectionStart=i-1;
						}
						else
							ret.SelectionStart=i-1;
					}
				}
			}
		}

		private void m_f_Enter(object sender, EventArgs e)
		{
			// Marks this grid as the project's active grid whenever it gets focus.
			if(this.Parts!=null && this.Parts.Work!=null) this.Parts.Work.ActiveF=m_f;
		}

		private void m_f_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Column Count-2 is column 3, the last visible one. Right arrow there raises
			// MoveEndCol so the host can move on.
			if(m_f.Col==m_f.Cols.Count-2 && e.KeyCode==Keys.Right)
			if(MoveEndCol!=null)
				MoveEndCol(sender,new EventArgs());
		}
		/// <summary>
		/// Stores "name◢value" on the shared Work object from the first WorkNumSetup row. Tables of
		/// other parts can then read it.
		/// </summary>
		private void OnClick_CopyWorkNumSetup(object sender, System.EventArgs e)
		{
			//查找当前表格中的算量设置
			for(int i=1;i<m_f.Rows.Count;i++)
			{
				PE.Para.clsTablePara k = (PE.Para.clsTablePara)m_parts.MainPara[i-1];
				if(k.Name=="WorkNumSetup")
				{
					m_parts.Work.CopyWorkNumSetupInfo=m_parts.Name+"◢"+clsPub.GetStringByObject(m_f[i,4]);
					return;
				}
			}
		}
		private void OnClick_PastWorkNumSetup(object sender, System.EventArgs e)
		{
			// Pasting needs stored text whose name part equals this parts name. For example, "A◢x"
			// pastes only into parts named A.
			if(m_parts.Work.CopyWorkNumSetupInfo=="")
			{
				clsPub.ShowWarning("没有复制的算量设置信息!");
				return;
			}
			string[] vs=m_parts.Work.CopyWorkNumSetupInfo.Split('◢');
			if(vs.Length>1 && vs[0]==m_parts.Name)
			{
				for(int i=1;i<m_f.Rows.Count;i++)
				{
					PE.Para.clsTablePara k = (PE.Para.clsTablePara)m_parts.MainPara[i-1];
					if(k.Name=="WorkNumSetup")
					{
						// Writes full and short forms, pushes them through TableAfterEdit, writes
						// again by name and saves. Only the first WorkNumSetup row changes.
						m_f[i,4]=vs[1];
						m_f[i,3]=clsCaleWorkNum.GetWorkNumSetupShortStr(vs[1]);
						TableAfterEdit(i);
						string name=clsPub.GetStringByObject(m_f[i,1]);
						m_parts.ChangeMainParaValue(name,vs[1]);
						m_parts.SaveCake();
						break;
					}
				}
			}
			else
			{
				clsPub.ShowWarning("复制的算量设置信息与当前构件的算量设置信息不匹配!");
			}
		}

		/// <summary>
		/// Narrows the current column by 20 with a floor of 20. For example, 35 becomes 20. Columns
		/// 0 and 1 are never resized.
		/// </summary>
		private void OnClick_Left(object sender, EventArgs e)
		{
			if(m_f.Col>1)
			{
				int w = m_f.Cols[m_f.Col].Width-20;
				if(w<20) w=20;
				m_f.Cols[m_f.Col].Width = w;
				m_f.Focus();
			}
		}

		/// <summary>
		/// Widens the current column by 20 with no upper limit.
		/// </summary>
		private void OnClick_Right(object sender, EventArgs e)
		{
			if(m_f.Col>1)
			{
				m_f.Cols[m_f.Col].Width = m_f.Cols[m_f.Col].Width+20;
				m_f.Focus();
			}
		}
		//-------------------------------------------------------
		/// <summary>
		/// 设置算量参数
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClick_WorkNumSetup(object sender, EventArgs e)
		{
			// Opens the setup dialog for the first WorkNumSetup row. If there is no such row,
			// nothing happens.
			if(clsPub.ShowHelpViewState==1) clsPub.HelpView.Visible=false;
			for(int i=1;i<m_f.Rows.Count;i++)
			{
                
				PE.Para.clsTablePara head = (PE.Para.clsTablePara)m_parts.MainPara[i-1];
				if(head.Name=="WorkNumSetup")
				{
					frmWorkNumSetup f=new frmWorkNumSetup(this.Parts.Name,clsPub.GetStringByObject(m_f[i,4]));
					DialogResult result=f.ShowDialog();
					if(result==DialogResult.OK)
					{
						string s=f.SetupStr;
						m_f[i,4]=s;
						m_f[i,3]=Project.clsCaleWorkNum.GetWorkNumSetupShortStr(s);
						TableAfterEdit(i);
					}
					break;
				}
			}
		}
		//-------------------------------------------------------
		/// <summary>
		/// 构件参数设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClick_ParaSetup(object sender, EventArgs e)
		{
			if(clsPub.ShowHelpViewState==1) clsPub.HelpView.Visible=false;
			// The grid is rebuilt after the dialog closes, whatever its result.
			PE.Work.frmWorkEditMainPara f=new PE.Work.frmWorkEditMainPara(this.Parts);
			f.ShowDialog();
			this.Refresh();
		}
        /// <summary>
        /// 清空单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClick_ClearCell(object sender, System.EventArgs e)
        {
            // Empties both value columns so the empty value reaches the parts object through
            // TableAfterEdit.
            if (m_Lock) return;
            if (m_f.Row >= 0)
            {
                m_f[m_f.Row, 3] = "";
                m_f[m_f.Row, 4] = "";
                TableAfterEdit(m_f.Row);
            }
        }
        /// <summary>
        /// Without a data cell to the right of the name column, jumps to row 1, column 3. Any
        /// exception from moving or focusing is swallowed.
        /// </summary>
        public void Focus()
        {
            try
            {
                if (m_f.Row > 0 && m_f.Col > 1)
                    m_f.Focus();
                else
                {
                    m_f.Row = 1;
                    m_f.Col = 3;
                    m_f.Focus();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moving the cursor ends the open editor: one column right, or one left when on the last
        /// column.
        /// </summary>
        public void EndEdit()
        {
            if (m_f.Editor != null)
            {
                if (m_f.Col < m_f.Cols.Count - 1)
                    m_f.Col = m_f.Col + 1;
                else if (m_f.Col > 1)
                    m_f.Col = m_f.Col - 1;
            }
        }
        /// <summary>
        /// 设置列宽
        /// </summary>
        /// <param name="p_width"></param>
        /// <param name="p_col"></param>
        public void SetColWidth(int p_width, int p_col)
        {
            // The column index and width are used as given, with no check.
            m_f.Cols[p_col].Width = p_width;
        }
        /// <summary>
        /// 展开全部
        /// </summary>
        public void Expanded()
        {
            // Opens every node below the header row.
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                m_f.Rows[i].Node.Expanded = true;
            }
        }
        /// <summary>
        /// 左右移动列
        /// </summary>
        public event EventHandler MoveEndCol;
        /// <summary>
        /// Raised with text, column, start row and end row by the DefineL dialog and by
        /// ActiveBatchFill.
        /// </summary>
        public event EventHandlerBatchFill BatchFill;
	}
}
