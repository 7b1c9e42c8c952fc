/*
 * A dialog that shows a list of table parameters in an 11-column grid, lets the user insert,
 * delete and reorder rows, and writes the grid back into the same list when OK is pressed. Load
 * fills the grid from the list and attaches dropdown styles to the alignment, kind and class
 * columns. Entering the reference value column switches that cell between a "..." button and plain
 * text, depending on the row's kind. The button opens a sub-editor chosen by the same kind. Grid
 * edits reach the list only through the OK handler, so Cancel leaves the caller's list as it was.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Parts
{
	/// <summary>
	/// Dialog that edits a list of clsTablePara in a grid. Row 0 is the header, and grid row i
	/// holds list item i-1.
	/// </summary>
	public class frmSetupTablePara : PE.FormDir.ImeForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;

		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		/// <summary>
		/// After OK this holds newly built clsTablePara objects in grid order, not the objects that
		/// were passed in.
		/// </summary>
		public System.Collections.ArrayList ParaList
		{
			get{return m_paraList;}
			set{m_paraList = value;}
		}
		private System.Collections.ArrayList m_paraList = new System.Collections.ArrayList();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// With this constructor the list starts empty, so the grid loads blank unless ParaList is
		/// assigned before the form loads.
		/// </summary>
		public frmSetupTablePara()
		{
			InitializeComponent();
		}
		public frmSetupTablePara(System.Collections.ArrayList p_paraList)
		{
			InitializeComponent();
			// Only the reference is stored, so pressing OK rewrites the caller's own list in
			// place.
			m_paraList = p_paraList;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSetupTablePara));
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:";
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(696, 176);
			this.m_f.TabIndex = 14;
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
			this.m_f.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_CellButtonClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(616, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 25);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "取消";
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(536, 184);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 25);
			this.btnSure.TabIndex = 16;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.Location = new System.Drawing.Point(8, 184);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(64, 24);
			this.btnAdd.TabIndex = 18;
			this.btnAdd.Text = "插行";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDel.Location = new System.Drawing.Point(80, 184);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(64, 24);
			this.btnDel.TabIndex = 19;
			this.btnDel.Text = "删行";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnDown
			// 
			this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDown.Location = new System.Drawing.Point(152, 184);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(64, 24);
			this.btnDown.TabIndex = 20;
			this.btnDown.Text = "下移";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnUp.Location = new System.Drawing.Point(224, 184);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(64, 24);
			this.btnUp.TabIndex = 21;
			this.btnUp.Text = "上移";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// frmSetupTablePara
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(696, 221);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSetupTablePara";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "编辑参数";
			this.Load += new System.EventHandler(this.frmSetupTablePara_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The column-to-field mapping here must stay in step with the one in btnSure_Click,
		/// because OK reads each field back from the same column index.
		/// </summary>
		private void frmSetupTablePara_Load(object sender, System.EventArgs e)
		{
			m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			// Column 0 gets no caption or data, and columns 1 to 11 hold the eleven parameter
			// fields.
			m_f.Cols.Count = 12;
			// The row count is at least 100, and grows so that every loaded parameter has a row.
			m_f.Rows.Count = Math.Max(100, m_paraList.Count + 1);
			m_f.Cols[0].Width = 12;
			m_f.Cols[1].Width = 70;
			m_f.Cols[2].Width = 160;
			m_f.Cols[3].Width = 70;
			m_f.Cols[4].Width = 70;
			m_f.Cols[5].Width = 70;
			m_f.Cols[6].Width = 70;
			m_f.Cols[7].Width = 70;
			m_f.Cols[8].Width = 70;
			m_f.Cols[9].Width = 70;
			m_f.Cols[10].Width = 100;
			m_f.Cols[11].Width = 70;
			m_f.Cols[1].Caption = "属性名称";
			m_f.Cols[2].Caption = "标题";
			m_f.Cols[3].Caption = "默认值";
			m_f.Cols[4].Caption = "参考值";
			m_f.Cols[5].Caption = "位置";
			m_f.Cols[6].Caption = "类型";
			m_f.Cols[7].Caption = "分类";
			m_f.Cols[8].Caption = "等级";
			m_f.Cols[9].Caption = "宽度";
			m_f.Cols[10].Caption = "填充列";
			m_f.Cols[11].Caption = "跳到列";
			m_f.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			m_f.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			m_f.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[4].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[5].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[6].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[7].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[8].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[9].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
			m_f.Cols[10].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[11].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.ExtendLastCol = true;

			// List item i-1 goes to grid row i. For example, a list of 3 items fills rows 1 to 3,
			// and rows 4 to 99 stay blank for new entries.
			for (int i=1; i<=m_paraList.Count; i++)
			{
				PE.Para.clsTablePara p = (PE.Para.clsTablePara)m_paraList[i-1];
				m_f[i,1] = p.Name;
				m_f[i,2] = p.Caption;
				m_f[i,3] = p.Value;
				m_f[i,4] = p.RefValue;
				m_f[i,5] = p.Align;
				m_f[i,6] = p.ParaKind;
				m_f[i,7] = p.ParaClass;
				// Rate and Width are written as text so they can be edited like the other cells;
				// OK parses them back to int.
				m_f[i,8] = p.Rate.ToString();
				m_f[i,9] = p.Width.ToString();
				m_f[i,10] = p.AutoFillParaLst;
				m_f[i,11] = p.SkipTo;
			}

			C1.Win.C1FlexGrid.CellStyle style;
			C1.Win.C1FlexGrid.CellRange rg;
			// Column 5 is offered these three fixed alignment words as a dropdown.
			style = m_f.Styles.Add("Place");
			style.DataType = typeof(string);
			style.ComboList = "居左|居右|居中";
			// The style covers only the rows that exist at load time.
			rg = m_f.GetCellRange(1,5,m_f.Rows.Count-1,5);
			rg.Style = m_f.Styles["Place"];

			style = m_f.Styles.Add("ParaKind");
			style.DataType = typeof(string);
			// The kind and class dropdowns list the enum names. Column 6 is later compared with
			// ParaKind names, so the text must match them exactly.
			System.Array paraKind = System.Enum.GetValues(typeof(Project.ParaKind));
			string strPK = "";
			for (int i=0; i<paraKind.Length; i++)
			{
				// Every enum name is followed by a separator, so names A and B give "A|B|".
				strPK = strPK + paraKind.GetValue(i) + "|";
			}
			style.ComboList = strPK;
			rg = m_f.GetCellRange(1,6,m_f.Rows.Count-1,6);
			rg.Style = m_f.Styles["ParaKind"];

			style = m_f.Styles.Add("ParaClass");
			style.DataType = typeof(string);
			System.Array paraClass = System.Enum.GetValues(typeof(Project.enumParaClass));
			string strPC = "";
			for (int i=0; i<paraClass.Length; i++)
			{
				strPC = strPC + paraClass.GetValue(i) + "|";
			}
			style.ComboList = strPC;
			rg = m_f.GetCellRange(1,7,m_f.Rows.Count-1,7);
			rg.Style = m_f.Styles["ParaClass"];

			// An ellipsis combo list gives the cell a button that raises CellButtonClick, while
			// "Normal" has an empty list and plain text editing. Both styles are only applied per
			// cell in m_f_AfterRowColChange.
			style = m_f.Styles.Add("More");
			style.DataType = typeof(string);
			style.ComboList = "...";

			style = m_f.Styles.Add("Normal");
			style.DataType = typeof(string);
			style.ComboList = "";
		}

		/// <summary>
		/// The OK button already has DialogResult.OK, so this handler runs and then the dialog
		/// closes. For example, rows holding names "A", "", "B" produce a two-item list [A, B].
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt in grid order. Rows with an empty name in column 1 are dropped,
			// which also removes blank and inserted-but-unfilled rows.
			m_paraList.Clear();
			for (int i=1; i<m_f.Rows.Count; i++)
			{
				// Column 1 is the only filter, so a row with other columns filled but no name is
				// discarded.
				if (Project.clsPub.GetStringByObject(m_f[i,1]) != "")
				{
					PE.Para.clsTablePara p = new PE.Para.clsTablePara();
					p.Name = Project.clsPub.GetStringByObject(m_f[i,1]);
					p.Caption = Project.clsPub.GetStringByObject(m_f[i,2]);
					p.Value = Project.clsPub.GetStringByObject(m_f[i,3]);
					p.RefValue = Project.clsPub.GetStringByObject(m_f[i,4]);
					p.Align = Project.clsPub.GetStringByObject(m_f[i,5]);
					p.ParaKind = Project.clsPub.GetStringByObject(m_f[i,6]);
					p.ParaClass = Project.clsPub.GetStringByObject(m_f[i,7]);
					string str = Project.clsPub.GetStringByObject(m_f[i,8]);
					// Rate and width are stored as text in the grid and converted back to int
					// here.
					p.Rate = Project.clsPub.ToInt(str);
					str = Project.clsPub.GetStringByObject(m_f[i,9]);
					p.Width = Project.clsPub.ToInt(str);
					p.AutoFillParaLst = Project.clsPub.GetStringByObject(m_f[i,10]);
					p.SkipTo = Project.clsPub.GetStringByObject(m_f[i,11]);
					m_paraList.Add(p);
				}
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Row 0 is the header, and a position below 1 has no data row to insert before.
			if (m_f.Row > 0)
			{
				// Inserts a blank row at the current position, which pushes the selected row down.
				m_f.Rows.Insert(m_f.Row);
				m_f.Focus();
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if (m_f.Row > 0)
			{
				// Only the grid row is removed. The list changes when OK rebuilds it from the rows
				// that remain.
				m_f.Rows.Remove(m_f.Rows[m_f.Row]);
				m_f.Focus();
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			// The last row has nothing below it to swap with.
			if (m_f.Row>0 && m_f.Row<m_f.Rows.Count-1)
			{
				// The current row trades places with the one below. For example, moving row 3 puts
				// its data in row 4.
				m_f.Rows.Move(m_f.Row,m_f.Row+1);
				m_f.Focus();
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// Row 1 is not moved up, so data never swaps into the header row.
			if (m_f.Row > 1)
			{
				// The current row trades places with the one above. For example, row 2 moves to
				// row 1.
				m_f.Rows.Move(m_f.Row,m_f.Row-1);
				m_f.Focus();
			}
		}

		private void m_f_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The style is chosen from the row's kind when the cell is entered. If the kind is changed
		/// while column 4 stays current, the button does not update until the cell is entered
		/// again.
		/// </summary>
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// Only the reference value column gets a per-cell style. It is set when the cell is
			// entered and stays after leaving.
			if (m_f.Row > 0 && m_f.Col == 4)
			{
				C1.Win.C1FlexGrid.CellStyle style;
				// Only the custom single bar and calculation setting kinds get the "..." button.
				// Any other kind gets the empty combo list, which removes the button.
				if (Project.clsPub.GetStringByObject(m_f[m_f.Row,6])==Project.ParaKind.自定义单筋.ToString())
				{
					style = m_f.Styles["More"];
					m_f.SetCellStyle(m_f.Row,m_f.Col,style);
				}
				else if (Project.clsPub.GetStringByObject(m_f[m_f.Row,6])==Project.ParaKind.算量设置.ToString())
				{
					style = m_f.Styles["More"];
					m_f.SetCellStyle(m_f.Row,m_f.Col,style);
				}
				else
				{
					style = m_f.Styles["Normal"];
					m_f.SetCellStyle(m_f.Row,m_f.Col,style);				
				}
			}
		}

		/// <summary>
		/// Both branches test the same two kinds that show the button. If a row's kind no longer
		/// matches either of them, neither branch runs and the click opens nothing.
		/// </summary>
		private void m_f_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Uses the current row, not e.Row. The reference value in column 4 is replaced only
			// when the sub-editor returns OK.
			if (Project.clsPub.GetStringByObject(m_f[m_f.Row,6])==Project.ParaKind.自定义单筋.ToString())
			{
				PE.Form.frmEditSingleJ frm = new PE.Form.frmEditSingleJ();
				// The editor is seeded with the cell's current text, so it opens on the existing
				// reference value.
				frm.ResultString = Project.clsPub.GetStringByObject(m_f[m_f.Row,4]);
				System.Windows.Forms.DialogResult r = frm.ShowDialog();
				if (r == DialogResult.OK)
					m_f[m_f.Row,4] = frm.ResultString;
			}
			else if (Project.clsPub.GetStringByObject(m_f[m_f.Row,6])==Project.ParaKind.算量设置.ToString())
			{
				// The sub-editor gets a fixed category string and the current reference value
				// text. SetupStr is read back only on OK.
				PE.WorkNum.frmWorkNumSetup frm = new PE.WorkNum.frmWorkNumSetup("标准构件",Project.clsPub.GetStringByObject(m_f[m_f.Row,4]));
				System.Windows.Forms.DialogResult r = frm.ShowDialog();
				if (r == DialogResult.OK)
					m_f[m_f.Row,4] = frm.SetupStr;
			}
		}
	}
}
