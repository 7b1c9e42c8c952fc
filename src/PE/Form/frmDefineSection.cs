/*
 * Edits a special-shaped column section and packs it into one string. The constructor splits the
 * incoming string into two size strings and three collections, and LoadGrid rebuilds the table and
 * grid from them. Context-menu handlers and cell edits change the collections for the selected
 * range, and the Paint handler draws them over the grid. ApplySize trims the collections to new
 * sizes before reloading, and btnSure_Click joins everything back in the order the constructor
 * reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PE.ViewCell;
using Project;

namespace PE.Form
{
	/// <summary>
	/// Draws the section of a special-shaped column (异型柱截面) on a grid. The grid's columns and
	/// rows have the widths and heights typed above it (mm); the cells picked as section carry
	/// their mark (YQ: 0 counted, 1 outer "外", -1 not counted "×") and the state of each formwork
	/// side (MB: 0 auto, 1 less the beam height, 2 full storey height, -1 none); the bars span cell
	/// ranges; a text typed in a cell beside the section is the beam height there ("500" or
	/// "200*500"; a leading "-" leaves it out). DefineString is the string clsSection reads:
	/// widths◇heights◇cells◇bars◇texts.
	/// </summary>
	public class frmDefineSection : PE.FormDir.ImeForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		private System.Windows.Forms.Label lblCols;
		private System.Windows.Forms.TextBox txtCols;
		private System.Windows.Forms.Label lblRows;
		private System.Windows.Forms.TextBox txtRows;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Label lblSM;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// With no string passed in, these defaults give a 5 by 5 grid of 200 mm cells.
		/// </summary>
		private string m_cols="200,200,200,200,200";
		private string m_rows="200,200,200,200,200";
		private clsTable m_Table;
		private clsCells_Z m_Cells=new clsCells_Z();
		private clsCellJs m_CellJs=new clsCellJs();
		private clsCellStrs m_CellStrs=new clsCellStrs();
		/// <summary>
		/// Holds the string passed in until btnSure_Click rebuilds it, so a cancelled dialog hands
		/// back the input unchanged.
		/// </summary>
		private string m_defineString="";

		public string DefineString
		{
			get{return m_defineString;}
		}

		public frmDefineSection(string p_str)
		{
			InitializeComponent();
			m_defineString=p_str;
			if(p_str!="")
			{
				// Parts missing at the end keep the empty defaults; with a single part the heights
				// become an empty string.
				string[] strs=p_str.Split('◇');
				m_cols=strs[0];
				m_rows=(strs.Length>1)?strs[1]:"";
				if(strs.Length>2)m_Cells=new clsCells_Z(strs[2]);
				if(strs.Length>3)m_CellJs=new clsCellJs(strs[3]);
				if(strs.Length>4)m_CellStrs=new clsCellStrs(strs[4]);
			}
			txtCols.Text=m_cols;
			txtRows.Text=m_rows;
			InitMenu();
			LoadGrid();
		}

		#region 表格
		/// <summary>
		/// Grid row/column i is entry i of the table, as in clsSection: index 0 is the header.
		/// </summary>
		private void LoadGrid()
		{
			// The table is rebuilt from the size strings on every load, so sizes typed into the
			// text boxes only take effect through ApplySize.
			m_Table=new clsTable(m_cols,m_rows);
			m_f.Rows.Count=m_Table.Rows;
			m_f.Cols.Count=m_Table.Cols;
			m_f.Rows.Fixed=1;
			m_f.Cols.Fixed=1;
			m_f.Cols[0].Width=48;
			m_f.Rows[0].Height=20;
			m_f[0,0]="";
			for(int c=1;c<m_Table.Cols;c++)
			{
				m_f[0,c]=m_Table.GetWidth(c).ToString();
				m_f.Cols[c].Width=GetPixel(m_Table.GetWidth(c));
				m_f.Cols[c].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
				m_f.Cols[c].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			}
			for(int r=1;r<m_Table.Rows;r++)
			{
				m_f[r,0]=m_Table.GetHeight(r).ToString();
				m_f.Rows[r].Height=GetPixel(m_Table.GetHeight(r));
				for(int c=1;c<m_Table.Cols;c++)
					m_f[r,c]=m_CellStrs.GetOneCellString(r,c);
			}
			// Section cells keep their own width and height, so they are refreshed here after the
			// sizes change.
			for(int i=0;i<m_Cells.Count;i++)
			{
				m_Cells[i].B=m_Table.GetWidth(m_Cells[i].Col);
				m_Cells[i].H=m_Table.GetHeight(m_Cells[i].Row);
			}
			m_f.Invalidate();
		}

		/// <summary>
		/// 1 px for 5 mm, kept between 16 and 240 px so every cell can be clicked.
		/// </summary>
		private int GetPixel(int p_mm)
		{
			// For example, 1000 mm gives 200 px; 50 mm gives 10, which is raised to 16; 1500 mm
			// gives 300, which is cut to 240.
			int px=p_mm/5;
			if(px<16)px=16;
			if(px>240)px=240;
			return px;
		}

		/// <summary>
		/// Takes the typed sizes; what lies outside the new grid is dropped.
		/// </summary>
		private void ApplySize()
		{
			m_cols=txtCols.Text.Trim();
			m_rows=txtRows.Text.Trim();
			// The counts come from the comma-separated entries: "200,300,200" gives 3, and grid
			// rows and columns run from 1 to that count.
			int rows=m_rows.Split(',').Length;
			int cols=m_cols.Split(',').Length;
			// Walking backwards keeps Remove(i) from skipping the entry that slides into place i;
			// shrinking the rows from 5 to 3 drops every cell on rows 4 and 5.
			for(int i=m_Cells.Count-1;i>=0;i--)
				if(m_Cells[i].Row>rows || m_Cells[i].Col>cols)m_Cells.Remove(i);
			// A bar is kept only while its end row and end column still fit.
			for(int i=m_CellJs.Count-1;i>=0;i--)
				if(m_CellJs[i].Row2>rows || m_CellJs[i].Col2>cols)m_CellJs.Remove(i);
			for(int i=m_CellStrs.Count-1;i>=0;i--)
				if(m_CellStrs[i].Row>rows || m_CellStrs[i].Col>cols)m_CellStrs.Remove(i);
			LoadGrid();
		}

		/// <summary>
		/// The selected range as first row/col and last row/col; false when it touches a header.
		/// </summary>
		private bool GetRange(out int p_r1,out int p_c1,out int p_r2,out int p_c2)
		{
			// Row/Col is the cursor cell and RowSel/ColSel the other corner, in either order;
			// dragging from (4,3) up to (2,1) gives r1=2, c1=1, r2=4, c2=3.
			p_r1=Math.Min(m_f.Row,m_f.RowSel);
			p_r2=Math.Max(m_f.Row,m_f.RowSel);
			p_c1=Math.Min(m_f.Col,m_f.ColSel);
			p_c2=Math.Max(m_f.Col,m_f.ColSel);
			return p_r1>=1 && p_c1>=1;
		}
		#endregion

		#region 右键菜单
		private void InitMenu()
		{
			ContextMenu menu=new ContextMenu();
			AddMenu(menu,"设为截面",new EventHandler(OnClick_AddCell));
			AddMenu(menu,"删除截面",new EventHandler(OnClick_DelCell));
			menu.MenuItems.Add("-");

			MenuItem mYQ=new MenuItem("标识");
			menu.MenuItems.Add(mYQ);
			string[] yqNames=new string[]{"计算","外侧(外)","不计算(×)"};
			int[] yqStates=new int[]{0,1,-1};
			for(int i=0;i<yqNames.Length;i++)
			{
				// Each delegate captures a fresh local copied from the array; capturing the loop
				// variable i instead would leave every item seeing the value i has after the loop.
				int state=yqStates[i];
				AddMenu(mYQ,yqNames[i],delegate(object s,EventArgs e){SetQState(state);});
			}

			MenuItem mMB=new MenuItem("模板边");
			menu.MenuItems.Add(mMB);
			string[] sideNames=new string[]{"左边","上边","右边","下边","四边"};
			string[] mbNames=new string[]{"自动判断","扣梁高","按层高","无模板"};
			int[] mbStates=new int[]{0,1,2,-1};
			for(int i=0;i<sideNames.Length;i++)
			{
				MenuItem mSide=new MenuItem(sideNames[i]);
				mMB.MenuItems.Add(mSide);
				// Sides 1 to 4 follow sideNames, so the fifth item "四边" yields 5, which
				// SetBorderState treats as all four sides.
				int side=i+1;
				for(int j=0;j<mbNames.Length;j++)
				{
					int state=mbStates[j];
					AddMenu(mSide,mbNames[j],delegate(object s,EventArgs e){SetBorderState(state,side);});
				}
			}
			menu.MenuItems.Add("-");

			string[] jNames=new string[]{"箍筋","半箍筋(左上)","半箍筋(右上、左下)","半箍筋(左上、右下)"};
			string[] jKinds=new string[]{"GuJin","GuJin_Half2","GuJin_Half3","GuJin_Half3-1"};
			for(int i=0;i<jNames.Length;i++)
			{
				// The kind is copied into a local for each item, for the same capture reason as
				// state above.
				string kind=jKinds[i];
				AddMenu(menu,jNames[i],delegate(object s,EventArgs e){AddCellJ(kind);});
			}
			AddMenu(menu,"拉筋(横向)...",delegate(object s,EventArgs e){AddLaJin("LaJin_X");});
			AddMenu(menu,"拉筋(竖向)...",delegate(object s,EventArgs e){AddLaJin("LaJin_Y");});
			AddMenu(menu,"内箍筋(横向)...",delegate(object s,EventArgs e){AddInGuJin("GuJin_In_X");});
			AddMenu(menu,"内箍筋(竖向)...",delegate(object s,EventArgs e){AddInGuJin("GuJin_In_Y");});
			AddMenu(menu,"删除钢筋",new EventHandler(OnClick_DelJ));
			m_f.ContextMenu=menu;
		}

		private void AddMenu(Menu p_parent,string p_text,EventHandler p_click)
		{
			MenuItem item=new MenuItem(p_text);
			item.Click+=p_click;
			p_parent.MenuItems.Add(item);
		}

		private void OnClick_AddCell(object sender,EventArgs e)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			for(int r=r1;r<=r2;r++)
			{
				for(int c=c1;c<=c2;c++)
				{
					// Cells already in the section are skipped, so marking a range again keeps
					// their marks and formwork states.
					if(m_Cells.GetOneCell(r,c)!=null)continue;
					clsCell_Z cell=new clsCell_Z();
					cell.Row=r;
					cell.Col=c;
					cell.B=m_Table.GetWidth(c);
					cell.H=m_Table.GetHeight(r);
					m_Cells.Add(cell);
				}
			}
			m_f.Invalidate();
		}

		private void OnClick_DelCell(object sender,EventArgs e)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			// The bar list is given the same range, as in OnClick_DelJ.
			m_Cells.DelCell(r1,c1,r2,c2);
			m_CellJs.DelCellGuJin(r1,c1,r2,c2);
			m_f.Invalidate();
		}

		private void SetQState(int p_state)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			m_Cells.SetQState(r1,c1,r2,c2,p_state);
			m_f.Invalidate();
		}

		/// <summary>
		/// p_side 1..4 is left, top, right, bottom; 5 sets all four.
		/// </summary>
		private void SetBorderState(int p_state,int p_side)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			// With side 5, all four passes call SetBorderState; with side 2, for example, only the
			// top edge is set.
			for(int j=1;j<=4;j++)
			{
				if(p_side==j || p_side==5)
					m_Cells.SetBorderState(r1,c1,r2,c2,p_state,j);
			}
			m_f.Invalidate();
		}

		private void AddCellJ(string p_kind)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			// A bar of the same kind over the same range is not added twice.
			if(m_CellJs.HaveSameJ(r1,c1,r2,c2,p_kind))return;
			clsCellJ cellJ=NewCellJ(p_kind,r1,c1,r2,c2);
			m_CellJs.Add(cellJ);
			m_f.Invalidate();
		}

		private void AddLaJin(string p_kind)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			frmLaJinNum_X frm=new frmLaJinNum_X();
			// Nothing changes when the dialog is cancelled or the count is zero or less.
			if(frm.ShowDialog()==DialogResult.OK && frm.GetNum>0)
			{
				// One tie-bar entry per range: a new count replaces the old one.
				clsCellJ cellJ=m_CellJs.GetCellJ(r1,c1,r2,c2,p_kind);
				if(cellJ==null)
				{
					cellJ=NewCellJ(p_kind,r1,c1,r2,c2);
					m_CellJs.Add(cellJ);
				}
				cellJ.Num=frm.GetNum;
				// ',' and '◆' are stripped from the tag, as m_f_AfterEdit strips them from cell
				// texts.
				cellJ.TagStr=frm.GetTagStr.Replace(",","").Replace("◆","");
				m_f.Invalidate();
			}
			// A form shown with ShowDialog is not disposed when it closes, hence the explicit
			// Dispose.
			frm.Dispose();
		}

		private void AddInGuJin(string p_kind)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			// The counts stay 0 when the dialog is cancelled, and the numGuJin check below turns
			// that into no change.
			int numZ=0,numIn=0,numGuJin=0;
			System.Windows.Forms.Form frm;
			if(p_kind=="GuJin_In_X")
			{
				frmDefineInGuJin_X f=new frmDefineInGuJin_X();
				frm=f;
				if(f.ShowDialog()==DialogResult.OK){numZ=f.Num_Z;numIn=f.Num_In;numGuJin=f.Num_GuJin;}
			}
			else
			{
				frmDefineInGuJin_Y f=new frmDefineInGuJin_Y();
				frm=f;
				if(f.ShowDialog()==DialogResult.OK){numZ=f.Num_Z;numIn=f.Num_In;numGuJin=f.Num_GuJin;}
			}
			frm.Dispose();
			// Besides the kind and range, the duplicate test is also given both counts.
			if(numGuJin<=0 || m_CellJs.HaveSameJ(r1,c1,r2,c2,p_kind,numZ,numIn))return;
			clsCellJ cellJ=NewCellJ(p_kind,r1,c1,r2,c2);
			cellJ.Num_ZJ=numZ;
			cellJ.Num_In=numIn;
			cellJ.Num=numGuJin;
			m_CellJs.Add(cellJ);
			m_f.Invalidate();
		}

		/// <summary>
		/// Row1/Col1 is the top-left cell and Row2/Col2 the bottom-right cell, as GetRange orders
		/// them.
		/// </summary>
		private clsCellJ NewCellJ(string p_kind,int p_r1,int p_c1,int p_r2,int p_c2)
		{
			clsCellJ cellJ=new clsCellJ();
			cellJ.Kind=p_kind;
			cellJ.Row1=p_r1;
			cellJ.Col1=p_c1;
			cellJ.Row2=p_r2;
			cellJ.Col2=p_c2;
			return cellJ;
		}

		private void OnClick_DelJ(object sender,EventArgs e)
		{
			int r1,c1,r2,c2;
			if(!GetRange(out r1,out c1,out r2,out c2))return;
			m_CellJs.DelCellGuJin(r1,c1,r2,c2);
			m_f.Invalidate();
		}
		#endregion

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
		/// btnSure carries DialogResult.OK, so btnSure_Click builds DefineString before the dialog
		/// closes; btnCancel closes without touching it.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.lblCols = new System.Windows.Forms.Label();
			this.txtCols = new System.Windows.Forms.TextBox();
			this.lblRows = new System.Windows.Forms.Label();
			this.txtRows = new System.Windows.Forms.TextBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblSM = new System.Windows.Forms.Label();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCols
			// 
			this.lblCols.Location = new System.Drawing.Point(4, 8);
			this.lblCols.Name = "lblCols";
			this.lblCols.Size = new System.Drawing.Size(76, 18);
			this.lblCols.TabIndex = 0;
			this.lblCols.Text = "列宽(mm)：";
			this.lblCols.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCols
			// 
			this.txtCols.Location = new System.Drawing.Point(82, 6);
			this.txtCols.Name = "txtCols";
			this.txtCols.Size = new System.Drawing.Size(420, 21);
			this.txtCols.TabIndex = 1;
			// 
			// lblRows
			// 
			this.lblRows.Location = new System.Drawing.Point(4, 34);
			this.lblRows.Name = "lblRows";
			this.lblRows.Size = new System.Drawing.Size(76, 18);
			this.lblRows.TabIndex = 2;
			this.lblRows.Text = "行高(mm)：";
			this.lblRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRows
			// 
			this.txtRows.Location = new System.Drawing.Point(82, 32);
			this.txtRows.Name = "txtRows";
			this.txtRows.Size = new System.Drawing.Size(420, 21);
			this.txtRows.TabIndex = 3;
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(510, 18);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(76, 24);
			this.btnApply.TabIndex = 4;
			this.btnApply.Text = "应用尺寸";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// m_f
			// 
			this.m_f.AllowEditing = true;
			this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
			this.m_f.BackColor = System.Drawing.Color.White;
			this.m_f.Location = new System.Drawing.Point(4, 60);
			this.m_f.Name = "m_f";
			this.m_f.Size = new System.Drawing.Size(582, 380);
			this.m_f.TabIndex = 5;
			this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
			this.m_f.Paint += new System.Windows.Forms.PaintEventHandler(this.m_f_Paint);
			// 
			// lblSM
			// 
			this.lblSM.Location = new System.Drawing.Point(4, 444);
			this.lblSM.Name = "lblSM";
			this.lblSM.Size = new System.Drawing.Size(410, 30);
			this.lblSM.TabIndex = 6;
			this.lblSM.Text = "选中单元格后用右键菜单设置截面、标识、模板边和钢筋；在截面旁的单元格中输入该侧梁高(如500或200*500)。";
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(426, 448);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(76, 24);
			this.btnSure.TabIndex = 7;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(510, 448);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(76, 24);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "取消";
			// 
			// frmDefineSection
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(590, 480);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.lblSM);
			this.Controls.Add(this.m_f);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.txtRows);
			this.Controls.Add(this.lblRows);
			this.Controls.Add(this.txtCols);
			this.Controls.Add(this.lblCols);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefineSection";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "异型柱截面";
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Section cells are shaded, then the borders, marks and bars are drawn over the grid.
		/// </summary>
		private void m_f_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// An alpha of 90 keeps the shading see-through, so the typed beam heights and grid
			// lines still show.
			using(SolidBrush brush=new SolidBrush(Color.FromArgb(90,Color.Olive)))
			{
				for(int i=0;i<m_Cells.Count;i++)
				{
					// Cells scrolled out above or to the left of the visible area are skipped.
					if(m_Cells[i].Row<m_f.TopRow || m_Cells[i].Col<m_f.LeftCol)continue;
					e.Graphics.FillRectangle(brush,m_f.GetCellRect(m_Cells[i].Row,m_Cells[i].Col));
				}
			}
			// Marks, borders and bars are drawn after the shading so they lie on top of it.
			m_Cells.Draw(m_f,e.Graphics);
			for(int i=0;i<m_CellJs.Count;i++)
				m_CellJs[i].Draw(m_f,e.Graphics);
		}

		/// <summary>
		/// The typed text becomes the cell's text; ',' and the separators of the string are
		/// taken out, and an empty text removes it.
		/// </summary>
		private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Stripping these keeps a typed text from splitting wrongly when the string is read
			// back in the constructor.
			string v=clsPub.GetStringByObject(m_f[e.Row,e.Col]).Trim().Replace(",","").Replace("◆","").Replace("◇","");
			// The cleaned text is written back so the grid shows what is stored.
			m_f[e.Row,e.Col]=v;
			clsCellStr cellStr=m_CellStrs.GetOneCell(e.Row,e.Col);
			if(v=="")
			{
				if(cellStr!=null)m_CellStrs.Remove(cellStr);
			}
			else if(cellStr==null)
			{
				cellStr=new clsCellStr();
				cellStr.Row=e.Row;
				cellStr.Col=e.Col;
				cellStr.Str=v;
				m_CellStrs.Add(cellStr);
			}
			else
				cellStr.Str=v;
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			ApplySize();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			// Sizes typed but not applied yet count as well.
			if(txtCols.Text.Trim()!=m_cols || txtRows.Text.Trim()!=m_rows)ApplySize();
			// ApplySize has already trimmed the collections by this point, so each part fits the
			// sizes written with it.
			m_defineString=m_cols+"◇"+m_rows+"◇"+m_Cells.ToString()+"◇"+m_CellJs.ToString()+"◇"+m_CellStrs.ToString();
		}
	}
}
