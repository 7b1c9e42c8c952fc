/*
 * Turns the section dimensions held in the public int fields into bar records and quantity
 * expressions. Callers set B1, B2, B3, H_B, H_Y, BHC, L and the end fields first, because the Get
 * methods read them and no method writes them. Each GetJCollection_SL_* method builds one
 * clsSingleJ from the tag and clsCaleInfo, takes its count from the tag or from GetJNum over a
 * span, derives segment lengths from the fields, and stores the shape string from
 * Project.clsPub.GetJCode in Code, returning it in a one-item collection. Suffix 1 gets its
 * anchorage from clsJ_Base.GetLen_Mao, suffix 2 from p_CI.MaoLen less the part inside B1, and
 * suffix 3 uses neither; overloads taking p_num and p_L_Out build 转角筋 bars from sloped lengths.
 * GetJCollection_FBJ builds the distribution bars, and GetWffs_V and GetWffs_M return arithmetic
 * expressions in the fields scaled by 1/1000.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using PE.Format;
using App;

namespace PE.Model_J
{
    /// <summary>
    /// Carries no state beyond the public dimension fields; every result reflects whatever values
    /// those fields hold at the moment of the call.
    /// </summary>
    public class clsTY_A //柱下独立基础
    {
        public int B1 = 0; //第一阶截面宽度
        public int B2 = 0; //第二阶截面宽度
        public int B3 = 0; //柱宽
        public int H_B = 0; //第一阶截面高度
        public int H_Y = 0; //总高度
        /// <summary>
        /// Most spans take BHC off once at each end, as in B3 - 2 * BHC. The 3 forms of the A, C
        /// and D sections take it off only once from the full width, and SL_B3 adds it.
        /// </summary>
        public int BHC = 0; //保护层10
        /// <summary>
        /// For the non-corner methods the count comes from GetJNum over L - 2 * BHC and the bar
        /// spacing; GetJCollection_SL_C4 also brings in the end extensions when they are positive.
        /// </summary>
        public int L = 0; //基础长度

        //长度2个参数
        public int L_Left = 0;
        /// <summary>
        /// Read only where positive in FBJ and SL_C4, where zero or negative values leave lengths
        /// unchanged; GetWffs_M still adds them in its second pair of checks, so a negative value
        /// there shortens the expression.
        /// </summary>
        public int L_Right = 0;
        /// <summary>
        /// Compared only with "0". In GetJCollection_FBJ's vertical bar and in both GetWffs
        /// methods, an end counts when its length is positive or its Kind is "0"; any other text,
        /// the empty default included, leaves the decision to the length.
        /// </summary>
        public string Kind_Left = "";
        public string Kind_Right = "";

        public clsTY_A()
        {
        }

        //基础宽度与矩形梯形同方向的钢筋断面1
        public PE.GJ.clsJCollection GetJCollection_SL_A1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
        {

            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            // Builds one 受力筋 bar from five lengths. The position string p_WZ only feeds the
            // anchorage lookup, which picks between the anchored codes 505/504 and the straight
            // codes 417/416.
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            // An explicit count on the tag wins. Only when TagJ.Num is zero or negative is the
            // count derived by GetJNum in mode 进位+1 over L - 2 * BHC and TagJ.JMSpace; L = 2000
            // and BHC = 40 give a 1920 span.
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            // A_Out and A_In are both B3 - 2 * BHC, and the B values differ by height (H_Y against
            // H_B). With B1 = 300, B2 = 400, B3 = 500, H_B = 300, H_Y = 600 and BHC = 40: A = 420,
            // B_Out = 520, B_In = 220, C_Out = 1120.
            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;
            int C_Out = B1 + B2 + B3 - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            // A positive result selects the seven-argument codes that carry p_MaoLen. Zero or
            // negative selects the six-argument straight forms, so the sign of the lookup alone
            // decides the shape.
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                // GetJRate on p.Rate, as set up by the clsSingleJ constructor, chooses one code of
                // each pair: 1 gives 505 (or 417 below), and any other value gives 504 (or 416).
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("505", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("504", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("417", A_Out, B_Out, A_In, B_In, C_Out);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("416", A_Out, B_Out, A_In, B_In, C_Out);
                }
            }
            
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Same bar and lengths as GetJCollection_SL_A1, but the anchorage is derived from
        /// p_CI.MaoLen and B1 rather than from a position lookup. The test is written the other way
        /// round, with &lt;= 0 first, and keeps the same code mapping.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_A2(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;
            int C_Out = B1 + B2 + B3 - 2 * BHC;
            // The anchorage is the configured MaoLen less the part already inside B1 past the
            // cover. For example, 500 - (300 - 40) = 240. When B1 - BHC is at least MaoLen it is
            // zero or negative, and the bar takes the straight code as in GetJCollection_SL_A1.
            int p_MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (p_MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("417", A_Out, B_Out, A_In, B_In, C_Out);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("416", A_Out, B_Out, A_In, B_In, C_Out);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("505", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("504", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// No anchorage at all: the bar always gets 446 or 416, and its run C_Out takes the cover
        /// off only once.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_A3(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;
            // Only one BHC comes off here, so the earlier figures give C_Out = 1200 - 40 = 1160
            // rather than 1120.
            int C_Out = B1 + B2 + B3 - BHC;
            
            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("446", A_Out, B_Out, A_In, B_In, C_Out);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("416", A_Out, B_Out, A_In, B_In, C_Out);
            }

            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Corner variant. The caller supplies the count p_num and the offset p_L_Out, the tag's
        /// own Num is not consulted, and the bar is named 转角筋. Codes follow the same anchorage and
        /// rate rules as the straight form.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_A1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num, int p_L_Out) //转角部位
        {
            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;

            // The run is the slope over B2 + B3 and p_L_Out, plus B1, less two covers. B2 = 400,
            // B3 = 500 and p_L_Out = 1200 give sqrt(900*900 + 1200*1200) = 1500, then 1500 + 300 -
            // 80 = 1720.
            int C_Out = GetLen1_Angle(p_L_Out);
            C_Out = C_Out + B1 - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("505", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("504", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("417", A_Out, B_Out, A_In, B_In, C_Out);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("416", A_Out, B_Out, A_In, B_In, C_Out);
                }
            }

            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Corner form of GetJCollection_SL_A2: the sloped run is built as in the corner SL_A1, the
        /// anchorage is p_CI.MaoLen - (B1 - BHC), and straight codes are used when that is not
        /// positive.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_A2(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out) //转角部位
        {
            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;

            int C_Out = GetLen1_Angle(p_L_Out);
            C_Out = C_Out + B1 - 2 * BHC;

            int p_MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (p_MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("417", A_Out, B_Out, A_In, B_In, C_Out);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("416", A_Out, B_Out, A_In, B_In, C_Out);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("505", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("504", A_Out, B_Out, A_In, B_In, C_Out, p_MaoLen);
            }

            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Unlike the straight SL_A3, this corner form always produces an anchored code, 505 or
        /// 504, and passes H_B - 2 * BHC in the anchorage slot.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_A3(clsTag p_tag, clsCaleInfo p_CI, string p_MaoInB, int p_num, int p_L_Out) //转角部位
        {

            //受力筋

            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A_Out = B3 - 2 * BHC;
            int B_Out = H_Y - 2 * BHC;
            int A_In = B3 - 2 * BHC;
            int B_In = H_B - 2 * BHC;

            // The run joins the sloped length to the length evaluated from p_MaoInB and takes one
            // cover off. B1 does not enter it, unlike the other corner forms of this section.
            int C_Out = GetLen1_Angle(p_L_Out) + GetLen_MaoInB(p_tag.TagJ, p_MaoInB) - BHC;

            int MaoLen = H_B - 2 * BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("505", A_Out, B_Out, A_In, B_In, C_Out, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("504", A_Out, B_Out, A_In, B_In, C_Out, MaoLen);
            }

            p_J.Add(p);

            return p_J;
        }

        //基础宽度与矩形梯形垂直方向的钢筋断面1
        public PE.GJ.clsJCollection GetJCollection_SL_B1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            // Three-length shape: A is B3 less two covers, B is the height step H_Y - H_B, and C
            // is B1 + B2, the last two with no cover taken off. Anchored codes are 356/355 and
            // straight ones 273/271, chosen as in the A methods.
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            int C = B1 + B2;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("356", A, B, C, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("355", A, B, C, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("273", A, B, C);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("271", A, B, C);
                }
            }            
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// The anchorage is p_CI.MaoLen - (B1 - BHC). For example, MaoLen 500 with B1 = 300 and BHC
        /// = 40 leaves 240 and picks 356 or 355.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_B2(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            int C = B1 + B2;
            int MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("273", A, B, C);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("271", A, B, C);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("356", A, B, C, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("355", A, B, C, MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// No anchorage, so only codes 272 or 271. C adds BHC to B1 + B2 rather than subtracting
        /// it, so B1 = 300, B2 = 400 and BHC = 40 give 740.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_B3(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            int C = B1 + B2 + BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("272", A, B, C);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("271", A, B, C);
            }
            p_J.Add(p);

            return p_J;

        }

        /// <summary>
        /// Corner count p_num. C uses GetLen2_Angle, which slopes over B2 only, not over B2 + B3 as
        /// the A, C and D corner forms do.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_B1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num, int p_L_Out) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            // With B1 = 300, B2 = 400 and p_L_Out = 300: sqrt(400*400 + 300*300) = 500, so C =
            // 800. As in the straight form, no cover is taken off.
            int C = B1 + GetLen2_Angle(p_L_Out);

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("356", A, B, C, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("355", A, B, C, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("273", A, B, C);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("271", A, B, C);
                }
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Corner form of SL_B2: C is sloped as in the corner SL_B1, the anchorage is p_CI.MaoLen
        /// less B1 - BHC, and straight codes 273/271 apply when that is not positive.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_B2(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            int C = B1 + GetLen2_Angle(p_L_Out);
            int MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("273", A, B, C);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("271", A, B, C);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("356", A, B, C, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("355", A, B, C, MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Always 272 or 271. C is the B2 slope plus the length evaluated from p_MaoInB, with no
        /// cover and no B1. This overload takes p_MaoInB last, whereas the corner SL_A3 and SL_D3
        /// take it first.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_B3(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out, string p_MaoInB) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = B3 - 2 * BHC;
            int B = H_Y - H_B;
            int C = GetLen2_Angle(p_L_Out) + GetLen_MaoInB(p_tag.TagJ, p_MaoInB);

            int MaoLen = H_B - 2 * BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("272", A, B, C);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("271", A, B, C);
            }
            p_J.Add(p);

            return p_J;
        }

        //基础宽度与矩形柱垂直方向的钢筋断面1
        public PE.GJ.clsJCollection GetJCollection_SL_C1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
        {
            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            // Two-length shape: A = H_B - 2 * BHC, and B is the full width B1 + B2 + B3 less two
            // covers. GetJCode receives them in the order B, A; anchored codes are 262/210 and
            // straight ones 118/115.
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = H_B - 2 * BHC;
            int B = B1 + B2 + B3 - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("262", B, A, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("210", B, A, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("118", B, A);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("115", B, A);
                }
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Same shape as SL_C1, with the anchorage MaoLen - (B1 - BHC); the argument order stays B,
        /// A.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C2(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = H_B - 2 * BHC;
            int B = B1 + B2 + B3 - 2 * BHC;
            int MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("118", B, A);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("115", B, A);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("262", B, A, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("210", B, A, MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Codes 127 or 115. The width takes off one cover only (B1 = 300, B2 = 400, B3 = 500, BHC
        /// = 40 give 1160), and C = H_B - 2 * BHC.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C3(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int B = B1 + B2 + B3 - BHC;
            int C = H_B - 2 * BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("127", B, C);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("115", B, C);
            }
            p_J.Add(p);

            return p_J;

        }

        /// <summary>
        /// Unlike the other C forms, the anchorage from GetLen_Mao is passed on whatever its sign,
        /// always with code 273 or 271. The lengths come from B3 and the full height H_Y.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C4(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
        {
            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                // A positive L_Right adds to the value set for L_Left, so with both ends
                // positive both extensions count. Unlike GetJCollection_FBJ, a Kind
                // value of "0" does not count here.
                int LL = L - 2 * BHC;

                // When L_Left is set, the start is the full L rather than L - 2 * BHC; the
                // extension is added, B3 is subtracted, and B2 and one BHC are added. L = 2000,
                // L_Left = 600, B3 = 500, B2 = 400 and BHC = 40 give 2540.
                if (L_Left > 0)
                {
                    LL = L + L_Left - B3 + B2 + BHC;
                }

                if (L_Right > 0)
                {
                    // Continuing the example with L_Right = 300: 2540 + 300 - 500 + 400 + 40 =
                    // 2780. With L_Left at zero, the same step starts from L and gives 2240.
                    LL = (L_Left > 0 ? LL : L) + L_Right - B3 + B2 + BHC;
                }

                p.Num = Project.clsPub.GetJNum("进位+1", LL, p_tag.TagJ.JMSpace);
            }

            int A = B3 - 2 * BHC;
            int B = H_Y - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("273", A, B, p_MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("271", A, B, p_MaoLen);
            }
            p_J.Add(p);

            return p_J;

        }

        /// <summary>
        /// Corner form: count p_num, and B is B1 plus the B2 + B3 slope less two covers. Anchorage
        /// and code choice match the straight SL_C1, still passing B before A.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num, int p_L_Out) //转角部位
        {
            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = H_B - 2 * BHC;
            int B = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("262", B, A, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("210", B, A, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("118", B, A);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("115", B, A);
                }
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Corner form of SL_C2, with the same sloped B as the corner SL_C1 and the anchorage again
        /// MaoLen - (B1 - BHC).
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C2(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out) //转角部位
        {
            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = H_B - 2 * BHC;
            int B = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;
            int MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("118", B, A);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("115", B, A);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("262", B, A, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("210", B, A, MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Always anchored, 262 or 210. A is the evaluated p_MaoInB length plus the B2 + B3 slope,
        /// less one cover; B and the anchorage slot both receive H_B - 2 * BHC.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_C3(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out, string p_MaoInB) //转角部位
        {
            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = GetLen_MaoInB(p_tag.TagJ, p_MaoInB) + GetLen1_Angle(p_L_Out) - BHC;
            int B = H_B - 2 * BHC;
            int MaoLen = H_B - 2 * BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("262", A, B, MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("210", A, B, MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        //梯形柱下底边钢筋
        public PE.GJ.clsJCollection GetJCollection_SL_D1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            // Four-length shape: A is H_Y less covers, B is B3 less covers, C is the height step
            // H_Y - H_B, and D is the full width less covers. Anchored codes are 449-2/449 and
            // straight ones 360-2/360; the earlier figures give A = 520, B = 420, C = 300, D =
            // 1120.
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = B1 + B2 + B3 - 2 * BHC;

            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("449-2", A, B, C, D, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("449", A, B, C, D, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("360-2", A, B, C, D);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
                }
            }            
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Same four lengths, with the anchorage from MaoLen - (B1 - BHC); a non-positive result
        /// falls back to 360-2/360.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_D2(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = B1 + B2 + B3 - 2 * BHC;
            int p_MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (p_MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("360-2", A, B, C, D);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("449-2", A, B, C, D, p_MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("449", A, B, C, D, p_MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// No anchorage: code 360-1 or 360, with D taking off a single cover (1160 with the earlier
        /// figures).
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_D3(clsTag p_tag, clsCaleInfo p_CI)
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "受力筋";
            if (p_tag.TagJ.Num > 0)
            {
                p.Num = p_tag.TagJ.Num;
            }
            else
            {
                p.Num = Project.clsPub.GetJNum("进位+1", L - 2 * BHC, p_tag.TagJ.JMSpace);
            }

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = B1 + B2 + B3 - BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("360-1", A, B, C, D);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
            }
            p_J.Add(p);

            return p_J;

        }

        /// <summary>
        /// Corner form: count p_num, and D = B1 + the B2 + B3 slope - 2 * BHC. With B1 = 300 and a
        /// 1500 slope, D = 1720.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_D1(clsTag p_tag, clsCaleInfo p_CI, string p_WZ, int p_num, int p_L_Out) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;
            
            clsJ_Base fp = new clsJ_Base();
            int p_MaoLen = fp.GetLen_Mao(p_tag.TagJ, p_WZ);

            if (p_MaoLen > 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("449-2", A, B, C, D, p_MaoLen);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("449", A, B, C, D, p_MaoLen);
                }
            }
            else
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("360-2", A, B, C, D);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
                }
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// Corner form of SL_D2: the sloped D is built as in the corner SL_D1, with the anchorage
        /// from MaoLen - (B1 - BHC).
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_D2(clsTag p_tag, clsCaleInfo p_CI, int p_num, int p_L_Out) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = B1 + GetLen1_Angle(p_L_Out) - 2 * BHC;
            int p_MaoLen = p_CI.MaoLen - (B1 - BHC);

            if (p_MaoLen <= 0)
            {
                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("360-2", A, B, C, D);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
                }
            }
            else if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("449-2", A, B, C, D, p_MaoLen);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("449", A, B, C, D, p_MaoLen);
            }
            p_J.Add(p);

            return p_J;
        }

        /// <summary>
        /// D is the slope plus the evaluated p_MaoInB length, less one cover; the codes are 360-1
        /// or 360 only.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_SL_D3(clsTag p_tag, clsCaleInfo p_CI, string p_MaoInB, int p_num, int p_L_Out) //转角部位
        {

            //受力筋
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ p = new PE.GJ.clsSingleJ(p_tag.TagJ, p_CI);
            p.Name = "转角筋";
            p.Num = p_num;

            int A = H_Y - 2 * BHC;
            int B = B3 - 2 * BHC;
            int C = H_Y - H_B;
            int D = GetLen1_Angle(p_L_Out) + GetLen_MaoInB(p_tag.TagJ, p_MaoInB) - BHC;

            if (clsFunction.GetJRate(p.Rate) == 1)
            {
                p.Code = Project.clsPub.GetJCode("360-1", A, B, C, D);
            }
            else
            {
                p.Code = Project.clsPub.GetJCode("360", A, B, C, D);
            }
            p_J.Add(p);

            return p_J;
        }

        //计算转角部位下底钢筋长度
        private int GetLen1_Angle(int p_L_Out)
        {
            // Rounds the hypotenuse over B2 + B3 and p_L_Out through Project.clsPub.ROUND. The
            // squares are formed in int before Math.Sqrt, so their sum must fit in an int. Sides
            // 900 and 1200 give 1500.
            int p_L = (Project.clsPub.ROUND(System.Math.Sqrt((B2 + B3) * (B2 + B3) + p_L_Out * p_L_Out)));

            return p_L;
        }

        //计算转角部位上底钢筋长度
        private int GetLen2_Angle(int p_L_Out)
        {
            // Same as GetLen1_Angle but over B2 alone: B2 = 400 and p_L_Out = 300 give 500. Only
            // the corner B forms call it.
            int p_L = (Project.clsPub.ROUND(System.Math.Sqrt(B2 * B2 + p_L_Out * p_L_Out)));

            return p_L;
        }

        /// <summary>
        /// 计算新增加墙宽B范围内弯折钢筋弯折长度
        /// </summary>
        /// <returns></returns>
        private int GetLen_MaoInB(PE.GJ.clsTagJ p_tagJ, string p_MaoInB)
        {
            // Evaluates the caller's expression p_MaoInB using two named values, both passed as
            // text: d from the bar diameter and B from B2 + B3. GetWffsBySwapPara combines the
            // list with the expression, CalExpression evaluates the result, and ToInt converts it.
            System.Collections.ArrayList p_List = new System.Collections.ArrayList();
            Para.clsBasePara p_Para;

            p_Para = new Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();         //钢筋直径代入
            p_List.Add(p_Para);

            p_Para = new Para.clsBasePara();
            p_Para.Name = "B";
            p_Para.Value = (B2 + B3).ToString();                //基础底宽代入
            p_List.Add(p_Para);

            int p_maoLen = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(p_List, p_MaoInB)));
            return p_maoLen;
        }

        /// <summary>
        /// Two paths keyed on TagJ.Num. When it is positive, each TagJList entry becomes one 分布筋
        /// bar with its own count, rate and diameter; otherwise the single TagJ yields a flat bar
        /// and a vertical bar. Every bar takes its join settings from p_CI and uses code 001 when
        /// GetJRate is 1, else 000.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_FBJ(clsTag p_tag, clsCaleInfo p_CI)
        {
            PE.GJ.clsJCollection p_J = new PE.GJ.clsJCollection();
            int i;
            PE.GJ.clsSingleJ p;
            int A;
            int B;
            PE.GJ.clsSingleJ p1;

            if (p_tag.TagJ.Num > 0)
            {
                for (i = 0; i < p_tag.TagJList.Count; i++)
                {
                    p = new PE.GJ.clsSingleJ(p_tag.TagJList[i]);
                    p.Name = "分布筋";
                    p.Rate = p_tag.TagJList[i].Rate;
                    p.Dia = p_tag.TagJList[i].Dia;
                    p.DaJKind = p_CI.JoinKind;
                    p.DaJLen = p_CI.JoinWffs;

                    A = B2 - 50;
                    p.Num = p_tag.TagJList[i].Num;
                    // The length is L less two covers plus each positive end extension; Kind
                    // values play no part on this path. L = 2000, BHC = 40 and L_Left = 600 give
                    // 2520.
                    B = L - 2 * BHC;
                    if (L_Left > 0)
                    {
                        B += L_Left;
                    }
                    if (L_Right > 0)
                    {
                        B += L_Right;
                    }
                    if (clsFunction.GetJRate(p.Rate) == 1)
                    {
                        p.Code = Project.clsPub.GetJCode("001", B);
                    }
                    else
                    {
                        p.Code = Project.clsPub.GetJCode("000", B);
                    }
                    p_J.Add(p);
                }
            }
            else
            {
                p = new PE.GJ.clsSingleJ(p_tag.TagJ);
                p.Name = "分布筋";
                p.Rate = p_tag.TagJ.Rate;
                p.Dia = p_tag.TagJ.Dia;
                p.DaJKind = p_CI.JoinKind;
                p.DaJLen = p_CI.JoinWffs;

                A = B2 - 50;
                // The flat bar's count comes from GetJNum in mode 进位, not 进位+1, over B2 less 50
                // and the spacing.
                p.Num = Project.clsPub.GetJNum("进位", A, p_tag.TagJ.JMSpace);

                // This replaces the 分布筋 name set above, so the flat bar is recorded as 分布筋(平板).
                p.Name = "分布筋(平板)";
                B = L - 2 * BHC;

                if (L_Left > 0)
                {
                    B += L_Left;
                }

                if (L_Right > 0)
                {
                    B += L_Right;
                }

                if (clsFunction.GetJRate(p.Rate) == 1)
                {
                    p.Code = Project.clsPub.GetJCode("001", B);
                }
                else
                {
                    p.Code = Project.clsPub.GetJCode("000", B);
                }
                p_J.Add(p);

                // The vertical bar starts from a Clone of the finished flat bar and then gets its
                // own count, name and code; it keeps every other setting of p.
                p1 = p.Clone();
                A = H_Y - H_B - BHC;
                // The count is taken over H_Y - H_B - BHC in mode 进位+1; H_Y = 600, H_B = 300 and
                // BHC = 40 give a 260 span.
                p1.Num = Project.clsPub.GetJNum("进位+1", A, p_tag.TagJ.JMSpace);
                p1.Name = "分布筋(竖板)";

                B = L - 2 * BHC;

                // Each counted end adds L_Left - B3 + B2 + BHC to L - 2 * BHC: L = 2000, L_Left =
                // 600, B3 = 500, B2 = 400 and BHC = 40 give 1920 + 540 = 2460. An end counted only
                // through Kind "0" adds B2 - B3 + BHC, which is -60 with these figures.
                if (L_Left > 0 || Kind_Left == "0")
                {
                    B = B + L_Left - B3 + B2 + BHC;
                }

                if (L_Right > 0 || Kind_Right == "0")
                {
                    B = B + L_Right - B3 + B2 + BHC;
                }

                if (clsFunction.GetJRate(p1.Rate) == 1)
                {
                    p1.Code = Project.clsPub.GetJCode("001", B);
                }
                else
                {
                    p1.Code = Project.clsPub.GetJCode("000", B);
                }
                p_J.Add(p1);
            }
            return p_J;
        }

        /// <summary>
        /// Returns an expression string, not a number. Each dimension is divided by 1000 and the
        /// parts are joined with * and +, so the caller must evaluate the result. Lengths start
        /// from L + L_Left + L_Right, summed as int before dividing.
        /// </summary>
        public string GetWffs_V(string p_Kind)  //wffs附属竖板钢筋片段
        {
            double a = B2 / (double)1000;
            double b = B3 / (double)1000;
            double c = H_B / (double)1000;
            double d = H_Y / (double)1000;
            double ld_len = (L+L_Left+L_Right) / (double)1000;
            double ldLen = ld_len; //外围长度
            string p_Wffs1, p_Wffs2, p_Wffs;

            // Each counted end takes b off the first term's length and adds a to the second
            // term's. B2 = 400, B3 = 500, L = 2000 and L_Left = 600, with only the left end
            // counted, give 2.6 - 0.5 = 2.1 and 2.6 + 0.4 = 3.0.
            if (L_Left > 0 || Kind_Left == "0")
                ldLen = ldLen -b; //减去左端长度
            if (L_Right > 0 || Kind_Right == "0")
                ldLen = ldLen - b; //减去右端长度
            // The doubles become text through the default conversion, so the decimal mark follows
            // the current culture.
            p_Wffs1 = a+"*"+c+"*"+ldLen; //下底钢筋

            ldLen = ld_len; //外围长度
            if (L_Left > 0 || Kind_Left == "0")
                ldLen = ldLen + a; //加上左端长度
            if (L_Right > 0 || Kind_Right == "0")
                ldLen = ldLen + a; //加上右端长度

            p_Wffs2 = b+"*"+d+"*"+ldLen; //下底钢筋

            p_Wffs=""; //默认值
            // The result depends on the kind and on H_Y. TY takes both terms when H_Y is 300 or
            // less and only the first above that; LB takes nothing at 300 or less and only the
            // second above; any other kind returns the empty default.
            if (p_Kind == "TY")
            {
                if (H_Y <= 300)
                {
                    p_Wffs = p_Wffs1+"+"+p_Wffs2;
                }
                else //大于300
                {
                    p_Wffs = p_Wffs1;
                }
            }
            else if (p_Kind == "LB")
            {
                if (H_Y <= 300)
                {
                    p_Wffs = "";
                }
                else //大于300
                {
                    p_Wffs = p_Wffs2;
                }
            }
            return p_Wffs;
        }

        /// <summary>
        /// Builds an expression in the same way as GetWffs_V, but from L alone plus JC_Len1 and
        /// JC_Len2. It tracks three running lengths: dLen for the first term, and ld_len and ldLen
        /// for the two products of the second.
        /// </summary>
        public string GetWffs_M(string p_Kind)  //wffs矩形片段
        {
            double a = B2 / (double)1000;
            double b = B3 / (double)1000;
            double c = H_B / (double)1000;
            double d = H_Y / (double)1000;
            double ld_len = L / (double)1000;
            double dLen = ld_len;
            double ldLen = ld_len; //外围长度
            double ld_ddLen = d-c; //基础竖向长度-下底到柱底面的长度
            double a_b = a+b;
            double JC_Len1 =L_Left / 1000.0;       //基础长度差值，最大边减去最小边
            double JC_Len2 =L_Right / 1000.0; //基础长度差值，最大边减去最小边
		
            string p_Wffs1, p_Wffs2, p_Wffs;

            // A counted end adds its extension to all three lengths, and also adds a + b to ld_len
            // and a - b to ldLen.
            if (L_Left > 0 || Kind_Left == "0")
            {
                ld_len = ld_len + JC_Len1 + a_b;
                ldLen = ldLen + JC_Len1 - b + a;
                dLen = dLen + JC_Len1;
            }
            if (L_Right > 0 || Kind_Right == "0")
            {
                ld_len = ld_len + JC_Len2 +a_b;
                ldLen = ldLen + JC_Len2 - b + a;
                dLen = dLen + JC_Len2;
            }
            // This second check uses the length only. It runs when the end was not counted, and
            // also when it was counted through Kind "0" with no positive length; at zero it adds
            // nothing, so only a negative extension changes the result.
            if (!(L_Left > 0 ))  //左边是梯形边和斜边
            {
                ld_len = ld_len + JC_Len1;
                ldLen = ldLen + JC_Len1;
            }
            if (!(L_Right > 0))  //右边是梯形边和斜边
            {
                ld_len = ld_len + JC_Len2;
                ldLen = ldLen + JC_Len2;
            }
            // With a = 0.4, b = 0.5, c = 0.3, d = 0.6, L = 2000 and only L_Left = 600 counted:
            // dLen = 2.6, ld_len = 3.5 and ldLen = 2.5. The terms are then 0.9 times 2.6, and 0.6
            // times 3.5 plus 0.3 times 2.5.
            p_Wffs1 = a_b+"*"+ dLen; //下底钢筋

            p_Wffs2 = d+"*"+ld_len+"+"+ld_ddLen+"*"+ldLen; //下底钢筋

            p_Wffs="";
            // Uses the same selection by kind, with the same 300 threshold on H_Y, as GetWffs_V.
            if (p_Kind == "TY")
            {
                if (H_Y <= 300)
                {
                    p_Wffs = p_Wffs1+"+"+p_Wffs2;
                }
                else //大于300
                {
                    p_Wffs = p_Wffs1;
                }
            }
            else if (p_Kind == "LB")
            {
                if (H_Y <= 300)
                {
                    p_Wffs = "" ;
                }
                else
                {
                    p_Wffs = p_Wffs2;
                }
            }
            return p_Wffs;
        }
    }
}
