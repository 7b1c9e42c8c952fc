/*
 * Holds a grid layout's row and column axes as two ordered ArrayLists of cAxisUnit, and draws them
 * over a C1FlexGrid as labelled axis lines with dimension rulers. The lists round-trip through a
 * string: ToString joins each list's units with '◇' and separates rows from columns with '〇', and
 * the string constructor splits the same way. Each unit carries a Size in model units, a Code
 * label, an ID and display flags. The Get* helpers sum Sizes to give positions and find
 * neighbouring main axes, and Draw uses them to place rulers. Index 0 is skipped by the position,
 * lookup and drawing code, and Draw treats model index i as grid row or column i, so the lists
 * must stay aligned with the grid.
 */
using System;
using System.Collections;
using System.Drawing;

namespace PE.GDI
{
	public class cCells
	{
		public cCells()
		{
		}
		/// <summary>
		/// Parses the format that ToString produces; input without exactly one '〇' leaves both
		/// lists empty. Split always returns at least one element, so an empty side, as in "〇",
		/// still yields one unit built from an empty string.
		/// </summary>
		public cCells(string p_Str)
		{
			string[] tsRowCol;
			int i;
			cAxisUnit unit;
			string[] ss;
			tsRowCol=p_Str.Split('〇');
			if(tsRowCol.Length==2)
			{
				ss=tsRowCol[0].Split('◇');
				for(i=0;i<ss.Length;i++)
				{
					unit=new cAxisUnit(ss[i]);
					m_Rows.Add(unit);
				}
				ss=tsRowCol[1].Split('◇');
				for(i=0;i<ss.Length;i++)
				{
					unit=new cAxisUnit(ss[i]);
					m_Cols.Add(unit);
				}
			}
		}
		/// <summary>
		/// Position in these lists is the axis index that every accessor, the Get* helpers and Draw
		/// use.
		/// </summary>
		private ArrayList m_Rows=new ArrayList();
		private ArrayList m_Cols=new ArrayList();
		/// <summary>
		/// The new row's ID is one above the largest existing row ID, or 1 for an empty list, so it
		/// exceeds every current ID. For example, IDs 1, 2 and 5 give 6.
		/// </summary>
		public void AddRow(int p_RowHeight,string p_Code)
		{
			cAxisUnit unit=new cAxisUnit();
			unit.Size=p_RowHeight;
			unit.Code=p_Code;
			int tId=0;
			for(int i=0;i<this.RowsCount();i++)
			{
				if(this.Row(i).ID>tId)
					tId=this.Row(i).ID;
			}
			tId=tId+1;
			unit.ID=tId;
			m_Rows.Add(unit);
		}
		/// <summary>
		/// Uses the same ID rule as AddRow but inserts at p_Index, shifting later rows down.
		/// p_Index may equal the count, which appends.
		/// </summary>
		public void AddRow(int p_Index,int p_RowHeight,string p_Code)
		{
			cAxisUnit unit=new cAxisUnit();
			unit.Size=p_RowHeight;
			unit.Code=p_Code;
			int tId=0;
			for(int i=0;i<this.RowsCount();i++)
			{
				if(this.Row(i).ID>tId)
					tId=this.Row(i).ID;
			}
			tId=tId+1;
			unit.ID=tId;
			m_Rows.Insert(p_Index,unit);
		}
		/// <summary>
		/// Removes, by reference, the unit that Row returns for this index.
		/// </summary>
		public void DelRow(int p_Index)
		{
			m_Rows.Remove(this.Row(p_Index));
		}

		/// <summary>
		/// Column counterpart of AddRow(int,string), with the same max-plus-one ID rule.
		/// </summary>
		public void AddCol(int p_ColWidth,string p_Code)
		{
			cAxisUnit unit=new cAxisUnit();
			unit.Size=p_ColWidth;
			unit.Code=p_Code;
			int tId=0;
			for(int i=0;i<this.ColsCount();i++)
			{
				if(this.Col(i).ID>tId)
					tId=this.Col(i).ID;
			}
			tId=tId+1;
			unit.ID=tId;
			m_Cols.Add(unit);
		}
		public void AddCol(int p_Index,int p_ColWidth,string p_Code)
		{
			cAxisUnit unit=new cAxisUnit();
			unit.Size=p_ColWidth;
			unit.Code=p_Code;
			int tId=0;
			for(int i=0;i<this.ColsCount();i++)
			{
				if(this.Col(i).ID>tId)
					tId=this.Col(i).ID;
			}
			tId=tId+1;
			unit.ID=tId;
			m_Cols.Insert(p_Index,unit);
		}
		public void DelCol(int p_Index)
		{
			m_Cols.Remove(this.Col(p_Index));
		}

		/// <summary>
		/// Sets a column's Size from a definition string of the form "expr" or "expr code", where
		/// the first token is evaluated through Project.clsPub. If a column with that code is found
		/// at index i, the Sizes of columns i to p_Index-1 are subtracted, so columns i through
		/// p_Index together total the expression. Example: "3000 A" with A at index 2, Sizes 1000
		/// and 800 at indexes 2 and 3, and p_Index 4 gives 3000-1800=1200 for column 4. A zero or
		/// negative result leaves the Size unchanged.
		/// </summary>
		public void EditCol(string p_DefineStr,int p_Index)
		{
			int tRevisedHeight=0;
			string DefineStr=p_DefineStr;
			string tsDefineCode="";
			string[] AIndex=DefineStr.Split(' ');
			string tDefine=AIndex[0];
			tRevisedHeight=Project.clsPub.ToInt(Project.clsPub.CalExpression(tDefine));
			if(AIndex.Length==2)
			{
				tsDefineCode=AIndex[1];
				// Only the first column with a matching code counts. If it lies at or after
				// p_Index, the inner loop adds nothing.
				for(int i=0;i<this.m_Cols.Count;i++)
				{
					if(this.Col(i).Code==tsDefineCode)
					{
						int tHeight=0;
						for(int j=i;j<p_Index;j++)
						{
							tHeight=tHeight+this.Col(j).Size;
						}
						tRevisedHeight=tRevisedHeight-tHeight;
						break;
					}
				}
			}
			if(tRevisedHeight>0)
			{
				this.Col(p_Index).Size=tRevisedHeight;
			}
		}
		/// <summary>
		/// Row counterpart of EditCol, with the same definition-string rules and arithmetic applied
		/// to row heights.
		/// </summary>
		public void EditRow(string p_DefineStr,int p_Index)
		{
			int tRevisedHeight=0;
			string DefineStr=p_DefineStr;
			string[] AIndex=DefineStr.Split(' ');
			string tDefine=AIndex[0];
			tRevisedHeight=Project.clsPub.ToInt(Project.clsPub.CalExpression(tDefine));
			string tsDefineCode="";
			if(AIndex.Length==2)
			{
				tsDefineCode=AIndex[1];
				for(int i=0;i<this.m_Rows.Count;i++)
				{
					if(this.Row(i).Code==tsDefineCode)
					{
						int tHeight=0;
						for(int j=i;j<p_Index;j++)
						{
							tHeight=tHeight+this.Row(j).Size;
						}
						tRevisedHeight=tRevisedHeight-tHeight;
						break;
					}
				}
			}
			if(tRevisedHeight>0)
			{
				this.Row(p_Index).Size=tRevisedHeight;
			}
		}
		
		public int RowsCount()
		{
			return this.m_Rows.Count;
		}
		public int ColsCount()
		{
			return this.m_Cols.Count;
		}
		/// <summary>
		/// Returns null instead of throwing for an index at or past the count; GetRowHeight checks
		/// that bound before calling. A negative index still reaches the ArrayList indexer, which
		/// throws.
		/// </summary>
		public cAxisUnit Row(int p_Index)
		{
			cAxisUnit tUnit=null;
			if(p_Index<m_Rows.Count)
			{
				tUnit=(cAxisUnit)m_Rows[p_Index];
			}
			return tUnit;
		}
		/// <summary>
		/// Replaces a unit in place. The index must already exist, so this cannot append.
		/// </summary>
		public void SetRow(cAxisUnit p_unit,int p_Index)
		{
			this.m_Rows[p_Index]=p_unit;
		}
		public cAxisUnit Col(int p_Index)
		{
			cAxisUnit tUnit=null;
			if(p_Index<m_Cols.Count)
			{
				tUnit=(cAxisUnit)m_Cols[p_Index];
			}
			return tUnit;
		}
		public void SetCol(cAxisUnit p_unit,int p_Index)
		{
			this.m_Cols[p_Index]=p_unit;
		}
		public int GetColWidth(int p_Col)
		{
			if(p_Col>=m_Cols.Count) return 0;
            
			int tsWidth=this.Col(p_Col).Size;
			
			return tsWidth;
		}
		/// <summary>
		/// Sums the Sizes of columns p_Col through p_ColSel inclusive. Only the start index is
		/// bounds-checked, and a p_ColSel below p_Col gives 0.
		/// </summary>
		public int GetColWidth(int p_Col,int p_ColSel)
		{
			int tsWidth;
			if(p_Col>=m_Cols.Count) return 0;

			tsWidth=0;
			for(int i=p_Col;i<=p_ColSel;i++)
			{
				tsWidth=tsWidth+this.Col(i).Size;
			}
			return tsWidth;
		}
		public int GetRowHeight(int p_Row)
		{
			if(p_Row>=m_Rows.Count) return 0;
            
			int tsHeight=this.Row(p_Row).Size;

			return tsHeight;
		}
		/// <summary>
		/// Inclusive height sum, mirroring the two-index GetColWidth.
		/// </summary>
		public int GetRowHeight(int p_Row,int p_RowSel)
		{
			int tsHeight;
			if(p_Row>=m_Rows.Count) return 0;
            
			tsHeight=0;
			for(int i=p_Row;i<=p_RowSel;i++)
			{
                tsHeight=tsHeight+this.Row(i).Size;
			}
			return tsHeight;
		}
		/// <summary>
		/// A column's left offset is the summed width of columns 1 to p_Col-1, so column 0 never
		/// contributes. With widths 500 and 700 at columns 1 and 2, column 3 starts at 1200, while
		/// columns 0 and 1 start at 0.
		/// </summary>
		public int GetCellLeft(int p_Col)
		{
			int tsLeft=0;
			if(p_Col>1)
				tsLeft=this.GetColWidth(1,p_Col-1);
			return tsLeft;
		}
		/// <summary>
		/// Same rule vertically: the heights of rows 1 to p_Row-1 are summed.
		/// </summary>
		public int GetCellTop(int p_Row)
		{
			int tsTop=0;
			if(p_Row>1)
			{
				tsTop=this.GetRowHeight(1,p_Row-1);
			}
			return tsTop;
		}
		/// <summary>
		/// Returns the code part of an "expr code" definition string, which is the token EditCol
		/// and EditRow match. Any other token count gives an empty string.
		/// </summary>
		public string GetTagByDefineStr(string p_Str)
		{
			string tTag="";
			string[] ss=p_Str.Split(' ');
			if(ss.Length==2)
			{
				tTag=ss[1];
			}
			return tTag;
		}

		/// <summary>
		/// Walks backward from p_Index-1 to 1 and returns the nearest main-axis column. It returns
		/// 1 both when column 1 is that axis and when none is found, which is why Draw draws a span
		/// ruler only for results above 1.
		/// </summary>
		public int GetPreMainColAxisIndex(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Col(i).IsMainAxis)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}
		/// <summary>
		/// Same search, limited to main axes whose top label is shown (ShowState1 == 1), so top
		/// rulers connect only axes labelled on top.
		/// </summary>
		public int GetPreMainColAxisIndex_Top(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Col(i).IsMainAxis && this.Col(i).ShowState1==1)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}
		/// <summary>
		/// Bottom-side variant of the search, using ShowState2.
		/// </summary>
		public int GetPreMainColAxisIndex_Blow(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Col(i).IsMainAxis && this.Col(i).ShowState2==1)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}

		/// <summary>
		/// Row versions follow the column ones: this plain search, then a left-label variant
		/// (ShowState1) and a right-label variant (ShowState2).
		/// </summary>
		public int GetPreMainRowAxisIndex(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Row(i).IsMainAxis)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}
		public int GetPreMainRowAxisIndex_Left(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Row(i).IsMainAxis && this.Row(i).ShowState1==1)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}
		public int GetPreMainRowAxisIndex_Right(int p_Index)
		{
			int i;
			int tIndex=1;
			for(i=p_Index-1;i>=1;i--)
			{
				if(this.Row(i).IsMainAxis && this.Row(i).ShowState2==1)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}

		/// <summary>
		/// Searches for the ID from index 1, so a unit at index 0 is never matched; a result of 0
		/// means not found.
		/// </summary>
		public int GetRowIndexByID(int p_ID)
		{
			int tIndex=0;
			int i;
			for(i=1;i<m_Rows.Count;i++)
			{
				if(this.Row(i).ID==p_ID)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}
		/// <summary>
		/// Column lookup with the same start at index 1, using 0 for not found.
		/// </summary>
		public int GetColIndexByID(int p_ID)
		{
			int tIndex=0;
			int i;
			for(i=1;i<m_Cols.Count;i++)
			{
				if(this.Col(i).ID==p_ID)
				{
					tIndex=i;
					break;
				}
			}
			return tIndex;
		}

		/// <summary>
		/// Creates a fresh green pen because the overload below disposes the pen it is given.
		/// </summary>
		private void DrawOneCode(Graphics p_Graphics,int p_X,int p_Y,int p_R,string p_Code)
		{
			Pen penCircle=new Pen(Color.Green,1);
			DrawOneCode(p_Graphics,p_X,p_Y,p_R,p_Code,penCircle);
		}
		/// <summary>
		/// Draws a white-filled circle of radius p_R centred on (p_X, p_Y) and centres the code
		/// text inside it. The pen passed in is disposed here, so callers give up ownership of it.
		/// </summary>
		private void DrawOneCode(Graphics p_Graphics,int p_X,int p_Y,int p_R,string p_Code,Pen p_penCircle)
		{
			Graphics tGraphics=p_Graphics;
			Pen penCircle=p_penCircle;
			SolidBrush myBrush=new SolidBrush(Color.White);
			SolidBrush myBrushText=new SolidBrush(Color.Black);

			System.Drawing.Font myFont=new System.Drawing.Font("宋体",9);
			SizeF s=tGraphics.MeasureString(p_Code,myFont);
			int R=p_R;
			int X,Y;
			X=p_X-p_R;
			Y=p_Y-p_R;
			tGraphics.FillEllipse(myBrush,X,Y,2*R,2*R);

			tGraphics.DrawEllipse(penCircle, X, Y, 2 * R, 2 * R);
			
			tGraphics.DrawString(p_Code,myFont,myBrushText, p_X-s.Width/2,p_Y-s.Height/2);

			penCircle.Dispose();
			penCircle=null;
			myBrush.Dispose();
			myBrush=null;
			myBrushText.Dispose();
			myBrushText=null;
		}
		/// <summary>
		/// Draws the ruler for the single column before p_ColIndex at height p_Y. It puts a short
		/// slash tick at the left edges of p_ColIndex and p_ColIndex-1, centres that column's model
		/// Size as text over its on-screen width, and draws line segments on either side of the
		/// text.
		/// </summary>
		private void DrawRuler_X(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics,int p_ColIndex,int p_Y)
		{
			Graphics tGraphics=p_Graphics;
			Pen penColor=new Pen(Color.Gray,1);
			SolidBrush tsBrush=new SolidBrush(Color.Black);
			Font Font1=new Font("宋体",9);
			int X_Top;
			int Y_Top;

			//Top
			X_Top=p_Grid.GetCellRect(1,p_ColIndex).Left-1;
			Y_Top=p_Y;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			//middle
			int tWidthTemp=this.GetColWidth(p_ColIndex-1,p_ColIndex-1);
			int tWidthTemp_General=p_Grid.Cols[p_ColIndex-1].Width;
			SizeF tsz=tGraphics.MeasureString(tWidthTemp.ToString(),Font1);
			X_Top=p_Grid.GetCellRect(1,p_ColIndex-1).Left;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			tGraphics.DrawString(tWidthTemp.ToString(),Font1,tsBrush,X_Top+tWidthTemp_General/2-tsz.Width/2,Y_Top-tsz.Height/2);

			tGraphics.DrawLine(penColor,X_Top,Y_Top,X_Top+tWidthTemp_General/2-tsz.Width/2,Y_Top);
			tGraphics.DrawLine(penColor,X_Top+tWidthTemp_General/2+tsz.Width/2,Y_Top,X_Top+tWidthTemp_General,Y_Top);
			
			penColor.Dispose();
			penColor=null;
			tsBrush.Dispose();
			tsBrush=null;
		}

		/// <summary>
		/// Span version: ticks go at the left edges of p_PreColIndex and p_ColIndex. The label is
		/// the summed model Size of columns p_PreColIndex to p_ColIndex-1, laid out over their
		/// summed grid widths.
		/// </summary>
		private void DrawRuler_X(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics,int p_ColIndex,int p_PreColIndex,int p_Y)
		{
			Graphics tGraphics=p_Graphics;
			Pen penColor=new Pen(Color.Gray,1);
			SolidBrush tsBrush=new SolidBrush(Color.Black);
			Font Font1=new Font("宋体",9);
			int X_Top;
			int Y_Top;
			int i;
			//Top
			X_Top=p_Grid.GetCellRect(1,p_ColIndex).Left-1;
			Y_Top=p_Y;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			//middle
			int tWidthTemp=this.GetColWidth(p_PreColIndex,p_ColIndex-1);
			
			int tWidthTemp_General=0;
			for(i=p_PreColIndex;i<p_ColIndex;i++)
			{
				tWidthTemp_General=tWidthTemp_General+p_Grid.Cols[i].Width;
			}
			SizeF tsz=tGraphics.MeasureString(tWidthTemp.ToString(),Font1);
			X_Top=p_Grid.GetCellRect(1,p_PreColIndex).Left;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			tGraphics.DrawString(tWidthTemp.ToString(),Font1,tsBrush,X_Top+tWidthTemp_General/2-tsz.Width/2,Y_Top-tsz.Height/2);

			tGraphics.DrawLine(penColor,X_Top,Y_Top,X_Top+tWidthTemp_General/2-tsz.Width/2,Y_Top);
			tGraphics.DrawLine(penColor,X_Top+tWidthTemp_General/2+tsz.Width/2,Y_Top,X_Top+tWidthTemp_General,Y_Top);
			
			penColor.Dispose();
			penColor=null;
			tsBrush.Dispose();
			tsBrush=null;
		}
		/// <summary>
		/// Vertical counterpart of the single-column ruler. Ticks go at the tops of rows p_RowIndex
		/// and p_RowIndex-1 at x = p_X, and the height is drawn as vertical text.
		/// </summary>
		private void DrawRuler_Y(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics,int p_RowIndex,int p_X)
		{
			Graphics tGraphics=p_Graphics;
			Pen penColor=new Pen(Color.Gray,1);
			SolidBrush tsBrush=new SolidBrush(Color.Black);
			System.Drawing.StringFormat depthFormat=new StringFormat();
			depthFormat.FormatFlags=StringFormatFlags.DirectionVertical;
			Font Font1=new Font("宋体",9);
			int X_Top;
			int Y_Top;
			
			//Top
			X_Top=p_X;
			Y_Top=p_Grid.GetCellRect(p_RowIndex,1).Top-1;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);

			//middle
			int tWidthTemp=this.GetRowHeight(p_RowIndex-1,p_RowIndex-1);
			int tWidthTemp_General=p_Grid.Rows[p_RowIndex-1].Height;
			// The text is measured without the vertical format, so its Width becomes its extent
			// along Y once drawn vertically. The offsets below use Width vertically and Height
			// horizontally for that reason.
			SizeF tsz=tGraphics.MeasureString(tWidthTemp.ToString(),Font1);
			Y_Top=p_Grid.GetCellRect(p_RowIndex-1,1).Top;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			tGraphics.DrawString(tWidthTemp.ToString(),Font1,tsBrush,X_Top-tsz.Height/2,Y_Top+tWidthTemp_General/2-tsz.Width/2,depthFormat);
			
			tGraphics.DrawLine(penColor,X_Top,Y_Top,X_Top,Y_Top+tWidthTemp_General/2-tsz.Width/2);
			tGraphics.DrawLine(penColor,X_Top,Y_Top+tWidthTemp_General/2+tsz.Width/2,X_Top,Y_Top+tWidthTemp_General);
			
			penColor.Dispose();
			penColor=null;
			tsBrush.Dispose();
			tsBrush=null;
		}

		/// <summary>
		/// Span version covering rows p_PreRowIndex to p_RowIndex-1, with the same vertical text
		/// layout.
		/// </summary>
		private void DrawRuler_Y(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics,int p_RowIndex,int p_PreRowIndex,int p_X)
		{
			Graphics tGraphics=p_Graphics;
			Pen penColor=new Pen(Color.Gray,1);
			SolidBrush tsBrush=new SolidBrush(Color.Black);
			Font Font1=new Font("宋体",9);
			System.Drawing.StringFormat depthFormat=new StringFormat();
			depthFormat.FormatFlags=StringFormatFlags.DirectionVertical;
			int X_Top;
			int Y_Top;
			int i;
			//Top
			X_Top=p_X;
			Y_Top=p_Grid.GetCellRect(p_RowIndex,1).Top-1;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			//middle
			int tWidthTemp=this.GetRowHeight(p_PreRowIndex,p_RowIndex-1);
			
			int tWidthTemp_General=0;
			for(i=p_PreRowIndex;i<p_RowIndex;i++)
			{
				tWidthTemp_General=tWidthTemp_General+p_Grid.Rows[i].Height;
			}
			SizeF tsz=tGraphics.MeasureString(tWidthTemp.ToString(),Font1);
			Y_Top=p_Grid.GetCellRect(p_PreRowIndex,1).Top;
			tGraphics.DrawLine(penColor,X_Top-3,Y_Top+3,X_Top+3,Y_Top-3);
			
			tGraphics.DrawString(tWidthTemp.ToString(),Font1,tsBrush,X_Top-tsz.Height/2,Y_Top+tWidthTemp_General/2-tsz.Width/2,depthFormat);

			tGraphics.DrawLine(penColor,X_Top,Y_Top,X_Top,Y_Top+tWidthTemp_General/2-tsz.Width/2);
			tGraphics.DrawLine(penColor,X_Top,Y_Top+tWidthTemp_General/2+tsz.Width/2,X_Top,Y_Top+tWidthTemp_General);
			
			penColor.Dispose();
			penColor=null;
			tsBrush.Dispose();
			tsBrush=null;
		}
        /// <summary>
        /// Draws column axes from index 2 to the last, then row axes likewise. Each axis is a line
        /// on its grid cell edge, optionally capped by code bubbles and rulers on either side.
        /// </summary>
        public void Draw(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics)
		{
			int R=10;
			Graphics tGraphics=p_Graphics;
			Pen penColor=new Pen(Color.Gray,1);
			Pen penColorDash=new Pen(Color.Gray,1);
			penColorDash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			// Bottom edge of the last grid row and right edge of the last grid column, each pulled
			// in 5 pixels; axis lines end at these edges.
			int XT_Down=p_Grid.GetCellRect(p_Grid.Rows.Count-1,1).Top+p_Grid.GetCellRect(p_Grid.Rows.Count-1,1).Height-5;
			int XL_Right=p_Grid.GetCellRect(1,p_Grid.Cols.Count-1).Left+p_Grid.GetCellRect(1,p_Grid.Cols.Count-1).Width-5;
			int YBase=30;
			int YBaseAxisSign=10;
			int tColCount=this.ColsCount();
			int tRowCount=this.RowsCount();

			Pen tpenColor=penColor;
			#region 绘制列信息
			for(int i=2;i<tColCount;i++)
			{
				if(i>p_Grid.LeftCol)//col<=p_Grid.LeftCol不显示
				{
					// Aided axes are dashed and inset 40 pixels from both ends, so their bubbles
					// and rulers sit inside those of main axes, which are inset 0.
					if(this.Col(i).IsAidedAxis==true)
					{
						YBase=40;R=10;
						tpenColor=penColorDash;
					}
					else
					{
						YBase=0;R=10;
						tpenColor=penColor;
					}
				
					int X_Top,X_Down;
					X_Top=p_Grid.GetCellRect(1,i).Top+YBase;
					X_Down=XT_Down-YBase;
					// Without a top bubble, the line starts 2R + 2*YBaseAxisSign = 40 pixels
					// further down, leaving the bubble and ruler band empty.
					if(this.Col(i).ShowState1==0)//Top
					{
						X_Top=X_Top+R*2+YBaseAxisSign*2;
					}
					if(this.Col(i).ShowState2==0)//Bottom
					{
						X_Down=X_Down-R*2-YBaseAxisSign*2;
					}
					tGraphics.DrawLine(tpenColor,p_Grid.GetCellRect(1,i).Left,X_Top,p_Grid.GetCellRect(1,i).Left,X_Down);  
				
					string st=this.Col(i).Code;
					if(this.Col(i).ShowState1==1)//Top
					{
						int tXT_Top=p_Grid.GetCellRect(1,i).Left;
						// The bubble's centre sits R below the inset top, and the ruler is then
						// placed YBaseAxisSign below the bubble's bottom edge.
						int tYT_Top=p_Grid.GetCellRect(1,i).Top+YBase+R;
						DrawOneCode(tGraphics,tXT_Top,tYT_Top,R,st);
						tYT_Top=tYT_Top+R+YBaseAxisSign;
					
						// A main axis gets one ruler back to the nearest earlier main axis
						// labelled on top, covering all the columns between them.
						if(this.Col(i).IsMainAxis==true)
						{
							int tb=GetPreMainColAxisIndex_Top(i);
							if(tb>1)
								DrawRuler_X(p_Grid,tGraphics,i,tb,tYT_Top);
						}
						else
						{
							// A secondary axis measures the single column before it. When the next
							// axis is main, it also measures the column after it, because the main
							// axis itself draws only span rulers.
							if(i>2)
								DrawRuler_X(p_Grid,tGraphics,i,tYT_Top);
							if(i<tColCount-1 && this.Col(i+1).IsMainAxis==true)
								DrawRuler_X(p_Grid,tGraphics,i+1,tYT_Top);
						}
					}
					if(this.Col(i).ShowState2==1)//Bottom
					{
						int tXT_Top=p_Grid.GetCellRect(1,i).Left;
						// The bottom bubble mirrors the top one, measured upward from XT_Down, and
						// its ruler lies above the bubble.
						int tYT_Top=XT_Down-YBase-R;
						DrawOneCode(tGraphics,tXT_Top,tYT_Top,R,st);
						tYT_Top=tYT_Top-R-YBaseAxisSign;
					
						if(this.Col(i).IsMainAxis==true)
						{
							int tb=GetPreMainColAxisIndex_Blow(i);
							if(tb>1)
								DrawRuler_X(p_Grid,tGraphics,i,tb,tYT_Top);
						}
						else
						{
							if(i>2)
								DrawRuler_X(p_Grid,tGraphics,i,tYT_Top);
							if(i<tColCount-1 && this.Col(i+1).IsMainAxis==true)
								DrawRuler_X(p_Grid,tGraphics,i+1,tYT_Top);
						}
					}
				}
			}
			#endregion
			#region 绘制行信息
			// Rows follow the column logic transposed: left and right bubbles replace top and
			// bottom ones, and vertical rulers sit beside the bubble at x.
			for(int i=2;i<tRowCount;i++)
			{
				if(i>p_Grid.TopRow)//row<=p_Grid.TopRow不显示
				{
					string st=this.Row(i).Code;

					if(this.Row(i).IsAidedAxis==true)
					{
						R=10;YBase=40;
						tpenColor=penColorDash;
					}
					else
					{
						R=10;YBase=0;
						tpenColor=penColor;
					}
                
					int X_Left,X_Right;
					// An aided row's line is inset 40 pixels from the grid's left edge and from
					// XL_Right.
					X_Left=p_Grid.GetCellRect(i,1).Left+YBase;
					X_Right=XL_Right-YBase;
					if(this.Row(i).ShowState1==0)//Left
						X_Left=X_Left+R*2+YBaseAxisSign*2;
					if(this.Row(i).ShowState2==0)//Right
						X_Right=X_Right-R*2-YBaseAxisSign*2;
					tGraphics.DrawLine(tpenColor,X_Left, p_Grid.GetCellRect(i,1).Top,X_Right,p_Grid.GetCellRect(i,1).Top);
					if(this.Row(i).ShowState1==1)//Left
					{
						int tXT=p_Grid.GetCellRect(i,1).Left+YBase+R;
						int tYT=p_Grid.GetCellRect(i,1).Top;
						DrawOneCode(tGraphics,tXT,tYT,R,st);
						tXT=tXT+R+YBaseAxisSign;
					
						if(this.Row(i).IsMainAxis==true)
						{
							int ta=GetPreMainRowAxisIndex_Left(i);
							if(ta>1)
								DrawRuler_Y(p_Grid,tGraphics,i,ta,tXT);
						}
						else
						{
							if(i>2)
								DrawRuler_Y(p_Grid,tGraphics,i,tXT);
							if(i<tRowCount-1 && this.Row(i+1).IsMainAxis==true)
								DrawRuler_Y(p_Grid,tGraphics,i+1,tXT);
						}
					}
				
					if(this.Row(i).ShowState2==1)//Right
					{
						int tXT=XL_Right-YBase-R;
						int tYT=p_Grid.GetCellRect(i,1).Top;
						DrawOneCode(tGraphics,tXT,tYT,R,st);
						tXT=tXT-R-YBaseAxisSign;
					
						if(this.Row(i).IsMainAxis==true)
						{
							int ta=GetPreMainRowAxisIndex_Right(i);
							if(ta>1)
								DrawRuler_Y(p_Grid,tGraphics,i,ta,tXT);
						}
						else
						{
							if(i>2)
								DrawRuler_Y(p_Grid,tGraphics,i,tXT);
							if(i<tRowCount-1 && this.Row(i+1).IsMainAxis==true)
								DrawRuler_Y(p_Grid,tGraphics,i+1,tXT);
						}
					}
				}
			}
			#endregion
			penColorDash.Dispose();
			penColorDash=null;
			penColor.Dispose();
			penColor=null;
			tpenColor.Dispose();
			tpenColor=null;
		}

		/// <summary>
		/// Returns 0 for an empty list, which matches the base that AddCol adds 1 to.
		/// </summary>
		public int GetMaxColID()
		{
			int tId=0;
			for(int i=0;i<m_Cols.Count;i++)
			{
				cAxisUnit tempunit=(cAxisUnit)m_Cols[i];
				if(tempunit.ID>tId)
				{
					tId=tempunit.ID;
				}
			}
			return tId;
		}
		public int GetMaxRowID()
		{
			int tId=0;
			for(int i=0;i<m_Rows.Count;i++)
			{
				cAxisUnit tempunit=(cAxisUnit)m_Rows[i];
				if(tempunit.ID>tId)
				{
					tId=tempunit.ID;
				}
			}
			return tId;
		}
		/// <summary>
		/// Writes the row units joined by '◇', then '〇', then the column units. Empty lists give
		/// empty sides, so an empty instance yields just "〇".
		/// </summary>
		public override string ToString()
		{
			string str="";
			for(int i=0;i<m_Rows.Count;i++)
			{
				cAxisUnit tempunit=(cAxisUnit)m_Rows[i];
				if(str=="")
				{
					str=tempunit.ToString();
				}
				else
				{
					str=str+"◇"+tempunit.ToString();
				}
			}
			string str1="";
			for(int i=0;i<m_Cols.Count;i++)
			{
				cAxisUnit tempunit=(cAxisUnit)m_Cols[i];
				if(str1=="")
				{
					str1=tempunit.ToString();
				}
				else
				{
					str1=str1+"◇"+tempunit.ToString();
				}
			}

			return str+"〇"+str1;
		}


	}
}
