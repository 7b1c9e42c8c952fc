/*
 * Describes one rectangular block of grid cells that is parsed from a comma-separated record and
 * written back to one, and paints a line figure for it over a C1FlexGrid. The constructor reads
 * the bounds, counts and tag from the record. ToString writes the same nine fields in the same
 * order, so its output parses back into an equal object. Draw first adds up the cell sizes the
 * block spans, then picks the figure from Kind; a Kind it does not recognise paints nothing. All
 * coordinates come from the grid's current cell rectangles, so a figure matches the grid only
 * until the grid scrolls or resizes.
 */
using System;
using System.Drawing;

namespace PE.ViewCell
{
	/// <summary>
	/// clsCell 的摘要说明。
	/// </summary>
	public class clsCellJ
	{
		public  string Kind = "";
		public int Row1 = 0;
		public int Col1 = 0;
		public int Row2 = 0;
		public int Col2 = 0;
		/// <summary>
		/// Count of repeated lines for LaJin_X and LaJin_Y, or of boxes for GuJin_In_X and
		/// GuJin_In_Y; the other kinds ignore it.
		/// </summary>
		public int Num  =0;
		/// <summary>
		/// The width or height is split into Num_ZJ - 1 equal integer steps for the inner boxes.
		/// </summary>
		public int Num_ZJ = 0;
		public int Num_In = 0;//内部连接的竖线







		/// <summary>
		/// Used only by GuJin and the GuJin_Half kinds.
		/// </summary>
		public int  OutLen = 0;//轮廓线内缩


        /// <summary>
        /// Optional ninth record field; the LaJin kinds print it as a label when it is not empty.
        /// </summary>
        public string TagStr = "";
        
		public clsCellJ()
		{
		}
		/// <summary>
		/// A record with fewer than eight fields leaves every field at its default. Only the ninth
		/// field is read into TagStr, so any text after a further comma is dropped.
		/// </summary>
		public clsCellJ(string p_Str)
		{
			//p_str = 类型，起始行，起始列，结束行，结束列，数量,总间隔数量,间隔内数量  //g_x_x_x1_x置位，正向，负向
			string[] strs = p_Str.Split(',');
			if(strs.Length>7)
			{
				this.Kind = strs[0];
				this.Row1 = Project.clsPub.ToInt(strs[1]);
				this.Col1 = Project.clsPub.ToInt(strs[2]);				
				this.Row2 = Project.clsPub.ToInt(strs[3]);
				this.Col2 = Project.clsPub.ToInt(strs[4]);
				this.Num  = Project.clsPub.ToInt(strs[5]);
				this.Num_ZJ = Project.clsPub.ToInt(strs[6]);
				this.Num_In = Project.clsPub.ToInt(strs[7]);
				if(strs.Length>8)
				{
					this.TagStr = strs[8];
				}
			}
		}
		public void Draw(C1.Win.C1FlexGrid.C1FlexGrid p_Grid)
		{
			// Creates a Graphics for this one call, and the using block disposes it.
			using (Graphics g = p_Grid.CreateGraphics())
			{
				Draw(p_Grid,g);
			}
		}
		public void Draw(C1.Win.C1FlexGrid.C1FlexGrid p_Grid,Graphics p_Graphics)
		{
			Graphics g = p_Graphics;
			// The whole figure is skipped when its top-left cell is scrolled above or to the left
			// of the visible area, even if the rest of the block is still visible.
			if(Row1<p_Grid.TopRow || Col1<p_Grid.LeftCol )
				return;
			int width  =0;
			int height =0;
			// width adds the column widths along Row1 and height adds the row heights down Col1;
			// for example, Col1=2 and Col2=4 with 50-pixel columns gives width 150.
			for( int i = Col1;i<=Col2;i++)
			{
				width = width + p_Grid.GetCellRect(Row1,i).Width;
			}
            
			for( int i = Row1;i<=Row2;i++)
			{
				height = height + p_Grid.GetCellRect(i,Col1).Height;
			}
            
			if(this.Kind == "GuJin")
			{
				Pen myPen = new Pen(Color.Red,1);
                

				// Inset 2+OutLen at the top-left, while the size shrinks by 6+OutLen, so the right
				// and bottom margins stay at 4 pixels whatever OutLen is.
				g.DrawRectangle(myPen,p_Grid.GetCellRect(Row1,Col1).Left+2+OutLen,p_Grid.GetCellRect(Row1,Col1).Top+2+OutLen,width-6-OutLen,height-6-OutLen);//控制线

				int x= p_Grid.GetCellRect(Row1,Col2).Left+p_Grid.GetCellRect(Row1,Col2).Width-4;//绘制整切箭头
				int y= p_Grid.GetCellRect(Row1,Col1).Top+2+OutLen;
				g.DrawLine(myPen,x-2,y,x-2-4,y+4);
				g.DrawLine(myPen,x,y+2,x-4,y+2+4);
				
				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "LaJin_X")
			{
				//获得拉筋矩形的坐标		
				Pen myPen = new Pen(Color.DarkRed,1);

				int x = p_Grid.GetCellRect(Row1,Col1).Left+2;
				int y = p_Grid.GetCellRect(Row1,Col1).Top+2;
				// Lines are 6 pixels apart, starting at y+6; Num=3 gives lines at y+6, y+12 and
				// y+18, each with a 4-pixel diagonal hook at both ends.
				for (int i = 1;i<=this.Num;i++)
				{
					//绘制拉筋符号
					g.DrawLine(myPen,x,y+i*6,x+width-6,y+i*6);
					g.DrawLine(myPen,x,y+i*6,x+4,y+i*6+4);
					g.DrawLine(myPen,x+width-6,y+i*6,x+width-6-4,y+i*6+4);
				}
				
				if(this.TagStr!="")
				{
					SolidBrush myBrush = new SolidBrush(Color.DarkOrchid);
					g.DrawString(this.TagStr,new Font("宋体",8),myBrush,x,y);
				}
				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "LaJin_Y")
			{
				//获得拉筋的数量和矩形的坐标
				Pen myPen = new Pen(Color.DarkRed,1);

				int x = p_Grid.GetCellRect(Row1,Col1).Left+2;
				int y = p_Grid.GetCellRect(Row1,Col1).Top+2;
				// Vertical form of LaJin_X: lines at x+6, x+12 and so on, hooked at top and
				// bottom, with the tag at the bottom-left.
				for (int i = 1;i<=this.Num;i++)
				{
					//绘制拉筋符号
					g.DrawLine(myPen,x+i*6,y,x+i*6,y+height-6);
					g.DrawLine(myPen,x+i*6,y,x+i*6+4,y+0+4);
					g.DrawLine(myPen,x+i*6,y+height-6,x+i*6+4,y+height-6-4);
				}
				if(this.TagStr!="")
				{
					SolidBrush myBrush = new SolidBrush(Color.Red);
					g.DrawString(this.TagStr,new Font("宋体",8),myBrush,x,y+height-6);
				}
				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "GuJin_Half2")
			{
				//获得拉筋半整切的数量和矩形的坐标
				Pen myPen = new Pen(Color.Red,1);
                
				int x1= p_Grid.GetCellRect(Row1,Col1).Left+2+OutLen;//左边
				int y1= p_Grid.GetCellRect(Row1,Col1).Top+2+OutLen;//上边
				// The right edge is Col2's right side minus 6; the top and left edges each end in
				// a 4-pixel hook.
				int xx1= p_Grid.GetCellRect(Row1,Col2).Left+p_Grid.GetCellRect(Row1,Col2).Width-4-2;//右边
				g.DrawLine(myPen,x1,y1,xx1,y1);
				g.DrawLine(myPen,xx1,y1,xx1-4,y1+4);

				// The bottom is taken from Row2's own rectangle, not from the summed height.
				int yy2= p_Grid.GetCellRect(Row2,Col2).Top+p_Grid.GetCellRect(Row2,Col2).Height-4-2;//下边
				g.DrawLine(myPen,x1,y1,x1,yy2);
				g.DrawLine(myPen,x1,yy2,x1+4,yy2-4);

				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "GuJin_Half3")//左右两个半整切，右上，左下
			{
				//获得拉筋半整切的数量和矩形的坐标
				Pen myPen = new Pen(Color.Red,1);

				int x1= p_Grid.GetCellRect(Row1,Col1).Left+2+OutLen;//左边
				int y1= p_Grid.GetCellRect(Row1,Col1).Top+2+OutLen;//上边
				int xx1= p_Grid.GetCellRect(Row1,Col2).Left+p_Grid.GetCellRect(Row1,Col2).Width-4-2;//右边
				g.DrawLine(myPen,x1,y1,xx1,y1);
                
				int yy2= p_Grid.GetCellRect(Row2,Col2).Top+p_Grid.GetCellRect(Row2,Col2).Height-4-2;//下边
				g.DrawLine(myPen,x1,y1,x1,yy2);
				g.DrawLine(myPen,x1,yy2,x1+4,yy2-4);

				// A right edge hooked at its bottom like the left edge; no bottom edge is drawn.
				g.DrawLine(myPen,xx1,y1,xx1,yy2);
				g.DrawLine(myPen,xx1,yy2,xx1-4,yy2-4);
				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "GuJin_Half3-1")//左右两个半整切，左上，右下
			{
				//获得拉筋半整切的数量和矩形的坐标
				Pen myPen = new Pen(Color.Red,1);

				int x1= p_Grid.GetCellRect(Row1,Col1).Left+2+OutLen;//左边
				int y1= p_Grid.GetCellRect(Row1,Col1).Top+2+OutLen;//上边
				int xx1= p_Grid.GetCellRect(Row1,Col2).Left+p_Grid.GetCellRect(Row1,Col2).Width-4-2;//右边
				g.DrawLine(myPen,x1,y1,xx1,y1);
                
				int yy2= p_Grid.GetCellRect(Row2,Col2).Top+p_Grid.GetCellRect(Row2,Col2).Height-4-2;//下边
				g.DrawLine(myPen,x1,y1,x1,yy2);
				g.DrawLine(myPen,xx1,y1,xx1-4,y1+4);

				// A bottom edge replaces the right edge, with hooks at the top-right and
				// bottom-right ends.
				g.DrawLine(myPen,x1,yy2,xx1,yy2);
				g.DrawLine(myPen,xx1,yy2,xx1-4,yy2-4);
				myPen.Dispose();
				myPen = null;
			}
			else if(this.Kind == "GuJin_In_X")
			{
				// Both must exceed 1, since Num_ZJ-1 is a divisor and Num_In-1 sets the box size.
				if(this.Num_ZJ>1 && this.Num_In>1)
				{
					//x+(x2-x1)*(I-1)/(m-1)+w*(I-1)/(m-1)

					Pen myPen = new Pen(Color.DarkRed,1);
					
					int w = width/(this.Num_ZJ-1);
					// The division runs first: width 300, Num_ZJ 7 and Num_In 3 give w=50 and
					// w1=100, so box 0 starts at x+50, box 1 at x+200, and a gap of w is left
					// before each box.
					int w1 = width/(this.Num_ZJ-1)*(this.Num_In-1);
					for(int i=0;i<Num;i++)
					{
						int x = p_Grid.GetCellRect(Row1,Col1).Left;
						int y = p_Grid.GetCellRect(Row1,Col1).Top+2;
						g.DrawRectangle(myPen,x+w+i*(w1+w),y,w1,height-6);//控制线

						x = x+w+i*(w1+w)+w1;//绘制整切箭头
						g.DrawLine(myPen,x-2,y,x-2-4,y+4);
						g.DrawLine(myPen,x,y+2,x-4,y+2+4);
					}
					myPen.Dispose();
					myPen = null;
				}
			}
			else if(this.Kind == "GuJin_In_Y")
			{
				if(this.Num_ZJ>1 && this.Num_In>1)
				{
					//x+(x2-x1)*(I-1)/(m-1)+w*(I-1)/(m-1)

					Pen myPen = new Pen(Color.DarkRed,1);
					
					// Same spacing as GuJin_In_X applied to height; each box spans the block's
					// width and has its arrow at the right end of its top edge.
					int w = height/(this.Num_ZJ-1);
					int w1 = height/(this.Num_ZJ-1)*(this.Num_In-1);
					for(int i=0;i<Num;i++)
					{
						int x = p_Grid.GetCellRect(Row1,Col1).Left+2;
						int y = p_Grid.GetCellRect(Row1,Col1).Top;
						g.DrawRectangle(myPen,x,y+w+i*(w1+w),width-6,w1);//控制线

						x = x+width-6;//绘制整切箭头
						y = y+w+i*(w1+w);
						g.DrawLine(myPen,x-2,y,x-2-4,y+4);
						g.DrawLine(myPen,x,y+2,x-4,y+2+4);
					}
					myPen.Dispose();
					myPen = null;
				}
			}
		}
		public override string ToString() 
		{
			string str = this.Kind+","+this.Row1.ToString()+","+this.Col1.ToString()+","+this.Row2.ToString()+","+this.Col2.ToString()+","+this.Num.ToString()+","+ this.Num_ZJ.ToString()+","+this.Num_In.ToString()+","+this.TagStr;
			return str;
		}

	}
}
