/*
 * Computes the items and text expressions for one member from integer dimensions held in public
 * fields, which a caller must set before calling any method. No method writes these fields; each
 * Get method reads them, subtracts the cover value BHC where needed, and passes the results to
 * Project.clsPub.GetJCode. Each GetJCollection method returns a new collection, usually with one
 * clsSingleJ whose Rate, Dia and join values come from the tag and p_CI. GetJRate equal to 1 picks
 * one code template from each pair, and a positive extra length selects the longer templates.
 * GetWffs_V and GetWffs_M build instead a string of products of the same dimensions divided by
 * 1000.
 */
using System;
using System.Collections;

namespace PE.Model_J
{
	/// <summary>
	///模型J,倒梯形板
	/// </summary>
	public class clsTY_B
	{
		#region 属性

		/// <summary>
		/// The dimension fields down to L are public ints with no checks and default to zero. Every
		/// formula below reads them as they are, so a missing value shows up as a small or negative
		/// result: H_Y2 = 0 with BHC = 25 gives p = -50.
		/// </summary>
		public int B1;

        public int B2;

        public int B3;

        public int B4;

        public int H_B;

        public int H_Y1;

        public int H_Y2;

        /// <summary>
        /// Every method subtracts BHC from its shape values. Most remove it twice, as in H_Y2 -
        /// 2*BHC. The A3 n values remove it once, and the B3 z values add it once.
        /// </summary>
        public int BHC;

        /// <summary>
        /// Used alone as the span for the computed count (L - 2*BHC). FBJ, GetWffs_V and GetWffs_M
        /// also add L_Left and L_Right to it.
        /// </summary>
        public int L;
        /// <summary>
        /// 左部侧板长度
        /// </summary>
        public int L_Left = 0;
        /// <summary>
        /// 右部侧板长度
        /// </summary>
        public int L_Right = 0;
        /// <summary>
        /// 左部侧板类型
        /// </summary>
        public string Kind_Left = "";
        /// <summary>
        /// 右部侧板类型
        /// </summary>
        public string Kind_Right = "";
        
		#endregion
       
		#region 构造函数
		/// <summary>
		/// Does nothing, so every field keeps its default (0 or "") until the caller assigns it.
		/// </summary>
		public clsTY_B()
		{
			
		}		
		#endregion

		#region 公开方法
        #region A1-处理J单元集合
        //#	处理J单元集合
		public PE.GJ.clsJCollection GetJCollection_SL_A1(PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI,string p_WZ)
		{
			// Builds a one-item collection for the A1 case. The item takes Rate and Dia from
			// p_tag.TagJ and join kind and length from p_CI; its count and code are then derived
			// from the fields.
			PE.GJ.clsJCollection oJCollection=new PE.GJ.clsJCollection();
			
			PE.GJ.clsSingleJ oSingleJ=new PE.GJ.clsSingleJ(p_tag.TagJ);
			oSingleJ.Name="受力筋";

			oSingleJ.Rate=p_tag.TagJ.Rate;
			oSingleJ.Dia=p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

			int p,x,y,z,M,n;
		
            // A positive Num on the tag is used as given. Zero or negative falls back to GetJNum
            // over L - 2*BHC at spacing JMSpace; for example L = 3000 and BHC = 25 give a span of
            // 2950.
            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

			// Example with BHC = 25: H_Y2 = 400 gives p = 350; B3 = 200 and B4 = 150 give x = 300;
			// H_Y1 = 300 gives y = 650; z = 150; H_B = 250 gives M = 200; B1 = 100 and B2 = 500
			// give n = 550.
			p=H_Y2-2*BHC;//毛长
			x=B3+B4-2*BHC;//B顶
			y=H_Y1+H_Y2-2*BHC;//H
			z=B3-2*BHC;//B3
			M=H_B-2*BHC;//H下
			n=B1+B2-2*BHC;//连排轴线间距

            clsJ_Base oJ = new clsJ_Base();
            // GetLen_Mao on a fresh clsJ_Base reads a value from the tag for position p_WZ. A
            // positive result is passed as a seventh argument; zero or negative selects the
            // six-argument templates.
            int W = oJ.GetLen_Mao(p_tag.TagJ, p_WZ);
            if (W > 0)
            {
                //自定义 毛长
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("608", p, x, y, z, M, n, W);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("607", p, x, y, z, M, n, W);
                }
            }
            else
            {
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("520", p, x, y, z, M, n);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("518", p, x, y, z, M, n);
                }
            }

			oJCollection.Add(oSingleJ);

			return oJCollection;
		}
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_A2(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI)
        {
            // Same as the A1 case, except that there is no position string. The extra value always
            // comes from p_CI.MaoLen, so the seven-argument templates are used unconditionally.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "受力筋";

            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            int p, x, y, z, M,n,w;

            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - 2 * BHC;//H
            z = B3 - 2 * BHC;//B3
            M = H_B - 2 * BHC;//H下
            n = B1 + B2 - 2 * BHC;//连排轴线间距

            // w is MaoLen minus what remains of B1 after one BHC: MaoLen 600, B1 100 and BHC 25
            // give 600 - 75 = 525. A small MaoLen yields zero or a negative value, which is passed
            // on unchanged.
            w = p_CI.MaoLen - (B1 - BHC);

            //自定义 毛长
            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("608", p, x, y, z, M, n, w);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("607", p, x, y, z, M, n, w);
            }

            oJCollection.Add(oSingleJ);

            return oJCollection;
        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_A3(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI)
        {
            // A3 case: the code takes only six arguments and no extra length. On the rate-1 branch
            // it uses a different template from A1's default pair.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "受力筋";

            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            int p, x, y, z, M, n;

            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - 2 * BHC;//H
            z = B3 - 2 * BHC;//B3
            M = H_B - 2 * BHC;//H下
            // Only one BHC is removed here, unlike in A1 and A2: B1 = 100, B2 = 500 and BHC = 25
            // give 575 instead of 550.
            n = B1 + B2 - BHC;//连排轴线间距

            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("519", p, x, y, z, M, n);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("518", p, x, y, z, M, n);
            }

            oJCollection.Add(oSingleJ);
            return oJCollection;
        }
        #endregion

        #region A1-处理角J单元集合
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_A1(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, string p_WZ,int p_num,int p_L_Out)
        {
            // Corner overload of the A1 case. The count comes from p_num instead of the tag or
            // GetJNum, and n uses the slanted length from GetLen1_Angle in place of B2.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";

            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            oSingleJ.Num = p_num;

            int p, x, y, z, M, n;

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - 2 * BHC;//H
            z = B3 - 2 * BHC;//B3
            M = H_B - 2 * BHC;//H下

            // Example: B2 = 300 and p_L_Out = 400 give a slanted length of 500, so with B1 = 100
            // and BHC = 25, n = 100 + 500 - 50 = 550.
            n = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;//外侧尺寸

            clsJ_Base oJ = new clsJ_Base();
            int W = oJ.GetLen_Mao(p_tag.TagJ,p_WZ);
            if (W > 0)
            {
                //自定义 毛长
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("608", p, x, y, z, M, n, W);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("607", p, x, y, z, M, n, W);
                }
            }
            else
            {
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("520", p, x, y, z, M, n);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("518", p, x, y, z, M, n);
                }
            }

            oJCollection.Add(oSingleJ);

            return oJCollection;
        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_A2(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, int p_num, int p_L_Out)
        {
            // Corner overload of the A2 case. The count comes from p_num, n uses the slanted
            // length, and w is formed exactly as in A2.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";

            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            oSingleJ.Num = p_num;

            int p, x, y, z, M, n, w;
            
            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - 2 * BHC;//H
            z = B3 - 2 * BHC;//B3
            M = H_B - 2 * BHC;//H下
            n = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;//外侧尺寸
           
            w = p_CI.MaoLen - (B1 - BHC);

            //自定义 毛长
            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("608", p, x, y, z, M, n, w);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("607", p, x, y, z, M, n, w);
            }

            oJCollection.Add(oSingleJ);

            return oJCollection;
        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_A3(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, int p_num, int p_L_Out,string p_MaoInB)
        {
            // Corner overload of the A3 case. Unlike the non-corner A3, it always uses the
            // seven-argument templates, with L2 as the last value.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";

            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            oSingleJ.Num = p_num;

            int p, x, y, z, M, n;

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - 2 * BHC;//H
            z = B3 - 2 * BHC;//B3
            M = H_B - 2 * BHC;//H下
            // n starts from the user expression evaluated by GetLen_MaoInB instead of from B1,
            // adds the slanted length, and removes only one BHC.
            n = GetLen_MaoInB(p_tag.TagJ, p_MaoInB) + GetLen1_Angle(p_L_Out) - BHC;//外侧尺寸

            // L2 equals M, so the code receives H_B - 2*BHC in both the fifth and seventh places.
            int L2 = H_B - 2 * BHC;//H下

            //自定义 毛长
            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("608", p, x, y, z, M, n,L2);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("607", p, x, y, z, M, n,L2);
            }

            oJCollection.Add(oSingleJ);
            return oJCollection;
        }
        #endregion

        #region B1-处理J单元集合
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B1(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI,string p_WZ)
        {
            // B-family cases pass four shape values instead of six. Only p and x are reduced by
            // BHC; y and z are built from raw field values.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "受力筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            int p, x, y, z;
            
            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            }

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            // Example: H_Y1 = 300, H_Y2 = 400 and H_B = 250 give y = 450; B1 = 100, B2 = 500 and
            // B3 = 200 give z = 400.
            y = H_Y1 + H_Y2 - H_B;//H
            z = B1 + B2 - B3;//B上

            clsJ_Base oJ = new clsJ_Base();
            // Same rule as in A1: a positive value from GetLen_Mao for p_WZ selects the
            // five-argument templates, and anything else selects the four-argument ones.
            int W = oJ.GetLen_Mao(p_tag.TagJ, p_WZ);
            if (W > 0)
            {
                //自定义 毛长
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("448", p, x, y, z, W);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("447", p, x, y, z, W);
                }

            }
            else
            {
                if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("359", p, x, y, z);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("357", p, x, y, z);
                }
            }
           
            
            oJCollection.Add(oSingleJ);

            return oJCollection;

        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B2(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI)
        {
            // Like the B1 case, but m is always passed as the fifth value, so the five-argument
            // templates are used regardless of the tag.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "受力筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            int p, x, y, z, m;

            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            }

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - H_B;//H
            z = B1 + B2 - B3;//B上

            // Same formula as w in A2: MaoLen minus (B1 - BHC).
            m = p_CI.MaoLen - (B1 - BHC);

            //自定义 毛长
            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("448", p, x, y, z, m);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("447", p, x, y, z, m);
            }  
            
            oJCollection.Add(oSingleJ);

            return oJCollection;

        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B3(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI)
        {
            // B3 case: z gets one extra BHC (400 + 25 = 425 in the B1 example) and no extra length
            // is passed. The rate-1 branch uses its own template.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "受力筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            int p, x, y, z;

            if (p_tag.TagJ.Num > 0)
            {
                oSingleJ.Num = p_tag.TagJ.Num;
            }
            else
            {
                oSingleJ.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            }

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - H_B;//H
            z = B1 + B2 - B3 + BHC;//B上

            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("358", p, x, y, z);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("357", p, x, y, z);
            }


            oJCollection.Add(oSingleJ);

            return oJCollection;

        }
        #endregion

        #region B1-处理角J单元集合
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B1(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, string p_WZ,int p_num,int p_L_Out)
        {
            // Corner overload of the B1 case. The count comes from p_num, and z replaces B2 - B3
            // with the slanted length from GetLen2_Angle.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            oSingleJ.Num = p_num;

            int p, x, y, z;

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - H_B;//H
            // Example: B2 = 500, B3 = 200 and p_L_Out = 400 give sqrt(300² + 400²) = 500, so with
            // B1 = 100, z = 600. BHC is not subtracted here.
            z = B1 + GetLen2_Angle(p_L_Out);//外侧尺寸

            clsJ_Base oJ = new clsJ_Base();
			int W = oJ.GetLen_Mao(p_tag.TagJ,p_WZ);
			if (W>0)
			{
				//自定义 毛长
				if (App.clsFunction.GetJRate(oSingleJ.Rate)==1)
				{
					oSingleJ.Code=Project.clsPub.GetJCode("448",p,x,y,z,W);
				}
				else
				{
					oSingleJ.Code=Project.clsPub.GetJCode("447",p,x,y,z,W);
				}

			}
			else
			{
				if (App.clsFunction.GetJRate(oSingleJ.Rate)==1)
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("359", p, x, y, z);
                }
                else
                {
                    oSingleJ.Code = Project.clsPub.GetJCode("357", p, x, y, z);
                }
			}


            oJCollection.Add(oSingleJ);

            return oJCollection;

        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B2(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, int p_num,int p_L_Out)
        {
            // Corner overload of the B2 case. The count comes from p_num, z is formed as in the B1
            // corner case, and m is formed as in B2.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;
            oSingleJ.Num = p_num;

            int p, x, y, z, m;

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - H_B;//H
            z = B1 + GetLen2_Angle(p_L_Out);//外侧尺寸

            m = p_CI.MaoLen - (B1 - BHC);

            //自定义 毛长
            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("448", p, x, y, z, m);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("447", p, x, y, z, m);
            }

            oJCollection.Add(oSingleJ);

            return oJCollection;

        }
        //#	处理J单元集合
        public PE.GJ.clsJCollection GetJCollection_SL_B3(PE.Format.clsTag p_tag, PE.Format.clsCaleInfo p_CI, int p_num, int p_L_Out,string p_MaoInB)
        {
            // Corner overload of the B3 case. Unlike the non-corner B3, it always passes a fifth
            // value, M.
            PE.GJ.clsJCollection oJCollection = new PE.GJ.clsJCollection();

            PE.GJ.clsSingleJ oSingleJ = new PE.GJ.clsSingleJ(p_tag.TagJ);
            oSingleJ.Name = "转角筋";
            oSingleJ.Rate = p_tag.TagJ.Rate;
            oSingleJ.Dia = p_tag.TagJ.Dia;

            oSingleJ.DaJKind = p_CI.JoinKind;
            oSingleJ.DaJLen = p_CI.JoinWffs;

            oSingleJ.Num = p_num;

            int p, x, y, z;

            p = H_Y2 - 2 * BHC;//毛长
            x = B3 + B4 - 2 * BHC;//B顶
            y = H_Y1 + H_Y2 - H_B;//H
            // z adds the evaluated user expression, the slanted length and one BHC.
            z = GetLen_MaoInB(p_tag.TagJ, p_MaoInB) + GetLen2_Angle(p_L_Out) + BHC;//外侧尺寸

            int M = H_B - 2 * BHC;//对应下部侧板高

            if (App.clsFunction.GetJRate(oSingleJ.Rate) == 1)
            {
                oSingleJ.Code = Project.clsPub.GetJCode("448", p, x, y, z, M);
            }
            else
            {
                oSingleJ.Code = Project.clsPub.GetJCode("447", p, x, y, z, M);
            }

            oJCollection.Add(oSingleJ);
           
            return oJCollection;

        }
        #endregion

        /// <summary>
        /// 获取角部连板长度
        /// </summary>
        /// <param name="p_L_Out"></param>
        /// <returns></returns>
        private int GetLen1_Angle(int p_L_Out)
        {
            // Hypotenuse of B2 and p_L_Out, rounded to int by clsPub.ROUND. The squares are
            // computed in int arithmetic before Math.Sqrt receives them.
            int TEMP = Project.clsPub.ROUND(Math.Sqrt(B2 * B2 + p_L_Out * p_L_Out));
            return TEMP;
        }

        /// <summary>
        /// 获取角部连板长度
        /// </summary>
        /// <param name="p_L_Out"></param>
        /// <returns></returns>
        private int GetLen2_Angle(int p_L_Out)
        {
            // One leg is B2 - B3; its sign does not matter because it is squared. For example, 500
            // - 200 = 300 and p_L_Out = 400 give 500.
            int TEMP = Project.clsPub.ROUND(Math.Sqrt((B2 - B3) * (B2 - B3) + p_L_Out * p_L_Out));
            return TEMP;
        }

        /// <summary>
        /// 计算date2里面的表达式
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_MaoInB">用户输入的长度</param>
        /// <returns></returns>
        private int GetLen_MaoInB(PE.GJ.clsTagJ p_tagJ, string p_MaoInB)
        {
            // Builds two name/value pairs: d is the tag diameter and B is this.B2. They are
            // substituted into p_MaoInB by GetWffsBySwapPara, and the result is evaluated by
            // CalExpression and converted by ToInt.
            ArrayList oList = new ArrayList();
            PE.Para.clsBasePara oPara = new PE.Para.clsBasePara();

            oPara.Name = "d";
            oPara.Value = p_tagJ.Dia.ToString();
            oList.Add(oPara);

            // A second object is created for the B pair instead of reusing the one already added
            // to the list.
            oPara = new PE.Para.clsBasePara();
            oPara.Name = "B";
            oPara.Value = this.B2.ToString();
            oList.Add(oPara);

            int TEMP = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(oList, p_MaoInB)));

            return TEMP;
        }

		//#	处理J单元集合
		public PE.GJ.clsJCollection GetJCollection_FBJ(PE.Format.clsTag p_tag,PE.Format.clsCaleInfo p_CI)
		{
			// Builds the collection for the 分布筋 items. There are two paths, chosen by whether the
			// tag carries a positive Num.
			PE.GJ.clsJCollection oJCollection=new PE.GJ.clsJCollection();

			// The loop runs over TagJList.Count, not over Num, so a positive Num with an empty
			// list returns an empty collection. Each entry supplies its own Rate, Dia and Num.
			if (p_tag.TagJ.Num>0)//处理大于一种分布筋的情况：比如，从左到右，有几种类型的筋
			{
				for (int i=0;i<p_tag.TagJList.Count;i++)
				{
					PE.GJ.clsSingleJ oSingleJ=new PE.GJ.clsSingleJ(p_tag.TagJ);

					oSingleJ.Name="分布筋";
					oSingleJ.Rate=p_tag.TagJList[i].Rate;
					oSingleJ.Dia=p_tag.TagJList[i].Dia;
		
                    oSingleJ.DaJKind = p_CI.JoinKind;
                    oSingleJ.DaJLen = p_CI.JoinWffs;
                 
					int x,y;
					
                    x = B2 - B3 - 50;//单长
                    oSingleJ.Num = p_tag.TagJList[i].Num;
                    // Length covers L plus both side lengths minus two BHC: 3000 + 500 + 500 - 50
                    // = 3950.
                    y = L + L_Left + L_Right - 2 * BHC;

					if (App.clsFunction.GetJRate(oSingleJ.Rate)==1)
					{
						oSingleJ.Code=Project.clsPub.GetJCode("001",y);
					}
					else
					{
						oSingleJ.Code=Project.clsPub.GetJCode("000",y);
					}
					


					oJCollection.Add(oSingleJ);
				}

			}
			else
			{
				// Without a positive Num, two items are added: a 平板 item and a 竖板 item cloned from
				// it.
				PE.GJ.clsSingleJ oSingleJ=new PE.GJ.clsSingleJ(p_tag.TagJ);
			
				oSingleJ.Name="分布筋";
				oSingleJ.Rate=p_tag.TagJ.Rate;
				oSingleJ.Dia=p_tag.TagJ.Dia;

                oSingleJ.DaJKind = p_CI.JoinKind;
                oSingleJ.DaJLen = p_CI.JoinWffs;
				
				int x,y;
				
				x = B2 - B3 - 50;//单长
				// The count spans B2 - B3 - 50 using the mode 进位 without +1. For example, B2 = 500
				// and B3 = 200 give a span of 250.
				oSingleJ.Num = Project.clsPub.GetJNum("进位", x, p_tag.TagJ.JMSpace);
				oSingleJ.Name = "分布筋(平板)";
				y = L + L_Left + L_Right - 2 * BHC;
                
				if (App.clsFunction.GetJRate(oSingleJ.Rate)==1)
				{
					oSingleJ.Code=Project.clsPub.GetJCode("001",y);
				}
				else
				{
					oSingleJ.Code=Project.clsPub.GetJCode("000",y);
				}
				



				oJCollection.Add(oSingleJ);

                PE.GJ.clsSingleJ oSingleJ2 = oSingleJ.Clone();//区分针对平板与竖板同种直径分布筋


				// Example: 300 + 400 - 250 + 200 + 150 - 50 = 750 is the span for the 竖板 count.
				x = H_Y1 + H_Y2 - H_B + B3 + B4 - 2 * BHC;
				oSingleJ2.Num = Project.clsPub.GetJNum("进位+1", x, p_tag.TagJ.JMSpace);
                oSingleJ2.Name = "分布筋(竖板)";
				y = L + L_Left + L_Right - 2 * BHC;

                // A side counts when its length is positive or its kind is "0". Each such side
                // changes y by -B3 + (B2 - B3) + BHC, which is +125 for B2 = 500, B3 = 200 and BHC
                // = 25.
                if (L_Left > 0 || Kind_Left == "0")
                {
                    y=y-B3 + (B2 - B3) + BHC;
                }

                if (L_Right > 0 || Kind_Right == "0")
                {
                    y=y-B3 + (B2 - B3) + BHC;
                }

				if (App.clsFunction.GetJRate(oSingleJ2.Rate)==1)
				{
					oSingleJ2.Code=Project.clsPub.GetJCode("001",y);
				}
				else
				{
					oSingleJ2.Code=Project.clsPub.GetJCode("000",y);
				}

				oJCollection.Add(oSingleJ2);

			}

			return oJCollection;
		}

        public string GetWffs_V(string p_Kind)
        {
            // Builds a text expression of products, with every dimension divided by 1000.00 (250
            // becomes 0.25). Numbers are written with double.ToString, so the decimal separator
            // follows the current culture.
            double aB2 = 0;
            double ab3 = 0;
            double ab4 = 0;
            double aH_B = 0;
            double aH_Y1 = 0;
            double aH_Y2 = 0;
            double aL = 0;
            double aL2 = 0;


            aB2 = this.B2 / 1000.00;
            ab3 = this.B3 / 1000.00;
            ab4 = this.B4 / 1000.00;
            aH_B = this.H_B / 1000.00;
            aH_Y1 = this.H_Y1 / 1000.00;
            aH_Y2 = this.H_Y2 / 1000.00;
            // aL includes both side lengths. Each part below restarts from aL before applying its
            // own side adjustments.
            aL = (this.L + this.L_Left + this.L_Right) / 1000.00;

            aL2 = aL;

            // Each side that counts removes B3 from the length of the first product.
            if (L_Left > 0 || Kind_Left == "0")
            {
                aL2 -= ab3;
            }

            if (L_Right > 0 || Kind_Right == "0")
            {
                aL2 -= ab3;
            }

            ///斜部侧板总数量组合
            double aH_All = aB2 - ab3;
            // iJ1 is a single three-factor product: (B2 - B3) * H_B * adjusted length.
            string iJ1 = aH_All.ToString() + "*" + aH_B.ToString() + "*" + aL2.ToString();

            //支座总长度
            aL2 = aL;
            //支座数量
            double a_Num = aH_Y1 + aH_Y2;
            // For this part, each counted side adds B2 - H_B to the length.
            if (L_Left > 0 || Kind_Left == "0")
            {
                aL2 = aL2 + aB2 - aH_B;
            }
            if (L_Right > 0 || Kind_Right == "0")
            {
                aL2 = aL2 + aB2 - aH_B;
            }
            // iJ2 multiplies B3 by H_Y1 + H_Y2 and by its own adjusted length.
            string iJ2 = ab3.ToString() + "*" + a_Num.ToString() + "*" + aL2.ToString();

            //底板总长度
            aL2 = aL;

            // For the last part, each counted side adds B2 + B4 to the length.
            if (L_Left > 0 || Kind_Left == "0")
            {
                aL2 = aL2 + aB2 + ab4;
            }
            if (L_Right > 0 || Kind_Right == "0")
            {
                aL2 = aL2 + aB2 + ab4;
            }

            // iJ3 is iJ2 followed by "+" and the product B4 * H_Y2 * length.
            string iJ3 = iJ2 + "+" + ab4.ToString() + "*" + aH_Y2.ToString() + "*" + aL2.ToString();

            string TEMP = "";

            // The test uses the raw millimetre sum, so exactly 300 falls into the else branch. For
            // TY, iJ1 is returned alone or joined with iJ3. LB returns iJ3 only above 300, and
            // every other kind, or LB at or below 300, returns "".
            if (p_Kind == "TY")
            {
                if ((H_Y1 + H_Y2) > 300)
                {
                    TEMP = iJ1;
                }
                else
                {
                    TEMP = iJ1 + "+" + iJ3;
                }
            }
            else if (p_Kind == "LB")
            {
                if ((H_Y1 + H_Y2) > 300)
                {
                    TEMP = iJ3;
                }
            }

            return TEMP;
        }

        public string GetWffs_M(string p_Kind)
        {
            // Builds a second expression from the same dimensions. The returned parts are chosen
            // by the same rule on p_Kind and H_Y1 + H_Y2 as in GetWffs_V.
            double aB2 = 0;
            double ab3 = 0;
            double ab4 = 0;
            double aH_B = 0;
            double aH_Y1 = 0;
            double aH_Y2 = 0;
            double aL = 0;
            double aL2 = 0;
            double aL3 = 0;
            double aL4 = 0;
            double aL5 = 0;

            aB2 = this.B2 / 1000.00;
            ab3 = this.B3 / 1000.00;
            ab4 = this.B4 / 1000.00;
            aH_B = this.H_B / 1000.00;
            aH_Y1 = this.H_Y1 / 1000.00;
            aH_Y2 = this.H_Y2 / 1000.00;
            aL = this.L / 1000.00;

            // Four running lengths start from L alone. Each counted side grows them by a different
            // amount below.
            aL2 = this.L / 1000.00;//1
            aL3 = this.L / 1000.00;//2
            aL4 = this.L / 1000.00;//3
            aL5 = this.L / 1000.00;//5

            string i2_Len = "";


            //侧板高度，因算法一样，就不重复写了，把固定的高度值计算后，再累加干扰值
            double iH = aH_Y1 + aH_Y2 - aH_B;

            double i2 = aB2;


            double iL_Left = L_Left / 1000.00;
            double iL_Right = L_Right / 1000.00;

            // For each counted side: aL2 gains side + B2; aL3 gains side + B2 + B4; aL4 gains side
            // + B2 + 2*B4; aL5 gains side - 2*B3 + B2; aL gains side. With kind "0" and length 0,
            // only the B terms are added.
            if (L_Left > 0 || Kind_Left == "0")
            {
                aL2 = aL2 + iL_Left + aB2;

                aL3 = aL3 + iL_Left + aB2 + ab4;

                aL4 = aL4 + iL_Left + aB2 + 2 * ab4;

                aL5 = aL5 + iL_Left - ab3 + (aB2 - ab3);

                aL = aL + iL_Left;

            }
            if (L_Right > 0 || Kind_Right == "0")
            {
                aL2 = aL2 + iL_Right + aB2;
                aL3 = aL3 + iL_Right + aB2 + ab4;
                aL4 = aL4 + iL_Right + aB2 + 2 * ab4;
                aL5 = aL5 + iL_Right - ab3 + (aB2 - ab3);

                aL = aL + iL_Right;
            }

            // i2_Len multiplies B2 by the length including both sides.
            i2_Len = i2.ToString() + "*" + aL.ToString();

            // iJ2 joins four products: the fixed height times aL5, H_Y1 times aL2, B4 times aL3,
            // and H_Y2 times aL4.
            string iJ2 = iH.ToString() + "*" + aL5.ToString() + "+" + aH_Y1.ToString() + "*" + aL2.ToString()
                + "+" + ab4.ToString() + "*" + aL3.ToString() + "+" + aH_Y2.ToString() + "*" + aL4.ToString();

            string TEMP = "";

            // For TY, a sum above 300 returns only i2_Len; otherwise i2_Len and iJ2 are joined. LB
            // returns iJ2 only above 300, and any other case returns "".
            if (p_Kind == "TY")
            {
                if ((H_Y1 + H_Y2) > 300)
                {
                    TEMP = i2_Len;
                }
                else
                {
                    TEMP = i2_Len + "+" + iJ2;
                }
            }
            else if (p_Kind == "LB")
            {
                if ((H_Y1 + H_Y2) > 300)
                {
                    TEMP = iJ2;
                }
            }

            return TEMP;
        }
		#endregion

	}
}
