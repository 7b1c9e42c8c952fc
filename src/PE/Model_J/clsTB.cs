/*
 * Computes the cut lengths, bend dimensions and counts of the bars in a sloped or level beam from
 * geometry held in the public integer fields, which a caller must set before calling any
 * GetJCollection method. Each such method builds one clsSingleJ seeded from the tag's bar data and
 * sets its count, count formula, name, diameter, grade and join data. It then derives segment
 * lengths from the slope angle, the spans, the overhangs and the cover, and picks a shape code by
 * whether clsFunction.GetJRate returns 1. Private helpers supply the angle, the horizontal run,
 * the sloped-segment lengths and any length given as an expression in d.
 */
using System;
using PE.GJ;
using PE.Para;
using PE.Format;
using Project;
using App;
using System.Collections;

namespace PE.Model_J
{
	/// <summary>
	/// Holds no state beyond its fields, so one instance serves every bar of a tag, and a change to
	/// H, B or Count moves every slope-corrected length at once.
	/// </summary>
	public class clsTB
	{
		/// <summary>
		/// Feeds GetLen_L0 as (Count-1)*B, so Count = 1 gives a zero run and only overhangs and
		/// legs remain.
		/// </summary>
		public int Count=0;				//跨数 
		/// <summary>
		/// Divides H in GetAngle and is the per-span step in GetLen_L0; the LaJie bar length is
		/// also taken from it.
		/// </summary>
		public int B=0;					//跨度 
		/// <summary>
		/// Sets the slope: zero makes GetAngle return 0, so cosines are 1 and tangents 0 and
		/// lengths fall back to plain horizontal sums.
		/// </summary>
		public int H=0;					//支座间高差 
		/// <summary>
		/// Most methods get their bar count over W-2*BHC and build the count formula text from this
		/// value and BHC.
		/// </summary>
		public int W=0;					//梁宽

		/// <summary>
		/// Sets the full-depth bar rows as BH-2*BHC, and sets the 03 series end extensions through
		/// clsPub.Max of 5 bar diameters and BH.
		/// </summary>
		public int BH=0;					//截面高 
		public int A1=0;					//左端悬长 
		public int A2=0;					//右端悬长
		public int B1=0;					//左侧高度
		public int B2=0;					//右侧高度 
		public int H1=0;					//左端高度 
		public int H2=0;					//右端高度
		/// <summary>
		/// Subtracted once per bar end or face in nearly every dimension, so a change here shifts
		/// lengths, legs and counts together.
		/// </summary>
		public int BHC=0;					//保护层厚度
		/// <summary>
		/// Multiplies every computed count and is folded into the count formula by
		/// GetNumWffs_WithSameNum.
		/// </summary>
		public int Num=0;					//相同标签构件个数

		//支座顶和底部斜段截面高度
		public int BH_Top=0;				//支座顶部斜段截面高度
		/// <summary>
		/// Read by GetLen_InB in FB, FXB, FXD and FSE, and used as a fallback leg in FXC when H1 is
		/// not positive.
		/// </summary>
		public int BH_Bottom=0;				//支座底部斜段截面高度

		/// <summary>
		/// Passed unchanged to clsPub.GetJNum and clsPub.GetNumWffs, so the same counting mode
		/// applies to every bar this instance computes.
		/// </summary>
		public string Para_NumCaleKind="";
		/// <summary>
		/// Leaves all fields at zero or empty; callers fill geometry and Num before any
		/// calculation, since zero spans or widths give zero runs and counts.
		/// </summary>
		public clsTB()
		{
		}

		#region 顶部非贯通筋

		#region 斜梁情况
		//上排负筋左端伸入支座（角部筋）（FA）
		public clsJCollection GetJCollection_FA(clsTag p_tag,clsCaleInfo p_CI)
		{
			// Each GetJCollection method returns a fresh collection holding exactly one bar, so
			// callers combine several calls to get a member's full schedule.
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			// The angle is read once per call and reused for every cos and tan below, so all
			// segments of one bar share the same slope.
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			// The count uses the clear width inside the cover, and the formula text mirrors it,
			// e.g. W = 300, BHC = 25 gives the text 300-2*25.
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Rise of the slope over the left overhang: with B = 3000, H = 1500 (tan 0.5), A1 =
			// 525, BHC = 25, (525-25)*0.5 = 250.
			int lv_d=clsPub.ROUND((A1-BHC)*Math.Tan(lv_Angle));
			// Continuing the example with H1 = 900: 900-250-50 = 600 for the left leg.
			lv_H=H1-lv_d-2*BHC; //下部纵筋高度
			// Sloped length of the whole run: Count = 3 gives L0 = 6000, plus 525+525-50 is 7000,
			// divided by cos 0.894427 to about 7826.
			lv_len=clsPub.ROUND((GetLen_L0()+A1+A2-2*BHC)/Math.Cos(lv_Angle));

			lv_d=clsPub.ROUND((A2-BHC)*Math.Tan(lv_Angle));
			// Right leg adds the right overhang's rise back: with H2 = 2000 it is
			// 2000-(1500+25)-25+250 = 700.
			lv_A=H2-(H+BHC)-BHC+lv_d;

			// The two codes take the same three dimensions in the same order, so only the code
			// differs between grades.
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("215",lv_len,lv_H,lv_A);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("212",lv_len,lv_H,lv_A);//两端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//上排负筋右端为中间支座角筋（FB）
		public clsJCollection GetJCollection_FB(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_A=0;
			int lv_H=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Sloped length across the bottom haunch depth, capped at the anchorage length MaoLen
			// so the remainder below cannot go negative.
			int lv_haocha=GetLen_InB(BH_Bottom);
			// E.g. BH_Bottom = 500, BHC = 25, sin 0.447214: 450/0.447214 is about 1006; with
			// MaoLen = 800 the cap gives 800.
			lv_haocha=(lv_haocha<=p_CI.MaoLen?lv_haocha:p_CI.MaoLen);
			int lv_d=clsPub.ROUND((A2-BHC)*Math.Tan(lv_Angle));
			// Uses the same right-end leg as FA's right side: H2 less the step H and two covers,
			// plus the right overhang's rise.
			lv_H=H2-(H+BHC)-BHC+lv_d;
			// Adds the capped haunch length to the sloped length of L0 plus the right overhang:
			// (6000+500)/0.894427 is about 7267, so 1006+7267 = 8273 when uncapped.
			lv_A=lv_haocha+clsPub.ROUND((GetLen_L0()+A2-BHC)/Math.Cos(lv_Angle));
			// Anchorage still owed after the haunch: with MaoLen = 1200 and haocha 1006 this is
			// 194; when the cap applied it is 0.
			int lv_Mao=(p_CI.MaoLen>lv_haocha)?p_CI.MaoLen-lv_haocha:0;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("237",lv_H,lv_A,lv_Mao);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("236",lv_H,lv_A,lv_Mao);//两端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//下排负筋＋右端伸入支座（FXA）
		public clsJCollection GetJCollection_FXA(clsTag p_tag,clsCaleInfo p_CI,int p_C1,string p_WZ)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;		
			lv_J.DaJLen=p_CI.JoinWffs;

			// Sloped length of the left overhang inside the cover, via GetLen_InTL: A1 = 525 gives
			// 500/0.894427, about 559.
			int lv_Hao=GetLen_InTL(A1);
			lv_H=BH-2*BHC;
			// A negative p_C1 is taken as a length already along the bar and only made positive; a
			// positive one is horizontal and divided by cos, e.g. 1000 becomes about 1118.
			if(p_C1<0)
				lv_len=lv_Hao+p_C1*-1;
			else
				lv_len=lv_Hao+clsPub.ROUND(p_C1/Math.Cos(lv_Angle));
			// The left overhang's rise is only used by the fallback leg below.
			int lv_d=clsPub.ROUND((A1-BHC)*Math.Tan(lv_Angle));
			// An end-anchorage expression that evaluates to zero or less means none was given, so
			// the leg falls back to the left-end depth less the rise and two covers.
			lv_A=GetLen_Mao(p_tag.TagJ,p_WZ);
			if(lv_A<=0)
			{
				lv_A=H1-lv_d-2*BHC;
			}

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("227",lv_H,lv_len,lv_A);//右端弯下
			else
				lv_J.Code=clsPub.GetJCode("226",lv_H,lv_len,lv_A);//右端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//上排负筋＋左端伸入支座（FSA）
		public clsJCollection GetJCollection_FSA(clsTag p_tag,clsCaleInfo p_CI,int p_C2,string p_WZ)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;
			
			// Mirrors FXA on the right end: the sloped overhang length comes from A2, and p_C2
			// follows the same negative-means-actual-length rule.
			int lv_haocha=GetLen_InTL(A2);
			lv_H=BH-2*BHC;
			if(p_C2<0)
				lv_len=lv_haocha+p_C2*-1;
			else
				lv_len=lv_haocha+clsPub.ROUND(p_C2/Math.Cos(lv_Angle));
			int lv_d=clsPub.ROUND((A2-BHC)*Math.Tan(lv_Angle));
			lv_A=GetLen_Mao(p_tag.TagJ,p_WZ);
			if(lv_A<=0)
			{
				// Fallback leg matches FA's right leg: H2 less H and two covers, plus the rise
				// over the right overhang.
				lv_A=H2-(H+BHC)-BHC+lv_d;
			}
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("229",lv_H,lv_len,lv_A);//左端弯下
			else
				lv_J.Code=clsPub.GetJCode("228",lv_H,lv_len,lv_A);//左端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//下排负筋右端与中间支座（FXB）
		public clsJCollection GetJCollection_FXB(clsTag p_tag,clsCaleInfo p_CI,int p_C1,string p_Mao)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Sloped length across the bottom haunch; unlike FB it is not capped here, and the cap
			// moves into the Max below.
			int lv_haocha=GetLen_InB(BH_Bottom);
			lv_H=BH-2*BHC;
			if(p_C1<0)
				lv_len=lv_haocha+p_C1*-1;
			else
				lv_len=lv_haocha+clsPub.ROUND(p_C1/Math.Cos(lv_Angle));
			int lv_Mao=GetLen_Mao(p_tag.TagJ,p_Mao);
			// The leg is clsPub.Max of the expression value and the anchorage left after the
			// haunch, so a short haunch gets a longer leg and a long one leaves the expression in
			// charge.
			lv_A=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_haocha);
			
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("237",lv_H,lv_len,lv_A);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("236",lv_H,lv_len,lv_A);//两端弯下
			lv_JC.Add(lv_J);	

			return lv_JC;
		}


		//下排负筋两端均斜（FXC）
		public clsJCollection GetJCollection_FXC(clsTag p_tag,clsCaleInfo p_CI,string p_Mao,string p_WZ)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;
			
			// Length along the slope that matches the clear depth BH-2*BHC: 350/0.447214 is about
			// 783 for BH = 400, BHC = 25.
			int lv_d=clsPub.ROUND((BH-2*BHC)/Math.Sin(lv_Angle));
			// The first leg comes from the p_WZ expression if it is positive; otherwise from H1,
			// or from BH_Bottom when H1 is not positive.
			lv_H=GetLen_Mao(p_tag.TagJ,p_WZ);
			if(lv_H<=0)
			{
				if(H1>0)
					lv_H=H1-2*BHC;
				else
					lv_H=BH_Bottom-2*BHC;
			}
			// Horizontal part over the left support and overhang, extended by the sloped crossing
			// computed above.
			lv_A=B1+A1-BHC+lv_d;
			int lv_Mao=GetLen_Mao(p_tag.TagJ,p_Mao);
			// The crossing already counts toward anchorage, so only MaoLen less that length is a
			// lower bound on the end leg.
			lv_Mao=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_d);

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("225",lv_H,lv_A,lv_Mao);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("223",lv_H,lv_A,lv_Mao);//两端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		#endregion


		#region 水平梁情况
		//情况 A:下排负筋左端伸入支座（FXD）
		public clsJCollection GetJCollection_FXD(clsTag p_tag,clsCaleInfo p_CI,int p_C1)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Same bottom haunch length as FXB, and the same negative-or-positive handling of p_C1
			// follows.
			int lv_haocha=GetLen_InB(BH_Bottom);
			lv_H=BH-2*BHC;
			if(p_C1<0)
				lv_len=lv_haocha+p_C1*-1;
			else
				 lv_len=lv_haocha+clsPub.ROUND(p_C1/Math.Cos(lv_Angle));
			// Removes the haunch's horizontal projection from the left part; the (int) cast
			// truncates, e.g. 1006*0.894427 = 899.8 becomes 899.
			lv_A=A1+B1-BHC-(int)(lv_haocha*Math.Cos(lv_Angle));

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("237",lv_H,lv_len,lv_A);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("236",lv_H,lv_len,lv_A);//两端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//情况 B:下排负筋＋右端伸入支座（FXE）
		public clsJCollection GetJCollection_FXE(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// The same depth-based sloped crossing as FXC, here combined with fixed leg and
			// anchorage rules instead of expressions.
			int lv_haocha=clsPub.ROUND((BH-2*BHC)/Math.Sin(lv_Angle));
			lv_H=H1-2*BHC;
			lv_len=B1+A1-BHC+lv_haocha;
			// Not clamped: when the crossing is longer than MaoLen this leg is negative and is
			// passed to the shape code as it is.
			lv_A=p_CI.MaoLen-lv_haocha;
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("225",lv_H,lv_len,lv_A);//右端弯下
			else
				lv_J.Code=clsPub.GetJCode("223",lv_H,lv_len,lv_A);//右端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//情况 C:上排负筋右端与中间支座（FSB）
		public clsJCollection GetJCollection_FSB(clsTag p_tag,clsCaleInfo p_CI,int p_C2,string p_Mao)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// H/sin of the angle equals the sloped length of one span: H = 1500, B = 3000 gives
			// the square root of 1500²+3000², about 3354.
			int lv_haocha=GetLen_InTopB_TopSide();
			lv_H=BH-2*BHC;
			if(p_C2<0)
				lv_len=lv_haocha+p_C2*-1;
			else
				 lv_len=lv_haocha+clsPub.ROUND(p_C2/clsPub.COS(lv_Angle));
			int lv_Mao=GetLen_Mao(p_tag.TagJ,p_Mao);
			// Same Max rule as FXB, using the one-span sloped length in place of the haunch
			// length.
			lv_A=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_haocha);
			
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("252",lv_H,lv_len,lv_A);//两端弯下
			else
				lv_J.Code=clsPub.GetJCode("251",lv_H,lv_len,lv_A);//两端弯下
			lv_JC.Add(lv_J);	

			return lv_JC;
		}


		//情况 D:上排负筋左端伸入支座（FSC）
		public clsJCollection GetJCollection_FSC(clsTag p_tag,clsCaleInfo p_CI,int p_C2,string p_WZ)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			int lv_Mao=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;

			lv_H=BH-2*BHC;
			// The one-span sloped length is added to the given length and then removed again, as
			// its horizontal projection, from the right horizontal part.
			int lv_haocha=GetLen_InTopB_TopSide();
			if(p_C2<0)
				lv_len=p_C2*-1+lv_haocha;
			else
				lv_len=clsPub.ROUND(p_C2/Math.Cos(lv_Angle))+lv_haocha;
			// Right horizontal part, less the projection of the top-side slope length. This uses
			// cos, as FXD does for the same kind of step.
			lv_A=B2+A2-BHC-(int)(lv_haocha*Math.Cos(lv_Angle));
			// Right leg from the p_WZ expression, or from H2, or from BH_Top when H2 is not
			// positive, the same chain FSE uses.
			lv_Mao=GetLen_Mao(p_tag.TagJ,p_WZ);
			if(lv_Mao<=0)
			{
				if(H2>0)
					lv_Mao=H2-2*BHC;
				else
					lv_Mao=BH_Top-2*BHC;
			}

			// Both codes take four dimensions: depth, sloped length, right horizontal part and end
			// leg.
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("337",lv_H,lv_len,lv_A,lv_Mao);//右端弯下
			else
				lv_J.Code=clsPub.GetJCode("336",lv_H,lv_len,lv_A,lv_Mao);//右端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//情况 E:上排负筋右端为中间5倍跨距范围（FSD）
		public clsJCollection GetJCollection_FSD(clsTag p_tag,clsCaleInfo p_CI,string p_Mao)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_A=0;
			double lv_Angle=GetAngle();//角度
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Sloped length across the step left once the top depth is taken off: H = 1500, BH_Top
			// = 600, BHC = 25 gives (1500+25-575)/0.447214, about 2124.
			int lv_haocha=this.GetLen_InTopB_BottomSide(BH_Top);//斜段长度
			int lv_Mao=this.GetLen_Mao(p_tag.TagJ,p_Mao);//需度： --拉筋高度

			// Right horizontal part less the rounded projection of that slope: 2124*0.894427
			// rounds to about 1900.
			lv_A=this.B2+this.A2-this.BHC-clsPub.ROUND(lv_haocha*Math.Cos(lv_Angle));
			// Here lv_len holds the end leg, clsPub.Max of the expression and the anchorage left
			// after the slope, and it goes to the code before lv_A.
			lv_len=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_haocha);

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_len,lv_A);//弯角筋  485
			else
				lv_J.Code=clsPub.GetJCode("103",lv_len,lv_A);//弯角筋
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//情况 F:上排负筋右端伸入支座（FSE）
		public clsJCollection GetJCollection_FSE(clsTag p_tag,clsCaleInfo p_CI,string p_WZ,string p_Mao)
		{
			//往下弯
			clsJCollection lv_JC=new clsJCollection();

			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			int lv_Mao=0;
			double lv_Angle=GetAngle();//角度
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;

			//角筋长度
			lv_H=BH-2*BHC;
			// The corner bar's sloped haunch length and its anchorage leg follow FXB's Max rule,
			// with the leg held in lv_len.
			int lv_haocha=GetLen_InB(BH_Bottom);//角筋斜段长度
			int lv_MaoLen=GetLen_Mao(p_tag.TagJ,p_Mao);//需度：--拉筋高度
			lv_len=clsPub.Max(lv_MaoLen,p_CI.MaoLen-lv_haocha);

			//上排负筋长度
			int lv_haocha2=GetLen_InTopB_TopSide();

			//计算右支座附近负筋长度
			lv_A=clsPub.ROUND(this.GetLen_L0()/Math.Cos(lv_Angle))+lv_haocha+lv_haocha2;//需度：水平投影长度 55
			// Overwrites the depth assigned above; from here lv_H holds the right horizontal part,
			// with the slope projection truncated by (int).
			lv_H=B2+A2-BHC-(int)(lv_haocha2*Math.Cos(lv_Angle));//右支座附近长度 980
			//情况：右支座附近腿长（可能支座下有腿）
			lv_Mao=GetLen_Mao(p_tag.TagJ,p_WZ);
			if(lv_Mao<=0)
			{
				if(H2>0)
					lv_Mao=H2-2*BHC;
				else
					lv_Mao=BH_Top-2*BHC;
			}

			// Both codes take four dimensions in this order: leg, sloped run, right part, end leg.
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("332",lv_len,lv_A,lv_H,lv_Mao);//右侧上行
			else
				lv_J.Code=clsPub.GetJCode("330",lv_len,lv_A,lv_H,lv_Mao);//右端上行
			lv_JC.Add(lv_J);

			return lv_JC;
		}
		#endregion

		#endregion


		#region 分布筋
		//分布筋（不伸入支座）
		public clsJCollection GetJCollection_FenBuJin(clsTag p_tag,clsCaleInfo p_CI,int p_Lf)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			double lv_Angle=this.GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);

			// Counts are spread over the sloped length of p_Lf; the (int) cast truncates, e.g.
			// 3000/0.894427 = 3354.1 gives 3354.
			int lv_ddd=(int)(p_Lf/Math.Cos(lv_Angle));
			// A negative p_Lf is taken as its own magnitude with no slope division, overriding the
			// negative value from the line above.
			if(p_Lf<0)lv_ddd=-p_Lf;		//拉筋水平长度
			int lv_Num=clsPub.GetJNum(Para_NumCaleKind,lv_ddd,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,lv_ddd.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);
			// A fixed count on the tag replaces the spacing-based count, and the formula text
			// becomes just the product, e.g. 4 bars with Num = 2 gives 8.
			if(p_tag.TagJ.Num>0)
			{
				lv_J.Num=p_tag.TagJ.Num*Num;
				lv_J.NumWffs=lv_J.Num.ToString();
			}

			lv_J.Name="分布筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Each distribution bar runs across the clear width, so its length does not depend on
			// the slope.
			lv_len=W-2*BHC;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("001",lv_len);
			else
				lv_J.Code=clsPub.GetJCode("000",lv_len);
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//分布筋（伸入支座且在两个支座之间分段）
		public clsJCollection GetJCollection_FenBuJin(clsTag p_tag,clsCaleInfo p_CI,int p_Lf1,int p_Lf2)
		{
			//p_Lf2支座长度
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			double lv_Angle=this.GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
							
			// Same sloped spread as the one-length overload, with no special case for a negative
			// p_Lf1.
			int lv_ddd=(int)(p_Lf1/Math.Cos(lv_Angle));
			// Positive p_Lf2 is added without slope correction, e.g. 3354+400 = 3754; zero or
			// negative adds nothing.
			if(p_Lf2>0)lv_ddd+=p_Lf2;//拉筋水平长度
			int lv_Num=clsPub.GetJNum(Para_NumCaleKind,lv_ddd,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,lv_ddd.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			if(p_tag.TagJ.Num>0)
			{
				lv_J.Num=p_tag.TagJ.Num*Num;
				lv_J.NumWffs=lv_J.Num.ToString();
			}
			lv_J.Name="分布筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			lv_len=W-2*BHC;
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)lv_J.Code=clsPub.GetJCode("001",lv_len);
			else lv_J.Code=clsPub.GetJCode("000",lv_len);
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//底部贯通筋
		public clsJCollection GetJCollection_DA(clsTag p_tag,clsCaleInfo p_CI)
		{
			//max(lb,500)是支座的宽度
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;	
			lv_J.DaJLen=p_CI.JoinWffs;

			// A straight bar over the whole sloped run, the same length FA computes, about 7826
			// with the running numbers.
			lv_len=clsPub.ROUND((GetLen_L0()+A1+A2-2*BHC)/Math.Cos(lv_Angle));
			
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("001",lv_len);
			else
				lv_J.Code=clsPub.GetJCode("000",lv_len);
			lv_JC.Add(lv_J);	

			return lv_JC;
		}

		//底部（贯通筋）有悬长且B1=0 
		public clsJCollection GetJCollection_DB(clsTag p_tag,clsCaleInfo p_CI)
		{
			//max(lb,500)是支座的宽度
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// The sloped length covers L0 plus the right overhang only; the left end turns into a
			// horizontal leg over B1 and A1.
			lv_len=clsPub.ROUND((GetLen_L0()+A2-BHC)/Math.Cos(lv_Angle));
			lv_H=B1+A1-BHC;
			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_len,lv_H);
			else
				lv_J.Code=clsPub.GetJCode("103",lv_len,lv_H);
			lv_JC.Add(lv_J);	

			return lv_JC;
		}

		//底部贯通筋有悬长且A2=0 
		public clsJCollection GetJCollection_DC(clsTag p_tag,clsCaleInfo p_CI,string p_Mao)
		{
			//max(lb,500)是支座的宽度
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			double lv_Angle=GetAngle();//角度
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			
			// Sloped crossing built from the step H plus the vertical depth BH/cos: BH = 400 gives
			// 447.2, so (1500+447.2-50)/0.447214 is about 4242.
			int lv_haocha=clsPub.ROUND(((H+BH/Math.Cos(lv_Angle))-2*BHC)/Math.Sin(lv_Angle));
			// Sloped length of L0 plus the left overhang, extended by that crossing.
			lv_len=clsPub.ROUND((GetLen_L0()+A1-BHC)/Math.Cos(lv_Angle))+lv_haocha;//需度：水平投影长度
			int lv_Mao=GetLen_Mao(p_tag.TagJ,p_Mao);
			// End leg is clsPub.Max of the expression and the anchorage left after the crossing,
			// the same rule as FXB.
			lv_H=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_haocha);//需度：--拉筋高度

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_len,lv_H);//情况结果 485
			else
				lv_J.Code=clsPub.GetJCode("103",lv_len,lv_H);//情况结果
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//底部贯通筋有悬长且斜梁
		public clsJCollection GetJCollection_DD(clsTag p_tag,clsCaleInfo p_CI,string p_Mao)
		{
			//max(lb,500)是支座的宽度
			//右边有斜段
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;
			
			//水平投影长度
			lv_H=A1+B1-BHC;

			//负筋斜段长度
			int lv_haocha=clsPub.ROUND(((H+BH/Math.Cos(lv_Angle))-2*BHC)/Math.Sin(lv_Angle));
			int lv_Mao=GetLen_Mao(p_tag.TagJ,p_Mao);
			lv_len=clsPub.Max(lv_Mao,p_CI.MaoLen-lv_haocha);

			//计算底筋总长度
			lv_A=clsPub.ROUND(GetLen_L0()/Math.Cos(lv_Angle))+lv_haocha;//需度：水平投影长度

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("232",lv_H,lv_A,lv_len);//情况 F+++484
			else
				lv_J.Code=clsPub.GetJCode("230",lv_H,lv_A,lv_len);//情况 F+++
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//底部贯通筋水平情况
		public clsJCollection GetJCollection_DE(clsTag p_tag,clsCaleInfo p_CI)
		{
			//max(lb,500)是支座的宽度
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Same full-run sloped length as DA, with legs at both ends below.
			lv_len=clsPub.ROUND((GetLen_L0()+A1+A2-2*BHC)/Math.Cos(lv_Angle));
			// Vertical depth of a sloped section: BH = 400 over cos 0.894427 is about 447.
			int lv_d=clsPub.ROUND(BH/Math.Cos(lv_Angle));
			// Left leg: 447-25 plus (500*0.5-25) = 225 gives 647 with A1 = 525.
			lv_H=lv_d-BHC+clsPub.ROUND((A1-BHC)*Math.Tan(lv_Angle)-BHC);
			// Right leg adds the step H and removes the right overhang's rise: 1500+447-25-250-25
			// = 1647.
			lv_A=H+lv_d-BHC-clsPub.ROUND((A2-BHC)*Math.Tan(lv_Angle))-BHC;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("202",lv_len,lv_H,lv_A);//情况 
			else
				lv_J.Code=clsPub.GetJCode("200",lv_len,lv_H,lv_A);//情况
			lv_JC.Add(lv_J);

			return lv_JC;
		}
		#endregion

		#region 拉筋

		//拉筋
		public clsJCollection GetJCollection_LaJie(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();

			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			int lv_Num_E;

			// The sloped run sets how many rows fit along the beam, and the clear width sets how
			// many fit across.
			int lv_len=clsPub.ROUND(GetLen_L0()/Math.Cos(lv_Angle));
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_Num_E=clsPub.GetJNum(Para_NumCaleKind,lv_len-2*BHC,p_tag.TagJ.JMSpace);
			// The count is the product of the two directions and Num, e.g. 5 across by 30 along by
			// 2 gives 300; no count formula is set here.
			lv_J.Num=lv_Num*lv_Num_E*Num;

			lv_J.Name="拉筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Length is B less two covers, with one code for every grade.
			lv_len=B-2*BHC;
			lv_J.Code=clsPub.GetJCode("001",lv_len);

			lv_JC.Add(lv_J);

			return lv_JC;
		}
		#endregion


		#region 底部非贯通筋

		//底部非贯通筋
		public clsJCollection GetJCollection_DF(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			int lv_Z=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
			
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;
			
			// Four dimensions: a first leg from the bottom haunch depth, the left horizontal part,
			// the sloped length to the right end, and the right leg.
			lv_len=BH_Bottom-2*BHC;
			lv_H=A1+B1-BHC;
			lv_A=clsPub.ROUND((GetLen_L0()+A2-BHC)/Math.Cos(lv_Angle));
			int lv_d=clsPub.ROUND(BH/Math.Cos(lv_Angle));
			// Same right leg as DE: H plus the vertical depth less the right overhang's rise and
			// two covers.
			lv_Z=H+lv_d-BHC-clsPub.ROUND((A2-BHC)*Math.Tan(lv_Angle))-BHC;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("351",lv_len,lv_H,lv_A,lv_Z);
			else
				lv_J.Code=clsPub.GetJCode("350",lv_len,lv_H,lv_A,lv_Z);

			lv_JC.Add(lv_J);

			return lv_JC;
		}
		#endregion


		//计算角度
		private double GetAngle()
		{
			// A zero step is checked first, so level beams get an exact zero angle and cos of 1.
			if(H==0)
				return 0;
			else
			{
				// H is widened to double before dividing, so H = 1500, B = 3000 gives atan(0.5),
				// about 0.4636 radians.
				double lv_Angle=Math.Atan((double)H/B);
				return lv_Angle;
			}
		}

		//需度：水平投影长度
		public int GetLen_L0()
		{
			// Horizontal run spanned between end supports: 3 spans of 3000 gives 6000.
			return (Count-1)*B;
		}


		//获取维度：梁角度+（顶部投影）长度
		private int GetLen_InTL(int p_B)
		{
			double lv_Angle=GetAngle();
			// Sloped length of an overhang inside one cover: (525-25)/0.894427 is about 559.
			int lv_Len=clsPub.ROUND((p_B-BHC)/Math.Cos(lv_Angle));

			return lv_Len;
		}

		//获取维度：梁角度+（底部投影）长度
		private int GetLen_InB(int p_BH)
		{
			double lv_Angle=GetAngle();
			// Length along the slope that crosses a vertical depth less two covers, found by
			// dividing by the sine.
			int lv_Len=clsPub.ROUND((p_BH-2*BHC)/Math.Sin(lv_Angle));

			return lv_Len;
		}


		//获取维度：梁角度+（顶部投影）长度
		private int GetLen_InTopB_TopSide()
		{
			double lv_Angle=GetAngle();
			// Because sin = H / √(H²+B²), this returns one span's sloped length, about 3354 for
			// 1500 by 3000.
			int lv_Len=clsPub.ROUND(H/Math.Sin(lv_Angle));

			return lv_Len;
		}

		//获取维度：梁角度+（顶部投影）长度
		private int GetLen_InTopB_BottomSide(int p_BH)
		{
			double lv_Angle=GetAngle();
			// Vertical drop left once the given depth is taken off the step, with a cover added
			// and removed.
			int lv_Len=H+BHC-(p_BH-BHC);
			lv_Len=clsPub.ROUND(lv_Len/Math.Sin(lv_Angle));

			return lv_Len;
		}

		//计算拉筋高度，类似 0.6lab或者 0.5H等
		private int GetLen_Mao(clsTagJ p_tagJ,string p_Mao)
		{
			// Binds d to the bar diameter and evaluates the expression, so "15*d" with a diameter
			// of 20 gives 300; callers read zero or less as no value given.
			ArrayList lv_list=new ArrayList();
			clsBasePara lv_para=new clsBasePara();
			lv_para.Name="d";
			lv_para.Value=p_tagJ.Dia.ToString();
			lv_list.Add(lv_para);

			int lv_d=clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(lv_list,p_Mao)));
			return lv_d;
		}

		#region 03系列标构

		#region 底部贯通筋

		//底部贯通筋
		public clsJCollection GetJCollection_03DA(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			lv_len=clsPub.ROUND(GetLen_L0()/Math.Cos(lv_Angle));
			// Extends both ends by clsPub.Max of 5 diameters and BH: 20 mm bars in a 400 deep beam
			// add 2*400, so 6708+800 = 7508.
			lv_len+=clsPub.Max((int)(5*p_tag.TagJ.Dia),BH)*2;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("001",lv_len);
			else
				lv_J.Code=clsPub.GetJCode("000",lv_len);

			lv_JC.Add(lv_J);	

			return lv_JC;
		}

		/// <summary>
		/// Same end extension as 03DA, but only one end stays straight; the other becomes a leg of
		/// B1 plus that extension.
		/// </summary>
		public clsJCollection GetJCollection_03DB(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			double lv_Angle=GetAngle();

			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			int lv_d=clsPub.Max((int)(5*p_tag.TagJ.Dia),BH);
			lv_len=clsPub.ROUND(GetLen_L0()/Math.Cos(lv_Angle));
			lv_len+=lv_d;
			lv_H=B1+lv_d;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_len,lv_H);//情况 8 
			else
				lv_J.Code=clsPub.GetJCode("103",lv_len,lv_H);//情况 8
			lv_JC.Add(lv_J);	

			return lv_JC;
		}
		
		/// <summary>
		/// Uses the full Count*B here, one span more than GetLen_L0, then adds the end extension
		/// and the sloped crossing of BH_Top.
		/// </summary>
		public clsJCollection GetJCollection_03DC(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			double lv_Angle=GetAngle();//角度
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
		
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			//负筋斜段长度
			int lv_haocha=GetLen_InB(BH_Top);
			int lv_d=clsPub.Max((int)(5*p_tag.TagJ.Dia),BH);
			// Count = 3, B = 3000 gives 9000/0.894427, about 10062.
			lv_len=clsPub.ROUND(Count*B/Math.Cos(lv_Angle));//需度：水平投影长度
			lv_len=lv_len+lv_d+lv_haocha;
			//情况 G-H，腿长
			lv_H=p_CI.MaoLen-lv_haocha;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_len,lv_H);//情况 G- 足长 485 
			else
				lv_J.Code=clsPub.GetJCode("103",lv_len,lv_H);//情况 G-
			lv_JC.Add(lv_J);

			return lv_JC;
		}
	

		//底部贯通筋水平情况
		public clsJCollection GetJCollection_03DD(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="底筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Horizontal part is B1 plus the end extension; the sloped part and leg follow 03DC's
			// full Count*B rule.
			int lv_d=clsPub.Max((int)(5*p_tag.TagJ.Dia),BH);
			lv_len=B1+lv_d;
			int lv_haocha=GetLen_InB(BH_Top);
			lv_H=clsPub.ROUND(Count*B/Math.Cos(lv_Angle))+lv_haocha;
			lv_A=p_CI.MaoLen-lv_haocha;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("232",lv_len,lv_H,lv_A);//情况 I 
			else
				lv_J.Code=clsPub.GetJCode("230",lv_len,lv_H,lv_A);//情况 I
			lv_JC.Add(lv_J);

			return lv_JC;
		}
		#endregion

		#region 顶部非贯通筋

		#region 斜梁情况
		//下排负筋左端伸入支座（03FXA）
		public clsJCollection GetJCollection_03FXA(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Overhang slope length capped at MaoLen: A1 = 525 gives about 559, so MaoLen = 800
			// leaves 241 for a bent leg.
			int lv_haocha=GetLen_InTL(A1);
			lv_haocha=(lv_haocha<=p_CI.MaoLen?lv_haocha:p_CI.MaoLen);
			int lv_Mao=(p_CI.MaoLen>lv_haocha)?p_CI.MaoLen-lv_haocha:0;

			lv_H=BH-2*BHC;
			// Integer division runs before the slope: 6000/4 = 1500, and 6001/4 also gives 1500.
			lv_len=lv_haocha+clsPub.ROUND((GetLen_L0()/4)/Math.Cos(lv_Angle));
			// With anchorage left over, a bent three-dimension code is used; when the cap applied
			// the two-dimension code is used and no leg is set.
			if(lv_Mao>0)
			{
				lv_A=lv_Mao;

				if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
					lv_J.Code=clsPub.GetJCode("227",lv_H,lv_len,lv_A);
				else
					lv_J.Code=clsPub.GetJCode("226",lv_H,lv_len,lv_A);
				
			}
			else
			{
				if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
					lv_J.Code=clsPub.GetJCode("101",lv_len,lv_H);
				else
					lv_J.Code=clsPub.GetJCode("100",lv_len,lv_H);
			}

			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//上排负筋右端为中间支座角筋（FB）
		public clsJCollection GetJCollection_03FXB(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="下负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Bottom haunch crossing capped at MaoLen, with the remainder becoming the end leg, as
			// in FB.
			int lv_haocha=GetLen_InB(BH_Bottom);
			int lv_Mao;
			lv_haocha=(lv_haocha<=p_CI.MaoLen?lv_haocha:p_CI.MaoLen);

			lv_H=BH-2*BHC;
			// Takes clsPub.Max of L0/5 and (L0+B1)/4 less B1: L0 = 6000, B1 = 200 gives 1200
			// against 1350, so 1350.
			lv_len=clsPub.Max(clsPub.ROUND((GetLen_L0()/5)),clsPub.ROUND(((GetLen_L0()+B1)/4)-B1));
			// The horizontal length is turned sloped and added to the capped crossing:
			// 1350/0.894427 is about 1509.
			lv_A=lv_haocha+clsPub.ROUND(lv_len/Math.Cos(lv_Angle));
			lv_Mao=(p_CI.MaoLen>lv_haocha)?p_CI.MaoLen-lv_haocha:0;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("237",lv_H,lv_A,lv_Mao);
			else
				lv_J.Code=clsPub.GetJCode("236",lv_H,lv_A,lv_Mao);
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//下排负筋＋右端伸入支座（FXA）
		public clsJCollection GetJCollection_03FXC(clsTag p_tag,clsCaleInfo p_CI)
		{
			//腿长 0.4l  ，左端弯下
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;
	
			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.Name="下负筋";
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			// Depth-based sloped crossing, the same as FXE's.
			int lv_haocha=clsPub.ROUND((BH-2*BHC)/Math.Sin(lv_Angle));

			//情况：右支座附近腿长（可能支座下有腿）

			lv_H=GetLen_Mao(p_tag.TagJ,"15*d");//需度：右支座附近长度
			// Forty percent of the anchorage length, rounded: MaoLen = 800 gives 320.
			int lv_Z=clsPub.ROUND(0.4*p_CI.MaoLen);
			lv_len=B1+lv_Z+lv_haocha;
			// Not clamped, so a crossing longer than MaoLen gives a negative leg.
			lv_A=p_CI.MaoLen-lv_haocha;

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("225",lv_H,lv_len,lv_A);//左端弯下
			else
				lv_J.Code=clsPub.GetJCode("223",lv_H,lv_len,lv_A);//左端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//上排负筋＋左端伸入支座（FSA）
		public clsJCollection GetJCollection_03FSA(clsTag p_tag,clsCaleInfo p_CI)
		{
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;
		
			int lv_Z=clsPub.ROUND(0.4*p_CI.MaoLen);
			lv_H=BH-2*BHC;
			// Integer quarter of the run, computed before rounding: 6000/4 = 1500.
			lv_len=clsPub.ROUND((Count-1)*B/4);
			// The 0.4 MaoLen part plus the sloped quarter: 320 + 1500/0.894427, about 1677.
			lv_A=lv_Z+clsPub.ROUND(lv_len/Math.Cos(lv_Angle));
			int lv_Mao=GetLen_Mao(p_tag.TagJ,"15*d");

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("229",lv_H,lv_A,lv_Mao);//右端弯下
			else
				lv_J.Code=clsPub.GetJCode("228",lv_H,lv_A,lv_Mao);//右端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}


		//情况 D:上排负筋左端伸入支座（FSC）
		public clsJCollection GetJCollection_03FSC(clsTag p_tag,clsCaleInfo p_CI)
		{
			//0.4L0刚度变化点到支座边距离。
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			int lv_Mao=0;
			double lv_Angle=GetAngle();
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;

			int lv_Z=clsPub.ROUND(0.4*p_CI.MaoLen);
			lv_H=BH-2*BHC;
			// Same Max rule as 03FXB, using B2, and the result is then made sloped.
			lv_len=clsPub.Max(clsPub.ROUND((GetLen_L0()/5)),clsPub.ROUND(((GetLen_L0()+B2)/4)-B2));
			lv_len=clsPub.ROUND(lv_len/Math.Cos(lv_Angle));
			// Right part is B2 less one span B plus the 0.4 MaoLen part, so it can be negative
			// when B exceeds B2 plus that part.
			lv_A=B2-B+lv_Z;
			lv_Mao=GetLen_Mao(p_tag.TagJ,"15*d");

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("337",lv_H,lv_len,lv_A,lv_Mao);//右端弯下
			else
				lv_J.Code=clsPub.GetJCode("336",lv_H,lv_len,lv_A,lv_Mao);//右端弯下
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		//情况 E:上排负筋右端为中间5倍跨距范围（FSD）
		public clsJCollection GetJCollection_03FSD(clsTag p_tag,clsCaleInfo p_CI)
		{
			//0.1Ll悬挑梁根部点到梁刚度变化点距离。
			//右边有斜段
			clsJCollection lv_JC=new clsJCollection();
			int lv_len=0;
			int lv_H=0;
			int lv_A=0;
			double lv_Angle=GetAngle();//角度
			clsSingleJ lv_J=new clsSingleJ(p_tag.TagJ);
			int lv_Num;

			lv_Num=clsPub.GetJNum(Para_NumCaleKind,W-2*BHC,p_tag.TagJ.JMSpace);
			lv_J.Num=lv_Num*Num;
			lv_J.NumWffs=clsPub.GetNumWffs(Para_NumCaleKind,W.ToString()+"-2*"+BHC.ToString(),p_tag.TagJ.JMSpace);
			lv_J.NumWffs=clsPub.GetNumWffs_WithSameNum(lv_J.NumWffs,Num);

			lv_J.Name="上负筋";
			lv_J.Dia=p_tag.TagJ.Dia;
			lv_J.Rate=p_tag.TagJ.Rate;
			lv_J.DaJKind=p_CI.JoinKind;
			lv_J.DaJLen=p_CI.JoinWffs;

			int lv_d=clsPub.Max((int)(5*p_tag.TagJ.Dia),BH);
			// Same top-depth slope as FSD, about 2124 with the running numbers.
			int lv_haocha=GetLen_InTopB_BottomSide(BH_Top);//斜段长度
			// Leg is MaoLen less that slope, not bounded below, e.g. 800-2124 = -1324.
			lv_H=p_CI.MaoLen-lv_haocha;
			// Right part is B2 plus the end extension less the rounded slope projection, about
			// 1900 in the running example.
			lv_A=B2+lv_d-clsPub.ROUND(lv_haocha*Math.Cos(lv_Angle));

			if(clsFunction.GetJRate(p_tag.TagJ.Rate)==1)
				lv_J.Code=clsPub.GetJCode("105",lv_H,lv_A);//弯角筋  485
			else
				lv_J.Code=clsPub.GetJCode("103",lv_H,lv_A);//弯角筋
			lv_JC.Add(lv_J);

			return lv_JC;
		}

		#endregion

		#endregion

		#endregion


	}
}
