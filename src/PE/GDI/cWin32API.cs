/*
 * Declares gdi32 functions for drawing straight on a device context: setting and reading the
 * raster mix mode, creating pens and brushes, taking stock objects, selecting and deleting GDI
 * objects, and drawing lines, rectangles, ellipses and arcs. Device contexts are passed as IntPtr,
 * and GDI object handles as int.
 */
using System;
using System.Runtime.InteropServices; //引用DllImport命名空间

namespace PE.GDI
{
	public class cWin32API
	{
		/// <summary>
		/// Sequential layout matches the Win32 POINT of two ints, into which MoveToEx writes the
		/// previous current position.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct LPPOINT
		{
			private int x;
			private int y;
		};

		[DllImport("gdi32.dll")]
		public static extern bool SetROP2(IntPtr hdc,int nDrawMode);
		[DllImport("gdi32.dll")]
		public static extern int GetROP2(IntPtr hdc);
		[DllImport("gdi32.dll")]
		public static extern int CreatePen(int nPenStytle,int nWidth,int crColor);
		/// <summary>
		/// Bound to the CreateSolidBrush entry point, though the managed name differs.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
		public static extern long GreateSolidBursh(int crColor);
		[DllImport("gdi32.dll")]
		public static extern int GetStockObject(int nIndex);
		[DllImport("gdi32.dll")]
		public static extern int SelectObject(IntPtr hdc,int hObject);
		[DllImport("gdi32.dll")]
		public static extern int DeleteObject(int hObject);
		[DllImport("gdi32.dll")]
		public static extern bool MoveToEx(IntPtr hdc,int x,int y,ref LPPOINT lpPoint);
		[DllImport("gdi32.dll")]
		public static extern bool LineTo(IntPtr hdc,int x,int y);
		[DllImport("gdi32.dll")]
		public static extern bool Rectangle(IntPtr hdc,int X1,int Y1,int X2,int Y2);
		[DllImport("gdi32.dll")]
		public static extern bool Ellipse(IntPtr hdc,int X1,int Y1,int X2,int Y2);
		[DllImport("gdi32.dll")]
		public static extern bool Arc(IntPtr hdc,int X1,int Y1,int X2,int Y2,int X3,int Y3,int X4,int Y4);
	}
}
