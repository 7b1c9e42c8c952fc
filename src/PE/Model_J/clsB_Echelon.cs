/*
 * Computes the reinforcement bars and the concrete and formwork quantities of a trapezoid-shaped
 * slab piece from dimensions given in millimetres. A caller fills the public dimension and option
 * fields first, since every method reads them and none changes them. Each GetJCollection_* method
 * takes a span and a bar length from the private geometry helpers, builds one bar group through
 * clsJ_DiJin, clsJ_FuJin or clsCaleJ, multiplies its count by Num and attaches a count formula
 * string that matches the numeric count. The area and expression methods give square metres and
 * text expressions for volume and formwork, with optional user suffixes appended.
 */
using System;
using System.Collections;
using PE.GJ;
using PE.Format;
using Project;

namespace PE.Model_J
{
	/// <summary>
	/// clsB_Echelon 的摘要说明。
	/// </summary>
	public class clsB_Echelon
	{
		#region 用于计算

		// 
		// （由图纸分析所得的参数）
		// A1：直面 -> 下面筋的左多出长度
		// A2：直面 -> 下面筋的右多出长度
		// A：  相交长边边长
		// B：  挡墙左边高度
		// B2： 挡墙左边 ForePlate -> 直面距离
		// C：  相交短边边长
		// H：  挡墙右边高度
		// BHC：保护层
		// Num：某类的个数
		// BH： 板厚
		// Hc： 混凝土横断面中距地面距离最大的高度

		public int A1 = 0;
		public int A2 = 0;
		public int A = 0;
		public int B = 0;
		public int B2 = 0;
		public int C = 0;
		public int H = 0;
		public int BHC = 0;
		/// <summary>
		/// Multiplier for identical pieces: every bar count is multiplied by it, and
		/// GetNumWffs_WithSameNum adds it to every count formula.
		/// </summary>
		public int Num = 0;
		public int BH = 0;
		public int Hc = 0;
		/// <summary>
		/// Copied into each clsJ_FuJin, together with BH and BHC, before that object builds a
		/// negative bar.
		/// </summary>
		public string Para_CaleKind_FuJin_WZ = "";
		/// <summary>
		/// Counting mode passed to clsPub.GetJNum by the distribution-bar methods, in place of the
		/// fixed "进位+1" used elsewhere.
		/// </summary>
		public string Para_CaleNumKinde_FenBuJin = "";
        /// <summary>
        /// Optional expression suffix for GetWffs_V: added as written if it starts with an
        /// operator, otherwise joined with "+".
        /// </summary>
        public string T_Concrete = "";
        /// <summary>
        /// Optional expression suffix for GetWffs_M, appended by the same rule as T_Concrete.
        /// </summary>
        public string T_Template = "";

		public clsB_Echelon()
		{
		}

		#region 计算-----------------------------------------------------------
		/// <summary>
		/// 获取一个底筋集合，目的是为了得到底筋的长度，为了后面获取（底筋个数）
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_M">搭接长度</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_DiJin_X(clsTag p_tag, clsCaleInfo p_CI,string p_M)
		{
			// Bars are spaced along the sloped height GetY, less cover at both ends.
			int y = GetY();

			int num = clsPub.GetJNum("进位+1", y - 2 * BHC, p_tag.TagJ.JMSpace);
			int Len = GetAverageLen_X();

			// A positive lap length (p_M evaluated for this bar's diameter) lengthens both ends; a
			// zero or negative result means cover is cut from both ends instead.
			int len_m = GetLen_M(p_tag.TagJ,p_M);
			int realLen = 0;
			if(len_m > 0)
			{
				// Example: A=3000, C=1000 gives Len=2000; with a lap of 300 the bar is 2600, and
				// with no lap and BHC=25 it would be 1950.
				realLen = Len + 2 * len_m;
			}
			else
			{
				realLen = Len - 2 * BHC;
			}

			clsJ_DiJin jCalc = new clsJ_DiJin ();
			clsSingleJ j = jCalc.GetSingleJ(realLen, p_tag.TagJ, p_CI);
			j.Num = num * Num;
			// The formula string is built from the same span and spacing as the numeric count, so
			// the two stay in step.
			j.NumWffs = clsPub.GetNumWffs("进位+1", y.ToString() + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "底筋1";

			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);

			return jCollection;
		}

		/// <summary>
		/// 获取底筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_M">搭接长度</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_DiJin_Y(clsTag p_tag, clsCaleInfo p_CI,string p_M)
		{
			// First group: bars spaced over the width A-C, less cover at both edges, each half the
			// sloped height long.
			int num = clsPub.GetJNum("进位+1", A - C - 2 * BHC, p_tag.TagJ.JMSpace);

			int Len = GetAverageLen_Y();

			int len_m = GetLen_M(p_tag.TagJ,p_M);
			int realLen = 0;
			if(len_m > 0)
			{
				// Only one end is lapped here, so one cover is removed and one lap length added.
				realLen = Len - BHC + len_m;
			}
			else
			{
				realLen = Len - 2 * BHC;
			}

			clsJ_DiJin jCalc = new clsJ_DiJin ();
			clsSingleJ  j = jCalc.GetSingleJ(realLen, p_tag.TagJ, p_CI);
			j.Num = num * Num;
			j.NumWffs = clsPub.GetNumWffs("进位+1", A.ToString() + "-" + C.ToString()  + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "底筋2";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			
			// -----
			Len = GetY();
			if(len_m > 0)
			{
				realLen = Len - BHC + len_m;
			}
			else
			{
				realLen = Len - 2 * BHC;
			}

			// This group counts over the short side C with the "进位-1" rule and without any cover
			// deduction.
			num = clsPub.GetJNum("进位-1", C, p_tag.TagJ.JMSpace);

			j =jCalc.GetSingleJ(realLen, p_tag.TagJ, p_CI);	
			j.Num = num * Num; 
			j.NumWffs = clsPub.GetNumWffs("进位-1", C.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "底筋2";
			
			jCollection.Add(j);			

			return jCollection;

		}

		/// <summary>
		/// 获取负筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_Kind">直筋的形态</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FuJin_X_Left (clsTag p_tag, clsCaleInfo p_CI,int p_Kind, int p_TagLen)
		{
			int y = GetY();
			// Bars are spaced along the slanted side (GetLen_Waist) less two covers; y is not
			// used.
			int num = clsPub.GetJNum("进位+1", GetLen_Waist() - 2 * BHC, p_tag.TagJ.JMSpace);
			int Len = GetAverageLen_X() - 2 * BHC;
			// A positive p_TagLen replaces the computed length outright; zero or negative keeps
			// average width minus two covers.
			if (p_TagLen > 0) Len = p_TagLen;

			clsJ_FuJin jCalc = new clsJ_FuJin ();
			jCalc.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;
			jCalc.Para_BH = BH;
			jCalc.Para_BHC = BHC;
			// The parameters must be set on jCalc before this call, because GetSingleJ builds the
			// bar from them.
			clsSingleJ j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);		
			j.Num = num * Num; 
			j.NumWffs = clsPub.GetNumWffs("进位+1", GetLen_Waist().ToString() + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "负筋3";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			
			return jCollection;
		}
		/// <summary>
		/// 获取负筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_Kind">直筋的形态</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FuJin_X_Right (clsTag p_tag, clsCaleInfo p_CI,int p_Kind, int p_TagLen)
		{
			int y = GetY();
			// Same as the left side except only one cover is taken off the spaced length.
			int num = clsPub.GetJNum("进位+1", GetLen_Waist() - BHC, p_tag.TagJ.JMSpace);
			int Len = GetAverageLen_X() - 2 * BHC;
			if (p_TagLen > 0) Len = p_TagLen;

			clsJ_FuJin jCalc = new clsJ_FuJin ();
			jCalc.Para_BH = BH;
			jCalc.Para_BHC = BHC;
			jCalc.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;
			clsSingleJ j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);		
			j.Num = num * Num; 
			j.NumWffs = clsPub.GetNumWffs("进位+1", GetLen_Waist().ToString() + "-" + BHC.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "负筋4";

			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);

			return jCollection;
		}
		/// <summary>
		/// 获取负筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_Kind">直筋的形态</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FuJin_Y_Down (clsTag p_tag, clsCaleInfo p_CI,int p_Kind, int p_TagLen)
		{

			clsJ_FuJin jCalc = new clsJ_FuJin ();		
			jCalc.Para_BH = BH;
			jCalc.Para_BHC = BHC;
			jCalc.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;

			clsJCollection jCollection = new clsJCollection ();			
			clsSingleJ j = new clsSingleJ ();
			
			// With a given length, one group spans the full long side A; without it, the piece
			// splits into an A-C part and a C part, as in GetJCollection_DiJin_Y.
			if (p_TagLen > 0)
			{
				int num =clsPub.GetJNum("进位+1", A  - 2 * BHC, p_tag.TagJ.JMSpace);
				int Len = p_TagLen;
				j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);
				j.Num = num * Num;
				j.NumWffs = clsPub.GetNumWffs("进位+1", A.ToString() + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
				j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				j.Name = "负筋5";
				jCollection.Add(j);
			}
			else
			{
				int num =clsPub.GetJNum("进位+1", A - C - 2 * BHC, p_tag.TagJ.JMSpace);
				int Len =GetAverageLen_Y() - 2 * BHC;
				j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);
				j.Num = num * Num;
				j.NumWffs = clsPub.GetNumWffs("进位+1", A.ToString() + "-" + C.ToString()+ "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
				j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				j.Name = "负筋5";
				jCollection.Add(j);

				num =clsPub.GetJNum("进位-1", C , p_tag.TagJ.JMSpace);
				// The C part takes the full sloped height less two covers, while the A-C part
				// takes half of it.
				Len = GetY() - 2 * BHC;
				j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);
				j.Num = num * Num;
				j.NumWffs = clsPub.GetNumWffs("进位-1", C.ToString(), p_tag.TagJ.JMSpace);
				j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				j.Name = "负筋5";
				jCollection.Add(j);
			}
			return jCollection;
		}

		/// <summary>
		/// 获取负筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_Kind">直筋的形态</param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FuJin_Y_Up (clsTag p_tag, clsCaleInfo p_CI,int p_Kind, int p_TagLen)
		{

			clsJ_FuJin jCalc = new clsJ_FuJin ();		
			jCalc.Para_BH = BH;
			jCalc.Para_BHC = BHC;
			jCalc.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;

			clsJCollection jCollection = new clsJCollection ();			
			clsSingleJ j = new clsSingleJ ();
			
			// Both branches count over C less two covers; only the bar length differs.
			if (p_TagLen > 0)
			{
				int num =clsPub.GetJNum("进位+1", C - 2 * BHC, p_tag.TagJ.JMSpace);
                int Len = p_TagLen;
				j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);
				j.Num = num * Num;
				j.NumWffs = clsPub.GetNumWffs("进位+1", C.ToString() + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
				j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				j.Name = "负筋6";
				jCollection.Add(j);
			}
			else
			{
				int num =clsPub.GetJNum("进位+1", C - 2 * BHC, p_tag.TagJ.JMSpace);
				int Len = GetY() - 2 * BHC;
				j = jCalc.GetSingleJ(p_Kind, Len, p_tag.TagJ, p_CI);
				j.Num = num * Num;
				j.NumWffs = clsPub.GetNumWffs("进位+1", C.ToString() + "-2*" + BHC.ToString(), p_tag.TagJ.JMSpace);
				j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
				j.Name = "负筋6";
				jCollection.Add(j);
			}
			return jCollection;
		}


		/// <summary>
		/// 获取分布筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_TagLen"></param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FenBuJin_Y_Left(clsTag p_tag, clsCaleInfo p_CI,int p_TagLen)
		{
			// The count covers the given length minus the end offset A1, using the configurable
			// counting mode.
			int num = clsPub.GetJNum(Para_CaleNumKinde_FenBuJin, p_TagLen - A1, p_tag.TagJ.JMSpace);
			
			// Distribution bars on the slanted sides run along the waist length, less two covers.
			int Len = GetLen_Waist() - 2 * BHC;
			clsSingleJ  j = Project.clsCaleJ.GetSingleJ_Ortho(Len, p_tag.TagJ, p_CI); 
			j.Num = num * Num;
			j.NumWffs = clsPub.GetNumWffs(Para_CaleNumKinde_FenBuJin,p_TagLen.ToString() + "-" + A1.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "分布筋";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			return jCollection;
		}

		/// <summary>
		/// 获取分布筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_TagLen"></param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FenBuJin_Y_Right(clsTag p_tag, clsCaleInfo p_CI,int p_TagLen)
		{
			int num = clsPub.GetJNum(Para_CaleNumKinde_FenBuJin, p_TagLen - A2, p_tag.TagJ.JMSpace);
			
			int Len = GetLen_Waist() - 2 * BHC;
			clsSingleJ  j = Project.clsCaleJ.GetSingleJ_Ortho(Len, p_tag.TagJ, p_CI); 
			j.Num = num * Num;
			j.NumWffs = clsPub.GetNumWffs(Para_CaleNumKinde_FenBuJin,p_TagLen.ToString() + "-" + A2.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "分布筋";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			return jCollection;
		}

		/// <summary>
		/// 获取分布筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_TagLen"></param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FenBuJin_X_Down(clsTag p_tag, clsCaleInfo p_CI,int p_TagLen)
		{
			// Along the long side the count deducts one cover, and each bar spans A less two
			// covers.
			int num = clsPub.GetJNum(Para_CaleNumKinde_FenBuJin, p_TagLen - BHC, p_tag.TagJ.JMSpace);
			
			int Len = A - 2 * BHC;
			clsSingleJ  j = Project.clsCaleJ.GetSingleJ_Ortho(Len, p_tag.TagJ, p_CI); 
			j.Num = num * Num;
			j.NumWffs = clsPub.GetNumWffs(Para_CaleNumKinde_FenBuJin,p_TagLen.ToString() + "-" + BHC.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "分布筋";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			return jCollection;
		}

		/// <summary>
		/// 获取分布筋集合
		/// </summary>
		/// <param name="p_tag"></param>
		/// <param name="p_CI"></param>
		/// <param name="p_TagLen"></param>
		/// <returns></returns>
		public clsJCollection GetJCollection_FenBuJin_X_Up(clsTag p_tag, clsCaleInfo p_CI,int p_TagLen)
		{
			// Along the short side the count deducts B2, and each bar spans C less two covers.
			int num = clsPub.GetJNum(Para_CaleNumKinde_FenBuJin, p_TagLen - B2, p_tag.TagJ.JMSpace);
			
			int Len = C - 2 * BHC;
			clsSingleJ  j = Project.clsCaleJ.GetSingleJ_Ortho(Len, p_tag.TagJ, p_CI); 
			j.Num = num * Num;
			j.NumWffs = clsPub.GetNumWffs(Para_CaleNumKinde_FenBuJin,p_TagLen.ToString() + "-" + B2.ToString(), p_tag.TagJ.JMSpace);
			j.NumWffs = clsPub.GetNumWffs_WithSameNum(j.NumWffs,Num);
			j.Name = "分布筋";
			
			clsJCollection jCollection = new clsJCollection ();
			jCollection.Add(j);
			return jCollection;
		}

		#endregion

		#region 获取各种长度，私有函数
		/// <summary>
		/// 得到平均长度（对应X所在方向）
		/// </summary>
		/// <returns></returns>
		public int GetAverageLen_X()
		{
			// Mean of the two parallel sides: A=3000, C=1000 gives round(1000.0)+1000 = 2000.
			int avgLen = clsPub.ROUND((A - C) / 2.0) + C;	
			return avgLen;
		}

		/// <summary>
		/// 得到平均长度（对应Y所在方向）
		/// </summary>
		/// <returns></returns>
		public int GetAverageLen_Y()
		{
			int y = GetY();
			// Half the sloped height, rounded; y=500 gives 250.
			int avgLen = clsPub.ROUND(y / 2.0);
			
			return avgLen;
		}

		/// <summary>
		/// 获得腰长
		/// </summary>
		/// <returns></returns>
		private int GetLen_Waist()
		{
			int y = GetY();
			// Hypotenuse of the half-difference of the sides and the sloped height. (A - C) / 2 is
			// integer division here. Example: A=3000, C=1000, y=500 gives sqrt(1000²+500²) =
			// 1118.03, rounded to 1118.
			int len = clsPub.ROUND(Math.Sqrt((A - C) / 2 * ((A - C) / 2) + y * y));
			
			return len;
		}

		private int GetY()
		{
			// Sloped height as the hypotenuse of B and H: B=300, H=400 gives 500.
			int y = clsPub.ROUND(Math.Sqrt(B * B + H * H));
			return y;
		}
		
		/// <summary>
		/// //得到 弧长+2d
		/// </summary>
		/// <param name="p_tagJ"></param>
		/// <param name="p_M"></param>
		/// <returns></returns>
		private int GetLen_M(clsTagJ p_tagJ,string p_M)
		{
			// Binds parameter "d" to the bar diameter, substitutes it into the expression p_M,
			// evaluates it and converts the result to int.
			ArrayList Paras = new ArrayList ();
			PE.Para.clsBasePara para = new PE.Para.clsBasePara ("d");
		    para.Value = p_tagJ.Dia.ToString();
			Paras.Add(para);
			int len_m = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(Paras,p_M)));
			return len_m;
		}

        public string GetWffs_V()
        {
            // Dimensions are turned from millimetres to metres so the expression gives cubic
            // metres.
            double A_M = A / 1000.0;
            double C_M = C / 1000.0;
            double GetY_M = GetY() / 1000.0;
            string wffs = "";
            double BH_M = BH / 1000.0;
            // Trapezoid area times thickness: A=3000, C=1000, y=500, BH=120 gives
            // "((3+1)*0.5/2)*0.12", which is 0.12.
            wffs = "((" + A_M.ToString() + "+" + C_M.ToString() + ")*" + GetY_M.ToString() + "/2)*" +BH_M.ToString();
            if ( T_Concrete != "")
            {
                // A suffix such as "*2" is appended directly; one such as "0.5" is joined as
                // "+0.5".
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0,1)))
                {
                    wffs = wffs + T_Concrete;
                }
                else
                {
                    wffs = wffs + "+" + T_Concrete;
                }
            }
            return wffs;
        }

        public string GetWffs_M()
        {
            // Starts from the net area GetArea0 as a number, then appends T_Template by the same
            // rule as GetWffs_V.
            string wffs = GetArea0().ToString();
            if (T_Template != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                {
                    wffs = wffs + T_Template;
                }
                else
                {
                    wffs = wffs + "+" + T_Template;
                }
            }

            return wffs;
        }

        public string GetWffs_M_Superhigh(string p_caleKind)
        {
            string wffs = "";
            // p_caleKind is read as a height threshold in metres; the thickness is taken off Hc
            // before comparing.
            double kind = clsPub.ToDouble(p_caleKind);

            double Hc_M = (Hc - BH) / 1000.0; //换算为m.
            if (Hc_M > kind)
            {
                // Example: Hc=5720, BH=120 gives 5.6; with a threshold of 3.6 the excess of 2.0
                // divided by 3 is passed to clsPub.JW.
                int kind3 = clsPub.JW((Hc_M - kind) / 3);
                
                // Evaluates the formwork expression, suffix included, to a number rounded to three
                // decimals, then multiplies it by kind3. At or below the threshold the result is
                // an empty string.
                double AreaArr = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M()));
                AreaArr =Math.Round(AreaArr, 3);
                wffs = AreaArr .ToString()+ "*" + kind3.ToString();
            }
            return wffs;
        }

		#endregion
		
		public double GetArea()
		{
			double A_M = A / 1000.0;
			double C_M = C / 1000.0;
			double GetY_M = GetY() / 1000.0;
			// Gross trapezoid area in square metres: A=3000, C=1000, y=500 gives (4×0.5)/2 = 1.0.
			double Area = ((A_M + C_M) * GetY_M) / 2; //（（A+C）*GetY）/2
			return Math.Round(Area,3);
		}

		public double GetArea0()
		{
            // Net area: A1 and A2 are taken off both parallel sides and the thickness off the
            // sloped height. With A1=A2=100 and BH=120 the example becomes (2.8+0.8)×0.38/2 =
            // 0.684.
            double A_M = (A - A1 - A2) / 1000.0;
            double C_M = (C - A1 - A2) / 1000.0;
            double GetY_M = (GetY() - BH) / 1000.0;
			double Area = ((A_M + C_M) * GetY_M) / 2;//（（A+C）*GetY）/2
			return Math.Round(Area,3);
		}

		#region 工程量接口函数
		public double GetWorkNumParaValue(string p_paraCode)
		{
			double area =0;
			// "S0_B" gives the net area and "Sz_B" the gross area; any other code returns 0.
			if(p_paraCode == "S0_B")
			{
				return  GetArea0();
			}
			else if(p_paraCode == "Sz_B")
			{
				return  GetArea();
			}
			return Math.Round(area,3);
		}
		#endregion

		#endregion

	}
}
