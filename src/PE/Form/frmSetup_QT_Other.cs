/*
 * Shows and edits a list of wall records in a grid dialog, where the records are stored as one
 * delimited string. The string in m_SetupStr, given through the constructor or SetupStr, splits on
 * '|' into records and each record splits on '#' into 22 positional fields. On Load, RefreshTable
 * builds four header rows and 23 columns, then copies each record's fields into a grid row through
 * the per-field getters. The insert, delete, copy and paste buttons change grid rows in place. On
 * OK, GetSetupStr rebuilds the string from the non-empty rows, in the field order the getters
 * read, so the caller can read SetupStr afterwards; Cancel leaves m_SetupStr as it was.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace PE.Form
{
	/// <summary>
	/// Summary description for frmSetup.
	/// </summary>
	public class frmSetup_QT_Other : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		/// <summary>
		/// The editing grid. Rows 0 to 3 are headers, and each row after them holds one record,
		/// with one field per column as placed by the m_Col_ fields.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private Button btnAddRow;
        private Button btnDelRow;
		private Button btnCopy;
		private Button btnPast;
		/// <summary>
		/// Row buffer filled by btnCopy_Click and read by btnPast_Click. It is sized to the column
		/// count at copy time, index 0 is never filled, and it stays set, so one copy can be pasted
		/// many times.
		/// </summary>
		private string[] mCopyText;
		/// <summary>
		/// Set when Return is pressed in the cell editor. m_f_AfterRowColChange clears it once it
		/// has opened the editor in the next cell.
		/// </summary>
		private bool m_EnterKeyDown = false;

		/// <summary>
		/// Encoded records, with '|' between records and '#' between fields; "" means no records.
		/// Besides the constructor and SetupStr, btnSure_Click is the one place that replaces it.
		/// </summary>
		private string m_SetupStr = "";

		/// <summary>
		/// Lets the caller pass the string in and read the edited string back after OK.
		/// </summary>
		public string SetupStr
		{
			get 
			{ 
				return m_SetupStr; 
			}
			set 
			{
				m_SetupStr = value;
			}
		}

		/// <summary>
		/// Grid column of each field. These set only where a field is shown. The order of fields
		/// inside a record is fixed separately by GetSetupStr(int) and the getters' indexes: for
		/// example, m_Col_SM is column 1 but field 17 of a record.
		/// </summary>
		private int m_Col_SM = 1;
		private int m_Col_L = 2;
		private int m_Col_Num = 3;
		private int m_Col_GZ_Left = 4;
		private int m_Col_GZ_Right = 5;
		private int m_Col_DelDocMH = 6;
		private int m_Col_QH = 7;
		private int m_Col_Hl = 8;
		private int m_Col_H_Q = 9;
		private int m_Col_M = 10;
		private int m_Col_C = 11;
		private int m_Col_CrossZ = 12;

		//地面扣墙栏位
		private int m_Col_DMDelQ = 13;
		/// <summary>
		/// Column 14 gets width 0 in RefreshTable, so it is hidden. It is still loaded, copied,
		/// pasted and saved like the other columns.
		/// </summary>
		private int m_Col_MHKind = 14;
		private int m_Col_Ways = 15;
		private int m_Col_Ways_MH= 16;
		private int m_Col_Ways_TJ = 17;
		private int m_Col_Height_TJ = 18;
		private int m_Col_Height_C = 19;
		private int m_Col_DelTJ = 20;
		private int m_Col_MH_T = 21;
		private int m_Col_QT_T = 22;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts with an empty string, so the grid shows only the headers.
		/// </summary>
		public frmSetup_QT_Other()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The string is stored before the controls are built. It is not read until the Load event
		/// runs RefreshTable.
		/// </summary>
		public frmSetup_QT_Other(string p_str)
		{
			m_SetupStr = p_str;
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup_QT_Other));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.btnDelRow = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnPast = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Menu;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Location = new System.Drawing.Point(536, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.BackColor = System.Drawing.SystemColors.Menu;
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSure.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSure.Location = new System.Drawing.Point(440, 208);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(88, 24);
            this.btnSure.TabIndex = 22;
            this.btnSure.Text = "确定(&S)";
            this.btnSure.UseVisualStyleBackColor = false;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // m_f
            // 
            this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_f.BackColor = System.Drawing.Color.White;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f.ColumnInfo = resources.GetString("m_f.ColumnInfo");
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.m_f.Location = new System.Drawing.Point(0, 0);
            this.m_f.Name = "m_f";
            this.m_f.Rows.DefaultSize = 18;
            this.m_f.Rows.Fixed = 4;
            this.m_f.Rows.MinSize = 22;
            this.m_f.ShowSort = false;
            this.m_f.Size = new System.Drawing.Size(666, 195);
            this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
            this.m_f.TabIndex = 21;
            this.m_f.Enter += new System.EventHandler(this.m_f_Enter);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
            this.m_f.Click += new System.EventHandler(this.m_f_Click);
            // 
            // btnAddRow
            // 
            this.btnAddRow.BackColor = System.Drawing.SystemColors.Menu;
            this.btnAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddRow.Location = new System.Drawing.Point(8, 208);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(56, 24);
            this.btnAddRow.TabIndex = 24;
            this.btnAddRow.Text = "插行";
            this.btnAddRow.UseVisualStyleBackColor = false;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // btnDelRow
            // 
            this.btnDelRow.BackColor = System.Drawing.SystemColors.Menu;
            this.btnDelRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDelRow.Location = new System.Drawing.Point(70, 208);
            this.btnDelRow.Name = "btnDelRow";
            this.btnDelRow.Size = new System.Drawing.Size(56, 24);
            this.btnDelRow.TabIndex = 25;
            this.btnDelRow.Text = "删行";
            this.btnDelRow.UseVisualStyleBackColor = false;
            this.btnDelRow.Click += new System.EventHandler(this.btnDelRow_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.SystemColors.Menu;
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCopy.Location = new System.Drawing.Point(132, 208);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(56, 24);
            this.btnCopy.TabIndex = 26;
            this.btnCopy.Text = "复制行";
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPast
            // 
            this.btnPast.BackColor = System.Drawing.SystemColors.Menu;
            this.btnPast.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPast.Location = new System.Drawing.Point(195, 208);
            this.btnPast.Name = "btnPast";
            this.btnPast.Size = new System.Drawing.Size(56, 24);
            this.btnPast.TabIndex = 27;
            this.btnPast.Text = "粘贴行";
            this.btnPast.UseVisualStyleBackColor = false;
            this.btnPast.Click += new System.EventHandler(this.btnPast_Click);
            // 
            // frmSetup_QT_Other
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(666, 239);
            this.Controls.Add(this.btnPast);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelRow);
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.m_f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetup_QT_Other";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "间隔墙设置";
            this.Load += new System.EventHandler(this.frmSetup_QT_Other_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region 界面处理
		/// <summary>
		/// Load is where the grid is laid out and filled, after the constructor has set m_SetupStr.
		/// </summary>
		private void frmSetup_QT_Other_Load(object sender, System.EventArgs e)
		{
			this.RefreshTable();
		}

		/// <summary>
		/// Lays out the headers, then copies each record into a row. Record i goes to row
		/// Rows.Fixed+i-1, so record 1 lands in row 4 and record 3 in row 6. Each cell comes from
		/// the getter for its column, and each getter re-splits m_SetupStr.
		/// </summary>
		private void RefreshTable()
		{
            // Four fixed rows hold the stacked header text. Data rows start at row 4, which is
            // also where GetSetupStr starts reading.
            this.m_f.Rows.Fixed = 4;
            // Column 0 plus 22 data columns, one per field of a record, matching the m_Col_
            // indexes 1 to 22.
            this.m_f.Cols.Count = 23;
			for(int i=0;i<this.m_f.Cols.Count;i++)
			{
				this.m_f.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
				this.m_f.Cols[i].TextAlign = TextAlignEnum.CenterCenter;
			}

			// Column 0 holds no field. Copy, paste, load and save all start at column 1.
			this.m_f.Cols[0].Width = 20;

			this.m_f[0,this.m_Col_SM] = "说明";
			this.m_f[1,this.m_Col_SM] = "说明";
			this.m_f[2,this.m_Col_SM] = "说明";
			this.m_f[3,this.m_Col_SM] = "说明";
			this.m_f.Cols[this.m_Col_SM].Width = 60;

			this.m_f[0,this.m_Col_L] = "净长度";
			this.m_f[1,this.m_Col_L] = "净长度";
			this.m_f[2,this.m_Col_L] = "可列式";
			this.m_f[3,this.m_Col_L] = "如1200";
			this.m_f.Cols[this.m_Col_L].Width = 100;

			this.m_f[0,this.m_Col_Num] = "相同";
			this.m_f[1,this.m_Col_Num] = "相同";
			this.m_f[2,this.m_Col_Num] = "数量";
			this.m_f[3,this.m_Col_Num] = "数量";
			this.m_f.Cols[this.m_Col_Num].Width = 40;

			this.m_f[0,this.m_Col_GZ_Left] = "端部是否构造柱";
			this.m_f[1,this.m_Col_GZ_Left] = "0-否";
			this.m_f[2,this.m_Col_GZ_Left] = "1-是";
			this.m_f[3,this.m_Col_GZ_Left] = "左";
			this.m_f.Cols[this.m_Col_GZ_Left].Width = 50;

			this.m_f[0,this.m_Col_GZ_Right] = "端部是否构造柱";
			this.m_f[1,this.m_Col_GZ_Right] = "0-否";
			this.m_f[2,this.m_Col_GZ_Right] = "1-是";
			this.m_f[3,this.m_Col_GZ_Right] = "右";
			this.m_f.Cols[this.m_Col_GZ_Right].Width = 50;

			this.m_f[0,this.m_Col_DelDocMH] = "开间抹灰";
			this.m_f[1,this.m_Col_DelDocMH] = "扣端部";
			this.m_f[2,this.m_Col_DelDocMH] = "1-一端";
			this.m_f[3,this.m_Col_DelDocMH] = "2-两端";
			this.m_f.Cols[this.m_Col_DelDocMH].Width = 50;

			this.m_f[0,this.m_Col_QH] = "墙厚";
			this.m_f[1,this.m_Col_QH] = "墙厚";
			this.m_f[2,this.m_Col_QH] = "墙厚";
			this.m_f[3,this.m_Col_QH] = "如240";
			this.m_f.Cols[this.m_Col_QH].Width = 35;
			this.m_f.Cols[this.m_Col_QH].Style.BackColor = Color.FromArgb(250,240,240);

			this.m_f[0,this.m_Col_Hl] = "梁高";
			this.m_f[1,this.m_Col_Hl] = "梁高";
			this.m_f[2,this.m_Col_Hl] = "梁高";
			this.m_f[3,this.m_Col_Hl] = "如300";
			this.m_f.Cols[this.m_Col_Hl].Width = 35;

			this.m_f[0,this.m_Col_H_Q] = "自定义";
			this.m_f[1,this.m_Col_H_Q] = "墙高";
			this.m_f[2,this.m_Col_H_Q] = "墙高";
			this.m_f[3,this.m_Col_H_Q] = "如1500";
			this.m_f.Cols[this.m_Col_H_Q].Width = 45;

			this.m_f[0,this.m_Col_M] = "门";
			this.m_f[1,this.m_Col_M] = "门";
			this.m_f[2,this.m_Col_M] = "宽*高*数量";
			this.m_f[3,this.m_Col_M] = "或 门编号";
			this.m_f.Cols[this.m_Col_M].Width = 80;

			this.m_f[0,this.m_Col_C] = "窗";
			this.m_f[1,this.m_Col_C] = "窗";
			this.m_f[2,this.m_Col_C] = "宽*高*数量";
			this.m_f[3,this.m_Col_C] = "或 窗编号";
			this.m_f.Cols[this.m_Col_C].Width = 80;

			this.m_f[0,this.m_Col_CrossZ] = "穿过柱";
			this.m_f[1,this.m_Col_CrossZ] = "穿过柱";
			this.m_f[2,this.m_Col_CrossZ] = "b*h*数量";
			this.m_f[3,this.m_Col_CrossZ] = "300*500*2";
			this.m_f.Cols[this.m_Col_CrossZ].Width = 65;

			this.m_f[0,this.m_Col_DMDelQ] = "地面";
			this.m_f[1,this.m_Col_DMDelQ] = "扣墙";
			this.m_f[2,this.m_Col_DMDelQ] = "0-否";
			this.m_f[3,this.m_Col_DMDelQ] = "1-是";
			this.m_f.Cols[this.m_Col_DMDelQ].Width = 45;

			this.m_f[0,this.m_Col_MHKind] = "抹灰计算方式";
			this.m_f[1,this.m_Col_MHKind] = "0-不算";
			this.m_f[2,this.m_Col_MHKind] = "1-单面";
			this.m_f[3,this.m_Col_MHKind] = "2-双面";
			this.m_f.Cols[this.m_Col_MHKind].Width = 0;

			this.m_f[0,this.m_Col_Ways] = "做法";
			this.m_f[1,this.m_Col_Ways] = "0-不算";
			this.m_f[2,this.m_Col_Ways] = "砌筑";
			this.m_f[3,this.m_Col_Ways] = "砌筑";
			this.m_f.Cols[this.m_Col_Ways].Width = 45;

			this.m_f[0,this.m_Col_Ways_MH] = "做法";
			this.m_f[1,this.m_Col_Ways_MH] = "0-不算";
			this.m_f[2,this.m_Col_Ways_MH] = "抹灰";
			this.m_f[3,this.m_Col_Ways_MH] = "抹灰";
			this.m_f.Cols[this.m_Col_Ways_MH].Width = 50;

			this.m_f[0,this.m_Col_Ways_TJ] = "做法";
			this.m_f[1,this.m_Col_Ways_TJ] = "0-不算";
			this.m_f[2,this.m_Col_Ways_TJ] = "踢脚";
			this.m_f[3,this.m_Col_Ways_TJ] = "踢脚";
			this.m_f.Cols[this.m_Col_Ways_TJ].Width = 50;

			this.m_f[0,this.m_Col_Height_TJ] = "踢脚高";
			this.m_f[1,this.m_Col_Height_TJ] = "踢脚高";
			this.m_f[2,this.m_Col_Height_TJ] = "踢脚高";
			this.m_f[3,this.m_Col_Height_TJ] = "300";
			this.m_f.Cols[this.m_Col_Height_TJ].Width = 50;

			this.m_f[0,this.m_Col_Height_C] = "窗台高";
			this.m_f[1,this.m_Col_Height_C] = "窗台高";
			this.m_f[2,this.m_Col_Height_C] = "窗台高";
			this.m_f[3,this.m_Col_Height_C] = "1000";
			this.m_f.Cols[this.m_Col_Height_C].Width = 50;

			this.m_f[0,this.m_Col_DelTJ] = "抹灰";
			this.m_f[1,this.m_Col_DelTJ] = "扣踢脚";
			this.m_f[2,this.m_Col_DelTJ] = "1-是";
			this.m_f[3,this.m_Col_DelTJ] = "0-否";
			this.m_f.Cols[this.m_Col_DelTJ].Width = 50;

			this.m_f[0,this.m_Col_MH_T] = "抹灰长度调整";
			this.m_f[1,this.m_Col_MH_T] = "抹灰长度调整";
			this.m_f[2,this.m_Col_MH_T] = "+ 调增(mm)";
			this.m_f[3,this.m_Col_MH_T] = "- 调减(mm)";
			this.m_f.Cols[this.m_Col_MH_T].Width = 100;

			this.m_f[0,this.m_Col_QT_T] = "砌筑体积调整";
			this.m_f[1,this.m_Col_QT_T] = "砌筑体积调整";
			this.m_f[2,this.m_Col_QT_T] = "+ 调增(m3)";
			this.m_f[3,this.m_Col_QT_T] = "- 调减(m3)";
			this.m_f.Cols[this.m_Col_QT_T].Width = 100;

            // Only fixed cells merge, and only where neighbours hold the same text. "说明" fills all
            // four header rows of column 1 and shows as one cell, and "做法" in row 0 of columns 15
            // to 17 shows as one cell across them.
            this.m_f.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
			for(int i=1;i<this.m_f.Cols.Count;i++)
			{
				this.m_f.Cols[i].AllowMerging = true;
			}
			this.m_f.Rows[0].AllowMerging = true;
			this.m_f.Rows[1].AllowMerging = true;
			this.m_f.Rows[2].AllowMerging = true;

			// With no records, only the headers are shown.
			if(m_SetupStr=="")
				return;

			// Count is the number of '|'-separated records, and each one is written by the loop
			// below.
			int Count = this.GetCount();

			for(int i=1;i<=Count;i++)
			{
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_SM] = GetSM(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_M] = GetM(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_C] = GetC(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_L] = GetL(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_GZ_Left] = GetGZ_Left(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_GZ_Right] = GetGZ_Right(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_CrossZ] = GetCrossZ(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_QH] = GetQH(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Hl] = GetHl(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_H_Q] = GetH_Q(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Ways] = GetWays(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_DMDelQ] = GetDMDelQ(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_MHKind] = GetMHKind(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_MH_T] = GetMH_T(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Ways_MH] = GetWays_MH(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Ways_TJ] = GetWays_TJ(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Height_TJ] = GetHeight_TJ(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Height_C] = GetHeight_C(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_DelTJ] = GetDelTJ(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_Num] = GetNum(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_DelDocMH] = GetDelDocMH(i);
				this.m_f[this.m_f.Rows.Fixed+i-1,this.m_Col_QT_T] = GetQT_T(i);
			}
		}
		#endregion

		#region GetCount() 取记数
		/// <summary>
		/// GetCount() 取记数
		/// </summary>
		public int GetCount()
		{
			// Splitting "" would give one empty record, so the empty case returns zero here.
			// Example: "a#b|c#d" gives 2.
			if(m_SetupStr=="")
				return 0;

			string[] s;
			s = m_SetupStr.Split('|');
			return s.Length;
		}
		#endregion

		#region GetM() 取门
		/// <summary>
		/// GetM() 取门
		/// </summary>
		public string GetM(int p_Index)
		{
			string ret = "";

			string[] s;
			// p_Index is 1-based, so record p_Index is s[p_Index-1]. An index past the last record
			// gives "". The M value is field 0 of the record.
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[0];

			return ret;
		}
		#endregion

		#region GetC() 取窗

		/// <summary>
		/// Reads field 1 of record p_Index, shown in the C column.
		/// </summary>
		public string GetC(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');
			
			ret = t[1];

			return ret;
		}
		#endregion

		#region GetL() 取长度

		/// <summary>
		/// Reads field 2, shown in the L column, returned exactly as stored.
		/// </summary>
		public string GetL(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[2];

			return ret;
		}
		#endregion

		#region GetQH() 取墙厚

		/// <summary>
		/// Reads field 3, shown in the QH column.
		/// </summary>
		public string GetQH(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[3];

			return ret;
		}
		#endregion

		#region GetHl() 取高梁

		/// <summary>
		/// Reads field 4, shown in the Hl column.
		/// </summary>
		public string GetHl(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[4];

			return ret;
		}
		#endregion

		#region GetWays() 取 做法

		/// <summary>
		/// Reads field 5, shown in the Ways column.
		/// </summary>
		public string GetWays(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[5];

			return ret;
		}
		#endregion

		#region GetMHKind() 抹灰计算方式

		/// <summary>
		/// Reads field 6, which goes to the hidden MHKind column.
		/// </summary>
		public string GetMHKind(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			ret = t[6];

			return ret;
		}
		#endregion

		#region GetMH_T() 抹灰长度调整

		/// <summary>
		/// Reads field 7. From here on, each getter checks the field count first, so a record with
		/// fewer fields gives "" for that field. For example, a record of seven fields has t.Length
		/// 7, fails t.Length&gt;7 and returns "".
		/// </summary>
		public string GetMH_T(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>7)
			{
				ret = t[7];
			}

			return ret;
		}
		#endregion

		#region GetDMDelQ() 开间增加地面扣墙

		/// <summary>
		/// Reads field 8, shown in the DMDelQ column, with the same length guard.
		/// </summary>
		public string GetDMDelQ(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>8)
			{
				ret = t[8];
			}

			return ret;
		}
		#endregion

		#region GetWays_MH() 做法(抹灰)

		/// <summary>
		/// Reads field 9, shown in the Ways_MH column.
		/// </summary>
		public string GetWays_MH(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>9)
			{
				ret = t[9];
			}

			return ret;
		}
		#endregion

		#region GetWays_TJ() 做法(踢脚)

		/// <summary>
		/// Reads field 10, shown in the Ways_TJ column.
		/// </summary>
		public string GetWays_TJ(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>10)
			{
				ret = t[10];
			}

			return ret;
		}
		#endregion

		#region GetHeight_TJ() 踢脚高

		/// <summary>
		/// Reads field 11, shown in the Height_TJ column.
		/// </summary>
		public string GetHeight_TJ(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>11)
			{
				ret = t[11];
			}

			return ret;
		}
		#endregion

		#region GetHeight_C() 窗台高

		/// <summary>
		/// Reads field 12, shown in the Height_C column.
		/// </summary>
		public string GetHeight_C(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>12)
			{
				ret = t[12];
			}

			return ret;
		}
		#endregion

		#region GetDelTJ() 是否扣踢脚

		/// <summary>
		/// Reads field 13, shown in the DelTJ column.
		/// </summary>
		public string GetDelTJ(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>13)
			{
				ret = t[13];
			}

			return ret;
		}
		#endregion

		#region GetCrossZ() 穿过柱

		/// <summary>
		/// Reads field 14, shown in the CrossZ column.
		/// </summary>
		public string GetCrossZ(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>14)
			{
				ret = t[14];
			}

			return ret;
		}
		#endregion

		#region GetGZ_Left() 是否有构造柱

		/// <summary>
		/// Reads field 15, shown in the GZ_Left column.
		/// </summary>
		public string GetGZ_Left(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>15)
			{
				ret = t[15];
			}

			return ret;
		}

		/// <summary>
		/// Reads field 16, shown in the GZ_Right column next to the left one.
		/// </summary>
		public string GetGZ_Right(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>16)
			{
				ret = t[16];
			}

			return ret;
		}
		#endregion 

		#region GetSM() 取 说明

		/// <summary>
		/// Reads field 17, shown in the SM column, which is the first grid column even though it
		/// sits late in the record.
		/// </summary>
		public string GetSM(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>17)
			{
				ret = t[17];
			}

			return ret;
		}
		#endregion

		#region GetNum() 相同 * 

		/// <summary>
		/// Reads field 18, shown in the Num column.
		/// </summary>
		public string GetNum(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>18)
			{
				ret = t[18];
			}

			return ret;
		}
		#endregion

		#region GetDelDocMH() 开间抹灰

		/// <summary>
		/// Reads field 19, shown in the DelDocMH column.
		/// </summary>
		public string GetDelDocMH(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>19)
			{
				ret = t[19];
			}

			return ret;
		}
		#endregion

		#region GetQT_T() 砌筑体积调整

		/// <summary>
		/// Reads field 20, shown in the QT_T column.
		/// </summary>
		public string GetQT_T(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>20)
			{
				ret = t[20];
			}

			return ret;
		}
		#endregion

		#region GetH_Q() 墙高度

		/// <summary>
		/// Reads field 21, the last field, so a full record has 22 '#'-separated fields.
		/// </summary>
		public string GetH_Q(int p_Index)
		{
			string ret = "";

			string[] s;
			s = m_SetupStr.Split('|');
			if(s.Length<p_Index)
				return ret;

			string[] t;
			t = s[p_Index-1].Split('#');

			if(t.Length>21)
			{
				ret = t[21];
			}

			return ret;
		}
		#endregion


		#region GetSetupStr() 生成字符串
		/// <summary>
		/// Builds the whole string: one '#' record per filled data row, joined with '|'. It returns
		/// "" when no data row is filled.
		/// </summary>
		private string GetSetupStr()
		{
			string ret = "";

			// Rows below the four header rows are read in order and the last grid row is never
			// read. Rows whose cells are all empty are skipped, so rows after a blank row are
			// still saved.
			for(int i=this.m_f.Rows.Fixed;i<this.m_f.Rows.Count-1;i++)
			{
				// Records are joined in row order, so the first filled row becomes record 1 when
				// the string is read back.
				string s = GetSetupStr(i);
				if(s!="")
				{
					if(ret!="")
						ret = ret + "|" + s;
					else
						ret = s;
				}
				else
					continue;
			}

			return ret;
		}
		 

		#endregion

		#region m_btnPast_Click 粘贴
		/// <summary>
		/// Overwrites the current row's cells with the buffer, column by column from column 1.
		/// Nothing happens until a row has been copied.
		/// </summary>
		private void btnPast_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0 && mCopyText!=null)
			{
				for(int i=1;i<this.m_f.Cols.Count;i++)
				{
					// If the grid has more columns than at copy time, only the columns the buffer
					// covers are written.
					if(i<mCopyText.Length)
						this.m_f[m_f.Row,i]=mCopyText[i];
				}
				m_f.Focus();
			}
		}
		#endregion

		#region m_btnCopy_Click 复制
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0)
			{
				// A new array is made on each copy, so any earlier copy is dropped.
				mCopyText = new string[this.m_f.Cols.Count];
				for(int i=1;i<this.m_f.Cols.Count;i++)
				{
					mCopyText[i]=Project.clsPub.GetStringByObject(this.m_f[m_f.Row,i]);
				}
				m_f.Focus();
			}
		}
		#endregion

		#region m_btnDelRow_Click 删除行
		private void btnDelRow_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0)
			{
				// The row is removed at once. Its record is absent from the string built on the
				// next OK, and later records move up by one.
				this.m_f.RemoveItem(this.m_f.Row);
				m_f.Focus();
			}
		}
		#endregion

		#region m_btnAddRow_Click 添加行
		private void btnAddRow_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0)
			{
				// The new empty row is inserted above the current row. An empty row among filled
				// rows is skipped when saving.
				this.m_f.Rows.Insert(this.m_f.Row);
				m_f.Focus();
			}
		}
		#endregion

		#region m_f_AfterRowColChange 列改变
		/// <summary>
		/// Works with m_f_KeyDownEdit. Return in an edited cell sets the flag, the grid's
		/// MoveAcross Enter action moves to the next cell, and this handler then opens the editor
		/// there, so values can be typed cell after cell. In a fixed row or column it does nothing,
		/// and the flag stays set for the next move.
		/// </summary>
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			if(this.m_EnterKeyDown
				&& !(this.m_f.Row < this.m_f.Rows.Fixed)
				&& !(this.m_f.Col < this.m_f.Cols.Fixed) )
			{
				this.m_f.StartEditing();
				// Clearing the flag here keeps later mouse or arrow moves from opening the editor.
				this.m_EnterKeyDown = false;
			}
		}
		#endregion

		#region m_f_KeyDownEdit 按下键盘

		/// <summary>
		/// Handles key presses from the cell editor and reacts only to Return.
		/// </summary>
		private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				this.m_EnterKeyDown = true;
		}
		#endregion

		#region m_btnCancel_Click 取消
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// m_SetupStr is left untouched, so SetupStr still returns the string the form was
			// given.
			Close();
		}
		#endregion

		#region m_btnSure_Click 确认
		/// <summary>
		/// The button's DialogResult is OK, so when the form is shown with ShowDialog it closes
		/// with OK after this handler, and the caller can then read SetupStr. This is the only call
		/// that rebuilds the string.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			this.m_SetupStr = GetSetupStr();
		}
		#endregion

		#region GetSetupStr(index) 生成一行

		/// <summary>
		/// Turns one grid row into a record. All data cells are joined first only to test for
		/// emptiness, and a row with every cell empty gives "". Otherwise the cells are joined with
		/// '#' in record order, not column order: M, C, L, QH, Hl, Ways, MHKind, MH_T, DMDelQ,
		/// Ways_MH, Ways_TJ, Height_TJ, Height_C, DelTJ, CrossZ, GZ_Left, GZ_Right, SM, Num,
		/// DelDocMH, QT_T, H_Q.
		/// </summary>
		private string GetSetupStr(int p_Index)
		{
			string ret = "";

			int rowIndex = p_Index;
			
			for(int i=1;i<this.m_f.Cols.Count;i++)
			{
				ret += Project.clsPub.GetStringByObject(this.m_f[rowIndex,i]);
			}
			if(ret=="")
				return ret;
			else
			{
				// The positions here must match the getters' indexes, with M at field 0 and H_Q at
				// field 21. Cell text is joined as it is and the getters split on '#' and '|', so
				// each cell's text is expected to contain neither character.
				ret = Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_M]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_C]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_L]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_QH]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Hl]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Ways]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_MHKind]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_MH_T]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_DMDelQ]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Ways_MH]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Ways_TJ]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Height_TJ]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Height_C]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_DelTJ]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_CrossZ]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_GZ_Left]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_GZ_Right]) 
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_SM])
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_Num])
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_DelDocMH])
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_QT_T])
					+ "#" +
					Project.clsPub.GetStringByObject(this.m_f[rowIndex,this.m_Col_H_Q]);;
			}

			return ret;
		}
		#endregion




		private void m_f_Click(object sender, EventArgs e)
		{

		}

		private void m_f_Enter(object sender, EventArgs e)
		{
		
		}
	}
}
