/*
 * Describes a block of grid cells given by two corner cells, stored so that Row1/Col1 is the
 * top-left and Row2/Col2 the bottom-right, together with the block's pixel origin and size. The
 * origin and size come either from a C1FlexGrid's own cell rectangles or from a cCells object's
 * offsets, column widths and row heights. Left/Top start equal to X/Y; cLine reads Left/Top as
 * drawing positions.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;

namespace PE.GDI
{
	/// <summary>
	/// 区域矩形.
	/// </summary>
	public class cCellRect
	{
		#region 字段定义
		private int m_Row1 = 0;
		private int m_Col1 = 0;
		private int m_Row2 = 0;
		private int m_Col2 = 0;
		/// <summary>
		/// Both measuring constructors give X/Y and Left/Top the same origin, but they are separate
		/// settable values and can drift apart later.
		/// </summary>
		private int m_X = 0;
		private int m_Y = 0;
		private int m_Left = 0;
		private int m_Top = 0;
		private int m_Width = 0;
		private int m_Height = 0;
		#endregion 字段定义
	
		public int Row1
		{
			get
			{
				return m_Row1;
			}
			set
			{
				m_Row1 = value;
			}
		}
		public int Col1
		{
			get
			{
				return m_Col1;
			}
			set
			{
				m_Col1 = value;
			}
		}
		
		public int Row2
		{
			get
			{
				return m_Row2;
			}
			set
			{
				m_Row2 = value;
			}
		}
		public int Col2
		{
			get
			{
				return m_Col2;
			}
			set
			{
				m_Col2 = value;
			}
		}
		
		public int X
		{
			get
			{
				return m_X;
			}
			set
			{
				m_X = value;
			}
		}
		public int Y
		{
			get
			{
				return m_Y;
			}
			set
			{
				m_Y = value;
			}
		}
		
		public int Left
		{
			get
			{
				return m_Left;
			}
			set
			{
				m_Left = value;
			}
		}
		public int Top
		{
			get
			{
				return m_Top;
			}
			set
			{
				m_Top = value;
			}
		}
		
		public int Width
		{
			get
			{
				return m_Width;
			}
			set
			{
				m_Width = value;
			}
		}
		public int Height
		{
			get
			{
				return m_Height;
			}
			set
			{
				m_Height = value;
			}
		}

		/// <summary>
		/// The corners may arrive in either order: (5,2,3,4) gives Row1=3, Row2=5, Col1=2, Col2=4.
		/// With only this constructor all pixel values stay 0.
		/// </summary>
		public cCellRect( int p_Row, int p_Col, int p_RowSel, int p_ColSel )
		{
			if ( p_RowSel >= p_Row )
			{
				this.Row1 = p_Row;
				this.Row2 = p_RowSel;
			}
			else
			{
				this.Row1 = p_RowSel;
				this.Row2 = p_Row;
			}
			
			if ( p_ColSel >= p_Col )
			{
				this.Col1 = p_Col;
				this.Col2 = p_ColSel;
			}
			else
			{
				this.Col1 = p_ColSel;
				this.Col2 = p_Col;
			}
		}
		public cCellRect( int p_Row, int p_Col, int p_RowSel, int p_ColSel, C1FlexGrid p_Grid ) : this( p_Row, p_Col, p_RowSel, p_ColSel )
		{
			// The chained constructor runs first, so GetWidth and GetHeight already see the
			// normalised corners.
			this.Width = this.GetWidth( p_Grid );
			this.Height = this.GetHeight( p_Grid );

			//起点位置
			this.X = p_Grid.GetCellRect( this.Row1, this.Col1 ).X;
			// X and Y are the grid position of the top-left cell (Row1, Col1).
			this.Y = p_Grid.GetCellRect( this.Row1, this.Col1 ).Y;

			//绘制位置
			this.Left = this.X;
			this.Top = this.Y;
		}
		public cCellRect( int p_Row, int p_Col, int p_RowSel, int p_ColSel, cCells p_Cells ) : this( p_Row, p_Col, p_RowSel, p_ColSel )
		{
			this.Width = this.GetWidth( p_Cells );
			this.Height = this.GetHeight( p_Cells );

			//起点位置
			this.X = p_Cells.GetCellLeft( this.Col1 );
			// In the cCells form, X depends only on Col1 and Y only on Row1.
			this.Y = p_Cells.GetCellTop( this.Row1 );

			//绘制位置
			this.Left = this.X;
			this.Top = this.Y;
		}

		/// <summary>
		/// 获得宽度.
		/// </summary>
		/// <param name="p_Grid"></param>
		/// <returns></returns>
		public int GetWidth( C1FlexGrid p_Grid )
		{
			int result = 0;
			// Width is Col2's right edge minus Col1's left edge, both measured on row Row1. For
			// example, Col1 at left 100 and Col2 at left 300 with width 50 gives 300+50-100 = 250.
			result = p_Grid.GetCellRect( this.Row1, this.Col2 ).Left + p_Grid.GetCellRect( this.Row1, this.Col2 ).Width - p_Grid.GetCellRect( this.Row1, this.Col1 ).Left;
			return result;
		}
		public int GetWidth( cCells p_Cells )
		{
			// cCells is asked for the width of the span from Col1 to Col2.
			int result = p_Cells.GetColWidth( this.Col1, this.Col2 );
			return result;
		}

		/// <summary>
		/// 获得高度.
		/// </summary>
		/// <param name="p_Grid"></param>
		/// <returns></returns>
		public int GetHeight( C1FlexGrid p_Grid )
		{
			int result = 0;
			// Height is Row2's bottom edge minus Row1's top edge, both measured on column Col1.
			result = p_Grid.GetCellRect( this.Row2, this.Col1 ).Top + p_Grid.GetCellRect( this.Row2, this.Col1 ).Height - p_Grid.GetCellRect( this.Row1, this.Col1 ).Top;
			return result;
		}
		public int GetHeight( cCells p_Cells )
		{
			// cCells is asked for the height of the span from Row1 to Row2.
			int result = p_Cells.GetRowHeight( this.Row1, this.Row2 );
			return result;
		}

	}
}
