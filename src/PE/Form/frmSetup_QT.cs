/*
 * Edits settings for four walls (left, top, right, bottom) in a grid and carries them in and out
 * as one delimited string. The string passed to the constructor is kept in m_SetupStr, and the
 * Load handler calls RefreshTable, which builds four header rows and fills wall rows 4 to 7
 * through the Get readers. Each reader splits the string on '|' into wall segments and then on '#'
 * into fields. On the OK button, or Enter in the last cell, GetSetupStr writes the grid back in
 * the same layout and sets ClickSure. Copy, paste and clear-row buttons and a Ctrl+Del menu edit
 * the grid rows in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace PE.Form
{
	/// <summary>
	/// frmSetup_QT 的摘要说明。
	/// </summary>
	public class frmSetup_QT : PE.FormDir.ImeForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pic;
		private System.Windows.Forms.Button btnPast;
		private System.Windows.Forms.Button btnCopy;
		/// <summary>
		/// Holds one copied row, indexed by grid column number; slot 0 is never filled because the
		/// row label column is skipped.
		/// </summary>
		private string[] mCopyText;
		private System.Windows.Forms.Button btnClearRow;
		/// <summary>
		/// Set by Enter in the editor and consumed by m_f_AfterRowColChange, so that after Enter
		/// moves the cursor the next cell opens for editing at once.
		/// </summary>
		private bool m_EnterKeyDown  = false;

		/// <summary>
		/// Holds the input string until the user confirms, then the string rebuilt from the grid.
		/// </summary>
		public string SetupStr
		{
			get{return m_SetupStr;}
			set{m_SetupStr = value;}
		}
		private string m_SetupStr = "";

		/// <summary>
		/// Grid column indexes for each field; RefreshTable, the wall-row loading and GetSetupStr
		/// all address cells through them, so changing one moves both the header and the stored
		/// data.
		/// </summary>
		private int m_Col_QH      = 1;
		private int m_Col_Hl      = 2;
		private int m_Col_Ways    = 3;

		private int m_Col_Kind_Left    = 4;//端部类型
		private int m_Col_Kind_Right   = 5;
		private int m_Col_Out          = 6;//是否外墙
		private int m_Col_M       = 7;
		private int m_Col_C       = 8;
		private int m_Col_K       = 9;
		private int m_Col_Z       = 10;
		private int m_Col_T_Len   = 11;//抹灰量调整
		private int m_Col_T       = 12;//砌筑量调整
		/// <summary>
		/// True only after OK or Enter in the last cell has rebuilt SetupStr; Cancel leaves it
		/// false.
		/// </summary>
		public bool  ClickSure
		{
			get{return m_ClickSure;}
		}
		private bool m_ClickSure = false;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSetup_QT()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// The string must be stored before Load fires, because RefreshTable parses it there; only
		/// this constructor adds the Ctrl+Del context menu.
		/// </summary>
		public frmSetup_QT(string p_str)
		{
			m_SetupStr = p_str;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			#region  //增加右键菜单
			MenuItem  m1;
			m1 = new MenuItem();
			m1.Text = "清空单元格";
			m1.Click += new EventHandler(OnClick_ClearCell);
			m1.Shortcut = Shortcut.CtrlDel;
			ContextMenu MC = new ContextMenu();
			MC.MenuItems.AddRange(new MenuItem[]{m1});
			m_f.ContextMenu = MC;
			#endregion
		}
		/// <summary>
		/// 清除 单元格
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnClick_ClearCell(object sender, EventArgs e)
		{
			// Runs only when the cursor is in a data cell; with the cursor in a header row or the
			// label column nothing is cleared. Example: Row 5, RowSel 4, Col 3, ColSel 6 clears
			// rows 4 to 5, columns 3 to 6.
			if (!( m_f.Row < m_f.Rows.Fixed || m_f.Col < m_f.Cols.Fixed)) 
			{
				// The loops run from the smaller to the larger of Row/RowSel and Col/ColSel, so a
				// selection extended in any direction is cleared.
				for(int row = Math.Min(m_f.Row, m_f.RowSel); row <= Math.Max(m_f.Row, m_f.RowSel); row++)
				{
					for (int col = Math.Min(m_f.Col, m_f.ColSel); col <= Math.Max(m_f.Col, m_f.ColSel); col++) 
					{
						m_f[row,col] = "";
					}
				}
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup_QT));
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pic = new System.Windows.Forms.PictureBox();
			this.btnPast = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnClearRow = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_f.BackColor = System.Drawing.Color.White;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = resources.GetString("m_f.ColumnInfo");
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.m_f.Location = new System.Drawing.Point(0, 176);
			this.m_f.Name = "m_f";
			this.m_f.Rows.Count = 8;
			this.m_f.Rows.DefaultSize = 18;
			this.m_f.Rows.Fixed = 4;
			this.m_f.Rows.MinSize = 22;
			this.m_f.ShowSort = false;
			this.m_f.Size = new System.Drawing.Size(643, 195);
			this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
			this.m_f.TabIndex = 17;
			this.m_f.Enter += new System.EventHandler(this.m_f_Enter);
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			// 
			// btnSure
			// 
			this.btnSure.BackColor = System.Drawing.SystemColors.Menu;
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSure.Location = new System.Drawing.Point(424, 376);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(88, 24);
			this.btnSure.TabIndex = 19;
			this.btnSure.Text = "确定(&S)";
			this.btnSure.UseVisualStyleBackColor = false;
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Menu;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(520, 376);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 20;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(648, 176);
			this.pictureBox1.TabIndex = 21;
			this.pictureBox1.TabStop = false;
			// 
			// pic
			// 
			this.pic.Image = ((System.Drawing.Image)(resources.GetObject("pic.Image")));
			this.pic.Location = new System.Drawing.Point(121, 0);
			this.pic.Name = "pic";
			this.pic.Size = new System.Drawing.Size(400, 176);
			this.pic.TabIndex = 22;
			this.pic.TabStop = false;
			// 
			// btnPast
			// 
			this.btnPast.BackColor = System.Drawing.SystemColors.Menu;
			this.btnPast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnPast.Location = new System.Drawing.Point(80, 376);
			this.btnPast.Name = "btnPast";
			this.btnPast.Size = new System.Drawing.Size(56, 24);
			this.btnPast.TabIndex = 29;
			this.btnPast.Text = "粘贴行";
			this.btnPast.UseVisualStyleBackColor = false;
			this.btnPast.Click += new System.EventHandler(this.btnPast_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.BackColor = System.Drawing.SystemColors.Menu;
			this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCopy.Location = new System.Drawing.Point(16, 376);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(56, 24);
			this.btnCopy.TabIndex = 28;
			this.btnCopy.Text = "复制行";
			this.btnCopy.UseVisualStyleBackColor = false;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClearRow
			// 
			this.btnClearRow.BackColor = System.Drawing.SystemColors.Menu;
			this.btnClearRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClearRow.Location = new System.Drawing.Point(144, 376);
			this.btnClearRow.Name = "btnClearRow";
			this.btnClearRow.Size = new System.Drawing.Size(56, 24);
			this.btnClearRow.TabIndex = 30;
			this.btnClearRow.Text = "清空行";
			this.btnClearRow.UseVisualStyleBackColor = false;
			this.btnClearRow.Click += new System.EventHandler(this.btnClearRow_Click);
			// 
			// frmSetup_QT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Menu;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(642, 407);
			this.Controls.Add(this.btnClearRow);
			this.Controls.Add(this.btnPast);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.pic);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetup_QT";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "墙体设置";
			this.Load += new System.EventHandler(this.frmSetup_QT_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSetup_QT_Load(object sender, System.EventArgs e)
		{
			// The grid is built here rather than in the constructor, so it always starts from the
			// current m_SetupStr.
			RefreshTable();
		}
		private void RefreshTable()
		{
			// Rows 0 to 3 are fixed header rows and rows 4 to 7 are the four walls; 13 columns
			// give the label column 0 plus the 12 fields.
			m_f.Rows.Count = 8;
			m_f.Rows.Fixed = 4;
			m_f.Cols.Count = 13;
			for (int i=0; i<m_f.Cols.Count; i++) 
			{
				m_f.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
				m_f.Cols[i].TextAlign      = TextAlignEnum.CenterCenter;
			}
			m_f.Cols[0].Width = 50;
			m_f[0,m_Col_M] = "门";
			m_f[1,m_Col_M] = "门";
			m_f[2,m_Col_M] = "宽*高*数量";
			m_f[3,m_Col_M] = "或 门编号";
			m_f.Cols[m_Col_M].Width = 80;
			
			m_f[0,m_Col_C] = "窗";
			m_f[1,m_Col_C] = "窗";
			m_f[2,m_Col_C] = "宽*高*数量";
			m_f[3,m_Col_C] = "或 窗编号";
			m_f.Cols[m_Col_C].Width = 80;
			
			m_f[0,m_Col_K] = "空圈";
			m_f[1,m_Col_K] = "空圈";
			m_f[2,m_Col_K] = "长度";
			m_f[3,m_Col_K] = "如 1200";
			m_f.Cols[m_Col_K].Width = 80;
			
			m_f[0,m_Col_Z] = "附墙柱";
			m_f[1,m_Col_Z] = "附墙柱";
			m_f[2,m_Col_Z] = "b*h";
			m_f[3,m_Col_Z] = "如 250*500";
			m_f.Cols[m_Col_Z].Width = 120;
			
			m_f[0,m_Col_QH] = "墙厚";
			m_f[1,m_Col_QH] = "墙厚";
			m_f[2,m_Col_QH] = "墙厚";
			m_f[3,m_Col_QH] = "如240";
			m_f.Cols[m_Col_QH].Width = 40;
			m_f.Cols[m_Col_QH].Style.BackColor = Color.FromArgb(250,240,240);
			
			m_f[0,m_Col_Hl] = "梁高";
			m_f[1,m_Col_Hl] = "梁高";
			m_f[2,m_Col_Hl] = "梁高";
			m_f[3,m_Col_Hl] = "如300";
			m_f.Cols[m_Col_Hl].Width = 40;
			 
			m_f[0,m_Col_Ways] = "做法";
			m_f[1,m_Col_Ways] = "做法";
			m_f[2,m_Col_Ways] = "做法";
			m_f[3,m_Col_Ways] = "0-不算";
			m_f.Cols[m_Col_Ways].Width = 50;
			
			m_f[0,m_Col_Out] = "是否";
			m_f[1,m_Col_Out] = "外墙";
			m_f[2,m_Col_Out] = "1-是";
			m_f[3,m_Col_Out] = "0-否";
			m_f.Cols[m_Col_Out].Width = 35;

			m_f[0,m_Col_Kind_Left] = "【端部类型】";
			m_f[1,m_Col_Kind_Left] = "0-默认";
			m_f[2,m_Col_Kind_Left] = "2-L型";
			m_f[3,m_Col_Kind_Left] = "左(上)端";
			m_f.Cols[m_Col_Kind_Left].Width = 60;
			m_f.Cols[m_Col_Kind_Left].Style.BackColor = Color.FromArgb(240,240,240);

			m_f[0,m_Col_Kind_Right] = "【端部类型】";
			m_f[1,m_Col_Kind_Right] = "1-T型";
			m_f[2,m_Col_Kind_Right] = "3-对接";
			m_f[3,m_Col_Kind_Right] = "右(下)端";
			m_f.Cols[m_Col_Kind_Right].Width = 60;
			m_f.Cols[m_Col_Kind_Right].Style.BackColor = Color.FromArgb(240,240,240);

			m_f[0,m_Col_T_Len] = "抹灰长度调整";
			m_f[1,m_Col_T_Len] = "抹灰长度调整";
			m_f[2,m_Col_T_Len] = "+xxx 上调";
			m_f[3,m_Col_T_Len] = "-xxx 下调";
			m_f.Cols[m_Col_T_Len].Width = 100;

			m_f[0,m_Col_T] = "砌筑量调整";
			m_f[1,m_Col_T] = "砌筑量调整";
			m_f[2,m_Col_T] = "+xxx 上调";
			m_f[3,m_Col_T] = "-xxx 下调";
			m_f.Cols[m_Col_T].Width = 100;

			m_f[4,0] = "左边墙";
			m_f[5,0] = "上边墙";
			m_f[6,0] = "右边墙";
			m_f[7,0] = "下边墙";
			// With custom merging, adjacent header cells with equal text join: for example the two
			// "门" cells in rows 0 and 1 merge down, and the two "【端部类型】" cells in row 0 merge
			// across because row 0 allows merging.
			m_f.AllowMerging = AllowMergingEnum.Custom;
			m_f.Rows[0].AllowMerging = true;
			for (int i=1; i<m_f.Cols.Count; i++) 
			{
				m_f.Cols[i].AllowMerging = true;
			}

			// With an empty string the wall rows stay blank; otherwise segment n fills grid row 3
			// + n.
			if (m_SetupStr != "") 
			{
				m_f[4,m_Col_M] = GetM(1);
				m_f[5,m_Col_M] = GetM(2);
				m_f[6,m_Col_M] = GetM(3);
				m_f[7,m_Col_M] = GetM(4);

				m_f[4,m_Col_C] = GetC(1);
				m_f[5,m_Col_C] = GetC(2);
				m_f[6,m_Col_C] = GetC(3);
				m_f[7,m_Col_C] = GetC(4);

				m_f[4,m_Col_K] = GetK(1);
				m_f[5,m_Col_K] = GetK(2);
				m_f[6,m_Col_K] = GetK(3);
				m_f[7,m_Col_K] = GetK(4);

				m_f[4,m_Col_Z] = GetZ(1);
				m_f[5,m_Col_Z] = GetZ(2);
				m_f[6,m_Col_Z] = GetZ(3);
				m_f[7,m_Col_Z] = GetZ(4);

				m_f[4,m_Col_QH] = GetQH(1);
				m_f[5,m_Col_QH] = GetQH(2);
				m_f[6,m_Col_QH] = GetQH(3);
				m_f[7,m_Col_QH] = GetQH(4);

				m_f[4,m_Col_Hl] = GetHl(1);
				m_f[5,m_Col_Hl] = GetHl(2);
				m_f[6,m_Col_Hl] = GetHl(3);
				m_f[7,m_Col_Hl] = GetHl(4);

				m_f[4,m_Col_Ways] = GetWays(1);
				m_f[5,m_Col_Ways] = GetWays(2);
				m_f[6,m_Col_Ways] = GetWays(3);
				m_f[7,m_Col_Ways] = GetWays(4);

				m_f[4,m_Col_Out] = GetOut(1);
				m_f[5,m_Col_Out] = GetOut(2);
				m_f[6,m_Col_Out] = GetOut(3);
				m_f[7,m_Col_Out] = GetOut(4);

				m_f[4,m_Col_Kind_Left] = GetKind_Left(1);
				m_f[5,m_Col_Kind_Left] = GetKind_Left(2);
				m_f[6,m_Col_Kind_Left] = GetKind_Left(3);
				m_f[7,m_Col_Kind_Left] = GetKind_Left(4);

				m_f[4,m_Col_Kind_Right] = GetKind_Right(1);
				m_f[5,m_Col_Kind_Right] = GetKind_Right(2);
				m_f[6,m_Col_Kind_Right] = GetKind_Right(3);
				m_f[7,m_Col_Kind_Right] = GetKind_Right(4);

				m_f[4,m_Col_T_Len] = GetT_Len(1);
				m_f[5,m_Col_T_Len] = GetT_Len(2);
				m_f[6,m_Col_T_Len] = GetT_Len(3);
				m_f[7,m_Col_T_Len] = GetT_Len(4);

				m_f[4,m_Col_T] = GetT(1);
				m_f[5,m_Col_T] = GetT(2);
				m_f[6,m_Col_T] = GetT(3);
				m_f[7,m_Col_T] = GetT(4);
			}
		}

		private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			if (e.KeyCode == Keys.Return) 
			{
				m_EnterKeyDown = true;
				// Enter in the bottom-right cell (row 7, column 12) ends the dialog the same way
				// as OK: the cursor moves one column left, the grid is serialized, ClickSure is
				// set and the form closes.
				if (e.Row == m_f.Rows.Count-1 && e.Col == m_f.Cols.Count-1) 
				{
					m_f.Col = m_f.Col - 1;
					this.m_SetupStr = GetSetupStr();
					this.m_ClickSure = true;
					this.Close();
				}
			}
		}

		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// The cursor must be on a data cell, so moving into the header or label column does
			// not open an editor; the flag is cleared so that only one move per Enter starts
			// editing.
			if (m_EnterKeyDown && (m_f.Row >= m_f.Rows.Fixed) 
				&& (m_f.Col >= m_f.Cols.Fixed)) 
			{
				m_f.StartEditing();
				m_EnterKeyDown = false;
			}
		}

		/// <summary>
		/// Returns field 0 of wall segment p_Index (1 to 4), or "" when the string has fewer
		/// segments. The readers below differ only in the field index, which follows the write
		/// order in GetSetupStr, not the grid column order.
		/// </summary>
		public string GetM(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			// p_Index is 1-based; for "a#b|c#d", GetM(2) takes segment "c#d" and returns "c".
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[0];
			}
			return s;
		}
		public string GetC(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[1];
			}
			return s;
		}
		public string GetK(int p_Index)
		{
			string s   = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[2];
			}
			return s;
		}
		public string GetZ(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[3];
			}
			return s;
		}
		public string GetQH(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[4];
			}
			return s;
		}

		public string GetHl(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[5];
			}
			return s;
		}

		public string GetWays(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[6];
			}
			return s;
		}

		public string GetOut(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[7];
			}
			return s;
		}

		public string GetKind_Left(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[8];
			}
			return s;
		}

		public string GetKind_Right(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[9];
			}
			return s;
		}

		/// <summary>
		/// Field 10 holds the masonry adjustment even though its grid column (12) comes after the
		/// plaster column (11), because GetSetupStr writes T before T_Len.
		/// </summary>
		public string GetT(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				s = a[10];
			}
			return s;
		}

		public string GetT_Len(int p_Index)
		{
			string s = "";
			string[] words = m_SetupStr.Split('|');
			if (words.Length >= p_Index) 
			{
				string t   = words[p_Index-1];
				string[] a = t.Split('#');
				// Only this reader checks the field count, so a segment with 11 or fewer fields
				// yields "" here.
				if (a.Length > 11) 
				{
					s = a[11];
				}
			}
			return s;
		}


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler without an
		/// explicit Close.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			this.m_SetupStr = GetSetupStr();
			this.m_ClickSure = true;
		}
		private string GetSetupStr()
		{
			// Always yields four segments joined by '|', even when rows are empty, so a fresh
			// dialog reads back every wall.
			return(GetSetupStr(1) + "|" + GetSetupStr(2) + "|" + GetSetupStr(3) + "|" + GetSetupStr(4));
		}
		private string GetSetupStr(int p_Index)
		{
			string s = "";
			// p_Index 1 to 4 maps to grid rows 4 to 7, for example 1 to row 4, the left wall.
			int i = 3 + p_Index;
			// Twelve fields joined by '#' in the order the Get readers index them: door, window,
			// opening, column, thickness, beam height, method, exterior flag, left end, right end,
			// masonry adjustment, plaster length adjustment.
			s = Project.clsPub.GetStringByObject(m_f[i,m_Col_M])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_C])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_K])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Z])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_QH])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Hl])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Ways])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Out])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Kind_Left])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_Kind_Right])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_T])
				+ "#" + Project.clsPub.GetStringByObject(m_f[i,m_Col_T_Len])
				;
			return s;
		}

		private void m_f_Click(object sender, System.EventArgs e)
		{

		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			// Row > 0 also admits header rows 1 to 3, so those rows can be copied, pasted or
			// cleared too.
			if ( m_f.Row > 0) 
			{
				mCopyText = new string[m_f.Cols.Count];
				// Column 0 is skipped so that the wall label is never copied.
				for (int i=  1; i< m_f.Cols.Count; i++) 
				{
					mCopyText[i] = Project.clsPub.GetStringByObject(m_f[m_f.Row,i]);
				}
				m_f.Focus();
			}
		}

		private void btnPast_Click(object sender, System.EventArgs e)
		{
			if ( m_f.Row > 0) 
			{
				for (int i=  1; i< m_f.Cols.Count; i++) 
				{
					// Pasting before any copy changes nothing, because mCopyText is still null.
					if (mCopyText != null && mCopyText.Length > i) m_f[m_f.Row,i] = mCopyText[i];
				}
				m_f.Focus();
			}
		}

		private void btnClearRow_Click(object sender, System.EventArgs e)
		{
			if ( m_f.Row > 0) 
			{
				for (int i=  1; i< m_f.Cols.Count; i++) 
				{
					// Columns 1 to 12 of the current row are blanked; the wall label in column 0
					// stays.
					m_f[m_f.Row,i] = "";
				}
				m_f.Focus();
			}
		}

		private void m_f_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
