/* 形体，一个形体可以由多个矩形或者梯形组合而成
 */

using System;


namespace PE.Shap
{
	/// <summary>
	/// 形体抽象类
	/// </summary>
	public class clsBaseShap
	{
		/// <summary>
		/// Every query in this base class returns an empty name or zero, so a subclass that does
		/// not override one reports zero for it. The GetCrossV methods below choose their case by
		/// comparing GetName() strings, so each subclass's name literal must match those tests
		/// exactly.
		/// </summary>
		public clsBaseShap()
		{
		}

        /// <summary>
        /// 返回形体类型
        /// </summary>
        /// <returns></returns>
        public virtual String GetName()
        {
            // The empty name matches none of the names tested in any GetCrossV. A base instance
            // therefore reaches each class's final else branch, where its zero widths give zero,
            // or contributes nothing in clsRectangle.
            return "";
        }
		/// <summary>
		/// 返回形体高度
		/// </summary>
		/// <returns></returns>
		public virtual int GetHeight(){
			return 0;
		}
		/// <summary>
		/// 返回形体下底边长度
		/// </summary>
		/// <returns></returns>
		public virtual int GetW_Down(){
			return 0;
		}
		/// <summary>
		/// 返回形体上底边长度
		/// </summary>
		/// <returns></returns>
		public virtual int GetW_Up()
		{
			return 0;
		}
		/// <summary>
		/// 返回形体面积(m2)
		/// </summary>
		/// <returns></returns>
		public virtual double GetArea(){
			return 0;
		}
		/// <summary>
		/// 返回形体半周长(m)
		/// </summary>
		/// <returns></returns>
		public virtual double GetHalfGirth(){
			return 0;
		}
		/// <summary>
		/// 返回形体半周长(不含腰)(m)
		/// </summary>
		/// <returns></returns>
		public virtual double GetHalfGirth_WithoutWaist(){
			return 0;
		}
		/// <summary>
		/// 返回形体交集体积(m3)
		/// </summary>
		/// <param name="p_withShap"></param>
		/// <returns></returns>
		public virtual double GetCrossV(clsBaseShap p_withShap){
			// This returns zero by default, so clsStair and any pairing a subclass does not handle
			// yield no overlap volume.
			return 0;
		}
	}

	/// <summary>
	/// 阶梯形
	/// </summary>
	public class clsStair:clsBaseShap
	{
		/// <summary>
		/// 台阶1高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 台阶2高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 台阶3高度
		/// </summary>
		public int H3=0;
		/// <summary>
		/// 底部宽度
		/// </summary>
		public int W_Down=0;
		/// <summary>
		/// 向左下方溢出宽度
		/// </summary>
		public int Out1=0;
		/// <summary>
		/// 向左上方溢出宽度
		/// </summary>
		public int Out2=0;

		public override string GetName()
		{
			return "阶梯形";
		}

		public override int GetHeight()
		{
			// The height is the sum of the three tiers in millimetres, as in every integer
			// dimension here. The double results divide by 1000 to give metres.
			return H1+H2+H3;
		}
		
		public override int GetW_Down()
		{
			return W_Down;
		}
		
		public override int GetW_Up()
		{
			// Each side steps in by Out1 and then by Out2, so the top loses both twice. For
			// example, W_Down 2000, Out1 200 and Out2 100 give 1400.
			return W_Down - Out1*2 - Out2*2;
		}

		public clsStair()
		{
		}

		public override double GetArea()
		{
			// These are the tier widths in metres from widest to narrowest: the full width, then
			// the width less both Out1 margins, then less both Out2 margins.
			double BW=W_Down/1000.0;
			double BW1=(W_Down-Out1*2)/1000.0;
			double BW2=(W_Down-Out1*2-Out2*2)/1000.0;

			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH3=H3/1000.0;

			// The full width BW pairs with H3 and the narrowest BW2 with H1, so H3 is the bottom
			// tier. For example, W_Down 2000, Out1 200, Out2 100 and all heights 500 give
			// 2.0*0.5+1.6*0.5+1.4*0.5 = 2.5 m2, rounded to three decimals.
			return Math.Round(((BW*BH3)+(BW1*BH2)+(BW2*BH1)),3);
		}
		
		public override double GetHalfGirth()
		{
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH3=H3/1000.0;

			// The half-girth is the total height in metres; the tier widths play no part in it.
			return BH1+BH2+BH3;
			
		}

		public override double GetHalfGirth_WithoutWaist()
		{
			// There is no sloped side, so both half-girth forms are the same value.
			return GetHalfGirth();
		}
	}

	/// <summary>
	/// 有梁梯形
	/// </summary>
	public class clsEchelonWithRectangle1:clsBaseShap
	{
		/// <summary>
		/// 腰高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 腹高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 形体总高度
		/// </summary>
		public int H=0;
		/// <summary>
		/// 上底边
		/// </summary>
		public int W_Up=0;
		/// <summary>
		/// 下底边
		/// </summary>
		public int W_Down=0;
		/// <summary>
		/// 梁宽度
		/// </summary>
		public int W_L=0;

		public override string GetName()
		{
			return "有梁梯形";
		}

		public override int GetHeight()
		{
			// This returns the whole height H, which includes the beam part above the trapezoid,
			// not just H1+H2.
			return H;
		}

		public override int GetW_Down()
		{
			return W_Down;
		}

		public override int GetW_Up()
		{
			return W_Up;
		}

		public clsEchelonWithRectangle1()
		{
		}


		/// <summary>
		/// 面积
		/// </summary>
		public override double GetArea()
		{
			double BW_t=W_Up/1000.0;
			double BW_d=W_Down/1000.0;
			double W_L1=W_L/1000.0;
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH=H/1000.0;

			// The sum is a bottom rectangle W_Down×H2, plus a trapezoid of height H1 times the
			// mean of the two bases, plus a beam of width W_L over the rest of H. For example,
			// W_Down 3000, W_Up 1000, W_L 400, H2 500, H1 1000 and H 2000 give 1.5+2.0+0.2 = 3.7.
			return Math.Round(BW_d*BH2+(BW_d+BW_t)*BH1/2+(BH-BH1-BH2)*W_L1,3);
		}

		/// <summary>
		/// 半周长
		/// </summary>
		public override double GetHalfGirth()
		{
			// This sums the vertical bottom side, the sloped waist and the height above the
			// trapezoid.
			return GetGirth_Blow()+GetGirth_Waist()+GetGirth_Top();
		}

		/// <summary>
		/// 半周长(不含腰)
		/// </summary>
		public override double GetHalfGirth_WithoutWaist()
		{
			// This is the same sum as GetHalfGirth without the sloped waist term.
			return GetGirth_Blow()+GetGirth_Top();
		}

		/// <summary>
		/// 返回上底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Top()
		{
			double BH=(H-H2-H1)/1000.0;
			return BH;
		}

		/// <summary>
		/// 返回底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Blow()
		{
			double BL=H2/1000.0;
			return BL;
		}

		/// <summary>
		/// 返回腰半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Waist()
		{
			// With no waist height there is no slope, so the square root is skipped.
			if(H1==0)
				return 0;
			else
			{
				double BW=(W_Down-W_Up)/2.0/1000;
				double BH=H1/1000.0;

				// This applies Pythagoras to the inset per side, (W_Down-W_Up)/2, and the waist
				// height. For example, bases 3000 and 1000 with H1 1000 give sqrt(1+1) = 1.414.
				return Math.Round(Math.Sqrt(BH*BH+BW*BW),3);
			}
		}

		/// <summary>
		/// 与另一形体的交集体积
		/// </summary>
		/// <param name="p_withShap"></param>
		/// <returns></returns>
		public override double GetCrossV(clsBaseShap p_withShap)
		{
			double BS_d=GetW_Down()/1000.0;
			double BS_t=GetW_Up()/1000.0;
			double p_H=H/1000.0;
			double p_H1=H1/1000.0;
			double p_H2=H2/1000.0;
			double Ret=0;
			// The partner shape is recognised only by its GetName() string, and a plain rectangle
			// is taken to overlap nothing.
			if(p_withShap.GetName()=="矩形")
			{
				Ret=0;
			}
			else if(p_withShap.GetName()=="台阶")
			{
				clsSidestep BWithShap=(clsSidestep)p_withShap;
				// Against a step, the trapezoid body is measured through clsEchelon.GetCrossV. The
				// part above it is measured as a rectangle of width W_Up over full height H, minus
				// the same rectangle over H1+H2. That leaves only the slab above the trapezoid.
				clsEchelon BTemp=new clsEchelon();
				BTemp.H1=H1;
				BTemp.H2=H2;
				BTemp.W_Down=W_Down;
				BTemp.W_Up=W_Up;
				Ret=BTemp.GetCrossV(p_withShap);	
				clsRectangle BTemp1=new clsRectangle();
				BTemp1.W=W_Up;
				BTemp1.H=H;
				double BC1=BTemp1.GetCrossV(p_withShap);
				clsRectangle BTemp2=new clsRectangle();
				BTemp2.W=W_Up;
				BTemp2.H=H1+H2;
				double BC2=BTemp2.GetCrossV(p_withShap);
				// A difference that is not positive adds nothing, so the slab term can only raise
				// the result.
				if(BC1-BC2>0)
				{
					Ret=Ret+(BC1-BC2);
				}
			}
			else if(p_withShap.GetName()=="双梁矩形")
			{
				clsRectangleWithTrowRectangle BWithShap=(clsRectangleWithTrowRectangle)p_withShap;
				// The two-beam rectangle is recast as a step with no top tier. Its base slab
				// becomes tier 3, the beam height becomes tier 2 and its side margins become B1
				// and B4. The recursive call then takes the step branch above.
				clsSidestep BSSdep=new clsSidestep();
				BSSdep.H1=0;
				BSSdep.H2=BWithShap.H-BWithShap.H2;
				BSSdep.H3=BWithShap.H2;
				// A positive B_JLOut gives explicit left and right margins. Otherwise each margin
				// is half of the bottom width minus the beam span, e.g. (3000-1800)/2 = 600.
				if(BWithShap.B_JLOut>0)
				{
					BSSdep.B1=BWithShap.GetJLOut_Left();
					BSSdep.B4=BWithShap.GetJLOut_Right();
				}
				else
				{
					BSSdep.B1=(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2;
					BSSdep.B4=BSSdep.B1;
				}
				// B0 takes the full span of both beams and the gap between them, while B2 and B3
				// stay zero.
				BSSdep.B0=BWithShap.GetW_Up();
				Ret=GetCrossV(BSSdep);
			}
			else
			{
				// Any other partner contributes through its inset per side W. Tj1 is the slab term
				// W×top width×(H-H1-H2), Tj2 is W×top width×H1/2, and Tj3 equals
				// W×(bottom-top)×H1/6. For example, a partner with bases 1000/3000 against this
				// shape with bases 1000/3000, H 2000, H1 1000 and H2 500 gives 0.5+0.5+0.333 =
				// 1.333.
				int withW_1 = p_withShap.GetW_Up();//上底和下底
				int withW_2 = p_withShap.GetW_Down();
				double W=(withW_2-withW_1)/2/1000.0;
				
				double Tj1=W*BS_t*(p_H-p_H1-p_H2);
				double Tj2=W*BS_t*p_H1/2;
				double Tj3=2*(W*(BS_d-BS_t)/2*p_H1/2)/3;
				Ret=Math.Round(Tj1+Tj2+Tj3,3);
			}
			return Ret;
		}

	}

	/// <summary>
	/// 台阶
	/// </summary>
	public class clsSidestep:clsBaseShap
	{
		/// <summary>
		/// 台阶1高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 台阶2高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 台阶3高度
		/// </summary>
		public int H3=0;
		/// <summary>
		/// 台阶1到边缘宽度
		/// </summary>
		public int B1=0;
		/// <summary>
		/// 台阶2的宽度
		/// </summary>
		public int B2=0;
		/// <summary>
		/// 台阶3到边缘宽度
		/// </summary>
		public int B3=0;
		/// <summary>
		/// 台阶4到边缘宽度
		/// </summary>
		public int B4=0;
		/// <summary>
		/// 台阶中间重合宽度
		/// </summary>
		public int B0=0;
		/// <summary>
		/// 双梁间距宽度
		/// </summary>
		public int B_JL=0;
		
		public clsSidestep()
		{
		}

		public override string GetName()
		{
			return "台阶";
		}

		public override int GetHeight()
		{
			return H1+H2+H3;
		}

		public override int GetW_Down()
		{
			// The full base width is both outer margins B1 and B4, the inner widths B2 and B3, and
			// the middle width B0.
			return B1+B2+B3+B4+B0;
		}

		public override int GetW_Up()
		{
			// The top width is that of the highest tier with height: only B0 when tier 1 exists,
			// B2+B3+B0 when tier 2 is topmost, otherwise the full base.
			int BRet=0;
			if(H1>0)
			{
				BRet=B0;
			}
			else if(H2>0)
			{
				BRet=B2+B3+B0;
			}
			else
			{
				BRet=GetW_Down();
			}
			return BRet;
		}


		public override double GetArea()
		{
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH3=H3/1000.0;
			double BW=(B1+B2+B0+B3+B4)/1000.0;
			double BW1=(B2+B0+B3)/1000.0;
			double BW2=B0/1000.0;
			// Tier 3 spans the full width, tier 2 drops the outer margins, and tier 1 keeps only
			// B0. For example, B1=B4=300, B2=B3=200, B0=1000 and all heights 500 give
			// 2.0*0.5+1.4*0.5+1.0*0.5 = 2.2.
			return Math.Round(BW*BH3+BW1*BH2+BW2*BH1,3);
		}
		
		public override double GetHalfGirth()
		{
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH3=H3/1000.0;

			// The half-girth is the total height in metres; the widths do not contribute.
			return BH1+BH2+BH3;
            
		}

		public override double GetHalfGirth_WithoutWaist()
		{
			return GetHalfGirth();
		}

		public override double GetCrossV(clsBaseShap p_withShap)
		{
			// Each tier's overlap is a difference of two clsRectangle overlaps of the tier's
			// width: one up to the tier's top and one up to its bottom. Only that tier's band
			// counts, so clsRectangle.GetCrossV does the work for every partner type.
			double Ret=0;

			//算第3段面积
			if(H3>0)
			{
				// The bottom tier starts at the base, so a single rectangle of full width and
				// height H3 covers it without a subtraction.
				clsRectangle BTemp=new clsRectangle();
				BTemp.W=B1+B2+B0+B3+B4;
				BTemp.H=H3;
				Ret=BTemp.GetCrossV(p_withShap);
			}

			//算第2段面积
			if(H2>0)
			{
				clsRectangle BTemp=new clsRectangle();
				BTemp.W=B2+B0+B3;
				BTemp.H=H3+H2;
				double BC1=BTemp.GetCrossV(p_withShap);

				// BTemp is reused by lowering its height after the first call. The second call
				// measures the same width below tier 2, and the difference isolates tier 2's band.
				BTemp.H=H3;
				double BC2=BTemp.GetCrossV(p_withShap);

				// Bands whose difference is zero or negative are dropped rather than subtracted.
				if(BC1-BC2>0)
				{
					Ret=Ret+(BC1-BC2);
				}
			}

			//算第1段面积
			if(H1>0)
			{
				clsRectangle BTemp=new clsRectangle();
				BTemp.W=B0;
				BTemp.H=H3+H2+H1;
				double BC1=BTemp.GetCrossV(p_withShap);

				BTemp.H=H3+H2;
				double BC2=BTemp.GetCrossV(p_withShap);

				if(BC1-BC2>0)
				{
					Ret=Ret+(BC1-BC2);
				}
			}

			// The summed tier overlaps are rounded to three decimals, as with every area and
			// volume here.
			return Math.Round(Ret,3);
		}
	}

	/// <summary>
	/// 矩形
	/// </summary>
	public class clsRectangle:clsBaseShap
	{
		/// <summary>
		/// 形体高度
		/// </summary>
		public int H=0;
		/// <summary>
		/// 形体宽度
		/// </summary>
		public int W=0;
		
		public override string GetName()
		{
			return "矩形";
		}

		
		public override int GetHeight()
		{
			return H;
		}

		public override int GetW_Up()
		{
			return W;
		}

		public override int GetW_Down()
		{
			return W;
		}

		public clsRectangle()
		{
		}

		/// <summary>
		/// 返回形体面积
		/// </summary>
		/// <returns></returns>
		public override double GetArea()
		{
			double BW=W/1000.0;
			double BH=H/1000.0;
			return Math.Round(BW*BH,3);
		}
		
		/// <summary>
		/// The half-girth of a rectangle here is only its height; the width is ignored.
		/// </summary>
		public override double GetHalfGirth()
		{
			double BH=H/1000.0;
			
			return BH;
		}

		public override double GetHalfGirth_WithoutWaist()
		{
			return GetHalfGirth();
		}

		/// <summary>
		/// This rectangle's width BS_d multiplies each overlapping cross-section: a band height
		/// times a partner width. The product of three lengths in metres gives m3.
		/// </summary>
		public override double GetCrossV(clsBaseShap p_withShap)
		{
			double BS_d=GetW_Down()/1000.0;
			double BS_H=H/1000.0;
			double Ret=0;


			if(p_withShap.GetName()=="矩形")
			{
				Ret=0;
			}
			else if(p_withShap.GetName()=="台阶")
			{
				clsSidestep BWithShap=(clsSidestep)p_withShap;

				// Only the part above the step's bottom tier H3 counts. Within tier 2's band,
				// capped at H2, the overlap width is margin B1. Above H3+H2, and only if tier 1
				// exists, it is B1+B2. For example, H 1500, W 1000, step H3 500, H2 600, H1 800,
				// B1 300 and B2 200 give 1.0*0.6*0.3 + 1.0*0.4*0.5 = 0.38.
				if(H>BWithShap.H3)
				{
					int BH=H-BWithShap.H3;
					if(BH>0)
					{
						if(BH>BWithShap.H2) 
							BH=BWithShap.H2;

						double BS=BH/1000.0;
						double BS_k=BWithShap.B1/1000.0;

						Ret=Ret+BS_d*BS*BS_k;
					}
					
					BH=H-BWithShap.H3-BWithShap.H2;

					if(BH>0&&BWithShap.H1>0)
					{
						double BS=BH/1000.0;
						double BS_k=(BWithShap.B1+BWithShap.B2)/1000.0;

						Ret=Ret+BS_d*BS*BS_k;
					}
				}
			}
			else if(p_withShap.GetName()=="梯形")
			{
				clsEchelon BWithShap=(clsEchelon)p_withShap;
					
				// The overlap height is capped at the trapezoid's full height and floored at its
				// vertical base height H2.
				int BH=Project.clsPub.Max(Project.clsPub.Min(H,BWithShap.H1+BWithShap.H2),BWithShap.H2);

				// BL is the trapezoid's width at height BH. BS2 is the inset on one side at that
				// height and BS1 is the height above the vertical part, so BS is a triangle times
				// this width. For example, trapezoid 3000/1000 with H1 1000 and H2 500 against a
				// rectangle with H 1000 and W 2000 gives BL 2000 and 0.5*2.0*0.5/2 = 0.25.
				int BL=BWithShap.GetL_Waist(BH);
				double BS1=(BH-BWithShap.H2)/1000.0;
				double BS2=(BWithShap.W_Down/2-BL/2)/1000.0;
				double BS=BS2*BS_d*BS1/2;

				Ret=BS;
			}
			else if(p_withShap.GetName()=="有梁梯形")
			{
				// Both beam-trapezoid classes share this name. A clsEchelonWithRectangle1 is
				// copied into a clsEchelonWithRectangle first, and its W_L is not carried over.
				clsEchelonWithRectangle BWithShap=p_withShap as clsEchelonWithRectangle;
				if(BWithShap==null)
				{
					clsEchelonWithRectangle1 BOther=(clsEchelonWithRectangle1)p_withShap;
					BWithShap=new clsEchelonWithRectangle();
					BWithShap.H1=BOther.H1;
					BWithShap.H2=BOther.H2;
					BWithShap.H=BOther.H;
					BWithShap.W_Up=BOther.W_Up;
					BWithShap.W_Down=BOther.W_Down;
				}
				// The trapezoid body reuses the 梯形 branch through recursion. Then this width times
				// this rectangle's height above the trapezoid times the inset per side is added.
				clsEchelon BTemp=new clsEchelon();
				BTemp.W_Down=BWithShap.W_Down;
				BTemp.W_Up=BWithShap.W_Up;
				BTemp.H1=BWithShap.H1;
				BTemp.H2=BWithShap.H2;
				Ret=GetCrossV(BTemp);	
				
				double W =(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2.0/1000;
				double BH=(H-BWithShap.H1-BWithShap.H2)/1000.0;
				Ret=Ret+BS_d*BH*W;


			}
			else if(p_withShap.GetName()=="有梁梯形(双梁)")
			{
				// This is the same split as the branch above, except the top base is the double
				// beam's full span GetW_Up().
				clsEchelonWithTwoRectangle BWithShap=(clsEchelonWithTwoRectangle)p_withShap;
				clsEchelon BTemp=new clsEchelon();
				BTemp.W_Down=BWithShap.W_Down;
				BTemp.W_Up=BWithShap.GetW_Up();
				BTemp.H1=BWithShap.H1;
				BTemp.H2=BWithShap.H2;
				Ret=GetCrossV(BTemp);	
				
				double W =(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2.0/1000;
				double BH=(H-BWithShap.H1-BWithShap.H2)/1000.0;
				Ret=Ret+BS_d*BH*W;


			}
            else if(p_withShap.GetName()=="双梁矩形")
            {
				clsRectangleWithTrowRectangle BWithShap=(clsRectangleWithTrowRectangle)p_withShap;
				// As in the trapezoid classes, the two-beam rectangle is recast as a step with no
				// top tier and measured by the 台阶 branch.
				clsSidestep BSSdep=new clsSidestep();
				BSSdep.H1=0;
				BSSdep.H2=BWithShap.H-BWithShap.H2;
				BSSdep.H3=BWithShap.H2;
				if(BWithShap.B_JLOut>0)
				{
					BSSdep.B1=BWithShap.GetJLOut_Left();
					BSSdep.B4=BWithShap.GetJLOut_Right();
				}
				else
				{
					BSSdep.B1=(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2;
					BSSdep.B4=BSSdep.B1;
				}
				BSSdep.B0=BWithShap.GetW_Up();
				Ret=GetCrossV(BSSdep);
            }
			return Math.Round(Ret,3);
		}
	}

	/// <summary>
	/// 有梁梯形
	/// </summary>
	public class clsEchelonWithRectangle:clsBaseShap
	{
		/// <summary>
		/// 腰高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 腹高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 形体总高度
		/// </summary>
		public int H=0;
		/// <summary>
		/// 上底边
		/// </summary>
		public int W_Up=0;
		/// <summary>
		/// 下底边
		/// </summary>
		public int W_Down=0;


		public override string GetName()
		{
			return "有梁梯形";
		}

		public override int GetHeight()
		{
			return H;
		}

		public override int GetW_Down()
		{
			return W_Down;
		}

		public override int GetW_Up()
		{
			return W_Up;
		}

		public clsEchelonWithRectangle()
		{
		}


		/// <summary>
		/// 面积
		/// </summary>
		public override double GetArea()
		{
			double BW_t=W_Up/1000.0;
			double BW_d=W_Down/1000.0;
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;
			double BH=H/1000.0;

			// This matches clsEchelonWithRectangle1.GetArea, except that the top slab takes the
			// top base W_Up as its width.
			return Math.Round(BW_d*BH2+(BW_d+BW_t)*BH1/2+(BH-BH1-BH2)*BW_t,3);
		}

		/// <summary>
		/// 半周长
		/// </summary>
		public override double GetHalfGirth()
		{
			return GetGirth_Blow()+GetGirth_Waist()+GetGirth_Top();
		}

		/// <summary>
		/// 半周长(不含腰)
		/// </summary>
		public override double GetHalfGirth_WithoutWaist()
		{
			return GetGirth_Blow()+GetGirth_Top();
		}

		/// <summary>
		/// 返回上底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Top()
		{
			double BH=(H-H2-H1)/1000.0;
			return BH;
		}

		/// <summary>
		/// 返回底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Blow()
		{
			double BL=H2/1000.0;
			return BL;
		}

		/// <summary>
		/// 返回腰半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Waist()
		{
			if(H1==0)
				return 0;
			else
			{
				double BW=(W_Down-W_Up)/2.0/1000;
				double BH=H1/1000.0;

				return Math.Round(Math.Sqrt(BH*BH+BW*BW),3);
			}
		}

		/// <summary>
		/// 与另一形体的交集体积
		/// </summary>
		/// <param name="p_withShap"></param>
		/// <returns></returns>
		public override double GetCrossV(clsBaseShap p_withShap)
		{
			double BS_d=GetW_Down()/1000.0;
			double BS_t=GetW_Up()/1000.0;
			double p_H=H/1000.0;
			double p_H1=H1/1000.0;
			double p_H2=H2/1000.0;
			double Ret=0;
			// This follows the same decomposition as clsEchelonWithRectangle1.GetCrossV. The step
			// case splits off the slab of width W_Up, the two-beam rectangle is recast as a step,
			// and other partners use the Tj1 to Tj3 formula.
			if(p_withShap.GetName()=="矩形")
			{
				Ret=0;
			}
			else if(p_withShap.GetName()=="台阶")
			{
				clsSidestep BWithShap=(clsSidestep)p_withShap;
				clsEchelon BTemp=new clsEchelon();
				BTemp.H1=H1;
				BTemp.H2=H2;
				BTemp.W_Down=W_Down;
				BTemp.W_Up=W_Up;
				Ret=BTemp.GetCrossV(p_withShap);	
				clsRectangle BTemp1=new clsRectangle();
				BTemp1.W=W_Up;
				BTemp1.H=H;
				double BC1=BTemp1.GetCrossV(p_withShap);
				clsRectangle BTemp2=new clsRectangle();
				BTemp2.W=W_Up;
				BTemp2.H=H1+H2;
				double BC2=BTemp2.GetCrossV(p_withShap);
				if(BC1-BC2>0)
				{
					Ret=Ret+(BC1-BC2);
				}
			}
			else if(p_withShap.GetName()=="双梁矩形")
			{
				clsRectangleWithTrowRectangle BWithShap=(clsRectangleWithTrowRectangle)p_withShap;
				clsSidestep BSSdep=new clsSidestep();
				BSSdep.H1=0;
				BSSdep.H2=BWithShap.H-BWithShap.H2;
				BSSdep.H3=BWithShap.H2;
				if(BWithShap.B_JLOut>0)
				{
					BSSdep.B1=BWithShap.GetJLOut_Left();
					BSSdep.B4=BWithShap.GetJLOut_Right();
				}
				else
				{
					BSSdep.B1=(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2;
					BSSdep.B4=BSSdep.B1;
				}
				BSSdep.B0=BWithShap.GetW_Up();
				Ret=GetCrossV(BSSdep);
			}
			else
			{
				int withW_1 = p_withShap.GetW_Up();//上底和下底
				int withW_2 = p_withShap.GetW_Down();
				double W=(withW_2-withW_1)/2/1000.0;
				
				double Tj1=W*BS_t*(p_H-p_H1-p_H2);
				double Tj2=W*BS_t*p_H1/2;
				double Tj3=2*(W*(BS_d-BS_t)/2*p_H1/2)/3;
				Ret=Math.Round(Tj1+Tj2+Tj3,3);
			}
			return Ret;
		}

	}

	/// <summary>
	/// 梯形
	/// </summary>
	public class clsEchelon:clsBaseShap
	{
		/// <summary>
		/// 腰高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 腹高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 上底边
		/// </summary>
		public int W_Up=0;
		/// <summary>
		/// 下底边
		/// </summary>
		public int W_Down=0;


		public override string GetName()
		{
			return "梯形";
		}

		public override int GetHeight()
		{
			// This trapezoid has no part above H1+H2, so its height is just the sum.
			return H1+H2;
		}

		public override int GetW_Down()
		{
			return W_Down;
		}

		public override int GetW_Up()
		{
			return W_Up;
		}

		public clsEchelon()
		{
		}


		/// <summary>
		/// 面积
		/// </summary>
		public override double GetArea()
		{
			double BW_t=W_Up/1000.0;
			double BW_d=W_Down/1000.0;
			double BH1=H1/1000.0;
			double BH2=H2/1000.0;

			// The area is a bottom rectangle of width W_Down and height H2 plus the trapezoid of
			// height H1.
			return Math.Round(BW_d*BH2+(BW_d+BW_t)*BH1/2,3);
		}

		/// <summary>
		/// 半周长
		/// </summary>
		public override double GetHalfGirth()
		{
			return GetGirth_Blow()+GetGirth_Waist();
		}

		/// <summary>
		/// 半周长(不含腰)
		/// </summary>
		public override double GetHalfGirth_WithoutWaist()
		{
			return GetGirth_Blow();
		}

		/// <summary>
		/// 返回底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Blow()
		{
			double BL=H2/1000.0;
			return BL;
		}

		/// <summary>
		/// 返回腰半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Waist()
		{
			double BW=(W_Down-W_Up)/2.0/1000;
			double BH=H1/1000.0;

			double Ret=Math.Round(Math.Sqrt(BH*BH+BW*BW),3);

			// When H1 is zero the waist is forced to zero even if the bases differ, so a flat
			// trapezoid reports no slope.
			if(BH==0)
			{
				Ret=0;
			}
			return Ret;
		}

		/// <summary>
		/// 根据高度返回大小的形体长度(mm)
		/// </summary>
		/// <param name="p_H"></param>
		/// <returns></returns>
		public int GetL_Waist(int p_H)
		{
			// This is linear interpolation of the width at height p_H from the base. The inset per
			// side grows from 0 at H2 to (W_Down-W_Up)/2 at H2+H1, in integer arithmetic with
			// halving before multiplying. For example, 3000/1000 with H1 1000, H2 500 and p_H 1000
			// give inset 500 and width 2000. Callers keep p_H within H2..H1+H2.
			int BL=GetW_Down();
			int BL1=GetW_Up();
			int BH1=H1;
			int BH2=H2;
			int BH=0;

			// The zero test on H1 avoids a division by zero, and p_H equal to H2 gives no inset.
			if((BH1!=0)&&(p_H-BH2!=0))
				BH=(BL-BL1)/2*(p_H-BH2)/BH1;

			int BRet=BL-2*BH;
		
			return BRet;
		}

		/// <summary>
		/// 形体的交集体积
		/// </summary>
		/// <param name="p_withShap"></param>
		/// <returns></returns>
		public override double GetCrossV(clsBaseShap p_withShap)
		{

			double BS_d=GetW_Down()/1000.0;
			double BS_t=GetW_Up()/1000.0;
			double p_H1=H1/1000.0;
			double p_H2=H2/1000.0;
			double Ret=0;
			if(p_withShap.GetName()=="矩形")
			{
				Ret=0;
			}
			else if(p_withShap.GetName()=="台阶")
			{
				clsSidestep BWithShap=(clsSidestep)p_withShap;

				//这段在台阶的一阶
				clsRectangle BTemp=new clsRectangle();
				// The vertical part of height H2 has full base width, so it is measured as a plain
				// rectangle against the step.
				BTemp.W=GetW_Down();
				BTemp.H=H2;
				Ret=Ret+BTemp.GetCrossV(p_withShap);

				// BH2 and BH1 will bound the sloped band that overlaps step tier 2, and BH3 is
				// this trapezoid's top.
				int BH1,BH2,BH3;

				BH1=0;
				BH2=H2;
				BH3=H2+H1;

				// The band cannot start below the top of the step's bottom tier.
				if(BH2<BWithShap.H3)
				{
					BH2=BWithShap.H3;
				}

				if(BH3>BWithShap.H3)
				{
					BH1=Project.clsPub.Min(BH3,BWithShap.H3+BWithShap.H2);

					if(BH1>BH2)
					{
						double BS1=GetL_Waist(BH2)/1000.0;
						double BS2=GetL_Waist(BH1)/1000.0;
						double BH=(BH1-BH2)/1000.0;
						double BW=BWithShap.B1/1000.0;
						// The trapezoid's widths at both ends of the band are averaged, then
						// multiplied by band height and margin B1. For example, trapezoid
						// 3000/1000 with H1 1000 and H2 500 against a step with H3 500, H2 600 and
						// B1 300 gives (3.0+1.8)*0.6/2*0.3 = 0.432.
						Ret=Ret+(BS1+BS2)*BH/2*BW;
					}
				}

				if(BH3>BWithShap.H3+BWithShap.H2)
				{
					BH1=Project.clsPub.Min(BH3,BWithShap.H3+BWithShap.H2+BWithShap.H1);
					// The second band lies above step tier 2, up to tier 1's top, and uses the
					// wider margin B1+B2.
					BH2=Project.clsPub.Max(H2,BWithShap.H3+BWithShap.H2);

					if(BH1>BH2)
					{
						double BS1=GetL_Waist(BH2)/1000.0;
						double BS2=GetL_Waist(BH1)/1000.0;
						double BH=(BH1-BH2)/1000.0;
						double BW=(BWithShap.B1+BWithShap.B2)/1000.0;
						Ret=Ret+(BS1+BS2)*BH/2*BW;
					}				
				}


			}
			else if(p_withShap.GetName()=="双梁矩形")
			{
				// The two-beam rectangle is recast as a step with no top tier and measured by the
				// 台阶 branch.
				clsRectangleWithTrowRectangle BWithShap=(clsRectangleWithTrowRectangle)p_withShap;
				clsSidestep BSSdep=new clsSidestep();
				BSSdep.H1=0;
				BSSdep.H2=BWithShap.H-BWithShap.H2;
				BSSdep.H3=BWithShap.H2;
				if(BWithShap.B_JLOut>0)
				{
					BSSdep.B1=BWithShap.GetJLOut_Left();
					BSSdep.B4=BWithShap.GetJLOut_Right();
				}
				else
				{
					BSSdep.B1=(BWithShap.GetW_Down()-BWithShap.GetW_Up())/2;
					BSSdep.B4=BSSdep.B1;
				}
				BSSdep.B0=BWithShap.GetW_Up();
				Ret=GetCrossV(BSSdep);
			}
			else
			{
				// Other partners use the beam-trapezoid formula without its slab term Tj1, since
				// this shape ends at H1+H2.
				int withW_1 = p_withShap.GetW_Up();//上底和下底
				int withW_2 = p_withShap.GetW_Down();
				double W=(withW_2-withW_1)/2/1000.0;
				
				double Tj2=W*BS_t*p_H1/2;
				double Tj3=2*(W*(BS_d-BS_t)/2*p_H1/2)/3;
				Ret=Math.Round(Tj2+Tj3,3);
			}
			return Ret;
		}
	}

	/// <summary>
	/// 双梁矩形
	/// </summary>
	public class clsRectangleWithTrowRectangle:clsBaseShap
	{
		/// <summary>
		/// 梯形段下底边上面的高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 形体沿Y轴的高度
		/// </summary>
		public int H=0;
		/// <summary>
		/// 形体左边矩形沿X轴的宽度
		/// </summary>
		public int W_JL1=0;
		/// <summary>
		/// 形体右边矩形沿X轴的宽度
		/// </summary>
		public int W_JL2=0;
		/// <summary>
		/// 形体沿X轴的总宽度
		/// </summary>
		public int W_Mod_JL=0;

		/// <summary>
		/// 形体下底宽度
		/// </summary>
		public int W_Down=0;
		/// <summary>
		/// 左边岩墙与形体下底左边的距离
		/// </summary>
		public int B_JLOut=0;

		public clsRectangleWithTrowRectangle()
		{
		}

		public override string GetName()
		{
			return "双梁矩形";
		}

		public int GetJLOut_Left()
		{
			return B_JLOut;
		}

		public int GetJLOut_Right()
		{
			// The right margin is what remains of W_Down after the left margin, both beams and the
			// gap. For example, 3000-500-400-1000-400 = 700.
			return W_Down-B_JLOut-W_JL1-W_Mod_JL-W_JL2;
		}

		public override int GetHeight()
		{
			return H;
		}

		public override int GetW_Down()
		{
			return W_Down;
		}

		public override int GetW_Up()
		{
			// The top span is both beams plus the gap between them.
			return W_JL1+W_JL2+W_Mod_JL;
		}

		public override double GetArea()
		{
			double BWJL1=W_JL1/1000.0;
			double BWJL2=W_JL2/1000.0;

			double BWDown=W_Down/1000.0;
			double BHDown=H2/1000.0;
			double BH=H/1000.0;
			double BHLen=BH-BHDown;

			// The area is the base slab plus the two beams over height H-H2; the gap W_Mod_JL adds
			// no area.
			return Math.Round(BWDown*BHDown+BHLen*BWJL1+BHLen*BWJL2,3);
		}

		public override double GetHalfGirth()
		{
			// The top height is counted twice, once for each beam.
			return GetGirth_Blow()+GetGirth_Top()*2.0;
		}

		public override double GetHalfGirth_WithoutWaist()
		{
			return GetGirth_Blow()+GetGirth_Top();
		}

		/// <summary>
		/// 返回上底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Top()
		{
			double BH=(H-H2)/1000.0;
			return BH;
		}

		/// <summary>
		/// 返回底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Blow()
		{
			double BL=H2/1000.0;
			return BL;
		}

		/// <summary>
		/// The base slab is measured as a W_Down×H2 rectangle. Each beam is a rectangle up to H
		/// minus the same one up to H2. The one BRec is mutated between calls, and clsRectangle
		/// sees only widths and heights, not beam positions.
		/// </summary>
		public override double GetCrossV(clsBaseShap p_withShap)
		{
			clsRectangle BRec=new clsRectangle();
			BRec.W=GetW_Down();
			BRec.H=H2;
			double Ret=BRec.GetCrossV(p_withShap);

			BRec.W=W_JL1;
			BRec.H=H;
			double BC1=BRec.GetCrossV(p_withShap);
			BRec.H=H2;
			double BC2=BRec.GetCrossV(p_withShap);
			if(BC1-BC2>0)
			{
				Ret=Ret+(BC1-BC2);
			}

			BRec.W=W_JL2;
			BRec.H=H;
			BC1=BRec.GetCrossV(p_withShap);
			BRec.H=H2;
			BC2=BRec.GetCrossV(p_withShap);
			if(BC1-BC2>0)
			{
				Ret=Ret+(BC1-BC2);
			}

			return Math.Round(Ret,3);
		}
	}

	/// <summary>
	/// 有梁梯形(中间有梁)
	/// </summary>
	public class clsEchelonWithTwoRectangle:clsBaseShap
	{
		/// <summary>
		/// 梯形段腰高度
		/// </summary>
		public int H1=0;
		/// <summary>
		/// 梯形段下底边上面的高度
		/// </summary>
		public int H2=0;
		/// <summary>
		/// 形体沿Y轴的高度
		/// </summary>
		public int H=0;
		/// <summary>
		/// 形体左边矩形沿X轴的宽度
		/// </summary>
		public int W_JL1=0;
		/// <summary>
		/// 形体右边矩形沿X轴的宽度
		/// </summary>
		public int W_JL2=0;
		/// <summary>
		/// 形体沿X轴的总宽度
		/// </summary>
		public int W_Mod_JL=0;

		/// <summary>
		/// 形体下底宽度
		/// </summary>
		public int W_Down=0;

		public clsEchelonWithTwoRectangle()
		{
		}

		public override string GetName()
		{
			return "有梁梯形(双梁)";
		}

		public override int GetHeight()
		{
			return H;
		}

		public override int GetW_Down()
		{
			return W_Down;
		}

		public override int GetW_Up()
		{
			// The top span is both beams plus the gap between them.
			return W_JL1+W_JL2+W_Mod_JL;
		}


		public override double GetArea()
		{
			double BWJL1=W_JL1/1000.0;
			double BWJL2=W_JL2/1000.0;

			double BWDown=W_Down/1000.0;
			double BWUp=GetW_Up()/1000.0;
			double BHDown=H1/1000.0;
			double BH2=H2/1000.0;
			double BH=H/1000.0;
			double BHLen=BH-BHDown-BH2;

			// The area is the bottom rectangle, the trapezoid rising to the top span, and the two
			// beams above it; the gap adds no beam area.
			return Math.Round(BWDown*BH2+(BWDown+BWUp)*BHDown/2+BHLen*BWJL1+BHLen*BWJL2,3);
		}

		public override double GetHalfGirth()
		{
			// The top height is counted twice, once for each beam.
			return GetGirth_Blow()+GetGirth_Waist()+GetGirth_Top()*2.0;
		}

		public override double GetHalfGirth_WithoutWaist()
		{
			return GetGirth_Blow()+GetGirth_Top();
		}

		/// <summary>
		/// 返回上底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Top()
		{
			double BH=(H-H1-H2)/1000.0;
			return BH;
		}

		/// <summary>
		/// 返回底半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Blow()
		{
			double BL=H2/1000.0;
			return BL;
		}

		/// <summary>
		/// 返回腰半周长(m)
		/// </summary>
		/// <returns></returns>
		private double GetGirth_Waist()
		{
			if(H1==0)
				return 0;
			else
			{
				// The slope runs from W_Down to the whole top span, gap included.
				double BW=(W_Down-GetW_Up())/2.0/1000;
				double BH=H1/1000.0;

				return Math.Round(Math.Sqrt(BH*BH+BW*BW),3);
			}
		}

		public override double GetCrossV(clsBaseShap p_withShap)
		{
			clsEchelonWithRectangle BTemp=new clsEchelonWithRectangle();
			BTemp.H1=H1;
			BTemp.H2=H2;
			BTemp.H=H;
			BTemp.W_Down=GetW_Down();
			// The gap W_Mod_JL is removed from the top width, so the delegate treats both beams as
			// one of width W_JL1+W_JL2. Its trapezoid body then uses that reduced top width too.
			BTemp.W_Up=GetW_Up()-W_Mod_JL;
			return BTemp.GetCrossV(p_withShap);
		}
	}
}
