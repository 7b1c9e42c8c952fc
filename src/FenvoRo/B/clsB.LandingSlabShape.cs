/*
 * Turns slab sizes and bar-spec parameters into rebar entries. Each method first reads integer
 * sizes: edge widths A1–A4 across X and B1–B4 across Y, spans, and the edge bar lengths L1–L4. It
 * then reads bar-spec strings, where an empty string means that bar is skipped. For every
 * non-empty spec it calls an AddSingleJ_* helper and follows it with a FillSingleID call giving a
 * group name and ID, and every add goes to m_JPackages[0]. Negative-bar and distribution-bar
 * lengths depend on which neighbouring edges also carry bars, so those cross-checks must stay
 * matched to the edges they describe. CaleSingleB_FG reads its values from a passed icon and takes
 * each edge's end condition from characters of the icon name.
 */
namespace FenvoRo.B
{
    public partial class clsB
    {
        #region 独立的休息平台计算
        /// <summary>
        /// Builds bottom bars in both directions, then up to four edge negative bars, each followed
        /// by its own distribution bars whose span is shortened by the negative bars on the two
        /// perpendicular edges.
        /// </summary>
        private void CaleTB_1() //直行梯段板-跑步平台无支撑折板
        {
            // Appends a package and stamps it with m_num; every bar call below writes to
            // m_JPackages[0].
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;
            #region 获取基本参数
            // Each size is evaluated as an expression and then converted to int; the J* values
            // stay raw spec strings, and an empty string means that bar is absent.
            int A1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A1")));
            int A2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A2")));
            int A3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A3")));
            int A4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A4")));
            int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B1")));
            int B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B2")));
            int B3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B3")));
            int B4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B4")));
            int X = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X")));
            int Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y")));
            int l1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L1")));
            int l2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L2")));
            int l3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L3")));
            int l4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L4")));
            int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H")));
            string JF1 = m_parts.GetIcoParaValue("JF1");
            string JF2 = m_parts.GetIcoParaValue("JF2");
            string JF3 = m_parts.GetIcoParaValue("JF3");
            string JF4 = m_parts.GetIcoParaValue("JF4");
            string JX = m_parts.GetIcoParaValue("JX");
            string JY = m_parts.GetIcoParaValue("JY");
            string JF = m_parts.GetIcoParaValue("JFB_FuJin");//负筋、底筋分布筋、剖面筋分布筋
            int line = 0;
            int dajin = 0;
            // Maps the chosen length-basis text to code "1", "2" or "3"; any other text is passed
            // unchanged to AddSingleJ_DiJin.
            string LenBasis = m_parts.GetParaValue("LenKind_DiJin");
            string lenChoice;
            if (LenBasis == "梁外侧-2*保护层")
            {
                LenBasis = "1";
            }
            else if (LenBasis == "中心线")
            {
                LenBasis = "2";
            }
            else if (LenBasis == "净长+2*锚固")
            {
                LenBasis = "3";
            }
            #endregion
            #region 底筋计算
            if (JX != "") //JX
            {
                // X bottom bars take X as line and build lenChoice from the Y span with inner
                // widths B2 and B3; the four A widths go to the helper.
                line = X;
                lenChoice = Project.clsCaleJ.GetLf_String(Y, B2, B3);
                AddSingleJ_DiJin(m_JPackages[0], "横向底筋", LenBasis, 1, JX, line, lenChoice, 0, 0, A1, A2, A3, A4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "底筋-#1");
            }
            if (JY != "") //JY
            {
                line = Y;
                lenChoice = Project.clsCaleJ.GetLf_String(X, A2, A3);
                AddSingleJ_DiJin(m_JPackages[0], "纵向底筋", LenBasis, 1, JY, line, lenChoice, 0, 0, B1, B2, B3, B4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "底筋-#2");
            }
            #endregion
            #region 负筋计算
            // lineLX is the combined width of the two edge strips on the bar's side, for example
            // A1 + A2 on the left.
            int lineLX = 0;
            if (JF1 != "") //JF1
            {
                lineLX = A1 + A2;
                lenChoice = Project.clsCaleJ.GetLf_String(Y, B2, B3);
                AddSingleJ_FuJin1(m_JPackages[0], "横向负筋(左)", 1, JF1, lineLX, l1, lenChoice, H, "X_Left");
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#1");

                // Left-edge distribution bars run along Y: Y + B1 + B4 less cover at both ends,
                // minus l2 and l4 when the top and bottom negative bars exist. Example: Y=1200,
                // B1=B4=200, m_BHC=15 gives 1570; with l2=l4=300 it becomes 970.
                line = Y + B1 + B4 - 2 * m_BHC;
                if (JF2 != "")
                {
                    line -= l2;
                }
                if (JF4 != "")
                {
                    line -= l4;
                }
                // Worked value: l1=600, A1=200, A2=100, m_BHC=15 gives dajin 600 - 285 = 315.
                dajin = l1 - (A1 + A2 - m_BHC);
                AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JF, line, dajin);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "分布筋-#1");
            }
            if (JF2 != "") //JF2
            {
                lineLX = B1 + B2;
                lenChoice = Project.clsCaleJ.GetLf_String(X, A2, A3);
                AddSingleJ_FuJin1(m_JPackages[0], "纵向负筋(上)", 1, JF2, lineLX, l2, lenChoice, H, "Y_Top");
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#2");

                // Top-edge distribution bars run along X: X + A1 + A4 less two covers, minus l1
                // and l3 when the left and right bars exist.
                line = X + A1 + A4 - 2 * m_BHC;
                if (JF1 != "")
                {
                    line -= l1;
                }
                if (JF3 != "")
                {
                    line -= l3;
                }
                dajin = l2 - (B1 + B2 - m_BHC);
                AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JF, line, dajin);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "分布筋-#2");
            }
            if (JF3 != "") //JF3
            {
                // The right edge mirrors the left, with the same Y-direction distribution length
                // and dajin taken from A3 + A4 and l3.
                lineLX = A3 + A4;
                lenChoice = Project.clsCaleJ.GetLf_String(Y, B2, B3);
                AddSingleJ_FuJin1(m_JPackages[0], "横向负筋(右)", 1, JF3, lineLX, l3, lenChoice, H, "X_Right");
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#3");

                line = Y + B1 + B4 - 2 * m_BHC;
                if (JF2 != "")
                {
                    line -= l2;
                }
                if (JF4 != "")
                {
                    line -= l4;
                }
                dajin = l3 - (A3 + A4 - m_BHC);
                AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JF, line, dajin);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "分布筋-#3");
            }
            if (JF4 != "") //JF4
            {
                // The bottom edge mirrors the top, using B3 + B4 and l4 for both the bar and
                // dajin.
                lineLX = B3 + B4;
                lenChoice = Project.clsCaleJ.GetLf_String(X, A2, A3);
                AddSingleJ_FuJin1(m_JPackages[0], "纵向负筋(下)", 1, JF4, lineLX, l4, lenChoice, H, "Y_Down");
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#4");

                line = X + A1 + A4 - 2 * m_BHC;
                if (JF1 != "")
                {
                    line -= l1;
                }
                if (JF3 != "")
                {
                    line -= l3;
                }
                dajin = l4 - (B3 + B4 - m_BHC);
                AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JF, line, dajin);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "分布筋-#4");
            }
            #endregion
        }
        /// <summary>
        /// Uses the same package and bottom-bar steps as CaleTB_1, but each direction gets one long
        /// negative bar in place of four edge bars, and no distribution bars are added.
        /// </summary>
        private void CaleTB_2() //直行梯段板-无休息平台无支撑折板
        {
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;
            #region 获取基本参数
            int A1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A1")));
            int A2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A2")));
            int A3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A3")));
            int A4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("A4")));
            int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B1")));
            int B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B2")));
            int B3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B3")));
            int B4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("B4")));
            int X = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X")));
            int Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y")));
            // There are no L1–L4 lengths here; H is passed three times to the long negative-bar
            // helper.
            int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H")));
            string JF_X = m_parts.GetIcoParaValue("JF_X");
            string JF_Y = m_parts.GetIcoParaValue("JF_Y");
            string JD_X = m_parts.GetIcoParaValue("JD_X");
            string JD_Y = m_parts.GetIcoParaValue("JD_Y");
            int line = 0;
            int count = 0;
            string LenBasis = m_parts.GetParaValue("LenKind_DiJin");
            string lenChoice;
            if (LenBasis == "梁外侧-2*保护层")
            {
                LenBasis = "1";
            }
            else if (LenBasis == "中心线")
            {
                LenBasis = "2";
            }
            else if (LenBasis == "净长+2*锚固")
            {
                LenBasis = "3";
            }
            #endregion
            #region 底筋计算
            if (JD_X != "") //JD_X
            {
                line = X;
                lenChoice = Project.clsCaleJ.GetLf_String(Y, B2, B3);
                AddSingleJ_DiJin(m_JPackages[0], "横向底筋", LenBasis, 1, JD_X, line, lenChoice, 0, 0, A1, A2, A3, A4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "底筋-#1");
            }
            if (JD_Y != "") //JD_Y
            {
                line = Y;
                lenChoice = Project.clsCaleJ.GetLf_String(X, A2, A3);
                AddSingleJ_DiJin(m_JPackages[0], "纵向底筋", LenBasis, 1, JD_Y, line, lenChoice, 0, 0, B1, B2, B3, B4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "底筋-#2");
            }
            #endregion
            #region 负筋计算
            if (JF_X != "") //JF_X
            {
                // The value passed as count is Y less inner widths B2 and B3 and 100, e.g. Y=1500,
                // B2=B3=100 gives 1200.
                count = Y - B2 - B3 - 100;
                AddSingleJ_LongFuJin(m_JPackages[0], "横向负筋", 1, JF_X, X, count, 0, 0, H, H, H, A1, A2, A3, A4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#1");
            }
            if (JF_Y != "") //JF_Y
            {
                // Y-direction counterpart: X less A2, A3 and 100, with Y as the bar line and the B
                // widths passed.
                count = X - A2 - A3 - 100;
                AddSingleJ_LongFuJin(m_JPackages[0], "纵向负筋", 1, JF_Y, Y, count, 0, 0, H, H, H, B1, B2, B3, B4);
                m_JPackages[0].JCollection.FillSingleID("休息平台", "负筋-#2");
            }
            #endregion
        }
        #endregion
        #region 【JC32】单板钢筋计算
        /// <summary>
        /// Computes one slab row from icon p_ico, passing p_num where the landing methods pass 1
        /// and p_H where they pass H. When p_code is non-empty every bar name is prefixed with it
        /// in brackets.
        /// </summary>
        private void CaleSingleB_FG(int p_index, PE.Ico.clsIco p_ico, string p_code, int p_num, int p_H)
        {
            string kind = m_parts.GetParaValue("FBJCaleKind");
            // rowID ties every FillSingleID entry in this method to the row at p_index.
            int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "RowID"));
            #region 获取基本参数
            // Edge widths are read with plain ToInt, while A, B and L1–L4 go through CalExpression
            // first.
            int A1 = Project.clsPub.ToInt(p_ico.GetParaValue("A1"));
            int A2 = Project.clsPub.ToInt(p_ico.GetParaValue("A2"));
            int A3 = Project.clsPub.ToInt(p_ico.GetParaValue("A3"));
            int A4 = Project.clsPub.ToInt(p_ico.GetParaValue("A4"));
            int B1 = Project.clsPub.ToInt(p_ico.GetParaValue("B1"));
            int B2 = Project.clsPub.ToInt(p_ico.GetParaValue("B2"));
            int B3 = Project.clsPub.ToInt(p_ico.GetParaValue("B3"));
            int B4 = Project.clsPub.ToInt(p_ico.GetParaValue("B4"));
            int A = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("A")));
            int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
            int l1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("L1")));
            int l2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("L2")));
            int l3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("L3")));
            int l4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("L4")));
            string J_1 = p_ico.GetParaValue("J_1");
            string J_2 = p_ico.GetParaValue("J_2");
            string J_3 = p_ico.GetParaValue("J_3");
            string J_4 = p_ico.GetParaValue("J_4");
            string J_X = p_ico.GetParaValue("J_X");
            string J_Y = p_ico.GetParaValue("J_Y");
            string J_X_M = p_ico.GetParaValue("J_X_M");
            string J_Y_M = p_ico.GetParaValue("J_Y_M");
            // The row's own distribution-bar spec is used when set; an empty one falls back to the
            // slab-wide J_FB parameter.
            string JF = m_parts.GetOtherParaValue(p_index, "J_FenBu");
            if (JF == "")
            {
                JF = m_parts.GetParaValue("J_FB");
            }
            int line = 0;
            string LenBasis = "2"; //板中线计算长度
            string lenChoice;
            string gjbh = "";
            if (p_code != "")
            {
                gjbh = "(" + p_code + ")";
            }
            #endregion
            #region 底筋计算
            // Bottom bars use the short AddSingleJ_DiJin overload, with no edge widths or trailing
            // zeros, and take lenChoice from the other span's inner widths.
            if (J_X != "") //JX
            {
                line = A;
                lenChoice = Project.clsCaleJ.GetLf_String(B, B2, B3);
                AddSingleJ_DiJin(m_JPackages[0], gjbh + "横向底筋", LenBasis, p_num, J_X, line, lenChoice);
                m_JPackages[0].JCollection.FillSingleID("单板", "横向底筋", rowID);
            }
            if (J_Y != "") //JY
            {
                line = B;
                lenChoice = Project.clsCaleJ.GetLf_String(A, A2, A3);
                AddSingleJ_DiJin(m_JPackages[0], gjbh + "纵向底筋", LenBasis, p_num, J_Y, line, lenChoice);
                m_JPackages[0].JCollection.FillSingleID("单板", "纵向底筋", rowID);
            }
            #endregion
            #region 负筋计算
            // The four characters after the first three of the icon name give the left, top, right
            // and bottom edge modes; the name must have at least seven characters or Substring
            // throws.
            string LF_Line = p_ico.Name.Substring(3);
            int line1 = 0;
            int line2 = 0;
            int line4 = 0;
            int line3 = 0;
            int line1_diff = 0;
            // Per edge, '0' gives l + m_BHC - the outer width, '1' gives l, and any other
            // character gives the full slab dimension. These values trim the distribution span of
            // the perpendicular edges. Example: l1=800, m_BHC=15, A1=200 with '0' gives line1=615.
            if (LF_Line.Substring(0, 1) == "0")
            {
                line1 = l1 + m_BHC - A1;
            }
            else if (LF_Line.Substring(0, 1) == "1")
            {
                line1 = l1;
            }
            else
            {
                line1 = A;
            }
            if (LF_Line.Substring(1, 1) == "0")
            {
                line2 = l2 + m_BHC - B1;
            }
            else if (LF_Line.Substring(1, 1) == "1")
            {
                line2 = l2;
            }
            else
            {
                line2 = B;
            }
            if (LF_Line.Substring(2, 1) == "0")
            {
                line3 = l3 + m_BHC - A4;
            }
            else if (LF_Line.Substring(2, 1) == "1")
            {
                line3 = l3;
            }
            else
            {
                line3 = A;
            }
            if (LF_Line.Substring(3, 1) == "0")
            {
                line4 = l4 + m_BHC - B4;
            }
            else if (LF_Line.Substring(3, 1) == "1")
            {
                line4 = l4;
            }
            else
            {
                line4 = B;
            }
            if (J_1 != "")
            {
                // The default length string comes from the B span, but a positive length parsed
                // from the bar's tag overrides it.
                lenChoice = Project.clsCaleJ.GetLf_String(B, B2, B3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_1);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                // '0' adds a full negative bar over A1 + A2, and '1' adds a half negative bar. For
                // any other character no bar is added here and line1_diff keeps its earlier value.
                // Example for '0': l1=800, m_BHC=15, A1=200, A2=100 gives 800+15-300-50=465.
                if (LF_Line.Substring(0, 1) == "0")
                {
                    line = l1;
                    AddSingleJ_FuJin1(m_JPackages[0], gjbh + "横向负筋(左)", p_num, J_1, A1 + A2, line, lenChoice, p_H, "X_Left");
                    line1_diff = line + m_BHC - A1 - A2 - 50;
                }
                else if (LF_Line.Substring(0, 1) == "1")
                {
                    line = l1;
                    AddSingleJ_HalfFuJin(m_JPackages[0], gjbh + "横向负筋(左)", p_num, J_1, line, lenChoice, p_H, "Left");
                    line1_diff = line - A2 - 50;
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "负筋-#1", rowID);
                // Distribution bars are added only when span is left between the top and bottom
                // edges. If edge 2's mode is neither '0' nor '1', line2 = B and the span B - B -
                // line4 is not positive for line4 ≥ 0.
                if (B - line2 - line4 > 0)
                {
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "负筋分布筋", p_num, JF, B - line2 - line4, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#1", rowID);
                }
            }
            if (J_2 != "")
            {
                // The top edge mirrors the left one along Y, using the A span for the default
                // length and A - line1 - line3 as the distribution span.
                lenChoice = Project.clsCaleJ.GetLf_String(A, A2, A3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_2);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                if (LF_Line.Substring(1, 1) == "0")
                {
                    line = l2;
                    AddSingleJ_FuJin1(m_JPackages[0], gjbh + "纵向负筋(上)", p_num, J_2, B1 + B2, line, lenChoice, p_H, "Y_Top");
                    line1_diff = line + m_BHC - B1 - B2 - 50;
                }
                else if (LF_Line.Substring(1, 1) == "1")
                {
                    line = l2;
                    AddSingleJ_HalfFuJin(m_JPackages[0], gjbh + "纵向负筋(上)", p_num, J_2, line, lenChoice, p_H, "Up");
                    line1_diff = line - B2 - 50;
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "负筋-#2", rowID);
                if (A - line1 - line3 > 0)
                {
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "负筋分布筋", p_num, JF, A - line1 - line3, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#2", rowID);
                }
            }
            if (J_3 != "")
            {
                // The right edge follows the left pattern with A3 + A4 and l3; in the half-bar
                // case it subtracts A3 where the left subtracts A2.
                lenChoice = Project.clsCaleJ.GetLf_String(B, B2, B3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_3);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                if (LF_Line.Substring(2, 1) == "0")
                {
                    line = l3;
                    AddSingleJ_FuJin1(m_JPackages[0], gjbh + "横向负筋(右)", p_num, J_3, A3 + A4, line, lenChoice, p_H, "X_Right");
                    line1_diff = line + m_BHC - A3 - A4 - 50;
                }
                else if (LF_Line.Substring(2, 1) == "1")
                {
                    line = l3;
                    AddSingleJ_HalfFuJin(m_JPackages[0], gjbh + "横向负筋(右)", p_num, J_3, line, lenChoice, p_H, "Right");
                    line1_diff = line - A3 - 50;
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "负筋-#3", rowID);
                if (B - line2 - line4 > 0)
                {
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "负筋分布筋", p_num, JF, B - line2 - line4, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#3", rowID);
                }
            }
            if (J_4 != "")
            {
                // The bottom edge follows the top pattern with B3 + B4 and l4; in the half-bar
                // case it subtracts B3.
                lenChoice = Project.clsCaleJ.GetLf_String(A, A2, A3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_4);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                if (LF_Line.Substring(3, 1) == "0")
                {
                    line = l4;
                    AddSingleJ_FuJin1(m_JPackages[0], gjbh + "纵向负筋(下)", p_num, J_4, B3 + B4, line, lenChoice, p_H, "Y_Down");
                    line1_diff = line + m_BHC - B3 - B4 - 50;
                }
                else if (LF_Line.Substring(3, 1) == "1")
                {
                    line = l4;
                    AddSingleJ_HalfFuJin(m_JPackages[0], gjbh + "纵向负筋(下)", p_num, J_4, line, lenChoice, p_H, "Down");
                    line1_diff = line - B3 - 50;
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "负筋-#4", rowID);
                if (A - line1 - line3 > 0)
                {
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "负筋分布筋", p_num, JF, A - line1 - line3, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#4", rowID);
                }
            }
            // A single kind variable serves both face bars; it is read again from MJKind_Y before
            // the Y face bar.
            int MJKind_X = 0;
            if (J_X_M != "") //剖面筋
            {
                MJKind_X = Project.clsPub.ToInt(p_ico.GetParaValue("MJKind_X"));
                lenChoice = Project.clsCaleJ.GetLf_String(B, B2, B3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_X_M);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                line = A;
                // Kind 1 passes only the length data, kind 2 adds A1, A2, p_H and the direction,
                // and kind 3 passes all four widths. Any other kind adds no bar, yet FillSingleID
                // and the distribution step still run.
                if (MJKind_X == 1)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "横向面筋", p_num, J_X_M, line, lenChoice);
                }
                else if (MJKind_X == 2)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "横向面筋", p_num, J_X_M, line, lenChoice, A1, A2, p_H, "X");
                }
                else if (MJKind_X == 3)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "横向面筋", p_num, J_X_M, line, lenChoice, A1, A2, A3, A4, p_H, "X");
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "横向面筋", rowID);
                if (B - line2 - line4 > 0)
                {
                    // The face-bar distribution value is A less inner widths and 100, e.g. A=3000,
                    // A2=A3=100 gives 2800; it uses the same B - line2 - line4 span as edges 1 and
                    // 3.
                    line1_diff = A - A2 - A3 - 100;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "面筋分布筋", p_num, JF, B - line2 - line4, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#5", rowID);
                }
            }
            if (J_Y_M != "") //剖面筋
            {
                MJKind_X = Project.clsPub.ToInt(p_ico.GetParaValue("MJKind_Y"));
                lenChoice = Project.clsCaleJ.GetLf_String(A, A2, A3);
                PE.Format.clsTag tag = new PE.Format.clsTag(J_Y_M);
                if (tag.TagJ.Len > 0)
                {
                    lenChoice = tag.TagJ.Len.ToString();
                }
                line = B;
                // The Y face bar uses the same three kinds with the B widths and direction "Y".
                if (MJKind_X == 1)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "纵向面筋", p_num, J_Y_M, line, lenChoice);
                }
                else if (MJKind_X == 2)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "纵向面筋", p_num, J_Y_M, line, lenChoice, B1, B2, p_H, "Y");
                }
                else if (MJKind_X == 3)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[0], gjbh + "纵向面筋", p_num, J_Y_M, line, lenChoice, B1, B2, B3, B4, p_H, "Y");
                }
                m_JPackages[0].JCollection.FillSingleID("单板", "纵向面筋", rowID);
                if (A - line1 - line3 > 0)
                {
                    // Y counterpart: B less B2, B3 and 100, laid over the A - line1 - line3 span
                    // shared with edges 2 and 4.
                    line1_diff = B - B2 - B3 - 100;
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], gjbh + "面筋分布筋", p_num, JF, A - line1 - line3, line1_diff);
                    m_JPackages[0].JCollection.FillSingleID("单板", "分布筋-#6", rowID);
                }
            }
            #endregion
        }
        #endregion
    }
}
