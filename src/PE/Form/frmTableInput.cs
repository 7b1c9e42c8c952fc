/*
 * Shows a modal grid for editing a delimited text table. The caller sets InputString before
 * showing the form, and reads InputString and TagString after OK. In the header definition, '|'
 * separates columns and ',' separates the header rows within one column. Stored data uses '|'
 * between rows and ',' between cells. On Load the grid is filled from InputString, and OK rebuilds
 * it from the grid. Column 0 holds row numbers, which FillCode rewrites after every fill, insert
 * or delete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Project;

namespace PE.Form
{
	public class frmTableInput : PE.FormDir.ImeForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDel;
		/// <summary>
		/// Table text in the form "a,b|c,d"; it is read on Load and replaced when OK is clicked.
		/// </summary>
		private string m_InputString="";
		/// <summary>
		/// Stays empty until OK is clicked.
		/// </summary>
		private string m_TagString="";
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set from 0 to 1 once the editor's TextChanged handler has been attached.
		/// </summary>
		private int m_haveLoadTextChangeEven=0;
		public frmTableInput(string p_HeadDefine)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// The header row count is the most comma parts in any column definition. For "A,B|C"
			// it is 2.
			int cols=1;
			foreach(string str1 in p_HeadDefine.Split('|'))
			{
				string[] arrHeadWidth=str1.Split(',');
				if(arrHeadWidth.Length>cols)cols=arrHeadWidth.Length;					
			}
			m_f.Rows.Fixed=cols;
			m_f.Cols.Count=1;
			m_f.Cols[0].Width=30;
			// This total includes the header rows, so two header rows leave 48 data rows.
			m_f.Rows.Count=50;
			for(int i=0;i<p_HeadDefine.Split('|').Length;i++)
			{
				string str1=p_HeadDefine.Split('|')[i];
				m_f.Cols.Count=m_f.Cols.Count+1;
				int iRow=m_f.Cols.Count-1;
				m_f.Cols[iRow].AllowMerging=true;
				// A leading "*" names the column 钢筋 so TextChanged rewrites its text. A lone "*"
				// is kept as the caption.
				if(str1.Length>1 && str1.Substring(0,1)=="*")
				{
					str1=str1.Substring(1);
					m_f.Cols[iRow].Name="钢筋";
				}
				string[] arrHeadWidth=str1.Split(',');
				for(int j=0;j<m_f.Rows.Fixed;j++)
				{
					m_f.Rows[j].AllowMerging=true;
					// Shorter definitions repeat their last caption, so merging spans it down. In
					// "A,B|C", column C shows "C" in both rows.
					if(j<arrHeadWidth.Length)m_f[j,iRow]=arrHeadWidth[j].ToString();
					else m_f[j,iRow]=arrHeadWidth[arrHeadWidth.Length-1];
				}
				m_f.Cols[iRow].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				m_f.Cols[iRow].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				m_f.Cols[iRow].Width=70;
			}
			FillCode();
		}
		public string InputString
		{
			get{return m_InputString;}
			set{m_InputString=value;}
		}
		public string TagString
		{
			get{return m_TagString;}
		}
		/// <summary>
		/// Numbers data rows from 1 in column 0. With two header rows, grid row 2 gets "1" and the
		/// last row gets Rows.Count minus 2.
		/// </summary>
		public void FillCode()
		{
			int iCode=0;
			for(int i=m_f.Rows.Fixed;i<m_f.Rows.Count;i++)
			{
				iCode++;
				m_f[i,0]=iCode.ToString();
			}
		}
		/// <summary>
		/// Puts each '|' part in its own row and its ',' cells from column 1 onward. Rows are
		/// filled from the first data row; nothing is cleared first.
		/// </summary>
		public void FillInputString(string p_str)
		{
			int i=0;
			foreach(string str1 in p_str.Split('|'))
			{
				int iRow=m_f.Rows.Fixed+i;
				// Grows the grid when there are more parts than rows. With 50 rows and 2 headers,
				// a 49th part lands on row 50, so the count becomes 51.
				if(iRow>=m_f.Rows.Count)m_f.Rows.Count=iRow+1;
				int k=0;
				foreach(string str2 in str1.Split(','))
				{
					m_f[iRow,k+1]=str2;
					k++;					
				}
				i++;
			}
			FillCode();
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
			m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			btnSure = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			btnAdd = new System.Windows.Forms.Button();
			btnDel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:0{Width:30;}\t";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(434, 200);
			this.m_f.TabIndex = 17;
			this.m_f.Click += new System.EventHandler(this.m_f_Click);
			this.m_f.TextChanged += new System.EventHandler(this.m_f_TextChanged);
			this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSure.Location = new System.Drawing.Point(272, 211);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 22);
			this.btnSure.TabIndex = 18;
			this.btnSure.Text = "确定(&S)";
			this.btnSure.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(352, 211);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 22);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "取消";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnAdd
			// 
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.Location = new System.Drawing.Point(8, 211);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(56, 22);
			this.btnAdd.TabIndex = 20;
			this.btnAdd.Text = "插行";
			this.btnAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDel.Location = new System.Drawing.Point(69, 211);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(56, 22);
			this.btnDel.TabIndex = 21;
			this.btnDel.Text = "删行";
			this.btnDel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// frmTableInput
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(434, 247);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTableInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "表格输入";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTableInput_KeyDown);
			this.Load += new System.EventHandler(this.frmTableInput_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmTableInput_Load(object sender, System.EventArgs e)
		{
			FillInputString(m_InputString);
		}

		/// <summary>
		/// Joins the cells of each kept row with ',' and the rows with '|'. A row holding "1", ""
		/// and "x" gives "1,,x", because empty later cells still add a comma.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			int iCode=0;
			m_InputString="";
			for(int i=m_f.Rows.Fixed;i<m_f.Rows.Count;i++)
			{
				// Rows with an empty first data column are skipped even if other cells hold
				// values.
				if(clsPub.GetStringByObject(m_f[i,1])!="")
				{
					string strRow="";
					for(int j=1;j<m_f.Cols.Count;j++)
					{
						string v=clsPub.GetStringByObject(m_f[i,j]);
						if(strRow!="")strRow=strRow+","+v;
						else strRow+=v;					
					}
					if(m_InputString!="")m_InputString=m_InputString+"|"+strRow;
					else m_InputString+=strRow;
					iCode++;
				}
			}
			// The tag counts only the saved rows. Three saved rows give "3...".
			m_TagString=iCode.ToString()+"...";
		}


		/// <summary>
		/// Acts only when the current row index is above 0. The new row goes in at that index,
		/// which pushes the current row down.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0)
			{
				m_f.Rows.Insert(m_f.Row);
				// Renumbers column 0 so it stays 1..n after rows shift.
				FillCode();
				m_f.Focus();
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			if(m_f.Row>0)
			{
				// Renumbering follows because the later rows have moved up by one.
				m_f.Rows.Remove(m_f.Row);
				FillCode();
				m_f.Focus();
			}
		}

		private void frmTableInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Escape before the grid does.
			if(e.KeyCode==Keys.Escape)Close();
		}

		private void m_f_TextChanged(object sender, System.EventArgs e)
		{
			// This handler runs for both the grid's and the editor's TextChanged. It rewrites text
			// only in columns named 钢筋 and only when the helper returns a different string.
			if(m_f.Cols[m_f.Col].Name=="钢筋")
			{
				string str1=m_f.Editor.Text;
				string str2=App.clsFunction.GetStringBySwapRate(str1);
				if(str2!=str1)
				{
					m_f.Editor.Text=str2;
					// The cast requires the active editor to be a TextBox.
					TextBox txt1=(TextBox)m_f.Editor;
					// Setting Text moves the caret, so it is put back at the end.
					txt1.SelectionStart=str2.Length;
				}
			}
		}

		private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
		{
			// Enter on text like ".3" replaces the typed text with the same column's value from
			// that numbered row.
			if(e.KeyCode==Keys.Return)
			{
				if(m_f.Editor!=null)
				{
					string strVal=m_f.Editor.Text;
					if(strVal.Length>1 && strVal.Substring(0,1)==".")
					{
						int iRow=clsPub.ToInt(strVal.Substring(1));
						// Turns ".n" into a grid row, counting n from 1 below the headers. With 2
						// header rows, ".3" reads grid row 4; out-of-range numbers leave the typed
						// text as is.
						iRow=iRow+m_f.Rows.Fixed-1;
						if(iRow>=m_f.Rows.Fixed && iRow<m_f.Rows.Count)
						{
							m_f.Editor.Text=clsPub.GetStringByObject(m_f[iRow,m_f.Col]);							
						}
					}
				}
			}
			// The handler is attached on the first edit key press, so text typed before then isn't
			// rewritten.
			if(m_f.Editor!=null)
			{
				// The flag attaches the editor's TextChanged handler only once, so later
				// keystrokes don't stack more handlers.
				if(m_haveLoadTextChangeEven==0)
				{
					m_f.Editor.TextChanged+=new EventHandler(m_f_TextChanged);
					m_haveLoadTextChangeEven=1;
				}
			}
		}

		/// <summary>
		/// Wired to the grid's Click but does nothing.
		/// </summary>
		private void m_f_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
