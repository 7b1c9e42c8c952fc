/*
 * Draws a straight segment between two grid cross points, or from one cross point to a pixel, with
 * a Win32 GDI pen on the Graphics device context. The two-point overload resolves both points to
 * their cells' top-left corners through cAxisCarrier. The one-point overload resolves only the
 * first point. Both then call the pixel overload, which does the GDI work after DrawSettings has
 * been given the DrawMode.
 */
using System;
using System.Drawing;

namespace PE.GDI.IU
{
	/// <summary>
	/// 直线.
	/// </summary>
	public class cLine:cBaseIU
	{
		public cLine()
		{
		}
		/// <summary>
		/// Order matters: index 0 is the start and index 1 the end in every Draw overload.
		/// </summary>
		public cLine( cCrossPoint p_BCrossPoint, cCrossPoint p_ECrossPoint )
		{
			this.CrossPoints.Add( p_BCrossPoint  );
			this.CrossPoints.Add( p_ECrossPoint  );
		}

		/// <summary>
		/// 绘制.
		/// </summary>
		/// <param name="p_Graphics">Graphics.</param>
		/// <param name="p_DrawMode">DrawMode.</param>
		/// <param name="p_AxisCarrier">AxisCarrier.</param>
		public override void Draw( Graphics p_Graphics, DrawMode p_DrawMode, cAxisCarrier p_AxisCarrier )
		{
			Graphics graphics = p_Graphics;
			cCrossPoints cps = this.CrossPoints;

			// A cLine from the parameterless constructor has no points and draws nothing.
			if ( cps.Count > 1 )
			{
				Point pB = new Point();
				Point pE = new Point();

				// RowID and ColID are first turned into grid indices, because GetCellRect takes
				// indices. Each end of the segment sits at the Left/Top corner of its cell.
				int rowIndex = p_AxisCarrier.Cells.GetRowIndexByID( cps[0].RowID );
				int colIndex = p_AxisCarrier.Cells.GetColIndexByID( cps[0].ColID );
				cCellRect cr = p_AxisCarrier.GetCellRect( rowIndex, colIndex );
				pB.X = cr.Left;
				pB.Y = cr.Top;

				rowIndex = p_AxisCarrier.Cells.GetRowIndexByID( cps[1].RowID );
				colIndex = p_AxisCarrier.Cells.GetColIndexByID( cps[1].ColID );
				cr = p_AxisCarrier.GetCellRect( rowIndex, colIndex );
				pE.X = cr.Left;
				pE.Y = cr.Top;

				Draw( p_Graphics, p_DrawMode, p_AxisCarrier, pB, pE );
			}
		}
		public void Draw( Graphics p_Graphics, DrawMode p_DrawMode, cAxisCarrier p_AxisCarrier, Point p_EndPos )
		{
			Graphics graphics = p_Graphics;
			cCrossPoints cps = this.CrossPoints;

			if ( cps.Count > 1 )
			{
				Point pB = new Point();

				int rowIndex = p_AxisCarrier.Cells.GetRowIndexByID( cps[0].RowID );
				int colIndex = p_AxisCarrier.Cells.GetColIndexByID( cps[0].ColID );
				cCellRect cr = p_AxisCarrier.GetCellRect( rowIndex, colIndex );
				pB.X = cr.Left;
				pB.Y = cr.Top;

				Draw( p_Graphics, p_DrawMode, p_AxisCarrier, pB, p_EndPos );
			}
		}
		/// <summary>
		/// 绘制.
		/// </summary>
		/// <param name="p_Graphics">Graphics.</param>
		/// <param name="p_DrawMode">DrawMode.</param>
		/// <param name="p_AxisCarrier">AxisCarrier.</param>
		/// <param name="p_BeginPos">BeginPos.</param>
		/// <param name="p_EndPos">EndPos.</param>
		public void Draw( Graphics p_Graphics, DrawMode p_DrawMode, cAxisCarrier p_AxisCarrier, Point p_BeginPos, Point p_EndPos )
		{
			IntPtr hDC = p_Graphics.GetHdc();
			
			this.DrawSettings( hDC, p_DrawMode );
			int hPen = cWin32API.CreatePen( this.Style, this.Width, this.Color );
			// SelectObject returns the pen that was in the DC, so it can be restored before this
			// one is deleted.
			int lastPen = cWin32API.SelectObject( hDC, hPen );
			cWin32API.LPPOINT pos = new cWin32API.LPPOINT();
			cWin32API.MoveToEx( hDC, p_BeginPos.X, p_BeginPos.Y, ref pos );
			cWin32API.LineTo( hDC, p_EndPos.X, p_EndPos.Y );
			// The previous pen goes back first because GDI should not delete a pen that is still
			// selected into a DC.
			cWin32API.SelectObject( hDC, lastPen );
			cWin32API.DeleteObject( hPen );

			// ReleaseHdc pairs with GetHdc and must run before the Graphics is used for anything
			// else.
			p_Graphics.ReleaseHdc( hDC );
		}

		/// <summary>
		/// 拾取.
		/// </summary>
		/// <param name="p_point">Point.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		/// <returns>bool.</returns>
		public override bool Pick( Point p_point, cAxisCarrier p_AxisCarrier )
		{
			// Picking is not supported here: it always returns false.
			bool result = false;
			return result;
		}
	}
}
