/*
 * Computes expression strings and rounded values of the form (M_X + M_X_Up) * M_Y / 2, with each
 * size divided by 1000. GetWffs_V multiplies that by M_H after enlarging the sizes according to
 * the M_BKind digits. GetWffs_M, GetWffs_M_Superhigh and the S0_B code use reduced widths and a
 * reduced depth. The Sz_B code uses the unadjusted sizes.
 */
using System;
using Project;
using App;

namespace FenvoRo.B
{
	public class clsSingleB_echelo
	{
		public int M_X1;
		public int M_X2;
		public int M_X3;
		public int M_X4;
		public int M_X;
		public int M_X_Up;
		public int M_Y1;
		public int M_Y2;
		public int M_Y3;
		public int M_Y4;
		public int M_Y;
		public int M_H;
		public int M_Hc;
		public string M_BKind="";

		public clsSingleB_echelo()
		{
		}

		public string GetWffs_V()
		{
			string s_wffs="";
			double d_x,d_xUp,d_y,d_h;
			d_x=M_X/1000.0;
			d_xUp=M_X_Up/1000.0;
			d_y=M_Y/1000.0;
			d_h=M_H/1000.0;
			if(M_BKind!="")
			{
				// Positions 0 and 2 widen both M_X and M_X_Up, by M_X1 and M_X4 respectively.
				// Positions 1 and 3 lengthen M_Y, by M_Y1 and M_Y4. Example: M_X=3000,
				// M_X_Up=2000, M_Y=1000, M_H=500, kind "1000" and M_X1=100 give
				// "(3.1+2.1)*1/2*0.5".
				if(M_BKind.Length>0 && M_BKind.Substring(0,1)=="1")
				{
					d_x+=M_X1/1000.0;
					d_xUp+=M_X1/1000.0;
				}
				if(M_BKind.Length>1 && M_BKind.Substring(1,1)=="1")
				{
					d_y+=M_Y1/1000.0;
				}
				if(M_BKind.Length>2 && M_BKind.Substring(2,1)=="1")
				{
					d_x+=M_X4/1000.0;
					d_xUp+=M_X4/1000.0;
				}
				if(M_BKind.Length>3 && M_BKind.Substring(3,1)=="1")
				{
					d_y+=M_Y4/1000.0;
				}
			}
			s_wffs="("+d_x.ToString()+"+"+d_xUp.ToString()+")*"+d_y.ToString()+"/2*"+d_h.ToString();
			return s_wffs;
		}

		public string GetWffs_M()
		{
			string s_wffs="";
			double d_y;
			double d_x23,d_xUp23;
			// M_X2 and M_X3 come off both widths, and M_Y2 and M_Y3 come off the depth.
			d_y=(M_Y-M_Y2-M_Y3)/1000.0;
			d_x23=(M_X-M_X2-M_X3)/1000.0;
			d_xUp23=(M_X_Up-M_X2-M_X3)/1000.0;
			s_wffs="("+d_x23.ToString()+"+"+d_xUp23.ToString()+")*"+d_y.ToString()+"/2";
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
			double d_x,d_xUp,d_y,d_x23,d_xUp23;
			// S0_B computes the GetWffs_M formula directly as a number. Sz_B uses the unadjusted
			// sizes without M_H. Any other code gives 0.
			if(p_paraCode=="S0_B")
			{
				d_y=(M_Y-M_Y2-M_Y3)/1000.0;
				d_x23=(M_X-M_X2-M_X3)/1000.0;
				d_xUp23=(M_X_Up-M_X2-M_X3)/1000.0;
				d_workNumValue=(d_x23+d_xUp23)*d_y/2.0;
			}
			else if(p_paraCode=="Sz_B")
			{
				d_x=M_X/1000.0;
				d_xUp=M_X_Up/1000.0;
				d_y=M_Y/1000.0;
				d_workNumValue=(d_x+d_xUp)*d_y/2.0;
			}
			return Math.Round(d_workNumValue,3);
		}
	}
}
