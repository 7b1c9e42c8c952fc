/*
 * Provides a grid editor for two dimension axes. Each grid row and column is paired with the axis
 * unit at the same index in m_Cells, and is drawn at that unit's model Size divided by the
 * carrier's Scale. Row 1 and column 1 are entry strips where sizes are typed, and the fixed row 0
 * and column 0 show each unit's size. A floating text box placed on a grid line edits the code of
 * the unit that starts at that line. Inserts, deletes and size edits change the grid and m_Cells
 * at the same index. Offset inserts re-split a main-axis segment without changing its total
 * length.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using  System.Collections;
namespace PE.UserControl
{
	/// <summary>
	/// ctlAxis 的摘要说明。
	/// </summary>
	public class ctlAxis : System.Windows.Forms.UserControl
	{
        #region "*** 事件定义 ***"
        /// <summary>
        /// 当前行列发生改变时触发事件
        /// </summary>
        public event EventHandlerRowColChange RowColChange;
        /// <summary>
        /// 当鼠标选择的区块发生改变时触发事件
        /// </summary>
        public event EventHandlerSelChange SelChange;
        /// <summary>
        /// 当绘图区域发生重绘时触发事件
        /// </summary>
        public event EventHandlerDraw ReDraw;
        /// <summary>
        /// 网格鼠标下落事件
        /// </summary>
        public event MouseEventHandler GridMouseDown;
        /// <summary>
        /// 网格鼠标移动事件
        /// </summary>
        public event MouseEventHandler GridMouseMove;
        /// <summary>
        /// 网格鼠标单击事件
        /// </summary>
        public event EventHandler GridClick; 
        /// <summary>
        /// 网格滚动完成前引发事件
        /// </summary>
        public event C1.Win.C1FlexGrid.RangeEventHandler GridBeforeScrol;
        /// <summary>
        /// 网格滚动完成后引发事件
        /// </summary>
        public event C1.Win.C1FlexGrid.RangeEventHandler GridAfterScrol;        
        #endregion
        #region "*** 成员变量 ***"
        /// <summary>
        /// Read only by the Load handler, so a value given through Is3D after the control has
        /// loaded does not change the border.
        /// </summary>
        private bool m_3D=true;
        /// <summary>
        /// Axis model: entry k describes grid row or column k, including the header index 0.
        /// RefreshAxis replaces this object instead of changing it.
        /// </summary>
        private PE.GDI.cCells m_Cells=new PE.GDI.cCells();
        /// <summary>
        /// Which grid line the tag box edits: "Left_Top", "Left_Blow", "Top_Left", "Top_Right", or
        /// empty for none. It is set on each mouse-down and by the Enter handlers.
        /// </summary>
        private string m_EditTagPalce="";
        /// <summary>
        /// Shared coordinate carrier that holds the grid, the cells and Scale, the number of model
        /// units per pixel that GetScaleSize divides by.
        /// </summary>
        private PE.GDI.cAxisCarrier m_AxisCarrier=new PE.GDI.cAxisCarrier();
        /// <summary>
        /// When true, cursor and selection changes are cancelled, and mouse moves track axis
        /// crossing points instead of cells.
        /// </summary>
        private bool m_IsFreeDraw=false;
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;

        /// <summary>
        /// Grid cell under the pointer at the last mouse-down. LocateEditTagText and
        /// txtTag_TextChanged use it to pick the unit whose code is edited, and the Enter handlers
        /// step it to the neighbouring unit.
        /// </summary>
        private int m_MouseDownRow=0;
        private int m_MouseDownCol=0;
        /// <summary>
        /// Borderless box laid over a grid line for editing a unit's code. Each change of its text
        /// is written into m_Cells.
        /// </summary>
        private TextBox txtTag;
        /// <summary>
        /// The four 2-pixel navy labels form the selection frame placed by ShowCellBorder: lie1 is
        /// the left edge, lie2 the top, lie3 the right and lie4 the bottom.
        /// </summary>
        private System.Windows.Forms.Label lie2;
        private System.Windows.Forms.Label lie4;
        private System.Windows.Forms.Label lie1;
        private System.Windows.Forms.Label lie3;
        /// <summary>
        /// Loaded from files on first use in free-draw mode and kept, so each cursor file is read
        /// once.
        /// </summary>
        private Cursor m_Cursor_Cross=null;
        private Cursor m_Cursor_Draw=null;
        private System.Windows.Forms.ContextMenu mnu=new System.Windows.Forms.ContextMenu();
        private System.Windows.Forms.MenuItem mnuEdit_TagState_Top=new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem mnuEdit_TagState_Blow=new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem mnuEdit_TagState_Left=new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem mnuEdit_TagState_Right=new System.Windows.Forms.MenuItem();
        private System.Windows.Forms.MenuItem mnuEdit_Lie1=new System.Windows.Forms.MenuItem();
        /// <summary>
        /// Counts paints that were forwarded to a ReDraw subscriber.
        /// </summary>
        private int m_DrawCount=0;


        /// <summary>
        /// Screen position of the last crossing-point marker drawn. (0,0) means no marker, which is
        /// why both coordinates are checked for being positive before it is drawn again.
        /// </summary>
        private Point m_ActiveCrossPoint=new Point(0,0);
        private System.ComponentModel.Container components=null;
        #endregion
        #region "*** 属性集 ***"
        /// <summary>
        /// 坐标系系统对象
        /// </summary>
        public PE.GDI.cAxisCarrier AxisCarrier
        {
            get{return m_AxisCarrier;}
            // Assigning a carrier wires it to this control's grid and its current cells, so it can
            // be used at once.
            set{m_AxisCarrier=value;m_AxisCarrier.Grid=m_f;m_AxisCarrier.Cells=m_Cells;}
        }
        /// <summary>
        /// 返回网格
        /// </summary>
        public  C1.Win.C1FlexGrid.C1FlexGrid Grid
        {
            get{return m_f;}
        }
        /// <summary>
        /// 返回或设置坐标方格集
        /// </summary>
        public PE.GDI.cCells Cells
        {
            // Returns the current model object. RefreshAxis replaces it, so a reference taken
            // before that call points at the old model.
            get{return m_Cells;}
            
        }
        /// <summary>
        /// 返回或设置当前行
        /// </summary>
        public int Row
        {
            get{return m_f.Row;}
            set {m_f.Row=value;}
        }
        /// <summary>
        /// 返回或设置当前列
        /// </summary>
        public int Col
        {
            get{return m_f.Col;}
            set {m_f.Col=value;}
        }
        /// <summary>
        /// 返回或设置当前选择行
        /// </summary>
        public int RowSel
        {
            get{return m_f.RowSel;}
            set{m_f.RowSel=value;}
        }
        /// <summary>
        /// 返回或设置当前选择列
        /// </summary>
        public int ColSel
        {
            get{return m_f.ColSel;}
            set{m_f.ColSel=value;}
        }
        /// <summary>
        /// 返回或设置是否为自由绘图
        /// </summary>
        public bool IsFreeDraw
        {
            get{return m_IsFreeDraw;}
            set{
                m_IsFreeDraw=value;
                // Entering free-draw hides the frame and moves the cursor cell to the fixed
                // corner. Leaving it does not bring the frame back; the next click, selection
                // change or scroll does.
                if(m_IsFreeDraw)
                {
                    HideCellBorder();
                    m_f.Row=0;
                    m_f.Col=0;
                }
            }
        }
        #endregion

        #region "*** 外部过程和方法 ***"
        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshView()
        {
            // Used by the show-state menu toggles so the change is repainted.
            m_f.Refresh();
        }
        /// <summary>
        /// 通过输入字符串重新刷新坐标定义
        /// </summary>
        /// <param name="p_DefineStr">定义字符串</param>
        public void RefreshAxis(string p_DefineStr)
        {
            // An empty definition leaves the current axes unchanged.
            if(p_DefineStr=="")return;
            
            // The model is rebuilt first because the grid's row and column counts are taken from
            // it, which keeps index k of both in step.
            m_Cells=new PE.GDI.cCells(p_DefineStr);
            AxisCarrier.Cells=m_Cells;
            m_f.Rows.Count=m_Cells.RowsCount();
            m_f.Cols.Count=m_Cells.ColsCount();

            // Index 0 is skipped by both loops, so the header row height and header column width
            // are set directly afterwards.
            for(int iCol=1;iCol<m_f.Cols.Count;iCol++)
            {
                RefreshColStyle(iCol);
            }
            for(int iRow=1;iRow<m_f.Rows.Count;iRow++)
            {
                RefreshRowStyle(iRow);
            }
            m_f.Rows[0].Height=15;
            m_f.Cols[0].Width=30;
        }
        /// <summary>
        /// 返回本控件的表格
        /// </summary>
        public C1.Win.C1FlexGrid.C1FlexGrid Table
        {
            get{return m_f;}
        }
        /// <summary>
        /// 是否3D效果
        /// </summary>
        public bool Is3D
        {
            set{
                m_3D=value;
                
            }
        }
        /// <summary>
        /// 根据缩放比，返回尺寸
        /// </summary>
        /// <param name="p_len">实际尺寸值</param>
        /// <returns>缩放后的在显示区应有的尺寸</returns>
        public int GetScaleSize(int p_len)
        {
            // Scale is integral, so this is integer division and truncates. At Scale 20, 3000
            // units give 150 pixels; at Scale 35, 1000 units give 28 pixels. A Scale of 0 would
            // throw.
            return Project.clsPub.ToInt(p_len/AxisCarrier.Scale);
        }
        /// <summary>
        /// 刷新列样式
        /// </summary>
        /// <param name="p_Col">要刷新的列</param>
        public void RefreshColStyle(int p_Col)
        {
            
            // The pixel width follows the model size. Column 1 is the strip where row sizes are
            // typed, so its header is left blank while every other column shows its model size as
            // text.
            int w=m_Cells.GetColWidth(p_Col);
            m_f.Cols[p_Col].Width=this.GetScaleSize(w);
            m_f.Cols[p_Col].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[p_Col].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            if(p_Col>1)
            {
                m_f[0,p_Col]=w.ToString();
            }
            else
            {
                m_f[0,p_Col]="";
            }
        }
        /// <summary>
        /// 刷新行样式
        /// </summary>
        /// <param name="p_Row">要刷新的行</param>
        public void RefreshRowStyle(int p_Row)
        {
            // The same rule as RefreshColStyle: row 1 is the strip for typed column sizes and gets
            // a blank header, and other rows show their model height.
            int h=m_Cells.GetRowHeight(p_Row);
            m_f.Rows[p_Row].Height=this.GetScaleSize(h);
            if(p_Row>1)
            {
                m_f[p_Row,0]=h.ToString();
            }
            else
            {
                m_f[p_Row,0]="";
            }
        }
        /// <summary>
        /// 刷新网格
        /// </summary>
        public void DelB()
        {
            m_f.Refresh();
        }
        
        #endregion
        #region "*** 构造函数 ***"
        /// <summary>
        /// 注意：坐系统的动态库中已经定义好了网格调色板，所以这里的样式生成方式就
        /// 简单一些
        /// </summary>
		public ctlAxis()
		{
			InitializeComponent();
            m_AxisCarrier.Grid=this.m_f;
            m_AxisCarrier.Cells=this.m_Cells;
            // Scale must be set before GetScaleSize is used below. At 20 units per pixel, the
            // default 3000-unit rows and columns are 150 pixels.
            m_AxisCarrier.Scale=20;

            // Every non-header row starts at 3000 units, with the size shown as text in its
            // header.
            for(int iRow=1;iRow<m_f.Rows.Count;iRow++)
            {
                m_f[iRow,0]="3000";
                m_f.Rows[iRow].Height=GetScaleSize(3000);
            }

            m_f.Cols[0].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            m_f.Cols[0].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            for(int iCol=1;iCol<m_f.Cols.Count;iCol++)
            {
                m_f[0,iCol]="3000";
                m_f.Cols[iCol].Width=GetScaleSize(3000);
                m_f.Cols[iCol].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                m_f.Cols[iCol].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterBottom;
            }
            m_f.Rows[0].Height=15;
            m_f.Cols[0].Width=30;

            // Row 1 and column 1 are the entry strips. They get 1200 units, which is 60 pixels at
            // Scale 20, and blank headers.
            m_f.Cols[1].Width=GetScaleSize(1200);
            m_f.Rows[1].Height=GetScaleSize(1200);
            m_f[0,1]="";
            m_f[1,0]="";

            // The model is seeded from the pixel sizes just set, multiplied back by Scale, so
            // model index k matches grid index k including the headers. Row 0 gives 15*20=300
            // units, row 1 gives 1200 and the other rows 3000.
            int scale=this.AxisCarrier.Scale;
           
            for(int iRow=0;iRow<m_f.Rows.Count;iRow++)
            {
                m_Cells.AddRow(m_f.Rows[iRow].Height*scale,"");
            }
            for(int iCol=0;iCol<m_f.Cols.Count;iCol++)
            {
                m_Cells.AddCol(m_f.Cols[iCol].Width*scale,"");
            }
        }
		#endregion
    #region "*** 过程和方法 ***"
        /// <summary>
        /// 定位坐标轴值编辑框
        /// </summary>
        /// <param name="p_row"></param>
        /// <param name="p_col"></param>
        public void LocateEditTagText(int p_row,int p_col)
        {
            // Each branch centres the box on one grid line of an entry strip: a row's top or
            // bottom edge in column 1, or a column's left or right edge in row 1. The text shown
            // belongs to the unit that starts at that line, so a bottom or right edge shows the
            // next row's or column's code. The text is selected and focused so typing replaces it,
            // and the frame is hidden meanwhile.
            if(m_EditTagPalce=="Left_Top")
            {
                txtTag.Left=m_f.GetCellRect(p_row,1).Left+5;
                txtTag.Top=m_f.GetCellRect(p_row,1).Top-txtTag.Height/2+2;
                txtTag.Width=15;
                txtTag.Visible=true;
                txtTag.Text=m_Cells.Row(p_row).Code;
                txtTag.SelectionStart=0;
                txtTag.SelectionLength=txtTag.Text.Length;
                txtTag.Focus();
                this.HideCellBorder();
            }
            else if(m_EditTagPalce=="Left_Blow")
            {
                // The last row has no following row whose code could be shown here.
                if(p_row==m_f.Rows.Count-1)return;

                txtTag.Left=m_f.GetCellRect(p_row,1).Left+5;
                txtTag.Top=m_f.GetCellRect(p_row,1).Top+m_f.GetCellRect(p_row,1).Height-txtTag.Height/2+2;
                txtTag.Width=15;
                txtTag.Visible=true;
                // When no following row exists in the model, the box keeps its earlier text.
                if(p_row+1<m_Cells.RowsCount())
                {
                    txtTag.Text=m_Cells.Row(p_row+1).Code;
                }
                txtTag.SelectionStart=0;
                txtTag.SelectionLength=txtTag.Text.Length;
                txtTag.Focus();
                this.HideCellBorder();
            }
            else if(m_EditTagPalce=="Top_Left")
            {
                txtTag.Left=m_f.GetCellRect(1,p_col).Left-txtTag.Width/2+2;
                txtTag.Top=m_f.GetCellRect(1,p_col).Top+5;
                txtTag.Width=16;
                txtTag.Visible=true;
                txtTag.Text=m_Cells.Col(p_col).Code;
                txtTag.SelectionStart=0;
                txtTag.SelectionLength=txtTag.Text.Length;
                txtTag.Focus();
                this.HideCellBorder();
            }
            else if(m_EditTagPalce=="Top_Right")
            {
                // The last column has no following column whose code could be shown here.
                if(p_col==m_f.Cols.Count-1)return;

                txtTag.Left=m_f.GetCellRect(1,p_col).Left+m_f.GetCellRect(1,p_col).Width-txtTag.Width/2+2;
                txtTag.Top=m_f.GetCellRect(1,p_col).Top+5;
                txtTag.Width=16;
                txtTag.Visible=true;
                if(this.Col+1<m_Cells.ColsCount())
                {
                    txtTag.Text=m_Cells.Col(p_col+1).Code;
                }
                txtTag.SelectionStart=0;
                txtTag.SelectionLength=txtTag.Text.Length;
                txtTag.Focus();
                this.HideCellBorder();
            }
            else
            {
                // Any other place, including empty, hides the box.
                txtTag.Visible=false;
            }
        }
        /// <summary>
        /// 增加行和列
        /// </summary>
        public void AddRow()
        {
            // Row 0 and entry row 1 are never split. The new 3000-unit row is inserted at the
            // current index, which pushes the current row down, and the grid and model insert at
            // the same index.
            if(m_f.Row>1)
            {
                int k=m_f.Row;
                m_f.Rows.Insert(k);
                m_Cells.AddRow(k,3000,"");
                this.RefreshRowStyle(k);
                m_f.Row=k;
            }
        }

        public void AddCol()
        {
            // Unlike AddRow, the new column goes after the current one, at index Col+1.
            if(m_f.Col>1)
            {
                int k=m_f.Col+1;
                m_f.Cols.Insert(k);
                m_Cells.AddCol(k,3000,"");
                this.RefreshColStyle(k);
                m_f.Col=k;
            }
        }
        /// <summary>
        /// 在当前列的左侧增加一列
        /// </summary>
        public void AddCol_OutLeft()
        {
            // Orientation "Y" makes the dialog ask for a column offset. Cancel leaves everything
            // unchanged; otherwise the offset, code, two show flags and axis kind are passed on.
            frmAxisOut dlg=new frmAxisOut();
            dlg.Orention="Y";
            DialogResult ret=dlg.ShowDialog();
            if(ret==DialogResult.Cancel)return;
            int Size=dlg.Size;
            string Tag=dlg.Tag;
            int state1=dlg.ChkValue1?1:0;
            int state2=dlg.ChkValue2?1:0;
            bool IsAided=dlg.IsAidedAxis;
            this.AddCol_OutLeft(Size,Tag,state1,state2,IsAided);

        }
        /// <summary>
        /// 在当前列左侧插入新列
        /// </summary>
        /// <param name="p_outSize">从参考柱子出外的尺寸</param>
        /// <param name="p_code">新列的编码</param>
        /// <param name="p_showState1">新列的状态1</param>
        /// <param name="p_showState2">新列的状态2</param>
        /// <param name="p_IsAided">是否辅助轴</param>
        public void AddCol_OutLeft(int p_outSize,string p_code,int p_showState1,int p_showState2,bool p_IsAided)
        {
            int outSize=p_outSize;
            string code=p_code;
            int col=m_f.Col;
            // The offset is measured from the current column's start and must fall strictly inside
            // it. An offset of 0, or one equal to the full width, would create a unit of zero
            // size.
            if(outSize>=m_Cells.Col(col).Size || outSize<=0)
            {
                Project.clsPub.ShowWarning("输入的偏移尺寸无效！");
                return;
            }

            // Find the nearest main-axis column at or to the left of the current one. If there is
            // none down to column 1, the current column is used as the segment start.
            int mainaxis=col;
            for(int k=col;k>=1;k--)
            {
                if(m_Cells.Col(k).IsMainAxis)
                {
                    mainaxis=k;
                    break;
                }
            }
            // Re-express the offset from the segment start by adding the width of columns mainaxis
            // to col-1. Example: a main column 2 of 3000 followed by an aided column 3, with an
            // offset of 500 into column 3, gives 3500.
            if(mainaxis!=col)
            {
                //原主柱从原点到的距离SS
                outSize=this.m_Cells.GetColWidth(mainaxis,col-1)+outSize;
            }

            // The segment ends before the next main axis to the right, or at the last column. end
            // is the segment's total width, and the redistribution below keeps it unchanged.
            int mainaxis2=this.m_Cells.ColsCount();
            for(int k=col+1;k<m_Cells.ColsCount();k++)
            {
                if(m_Cells.Col(k).IsMainAxis)
                {
                    mainaxis2=k;
                    break;
                }
            }
            int end=m_Cells.GetColWidth(mainaxis,mainaxis2-1);

            // List the segment's units with OutSize set to their start offset within the segment:
            // 0 for the first, then the running sum of sizes.
            ArrayList lst=new ArrayList();
            int minus2=0;
            for(int k=mainaxis;k<mainaxis2;k++)
            {
                PE.GDI.cAxisUnit unit=m_Cells.Col(k);
                if(k==mainaxis)
                {
                    unit.OutSize=0;
                }
                else
                {
                    unit.OutSize=minus2;
                }
                lst.Add(unit);
                minus2=minus2+unit.Size;
            }


            // Describe the new unit at the requested offset. It takes the next free column ID and
            // is either aided or main, not both.
            PE.GDI.cAxisUnit unit2=new PE.GDI.cAxisUnit();
            unit2.ShowState1=p_showState1;
            unit2.ShowState2=p_showState2;
            if(p_IsAided)
            {
                unit2.IsAidedAxis=true;
            }
            else
            {
                unit2.IsMainAxis=true;
            }
            unit2.Code=code;
            unit2.OutSize=outSize;
            unit2.ID=m_Cells.GetMaxColID()+1;
            lst.Add(unit2);

            // Sorting by offset places the new unit right after the column it splits, because its
            // offset lies strictly inside that column. That slot is col+1, where the grid column
            // is inserted.
            OrderUnitLst(lst);


            // Grid and model insert at the same index. The temporary size and flags are
            // overwritten when the sorted units are written back with SetCol.
            m_f.Cols.Insert(col+1);
            m_Cells.AddCol(col+1,outSize,code);
            if(p_IsAided)
            {
                m_Cells.Col(col+1).IsAidedAxis=true;
            }
            else
            {
                m_Cells.Col(col+1).IsMainAxis=true;
            }
            m_Cells.Col(col+1).ShowState1=p_showState1;
            m_Cells.Col(col+1).ShowState2=p_showState2;

            // The segment now holds one more column.
            mainaxis2++;
            int index=0;
            int minus3=0;
            // Each unit's size becomes the gap to the next unit's offset, and the last unit takes
            // whatever remains of end. Example: a main column 3 of 3000 with the next main axis at
            // 4 and an offset of 1000 gives offsets 0 and 1000, so the sizes are 1000 and
            // 3000-1000=2000, and the total is unchanged.
            for(int k=mainaxis;k<mainaxis2;k++)
            {

                PE.GDI.cAxisUnit unit=(PE.GDI.cAxisUnit)lst[index];
                if(k==mainaxis2-1)
                {
                    unit.Size=end-minus3;
                }
                else
                {
                    PE.GDI.cAxisUnit unit3=(PE.GDI.cAxisUnit)lst[index+1];
                    unit.Size=unit3.OutSize-minus3;
                }
                m_Cells.SetCol(unit,k);
                minus3=minus3+unit.Size;
                this.RefreshColStyle(k);
                index++;
            }

            // Keep the split column current and redraw the frame around it.
            m_f.Col=col;
            this.ShowCellBorder();
        }
        /// <summary>
        /// 在当前列的右侧增加一列
        /// </summary>
        public void AddCol_OutRight()
        {
            frmAxisOut dlg=new frmAxisOut();
            dlg.Orention="Y";
            DialogResult ret=dlg.ShowDialog();
            if(ret==DialogResult.Cancel)return;
            int currentCol=m_f.Col;
            int Size=dlg.Size;
            string Tag=dlg.Tag;
            int state1=dlg.ChkValue1?1:0;
            int state2=dlg.ChkValue2?1:0;
            bool IsAided=dlg.IsAidedAxis;
            // The dialog size is counted from the column's right edge, so it is converted to a
            // left offset: a 3000-wide column with 800 entered is split at 2200. An entry at or
            // beyond the width becomes an offset of 0 or less, which AddCol_OutLeft rejects with a
            // warning.
            int colWidth=m_Cells.GetColWidth(currentCol);

            this.AddCol_OutLeft(colWidth-Size,Tag,state1,state2,IsAided);
            this.ShowCellBorder();

        }
        /// <summary>
        /// 在当前行的 上面增加尺寸轴
        /// </summary>
        public void AddRow_OutTop()
        {
            frmAxisOut dlg=new frmAxisOut();
            // Orientation "X" makes the same dialog ask for a row offset.
            dlg.Orention="X";
            DialogResult ret=dlg.ShowDialog();
            if(ret==DialogResult.Cancel)return;
            int Size=dlg.Size;
            string Tag=dlg.Tag;
            int state1=dlg.ChkValue1?1:0;
            int state2=dlg.ChkValue2?1:0;
            bool IsAided=dlg.IsAidedAxis;
            this.AddRow_OutTop(Size,Tag,state1,state2,IsAided);
        }
        public void AddRow_OutTop(int p_outSize,string p_tag,int p_showState1,int p_showState2,bool p_IsAided)
        {
            int outSize=p_outSize;
            string tag=p_tag;
            int row=m_f.Row;

            // This is the row counterpart of AddCol_OutLeft. The offset is measured down from the
            // current row's top and must lie strictly inside that row.
            if(outSize>=m_Cells.Row(row).Size || outSize<=0)
            {
                Project.clsPub.ShowWarning("输入的偏移尺寸无效！");
                return;
            }
             
            // Nearest main-axis row at or above the current one. An offset into an aided row is
            // re-based on it below.
            int mainaxis=row;
            for(int k=row;k>=1;k--)
            {
                if(m_Cells.Row(k).IsMainAxis)
                {
                    mainaxis=k;
                    break;
                }
            }
            if(mainaxis!=row)
            {
                //原主柱从原点到的距离SS
                outSize=this.m_Cells.GetRowHeight(mainaxis,row-1)+outSize;
            }

            // The segment ends before the next main-axis row below, or at the last row. end is its
            // total height and stays unchanged.
            int mainaxis2=this.m_Cells.RowsCount();
            for(int k=row+1;k<m_Cells.RowsCount();k++)
            {
                if(m_Cells.Row(k).IsMainAxis)
                {
                    mainaxis2=k;
                    break;
                }
            }
            int end=m_Cells.GetRowHeight(mainaxis,mainaxis2-1);

            // Units of the segment with OutSize set to their start offset, as for columns.
            ArrayList lst=new ArrayList();
            int minus2=0;
            for(int k=mainaxis;k<mainaxis2;k++)
            {
                PE.GDI.cAxisUnit unit=m_Cells.Row(k);
                if(k==mainaxis)
                {
                    unit.OutSize=0;
                }
                else
                {
                    unit.OutSize=minus2;
                }
                lst.Add(unit);
                minus2=minus2+unit.Size;
            }


            // The new row unit takes the next free row ID.
            PE.GDI.cAxisUnit unit2=new PE.GDI.cAxisUnit();
            unit2.ShowState1=p_showState1;
            unit2.ShowState2=p_showState2;
            if(p_IsAided)
            {
                unit2.IsAidedAxis=true;
            }
            else
            {
                unit2.IsMainAxis=true;
            }
            unit2.Code=tag;
            unit2.OutSize=outSize;
            unit2.ID=m_Cells.GetMaxRowID()+1;
            lst.Add(unit2);

            // After sorting, the new unit sits at index row+1, which matches the grid insert.
            OrderUnitLst(lst);
            m_f.Rows.Insert(row+1);
            m_Cells.AddRow(row+1,outSize,tag);
            if(p_IsAided)
            {
                m_Cells.Row(row+1).IsAidedAxis=true;
            }
            else
            {
                m_Cells.Row(row+1).IsMainAxis=true;
            }
            m_Cells.Row(row+1).ShowState1=p_showState1;
            m_Cells.Row(row+1).ShowState2=p_showState2;

            // Write the sorted units back: each takes the gap to the next offset, and the last
            // takes the rest of end.
            mainaxis2++;
            int index=0;
            int minus3=0;
            for(int k=mainaxis;k<mainaxis2;k++)
            {
              
                PE.GDI.cAxisUnit unit=(PE.GDI.cAxisUnit)lst[index];
                if(k==mainaxis2-1)
                {
                    unit.Size=end-minus3;
                }
                else
                {
                    PE.GDI.cAxisUnit unit3=(PE.GDI.cAxisUnit)lst[index+1];
                    unit.Size=unit3.OutSize-minus3;
                }
                m_Cells.SetRow(unit,k);
                minus3=minus3+unit.Size;
                this.RefreshRowStyle(k);
                index++;
            }

            
            // Keep the split row current.
            m_f.Row=row;
            this.ShowCellBorder();
        }
        /// <summary>
        /// 在当前行下增加坐标尺寸轴
        /// </summary>
        public void AddRow_OutBlow()
        {
            frmAxisOut dlg=new frmAxisOut();
            dlg.Orention="X";
            DialogResult ret=dlg.ShowDialog();
            if(ret==DialogResult.Cancel)return;
            int row=m_f.Row;
            // An offset entered from the bottom edge becomes a top offset: a row height of 3000
            // with 500 entered gives 2500.
            int Height=m_Cells.GetRowHeight(row);
            int Size=dlg.Size;
            string Tag=dlg.Tag;
            int state1=dlg.ChkValue1?1:0;
            int state2=dlg.ChkValue2?1:0;
            bool IsAided=dlg.IsAidedAxis;
           
            AddRow_OutTop(Height-Size,Tag,state1,state2,IsAided);
            this.ShowCellBorder();
        }
        /// <summary>
        /// 由小到大排序
        /// </summary>
        /// <param name="p_lst"></param>
        private void OrderUnitLst(ArrayList p_lst)
        {
            // Exchange sort, ascending by OutSize. After pass i, position i holds the smallest
            // offset of the remaining entries. Example: offsets 0, 3000, 1000 become 0, 1000, 3000
            // during the pass for index 1.
            int i,j;
            for(i=0;i<p_lst.Count;i++)
            {
                PE.GDI.cAxisUnit unit1=(PE.GDI.cAxisUnit)p_lst[i];
                PE.GDI.cAxisUnit tmpunit;
                for(j=i+1;j<p_lst.Count;j++)
                {
                    PE.GDI.cAxisUnit tmpunit1=(PE.GDI.cAxisUnit)p_lst[j];
                    if(unit1.OutSize>tmpunit1.OutSize)
                    {
                        // Swapped entries are stored as clones, so the list may stop holding the
                        // objects it was given. unit1 is updated so later comparisons in the same
                        // pass use the smaller value.
                        tmpunit=unit1.Clone();
                        unit1=tmpunit1.Clone();
                        tmpunit1=tmpunit;
                        p_lst[i]=unit1;
                        p_lst[j]=tmpunit1;
                    }
                }
            }
        }

        /// <summary>
        /// 删除行
        /// </summary>
        public void DelRow()
        {

            // Row 0 and entry row 1 cannot be deleted.
            if(m_f.Row>1)
            {
                int mCurrentRow=m_f.Row;

                // Deleting a main-axis row that is followed by an aided row promotes the aided
                // row. It takes the code and show states, becomes main, and absorbs the deleted
                // height, so the segment length is kept. Example: main 3000 followed by aided 1000
                // leaves a main row of 4000.
                if(m_Cells.Row(mCurrentRow).IsMainAxis && mCurrentRow<m_f.Rows.Count-1 && m_Cells.Row(mCurrentRow+1).IsAidedAxis)
                {
                    m_Cells.Row(mCurrentRow+1).Code=m_Cells.Row(mCurrentRow).Code;
                    m_Cells.Row(mCurrentRow+1).ShowState1 =m_Cells.Row(mCurrentRow).ShowState1 ;
                    m_Cells.Row(mCurrentRow+1).ShowState2 =m_Cells.Row(mCurrentRow).ShowState2 ;

                    m_Cells.Row(mCurrentRow+1).IsMainAxis=true;
                    m_Cells.Row(mCurrentRow+1).Size=m_Cells.Row(mCurrentRow+1).Size+m_Cells.Row(mCurrentRow).Size;
                    this.RefreshRowStyle(mCurrentRow+1);
                }
				
                // An aided row that ends its segment, being last or followed by a main row, gives
                // its height to the row above. Example: main 3000 then aided 1000 leaves the main
                // row at 4000.
                if(m_Cells.Row(mCurrentRow).IsAidedAxis && (mCurrentRow==m_f.Rows.Count-1 || m_Cells.Row(mCurrentRow+1).IsMainAxis) )
                { 
                    m_Cells.Row(mCurrentRow-1).Size=m_Cells.Row(mCurrentRow-1).Size+m_Cells.Row(mCurrentRow).Size;
                    this.RefreshRowStyle(mCurrentRow-1);
                }
                else if(m_Cells.Row(mCurrentRow).IsAidedAxis)
                {                   
                    // An aided row inside a segment gives its height to the following row instead.
                    m_Cells.Row(mCurrentRow+1).Size=m_Cells.Row(mCurrentRow+1).Size+m_Cells.Row(mCurrentRow).Size;
                    this.RefreshRowStyle(mCurrentRow+1);
                }

                // Grid and model remove the same index. A main row with no aided follower is
                // removed without passing its height to any other row.
                m_f.Rows.Remove(mCurrentRow);
                m_Cells.DelRow(mCurrentRow);
                // The same index stays current unless the last row was removed.
                if(mCurrentRow<m_f.Rows.Count)m_f.Row=mCurrentRow;
                this.ShowCellBorder();
            }
        }
        /// <summary>
        /// 删除列
        /// </summary>
        public void DelCol()
        {

            if(m_f.Col>1)
            {
                int k=m_f.Col;
                // This applies DelRow's redistribution to columns: a following aided column is
                // promoted, or an aided column's width goes to its left or right neighbour.
                if(m_Cells.Col(k).IsMainAxis && k<m_f.Cols.Count-1 && m_Cells.Col(k+1).IsAidedAxis)
                {
                    m_Cells.Col(k+1).Code=m_Cells.Col(k).Code;
                    m_Cells.Col(k+1).ShowState1 =m_Cells.Col(k).ShowState1 ;
                    m_Cells.Col(k+1).ShowState2 =m_Cells.Col(k).ShowState2 ;

                    m_Cells.Col(k+1).IsMainAxis=true;
                    m_Cells.Col(k+1).Size=m_Cells.Col(k+1).Size+m_Cells.Col(k).Size;
                    this.RefreshColStyle(k+1);
                }
				
                if(m_Cells.Col(k).IsAidedAxis && (k==m_f.Cols.Count-1 || m_Cells.Col(k+1).IsMainAxis) )
                { 
                    m_Cells.Col(k-1).Size=m_Cells.Col(k-1).Size+m_Cells.Col(k).Size;
                    this.RefreshColStyle(k-1);
                }
                else if(m_Cells.Col(k).IsAidedAxis)
                {                   
                    m_Cells.Col(k+1).Size=m_Cells.Col(k+1).Size+m_Cells.Col(k).Size;
                    this.RefreshColStyle(k+1);
                }

                m_f.Cols.Remove(k);
                m_Cells.DelCol(k);
                if(k<m_f.Cols.Count)m_f.Col=k;
                this.ShowCellBorder();
            }
        }
        /// <summary>
        /// 放大
        /// </summary>
        public void Big()
        {
            // Zoom in by lowering the units per pixel. From the initial 20 it steps to 15, 10 and
            // 5, then stops. At 15, a 3000-unit column is 200 pixels instead of 150.
            if(this.AxisCarrier.Scale>5)
            {
                this.AxisCarrier.Scale-=5;
            }

            // Pixel sizes depend on Scale, so every row and column is recomputed from the model.
            // Index 0 keeps its fixed size.
            for(int iCol=1;iCol<m_f.Cols.Count;iCol++)
            {
                RefreshColStyle(iCol);
            }
            for(int iRow=1;iRow<m_f.Rows.Count;iRow++)
            {
                RefreshRowStyle(iRow);
            }

            m_f.Refresh();
            this.ShowCellBorder();
        }
        /// <summary>
        /// 缩小
        /// </summary>
        public void Small()
        {
            // Zoom out has no upper bound: at 25, a 3000-unit column becomes 120 pixels. Unlike
            // Big, this first resets the cursor to cell (1,1).
            this.AxisCarrier.Scale+=5;

            m_f.Row=1;
            m_f.Col=1;
            for(int iCol=1;iCol<m_f.Cols.Count;iCol++)
            {
                RefreshColStyle(iCol);
            }
            for(int iRow=1;iRow<m_f.Rows.Count;iRow++)
            {
                RefreshRowStyle(iRow);
            }


      
            m_f.Refresh();
            this.ShowCellBorder();
        }
		
		public void HideCellBorder()
		{
			 
            // Hidden while the tag box is open and in free-draw mode.
            lie1.Visible=false;
            lie2.Visible=false ;
            lie3.Visible=false ;
            lie4.Visible=false;
		}
        public void ShowCellBorder()
        {
             
            // The frame is anchored at the top-left of the cCellRect's Row1/Col1 cell. Its length
            // comes from the rectangle's pixel width and height, so it spans the selection from
            // the cursor to RowSel/ColSel.
            PE.GDI.cCellRect rect=new PE.GDI.cCellRect(m_f.Row,m_f.Col,m_f.RowSel,m_f.ColSel);
            lie1.Top=m_f.GetCellRect(rect.Row1,rect.Col1).Top;
            lie1.Left=m_f.GetCellRect(rect.Row1,rect.Col1).Left;
            lie1.Height=rect.GetHeight(m_f);


            lie2.Top=m_f.GetCellRect(rect.Row1,rect.Col1).Top;
            lie2.Left=m_f.GetCellRect(rect.Row1,rect.Col1).Left;
            lie2.Width=rect.GetWidth(m_f);

            lie3.Top=m_f.GetCellRect(rect.Row1,rect.Col1).Top;
            lie3.Left=m_f.GetCellRect(rect.Row1,rect.Col1).Left+rect.GetWidth(m_f);
            lie3.Height=rect.GetHeight(m_f);

            lie4.Top=m_f.GetCellRect(rect.Row1,rect.Col1).Top+rect.GetHeight(m_f);
            lie4.Left=m_f.GetCellRect(rect.Row1,rect.Col1).Left;
            lie4.Width=rect.GetWidth(m_f);


            lie1.Visible=true;
            lie2.Visible=true;
            lie3.Visible= true;
            lie4.Visible=true;

        }
        /// <summary>
        /// 刷新橙
        /// </summary>
        public void RefreshFrame()
        {
            // Turning Redraw off and back on makes the grid repaint. It is called after scrolling.
            m_f.Redraw=false;
            m_f.Redraw=true;
        }
    #endregion
	

		/// <summary> 
		/// 清理所有正在使用的资源。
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAxis));
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.txtTag = new System.Windows.Forms.TextBox();
            this.lie2 = new System.Windows.Forms.Label();
            this.lie4 = new System.Windows.Forms.Label();
            this.lie1 = new System.Windows.Forms.Label();
            this.lie3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.SuspendLayout();
            // 
            // m_f
            // 
            this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.BackColor = System.Drawing.Color.White;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            this.m_f.ColumnInfo = "10,1,0,0,0,90,Columns:2{Caption:\"名称\";}\t";
            this.m_f.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.m_f.Location = new System.Drawing.Point(0, 0);
            this.m_f.Name = "m_f";
            this.m_f.Rows.Count = 10;
            this.m_f.Rows.DefaultSize = 18;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.MultiRange;
            this.m_f.Size = new System.Drawing.Size(424, 352);
            this.m_f.StyleInfo = resources.GetString("m_f.StyleInfo");
            this.m_f.TabIndex = 18;
            this.m_f.BeforeSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_BeforeSelChange);
            this.m_f.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_f_MouseMove);
            this.m_f.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_BeforeRowColChange);
            this.m_f.AfterResizeRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterResizeRow);
            this.m_f.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_StartEdit);
            this.m_f.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterScroll);
            this.m_f.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_f_MouseDown);
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterResizeColumn);
            this.m_f.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.m_f_KeyDownEdit);
            this.m_f.SelChange += new System.EventHandler(this.m_f_SelChange);
            this.m_f.Click += new System.EventHandler(this.m_f_Click);
            this.m_f.BeforeScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_BeforeScroll);
            this.m_f.Paint += new System.Windows.Forms.PaintEventHandler(this.m_f_Paint);
            // 
            // txtTag
            // 
            this.txtTag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTag.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTag.Location = new System.Drawing.Point(80, 8);
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new System.Drawing.Size(24, 14);
            this.txtTag.TabIndex = 19;
            this.txtTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTag.Visible = false;
            this.txtTag.TextChanged += new System.EventHandler(this.txtTag_TextChanged);
            this.txtTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTag_KeyDown);
            // 
            // lie2
            // 
            this.lie2.BackColor = System.Drawing.Color.Navy;
            this.lie2.Location = new System.Drawing.Point(176, 144);
            this.lie2.Name = "lie2";
            this.lie2.Size = new System.Drawing.Size(100, 2);
            this.lie2.TabIndex = 20;
            this.lie2.Visible = false;
            // 
            // lie4
            // 
            this.lie4.BackColor = System.Drawing.Color.Navy;
            this.lie4.Location = new System.Drawing.Point(162, 176);
            this.lie4.Name = "lie4";
            this.lie4.Size = new System.Drawing.Size(100, 2);
            this.lie4.TabIndex = 21;
            this.lie4.Visible = false;
            // 
            // lie1
            // 
            this.lie1.BackColor = System.Drawing.Color.Navy;
            this.lie1.Location = new System.Drawing.Point(296, 64);
            this.lie1.Name = "lie1";
            this.lie1.Size = new System.Drawing.Size(2, 88);
            this.lie1.TabIndex = 22;
            this.lie1.Visible = false;
            // 
            // lie3
            // 
            this.lie3.BackColor = System.Drawing.Color.Navy;
            this.lie3.Location = new System.Drawing.Point(320, 88);
            this.lie3.Name = "lie3";
            this.lie3.Size = new System.Drawing.Size(2, 88);
            this.lie3.TabIndex = 23;
            this.lie3.Visible = false;
            // 
            // ctlAxis
            // 
            this.Controls.Add(this.lie3);
            this.Controls.Add(this.lie1);
            this.Controls.Add(this.lie4);
            this.Controls.Add(this.lie2);
            this.Controls.Add(this.txtTag);
            this.Controls.Add(this.m_f);
            this.Name = "ctlAxis";
            this.Size = new System.Drawing.Size(424, 352);
            this.Load += new System.EventHandler(this.ctlAxis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region "*** 列编辑 ***"
        /// <summary>
        /// Applies a typed column size, parsed with ToInt, and keeps the segment length by taking
        /// the difference from a neighbour. A main column followed by an aided column adjusts that
        /// aided column. An aided column that ends its segment adjusts the column before it, and
        /// any other aided column adjusts the next one. A main column without an aided follower
        /// changes alone. Returns false for empty text, or when the growth exceeds the neighbour's
        /// width.
        /// </summary>
        private bool EditColSize(int p_Col,string p_Size)
        {
            bool ok=true;
            int col=p_Col;
            string s=p_Size;
            if(s=="")
            {
                return false;
            }

            if(m_Cells.Col(col).IsMainAxis && col<m_f.Cols.Count-1 && m_Cells.Col(col+1).IsAidedAxis)
            {
                int n=Project.clsPub.ToInt(s);
                // Growth larger than the neighbour would make the neighbour negative. Shrinking
                // passes this test and grows the neighbour instead. Example: aided 1000 before
                // aided 2000 with 1500 entered gives 1500 and 1500.
                if(n-m_Cells.GetColWidth(col)>m_Cells.GetColWidth(col+1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Col(col+1).Size=m_Cells.Col(col+1).Size-(n-m_Cells.GetColWidth(col));
                this.RefreshColStyle(col+1);
            }
            else if(m_Cells.Col(col).IsAidedAxis && (col==m_f.Cols.Count-1 || m_Cells.Col(col+1).IsMainAxis) )
            {
                int n=Project.clsPub.ToInt(s);
                if(n-m_Cells.GetColWidth(col)>m_Cells.GetColWidth(col-1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Col(col-1).Size=m_Cells.Col(col-1).Size-(n-m_Cells.GetColWidth(col));
                this.RefreshColStyle(col-1);
            }
            else if(m_Cells.Col(col).IsAidedAxis)
            {
                int n=Project.clsPub.ToInt(s);
                if(n-m_Cells.GetColWidth(col)>m_Cells.GetColWidth(col+1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Col(col+1).Size=m_Cells.Col(col+1).Size-(n-m_Cells.GetColWidth(col));
                this.RefreshColStyle(col+1);
            }

            // The edited column is stored only after its neighbour has been adjusted, because that
            // adjustment reads the old width through GetColWidth.
            m_Cells.EditCol(s,col);
            this.RefreshColStyle(col);
            m_f.Refresh();
            return ok;
        }
        #endregion

        #region "*** 行编辑 ***"
        /// <summary>
        /// Row counterpart of EditColSize, with the same neighbour rules, validation and return
        /// values applied to heights.
        /// </summary>
        private bool EditRowSize(int p_Row,string p_Size)
        {
            bool ok=true;
            int row=p_Row;
            string s=p_Size;
            if(s=="")
            {
                return false;
            }

            if(m_Cells.Row(row).IsMainAxis && row<m_f.Rows.Count-1 && m_Cells.Row(row+1).IsAidedAxis)
            {
                int n=Project.clsPub.ToInt(s);
                if(n-m_Cells.GetRowHeight(row)>m_Cells.GetRowHeight(row+1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Row(row+1).Size=m_Cells.Row(row+1).Size-(n-m_Cells.GetRowHeight(row));
                this.RefreshRowStyle(row+1);
            }
            else if(m_Cells.Row(row).IsAidedAxis && (row==m_f.Rows.Count-1 || m_Cells.Row(row+1).IsMainAxis) )
            {
                int n=Project.clsPub.ToInt(s);
                if(n-m_Cells.GetRowHeight(row)>m_Cells.GetRowHeight(row-1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Row(row-1).Size=m_Cells.Row(row-1).Size-(n-m_Cells.GetRowHeight(row));
                this.RefreshRowStyle(row-1);
            }
            else if(m_Cells.Row(row).IsAidedAxis)
            {
                int n=Project.clsPub.ToInt(s);
                if(n-m_Cells.GetRowHeight(row)>m_Cells.GetRowHeight(row+1))
                {
                    Project.clsPub.ShowWarning("输入的尺寸无效！");
                    return false;
                }
                m_Cells.Row(row+1).Size=m_Cells.Row(row+1).Size-(n-m_Cells.GetRowHeight(row));
                this.RefreshRowStyle(row+1);
            }

            // Stored after the neighbour so the difference above is taken from the old height.
            m_Cells.EditRow(s,row);
            this.RefreshRowStyle(row);
            m_f.Refresh();
            return ok;
        }
        #endregion
        #region "*** 事件过程 ***"
        private void ctlAxis_Load(object sender, System.EventArgs e)
        {
            // Applies the Is3D choice made before loading. The designer default is Fixed3D.
            if(m_3D) m_f.BorderStyle=C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            else m_f.BorderStyle =C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;

            m_f.Capture=false;
        }

        private void m_f_Click(object sender, System.EventArgs e)
        {
            // Click fires after MouseDown has chosen m_EditTagPalce and recorded the cell. So the
            // tag box opens on the line that was hit, or is hidden when no line was hit.
            if(!this.IsFreeDraw)
            {   
                this.ShowCellBorder();
            }
            this.LocateEditTagText(m_MouseDownRow,m_MouseDownCol);
            
            if(GridClick!=null)
            {
                GridClick(sender,e);
            }
        }

        private void m_f_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        { 
            // Subscribers draw on the grid's own Graphics during each paint.
            if(ReDraw!=null)
            {
                ReDraw(e.Graphics);

                m_DrawCount++;
            }
             
        }

        private void m_f_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Cell rectangles move when the grid scrolls, so the frame labels are placed again
            // after the repaint.
            RefreshFrame();

            if(!this.IsFreeDraw)
            {   
                this.ShowCellBorder();
            }

            if(GridAfterScrol!=null)   GridAfterScrol( sender,  e);
        }

        private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {                  
            // Row 1 holds typed column sizes and column 1 holds typed row sizes. A successful edit
            // clears the cell, so the strips stay blank and sizes show only in the headers. Cell
            // (1,1) matches neither test.
            if(m_f.Row==1 && m_f.Col>1)
            {   
                int col=m_f.Col;
                string s=Project.clsPub.GetStringByObject(m_f[1,col]);
                if(EditColSize(col,s))
                    m_f[1,col]="";
            }

            if(m_f.Col==1 && m_f.Row>1)
            {   
                int row=m_f.Row;
                string s=Project.clsPub.GetStringByObject(m_f[row,1]);
                if(EditRowSize(row,s))
                    m_f[row,1]="";
            }
                
        }


        private void DrawCrossPoint(int p_X,int p_Y)
        {
            // Draws an X from two diagonals spanning 5 pixels either side of the point, through
            // the carrier in Drag mode. Callers draw the previous marker a second time before
            // drawing a new one.
            PE.GDI.IU.cLine line=new PE.GDI.IU.cLine();
            Point p1=new System.Drawing.Point(p_X-5,p_Y-5);
            Point p2=new System.Drawing.Point(p_X+5,p_Y+5);

            line.Color=0xFF0000;
            line.Width=2;
            line.Draw(this.m_f.CreateGraphics(),PE.GDI.IU.cBaseIU.DrawMode.Drag,this.AxisCarrier,p1,p2);

            p1=new System.Drawing.Point(p_X-5,p_Y+5);
            p2=new System.Drawing.Point(p_X+5,p_Y-5);
            line.Draw(this.m_f.CreateGraphics(),PE.GDI.IU.cBaseIU.DrawMode.Drag,this.AxisCarrier,p1,p2);
            line=null;
        }
        private void m_f_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {  
            //设计绘图显示模式

            if(this.IsFreeDraw)
            {
                // Crossing points are looked up only past a 10-pixel margin before row 2 and
                // column 2, outside the entry strips.
                if(e.X > this.m_f.Cols[2].Left-10 && e.Y > this.m_f.Rows[2].Top-10)
                {
                    // When a crossing point is near the pointer, the cross cursor is shown. The
                    // old marker is drawn again, and the new marker goes on the exact point from
                    // the carrier. Otherwise the old marker is drawn again and forgotten, and the
                    // draw cursor is shown.
                    PE.GDI.cCrossPoint cross=AxisCarrier.GetCrossPoint(new Point(e.X,e.Y));
                    if(cross!=null)
                    {   
                        if(m_Cursor_Cross==null)
                        { 
                            // Cursor files are found under the application path held by
                            // clsPub.Path.
                            m_Cursor_Cross=new Cursor(Project.clsPub.Path+"System\\Cur\\Cross.cur");
                        }
                        this.m_f.Cursor=m_Cursor_Cross;
                        if(m_ActiveCrossPoint.X >0 && m_ActiveCrossPoint.Y>0)
                        {
                            this.DrawCrossPoint(m_ActiveCrossPoint.X,m_ActiveCrossPoint.Y);
                        }
                        Point p=AxisCarrier.GetPoint(cross.RowID,cross.ColID);
                        this.DrawCrossPoint(p.X,p.Y);
                        m_ActiveCrossPoint=new System.Drawing.Point(p.X,p.Y);
                    }
                    else
                    {                            
                        if(m_ActiveCrossPoint.X >0 && m_ActiveCrossPoint.Y>0)
                        {
                            this.DrawCrossPoint(m_ActiveCrossPoint.X,m_ActiveCrossPoint.Y);
                        }
                        m_ActiveCrossPoint=new System.Drawing.Point(0,0);
                        if(m_Cursor_Draw==null)
                        { 
                            m_Cursor_Draw=new Cursor(Project.clsPub.Path+"System\\Cur\\Draw.cur");
                        }
                        this.m_f.Cursor=m_Cursor_Draw;
                    }
                }
                else
                {
                    if(e.X > this.m_f.Cols[1].Left && e.Y > this.m_f.Rows[1].Top)
                    {
                        this.m_f.Cursor=Cursors.Default;
                    }
                }
            }
            else
            {
                if(e.X > this.m_f.Cols[1].Left && e.Y > this.m_f.Rows[1].Top)
                {
                    this.m_f.Cursor=Cursors.Default;
                }
            }
           
            if(GridMouseMove!=null)
            {
                GridMouseMove(sender,e);
            }
        }

        private void m_f_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The hit cell is kept for Click, which fires after this handler.
            m_MouseDownRow=m_f.MouseRow;
            m_MouseDownCol=m_f.MouseCol;

            // A 20-pixel band at the left of column 1 picks a row line: within 10 pixels of the
            // hit row's top is its top line, and within 10 pixels of its bottom is the line below
            // it. A 20-pixel band at the top of row 1 does the same for a column's left and right
            // lines. A press anywhere else clears the place, so Click hides the box.
            if(e.X < m_f.GetCellRect(m_f.MouseRow,1).Left+20 && e.X>m_f.GetCellRect(m_f.MouseRow,1).Left)
            {
                if(Math.Abs(e.Y-m_f.GetCellRect(m_f.MouseRow,1).Top)<10)
                {
                    m_EditTagPalce="Left_Top";
                }
                else if(Math.Abs(e.Y-m_f.GetCellRect(m_f.MouseRow,1).Top-m_f.GetCellRect(m_f.MouseRow,1).Height)<10)
                {
                    m_EditTagPalce="Left_Blow";
                }
                else
                {
                    m_EditTagPalce="";
                }

            }
            else if(e.Y < m_f.GetCellRect(1,m_f.MouseCol).Top+20 && e.Y>m_f.GetCellRect(1,m_f.MouseCol).Top)
            {
                if(Math.Abs(e.X-m_f.GetCellRect(1,m_f.MouseCol).Left)<10)
                {
                    m_EditTagPalce="Top_Left";
                }
                else if(Math.Abs(e.X-m_f.GetCellRect(1,m_f.MouseCol).Left-m_f.GetCellRect(1,m_f.MouseCol).Width)<10)
                {
                    m_EditTagPalce="Top_Right";
                }
                else
                {
                    m_EditTagPalce="";
                }
            }
            else
            {
                m_EditTagPalce="";
            }

            if(GridMouseDown!=null)
            {
                GridMouseDown(sender,e);
            }
        }

        private void txtTag_TextChanged(object sender, System.EventArgs e)
        {
            
            // Writes each keystroke straight into the model, using the same unit choice as
            // LocateEditTagText: the hit row or column for top and left lines, and the next one
            // for bottom and right lines.
            if(m_EditTagPalce=="Left_Top")
            {
                m_Cells.Row(m_MouseDownRow).Code=txtTag.Text;
                 
            }
            else if(m_EditTagPalce=="Left_Blow")
            {
                m_Cells.Row(m_MouseDownRow+1).Code=txtTag.Text;
                 
            }
            else if(m_EditTagPalce=="Top_Left")
            {
                m_Cells.Col(m_MouseDownCol).Code=txtTag.Text;
                
            }
            else if(m_EditTagPalce=="Top_Right")
            {
                m_Cells.Col(m_MouseDownCol+1).Code=txtTag.Text;
               
            }
            else
            {
                
            }
        }

        private void txtTag_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves from a line's code to the size of the unit beside it. It fills the entry
            // cell with the model size and starts the grid editor: for rows this is the row above
            // the line, for columns the column to its right. With m_f_KeyDownEdit this forms a
            // loop that walks rows upward and columns rightward.
            if(e.KeyCode==Keys.Return)
            {
                if(m_EditTagPalce=="Left_Top")
                {
                    // The top line of row 2 has no size row above it, so Enter does nothing there.
                    if(m_MouseDownRow>2)
                    {
                        m_MouseDownRow--;
                        m_f.Row=m_MouseDownRow;
                        m_f.Col=1;
                        m_f[m_MouseDownRow,1]=m_Cells.Row(m_MouseDownRow).Size;
                        m_f.StartEditing();
                        txtTag.Visible=false;
                    }
                }
                else if(m_EditTagPalce=="Left_Blow")
                {
                    if(m_MouseDownRow>1)
                    {                        
                        m_f.Row=m_MouseDownRow;
                        m_f.Col=1;
                        m_f[m_MouseDownRow,1]=m_Cells.Row(m_MouseDownRow).Size;
                        m_f.StartEditing();
                        txtTag.Visible=false;
                    }                     
                }
                else if(m_EditTagPalce=="Top_Left")
                {
                    m_f.Row=1;
                    m_f.Col=m_MouseDownCol;
                    m_f[1,m_MouseDownCol]=m_Cells.Col(m_MouseDownCol).Size;
                    m_f.StartEditing();
                    txtTag.Visible=false;
                }
                else if(m_EditTagPalce=="Top_Right")
                {
                    // The right line of the last column has no column beyond it, so Enter does
                    // nothing there.
                    if(m_MouseDownCol<this.m_f.Cols.Count-1)
                    {
                        m_MouseDownCol++;
                        m_f.Row=1;
                        m_f.Col=m_MouseDownCol;
                        m_f[1,m_MouseDownCol]=m_Cells.Col(m_MouseDownCol).Size;
                        m_f.StartEditing();
                        txtTag.Visible=false;
                    }
                }
                else
                {
                    
                }
            }
        }

        private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Only the entry strips, row 1 and column 1, are editable.
            if(m_f.Row==1)m_f.AllowEditing=true; else if(m_f.Col==1)m_f.AllowEditing=true; else m_f.AllowEditing=false;
            if(!this.IsFreeDraw)
            {   
                this.ShowCellBorder();
            }

            if(this.RowColChange!=null)this.RowColChange(m_f.Row,m_f.Col,m_f.RowSel,m_f.ColSel);
        }

        private void m_f_SelChange(object sender, System.EventArgs e)
        {
            if(!this.IsFreeDraw)
            {   
                this.ShowCellBorder();
            }
            if(this.SelChange!=null)
            {
                this.SelChange(m_f.Row,m_f.Col,m_f.RowSel,m_f.ColSel);
            }
        }

        #region "***菜单过程***"
        private void OnClick_TagState_Top(object sender, System.EventArgs e)
        {
            // Toggles the current column's first show state: 1 becomes 0, and any other value
            // becomes 1. The handlers below do the same for the other states and for rows.
            if(Cells.Col(m_f.Col).ShowState1==1)Cells.Col(m_f.Col).ShowState1=0;else Cells.Col(m_f.Col).ShowState1=1;
            this.RefreshView();
        }

        private void OnClick_TagState_Blow(object sender, System.EventArgs e)
        {
            if(Cells.Col(m_f.Col).ShowState2==1)Cells.Col(m_f.Col).ShowState2=0;else Cells.Col(m_f.Col).ShowState2=1;
            this.RefreshView();
        }

        private void OnClick_TagState_Left(object sender, System.EventArgs e)
        {
            if(Cells.Row(m_f.Row).ShowState1==1)Cells.Row(m_f.Row).ShowState1=0;else Cells.Row(m_f.Row).ShowState1=1;
            this.RefreshView();
        }
        
        private void OnClick_TagState_Right(object sender, System.EventArgs e)
        {
            if(Cells.Row(m_f.Row).ShowState2==1)Cells.Row(m_f.Row).ShowState2=0;else Cells.Row(m_f.Row).ShowState2=1;
            this.RefreshView();
        }
        
        #endregion

        private void m_f_AfterResizeRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only a drag of entry row 1 is written back to the model, as pixels times Scale: 60
            // pixels at Scale 20 gives 1200. Other rows keep their model size and return to it on
            // the next style refresh.
            if(e.Row==1)
            {
                this.Cells.Row(1).Size=m_f.Rows[1].Height*this.AxisCarrier.Scale;
            }
        }

        private void m_f_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            
            // Only a drag of entry column 1 is written back, as width times Scale.
            if(e.Col==1)
            {
                this.Cells.Col(1).Size=m_f.Cols[1].Width*this.AxisCarrier.Scale;
            }
        }

        private void m_f_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Keeps the cursor cell fixed in free-draw mode.
            if(IsFreeDraw)
            {
                e.Cancel=true;
            }
        }

        private void m_f_BeforeScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if(this.GridBeforeScrol!=null)
            {
                this.GridBeforeScrol(sender,e);
            }
        }

        private void m_f_BeforeSelChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if(this.IsFreeDraw)
            {
                e.Cancel=true;
            }
        }

        private void m_f_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {
            // Enter in the row 1 editor applies the typed column size, then opens the code box on
            // that column's right line: as Top_Left of the next column, or Top_Right when it is
            // the last column. Enter in column 1 applies the row size and opens the box on the
            // row's top line: as Left_Top at row 2, otherwise as Left_Blow of the row above.
            if(e.KeyCode==Keys.Return)
            {
                if(m_f.Row==1)
                {
                    this.EditColSize(m_f.Col,m_f.Editor.Text);
                    if(m_f.Col==m_f.Cols.Count-1)
                    {
                        this.m_MouseDownCol=m_f.Col;
                        this.m_EditTagPalce="Top_Right";
                        LocateEditTagText(1,m_MouseDownCol);
                    }
                    else
                    {
                        this.m_MouseDownCol=m_f.Col+1;
                        this.m_EditTagPalce="Top_Left";
                        LocateEditTagText(1,m_MouseDownCol);
                    }
                }
                else if(m_f.Col==1)
                {
                    this.EditRowSize(m_f.Row,m_f.Editor.Text);
                    if(m_f.Row==2)
                    {
                        this.m_MouseDownRow=2;
                        this.m_EditTagPalce="Left_Top";
                        LocateEditTagText(m_MouseDownRow,1);
                    }
                    else
                    {
                        m_MouseDownRow=m_f.Row-1;
                        this.m_EditTagPalce="Left_Blow";
                        LocateEditTagText(m_MouseDownRow,1);
                    }
                }
            }
        }

        private void m_f_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Pre-fills the entry cell with the unit's current model size, so editing starts from
            // it. A successful AfterEdit clears the cell again.
            if(m_f.Row==1 && m_f.Col>1)
            {
                m_f[1,m_f.Col]=m_Cells.Col(m_f.Col).Size.ToString();
            }
            else if(m_f.Col==1 && m_f.Row>1)
            {
                m_f[m_f.Row,1]=m_Cells.Row(m_f.Row).Size.ToString();
            }
        }
        #endregion
    }
}
