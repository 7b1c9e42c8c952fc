/*
 * Builds a longitudinal bar and quantity formulas for one member segment whose dimensions are set
 * in the public fields before any method is called. B/H, B1/H1 and B2/H2 are section sizes, H_D is
 * the segment height and BHC is the cover. GetSingleJ_ZJ turns these into one bar with a text
 * length formula and a numeric shape code. GetWffs_V and GetWffs_M pick the rectangular or
 * circular routine by Kind and return volume and formwork-area expressions as strings, with sizes
 * divided by 1000. Each expression is a prism or cylinder when uniform and a frustum when B2 or H2
 * exceeds B1 or H1. Intersection amounts from GetCross_V and GetCross_M are then subtracted, and
 * the T_Concrete or T_Template text is appended.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using PE.GJ;
using Project;
using PE.Format;
using PE.Para;
using PE.Config;
using PE.Parts;
using PE.Work;
using PE.WorkNum;
namespace FenvoRo.Z
{
    /// <summary>
    /// 用于自动计算刚架构件中的横系杆的一些内容
    /// </summary>
    public class clsCakeZD
    {
        /// <summary>
        /// Section sizes read by every method. A segment counts as flared only when B2 &gt; B1 or
        /// H2 &gt; H1, and only that growing case gets frustum or slant-length treatment.
        /// </summary>
        public int B=0;
        public int H=0;
        public int B1=0;
        public int H1=0;
        public int B2=0;
        public int H2=0;
        /// <summary>
        /// H_D enters every volume, area and slant length. H_J is added to the bottom bar only in
        /// the W-prefixed bottom mode of GetSingleJ_ZJ.
        /// </summary>
        public int H_D = 0;
        public int H_J = 0;
        /// <summary>
        /// Only the value 1 selects the circular formulas; any other value takes the rectangular
        /// ones.
        /// </summary>
        public int Kind = 0;//计算类型、0表示矩形、1表示圆
        public string J="";
        public string J_GuJ = "";
        public string Kind_GuJ = "";
        public string Kind_LaJin = "";
        public int L_GuJ = 0;
        /// <summary>
        /// Cover subtracted from the bar lengths in GetSingleJ_ZJ.
        /// </summary>
        public int BHC=0;
        /// <summary>
        /// Optional bar-extension expressions that may use the names d and la substituted by
        /// GetSingleJ_ZJ. An empty top value falls back to a computed offset, and an empty bottom
        /// value falls back to p_CI.MaoWffs.
        /// </summary>
        public string Para_WZ_Top="";
        public string Para_WZ_Blow = "";//格式"W10"相较于保护层间距
        public string Para_JClass = "";
        public string T_Concrete = "";//砼体积公式
        public string T_Template = "";//混凝土面积公式
        /// <summary>
        /// Intersection sizes written as two '*'-separated numbers, e.g. "300*200". The first is a
        /// width and the second a length along H_D, capped at H_D. Left/Right pair with B, and
        /// Top/Down pair with H.
        /// </summary>
        public string Cross_Left = "";
        public string Cross_Top = "";
        public string Cross_Right = "";
        public string Cross_Down = "";
        public clsCakeZD() { }
        /// <summary>
        /// 底下的节点不用计算钩，在钢架计算中会自动计算
        /// </summary>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public clsSingleJ GetSingleJ_ZJ(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Parameter list for GetWffsBySwapPara: d is the bar diameter and la is p_CI.MaoLen,
            // so user expressions can refer to both.
            System.Collections.ArrayList para = new System.Collections.ArrayList();
            PE.Para.clsBasePara tpara = new clsBasePara();
            tpara.Name = "d";
            tpara.Value = p_tagJ.Dia.ToString();
            para.Add(tpara);

            tpara = new clsBasePara();//顶上的弯钩长度与箍筋的弯钩相同
            tpara.Name = "la";
            tpara.Value = p_CI.MaoLen.ToString();
            para.Add(tpara);



            clsSingleJ j_ZJ = new clsSingleJ(p_tagJ, p_CI);
            string wffsTop = "";
            //计算顶上的距边缘的距离、先只考虑矩形截面的情况
            //矩形的计算公式
            if (Para_WZ_Top != "")
            {
                wffsTop = Project.clsPub.GetWffsBySwapPara(para, Para_WZ_Top);
            }
            else 
            {
                // Default top offset is half the larger step from B to B1 or H to H1, less cover,
                // plus 5*d. Example: B=400, B1=600, H=H1=400, BHC=30 gives "100-30+5*d", which
                // evaluates to 170 with d=20.
                int len_Space_Top = Project.clsPub.Max(B1-B,H1-H);
                len_Space_Top /= 2;
                wffsTop = len_Space_Top.ToString() + "-" + BHC.ToString() + "+5*d";
            }
            // The numeric top length feeds the shape code, while wffsTop keeps the text as built
            // for the formula.
            int num_Top = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(para, wffsTop)));

            int Len_Blow = 0;
            int Num_Blow = 0;

            //分截面与非截面计算底下的式子
            //计算底下的筋
            int Len_Space_Blow = 0;
            string wffs_Blow_Pre = "";
            string wffs_Blow_End = "";
            // In a flared segment the bar follows the slope, so its length is the hypotenuse of
            // half the larger widening and H_D, truncated to int. Example: B2-B1=600, H_D=400
            // gives sqrt(300²+400²)=500. Otherwise the bar runs straight for H_D.
            if (B2 > B1 || H2 > H1)
            {
                Len_Space_Blow = Project.clsPub.Max(B2 - B1, H2 - H1);
                Len_Space_Blow /= 2;
                Len_Blow = (int)Math.Sqrt(Len_Space_Blow * Len_Space_Blow + H_D * H_D);
            }
            else
            {
                Len_Blow = H_D;
            }
            // A leading "W" treats the rest of Para_WZ_Blow as a separate extra leg. The bottom
            // length gets H_J added less two covers, and the evaluated remainder becomes Num_Blow
            // for the shape code instead of being added into Len_Blow.
            if ((Para_WZ_Blow.Length>1)&&(Para_WZ_Blow.Substring(0,1).ToUpper()=="W"))
            {
                wffs_Blow_Pre = Para_WZ_Blow.Substring(1);
                wffs_Blow_End = Len_Blow.ToString() + "+" + H_J.ToString() + "-2*" + BHC.ToString() + "+" + wffs_Blow_Pre;
                Len_Blow = Len_Blow + H_J - 2 * BHC;
                Num_Blow = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(para, wffs_Blow_Pre)));
            }
            else
            {
                // Without the W form, the expression (or p_CI.MaoWffs when empty) is added after
                // one cover, both in the text and numerically inside Len_Blow, and no separate
                // bottom leg is passed.
                string temp=Para_WZ_Blow;
                if (temp == "")
                    temp = p_CI.MaoWffs;
                 wffs_Blow_End = Len_Blow.ToString() + "-" + BHC.ToString() + "+" + temp;
                 Len_Blow = Len_Blow - BHC + Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(para, temp)));
                 Num_Blow = 0;
            }

            //写后继公式
            j_ZJ.Name = "纵筋"; j_ZJ.Num = p_tagJ.Num;
            // The full formula is the top part then the bottom part joined by "+". The empty test
            // keeps a leading "+" off when there is no top text.
            if (wffsTop != "")
            {
                j_ZJ.Wffs = wffsTop + "+" + wffs_Blow_End;
            }
            else
            {
                j_ZJ.Wffs = wffs_Blow_End;
            }
            // Shape code from the bar rate with the "Top" variant and the three computed lengths.
            // Num_Blow is 0 unless the W form was used.
            j_ZJ.Code = Project.clsCaleJ.GetJCode_VerMao(j_ZJ.Rate, "Top", Len_Blow, num_Top, Num_Blow);
            return j_ZJ;
        }

        /// <summary>
        /// Volume entry point; GetWffs_M below is the matching area entry, and both branch only on
        /// Kind.
        /// </summary>
        public string GetWffs_V()
        {
            if (Kind == 1)
                return GetWffs_V_Circle();
            else
                return GetWffs_V_Rect();
        }
        public string GetWffs_M()
        {
            if (Kind == 1)
                return GetWffs_M_Circle();
            else
                return GetWffs_M_Rect();
        }
        public string GetWffs_V_Rect()
        {
            string str_V = "";
            // Sizes are divided by 1000 only when written into the formula; the integer fields
            // keep their raw values.
            double HH = H_D / 1000.0;//为了不变换形
            double bb1, hh1,bb2, hh2,str,bb,hh;
            double mm_cross;
            // Frustum volume (A2 + A1 + sqrt(A1*A2))*H/3, with the root pre-evaluated and rounded
            // to 2 places. Example: B1=H1=400, B2=H2=800, H_D=600 gives
            // "(0.8*0.8+0.4*0.4+0.32)*0.6/3".
            if (B2 > B1 || H2 > H1)//只考虑一种情况就是逐渐扩大的情况
            {
                //(a2*b2+a1*b1+SQRT(a1*a2*b1*b2))*H/3
                bb1 = B1 / 1000.0;
                hh1 = H1 / 1000.0;
                bb2 = B2 / 1000.0;
                hh2 = H2 / 1000.0;
                str = Math.Round(Math.Sqrt(bb2 * hh2 * bb1 * hh1), 2);
                str_V = "(" + bb2.ToString() + "*" + hh2.ToString() + "+" + bb1.ToString() + "*" + hh1.ToString() + "+" + str.ToString() + ")*" + HH.ToString() + "/3";
            }
            else
            {
                // Uniform segment: a prism of B1 by H1 over H_D; B and H are not used here.
                bb = B1 / 1000.0;
                hh = H1 / 1000.0;
                str_V = bb.ToString() + "*" + hh.ToString() + "*" + HH.ToString();
            }
            // Intersection volumes are subtracted only when their total is positive, so no "-0"
            // term is written.
            mm_cross = GetCross_V(Cross_Left, Cross_Right,B,B1,B2);
            mm_cross += GetCross_V(Cross_Top, Cross_Down,H,H1,H2);
            if (mm_cross > 0)
            {
                str_V = str_V + "-" + mm_cross;
            }
            if (T_Concrete != "")
            {
                // Extra text that begins with an operator is appended as is; otherwise it is
                // joined with "+". The empty check above guarantees Substring(0,1) has a character
                // to read.
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                    str_V += T_Concrete;
                else
                    str_V = str_V + "+" + T_Concrete;
            }
            return str_V;
        }
        public string GetWffs_M_Rect()
        {
            string m_str_M = "";

            double HH = H_D / 1000.0;
            double bb1, hh1,bb2, hh2,l_Len,l_Sum,l_Sum_H;
            double mm_cross = 0;
            // Formwork of the four sloping faces. Each opposite pair is a trapezoid with parallel
            // sides b1 and b2 (or h1 and h2) and a slant height built from H_D and half the growth
            // in the other direction.
            if (B2 > B1 || H2 > H1)
            {
                bb1 = B1 / 1000.0;
                hh1 = H1 / 1000.0;
                bb2 = B2 / 1000.0;
                hh2 = H2 / 1000.0;
                ////str_M=2*((b1+b2)*SQRT((h2-h1)*(h2-h1)/4+H*H)/2+(h1+h2)*SQRT((b2-b1)*(b2-b1)/4+H*H)/2)
                l_Len = Math.Sqrt((hh2 - hh1) / 2 * (hh2 - hh1) / 2 + HH * HH);
                // Left-to-right evaluation in the square above gives (Δ/2)². Example: B1=H1=400,
                // B2=H2=800, H_D=300: sqrt(0.2²+0.3²)=0.3606, and (0.4+0.8)*0.3606/2 rounds to
                // 0.216, so the result is "2*(0.216+0.216)".
                l_Sum = (bb1 + bb2) * l_Len / 2;
                l_Len = Math.Sqrt((bb2 - bb1) / 2 * (bb2 - bb1) / 2 + HH * HH);
                l_Sum_H = (hh1 + hh2) * l_Len / 2;
                l_Sum = Math.Round(l_Sum, 3);
                l_Sum_H = Math.Round(l_Sum_H, 3);
                m_str_M = "2*" + "(" + l_Sum.ToString() + "+" + l_Sum_H.ToString() + ")";
            }
            else
            {
                bb1 = B1 / 1000.0;
                hh1 = H1 / 1000.0;
                // Uniform segment: perimeter 2*(B1+H1) times the height.
                m_str_M = "2*" + "(" + bb1.ToString() + "+" + hh1.ToString() + ")*" + HH.ToString();
            }
            // Each face deducts its own intersection area. Left/Right take their slant from the B1
            // to B2 growth, and Top/Down from the H1 to H2 growth.
            mm_cross = GetCross_M(Cross_Left, B1,B2) + GetCross_M(Cross_Right, B1,B2) +
                            GetCross_M(Cross_Top, H1, H2) + GetCross_M(Cross_Down,H1,H2);
            if (mm_cross > 0)
            {
                m_str_M = m_str_M + "-" + mm_cross.ToString();
            }
            if (T_Template != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                    m_str_M += T_Template;
                else
                    m_str_M = m_str_M + "+" + T_Template;
            }
            return m_str_M;
        }
        public string GetWffs_V_Circle()
        {
            string m_str_V="";
            double HH = H_D / 1000.0;
            double bb1, bb2, bbb;
            double mm_cross;
            if (B2 > B1 || H2 > H1)
            {
                bb1 = B1 / 1000.0;
                // B1 and B2 act as diameters and are halved into radii; H1 and H2 only enter the
                // flared test. Example: B1=400, B2=800, H_D=300 gives
                // "3.14*(0.4*0.4+0.2*0.2+0.2*0.4)*0.3/3".
                bb1 /= 2;
                bb2 = B2 / 1000.0;
                bb2 /= 2;
                ////V=3.14*(R*R+r*r+rR)*H/3
                m_str_V = "3.14*(" + bb2.ToString() + "*" + bb2.ToString() + "+" + bb1.ToString() + "*" + bb1.ToString() + "+" + bb1.ToString() + "*" + bb2.ToString() + ")*" + HH.ToString() + "/3";
            }
            else
            {
                bb1 = B1 / 1000.0;
                bb1 /= 2;
                ////V=3.14*R*R*H
                m_str_V = "3.14*" + bb1.ToString() + "*" + bb1.ToString() + "*" + HH.ToString();
            }

            //减去轴线相交
            mm_cross = GetCross_V(Cross_Left, Cross_Right, B, B1, B2);
            // The same rectangular intersection helpers as GetWffs_V_Rect are used for the
            // circular section.
            mm_cross += GetCross_V(Cross_Top, Cross_Down, H, H1, H2);
            if (mm_cross > 0)
            {
                m_str_V = m_str_V + "-" + mm_cross;
            }
            if (T_Concrete != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                    m_str_V += T_Concrete;
                else
                    m_str_V = m_str_V + "+" + T_Concrete;
            }
            return m_str_V;
        }
        public string GetWffs_M_Circle()
        {
            string str = "";
            double HH = H_D / 1000.0;
            double bb1, hh2;
            double bb2, mm;
            double mm_cross;
            if (B2 > B1 || H2 > H1)
            {
                bb1 = B1 / 1000.0;
                bb1 /= 2;
                bb2 = B2 / 1000.0;
                bb2 /= 2;
                //给定区间的侧面积为
                mm = Math.Round(Math.Sqrt((bb2 - bb1) * (bb2 - bb1) + HH * HH), 3);
                str = "(3.14*" + bb2.ToString() + "+3.14*" + bb1.ToString() + ")*" + mm.ToString();
            }
            else
            {
                // The uniform case uses the diameter directly: 3.14*D*H.
                double bbb = B1 / 1000.0;
                str = "3.14*" + bbb.ToString() + "*" + HH.ToString();
            }
            mm_cross = GetCross_M(Cross_Left,B1, B2) + GetCross_M(Cross_Right, B1, B2) +
                             GetCross_M(Cross_Top, H1,H2) + GetCross_M(Cross_Down,H1,H2);
            if (mm_cross > 0)
            {
                str = str + "-" + mm_cross.ToString();
            }
            if (T_Template != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                    str += T_Template;
                else
                    str = str + "+" + T_Template;
            }
            return str;
        }
        public double GetCross_V(string p_Cross,int p_B,int p_B1,int p_B2)
        {
            double str = 0;
            //(a_left*b_left+a_right*b_right+SQRT(a_left*b_left*a_right*b_right))*l/3
            int xxx = Project.clsPub.GetNumberByString(p_Cross, '*', 0);
            int xxy = Project.clsPub.GetNumberByString(p_Cross,'*',1);
            if (xxx>0&&xxy>0)
            {
                // Flared case: a wedge whose end faces are l_B times the width and l_a_right times
                // the width, combined with the frustum formula over length xxy.
                if (p_B2 > p_B1)
                {
                    double l_B;double l_a_right, l_b_right, l_Sub, l_T;
                    double l_a_left, l_b_left;
                    //计算左右的a
                    l_B = 0;
                    // p_B2/2 and p_B/2 are integer divisions done before the /1000.0.
                    l_a_right = p_B2 / 2 / 1000.0 + p_B / 2 / 1000.0;
                    // l_B runs linearly from the p_B2 end at xxy=0 to the p_B1 end at xxy=H_D,
                    // each plus half p_B. The interpolation term stays in integers until the final
                    // /1000.0. A length at or beyond H_D is capped to H_D.
                    if (xxy < H_D)
                    {
                        l_B = p_B1 / 2 / 1000.0 + p_B / 2 / 1000.0 +
                            (p_B2 - p_B1) / 2 * (H_D - xxy) / H_D / 1000.0;
                    }
                    else 
                    {
                        l_B = p_B1 / 2 / 1000.0 + p_B / 2 / 1000.0;
                        xxy = H_D;
                    }
                    l_b_left = xxx/1000.0;
                    l_a_left = (double)xxy/1000.0;
                    l_T = l_B * l_b_left;
                    l_Sub = l_a_right * l_b_left;

                    // Example: p_B=0, p_B1=400, p_B2=800, H_D=600 and "300*200" give l_a_right=0.4
                    // and l_B=0.2+0.133=0.333. The end areas are 0.0999 and 0.12, and
                    // (0.0999+0.12+0.1095)*0.2/3 rounds to 0.022.
                    str = (l_T + l_Sub + System.Math.Sqrt(l_T * l_Sub)) * l_a_left / 3;
                }
                else
                {


                    // Uniform case: a box of half B1 plus half B (both integer halves), times the
                    // width, times the capped length.
                    if (xxy > H_D)
                    {
                        xxy = H_D;
                    }

                    double l_B = (double)(p_B1 / 2 + p_B / 2) / 1000.0;
                    str = l_B * (double)xxx / 1000.0 * (double)xxy / 1000.0;
                }
            }

            return System.Math.Round(str, 3);
        }
        public double GetCross_V(string p_Cross_Left,string p_Cross_Right,int p_B,int p_B1,int p_B2)
        {
            // When both sides are given, each is computed with p_B=0. A single side includes half
            // of p_B in its depth. With neither side set, the result is 0.
            if ((p_Cross_Left!="")&&(p_Cross_Right!=""))
            {
                return GetCross_V(p_Cross_Left, 0, p_B1, p_B2) + GetCross_V(p_Cross_Right, 0, p_B1, p_B2);
            }
            else if (p_Cross_Left != "")
            {
                return GetCross_V(p_Cross_Left, p_B, p_B1, p_B2);
            }
            else if (p_Cross_Right != "")
            {
                return GetCross_V(p_Cross_Right, p_B, p_B1, p_B2);
            }
            return 0;
        }
        public double GetCross_M(string p_Cross,int p_B1,int p_B2)
        {
            double mm_str_M = 0;
            int l_a = Project.clsPub.GetNumberByString(p_Cross, '*', 0);
            int l_b = Project.clsPub.GetNumberByString(p_Cross, '*', 1);
            if (l_a > 0 && l_b > 0)
            {
                // The length along the face is capped at the segment height.
                if (l_b > H_D)
                {
                    l_b = H_D;
                }
                if (p_B2 > p_B1)
                {
                    double l_h = (double)l_b / 1000.0;
                    // The face angle is atan(H_D / half the growth), with the half taken by
                    // integer division; dividing l_b by its sine gives the length along the slope.
                    // Example: H_D=300 and growth 800 give tan=0.75 and sin=0.6, so l_b=300 yields
                    // 0.5 and l_a=200 yields an area of 0.1.
                    double l_Len = (double)H_D / (double)((p_B2 - p_B1)/2);
                    l_Len = Math.Atan(l_Len);
                    double l_L = Math.Round((double)l_b / Math.Sin(l_Len) / 1000.0, 3);
                    mm_str_M = (double)(l_a / 1000.0) * l_L;
                }
                else 
                {
                    // Non-flared face: a plain rectangle of the two numbers.
                    mm_str_M = (double)(l_a / 1000.0) * (double)(l_b / 1000.0);

                }

            }
            return Math.Round(mm_str_M, 3);
        }
    }
}
