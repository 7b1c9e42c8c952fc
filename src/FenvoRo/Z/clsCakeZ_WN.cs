/*
 * Builds text arithmetic formulas for one column's concrete volume and formwork area, with
 * dimensions kept in millimetres and written in metres. The caller sets the public fields first
 * and then calls GetWffs_V, GetWffs_M or GetWffs_M_Superhigh, which pick the rectangular or
 * circular variant from PartsKind. The formwork formulas append side deductions from GetCrossWffs
 * and a user adjustment text. The over-height variants evaluate the full formwork formula through
 * clsPub.CalExpression and multiply the excess area by a count.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Project;
using PE;

namespace FenvoRo.Z
{
	public class clsCakeZ_WN
	{
		public int B = 0;				//截面宽度
		public int H = 0;				//截面高度
		public int Hc = 0;				//层高(梁底高度或板顶高度)
		public int Hl = 0;				//露出梁高
		public int BH = 0;				//梁高
		/// <summary>
		/// Write-only: the text is parsed with clsPub.ToInt into Hl, and nothing can read it back
		/// through this property.
		/// </summary>
		public string HL			//露天柱长
		{  
			set{ 
				string aValue = value;

				Hl = clsPub.ToInt(aValue);
			} 
		}

		public int D = 0;				//半径

		public string PartsKind = "";	//构件类型

		public string T_Concrete = "";	//柱体积、砼调整的文本
		public string T_Template = "";	//模板面积调整时的文本
		public string Cross_Left = "";	//交叉面积调整时左对齐文本
		public string Cross_Right = "";	//交叉面积调整时右对齐文本
		public string Cross_Top = "";	//交叉面积调整时上对齐文本
		public string Cross_Down = "";	//交叉面积调整时下对齐文本

		public string Place = "";       //柱位置，用作扣梁模板

		public clsCakeZ_WN()
		{
		}

		/// <summary>
		/// Only the literal kinds "框架柱", "框架柱(非平法)" and "圆形柱" produce a formula; any other
		/// PartsKind yields "", and the two sibling dispatchers behave the same way.
		/// </summary>
		public string GetWffs_V(string p_caleKind)
		{
			if(PartsKind == "框架柱"
				||PartsKind == "框架柱(非平法)")
			{
				return GetWffs_V_Rect(p_caleKind);
			}
			else if(PartsKind == "圆形柱")
			{
				return GetWffs_V_Circle(p_caleKind);
			}
			else
			{
				return "";
			}
		}

		public string GetWffs_M(string p_caleKind)
		{
			if(PartsKind == "框架柱"
				||PartsKind == "框架柱(非平法)")
			{
				return GetWffs_M_Rect(p_caleKind);
			}
			else if(PartsKind == "圆形柱")
			{
				return GetWffs_M_Circle(p_caleKind);
			}
			else
			{
				return "";
			}
		}

		public string GetWffs_M_Superhigh(string p_caleKind,string p_caleKind_MB)
		{
			if(PartsKind == "框架柱"
				||PartsKind == "框架柱(非平法)")
			{
				return GetWffs_M_Superhigh_Rect(p_caleKind,p_caleKind_MB);
			}
			else if(PartsKind == "圆形柱")
			{
				return GetWffs_M_Superhigh_Circle(p_caleKind,p_caleKind_MB);
			}
			else
			{
				return "";
			}
		}

		public string GetWffs_V_Rect(string p_caleKind)
		{
			string mStr = "";
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;

			double mHeight = 0;
			// For example, B=400, H=500, Hc=3000, Hl=600 and "净高" give "0.4*0.5*2.4"; any other
			// kind uses the full Hc and gives "0.4*0.5*3".
			if(p_caleKind == "净高")
			{
				mHeight = (this.Hc - this.Hl) / 1000.0;
			}
			else
			{
				mHeight = this.Hc / 1000.0;
			}

			mStr = mB + "*" + mH + "*" + mHeight;

			if(this.T_Concrete != "")
			{
				// An adjustment that starts with "-" already carries its operator, so only a
				// positive one needs "+" inserted.
				if(this.T_Concrete.Substring(0,1) == "-")
					mStr += this.T_Concrete;
				else
					mStr = mStr + "+" + this.T_Concrete;
			}

			return mStr;
		}

		public string GetWffs_M_Rect(string p_caleKind)
		{
			string mStr = "";
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;

			double mHeixht = 0;
			// Perimeter times height, for example "2*(0.4+0.5)*3" when Hc=3000; any other kind
			// subtracts Hl from Hc.
			if(p_caleKind == "至层顶")//高柱
			{
				mHeixht = this.Hc / 1000.0;
				mStr = "2*(" + mB + "+" + mH + ")*" + mHeixht;
			}
			else
			{
				mHeixht = (this.Hc - this.Hl) / 1000.0;
				mStr = "2*(" + mB + "+" + mH + ")*" + mHeixht;
			}

			//扣板交叉部分的面积
			mStr = mStr + this.GetCrossWffs(this.Cross_Left,"H_Left") 
				+ this.GetCrossWffs(this.Cross_Right,"H_Right")
				+ this.GetCrossWffs(this.Cross_Top,"B_Top")
				+ this.GetCrossWffs(this.Cross_Down,"B_Down");


			if(this.T_Template != "")
			{
				// Only the first space-separated token of T_Template is used, unlike the circular
				// variant, which appends the whole text.
				string[] ss = this.T_Template.Split(' ');
				if(ss[0].Substring(0,1) == "-")
					mStr += ss[0];
				else
					mStr = mStr + "+" + ss[0];
			}
			return mStr;
		}
		/// <summary>
		/// 以底面积为依据的柱模版计算式
		/// </summary>
		/// <param name="p_caleKind">层高类型</param>
		/// <param name="p_caleKind_MB">模版层高类型</param>
		/// <returns>以底面积为依据的柱模版计算式</returns>
		public string GetWffs_M_Superhigh_Rect(string p_caleKind,string p_caleKind_MB)
		{
			string mStr = "";
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;
			// p_caleKind is parsed here as a numeric height threshold in metres, not used as a
			// kind label.
			double mSH = clsPub.ToDouble(p_caleKind);

			//层高，柱总高
			double mH0 = 0;
			int mSCount;
			double mMianJi;
			if(p_caleKind_MB == "至层顶")
			{
				 mH0 = this.Hc / 1000.0;
			}
			else
			{
				mH0 = (this.Hc - this.Hl) / 1000.0;
			}
			//如果超高
			if(mH0 > mSH)
			{
				// The count comes from the excess height divided by 3 through clsPub.JW, cast to
				// int.
				mSCount = (int)clsPub.JW((mH0 - mSH)/3);
				// The full formwork formula, including deductions and adjustment, is evaluated and
				// rounded to 3 decimals, so the result embeds a literal area instead of the
				// sub-formula.
				mMianJi=clsPub.ToDouble(clsPub.CalExpression(GetWffs_M_Rect(p_caleKind_MB)));
				mMianJi=Math.Round(mMianJi,3);
				mStr = "("+mMianJi.ToString() +"-2*("+mB +"+"+ mH+")*"+mSH +")*" + mSCount;
			}
			return mStr;
		}

		public string GetWffs_V_Circle(string p_caleKind)
		{
			string mStr = "";
			// Radius in metres, with 3.14 standing for pi; D=600, Hc=3000 and Hl=600 with "净高"
			// give "3.14*0.3*0.3*2.4".
			double mB = this.D / 2.0 / 1000.0;
			double mHeixht = 0;
			if(p_caleKind == "净高")
			{
				mHeixht = (this.Hc - this.Hl) / 1000.0;
			}
			else
			{
				mHeixht = this.Hc / 1000.0;
			}
			mStr = "3.14*" + mB + "*" + mB + "*" + mHeixht;
			if(this.T_Concrete != "")
			{
				if(this.T_Concrete.Substring(0,1) == "-")
					mStr += this.T_Concrete;
				else
					mStr = mStr + "+" + this.T_Concrete;
			}
			return mStr;
		}

		public string GetWffs_Staging(string p_caleKind)
		{
			string mStr = "";
			double mB = this.B / 1000.0;
			double mH = this.H / 1000.0;
			double mD = this.D / 1000.0;
			double mHeight = this.Hc / 1000.0;
			double mHeixht = (this.Hc - this.Hl) / 1000.0;

			ArrayList list = new ArrayList();
			// Each dimension, in metres, is packed as a named parameter (B, H, D, Hc, and H0 = Hc
			// - Hl), and clsPub.GetWffsBySwapPara fills them into the formula text passed in
			// p_caleKind.
			PE.Para.clsBasePara pa = new PE.Para.clsBasePara();
			pa.Name = "B";
			pa.Value = mB.ToString();
			list.Add(pa);
			pa = new PE.Para.clsBasePara();
			pa.Name = "H";
			pa.Value = mH.ToString();
			list.Add(pa);
			pa = new PE.Para.clsBasePara();
			pa.Name = "D";
			pa.Value = mD.ToString();
			list.Add(pa);
			pa = new PE.Para.clsBasePara();
			pa.Name = "Hc";
			pa.Value = mHeight.ToString();
			list.Add(pa);
			pa = new PE.Para.clsBasePara();
			pa.Name = "H0";
			pa.Value = mHeixht.ToString();
			list.Add(pa);

			mStr = clsPub.GetWffsBySwapPara(list,p_caleKind);
			return mStr;
		}

		public string GetWffs_M_Circle(string p_caleKind)
		{
			string mStr = "";
			double mD = this.D / 1000.0;
			double mHeixht = 0;
			// Unlike the rectangular case, the alternative height subtracts the beam height BH,
			// not Hl.
			if(p_caleKind == "至梁底")
			{
				mHeixht = (this.Hc - this.Hl) / 1000.0;
			}
			else
			{
				mHeixht = (this.Hc - this.BH) / 1000.0;
			}
			mStr = "3.14*" + mD + "*" + mHeixht;

			//扣板交叉部分的面积
			mStr = mStr + this.GetCrossWffs(this.Cross_Left,"") 
				+ this.GetCrossWffs(this.Cross_Right,"")
				+ this.GetCrossWffs(this.Cross_Top,"")
				+ this.GetCrossWffs(this.Cross_Down,"");

			if(this.T_Template != "")
			{
				if(this.T_Template.Substring(0,1) == "-")
					mStr += this.T_Template;
				else
					mStr = mStr + "+" + this.T_Template;
			}

			return mStr;
		}
		/// <summary>
		/// 以底面积为依据的柱模版计算式
		/// </summary>
		/// <param name="p_caleKind">层高类型</param>
		/// <param name="p_caleKind_MB">模版层高类型</param>
		/// <returns>以底面积为依据的柱模版计算式</returns>
		public string GetWffs_M_Superhigh_Circle(string p_caleKind,string p_caleKind_MB)
		{
			string mStr = "";
			double mD = this.D / 1000.0;
			double mSH = clsPub.ToDouble(p_caleKind);

			//层高，柱总高
			double mH0 = 0;
			int mSCount;
			double mMianJi;
			if(p_caleKind_MB == "至梁底")
			{
				 mH0 = (this.Hc - this.Hl) / 1000.0;
			}
			else
			{
				mH0 = (this.Hc - this.BH) / 1000.0;
			}
			//如果超高
			if(mH0 > mSH)
			{
				mSCount = (int)clsPub.JW((mH0 - mSH)/3);
				mMianJi=clsPub.ToDouble(clsPub.CalExpression(GetWffs_M_Circle(p_caleKind_MB)));
				mMianJi=Math.Round(mMianJi,3);
				mStr = "("+mMianJi.ToString() +"-3.14*"+mD +"*"+ mSH +")*" + mSCount;
			}
			return mStr;
		}


		///<summary>
		///模板扣板面积的计算式
		///</summary>
		///<param name="p_Cross">交叉序列,如：800*50 920*50</param>
		///<param name="p_Side">交叉柱子值,'B_Top'---上边 'B_Down'---下边 'H_Left'---左边 'H_Right'---右边</param>
		public string GetCrossWffs(string p_Cross,string p_Side)
		{
			string mStr = "";
			// An empty text splits into one element and takes the single-value branch, so
			// deductions by Place still apply when no cross text is set.
			string[] ss = p_Cross.Split('*');
			if(ss.Length>1) //描述多个单项
			{
				int p1 = clsPub.ToInt(ss[0]);
				int p2 = clsPub.ToInt(ss[1]);

				if(p1 > 0 && p2 > 0)
				{
					double m1 = p1 / 1000.0;
					// For "800*650" with BH=500, B=400 and B_Top: 0.8*0.15 + 0.4*0.5 = 0.32, which
					// yields "-0.32".
					double m2 = (p2 - this.BH) / 1000.0;

					double m3 = 0;
					if(p_Side == "B_Top" || p_Side == "B_Down") //柱子宽
						m3 = this.B / 1000.0;
					else if(p_Side == "H_Left" || p_Side == "H_Right") //柱子高
						m3 = this.H / 1000.0;

					double m4 = this.BH / 1000.0;
					double m5 = m1*m2;
					if(m3 > 0)
						m5 += m3 * m4; //增加周长部分的面积

					m5 = Math.Round(m5,3);
					// Each non-empty result starts with "-", so callers concatenate it directly
					// after the formula.
					if(m5 != 0)
						mStr = "-" + m5.ToString();
				}
			}
			else  //只输入一个值 直接是扣梁的面积
			{
				//柱的边
				double m3 = 0;
				if(p_Side == "B_Top" || p_Side == "B_Down") //柱子宽
					m3 = this.B / 1000.0;
				else if(p_Side == "H_Left" || p_Side == "H_Right") //柱子高
					m3 = this.H / 1000.0;

				double m4 = this.BH / 1000.0;
				double m5 = Math.Round(m3 * m4,3); //增加周长部分的面积

				if(m5 > 0)
				{
					// The value in p_Cross is ignored here: "中柱" deducts on every side, "b边柱" on
					// every side but B_Top, "h边柱" on every side but H_Left, and "角柱" on every side
					// but both; any other Place deducts nothing.
					if(Place == "中柱")
					{
						mStr = "-" + m5.ToString();
					}
					else if(Place == "b边柱" && p_Side != "B_Top")
					{
						mStr = "-" + m5.ToString();
					}
					else if(Place == "h边柱" && p_Side != "H_Left")
					{
						mStr = "-" + m5.ToString();
					}
					else if(Place == "角柱" && p_Side != "B_Top" && p_Side != "H_Left")
					{
						mStr = "-" + m5.ToString();
					}
				}
			}
			return mStr;
		}
	}
}
