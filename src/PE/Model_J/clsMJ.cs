/*
 * Builds reinforcement bar records (clsSingleJ) and text quantity formulas for a block. clsJ_Base
 * copies tag and calculation settings into a bar and evaluates a formula with d bound to the
 * diameter. clsCakeDTJ keeps plan sizes, side extensions, heights and cover BHC as public integer
 * fields, which callers must set before calling its getters. Its bar getters take counts from a
 * span less twice the cover at the tag's spacing, take lengths from the same spans, and pick a
 * shape code by bar rate. The GetWffs methods turn the sizes, divided by 1000, into expression
 * strings and may append user-entered terms.
 */
using System;
using System.Collections;
using PE.GJ;
using PE.Para;
using Project;
using App;
using PE.Format;

namespace PE.Model_J {
    public class clsJ_Base {
        public clsJ_Base() { }

        /// <summary>
        /// The joint kind and joint length come from the calculation info, not the tag.
        /// </summary>
        public clsSingleJ GetSingleJ(PE.GJ.clsTagJ p_tagJ, clsCaleInfo p_CI) {
            clsSingleJ SJ = new clsSingleJ(p_tagJ);
            SJ.Rate = p_tagJ.Rate;
            SJ.Dia = p_tagJ.Dia;
            SJ.DaJKind = p_CI.JoinKind;
            SJ.DaJLen = p_CI.JoinWffs;
            return SJ;
        }

        /// <summary>
        /// Binds parameter d to the tag's diameter, substitutes it into p_Mao, evaluates the text
        /// and converts the result to an int.
        /// </summary>
        public int GetLen_Mao(clsTagJ p_tagJ, string p_Mao) {
            ArrayList pList = new ArrayList();
            clsBasePara d = new clsBasePara();
            d.Name = "d"; d.Value = p_tagJ.Dia.ToString();
            pList.Add(d);
            int n = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(pList, p_Mao)));
            return n;
        }
    }

    public class clsCakeDTJ {
        public int X;
        public int X1;
        public int X2;
        public int X_D1;
        public int X_D2;
        public int Y;
        public int Y1;
        public int Y2;
        public int Y_D1;
        public int Y_D2;
        public int H;
        public int H_B_Up;
        public int H_B_Blow;
        public int H_D;
        public int BHC;
        /// <summary>
        /// Copied into each bar's Class. The two WZ strings are the formulas evaluated by
        /// GetLen_WZ_Blow and GetLen_WZ_Up.
        /// </summary>
        public string Para_JClass = "X";
        public string Para_WZ_Blow = "";
        public string Para_WZ_Up = "";

        /// <summary>
        /// Extra terms appended to the volume and template formulas; an empty string adds nothing.
        /// </summary>
        public string T_Concrete = "";
        public string T_Template = "";

        public clsCakeDTJ() { }

        /// <summary>
        /// The count runs across the full Y span less cover. For example, Y=1000, Y1=200, Y2=200
        /// and BHC=40 gives 1320 at JMSpace. The length uses the full X span less cover. Len2 and
        /// Mao2 span the full height less cover, and both end legs use the Para_WZ_Up formula. A
        /// rate of 1 selects code "450-1"; any other rate selects "450".
        /// </summary>
        public clsSingleJ GetSingleJ_X__Blow(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            int Len1 = 0;
            int Len2 = 0;
            int Mao1 = 0;
            int Mao2 = 0;
            int Mao3 = 0;
            clsSingleJ SJ = new clsSingleJ(p_tagJ, p_CI);
            SJ.Name = "横向筋(下排)";
            SJ.Num = clsPub.GetJNum("进位+1", Y + Y1 + Y2 - 2 * BHC, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            Len1 = X + X1 + X2 - 2 * BHC;
            Len2 = H_B_Up + H + H_B_Blow - 2 * BHC;
            Mao2 = Len2;
            Mao3 = GetLen_WZ_Up(p_tagJ, p_CI);
            Mao1 = Mao3;
            if (clsFunction.GetJRate(p_tagJ.Rate) == 1) {
                SJ.Code = clsPub.GetJCode("450-1", Len1, Len2, Mao2, Mao3, Mao1);
            } else {
                SJ.Code = clsPub.GetJCode("450", Len1, Len2, Mao2, Mao3, Mao1);
            }
            return SJ;
        }

        /// <summary>
        /// Same count and Len1 as the lower row, but Len2 and Mao2 both come from the Para_WZ_Blow
        /// formula, with code "202" or "200" by rate.
        /// </summary>
        public clsSingleJ GetSingleJ_X_Up(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            int Len1 = 0;
            int Len2 = 0;
            int Mao2 = 0;
            clsSingleJ SJ = new clsSingleJ(p_tagJ, p_CI);
            SJ.Name = "横向筋(上排)";
            SJ.Num = clsPub.GetJNum("进位+1", Y + Y1 + Y2 - 2 * BHC, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            Len1 = X + X1 + X2 - 2 * BHC;
            Len2 = GetLen_WZ_Blow(p_tagJ, p_CI);
            Mao2 = Len2;
            if (clsFunction.GetJRate(p_tagJ.Rate) == 1) {
                SJ.Code = clsPub.GetJCode("202", Len1, Len2, Mao2);
            } else {
                SJ.Code = clsPub.GetJCode("200", Len1, Len2, Mao2);
            }
            return SJ;
        }

        /// <summary>
        /// The side bar is built by clsCaleJ from the cover and the three X widths. Its count is
        /// the rows over height H, using the "进位-1" rule, multiplied by 4.
        /// </summary>
        public clsSingleJ GetSingleJ_X_Side(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            clsSingleJ SJ = clsCaleJ.GetSingleJWithVerMao("", BHC, X, X1, X2, p_tagJ, p_CI, "Up");
            SJ.Name = "横向筋(侧壁)";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * 4;
            SJ.Class = Para_JClass;
            return SJ;
        }

        /// <summary>
        /// The X lower row with the axes swapped: the count runs over the X span and the length
        /// over the Y span.
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Blow(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            int Len1 = 0;
            int Len2 = 0;
            int Mao1 = 0;
            int Mao2 = 0;
            int Mao3 = 0;
            clsSingleJ SJ = new clsSingleJ(p_tagJ, p_CI);
            SJ.Name = "纵向筋(下排)";
            SJ.Num = clsPub.GetJNum("进位+1", X + X1 + X2 - 2 * BHC, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            Len1 = Y + Y1 + Y2 - 2 * BHC;
            Len2 = H_B_Up + H + H_B_Blow - 2 * BHC;
            Mao2 = Len2;
            Mao3 = GetLen_WZ_Up(p_tagJ, p_CI);
            Mao1 = Mao3;
            if (clsFunction.GetJRate(p_tagJ.Rate) == 1) {
                SJ.Code = clsPub.GetJCode("450-1", Len1, Len2, Mao2, Mao3, Mao1);
            } else {
                SJ.Code = clsPub.GetJCode("450", Len1, Len2, Mao2, Mao3, Mao1);
            }
            return SJ;
        }

        /// <summary>
        /// Mirrors GetSingleJ_X_Up with X and Y swapped.
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Up(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            int Len1 = 0;
            int Len2 = 0;
            int Mao2 = 0;
            clsSingleJ SJ = new clsSingleJ(p_tagJ, p_CI);
            SJ.Name = "纵向筋(上排)";
            SJ.Num = clsPub.GetJNum("进位+1", X + X1 + X2 - 2 * BHC, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            Len1 = Y + Y1 + Y2 - 2 * BHC;
            Len2 = GetLen_WZ_Blow(p_tagJ, p_CI);
            Mao2 = Len2;
            if (clsFunction.GetJRate(p_tagJ.Rate) == 1) {
                SJ.Code = clsPub.GetJCode("202", Len1, Len2, Mao2);
            } else {
                SJ.Code = clsPub.GetJCode("200", Len1, Len2, Mao2);
            }
            return SJ;
        }
        /// <summary>
        /// Mirrors GetSingleJ_X_Side using the Y widths.
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Side(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            clsSingleJ SJ = clsCaleJ.GetSingleJWithVerMao("", BHC, Y, Y1, Y2, p_tagJ, p_CI, "Up");
            SJ.Name = "纵向筋(侧壁)";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * 4;
            SJ.Class = Para_JClass;
            return SJ;
        }

        /// <summary>
        /// Each LaJie getter sizes the bar from one extension width (X1, Y1, X2 or Y2) and cover.
        /// Its count is the rows over H times the count across the other main size less 100. With
        /// X=1000, the across span for LaJie2 and LaJie4 is 900.
        /// </summary>
        public clsSingleJ GetSingleJ_LaJie1(clsTagJ p_tagJ) {
            clsSingleJ SJ = clsCaleJ.GetSingleJ_LaJieJin(X1, BHC, p_tagJ);
            SJ.Name = "拉接筋";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * clsPub.GetJNum("进位+1", Y - 100, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            return SJ;
        }
        public clsSingleJ GetSingleJ_LaJie2(clsTagJ p_tagJ) {
            clsSingleJ SJ = clsCaleJ.GetSingleJ_LaJieJin(Y1, BHC, p_tagJ);
            SJ.Name = "拉接筋";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * clsPub.GetJNum("进位+1", X - 100, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            return SJ;
        }
        public clsSingleJ GetSingleJ_LaJie3(clsTagJ p_tagJ) {
            clsSingleJ SJ = clsCaleJ.GetSingleJ_LaJieJin(X2, BHC, p_tagJ);
            SJ.Name = "拉接筋";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * clsPub.GetJNum("进位+1", Y - 100, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            return SJ;
        }
        public clsSingleJ GetSingleJ_LaJie4(clsTagJ p_tagJ) {
            clsSingleJ SJ = clsCaleJ.GetSingleJ_LaJieJin(Y2, BHC, p_tagJ);
            SJ.Name = "拉接筋";
            SJ.Num = clsPub.GetJNum("进位-1", H, p_tagJ.JMSpace) * clsPub.GetJNum("进位+1", X - 100, p_tagJ.JMSpace);
            SJ.Class = Para_JClass;
            return SJ;
        }
        /// <summary>
        /// Binds d to the bar diameter and la to p_CI.MaoLen, then evaluates Para_WZ_Blow.
        /// GetLen_WZ_Up differs only in the formula field it reads.
        /// </summary>
        public int GetLen_WZ_Blow(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            ArrayList pList = new ArrayList();
            clsBasePara d = new clsBasePara();
            d.Name = "d"; d.Value = p_tagJ.Dia.ToString();
            pList.Add(d);
            d = new clsBasePara();
            d.Name = "la"; d.Value = p_CI.MaoLen.ToString();
            pList.Add(d);
            int n = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(pList, Para_WZ_Blow)));
            return n;
        }

        public int GetLen_WZ_Up(clsTagJ p_tagJ, clsCaleInfo p_CI) {
            ArrayList pList = new ArrayList();
            clsBasePara d = new clsBasePara();
            d.Name = "d"; d.Value = p_tagJ.Dia.ToString();
            pList.Add(d);
            d = new clsBasePara();
            d.Name = "la"; d.Value = p_CI.MaoLen.ToString();
            pList.Add(d);
            int n = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(pList, Para_WZ_Up)));
            return n;
        }

        //生产工程量
        public string GetWffs_V() {
            string Wffs = "";
            // Each size is divided by 1000 before it goes into the formula text.
            double l_Len1 = (double)X / 1000;
            double l_Len1_D=(double)X1 / 1000;
            double l_Len1_H = (double)X2 / 1000;
            double l_Len2 = (double)Y / 1000;
            double l_Len2_D = (double)Y1 / 1000;
            double l_Len2_H = (double)Y2 / 1000;
            double l_Len3_H = (double)H / 1000;
            double l_Len3_HB = (double)H_B_Blow / 1000;
            double len1 = l_Len1 + l_Len1_D + l_Len1_H;
            double len2 = l_Len2 + l_Len2_D + l_Len2_H;
            double Vcon=0;
            // The base term is total length × total width × H_B_Blow. For example, X=1000, X1=500,
            // Y=1000 and H_B_Blow=500 give "1.5*1*0.5".
            Wffs = len1.ToString() + "*" + len2.ToString() + "*" + l_Len3_HB.ToString();

            Vcon = 0;

            // Adds each side extension over height H. X extensions use the main Y only, and Y
            // extensions use the full X length, so the corners are counted once. Continuing the
            // example with H=2000, Vcon=1*0.5*2=1, and the result is "1.5*1*0.5+1".
            if (l_Len1_D > 0) {
                Vcon = l_Len2 * l_Len1_D * l_Len3_H;
            }
            if (l_Len1_H > 0) {
                Vcon += l_Len2 * l_Len1_H * l_Len3_H;
            }
            if (l_Len2_D > 0) {
                Vcon += (l_Len1 + l_Len1_D + l_Len1_H) * l_Len2_D * l_Len3_H;
            }
            if (l_Len2_H > 0) {
                Vcon += (l_Len1 + l_Len1_D + l_Len1_H) * l_Len2_H * l_Len3_H;
            }
            if (Vcon > 0) {
                Wffs = Wffs + "+" + Vcon.ToString();
            }
            // If clsCaleWorkNum.IsOperator accepts the first character, the term is appended as it
            // is; otherwise it is joined with "+". Substring is reached only for non-empty text.
            if (T_Concrete != "") {
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1))) {
                    Wffs += T_Concrete;
                } else {
                    Wffs = Wffs + "+" + T_Concrete;
                }
            }
            return Wffs;
        }
        //模板工程量
        public string GetWffs_MB() {
            string Wffs = "";
            double l_Len1 = (double)X / 1000;
            double l_Len2 = (double)Y / 1000;
            double l_Len3_H = (double)(H + H_B_Up) / 1000;

            // Perimeter of the main X and Y times (H+H_B_Up), without the extensions. For example,
            // X=1000, Y=800, H=1000 and H_B_Up=500 give "(1+0.8)*2*1.5".
            Wffs = "(" + l_Len1.ToString() + "+" + l_Len2.ToString() + ")*2*" + l_Len3_H.ToString();

            if (T_Template != "") {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1))) {
                    Wffs += T_Template;
                } else {
                    Wffs = Wffs + "+" + T_Template;
                }
            }
            return Wffs;
        }

        //生产工程量(底柱)
        public string GetWffs_V_D() {
            string Wffs = "";
            // Both plan sizes include all five widths, so the base term covers the whole footprint
            // at height H_D.
            double l_Len1 = (double)(X + X1 + X2 + X_D1 + X_D2) / 1000;
            double l_Len2 = (double)(Y + Y1 + Y2 + Y_D1 + Y_D2) / 1000; ;
            double l_Len3_H = (double)H_D / 1000;
            double l_Len3_HB = (double)(H + H_B_Blow) / 1000;

            Wffs = l_Len1 + "*" + l_Len2.ToString() + "*" + l_Len3_H.ToString();

            double l_L_B_D1 = 0;
            double l_V_Con = 0;

            double l_Len_D = 0;

            // X_D extensions are multiplied by the Y span without Y_D. Y_D extensions use the full
            // X span including X_D, so the corners are counted once. Every extension uses height
            // H+H_B_Blow.
            l_Len_D = (double)(X_D1) / 1000;
            if (l_Len_D > 0) {
                l_L_B_D1 = (double)(Y + Y1 + Y2) / 1000;
                l_V_Con = l_Len_D * l_L_B_D1 * l_Len3_HB;
            }

            l_Len_D = (double)(X_D2) / 1000;
            if (l_Len_D > 0) {
                l_L_B_D1 = (double)(Y + Y1 + Y2) / 1000;
                l_V_Con += l_Len_D * l_L_B_D1 * l_Len3_HB;
            }

            l_Len_D = (double)(Y_D1) / 1000;
            if (l_Len_D > 0) {
                l_L_B_D1 = (double)(X + X1 + X2 + X_D1 + X_D2) / 1000;
                l_V_Con += l_Len_D * l_L_B_D1 * l_Len3_HB;
            }

            l_Len_D = (double)(Y_D2) / 1000;
            if (l_Len_D > 0) {
                l_L_B_D1 = (double)(X + X1 + X2 + X_D1 + X_D2) / 1000;
                l_V_Con += l_Len_D * l_L_B_D1 * l_Len3_HB;
            }

            // Only the added volume is rounded to four decimals; the base term's parts are written
            // unrounded. T_Concrete is not appended here.
            l_V_Con = Math.Round(l_V_Con, 4);

            if (l_V_Con > 0) {
                Wffs = Wffs + "+" + l_V_Con.ToString();
            }


            return Wffs;
        }

        //模板工程量(底柱)

        public string GetWffs_MB_D() {
            // Always returns an empty string.
            string Wffs = "";
            return Wffs;
        }


    }

}
