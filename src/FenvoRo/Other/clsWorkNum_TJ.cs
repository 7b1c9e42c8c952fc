/*
 * Turns the table rows of a strip-foundation part into quantity-formula packages, one package for
 * each comma-separated segment code in a row. GetWorkNumPackages checks the part name.
 * GetWorkNumPackages_TJ then reads each row and builds the end (corbeling) objects, a foundation
 * calculator, up to two beam calculators and a set of wall layers for each segment, and sets their
 * lengths and joint kinds from the segment's position. GetWorkNumPackage_TJ walks the material
 * list from WorkNumSetup in order and appends formula strings to each entry. Backfill (HT) and V_J
 * depend on volumes captured earlier in that same walk. GetCrossCode_Split and GetCrossKZ rewrite
 * "/"-separated section strings. The only state shared between calls is m_TJ, which is set in the
 * constructor.
 */
using System;
using PE.Ico;
using Project;
using PE.WorkNum;
using PE.CaleWorkNum;
using FenvoRo.LOther;


namespace FenvoRo.Other
{
    /// <summary>
    /// Derives packages from the single clsTJ it is given. Each public call rebuilds its results
    /// from that object's Parts table and parameters.
    /// </summary>
    public class clsWorkNum_TJ
    {
        /// <summary>
        /// The foundation being calculated. Every method reaches Parts, Work and the joint, width
        /// and section helpers through this reference, and only the constructor assigns it.
        /// </summary>
        private clsTJ m_TJ;
        /// <summary>
        /// Only stores the reference. Nothing is read or calculated until GetWorkNumPackages or
        /// GetWorkNumPackages_TJ is called.
        /// </summary>
        public clsWorkNum_TJ(clsTJ p_TJ)
        {
            m_TJ = p_TJ;
        }

        /// <summary>
        /// Only parts named "条形基础", "条形基础 v1" or "毛石条基" are calculated. Any other name returns a
        /// new empty collection rather than null, so callers can always iterate the result.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // The comparison is exact and case-sensitive, so a name with extra spaces or another
            // suffix takes the empty branch.
            if ((m_TJ.Parts.Name == "条形基础") || (m_TJ.Parts.Name == "条形基础 v1") ||
                (m_TJ.Parts.Name == "毛石条基"))
            {
                return GetWorkNumPackages_TJ();
            }
            else return new PE.WorkNum.clsWorkNumPackages();
        }

        /// <summary>
        /// Walks every table row. A row adds packages only when its Code, Kind_Left and Kind_Right
        /// are all non-empty and an icon can be resolved, and it adds one package for each segment
        /// code whose icon resolves. The result is ordered by row and then by segment within the
        /// row. It can be called directly, without the name check in GetWorkNumPackages.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_TJ()
        {
            // The material list is parsed here only to find the HNT calculation kind that every
            // clsCakeQs below receives. Each segment's package parses WorkNumSetup again for its
            // own entries.
            string l_WorkNumSetup = m_TJ.Parts.GetParaValue("WorkNumSetup");
            PE.WorkNum.clsWorkNumPackage l_Packages = new PE.WorkNum.clsWorkNumPackage();
            l_Packages.AddMatePackage(l_WorkNumSetup);
            string l_caleKind1 = "";
            // Takes the CaleKind of the first entry coded "HNT" and stops. If there is no such
            // entry, l_caleKind1 stays "".
            for (int i = 0; i < l_Packages.MateCount; i++)
            {
                if (l_Packages.GetMatePackage(i).Code == "HNT")
                {
                    l_caleKind1 = l_Packages.GetMatePackage(i).CaleKind;
                    break;
                }
            }
            // Part-level settings are read once and shared by every row and segment.
            string l_MBCaleKind = m_TJ.Parts.GetParaValue("MB_CaleKind");
            // MoreL_DC becomes DefaultW_DC on each segment's foundation calculator.
            int l_MoreL_DC = clsPub.ToInt(m_TJ.Parts.GetParaValue("MoreL_DC"));
            clsCakeDJs l_dxdjs = new clsCakeDJs(m_TJ.Parts.Work.SavePath);
            string l_MainQBlowKind = m_TJ.Parts.GetParaValue("GZ_BlowKind");
            clsWorkNumPackages l_packages = new clsWorkNumPackages();
            // j is both the loop counter and the row index passed to GetOtherParaValue and to the
            // package builder, which reads further row values such as T_H and T_Str with it.
            for (int j = 0; j < m_TJ.Parts.Table.Rows.Count; j++)
            {
                PE.Parts.clsParts l_parts = m_TJ.Parts;
                // l_CakeQL is created once per row and reused by all segments of that row. Each
                // segment reassigns its end widths, size, sections, T_MB, joint kinds and length
                // before the object is used. l_CakeTJ and l_CakeQL1 are replaced for each segment
                // further down.
                clsCakeTJ_WN l_CakeTJ = new clsCakeTJ_WN(m_TJ);
                clsCakeQL_WN l_CakeQL = new clsCakeQL_WN(m_TJ);
                clsCakeQL_WN l_CakeQL1 = new clsCakeQL_WN(m_TJ);
                PE.CaleWorkNum.clsCakeQ l_CakeQzb = new PE.CaleWorkNum.clsCakeQ();
                PE.CaleWorkNum.clsCakeQ l_CakeEndZzb = new PE.CaleWorkNum.clsCakeQ();
                PE.CaleWorkNum.clsCakeQ l_CakeQzb1 = new PE.CaleWorkNum.clsCakeQ();

                //读取基础表达式数据
                string l_name = l_parts.GetOtherParaValue(j, "Name");
                // A non-empty Place is added to the display name in parentheses, e.g. Name "J1"
                // with Place "A" gives "J1(A)". Every segment package of the row uses this name.
                string l_Place = l_parts.GetOtherParaValue(j, "Place");
                if (l_Place != "")
                    l_name = l_name + "(" + l_Place + ")";
                // A Num that converts to 0 is counted as 1, so every package records at least one
                // piece.
                int l_num = clsPub.ToInt(l_parts.GetOtherParaValue(j, "Num"));
                if (l_num == 0)
                    l_num = 1;
                int l_L = clsPub.ToInt(clsPub.CalExpression(l_parts.GetOtherParaValue(j, "L")));
                // Code can hold several comma-separated segment codes. A single code gives one
                // segment, which takes the single-segment branch below.
                string l_code = l_parts.GetOtherParaValue(j, "Code");
                string l_Kind_Left = l_parts.GetOtherParaValue(j, "Kind_Left");
                string l_Kind_Right = l_parts.GetOtherParaValue(j, "Kind_Right");
                string l_Code_Left = l_parts.GetOtherParaValue(j, "Code_Left");
                string l_Code_Right = l_parts.GetOtherParaValue(j, "Code_Right");
                string l_Cross_GZ = l_parts.GetOtherParaValue(j, "Cross_GZ");
                string l_Cross_DJ = l_parts.GetOtherParaValue(j, "Cross_DJ");
                string l_Cross_HNT = l_parts.GetOtherParaValue(j, "Cross_HNT");
                string l_Cross_MB = l_parts.GetOtherParaValue(j, "Cross_MB");
                string l_T_Concrete = l_parts.GetOtherParaValue(j, "T_Concrete");
                string l_T_Template = l_parts.GetOtherParaValue(j, "T_Template");
                string l_T_MB_QL = l_parts.GetOtherParaValue(j, "T_MB_QL");

                //过滤掉没有条基数据的类型
                if (l_code != "" && l_Kind_Left != "" && l_Kind_Right != "")
                {
                    // Each comma-separated code is one segment. L, Cross_*, T_Concrete, T_Template
                    // and T_MB_QL are split the same way and matched to segments by index.
                    string[] l_Codes = l_code.Split(',');
                    // The raw L text is split again here so that each segment gets its own length
                    // expression.
                    string[] l_LData = l_parts.GetOtherParaValue(j, "L").Split(',');
                    // The whole Code value is tried as one icon tag first. This only succeeds when
                    // the row's composite string matches an icon directly.
                    PE.Ico.clsIco l_ico = clsPub.GetIcoFormPartsByTagValue(l_parts, l_code);
                    // When the composite code matches no icon and has several parts, the first
                    // part's icon and code are used. The per-part loop below looks each part up
                    // again.
                    if (l_ico == null && l_Codes.Length > 1)
                    {
                        l_ico = clsPub.GetIcoFormPartsByTagValue(l_parts, l_Codes[0]);
                        // Replacing l_code with the first part means GetStartCode and GetEndCode
                        // below receive that code, not the composite string.
                        l_code = l_Codes[0];
                    }
                    // A row whose icon cannot be resolved produces no package at all.
                    if (l_ico == null) continue;
                    //端头扣减参数
                    clsIco l_LeftJoinData = m_TJ.GetIcoByJoinCode(l_Code_Left);
                    clsIco l_RightJoinDate = m_TJ.GetIcoByJoinCode(l_Code_Right);
                    // B1 and B2 belong to the left end and B3 and B4 to the right end. Their sums
                    // decide whether each end is averaged and whether lengths are extended.
                    int l_B1 = clsPub.ToInt(m_TJ.Parts.GetOtherParaValue(j, "B1"));
                    int l_B2 = clsPub.ToInt(m_TJ.Parts.GetOtherParaValue(j, "B2"));
                    int l_B3 = clsPub.ToInt(m_TJ.Parts.GetOtherParaValue(j, "B3"));
                    int l_B4 = clsPub.ToInt(m_TJ.Parts.GetOtherParaValue(j, "B4"));
                    // The left end gets B2 before B1, while the right end gets B3 before B4. The
                    // left joint is found from the start code of l_code and the right joint from
                    // its end code.
                    clsCorbeling l_corbeLeft = new clsCorbeling(m_TJ.Parts, m_TJ.Work, l_Kind_Left, l_Code_Left, m_TJ.GetStartCode(l_code), m_TJ, l_B2, l_B1);
                    clsCorbeling l_corbeRight = new clsCorbeling(m_TJ.Parts, m_TJ.Work, l_Kind_Right, l_Code_Right, m_TJ.GetEndCode(l_code), m_TJ, l_B3, l_B4);

                    //T型连接时不进行分缝平均处理
                    if (l_B1 + l_B2 != 0)
                    {
                        // Each end's two widths are averaged and applied to both sides of the
                        // joint, e.g. B1=240 and B2=120 give 180. When both are zero the end keeps
                        // the default widths from clsCorbeling.
                        l_corbeLeft.B_Out_J = clsPub.ToInt((l_B1 + l_B2) / 2);
                        l_corbeLeft.B_In_J = l_corbeLeft.B_Out_J;
                    }
                    if (l_B3 + l_B4 != 0)
                    {
                        // The sum is divided as an integer before ToInt, so an odd sum is
                        // truncated, e.g. B3=240 and B4=125 give 182.
                        l_corbeRight.B_Out_J = clsPub.ToInt((l_B3 + l_B4) / 2);
                        l_corbeRight.B_In_J = l_corbeRight.B_Out_J;
                    }

                    // Each per-segment list is split once per row. An empty field splits into one
                    // "" element. A list shorter than the segment count leaves later segments with
                    // "" through the i < Length checks below.
                    string[] l_Cross_GZs = l_Cross_GZ.Split(',');
                    string[] l_Cross_DJs = l_Cross_DJ.Split(',');
                    string[] l_Cross_HNTs = l_Cross_HNT.Split(',');
                    string[] l_Cross_MBs = l_Cross_MB.Split(',');
                    string[] l_T_Concretes = l_T_Concrete.Split(',');
                    string[] l_T_Templts = l_T_Template.Split(',');
                    string[] l_T_MB_QLs = l_T_MB_QL.Split(',');
                    // The position of i within l_Codes (first, last, middle, or only segment)
                    // decides how lengths and ends are adjusted further down.
                    for (int i = 0; i < l_Codes.Length; i++)
                    {
                        // A segment whose icon is missing is skipped without a package. The
                        // first/last/middle branches still use its index in l_Codes, not the
                        // number of segments that resolved.
                        l_ico = clsPub.GetIcoFormPartsByTagValue(l_parts, l_Codes[i]);
                        if (l_ico == null) continue;
                        // A new foundation calculator is made for each segment and bound to that
                        // segment's icon. All later settings go onto this instance.
                        l_CakeTJ = new clsCakeTJ_WN(m_TJ, l_ico);

                        //端部基础扣减处理
                        l_CakeTJ.B_Q_Left = l_corbeLeft.B_In_Q - l_corbeLeft.B_Lessen;
                        l_CakeTJ.B_Q_Right = l_corbeRight.B_In_Q - l_corbeRight.B_Lessen;
                        l_CakeTJ.MB_CaleKind = l_MBCaleKind;
                        l_CakeTJ.DefaultW_DC = l_MoreL_DC;

                        // A1 to A4 run outer-left, inner-left, inner-right, outer-right, taken
                        // from the averaged joint widths. The beam uses the same order with the
                        // _QL widths.
                        l_CakeTJ.A1 = l_corbeLeft.B_Out_J;
                        l_CakeTJ.A2 = l_corbeLeft.B_In_J;
                        l_CakeTJ.A3 = l_corbeRight.B_In_J;
                        l_CakeTJ.A4 = l_corbeRight.B_Out_J;

                        l_CakeTJ.JoinKind_Left = l_Kind_Left;
                        l_CakeTJ.JoinKind_Right = l_Kind_Right;
                        l_CakeTJ.JoinCode_Left = l_Code_Left;
                        l_CakeTJ.JoinCode_Right = l_Code_Right;
                        l_CakeTJ.ToEnd_Left = l_corbeLeft.ToEnd;
                        l_CakeTJ.ToEnd_Right = l_corbeRight.ToEnd;
                        // A segment with no matching L entry gets length 0 and is not given the
                        // row's total length.
                        if (i < l_LData.Length)
                        {
                            // The segment's L text goes through CalExpression before ToInt, so an
                            // arithmetic expression in an L entry is evaluated.
                            l_L = clsPub.ToInt(clsPub.CalExpression(l_LData[i]));
                        }
                        else
                        {
                            l_L = 0;
                        }

                        // The bedding section also sets the negative GZ term on the beam below,
                        // through GetZWidth_DJ.
                        if (i < l_Cross_DJs.Length)
                            l_CakeTJ.Cross_DJ = l_Cross_DJs[i];
                        else
                            l_CakeTJ.Cross_DJ = "";
                        if (i < l_Cross_HNTs.Length)
                            l_CakeTJ.Cross_HNT = l_Cross_HNTs[i];
                        else
                            l_CakeTJ.Cross_HNT = "";

                        //表格里没有混凝土暗柱截图做过滤
                        if (l_CakeTJ.Cross_HNT != "")
                        {
                            // A section value written as "[...]" counts as empty, so no concrete
                            // section is deducted.
                            if (l_CakeTJ.Cross_HNT.Substring(0, 1) == "[" && l_CakeTJ.Cross_HNT.EndsWith("]"))
                            {
                                l_CakeTJ.Cross_HNT = "";
                            }
                        }

                        if (i < l_Cross_MBs.Length)
                            l_CakeTJ.Cross_MB = l_Cross_MBs[i];
                        else
                            l_CakeTJ.Cross_MB = "";
                        //前一个断面的割入块外融入当前断面的割出块割出面积
                        if (i > 0 && i - 1 < l_Cross_MBs.Length && l_Cross_MBs[i - 1] != "")
                        {
                            // The previous segment's Cross_MB is reduced to one "code(n)" term and
                            // joined to this segment's value with "/", so a cut carried over from
                            // the left neighbour also counts here. The i - 1 < Length test keeps
                            // the index inside the list.
                            string l_CrossCode = GetCrossCode_Split(l_Cross_MBs[i - 1]);
                            if (l_CrossCode != "")
                            {
                                if (l_CakeTJ.Cross_MB == "") l_CakeTJ.Cross_MB = l_CrossCode;
                                else l_CakeTJ.Cross_MB += "/" + l_CrossCode;
                            }
                        }
                        // The concrete and formwork extra values are matched to segments by index,
                        // like the sections.
                        if (i < l_T_Concretes.Length)
                            l_CakeTJ.T_Concrete = l_T_Concretes[i];
                        else
                            l_CakeTJ.T_Concrete = "";
                        if (i < l_T_Templts.Length)
                            l_CakeTJ.T_Template = l_T_Templts[i];
                        else
                            l_CakeTJ.T_Template = "";

                        // FormArr is reused for each "W*H" split of this segment.
                        string[] FormArr;

                        l_CakeQL.A1 = l_corbeLeft.B_Out_QL;
                        l_CakeQL.A2 = l_corbeLeft.B_In_QL;
                        l_CakeQL.A3 = l_corbeRight.B_In_QL;
                        l_CakeQL.A4 = l_corbeRight.B_Out_QL;
                        // These are the default beam size for single-beam icons. The two-beam
                        // branch below replaces them.
                        l_CakeQL.W = clsPub.ToInt(l_ico.GetParaValue("B_QL"));
                        l_CakeQL.H = clsPub.ToInt(l_ico.GetParaValue("H_QL"));
                        string sQLGZ = l_ico.GetParaValue("H_QL");
                        // "W*H" in H_QL takes precedence over the separate B_QL and H_QL values.
                        // The "*" must come after position 0 to count.
                        if (sQLGZ.IndexOf("*") > 0)
                        {
                            FormArr = sQLGZ.Split('*');
                            // For example, "240*300" gives W=240 and H=300. Only the first two
                            // pieces are read.
                            l_CakeQL.W = clsPub.ToInt(FormArr[0]);
                            l_CakeQL.H = clsPub.ToInt(FormArr[1]);
                        }
                        // This is the beam's own GZ section, before the bedding term is added.
                        if (i < l_Cross_GZs.Length)
                        {
                            l_CakeQL.Cross_GZ = l_Cross_GZs[i];
                        }
                        else
                            l_CakeQL.Cross_GZ = "";
                        // A nonzero bedding width in the section is added to the ring beam's GZ
                        // section as a negative term, e.g. "/-100".
                        int l_DJ_WidthInCross = m_TJ.GetZWidth_DJ(l_CakeTJ.Cross_DJ);
                        // A width of 0 or less adds nothing, so Cross_GZ stays exactly as it was
                        // given.
                        if (l_DJ_WidthInCross > 0)
                        {
                            if (l_CakeQL.Cross_GZ != "")
                                l_CakeQL.Cross_GZ = l_CakeQL.Cross_GZ + "/-" + l_DJ_WidthInCross.ToString();
                            else
                                l_CakeQL.Cross_GZ = "-" + l_DJ_WidthInCross.ToString();
                        }
                        // This is the beam formwork extra for this segment, matched by index.
                        if (i < l_T_MB_QLs.Length)
                        {
                            l_CakeQL.T_MB = l_T_MB_QLs[i];
                        }
                        else
                        {
                            l_CakeQL.T_MB = "";
                        }

                        //为了处理顶梁对接的问题，连接时需要进行一些转换
                        l_CakeQL.JoinKind_Left = l_Kind_Left;
                        l_CakeQL.JoinKind_Right = l_Kind_Right;
                        // The top-beam calculation treats an isolated-footing end as a T-joint. A
                        // DocKind from the corbeling, when present, overrides this.
                        if (l_Kind_Left == "独立基础") l_CakeQL.JoinKind_Left = "T型连接";
                        if (l_Kind_Right == "独立基础") l_CakeQL.JoinKind_Right = "T型连接";
                        if (l_corbeLeft.DocKind != "")
                        {
                            l_CakeQL.JoinKind_Left = l_corbeLeft.DocKind;
                        }
                        if (l_corbeRight.DocKind != "")
                        {
                            l_CakeQL.JoinKind_Right = l_corbeRight.DocKind;
                        }

                        //处理有颈闭口模式时，连接方式
                        if (m_TJ.HaveTwoQL(l_ico))
                        {
                            // With two beams, the first beam's size comes from B1_QL and H1_QL and
                            // overrides the B_QL/H_QL size set above. The same "W*H" rule applies.
                            l_CakeQL.W = clsPub.ToInt(l_ico.GetParaValue("B1_QL"));
                            l_CakeQL.H = clsPub.ToInt(l_ico.GetParaValue("H1_QL"));
                            sQLGZ = l_ico.GetParaValue("H1_QL");
                            if (sQLGZ.IndexOf("*") > 0)
                            {
                                FormArr = sQLGZ.Split('*');
                                l_CakeQL.W = clsPub.ToInt(FormArr[0]);
                                l_CakeQL.H = clsPub.ToInt(FormArr[1]);
                            }
                            // The clone must be made after the first beam's W, H, A1..A4 and joint
                            // kinds are set, because it copies them.
                            l_CakeQL1 = l_CakeQL.Clone();
                            // The second beam starts as a copy of the first and takes B2_QL and
                            // H2_QL. An end's DocKind_Next, when set, replaces that end's joint
                            // kind and both of its widths. Otherwise the copied values from the
                            // first beam remain.
                            l_CakeQL1.W = clsPub.ToInt(l_ico.GetParaValue("B2_QL"));
                            l_CakeQL1.H = clsPub.ToInt(l_ico.GetParaValue("H2_QL"));
                            sQLGZ = l_ico.GetParaValue("H2_QL");
                            if (sQLGZ.IndexOf("*") > 0)
                            {
                                FormArr = sQLGZ.Split('*');
                                l_CakeQL1.W = clsPub.ToInt(FormArr[0]);
                                l_CakeQL1.H = clsPub.ToInt(FormArr[1]);
                            }

                            if (l_corbeLeft.DocKind_Next != "")
                            {
                                l_CakeQL1.JoinKind_Left = l_corbeLeft.DocKind_Next;
                                l_CakeQL1.A1 = l_corbeLeft.B_Out_QL_Next;
                                l_CakeQL1.A2 = l_corbeLeft.B_In_QL_Next;
                            }
                            if (l_corbeRight.DocKind_Next != "")
                            {
                                l_CakeQL1.JoinKind_Right = l_corbeRight.DocKind_Next;
                                l_CakeQL1.A3 = l_corbeRight.B_In_QL_Next;
                                l_CakeQL1.A4 = l_corbeRight.B_Out_QL_Next;
                            }

                            // Cross_GZ was copied by the clone, so this tests the same section
                            // string the first beam holds.
                            if (l_CakeQL1.Cross_GZ != "")
                            {
                                // A GZ section written as "a+b" gives part a to the first beam and
                                // part b to the second. Any other form stays on the second beam,
                                // and the first beam keeps the value it already had.
                                string[] l_cross_gzs = l_CakeQL1.Cross_GZ.Split('+');
                                if (l_cross_gzs.Length == 2)
                                {
                                    l_CakeQL.Cross_GZ = l_cross_gzs[0];
                                    l_CakeQL1.Cross_GZ = l_cross_gzs[1];
                                }
                            }

                            // NoCalcNextQ = 1 zeroes the second beam's size. The packaging step
                            // skips a beam when its W or H is 0.
                            if (clsPub.ToInt(l_ico.GetParaValue("NoCalcNextQ")) == 1)
                            {
                                l_CakeQL1.H = 0;
                                l_CakeQL1.W = 0;
                            }
                        }
                        else
                        {
                            // Without a two-part beam, the second beam is a fresh empty object
                            // with L = 0, so it contributes nothing.
                            l_CakeQL1 = new clsCakeQL_WN(m_TJ);
                        }

                        //加载多断面数据
                        clsCakeQs l_cakeqs = new clsCakeQs(l_ico, l_corbeLeft, l_corbeRight, l_CakeQL, l_CakeQL1, m_TJ, l_caleKind1);

                        // When GZ_BlowKind says the wall sits on the ring beam, the main wall
                        // layers keep their GZ deduction and the other layers get no Del_V.
                        if (l_MainQBlowKind == "圈梁上")
                        {
                            // Indices from 0 up to MainQCount - 1 are the main wall layers, and
                            // indices from MainQCount up to Count - 1 are the other layers. The
                            // later loops in this file use the same split.
                            for (int k = 0; k < l_cakeqs.MainQCount; k++)
                            {
                                l_cakeqs[k].NotDelGZ = 1;
                            }
                            for (int k = l_cakeqs.MainQCount; k < l_cakeqs.Count; k++)
                            {
                                l_cakeqs[k].Del_V = "";
                            }
                        }


                        // L_Axis keeps the unadjusted axis length. Axis-length rules later in the
                        // code fall back to it.
                        l_CakeTJ.L_Axis = l_L;

                        //根据收端形式，调整长度和接口模式
                        if (i == 0 && l_Codes.Length > 1)
                        {
                            //第一段的时候将右侧截头，同时将左侧调出长度
                            if (l_B1 + l_B2 > 0)
                            {
                                // The left end is extended by replacing B2 with the averaged
                                // width, e.g. L=3000, B2=120, B_In_J=180 gives 3060.
                                l_L = l_L - l_B2 + l_corbeLeft.B_In_J;

                            }
                            // On the first of several segments, the right end joins the next
                            // segment. Its widths are zeroed, its kind becomes "对接", and
                            // ToEnd_Right is cleared, so no end deduction is made there.
                            l_CakeTJ.A3 = 0;
                            l_CakeTJ.A4 = 0;
                            l_CakeTJ.JoinKind_Right = "对接";

                            // The foundation always takes the possibly extended length. The beams
                            // may stay at the axis length, as decided next.
                            l_CakeTJ.L = l_L;
                            l_CakeTJ.ToEnd_Right = false;

                            //获取扩展后的长度，与L——Axis进行对比
                            int l_TmpL = l_CakeTJ.L_Axis;
                            // The beam uses the extended length only when the end has no
                            // DocOutLen1 and no second beam. Otherwise it keeps the axis length.
                            if (l_B1 + l_B2 > 0 && l_corbeLeft.DocOutLen1 == 0 && l_corbeLeft.HaveTwoQL == false)
                            {
                                l_TmpL = l_L;
                            }

                            //此处也需要将右侧的算法截掉
                            l_CakeQL.A3 = 0;
                            // The beam's right end is cut in the same way as the foundation's, and
                            // the beam takes the length chosen above.
                            l_CakeQL.A4 = 0;
                            l_CakeQL.JoinKind_Right = "对接";
                            l_CakeQL.L = l_TmpL;

                            // The second beam gets the same cut and length in both cases: when it
                            // is a clone and when it is the fresh object from the single-beam
                            // branch.
                            l_CakeQL1.A3 = 0;
                            l_CakeQL1.A4 = 0;
                            l_CakeQL1.JoinKind_Right = "对接";
                            l_CakeQL1.L = l_TmpL;

                            //多断面剪30或26的尾巴，上部墙体参与尾巴计算
                            for (int k = 0; k < l_cakeqs.MainQCount; k++)
                            {
                                // The main layers drop their right-end widths and follow the
                                // beam's right joint kind and length.
                                l_cakeqs[k].B3 = 0;
                                l_cakeqs[k].B4 = 0;
                                l_cakeqs[k].GetRightKind = l_CakeQL.JoinKind_Right;
                                l_cakeqs[k].L = l_CakeQL.L;//用梁定的，多断面就是实际的
                            }

                            //用严的就是除布梁顶墙外其它层，布梁顶墙实际长度
                            for (int k = l_cakeqs.MainQCount; k < l_cakeqs.Count; k++)
                            {
                                // The other layers follow the foundation's extended length, with
                                // the axis-length exception below.
                                l_cakeqs[k].B3 = 0;
                                l_cakeqs[k].B4 = 0;
                                l_cakeqs[k].GetRightKind = l_CakeQL.JoinKind_Right;
                                l_cakeqs[k].L = l_CakeTJ.L;
                                // When the end has a second beam and B_Mod is 0, the layers other
                                // than the main walls use the axis length.
                                if (l_B1 + l_B2 > 0 && l_corbeLeft.B_Mod == 0 && l_corbeLeft.HaveTwoQL == true)
                                {
                                    l_cakeqs[k].L = l_CakeTJ.L_Axis;
                                }
                            }

                        }
                        else if (i == l_Codes.Length - 1 && l_Codes.Length > 1)
                        {
                            //最后一段时将左侧截断，将右侧调出长度
                            if (l_B3 + l_B4 > 0)
                            {
                                // This mirrors the first segment with the right end extended, e.g.
                                // L=2500, B3=120, B4=240 average to B_In_J=180 and give 2560.
                                l_L = l_L - l_B3 + l_corbeRight.B_In_J;
                            }

                            // The left end of the last segment joins the previous segment, so it
                            // loses its widths and end deduction and becomes "对接".
                            l_CakeTJ.A1 = 0;
                            l_CakeTJ.A2 = 0;
                            l_CakeTJ.JoinKind_Left = "对接";

                            l_CakeTJ.L = l_L;
                            l_CakeTJ.ToEnd_Left = false;

                            //获取扩展后的长度，与L——Axis进行对比
                            int l_TmpL = l_CakeTJ.L_Axis;
                            // The beam extends only when the right end has no DocOutLen1 and no
                            // second beam, as on the first segment.
                            if (l_B3 + l_B4 > 0 && l_corbeRight.DocOutLen1 == 0 && l_corbeRight.HaveTwoQL == false)
                            {
                                l_TmpL = l_L;
                            }

                            //此处也需要将左侧的算法截掉
                            l_CakeQL.A1 = 0;
                            // The left side of both beams is cut in the same way as the
                            // foundation's.
                            l_CakeQL.A2 = 0;
                            l_CakeQL.JoinKind_Left = "对接";
                            l_CakeQL.L = l_TmpL;

                            l_CakeQL1.A1 = 0;
                            l_CakeQL1.A2 = 0;
                            l_CakeQL1.JoinKind_Left = "对接";
                            l_CakeQL1.L = l_TmpL;

                            //多断面剪30或26的尾巴，上部墙体参与尾巴计算
                            for (int k = 0; k < l_cakeqs.MainQCount; k++)
                            {
                                // The main layers drop their left-end widths and follow the beam's
                                // left joint kind and length.
                                l_cakeqs[k].B1 = 0;
                                l_cakeqs[k].B2 = 0;
                                l_cakeqs[k].GetLeftKind = l_CakeQL.JoinKind_Left;
                                l_cakeqs[k].L = l_CakeQL.L;//用梁定的，多断面就是实际的
                            }

                            //用严的就是除布梁顶墙外其它层，布梁顶墙实际长度
                            for (int k = l_cakeqs.MainQCount; k < l_cakeqs.Count; k++)
                            {
                                // The other layers take the foundation length, or the axis length
                                // when the right end has a second beam with B_Mod 0.
                                l_cakeqs[k].B1 = 0;
                                l_cakeqs[k].B2 = 0;
                                l_cakeqs[k].GetLeftKind = l_CakeQL.JoinKind_Left;
                                l_cakeqs[k].L = l_CakeTJ.L;
                                if (l_B3 + l_B4 > 0 && l_corbeRight.B_Mod == 0 && l_corbeRight.HaveTwoQL == true)
                                {
                                    l_cakeqs[k].L = l_CakeTJ.L_Axis;
                                }

                            }
                        }
                        else if (l_Codes.Length > 1)
                        {
                            //中间段是截断就完全对接，不能切端部 
                            l_CakeTJ.A1 = 0;
                            // A middle segment joins segments on both sides, so it is never
                            // extended and all three calculators use the raw segment length.
                            l_CakeTJ.A2 = 0;
                            l_CakeTJ.A3 = 0;
                            l_CakeTJ.A4 = 0;
                            l_CakeTJ.JoinKind_Left = "对接";
                            l_CakeTJ.JoinKind_Right = "对接";
                            l_CakeTJ.L = l_L;
                            l_CakeTJ.ToEnd_Left = false;
                            l_CakeTJ.ToEnd_Right = false;

                            // Both beams use the same unextended length and "对接" ends as the
                            // foundation.
                            l_CakeQL.A1 = 0;
                            l_CakeQL.A2 = 0;
                            l_CakeQL.A3 = 0;
                            l_CakeQL.A4 = 0;
                            l_CakeQL.L = l_L;
                            l_CakeQL.JoinKind_Left = "对接";
                            l_CakeQL.JoinKind_Right = "对接";

                            l_CakeQL1.A1 = 0;
                            l_CakeQL1.A2 = 0;
                            l_CakeQL1.A3 = 0;
                            l_CakeQL1.A4 = 0;
                            l_CakeQL1.JoinKind_Left = "对接";
                            l_CakeQL1.JoinKind_Right = "对接";
                            l_CakeQL1.L = l_CakeQL.L;

                            //多断面剪30或26的尾巴，上部墙体参与尾巴计算
                            for (int k = 0; k < l_cakeqs.MainQCount; k++)
                            {
                                // All four layer widths are cleared, and both joint kinds follow
                                // the beam.
                                l_cakeqs[k].B1 = 0;
                                l_cakeqs[k].B2 = 0;
                                l_cakeqs[k].B3 = 0;
                                l_cakeqs[k].B4 = 0;
                                l_cakeqs[k].GetLeftKind = l_CakeQL.JoinKind_Left;
                                l_cakeqs[k].GetRightKind = l_CakeQL.JoinKind_Right;
                                l_cakeqs[k].L = l_CakeQL.L;//用梁定的，多断面就是实际的
                            }

                            //用严的就是除布梁顶墙外其它层，布梁顶墙实际长度
                            for (int k = l_cakeqs.MainQCount; k < l_cakeqs.Count; k++)
                            {
                                l_cakeqs[k].B1 = 0;
                                l_cakeqs[k].B2 = 0;
                                l_cakeqs[k].B3 = 0;
                                l_cakeqs[k].B4 = 0;
                                l_cakeqs[k].GetLeftKind = l_CakeQL.JoinKind_Left;
                                l_cakeqs[k].GetRightKind = l_CakeQL.JoinKind_Right;
                                l_cakeqs[k].L = l_CakeTJ.L;
                            }

                        }
                        else
                        {
                            //如果不是分腿直接取值，同时根据端头形式调整长度
                            int l_TmpL = l_L;
                            // With a single segment, each end with a nonzero width sum can extend
                            // the foundation, e.g. L=3000, B1=240, B2=120 give B_In_J=180 and a
                            // length of 3060. The beam length l_TmpL is extended only at ends with
                            // no DocOutLen1 and no second beam.
                            if (l_B1 + l_B2 > 0)
                            {
                                l_L = l_L - l_B2 + l_corbeLeft.B_In_J;
                                if (l_corbeLeft.DocOutLen1 == 0 && l_corbeLeft.HaveTwoQL == false)
                                {
                                    l_TmpL = l_TmpL - l_B2 + l_corbeLeft.B_In_J;
                                }
                            }
                            if (l_B3 + l_B4 > 0)
                            {
                                l_L = l_L - l_B3 + l_corbeRight.B_In_J;
                                if (l_corbeRight.DocOutLen1 == 0 && l_corbeRight.HaveTwoQL == false)
                                {
                                    l_TmpL = l_TmpL - l_B3 + l_corbeRight.B_In_J;
                                }
                            }
                            // The second beam always takes the first beam's length here, even when
                            // the second beam is the fresh object.
                            l_CakeTJ.L = l_L;
                            l_CakeQL.L = l_TmpL;
                            l_CakeQL1.L = l_CakeQL.L;

                            // In this branch the layers keep their own end widths and joint kinds.
                            // Only their lengths are set.
                            for (int k = 0; k < l_cakeqs.MainQCount; k++)
                            {
                                l_cakeqs[k].L = l_CakeQL.L;//用梁定的，多断面就是实际的
                            }

                            //除布梁顶墙外其它层按轴线长度调整
                            int l_OtherL = l_CakeTJ.L_Axis;
                            // Non-main layers extend an end unless that end has a second beam with
                            // B_Mod 0.
                            if (!(l_corbeLeft.HaveTwoQL == true && l_corbeLeft.B_Mod == 0) && l_B1 + l_B2 > 0)
                            {
                                // For example, an axis length of 3000 with B2=120 and B_In_J=180
                                // gives 3060 for the other layers.
                                l_OtherL = l_OtherL - l_B2 + l_corbeLeft.B_In_J;
                            }
                            if (!(l_corbeRight.HaveTwoQL == true && l_corbeRight.B_Mod == 0) && l_B3 + l_B4 > 0)
                            {
                                l_OtherL = l_OtherL - l_B3 + l_corbeRight.B_In_J;
                            }
                            // All the other layers share the same length, l_OtherL.
                            for (int k = l_cakeqs.MainQCount; k < l_cakeqs.Count; k++)
                            {
                                l_cakeqs[k].L = l_OtherL;
                            }
                        }

                        // Each segment gets its own package, but the name, count and row index
                        // come from the row, so all segments of a row share a display name.
                        PE.WorkNum.clsWorkNumPackage l_package =
                            GetWorkNumPackage_TJ(l_name, l_num, j, l_CakeTJ,
                            l_CakeQL,
                            l_CakeQL1,
                            l_cakeqs,//添加多断面
                            l_corbeLeft, l_corbeRight, l_ico);
                        // Packages are appended in segment order within each row.
                        l_packages.Add(l_package);

                    }
                }
            }
            // The result is empty when no row passes the filters.
            return l_packages;
        }

        /// <summary>
        /// Builds one segment's package. Each material code gets its formulas, and the volumes
        /// collected here feed the backfill and V_J values. Order matters: HT relies on the l_htV,
        /// l_tjV and l_djV values already set by TSF, HNT and HNT_D.
        /// </summary>
        private PE.WorkNum.clsWorkNumPackage GetWorkNumPackage_TJ(string p_name, int p_num, int p_rowIndex,
            clsCakeTJ_WN p_cake_TJ,
            clsCakeQL_WN p_cake_QL,
            clsCakeQL_WN p_cake_QL1,
            clsCakeQs p_Qs,
            clsCorbeling p_LeftCorbe, clsCorbeling p_RightCorbe,
            PE.Ico.clsIco p_ico)
        {
            // The material list is parsed again for each segment, so each package owns fresh
            // entries. FS_DelZ is passed to every FS_L formula.
            string l_WorkNumSetup = m_TJ.Parts.GetParaValue("WorkNumSetup");
            string l_fs_del = m_TJ.Parts.GetParaValue("FS_DelZ");
            PE.WorkNum.clsWorkNumPackage l_Packages = new PE.WorkNum.clsWorkNumPackage();
            l_Packages.AddMatePackage(l_WorkNumSetup);
            // The row's display name and piece count are stored on the package, and PartsNum is
            // copied again into WorkNumPara below.
            l_Packages.PartsName = p_name;
            l_Packages.PartsNum = p_num;

            // All four components start switched on. A component is switched off only when
            // GetSetupCalcState_WorkNum returns 0 for it.
            bool l_HaveQL = true;
            bool l_HaveTJ = true;
            bool l_HaveDJ = true;
            bool l_HaveZJ = true;
            string l_SetCalcState = m_TJ.Parts.GetOtherParaValue(p_rowIndex,"SetupCalcResult_Str");
            // A state of 0 for a component in SetupCalcResult_Str switches that component's
            // materials off.
            if (Project.clsPub.GetSetupCalcState_WorkNum(l_SetCalcState,"基础")==0)
            {
                l_HaveTJ=false;
            }
            if (Project.clsPub.GetSetupCalcState_WorkNum(l_SetCalcState, "圈梁") == 0)
            {
                l_HaveQL = false;
            }
            if (Project.clsPub.GetSetupCalcState_WorkNum(l_SetCalcState, "垫层") == 0)
            {
                l_HaveDJ = false;
            }
            if (Project.clsPub.GetSetupCalcState_WorkNum(l_SetCalcState, "砖基") == 0)
            {
                l_HaveZJ = false;
            }
            // These running volumes are filled in while the materials are visited, and HT and V_J
            // read them afterwards.
            double l_tjV = 0;
            double l_djV = 0;
            double l_qlV = 0;
            double l_zjV = 0;
            double l_htV = 0;
            string l_caleKind = "";
            //处理额外算量内容
            string l_T_Str = m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_Str");

            string[] l_tempArr;

            // The wall width and lower-wall height are read once per segment. ZJ, FS_L and HT use
            // them for the main layers.
            string B = p_ico.GetParaValue("B_Q");
            string H = p_ico.GetParaValue("H_Blow");

            int l_B_Q = Project.clsPub.ToInt(B);
            int l_H_Blow = Project.clsPub.ToInt(H);

            int l_B_Q_Q1 = l_B_Q;
            int l_H_Blow_Q1 = l_H_Blow;

            // A "a/b" value gives the second wall its own width or height. A single value is
            // shared by both.
            if ((l_tempArr = B.Split('/')).Length == 2)
            {
                l_B_Q_Q1 = Project.clsPub.ToInt(l_tempArr[1]);
            }
            if ((l_tempArr = H.Split('/')).Length == 2)
            {
                l_H_Blow_Q1 = Project.clsPub.ToInt(l_tempArr[1]);
            }

            // Each entry goes to the first branch it matches, in WorkNumSetup order. For HNT_D,
            // MB, MB_D, HNT_QL, MB_QL, ZJ, FS, FS_L and JSJ the switch is part of the branch test,
            // so a switched-off entry of those codes reaches CaleOtherWorkNum. HNT tests its
            // switch inside its branch and gets no formula.
            for (int i = 0; i < l_Packages.MateCount; i++)
            {
                if (l_Packages.GetMatePackage(i).Code == "HNT")
                {

                    // l_caleKind is set only when HNT comes first. If HNT_D or the axis-length
                    // checks come earlier in the order, they see an empty kind.
                    l_caleKind = l_Packages.GetMatePackage(i).CaleKind;
                    if (l_HaveTJ)
                    {
                        // Each call has fresh entries, so the ConcreteTab prefix is added only
                        // once to each package's name.
                        l_Packages.GetMatePackage(i).Name = m_TJ.ConcreteTab + l_Packages.GetMatePackage(i).Name;
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        // The foundation volume uses the CaleKind configured on this HNT entry.
                        l_WffsItem.Wffs = p_cake_TJ.GetWffs_V(l_Packages.GetMatePackage(i).CaleKind);
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                        // The foundation volume is kept so backfill can subtract it. It stays 0
                        // when the foundation is switched off.
                        l_tjV = Project.clsPub.ToDouble(Project.clsPub.CalExpression(l_WffsItem.Wffs));

                    }
                }
                else if ((l_Packages.GetMatePackage(i).Code == "HNT_D" && l_HaveDJ))
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // The bedding volume uses l_caleKind, which is "" unless an HNT entry was
                    // handled earlier in the list.
                    l_WffsItem.Wffs = p_cake_TJ.GetWffs_V_D(l_caleKind);
                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    l_djV = Project.clsPub.ToDouble(Project.clsPub.CalExpression(l_WffsItem.Wffs));
                }
                else if ((l_Packages.GetMatePackage(i).Code == "MB" && l_HaveTJ))
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // The foundation formwork uses its own entry's CaleKind, while the bedding
                    // formwork below is always built with an empty kind.
                    l_WffsItem.Wffs = p_cake_TJ.GetWffs_M(l_Packages.GetMatePackage(i).CaleKind);
                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                }
                else if ((l_Packages.GetMatePackage(i).Code == "MB_D" && l_HaveDJ))
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    l_WffsItem.Wffs = p_cake_TJ.GetWffs_M_D("");
                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                }
                else if ((l_Packages.GetMatePackage(i).Code == "HNT_QL" && l_HaveQL))
                {
                    // The name gets the ConcreteTab_QL prefix even when neither beam produces a
                    // formula.
                    l_Packages.GetMatePackage(i).Name = m_TJ.ConcreteTab_QL + l_Packages.GetMatePackage(i).Name;
                    // A beam with length 0 or less adds no concrete formula.
                    if (p_cake_QL.L > 0)
                    {
                        // Under axis-length rules, the beam is butt-jointed except at ends whose
                        // DocKind contains an end frame column, where it becomes a T-joint. Only
                        // K-prefixed sections are kept, and the axis length is used.
                        if (l_caleKind == "轴线长度")
                        {
                            p_cake_QL.JoinKind_Left = "对接";
                            p_cake_QL.JoinKind_Right = "对接";
                            // IndexOf(...) > 0 requires the text to come after the first
                            // character. A DocKind that starts with it does not match.
                            if (p_LeftCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                            {
                                p_cake_QL.JoinKind_Left = "T型连接";
                            }
                            if (p_RightCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                            {
                                p_cake_QL.JoinKind_Right = "T型连接";
                            }
                            // GetCrossKZ keeps only the parts that start with K, e.g. "K1/G2"
                            // becomes "K1". These changes stay on p_cake_QL, so an MB_QL entry
                            // handled later uses the same joint kinds, section and axis length.
                            p_cake_QL.Cross_GZ = GetCrossKZ(p_cake_QL.Cross_GZ);

                            // Axis-length rules ignore the length adjustments made during segment
                            // setup.
                            p_cake_QL.L = p_cake_TJ.L_Axis;
                        }
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        l_WffsItem.Wffs = p_cake_QL.GetWffs_V("");
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    }
                    // The second beam is packaged only when its length, width and height are all
                    // positive.
                    if (p_cake_QL1.L > 0 && p_cake_QL1.W > 0 && p_cake_QL1.H > 0)
                    {
                        if (l_caleKind == "轴线长度")
                        {
                            p_cake_QL1.JoinKind_Left = "对接";
                            p_cake_QL1.JoinKind_Right = "对接";
                            if (p_LeftCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                            {
                                p_cake_QL1.JoinKind_Left = "T型连接";
                            }
                            if (p_RightCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                            {
                                p_cake_QL1.JoinKind_Right = "T型连接";
                            }
                            p_cake_QL1.Cross_GZ = GetCrossKZ(p_cake_QL1.Cross_GZ);

                            p_cake_QL1.L = p_cake_TJ.L_Axis;
                        }
                        // The second beam's concrete formula is added to the same entry as the
                        // first beam's.
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();

                        l_WffsItem.Wffs = p_cake_QL1.GetWffs_V("");
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);

                    }
                }
                else if ((l_Packages.GetMatePackage(i).Code == "MB_QL" && l_HaveQL))
                {
                    // MB_QL makes no axis-length changes of its own. It uses whatever state HNT_QL
                    // has already left on the beams.
                    if (p_cake_QL.L > 0)
                    {
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        l_WffsItem.Wffs = p_cake_QL.GetWffs_M("");
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    }
                    if (p_cake_QL1.L > 0 && p_cake_QL1.W > 0 && p_cake_QL1.H > 0)
                    {
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        l_WffsItem.Wffs = p_cake_QL1.GetWffs_M("");
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    }
                }
                else if ((l_Packages.GetMatePackage(i).Code == "ZJ" && l_HaveZJ))
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // Every layer with height adds a formula to ZJ, main and other layers alike.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        // Layers of zero height are skipped.
                        if (p_Qs[k].Hc > 0)
                        {
                            // Under axis-length rules, the joint kinds, section and length are
                            // written onto the shared layer objects, so materials handled after ZJ
                            // see them.
                            if (l_caleKind == "轴线长度")
                            {
                                //因为要进行几何过渡，可能会导致同一层的多个多面的转角形式出现不对的问题
                                //只能根据两墙类型定下再接下来的断面的接口模式
                                p_Qs[k].GetLeftKind = "对接";
                                p_Qs[k].GetRightKind = "对接";
                                if (p_LeftCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                                {
                                    p_Qs[k].GetLeftKind = "T型连接";
                                }
                                if (p_RightCorbe.DocKind.IndexOf("端部框架柱", 0) > 0)
                                {
                                    p_Qs[k].GetRightKind = "T型连接";
                                }
                                p_Qs[k].Cross_GZ = GetCrossKZ(p_Qs[k].Cross_GZ);

                                p_Qs[k].L = p_cake_TJ.L_Axis;
                            }
                            l_WffsItem = new PE.WorkNum.clsWffs();
                            l_WffsItem.Wffs = p_Qs[k].GetWffs();
                            l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);

                            //对闭口体也进行轴线长度的尾部避免的处理 ，用多断面按照第一层计算

                            if (k < p_Qs.MainQCount)
                            {
                                // For a main layer, a copy sized with the footing wall's width and
                                // height adds the lower wall's brick volume. H_QL is set to 0 so
                                // no beam is included in it.
                                int l_H_BlowTmp = 0;
                                int l_B_QTmp = 0;
                                string l_JoinKind_Left = "";
                                string l_JoinKind_Right = "";
                                // The first main layer uses the first wall size and the first
                                // beam's joint kinds. Later main layers use the "/b" size and the
                                // second beam's joint kinds.
                                if (k < 1)
                                {
                                    l_H_BlowTmp = l_H_Blow;
                                    l_B_QTmp = l_B_Q;
                                    l_JoinKind_Left = p_cake_QL.JoinKind_Left;
                                    l_JoinKind_Right = p_cake_QL.JoinKind_Right;
                                }
                                else
                                {
                                    l_H_BlowTmp = l_H_Blow_Q1;
                                    l_B_QTmp = l_B_Q_Q1;
                                    l_JoinKind_Left = p_cake_QL1.JoinKind_Left;
                                    l_JoinKind_Right = p_cake_QL1.JoinKind_Right;
                                }
                                // No lower-wall volume is added when either the width or the
                                // height is 0.
                                if (l_B_QTmp > 0 && l_H_BlowTmp > 0)
                                {

                                    PE.CaleWorkNum.clsCakeQ l_qfk = p_Qs[k].Clone();

                                    // A T-joint, or a kind containing "(端部构造柱)" after its first
                                    // character, reduces the copy's inner width at that end by
                                    // B_Lessen. The shared layer is not changed.
                                    if (l_JoinKind_Left == "T型连接" || (l_JoinKind_Left.IndexOf("(端部构造柱)") > 0))
                                    {
                                        l_qfk.B2 = l_qfk.B2 - p_LeftCorbe.B_Lessen;
                                    }
                                    if (l_JoinKind_Right == "T型连接" || (l_JoinKind_Right.IndexOf("(端部构造柱)") > 0))
                                    {
                                        l_qfk.B3 = l_qfk.B3 - p_RightCorbe.B_Lessen;
                                    }
                                    l_qfk.W = l_B_QTmp;
                                    l_qfk.Hc = l_H_BlowTmp;
                                    l_qfk.H_QL = 0;

                                    l_WffsItem = new PE.WorkNum.clsWffs();
                                    l_WffsItem.Wffs = l_qfk.GetWffs();
                                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);

                                }
                            }



                        }
                    }

                }

                else if ((l_Packages.GetMatePackage(i).Code == "FS" && l_HaveZJ))
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // "按扩大面" with a lower wall uses only the widest wall's vertical area.
                    // Otherwise each main layer with height contributes.
                    if (p_Qs.HaveDownQ() && l_Packages.GetMatePackage(i).CaleKind == "按扩大面")
                    {
                        l_WffsItem = new PE.WorkNum.clsWffs();
                        l_WffsItem.Wffs = p_Qs.GetMaxWQ().GetWffs_VerArea();
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    }
                    else
                    {
                        // Only the main layers with height count here. The other layers add no
                        // vertical area.
                        for (int k = 0; k < p_Qs.MainQCount; k++)
                        {
                            if (p_Qs[k].Hc > 0)
                            {
                                l_WffsItem = new PE.WorkNum.clsWffs();
                                l_WffsItem.Wffs = p_Qs[k].GetWffs_VerArea();
                                l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                            }
                        }
                    }
                }
                else if ((l_Packages.GetMatePackage(i).Code == "FS_L" && l_HaveZJ))
                {
                    // Every FS_L CaleKind except "抹圈梁" is calculated as rectangular.
                    bool l_IsRect = true;
                    if (l_Packages.GetMatePackage(i).CaleKind == "抹圈梁") l_IsRect = false;
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (p_Qs[k].Hc > 0)
                        {
                            // Working on a copy keeps the raised height off the shared layer.
                            // NotDelGZ and H_UpQL are copied over explicitly.
                            PE.CaleWorkNum.clsCakeQ l_qfk = p_Qs[k].Clone();
                            l_qfk.NotDelGZ = p_Qs[k].NotDelGZ;
                            l_qfk.H_UpQL = p_Qs[k].H_UpQL;
                            if (k < p_Qs.MainQCount)
                            {
                                // Waterproofing height for main layers includes the footing wall
                                // below them.
                                if (k < 1)
                                    l_qfk.Hc = l_qfk.Hc + l_H_Blow;
                                else
                                    l_qfk.Hc = l_qfk.Hc + l_H_Blow_Q1;
                            }

                            PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                            // The FS_DelZ setting decides what the waterproofing formula deducts.
                            l_WffsItem.Wffs = l_qfk.GetWffs_FS_Ver(l_IsRect, l_fs_del);
                            l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                        }
                    }
                }
                else if ((l_Packages.GetMatePackage(i).Code == "JSJ" && l_HaveZJ))
                {
                    // Scaffolding is added for every main layer, with no height check.
                    for (int k = 0; k < p_Qs.MainQCount; k++)
                    {
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        l_WffsItem.Wffs = p_Qs[k].GetWffs_Staging_WithoutMH();
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    }
                }
                else if (l_Packages.GetMatePackage(i).Code == "TSF")
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // T_H, T_K and T_Add are set on the foundation calculator before the trench
                    // volume formula is built. HS sets them again.
                    p_cake_TJ.T_H = Project.clsPub.ToDouble(m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_H"));
                    p_cake_TJ.T_K = m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_K");
                    p_cake_TJ.T_Add = m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_Add");
                    l_WffsItem.Wffs = p_cake_TJ.GetWffs_V_T();
                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    // The evaluated trench volume is kept for HT, which must come later in the
                    // list to use it.
                    l_htV = Project.clsPub.ToDouble(Project.clsPub.CalExpression(l_WffsItem.Wffs));
                }
                else if (l_Packages.GetMatePackage(i).Code == "HT")
                {
                    // If TSF or HS has not run earlier, or gave a volume of 0 or less, HT adds no
                    // formula.
                    if (l_htV > 0)
                    {
                        // T_H is converted from metres to millimetres. The space left above the
                        // foundation, bedding and lower walls caps each main wall's height, e.g.
                        // T_H 1.2 gives 1200. With Height_J=300, Height_DC=100 and a lower wall 0,
                        // detH is 800.
                        int l_huanT_H = (int)(Project.clsPub.ToDouble(m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_H")) * 1000);
                        int l_detH = l_huanT_H - p_cake_TJ.Height_J - p_cake_TJ.Height_DC - p_Qs.GetHc_DownQ();

                        double l_tmpTsgzV = 0;
                        for (int k = 0; k < p_Qs.Count; k++)
                        {
                            if (k < p_Qs.MainQCount)
                            {
                                // This changes the shared layer objects, so any material processed
                                // after HT sees the raised heights and cleared sections.
                                if (k < 1)
                                    p_Qs[k].Hc = p_Qs[k].Hc + l_H_Blow;
                                else
                                    p_Qs[k].Hc = p_Qs[k].Hc + l_H_Blow_Q1;
                                // Clearing the GZ section and the beam height means only the wall
                                // body counts toward the occupied volume.
                                p_Qs[k].Cross_GZ = "";
                                p_Qs[k].H_QL = 0;
                                if (p_Qs[k].Hc > l_detH)
                                {
                                    p_Qs[k].Hc = l_detH;
                                }
                            }
                            // Each layer's formula is evaluated and summed. The other layers count
                            // at whatever height they already have.
                            l_tmpTsgzV += Project.clsPub.ToDouble(Project.clsPub.CalExpression(p_Qs[k].GetWffs()));
                        }
                        //补偿当前回填土时防水省略的部分
                        l_tjV = System.Math.Round(l_tjV, 3);
                        l_djV = System.Math.Round(l_djV, 3);
                        // Backfill is the excavation volume minus the volume of the wall,
                        // foundation and bedding, with each part rounded to 3 decimals.
                        l_tmpTsgzV = l_tmpTsgzV + l_tjV + l_djV;

                        l_tmpTsgzV = System.Math.Round(l_tmpTsgzV, 3);
                        l_htV = System.Math.Round(l_htV, 3);
                        PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                        // The formula is kept as text "ht-occupied" so it can be evaluated later.
                        l_WffsItem.Wffs = l_htV.ToString() + "-" + l_tmpTsgzV.ToString();
                        l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);

                    }
                }
                else if (l_Packages.GetMatePackage(i).Code == "HS")
                {
                    PE.WorkNum.clsWffs l_WffsItem = new PE.WorkNum.clsWffs();
                    // Same trench inputs as TSF, but this builds the hanging-formwork formula.
                    p_cake_TJ.T_H = Project.clsPub.ToDouble(m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_H"));
                    p_cake_TJ.T_K = m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_K");
                    p_cake_TJ.T_Add = m_TJ.Parts.GetOtherParaValue(p_rowIndex, "T_Add");
                    l_WffsItem.Wffs = p_cake_TJ.GetWffs_M_Hang();
                    l_Packages.GetMatePackage(i).AddWffs(l_WffsItem);
                    // HS overwrites l_htV, so an HT processed after it uses this value.
                    l_htV = Project.clsPub.ToDouble(Project.clsPub.CalExpression(l_WffsItem.Wffs));
                }
                else
                {
                    // Any code not handled above is passed with the package and index to
                    // CaleOtherWorkNum.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(l_Packages, i);

                }
                // Extra T_Str quantities are added to every material, including ones switched off
                // above.
                if (l_T_Str != "")
                {
                    // T_Str is matched against each entry's code by AddWffsByWorkNumString.
                    Project.clsCaleWorkNum.AddWffsByWorkNumString(l_Packages.GetMatePackage(i), l_Packages.GetMatePackage(i).Code, l_T_Str);

                }
            }

            //添加计算参数,
            l_Packages.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_TJ.Parts.Name);
            // The parameter set is built from the part name, and the piece count is copied onto
            // it.
            l_Packages.WorkNumPara.PartsNum = l_Packages.PartsNum;
            // Every parameter coded V_J receives the total. For example, a foundation volume of
            // 1.2 and a bedding volume of 0.3 give 1.5.
            for (int i = 0; i < l_Packages.WorkNumPara.Count; i++)
            {
                if (l_Packages.WorkNumPara[i].Code == "V_J")
                {
                    // The ring beam and brick footing volumes are never assigned here and stay 0.
                    // In practice V_J is the foundation volume plus the bedding volume.
                    double l_V_J = System.Math.Round(l_tjV + l_qlV + l_zjV + l_djV, 3);
                    l_Packages.WorkNumPara[i].AddValue(l_V_J);
                }
            }
            // One package per segment, holding its material formulas and calculation parameters.
            return l_Packages;
        }

        /// <summary>
        /// Builds "code(n)" from the last "/" part that has "(". A positive n becomes the beam
        /// width minus n, e.g. B_QL 240 and (60) give (180). An unknown code uses width 0, so the
        /// result is negative. Returns "" when no part has "(".
        /// </summary>
        private string GetCrossCode_Split(string p_Code)
        {
            string l_Code = "";
            string[] l_codes = p_Code.Split('/');
            for (int i = 0; i < l_codes.Length; i++)
            {
                // Splitting on "(" leaves the number together with its closing bracket, and that
                // text goes to clsPub.ToInt unchanged.
                string[] l_codes1 = l_codes[i].Split('(');
                if (l_codes1.Length > 1)
                {
                    l_Code = l_codes1[0];
                    int l_moreD = clsPub.ToInt(l_codes1[1]);
                    // A value of 0 or less is written back unchanged, with no lookup of the beam
                    // width.
                    if (l_moreD > 0)
                    {
                        PE.Ico.clsIco l_ico = Project.clsPub.GetIcoFormPartsByTagValue(m_TJ.Parts, l_Code);
                        int l_WQ = 0;
                        if (l_ico != null)
                        {
                            l_WQ = clsPub.ToInt(l_ico.GetParaValue("B_QL"));
                        }
                        l_moreD = l_WQ - l_moreD;
                    }
                    l_Code = l_Code + "(" + l_moreD.ToString() + ")";

                }
            }
            // A later part with "(" replaces any earlier one.
            return l_Code;
        }
        /// <summary>
        /// 给定原始字符串，取出所有以K开头的值
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        private string GetCrossKZ(string p_Cross)
        {
            // For example, "K1/G2/k3" gives "K1/k3", because the first letter is upper-cased
            // before the test.
            string l_Cross;
            l_Cross = "";
            string[] l_strArr;
            l_strArr = p_Cross.Split('/');
            for (int i = 0; i < l_strArr.Length; i++)
            {
                string l_Code = l_strArr[i];
                // Single-character parts are dropped even if they are "K".
                if (l_Code.Length > 1 && (l_Code.Substring(0, 1).ToUpper() == "K"))
                {
                    if (l_Cross == "")
                        l_Cross = l_Code;
                    else l_Cross = l_Cross + "/" + l_Code;
                }
            }

            // Returns "" when no part qualifies, which leaves the section empty for the caller.
            return l_Cross;
        }
    }
}
