/*
 * Builds reinforcement bars and text quantity formulas from the integer dimensions held in the
 * public fields. Callers set those fields, and the methods read them without ever changing them.
 * The GetJCollection_SL_A1/A2/A3 overloads each create one bar, pick a shape code from p_Kind and
 * from whether GetJRate returns 1, and return it alone in a new clsJCollection. The overloads
 * taking p_num and p_L_Out make 转角筋 corner bars whose run adds a hypotenuse from GetLen_Angle.
 * GetJCollection_FBJ makes 分布筋 bars along L, and GetWffs_V and GetWffs_M return formula strings in
 * which Kind_Left and Kind_Right decide which sides are counted.
 */
using System;
using System.Collections;


namespace PE.Model_J
{
    public class clsTY_D
    {
        #region 字段信息
        /// <summary>
        /// Besides its own length role, B1 also lowers the anchor extension in the A2 overloads
        /// through MaoLen - (B1 - BHC).
        /// </summary>
        public int B1;   //板内尺寸
        /// <summary>
        /// B2 adds to B1 in straight runs, is one leg of the corner hypotenuse, sets the
        /// distribution band B2 - 50 - BHC, and is passed as B to the p_MaoInB expression.
        /// </summary>
        public int B2;
        /// <summary>
        /// B3 appears as B3 - 2 * BHC in the p_Kind 3 shapes, and as D_K after division by 1000 in
        /// both formula methods.
        /// </summary>
        public int B3;
        /// <summary>
        /// p_Kind 1 uses H_B alone for the clear height; p_Kind 2 and 3 add H_T to it.
        /// </summary>
        public int H_B;
        /// <summary>
        /// H_T - BHC gives the g value of the end shapes, and H_B + H_T above 300 changes which
        /// formula parts are returned.
        /// </summary>
        public int H_T;
        /// <summary>
        /// BHC is subtracted once per side: twice from most lengths, once from the A3 runs and from
        /// the distribution band.
        /// </summary>
        public int BHC;
        /// <summary>
        /// L - 2 * BHC is the length over which bar counts are spaced and the base length of
        /// distribution bars.
        /// </summary>
        public int L;

        /// <summary>
        /// Only positive side lengths lengthen distribution bars, but the formula methods also read
        /// negative values, which shorten their totals.
        /// </summary>
        public int L_Left = 0;
        public int L_Right = 0;
        /// <summary>
        /// A side counts in the formulas when its length is positive or its Kind is "0"; any other
        /// Kind combined with a zero or negative length drops that side's adjustments.
        /// </summary>
        public string Kind_Left = "";
        public string Kind_Right = "";

        public clsTY_D()
        {

        }

        #endregion

        #region 获取构件钢筋信息（梁中）

        /// <summary>
        /// Builds one 受力筋 bar whose anchor extension z comes from clsJ_Base.GetLen_Mao for position
        /// p_WZ.
        /// </summary>
        public GJ.clsJCollection GetJCollection_SL_A1(Format.clsTag p_tag, Format.clsCaleInfo p_CI, string p_WZ, int p_Kind)
        {
            PE.GJ.clsJCollection Js = new GJ.clsJCollection();

            GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ, p_CI);
            j.Name = "受力筋";

            // A positive count on the tag wins; otherwise GetJNum derives the count from the clear
            // length and the tag spacing, e.g. L 3000 and BHC 25 give a length of 2950.
            if (p_tag.TagJ.Num > 0)
                j.Num = p_tag.TagJ.Num;
            else
                j.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            // x is the clear run B1 + B2 - 2 * BHC; with B1 300, B2 500 and BHC 25 this gives x =
            // 750.
            int y = H_B - 2 * BHC;
            int x = B1 + B2 - 2 * BHC;
            clsJ_Base m = new clsJ_Base();
            int z = m.GetLen_Mao(p_tag.TagJ, p_WZ);

            // p_Kind 1 and 2 differ only in y: with H_B 200, H_T 100 and BHC 25, kind 1 uses 150
            // and kind 2 uses 250. Any other value besides 3 skips every branch, so Code is not
            // assigned here, but the bar is still added.
            if (p_Kind == 1 || p_Kind == 2)     //梁中
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                // A positive z selects the three-value code that includes z; zero or negative z
                // selects the two-value code.
                if (z > 0)
                {
                    // A GetJRate result of 1 picks the first code of each pair; every other rate
                    // picks the second.
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("211", x, z, y);
                    else
                        j.Code = Project.clsPub.GetJCode("211-0", x, z, y);
                }
                else
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("101", x, y);
                    else
                        j.Code = Project.clsPub.GetJCode("100", x, y);
                }

            }
            else if (p_Kind == 3)   //梁端
            {
                // For the end shape the anchor length is kept in g1, and z and y are reused for
                // other lengths from here on.
                int g1 = z;

                if (g1 > 0)
                {
                    // The code receives x, the full clear height, the clear B3 width, g and g1 in
                    // that order; H_B 200, H_T 100, BHC 25 and B3 200 give 250, 150 and 75 for the
                    // middle three values.
                    z = H_B + H_T - 2 * BHC;
                    y = B3 - 2 * BHC;
                    int g = H_T - BHC;

                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("405", x, z, y, g, g1);
                    else
                        j.Code = Project.clsPub.GetJCode("404", x, z, y, g, g1);
                }
                else
                {
                    // With no anchor extension, the same two lengths trade places: the 308/307
                    // codes take the B3 width before the height.
                    y = H_B + H_T - 2 * BHC;
                    z = B3 - 2 * BHC;
                    int g = H_T - BHC;

                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("308", x, z, y, g);
                    else
                        j.Code = Project.clsPub.GetJCode("307", x, z, y, g);
                }
            }

            Js.Add(j);

            return Js;
        }
        #endregion

        #region 获取构件钢筋信息（简）

        //梁简
        public GJ.clsJCollection GetJCollection_SL_A2(Format.clsTag p_tag, Format.clsCaleInfo p_CI, int p_Kind)
        {
            // Uses the same branching as the first GetJCollection_SL_A1. Here the bar is built
            // from the tag alone, rate, diameter and join settings are copied from the tag and
            // p_CI, and z comes from p_CI.MaoLen.
            GJ.clsJCollection Js = new GJ.clsJCollection();

            GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ);
            j.Name = "受力筋";
            j.Rate = p_tag.TagJ.Rate;
            j.Dia = p_tag.TagJ.Dia;
            j.DaJKind = p_CI.JoinKind;
            j.DaJLen = p_CI.JoinWffs;

            if (p_tag.TagJ.Num > 0)
                j.Num = p_tag.TagJ.Num;
            else
                j.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            int y = H_B - 2 * BHC;
            int x = B1 + B2 - 2 * BHC;
            // The anchor extension is whatever MaoLen leaves after the inner width B1 - BHC. For
            // example, MaoLen 600, B1 300 and BHC 25 give z = 325, and a zero or negative z
            // gives a straight code in the mid-span case.
            int z = p_CI.MaoLen - (B1 - BHC);


            if (p_Kind == 1 || p_Kind == 2)
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                if (z > 0)
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("211", x, z, y);
                    else
                        j.Code = Project.clsPub.GetJCode("211-0", x, z, y);
                }
                else
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("101", x, y);
                    else
                        j.Code = Project.clsPub.GetJCode("100", x, y);
                }
            }
            else if (p_Kind == 3)
            {
                // g1 keeps the MaoLen-based extension before z is reused. The 405/404 call passes
                // (x, y, z), so the height still comes second, as in the first overload.
                int g1 = z;

                y = H_B + H_T - 2 * BHC;
                z = B3 - 2 * BHC;
                int g = H_T - BHC;

                // A zero or negative g1 falls back to the 308/307 codes, which take the B3 width
                // before the height.
                if (g1 <= 0)
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("308", x, z, y, g);
                    else
                        j.Code = Project.clsPub.GetJCode("307", x, z, y, g);
                }
                else if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("405", x, y, z, g, g1);
                else
                    j.Code = Project.clsPub.GetJCode("404", x, y, z, g, g1);
            }

            Js.Add(j);

            return Js;
        }

        //墙（板）简
        public GJ.clsJCollection GetJCollection_SL_A3(Format.clsTag p_tag, Format.clsCaleInfo p_CI, int p_Kind)
        {
            // No anchor extension is computed here, and x deducts only one cover, e.g. 300 + 500 -
            // 25 = 775.
            GJ.clsJCollection Js = new GJ.clsJCollection();

            GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ);
            j.Name = "受力筋";
            j.Rate = p_tag.TagJ.Rate;
            j.Dia = p_tag.TagJ.Dia;
            j.DaJKind = p_CI.JoinKind;
            j.DaJLen = p_CI.JoinWffs;

            if (p_tag.TagJ.Num > 0)
                j.Num = p_tag.TagJ.Num;
            else
                j.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);

            int y = H_B - 2 * BHC;
            int x = B1 + B2 - BHC;

            if (p_Kind == 1 || p_Kind == 2)
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("117", x, y);
                else
                    j.Code = Project.clsPub.GetJCode("117", x, y);
            }
            else if (p_Kind == 3)
            {
                // z is the full clear height and y the clear B3 width, passed as (x, y, z, g), so
                // the width precedes the height as in the other 307 calls.
                int z = H_B + H_T - 2 * BHC;
                y = B3 - 2 * BHC;
                int g = H_T - BHC;

                if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("307-1", x, y, z, g);
                else
                    j.Code = Project.clsPub.GetJCode("307", x, y, z, g);
            }

            Js.Add(j);

            return Js;
        }

        #endregion

        #region 转角

        /// <summary>
        /// Corner counterpart of the first overload: the count is p_num as given, not derived from
        /// L, and the GetLen_Angle hypotenuse takes the place of B2 in x; shape selection is
        /// otherwise the same.
        /// </summary>
        public GJ.clsJCollection GetJCollection_SL_A1(Format.clsTag p_tag, Format.clsCaleInfo p_CI, string p_WZ, int p_Kind, int p_num, int p_L_Out)
        {
            PE.GJ.clsJCollection Js = new GJ.clsJCollection();

            PE.GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ, p_CI);
            j.Name = "转角筋";
            j.Num = p_num;

            int y = H_B - 2 * BHC;
            // With B1 300, B2 300, p_L_Out 400 and BHC 25, GetLen_Angle gives 500, so x = 300 +
            // 500 - 50 = 750.
            int x = B1 + GetLen_Angle(p_L_Out) - 2 * BHC;
            clsJ_Base m = new clsJ_Base();
            int z = m.GetLen_Mao(p_tag.TagJ, p_WZ);


            if (p_Kind == 1 || p_Kind == 2)     //梁中
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                if (z > 0)
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("211", x, z, y);
                    else
                        j.Code = Project.clsPub.GetJCode("211-0", x, z, y);
                }
                else
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("101", x, y);
                    else
                        j.Code = Project.clsPub.GetJCode("100", x, y);
                }

            }
            else if (p_Kind == 3)   //梁端
            {
                int g1 = z;

                if (g1 > 0)
                {
                    z = H_B + H_T - 2 * BHC;
                    y = B3 - 2 * BHC;
                    int g = H_T - BHC;

                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("405", x, z, y, g, g1);
                    else
                        j.Code = Project.clsPub.GetJCode("404", x, z, y, g, g1);
                }
                else
                {
                    y = H_B + H_T - 2 * BHC;
                    z = B3 - 2 * BHC;
                    int g = H_T - BHC;

                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("308", x, z, y, g);
                    else
                        j.Code = Project.clsPub.GetJCode("307", x, z, y, g);
                }
            }

            Js.Add(j);

            return Js;
        }
        /// <summary>
        /// Combines the corner run and p_num count with the MaoLen-based z of the simple A2
        /// overload; the constructor is given p_CI instead of copying rate and diameter afterwards.
        /// </summary>
        public GJ.clsJCollection GetJCollection_SL_A2(Format.clsTag p_tag, Format.clsCaleInfo p_CI, int p_Kind, int p_num, int p_L_Out)
        {
            GJ.clsJCollection Js = new GJ.clsJCollection();

            GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ,p_CI);
            j.Name = "转角筋";
            j.Num = p_num;

            int y = H_B - 2 * BHC;    //转角钢筋要减去空间
            int x = B1 + GetLen_Angle(p_L_Out) - 2 * BHC;      //转角钢筋要减去空间
            int z = p_CI.MaoLen - (B1 - BHC);

            if (p_Kind == 1 || p_Kind == 2)
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                if (z > 0)
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("211", x, z, y);
                    else
                        j.Code = Project.clsPub.GetJCode("211-0", x, z, y);
                }
                else
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("101", x, y);
                    else
                        j.Code = Project.clsPub.GetJCode("100", x, y);
                }
            }
            else if (p_Kind == 3)
            {
                int g1 = z;

                y = H_B + H_T - 2 * BHC;
                z = B3 - 2 * BHC;
                int g = H_T - BHC;

                if (g1 <= 0)
                {
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("308", x, z, y, g);
                    else
                        j.Code = Project.clsPub.GetJCode("307", x, z, y, g);
                }
                else if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("405", x, y, z, g, g1);
                else
                    j.Code = Project.clsPub.GetJCode("404", x, y, z, g, g1);
            }

            Js.Add(j);

            return Js;
        }
        /// <summary>
        /// In this wall corner bar, p_MaoInB is evaluated by GetLen_MaoInB with the tag diameter
        /// and B2, and the result replaces B1 in x.
        /// </summary>
        public GJ.clsJCollection GetJCollection_SL_A3(Format.clsTag p_tag, Format.clsCaleInfo p_CI, int p_Kind, int p_num, int p_L_Out, string p_MaoInB)
        {
            GJ.clsJCollection Js = new GJ.clsJCollection();

            GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ, p_CI);
            j.Name = "转角筋";
            j.Num = p_num;
            
            int y = H_B - 2 * BHC;
            // If p_MaoInB evaluates to 400, GetLen_Angle returns 500 and BHC is 25, then x = 875.
            int x = GetLen_MaoInB(p_tag.TagJ, p_MaoInB) + GetLen_Angle(p_L_Out) - BHC;     //转角钢筋要减去空间

            if (p_Kind == 1 || p_Kind == 2)
            {
                if (p_Kind == 2)
                {
                    y = H_B + H_T - 2 * BHC;
                }

                if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("117", x, y);
                else
                    j.Code = Project.clsPub.GetJCode("117", x, y);
            }
            else if (p_Kind == 3)
            {
                int z = H_B + H_T - 2 * BHC;
                y = B3 - 2 * BHC;
                int g = H_T - BHC;

                if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("307-1", x, y, z, g);
                else
                    j.Code = Project.clsPub.GetJCode("307", x, y, z, g);
            }

            Js.Add(j);

            return Js;
        }
        #endregion

        #region 分布筋
        /// <summary>
        /// 分布筋
        /// </summary>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_FBJ(Format.clsTag p_tag, Format.clsCaleInfo p_CI)
        {
            // A positive Num on the main tag makes one bar per TagJList entry, each keeping its
            // own Num. Otherwise one bar is made from the main tag, with its count derived from a
            // band width.
            GJ.clsJCollection Js = new GJ.clsJCollection();
            if (p_tag.TagJ.Num > 0)
            {
                for (int i = 0; i < p_tag.TagJList.Count; i++)
                {
                    GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJList[i], p_CI);
                    j.Name = "分布筋";

                    int x = B2 - 50 - BHC;        //分布筋减去空间              
                    j.Num = p_tag.TagJList[i].Num;
                    // The length is L - 2 * BHC plus each side only when positive; L 3000, BHC 25,
                    // L_Left 400 and L_Right -100 give 2950 + 400 = 3350.
                    int y = L - 2 * BHC; //加左右异形柱长度

                    if (L_Left > 0)
                    {
                        y += L_Left;
                    }

                    if (L_Right > 0)
                    {
                        y += L_Right;
                    }
                    
                    // The code carries only the length; rate 1 picks "001", any other rate "000".
                    if (App.clsFunction.GetJRate(j.Rate) == 1)
                        j.Code = Project.clsPub.GetJCode("001", y);
                    else
                        j.Code = Project.clsPub.GetJCode("000", y);

                    Js.Add(j);
                }

            }
            else
            {
                GJ.clsSingleJ j = new GJ.clsSingleJ(p_tag.TagJ, p_CI);
                j.Name = "分布筋";

                // The count is spaced across x = B2 - 50 - BHC, so B2 500 and BHC 25 give a band
                // of 425; the length is found as in the list path.
                int x = B2 - 50 - BHC;        //分布筋减去空间              
                j.Num = Project.clsPub.GetJNum("进位+1", x, p_tag.TagJ.JMSpace);
                int y = L - 2 * BHC; //加左右异形柱长度

                if (L_Left > 0)
                {
                    y += L_Left;
                }

                if (L_Right > 0)
                {
                    y += L_Right;
                }

                if (App.clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = Project.clsPub.GetJCode("001", y);
                else
                    j.Code = Project.clsPub.GetJCode("000", y);

                Js.Add(j);
            }


            return Js;
        }
        #endregion

        #region 内部函数

        #region 获取转角尺寸

        /// <summary>
        /// 获取转角尺寸
        /// </summary>
        /// <param name="p_L_Out"></param>
        /// <returns></returns>
        private int GetLen_Angle(int p_L_Out)
        {
            // The result is the hypotenuse of B2 and p_L_Out, passed through clsPub.ROUND; B2 300
            // and p_L_Out 400 give sqrt(250000) = 500.
            int l = Project.clsPub.ROUND(Math.Sqrt(B2 * B2 + p_L_Out * p_L_Out));

            return l;
        }

        /// <summary>
        /// Builds parameters d (tag diameter) and B (B2) as text and hands them with p_MaoInB to
        /// GetWffsBySwapPara. The result is evaluated by CalExpression and converted by ToInt. pd
        /// is reassigned to a new object before the second Add, so the list holds two entries.
        /// </summary>
        private int GetLen_MaoInB(GJ.clsTagJ p_tagJ, string p_MaoInB)
        {
            ArrayList ps = new ArrayList();

            Para.clsBasePara pd = new Para.clsBasePara();
            pd.Name = "d";
            pd.Value = p_tagJ.Dia.ToString();
            ps.Add(pd);

            pd = new Para.clsBasePara();
            pd.Name = "B";
            int b = B2;
            pd.Value = b.ToString();
            ps.Add(pd);

            int len = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(ps, p_MaoInB)));

            return len;
        }
        #endregion

        #region 获取算式
        /// <summary>
        /// 获取竖向钢筋算式
        /// </summary>
        /// <param name="p_Kind"></param>
        /// <returns></returns>
        public string GetWffs_V(string p_Kind)
        {
            // Every dimension is divided by 1000 before formatting. L_K already includes both side
            // lengths, and negative ones shorten it.
            double B_K = B2 / 1000.0;
            double D_K = B3 / 1000.0;
            double h_K = H_B / 1000.0;
            double h = (H_B + H_T) / 1000.0;
            double L_K = (L + L_Left + L_Right) / 1000.0;


            double n2 = B_K - D_K;   //实际高
            double n4 = L_K;
            // The test holds when L_Left is positive or Kind_Left is "0"; a counted side deducts
            // D_K from the W1 length.
            if (!(L_Left <= 0 && Kind_Left != "0"))
            {
                n4 = n4 - D_K;
            }

            if (!(L_Right <= 0 && Kind_Right != "0"))
            {
                n4 = n4 - D_K;
            }

            // The parts are joined as text with double.ToString, so the decimal separator follows
            // the current culture.
            string W1 = n2.ToString() + "*" + h_K.ToString() + "*" + n4.ToString();

            // n4 is reset so that W2 starts again from L_K and adds B_K - D_K for each counted
            // side. Example: L 3000, left length 0 with Kind "0", right length 0 with Kind "1", B2
            // 500, B3 200, H_B 200 and H_T 100 give W1 "0.3*0.2*2.8" and W2 "0.2*0.3*3.3".
            n4 = L_K;
            if (!(L_Left <= 0 && Kind_Left != "0"))
            {
                n4 = n4 + B_K - D_K;
            }

            if (!(L_Right <= 0 && Kind_Right != "0"))
            {
                n4 = n4 + B_K - D_K;
            }

            string W2 = D_K.ToString() + "*" + h.ToString() + "*" + n4.ToString();



            string r = "";
            // For "TY", a total height above 300 returns W1 alone; otherwise W1 and W2 are joined
            // with "+". For "LB", W2 is returned only above 300. Any other kind returns an empty
            // string. In the example above the height is exactly 300, so "TY" returns both parts
            // and "LB" returns nothing.
            if (p_Kind == "TY")
            {
                if ((H_B + H_T) > 300)
                    r = W1;
                else
                    r = W1 + "+" + W2;
            }
            else if (p_Kind == "LB")
            {
                if ((H_B + H_T) > 300)
                    r = W2;
            }

            return r;
        }

        /// <summary>
        /// 获取全型钢筋算式
        /// </summary>
        /// <param name="p_Kind"></param>
        /// <returns></returns>
        public string GetWffs_M(string p_Kind)
        {
            // Unlike GetWffs_V, L_K starts from L alone; side lengths enter only through the
            // adjustments below.
            double B_K = B2 / 1000.0;
            double D_K = B3 / 1000.0;
            double h_K = H_B / 1000.0;
            double h = (H_B + H_T) / 1000.0;
            double L_K = L / 1000.0;


            double n1 = L_K;
            double n2 = L_K;
            double n3 = L_K;
            double n5 = h;
            double n5_1 = h - h_K;
            double n6 = B_K - D_K;
            double n7 = L_Left / 1000.0;
            double n8 = L_Right / 1000.0;


            // A counted side adds its length plus B2 to L_K and different amounts to n1, n2 and
            // n3. L 3000, L_Left 400, B2 500 and B3 200 give L_K 3.9, n1 3.7, n2 3.5 and n3 3.2
            // from the left side alone.
            if (!(L_Left <= 0 && Kind_Left != "0"))
            {
                L_K = L_K + n7 + B_K;
                n2 = n2 + n7 - D_K + (B_K - D_K);
                n3 = n3 + n7 - D_K;
                n1 = n1 + n7 + (B_K - D_K);
            }

            if (!(L_Right <= 0 && Kind_Right != "0"))
            {
                L_K = L_K + n8 + B_K;
                n2 = n2 + n8 - D_K + (B_K - D_K);
                n3 = n3 + n8 - D_K;
                n1 = n1 + n8 + (B_K - D_K);
            }

            // A negative side length is added to L_K and n2, shortening them; with Kind "0" that
            // side has already been counted by the block above as well.
            if (L_Left < 0)
            {
                L_K += n7;
                n2 += n7;
            }

            if (L_Right < 0)
            {
                L_K += n8;
                n2 += n8;
            }


            // W1 multiplies n6 by n3, and W2 sums three products; n5_1 equals H_T divided by 1000.
            string W1 = n6.ToString() + "*" + n3.ToString();
            string W2 = D_K.ToString() + "*" + n1.ToString() + "+" + n5.ToString() + "*" + L_K.ToString() + "+" + n5_1.ToString() + "*" + n2.ToString();

            string r = "";
            // The TY/LB selection follows the same rule as in GetWffs_V.
            if (p_Kind == "TY")
            {
                if ((H_B + H_T) > 300)
                    r = W1;
                else
                    r = W1 + "+" + W2;
            }
            else if (p_Kind == "LB")
            {
                if ((H_B + H_T) > 300)
                    r = W2;
            }

            return r;
        }
        #endregion

        #endregion

    }
}
