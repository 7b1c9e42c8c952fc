/*
 * Static drawing math. The one helper shown intersects the infinite line through two integer
 * points with a horizontal line and rounds the resulting x.
 */
namespace PE.GDI.IU
{
    using System.Drawing;

    /// <summary>
    /// 图形计算公用函数
    /// </summary>
    public class cFun
    {
        /// <summary>
        /// 线段ab所在直线与水平线 y 的交点；ab水平(无交点)时返回(-1,-1)
        /// </summary>
        public static Point GetCrossPoint_CrossLine_XLine(Point p_a, Point p_b, int p_y)
        {
            if (p_a.Y == p_b.Y) return new Point(-1, -1);
            // The x value is interpolated along the whole line, so a y outside the segment still
            // gives a point. Example: a=(0,0), b=(10,20), y=5 gives x=2.5, and Math.Round's
            // default round-half-to-even turns that into 2.
            double x = p_a.X + (double)(p_b.X - p_a.X) * (p_y - p_a.Y) / (p_b.Y - p_a.Y);
            return new Point((int)System.Math.Round(x), p_y);
        }
    }
}
