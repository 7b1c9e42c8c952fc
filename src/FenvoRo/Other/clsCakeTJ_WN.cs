/*
 * Builds quantity-takeoff formula strings for one strip-foundation segment. It covers concrete
 * volume, formwork area, the widened footing part's volume and formwork, concrete under brickwork,
 * and the hanging-brick face. The two-argument constructor reads the section icon's parameters. It
 * builds the main section shape with GetTJShap and builds the widened part as a rectangle. Callers
 * then set the public length, offset, join and crossing fields before calling a GetWffs_* method.
 * Each of those methods classifies the left and right joins with GetJoinKind and adjusts the
 * integer length L by the matching offsets. It divides by 1000, rounds to three places, and
 * subtracts crossing lengths parsed from "/"-separated code lists. It returns text such as
 * "area*(length-cross)+extra", or an empty string when the length is not positive.
 */
using System;

using App;
using PE;
using PE.Ico;
using PE.Shap;
using Project;

namespace FenvoRo.Other
{
    public class clsCakeTJ_WN
    {
        /// <summary>
        /// A1 is added at a left "Doc" join, and A2 is subtracted at a left T or DJ join. A3 is
        /// subtracted at a right T or DJ join, and A4 is added at a right "Doc" join. All four are
        /// integer lengths divided by 1000 when used.
        /// </summary>
        public int A1 = 0;
        public int A2 = 0;
        public int A3 = 0;
        public int A4 = 0;
        /// <summary>
        /// L is the segment length in integer units, and every formula divides it by 1000 (6000
        /// becomes 6). L_Axis replaces the whole join-adjusted length when the calculation kind is
        /// 轴线长度.
        /// </summary>
        public int L = 0;
        public int L_Axis = 0;
        /// <summary>
        /// W1 and W2 are the widened part's extra widths on each side. They are read from the icon,
        /// added to the section's bottom width to form m_shap_DC.W, and added to the length at
        /// "Doc" joins.
        /// </summary>
        public int W1 = 0;
        public int W2 = 0;

        /// <summary>
        /// These values are subtracted instead of A2/A3 when the calculation kind is 墙间净长度.
        /// </summary>
        public int B_Q_Left = 0;
        public int B_Q_Right = 0;

        /// <summary>
        /// Supplies Parts for tag lookups and GetIcoByJoinCode for joint lookups. It must be set
        /// before any GetWffs_* call or the two-argument constructor, because both dereference it.
        /// </summary>
        public clsTJ m_TJ = null;

        public int Height
        {
            get { return 0; }
        }
        /// <summary>
        /// Delegates to the section shape, which is only a real section after the two-argument
        /// constructor has run.
        /// </summary>
        public int Height_J
        {
            get { return m_shap_TJ.GetHeight(); }
        }
        public int Height_DC//独基高度
        {
            get { return m_shap_DC.GetHeight(); }
        }

        /// <summary>
        /// Only the leading characters matter; GetJoinKind maps them to L, T, Join, Doc or DJ.
        /// Anything unmatched, including an empty string, counts as T.
        /// </summary>
        public string JoinKind_Left = "";
        public string JoinKind_Right = "";

        /// <summary>
        /// Passed to m_TJ.GetIcoByJoinCode to find the neighbouring section, to GetCrossConcrete
        /// (which also accepts an "a/b" pair), and to GetCrossConcrete_DJ for DJ joins.
        /// </summary>
        public string JoinCode_Left = "";
        public string JoinCode_Right = "";

        public string Cross_GZ = "";
        /// <summary>
        /// Cross_DJ, Cross_HNT and Cross_MB are lists of codes separated by "/". Each code may
        /// carry a "*n" multiplier, as in "Q1*2/500". A code that is a tag in Parts is resolved to
        /// that icon's widths; otherwise the code is read as a number.
        /// </summary>
        public string Cross_DJ = "";
        public string Cross_HNT = "";
        public string Cross_MB = "";

        /// <summary>
        /// These are appended to the concrete and formwork formulas. When the first character is
        /// not accepted by clsCaleWorkNum.IsOperator, a "+" is inserted first.
        /// </summary>
        public string T_Concrete = "";
        public string T_Template = "";

        /// <summary>
        /// T_H is the overall height for GetWffs_V_T in the same scaled units as the lengths
        /// divided by 1000; values of zero or less make that method return "". T_Add1 and T_Add2
        /// widen the bottom edge, and T_K1 and T_K2 are per-side slope factors; the T_Add and T_K
        /// setters fill them.
        /// </summary>
        public double T_H = 0;
        public double T_Add1 = 0;
        public double T_Add2 = 0;
        public double T_K1 = 0;
        public double T_K2 = 0;

        //默认独基截面宽
        public int DefaultW_DC = 0;

        /// <summary>
        /// GetWffs_M uses GetHalfGirth when this equals 支模, and GetHalfGirth_WithoutWaist for any
        /// other value.
        /// </summary>
        public string MB_CaleKind = "支模";

        //是否延伸到端头使用加深加宽
        public bool ToEnd_Left = false;
        /// <summary>
        /// When set, a T join under 实际量 also adds the joint's beam volume through
        /// GetCrossNum_HNT_JL.
        /// </summary>
        public bool ToEnd_Right = false;


        /// <summary>
        /// GetCrossNum_HNT_JL reads its Name and beam parameters. After the one-argument
        /// constructor its name is empty, so no beam volume is added.
        /// </summary>
        private clsIco m_Ico = new clsIco(""); //当前的条基图元
        /// <summary>
        /// Replaced by GetTJShap in the two-argument constructor. With the one-argument constructor
        /// it stays a plain clsBaseShap.
        /// </summary>
        private clsBaseShap m_shap_TJ = new clsBaseShap();//条基
        /// <summary>
        /// Its width is the section bottom width plus W1 and W2. Its height comes from an icon
        /// parameter chosen by section name.
        /// </summary>
        private clsRectangle m_shap_DC = new clsRectangle();//挑出部分

        /// <summary>
        /// Only stores the foundation. The shapes, widths and DefaultW_DC keep their initial
        /// values.
        /// </summary>
        public clsCakeTJ_WN(clsTJ p_TJ)
        {
            m_TJ = p_TJ;
        }

        public clsCakeTJ_WN(clsTJ p_TJ, clsIco p_ico)
        {
            m_TJ = p_TJ;
            // DefaultW_DC is used as the width at DJ joins and, doubled, as the width charged per
            // crossing node.
            DefaultW_DC = clsPub.ToInt(m_TJ.Parts.GetParaValue("MoreL_DC"));
            W1 = clsPub.ToInt(p_ico.GetParaValue("W1"));
            W2 = clsPub.ToInt(p_ico.GetParaValue("W2"));
            // The section shape must be built before the next line, because the widened width
            // reads its bottom width. For example, a bottom width of 1200 with W1=100 and W2=150
            // gives 1450.
            m_shap_TJ = GetTJShap(p_ico);
            m_shap_DC.W = m_shap_TJ.GetW_Down() + W1 + W2;

            // The widened part's height is read from a parameter that depends on the section name:
            // H_D for the step section, H2 for the three rectangular names, H4 for the rubble
            // section, and H3 for every other name.
            if (p_ico.Name == "台阶条基剖面")
            {
                m_shap_DC.H = clsPub.ToInt(p_ico.GetParaValue("H_D"));
            }
            else if (p_ico.Name == "矩形条基剖面" || p_ico.Name == "矩形条基剖面(砖基多步)" || p_ico.Name == "矩形条基剖面(双墙)")
            {
                m_shap_DC.H = clsPub.ToInt(p_ico.GetParaValue("H2"));
            }
            else if (p_ico.Name == "毛石条基剖面")
            {
                m_shap_DC.H = clsPub.ToInt(p_ico.GetParaValue("H4"));
            }
            else
            {
                m_shap_DC.H = clsPub.ToInt(p_ico.GetParaValue("H3"));
            }

            m_Ico = p_ico;
        }

        /// <summary>
        /// Maps the icon name to a concrete shape subclass and fills its dimensions from icon
        /// parameters. A name that matches no branch returns an empty clsBaseShap, whose area and
        /// widths are then whatever that base class gives.
        /// </summary>
        private clsBaseShap GetTJShap(clsIco p_ico)
        {
            clsBaseShap shap = new clsBaseShap();

            // These nine names share a sloped profile built from heights H1/H2, bottom width B_J
            // and top width B1_J.
            if (p_ico.Name == "无梁条基剖面" || p_ico.Name == "无梁条基剖面(双排)" || p_ico.Name == "无梁条基剖面(双排-1)"
                || p_ico.Name == "暗梁条基剖面" || p_ico.Name == "无梁条基剖面(带变形缝)" || p_ico.Name == "暗梁条基剖面(带变形缝)"
                || p_ico.Name == "暗梁条基剖面(双暗梁 带变形缝)" || p_ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)"
                || p_ico.Name == "无梁条基剖面(双排筋-带变形缝)") //阶梯形
            {
                clsEchelon e = new clsEchelon();
                e.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                e.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                e.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                e.W_Up = clsPub.ToInt(p_ico.GetParaValue("B1_J"));
                shap = e;
            }
            else if (p_ico.Name == "矩形条基剖面" || p_ico.Name == "矩形条基剖面(砖基多步)" || p_ico.Name == "矩形条基剖面(双墙)") //长方型
            {
                clsRectangle r = new clsRectangle();
                r.H = clsPub.ToInt(p_ico.GetParaValue("H1"));
                r.W = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                shap = r;
            }
            else if (p_ico.Name == "有梁条基剖面" || p_ico.Name == "有梁条基剖面(带变形缝)") //阶梯形+长方形
            {
                clsEchelonWithRectangle e = new clsEchelonWithRectangle();
                e.H = clsPub.ToInt(p_ico.GetParaValue("H_J"));
                e.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                e.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                e.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                e.W_Up = clsPub.ToInt(p_ico.GetParaValue("B_JL"));
                shap = e;
            }
            else if (p_ico.Name == "有梁条基剖面-样式1") //阶梯形+长方形(梁左右多出截面)
            {
                clsEchelonWithRectangle1 e = new clsEchelonWithRectangle1();
                e.H = clsPub.ToInt(p_ico.GetParaValue("H_J"));
                e.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                e.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                e.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                e.W_Up = clsPub.ToInt(p_ico.GetParaValue("B_JL")) + (clsPub.ToInt(p_ico.GetParaValue("B1")) * 2);
                e.W_L = clsPub.ToInt(p_ico.GetParaValue("B_JL"));
                shap = e;
            }
            else if (p_ico.Name == "有梁条基剖面(双梁)") //阶梯形+两个长方形
            {
                clsEchelonWithTwoRectangle e = new clsEchelonWithTwoRectangle();
                e.H = clsPub.ToInt(p_ico.GetParaValue("H_J"));
                e.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                e.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                e.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                e.W_JL1 = clsPub.ToInt(p_ico.GetParaValue("B_JL"));
                e.W_JL2 = clsPub.ToInt(p_ico.GetParaValue("B_JL1"));
                e.W_Mod_JL = clsPub.ToInt(p_ico.GetParaValue("B_Mod_JL"));
                shap = e;
            }
            else if (p_ico.Name == "毛石条基剖面") //阶梯形
            {
                // A stepped rubble section with heights H1–H3, bottom width B_J and step set-backs
                // Out1 and Out2.
                clsStair s = new clsStair();
                s.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                s.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                s.H3 = clsPub.ToInt(p_ico.GetParaValue("H3"));
                s.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));

                s.Out1 = clsPub.ToInt(p_ico.GetParaValue("Out1"));
                s.Out2 = clsPub.ToInt(p_ico.GetParaValue("Out2"));
                int out3 = clsPub.ToInt(p_ico.GetParaValue("Out3"));
                int out4 = clsPub.ToInt(p_ico.GetParaValue("Out4"));

                // Optional narrower layers Out3/Out4 are converted to an equivalent extra height
                // on H1, so the stair shape itself needs no extra steps. The extra area of each
                // layer is its width, after both-side set-backs, times its height. For example,
                // W_Down=1000, Out1=Out2=100, out3=50 and H_1=200 give v=500*200=100000. The
                // fourth layer's width also subtracts out3.
                double v = 0;
                if (out3 > 0)
                {
                    int Hc1 = clsPub.ToInt(p_ico.GetParaValue("H_1"));
                    v = (s.W_Down - s.Out1 * 2 - s.Out2 * 2 - out3 * 2) * Hc1;
                }

                if (out4 > 0)
                {
                    int Hc2 = clsPub.ToInt(p_ico.GetParaValue("H_2"));
                    v += (s.W_Down - s.Out1 * 2 - s.Out2 * 2 - out3 * 2 - out4 * 2) * Hc2;
                }

                if (v > 0) //实际体积增加    针对图幅有最大高度影响
                {
                    // The summed area is divided by the width remaining after Out1 and Out2 and
                    // truncated to an int. Continuing the example, 100000/600 gives 166, which is
                    // added to H1.
                    s.H1 = s.H1 + (int)(v / (s.W_Down - s.Out1 * 2 - s.Out2 * 2));
                }

                shap = s;
            }
            else if (p_ico.Name == "台阶条基剖面") //台阶形
            {
                // The step section copies its three heights and five widths B0–B4 straight from
                // the icon.
                clsSidestep s = new clsSidestep();
                s.H1 = clsPub.ToInt(p_ico.GetParaValue("H1"));
                s.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                s.H3 = clsPub.ToInt(p_ico.GetParaValue("H3"));
                int B1 = clsPub.ToInt(p_ico.GetParaValue("B1"));
                int B2 = clsPub.ToInt(p_ico.GetParaValue("B2"));
                int B3 = clsPub.ToInt(p_ico.GetParaValue("B3"));
                int B4 = clsPub.ToInt(p_ico.GetParaValue("B4"));
                int B0 = clsPub.ToInt(p_ico.GetParaValue("B0"));
                s.B1 = B1;
                s.B2 = B2;
                s.B3 = B3;
                s.B4 = B4;
                s.B0 = B0;
                shap = s;
            }
            else if (p_ico.Name == "矩形有梁条基剖面") //矩形+矩形 单梁
            {
                // Models a rectangular beam on a rectangular base as a step shape with no top
                // step. H2 is the beam height (H_J minus H2) and H3 is the base height.
                clsSidestep s = new clsSidestep();
                s.H1 = 0 ;
                s.H2 = clsPub.ToInt(p_ico.GetParaValue("H_J")) - clsPub.ToInt(p_ico.GetParaValue("H2"));
                s.H3 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                int B_J = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                string B_JL = p_ico.GetParaValue("B_JL");
                int B_JL0 = clsPub.ToInt(B_JL);
                // A B_JL value with one "(" puts the beam off-centre. The number after the bracket
                // becomes the left offset B1, and the right offset B4 is what remains of B_J.
                // Otherwise the beam is centred with integer division; for example, B_J=1200 and
                // B_JL0=400 give B1=B4=400.
                string[] Codes = B_JL.Split('('); //1000(400),第二排筋和第三排筋重叠在一起时,以括号后面的数值为准
                if (Codes.Length == 2)
                {
                    s.B1 = clsPub.ToInt(Codes[1]);
                    s.B4 = B_J - s.B1 - B_JL0;
                    s.B0 = B_JL0;
                }
                else
                {
                    s.B1 = (B_J - B_JL0) / 2;
                    s.B4 = s.B1;
                    s.B0 = B_JL0;
                }

                shap = s;
            }
            else if (p_ico.Name == "矩形有梁条基剖面(双梁)") //矩形+ 侧旁梁
            {
                // The side-beam variant. B_JLOut is set only when B_JL contains exactly one "(",
                // and otherwise keeps the shape's own default.
                clsRectangleWithTrowRectangle s = new clsRectangleWithTrowRectangle();
                string B_JL = p_ico.GetParaValue("B_JL");
                string[] Codes = B_JL.Split('(');

                s.H = clsPub.ToInt(p_ico.GetParaValue("H_J"));
                s.H2 = clsPub.ToInt(p_ico.GetParaValue("H2"));
                s.W_Down = clsPub.ToInt(p_ico.GetParaValue("B_J"));
                s.W_JL1 = clsPub.ToInt(B_JL);
                s.W_JL2 = clsPub.ToInt(p_ico.GetParaValue("B_JL1"));
                s.W_Mod_JL = clsPub.ToInt(p_ico.GetParaValue("B_Mod_JL"));
                if (Codes.Length == 2)
                {
                    s.B_JLOut = clsPub.ToInt(Codes[1]);
                }
                shap = s;
            }

            return shap;
        }

        /// <summary>
        /// Write-only. "a/b" sets T_K1=a and T_K2=b, for example "0.3/0.5" gives 0.3 and 0.5. Any
        /// other text, including text with more than one slash, is converted whole and copied to
        /// both.
        /// </summary>
        public string T_K
        {
            set
            {
                string[] Codes = value.Split('/');
                if (Codes.Length == 2)
                {
                    T_K1 = clsPub.ToDouble(Codes[0]);
                    T_K2 = clsPub.ToDouble(Codes[1]);
                }
                else
                {
                    T_K1 = clsPub.ToDouble(value);
                    T_K2 = T_K1;
                }
            }
        }

        /// <summary>
        /// Same parsing as T_K. For example, "0.1" sets both T_Add1 and T_Add2 to 0.1.
        /// </summary>
        public string T_Add
        {
            set
            {
                string[] Codes = value.Split('/');
                if (Codes.Length == 2)
                {
                    T_Add1 = clsPub.ToDouble(Codes[0]);
                    T_Add2 = clsPub.ToDouble(Codes[1]);
                }
                else
                {
                    T_Add1 = clsPub.ToDouble(value);
                    T_Add2 = T_Add1;
                }
            }
        }

        /// <summary>
        /// Section area times p_L/1000, rounded to three places. For example, an area of 0.6 with
        /// p_L=3600 gives 2.16.
        /// </summary>
        public double GetV(int p_L)
        {
            double v = GetJMArea();
            return Math.Round(v * p_L / 1000, 3);
        }

        #region 混凝土工程量

        /// <summary>
        /// Builds the concrete volume formula: section area times the join-adjusted length, minus
        /// crossing lengths. For 实际量 it also adds intersection and beam volumes, then any
        /// T_Concrete text.
        /// </summary>
        public string GetWffs_V(string p_caleKind)
        {
            string wffs = "";
            double L = 0.0;

            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);

            // Left join handling. A T join subtracts B_Q_Left for 墙间净长度 and A2 for the two other
            // kinds; for example, L=6000 and A2=300 give 5.7. Any other kind under T leaves L at 0
            // until the 轴线长度 override below.
            if (lj == "L") L = this.L / 1000.0;
            else if (lj == "T") //当前条基左节点是T
            {
                if (p_caleKind == "墙间净长度") L = (this.L - B_Q_Left) / 1000.0;
                else if (p_caleKind == "基础间净长度") L = (this.L - A2) / 1000.0;
                else if (p_caleKind == "实际量") L = (this.L - A2) / 1000.0;
            }
            else if (lj == "Join") //当前条基左节点是对接
            {
                L = this.L / 1000.0;
            }
            else if (lj == "Doc") //当前条基左节点是独立基础
            {
                // A "Doc" join extends the segment by A1, whereas a DJ join shortens it by A2 for
                // every kind.
                L = (this.L + A1) / 1000.0;
            }
            else if (lj == "DJ") //独立基础
            {
                L = (this.L - A2) / 1000.0;
            }

            // Right join handling mirrors the left: A3 or B_Q_Right is subtracted at T, A4 is
            // added at "Doc", and A3 is subtracted at DJ.
            if (rj == "L")
            {
                L = L;
            }
            else if (rj == "T") //当前条基右节点是T
            {
                if (p_caleKind == "墙间净长度") L -= B_Q_Right / 1000.0;
                else if (p_caleKind == "基础间净长度") L -= A3 / 1000.0;
                else if (p_caleKind == "实际量") L -= A3 / 1000.0;
            }
            else if (rj == "Join") //当前条基右节点是对接
            {
                L = L;
            }
            else if (rj == "Doc") //当前条基右节点是独立基础
            {
                L += A4 / 1000.0;
            }
            else if (rj == "DJ") //独立基础
            {
                L -= A3 / 1000.0;
            }

            // The axis kind discards all join adjustments and uses L_Axis alone.
            if (p_caleKind == "轴线长度") L = L_Axis / 1000.0;

            // Rounding happens before the sign test, so a length that rounds to 0 also yields an
            // empty formula.
            L = Math.Round(L, 3);
            if (L <= 0) return "";

            string numS = L.ToString();
            // Crossing wall lengths are always subtracted, while DJ widths are subtracted for
            // every kind except 轴线长度. A positive total wraps the length, for example "(5.7-0.48)".
            double crossL = GetCrossLen_HNT_TJ(p_caleKind); //混凝土
            if (p_caleKind != "轴线长度")
            {
                crossL += GetCrossLen_DJ(Cross_DJ); //独基
            }

            if (crossL > 0)
            {
                numS = "(" + numS + "-" + crossL.ToString() + ")";
            }

            double area = GetJMArea();
            wffs = area.ToString() + "*" + numS;

            // The volume additions below apply only to 实际量. T joins add the intersection with the
            // neighbouring section, and DJ joins add the intersection with the footing's
            // cross-section.
            double cross_v = 0;
            if (p_caleKind == "实际量" && lj == "T")
            {
                cross_v = GetCrossConcrete(JoinCode_Left); //与左边节点相交体积(不包括梁)
                if (ToEnd_Left)
                {
                    cross_v += GetCrossNum_HNT_JL(JoinCode_Left); //节点梁部分体积
                }
            }
            else if ((p_caleKind == "实际量" && lj == "DJ"))
            {
                cross_v = GetCrossConcrete_DJ(JoinCode_Left); //与左边独基相交体积
            }

            if (p_caleKind == "实际量" && rj == "T")
            {
                cross_v += GetCrossConcrete(JoinCode_Right); //与右边节点相交体积(不包括梁)
                if (ToEnd_Right)
                {
                    cross_v += GetCrossNum_HNT_JL(JoinCode_Right); //节点梁部分体积
                }
            }
            else if ((p_caleKind == "实际量" && rj == "DJ"))
            {
                cross_v += GetCrossConcrete_DJ(JoinCode_Right); //与右边独基相交体积
            }

            if (p_caleKind == "实际量" && Cross_HNT != "")
            {
                cross_v += GetCrossNum_HNT_TJ(); //与墙体相交体积
            }

            if (p_caleKind == "实际量" && Cross_DJ != "")
            {
                cross_v += GetCrossNum_HNT_DJ(); //与独基相交体积
            }

            // Additions are appended only when positive, so the formula stays "area*length" when
            // nothing intersects.
            if (cross_v > 0)
                wffs = wffs + "+" + cross_v.ToString();

            //相交梁体积
            double cross_v2 = 0;
            // The beam volume of crossing walls is appended as a separate term. It is nonzero only
            // for the beam-type section names checked in GetCrossNum_HNT_JL.
            if (p_caleKind == "实际量" && Cross_HNT != "")
                cross_v2 = GetCrossNum_HNT_JL(Cross_HNT); //与墙体相交体积
            if (cross_v2 > 0)
                wffs = wffs + "+" + cross_v2.ToString();

            if (T_Concrete != "") //附加混凝土公式
            {
                // Only the first character is tested. A leading character that IsOperator accepts
                // is appended directly; otherwise "+" joins the extra text.
                string one = T_Concrete.Substring(0, 1);
                if (!clsCaleWorkNum.IsOperator(one))
                    wffs = wffs + "+" + T_Concrete;
                else
                    wffs += T_Concrete;
            }

            return wffs;
        }
        #endregion

        #region 模板工程量
        /// <summary>
        /// Builds the side formwork formula for both faces of the section. L and L2 are the two
        /// face lengths, each multiplied by the shape's half girth.
        /// </summary>
        public string GetWffs_M(string p_caleKind)
        {
            string wffs = "";
            //忽略其他与条基相交的砖墙
            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);
            double L, L2;
            double mb, x;
            double crossL;
            string numS = "";
            // These flags mark which faces at each end touch a joining section. Each marked face
            // later has half of that section's area deducted.
            string ljs1 = "", ljs2 = "", rjs1 = "", rjs2 = "";

            L = 0.0;
            L2 = 0.0;
            if (lj == "L")
            {
                // An L join keeps the full length on both faces but marks only the second face.
                // Under 实际量 that face later loses half the joining section.
                L = this.L / 1000.0;
                if (p_caleKind == "实际量")
                {
                    L2 = this.L / 1000.0;
                }
                else
                    L2 = L;
                ljs2 = "T型节点";
            }
            else if (lj == "T") //当前条基左节点是T
            {
                if (p_caleKind == "墙间净长度") L = (this.L - B_Q_Left) / 1000.0;
                else if (p_caleKind == "基础间净长度") L = (this.L - A2) / 1000.0;
                else if (p_caleKind == "实际量") L = this.L / 1000.0;

                L2 = L;
                ljs1 = "T型节点"; //两边都加支模
                ljs2 = "T型节点";
            }
            else if (lj == "Join") //当前条基左节点是对接
            {
                L = this.L / 1000.0;

                L2 = L;
            }
            else if (lj == "Doc") //当前条基左节点是独立基础
            {
                L = (this.L + A1) / 1000.0;
                L2 = L;
            }
            else if (lj == "DJ") //独立基础
            {
                // At a DJ join, 墙间净长度 subtracts B_Q_Left; every other kind subtracts A2.
                if (p_caleKind == "墙间净长度")
                    L = (this.L - B_Q_Left) / 1000.0;
                else
                    L = (this.L - A2) / 1000.0;
                L2 = L;
            }

            if (rj == "L")
            {
                L = L;
                if (p_caleKind == "实际量")
                    L2 = L2;
                else
                    L2 = L2;

                // A right L join leaves both lengths unchanged and marks only the second face.
                rjs2 = "T型节点";
            }
            else if (rj == "T") //当前条基右节点是T
            {
                // A right T join subtracts B_Q_Right or A3 from both faces for the two net kinds,
                // changes nothing for 实际量, and marks both faces.
                if (p_caleKind == "墙间净长度")
                {
                    L -= B_Q_Right / 1000.0;
                    L2 -= B_Q_Right / 1000.0;
                }
                else if (p_caleKind == "基础间净长度")
                {
                    L -= A3 / 1000.0;
                    L2 -= A3 / 1000.0;
                }
                else if (p_caleKind == "实际量")
                {
                    L = L;
                    L2 = L2;
                }

                rjs1 = "T型节点";
                rjs2 = "T型节点";
            }
            else if (rj == "Join") //当前条基右节点是对接
            {
                L = L;
                L2 = L2;
            }
            else if (rj == "Doc") //当前条基右节点是独立基础
            {
                L += A4 / 1000.0;
                L2 += A4 / 1000.0;
            }
            else if (rj == "DJ") //独立基础
            {
                if (p_caleKind == "墙间净长度")
                {
                    L -= B_Q_Right / 1000.0;
                    L2 -= B_Q_Right / 1000.0;
                }
                else
                {
                    L -= A3 / 1000.0;
                    L2 -= A3 / 1000.0;
                }
            }

            L = Math.Round(L, 3);
            L2 = Math.Round(L2, 3);
            // Equal faces give "2*L", for example "2*5.7"; unequal faces give "(L+L2)".
            if (L == L2) numS = "2*" + L.ToString();
            else numS = "(" + L.ToString() + "+" + L2.ToString() + ")";

            // The method gives up only when both faces are non-positive, so one positive face
            // still produces a formula.
            if (L <= 0 && L2 <= 0) return "";

            // DJ widths are doubled because each crossing footing interrupts both faces.
            crossL = GetCrossLen_DJ(Cross_DJ) * 2; //独基部分
            if (crossL > 0)
                numS = "(" + numS + "-" + crossL.ToString() + ")";

            if (MB_CaleKind == "支模")
            {
                mb = m_shap_TJ.GetHalfGirth();
            }
            else
            {
                mb = m_shap_TJ.GetHalfGirth_WithoutWaist();
            }

            wffs = mb.ToString() + "*" + numS;

            // Under 实际量, for each end with a neighbour found by join code, a temporary calculator
            // is built for that neighbour. Half its section area is deducted per marked face: a T
            // join deducts the full area and an L join deducts half.
            x = 0;
            if (p_caleKind == "实际量")
            {
                clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Left);//获取左边相交的对象
                if (c != null)
                {
                    clsCakeTJ_WN catj = new clsCakeTJ_WN(m_TJ, c);
                    if (ljs1 == "T型节点") x = catj.GetJMArea() / 2; //节点占一半支模
                    if (ljs2 == "T型节点") x += catj.GetJMArea() / 2;
                }
            }
            if (p_caleKind == "实际量")
            {
                clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Right);//获取右边相交的对象
                if (c != null)
                {
                    clsCakeTJ_WN catj = new clsCakeTJ_WN(m_TJ, c);
                    if (rjs1 == "T型节点") x += catj.GetJMArea() / 2; //节点占一半支模
                    if (rjs2 == "T型节点") x += catj.GetJMArea() / 2;
                }
            }

            // Crossing walls listed in Cross_MB deduct their full section area, times any
            // multiplier.
            if (p_caleKind == "实际量" && Cross_MB != "")
            {
                x += GetCrossNum_MB_TJ(); //与墙体相交支模
            }

            if (x > 0)
            {
                // The deduction is rounded to three places before it is written as "-x".
                x = Math.Round(x, 3);
                wffs = wffs + "-" + x.ToString();
            }

            if (T_Template != "") //附加模板公式 
            {
                string one = T_Template.Substring(0, 1);
                if (!clsCaleWorkNum.IsOperator(one))
                    wffs = wffs + "+" + T_Template;
                else
                    wffs += T_Template;
            }
            return wffs;
        }
        #endregion

        #region 独基工程量

        /// <summary>
        /// Builds the volume formula for the widened part: rectangle area times net length. Ends
        /// are trimmed by the neighbours' extra widths as well as by the offsets.
        /// </summary>
        public string GetWffs_V_D(string p_caleKind)
        {
            // These default to this segment's own W1/W2. The left neighbour's W1/W2 replace
            // nW1/nW2, and the right neighbour's W1/W2 replace nW2_l/nW2_r, when the join codes
            // resolve to icons.
            int nW1 = this.W1;
            int nW2 = this.W2;
            int nW2_l = this.W1;
            int nW2_r = this.W2;
            clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Left);
            if (c != null)
            {
                nW1 = clsPub.ToInt(c.GetParaValue("W1"));
                nW2 = clsPub.ToInt(c.GetParaValue("W2"));
            }
            c = m_TJ.GetIcoByJoinCode(JoinCode_Right);
            if (c != null)
            {
                nW2_l = clsPub.ToInt(c.GetParaValue("W1"));
                nW2_r = clsPub.ToInt(c.GetParaValue("W2"));
            }

            string wffs = "";
            double L = 0.0;

            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);

            // A left T join subtracts A2 and the left neighbour's W2; for example, L=6000, A2=300
            // and nW2=150 give 5.55. A left DJ join subtracts A2 plus DefaultW_DC.
            if (lj == "L")
                L = this.L / 1000.0;
            else if (lj == "T") //当前条基左节点是T
                L = (this.L - A2 - nW2) / 1000.0;
            else if (lj == "Join") //当前条基左节点是对接
                L = this.L / 1000.0;
            else if (lj == "Doc") //当前条基左节点是独立基础
                L = (this.L + A1 + this.W1) / 1000.0;
            else if (lj == "DJ") //独立基础
                L = (this.L - A2 - DefaultW_DC) / 1000.0;

            if (rj == "L")
            {
                L = L;
            }
            else if (rj == "T") //当前条基右节点是T
                L -= (A3 + nW2_l) / 1000.0;
            else if (rj == "Join") //当前条基右节点是对接
                L = L;
            else if (rj == "Doc") //当前条基右节点是独立基础
                L += (A4 + W1) / 1000.0;
            else if (rj == "DJ") //独立基础
                L -= (A3 + DefaultW_DC) / 1000.0;

            L = Math.Round(L, 3);

            // This clears Cross_DJ and Cross_HNT on the object itself, so later calls on the same
            // instance also see no crossings.
            if (p_caleKind == "轴线长度")
            {
                L = L_Axis / 1000.0;
                Cross_DJ = "";
                Cross_HNT = "";
            }

            if (L <= 0) return "";

            string numS = L.ToString();
            // Each crossing concrete wall removes its B_J+W1+W2. Crossing footings remove their
            // widths plus twice DefaultW_DC for each crossing node counted by GetCrossNodeCount.
            double crossL = GetCrossLen_HNT_DC(); //混凝土部分
            if (Cross_DJ != "")
            {
                crossL += GetCrossLen_DJ(Cross_DJ);
                double nodeW = DefaultW_DC / 1000.0 * 2;
                crossL += clsCaleWorkNum.GetCrossNodeCount(Cross_DJ) * nodeW; //独基+窗垛部分
            }

            if (crossL > 0)
                numS = "(" + numS + "-" + crossL.ToString() + ")";

            // Returns empty when the crossings use up the length. For example, L=5.55 with
            // crossL=6 gives "".
            if ((L - crossL) <= 0) return "";

            double area = m_shap_DC.GetArea(); //独基部分
            wffs = area.ToString() + "*" + numS;

            return wffs;
        }
        #endregion

        #region 独基模板工程量
        /// <summary>
        /// Builds the formwork formula for the widened part: the two face lengths times the
        /// rectangle's half girth. Neighbour widths are looked up as in GetWffs_V_D.
        /// </summary>
        public string GetWffs_M_D(string p_caleKind)
        {
            int nW1 = this.W1;
            int nW2 = this.W2;
            int nW2_l = this.W1;
            int nW2_r = this.W2;
            clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Left);
            if (c != null)
            {
                nW1 = clsPub.ToInt(c.GetParaValue("W1"));
                nW2 = clsPub.ToInt(c.GetParaValue("W2"));
            }
            c = m_TJ.GetIcoByJoinCode(JoinCode_Right);
            if (c != null)
            {
                nW2_l = clsPub.ToInt(c.GetParaValue("W1"));
                nW2_r = clsPub.ToInt(c.GetParaValue("W2"));
            }
            string wffs = "";
            double mb = m_shap_DC.GetHalfGirth();

            double L = 0.0;
            double L2 = 0.0;

            //忽略其他与条基相交的砖墙
            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);
            // At an L join the outer face L is extended by A1 plus the neighbour's W1, while the
            // inner face L2 is shortened by A2 plus its W2. For example, L=6000, A1=200, A2=300,
            // nW1=100 and nW2=150 give 6.3 and 5.55.
            if (lj == "L")
            {
                L = (this.L + A1 + nW1) / 1000.0;
                L2 = (this.L - A2 - nW2) / 1000.0;
            }
            else if (lj == "T") //当前条基左节点是T
            {
                L = (this.L - A2 - nW2) / 1000.0;
                L2 = L;
            }
            else if (lj == "Join") //当前条基左节点是对接
            {
                L = this.L / 1000.0;
                L2 = L;
            }
            else if (lj == "Doc") //当前条基左节点是独立基础
            {
                L = (this.L + A1 + this.W1) / 1000.0;
                L2 = L;
            }
            else if (lj == "DJ") //独立基础
            {
                L = (this.L - A2 - DefaultW_DC) / 1000.0;
                L2 = L;
            }

            if (rj == "L")
            {
                // At a right L join the outer face gains A4 plus the right neighbour's W2, and the
                // inner face loses A3 plus its W1.
                L += (A4 + nW2_r) / 1000.0;
                L2 -= (A3 + nW2_l) / 1000.0;
            }
            else if (rj == "T") //当前条基右节点是T
            {
                L -= (A3 + nW2_l) / 1000.0;
                L2 -= (A3 + nW2_l) / 1000.0;
            }
            else if (rj == "Join") //当前条基右节点是对接
            {
                L = L;
                L2 = L2;
            }
            else if (rj == "Doc") //当前条基右节点是独立基础
            {
                L += (A4 + W1) / 1000.0;
                L2 += (A4 + W1) / 1000.0;
            }
            else if (rj == "DJ") //独立基础
            {
                L -= (A3 + DefaultW_DC) / 1000.0;
                L2 -= (A3 + DefaultW_DC) / 1000.0;
            }

            L = Math.Round(L, 3);
            L2 = Math.Round(L2, 3);
            if (L <= 0 && L2 <= 0) return "";

            // Crossing walls count twice for Cross_HNT and once for Cross_MB. Crossing footings
            // and their nodes are doubled for the two faces.
            double crossL = GetCrossLen_MB_DC();
            //相交的独基模板实际量 外包X2
            if (Cross_DJ != "")
            {
                crossL += GetCrossLen_DJ(Cross_DJ) * 2;
                double nodeW = DefaultW_DC / 1000.0 * 2;
                crossL += clsCaleWorkNum.GetCrossNodeCount(Cross_DJ) * nodeW * 2;
            }
            // The half girth multiplies the summed faces at the end, so there is no "2*" shortcut
            // here even when L equals L2.
            if (crossL > 0)
                wffs = "(" + L.ToString() + "+" + L2.ToString() + "-" + crossL.ToString() + ")*" + mb.ToString();
            else
                wffs = "(" + L.ToString() + "+" + L2.ToString() + ")*" + mb.ToString();

            return wffs;
        }
        #endregion

        #region 砖下混凝土工程量
        /// <summary>
        /// Builds the volume formula for concrete under brickwork. It is a trapezoid above the
        /// widened part's height plus a rectangle through that height, times the same net length as
        /// GetWffs_V_D.
        /// </summary>
        public string GetWffs_V_T()
        {
            if (T_H <= 0) return "";

            int nW1 = this.W1;
            int nW2 = this.W2;
            int nW2_l = this.W1;
            int nW2_r = this.W2;
            clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Left);
            if (c != null)
            {
                nW1 = clsPub.ToInt(c.GetParaValue("W1"));
                nW2 = clsPub.ToInt(c.GetParaValue("W2"));
            }
            c = m_TJ.GetIcoByJoinCode(JoinCode_Right);
            if (c != null)
            {
                nW2_l = clsPub.ToInt(c.GetParaValue("W1"));
                nW2_r = clsPub.ToInt(c.GetParaValue("W2"));
            }

            string wffs = "";
            double L = 0.0;

            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);

            if (lj == "L") L = this.L / 1000.0;
            else if (lj == "T") //当前条基左节点是T
                L = (this.L - A2 - nW2) / 1000.0;
            else if (lj == "Join") //当前条基左节点是对接
                L = this.L / 1000.0;
            else if (lj == "Doc") //当前条基左节点是独立基础
                L = (this.L + A1 + this.W1) / 1000.0;
            else if (lj == "DJ") //独立基础
                L = (this.L - A2 - DefaultW_DC) / 1000.0;

            if (rj == "L")
                L = L;
            else if (rj == "T") //当前条基右节点是T
                L -= (A3 + nW2_l) / 1000.0;
            else if (rj == "Join") //当前条基右节点是对接
                L = L;
            else if (rj == "Doc") //当前条基右节点是独立基础
                L += (A4 + W1) / 1000.0;
            else if (rj == "DJ") //独立基础
                L -= (A3 + DefaultW_DC) / 1000.0;

            L = Math.Round(L, 3);
            if (L <= 0) return "";

            string numS = L.ToString();
            double crossL = GetCrossLen_HNT_DC();

            // Crossing footing widths and two DefaultW_DC per crossing node are added without
            // first checking Cross_DJ.
            crossL += GetCrossLen_DJ(Cross_DJ) + clsCaleWorkNum.GetCrossNodeCount(Cross_DJ) * 2 * DefaultW_DC / 1000.0;

            if (crossL > 0)
                numS = "(" + numS + "-" + crossL.ToString() + ")";



            string area = "";
            // W_Down is the section bottom width plus both T_Add values. W_Up widens by the
            // trapezoid height times T_K1 plus T_K2. For example, W_Down=1.4, T_H=1.5, H1=0.3 and
            // K1=K2=0.5 give W_Up=2.6 and the area "(1.4+2.6)*1.2/2+1.4*0.3".
            double H1 = m_shap_DC.GetHeight() / 1000.0; //独基高度
            double W_Down = m_shap_TJ.GetW_Down() / 1000.0 + T_Add1 + T_Add2; //梯形上底边

            // Rounded to four places so the generated text stays short.
            double W_Up = Math.Round(W_Down + (T_H - H1) * T_K1 + (T_H - H1) * T_K2, 4); //梯形下底边
            double H2 = T_H - H1;
            area = "(" + W_Down.ToString() + "+" + W_Up.ToString() + ")*" + H2.ToString() + "/2";
            // The rectangle term is omitted when the widened part has no height.
            if (H1 > 0) area += "+"+W_Down.ToString()+"*"+H1.ToString();

            wffs = "("+ area+")*" + numS;
            return wffs;
        }
        #endregion

        #region 挂砖工程量
        /// <summary>
        /// Builds the hanging-brick face formula: the widened bottom width (including T_Add1 and
        /// T_Add2) times the same net length as GetWffs_V_T.
        /// </summary>
        public string GetWffs_M_Hang()
        {
            int nW1 = this.W1;
            int nW2 = this.W2;
            int nW2_l = this.W1;
            int nW2_r = this.W2;
            clsIco c = m_TJ.GetIcoByJoinCode(JoinCode_Left);
            if (c != null)
            {
                nW1 = clsPub.ToInt(c.GetParaValue("W1"));
                nW2 = clsPub.ToInt(c.GetParaValue("W2"));
            }
            c = m_TJ.GetIcoByJoinCode(JoinCode_Right);
            if (c != null)
            {
                nW2_l = clsPub.ToInt(c.GetParaValue("W1"));
                nW2_r = clsPub.ToInt(c.GetParaValue("W2"));
            }

            string wffs = "";
            double L = 0.0;

            string lj = GetJoinKind(JoinKind_Left);
            string rj = GetJoinKind(JoinKind_Right);

            if (lj == "L") L = this.L / 1000.0;
            else if (lj == "T") //当前条基左节点是T
                L = (this.L - A2 - nW2) / 1000.0;
            else if (lj == "Join") //当前条基左节点是对接
                L = this.L / 1000.0;
            else if (lj == "Doc") //当前条基左节点是独立基础
                L = (this.L + A1 + this.W1) / 1000.0;
            else if (lj == "DJ") //独立基础
                L = (this.L - A2 - DefaultW_DC) / 1000.0;

            if (rj == "L")
                L = L;
            else if (rj == "T") //当前条基右节点是T
                L -= (A3 + nW2_l) / 1000.0;
            else if (rj == "Join") //当前条基右节点是对接
                L = L;
            else if (rj == "Doc") //当前条基右节点是独立基础
                L += (A4 + W1) / 1000.0;
            else if (rj == "DJ") //独立基础
                L -= (A3 + DefaultW_DC) / 1000.0;

            L = Math.Round(L, 3);
            if (L <= 0) return "";

            string numS = L.ToString();
            double crossL = GetCrossLen_HNT_DC();

            crossL += GetCrossLen_DJ(Cross_DJ) + clsCaleWorkNum.GetCrossNodeCount(Cross_DJ) * 2 * DefaultW_DC / 1000.0;

            if (crossL > 0)
                numS = "(" + numS + "-" + crossL.ToString() + ")";

            double H1 = m_shap_DC.GetHeight() / 1000.0; //独基高度
            double W_Down = m_shap_TJ.GetW_Down() / 1000.0 + T_Add1 + T_Add2; //梯形上底边

            wffs = W_Down.ToString()+"*"+numS;
            return wffs;
        }
        #endregion

        #region 主要函数
        /// <summary>
        /// Returns the crossing wall length in thousandths, or 0 when there is no crossing list.
        /// </summary>
        private double GetCrossLen_HNT_TJ(string p_caleKind) //获取与砖墙相交长度
        {
            if (Cross_HNT == "") return 0.0;
            int crossL = GetCrossLen(Cross_HNT, p_caleKind);
            if (crossL == 0) return 0.0;
            return crossL / 1000.0;
        }

        private double GetCrossLen_MB_TJ(string p_caleKind) //获取与砖墙支模相交长度
        {
            if (Cross_MB == "") return 0.0;
            int crossL = GetCrossLen(Cross_MB, p_caleKind);
            if (crossL == 0) return 0.0;
            return crossL / 1000.0;
        }

        /// <summary>
        /// Sums the integer lengths of the "/"-separated codes, each times its "*n" multiplier. A
        /// code holding two space-separated parts uses the larger of the two lengths. For example,
        /// "Q1*2/500" gives twice Q1's length plus 500.
        /// </summary>
        private int GetCrossLen(string p_Cross, string p_caleKind) //获取相交长度
        {
            if (p_Cross == "") return 0;
            string[] codes = p_Cross.Split('/');

            int crossL = 0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                int num = 1;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToInt(ss[1]);
                }

                string[] ss1 = code.Split(' '); //墙体查看连通方向
                if (ss1.Length == 2)
                {
                    crossL += clsPub.Max(GetCrossLen_OneCode(ss1[0], p_caleKind), GetCrossLen_OneCode(ss1[1], p_caleKind)) * num;
                }
                else
                {
                    crossL += GetCrossLen_OneCode(code, p_caleKind) * num;
                }
            }
            return crossL;
        }

        /// <summary>
        /// For a tag found in Parts, 墙间净长度 uses B_Q when positive and otherwise B_QL, while 基础间净长度
        /// and 实际量 use B_J. Other kinds give 0. A code that is not a tag is read as a plain number.
        /// </summary>
        private int GetCrossLen_OneCode(string p_Code, string p_caleKind) //获取符合
        {
            string code = p_Code;
            int L = 0;
            clsIco ico = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, code);
            if (ico != null)
            {
                int B_QL = 0;
                B_QL = clsPub.ToInt(ico.GetParaValue("B_QL"));

                if (p_caleKind == "墙间净长度")
                {
                    L = B_QL;
                    int B_Q = clsPub.ToInt(ico.GetParaValue("B_Q"));
                    if (B_Q > 0) L = B_Q;
                }
                else if (p_caleKind == "基础间净长度" || p_caleKind == "实际量")
                {
                    int B_J = clsPub.ToInt(ico.GetParaValue("B_J"));
                    L = B_J;
                }
            }
            else
                L = clsPub.ToInt(code);

            return L;
        }

        /// <summary>
        /// Adds each crossing wall's intersection volume, times its multiplier and doubled.
        /// </summary>
        private double GetCrossNum_HNT_TJ() //获取与砖墙相交体积
        {
            if (Cross_HNT == "") return 0.0;
            string[] codes = Cross_HNT.Split('/');
            double numS = 0.0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                int num = 1;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToInt(ss[1]);
                }

                numS += GetCrossConcrete(code) * num * 2; //交点应为各自梯形的一半
            }
            return numS;
        }

        /// <summary>
        /// Adds beam volume only when this segment's own section is one of the four beam-type
        /// names; all other sections return 0.
        /// </summary>
        private double GetCrossNum_HNT_JL(string p_CrossCode) //获取相交梁部分体积
        {
            if (p_CrossCode == "") return 0.0;

            double numS = 0.0;

            if (m_Ico.Name == "有梁条基剖面" || m_Ico.Name == "有梁条基剖面(双梁)" || 
                m_Ico.Name == "矩形有梁条基剖面" || m_Ico.Name == "矩形有梁条基剖面(双梁)")
            {
                string[] codes = p_CrossCode.Split('/');

                for (int i = 0; i < codes.Length; i++)
                {
                    clsIco iocSrc = null;
                    string code = codes[i];
                    int num = 1;
                    string[] ss = codes[i].Split('*');
                    if (ss.Length == 2)
                    {
                        code = ss[0];
                        num = clsPub.ToInt(ss[1]);
                    }
                    iocSrc = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, code);
                    if (iocSrc != null)
                    {
                        // Only crossing walls with a positive B_Mod_JL contribute. That width
                        // becomes the length of the beam piece.
                        int B_JL = clsPub.ToInt(iocSrc.GetParaValue("B_Mod_JL")); //相交墙体的梁宽
                        if (B_JL > 0)
                        {
                            // W is this section's beam width(s) and H is H_J minus H1 and H2. For
                            // example, B_JL=400, B_JL1=0, H_J=1000, H1=300, H2=200 and
                            // B_Mod_JL=300 give 0.4*0.5*0.3=0.06.
                            double L = B_JL / 1000.0;
                            double W = clsPub.ToInt(m_Ico.GetParaValue("B_JL"))/1000.0 + clsPub.ToInt(m_Ico.GetParaValue("B_JL1"))/1000.0; //当前条基的梁宽
                            double H = (clsPub.ToInt(m_Ico.GetParaValue("H_J")) - clsPub.ToInt(m_Ico.GetParaValue("H1")) - clsPub.ToInt(m_Ico.GetParaValue("H2")))/1000.0; 
                            // Each crossing wall with a beam width adds its beam volume, times
                            // any multiplier on its code.
                            numS += W * H * L * num;
                        }
                    }
                }
            }

            return Math.Round(numS, 4);
        }

        /// <summary>
        /// Only codes that do not convert to a nonzero integer are looked up as footings. Numeric
        /// entries in Cross_DJ add no volume here.
        /// </summary>
        private double GetCrossNum_HNT_DJ() //获取与独基相交体积
        {
            if (Cross_DJ == "") return 0.0;
            string[] codes = Cross_DJ.Split('/');
            double numS = 0.0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                int num = 1;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToInt(ss[1]);
                }

                //外部独基只计算板块体积
                if (clsPub.ToInt(code) == 0)
                {
                    numS += GetCrossConcrete_DJ(code) * num * 2; //交点应为各自梯形的一半
                }
            }
            return numS;
        }

        /// <summary>
        /// Each crossing wall in Cross_MB contributes its full section area, built through a
        /// temporary calculator, times a fractional-capable multiplier.
        /// </summary>
        private double GetCrossNum_MB_TJ() //获取与墙体支摸相交
        {
            if (Cross_MB == "") return 0.0;
            string[] codes = Cross_MB.Split('/');
            double numS = 0.0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                double num = 1.0;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToDouble(ss[1]);
                }

                clsIco iocSrc = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, code);
                if (iocSrc != null)
                {
                    clsCakeTJ_WN ctj = new clsCakeTJ_WN(m_TJ, iocSrc);
                    double v = ctj.GetJMArea();//接触的一半的模板面积
                    numS += v * num;
                }
            }
            return Math.Round(numS, 4);
        }

        private double GetCrossLen_HNT_DC()
        {
            if (Cross_HNT == "") return 0.0;
            int crossL = GetCrossLen_DC(Cross_HNT);
            return crossL / 1000.0;
        }

        /// <summary>
        /// Concrete wall crossings count twice (both faces), while formwork crossings count once.
        /// </summary>
        private double GetCrossLen_MB_DC()
        {
            int crossL = 0;
            if (Cross_HNT != "")
            {
                crossL = GetCrossLen_DC(Cross_HNT) * 2;
            }
            if (Cross_MB != "")
            {
                crossL += GetCrossLen_DC(Cross_MB);
            }
            return crossL / 1000.0;
        }

        /// <summary>
        /// A tag found in Parts contributes B_J+W1+W2, and any other code contributes its own
        /// numeric value. Each item is multiplied and then truncated to an int; for example,
        /// "Q2*1.5" with B_J=1000, W1=W2=100 adds 1800.
        /// </summary>
        public int GetCrossLen_DC(string p_Cross) //独基部分
        {
            if (p_Cross == "") return 0;
            string[] codes = p_Cross.Split('/');

            int crossL = 0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                double num = 1.0;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToDouble(ss[1]);
                }

                clsIco ico = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, code);
                if (ico != null)
                {
                    int B_J = clsPub.ToInt(ico.GetParaValue("B_J"));
                    int W1 = clsPub.ToInt(ico.GetParaValue("W1"));
                    int W2 = clsPub.ToInt(ico.GetParaValue("W2"));
                    int l = B_J + W1 + W2;
                    crossL += (int)(l * num);
                }
                else
                {
                    crossL += (int)(clsPub.ToInt(code) * num);
                }
            }
            return crossL;
        }
        #endregion

        #region 附加函数

        /// <summary>
        /// The section area used by the volume formulas and by neighbouring calculators for
        /// deductions.
        /// </summary>
        double GetJMArea()
        {
            return m_shap_TJ.GetArea();
        }

        //获取与某个节点相交的砖墙体积
        double GetCrossConcrete(string p_JoinCode)
        {
            string[] codes = p_JoinCode.Split('/');
            if (codes.Length == 2)
            {
                clsIco ico1 = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, codes[0]);
                clsIco ico2 = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, codes[1]);

                return GetCrossConcrete(codes[0], codes[1]);
            }
            else
            {
                clsIco c = m_TJ.GetIcoByJoinCode(p_JoinCode);
                if (c == null) return 0.0;
                clsBaseShap shap = GetTJShap(c);
                
                double v = m_shap_TJ.GetCrossV(shap);
                return v;
            }
        }

        /// <summary>
        /// Takes half the intersection with each of the two sections. When their B_J widths differ,
        /// it adds the section area times half the width difference, halved again. For example,
        /// widths 1000 and 1200 give x12=0.1 and an extra area*0.05.
        /// </summary>
        double GetCrossConcrete(string p_JoinCode1, string p_JoinCode2)
        {
            clsIco ico1 = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, p_JoinCode1);
            clsIco ico2 = clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, p_JoinCode2);
            int ij = m_TJ.GetB_J(ico1);
            int kj = m_TJ.GetB_J(ico2);
            int j = clsPub.Max(ij, kj);
            double v1 = GetCrossConcrete(p_JoinCode1)/2.0;
            double v2 = GetCrossConcrete(p_JoinCode2) / 2.0;
            double v = v1+v2;
            double x12 = clsPub.Max(j - ij, j - kj) / 1000.0 / 2.0; //突出部分长度的一半
            if (x12 > 0)
            {
                double v3 = m_shap_TJ.GetArea() * x12 /2; 
                v += v3;
            }
            v = Math.Round(v, 4);
            return v;
        }

        /// <summary>
        /// An L or T prefix requires at least two characters, so a bare "L" falls through to the T
        /// default, as does anything unmatched.
        /// </summary>
        string GetJoinKind(string p_JoinKind)
        {
            string jk = "T";
            if (p_JoinKind.Length > 1 && p_JoinKind.Substring(0, 1) == "L")
                jk = "L";
            else if (p_JoinKind.Length > 1 && p_JoinKind.Substring(0, 1) == "T")
                jk = "T";
            else if (p_JoinKind.Length >= 2 && p_JoinKind.Substring(0, 2) == "对接")
                jk = "Join";
            else if (p_JoinKind.Length >= 3 && p_JoinKind.Substring(0, 3) == "独立端")
                jk = "Doc";
            else if (p_JoinKind.Length >= 4 && p_JoinKind.Substring(0, 4) == "独立基础")
                jk = "DJ";
            return jk;
        }

        /// <summary>
        /// Loads the footing data from the work's save path and builds its cross-section in the
        /// aligned direction; "Y" alignment uses the L2 dimensions. It returns the overlap with
        /// this section, rounded to three places. A zero bottom width or H_2 equal to 0 gives 0.
        /// </summary>
        private double GetCrossConcrete_DJ(string p_JoinCode)
        {

            double v = 0; //最大梯形
            clsCakeDJs cajs = new clsCakeDJs(m_TJ.Parts.Work.SavePath);
            clsCakeDJ cj = cajs.GetCakeDJ(p_JoinCode);
            int H_Down = cj.H_1;
            int H_Up = cj.H_2;
            int H_Out = cj.H_3;
            int L1_1 = cj.L1_1;
            int L1_2 = cj.L1_2;
            int L1_3 = cj.L1_3;
            if (cj.Align == "Y")
            {
                L1_1 = cj.L2_1;
                L1_2 = cj.L2_2;
                L1_3 = cj.L2_3;
            }
            if (L1_1 == 0) return 0;

            // A positive upper height builds a step shape with equal side set-backs. For example,
            // L1_1=2400, L1_2=1600 and L1_3=800 with a top step give B1=B4=400, B2=B3=400 and
            // B0=800.
            if (H_Up > 0)
            {
                clsSidestep shapSrc = new clsSidestep();
                shapSrc.H1 = H_Out;
                shapSrc.H2 = H_Up;
                shapSrc.H3 = H_Down;
                shapSrc.B1 = (L1_1 - L1_2) / 2;
                shapSrc.B4 = shapSrc.B1;
                // This remainder width is overwritten below whenever a top step or an upper width
                // exists.
                shapSrc.B0 = L1_1 - shapSrc.B1 - shapSrc.B4;
                if (H_Out > 0 && L1_3 > 0)
                {
                    shapSrc.B2 = (L1_2 - L1_3) / 2;
                    shapSrc.B3 = shapSrc.B2;
                    shapSrc.B0 = L1_3;
                }
                else if (L1_2 > 0)
                {
                    shapSrc.B2 = 0;
                    shapSrc.B3 = 0;
                    shapSrc.B0 = L1_2;
                }
                v = m_shap_TJ.GetCrossV(shapSrc);
            }
            else if (H_Up < 0)
            {
                // A negative upper height builds a sloped shape whose slope height is the
                // magnitude of H_2.
                clsEchelon e = new clsEchelon();
                e.H1 = H_Up * -1;
                e.H2 = H_Down;
                e.W_Down = L1_1;
                e.W_Up = L1_2;
                v = m_shap_TJ.GetCrossV(e);
            }
            return Math.Round(v, 3);
        }

        //获取与某个节点相交的城墙长度
        public double GetCrossLen_DJ(string p_Cross) //独基剖面长度
        {
            if (p_Cross == "") return 0.0;
            string[] codes = p_Cross.Split('/');


            double crossL = 0;
            for (int i = 0; i < codes.Length; i++)
            {
                string code = codes[i];
                int num = 1;
                string[] ss = codes[i].Split('*');
                if (ss.Length == 2)
                {
                    code = ss[0];
                    num = clsPub.ToInt(ss[1]);
                }

                int B_J = clsPub.ToInt(code);
                if (B_J == 0)
                {
                    clsCakeDJs cajs = new clsCakeDJs(m_TJ.Parts.Work.SavePath);

                    string[] cd = code.Split('('); //22dj-1(2400)的形式
                    if (cd.Length > 1) code = cd[0];
                    B_J = cajs.GetWidth(code);

                }
                crossL += B_J * num;
            }
            return crossL / 1000.0;
        }
        #endregion

        #region 工作量参数

        public double GetWorkNumParaValue(string p_paraCode)
        {
            double v = 0;
            return Math.Round(v, 3);
        }
        #endregion
    }
}
