/*
 * Computes expression strings and rounded values for two products: M_X1+M_X2+M_X3 across M_Y1, and
 * M_X2 across M_Y2. GetWffs_V multiplies both by M_H and appends extra terms chosen by the M_BKind
 * digits, using the same position and corner-pair scheme as clsSingleB_L but with different terms.
 * GetWffs_M gives the reduced area. GetWffs_M_Superhigh and GetWorkNumParaValue evaluate that area
 * through Project.clsPub.CalExpression.
 */
using System;
using Project;
using App;

namespace FenvoRo.B
{
	public class clsSingleB_T
	{
		public int M_X1;
		public int M_X2;
		public int M_X3;
		public int M_A1;
		public int M_A2;
		public int M_A3;
		public int M_A4;
		public int M_A5;
		public int M_A6;
		public int M_A7;
		public int M_A8;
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

		public clsSingleB_T()
		{
		}

		public string GetWffs_V()
		{
			string s_wffs="";
			double d_x1x2,d_x2,d_y1,d_y2,d_h;
			double d_x1,d_x3,d_a1,d_a3,d_a6,d_a8;
			double d_b1,d_b4,d_b6,d_v_a,d_v,d_v_sum=0;
			d_x1x2=(M_X1+M_X2+M_X3)/1000.0;
			d_x2=M_X2/1000.0;
			d_y1=M_Y1/1000.0;
			d_y2=M_Y2/1000.0;
			d_h=M_H/1000.0;
			// Example: M_X1=M_X3=500, M_X2=1000, M_Y1=600, M_Y2=400 and M_H=300 give
			// "2*0.6*0.3+1*0.4*0.3".
			s_wffs=d_x1x2.ToString()+"*"+d_y1.ToString()+"*"+d_h.ToString()+"+"+d_x2.ToString()+"*"+d_y2.ToString()+"*"+d_h.ToString();
			if(M_BKind!="")
			{
				d_x1=M_X1/1000.0;
				d_x2=M_X2/1000.0;
				d_x3=M_X3/1000.0;
				d_v_sum=0;
				if(M_BKind.Length>0 && M_BKind.Substring(0,1)=="1")
				{
					d_a1=M_A1/1000.0;
					d_a3=M_A3/1000.0;
					d_b4=M_B4/1000.0;
					// Position 0 adds M_A1 along M_Y1, M_A3 along M_Y2, and M_B4 across M_X1
					// adjusted by -M_A3+M_A1. Position 2 does the same on the M_X3 side with M_A8
					// and M_A6.
					d_v_a=d_y1*d_a1*d_h+d_y2*d_a3*d_h+(d_x1-d_a3+d_a1)*d_b4*d_h;
					d_v_sum+=d_v_a;
				}
				if(M_BKind.Length>1 && M_BKind.Substring(1,1)=="1")
				{
					d_b1=M_B1/1000.0;
					d_v=(d_x1+d_x2+d_x3)*d_b1*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>2 && M_BKind.Substring(2,1)=="1")
				{
					d_a8=M_A8/1000.0;
					d_a6=M_A6/1000.0;
					d_b4=M_B4/1000.0;
					d_v_a=d_y1*d_a8*d_h+d_y2*d_a6*d_h+(d_x3-d_a6+d_a8)*d_b4*d_h;
					d_v_sum+=d_v_a;
				}
				if(M_BKind.Length>3 && M_BKind.Substring(3,1)=="1")
				{
					d_x2=M_X2/1000.0;
					d_b6=M_B6/1000.0;
					// Position 3 spans only M_X2, while position 1 spans all three widths.
					d_v=d_x2*d_b6*d_h;
					d_v_sum+=d_v;
				}

				// Each neighbouring pair of '1' positions adds a corner block times M_H: 0-1 uses
				// M_A1*M_B1, 1-2 uses M_A8*M_B1, 2-3 uses M_A6*M_B6, and 3-0 uses M_A3*M_B6.
				if(M_BKind.Length>1 && M_BKind.Substring(0,1)=="1" && M_BKind.Substring(1,1)=="1")
				{
					d_a1=M_A1/1000.0;
					d_b1=M_B1/1000.0;
					d_v=d_a1*d_b1*d_h;
					d_v_sum+=d_v;
				}
				if(M_BKind.Length>2 && M_BKind.Substring(1,1)=="1" && M_BKind.Substring(2,1)=="1")
				{
					d_a8=M_A8/1000.0;
					d_b1=M_B1/1000.0;
					d_v=d_a8*d_b1*d_h;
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
					d_a3=M_A3/1000.0;
					d_b6=M_B6/1000.0;
					d_v=d_a3*d_b6*d_h;
					d_v_sum+=d_v;
				}

				// The total is rounded to three places and appended only when it is positive.
				d_v=System.Math.Round(d_v_sum,3);
				if(d_v>0)	s_wffs+="+"+d_v.ToString();
			}
			return s_wffs;
		}

		public string GetWffs_M()
		{
			string s_wffs="";
			double d_x1x2;
			double d_c;

			// M_A4 comes off both widths, and M_B3 moves from the first span to the second. For
			// example, M_Y1=600, M_Y2=400, M_B3=50 with the other subtrahends at zero give spans
			// of 0.55 and 0.45.
			d_x1x2=(M_X1+M_X2+M_X3-M_A2-M_A4)/1000.0;
			d_c=(M_Y1-M_B2-M_B3)/1000.0;
			s_wffs=d_x1x2.ToString()+"*"+d_c.ToString();
			d_c=(M_X2-M_A4-M_A5)/1000.0;
			s_wffs+="+"+d_c.ToString()+"*"+((M_Y2+M_B3-M_B5)/1000.0).ToString();

			return s_wffs;
		}

		public string GetWffs_M_Superhigh(string p_caleKind)
		{
			string s_wffs="";
			double d_height,d_ms;
			int i_ms;
			d_height=Project.clsPub.ToDouble(p_caleKind);
			// Returns "" unless (M_Hc-M_H)/1000 exceeds the parsed p_caleKind.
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
			// S0_B evaluates the GetWffs_M string. Sz_B is the area of both base products without
			// M_H. Any other code gives 0.
			if(p_paraCode=="S0_B")
			{
				string s_wffs=GetWffs_M();
				d_workNumValue=Project.clsPub.ToDouble(Project.clsPub.CalExpression(s_wffs));
			}
			else if(p_paraCode=="Sz_B")
			{
				double d_x1x2,d_x2,d_y1,d_y2;
				d_x1x2=(M_X1+M_X2+M_X3)/1000.0;
				d_x2=M_X2/1000.0;
				d_y1=M_Y1/1000.0;
				d_y2=M_Y2/1000.0;
				d_workNumValue=d_x1x2*d_y1+d_x2*d_y2;
			}
			return Math.Round(d_workNumValue,3);
		}
	}
}
