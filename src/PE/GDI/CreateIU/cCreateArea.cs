/*
 * Lets the user outline a closed polygon by left-clicking grid cross points, and passes a finished
 * cArea of kind "B" to EndDraw once the outline returns to its first point. m_Step counts the
 * accepted clicks and m_CrossPoints holds the picked points in order. m_End is the last point, and
 * MouseMove's rubber band starts from it. IsCreating decides whether ReDraw and DrawStepUnit paint
 * anything. A right click cancels the outline: it repaints the temporary figures and resets the
 * state. Every screen position comes from cLine, which turns a point's RowID/ColID into the
 * top-left corner of its cell through cAxisCarrier.
 */
using System.Drawing;
using System.Windows.Forms;
using PE.GDI.IU;

namespace PE.GDI.CreateIU
{
	/// <summary>
	/// 钢筋边缘创建.
	/// </summary>
	public class cCreateArea : cBaseCreater
	{
		/// <summary>
		/// 当前创建步骤.
		/// </summary>
		private int m_Step = 0;

		/// <summary>
		/// 起点位置.
		/// </summary>
		private cCrossPoint m_Begin;
		/// <summary>
		/// 终点位置.
		/// </summary>
		private cCrossPoint m_End;

		/// <summary>
		/// 锚点集合.
		/// </summary>
		private cCrossPoints m_CrossPoints = new cCrossPoints();

		public cCreateArea()
		{
		}

		/// <summary>
		/// 鼠标左键按下.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_CrossPoint">cCrossPoint.</param>
		/// <param name="p_pos">Point.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		public override void LButtonDown( Graphics p_g, cCrossPoint p_CrossPoint, Point p_pos, cAxisCarrier p_AxisCarrier )
		{
			//判断一下是否点击的重复的位置
			for( int i = 1; i < this.m_CrossPoints.Count; i++ )
			{
				// The loop starts at index 1, so the first point may be clicked again to close the
				// outline. Any other repeated point returns here without counting a step or
				// drawing anything.
				if( this.m_CrossPoints[i].Comparing( p_CrossPoint ) )
				{
					return;
				}
			}

			this.m_Step++;
			
			//绘制已创建的部分
			this.DrawStepUnit_CrossPoint( p_g, p_AxisCarrier, p_CrossPoint );

			switch( this.m_Step )
			{
				// On the first accepted click the point is both the start and the end of the
				// chain. MovePos starts at the click, so the first band has no length.
				case 1:
					//起步阶段
					this.m_Begin = p_CrossPoint;
					this.m_End = p_CrossPoint;
					this.m_CrossPoints.Add( p_CrossPoint );
					this.MovePos = p_pos;
					this.IsCreating = true;
					break;

				default:
					//保存
					cLine l1 =  new cLine( this.m_End, p_CrossPoint );
					// The band from m_End to the old MovePos is drawn once more, the same step
					// MouseMove takes before moving it. Then the fixed segment from m_End to the
					// clicked point is drawn between the two cell corners.
					l1.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier, this.MovePos );
					l1.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier );
					l1 = null;

					// The click becomes the new chain end, so the next band and segment start from
					// it.
					this.m_End = p_CrossPoint;
					this.m_CrossPoints.Add( p_CrossPoint );
					this.MovePos = p_pos;

					// m_Step counts accepted clicks, so closing needs at least four: a triangle is
					// clicked as P0, P1, P2, P0, and m_Step reaches 4. Clicking P0 at step 2 or 3
					// only adds it as another point.
					if ( this.m_Begin.Comparing( p_CrossPoint ) && this.m_Step > 3 )
					{
						//清除显示的步骤
						this.DrawStepUnit( p_g, p_AxisCarrier );
						// DrawStepUnit above ran while IsCreating was still true. It paints
						// nothing once the flag is false, so the order of these steps matters.
						this.m_Step = 0;

						// The area is built from the point list's text before Clear empties it.
						// The list holds the start point twice, as its first and last entries.
						cArea area = new cArea( this.m_CrossPoints.ToString() );
						area.Kind = "B";
						this.m_CrossPoints.Clear();
						this.IsCreating = false;
						this.EndDraw( area );
					}
					break;
			}
		}

		/// <summary>
		/// 鼠标移动.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_pos">Point.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		public override void MouseMove( Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier )
		{
			// The band is a cLine whose two points are both m_End, drawn through the overload that
			// ends at a pixel, so it runs from m_End's cell corner to the mouse. It is drawn at
			// the old position, then at the new one.
			if ( this.m_Step > 0)
			{
				cLine pointData = new cLine( this.m_End, this.m_End );
				pointData.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier, this.MovePos );
				this.MovePos = p_pos;
				pointData.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier, this.MovePos );
				pointData = null;
			}
		}

		/// <summary>
		/// 鼠标右键按下.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_pos">Point.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		public override void RButtonDown( Graphics p_g, Point p_pos, cAxisCarrier p_AxisCarrier )
		{
			if ( this.m_Step > 0 )
			{
				// ReDraw repaints the segments, anchors and band exactly as they were drawn, and
				// the cancel relies on that repaint to take them off screen before the reset.
				this.ReDraw( p_g, p_AxisCarrier );
			}

			// m_Begin and m_End keep their values; the next first click overwrites them.
			this.m_Step = 0;
			this.m_CrossPoints.Clear();
			this.IsCreating = false;
		}

		/// <summary>
		/// 刷新.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		public override void ReDraw( Graphics p_g, cAxisCarrier p_AxisCarrier )
		{
			if ( this.IsCreating )
			{
				//清除显示的步骤
				this.DrawStepUnit( p_g, p_AxisCarrier );

				cLine pointData = new cLine( this.m_End, this.m_End );
				pointData.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier, this.MovePos );
				pointData = null;
			}
		}

		/// <summary>
		/// 绘制创建步骤.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		private void DrawStepUnit( Graphics p_g, cAxisCarrier p_AxisCarrier )
		{
			if ( this.IsCreating )
			{
				//绘制原始线段
				for( int i = 0; i < m_CrossPoints.Count-1; i++ )
				{
					cLine pointData = new cLine( m_CrossPoints[i], m_CrossPoints[i+1] );
					pointData.Draw( p_g, cLine.DrawMode.Drag, p_AxisCarrier );
					pointData = null;
				}

				//绘制原始锚点
				for( int i=0; i < this.m_CrossPoints.Count; i++ )
				{
					this.DrawStepUnit_CrossPoint( p_g, p_AxisCarrier, m_CrossPoints[i] );
				}
			}
		}

		/// <summary>
		/// 绘制步骤锚点.
		/// </summary>
		/// <param name="p_g">Graphics.</param>
		/// <param name="p_AxisCarrier">cAxisCarrier.</param>
		/// <param name="p_CrossPoint">cCrossPoint.</param>
		private void DrawStepUnit_CrossPoint( Graphics p_g, cAxisCarrier p_AxisCarrier, cCrossPoint p_CrossPoint )
		{ 
			// The pixel overload ignores this cLine's own points and only strokes the four diamond
			// edges passed to it.
			cLine pointData = new cLine( p_CrossPoint, p_CrossPoint);
			cCellRect cr = p_AxisCarrier.GetCellRect( p_AxisCarrier.Cells.GetRowIndexByID( p_CrossPoint.RowID ), p_AxisCarrier.Cells.GetColIndexByID( p_CrossPoint.ColID ) );
			int x = cr.Left;
			int y = cr.Top;
			// len is the diamond's half-diagonal in pixels: a cell corner at (100,50) gives the
			// vertices (92,50), (100,42), (108,50) and (100,58).
			int len = 8;
			pointData.Draw( p_g, cLine.DrawMode.StepDraw, p_AxisCarrier, new Point( x-len,y ), new Point( x, y-len ) );
			pointData.Draw( p_g, cLine.DrawMode.StepDraw, p_AxisCarrier, new Point( x+len,y ), new Point( x, y-len ) );
			pointData.Draw( p_g, cLine.DrawMode.StepDraw, p_AxisCarrier, new Point( x-len,y ), new Point( x, y+len ) );
			pointData.Draw( p_g, cLine.DrawMode.StepDraw, p_AxisCarrier, new Point( x+len,y ), new Point( x, y+len ) );

			pointData = null;
		}
	}
}
