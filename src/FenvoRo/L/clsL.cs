/*
 * Turns a beam part's parameter table into rebar packages for several input styles: framed and
 * secondary beams, non-standard continuous and single beams, multi-beam batch rows, pure
 * cantilever beams and cantilever arms. The constructor reads the part-level settings once (cover,
 * anchorage and lap coefficients, seismic grade, rebar class, floor height, stirrup counting
 * mode). For the single annotated-beam styles it also builds m_L span by span. GetGangJPackages
 * picks a routine by part name. That routine assembles clsL or clsCakeL_XT models through NewL,
 * GetCakeL, SetPly, FillJ_AC and SetXT, then appends bar collections to the shared m_JPackages. A
 * beam's package is followed by one package per span and then its cantilever packages, so span j
 * always lives at beam index + j + 1.
 */
using System;
using Project;
using PE.Format;
using PE.Ico;

namespace FenvoRo.L
{
    /// <summary>
    /// 梁钢筋计算类（框架梁、次梁、悬挑梁、非平法梁及连输梁）
    /// </summary>
    public class clsL
    {
        #region 成员
        /// <summary>
        /// Source of every parameter read below; created in the constructor with the work attached
        /// before any value is read.
        /// </summary>
        PE.Parts.clsParts m_parts;
        /// <summary>
        /// Starts as an empty model, so L and CaleJ_FPF still have an object for styles whose
        /// constructor branch does not build one.
        /// </summary>
        PE.Model_J.clsL m_L = new PE.Model_J.clsL();
        PE.Work.clsWork m_work;
        /// <summary>
        /// Replaced in the constructor by the part's Coe_Mao value and passed unchanged to every
        /// anchorage lookup in GetCaleInfo.
        /// </summary>
        string m_CoeMao = "1"; //非抗震锚固系数
        string m_CoeDaJ = "1"; //非抗震搭接系数
        /// <summary>
        /// Replaced in the constructor from the part kind; copied into every model and finally
        /// stamped on the packages by clsPub.FillJClass.
        /// </summary>
        string m_JClass = "X"; //钢筋等级（X：新钢筋；H：混合钢筋；Y：原钢筋）
        /// <summary>
        /// Only the value "沿支座标注" changes behaviour: it switches CaleJ_FPF to support-edge
        /// measuring and adds the support width to the deducted length.
        /// </summary>
        string m_Kind_TagLen = ""; //支座加强筋长度标注方式
        /// <summary>
        /// Output list that every calculation routine appends to; nothing here clears it, so each
        /// GetGangJPackages call adds to what is already there.
        /// </summary>
        PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        string m_name;
        /// <summary>
        /// Piece count summed by GetNum, e.g. "2+3" gives 5; multiplied by m_floorNum for
        /// beam-style packages.
        /// </summary>
        int m_num;
        /// <summary>
        /// Forced to at least 1 in the constructor so the multiplied package counts never drop to
        /// zero.
        /// </summary>
        int m_floorNum;
        /// <summary>
        /// Cover thickness copied into every beam and cantilever model; a cantilever icon's own BH
        /// overrides it.
        /// </summary>
        int m_BHC;
        /// <summary>
        /// Concrete label passed to GetCaleInfo for anchorage and lap lengths and exposed as
        /// ConcreteTab.
        /// </summary>
        string m_BH;
        /// <summary>
        /// Floor height used as every span's default Hc; a non-empty row Hc overrides it.
        /// </summary>
        int m_Hc;
        string m_kind; //梁类型（框架梁、非框架梁、屋面框架梁、框支梁）
        string m_JKind; //抗震等级
        /// <summary>
        /// Passed to the span and cantilever stirrup calculations as the keep-inner-hoop flag.
        /// </summary>
        int m_In; //箍筋是否保留内箍（1：保留，0：不保留）
        /// <summary>
        /// Overwritten in the constructor by the work parameter; the same value goes to spans,
        /// cantilevers and the span stirrup count.
        /// </summary>
        string NumCalcKind_GuJ = "进位";//梁箍筋根数计算方式 进位/舍去

        public PE.Model_J.clsL L { get { return m_L; } }
        public int Num { get { return m_num; } }
        public PE.Parts.clsParts Parts { get { return m_parts; } }
        public string Name { get { return m_name; } }
        public PE.Work.clsWork Work { get { return m_work; } }
        public int Hc { get { return m_Hc; } }
        public string ConcreteTab { get { return m_BH; } }
        #endregion

        #region 构造函数
        /// <summary>
        /// Reads part settings and, for the framed, secondary and non-standard continuous styles,
        /// builds m_L with its spans and cantilevers so GetGangJPackages can compute them later.
        /// </summary>
        public clsL(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            // The static path must be set before any model object below is created.
            Ruler.clsFunction.PATH = clsPub.Path;

            m_name = p_name;
            m_work = p_work;
            // All later GetParaValue, GetOtherParaValue and GetIcoParaValue calls read from this
            // parts object, so it must exist before the rest of the constructor.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;

            m_num = GetNum(m_parts.GetParaValue("Num"));
            m_floorNum = clsPub.ToInt(m_parts.GetParaValue("FloorNum"));
            // An empty or zero floor count would make every multiplied package count zero.
            if (m_floorNum == 0) m_floorNum = 1;
            m_BHC = clsPub.ToInt(m_parts.GetParaValue("BHC_L"));
            m_BH = m_parts.GetParaValue("BH_L");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            NumCalcKind_GuJ = m_work.GetWorkParaValue("梁箍筋根数计算方式");
            PE.Config.clsPartsKind l_partsKind = new PE.Config.clsPartsKind();
            m_JClass = l_partsKind.GetGangJClass(m_parts.GetParaValue("PartsKind"));
            m_Kind_TagLen = m_parts.GetParaValue("Kind_TagLen");
            m_In = clsPub.ToInt(m_parts.GetParaValue("GuJ_In"));
            m_kind = m_parts.GetParaValue("Kind");
            // When Kind is blank, a secondary beam becomes a non-framed beam and everything else a
            // framed beam. GetCaleInfo relies on this value to switch to non-seismic anchorage.
            if (m_kind == "")
            {
                if (m_parts.Name == "次梁") m_kind = "非框架梁";
                else m_kind = "框架梁";
            }
            m_JKind = m_parts.GetParaValue("JKind");
            // Falls back to the project's seismic grade when the part gives none.
            if (m_JKind == "") m_JKind = m_work.WorkInfo.JRate;
            // 跨的缺省层高取构件所在楼层的层高
            m_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode());

            // 单梁与多梁连输在计算时逐梁构建模型，这里只构建带集中标注的一根梁
            if (m_parts.Name == "框架梁" || m_parts.Name == "次梁" || m_parts.Name == "连续梁(非平法)" || m_parts.Name == "连续梁-1(非平法)")
            {
                // Non-standard continuous beams store through bars as "bar,anchor|bar,anchor", so
                // their tags need stripping before the model can parse them.
                bool l_FPF = (m_parts.Name == "连续梁(非平法)" || m_parts.Name == "连续梁-1(非平法)");
                m_L = NewL();
                m_L.B = clsPub.ToInt(m_parts.GetParaValue("B"));
                m_L.H = clsPub.ToInt(m_parts.GetParaValue("H"));
                m_L.Para_MaoKind_WKL = m_parts.GetParaValue("MaoKind_WKL");
                m_L.J_GuanTong_Up = m_parts.GetParaValue("J_Up");
                m_L.J_GuanTong_Yao = m_parts.GetParaValue("J_Yao");
                // 非平法梁的贯通筋按“钢筋,锚固|钢筋,锚固”输入，模型中只保留钢筋部分
                if (l_FPF)
                {
                    m_L.J_GuanTong_Up = GetTagPart(m_L.J_GuanTong_Up);
                    m_L.J_GuanTong_Yao = GetTagPart(m_L.J_GuanTong_Yao);
                }
                string l_J_Down = m_parts.GetParaValue("J_Down");
                // Appends the leg count from Ramus when the stirrup tag has none, so spans
                // inheriting it carry an explicit leg count.
                string l_J_Gu = GetGuJStr(m_parts.GetParaValue("J_Gu"), clsPub.ToInt(m_parts.GetParaValue("Ramus")));
                string l_J_LaJie = m_parts.GetParaValue("J_LaJie");
                string l_J_JiaLi = m_parts.GetParaValue("J_JiaLi");
                string l_H_B = m_parts.GetParaValue("H_B");
                // Each table row is one span, in order from left to right.
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    PE.Model_J.clsCakeL l_cake = GetCakeL(i, m_L, l_H_B);
                    // 右支座宽度取下一跨的左支座宽度，末跨取本行
                    if (i < m_parts.Table.Rows.Count - 1)
                    {
                        // Overrides the B3/B4 that GetCakeL read from this row. The right support
                        // of span i is the left support (B1/B2) of span i+1; the last row keeps
                        // its own B3/B4.
                        l_cake.B3 = clsPub.ToInt(m_parts.GetOtherParaValue(i + 1, "B1"));
                        l_cake.B4 = clsPub.ToInt(m_parts.GetOtherParaValue(i + 1, "B2"));
                    }
                    // Blank per-span values inherit the concentrated annotation; a span that
                    // states its own value keeps it.
                    if (l_cake.J_D == "") l_cake.J_D = l_J_Down;
                    if (l_cake.J_GuJin == "") l_cake.J_GuJin = l_J_Gu;
                    if (l_cake.J_LaJie == "") l_cake.J_LaJie = l_J_LaJie;
                    if (l_cake.J_JiaLi == "") l_cake.J_JiaLi = l_J_JiaLi;
                    if (l_FPF) l_cake.J_Yao = GetTagPart(l_cake.J_Yao);
                    // Must run after B3/B4 are final, because the fold pattern recomputes span
                    // length from the support widths.
                    SetPly(l_cake, i);
                    m_L.Add(l_cake);
                }
                // Only standard-annotated beams share support bars between neighbouring spans;
                // non-standard beams carry their support bars in J_More_Left/Right instead.
                if (!l_FPF) FillJ_AC(m_L);
                // Cantilevers attach to the first and last span, so they are built only when at
                // least one span exists.
                if (m_L.Count > 0)
                {
                    m_L.XT_Left = GetCakeL_XT(m_parts.GetParaValue("T1"));
                    SetXT(m_L.XT_Left, m_L[0], "Left");
                    m_L.XT_Right = GetCakeL_XT(m_parts.GetParaValue("T2"));
                    SetXT(m_L.XT_Right, m_L[m_L.Count - 1], "Right");
                }
            }
        }
        #endregion

        /// <summary>
        /// 按构件名称计算钢筋，结果累加在m_JPackages中
        /// </summary>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // Standard beams are counted as pieces times floors.
            if (m_parts.Name == "框架梁" || m_parts.Name == "次梁")
            {
                CaleJ_PF(m_L, m_name, m_num * m_floorNum);
            }
            else if (m_parts.Name == "连续梁(非平法)" || m_parts.Name == "连续梁-1(非平法)")
            {
                CaleJ_FPF();
            }
            else if (m_parts.Name == "单梁(非平法)" || m_parts.Name == "单梁-1(非平法)")
            {
                CaleJ_DL_FPF();
            }
            else if (m_parts.Name == "平法梁(多梁连输)")
            {
                CaleJ_MuchL();
            }
            else if (m_parts.Name == "平法单梁(多梁连输)")
            {
                CaleJ_DL_PF();
            }
            else if (m_parts.Name == "纯悬挑梁")
            {
                CaleJ_CXT();
            }
            else if (m_parts.Name == "悬臂梁")
            {
                CaleJ_XBL();
            }
            // The rebar class is applied to the package list just before it is returned; part
            // names not matched above add no packages.
            clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }

        /// <summary>
        /// 由悬挑图元串（悬挑梁图元：L、H、H0、B0、J_B、J_D、J_Yao、J_Gu、L_More、BH）构建悬挑。
        /// 空串返回长度为0的悬挑。
        /// </summary>
        public PE.Model_J.clsCakeL_XT GetCakeL_XT(string p_icoStr)
        {
            // Shared settings are set before parsing, so an empty string still yields a configured
            // cantilever of length 0. Callers test L > 0 to skip it.
            PE.Model_J.clsCakeL_XT l_xt = new PE.Model_J.clsCakeL_XT(m_work.WorkInfo.Standard, m_work.SavePath);
            l_xt.BHC = m_BHC;
            l_xt.Kind = m_kind;
            l_xt.JKind = m_JKind;
            l_xt.Para_JClass = m_JClass;
            l_xt.NumCalcKind = NumCalcKind_GuJ;
            if (p_icoStr == "")
                return l_xt;
            // clsCakeXL parses the icon string into its named fields.
            clsCakeXL l_xl = new clsCakeXL(p_icoStr);
            l_xt.L = l_xl.L;
            l_xt.H = l_xl.H;
            l_xt.H0 = l_xl.H0;
            // A missing end height means a uniform section equal to the root height.
            if (l_xt.H0 <= 0) l_xt.H0 = l_xt.H;
            l_xt.W = l_xl.W;
            l_xt.J_Top = l_xl.J_B;
            l_xt.J_Down = l_xl.J_D;
            l_xt.J_Yao = l_xl.J_Yao;
            l_xt.J_GuJin = l_xl.J_Gu;
            l_xt.L_MoreLen_TopJ = l_xl.L_More;
            // 图元中的保护层优先于构件保护层
            if (l_xl.BH != "") l_xt.BHC = clsPub.ToInt(l_xl.BH);
            return l_xt;
        }

        #region 逐类构件计算
        /// <summary>
        /// 多梁连输：有编号的行开始一根新梁，其后编号为空或“*”的行为该梁的跨，
        /// Kind为-1/-2的行为左/右悬挑。L写成“6000,3”表示3跨相同的跨。
        /// </summary>
        private void CaleJ_MuchL()
        {
            string l_H_B = m_parts.GetParaValue("H_B");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                // Rows without a code are spans or cantilevers of the preceding coded beam; the
                // inner loop consumes them.
                string l_code = m_parts.GetOtherParaValue(i, "Code");
                if (l_code == "" || l_code == "*")
                    continue;
                PE.Model_J.clsL l_L = NewL();
                l_L.Size = m_parts.GetOtherParaValue(i, "Size");
                l_L.J_GuanTong_Up = m_parts.GetOtherParaValue(i, "J_Up");
                l_L.J_GuanTong_Yao = m_parts.GetOtherParaValue(i, "J_Yao");
                string l_J_Down = m_parts.GetOtherParaValue(i, "J_Down");
                string l_J_Gu = m_parts.GetOtherParaValue(i, "J_Gu");
                string l_J_LaJie = m_parts.GetOtherParaValue(i, "J_LaJie");
                string l_J_JiaLi = m_parts.GetOtherParaValue(i, "J_JiaLi");
                string l_xtLeft = "";
                string l_xtRight = "";
                // 编号行的L为空时只作集中标注，跨从下一行开始
                int l_start = i;
                // When the coded row has no L, it is skipped as a span and the spans start on the
                // next row.
                if (m_parts.GetOtherParaValue(i, "L") == "") l_start = i + 1;
                for (int k = l_start; k < m_parts.Table.Rows.Count; k++)
                {
                    string l_c = m_parts.GetOtherParaValue(k, "Code");
                    // Scanning stops at the next coded row. The k > i test lets the coded row
                    // itself be read as a span.
                    if (k > i && l_c != "" && l_c != "*")
                        break;
                    int l_kind = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Kind"));
                    // A Kind of -1 or -2 marks a cantilever row that adds no span. When several
                    // such rows appear, the last one of each side is used.
                    if (l_kind == -1)
                    {
                        l_xtLeft = GetXTStr(k);
                    }
                    else if (l_kind == -2)
                    {
                        l_xtRight = GetXTStr(k);
                    }
                    else
                    {
                        string l_len = m_parts.GetOtherParaValue(k, "L");
                        int l_rep = 0;
                        // For "6000,3", l_p is 4 and l_rep becomes 3; GetCakeL strips ",3" so each
                        // span gets L = 6000. A comma at position 0 is not treated as a repeat
                        // count.
                        int l_p = l_len.IndexOf(",");
                        if (l_p > 0)
                        {
                            l_rep = clsPub.ToInt(l_len.Substring(l_p + 1));
                        }
                        PE.Model_J.clsCakeL l_cake = GetCakeL(k, l_L, l_H_B);
                        // 编号行的腰筋是集中标注的贯通腰筋，不作本跨腰筋
                        if (k == i) l_cake.J_Yao = "";
                        if (l_cake.J_D == "") l_cake.J_D = l_J_Down;
                        if (l_cake.J_GuJin == "") l_cake.J_GuJin = l_J_Gu;
                        if (l_cake.J_LaJie == "") l_cake.J_LaJie = l_J_LaJie;
                        if (l_cake.J_JiaLi == "") l_cake.J_JiaLi = l_J_JiaLi;
                        // 相同跨在设置折梁图案之前复制，复制不带的吊筋、支座贯通筋另行补上
                        if (l_rep < 1) l_rep = 1;
                        PE.Model_J.clsCakeL[] l_spans = new PE.Model_J.clsCakeL[l_rep];
                        l_spans[0] = l_cake;
                        for (int r = 1; r < l_rep; r++)
                        {
                            l_spans[r] = l_cake.Clone();
                            l_spans[r].J_DiaoJin = l_cake.J_DiaoJin;
                            l_spans[r].J_UpGuanTong = l_cake.J_UpGuanTong;
                        }
                        for (int r = 0; r < l_rep; r++)
                        {
                            // Every copy takes the fold pattern from the same row k.
                            SetPly(l_spans[r], k);
                            l_L.Add(l_spans[r]);
                        }
                    }
                }
                // 右支座宽度取下一跨的左支座宽度
                for (int j = 0; j < l_L.Count - 1; j++)
                {
                    l_L[j].B3 = l_L[j + 1].B1;
                    l_L[j].B4 = l_L[j + 1].B2;
                }
                // Support bars are shared only after all spans of this beam, including copies, are
                // in place.
                FillJ_AC(l_L);
                if (l_L.Count > 0)
                {
                    l_L.XT_Left = GetCakeL_XT(l_xtLeft);
                    SetXT(l_L.XT_Left, l_L[0], "Left");
                    l_L.XT_Right = GetCakeL_XT(l_xtRight);
                    SetXT(l_L.XT_Right, l_L[l_L.Count - 1], "Right");
                }
                // Each coded beam gets its own package set named by its code, counted as its row's
                // Num times floors.
                CaleJ_PF(l_L, l_code, GetNum(m_parts.GetOtherParaValue(i, "Num")) * m_floorNum);
            }
        }

        /// <summary>
        /// 平法单梁连输：每行一根单跨梁
        /// </summary>
        private void CaleJ_DL_PF()
        {
            string l_H_B = m_parts.GetParaValue("H_B");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                // Each row is a complete one-span beam with no cantilevers and no through waist
                // bars.
                PE.Model_J.clsL l_L = NewL();
                l_L.Size = m_parts.GetOtherParaValue(i, "Size");
                l_L.J_GuanTong_Up = m_parts.GetOtherParaValue(i, "J_Up");
                PE.Model_J.clsCakeL l_cake = GetCakeL(i, l_L, l_H_B);
                SetPly(l_cake, i);
                l_L.Add(l_cake);
                // With a single span, FillJ_AC copies the left support bars to a blank right
                // support.
                FillJ_AC(l_L);
                // Package count is the row's Num summed through GetNum, times floors.
                CaleJ_PF(l_L, m_parts.GetOtherParaValue(i, "Code"), GetNum(m_parts.GetOtherParaValue(i, "Num")) * m_floorNum);
            }
        }

        /// <summary>
        /// 非平法单梁：每行一根单跨梁，上部筋两端锚入支座或伸入悬挑，下部筋两端锚入支座
        /// </summary>
        private void CaleJ_DL_FPF()
        {
            string l_H_B = m_parts.GetParaValue("H_B");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                PE.Model_J.clsL l_L = NewL();
                // Section size comes from the row, not from the part-level B/H.
                l_L.B = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B"));
                l_L.H = clsPub.ToInt(m_parts.GetOtherParaValue(i, "H"));
                l_L.J_GuanTong_Up = m_parts.GetOtherParaValue(i, "J_Up");
                l_L.J_GuanTong_Yao = m_parts.GetOtherParaValue(i, "J_Yao");
                PE.Model_J.clsCakeL l_cake = GetCakeL(i, l_L, l_H_B);
                // Overrides the J_D that GetCakeL read from the row's J_D column with the J_Down
                // column.
                l_cake.J_D = m_parts.GetOtherParaValue(i, "J_Down");
                // 单跨梁的腰筋按贯通腰筋计算
                l_cake.J_Yao = "";
                l_L.Add(l_cake);
                // Both cantilevers attach to the same single span: left uses its B1/B2 and A bars,
                // right uses B4/B3 and C bars.
                l_L.XT_Left = GetCakeL_XT(m_parts.GetOtherParaValue(i, "XT_L_Str"));
                SetXT(l_L.XT_Left, l_cake, "Left");
                l_L.XT_Right = GetCakeL_XT(m_parts.GetOtherParaValue(i, "XT_R_Str"));
                SetXT(l_L.XT_Right, l_cake, "Right");
                string l_name = m_parts.GetOtherParaValue(i, "Name");
                if (l_name == "") l_name = m_name;
                // Num is read as a plain integer here, not through GetNum, then multiplied by
                // floors.
                CaleJ_PF(l_L, l_name, clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num")) * m_floorNum);
            }
        }

        /// <summary>
        /// 纯悬挑梁：图元L0为自支座边的悬挑长度，B1/H1为根部截面，B2/H2为端部截面，B0为支座宽度
        /// </summary>
        private void CaleJ_CXT()
        {
            // Built directly instead of through GetCakeL_XT because geometry comes from named icon
            // parameters rather than a cantilever icon string.
            PE.Model_J.clsCakeL_XT l_xt = new PE.Model_J.clsCakeL_XT(m_work.WorkInfo.Standard, m_work.SavePath);
            l_xt.BHC = m_BHC;
            l_xt.Kind = m_kind;
            l_xt.JKind = m_JKind;
            l_xt.Para_JClass = m_JClass;
            l_xt.NumCalcKind = NumCalcKind_GuJ;
            // L0 may be an expression; it is evaluated before conversion.
            l_xt.L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L0")));
            l_xt.B = clsPub.ToInt(m_parts.GetIcoParaValue("B1"));
            l_xt.B0 = clsPub.ToInt(m_parts.GetIcoParaValue("B2"));
            l_xt.H = clsPub.ToInt(m_parts.GetIcoParaValue("H1"));
            l_xt.H0 = clsPub.ToInt(m_parts.GetIcoParaValue("H2"));
            // A missing end width or height falls back to the root section, giving a constant
            // section.
            if (l_xt.B0 <= 0) l_xt.B0 = l_xt.B;
            if (l_xt.H0 <= 0) l_xt.H0 = l_xt.H;
            // 上部筋锚入支座的宽度
            l_xt.B1 = clsPub.ToInt(m_parts.GetIcoParaValue("B0"));
            l_xt.J_Top = m_parts.GetIcoParaValue("J_Up");
            l_xt.J_Down = m_parts.GetIcoParaValue("J_Down");
            l_xt.J_Yao = m_parts.GetIcoParaValue("J_Yao");
            l_xt.J_GuJin = m_parts.GetIcoParaValue("J_Gu");
            l_xt.J_LaJie = m_parts.GetIcoParaValue("J_LaJie");
            l_xt.L_MoreLen_TopJ = m_parts.GetIcoParaValue("L_More");

            // One package named after the part, counted as m_num without the floor multiplier. Row
            // ID 0 is used for the bar IDs.
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;
            CaleJ_OneXT(l_xt, m_JPackages[m_JPackages.Count - 1], 0);
        }

        /// <summary>
        /// 悬臂梁：每行一根，钢筋取自悬挑图元；图元未给的长度、高度取行中的L2、H1、H2，
        /// 上部筋伸入墙内的长度缺省取L1。
        /// </summary>
        private void CaleJ_XBL()
        {
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                // The row's RowID, not its position, becomes the index in the bar IDs.
                int l_rowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string l_name = m_parts.GetOtherParaValue(i, "Name");
                string l_place = m_parts.GetOtherParaValue(i, "Place");
                if (l_place != "") l_name = l_name + "(" + l_place + ")";
                int l_num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // A blank or zero count becomes one piece; the floor multiplier is not applied.
                if (l_num == 0) l_num = 1;

                PE.Model_J.clsCakeL_XT l_xt = GetCakeL_XT(m_parts.GetOtherParaValue(i, "XL_Str"));
                // Each dimension the icon leaves non-positive is taken from the row; H0 falls back
                // to the row's H2, then to the root height.
                if (l_xt.L <= 0) l_xt.L = clsPub.ToInt(m_parts.GetOtherParaValue(i, "L2"));
                if (l_xt.H <= 0) l_xt.H = clsPub.ToInt(m_parts.GetOtherParaValue(i, "H1"));
                if (l_xt.H0 <= 0) l_xt.H0 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "H2"));
                if (l_xt.H0 <= 0) l_xt.H0 = l_xt.H;
                // Width always comes from the row, and the section is uniform in width.
                l_xt.B = clsPub.ToInt(m_parts.GetOtherParaValue(i, "W"));
                l_xt.B0 = l_xt.B;
                // A special top-bar length from the icon takes precedence. Otherwise the row's L1
                // becomes B1, the length the top bars extend into the wall.
                if (l_xt.L_MoreLen_TopJ == "")
                    l_xt.B1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "L1"));

                m_JPackages.AddNewPackage(l_name);
                m_JPackages[m_JPackages.Count - 1].Num = l_num;
                CaleJ_OneXT(l_xt, m_JPackages[m_JPackages.Count - 1], l_rowID);
            }
        }

        /// <summary>
        /// 非平法连续梁：贯通筋按“钢筋,左锚固/右锚固”、腰筋按“钢筋,弯折”输入（多组用|分隔），
        /// 每跨的支座加强筋按“钢筋,弯折,伸入长度”、跨支座加强筋按“钢筋,长度1,长度2”输入。
        /// </summary>
        private void CaleJ_FPF()
        {
            // l_count indexes the beam package; span j's package is l_count + j + 1. Packages are
            // added even when there are no spans.
            int l_count = AddPackages(m_L, m_name, m_num * m_floorNum);
            if (m_L.Count == 0)
                return;
            PE.GJ.clsJCollection l_jCollection;
            PE.GJ.clsTagJs l_list;
            //放置上部贯通筋
            string l_up = m_parts.GetParaValue("J_Up");
            // Each '|'-separated group is a separate through bar with its own anchorage.
            int l_n = clsPub.GetSplitCount(l_up, '|');
            for (int k = 0; k < l_n; k++)
            {
                string l_str = clsPub.GetSplitString(l_up, '|', k);
                // The anchorage part "X/Y" gives left X and right Y. A single value applies to
                // both ends, and a string with more than one '/' is also used whole for both.
                string l_mao = clsPub.GetSplitString(l_str, ',', 1);
                string l_left = l_mao;
                string l_right = l_mao;
                string[] sp_str = l_mao.Split('/');
                if (sp_str.Length == 2)
                {
                    l_left = sp_str[0];
                    l_right = sp_str[1];
                }
                // 未给锚固方式时按平法规则自动判断两端锚固
                AddTagJ(clsPub.GetSplitString(l_str, ',', 0), m_JPackages[l_count], "非平法梁", "上部贯通筋-#" + k.ToString(), 0,
                    (t, info) => l_mao == "" ? m_L.GetJCollection_UpGuanTong(t, info) : m_L.GetJCollection_UpGuanTong(t, info, l_left, l_right));
            }
            //放置贯通腰筋
            string l_yao = m_parts.GetParaValue("J_Yao");
            l_n = clsPub.GetSplitCount(l_yao, '|');
            for (int k = 0; k < l_n; k++)
            {
                string l_str = clsPub.GetSplitString(l_yao, '|', k);
                string l_wz = clsPub.GetSplitString(l_str, ',', 1);
                AddTagJ(clsPub.GetSplitString(l_str, ',', 0), m_JPackages[l_count], "非平法梁", "贯通腰筋-#" + k.ToString(), 0,
                    (t, info) => m_L.GetJCollection_GuanTongYao_FPF(t, info, l_wz));
            }
            for (int j = 0; j < m_L.Count; j++)
            {
                // Index of this span's package, following the layout from AddPackages.
                int l_pk = l_count + j + 1;
                // Lengths the support bars extend into the span; GetJCollection_JiaLi deducts them
                // from the erection bars.
                int l_CakeLen_Left = 0;
                int l_CakeLen_Right = 0;
                //放置左、右支座加强筋
                string[] l_places = new string[] { "Left", "Right" };
                for (int p = 0; p < 2; p++)
                {
                    string l_more = m_parts.GetOtherParaValue(j, p == 0 ? "J_More_Left" : "J_More_Right");
                    string l_jname = (p == 0 ? "左" : "右") + "支座加强筋-#";
                    l_n = clsPub.GetSplitCount(l_more, '|');
                    for (int k = 0; k < l_n; k++)
                    {
                        string l_str = clsPub.GetSplitString(l_more, '|', k);
                        string l_wz = clsPub.GetSplitString(l_str, ',', 1);
                        string l_len = clsPub.GetSplitString(l_str, ',', 2);
                        l_list = new clsTag(clsPub.GetSplitString(l_str, ',', 0)).TagJList;
                        for (int i = 0; i < l_list.Count; i++)
                        {
                            PE.Format.clsCaleInfo l_info = GetCaleInfo(l_list[i]);
                            // Extension length as written; it may be an expression.
                            int l_cakeLen = clsPub.ToInt(clsPub.CalExpression(l_len));
                            // 沿支座标注时伸入长度自支座边量起，否则自轴线量起
                            if (m_Kind_TagLen == "沿支座标注")
                            {
                                l_jCollection = m_L[j].GetJCollection_Node(l_list[i], l_info, l_wz, l_len, l_places[p]);
                                // Converts the length to an axis-based one, e.g. 1500 on a left
                                // support with B2 = 250 records 1750.
                                l_cakeLen += (p == 0 ? m_L[j].B2 : m_L[j].B3);
                            }
                            else
                            {
                                l_jCollection = m_L[j].GetJCollection_Node_DL(l_list[i], l_info, l_wz, l_len, l_places[p]);
                            }
                            l_jCollection.FillSingleID("非平法梁", l_jname + k.ToString(), l_list[i], j);
                            m_JPackages[l_pk].Add(l_jCollection);
                            // Only the last bar processed for a side is kept as that side's
                            // deduction.
                            if (p == 0) l_CakeLen_Left = l_cakeLen;
                            else l_CakeLen_Right = l_cakeLen;
                        }
                    }
                }
                //放置跨右支座加强筋
                string l_mod = m_parts.GetOtherParaValue(j, "J_More_Mod");
                l_n = clsPub.GetSplitCount(l_mod, '|');
                // Each group is "bar,length1,length2" for a bar crossing the right support into
                // the next span.
                for (int k = 0; k < l_n; k++)
                {
                    string l_str = clsPub.GetSplitString(l_mod, '|', k);
                    string l_len1 = clsPub.GetSplitString(l_str, ',', 1);
                    string l_len2 = clsPub.GetSplitString(l_str, ',', 2);
                    l_list = new clsTag(clsPub.GetSplitString(l_str, ',', 0)).TagJList;
                    for (int i = 0; i < l_list.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_list[i]);
                        if (m_Kind_TagLen == "沿支座标注")
                        {
                            l_jCollection = m_L[j].GetJCollection_StrideNode(l_list[i], l_info, l_len1, l_len2);
                            // A crossing bar replaces the right-side deduction: support width B3
                            // plus length1 when measured along the support, otherwise length1
                            // alone.
                            l_CakeLen_Right = m_L[j].B3 + clsPub.ToInt(clsPub.CalExpression(l_len1));
                        }
                        else
                        {
                            l_jCollection = m_L[j].GetJCollection_StrideNode_DL(l_list[i], l_info, l_len1, l_len2);
                            l_CakeLen_Right = clsPub.ToInt(clsPub.CalExpression(l_len1));
                        }
                        l_jCollection.FillSingleID("非平法梁", "跨支座加强筋-#" + k.ToString(), l_list[i], j);
                        m_JPackages[l_pk].Add(l_jCollection);
                    }
                }
                //放置下部筋
                AddTagJ(m_L[j].J_D, m_JPackages[l_pk], "非平法梁", "下部筋", j, (t, info) => m_L.GetJCollection_D(t, info, j));
                //放置本跨腰筋
                l_yao = m_parts.GetOtherParaValue(j, "J_Yao");
                l_n = clsPub.GetSplitCount(l_yao, '|');
                for (int k = 0; k < l_n; k++)
                {
                    string l_str = clsPub.GetSplitString(l_yao, '|', k);
                    string l_wz = clsPub.GetSplitString(l_str, ',', 1);
                    AddTagJ(clsPub.GetSplitString(l_str, ',', 0), m_JPackages[l_pk], "非平法梁", "腰筋-#" + k.ToString(), j,
                        (t, info) => m_L.GetJCollection_GuanTongYao_FPF(t, j, j, info, l_wz));
                }
                //架立筋长度扣除两端加强筋伸入长度
                l_jCollection = GetJCollection_JiaLi(j, l_CakeLen_Left, l_CakeLen_Right);
                l_jCollection.FillSingleID("非平法梁", "架立筋", j);
                m_JPackages[l_pk].Add(l_jCollection);
                // Stirrups, tie bars, hangers and section bars go into the same span package.
                CaleJ_Span_Other(m_L, j, l_pk);
            }
            // Cantilever packages follow all span packages and use the same name and count as the
            // beam.
            if (m_L.XT_Left.L > 0)
                CaleJ_XT(m_L, "Left", m_name, m_num * m_floorNum);
            if (m_L.XT_Right.L > 0)
                CaleJ_XT(m_L, "Right", m_name, m_num * m_floorNum);
        }
        #endregion

        #region 一根平法梁的钢筋
        /// <summary>
        /// 一根按平法标注的梁：梁包放贯通筋，各跨包放A(左支座)、B(跨中上部)、C(右支座)、D(下部)
        /// 位置筋、箍筋、腰筋、架立筋、拉筋、吊筋，悬挑各自一包。
        /// </summary>
        private void CaleJ_PF(PE.Model_J.clsL p_L, string p_name, int p_num)
        {
            // Same package layout as CaleJ_FPF: beam package at l_count, spans right after.
            int l_count = AddPackages(p_L, p_name, p_num);
            if (p_L.Count == 0)
                return;
            //放置上部贯通筋
            AddTagJ(p_L.J_GuanTong_Up, m_JPackages[l_count], "平法梁", "上部贯通筋", 0, (t, info) => p_L.GetJCollection_UpGuanTong(t, info));
            //放置贯通腰筋
            AddTagJ(p_L.J_GuanTong_Yao, m_JPackages[l_count], "平法梁", "贯通腰筋", 0, (t, info) => p_L.GetJCollection_GuanTongYao(t, info));
            for (int j = 0; j < p_L.Count; j++)
            {
                int l_pk = l_count + j + 1;
                PE.GJ.clsJPackage l_pkg = m_JPackages[l_pk];
                // A、B、C位置筋会在传入的标注项上扣减已由相邻位置放置的根数，每个位置重新解析标注
                AddTagJ(p_L[j].J_A, l_pkg, "平法梁", "A位置筋", j, (t, info) => p_L.GetJCollection_A(t, info, j));
                AddTagJ(p_L[j].J_B, l_pkg, "平法梁", "B位置筋", j, (t, info) => p_L.GetJCollection_B(t, info, j));
                AddTagJ(p_L[j].J_C, l_pkg, "平法梁", "C位置筋", j, (t, info) => p_L.GetJCollection_C(t, info, j));
                //下部筋（含加腋筋）
                AddTagJ(p_L[j].J_D, l_pkg, "平法梁", "D位置筋", j, (t, info) => p_L.GetJCollection_D(t, info, j));
                //本跨腰筋
                AddTagJ(p_L[j].J_Yao, l_pkg, "平法梁", "腰筋", j, (t, info) => p_L.GetJCollection_GuanTongYao(t, j, j, info));
                //架立筋
                AddTagJ(p_L[j].J_JiaLi, l_pkg, "平法梁", "架立筋", j, (t, info) => p_L.GetJCollection_JiaLi(t, info, j));
                // Tie bars are added only when this span or the beam has waist bars.
                CaleJ_Span_Other(p_L, j, l_pk);
            }
            // Cantilevers of zero length, from an empty icon or CaleKind "0", produce no package.
            if (p_L.XT_Left.L > 0)
                CaleJ_XT(p_L, "Left", p_name, p_num);
            if (p_L.XT_Right.L > 0)
                CaleJ_XT(p_L, "Right", p_name, p_num);
        }

        /// <summary>
        /// 梁包及其后各跨的包（“梁名(第n跨)”），返回梁包的序号
        /// </summary>
        private int AddPackages(PE.Model_J.clsL p_L, string p_name, int p_num)
        {
            // With three spans and four packages already present, this returns 4 and creates span
            // packages 5, 6 and 7, each with count p_num.
            m_JPackages.AddNewPackage(p_name, p_num);
            int l_count = m_JPackages.Count - 1;
            for (int j = 0; j < p_L.Count; j++)
            {
                int l_index = j + 1;
                m_JPackages.AddNewPackage(p_name + "(第" + l_index.ToString() + "跨)", p_num);
            }
            return l_count;
        }

        /// <summary>
        /// 标注中的每组钢筋：p_get按该组的计算信息生成钢筋，编号后放入钢筋包
        /// </summary>
        private void AddTagJ(string p_tag, PE.GJ.clsJPackage p_pkg, string p_partsClass, string p_jName, int p_index,
            Func<PE.GJ.clsTagJ, PE.Format.clsCaleInfo, PE.GJ.clsJCollection> p_get)
        {
            // clsTag splits the annotation into groups; each group gets its own calculation info,
            // its own collection and an ID built from the part class, bar name and p_index.
            PE.GJ.clsTagJs l_list = new clsTag(p_tag).TagJList;
            for (int i = 0; i < l_list.Count; i++)
            {
                PE.GJ.clsJCollection l_jCollection = p_get(l_list[i], GetCaleInfo(l_list[i]));
                l_jCollection.FillSingleID(p_partsClass, p_jName, l_list[i], p_index);
                p_pkg.Add(l_jCollection);
            }
        }

        /// <summary>
        /// 一跨的箍筋、拉筋、吊筋及异形截面钢筋
        /// </summary>
        private void CaleJ_Span_Other(PE.Model_J.clsL p_L, int p_index, int p_pk)
        {
            PE.GJ.clsJCollection l_jCollection;
            // A span without a stirrup tag gets no stirrup collection.
            if (p_L[p_index].J_GuJin != "")
            {
                // 非加密区按“+1”计数，使两端加密区与非加密区相接处的箍筋各计一次
                l_jCollection = p_L[p_index].GetJCollection_GuJ(NumCalcKind_GuJ, NumCalcKind_GuJ + "+1", m_In);
                l_jCollection.FillSingleID("", "箍筋", p_index);
                m_JPackages[p_pk].Add(l_jCollection);
            }
            // 拉筋按腰筋成对设置，无腰筋的跨不出拉筋
            if (p_L[p_index].J_Yao != "" || p_L.J_GuanTong_Yao != "")
            {
                l_jCollection = p_L.GetJCollection_LaJie(p_index);
                l_jCollection.FillSingleID("", "拉筋", p_index);
                m_JPackages[p_pk].Add(l_jCollection);
            }
            // Hangers and section bars are requested for every span; the models decide whether
            // they yield bars.
            l_jCollection = p_L[p_index].GetJCollection_DiaoJin();
            l_jCollection.FillSingleID("", "吊筋", p_index);
            m_JPackages[p_pk].Add(l_jCollection);
            l_jCollection = p_L[p_index].GetJCollect_OtherJM();
            l_jCollection.FillSingleID("平法梁", "截面构造筋", p_index);
            m_JPackages[p_pk].Add(l_jCollection);
        }

        /// <summary>
        /// 梁端悬挑：上部筋与跨内钢筋相互扣减后伸入支座或锚固，下部筋、腰筋、箍筋、拉筋按悬挑计算
        /// </summary>
        private void CaleJ_XT(PE.Model_J.clsL p_L, string p_place, string p_name, int p_num)
        {
            // Picks the left or right cantilever and its label; any value other than "Right" is
            // treated as left.
            PE.Model_J.clsCakeL_XT l_xt = p_L.XT_Left;
            string l_sm = "左悬挑";
            if (p_place == "Right")
            {
                l_xt = p_L.XT_Right;
                l_sm = "右悬挑";
            }
            // The cantilever package is named "beam name(left/right cantilever)" and carries the
            // beam's count.
            m_JPackages.AddNewPackage(p_name + "(" + l_sm + ")");
            m_JPackages[m_JPackages.Count - 1].Num = p_num;
            PE.GJ.clsJPackage l_pkg = m_JPackages[m_JPackages.Count - 1];
            PE.GJ.clsTagJs l_list = new clsTag(l_xt.J_Top).TagJList;
            for (int i = 0; i < l_list.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_list[i]);
                PE.GJ.clsJCollection l_jCollection;
                // Top bars are computed through the beam model rather than the cantilever so they
                // can be offset against the span's support bars.
                if (p_place == "Left")
                    l_jCollection = p_L.GetJCollection_B_LXT(l_list[i], l_info);
                else
                    l_jCollection = p_L.GetJCollection_B_RXT(l_list[i], l_info);
                // Renames every bar in the collection before the ID is filled.
                l_jCollection.FillSingleName("悬挑上部筋");
                l_jCollection.FillSingleID("平法梁", l_sm + "上部筋", l_list[i], 0);
                l_pkg.Add(l_jCollection);
            }
            CaleJ_XT_Other(l_xt, l_pkg, 0, l_sm);
        }

        /// <summary>
        /// 纯悬挑梁、悬臂梁：上部筋锚入支座（或按特殊长度），其余钢筋同梁端悬挑
        /// </summary>
        private void CaleJ_OneXT(PE.Model_J.clsCakeL_XT p_xt, PE.GJ.clsJPackage p_pkg, int p_rowID)
        {
            // Unlike beam-end cantilevers, top bars are built one by one as single bars; lap kind
            // and length come from the group's calculation info.
            PE.GJ.clsTagJs l_list = new clsTag(p_xt.J_Top).TagJList;
            for (int i = 0; i < l_list.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_list[i]);
                PE.GJ.clsSingleJ l_jzj = p_xt.GetSingleJ_Top(l_list[i], l_info);
                l_jzj.Name = "上部筋";
                l_jzj.DaJKind = l_info.JoinKind;
                l_jzj.DaJLen = l_info.JoinWffs;
                l_jzj.SetID("悬挑梁", "上部筋", l_list[i], p_rowID);
                p_pkg.Add(l_jzj);
            }
            CaleJ_XT_Other(p_xt, p_pkg, p_rowID, "悬挑");
        }

        /// <summary>
        /// Bottom bars, waist bars, stirrups and tie bars shared by beam-end cantilevers and
        /// standalone cantilevers, all added to the given package with the given row ID.
        /// </summary>
        private void CaleJ_XT_Other(PE.Model_J.clsCakeL_XT p_xt, PE.GJ.clsJPackage p_pkg, int p_rowID, string p_sm)
        {
            PE.GJ.clsJCollection l_jCollection;
            AddTagJ(p_xt.J_Down, p_pkg, "悬挑梁", p_sm + "下部筋", p_rowID, (t, info) => p_xt.GetJCollection_Down(t, info));
            AddTagJ(p_xt.J_Yao, p_pkg, "悬挑梁", p_sm + "腰筋", p_rowID, (t, info) => p_xt.GetJCollection_Yao(t, info));
            if (p_xt.J_GuJin != "")
            {
                l_jCollection = p_xt.GetJCollection_GuJ(m_In);
                l_jCollection.FillSingleID("", p_sm + "箍筋", p_rowID);
                p_pkg.Add(l_jCollection);
            }
            // Tie bars are requested whether or not the cantilever has waist bars, unlike spans in
            // CaleJ_Span_Other.
            l_jCollection = p_xt.GetJCollection_LaJie();
            l_jCollection.FillSingleID("", p_sm + "拉筋", p_rowID);
            p_pkg.Add(l_jCollection);
        }
        #endregion

        #region 模型构建
        /// <summary>
        /// Every beam model comes from here, so all of them share the same cover, rebar class, beam
        /// kind and seismic grade.
        /// </summary>
        private PE.Model_J.clsL NewL()
        {
            PE.Model_J.clsL l_L = new PE.Model_J.clsL(m_work.WorkInfo.Standard, m_work.SavePath);
            l_L.BHC = m_BHC;
            l_L.Para_JClass = m_JClass;
            l_L.Kind = m_kind;
            l_L.JKind = m_JKind;
            return l_L;
        }

        /// <summary>
        /// 由表格行构建一跨（B3/B4取本行，宽高缺省取梁的截面）
        /// </summary>
        private PE.Model_J.clsCakeL GetCakeL(int p_row, PE.Model_J.clsL p_L, string p_H_B)
        {
            // Reads one table row into a span. B/H come from the beam model, so the beam's B and H
            // must be set before this call.
            PE.Model_J.clsCakeL l_cake = new PE.Model_J.clsCakeL(m_work.WorkInfo.Standard, m_work.SavePath);
            l_cake.Code = m_parts.GetOtherParaValue(p_row, "Code");
            string l_len = m_parts.GetOtherParaValue(p_row, "L");
            // Drops a repeat count, e.g. "6000,3" becomes "6000", before the expression is
            // evaluated.
            int l_p = l_len.IndexOf(",");
            if (l_p > 0) l_len = l_len.Substring(0, l_p);
            l_cake.L = clsPub.ToInt(clsPub.CalExpression(l_len));
            l_cake.B = p_L.B;
            l_cake.H = p_L.H;
            l_cake.Size = m_parts.GetOtherParaValue(p_row, "Size");
            l_cake.B1 = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "B1"));
            l_cake.B2 = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "B2"));
            l_cake.B3 = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "B3"));
            l_cake.B4 = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "B4"));
            // Each span keeps the beam's through-top annotation so span-level calculations can see
            // it.
            l_cake.J_UpGuanTong = p_L.J_GuanTong_Up;
            l_cake.J_A = m_parts.GetOtherParaValue(p_row, "J_A");
            l_cake.J_B = m_parts.GetOtherParaValue(p_row, "J_B");
            l_cake.J_C = m_parts.GetOtherParaValue(p_row, "J_C");
            l_cake.J_D = m_parts.GetOtherParaValue(p_row, "J_D");
            l_cake.J_GuJin = m_parts.GetOtherParaValue(p_row, "J_Gu");
            l_cake.Len_GuJ = m_parts.GetOtherParaValue(p_row, "Len_GuJ");
            l_cake.J_JiaLi = m_parts.GetOtherParaValue(p_row, "J_JiaLi");
            l_cake.J_LaJie = m_parts.GetOtherParaValue(p_row, "J_LaJie");
            l_cake.J_Yao = m_parts.GetOtherParaValue(p_row, "J_Yao");
            l_cake.J_GuJin_F = m_parts.GetOtherParaValue(p_row, "J_FGuJ");
            l_cake.J_DiaoJin = m_parts.GetOtherParaValue(p_row, "J_Diao");
            l_cake.Y = m_parts.GetOtherParaValue(p_row, "Y");
            l_cake.Elavation = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "Elavation"));
            l_cake.JMKind_Str = m_parts.GetOtherParaValue(p_row, "JMKind_Str");
            l_cake.BL_Str = m_parts.GetOtherParaValue(p_row, "BL");
            l_cake.BL = clsPub.ToInt(l_cake.BL_Str);
            l_cake.BH_Str = m_parts.GetOtherParaValue(p_row, "BH");
            // 板厚为0时取构件的板厚
            if (clsPub.ToInt(l_cake.BH_Str) == 0)
                l_cake.BH = p_H_B;
            else
                l_cake.BH = l_cake.BH_Str;
            l_cake.CrossL = m_parts.GetOtherParaValue(p_row, "CrossL");
            l_cake.T_Concrete = m_parts.GetOtherParaValue(p_row, "T_Concrete");
            l_cake.T_Template = m_parts.GetOtherParaValue(p_row, "T_Template");
            l_cake.DE_Concrete = m_parts.GetOtherParaValue(p_row, "DE_Concrete");
            l_cake.DE_Template = m_parts.GetOtherParaValue(p_row, "DE_Template");
            // The row's Hc replaces the floor height whenever the cell is non-empty, even when it
            // reads as 0.
            l_cake.Hc = m_Hc;
            string l_hc = m_parts.GetOtherParaValue(p_row, "Hc");
            if (l_hc != "")
                l_cake.Hc = clsPub.ToInt(l_hc);
            l_cake.Para_WorkNumCaleKind = m_parts.GetOtherParaValue(p_row, "CaleKind");
            l_cake.Cale_JS = clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "JS"));
            l_cake.NumCalcKind = NumCalcKind_GuJ;
            return l_cake;
        }

        /// <summary>
        /// 折梁图案：在支座宽度确定后设置，跨长按图案重算
        /// </summary>
        private void SetPly(PE.Model_J.clsCakeL p_cake, int p_row)
        {
            // Must follow the final B1–B4 assignment, since the pattern is applied against the
            // support widths.
            p_cake.SetPlyStr(m_parts.GetOtherParaValue(p_row, "Ply_Str"));
        }

        /// <summary>
        /// 平法标注中间支座只在一侧标注时：空的左支座筋取上一跨右支座筋，
        /// 空的右支座筋取下一跨左支座筋，下一跨也未标注时取本跨左支座筋。
        /// </summary>
        private void FillJ_AC(PE.Model_J.clsL p_L)
        {
            // A forward pass, so a right support filled for span i is already available as span
            // i+1's left support. Example: span 0 has A = "4B20" and a blank C, span 1 has both
            // blank. Span 0's C becomes "4B20" from its own A, then span 1's A takes "4B20" from
            // span 0's C, and its C copies its A. The first span's A is never filled from
            // elsewhere.
            for (int i = 0; i < p_L.Count; i++)
            {
                if (p_L[i].J_A == "" && i > 0)
                {
                    p_L[i].J_A = p_L[i - 1].J_C;
                }
                if (p_L[i].J_C == "")
                {
                    if (i < p_L.Count - 1 && p_L[i + 1].J_A != "")
                        p_L[i].J_C = p_L[i + 1].J_A;
                    else
                        p_L[i].J_C = p_L[i].J_A;
                }
            }
        }

        /// <summary>
        /// 悬挑长度自支座轴线输入，扣除支座外侧宽度；截面、板厚、层高与原梁钢筋取相邻跨，
        /// 未给箍筋时按相邻跨箍筋（肢数取最大值）。
        /// </summary>
        private void SetXT(PE.Model_J.clsCakeL_XT p_xt, PE.Model_J.clsCakeL p_cake, string p_place)
        {
            // Zero-length cantilevers are left untouched, keeping L at 0 so callers skip them.
            if (p_xt.L <= 0)
                return;
            if (p_place == "Left")
            {
                // The length is entered from the support axis, so the outer support part is
                // removed, e.g. 1800 with B1 = 150 leaves 1650.
                p_xt.L = p_xt.L - p_cake.B1;
                p_xt.B1 = p_cake.B1;
                p_xt.B2 = p_cake.B2;
                // The adjacent support's top bars are stored so the cantilever top bars can be
                // offset against them.
                p_xt.J_Top_InL = p_cake.J_A;
            }
            else
            {
                // On the right the outer part of the support is B4 and the inner part B3,
                // mirroring the left side.
                p_xt.L = p_xt.L - p_cake.B4;
                p_xt.B1 = p_cake.B4;
                p_xt.B2 = p_cake.B3;
                p_xt.J_Top_InL = p_cake.J_C;
            }
            p_xt.J_Down_InL = p_cake.J_D;
            p_xt.B = p_cake.B;
            // Width is uniform and equal to the span width; height falls back to the span's, then
            // to the root height.
            p_xt.B0 = p_cake.B;
            if (p_xt.H <= 0) p_xt.H = p_cake.H;
            if (p_xt.H0 <= 0) p_xt.H0 = p_xt.H;
            p_xt.BH1 = p_cake.BH1;
            p_xt.BH2 = p_cake.BH2;
            p_xt.Hc = p_cake.Hc;
            if (p_xt.J_GuJin == "")
            {
                clsTag l_tag = new clsTag(p_cake.J_GuJin);
                // The leg count starts at 2, so the derived tag never has fewer than two legs.
                int l_MaxGuJinR = 2;
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    if (l_tag.TagJList[i].JMRamus > l_MaxGuJinR)
                        l_MaxGuJinR = l_tag.TagJList[i].JMRamus;
                    if (l_tag.TagJList[i].FJMRamus > l_MaxGuJinR)
                        l_MaxGuJinR = l_tag.TagJList[i].FJMRamus;
                }
                // Uses the densified spacing only, e.g. rate and diameter "@100" with four legs
                // ends in "(4)". When the span's stirrup tag has no diameter, the cantilever keeps
                // no stirrups.
                if (l_tag.TagJ.Dia > 0)
                    p_xt.J_GuJin = l_tag.TagJ.Rate + l_tag.TagJ.Dia + "@" + l_tag.TagJ.JMSpace + "(" + l_MaxGuJinR + ")";
            }
        }

        /// <summary>
        /// 多梁连输的悬挑行转为悬挑图元串
        /// </summary>
        private string GetXTStr(int p_row)
        {
            // A CaleKind of "0" turns the row into an empty string, which GetCakeL_XT turns into a
            // zero-length cantilever.
            if (m_parts.GetOtherParaValue(p_row, "CaleKind") == "0")
                return "";
            int l_len = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(p_row, "L")));
            string l_size = m_parts.GetOtherParaValue(p_row, "Size");
            // Produces the icon format that clsCakeXL reads, with the end height taken from the
            // row's size. No H key is written; SetXT fills a non-positive root height from the
            // adjacent span.
            return "悬挑梁|L=" + l_len + ",H0=" + clsCaleWorkNum.GetSize_H(l_size)
                + ",J_B=" + m_parts.GetOtherParaValue(p_row, "J_Up")
                + ",J_D=" + m_parts.GetOtherParaValue(p_row, "J_Down")
                + ",J_Yao=" + m_parts.GetOtherParaValue(p_row, "J_Yao")
                + ",J_Gu=" + m_parts.GetOtherParaValue(p_row, "J_Gu");
        }
        #endregion

        #region 辅助
        /// <summary>
        /// 件数可写成“2+3B”，各项相加（B表示边梁，只影响工程量）
        /// </summary>
        private int GetNum(string p_num)
        {
            // Each '+'-separated term goes through clsPub.ToInt and the results are added, e.g.
            // "2+3" gives 5; an empty string gives 0.
            int l_num = 0;
            string[] l_strs = p_num.Split('+');
            for (int i = 0; i < l_strs.Length; i++)
            {
                l_num += clsPub.ToInt(l_strs[i]);
            }
            return l_num;
        }

        /// <summary>
        /// 集中标注的箍筋未写肢数时按肢数参数补写，例如“A8@100/200”与2肢得“A8@100/200(2)”
        /// </summary>
        private string GetGuJStr(string p_J_Gu, int p_ramus)
        {
            // Returned unchanged when the tag is empty, the leg count is not positive, or any "("
            // is already present.
            if (p_J_Gu == "" || p_ramus <= 0 || p_J_Gu.IndexOf("(") >= 0)
                return p_J_Gu;
            return p_J_Gu + "(" + p_ramus.ToString() + ")";
        }

        /// <summary>
        /// “钢筋,附加|钢筋,附加”只取各组的钢筋部分，以+连接
        /// </summary>
        private string GetTagPart(string p_str)
        {
            // For "2B20,X|2B18,Y" this returns "2B20+2B18"; groups with an empty bar part are
            // skipped.
            string l_ret = "";
            int l_n = clsPub.GetSplitCount(p_str, '|');
            for (int i = 0; i < l_n; i++)
            {
                string l_tag = clsPub.GetSplitString(clsPub.GetSplitString(p_str, '|', i), ',', 0);
                if (l_tag == "") continue;
                if (l_ret == "") l_ret = l_tag;
                else l_ret += "+" + l_tag;
            }
            return l_ret;
        }

        /// <summary>
        /// 非平法梁的架立筋：跨长扣除两端加强筋伸入长度，两端各搭接150
        /// </summary>
        private PE.GJ.clsJCollection GetJCollection_JiaLi(int p_index, int p_Len_Left, int p_Len_Right)
        {
            PE.GJ.clsJCollection l_jCollection = new PE.GJ.clsJCollection();
            // Reads span length and tags from m_L, so this serves only the beam built in the
            // constructor.
            int l_Len = m_L[p_index].L;
            clsTag l_tag = new clsTag(m_L[p_index].J_JiaLi);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                // Example: span 6000 with deductions 1750 and 1800 leaves 2450. Only a positive
                // remainder produces bars, and 300 is added for the two 150 laps, giving 2750.
                // Wffs records the formula "6000-1750-1800+2*150".
                int l_len = l_Len - p_Len_Left - p_Len_Right;
                if (l_len > 0)
                {
                    PE.GJ.clsSingleJ l_jzj = new PE.GJ.clsSingleJ(l_tag.TagJList[i]);
                    l_len += 300;
                    l_jzj.Wffs = l_Len + "-" + p_Len_Left.ToString() + "-" + p_Len_Right.ToString() + "+2*150";
                    l_jzj.Name = "架立筋";
                    l_jzj.Dia = l_tag.TagJList[i].Dia;
                    l_jzj.Rate = l_tag.TagJList[i].Rate;
                    l_jzj.Num = l_tag.TagJList[i].Num;
                    // The rate lookup selects between shape codes "001" and "000"; both carry the
                    // same length.
                    if (App.clsFunction.GetJRate(l_jzj.Rate) == 1)
                        l_jzj.Code = "001|A=" + l_len.ToString();
                    else
                        l_jzj.Code = "000|A=" + l_len.ToString();
                    // 未给根数时取箍筋最大肢数减上部贯通筋根数
                    if (l_jzj.Num == 0)
                    {
                        clsTag l_tagGuJ = new clsTag(m_L[p_index].J_GuJin);
                        // Example: a 4-leg stirrup with 2 through top bars gives 2 erection bars.
                        int l_mod = clsPub.Max(l_tagGuJ.TagJ.JMRamus, l_tagGuJ.TagJ.FJMRamus);
                        clsTag l_tagTop = new clsTag(m_L.J_GuanTong_Up);
                        int l_topNum = 0;
                        for (int j = 0; j < l_tagTop.TagJList.Count; j++)
                        {
                            l_topNum += l_tagTop.TagJList[j].Num;
                        }
                        l_jzj.Num = l_mod - l_topNum;
                    }
                    l_jzj.Class = m_JClass;
                    // A count of zero or less adds nothing for this group.
                    if (l_jzj.Num > 0)
                        l_jCollection.Add(l_jzj);
                }
            }
            return l_jCollection;
        }

        /// <summary>
        /// 获得 单组钢筋计算详细信息（非框架梁按非抗震取锚固、搭接长度）
        /// </summary>
        public PE.Format.clsCaleInfo GetCaleInfo(PE.GJ.clsTagJ p_tagJ)
        {
            // Non-framed beams always use the non-seismic grade; all others use the part or
            // project grade from the constructor.
            string l_str = m_JKind;
            if (m_kind == "非框架梁") l_str = "非抗震";
            return clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ, l_str, m_BH, m_CoeMao, m_CoeDaJ);
        }
        #endregion
    }
}
