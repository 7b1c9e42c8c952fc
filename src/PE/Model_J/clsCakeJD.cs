/*
 * Builds rebar records and quantity formula strings for a block whose dimensions callers must
 * first write into the public fields. GetSingleJ_X and GetSingleJ_Y give the bottom bars in each
 * direction, and the four Side methods give the bars along the sloped faces. The GetLen_WZ methods
 * evaluate user expressions with d and la filled in. The GetWffs methods return arithmetic strings
 * for volume and formwork, with every length divided by 1000 first.
 */
using System;
using System.Collections;
using PE.Para;
using App;
using Project;
using PE.Format;
using PE.GJ;

namespace PE.Model_J
{
	/// <summary>
	/// clsCakeJD 的摘要说明。
	/// </summary>
	public class clsCakeJD
	{
		/// <summary>
		/// X and Y are the base lengths. The bar methods subtract BHC from each end of them.
		/// </summary>
		public int X;
		public int Y;

		/// <summary>
		/// These are the horizontal runs of the slope on each side. The bar methods treat zero or
		/// less as no slope, while the formula methods test only for exactly zero.
		/// </summary>
		public int X1;
		public int X2;
		public int Y1;
		public int Y2;
		
		/// <summary>
		/// H_J is the slope rise paired with X1, X2, Y1 and Y2. H_B is added to it only in the
		/// up-bend branches, and H_D multiplies the _D formulas.
		/// </summary>
		public int H_B;
		public int H_J;
		public int H_D;
		
		public int BHC;
		
		/// <summary>
		/// An empty Para_WZ_Blow selects a default end length, and a non-empty Para_WZ_Up switches
		/// sloped ends to the up-bend form. Para_WZ_Side is evaluated without an empty check.
		/// </summary>
		public string Para_JClass="X";
		public string Para_WZ_Blow="";
		public string Para_WZ_Up="";
		public string Para_WZ_Side="";
		
		public string T_Concrete="";
		public string T_Template="";
		
		/// <summary>
		/// This is the extra length added to each straight side in the _D formula methods.
		/// </summary>
		public int OutL_DC=0;
		public clsCakeJD()
		{
		}

		/// <summary>
		/// The bar count comes from the Y span less cover at the given spacing. Each end takes
		/// either the straight end length or the slope length plus MaoLen, and the shape code is
		/// then chosen from the end results.
		/// </summary>
		public clsSingleJ GetSingleJ_X(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
		
			int L_UP_E=0;
			int L_UP_P=0;
			
			int Max_UP=0;
			
			double L_Angle=0;
			
			clsSingleJ S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Name="横向底筋";
			
			S_J.Num=clsPub.GetJNum("进位+1",Y-2*BHC,p_tagJ.JMSpace);
			S_J.Class=Para_JClass;
			
			L_B=X-2*BHC;

			if(X1<=0)
			{
				L_E=GetLen_WZ_Blow(p_tagJ, p_CI);
			}
			else
			{	
				// X1 is positive here, so the division is defined. For example, X1=400 and H_J=300
				// give cos 0.8, so the end length is 500 plus MaoLen.
				L_Angle=System.Math.Atan((double)H_J/(double)X1);
				L_E=clsPub.ROUND(X1/System.Math.Cos(L_Angle)+p_CI.MaoLen);
				if(Para_WZ_Up!="")
				{
					L_E=clsPub.ROUND((H_B+H_J-2*BHC)/System.Math.Sin(L_Angle));
					L_UP_E=GetLen_WZ_Up(p_tagJ, p_CI);	
				}
			}

			if(X2<=0)
			{
				L_P=GetLen_WZ_Blow(p_tagJ, p_CI);
			}
			else
			{	
				L_Angle=System.Math.Atan((double)H_J/(double)X2);
				L_P=clsPub.ROUND(X2/System.Math.Cos(L_Angle)+p_CI.MaoLen);
				if(Para_WZ_Up!="")
				{
					L_P=clsPub.ROUND((H_B+H_J-2*BHC)/System.Math.Sin(L_Angle));
					L_UP_P=GetLen_WZ_Up(p_tagJ, p_CI);	
				}
			}
			// Codes 207 and 206 are for plain bars, with the choice depending on whether GetJRate
			// of the record's Rate is 1. The branches below overwrite this code when up-bends
			// exist.
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("207",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("206",L_B,L_E,L_P);
			
			if(L_UP_P>0 && L_UP_E>0)
			{
				if(App.clsFunction.GetJRate(S_J.Rate)==1)
					S_J.Code=clsPub.GetJCode("401",L_B,L_E,L_P,L_UP_E,L_UP_P);
				else
					S_J.Code=clsPub.GetJCode("400",L_B,L_E,L_P,L_UP_E,L_UP_P);
			}
			else if(L_UP_E>0 || L_UP_P>0)
			{
				// With only one up-bend, the longer of the two is used, and the arguments start
				// with L_E rather than L_B.
				Max_UP=clsPub.Max(L_UP_E,L_UP_P);
				
				if(App.clsFunction.GetJRate(S_J.Rate)==1)
					S_J.Code=clsPub.GetJCode("324",L_E,L_B,L_P,Max_UP);
				else
					S_J.Code=clsPub.GetJCode("323",L_E,L_B,L_P,Max_UP);
			}
			return S_J;
		}

		/// <summary>
		/// This mirrors GetSingleJ_X with the axes swapped: the count comes from the X span, the
		/// base from Y, and the ends from Y1 and Y2.
		/// </summary>
		public clsSingleJ GetSingleJ_Y(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
		
			int L_UP_E=0;
			int L_UP_P=0;
			
			int Max_UP=0;
			
			double L_Angle=0;

			clsSingleJ S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Name="纵向底筋";
			
			S_J.Num=clsPub.GetJNum("进位+1",X-2*BHC,p_tagJ.JMSpace);
			S_J.Class=Para_JClass;
			
			L_B=Y-2*BHC;

			if(Y1<=0)
			{
				L_E=GetLen_WZ_Blow(p_tagJ, p_CI);
			}
			else
			{	
				L_Angle=System.Math.Atan((double)H_J/(double)Y1);
				L_E=clsPub.ROUND(Y1/System.Math.Cos(L_Angle)+p_CI.MaoLen);
				if(Para_WZ_Up!="")
				{
					L_E=clsPub.ROUND((H_B+H_J-2*BHC)/System.Math.Sin(L_Angle));
					L_UP_E=GetLen_WZ_Up(p_tagJ, p_CI);	
				}
			}

			if(Y2<=0)
			{
				L_P=GetLen_WZ_Blow(p_tagJ, p_CI);
			}
			else
			{	
				L_Angle=System.Math.Atan((double)H_J/(double)Y2);
				L_P=clsPub.ROUND(Y2/System.Math.Cos(L_Angle)+p_CI.MaoLen);
				if(Para_WZ_Up!="")
				{
					L_P=clsPub.ROUND((H_B+H_J-2*BHC)/System.Math.Sin(L_Angle));
					L_UP_P=GetLen_WZ_Up(p_tagJ, p_CI);	
				}
			}
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("207",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("206",L_B,L_E,L_P);
			
			if(L_UP_P>0 && L_UP_E>0)
			{
				if(App.clsFunction.GetJRate(S_J.Rate)==1)
					S_J.Code=clsPub.GetJCode("401",L_B,L_E,L_P,L_UP_E,L_UP_P);
				else
					S_J.Code=clsPub.GetJCode("400",L_B,L_E,L_P,L_UP_E,L_UP_P);
			}
			else if(L_UP_E>0 || L_UP_P>0)
			{
				Max_UP=clsPub.Max(L_UP_E,L_UP_P);
				
				if(App.clsFunction.GetJRate(S_J.Rate)==1)
					S_J.Code=clsPub.GetJCode("324",L_E,L_B,L_P,Max_UP);
				else
					S_J.Code=clsPub.GetJCode("323",L_E,L_B,L_P,Max_UP);
			}

			return S_J;
		}
		// 斜纵向钢筋
		public clsSingleJ GetSingleJ_Side_1(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
			
			clsSingleJ S_J;	
			// The sloped face length is the truncated hypotenuse of X1 and H_J less cover. With
			// X1=400 and H_J=300 this gives 500-BHC, and with no slope it is just H_J-BHC.
			int L_Side=(int)System.Math.Sqrt(X1*X1+H_J*H_J)-BHC;
			if(X1<=0)
			{
				L_Side=H_J-BHC;
			}
			// The count is one fewer than GetJNum returns for the sloped length in this rounding
			// mode.
			int L_Num=clsPub.GetJNum("进位",L_Side,p_tagJ.JMSpace)-1;
			// The bar runs at mid-slope width: Y=2000 and Y1=Y2=400 give 2400-2*BHC. Integer
			// division drops any half.
			L_B=(Y+Y+Y1+Y2)/2-2*BHC;
			L_E=GetLen_WZ_Side(p_tagJ, p_CI);
			L_P=L_E;
			
			S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Num=L_Num;
			S_J.Name="坡边筋1";
			S_J.Class=Para_JClass;
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("202",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("200",L_B,L_E,L_P);
			
			// Wffs records the expression text itself, not its evaluated value.
			S_J.Wffs=L_B.ToString()+"+2*"+Para_WZ_Side;
			
			return S_J;
		}

		// 斜纵向钢筋
		public clsSingleJ GetSingleJ_Side_2(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
			
			clsSingleJ S_J;	
			// Side_2 is the same as Side_1 using Y1, with the bar spanning the X direction.
			int L_Side=(int)System.Math.Sqrt(Y1*Y1+H_J*H_J)-BHC;
			if(Y1<=0)
			{
				L_Side=H_J-BHC;
			}
			int L_Num=clsPub.GetJNum("进位",L_Side,p_tagJ.JMSpace)-1;
			L_B=(X+X+X1+X2)/2-2*BHC;
			L_E=GetLen_WZ_Side(p_tagJ, p_CI);
			L_P=L_E;
			
			S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Num=L_Num;
			S_J.Name="坡边筋2";
			S_J.Class=Para_JClass;
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("202",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("200",L_B,L_E,L_P);
			
			S_J.Wffs=L_B.ToString()+"+2*"+Para_WZ_Side;
			
			return S_J;
		}
		// 斜纵向钢筋
		public clsSingleJ GetSingleJ_Side_3(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
			
			clsSingleJ S_J;	
			// Side_3 is the same as Side_1 using the X2 face.
			int L_Side=(int)System.Math.Sqrt(X2*X2+H_J*H_J)-BHC;
			if(X2<=0)
			{
				L_Side=H_J-BHC;
			}
			int L_Num=clsPub.GetJNum("进位",L_Side,p_tagJ.JMSpace)-1;
			L_B=(Y+Y+Y1+Y2)/2-2*BHC;
			L_E=GetLen_WZ_Side(p_tagJ, p_CI);
			L_P=L_E;
			
			S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Num=L_Num;
			S_J.Name="坡边筋3";
			S_J.Class=Para_JClass;
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("202",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("200",L_B,L_E,L_P);
			
			S_J.Wffs=L_B.ToString()+"+2*"+Para_WZ_Side;
			
			return S_J;
		}

		// 斜纵向钢筋
		public clsSingleJ GetSingleJ_Side_4(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			int L_B=0;
			int L_E=0;
			int L_P=0;
			
			clsSingleJ S_J;	
			// Side_4 is the same as Side_2 using the Y2 face.
			int L_Side=(int)System.Math.Sqrt(Y2*Y2+H_J*H_J)-BHC;
			if(Y2<=0)
			{
				L_Side=H_J-BHC;
			}
			int L_Num=clsPub.GetJNum("进位",L_Side,p_tagJ.JMSpace)-1;
			L_B=(X+X+X1+X2)/2-2*BHC;
			L_E=GetLen_WZ_Side(p_tagJ, p_CI);
			L_P=L_E;
			
			S_J=new clsSingleJ(p_tagJ,p_CI);
			S_J.Num=L_Num;
			S_J.Name="坡边筋4";
			S_J.Class=Para_JClass;
			if(App.clsFunction.GetJRate(S_J.Rate)==1)
				S_J.Code=clsPub.GetJCode("202",L_B,L_E,L_P);
			else
				S_J.Code=clsPub.GetJCode("200",L_B,L_E,L_P);
			
			S_J.Wffs=L_B.ToString()+"+2*"+Para_WZ_Side;
			
			return S_J;
		}

		//某种情况 (下部度U,上部D U形，D形)
		public int GetLen_WZ_Blow(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			// With no expression, the default is the rise less cover plus the anchorage length
			// MaoLen.
			if(Para_WZ_Blow=="")
			{
				return H_J-BHC+p_CI.MaoLen;
			}
			else
			{	
				ArrayList alPara=new ArrayList();
				clsBasePara S_Para;
				
				S_Para=new clsBasePara();
				S_Para.Name="d";
				S_Para.Value=p_tagJ.Dia.ToString();

				alPara.Add(S_Para);
				
				S_Para=new clsBasePara();
				S_Para.Name="la";
				S_Para.Value=p_CI.MaoLen.ToString();		
				alPara.Add(S_Para);
				
				// The expression has d and la substituted through GetWffsBySwapPara, is evaluated
				// by CalExpression, and is converted by ToInt.
				int L_V=clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(alPara,Para_WZ_Blow)));
				
				return L_V;
			}
		}

		//某种情况 (下部度U,上部D U形，D形)
		public int GetLen_WZ_Up(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			// Unlike GetLen_WZ_Blow there is no empty fallback; the bar methods call this only
			// when Para_WZ_Up is non-empty.
			ArrayList alPara=new ArrayList();
			clsBasePara S_Para;
			
			S_Para=new clsBasePara();
			S_Para.Name="d";
			S_Para.Value=p_tagJ.Dia.ToString();
			alPara.Add(S_Para);
			
			S_Para=new clsBasePara();
			S_Para.Name="la";
			S_Para.Value=p_CI.MaoLen.ToString();		
			alPara.Add(S_Para);
			
			int L_V=clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(alPara,Para_WZ_Up)));
			
			return L_V;
		}

		public int GetLen_WZ_Side(clsTagJ p_tagJ,clsCaleInfo  p_CI)
		{
			ArrayList alPara=new ArrayList();
			clsBasePara S_Para;
			
			S_Para=new clsBasePara();
			S_Para.Name="d";
			S_Para.Value=p_tagJ.Dia.ToString();
			alPara.Add(S_Para);
			
			S_Para=new clsBasePara();
			S_Para.Name="la";
			S_Para.Value=p_CI.MaoLen.ToString();
			alPara.Add(S_Para);
			
			int L_V=clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(alPara,Para_WZ_Side)));
			
			return L_V;
		}

		// vh 体积
		public string GetWffs_V()
		{
			string retV="";
			
			// This is the frustum volume (A1+A2+sqrt(A1*A2))*h/3. For example, X=Y=2000 with all
			// slopes 500 gives "(2*2+3*3+6)*h/3".
			double L_A=(double)X/1000;
			double L_B=(double)Y/1000;
			double L_A1=(double)(X+X1+X2)/1000;
			double L_B1=(double)(Y+Y1+Y2)/1000;
			double L_S=System.Math.Round(System.Math.Sqrt(L_A*L_B*L_A1*L_B1),2);
			double L_h=(double)(H_J)/1000;
			
			// When H_J is zero or less, the result is empty and T_Concrete is not appended.
			if(L_h>0)
			{
				retV="("+
					 L_A.ToString()+"*"+L_B.ToString()+"+"+
					 L_A1.ToString()+"*"+L_B1.ToString()+"+"+
					 L_S.ToString()+")*"+
					 L_h.ToString()+"/3";
				
				if(T_Concrete!="")
				{
					// If IsOperator accepts the first character, the extra text is appended as is;
					// otherwise it is joined with "+".
					if(clsCaleWorkNum.IsOperator(T_Concrete.Substring(0,1)))
					{
						retV+=T_Concrete; 
					}
					else
					{
						retV=retV+"+"+T_Concrete;
					}
				}
			}
			return retV;
		}
		public string GetWffs_MB()
		{
			string retV ="";
			double R_M=0;
			double  xa=(double)X/1000;
			double  yb=(double)Y/1000;
			double  xa1=(double)(X+X1+X2)/1000;
			double  yb1=(double)(Y+Y1+Y2)/1000;
			double  hc=(double)(H_J)/1000;
			
			// Each unsloped side adds its vertical trapezoid face, (bottom width+top
			// width)*height/2. For example, yb=2, yb1=3 and hc=0.5 give 1.25.
			if(X1==0)
			{
				R_M=(yb+yb1)*hc/2;	
			}
			if(X2==0)
			{
				R_M+=(yb+yb1)*hc/2;	
			}
			if(Y1==0)
			{
				R_M+=(xa+xa1)*hc/2;		
			}
			if(Y2==0)
			{
				R_M+=(xa+xa1)*hc/2;		
			}
			
			R_M=System.Math.Round(R_M,4);
			
			// A zero area leaves the string empty before the T_Template text is joined.
			if(R_M>0)
			{
				retV=R_M.ToString();
			}
			
			if(T_Template!="")
			{
				if(clsCaleWorkNum.IsOperator(T_Template.Substring(0,1)))
				{
					retV+=T_Template; 
				}
				else
				{
					retV=retV+"+"+T_Template;
				}
			}
			return retV;
		}
		public string GetWffs_V_D()		// D筏板体积
		{
			string retV="";
			
			// 伸出地边
			double L_Other_X1=0;
			double L_Other_Y1=0;
			double L_Other_X2=0;
			double L_Other_Y2=0;
			
			
			// 侧板体积
			double  xa=(double)X/1000;
			double  yb=(double)Y/1000;
			double  xa_all=(double)(X+X1+X2)/1000;
			double  yb_all=(double)(Y+Y1+Y2)/1000;	
			
			// The sloped face height is the slant length from Geth, and its area is a trapezoid.
			// An unsloped side contributes no face area but widens the base by OutL_DC instead.
			double h1=(double)(Geth(H_J,X1))/1000;   //面1
			double vh1=(yb+yb_all)*h1/2;
			
			if(X1==0)
			{
				vh1=0;
				L_Other_X1=(double)(OutL_DC)/1000;
			}		
			
			double h2=(double)(Geth(H_J,Y1))/1000;   //面2
			double vh2=(xa+xa_all)*h2/2;
			
			if(Y1==0)
			{
				vh2=0;
				L_Other_Y1=(double)(OutL_DC)/1000;
			}			
			
			double h3=(double)(Geth(H_J,X2))/1000;   //面3
			double vh3=(yb+yb_all)*h3/2;

			if(X2==0)
			{
				vh3=0;
				L_Other_X2=(double)(OutL_DC)/1000;
			}
			
			double h4=(double)(Geth(H_J,Y2))/1000;  //面4
			double vh4=(xa+xa_all)*h4/2;
			
			if(Y2==0)
			{
				vh4=0;
				L_Other_Y2=(double)(OutL_DC)/1000;
			}
			// The face areas plus the widened base area, rounded to 4 places, are multiplied by
			// the thickness H_D.
			double L_Temp=System.Math.Round(vh1+vh2+vh3+vh4+(xa+L_Other_X1+L_Other_X2)
				*(yb+L_Other_Y1+L_Other_Y2),4);
			double L_D = (double)H_D /1000;			
			retV=L_Temp.ToString() + "*" +L_D.ToString();
			
			return retV;
		}
		/// <summary>
		/// This sums the lengths of the unsloped sides and multiplies the total by H_D, giving an
		/// empty string when every side slopes.
		/// </summary>
		public string GetWffs_MB_D()
		{
			string retV ="";
			
			// 伸出地边
			double L_Other_X1=0;
			double L_Other_Y1=0;
			double L_Other_X2=0;
			double L_Other_Y2=0;
			
			// 侧板面积
			
			double  xa=(double)X/1000;
			double  yb=(double)Y/1000;
			
			if(X1==0)
			{
				L_Other_X1=(double)(OutL_DC)/1000;
			}			
			

			if(Y1==0)
			{
				L_Other_Y1=(double)(OutL_DC)/1000;
			}			
	

			if(X2==0)
			{
				L_Other_X2=(double)(OutL_DC)/1000;
			}
			
			if(Y2==0)
			{
				L_Other_Y2=(double)(OutL_DC)/1000;
			}

			double L_MB=0;			// 侧面积

			// An X side runs along Y, so it is lengthened by the Y-side extensions. With all
			// slopes zero, X=Y=2000 and OutL_DC=100, each side is 2.2 and the total is 8.8.
			if(X1==0)
			{
				L_MB +=yb+L_Other_Y1+L_Other_Y2;
			}			
			

			if(Y1==0)
			{
				L_MB +=xa+L_Other_X1+L_Other_X2;
			}			
	

			if(X2==0)
			{
				L_MB +=yb+L_Other_Y1+L_Other_Y2;
			}
			
			if(Y2==0)
			{
				L_MB +=xa+L_Other_X1+L_Other_X2;
			}

			double L_D = (double)H_D /1000;		//高
			if(L_MB>0)
			{
				retV=L_MB.ToString() + "*" +L_D.ToString();
			}
			return retV;
		}
		/// <summary>
		/// This returns the hypotenuse rounded by clsPub.ROUND, so 300 and 400 give 500.
		/// </summary>
		public int Geth(int p_H,int p_B)
		{
			int L_Temp=clsPub.ROUND(System.Math.Sqrt(p_H*p_H+p_B*p_B));
			return L_Temp;
		}
	}
}
