/*
 * Holds the dimensions, in millimetres, of a member made of sloped and vertical layers, and writes
 * its concrete volume and formwork area as expression strings in metres. Both methods first divide
 * every field by 1000, then round each part to 3 decimals and join the parts into one sum. When H1
 * is zero they switch to a simpler vertical-only form written out term by term.
 */
using System;

using Project;

namespace PE.CaleWorkNum
{
	/// <summary>
	/// 8字尺寸
	/// </summary>
	public class clsModel_8
	{
		#region 公共字段
		
		// 一层的尺寸
		public int X1=0;
		public int X2=0;
		public int X3=0;
		public int X4=0;

		// 二层的尺寸
		public int X5=0;
        public  int X6=0;
        public  int X7=0;
        public  int X8=0;

        // 三层的尺寸
		public int Y1=0;
		public int Y2=0;

		// 四层的尺寸
		public int Z1=0;
		public int Z2=0;
		public int Z3=0;
		public int Z4=0;

		// 五层的尺寸
		public int Z5=0;
		public int Z6=0;
		public int Z7=0;
		public int Z8=0;

		// 高度
		public int H1=0;
		public int H2=0;

		// 底宽
		public int B=0;

		// 底长
		public int L=0;

		// 顶宽
		public int B1=0;

		// 顶长
		public int L1=0;
		#endregion

		#region 构造函数

		public clsModel_8()
		{
		}

		#endregion

		#region 公共方法
		/// <summary>
		/// 得到体积计算式
		/// </summary>
		/// <returns></returns>
		public string GetWffs_V()
		{
			double x1 = (double)(X1)/1000;
			double x2 = (double)(X2)/1000;
			double x3 = (double)(X3)/1000;
			double x4 = (double)(X4)/1000;

			double x5 = (double)(X5)/1000;
            double x6 = (double)(X6) / 1000;
            double x7 = (double)(X7) / 1000;
            double x8 =(double)(X8)/1000 ;

			double y1 = (double)(Y1)/1000;
			double y2 = (double)(Y2)/1000;

			double z1 = (double)(Z1)/1000;
			double z2 = (double)(Z2)/1000;
			double z3 = (double)(Z3)/1000;
			double z4 = (double)(Z4)/1000;
			double z5 = (double)(Z5)/1000;
			double z6 = (double)(Z6)/1000;
			double z7 = (double)(Z7)/1000;
            double z8 = (double)(Z8) / 1000;

            double h11 = (double)(H1) / 1000;
            double h2 = (double)(H2) / 1000;

            double b = (double)(B) / 1000;

            double l = (double)(L) / 1000;

            double b1 = (double)(B1) / 1000;

            double l1 = (double)(L1) / 1000;

			// 第一层体积
			double t5_1 = Math.Round((2.0*b*x1 + y2*x1 + b*y1 + 2.0*y1*y2)*h11/6,3);

			// 第二层体积
			double t5_2 = Math.Round((y2 + x7 + b)*h11*l1/6,3);

			// The sloped layer volumes above follow the prismoid form
			// h/6·[(2b+y2)·x1+(b+2·y2)·y1]. Here the plan area is rounded to 3 decimals before
			// multiplying by h2, so the product itself is not rounded.
			double t5 = Math.Round((x5 + l) * b1 + l * x7,3) * h2;
			// Volume is the first sloped part plus twice the second plus the vertical part.
			string wzlzs = t5_1 + "+" + t5_2 + "*2+" + t5;
			if (h11 == 0)
			{
				wzlzs = "(" + x5 + "+" + l + ")*" + b1 + "*" + h2 + "+" + l + "*" + x7 + "*" + h2;
				if (x7 == 0)
				{
					// With H1 of zero only the vertical part is written, expanded: X5 1000, L
					// 2000, B1 500, H2 300 and X7 0 give "(1+2)*0.5*0.3".
					wzlzs = "(" + x5 + "+" + l + ")*" + b1 + "*" + h2;
				}
			}
			return wzlzs;
		}

        /// <summary>
        /// 得到模板计算式
        /// </summary>
        /// <returns></returns>
		public string GetWffs_M()
		{
			double x1 = (double)(X1)/1000;
			double x2 = (double)(X2)/1000;
			double x3 = (double)(X3)/1000;
			double x4 = (double)(X4)/1000;
			double x5 = (double)(X5)/1000;
			double x6 = (double)(X6)/1000;
			double x7 =	(double)(X7)/1000;
			double x8 = (double)(X8)/1000;

			double y1 = (double)(Y1)/1000;
			double y2 = (double)(Y2)/1000;

			double z1 = (double)(Z1)/1000;
			double z2 = (double)(Z2)/1000;
			double z3 = (double)(Z3)/1000;
			double z4 = (double)(Z4)/1000;
			double z5 =	(double)(Z5)/1000;
			double z6 = (double)(Z6)/1000;
			double z7 = (double)(Z7)/1000;
			double z8 = (double)(Z8)/1000;

			double h1 =	(double)(H1)/1000;
			double h2 = (double)(H2)/1000;

			// 底宽
			double b = (double)(B)/1000;

			// 底长
			double l = (double)(L)/1000;

			// 顶宽
			double b1 =	(double)(B1)/1000;

			// 顶长
			double l1 =	(double)(L1)/1000;

			// Slant length of a sloped face by Pythagoras: rise h1 over a run of l1 + (l - 2·l1 -
			// y1)/2.
			double h_b_l = Math.Round(Math.Sqrt(h1*h1 + (l1 + ((l - (l1 * 2) - y1) / 2.0))*(l1 + ((l - (l1 * 2) - y1) / 2.0))),3);
			// 第一层模板
			double t5_1 = Math.Round((y2 + x7) * (h_b_l) / 2,3);

			// Same slant on the other side, built from b, b1 and y2.
			double h_s_b = Math.Round(Math.Sqrt(h1*h1 + (b1 + ((b - (b1 * 2) - y2) / 2.0))*(b1 + ((b - (b1 * 2) - y2) / 2.0))),3);
			// 第二层模板
			double t5_2 = Math.Round((x5 + y1) * (h_s_b)/ 2,3);

			// 三角形面模板
			double p_667 = (x6 + z6 + z7) / 2.0;
			// Heron's formula on sides x6, z6 and z7; the three must satisfy the triangle
			// inequality, or the product under the root turns negative and Math.Sqrt gives NaN.
			double t5_3 = Math.Round(Math.Sqrt(p_667 * (p_667 - x6) * (p_667 - z6) * (p_667 - z7)),3);

			// 第七层模板

			double t5_5 = Math.Round((x1 + x2 + x3 + x4 + x5 + x6 + x7 + x8) * h2,3);

			// Formwork is two of each sloped face, four triangles, and the perimeter x1 to x8
			// times h2.
			string wown_t5 = t5_1.ToString () + "*2+" + t5_3.ToString() + "*4+" + t5_2.ToString() + "*2+" + t5_5.ToString();
			if (h1 == 0)
			{
				// With H1 zero only vertical faces are counted: x1 twice, x2 four times and x3
				// twice; an x3 of zero drops its term.
				wown_t5 = "(" + x1.ToString () + "*2+" + x2.ToString () + "*4+" + x3.ToString () + "*2)*" + h2.ToString ();
				if (x3 == 0)
				{
					wown_t5 = "(" + x1.ToString () + "*2+" + x2.ToString () + "*4)*" + h2.ToString ();
				}
			}
	
			return wown_t5;
		}

		#endregion


	
	}
}
