/*
 * Turns the public dimension fields of a triangle into rebar entries and into concrete and
 * formwork quantities. The triangle's base is A and its height is GetY, the rounded hypotenuse of
 * B and H; the half-lengths and the slanted waist length derive from these two. Each
 * GetJCollection method picks a bar length and a span, counts bars over the span at JMSpace,
 * multiplies the count by Num, and stores the same count as formula text in NumWffs. It returns
 * that single bar in a new clsJCollection. The remaining methods build area and volume formulas
 * from A, GetY, BH, A1 and A2 divided by 1000, and append the optional T_Concrete and T_Template
 * text.
 */
using System;
using System.Collections;
using PE.Format;
using PE.GJ;
using Project;

namespace PE.Model_J
{
	public class clsB_Trigon
	{
		#region 字段定义
		public int A1;
		public int A2;
		public int A;
		public int B;
		public int H;
		public int BHC;
		public int Num;
		public int BH;
		public int Hc;
		public string Para_CaleKind_FuJin_WZ = "";
		public string Para_CaleNumKinde_FenBuJin = "";
		public string T_Concrete = "";
		public string T_Template = "";
		#endregion

		#region 具体实现方法
		public clsJCollection GetJCollection_DiJin_X( clsTag p_tag, clsCaleInfo p_CI, string p_M )
		{
			int y = this.GetY();
			// Bars are counted across y less 2*BHC. The same kind string and span go to GetNumWffs
			// below, so the formula text matches the count.
			int d2JNum = clsPub.GetJNum( "进位+1", y - 2 * this.BHC, p_tag.TagJ.JMSpace );
            int averageLen_Y = this.GetAverageLen_X();
            //读取定义的尺寸
            int iMLen = this.GetLen_M(p_tag.TagJ, p_M);
            int x;
            // The length starts at half of A. A positive GetLen_M result extends it by that amount
            // at each end; otherwise BHC is taken off each end. With A=1200 and BHC=15 this gives
            // 600-30 = 570, or 600+2*200 = 1000 when GetLen_M returns 200.
            if ( iMLen > 0 )
            {
                x = averageLen_Y + 2 * iMLen;
            }
            else
            {
                x = averageLen_Y - 2 * this.BHC;
            }

			clsJ_DiJin class_DiJin = new clsJ_DiJin();
			clsSingleJ sjDi = class_DiJin.GetSingleJ( x, p_tag.TagJ, p_CI );
			// Num multiplies the per-element count. GetNumWffs_WithSameNum is given Num so the
			// formula text carries the same factor.
			sjDi.Num = d2JNum*this.Num;
			sjDi.NumWffs = clsPub.GetNumWffs( "进位+1", y.ToString() + "-2*" + this.BHC.ToString(), p_tag.TagJ.JMSpace );
			sjDi.NumWffs = clsPub.GetNumWffs_WithSameNum( sjDi.NumWffs, this.Num );
			sjDi.Name = "底筋1";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjDi );			
			return jCollection;
        }

		public clsJCollection GetJCollection_DiJin_Y( clsTag p_tag, clsCaleInfo p_CI, string p_M)
		{
            // Here bars are counted across A less 2*BHC, and each bar is half of GetY long. A
            // positive GetLen_M result replaces only one BHC: y=500, BHC=15 and 200 give
            // 250-15+200 = 435, otherwise the length is 250-30 = 220.
            int x = clsPub.GetJNum("进位+1", this.A - 2 * this.BHC, p_tag.TagJ.JMSpace);
            int averageLen_X = this.GetAverageLen_Y();
            int iMLen = this.GetLen_M(p_tag.TagJ, p_M);
            int y;
            if (iMLen > 0)
            {
                y = averageLen_X - this.BHC + iMLen;
            }
            else
            {
                y = averageLen_X - 2 * this.BHC;
            }

			clsJ_DiJin class_DiJin = new clsJ_DiJin();
			clsSingleJ sjDi = class_DiJin.GetSingleJ( y, p_tag.TagJ, p_CI );
			sjDi.Num = x*this.Num;
			sjDi.NumWffs = clsPub.GetNumWffs( "进位+1", this.A.ToString() + "-2*" + this.BHC.ToString(), p_tag.TagJ.JMSpace );
			sjDi.NumWffs = clsPub.GetNumWffs_WithSameNum( sjDi.NumWffs, this.Num );
			sjDi.Name = "底筋2";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjDi );			
			return jCollection;
        }
                
		public clsJCollection GetJCollection_FuJin_X_Left( clsTag p_tag, clsCaleInfo p_CI, int p_Kind, int p_TagLen )
		{
			int y =  this.GetY();
			// Bars are counted along the waist length. A positive p_TagLen replaces the default
			// bar length of half A less 2*BHC.
			int x = clsPub.GetJNum( "进位+1", this.GetLen_Waist(), p_tag.TagJ.JMSpace );
            int x0 = this.GetAverageLen_X() - 2 * this.BHC;
			if ( p_TagLen > 0 ) x0 = p_TagLen;

			clsJ_FuJin class_FuJin = new clsJ_FuJin();
			// BH, BHC and the position kind are set on clsJ_FuJin before GetSingleJ, so the bar is
			// built with them.
			class_FuJin.Para_BH = this.BH;
			class_FuJin.Para_BHC = this.BHC;
			class_FuJin.Para_CaleKind_FuJin_WZ = this.Para_CaleKind_FuJin_WZ;
			clsSingleJ sjFu = class_FuJin.GetSingleJ( p_Kind, x0, p_tag.TagJ, p_CI );
			sjFu.Num = x*this.Num;
			sjFu.NumWffs = clsPub.GetNumWffs( "进位+1", this.GetLen_Waist().ToString(), p_tag.TagJ.JMSpace );
			sjFu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFu.NumWffs, this.Num );
			sjFu.Name = "负筋4";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFu );			
			return jCollection;
        }

		public clsJCollection GetJCollection_FuJin_X_Right( clsTag p_tag, clsCaleInfo p_CI, int p_Kind, int p_TagLen )
		{
			int y =  this.GetY();
			// The count and length are computed the same way as in GetJCollection_FuJin_X_Left;
			// only Name differs.
			int x = clsPub.GetJNum( "进位+1", this.GetLen_Waist(), p_tag.TagJ.JMSpace );
            int x0 = this.GetAverageLen_X() - 2 * this.BHC;
			if ( p_TagLen > 0 ) x0 = p_TagLen;

			clsJ_FuJin class_FuJin = new clsJ_FuJin();
			class_FuJin.Para_BH = this.BH;
			class_FuJin.Para_BHC = this.BHC;
			class_FuJin.Para_CaleKind_FuJin_WZ = this.Para_CaleKind_FuJin_WZ;
			clsSingleJ sjFu = class_FuJin.GetSingleJ( p_Kind, x0, p_tag.TagJ, p_CI );
			sjFu.Num = x*this.Num;
			sjFu.NumWffs = clsPub.GetNumWffs( "进位+1", this.GetLen_Waist().ToString(), p_tag.TagJ.JMSpace );
			sjFu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFu.NumWffs, this.Num );
			sjFu.Name = "负筋5";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFu );			
			return jCollection;
        }
                
		public clsJCollection GetJCollection_FuJin_Y( clsTag p_tag, clsCaleInfo p_CI, int p_Kind, int p_TagLen )
		{
            // The count runs across A less 2*BHC. The default length is half of GetY less 2*BHC,
            // unless a positive p_TagLen replaces it.
            int y = clsPub.GetJNum("进位+1", this.A - 2 * this.BHC, p_tag.TagJ.JMSpace);
            int x = this.GetAverageLen_Y() - 2 * this.BHC;
			if ( p_TagLen > 0 ) x = p_TagLen;

			clsJ_FuJin class_FuJin = new clsJ_FuJin();
			class_FuJin.Para_BH = this.BH;
			class_FuJin.Para_BHC = this.BHC;
			class_FuJin.Para_CaleKind_FuJin_WZ = this.Para_CaleKind_FuJin_WZ;
			clsSingleJ sjFu = class_FuJin.GetSingleJ( p_Kind, x, p_tag.TagJ, p_CI );
			sjFu.Num = y*this.Num;
			sjFu.NumWffs = clsPub.GetNumWffs( "进位+1", this.A.ToString() + "-2*" + this.BHC.ToString(), p_tag.TagJ.JMSpace );
			sjFu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFu.NumWffs, this.Num );
			sjFu.Name = "负筋3";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFu );			
			return jCollection;
        }
                
		public clsJCollection GetJCollection_FenBuJin_Y_Left( clsTag p_tag, clsCaleInfo p_CI, int p_TagLen )
		{
			// The count covers p_TagLen less A1 and uses Para_CaleNumKinde_FenBuJin as its
			// counting kind, not the fixed string. Each bar spans the waist less 2*BHC and is
			// built by GetSingleJ_Ortho.
			int x = clsPub.GetJNum( this.Para_CaleNumKinde_FenBuJin, p_TagLen - this.A1, p_tag.TagJ.JMSpace );
			int len = this.GetLen_Waist() - 2 * this.BHC;

			clsSingleJ sjFenBu = clsCaleJ.GetSingleJ_Ortho( len, p_tag.TagJ, p_CI );
			sjFenBu.Num = x*this.Num;
			sjFenBu.NumWffs = clsPub.GetNumWffs( this.Para_CaleNumKinde_FenBuJin, p_TagLen.ToString() + "-" + this.A1.ToString(), p_tag.TagJ.JMSpace );
			sjFenBu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFenBu.NumWffs, this.Num );
			sjFenBu.Name = "分布筋";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFenBu );			
			return jCollection;
        }
                
		public clsJCollection GetJCollection_FenBuJin_Y_Right( clsTag p_tag, clsCaleInfo p_CI, int p_TagLen )
		{
			// Same as the left-hand method, with A2 in place of A1.
			int x = clsPub.GetJNum( this.Para_CaleNumKinde_FenBuJin, p_TagLen - this.A2, p_tag.TagJ.JMSpace );
			int len = this.GetLen_Waist() - 2 * this.BHC;

			clsSingleJ sjFenBu = clsCaleJ.GetSingleJ_Ortho( len, p_tag.TagJ, p_CI );
			sjFenBu.Num = x*this.Num;
			sjFenBu.NumWffs = clsPub.GetNumWffs( this.Para_CaleNumKinde_FenBuJin, p_TagLen.ToString() + "-" + this.A2.ToString(), p_tag.TagJ.JMSpace );
			sjFenBu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFenBu.NumWffs, this.Num );
			sjFenBu.Name = "分布筋";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFenBu );			
			return jCollection;
		}

		public clsJCollection GetJCollection_FenBuJin_X( clsTag p_tag, clsCaleInfo p_CI, int p_TagLen )
		{
			// The count covers p_TagLen less BHC, and each bar spans the base A less 2*BHC.
			int y = clsPub.GetJNum( this.Para_CaleNumKinde_FenBuJin, p_TagLen - this.BHC, p_tag.TagJ.JMSpace );
			int len = this.A - 2 * this.BHC;

			clsSingleJ sjFenBu = clsCaleJ.GetSingleJ_Ortho( len, p_tag.TagJ, p_CI );
			sjFenBu.Num = y*this.Num;
			sjFenBu.NumWffs = clsPub.GetNumWffs( this.Para_CaleNumKinde_FenBuJin, p_TagLen.ToString() + "-" + this.BHC.ToString(), p_tag.TagJ.JMSpace );
			sjFenBu.NumWffs = clsPub.GetNumWffs_WithSameNum( sjFenBu.NumWffs, this.Num );
			sjFenBu.Name = "分布筋";

			clsJCollection jCollection = new clsJCollection();
			jCollection.Add( sjFenBu );			
			return jCollection;
		}
				
		public int GetAverageLen_X()
		{
			// Dividing by 2.0 keeps the fraction for ROUND: A=1201 passes 600.5, not 600.
			return clsPub.ROUND( this.A / 2.0 );
		}
		public int GetAverageLen_Y()
		{
			int y = this.GetY();
			return clsPub.ROUND( y / 2.0 );
		}
		private int GetY()
		{
			// This is the hypotenuse of B and H: B=300 and H=400 give ROUND(500) = 500. The area
			// formulas use it as the triangle's height.
			int y = clsPub.ROUND( Math.Sqrt( this.B * this.B + this.H * this.H ) );
			return y;
		}
		private int GetLen_Waist()
		{
			int y = this.GetY();
			// A / 2 is integer division here, unlike GetAverageLen_X, so A=1201 uses 600. With
			// A=1200 and y=500 the root is sqrt(360000+250000) ≈ 781.02 before ROUND.
			int l = clsPub.ROUND( Math.Sqrt( this.A / 2 * ( this.A / 2 ) + y * y ) );
			return l;
        }

        private int GetLen_M(PE.GJ.clsTagJ p_tagJ, string p_M)
        {
            ArrayList paraList = new ArrayList();
            PE.Para.clsBasePara basePara = new PE.Para.clsBasePara("d");
            basePara.Value = p_tagJ.Dia.ToString();
            paraList.Add(basePara);
            // The bar diameter is bound to the parameter d, substituted into the expression p_M,
            // evaluated and converted to an int. A result of zero or less makes the DiJin methods
            // fall back to BHC.
            int x = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(paraList, p_M)));
            return x;

        }
		#endregion
		#region 公共方法
		protected clsSingleJ GetSingleJ( clsTag p_tag, clsCaleInfo p_CI )
		{
			clsJ_Base class_base = new clsJ_Base();
			clsSingleJ sj = class_base.GetSingleJ( p_tag.TagJ, p_CI );
			return sj;
		}

		#region 混凝土、墙模板
		public string GetWffs_V()
		{
			double len = this.A / 1000.0;
			double y = this.GetY() / 1000.0;
			string wffs = "";
			double hd = this.BH / 1000.0;
			// The volume text is A*y/2*BH, with each value divided by 1000: A=1200, y=500 and
			// BH=120 give "(1.2*0.5/2)*0.12".
			wffs = "(" + len.ToString() + "*" + y.ToString() + "/2)*" + hd.ToString();

			if ( this.T_Concrete != "" )
			{
				// A T_Concrete that starts with an operator, such as "*2", is appended as it is;
				// any other, such as "0.3", is joined with "+". The empty check runs first, so
				// Substring always has a character to read.
				if ( clsCaleWorkNum.IsOperator( this.T_Concrete.Substring( 0, 1 ) ) )
				{
					wffs += this.T_Concrete;
				}
				else
				{
					wffs += "+" + this.T_Concrete;
				}
			}
			return wffs;
		}

		public string GetWffs_M()
		{
			// The formwork text starts from GetArea0 and takes T_Template the same way GetWffs_V
			// takes T_Concrete.
			string wffs = this.GetArea0().ToString();

			if ( this.T_Template != "" )
			{
				if ( clsCaleWorkNum.IsOperator( this.T_Template.Substring( 0, 1 ) ) )
				{
					wffs += this.T_Template;
				}
				else
				{
					wffs += "+" + this.T_Template;
				}
			}
			return wffs;
		}
		public string GetWffs_M_Superhigh( string p_caleKind )
		{
			string wffs = "";
			double basePara = clsPub.ToDouble( p_caleKind );
			// len is Hc less BH, divided by 1000. Text is produced only when len exceeds the
			// number parsed from p_caleKind; otherwise the result is empty. The excess divided by
			// 3 goes through JW to give the multiplier: Hc=5000, BH=120 and "3.6" give len 4.88
			// and JW(0.4267).
			double len = ( this.Hc - this.BH ) / 1000.0;

			if ( len > basePara )
			{
				int num = clsPub.JW( ( len - basePara ) / 3.0 );
				// The GetWffs_M text, including any T_Template part, is evaluated to a number and
				// rounded to 3 places before the multiplier is attached.
				double area0 = clsPub.ToDouble( clsPub.CalExpression( this.GetWffs_M() ) );
				area0 = Math.Round( area0, 3 );
				wffs = area0.ToString() + "*" + num.ToString();
			}
			return wffs;
		}

		public double GetArea()
		{
			double areaX = this.A / 1000.0;
			double areaY = this.GetY() / 1000.0;
			// A=1200 and y=500 give 1.2*0.5/2 = 0.3.
			double area = areaX * areaY / 2;
			return Math.Round( area, 3 );
		}
		public double GetArea0()
		{
			// The net area takes A1 and A2 off the base and BH off the height: with A1=A2=100 and
			// BH=120, the example above becomes 1.0*0.38/2 = 0.19.
			double areaX = ( this.A - this.A1-this.A2) / 1000.0;
			double areaY = ( this.GetY() - this.BH ) / 1000.0;
			double area = areaX * areaY / 2;
			return Math.Round( area, 3 );
		}

		public double GetWorkNumParaValue( string p_paraCode )
		{
			double real = 0;
			// Only S0_B (net area) and Sz_B (full area) are recognised; any other code returns 0.
			if ( p_paraCode == "S0_B" )
			{
				return this.GetArea0();
			}
			else if ( p_paraCode == "Sz_B" )
			{
				return this.GetArea();
			}
			return Math.Round( real, 3 );
		}
		#endregion
		#endregion
	}
}
