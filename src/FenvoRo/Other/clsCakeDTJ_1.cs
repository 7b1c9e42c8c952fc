/*
 * Computes reinforcement bars and quantity expressions for a stepped cap shape described by
 * integer dimensions in public fields. Most bar and excavation queries rebuild a clsCakeJD from
 * these fields through GetJD and delegate to it. The top bars in X and Y are computed here
 * instead: Para_WZ_Blow decides between a bar bent along the slope and a straight bar with
 * anchorage at both ends. The volume and formwork methods take the clsCakeJD expression and append
 * a term for the H_K part, plus the user's T_Concrete or T_Template extra. Nothing is cached
 * between calls, so the fields can be set in any order before querying.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using PE.Model_J;
using PE.GJ;
using PE.Format;
using App;
using Project;


namespace FenvoRo.Other
{
	/// <summary>
	/// 土建特殊构件－独立桩 桩承台
	/// </summary>
	public class clsCakeDTJ_1
	{
		public clsCakeDTJ_1(){}
        /// <summary>
        /// X and Y are the core widths. X1 and Y1 are added twice to them to form the wider shape
        /// given to clsCakeJD. X2 and Y2 are the horizontal runs that, with H_J, set the slope
        /// angle.
        /// </summary>
        public int X;
        public int X1;
        public int X2;
        public int Y;
        public int Y1;
        public int Y2;
        public int H_J;
        public int H_B;

        /// <summary>
        /// H_K feeds the side-bar counts, the slope length and the extra volume and formwork terms.
        /// BHC is subtracted from heights and added twice onto widths wherever bars are counted or
        /// sized.
        /// </summary>
        public int H_D; 	
        public int H_K; 	
        public int BHC; 	

        /// <summary>
        /// GetJD copies these into clsCakeJD except Para_WZ_Blow, which is read only in this class
        /// to choose the top-bar shape and its bent length.
        /// </summary>
        public string Para_JClass = "X"; 
        public string Para_WZ_Blow = ""; 	
        public string Para_WZ_Up = "";
        public string Para_WZ_Side = "";

        /// <summary>
        /// Quantity fragments appended verbatim to the volume and formwork expressions. If the
        /// fragment does not start with an operator, a "+" is put before it.
        /// </summary>
        public string T_Concrete = ""; 	
        public string T_Template = "";		
        /// <summary>
        /// Bottom bars and the four side bars come entirely from the clsCakeJD built by GetJD.
        /// </summary>
        public clsSingleJ GetSingleJ_X_Blow(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_X(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_Y_Blow(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Y(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_X_Up(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            int len = 0;
            int WZ_len = 0;
            int WZ_offset = 0;
            clsSingleJ single = new clsSingleJ(p_tagJ, p_CI);

            // Bars across the width Y+2*BHC, plus two further sets over the height H_K-BHC. Each
            // set uses the same spacing but a different counting mode string.
            int num = clsPub.GetJNum("进位+1", Y + 2 * BHC, p_tagJ.JMSpace);
            num += clsPub.GetJNum("进位-1", H_K - BHC, p_tagJ.JMSpace) * 2;
            single.Num = num;

            single.Name = "横向筋";

            if (Para_WZ_Blow != "")
            {
                // With H_B=500, H_J=300, H_K=200, BHC=40 and X2=600: h_temp=560 and tan=0.5. The
                // slope run is then 560/0.5-40=1080, doubled to 2160. With X=1000 and X1=100,
                // len=1000+200+2160=3360.
                int h_temp = H_B + H_J - H_K - BHC;
                double tam_J = Math.Atan(H_J / (double)X2  );

                len = X + X1 * 2 + clsPub.ROUND(h_temp / Math.Tan(tam_J) - BHC) * 2;
                // The bent end length is passed both as the hook length and as its offset to the
                // shape code.
                WZ_len = GetLen_WZ_Blow(p_tagJ, p_CI);
                WZ_offset = WZ_len;
                // The rate level picks the shape code, 207 for level 1 and 206 otherwise. The
                // anchored branch uses 001 and 000 the same way.
                if (clsFunction.GetJRate(single.Rate) == 1)
                    single.Code = clsPub.GetJCode("207", len, WZ_len, WZ_offset);
                else
                    single.Code = clsPub.GetJCode("206", len, WZ_len, WZ_offset);
            }
            else //锚固
            {
                // A straight bar over X with one anchorage length MaoLen at each end. Wffs keeps
                // the readable formula using MaoWffs.
                len = X + p_CI.MaoLen * 2;
                single.Wffs = X.ToString() + "+2*" + p_CI.MaoWffs;
                if (clsFunction.GetJRate(single.Rate) == 1)
                {
                    //水平 一级
                    single.Code = clsPub.GetJCode("001", len);
                }
                else
                {
                    //水平 二级
                    single.Code = clsPub.GetJCode("000", len);
                }
            }


            return single;
        }
        /// <summary>
        /// Mirrors GetSingleJ_X_Up with X and Y swapped, so the count runs over X+2*BHC and the
        /// slope uses Y2.
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Up(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            int len = 0;
            int WZ_len = 0;
            int WZ_offset = 0;

            clsSingleJ single = new clsSingleJ(p_tagJ, p_CI);
            int num = clsPub.GetJNum("进位+1", X + 2 * BHC, p_tagJ.JMSpace);
            single.Num = num + clsPub.GetJNum("进位-1", H_K - BHC, p_tagJ.JMSpace) * 2;
            single.Name = "纵向筋";
            
            if (Para_WZ_Blow != "")
            {
                int h_temp = H_B + H_J - H_K - BHC;
                double tam_J = Math.Atan(H_J / (double)Y2 );

                len = Y + Y1 * 2 + clsPub.ROUND(h_temp / Math.Tan(tam_J) - BHC) * 2;
                WZ_len = GetLen_WZ_Blow(p_tagJ, p_CI);
                WZ_offset = WZ_len;
                if (clsFunction.GetJRate(single.Rate) == 1)
                    single.Code = clsPub.GetJCode("207", len, WZ_len, WZ_offset);
                else
                    single.Code = clsPub.GetJCode("206", len, WZ_len, WZ_offset);

            }
            else //锚固
            {
                len = Y + p_CI.MaoLen * 2;
                single.Wffs = Y.ToString() + "+2*" + p_CI.MaoWffs;

                if (clsFunction.GetJRate(single.Rate) == 1)
                {
                    //水平 一级
                    single.Code = clsPub.GetJCode("001", len);
                }
                else
                {
                    //水平 二级
                    single.Code = clsPub.GetJCode("000", len);
                }
            }

            return single;
        }
        public clsSingleJ GetSingleJ_Side_1(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return  jd.GetSingleJ_Side_1(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_Side_2(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_2(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_Side_3(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_3(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_Side_4(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_4(p_tagJ, p_CI);
        }

        /// <summary>
        /// A fresh clsCakeJD on every call. Its X and Y are the widened sizes X+2*X1 and Y+2*Y1,
        /// and both of its slope runs take X2 or Y2. H_K, Para_WZ_Blow and the T_ fields are not
        /// passed on.
        /// </summary>
        private clsCakeJD GetJD()
        {
            clsCakeJD jd = new clsCakeJD();
            jd.X = X  + X1 * 2;
            jd.X1 = X2;
            jd.X2 = X2;
            jd.Y = Y  + Y1 * 2;
            jd.Y1 = Y2;
            jd.Y2 = Y2;

            jd.H_B = H_B;
            jd.H_J = H_J;
            jd.H_D = H_D;
            
            jd.BHC = BHC;
            jd.Para_JClass = Para_JClass;
            jd.Para_WZ_Up = Para_WZ_Up;
            jd.Para_WZ_Side = Para_WZ_Side;

            return jd;
        }

        public int GetLen_WZ_Blow(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // In this class the top-bar methods call this only when Para_WZ_Blow is set. The first
            // branch, H_J-BHC+MaoLen, therefore serves other callers.
            if (Para_WZ_Blow == "")
            {
                return H_J - BHC + p_CI.MaoLen;
            }
            else
            {
                // Binds d to the bar diameter and la to MaoLen, substitutes them into the
                // Para_WZ_Blow formula, evaluates it and converts the result to int.
                ArrayList arr = new ArrayList();
                PE.Para.clsBasePara para;
                para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = p_tagJ.Dia.ToString();
                arr.Add(para);

                para = new PE.Para.clsBasePara();
                para.Name = "la";
                para.Value = p_CI.MaoLen.ToString();
                arr.Add(para);

                int len = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara (arr, Para_WZ_Blow)));
                return len;
            }
        }
        public int GetLen_WZ_Up(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Same substitution as GetLen_WZ_Blow but on Para_WZ_Up, with no fallback for an empty
            // formula.
            ArrayList arr = new ArrayList();
            PE.Para.clsBasePara para;
            para = new PE.Para.clsBasePara();
            para.Name = "d";
            para.Value = p_tagJ.Dia.ToString();
            arr.Add(para);

            para = new PE.Para.clsBasePara();
            para.Name = "la";
            para.Value = p_CI.MaoLen.ToString();
            arr.Add(para);

            int len = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(arr, Para_WZ_Up)));
            return len;
        }
        #region 工程量计算
        public string GetWffs_V()//取中间部分的 以H_K为截面
        {
            clsCakeJD jd = GetJD ();
            string wffs = jd.GetWffs_V();
            // When H_K exceeds H_B, a box X*Y*(H_K-H_B) is subtracted, each size divided by 1000.
            // For example, X=1000, Y=800, H_K=600 and H_B=500 append "-1*0.8*0.1".
            if (H_K > H_B)
            {
                double H = (H_K - H_B) / 1000.0;
                double Len_X = X / 1000.0;
                double Len_Y = Y / 1000.0;
                wffs = wffs + "-"
                            + Len_X.ToString() + "*"
                            + Len_Y.ToString() + "*"
                            + H.ToString();
            }
            #region  T_Concrete
            if (T_Concrete != "")
            {
                // The non-empty check above makes Substring(0,1) safe.
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                {
                    wffs = wffs + T_Concrete;
                }
                else
                {
                    wffs = wffs + "+" + T_Concrete;
                }
            }
            #endregion
            return wffs;
        }
        public string GetWffs_MB()//计算模板
        {
            clsCakeJD jd = GetJD();
            string wffs = jd.GetWffs_MB();
            // Adds the perimeter side area (X+Y)*2*H_K, scaled by 1/1000. For example, X=1000,
            // Y=800 and H_K=200 give "(1+0.8)*2*0.2". A "+" joins it only when the base expression
            // is non-empty.
            if (H_K > 0)
            {
                double H = H_K / 1000.0;
                double Len_X = X / 1000.0;
                double Len_Y = Y / 1000.0;
                if (wffs != "")
                {
                    wffs = wffs + "+(" + Len_X.ToString() + "+" + Len_Y.ToString() + ")*2*" + H.ToString();
                }
                else
                {
                    wffs = "(" + Len_X.ToString() + "+" + Len_Y.ToString() + ")*2*" + H.ToString();
                }
            }
            #region T_Template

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

            #endregion



            return wffs;
        }
        /// <summary>
        /// Both excavation expressions come unchanged from clsCakeJD, so H_K and the T_ extras do
        /// not affect them.
        /// </summary>
        public string GetWffs_V_D()//计算挖土
        {
            clsCakeJD jd = GetJD();
            return jd.GetWffs_V_D();
        }
        public string GetWffs_MB_D()//挖土
        {
            clsCakeJD jd = GetJD();
            return jd.GetWffs_MB_D();
        }
        #endregion
	}
}
