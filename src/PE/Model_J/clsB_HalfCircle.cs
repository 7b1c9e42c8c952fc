/*
 * Computes the rebar lists, concrete volume formulas and areas of an arched section from the
 * inherited dimensions H, H1 to H4, L, B1 to B4, BH and Num, with an optional straight part of
 * height OutY under the arc. The methods first find the outer radius with GetR from the rise H+H1
 * and the chord L+B1+B4. They then measure bars and areas against that circle or the ones inset by
 * H1 or H1+H2. Bar lengths at a given offset come from GetLen_Chord and counts from
 * clsPub.GetJNum, with results returned as clsJCollection lists or as expressions in metres.
 */
using System;
using System.Windows.Forms;
using System.Collections; //引用ArrayList集合
using System.Drawing; //引用Bitmap类


namespace PE.Model_J
{
	public class clsB_HalfCircle:PE.Model_J.clsB
	{
		/// <summary>
		/// Height in millimetres of the straight part below the arc; its own bars and areas are
		/// added only when it is above zero.
		/// </summary>
		public int OutY=0;
		/// <summary>
		/// Only GetWffs_M_Superhigh reads it, subtracting BH to get the height compared against the
		/// threshold.
		/// </summary>
		public int Hc=0;

        /// <summary>
        /// Appended to the volume formula in GetWffs_V when not empty.
        /// </summary>
        public string T_Concrete = "";//特型砼
        public string T_Template = "";//特型平模体积

		public clsB_HalfCircle()
		{
			
		}

		//取半径
		public int GetR(int p_H,int p_B)
		{
			// Radius from the rise p_H of a segment and its chord p_B, as r = (h² + (c/2)²)/(2h);
			// a rise of 500 and a chord of 2000 give (250000+1000000)/1000 = 1250. The half chord
			// uses integer division, so an odd chord loses half a unit.
			return Project.clsPub.ROUND((p_H*p_H+(p_B/2)*(p_B/2))/(double)(2*p_H));
		}
		public PE.GJ.clsJCollection GetJCollection_DiJin_X(PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
			//半圆底筋
			PE.GJ.clsJCollection arrReturn=new PE.GJ.clsJCollection();
			int r=GetR(H+H1,L+B1+B4);
			// Radius reduced by H1, used as the circle the arc bars follow.
			int HeightStart=r-H1;		//下方定位高度
			int LenTemp=0;
			int NumTemp=0;
			PE.GJ.clsSingleJ objSingleTemp=new PE.GJ.clsSingleJ();

			//地圈
			int Height=H3+50;
			// With a straight part, its full-width bars are counted over OutY-H3-50, and the first
			// arc bar then sits one spacing up instead of at H3+50.
			if(OutY>0)
			{
				NumTemp=Project.clsPub.GetJNum("进位+1",OutY-H3-50,p_tag.TagJ.JMSpace);//地圈

				objSingleTemp=this.GetSingleJ_DiJin(L,B1,B2,B3,B4,p_tag.TagJ,p_CI);
				objSingleTemp.Name="横向底筋";
				objSingleTemp.Num=NumTemp*Num;
				objSingleTemp.NumWffs=Project.clsPub.GetNumWffs("进位+1",OutY+"-"+H3+"-50",p_tag.TagJ.JMSpace);
				if(Num>1)	objSingleTemp.NumWffs="("+objSingleTemp.NumWffs+")*"+Num;
				arrReturn.Add(objSingleTemp);

				Height=p_tag.TagJ.JMSpace;
			}

			NumTemp=Project.clsPub.GetJNum("进位+1",H-H2-H3-100,p_tag.TagJ.JMSpace);
			// Distance from the centre to the chord that closes the rise H; bar offsets are
			// measured from it.
			int HeightStart2=HeightStart-H;//上方定位高度
			for(int i=0;i<NumTemp;i++)
			{
				int Hmm=HeightStart2+Height+i*p_tag.TagJ.JMSpace;
				if(i==NumTemp-1)//上圈距半圆底有50的距离
				{
					Hmm=HeightStart-H2-50;
				}
				LenTemp=GetLen_Chord(HeightStart,Hmm);
				// An offset whose chord comes back zero or negative adds no bar.
				if(LenTemp>0)
				{
					objSingleTemp=GetSingleJ_DiJin(LenTemp,H1,H2,H2,H1,p_tag.TagJ,p_CI);
					objSingleTemp.Name="横向底筋";
					objSingleTemp.Num=Num;
					arrReturn.Add(objSingleTemp);
				}
			}
			return arrReturn;
		}
		public PE.GJ.clsJCollection GetJCollection_DiJin_Y(PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
			//半圆纵筋底
			int r=GetR(H+H1,L+B1+B4);
			int HeightStart=r-H1;		//下方定位高度

			PE.GJ.clsJCollection arrReturn=new PE.GJ.clsJCollection();

			PE.GJ.clsSingleJ objSingle=GetSingleJ_DiJin(H+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
			objSingle.Name="纵向底筋(中)";
			objSingle.Num=Num;
			arrReturn.Add(objSingle);

			int HeightStart2=HeightStart-H;//上方定位高度
			// Bars step outward from the middle by the spacing, counted separately for the B2 and
			// B3 sides; a step where both sides still have a bar counts twice, and the last step
			// is pinned for the side with more bars.
			int Num1=Project.clsPub.GetJNum("进位",L/2-B2-50,p_tag.TagJ.JMSpace);
			int Num2=Project.clsPub.GetJNum("进位",L/2-B3-50,p_tag.TagJ.JMSpace);
			int NumMax=Project.clsPub.Max(Num1,Num2);
			for(int i=0;i<NumMax;i++)
			{
				int Width=(i+1)*p_tag.TagJ.JMSpace;
				if(i==NumMax-1)//最后一道距离50
				{
					if(NumMax==Num1)
						Width=L/2-B2-50;
					else
						Width=L/2-B3-50;
				}

				// Half the chord at this lateral offset, less HeightStart2, is the arc's height
				// above the closing chord there; OutY is added for the straight part.
				int LenTemp=GetLen_Chord(HeightStart,Width)/2-HeightStart2;
			
				if(LenTemp>0)
				{
					objSingle=GetSingleJ_DiJin(LenTemp+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
					objSingle.Name="纵向底筋";

					if(i+1<=Num1 && i+1<=Num2)
					{
						objSingle.Num=2*Num;
					}
					else
					{
						objSingle.Num=Num;
					}
					arrReturn.Add(objSingle);
				}
			}
			return arrReturn;
		}

		/// <summary>
		/// Same layout as GetJCollection_DiJin_X, but bars come from GetSingleJ_FuJin with shape
		/// code "0-0" for the straight part and "1-1" on the arc.
		/// </summary>
		public PE.GJ.clsJCollection GetJCollection_FuJin_X(string p_FuJinKind,string p_DocKind,PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
			//半圆负筋
			int r=GetR(H+H1,L+B1+B4);
			int HeightStart=r-H1;		//下方定位高度
			int Height=0;
			int LenTemp=0;
			int NumTemp=0;
			PE.GJ.clsSingleJ objSingleTemp=new PE.GJ.clsSingleJ();
			PE.GJ.clsJCollection arrReturn=new PE.GJ.clsJCollection();

			//地圈
			Height=H3+50;
			if(OutY>0)
			{
				NumTemp=Project.clsPub.GetJNum("进位+1",OutY-H3-50,p_tag.TagJ.JMSpace);//地圈

				objSingleTemp=this.GetSingleJ_FuJin(p_FuJinKind,"0-0",L,B1,B2,B3,B4,p_tag.TagJ,p_CI);
				objSingleTemp.Name="横向负筋";
				objSingleTemp.Num=NumTemp*this.Num;
				objSingleTemp.NumWffs=Project.clsPub.GetNumWffs("进位+1",OutY+"-"+H3+"-50",p_tag.TagJ.JMSpace);
				if(Num>1)	objSingleTemp.NumWffs="("+objSingleTemp.NumWffs+")*"+Num;
				arrReturn.Add(objSingleTemp);

				Height=p_tag.TagJ.JMSpace;
			}

			NumTemp=Project.clsPub.GetJNum("进位+1",H-H2-H3-100,p_tag.TagJ.JMSpace);
			int HeightStart2=HeightStart-H;//上方定位高度
			for(int i=0;i<NumTemp;i++)
			{
				int Hmm=HeightStart2+Height+i*p_tag.TagJ.JMSpace;
				if(i==NumTemp-1)//上圈距半圆底有50的距离
				{
					Hmm=HeightStart-H2-50;
				}
				LenTemp=GetLen_Chord(HeightStart,Hmm);
				if(LenTemp>0)
				{
					objSingleTemp=GetSingleJ_FuJin(p_FuJinKind,"1-1",LenTemp,H1,H2,H3,H4,p_tag.TagJ,p_CI);
					objSingleTemp.Name="横向负筋";
					objSingleTemp.Num=this.Num;
					arrReturn.Add(objSingleTemp);
				}
			}
			return arrReturn;
		}
		public PE.GJ.clsJCollection GetJCollection_FuJin_X(string p_FuJinKind,string p_DocKind,int p_tagLen,PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
			//钩筋
			int R=GetR(H+H1,L+B1+B4);
			int HeightStart=R-H1;		//下方定位高度
			// Chord across the rise, then the arc over it, give the run along which bars of length
			// p_tagLen are spaced.
			int L_Chord=GetLen_Chord(HeightStart,HeightStart-H);
			int L_Arc=GetArc(HeightStart,L_Chord);

			PE.GJ.clsJCollection arrReturn=new PE.GJ.clsJCollection();

			// The run is the arc plus both OutY sides, less 2·H3 and 100: an arc of 1047 with OutY
			// 500 and H3 100 gives 1047+1000-200-100 = 1747.
			int NumTemp=Project.clsPub.GetJNum("进位+1",L_Arc+OutY*2-H3*2-100,p_tag.TagJ.JMSpace);
			PE.GJ.clsSingleJ objSingle=GetSingleJ_FuJin(p_FuJinKind,"1-0",p_tagLen,H1,H2,p_tag.TagJ,p_CI);
			objSingle.Name="横向负筋";
			objSingle.Num=NumTemp*Num;

			objSingle.NumWffs=Project.clsPub.GetNumWffs("进位+1",L_Arc+"+"+OutY+"*2-"+H3+"*2-100",p_tag.TagJ.JMSpace);
			if(Num>1)	objSingle.NumWffs="("+objSingle.NumWffs+")*"+Num;
			arrReturn.Add(objSingle);
			return arrReturn;
			
		}
		public PE.GJ.clsJCollection GetJCollection_FuJin_Y(string p_FuJinKind,string p_DocKind,PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
		
			int r=GetR(H+H1,L+B1+B4);
			int HeightStart=r-H1;		//下方定位高度

			PE.GJ.clsJCollection arrReturn=new PE.GJ.clsJCollection();
			// Mirrors GetJCollection_DiJin_Y through GetSingleJ_FuJin, with shape code "1-0" for
			// every bar.
			PE.GJ.clsSingleJ objSingle=GetSingleJ_FuJin(p_FuJinKind,"1-0",H+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
			objSingle.Name="纵向负筋(中)";
			objSingle.Num=Num;
			arrReturn.Add(objSingle);

			int HeightStart2=HeightStart-H;//上方定位高度
			int Num1=Project.clsPub.GetJNum("进位",L/2-B2-50,p_tag.TagJ.JMSpace);
			int Num2=Project.clsPub.GetJNum("进位",L/2-B3-50,p_tag.TagJ.JMSpace);
			int NumMax=Project.clsPub.Max(Num1,Num2);
			for(int i=0;i<NumMax;i++)
			{
				int Width=(i+1)*p_tag.TagJ.JMSpace;
				if(i==NumMax-1)//最后一道距离50
				{
					if(NumMax==Num1)
						Width=L/2-B2-50;
					else
						Width=L/2-B3-50;
				}

				int LenTemp=GetLen_Chord(HeightStart,Width)/2-HeightStart2;
				if(LenTemp>0)
				{
					objSingle=GetSingleJ_FuJin(p_FuJinKind,"1-0",LenTemp+OutY,H1,H2,H3,H4,p_tag.TagJ,p_CI);
					objSingle.Name="纵向负筋";

					if(i+1<=Num1 && i+1<=Num2)
					{
						objSingle.Num=2*Num;
					}
					else
					{
						objSingle.Num=Num;
					}
					arrReturn.Add(objSingle);
				}
			}
			return arrReturn;
		}

        //钩筋
        public PE.GJ.clsJCollection GetJCollection_FuJin_Y(string p_FuJinKind, string p_DocKind, int p_TagLen, PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI)
        {
            PE.GJ.clsJCollection arrReturn = new PE.GJ.clsJCollection();
            // Bars are spaced across L-B1-B2-100, all of length p_TagLen and shape "0-0".
            int NumTemp = Project.clsPub.GetJNum("进位+1", L - B1 - B2 - 100, p_tag.TagJ.JMSpace);
            PE.GJ.clsSingleJ objSingle = GetSingleJ_FuJin(p_FuJinKind, "0-0", p_TagLen, H1, H2, p_tag.TagJ,p_CI);
            objSingle.Name = "纵向负筋";
            objSingle.Num = NumTemp * Num;
            objSingle.NumWffs = Project.clsPub.GetNumWffs("进位+1", Project.clsCaleJ.GetLf_String(L, B1, B2), p_tag.TagJ.JMSpace);
            if (Num > 1)
                objSingle.NumWffs = "(" + objSingle.NumWffs + ")*" + Num;
            arrReturn.Add(objSingle);
            return arrReturn;
        }
		public int GetArc(int p_R,int p_L_Chord)
		{
			// Half the central angle comes from the half chord; doubled in degrees, it gives arc =
			// 2πR·deg/360. R 1000 and chord 1000 give 30°, then 60°, then 2π·1000/6 ≈ 1047.
			double sin=Math.Asin(p_L_Chord/2.0D/p_R);
			sin=sin*180/Math.PI*2;
			int arc=Project.clsPub.ROUND(2*Math.PI*p_R*(sin/360));
			return arc;
		}
		public int GetArc_In()
		{
			int R=GetR(H+H1,L+B1+B4);
			// Same arc length for the circle inset by H1+H2, with the chord at distance
			// In_r-(H-H2) from the centre.
			int In_r=R-H1-H2;
			int In_L_Chord=GetLen_Chord(In_r,In_r-(H-H2));
			double sin=Math.Asin(In_L_Chord/2.0D/In_r);
			sin=sin*180/Math.PI*2;
			int In_arc=Project.clsPub.ROUND(2*Math.PI*In_r*(sin/360));
			return In_arc;
		}
		public string GetWffs_V()
		{
			double L_double=L/1000.0D;
			double OutY_double=OutY/1000.0D;
			string strWffs="";
			double BH_double=BH/1000.0D;
            double dTemp = GetArea_HalfCircle_Out();
			// Areas are in square metres and lengths in metres: outer area 1.2, L 2000, OutY 500
			// and BH 300 give "(1.2+2*0.5)*0.3".
			if(OutY>0)
			{
				strWffs="("+dTemp+"+"+L_double+"*"+OutY_double+")*"+BH_double;
			}
			else
			{
				strWffs=dTemp+"*"+BH_double;
			}
            //特型砼
            if (T_Concrete != "")
            {
                // A value starting with an operator is appended as is; any other value is joined
                // with "+".
                if (Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                {
                    strWffs += T_Concrete;
                }
                else
                {
                    strWffs = strWffs + "+" + T_Concrete;
                }
            }

			return strWffs;
		}
		public string GetWffs_M()
		{
			// Inner segment area plus the straight part between B2 and B3 and above H3.
			string strWffs=GetArea_HalfCircle_In().ToString();
			if(this.OutY>0)
			{
				double L_junwire_double=(L-B2-B3)/1000.0D;
				double OutY_double=(OutY-H3)/1000.0D;
				strWffs=strWffs+"+"+L_junwire_double+"*"+OutY_double;
			}
			return strWffs;
		}
		public string GetWffs_M_Superhigh(string p_caleKind)
		{
			//注意这里没有考虑　Ｈｃ不存在的情况
			string wffs="";
			// p_caleKind is a height threshold in metres, and HeightM is Hc less BH in metres.
			double GaoDiHeight=Project.clsPub.ToDouble(p_caleKind);
			double HeightM=(Hc-BH)/1000.0D;
			if(HeightM>GaoDiHeight)
			{
				// The excess height divided by 3 goes to clsPub.JW for a count, and the evaluated
				// GetWffs_M value rounded to 3 places is written times that count; at or below the
				// threshold the result is "".
				int GaoDiPingCount=Project.clsPub.JW((HeightM-GaoDiHeight)/(1.5/0.5));
				double valueM=Project.clsPub.ToDouble(Project.clsPub.CalExpression(GetWffs_M()));
				valueM=Math.Round(valueM,3);
				wffs=valueM+"*"+GaoDiPingCount;
			}
			return wffs;
		}
        public double GetWorkNumParaValue(string p_paraCode)
        {
            double temp = 0;
            // "S0_B" returns the inner area and "Sz_B" the outer one; any other code returns 0.
            if (p_paraCode == "S0_B")
            {
                return GetArea0();
            }
            else if (p_paraCode == "Sz_B")
            {
                return GetArea();
            }
            return Math.Round(temp, 3);
        }
          public double GetArea()
        {
            
            // The segment on the radius reduced by H1, plus the full L by OutY.
            double S = GetArea_HalfCircle();
            if (OutY > 0)
            {
                double L_junwire_double = L / 1000.0D;
                double OutY_double = OutY / 1000.0D;
                S = S + L_junwire_double*OutY_double;
            }
            return Math.Round(S,3);
        }
          public double GetArea0()
        {
            // Same shape as GetWffs_M, but as a number rounded to 3 places.
            double S = GetArea_HalfCircle_In();
            if (OutY > 0)
            {
                double L_junwire_double = (L - B2 -B3) / 1000.0D;
                double OutY_double = (OutY-H3) / 1000.0D;
                S = S + L_junwire_double * OutY_double;
            }
            return Math.Round(S, 3);
        }
		private double GetArea_HalfCircle()
		{
			int r=GetR(H+H1,L+B1+B4);
			int HeightStart=r-H1;		//下方定位高度
			int LenTemp=GetLen_Chord(HeightStart,HeightStart-H);
			double R=HeightStart/1000.0D;
			double L1=LenTemp/1000.0D;
			double H1_double=H/1000.0D;

			double area=0;
			// du is the central angle in radians; the sector R²·du/2 less the triangle c·(R-H)/2
			// from the centre is the segment of rise H, written as (R(R·du-c)+c·H)/2.
			double du=Math.Asin(L1/2.0F/R)*2;
			area=(R*(R*du-L1)+L1*H1_double)/2.0F;
			area=Math.Round(area,3);
			return area;			
		}
        /// <summary>
        /// 返回半圆外侧矩形面积
        /// </summary>
		private double GetArea_HalfCircle_Out()
		{
			// Uses the full radius with chord L+B1+B4 and rise H+H1, giving the outer segment;
			// H1_double holds the chord and L2 the rise.
			int r=GetR(H+H1,L+B1+B4);
			int HeightStart=H+H1;		//下方定位高度
            int L1 = L + B1 + B4;
			double R=r/1000.0D;
			double L2=HeightStart/1000.0D;
            double H1_double =L1/ 1000.0D;

			double area=0;
            double du = Math.Asin(H1_double / 2.0F / R) * 2;
            area = (R * (R * du - H1_double) + H1_double * L2) / 2.0F;
			area=Math.Round(area,3);
			return area;			
		}
        /// <summary>
        /// 返回里侧矩形面积
        /// </summary>
		private double GetArea_HalfCircle_In()
		{
			int r=GetR(H+H1,L+B1+B4);
			// Circle inset by H1+H2, with the rise reduced to H-H2.
			int HeightStart=r-(H1+H2);		//下方定位高度
			int LenTemp=GetLen_Chord(HeightStart,HeightStart-(H-H2));
			double R=HeightStart/1000.0D;
			double L1_double=(H-H2)/1000.0D;
			double L2=LenTemp/1000.0D;

			double area=0;
			double du=Math.Asin(L2/2.0F/R)*2;						
			area=(R*(R*du-L2)+L2*L1_double)/2.0F;
			area=Math.Round(area,3);
			return area;			
		}
	}
}
