/*
 * Holds where an ico is drawn in a view cell: a top-left point plus the cell's width and height,
 * all starting at zero.
 */
using System.Drawing;
namespace PE.Ico
{
	/// <summary>
	/// 单元显示实体
	/// </summary>
	public class clsViewCell
	{
		/// <summary>
		/// 单元图元显示定位坐标
		/// </summary>
		public Point StartP
		{
			get{return m_startP;}
			set{m_startP = value;}
		}
		private Point m_startP = new Point(0, 0);
		/// <summary>
		/// 单元宽
		/// </summary>
		public int Width
		{
			get{return m_width;}
			set{m_width = value;}
		}
		private int m_width = 0;
		/// <summary>
		/// 单元高
		/// </summary>
		public int Height
		{
			get{return m_height;}
			set{m_height = value;}
		}
		private int m_height = 0;

		public clsViewCell()
		{
		
		}

		/// <summary>
		/// Only the position is set here; Width and Height stay 0 until assigned.
		/// </summary>
		public clsViewCell(Point p)
		{
			m_startP = p;
		}
	}
}
