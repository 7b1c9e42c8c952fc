/*
 * Fills a polygon whose corners are grid cells, and tests whether a point falls inside it; both
 * turn each entry of the inherited CrossPoints list into screen coordinates through the
 * cAxisCarrier passed in. Draw maps row and column IDs to indices and uses the top-left corner of
 * each cell, while Pick gets each point from the carrier directly and counts edge crossings on a
 * horizontal line.
 */
namespace PE.GDI.IU
{
    using System.Collections;
    using System.Drawing;
	using System.Drawing.Text;
    using System.Drawing.Drawing2D;

    public class cArea:cBaseIU
    {
        public cArea()
        {
        }

		public cArea(string p_DefineStr)
		{
			// The base default constructor still runs first and resets style, width and colour;
			// cCrossPoints parses the definition string.
			this.CrossPoints = new cCrossPoints(p_DefineStr);
		}

        public override void Draw(Graphics p_Graphics,DrawMode p_DrawMode,cAxisCarrier p_AxisCarrier)
        {
			int Scale = p_AxisCarrier.Scale;
			Graphics g=p_Graphics;
            Brush brush = new SolidBrush(System.Drawing.Color.FromArgb(228,220,220));
            HatchBrush hbrush = new HatchBrush(HatchStyle.DottedDiamond,
                System.Drawing.Color.BlueViolet,System.Drawing.Color.FromArgb(228,220,220));

			cCrossPoints CrossPoints = this.CrossPoints;
			//计算各点的坐标：重新计算数组，括弧最小时只能是三角形

			//画多边形
			if(CrossPoints.Count>2)
			{
				// With fewer than three points there is no area, so nothing is filled and only the
				// brushes are disposed.
				Point[] pts=new Point[CrossPoints.Count];
				for(int i=0;i<CrossPoints.Count;i++)
				{
					int rowIndex=p_AxisCarrier.Cells.GetRowIndexByID(CrossPoints[i].RowID);
					int colIndex=p_AxisCarrier.Cells.GetColIndexByID(CrossPoints[i].ColID);
					cCellRect rc=p_AxisCarrier.GetCellRect(rowIndex,colIndex);

					pts[i].X=rc.Left;
					pts[i].Y=rc.Top;
				}

                // A selected area is filled with blue-violet hatching over the same grey as the
                // plain fill; every other mode fills solid grey.
                if (p_DrawMode == DrawMode.Selec)
                {
                    g.FillPolygon(hbrush, pts);
                }
                else
                {
                    g.FillPolygon(brush, pts);
                }
			}

            brush.Dispose();
            brush = null;
            hbrush.Dispose();
            hbrush = null;
        }

		public override bool Pick(Point p_point,cAxisCarrier p_AxisCarrier)
		{		
			bool b=false;
			ArrayList dots=new ArrayList();
			for(int i=0;i<CrossPoints.Count;i++)
			{
				Point a=p_AxisCarrier.GetPoint(CrossPoints[i].RowID,CrossPoints[i].ColID);
				int Ixh=i+1;
				if(i==CrossPoints.Count-1)
				{Ixh=0;}
				Point b1=p_AxisCarrier.GetPoint(CrossPoints[Ixh].RowID,CrossPoints[Ixh].ColID);

				// A point exactly on a vertex is picked without counting crossings.
				if(a.X==p_point.X && a.Y==p_point.Y)	{return true;}
				if(b1.X==p_point.X && b1.Y==p_point.Y)	{return true;}

				//跨点生成边界点集合：只要存在边界就应该计数，不能保证多边形为封闭状态
				Point Cross=cFun.GetCrossPoint_CrossLine_XLine(a,b1,p_point.Y);
				if(Cross.X>0 && Cross.Y>0 && Cross.Y <= Project.clsPub.Max(a.Y,b1.Y) && Cross.Y >= Project.clsPub.Min(a.Y,b1.Y))
				{
					dots.Add(Cross);
				}
			}

			//计算跨点后，主边在目标点的左侧、右侧的跨点个数--这是一个封闭的多边形
			int inum=0;int jnum=0;
			for(int i=0;i<dots.Count;i++)
			{
				Point a=(Point)dots[i];
				
				if(a.X < p_point.X){inum++;}//目标点左侧点个数
				else if(a.X > p_point.X){jnum++;}//目标点右侧点个数
			}

			// Example: for a square and a point inside it, the line through the point crosses one
			// edge on the left and one on the right, so inum is 1 and the point is picked. A point
			// to the left of the square gets two crossings on its right, so both counts are even
			// and Pick returns false.
			if(inum>0 && inum%2==1)
			{b=true;}
			else if(jnum > 0 && jnum%2==1)
			{b=true;}

			return b;
		}

		public override string ToString()
		{
			string s=CrossPoints.ToString();
			return s;
		}
    }
}
