/*
 * Builds arithmetic expression strings and rounded numbers from the integer sizes in the public
 * fields, each divided by 1000 before use. Callers fill the fields first. GetWffs_V returns a
 * three-factor product, GetWffs_M a reduced two-factor product, and GetWffs_M_Superhigh pairs the
 * evaluated reduced product with an integer. GetWorkNumParaValue returns numbers selected by a
 * code. Only GetWorkNumParaValue reads Kind_Cale; the GetWffs methods take their kind strings as
 * parameters.
 */
using System;
using Project;
using App;

namespace FenvoRo.B
{
	public class clsCakeB_WN
	{
		public int A1;
		public int A2;
		public int A3;
		public int A4;
		public int B1;
		public int B2;
		public int B3;
		public int B4;
		public int X;
		public int Y;
		public int H;
		public int Hc;
		public string Kind_Cale="";
		public string T_Concrete="";
		public string T_Template="";

		public clsCakeB_WN()
		{
		}

		/// <summary>
		/// A kind of "1" or "" gives X*Y*H. A four-character kind adjusts X and Y per position: '1'
		/// adds and '2' subtracts, and any other character leaves that side alone. Example: kind
		/// "1020" with X=2000, A1=100, A3=50, Y=1500 and H=500 gives "2.05*1.5*0.5".
		/// </summary>
		public string GetWffs_V(string p_caleKind)
		{
			string s_wffs="";
			double d_x=0,d_y=0,d_h;
			d_h=H/1000.0;
			if(p_caleKind=="1" || p_caleKind=="")
			{
				d_x=X/1000.0;
				d_y=Y/1000.0;
				s_wffs=d_x.ToString()+"*"+d_y.ToString()+"*"+d_h.ToString();
			}
			else if(p_caleKind.Length==4)
			{
				d_x=X;
				d_y=Y;
				if(p_caleKind.Substring(0,1)=="1")
				{
					d_x=X+A1;
				}
				else if(p_caleKind.Substring(0,1)=="2")
				{
					d_x=X-A2;
				}
				if(p_caleKind.Substring(1,1)=="1")
				{
					d_y=Y+B1;
				}
				else if(p_caleKind.Substring(1,1)=="2")
				{
					d_y=Y-B2;
				}
				if(p_caleKind.Substring(2,1)=="1")
				{
					d_x+=A4;
				}
				else if(p_caleKind.Substring(2,1)=="2")
				{
					d_x-=A3;
				}
				if(p_caleKind.Substring(3,1)=="1")
				{
					d_y+=B4;
				}
				else if(p_caleKind.Substring(3,1)=="2")
				{
					d_y-=B3;
				}
				d_x=d_x/1000.0;
				d_y=d_y/1000.0;
				s_wffs=d_x.ToString()+"*"+d_y.ToString()+"*"+d_h.ToString();
			}
			// A T_Concrete that starts with a minus is appended as it is; otherwise a '+' is put
			// in front, so "-0.2" gives "...-0.2" and "0.3" gives "...+0.3". If the kind matched
			// neither branch above, this suffix is all that is returned.
			if(T_Concrete!="")
			{
				if(T_Concrete.Substring(0,1)=="-")	s_wffs+=T_Concrete;
				else s_wffs+="+"+T_Concrete;
			}
			return s_wffs;
		}

		public string GetWffs_M(string p_caleKind)
		{
			string s_wffs;
			double d_x,d_y;
			// A2 and A3 both come off X, and B2 and B3 both come off Y. T_Template is then
			// appended with the same sign rule as in GetWffs_V.
			d_x=(X-A2-A3)/1000.0;
			d_y=(Y-B2-B3)/1000.0;
			s_wffs=d_x.ToString()+"*"+d_y.ToString();
			if(T_Template!="")
			{
				if(T_Template.Substring(0,1)=="-")	s_wffs+=T_Template;
				else s_wffs+="+"+T_Template;
			}
			return s_wffs;
		}

		public string GetWffs_M_Superhigh(string p_caleKind,string p_caleKind_MB)
		{
			string s_wffs="";
			double d_height,d_ms;
			int i_ms;
			d_height=Project.clsPub.ToDouble(p_caleKind);
			// Returns "" unless (Hc-H)/1000 exceeds the threshold parsed from p_caleKind. For
			// example, Hc=5200, H=500 and "3.6" give 4.7 > 3.6, so (4.7-3.6)/3.0 goes to JW. Its
			// integer result follows the evaluated GetWffs_M value, rounded to three places, as
			// "value*integer".
			d_ms=(Hc-H)/1000.0;
			if(d_ms>d_height)
			{
				i_ms=Project.clsPub.JW((d_ms-d_height)/3.0);
				d_ms=Project.clsPub.ToDouble(Project.clsPub.CalExpression(GetWffs_M(p_caleKind_MB)));
				d_ms=Math.Round(d_ms,3);
				s_wffs=d_ms.ToString()+"*"+i_ms.ToString();
			}
			return s_wffs;
		}

		public double GetSz()
		{
			double dX=X/1000.0;
			double dY=Y/1000.0;
			return Math.Round(dX*dY,3);
		}

		public double GetWorkNumParaValue(string p_paraCode)
		{
			double d_workNumValue=0;
			double dX=0,dY=0;
			// S0_B equals GetWffs_M without the template suffix and is 0 when Kind_Cale is "0".
			// Any code other than S0_B or Sq_B returns 0.
			if(p_paraCode=="S0_B")
			{
				if(Kind_Cale!="0")
				{
					dX=(X-A2-A3)/1000.0;
					dY=(Y-B2-B3)/1000.0;
					d_workNumValue=dX*dY;
				}
			}
			else if(p_paraCode=="Sq_B")
			{
				if(Kind_Cale=="1" || Kind_Cale=="")
				{
					dX=X/1000.0;
					dY=Y/1000.0;
				}
				else if(Kind_Cale.Length==4)
				{
					// Unlike GetWffs_V, only '1' digits change the size here, and '2' digits
					// subtract nothing. A Kind_Cale of any other length leaves both factors at 0.
					dX=X;
					dY=Y;
					if(Kind_Cale.Substring(0,1)=="1")	dX=X+A1;
					if(Kind_Cale.Substring(1,1)=="1")	dY=Y+B1;
					if(Kind_Cale.Substring(2,1)=="1")	dX+=A4;
					if(Kind_Cale.Substring(3,1)=="1")	dY+=B4;
					dX=dX/1000.0;
					dY=dY/1000.0;
				}
				d_workNumValue=dX*dY;
			}
			return Math.Round(d_workNumValue,3);
		}
	}
}
