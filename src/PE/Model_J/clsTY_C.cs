/*
 * Produces bar collections and quantity formula strings for a member spanning two supports. The
 * public fields B1, B2, H_B, BHC, L and the left/right extensions and kinds must be set before any
 * call. The SL_A1 to SL_A4 methods come in two overload families: the plain ones derive the count
 * from the tag or from spacing along L, while the ones with p_num and p_L_Out name the bar 转角筋,
 * take the count from the caller and use B1 plus a diagonal in place of B1 plus B2.
 * GetJCollection_FBJ and GetJCollection_FBJ_GuJ build distribution bars and stirrups, and
 * GetWffs_V and GetWffs_M return metre-based expressions. Each method returns a new collection and
 * reads the fields without changing them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using PE.Format;
using PE.GJ;
using App;


namespace PE.Model_J
{
	/// <summary>
	/// clsJ_TongYong 的摘要说明。
	/// </summary>
	public class clsTY_C{
		//输入数据
		public int B1;						//左边支座宽度
		/// <summary>
		/// B2 also serves as the width over which distribution bars and stirrups are counted, and
		/// as one leg of the corner diagonal in GetLen_Angle.
		/// </summary>
		public int B2;						//右边支座宽度    
		/// <summary>
		/// In FBJ, FBJ_GuJ and GetWffs_V the extensions lengthen bars only when positive; GetWffs_M
		/// also subtracts them when they are negative.
		/// </summary>
		public int L_Left=0;
		public int L_Right=0;
		/// <summary>
		/// Read only by GetWffs_M, where a kind of "0" adds that side's extension and B2 even when
		/// the extension is not positive.
		/// </summary>
		public string Kind_Left="";
		public string Kind_Right="";
		public int H_B;						//高度
		public int BHC;						//保护层

		/// <summary>
		/// Length over which bars are spaced; counts use L minus cover at both ends.
		/// </summary>
		public int L;						//板长
		public clsTY_C()
		{}

		/// <summary>
		/// Counts come from the tag when it gives a positive number, otherwise from spacing over
		/// L-2*BHC. A positive anchorage from GetLen_Mao selects the three-length code pair;
		/// otherwise the two-length pair is used.
		/// </summary>
		public clsJCollection GetJCollection_SL_A1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "受力筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H;
			int B;
			int LenMao;
			//计算根数
			if(p_tag.TagJ.Num>0) SJ.Num=p_tag.TagJ.Num;
			else SJ.Num=Project.clsPub.GetJNum("进位+1",L-2*BHC,p_tag.TagJ.JMSpace);
			//计算代号
			H=H_B-2*BHC; 
			// Example: B1 200, B2 300 and BHC 25 give B = 450; H_B 400 gives H = 350.
			B=B1+B2-2*BHC; 
			clsJ_Base clsJ = new clsJ_Base();
			LenMao=clsJ.GetLen_Mao(p_tag.TagJ,p_WZ);
			if(LenMao>0)
			{
				// GetJRate returning 1 picks the first code of each pair; the other rates get the
				// second.
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("211", B, LenMao, H) ;
				else
					SJ.Code=Project.clsPub.GetJCode("210", B, LenMao, H) ;
			}
			else
			{
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("101", B, H) ;
				else
					SJ.Code=Project.clsPub.GetJCode("100", B, H) ;
			}
			JC.Add(SJ);
			return JC;
		}

		public clsJCollection GetJCollection_SL_A2(clsTag p_tag, clsCaleInfo p_CI)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "受力筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H;
			int B;
			int Len;

			//计算根数
			if(p_tag.TagJ.Num>0) SJ.Num=p_tag.TagJ.Num;
			else SJ.Num=Project.clsPub.GetJNum("进位+1",L-2*BHC,p_tag.TagJ.JMSpace);
			//计算代号
			H=H_B-2*BHC; 
			B=B1+B2-2*BHC;
			// Anchorage is the required length in p_CI less what B1 already supplies inside the
			// cover. Example: MaoLen 600, B1 200 and BHC 25 give Len = 375. A result of zero or
			// below is passed to GetJCode as it is.
			Len=p_CI.MaoLen-(B1-BHC);
			if(App.clsFunction.GetJRate(SJ.Rate)==1)
				SJ.Code=Project.clsPub.GetJCode("211", B, Len, H) ;
			else
				SJ.Code=Project.clsPub.GetJCode("210", B, Len, H) ;

			JC.Add(SJ);
			return JC;
		}
		public clsJCollection GetJCollection_SL_A3(clsTag p_tag, clsCaleInfo p_CI)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "受力筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H;
			int B;
			//计算根数
			if(p_tag.TagJ.Num>0) SJ.Num=p_tag.TagJ.Num;
			else SJ.Num=Project.clsPub.GetJNum("进位+1",L-2*BHC,p_tag.TagJ.JMSpace);
			//计算代号
			H=H_B-2*BHC; 
			// Cover is subtracted once here, so B1 200, B2 300 and BHC 25 give 475.
			B=B1+B2-BHC; 
			if(App.clsFunction.GetJRate(SJ.Rate)==1)
				SJ.Code=Project.clsPub.GetJCode("117", B, H) ;
			else
				SJ.Code=Project.clsPub.GetJCode("117", B, H) ;

			JC.Add(SJ);
			return JC;
		}
		public clsJCollection GetJCollection_SL_A4(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "受力筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H,H1,H2;
			int B;
			int Len;
			//计算根数
			if(p_tag.TagJ.Num>0) SJ.Num=p_tag.TagJ.Num;
			else SJ.Num=Project.clsPub.GetJNum("进位+1",L-2*BHC,p_tag.TagJ.JMSpace);
			//计算代号
			H=B1+B2-2*BHC; H1=B1+B2-2*BHC; H2=H_B-2*BHC;
			clsJ_Base clsJ = new clsJ_Base();
			Len=clsJ.GetLen_Mao(p_tag.TagJ,p_WZ);
			if(H1>0)
			{
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("306", H, H1, H2,Len)   ;
				else
					SJ.Code=Project.clsPub.GetJCode("305", H, H1, H2,Len)   ;
			}
			else
			{
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("263", H2, H) ;
				else
					SJ.Code=Project.clsPub.GetJCode("261", H2, H) ;
			}
			JC.Add(SJ);
			return JC;
		}


		/// <summary>
		/// GetJCollection_SL_A1--转角筋
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_WZ"></param>
		/// <param name="p_num"></param>
		/// <param name="p_L_Out"></param>
		/// <returns></returns>
		public clsJCollection GetJCollection_SL_A1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num,int p_L_Out)
		{
			// Corner-bar variant of SL_A1: the count is p_num as given and B1 is combined with the
			// diagonal from GetLen_Angle instead of B2.
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "转角筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int B;
			int H;
			int Len;

			//计算根数
			SJ.Num=p_num;
			//计算代号
			H=H_B-2*BHC; 
			// Example: B1 200, B2 300, p_L_Out 400 give a diagonal of 500, so B = 200+500-50 =
			// 650.
			B=B1+GetLen_Angle(p_L_Out)-2*BHC;
			clsJ_Base clsJ = new clsJ_Base();
			Len=clsJ.GetLen_Mao(p_tag.TagJ,p_WZ);
			if(Len>0)
			{
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("211", B, Len, H) ;
				else
					SJ.Code=Project.clsPub.GetJCode("210", B, Len, H) ;
			}
			else
			{
				if(App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("101", B, H) ;
				else
					SJ.Code=Project.clsPub.GetJCode("100", B, H) ;
			}
			JC.Add(SJ);
			return JC;
		}
		public clsJCollection GetJCollection_SL_A2(clsTag p_tag, clsCaleInfo p_CI, int p_num,int p_L_Out)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "转角筋";
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int B;
			int H;
			int Len;
			//计算根数
			SJ.Num=p_num;
			//计算代号
			H=H_B-2*BHC; 
			B=B1+GetLen_Angle(p_L_Out)-2*BHC;
			// Anchorage is worked out as in the plain SL_A2.
			Len=p_CI.MaoLen-(B1-BHC);
			if (App.clsFunction.GetJRate(SJ.Rate)==1)
				SJ.Code=Project.clsPub.GetJCode("211", B, Len, H);
			else
				SJ.Code=Project.clsPub.GetJCode("210", B, Len, H);
			JC.Add(SJ);
			return JC;
		}
		public clsJCollection GetJCollection_SL_A3(clsTag p_tag, clsCaleInfo p_CI, int p_num,int p_L_Out, string p_MaoInB)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "转角筋";
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H;
			int B;
			//计算根数
			SJ.Num=p_num;
			//计算代号
			H=H_B-2*BHC; 
			// Cover is subtracted once. The anchorage comes from the caller's expression through
			// GetLen_MaoInB, and the last length is H_B-2*BHC, the same as H.
			B=B1+GetLen_Angle(p_L_Out)-BHC;
			if (App.clsFunction.GetJRate(SJ.Rate)==1)
				SJ.Code=Project.clsPub.GetJCode("211", B, GetLen_MaoInB(p_tag.TagJ,p_MaoInB) ,H_B-2*BHC);
			else
				SJ.Code=Project.clsPub.GetJCode("210", B, GetLen_MaoInB(p_tag.TagJ,p_MaoInB) ,H_B-2*BHC);
			JC.Add(SJ);
			return JC;
		}
		public clsJCollection GetJCollection_SL_A4(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num,int p_L_Out)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "转角筋";
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;

			int H,H1,H2;
			int Len;
			//计算根数
			SJ.Num=p_num;
			//计算代号
			H=B1+GetLen_Angle(p_L_Out)-2*BHC; H1=H;H2=H_B-2*BHC;
			clsJ_Base clsJ = new clsJ_Base();
			Len=clsJ.GetLen_Mao(p_tag.TagJ,p_WZ);
			if(H1>0)
			{
				if (App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("306", H, H1, H2 ,Len);
				else
					SJ.Code=Project.clsPub.GetJCode("305", H, H1, H2 ,Len);
			}
			else
			{
				if (App.clsFunction.GetJRate(SJ.Rate)==1)
					SJ.Code=Project.clsPub.GetJCode("263", H2, H);
				else
					SJ.Code=Project.clsPub.GetJCode("261", H2, H);
			}
			JC.Add(SJ);
			return JC;
		}

		private int GetLen_Angle(int p_L_Out)
		{
			int p_Output;
			// Rounded hypotenuse of B2 and p_L_Out, e.g. 300 and 400 give 500. The squares are
			// formed in int arithmetic before Math.Sqrt.
			p_Output=Project.clsPub.ROUND( Math.Sqrt(B2*B2+ p_L_Out*p_L_Out ));
			return p_Output;
		}
		////////////////////////////////////////////////////////////////////
		private int GetLen_MaoInB(clsTagJ p_tagJ,string p_MaoInB)
		{
			// Evaluates the caller's anchorage expression with d set to the tag diameter and B set
			// to B2, then converts it to int.
			ArrayList ArrWffsPara = new ArrayList();
			Para.clsBasePara BasePara = new Para.clsBasePara();
			BasePara.Name="d";	BasePara.Value=p_tagJ.Dia.ToString();	ArrWffsPara.Add(BasePara);
			BasePara = new Para.clsBasePara();
			BasePara.Name="B";	BasePara.Value=B2.ToString();ArrWffsPara.Add(BasePara);
			int p_Output;
			p_Output=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(ArrWffsPara,p_MaoInB)));
			return p_Output;
		}
		///////////////////////////////////////////////////////////////
		public clsJCollection GetJCollection_FBJ(clsTag p_tag, clsCaleInfo p_CI)
		{
			// A positive count on the main tag means non-uniform bars: one bar per TagJList entry,
			// each with its own count. Otherwise a single bar is counted from the width B2-50-BHC
			// and the tag spacing.
			clsJCollection JC=new clsJCollection();
			//不统一配筋
			if(p_tag.TagJ.Num>0)
			{
				for(int i=0; i<p_tag.TagJList.Count; i++)
				{
					clsSingleJ SJ=new clsSingleJ(p_tag.TagJList[i]);
					SJ.Name = "分布筋";				
					SJ.Rate=p_tag.TagJList[i].Rate;
					SJ.Dia=p_tag.TagJList[i].Dia;
					SJ.DaJKind = p_CI.JoinKind;
					SJ.DaJLen = p_CI.JoinWffs;
					//计算根数
					int Width;
					Width=B2-50-BHC;
					SJ.Num=p_tag.TagJList[i].Num;
					//计算代号
					int p_L;
					// Length is L less cover at both ends plus any positive extensions. Example: L
					// 3000, BHC 25, L_Left 200 and L_Right -100 give 3150.
					p_L=L-2*BHC;
					if (L_Left>0) 
					{
						p_L=p_L+L_Left;
					}
					if (L_Right>0) 
					{
						p_L=p_L+L_Right;
					}
					if(App.clsFunction.GetJRate(SJ.Rate)==1)
						SJ.Code=Project.clsPub.GetJCode("001", p_L) ;
					else
						SJ.Code=Project.clsPub.GetJCode("000", p_L);
					JC.Add(SJ);
				}
			}
			//统一配筋
			else
			{
					clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
					SJ.Name = "分布筋";				
					SJ.Rate=p_tag.TagJ.Rate;
					SJ.Dia=p_tag.TagJ.Dia;
					SJ.DaJKind = p_CI.JoinKind;
					SJ.DaJLen = p_CI.JoinWffs;
					//计算根数
					int Width;
					Width=B2-50-BHC;
					// Example: B2 300 and BHC 25 give a width of 225 to divide by the spacing.
					SJ.Num=Project.clsPub.GetJNum("进位+1",Width,p_tag.TagJ.JMSpace);
					//计算代号
					int p_L;
					p_L=L-2*BHC;
					if (L_Left>0) 
					{
						p_L=p_L+L_Left;
					}
					if (L_Right>0) 
					{
						p_L=p_L+L_Right;
					}
					if(App.clsFunction.GetJRate(SJ.Rate)==1)
						SJ.Code=Project.clsPub.GetJCode("001", p_L);
					else
						SJ.Code=Project.clsPub.GetJCode("000", p_L);
					JC.Add(SJ);
			}
			return JC;
		}
		//2007-03-10 gujin
		public clsJCollection GetJCollection_FBJ_GuJ(clsTag p_tag, clsCaleInfo p_CI)
		{
			clsJCollection JC=new clsJCollection();
			clsSingleJ SJ=new clsSingleJ(p_tag.TagJ);
			SJ.Name = "箍筋";				
			SJ.Rate=p_tag.TagJ.Rate;
			SJ.Dia=p_tag.TagJ.Dia;
			SJ.DaJKind = p_CI.JoinKind;
			SJ.DaJLen = p_CI.JoinWffs;
			//计算根数
			if(p_tag.TagJ.Num>0) SJ.Num=p_tag.TagJ.Num;
			else
			{
				int Len;
				Len=B2-50-BHC;
				// Counted in the "进位" mode rather than the "进位+1" mode used by the other methods,
				// over the same width as the distribution bars.
				SJ.Num=Project.clsPub.GetJNum("进位",Len,p_tag.TagJ.JMSpace);
			}
			//计算代号
			int p_L;
			int LenGJ1,LenGJ2;
			// Starts from the full L, with no cover subtracted, because BHC is passed separately
			// to GetLen_rectangleGuJ for both sides.
			p_L=L;
			if (L_Left>0)
			{
				p_L=p_L+L_Left;
			}
			if (L_Right>0)
			{
				p_L=p_L+L_Right;
			}
			LenGJ1=Project.clsPub.GetLen_rectangleGuJ(p_L,BHC,p_tag.TagJ);
			LenGJ2=Project.clsPub.GetLen_rectangleGuJ(H_B,BHC,p_tag.TagJ);
			// Marks the bar with class XG; the code holds the two side lengths from
			// GetLen_rectangleGuJ.
			SJ.Class="XG";
			SJ.Code=Project.clsPub.GetJCode("300",LenGJ1,LenGJ2);
			JC.Add(SJ);
			return JC;
		}
		//2007-04-14 tagV
		public string GetWffs_V(string p_Kind)
		{
			// Millimetres are divided by 1000d so values stay fractional; 250 becomes 0.25, not 0.
			// Only positive extensions lengthen W.
			double L=B2/1000d; double H=H_B/1000d;double W=this.L/1000d; string priStr;
            if (L_Left > 0)
            {
                W = W + L_Left / 1000d;
            }
            if (L_Right > 0)
            {
                W = W + L_Right / 1000d;
            }
			priStr="";
            // Example: B2 300, H_B 400, L 3000 and L_Left 200 give "(0.3*0.4)*3.2". The decimal
            // separator follows the current culture.
            priStr = "(" + L.ToString() + "*" + H.ToString() + ")*" + W.ToString();
            if (p_Kind == "LB")
                priStr = "";
			return priStr;
		}


		//2007-04-14 tagM
		public string GetWffs_M(string p_Kind)
		{
			double L=B2/1000d; 
            double H=H_B/1000d; 
             double W2 = this.L / 1000d;double W = this.L / 1000d; 
            string priStr = "";
            double LL = L; double HH = H;
            // W2 collects the extensions only, while W also gains B2 per side. Each side counts
            // when its extension is positive or its kind is "0".
            if (L_Left > 0 || this.Kind_Left == "0")
            {
                W2 = W2 + L_Left / 1000d;
                W = W + L_Left / 1000d + L;
            }
            if (L_Right > 0 || this.Kind_Right == "0")
            {
                W2 = W2 + L_Right / 1000d;
                W = W + L_Right / 1000d + L;
            }
            // Negative extensions shorten W but not W2.
            if (L_Left < 0)
                W = W + L_Left / 1000d;
            if (L_Right < 0)
                W = W + L_Right / 1000d;
            // Example: B2 300, H_B 400, L 3000, L_Left 200, L_Right -100 and empty kinds give W2 =
            // 3.2 and W = 3.4, so the string is 0.4*3.4+0.3*3.2. A kind of "LB" returns an empty
            // string.
            priStr = HH.ToString()  + "*" + W.ToString() + "+" + LL.ToString() + "*" + W2.ToString();
			if(p_Kind=="LB")  priStr="";
			return priStr;
		}
	}



}
