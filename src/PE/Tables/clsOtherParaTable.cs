/*
 * Builds a right-aligned two-tab panel for extra parameters and hands it to callers through Table.
 * The first tab puts a header bar over the segment grid m_f. That grid holds a context menu, a
 * small image button, a red one-pixel line and two hidden one-column grids as child controls. The
 * second tab puts another header bar over the table of an clsSingleJTable. The constructor runs
 * InitializeComponent, which wires grid, header and menu events to the class's handlers. Callers
 * then assign Parts, which subscribes to its ChangeOtherParaSetup event, and Work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using PE.Parts;
using PE.Sys;
using PE.Component;



namespace PE.Tables {
	//附加参数表
	public partial class clsOtherParaTable {
		#region 字段和属性..
		private PE.Parts.clsParts m_parts;
		public PE.Work.clsWork Work { set { m_work = value; } }
		public PE.Parts.clsParts Parts {
			get {
				return m_parts;
			}
			set {
				m_parts = value;
				// Subscribes on every assignment and never unsubscribes, so assigning the same
				// parts object twice makes OnChangeOtherPara run twice per change.
				m_parts.ChangeOtherParaSetup += new EventHandler(OnChangeOtherPara);
			}
		}

		/// <summary>
		/// Created with the 添加辅筋模式 kind. Only its Table control is used here, docked to fill the
		/// second tab below m_head2.
		/// </summary>
		private clsSingleJTable m_JTable = new clsSingleJTable(Project.enumSingleJTableKind.添加辅筋模式);
		private int m_startRow=0;
		private int m_endRow=0;
		private int m_showRefInfo=0;
		private int m_haveLoadTextChangeEven=0;
		/// <summary>
		/// Becomes the minimum row height of m_f, so rows there are at least 20 pixels high.
		/// </summary>
		private int m_rowHeight=20;
		private bool m_EnterKeyDown=false;

		/// <summary>
		/// Parked out of sight at startup; it is one pixel high and 900 wide so it runs across the
		/// whole table, header included.
		/// </summary>
		private Label m_lie=new Label();//代表表格中的一条红线

		private C1FlexGrid m_f;
		private C1FlexGrid m_f_JInfo;
		private C1FlexGrid m_f_HSInfo;
		private PE.Work.clsWork m_work = new PE.Work.clsWork();
		private PE.Sys.clsSystemSetup m_sys = new PE.Sys.clsSystemSetup();
		public Control Table { get { return tabBox; } }
		/// <summary>
		/// With Row 7 and RowSel 3, StartRow gives 3 and EndRow gives 7. With a single row
		/// selected, both give that row.
		/// </summary>
		public int StartRow {
			get {
				// Row and RowSel can lie either way round when the user drags upward, so the
				// smaller of the two is the top of the selection.
				if (m_f.RowSel > m_f.Row) {
					return m_f.Row;
				} else {
					return m_f.RowSel;
				}
			}
		}
		public int EndRow {
			get {
				// Mirrors StartRow: the larger of Row and RowSel is the bottom row, whichever way
				// the selection was dragged.
				if (m_f.RowSel > m_f.Row) {
					return m_f.RowSel;
				} else {
					return m_f.Row;
				}
			}
		}
		private PE.UserControl.ctlHead m_head1;
		private PE.UserControl.ctlHead m_head2;
		private PE.Component.clsIcoCell m_icoCell;
		private TabControl tabBox;
		private TabPage tabpage1;
		private TabPage tabpage2;
		private Button m_button;
		private ContextMenuStrip contextMnu;
		private ToolStripMenuItem mnu_AddRow;
		private ToolStripMenuItem mnu_DelRow;
		private ToolStripSeparator mnu_Lie1;
		private ToolStripMenuItem mnu_ColInput;
		private ToolStripSeparator mnu_Lie2;
		private ToolStripMenuItem mnu_CopyRow;
		private ToolStripMenuItem mnu_PastRow;
		private ToolStripSeparator mnu_Lie3;
		private ToolStripMenuItem mnu_CopyCell;
		private ToolStripMenuItem mnu_PastCell;
		private ToolStripMenuItem mnu_ClearCell;
		private ToolStripSeparator mnu_Lie4;
		private ToolStripMenuItem mnu_HideNullCol;
		private ToolStripMenuItem mnu_ShowNullCol;
		private ToolStripSeparator mnu_Lie5;
		private ToolStripMenuItem mnu_BatchFill;
		private ToolStripMenuItem mnu_NextRow;
		private ToolStripMenuItem mnu_ShowOrHideRefInfo;
		private ToolStripSeparator mnu_Lie6;
		private ToolStripMenuItem mnu_LockCol;
		private ToolStripMenuItem mnu_UnLockCol;
		private ToolStripSeparator mnu_Lie7;
		private ToolStripMenuItem mnu_Color;
		private ToolStripMenuItem mnu_EditHelp;
		private ToolStripMenuItem mnu_SetMetre;
		private ToolStripMenuItem mnu_CancelMetre;
		private ToolStripSeparator mnu_Lie8;
		private EventHandler m_handler;

        private bool m_Lock = false;
        public bool Lock { 
            set {
                m_Lock = value;
                // Locking only turns off editing on the segment grid; the single-bar table on the
                // second tab is left as it was.
                if (m_Lock) {
                    m_f.AllowEditing=false;
                }else {
                    m_f.AllowEditing=true;
                }
             }
        }
		#endregion


		public clsOtherParaTable(){
			InitializeComponent();
		}
		/// <summary>
		/// Each icon path is Project.clsPub.Path plus a relative file name, with backslashes turned
		/// into forward slashes. The Bitmap constructor throws when a file cannot be loaded, so
		/// building this object needs every icon file present. Both one-column grids start hidden
		/// inside m_f. m_f_JInfo cannot be edited and never highlights, while m_f_HSInfo always
		/// highlights its selection and handles clicks.
		/// </summary>
		private void InitializeComponent(){
			#region 字段和属性..
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.m_f_JInfo = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.m_f_HSInfo = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabBox=new TabControl();
			this.tabBox.Size = new Size(200,150);
			this.tabpage1=new TabPage();
			this.tabpage2=new TabPage();
			this.tabBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_f_JInfo)).BeginInit();
			this.m_f_JInfo.BackColor = System.Drawing.Color.White;
			this.m_f_JInfo.ColumnInfo = "10,1,0,0,0,75,Columns:";
			this.m_f_JInfo.ExtendLastCol = true;
			this.m_f_JInfo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f_JInfo.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
			this.m_f_JInfo.Name = "m_f_JInfo";
			this.m_f_JInfo.Size = new System.Drawing.Size(140, 56);
			this.m_f_JInfo.Cols.Count = 1;
			this.m_f_JInfo.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.m_f_JInfo.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			this.m_f_JInfo.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			this.m_f_JInfo.Styles.Fixed.BackColor = System.Drawing.Color.GreenYellow;
			this.m_f_JInfo.Rows.Fixed = 0;
			this.m_f_JInfo.Cols.Fixed = 1;
			this.m_f_JInfo.Rows.MinSize = 18;
			this.m_f_JInfo.AllowEditing = false;
			((System.ComponentModel.ISupportInitialize)(this.m_f_JInfo)).EndInit();
			this.m_f.Controls.Add(this.m_f_JInfo);
			this.m_f_JInfo.Visible=false;
			((System.ComponentModel.ISupportInitialize)(this.m_f_HSInfo)).BeginInit();
			this.m_f_HSInfo.BackColor = System.Drawing.Color.White;
			this.m_f_HSInfo.ColumnInfo = "10,1,0,0,0,75,Columns:";
			this.m_f_HSInfo.ExtendLastCol = true;
			this.m_f_HSInfo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f_HSInfo.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
			this.m_f_HSInfo.Name = "m_f_HSInfo";
			this.m_f_HSInfo.Size = new System.Drawing.Size(140, 56);
			this.m_f_HSInfo.Cols.Count = 1;
			this.m_f_HSInfo.BorderStyle=C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
			this.m_f_HSInfo.Styles.Normal.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			this.m_f_HSInfo.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
			this.m_f_HSInfo.Styles.Fixed.BackColor=System.Drawing.Color.GreenYellow;
			this.m_f_HSInfo.Rows.Fixed = 0;
			this.m_f_HSInfo.Cols.Fixed = 1;
			this.m_f_HSInfo.Rows.MinSize = 16;
			this.m_f_HSInfo.FocusRect=FocusRectEnum.Heavy;
			this.m_f_HSInfo.Click += new System.EventHandler(this.m_f_HSInfo_Click);
			((System.ComponentModel.ISupportInitialize)(this.m_f_HSInfo)).EndInit();
			this.m_f.Controls.Add(this.m_f_HSInfo);
			this.m_f_HSInfo.Visible=false;
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect=FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(17, 17);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = ScrollBars.None;
			this.m_f.Font = new System.Drawing.Font("宋体", (float)9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.m_f.ForeColor = Color.Black;
			this.m_f.Size = new System.Drawing.Size(200, 100);
			this.m_f.AllowSorting=AllowSortingEnum.None;
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
			this.m_f.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_CellButtonClick);
			this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
			this.m_f.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyDown);
			this.m_f.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_f_KeyUp);
			this.m_f.KeyPressEdit += new C1.Win.C1FlexGrid.KeyPressEditEventHandler(this.m_f_KeyPressEdit);
			this.m_f.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_StartEdit);
			this.m_f.Enter += new System.EventHandler(this.m_f_Enter);
            this.m_f.DoubleClick += new System.EventHandler(this.m_f_DoubleClick);
			this.m_f.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterScroll);
			this.m_f.ComboDropDown += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_ComboDropDown);
			this.m_f.MouseDown += new MouseEventHandler(this.m_f_MouseDown);
			this.m_f.Cols.Count = 10;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;	
			this.m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Flat;
			this.m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
			this.m_f.Rows.MinSize = m_rowHeight;
			this.m_f.KeyActionEnter =C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross; 
			this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.m_f.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_head1 = new PE.UserControl.ctlHead();
			this.m_head1.HeadCaption ="分段标注";
			this.m_head1.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_head1.Click_Add += new System.EventHandler(this.OnClick_Add);
			this.m_head1.Click_Del += new System.EventHandler(this.OnClick_Del);
			this.m_head1.Click_Copy += new System.EventHandler(this.OnClick_Copy);
			this.m_head1.Click_Past += new System.EventHandler(this.OnClick_Past);
			this.m_head1.Click_ColInput += new System.EventHandler(this.OnClick_ColInput);
			this.m_head1.Click_HideNullCol += new System.EventHandler(this.OnClick_HideNullCol);
			this.m_head1.Click_ShowNullCol += new System.EventHandler(this.OnClick_ShowNullCol);
			this.m_head1.Click_Find += new System.EventHandler(this.OnClick_Find);
			this.m_head2 = new PE.UserControl.ctlHead();
			this.m_head2.HeadCaption ="添加单筋";
			this.m_head2.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_head2.Click_Add += new System.EventHandler(this.OnClick_Add_J); 
			this.m_head2.Click_Del += new System.EventHandler(this.OnClick_Del_J); 
			this.m_head2.Click_Copy += new System.EventHandler(this.OnClick_Copy_J); 
			this.m_head2.Click_Past += new System.EventHandler(this.OnClick_Past_J); 
			this.m_JTable.Table.Dock = System.Windows.Forms.DockStyle.Fill;
			//tabBox
			this.tabBox.Alignment = TabAlignment.Right;
			this.tabBox.Controls.Add(this.tabpage1);
			this.tabBox.Controls.Add(this.tabpage2);
			this.tabBox.Location = new System.Drawing.Point(112, 160);
			this.tabBox.Multiline=true;
			this.tabBox.Name = "tabBox";
			this.tabBox.SelectedIndex = 0;
			this.tabBox.Size = new System.Drawing.Size(280, 152);
			this.tabBox.TabIndex = 0;
			this.tabBox.Enter+=new EventHandler(this.tabBox_Enter);
			//tabpage1
			this.tabpage1.Location = new System.Drawing.Point(4, 4);
			this.tabpage1.Name = "tabpage1";
			this.tabpage1.Size =new Size(254,144);
			this.tabpage1.TabIndex = 0;
			this.tabpage1.Text = "分段标注";
			this.tabpage1.Controls.AddRange(new Control[]{m_f,m_head1});	
			this.tabpage2.Location = new System.Drawing.Point(4, 4);
			this.tabpage2.Name = "tabpage2";
			this.tabpage2.Size =new Size(254,144);
			this.tabpage2.TabIndex = 1;
			this.tabpage2.Text = "添加单筋";
			this.tabpage2.Controls.AddRange(new Control[]{m_JTable.Table,m_head2});
			contextMnu = new ContextMenuStrip();
			mnu_Lie1 = new ToolStripSeparator();
			mnu_Lie2 = new ToolStripSeparator();
			mnu_Lie3 = new ToolStripSeparator();
			mnu_Lie4 = new ToolStripSeparator();
			mnu_Lie5 = new ToolStripSeparator();
			mnu_Lie6 = new ToolStripSeparator();
			mnu_Lie7 = new ToolStripSeparator();
			mnu_Lie8 = new ToolStripSeparator();
			mnu_AddRow = new ToolStripMenuItem();
			mnu_AddRow.Text = "插行";
			Image ico_AddRow = new Bitmap((Project.clsPub.Path + "System\\Ico\\AddRow.png").Replace('\\','/'));
			mnu_AddRow.Image = ico_AddRow;
			mnu_AddRow.ShortcutKeys = Keys.Control | Keys.A;
			mnu_AddRow.Click += this.OnClick_Add;
			mnu_DelRow = new ToolStripMenuItem();
			mnu_DelRow.Text = "删行";
			Image ico_DelRow = new Bitmap((Project.clsPub.Path + "System\\Ico\\DelRow.png").Replace('\\','/'));
			mnu_DelRow.Image = ico_DelRow;
			mnu_DelRow.ShortcutKeys = Keys.Control | Keys.D;
			mnu_DelRow.Click += this.OnClick_Del;
			mnu_ColInput = new ToolStripMenuItem();
			mnu_ColInput.Text = "列批量输入";
			mnu_ColInput.ShortcutKeys = Keys.F10;
			mnu_ColInput.Click += this.OnClick_ColInput;
			mnu_CopyRow = new ToolStripMenuItem();
			mnu_CopyRow.Text = "复制行";
			Image ico_Copy = new Bitmap((Project.clsPub.Path + "System\\Ico\\Copy.png").Replace('\\','/'));
			mnu_CopyRow.Image = ico_Copy;
			mnu_CopyRow.ShortcutKeys = Keys.F3;
			mnu_CopyRow.Click += this.OnClick_Copy;
			mnu_PastRow = new ToolStripMenuItem();
			mnu_PastRow.Text = "粘贴行";
			Image ico_Past = new Bitmap((Project.clsPub.Path + "System\\Ico\\Past.png").Replace('\\','/'));
			mnu_PastRow.Image = ico_Past;
			mnu_PastRow.ShortcutKeys = Keys.F4;
			mnu_PastRow.Click += this.OnClick_Past;
			mnu_CopyCell = new ToolStripMenuItem();
			mnu_CopyCell.Text = "复制单元格";
			mnu_CopyCell.ShortcutKeys =Keys.F7;
			mnu_CopyCell.Click += this.OnClick_CopyCell;
			mnu_PastCell = new ToolStripMenuItem();
			mnu_PastCell.Text = "粘贴单元格";
			mnu_PastCell.ShortcutKeys =Keys.F8;
			mnu_PastCell.Click += this.OnClick_PastCell;
			mnu_ClearCell = new ToolStripMenuItem();
			mnu_ClearCell.Text = "清空单元格";
			Image ico_ClearCell = new Bitmap((Project.clsPub.Path + "System\\Ico\\ClearCell.png").Replace('\\','/'));
			mnu_ClearCell.Image = ico_ClearCell; 
			mnu_ClearCell.ShortcutKeys =Keys.Back|Keys.Control|Keys.RButton|Keys.MButton|Keys.Space;
			mnu_ClearCell.Click += this.OnClick_ClearCell;
			mnu_HideNullCol = new ToolStripMenuItem();
            mnu_HideNullCol.Text = "隐藏空列(&H)";
            mnu_HideNullCol.Click += this.OnClick_HideNullCol;
            mnu_ShowNullCol = new ToolStripMenuItem();
            mnu_ShowNullCol.Text = "显示空列(&S)";
            mnu_ShowNullCol.Click += this.OnClick_ShowNullCol;
			mnu_ShowOrHideRefInfo =new ToolStripMenuItem();
			mnu_ShowOrHideRefInfo.Text ="显示/隐藏[钢筋参考信息](&G)";
			mnu_ShowOrHideRefInfo.Click +=this.OnClick_ShowOrHideRefInfo;
			mnu_NextRow =new ToolStripMenuItem();
			mnu_NextRow.Text ="光标定位到下一行的第一列";
			mnu_NextRow.ShortcutKeys =Keys.F12;
			mnu_NextRow.Click +=this.OnClick_NextRow;
			mnu_BatchFill =new ToolStripMenuItem();
			mnu_BatchFill.Text ="批量填充数据";
			mnu_BatchFill.ShortcutKeys =Keys.F11;
			mnu_BatchFill.Click +=this.OnClick_BatchFill;
			mnu_SetMetre =new ToolStripMenuItem();
			mnu_SetMetre.Text ="当前列设为按[米]输入";
			mnu_SetMetre.Click +=this.OnClick_SetMetre;
			mnu_CancelMetre =new ToolStripMenuItem();
			mnu_CancelMetre.Text ="取消按[米]输入";
			mnu_CancelMetre.Click +=this.OnClick_CancelMetre;
			mnu_LockCol =new ToolStripMenuItem();
            mnu_LockCol.Text = "锁定列(&L)";
            mnu_LockCol.Click += this.OnClick_LockCol;
			mnu_UnLockCol =new ToolStripMenuItem();
            mnu_UnLockCol.Text = "取消列锁定(&U)";
            mnu_UnLockCol.Click += this.OnClick_UnLockCol;
			mnu_Color =new ToolStripMenuItem();
            mnu_Color.Text = "设置颜色(&C)";
            mnu_Color.Click += this.OnClick_Color;
			mnu_EditHelp = new ToolStripMenuItem();
            mnu_EditHelp.Text = "编辑列帮助信息(&H)";
			mnu_EditHelp.Click +=this.OnClick_EditHelp; 
			contextMnu.Items.AddRange(new ToolStripItem[]{
				mnu_AddRow,mnu_DelRow,mnu_Lie1,
				mnu_ColInput,mnu_Lie2,
				mnu_CopyRow,mnu_PastRow,mnu_Lie3,
				mnu_CopyCell,mnu_PastCell,mnu_ClearCell,mnu_Lie4,
				mnu_SetMetre,mnu_CancelMetre,mnu_Lie5,
				mnu_HideNullCol,mnu_ShowNullCol,mnu_Lie6,
				mnu_BatchFill,mnu_ShowOrHideRefInfo,mnu_NextRow,mnu_Lie7,
				mnu_LockCol,mnu_UnLockCol,mnu_Lie8,
				mnu_Color,mnu_EditHelp });
			this.m_f.ContextMenuStrip =contextMnu;
			m_button = new Button();
			m_button.Text ="";
			m_button.FlatStyle =FlatStyle.Popup;
			m_button.Width =16;
			m_button.Height =18;
			Image ico_MoreButton = new Bitmap((Project.clsPub.Path + "System\\Ico\\MoreButton.bmp").Replace('\\','/'));//添加多个控件按钮图标
			m_button.Image = ico_MoreButton;
			this.m_f.Controls.Add(m_button);
			m_button.Click += this.MoreButton_Click;
			m_lie.Height =1;
			m_lie.BackColor =System.Drawing.Color.Red;
			m_lie.Width =900;//代表一个表格中的一条红线横贯束筋窗口（横到了表头）
			this.m_f.Controls.Add(m_lie);
			m_lie.Visible=false;
			#endregion
		}

        public void Clear() {
            // Keeps the header rows plus one empty data row, so after clearing there is still a
            // row to type into.
            m_f.Rows.Count = m_f.Rows.Fixed + 1;
        }
	}
}
