/*
 * Computes expression strings and rounded values for two products: M_X1 across M_Y1+M_Y2, and M_X2
 * across M_Y2. GetWffs_V multiplies both by M_H and adds extra terms chosen by the digits of
 * M_BKind. GetWffs_M builds a reduced two-term area. GetWffs_M_Superhigh and the S0_B code of
 * GetWorkNumParaValue pass that area string to Project.clsPub.CalExpression.
 */
using System;
using Project;
using App;

namespace FenvoRo.B
{
	public class clsSingleB_L
	{
		public int M_X1;
		public int M_X2;
		public int M_A1;
		public int M_A2;
		public int M_A3;
		public int M_A4;
		public int M_A5;
		public int M_A6;
		public int M_Y1;
		public int M_Y2;
		public int M_B1;
		public int M_B2;
		public int M_B3;
		public int M_B4;
		public int M_B5;
		public int M_B6;
		public int M_H;
		public int M_Hc;
		public string M_BKind="";

		public clsSingleB_L()
		{
		}

		public string GetWffs_V()
		{
			string s_wffs="";
			double d_x1,d_x2,d_yUp,d_yDown,d_h;
			double d_a1,d_a3,d_a4,d_a6,d_b1,d_b3,d_b6,d_v_a,d_v,d_v_sum=0;
			d_x1=M_X1/1000.0;
			d_x2=M_X2/1000.0;
			d_yUp=(M_Y1+M_Y2)/1000.0;
			d_yDown=M_Y2/1000.0;
			d_h=M_H/1000.0;
			// Example: M_X1=1000, M_Y1=500, M_Y2=800, M_X2=600 and M_H=400 give
			// "1*1.3*0.4+0.6*0.8*0.4".
			s_wffs=d_x1.ToString()+"*"+d_yUp.ToString()+"*"+d_h.ToString()+"+"+d_x2.ToString()+"*"+d_yDown.ToString()+"*"+d_h.ToString();
			if(M_BKind!="")
			{
				d_x1=M_X1/1000.0;
				d_x2=M_X2/1000.0;
				d_v_sum=0;
				// Each of the four M_BKind positions adds a volume term when it is '1'. The Length
				// checks let a shorter string skip the positions it lacks instead of throwing.
				if(M_BKind.Length>0 && M_BKind.Substring(0,1)=="1")
				{
					d_a1=M_A1/1000.0;
					d_a3=M_A3/1000.0;
					d_v_a=(d_yUp+d_yDown)*d_a1*d_h;
					d_v_sum+=d_v_a;
				}
				if(M_BKind.Length>1 && M_BKind.Substring(1,1)=="1")
				{
					d_b1=M_B1/1000.0;
					d_v=(d_x1+d_x2)*d_b1*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>2 && M_BKind.Substring(2,1)=="1")
				{
					d_a4=M_A4/1000.0;
					d_a6=M_A6/1000.0;
					d_b3=M_B3/1000.0;
					// This term has three parts: M_A4 across the upper span, M_A6 across the lower
					// span, and M_B3 across M_X2 adjusted by -M_A4+M_A6.
					d_v_a=d_yUp*d_a4*d_h+d_yDown*d_a6*d_h+(d_x2-d_a4+d_a6)*d_b3*d_h;
					d_v_sum+=d_v_a;
				}
				if(M_BKind.Length>3 && M_BKind.Substring(3,1)=="1")
				{
					d_b6=M_B6/1000.0;
					d_v=(d_x1+d_x2)*d_b6*d_h;
					d_v_sum+=d_v;
				}

				// When two neighbouring positions (0-1, 1-2, 2-3 or 3-0) are both '1', the corner
				// block between them is added as well, for example M_A1*M_B1*M_H.
				if(M_BKind.Length>1 && M_BKind.Substring(0,1)=="1" && M_BKind.Substring(1,1)=="1")
				{
					d_a1=M_A1/1000.0;
					d_b1=M_B1/1000.0;
					d_v=d_a1*d_b1*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>2 && M_BKind.Substring(1,1)=="1" && M_BKind.Substring(2,1)=="1")
				{
					d_a4=M_A4/1000.0;
					d_b1=M_B1/1000.0;
					d_v=d_a4*d_b1*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>3 && M_BKind.Substring(2,1)=="1" && M_BKind.Substring(3,1)=="1")
				{
					d_a6=M_A6/1000.0;
					d_b6=M_B6/1000.0;
					d_v=d_a6*d_b6*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>3 && M_BKind.Substring(0,1)=="1" && M_BKind.Substring(3,1)=="1")
				{
					d_a1=M_A1/1000.0;
					d_b6=M_B6/1000.0;
					d_v=d_a1*d_b6*d_h;
					d_v_sum+=d_v;
				}

				// The extra total is rounded to three places and appended as a plain number only
				// when it is positive. A zero total leaves the base expression unchanged.
				d_v_sum=Math.Round(d_v_sum,3);
				if(d_v_sum>0)	s_wffs+="+"+d_v_sum.ToString();
			}
			return s_wffs;
		}

		public string GetWffs_M()
		{
			string s_wffs="";
			double d_x1x2;
			double d_c;

			// M_A3 comes off the first width but is added to the second. M_B5 comes off both
			// spans.
			d_x1x2=(M_X1-M_A2-M_A3)/1000.0;
			d_c=(M_Y1+M_Y2-M_B2-M_B5)/1000.0;
			s_wffs=d_x1x2.ToString()+"*"+d_c.ToString();
			d_c=(M_X2+M_A3-M_A5)/1000.0;
			s_wffs+="+"+d_c.ToString()+"*"+((M_Y2-M_B4-M_B5)/1000.0).ToString();

			return s_wffs;
		}

		public string GetWffs_M_Superhigh(string p_caleKind)
		{
			string s_wffs="";
			double d_height,d_ms;
			int i_ms;
			d_height=Project.clsPub.ToDouble(p_caleKind);
			// Same threshold rule as the other shapes: returns "" unless (M_Hc-M_H)/1000 exceeds
			// the parsed p_caleKind.
			d_ms=(M_Hc-M_H)/1000.0;
			if(d_ms>d_height)
			{
				i_ms=Project.clsPub.JW((d_ms-d_height)/3.0);
				d_ms=Project.clsPub.ToDouble(Project.clsPub.CalExpression(GetWffs_M()));
				d_ms=Math.Round(d_ms,3);
				s_wffs=d_ms.ToString()+"*"+i_ms.ToString();
			}
			return s_wffs;
		}

		public double GetWorkNumParaValue(string p_paraCode)
		{
			double d_workNumValue=0;
			// S0_B evaluates the GetWffs_M string. Sz_B is the area of the two base products
			// without M_H. Any other code gives 0.
			if(p_paraCode=="S0_B")
			{
				string s_wffs="";
				s_wffs=GetWffs_M();
				d_workNumValue=Project.clsPub.ToDouble(Project.clsPub.CalExpression(s_wffs));
			}
			else if(p_paraCode=="Sz_B")
			{
				double d_x1,d_x2,d_yUp,d_yDown;
				d_x1=M_X1/1000.0;
				d_x2=M_X2/1000.0;
				d_yUp=(M_Y1+M_Y2)/1000.0;
				d_yDown=M_Y2/1000.0;
				d_workNumValue=d_x1*d_yUp+d_x2*d_yDown;
			}
			return Math.Round(d_workNumValue,3);
		}
	}
}
