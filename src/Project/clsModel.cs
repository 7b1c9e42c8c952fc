/*
 * Turns an icon definition string into rebar data or into formula text for wall-limb sections,
 * choosing the work by the exact name that clsIco reports. GetSingleJ reads the named parameters
 * of a bar shape and adjusts them for cover, anchorage and hook lengths. It fills a clsSingleJ
 * with a shape code from clsPub.GetJCode and, for the straight, anchored, bent and strong-bend
 * shapes, a Wffs text. IsGuJ returns 1 for four hoop and tie names. The three wall-limb methods
 * convert millimetres to metres and join area or length terms, and in two of them per-limb Y flags
 * compared with p_Out choose which limbs are written. The methods are static, keep no shared
 * state, and each builds its own clsIco.
 */
using System;
using PE.Ico;
using System.Collections;
using PE;

//model类
namespace Project
{
    /// <summary>
    /// Turns a bar-shape icon definition into shape codes and length formulas. It also builds area
    /// and length formula strings for wall-limb cross-sections.
    /// </summary>
    public class clsModel
    {
        /// <summary>
        /// The class has no fields, so this constructor sets nothing; every method below is static
        /// and is called without an instance.
        /// </summary>
        public clsModel()
        {
            
        }
        /// <summary>
        /// 获取钢筋信息
        /// </summary>
        /// <param name="p_modelStr"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_Dia"></param>
        /// <param name="p_Rate"></param>
        /// <param name="p_MaoWffs"></param>
        /// <param name="p_MaoValue"></param>
        /// <returns></returns>
        public static PE.GJ.clsSingleJ GetSingleJ(string p_modelStr, int p_BHC, double p_Dia, string p_Rate, string p_MaoWffs, int p_MaoValue)
        {
            // These locals are shared slots whose meaning changes per branch: m_left2 holds B1 in
            // the anchored shapes, H in the rectangular hoop, and the hook length by the end of
            // 梯形筋2, while m_right and m_left swap roles between shapes. Read each branch on its
            // own and do not assume a slot keeps one meaning across branches.
            int m_len = 0;//长度
            int m_len1 = 0;//第一边
            int m_len2 = 0;//第二边
            int m_left = 0;//左邊弯钩或者平直
            int m_right = 0;//右边弯钩
            int m_left2 = 0;//左边弯钩
            int m_right2 = 0;//右边弯钩
            // m_gj receives the d-substituted hook expression in the 弯起筋, 梯形筋2, 梯形筋3 and 梯形筋4
            // branches; in every other branch it stays 0.
            int m_gj = 0;
            // The result object is created before dispatch, so a name that matches no branch still
            // returns an object; only the 转角加筋 branch replaces it with one built by clsCaleJ.
            PE.GJ.clsSingleJ m_obj = new PE.GJ.clsSingleJ();
            // Every parameter below is fetched from this object by its name through GetParaValue,
            // which hands back text; each branch then converts it with ToInt, with or without a
            // CalExpression step first.
            clsIco m_ico = new clsIco(p_modelStr);

            // Dispatch is by exact icon name, so a renamed shape in the icon data falls through to
            // the empty result.
            if (m_ico.Name == "长度模型(直筋)")
            {
                // L is passed through CalExpression before ToInt, so it may be written as an
                // expression text; from here on the arithmetic is whole-number int arithmetic.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));

                // The displayed formula is built from L before cover is removed, so it must be set
                // before the next line changes m_len. For example, L=3000 and cover 25 give the
                // text "3000-2*25" and a length of 2950.
                m_obj.Wffs = m_len + "-2*" + p_BHC;
                // Only this reduced value reaches GetJCode, while the text keeps the pre-cover L,
                // so the code and Wffs describe the same 2950 in two forms.
                m_len = m_len - 2 * p_BHC; //总长
                // A rate level of 1 selects the seismic shape code, and every other level the
                // non-seismic one. The same rule repeats in each branch below.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("001", m_len);  //抗震（一级）
                else
                    m_obj.Code = clsPub.GetJCode("000", m_len);  //非抗震
            }
            else if (m_ico.Name == "长度模型(直筋.两端锚固)")//当该按钮上的筋形是“长度模型（直筋.两端锚固）”时
            {
                // The text uses p_MaoWffs while the number uses p_MaoValue, so the caller must
                // pass the same anchorage in both forms for the text and the code to agree. No
                // cover is taken off: L=3000 with an anchorage of 500 gives a length of 4000.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                // The anchorage goes onto both ends in full, with no room check, unlike the 两端锚固
                // shape that checks B1 and B2.
                m_obj.Wffs = m_len + "+2*" + p_MaoWffs;
                m_len = m_len + p_MaoValue * 2; //总长
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("001", m_len);  //抗震（一级）
                else
                    m_obj.Code = clsPub.GetJCode("000", m_len);  //非抗震
            }
            else if (m_ico.Name == "长度模型(直筋.一端锚固)")//当该按钮上的筋形是“长度模型（直筋.一端锚固）”时
            {
                // Only one anchorage is added and no cover is removed. For example, L=3000 with
                // p_MaoValue 400 gives a straight length of 3400 for the 001 or 000 code.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                m_obj.Wffs = m_len + "+" + p_MaoWffs ;
                m_len = m_len + p_MaoValue; //总长

                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("001", m_len);  //抗震（一级）
                else
                    m_obj.Code = clsPub.GetJCode("000", m_len);  //非抗震
            }
            else if (m_ico.Name == "长度模型(弯折)")
            {
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));//变成int
                // H is passed straight to ToInt without the CalExpression step used for L, so it
                // is read as a plain number rather than as an expression.
                m_len1 = clsPub.ToInt(m_ico.GetParaValue("H"));
                // The two hooked legs are H less two covers each. For example, L=2000, H=300 and
                // cover 25 give 1950 across and 250 per leg.
                m_obj.Wffs = m_len + "-2*" + p_BHC + "+2*(" + m_len1 + "-2*" + p_BHC + ")";
                // m_left is the horizontal run less both covers, while m_right and m_len1 both end
                // up holding H less two covers. The same leg value is therefore sent twice, once
                // as each hooked leg, and with the example above the code receives 1950, 250 and
                // 250.
                m_left = m_len - 2 * p_BHC;
                m_right = m_len1 - 2 * p_BHC;
                m_len1 = m_len1 - 2 * p_BHC;
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                {
                    // 250 and 210 take three lengths in the order run, first leg, second leg; the
                    // 两端锚固 and 两端强弯 shapes below use the same order.
                    m_obj.Code = clsPub.GetJCode("250", m_left, m_right, m_len1);
                }
                else
                {
                    m_obj.Code = clsPub.GetJCode("210", m_left, m_right, m_len1);
                }
            }
            else if (m_ico.Name == "长度模型(两端锚固)")
            {
                // L goes through CalExpression like the straight shapes; the anchorage is then
                // added at each end, in part or in full, according to the room B1 and B2 leave.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                // B1 and B2 are converted with ToInt only, like H in the bent shape.
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("B1"));
                m_right2 = clsPub.ToInt(m_ico.GetParaValue("B2"));
                // This text always shows the full anchorage at both ends. How the anchorage is
                // split between straight run and bent leg below shows up only in the code lengths,
                // not in Wffs.
                m_obj.Wffs = m_len + "+2*" + p_MaoWffs;
                // B1 is the room at the first end: the anchorage runs straight for at most B1
                // minus cover, and any excess becomes a bent leg. For example, with B1=200, cover
                // 25 and anchorage 400, 175 is added to the straight run and a leg of 225 remains.
                if (p_MaoValue > m_left2 - p_BHC)
                {

                    m_len = m_len + m_left2 - p_BHC;
                    // The bent leg from the B1 end is stored in m_right and the B2 leg in m_left.
                    // The names are crossed, so the code choice below reads them as two unnamed
                    // legs.
                    m_right = p_MaoValue - (m_left2 - p_BHC);
                }
                else
                {
                    // The anchorage fits within B1 less cover, so all of it stays straight. An
                    // anchorage exactly equal to B1 less cover also lands here, because the test
                    // above is a strict greater-than.
                    m_len = m_len + p_MaoValue;
                    // m_right is set to 0 explicitly so that the code choice below sees no leg at
                    // this end.
                    m_right = 0;
                }

                // The B2 end follows the same rule, with its own budget of B2 minus cover. After
                // both ends, m_len holds L plus the straight parts of both anchorages.
                if (p_MaoValue > m_right2 - p_BHC)
                {
                    // With B2=300, cover 25 and anchorage 400, 275 joins the straight run and
                    // m_left gets a leg of 125.
                    m_len = m_len + m_right2 - p_BHC;
                    m_left = p_MaoValue - (m_right2 - p_BHC);
                }
                else
                {
                    // When the anchorage fits at the B2 end it all stays straight, and m_left is 0
                    // so no leg is reported for this end.
                    m_len = m_len + p_MaoValue;
                    m_left = 0;
                }
                // m_len2 is a copy of the finished straight length and is the first value of every
                // code below. Continuing the examples, L=3000 with both ends spilling gives
                // 3000+175+275=3450.
                m_len2 = m_len;

                // The shape code depends on how many ends spill into a bent leg. Two legs give a
                // three-length code, one leg a two-length code, and none a plain straight bar. A
                // leg of exactly zero counts as no leg.
                if (m_right > 0 && m_left > 0)
                {
                    // With both ends spilling, the code receives 3450, 225 and 125 in that order,
                    // the B1 leg before the B2 leg.
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                    {
                        m_obj.Code = clsPub.GetJCode("250", m_len2, m_right, m_left);
                    }
                    else
                    {
                        m_obj.Code = clsPub.GetJCode("210", m_len2, m_right, m_left);
                    }
                }
                else if (m_right > 0 )//右边有锚固，左边没有
                {
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                    {
                        // Only the B1 end has a leg, so 118 or 115 is given the straight length
                        // and that one leg.
                        m_obj.Code = clsPub.GetJCode("118", m_len2, m_right);
                    }
                    else
                    {
                        m_obj.Code = clsPub.GetJCode("115", m_len2, m_right);
                    }
                }
                else if (m_left > 0)
                {
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                    {
                        // Only the B2 end has a leg. The same 118 or 115 code is used as for a B1
                        // leg, so the code does not record which end carries it.
                        m_obj.Code = clsPub.GetJCode("118", m_len2, m_left);
                    }
                    else
                    {
                        m_obj.Code = clsPub.GetJCode("115", m_len2, m_left);
                    }
                }
                else
                {
                    // Neither end spills, so the whole bar is straight and gets the plain straight
                    // codes, with a length of L plus both full anchorages.
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                        m_obj.Code = clsPub.GetJCode("001", m_len2);  //抗震（一级）
                    else
                        m_obj.Code = clsPub.GetJCode("000", m_len2);  //非抗震
                }
            }
            else if (m_ico.Name == "长度模型(一端锚固)")
            {
                // Only L and B1 are read for the one-end shape; no B2 value is involved.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("B1"));
                m_obj.Wffs = m_len + "+" + p_MaoWffs;
                // This is the same budget as the two-end case, applied to the B1 end only. With
                // L=3000, B1=300, cover 25 and anchorage 250, the bar fits straight and is 3250
                // long with no leg.
                if (p_MaoValue > m_left2 - p_BHC)
                {

                    // If the anchorage exceeds B1 less cover, the straight part gets B1 less cover
                    // and the rest becomes the single leg in m_right. For example, B1=200, cover
                    // 25 and anchorage 400 give 175 straight and a leg of 225.
                    m_len = m_len + m_left2 - p_BHC;
                    m_right = p_MaoValue - (m_left2 - p_BHC);
                }
                else
                {
                    m_len = m_len + p_MaoValue;
                    m_right = 0;
                }
                // m_len2 is L plus either the full anchorage or B1 less cover, depending on the
                // test above.
                m_len2 = m_len;

                // A positive leg picks the two-length bent codes, and a zero leg, as in the 3250
                // example, picks the plain straight codes.
                if (m_right > 0)
                {
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                        m_obj.Code = clsPub.GetJCode("118", m_len2, m_right);  //抗震（一级）
                    else
                        m_obj.Code = clsPub.GetJCode("115", m_len2, m_right);  //非抗震
                }
                else
                {

                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                        m_obj.Code = clsPub.GetJCode("001", m_len2);  //抗震（一级）
                    else
                        m_obj.Code = clsPub.GetJCode("000", m_len2);  //非抗震
                }
            }
            else if (m_ico.Name == "长度模型(两端强弯)")
            {
                // The strong-bend shapes read L as an expression and keep the hook formula M as
                // text, for use in both Wffs and evaluation.
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                // M is read as raw text and does not go through CalExpression until d has been
                // substituted in it.
                string m_wffs = m_ico.GetParaValue("M");
                // Wffs keeps the hook formula unevaluated, so the report shows it in terms of d.
                m_obj.Wffs = m_len + "-2*" + p_BHC + "+2*" + m_wffs;
                // The substitution list holds one parameter named d whose value is the bar
                // diameter as text, and GetWffsBySwapPara receives this list together with the
                // formula. The same setup repeats in each branch that evaluates a d-based formula.
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);
                // M is a hook formula written in terms of d. d is replaced by the bar diameter
                // before evaluation, so the hook length scales with the bar. For example, a
                // formula of 6.25*d with d=20 gives 125.
                int m_wan = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_wffs)));
                // Two covers are taken from the length here, as in the displayed formula, so the
                // code and the Wffs text agree.
                m_len = m_len - 2 * p_BHC;
                // The same hook value goes into both hook slots. With L=3000, cover 25, d=20 and a
                // 6.25*d hook, the code gets 2950, 125 and 125.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("250", m_len, m_wan, m_wan); //抗震（一级）
                else
                    m_obj.Code = clsPub.GetJCode("210", m_len, m_wan, m_wan);  //非抗震
            }
            else if (m_ico.Name == "长度模型(一端强弯)")
            {
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                string m_wffs = m_ico.GetParaValue("M");//获取参数中的强弯公式
                m_right2 = clsPub.ToInt(m_ico.GetParaValue("B2"));
                // Wffs shows L less two covers plus one copy of the hook formula, left
                // unevaluated.
                m_obj.Wffs = m_len + "-2*" + p_BHC + "+" + m_wffs;
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);
                // The hook value is computed the same way as in the two-end strong-bend shape.
                int m_wan = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_wffs)));
                // The length passed to the code has one cover removed, so L=3000 with cover 25
                // gives 2975.
                m_len = m_len - p_BHC;
                // A single hook gives the two-length 118 or 115 codes, with the straight length
                // first and the hook second.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("118", m_len, m_wan); //抗震（一级）
                else
                    m_obj.Code = clsPub.GetJCode("115", m_len, m_wan);  //非抗震
            }

            else if (m_ico.Name == "长度模型(矩形箍)")
            {
                // B and H are the two sides of the rectangular hoop and are read as plain numbers
                // with ToInt.
                m_len1 = clsPub.ToInt(m_ico.GetParaValue("B"));//b
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("H"));//h
             // Both sides of the hoop go through the same per-side length rule, with b and h
             // handled separately.
             m_len = clsPub.GetLen_rectangleGuJ(m_len1,p_BHC,p_Dia);

               m_len2 = clsPub.GetLen_rectangleGuJ(m_left2,p_BHC,p_Dia);

                    // Code 300 takes the b-side and h-side values in that order. No rate check is
                    // made, so the hoop gets code 300 whatever p_Rate is, and the same holds for
                    // the other hoop and tie shapes below.
                    m_obj.Code = clsPub.GetJCode("300", m_len, m_len2);


            }
            else if (m_ico.Name == "长度模型(多支矩形箍)")
            {
                // B and H are read as in the plain hoop, and N and Z feed the b-side calculation
                // below.
                m_len1 = clsPub.ToInt(m_ico.GetParaValue("B"));//b
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("H"));
                int m_Ranks = clsPub.ToInt(m_ico.GetParaValue("N"));
                int m_changji = clsPub.ToInt(m_ico.GetParaValue("Z"));
                // This is the drawing scale between the icon's limb spacing and the real spacing.
                // It is fixed at 20 for this shape.
                double m_bcb = 20.0;                              //标尺：当前箍筋图纸大小的形状的间距/实际箍筋形状间距
                // The b side is worked out by GetB_GuJ from B, cover, Z, N, the fixed scale and
                // the diameter.
                m_len = clsPub.GetB_GuJ(m_len1,p_BHC,m_changji,m_Ranks,m_bcb,p_Dia);
                // The h side uses the same per-side call as the plain hoop and ignores N and Z, so
                // a change in the limb count alters only the b-side value.
                m_len2 = clsPub.GetLen_rectangleGuJ(m_left2, p_BHC, p_Dia);
                m_obj.Code = clsPub.GetJCode("300", m_len, m_len2);
            }
            else if (m_ico.Name == "长度模型(圆形箍)")
            {
                // The d substitution list is built first because the lap formula DaJie is written
                // in terms of d.
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);

                // The icon's own d parameter is a separate value from the substitution entry d,
                // which carries p_Dia. It is read with ToInt and goes through GetLen_rectangleGuJ
                // as a single side.
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("d"));//箍筋直径
                // The lap length formula is evaluated with d set to the bar diameter, and it
                // becomes the second value of the code.
                m_right2 = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_ico.GetParaValue("DaJie"))));//搭接长度
                m_len = clsPub.GetLen_rectangleGuJ(m_left2,p_BHC,p_Dia);
                m_len2 = m_right2;
                // Code 007 takes the hoop value and the lap length in that order; m_len2 is only a
                // copy of m_right2.
                m_obj.Code = clsPub.GetJCode("007", m_len, m_len2);
            }
            else if (m_ico.Name == "长度模型(拉接筋)")
            {
                // The tie bar's single dimension A goes through the same per-side hoop call and
                // becomes the only value of code 002.
                m_left2 = clsPub.ToInt(m_ico.GetParaValue("A"));
                m_len = clsPub.GetLen_rectangleGuJ(m_left2,p_BHC,p_Dia);
                m_obj.Code = clsPub.GetJCode("002", m_len);
            }
            else if (m_ico.Name == "长度模型(弯起筋)")
            {
                // L1, L and H are all expressions converted to ints before the geometry below uses
                // them.
                m_len1 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L1")));//变成int
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L")));
                m_left2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("H")));
                // Angle stays as text and is handed directly to TAN and SIN, so the icon must hold
                // it in whatever form those helpers accept.
                string m_Angle = m_ico.GetParaValue("Angle");
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);

                string m_Wan = m_ico.GetParaValue("W");
                // The W formula is the hook term; after d substitution its int value decides
                // between the hooked and plain codes below.
                m_gj = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_Wan)));//弯数
                // This is the horizontal shift of the sloped leg: the clear height (H minus twice
                // the cover) divided by the tangent of the bend angle. It is removed twice, once
                // per slope, from the top length on the next line.
                int m_baocun = clsPub.ROUND((m_left2 - 2 * p_BHC) / clsPub.TAN(m_Angle));//保存值,为2个相似直角三角形移边的值，为最终上面长度减去的值
                // Top straight = L minus both end flats (L1 each) minus both slope shifts. For
                // example, L=4000, L1=500 and a shift of 300 give 2400.
                m_left = clsPub.ROUND(m_len - (2 * m_len1)-2*m_baocun);
                // The sloped leg is the clear height over the sine of the angle, so its length
                // grows as the angle flattens. A zero angle is not guarded here.
                m_right = clsPub.ROUND((m_left2 - 2 * p_BHC) / clsPub.SIN(m_Angle));
                // Both sloped legs have the same length, so m_len2 repeats m_right as the second
                // slope.
                m_len2 = m_right;
                // The end flats lose one cover each, because only their outer end meets the
                // concrete face.
                m_left2 = m_len1 - p_BHC;
                // m_left2 and m_right2 are reused here, changing from H to the two end flats; H is
                // not needed after the slope calculations above.
                m_right2 = m_len1 - p_BHC;
                // The hook term W is evaluated with d set to this bar's diameter. Any positive
                // result selects the seven-length hooked codes, otherwise the five-length codes
                // without hooks.
                if (m_gj>0)//有无弯钩
                {
                    // The same hook value fills both hook slots.
                    int m_len31 = m_gj;
                    int m_len32 = m_gj;
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                    { 
                        // The code order is top straight, first slope, second slope, first flat,
                        // second flat, then the two hooks. With the earlier example the top is
                        // 2400, and each flat is L1 less cover, 475 for L1=500 and cover 25.
                        m_obj.Code = clsPub.GetJCode("601", m_left, m_right, m_len2, m_left2, m_right2, m_len31, m_len32);
                    }
                    else
                    {
                        m_obj.Code = clsPub.GetJCode("600", m_left, m_right, m_len2, m_left2, m_right2, m_len31, m_len32);
                    }
                }
                else //无弯钩
                {
                    if (App.clsFunction.GetJRate(p_Rate) == 1)
                    {
                        // Without hooks, the same five lengths are sent in the same order with 401
                        // or 400.
                        m_obj.Code = clsPub.GetJCode("401", m_left, m_right, m_len2, m_left2, m_right2);
                    }
                    else
                    {
                        m_obj.Code = clsPub.GetJCode("400", m_left, m_right, m_len2, m_left2, m_right2);
                    }
                }
            }
            else if (m_ico.Name == "长度模型(梯形筋1)")
            {
                // L0 is the bottom, B1 and B2 are the horizontal runs of the two sides and H is
                // the height; all four are converted from expressions to ints.
                m_len1 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L0")));//变成int
                m_left2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B1")));
                m_right2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B2")));
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("H")));
                // The slope angle of each side comes from atan(H/B), converted to degrees by
                // dividing by 3.14 and multiplying by 180. B1 or B2 of zero makes the ratio
                // infinite, so atan returns 90 degrees.
                double m_left1 = Math.Atan((double)m_len / (double)m_left2) / 3.14 * 180;//计算左边角度
                // The right angle uses B2 in the same formula as the left angle.
                double m_right1 = Math.Atan((double)m_len / (double)m_right2) / 3.14 * 180;//计算右边角度
                // The bottom is L0 less two covers, and m_len1 keeps the raw L0 unchanged.
                m_left = clsPub.ROUND(m_len1 - 2 * p_BHC);
                // The sloped side is its horizontal run divided by the cosine of the slope angle,
                // that is the hypotenuse, plus the anchorage value. For example, B1=300 and H=400
                // give about 500 + anchorage.
                m_right = clsPub.ROUND(m_left2 / clsPub.COS(m_left1)) + p_MaoValue;
                // The right side is B2 over the cosine of its angle plus the anchorage, so both
                // sloped sides get the full anchorage added.
                m_len2 = clsPub.ROUND(m_right2 / clsPub.COS(m_right1)) + p_MaoValue;
                // 207 or 206 take bottom, left side and right side in that order.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("207", m_left, m_right, m_len2);//一级抗震
                else
                    m_obj.Code = clsPub.GetJCode("206", m_left, m_right, m_len2);

            }
            else if (m_ico.Name == "长度模型(梯形筋2)")
            {
                // Trapezoid bar 2 repeats the bottom and side calculations of trapezoid bar 1 and
                // adds a hook term at each end.
                m_len1 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L0")));//变成int
                m_left2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B1")));
                m_right2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B2")));
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("H")));
                double m_left1 = Math.Atan((double)m_len / (double)m_left2) / 3.14 * 180;//计算左边角度
                double m_right1 = Math.Atan((double)m_len / (double)m_right2) / 3.14 * 180;//计算右边角度
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);

                string m_Wan = m_ico.GetParaValue("W");
                // W is evaluated with d set to the bar diameter, and the same value serves both
                // ends.
                m_gj = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_Wan)));//弯数
                m_left = clsPub.ROUND(m_len1 - 2 * p_BHC);
                m_right = clsPub.ROUND(m_left2 / clsPub.COS(m_left1)) + p_MaoValue;
                m_len2 = clsPub.ROUND(m_right2 / clsPub.COS(m_right1)) + p_MaoValue;
                // From here on m_left2 and m_right2 carry the hook length rather than B1 and B2.
                // The slope lengths must therefore be computed first, as they are above.
                m_left2 = m_gj;
                m_right2 = m_gj;
                // 401 or 400 are the codes the hookless bent-up bar also uses, here filled with
                // bottom, left side, right side and two hooks.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("401", m_left, m_right, m_len2, m_left2, m_right2);//一级抗震
                else
                    m_obj.Code = clsPub.GetJCode("400", m_left, m_right, m_len2, m_left2, m_right2);


            }
            else if (m_ico.Name == "长度模型(梯形筋3)")
            {
                // Trapezoid bar 3 has a single sloped side: L0 is the bottom, B its horizontal run
                // and H the height.
                m_len1 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L0")));//变成int
                m_left2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B")));
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("H")));
                // The single angle comes from H and B by the same atan rule as in the other
                // trapezoid shapes.
                double m_left1 = Math.Atan((double)m_len / (double)m_left2) / 3.14 * 180;//计算左边角度
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);

                string m_Wan = m_ico.GetParaValue("M");
                // The hook formula here comes from M, not from W as in trapezoid bar 2.
                m_gj = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_Wan)));//弯数
                // The bottom again loses two covers while m_len1 keeps L0.
                m_left = clsPub.ROUND(m_len1 - 2 * p_BHC);
                // In this shape the hook value takes the second length slot, and the single sloped
                // side takes the third.
                m_right = m_gj;
                // Only the sloped side gets the anchorage; the hook slot holds the bare hook
                // value.
                m_len2 = clsPub.ROUND(m_left2 / clsPub.COS(m_left1)) + p_MaoValue;
                // 217 or 216 take bottom, hook and sloped side in that order.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("217", m_left, m_right, m_len2);//一级抗震
                else
                    m_obj.Code = clsPub.GetJCode("216", m_left, m_right, m_len2);
            }
            else if (m_ico.Name == "长度模型(梯形筋4)")
            {
                // Trapezoid bar 4 is trapezoid bar 3 with a second hook at the other end.
                m_len1 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("L0")));//变成int
                m_left2 = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("B")));//右边宽度
                m_len = clsPub.ToInt(clsPub.CalExpression(m_ico.GetParaValue("H")));//高度
                double m_left1 = Math.Atan((double)m_len / (double)m_left2) / 3.14 * 180;//计算右边边角度
                ArrayList m_paraList = new ArrayList();
                PE.Para.clsBasePara m_para = new PE.Para.clsBasePara();
                m_para.Name = "d";
                m_para.Value = p_Dia.ToString();
                m_paraList.Add(m_para);

                string m_Wan = m_ico.GetParaValue("M");//右边弯数参数
                // M is evaluated with d as the bar diameter and ends up in the second code slot.
                m_gj= clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_Wan)));//右边弯数值
                string m_WanBak = m_ico.GetParaValue("W");//左边弯数参数
                // W gives the hook at the other end. It is evaluated with the same d substitution
                // as M and passed as the fourth length.
                m_right2 = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(m_paraList, m_WanBak)));//左边弯数值

                // The bottom is L0 less two covers, as in the other trapezoid shapes.
                m_left = clsPub.ROUND(m_len1 - 2 * p_BHC);//左边边=直筋长度-2倍保护
           
                m_right = m_gj;//右边弯头值
                // The sloped side follows the same hypotenuse-plus-anchorage rule as the other
                // trapezoid shapes.
                m_len2 =clsPub.ROUND(m_left2/ clsPub.COS(m_left1))+p_MaoValue;
                // 324 or 323 take four lengths: bottom, M hook, sloped side and W hook.
                if (App.clsFunction.GetJRate(p_Rate) == 1)
                    m_obj.Code = clsPub.GetJCode("324", m_left, m_right, m_len2, m_right2);//一级抗震
                else 
                    m_obj.Code = clsPub.GetJCode("323", m_left, m_right, m_len2, m_right2);//非抗震

            }
            else if (m_ico.Name == "长度模型(转角加筋)")
            {
                // W1 and W2 are read with ToInt only, and M stays as text for clsCaleJ.
                int m_len31= clsPub.ToInt(m_ico.GetParaValue("W1"));//弯钩一
                int m_len32 = clsPub.ToInt(m_ico.GetParaValue("W2"));//弯钩二
                string m_MLength = m_ico.GetParaValue("M");
                // Only the diameter and rate are put on the tag object. p_BHC, p_MaoWffs and
                // p_MaoValue are not passed to clsCaleJ from this branch, and no GetJRate test is
                // made here.
                PE.GJ.clsTagJ m_TagJ = new PE.GJ.clsTagJ();
                m_TagJ.Dia = p_Dia;
                m_TagJ.Rate = p_Rate;

                PE.Format.clsCaleInfo p_CalInfo= new PE.Format.clsCaleInfo();
                // This shape is worked out entirely by clsCaleJ, and its result replaces the
                // object built at the top. The calc info passed in is new and empty.
                m_obj=clsCaleJ.GetSingleJQLMoreJ(m_TagJ, m_MLength, m_len31, m_len32, p_CalInfo);
                
                
            }

            // An icon name matching no branch returns an object with no Code or Wffs set.
            return m_obj;
        }


        /// <summary>
        /// 是否箍筋
        /// </summary>
        /// <param name="p_modelStr"></param>
        /// <returns></returns>
        public static int IsGuJ(string p_modelStr)
        {
            // Only the name is used; no parameters are read.
            clsIco m_ico = new clsIco(p_modelStr);
            // The flag starts at 0, so any name other than the four listed returns 0. The four
            // names are the hoop and tie shapes that GetSingleJ codes without a rate check.
            int m_isGuJ = 0;

            if (m_ico.Name == "长度模型(矩形箍)")
            {
                m_isGuJ = 1;
            }
            else if (m_ico.Name == "长度模型(圆形箍)")
            {
                m_isGuJ = 1;
            }
            else if (m_ico.Name == "长度模型(多支矩形箍)")
            {
                m_isGuJ = 1;
            }
            else if (m_ico.Name == "长度模型(拉接筋)")
            {
                m_isGuJ = 1;
            }

            return m_isGuJ;
        }

        /// <summary>
        /// 绘制墙身长度公式(箍筋)
        /// </summary>
        /// <param name="p_defineStr"></param>
        /// <returns></returns>
        public static string GetWffs_Area_QZ(string p_defineStr, int p_Out)
        {
            // The result stays empty when the name matches no branch or when no part's flag equals
            // p_Out, so callers get an empty string rather than null.
            string m_WffsStr = "";

            clsIco m_ico = new clsIco(p_defineStr);

            // All ten dimensions are read as plain ints whatever the shape, and each branch uses
            // only the ones its shape needs.
            int m_W1 = clsPub.ToInt(m_ico.GetParaValue("W1"));//右竖边宽
            int m_W2 = clsPub.ToInt(m_ico.GetParaValue("W2"));//上横边宽
            int m_W3 = clsPub.ToInt(m_ico.GetParaValue("W3"));//左竖边宽
            int m_W4 = clsPub.ToInt(m_ico.GetParaValue("W4"));//下横边宽
            int m_L_X = clsPub.ToInt(m_ico.GetParaValue("L_X"));//横边写
            int m_L_X1 = clsPub.ToInt(m_ico.GetParaValue("L_X1"));//横边竖边宽
            int m_L_X2 = clsPub.ToInt(m_ico.GetParaValue("L_X2"));//横边竖边写
            int m_L_Y = clsPub.ToInt(m_ico.GetParaValue("L_Y"));//竖边墙肢长
            int m_L_Y1 = clsPub.ToInt(m_ico.GetParaValue("L_Y1"));//竖边横边宽
            int m_L_Y2 = clsPub.ToInt(m_ico.GetParaValue("L_Y2"));//竖边横边长
            // Dimensions arrive in millimetres and are divided by 1000 to give metres. For
            // example, 2400 becomes 2.4, so the formula text is in metres.
            double m_W1Gap = m_W1 / 1000.0;
            double m_W2Gap = m_W2 / 1000.0;
            double m_W3Gap = m_W3 / 1000.0;
            double m_W4Gap = m_W4 / 1000.0;
            double m_L_XGap = m_L_X / 1000.0;
            double m_L_X1Gap = m_L_X1 / 1000.0;
            double m_L_X2Gap = m_L_X2 / 1000.0;
            double m_L_YGap = m_L_Y / 1000.0;
            double m_L_Y1Gap = m_L_Y1 / 1000.0;
            double m_L_Y2Gap = m_L_Y2 / 1000.0;

            // Both one-limb variants share the area L_X times W1, written only when flag Y equals
            // p_Out. For example, L_X=2500 and W1=250 give "2.5*0.25".
            if (m_ico.Name == "墙肢_一型" || m_ico.Name == "墙肢_一型1")
            {
                int m_flag_Y = clsPub.ToInt(m_ico.GetParaValue("Y"));
                if (m_flag_Y == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_W1Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_L型")
            {
                // Each Y flag belongs to one part of the L: Y1 the X limb less the corner, Y2 the
                // corner square, Y3 the Y limb less the corner. A part is written only when its
                // flag equals p_Out, so one call may return some parts and a call with another
                // p_Out the rest.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                if (m_flag_Y1 == p_Out)
                {
                    // Where two limbs overlap, the corner is taken off one of them so it is
                    // counted once. Here the X limb loses W2, and the corner square W2*W1 is added
                    // separately.
                    double m_temp = m_L_XGap - m_W2Gap;
                    m_WffsStr = m_temp.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {
                    // The first matching part is written bare, and later parts are prefixed with
                    // "+". This keeps the string from starting with an operator.
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                }
                // The Y limb is L_Y less W1, times W2. With L_X=1500, L_Y=1250, W1=250, W2=250 and
                // all flags equal to p_Out, the result is "1.25*0.25+0.25*0.25+1*0.25".
                if (m_flag_Y3 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_T型")
            {
                // Y1 marks the full X limb, which keeps the junction, and Y2 marks the stem L_Y
                // less W1, times W2.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));

                if (m_flag_Y1 == p_Out)
                {
                    // This first part assigns directly, since the string is still empty at this
                    // point.
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_T型1")
            {
                // T型1 splits the flange into L_X1 and L_X2. Y1 and Y2 mark those two flange
                // pieces, Y3 the junction square W1 by W2, and Y4 the stem L_Y less W1.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_X1Gap.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    // The second flange piece uses W3 as its thickness, so the two flange pieces
                    // may differ in thickness.
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X2Gap.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X2Gap.ToString() + "*" + m_W3Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_W1Gap.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W1Gap.ToString() + "*" + m_W2Gap.ToString();
                }
                // The stem is L_Y less W1, times W2, as in the plain T shape.
                if (m_flag_Y4 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap;

                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_S型")
            {
                // The S shape has five parts in order, flagged Y1 to Y5: top flange less junction,
                // top junction, middle limb, bottom junction and bottom flange less junction.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));
                int m_flag_Y5 = clsPub.ToInt(m_ico.GetParaValue("Y5"));

                if (m_flag_Y1 == p_Out)
                {
                    // The top flange L_X1 loses the web width W2 at the junction and is W1 thick.
                    double m_temp = m_L_X1Gap - m_W2Gap;
                    m_WffsStr = m_temp.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    // The middle limb of the S shape runs between both flanges, so both widths
                    // come off its length.
                    double m_temp = m_L_YGap - m_W1Gap-m_W3Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W2Gap.ToString();
                }
                if (m_flag_Y4 == p_Out)
                {

                    // The bottom junction square is W2 by W3, W3 being the bottom flange
                    // thickness.
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString() + "*" + m_W3Gap.ToString();
                }
                if (m_flag_Y5 == p_Out)
                {
                    // The bottom flange L_X2 loses W2 and is W3 thick, mirroring the top flange.
                    double m_temp = m_L_X2Gap - m_W2Gap;

                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W3Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_十字型")
            {
                // The cross shape and the end-column shapes only yield a formula for p_Out == 0.
                // Any other value gives an empty string.
                if (p_Out == 0)
                {
                    // Unlike the other branches, the subtraction L_Y-W1 is left in the text inside
                    // parentheses instead of being computed first. With L_X=2000, L_Y=1500 and
                    // W1=W2=250 this gives "2*0.25+0.25*(1.5-0.25)".
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_W1Gap.ToString() +
                        "+" + m_W2Gap.ToString() + "*(" + m_L_YGap.ToString() + "-" + m_W1Gap.ToString() + ")";
                }
            }
            else if (m_ico.Name == "墙肢_十字型1")
            {
                // None of the five terms here subtracts a width from a length, unlike the L, T and
                // S shapes.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));
                int m_flag_Y5 = clsPub.ToInt(m_ico.GetParaValue("Y5"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_X1Gap.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X2Gap.ToString() + "*" + m_W4Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X2Gap.ToString() + "*" + m_W4Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_Y1Gap.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_Y1Gap.ToString() + "*" + m_W3Gap.ToString();
                }
                if (m_flag_Y4 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString() + "*" + m_W1Gap.ToString();
                }
                if (m_flag_Y5 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_Y2Gap.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_Y2Gap.ToString() + "*" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_一型端柱")
            {
                // For the end-column shapes the area is the full L_X by L_Y rectangle with no
                // widths used, and all four end-column branches write the same text.
                if (p_Out == 0)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_L_YGap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_L型端柱")
            {
                if (p_Out == 0)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_L_YGap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_T型端柱")
            {
                if (p_Out == 0)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_L_YGap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_十字型端柱")
            {
                if (p_Out == 0)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_L_YGap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_弓型")
            {
                // 弓型 has three parts: Y1 is the first X run by W1, Y2 the connecting limb and Y3
                // the second X run by W2.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_W1Gap.ToString();

                }
                if (m_flag_Y2 == p_Out)
                {
                    // The connecting limb loses both run thicknesses W1 and W2 and is W3 thick.
                    // With L_Y=1500, W1=250 and W2=250 its length is 1.
                    double m_temp = m_L_YGap - m_W1Gap - m_W2Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W3Gap.ToString();

                }
                if (m_flag_Y3 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_L_XGap.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_XGap.ToString() + "*" + m_W2Gap.ToString();

                }
            }
            else if (m_ico.Name == "墙肢_弓型1")
            {
                // 弓型1 adds a part under Y2, L_X1 by W4, and moves the connecting limb and the
                // second run to Y3 and Y4.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString() + "*" + m_W1Gap.ToString();

                }
                if (m_flag_Y2 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X1Gap.ToString() + "*" + m_W4Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X1Gap.ToString() + "*" + m_W4Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap - m_W2Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString() + "*" + m_W3Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString() + "*" + m_W3Gap.ToString();

                }
                if (m_flag_Y4 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_L_XGap.ToString() + "*" + m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_XGap.ToString() + "*" + m_W2Gap.ToString();

                }
            }

            // The joined text is returned as it is; nothing here evaluates it.
            return m_WffsStr;
        }

        /// <summary>
        /// 绘制墙身长度
        /// </summary>
        /// <param name="p_defineStr"></param>
        /// <returns></returns>
        public static string GetWffs_Len_QZ(string p_defineStr)
        {
            // Unlike the area and calculation-sheet methods, this one takes no p_Out, so every
            // recognised shape yields its whole formula.
            string m_WffsStr = "";

            clsIco m_ico = new clsIco(p_defineStr);

            // The W texts are kept as strings because the T, S, cross and 弓 branches split them on
            // '*' to read a suffix; the numeric widths come from ToInt on the whole text.
            string m_W1 = m_ico.GetParaValue("W1");
            string m_W2 = m_ico.GetParaValue("W2");
            string m_W3 = m_ico.GetParaValue("W3");
            string m_W4 = m_ico.GetParaValue("W4");

            int m_flag_W1 = clsPub.ToInt(m_W1);
            int m_flag_W2 = clsPub.ToInt(m_W2);
            int m_flag_W3 = clsPub.ToInt(m_W3);
            int m_flag_W4 = clsPub.ToInt(m_W4);

            int m_L_X = clsPub.ToInt(m_ico.GetParaValue("L_X"));
            int m_L_X1 = clsPub.ToInt(m_ico.GetParaValue("L_X1"));
            int m_L_X2 = clsPub.ToInt(m_ico.GetParaValue("L_X2"));
            int m_L_X3 = clsPub.ToInt(m_ico.GetParaValue("L_X3"));
            int m_L_Y = clsPub.ToInt(m_ico.GetParaValue("L_Y"));
            int m_L_Y1 = clsPub.ToInt(m_ico.GetParaValue("L_Y1"));
            int m_L_Y2 = clsPub.ToInt(m_ico.GetParaValue("L_Y2"));
            // Widths and runs are converted to metres in the same way as in the area method.
            double m_W1Gap = m_flag_W1 / 1000.0;
            double m_W2Gap = m_flag_W2 / 1000.0;
            double m_W3Gap = m_flag_W3 / 1000.0;
            double m_W4Gap = m_flag_W4 / 1000.0;
            double m_L_XGap = m_L_X / 1000.0;
            double m_L_X1Gap = m_L_X1 / 1000.0;
            double m_L_X2Gap = m_L_X2 / 1000.0;
            double m_L_X3Gap = m_L_X3 / 1000.0;
            double m_L_YGap = m_L_Y / 1000.0;
            double m_L_Y1Gap = m_L_Y1 / 1000.0;
            double m_L_Y2Gap = m_L_Y2 / 1000.0;

            // The one-limb length is twice L_X plus W1 once, so L_X=2500 and W1=250 give
            // "2*2.5+0.25".
            if (m_ico.Name == "墙肢_一型")
            {
                m_WffsStr = "2*" + m_L_XGap.ToString() + "+" + m_W1Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_一型1")
            {
                // The 一型1 variant leaves the width out and writes only twice L_X.
                m_WffsStr = "2*" + m_L_XGap.ToString();
            }
            else if (m_ico.Name == "墙肢_L型")
            {
                // The L shape writes four runs: L_X, L_Y, L_X less W2 and L_Y less W1. With
                // L_X=1500, L_Y=1250 and W1=W2=250 the text is "1.5+1.25+1.25+1".
                m_WffsStr = m_L_XGap.ToString() + "+" + m_L_YGap.ToString();


                double m_temp = m_L_XGap - m_W2Gap;
                m_WffsStr = m_WffsStr + "+" + m_temp.ToString();


                m_temp = m_L_YGap - m_W1Gap;
                m_WffsStr = m_WffsStr + "+" + m_temp.ToString();


            }
            else if (m_ico.Name == "墙肢_T型")
            {
                // The T shape starts from twice the sum of L_X and L_Y, with the parentheses kept
                // in the text, and then subtracts the widths chosen by the suffixes below.
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")";
                // The text after '*' in W1 picks the side: 0 drops the width, 1 keeps it once, and
                // any other suffix, or none, subtracts it twice.
                string[] m_wffs = m_W1.Split('*');//拆分横边竖横边宽
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;//横边外侧为外侧
                }
                else if (m_wffs.Length == 2 &&clsPub.ToInt(m_wffs[1]) == 1)
                {
                    m_W1Gap = m_W1Gap;//横边内侧为内侧
                }
                else
                {
                    m_W1Gap = 2 * m_W1Gap;//内外为中心
                }
                string[] m_wffsN = m_W2.Split('*');//拆分坚边竖边宽
                // W2 is only dropped on a suffix of 0. Otherwise it is subtracted once, even
                // without a suffix.
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;//竖边外侧为外侧
                }
               
                // A width is subtracted only when positive, so a dropped or zero width adds no
                // "-0" to the text.
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                // When both suffixes are 0, both widths were zeroed and the text is the bare
                // doubled sum.
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_T型1")
            {
                // The total width of T型1 is both flange lengths plus the web width W2. For
                // example, 0.6+0.2+0.6 gives 1.4.
                double m_temp = m_L_X1Gap + m_W2Gap + m_L_X2Gap;
                m_WffsStr = "2*(" + m_temp.ToString() + "+" + m_L_YGap.ToString() + ")";
                // Each of W1, W2 and W3 is zeroed only by a suffix of 0; any other text leaves it
                // to be subtracted once, so this shape has no doubled width as the T and cross
                // shapes can.
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                string[] m_wffsN = m_W2.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;
                }
                string[] m_wffsBak = m_W3.Split('*');
                if (m_wffsBak.Length == 2 && clsPub.ToInt(m_wffsBak[1]) == 0)
                {
                    m_W3Gap = 0;
                }
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();
                if (m_W3Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W3Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_S型")
            {
                // Each flange of the S shape loses W2 once for the web overlap, and the web height
                // counts twice.
                m_WffsStr = "2*(" + m_L_X1Gap.ToString() + "+" + m_L_X2Gap.ToString() + ")-2*"
                    + m_W2Gap.ToString() + "+2*" + m_L_YGap.ToString();
                // Only W1 and W3 are checked for a suffix here; W2 is already in the base text and
                // is never dropped.
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                string[] m_wffsN = m_W3.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W3Gap = 0;
                }

                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W3Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W3Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_十字型")
            {
                // Here both W1 and W2 follow the three-way suffix rule that only W1 follows in the
                // T shape, so either width may be subtracted twice.
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")";
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                else if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 1)
                {
                    m_W1Gap = m_W1Gap;
                }
                else
                {
                    m_W1Gap = 2 * m_W1Gap;
                }
                string[] m_wffsN = m_W2.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;
                }
                else if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 1)
                {
                    m_W2Gap = m_W2Gap;
                }
                else
                {
                    m_W2Gap = 2 * m_W2Gap;
                }
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_十字型1")
            {
                // m_temp1 is both X pieces plus W2, and m_temp2 both Y pieces plus W1. With
                // L_X1=500, L_X2=500, W2=250, L_Y1=500, L_Y2=750 and W1=250 the base text is
                // "2*(1.25+1.5)".
                double m_temp1 = m_L_X1Gap + m_L_X2Gap + m_W2Gap;
                double m_temp2 = m_L_Y1Gap + m_L_Y2Gap + m_W1Gap;
                m_WffsStr = "2*(" + m_temp1.ToString() + "+" + m_temp2.ToString() + ")";

                // All four widths then follow the two-way rule: a suffix of 0 drops the width,
                // anything else subtracts it once.
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                string[] m_wffsN = m_W2.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;
                }
                string[] m_wffsBak = m_W3.Split('*');
                if (m_wffsBak.Length == 2 && clsPub.ToInt(m_wffsBak[1]) == 0)
                {
                    m_W3Gap = 0;
                }
                string[] m_wffsBak1 = m_W4.Split('*');
                if (m_wffsBak1.Length == 2 && clsPub.ToInt(m_wffsBak1[1]) == 0)
                {
                    m_W4Gap = 0;
                }
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();
                if (m_W3Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W3Gap.ToString();
                if (m_W4Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W4Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_一型端柱")
            {
                // The end-column lengths read no suffixes, and the widths are always written even
                // when zero. The 一型 column subtracts W1 once, the L column W1 and W2, the T column
                // W1 twice and W2 once, and the cross column both widths twice.
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")-" + m_W1Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_L型端柱")
            {
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")-" + m_W1Gap.ToString() + "-" + m_W2Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_T型端柱")
            {
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")-2*" + m_W1Gap.ToString() + "-" + m_W2Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_十字型端柱")
            {
                m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")-2*" + m_W1Gap.ToString() + "-2*" + m_W2Gap.ToString();
            }
            else if (m_ico.Name == "墙肢_弓型")
            {
                // The 弓型 shapes count the X run four times and the Y run twice, less twice W3.
                m_WffsStr = "4*" + m_L_XGap.ToString() + "+2*" + m_L_YGap.ToString() + "-2*" + m_W3Gap.ToString();
                // W1 and W2 are dropped on a suffix of 0 and otherwise subtracted once, while W3
                // is always taken twice in the base text.
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                string[] m_wffsN = m_W2.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;
                }
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();

            }
            else if (m_ico.Name == "墙肢_弓型1")
            {
                // 弓型1 adds twice L_X1 to the 弓型 base and also lets W4 be dropped by its suffix.
                m_WffsStr = "4*" + m_L_XGap.ToString() + "+2*" + m_L_YGap.ToString() + "+2*" + m_L_X1Gap.ToString() + "-2*" + m_W3Gap.ToString();
                string[] m_wffs = m_W1.Split('*');
                if (m_wffs.Length == 2 && clsPub.ToInt(m_wffs[1]) == 0)
                {
                    m_W1Gap = 0;
                }
                string[] m_wffsN = m_W2.Split('*');
                if (m_wffsN.Length == 2 && clsPub.ToInt(m_wffsN[1]) == 0)
                {
                    m_W2Gap = 0;
                }
                string[] m_wffsBak = m_W4.Split('*');
                if (m_wffsBak.Length == 2 && clsPub.ToInt(m_wffsBak[1]) == 0)
                {
                    m_W4Gap = 0;
                }
                if (m_W1Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W1Gap.ToString();
                if (m_W2Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W2Gap.ToString();
                if (m_W4Gap > 0)
                    m_WffsStr = m_WffsStr + "-" + m_W4Gap.ToString();
            }

            return m_WffsStr;
        }

        /// <summary>
        /// 绘制墙身计算书用长度
        /// </summary>
        /// <param name="p_defineStr"></param>
        /// <returns></returns>
        public static string GetWffs_Len_JSJ_QZ(string p_defineStr, int p_Out)
        {
            // The same parameters are read as in GetWffs_Len_QZ, but parts are chosen by Y flags
            // against p_Out, as in the area method, and are written as bare lengths with no widths
            // as multipliers.
            string m_WffsStr = "";

            clsIco m_ico = new clsIco(p_defineStr);

            // This method never splits the W texts on '*'; only their ToInt values are used.
            string m_W1 = m_ico.GetParaValue("W1");
            string m_W2 = m_ico.GetParaValue("W2");
            string m_W3 = m_ico.GetParaValue("W3");
            string m_W4 = m_ico.GetParaValue("W4");

            int m_flag_W1 = clsPub.ToInt(m_W1);
            int m_flag_W2 = clsPub.ToInt(m_W2);
            int m_flag_W3 = clsPub.ToInt(m_W3);
            int m_flag_W4 = clsPub.ToInt(m_W4);

            int m_L_X = clsPub.ToInt(m_ico.GetParaValue("L_X"));
            int m_L_X1 = clsPub.ToInt(m_ico.GetParaValue("L_X1"));
            int m_L_X2 = clsPub.ToInt(m_ico.GetParaValue("L_X2"));
            int m_L_X3 = clsPub.ToInt(m_ico.GetParaValue("L_X3"));
            int m_L_Y = clsPub.ToInt(m_ico.GetParaValue("L_Y"));
            int m_L_Y1 = clsPub.ToInt(m_ico.GetParaValue("L_Y1"));
            int m_L_Y2 = clsPub.ToInt(m_ico.GetParaValue("L_Y2"));
            double m_W1Gap = m_flag_W1 / 1000.0;
            double m_W2Gap = m_flag_W2 / 1000.0;
            double m_W3Gap = m_flag_W3 / 1000.0;
            double m_W4Gap = m_flag_W4 / 1000.0;
            double m_L_XGap = m_L_X / 1000.0;
            double m_L_X1Gap = m_L_X1 / 1000.0;
            double m_L_X2Gap = m_L_X2 / 1000.0;
            double m_L_X3Gap = m_L_X3 / 1000.0;
            double m_L_YGap = m_L_Y / 1000.0;
            double m_L_Y1Gap = m_L_Y1 / 1000.0;
            double m_L_Y2Gap = m_L_Y2 / 1000.0;
            // The one-limb shapes write only L_X when flag Y equals p_Out.
            if (m_ico.Name == "墙肢_一型" || m_ico.Name == "墙肢_一型1")
            {
                int m_flag_Y = clsPub.ToInt(m_ico.GetParaValue("Y"));
                if (m_flag_Y == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_L型")
            {
                // Y1 is the X limb and Y3 the Y limb. Y2 is never written itself here, but it
                // decides how much of the corner each limb gets back.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));

                if (m_flag_Y1 == p_Out)
                {
                    double m_temp = m_L_XGap - m_W2Gap;
                    // When the corner limb shares a flag with this limb, part of the removed W2 is
                    // put back: half when all three flags are 0, and the full width when the flags
                    // are 1.
                    if (m_flag_Y2 == m_flag_Y1 && m_flag_Y2 == 0)
                    {
                        // With all three flags 0, half of W2 is returned; with Y1 and Y2 at 0 and
                        // Y3 not 0, all of W2 is returned. With L_X=1500, W2=250 and all flags 0,
                        // the X limb is 1.5-0.25+0.125=1.375.
                        if (m_flag_Y3 == 0)
                            m_temp = m_temp + m_W2Gap / 2.0;
                        else
                            m_temp = m_temp + m_W2Gap;
                    }
                    else
                        if (m_flag_Y2 == m_flag_Y1 && m_flag_Y2 == 1)
                        {
                            // When Y1 and Y2 are both 1, the whole of W2 is returned whatever Y3
                            // is.
                            m_temp = m_temp + m_W2Gap;
                        }
                    m_WffsStr = m_temp.ToString();
                }
                // The Y limb mirrors the X limb, with W1 in place of W2 and Y1 in Y3's role in the
                // half-or-full test. With L_Y=1250, W1=250 and all flags 0 it is 1.125, so the
                // whole text is "1.375+1.125".
                if (m_flag_Y3 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap;
                    if (m_flag_Y2 == m_flag_Y3 && m_flag_Y2 == 0)
                    {
                        if (m_flag_Y1 == 0)
                            m_temp = m_temp + m_W1Gap / 2.0;
                        else
                            m_temp = m_temp + m_W1Gap;
                    }
                    else
                        if (m_flag_Y2 == m_flag_Y3 && m_flag_Y2 == 1)
                        {
                            m_temp = m_temp + m_W1Gap;
                        }
                    // This joins with "+" only when something was already written, matching the
                    // inline checks used elsewhere.
                    m_WffsStr = GetWffsByAddNewWffs(m_WffsStr, m_temp.ToString());
                }
            }
            else if (m_ico.Name == "墙肢_T型")
            {

                // The flange L_X is written in full under Y1, and the stem L_Y less W1 under Y2.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_T型1")
            {
                // T型1 writes the two flange pieces, the junction width W2 and the stem L_Y less
                // W1, each under its own flag, with no half-width adjustment.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_X1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X2Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString();
                }
                if (m_flag_Y4 == p_Out)
                {

                    double m_temp = m_L_YGap - m_W1Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_S型")
            {

                // The S shape has the same five parts as in the area method, written here as
                // lengths only.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));
                int m_flag_Y5 = clsPub.ToInt(m_ico.GetParaValue("Y5"));

                if (m_flag_Y1 == p_Out)
                {
                    double m_temp = m_L_X1Gap - m_W2Gap;
                    m_WffsStr = m_temp.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    // The middle limb loses both flange widths, W1 and W3, as in the area method.
                    double m_temp = m_L_YGap - m_W1Gap - m_W3Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();
                }

                if (m_flag_Y4 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString();
                }
                if (m_flag_Y5 == p_Out)
                {

                    double m_temp = m_L_X2Gap - m_W2Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_十字型")
            {
                // The cross writes L_X plus L_Y less W1 as one text, and only when p_Out is 0.
                if (p_Out == 0)
                {
                    m_WffsStr = m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + "-" + m_W1Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_十字型1")
            {

                // 十字型1 writes its five pieces with no widths subtracted, and Y4 contributes W2
                // alone.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));
                int m_flag_Y5 = clsPub.ToInt(m_ico.GetParaValue("Y5"));

                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_X1Gap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {

                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X2Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_Y1Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_Y1Gap.ToString();
                }
                if (m_flag_Y4 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_W2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_W2Gap.ToString();
                }
                if (m_flag_Y5 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_Y2Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_Y2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_一型端柱")
            {
                // In this method the end-column shapes also write nothing unless p_Out is 0.
                if (p_Out == 0)
                {
                    // The end-column formulas add a fixed 3.6 to the doubled perimeter before
                    // taking off the widths.
                    m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")+3.6-" + m_W1Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_L型端柱")
            {
                if (p_Out == 0)
                {
                    // The L column subtracts W1 and W2 once each after the fixed addition.
                    m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")+3.6-" + m_W1Gap.ToString() + "-" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_T型端柱")
            {
                if (p_Out == 0)
                {
                    // The T column subtracts W1 twice and W2 once.
                    m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")+3.6-2*" + m_W1Gap.ToString() + "-" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_十字型端柱")
            {
                if (p_Out == 0)
                {
                    // The cross column subtracts both widths twice.
                    m_WffsStr = "2*(" + m_L_XGap.ToString() + "+" + m_L_YGap.ToString() + ")+3.6-2*" + m_W1Gap.ToString() + "-2*" + m_W2Gap.ToString();
                }
            }
            else if (m_ico.Name == "墙肢_弓型")
            {
                // Y1 and Y3 each write the X run L_X, and Y2 writes the connecting limb L_Y less
                // W1 and W2.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString();
                }
                if (m_flag_Y2 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap - m_W2Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    if (m_WffsStr == "")
                    {
                        m_WffsStr = m_L_XGap.ToString();
                    }
                    else
                    {
                        m_WffsStr = m_WffsStr + "+" + m_L_XGap.ToString();
                    }
                }

            }
            else if (m_ico.Name == "墙肢_弓型1")
            {
                // 弓型1 adds L_X1 under Y2, and the connecting limb and second run move to Y3 and
                // Y4.
                int m_flag_Y1 = clsPub.ToInt(m_ico.GetParaValue("Y1"));
                int m_flag_Y2 = clsPub.ToInt(m_ico.GetParaValue("Y2"));
                int m_flag_Y3 = clsPub.ToInt(m_ico.GetParaValue("Y3"));
                int m_flag_Y4 = clsPub.ToInt(m_ico.GetParaValue("Y4"));
                if (m_flag_Y1 == p_Out)
                {
                    m_WffsStr = m_L_XGap.ToString();

                }
                if (m_flag_Y2 == p_Out)
                {
                    if (m_WffsStr == "")
                        m_WffsStr = m_L_X1Gap.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_L_X1Gap.ToString();
                }
                if (m_flag_Y3 == p_Out)
                {
                    double m_temp = m_L_YGap - m_W1Gap - m_W2Gap;
                    if (m_WffsStr == "")
                        m_WffsStr = m_temp.ToString();
                    else
                        m_WffsStr = m_WffsStr + "+" + m_temp.ToString();

                }
                if (m_flag_Y4 == p_Out)
                {

                    if (m_WffsStr == "")
                    {
                        m_WffsStr = m_L_XGap.ToString();
                    }
                    else
                    {
                        m_WffsStr = m_WffsStr + "+" + m_L_XGap.ToString();
                    }
                }
            }

            // The text is empty when no flag matched p_Out or the name has no branch.
            return m_WffsStr;
        }

        /// <summary>
        /// 获取两个加式间的新加式：str1="ss" ; str2="sss";
        /// 如果str1长度＝0；则返回：str2;否则返回:str1+**+str2（；**为连接方法,目前以"+"连接)
        /// </summary>
        /// <param name="p_wffs1"></param>
        /// <param name="p_wffs2"></param>
        /// <returns></returns>
        public static string GetWffsByAddNewWffs(string p_wffs1, string p_wffs2)
        {
            string m_newWffs = "";

            // Only the first text is tested. ("1.375","1.125") gives "1.375+1.125" and
            // ("","1.125") gives "1.125", while an empty second text still gets the "+" attached,
            // so ("1.375","") gives "1.375+". A null first text is not equal to "", so it takes
            // this branch, and C# concatenation treats the null as empty, giving "+" followed by
            // the second text.
            if (p_wffs1 != "")
            {
                m_newWffs = p_wffs1 + "+" + p_wffs2;
            }
            else
            {
                m_newWffs = p_wffs2;
            }

            return m_newWffs;
        }
    }
}
