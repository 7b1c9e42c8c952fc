/*
 * Turns one foundation-beam part into rebar packages. The constructor reads the part's parameters
 * and its table, one row per span, into a PE.Model_J.clsJL model. Blank span fields are filled
 * from beam-wide values and from neighbouring spans, and optional end overhangs are attached from
 * the T1 and T2 icons. GetGangJPackages chooses a routine by m_parts.Name and returns m_JPackages,
 * which holds one package for the beam, one for each span and one for each overhang. The
 * multi-beam routine rebuilds m_L, m_name and m_num for each group of table rows and runs
 * CalcJ_JCL once per group, so every group appends to the same package list.
 */
using System;
using Project;
using PE.Parts;
using PE.Format;
using PE.Ico;
using Ruler;
using App;

namespace FenvoRo.L
{
    /// <summary>
    /// Holds a part's parameters, the beam model built from them and the package list produced from
    /// both. Everything is kept in fields, so the constructor must run before GetGangJPackages. The
    /// multi-beam path replaces m_L, m_name and m_num while it runs, so after a call they describe
    /// the last group rather than the part.
    /// </summary>
    public class clsJL
    {
        #region 成员
        /// <summary>
        /// The part whose parameter set and Table rows feed every routine. Its Name picks both the
        /// constructor branch that builds spans and the routine that GetGangJPackages runs.
        /// </summary>
        PE.Parts.clsParts m_parts;
        /// <summary>
        /// Starts as an empty instance, so the Count checks in the routines have something to test
        /// even when the constructor skips its building branch. It is replaced by the constructor
        /// for the two 基础梁 part names, and by CalcJ_JCL_DL once for each group of rows.
        /// </summary>
        PE.Model_J.clsJL m_L = new PE.Model_J.clsJL();
        /// <summary>
        /// Supplies WorkInfo.Standard and SavePath to every model object, the 梁箍筋根数计算方式 setting,
        /// and the work object handed to clsCaleJ.GetCaleInfo.
        /// </summary>
        PE.Work.clsWork m_work;
        /// <summary>
        /// Both coefficient strings are overwritten in the constructor with the Coe_Mao and Coe_DaJ
        /// parameters exactly as read, so the "1" defaults never reach GetCaleInfo once the object
        /// is built.
        /// </summary>
        string m_CoeMao = "1"; //非抗震锚固系数
        string m_CoeDaJ = "1"; //非抗震搭接系数
        /// <summary>
        /// Set in the constructor by clsPartsKind.GetGangJClass from the PartsKind parameter. It is
        /// copied onto the beam and overhang models, onto each 架立筋 bar, and onto whole package
        /// lists through clsPub.FillJClass.
        /// </summary>
        string m_JClass = "X"; //钢筋等级（X：新钢筋；H：混合钢筋；Y：原钢筋）
        /// <summary>
        /// Read only by CaleJ_LXL_FPF, where it is compared with "沿支座标注". With that value a support
        /// bar's marked length is added to the support width, B2 on the left or B3 on the right.
        /// With any other value the marked length is used on its own.
        /// </summary>
        string m_Kind_TagLen = "";
        /// <summary>
        /// The single output list. It is created once and never cleared, so each routine and each
        /// repeated call to GetGangJPackages appends further packages to the end of it.
        /// </summary>
        PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        /// <summary>
        /// Taken from the part's Kind parameter. It is given to m_L.Kind in the constructor and to
        /// each overhang's Kind, but the overhang values are later replaced by the icon name or by
        /// an 端部外伸 label.
        /// </summary>
        string m_kind;
        public PE.Model_J.clsJL JL { get { return m_L; } }
        public int Num { get { return m_num; } }
        public PE.Parts.clsParts Parts { get { return m_parts; } }
        public string Name { get { return m_name; } }
        public string Kind { get { return m_kind; } }
        /// <summary>
        /// Exposes m_BH, the BH_L parameter, which is the same string passed to GetCaleInfo for
        /// every bar.
        /// </summary>
        public string ConcreteTab { get { return m_BH; } }
        #endregion
        #region 构造函数
        /// <summary>
        /// Loads the part selected by p_icoKind, p_work.SavePath and p_ID, and copies its
        /// beam-level values into fields. Only the part names "基础梁(平法)" and "基础梁(非平法)" build spans
        /// and overhangs here. For any other name m_L stays the empty initial instance. For
        /// "平法基础梁(多梁连输)" the model is built later from the table by CalcJ_JCL_DL.
        /// </summary>
        public clsJL(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            Ruler.clsFunction.PATH = clsPub.Path;

            m_name = p_name;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            // The work object is attached to the parts object immediately after it is constructed,
            // before any parameter is read from it.
            m_parts.Work = m_work;

            m_kind = m_parts.GetParaValue("Kind");
            // Num becomes the package count given to every package this object adds. The
            // multi-beam path replaces it with each group's own Num.
            m_num = clsPub.ToInt(m_parts.GetParaValue("Num"));
            // BHC_L is kept as an integer because it is subtracted from overhang bar lengths in
            // CaleJ_LXL_FPF and copied onto every model. BH_L stays a string.
            m_BHC = clsPub.ToInt(m_parts.GetParaValue("BHC_L"));
            m_BH = m_parts.GetParaValue("BH_L");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            // Replaces the "进位" initializer with the work-level setting. The value is copied onto
            // every span and overhang so that each one counts its stirrups the same way.
            NumCalcKind_GuJ = m_work.GetWorkParaValue("梁箍筋根数计算方式");
            string l_str = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind l_partsKind = new PE.Config.clsPartsKind();
            m_JClass = l_partsKind.GetGangJClass(l_str);
            m_Kind_TagLen = m_parts.GetParaValue("Kind_TagLen");

            // These beam-level strings are used only as fallbacks: a span row whose own stirrup,
            // 拉结筋 or 架立筋 cell is blank takes them instead.
            string l_J_GuanTong = m_parts.GetParaValue("J_Gu");//箍筋
            string l_J_LaJie = m_parts.GetParaValue("J_LaJie");//拉结筋
            string l_J_JiaLi = m_parts.GetParaValue("J_JiaLi");//架立筋
            #region
            if (m_parts.Name == "基础梁(平法)" || m_parts.Name == "基础梁(非平法)")
            {
                // Replaces the initial model with one bound to the work's Standard and SavePath.
                // Every later step in this branch writes into this new instance.
                m_L = new PE.Model_J.clsJL(m_work.WorkInfo.Standard, m_work.SavePath);//第一层是梁内共有的钢筋和构件尺寸
                m_L.BHC = m_BHC;
                m_L.Para_JClass = m_JClass;
                m_L.Kind = m_kind;

                // The upper through bars, lower through bars and through waist bars are held on
                // the beam model. The spans receive a copy of the upper bars, and the routines
                // read all three from m_L.
                m_L.J_GuanTong_Up = m_parts.GetParaValue("J_UpGuanTong");
                m_L.J_DownGuanTong = m_parts.GetParaValue("J_DownGuanTong");
                m_L.J_GuanTong_Yao = m_parts.GetParaValue("J_Yao");

                // B and H are read once for the beam and copied onto every span, so each span has
                // the same section size.
                m_L.B = clsPub.ToInt(m_parts.GetParaValue("B"));
                m_L.H = clsPub.ToInt(m_parts.GetParaValue("H"));
                m_L.Para_WZ_Down = m_parts.GetParaValue("WZ_Down");
                m_L.Para_WZ_Up = m_parts.GetParaValue("WZ_Up");
                // Builds one span for each table row, in row order. Row i becomes m_L[i], and
                // later code relies on that match: CaleJ_LXL_FPF reads row j again for span j.
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    //构建第二层梁中各跨的尺寸信息
                    PE.Model_J.clsCakeL l_cake = new PE.Model_J.clsCakeL(m_work.WorkInfo.Standard, m_work.SavePath);
                    // The L cell goes through clsPub.CalExpression before the integer conversion.
                    // The support widths B1 to B4 are converted directly.
                    l_cake.L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                    l_cake.B = m_L.B;
                    l_cake.H = m_L.H;
                    l_cake.Size = m_parts.GetOtherParaValue(i, "Size");
                    l_cake.B1 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                    l_cake.B2 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                    // A span's right-hand widths B3/B4 come from the next row's B1/B2, so each
                    // pair of neighbouring spans shares one support size. Only the last row uses
                    // its own B3/B4 cells. For example, with three rows, span 0 takes row 1's
                    // B1/B2, span 1 takes row 2's, and span 2 reads its own B3/B4.
                    if (i < m_parts.Table.Rows.Count - 1)
                    {
                        l_cake.B3 = clsPub.ToInt(m_parts.GetOtherParaValue(i + 1, "B1"));
                        l_cake.B4 = clsPub.ToInt(m_parts.GetOtherParaValue(i + 1, "B2"));
                    }
                    else
                    {
                        l_cake.B3 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B3"));
                        l_cake.B4 = clsPub.ToInt(m_parts.GetOtherParaValue(i, "B4"));
                    }

                    //将跨相关钢筋设置为直属钢筋或从父继承钢筋
                    l_cake.J_UpGuanTong = m_L.J_GuanTong_Up;
                    l_cake.J_A = m_parts.GetOtherParaValue(i, "J_A");
                    l_cake.J_B = m_parts.GetOtherParaValue(i, "J_B");
                    l_cake.J_C = m_parts.GetOtherParaValue(i, "J_C");
                    l_cake.J_D = m_parts.GetOtherParaValue(i, "J_D");
                    // Only the stirrup, 架立筋 and 拉结筋 cells fall back to the beam-level defaults
                    // when blank. The A–D, waist, hanger and haunch cells stay blank if the row
                    // leaves them empty.
                    l_cake.J_GuJin = m_parts.GetOtherParaValue(i, "J_Gu");
                    if (l_cake.J_GuJin == "")
                        l_cake.J_GuJin = l_J_GuanTong;
                    l_cake.Len_GuJ = m_parts.GetOtherParaValue(i, "Len_GuJ");
                    l_cake.J_JiaLi = m_parts.GetOtherParaValue(i, "J_JiaLi");
                    if (l_cake.J_JiaLi == "")
                        l_cake.J_JiaLi = l_J_JiaLi;
                    l_cake.J_LaJie = m_parts.GetOtherParaValue(i, "J_LaJie");
                    if (l_cake.J_LaJie == "")
                        l_cake.J_LaJie = l_J_LaJie;
                    l_cake.J_Yao = m_parts.GetOtherParaValue(i, "J_Yao");
                    l_cake.J_GuJin_F = m_parts.GetOtherParaValue(i, "J_FGuJ");
                    l_cake.J_DiaoJin = m_parts.GetOtherParaValue(i, "J_Diao");
                    // The column name "J_JaYe" is read as written. Its value is what CalcJ_JCL
                    // reads later as J_JiaYe to produce the 加腋筋.
                    l_cake.J_JiaYe = m_parts.GetOtherParaValue(i, "J_JaYe");
                    l_cake.JMKind_Str = m_parts.GetOtherParaValue(i, "JMKind_Str");
                    l_cake.ChangeJMKind_Str = m_parts.GetOtherParaValue(i, "ChangeJMKind_Str");
                    l_cake.Y = m_parts.GetOtherParaValue(i, "Y");
                    l_cake.BH = m_parts.GetOtherParaValue(i, "BH");
                    l_cake.T_Concrete = m_parts.GetOtherParaValue(i, "T_Concrete");
                    l_cake.T_Template = m_parts.GetOtherParaValue(i, "T_Template");
                    // The DocKind values decide, in CalcJ_JCL, whether a 基础主梁 span gets the extra
                    // "Left" and "Right" stirrups and 拉筋. Those extras are added only when the
                    // value is 0.
                    l_cake.DocKind_Left = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DocKind_Left"));
                    l_cake.DocKind_Right = clsPub.ToInt(m_parts.GetOtherParaValue(i, "DocKind_Right"));

                    l_cake.NumCalcKind = NumCalcKind_GuJ;
                    m_L.Add(l_cake);
                }
                // This second pass must run after every span exists, because it reads the next
                // span's J_A. A blank J_A takes the previous span's J_C, except on the first span.
                // A blank J_C takes the next span's J_A when that is set, or otherwise the span's
                // own J_A. Because J_A is settled before J_C is checked, C can inherit an A that
                // was itself inherited. Example: spans (a0,c0), ("",""), (a2,"") become (a0,c0),
                // (c0,a2), (a2,a2).
                for (int i = 0; i < m_L.Count; i++)
                {
                    if (m_L[i].J_A == "" && i > 0)
                    {
                        m_L[i].J_A = m_L[i - 1].J_C;
                    }
                    if (m_L[i].J_C == "")
                    {
                        if (i < m_L.Count - 1)
                        {
                            if (m_L[i + 1].J_A != "")
                                m_L[i].J_C = m_L[i + 1].J_A;
                            else
                                m_L[i].J_C = m_L[i].J_A;
                        }
                        else
                        {
                            m_L[i].J_C = m_L[i].J_A;
                        }
                    }
                }
                // T1 and T2 are icon strings that describe the left and right overhangs. Each is
                // used only when it is non-blank and at least one span exists, because the code
                // indexes the first or last span.
                string l_T1 = m_parts.GetParaValue("T1");
                string l_T2 = m_parts.GetParaValue("T2");
                if (l_T1 != "" && m_L.Count > 0)
                {
                    clsIco l_ico = new clsIco(l_T1);
                    // The left overhang takes its concrete cover values, beam width and height
                    // from the first span, and its class and kind from the beam.
                    PE.Model_J.clsCakeL_XT l_xt = new PE.Model_J.clsCakeL_XT(m_work.WorkInfo.Standard, m_work.SavePath);
                    l_xt.BHC = m_BHC;
                    l_xt.Kind = m_kind;
                    l_xt.Para_JClass = m_JClass;
                    l_xt.BH1 = m_L[0].BH1;
                    l_xt.BH2 = m_L[0].BH2;
                    // The overhang length is measured net of the first span's left support width.
                    // Example: an icon L of 1500 with B1 of 400 gives 1100. If the icon length
                    // does not exceed B1, the result is 0 or less, and CalcJ_JCL then outputs no
                    // left overhang package.
                    l_xt.L = clsPub.ToInt(l_ico.GetParaValue("L")) - m_L[0].B1;
                    l_xt.B = m_L[0].B;
                    l_xt.B0 = m_L[0].B;
                    l_xt.H = m_L[0].H;
                    // If the icon gives no positive height, H0 falls back to the span height, so
                    // the overhang keeps the same depth.
                    l_xt.H0 = clsPub.ToInt(l_ico.GetParaValue("H"));
                    if (l_xt.H0 <= 0)
                        l_xt.H0 = l_xt.H;

                    // A single-space bar string is reset to empty. The routines test these fields
                    // against "" before outputting overhang top and bottom bars.
                    l_xt.J_Top = l_ico.GetParaValue("J_Up");
                    if (l_xt.J_Top == " ")
                        l_xt.J_Top = "";

                    l_xt.J_Down = l_ico.GetParaValue("J_Down");
                    if (l_xt.J_Down == " ")
                        l_xt.J_Down = "";

                    l_xt.J_GuJin = l_ico.GetParaValue("J_Gu");
                    // The overhang also records the bars it continues from the beam: the beam's
                    // lower through bars, and the first span's J_D as the top reference.
                    l_xt.J_Down_InL = m_L.J_DownGuanTong;
                    l_xt.J_Top_InL = m_L[0].J_D;
                    // When the icon has no stirrup, one is built from the first span's stirrup
                    // tag. Its rate, diameter and spacing come from l_tag.TagJ, and the leg count
                    // in brackets is the largest JMRamus or FJMRamus found in TagJList, never less
                    // than 2. Example: list entries with 4 and 6 legs give "(6)"; entries with
                    // fewer than 2 legs still give "(2)".
                    if (l_xt.J_GuJin == "" || l_xt.J_GuJin == " ")
                    {
                        clsTag l_tag = new clsTag(m_L[0].J_GuJin);
                        int l_MaxGuJinR = 2;
                        for (int i = 0; i < l_tag.TagJList.Count; i++)
                        {
                            if (l_tag.TagJList[i].JMRamus > l_MaxGuJinR)
                                l_MaxGuJinR = l_tag.TagJList[i].JMRamus;

                            if (l_tag.TagJList[i].FJMRamus > l_MaxGuJinR)
                                l_MaxGuJinR = l_tag.TagJList[i].FJMRamus;
                        }
                        l_xt.J_GuJin = l_tag.TagJ.Rate + l_tag.TagJ.Dia + "@" + l_tag.TagJ.JMSpace
                            + "(" + l_MaxGuJinR + ")";
                    }
                    l_xt.J_Yao = l_ico.GetParaValue("J_Yao");
                    l_xt.J_LaJie = l_ico.GetParaValue("J_LaJie");
                    // This replaces the m_kind value set a few lines above. The overhang's Kind
                    // ends up as the icon's Name.
                    l_xt.Kind = l_ico.Name;
                    l_xt.NumCalcKind = NumCalcKind_GuJ;
                    m_L.XT_Left = l_xt;
                }
            
                // This mirrors the left overhang, but uses the last span for cover, section and
                // stirrup fallback.
                if (l_T2 != "" && m_L.Count > 0)
                {
                    clsIco l_ico = new clsIco(l_T2);
                    PE.Model_J.clsCakeL_XT l_xt = new PE.Model_J.clsCakeL_XT(m_work.WorkInfo.Standard, m_work.SavePath);
                    l_xt.BHC = m_BHC;
                    l_xt.Kind = m_kind;
                    l_xt.Para_JClass = m_JClass;
                    l_xt.BH1 = m_L[m_L.Count - 1].BH1;
                    l_xt.BH2 = m_L[m_L.Count - 1].BH2;
                    // The right overhang is measured net of the last span's B4. That value came
                    // from the last row's own B3/B4 cells, because no next row exists.
                    l_xt.L = clsPub.ToInt(l_ico.GetParaValue("L")) - m_L[m_L.Count - 1].B4;
                    l_xt.B = m_L[m_L.Count - 1].B;
                    l_xt.B0 = m_L[m_L.Count - 1].B;
                    l_xt.H = m_L[m_L.Count - 1].H;
                    l_xt.H0 = clsPub.ToInt(l_ico.GetParaValue("H"));
                    if (l_xt.H0 <= 0)
                        l_xt.H0 = l_xt.H;

                    l_xt.J_Top = l_ico.GetParaValue("J_Up");
                    if (l_xt.J_Top == " ")
                        l_xt.J_Top = "";
                    
                    l_xt.J_Down = l_ico.GetParaValue("J_Down");
                    if (l_xt.J_Down == " ")
                        l_xt.J_Down = "";
                    
                    l_xt.J_GuJin = l_ico.GetParaValue("J_Gu");
                    l_xt.J_Down_InL = m_L.J_DownGuanTong;
                    // The top reference is the last span's J_D, matching how the left side uses
                    // the first span's.
                    l_xt.J_Top_InL = m_L[m_L.Count - 1].J_D;
                    if (l_xt.J_GuJin == "" || l_xt.J_GuJin == " ")
                    {
                        clsTag l_tag = new clsTag(m_L[m_L.Count - 1].J_GuJin);
                        int l_MaxGuJinR = 2;
                        for (int i = 0; i < l_tag.TagJList.Count; i++)
                        {
                            if (l_tag.TagJList[i].JMRamus > l_MaxGuJinR)
                                l_MaxGuJinR = l_tag.TagJList[i].JMRamus;

                            if (l_tag.TagJList[i].FJMRamus > l_MaxGuJinR)
                                l_MaxGuJinR = l_tag.TagJList[i].FJMRamus;
                        }
                        l_xt.J_GuJin = l_tag.TagJ.Rate + l_tag.TagJ.Dia + "@" + l_tag.TagJ.JMSpace 
                            + "(" + l_MaxGuJinR + ")";
                    }
                    l_xt.J_Yao = l_ico.GetParaValue("J_Yao");
                    l_xt.J_LaJie = l_ico.GetParaValue("J_LaJie");
                    l_xt.NumCalcKind = NumCalcKind_GuJ;
                    l_xt.Kind = l_ico.Name;
                    m_L.XT_Right = l_xt;
                }
            }
            #endregion
        }
        /// <summary>
        /// Dispatches on the part name and returns the shared m_JPackages instance. The non-平法
        /// routine does not apply the steel class itself, so FillJClass is called here. CalcJ_JCL
        /// applies it at its own end, including each time the multi-beam path calls it. Any other
        /// name, including "基础梁(平法)", goes to CalcJ_JCL. Calling this again appends a second copy
        /// of the packages.
        /// </summary>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            if (m_parts.Name == "基础梁(非平法)")
            {
                CaleJ_LXL_FPF();
                clsPub.FillJClass(m_JPackages, m_JClass);
                return m_JPackages;
            }
            else if (m_parts.Name == "平法基础梁(多梁连输)")
            {
                CalcJ_JCL_DL();
                return m_JPackages;
            }
            else
            {
                CalcJ_JCL();
                return m_JPackages;
            }
        }
        /// <summary>
        /// Lays out packages relative to where the list currently ends. First comes the beam
        /// package, then one package per span named with "(第n跨)", then the optional "左端外伸" and
        /// "右端外伸" packages. With no spans it adds only the beam package and returns before
        /// FillJClass.
        /// </summary>
        private void CalcJ_JCL()
        {
            //----------------------------------构建层次信息结构
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;
            // l_count is the index of this beam's own package. Span j therefore always goes to
            // l_count + j + 1, even when earlier groups from the multi-beam path already fill the
            // front of the list.
            int l_count = m_JPackages.Count - 1;
            if (m_L.Count == 0)
                return;

            for (int j = 0; j < m_L.Count; j++)
            {
                int l_index = j + 1;
                m_JPackages.AddNewPackage(m_name + "(第" + l_index.ToString() + "跨)");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
            }
            //-----------------------------------
            clsTag l_tag = new clsTag(m_L.J_GuanTong_Up);
            PE.GJ.clsJCollection l_jCollection = new PE.GJ.clsJCollection();
            //放置上部通长筋
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                // This GetJCollection_D overload takes no span index and is used for bars that run
                // the whole beam. The per-span D bars further down use the overload that takes j.
                l_jCollection = m_L.GetJCollection_D(l_tag.TagJList[i], l_info);
                l_jCollection.FillSingleID("平法基础梁", "上部贯通筋", l_tag.TagJList[i], 0);
                m_JPackages[l_count].Add(l_jCollection);
            }
            //放置下部通长筋
            l_tag = new clsTag(m_L.J_DownGuanTong);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                l_jCollection = m_L.GetJCollection_B(l_tag.TagJList[i], l_info);
                l_jCollection.FillSingleID("平法基础梁", "下部贯通筋", l_tag.TagJList[i], 0);
                m_JPackages[l_count].Add(l_jCollection);
            }
            //放置腰筋
            l_tag = new clsTag(m_L.J_GuanTong_Yao);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                l_jCollection = m_L.GetJCollection_GuanTongYao_DL(l_tag.TagJList[i], l_info);
                l_jCollection.FillSingleID("平法基础梁", "贯通腰筋", l_tag.TagJList[i], 0);
                m_JPackages[l_count].Add(l_jCollection);
            }
            // The per-span order sets the order of bars inside each span package: D, A, B and C
            // bars, then stirrups and 基础主梁 extra stirrups, then waist bars, 架立筋, 拉筋 and 基础主梁 extra
            // 拉筋, and finally 吊筋 and 加腋筋.
            for (int j = 0; j < m_L.Count; j++)
            {
                //放置D钢筋
                l_tag = new clsTag(m_L[j].J_D);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_D(l_tag.TagJList[i], j, l_info);
                    l_jCollection.FillSingleID("平法基础梁", "D位置筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
                l_tag = new clsTag(m_L[j].J_A);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_A(l_tag.TagJList[i], l_info, j);
                    l_jCollection.FillSingleID("平法基础梁", "A位置筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
                l_tag = new clsTag(m_L[j].J_B);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_B(l_tag.TagJList[i], l_info, j);
                    l_jCollection.FillSingleID("平法基础梁", "B位置筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
                l_tag = new clsTag(m_L[j].J_C);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_C(l_tag.TagJList[i], l_info, j);
                    l_jCollection.FillSingleID("平法基础梁", "C位置筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
                //输出箍筋
                l_jCollection = m_L[j].GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("", "箍筋-#1", j);
                m_JPackages[l_count + j + 1].Add(l_jCollection);
                // Extra stirrups are added only for a 基础主梁. Every span whose DocKind_Left is 0
                // gets a "Left" set, but only the last span can get a "Right" set. Example: three
                // spans with all DocKind values 0 give three "箍筋-#2" collections and one "箍筋-#3".
                if (m_L.Kind == "基础主梁")
                {
                    if (m_L[j].DocKind_Left == 0)
                    {
                        l_jCollection = m_L[j].GetJCollection_GuJ_InB("Left");
                        l_jCollection.FillSingleID("", "箍筋-#2", j);
                        m_JPackages[l_count + j + 1].Add(l_jCollection);
                    }
                    if (j == m_L.Count - 1 && m_L[j].DocKind_Right == 0)
                    {
                        l_jCollection = m_L[j].GetJCollection_GuJ_InB("Right");
                        l_jCollection.FillSingleID("", "箍筋-#3", j);
                        m_JPackages[l_count + j + 1].Add(l_jCollection);
                    }
                }

                //输出腰筋
                l_tag = new clsTag(m_L[j].J_Yao);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    // The span index is passed twice, so the waist bars start and end on this
                    // span.
                    l_jCollection = m_L.GetJCollection_GuanTongYao_DL(l_tag.TagJList[i], j, j, l_info);
                    l_jCollection.FillSingleID("平法基础梁", "腰筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
                // Uses the overload that works out the 架立筋 length from the span's A and C support
                // bars, rather than from given lengths.
                l_jCollection = GetJCollection_JiaLi(j);
                l_jCollection.FillSingleID("平法基础梁", "架立筋", j);
                m_JPackages[l_count + j + 1].Add(l_jCollection);
                l_jCollection = m_L.GetJCollection_LaJie(j);
                l_jCollection.FillSingleID("", "拉筋", j);
                m_JPackages[l_count + j + 1].Add(l_jCollection);

                if (m_L.Kind == "基础主梁")
                {
                    // A span with no waist bars of its own passes the beam's through waist bars.
                    // The extra 拉筋 inside the support are then sized from whichever waist bars
                    // apply.
                    string l_para_Yao = m_L[j].J_Yao;
                    if (l_para_Yao == "")
                        l_para_Yao = m_L.J_GuanTong_Yao;
                    if (m_L[j].DocKind_Left == 0)
                    {
                        l_jCollection = m_L[j].GetJCollection_LaJin_InB("Left", l_para_Yao);
                        l_jCollection.FillSingleID("", "拉筋-#2", j);
                        m_JPackages[l_count + j + 1].Add(l_jCollection);
                    }
                    if (j == m_L.Count - 1 && m_L[j].DocKind_Right == 0)
                    {
                        l_jCollection = m_L[j].GetJCollection_LaJin_InB("Right", l_para_Yao);
                        l_jCollection.FillSingleID("", "拉筋-#3", j);
                        m_JPackages[l_count + j + 1].Add(l_jCollection);
                    }
                }
                l_jCollection = m_L[j].GetJCollection_DiaoJin();
                l_jCollection.FillSingleID("", "吊筋", j);
                m_JPackages[l_count + j + 1].Add(l_jCollection);
                // Haunch bars are read from the span's J_JiaYe, which holds the J_JaYe column. A
                // blank value produces no 加腋筋.
                l_tag = new clsTag(m_L[j].J_JiaYe);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_JiaYe(l_tag.TagJList[i], l_info, j);
                    l_jCollection.FillSingleID("平法基础梁", "加腋筋", l_tag.TagJList[i], j);
                    m_JPackages[l_count + j + 1].Add(l_jCollection);
                }
            }
            //落地左侧外伸
            if (m_L.XT_Left.L > 0)
            {
                m_JPackages.AddNewPackage("左端外伸");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
                // Top and bottom overhang bars are skipped when their strings are empty. This
                // includes the single-space case, which the constructor reset to empty.
                if (m_L.XT_Left.J_Top != "")
                {
                    l_tag = new clsTag(m_L.XT_Left.J_Top);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.GetJCollection_Top_LXT(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("平法基础梁", "悬挑上部筋-#1", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Left.J_Down != "")
                {
                    l_tag = new clsTag(m_L.XT_Left.J_Down);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.GetJCollection_Down_LXT(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("平法基础梁", "悬挑下部筋-#1", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Left.J_Yao != "")
                {
                    //输出腰筋
                    l_tag = new clsTag(m_L.XT_Left.J_Yao);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        // Overhang waist bars that clsPub.GetSameJCount reports as matching the
                        // beam's through waist bars are not output again. Only the non-matching
                        // entries get a collection.
                        if (clsPub.GetSameJCount(l_tag.TagJList[i], m_L.J_GuanTong_Yao) == 0)
                        {
                            PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                            l_jCollection = m_L.XT_Left.GetJCollection_Yao(l_tag.TagJList[i], l_info);
                            l_jCollection.FillSingleID("平法基础梁", "悬挑腰筋-#1", l_tag.TagJList[i], 0);
                            m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                        }
                    }
                    // The overhang 拉筋 is added once, after the waist loop. If the overhang has no
                    // waist bars, it is sized from the beam's through waist bars. If neither
                    // string is set, no 拉筋 is added.
                    l_jCollection = m_L.XT_Left.GetJCollection_LaJie();
                    l_jCollection.FillSingleID("", "拉筋-#左悬挑", 0);
                    m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                }
                else
                {
                    if (m_L.J_GuanTong_Yao != "")
                    {
                        l_jCollection = m_L.XT_Left.GetJCollection_LaJie(m_L.J_GuanTong_Yao);
                        l_jCollection.FillSingleID("", "拉筋-#左悬挑", 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                // Overhang stirrups are always output for a present overhang, using the stirrup
                // string set or built in the constructor or the multi-beam routine.
                l_jCollection = m_L.XT_Left.GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("", "箍筋-#左悬挑", 0);
                m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
            }
            //落地右侧外伸
            if (m_L.XT_Right.L > 0)
            {
                m_JPackages.AddNewPackage("右端外伸");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
                if (m_L.XT_Right.J_Top != "")
                {
                    l_tag = new clsTag(m_L.XT_Right.J_Top);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.GetJCollection_Top_RXT(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("平法基础梁", "悬挑上部筋-#2", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Right.J_Down != "")
                {
                    l_tag = new clsTag(m_L.XT_Right.J_Down);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.GetJCollection_Down_RXT(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("平法基础梁", "悬挑下部筋-#2", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Right.J_Yao != "")
                {
                    //输出腰筋
                    l_tag = new clsTag(m_L.XT_Right.J_Yao);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        if (clsPub.GetSameJCount(l_tag.TagJList[i], m_L.J_GuanTong_Yao) == 0)
                        {
                            PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                            l_jCollection = m_L.XT_Right.GetJCollection_Yao(l_tag.TagJList[i], l_info);
                            l_jCollection.FillSingleID("平法基础梁", "悬挑腰筋-#2", l_tag.TagJList[i], 0);
                            m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                        }
                    }
                    l_jCollection = m_L.XT_Right.GetJCollection_LaJie();
                    l_jCollection.FillSingleID("平法基础梁", "拉筋-#右悬挑", 0);
                    m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                }
                else
                {
                    if (m_L.J_GuanTong_Yao != "")
                    {
                        l_jCollection = m_L.XT_Right.GetJCollection_LaJie(m_L.J_GuanTong_Yao);
                        l_jCollection.FillSingleID("平法基础梁", "拉筋-#右悬挑", 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                l_jCollection = m_L.XT_Right.GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("平法基础梁", "箍筋-#右悬挑", 0);
                m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
            }
            //-----------------------------调整输出结果
            clsPub.FillJClass(m_JPackages, m_JClass);
        }
        /// <summary>
        /// Treats the table as groups of rows. A row with a non-blank Code starts a beam. The
        /// following blank-Code rows belong to it: Kind -1 is the left overhang, Kind -2 the right
        /// overhang, and any other Kind is a span. Example: Codes (L1,"","",L2,"") with Kinds
        /// (0,0,-1,1,0) give L1 as a 基础主梁 with one span and a left overhang, and L2 as a 基础次梁 with
        /// one span.
        /// </summary>
        private void CalcJ_JCL_DL()
        {
            // The upper and lower 位置 settings are read once for the part and copied onto every
            // group's model.
            string l_para_WZ_Down = m_parts.GetParaValue("WZ_Down");
            string l_para_WZ_Up = m_parts.GetParaValue("WZ_Up");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                string l_name_L = m_parts.GetOtherParaValue(i, "Code");
                string l_J_GuanTong = "";
                string l_J_LaJie = "";
                string l_J_JiaLi = "";
                // Rows with a blank Code that are not taken by a group's inner scan are passed
                // over here. Such rows before the first Code row never become spans.
                if (l_name_L != "")
                {
                    // The group's Code and Num replace the object's name and count, so CalcJ_JCL
                    // names and counts this group's packages with them.
                    m_name = l_name_L;
                    m_num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));

                    // Each group gets a fresh model, so spans and overhangs never carry over
                    // between groups. The previous model is dropped once its packages are built.
                    m_L = new PE.Model_J.clsJL(m_work.WorkInfo.Standard, m_work.SavePath);
                    m_L.Para_WZ_Up = l_para_WZ_Up;
                    m_L.Para_WZ_Down = l_para_WZ_Down;
                    m_L.BHC = m_BHC;
                    m_L.Para_JClass = m_JClass;
                    // Only a Kind of 0 on the group's first row makes a 基础主梁. Any other value
                    // makes a 基础次梁, which also switches off the extra support stirrups and 拉筋 in
                    // CalcJ_JCL.
                    int l_Kind = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind"));
                    if (l_Kind == 0)
                        m_L.Kind = "基础主梁";
                    else
                        m_L.Kind = "基础次梁";
                    m_L.J_GuanTong_Up = m_parts.GetOtherParaValue(i, "J_Up");
                    m_L.J_DownGuanTong = m_parts.GetOtherParaValue(i, "J_Down");
                    m_L.J_GuanTong_Yao = m_parts.GetOtherParaValue(i, "J_Yao");

                    // Group-level defaults come from the Code row's own J_GuJin, J_LaJie and
                    // J_JiaLi cells. The constructor's part-level defaults are not used here.
                    l_J_GuanTong = m_parts.GetOtherParaValue(i, "J_GuJin");
                    l_J_LaJie = m_parts.GetOtherParaValue(i, "J_LaJie");
                    l_J_JiaLi = m_parts.GetOtherParaValue(i, "J_JiaLi");
                    string l_Size = m_parts.GetOtherParaValue(i, "Size");
                    m_L.Size = l_Size;
                    // k scans forward from the row after the Code row and stops at the next Code
                    // row.
                    int k = i + 1;
                    for (; k < m_parts.Table.Rows.Count; k++)
                    {
                        if (m_parts.GetOtherParaValue(k, "Code") != "")
                        {
                            // Setting i to k − 1 lets the outer loop's increment land on the next
                            // Code row. If no later Code row exists, i is left unchanged, and the
                            // outer loop then walks the remaining blank-Code rows and skips them.
                            i = k - 1;
                            break;
                        }
                        l_Kind = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Kind"));
                        if (l_Kind == -1 || l_Kind == -2)
                        {
                            // An overhang row is built in full here, but its cover, net length,
                            // section and stirrup fallback are finished only after all spans are
                            // known. A second overhang row on the same side replaces the first.
                            PE.Model_J.clsCakeL_XT l_xt = new PE.Model_J.clsCakeL_XT(m_work.WorkInfo.Standard, m_work.SavePath);
                            l_xt.BHC = m_BHC;
                            l_xt.Kind = m_kind;
                            l_xt.Para_JClass = m_JClass;
                            // The length is stored gross here and reduced by the support width in
                            // the finishing step further down.
                            l_xt.L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(k, "L")));
                            l_xt.J_Top = m_parts.GetOtherParaValue(k, "J_Up");
                            l_xt.J_Down = m_parts.GetOtherParaValue(k, "J_Down");
                            l_xt.J_GuJin = m_parts.GetOtherParaValue(k, "J_GuJin");
                            l_xt.J_Down_InL = m_L.J_DownGuanTong;
                            l_xt.J_Yao = m_parts.GetOtherParaValue(k, "J_Yao");
                            l_xt.J_LaJie = m_parts.GetOtherParaValue(k, "J_LaJie");
                            string l_size = m_parts.GetOtherParaValue(k, "Size");
                            // The overhang's own section comes from its Size cell through
                            // clsCaleWorkNum. A height of 0 or less there is replaced later by the
                            // adjoining span's height.
                            l_xt.B0 = clsCaleWorkNum.GetSize_B(l_size);
                            l_xt.H0 = clsCaleWorkNum.GetSize_H(l_size);
                            l_xt.NumCalcKind = NumCalcKind_GuJ;
                            if (l_Kind == -1)
                            {
                                m_L.XT_Left = l_xt;
                            }
                            else
                            {
                                m_L.XT_Right = l_xt;
                            }
                        }
                        else
                        {
                            //构建第二层梁中各跨的尺寸信息
                            PE.Model_J.clsCakeL l_cake = new PE.Model_J.clsCakeL(m_work.WorkInfo.Standard, m_work.SavePath);
                            l_cake.L = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(k, "L")));
                            l_cake.B = m_L.B;
                            l_cake.H = m_L.H;
                            l_cake.Size = m_parts.GetOtherParaValue(k, "Size");
                            // B3/B4 are read from the row here, but the fix-up pass overwrites
                            // them from the next span. Only the group's last span keeps its own
                            // values.
                            l_cake.B1 = clsPub.ToInt(m_parts.GetOtherParaValue(k, "B1"));
                            l_cake.B2 = clsPub.ToInt(m_parts.GetOtherParaValue(k, "B2"));
                            l_cake.B3 = clsPub.ToInt(m_parts.GetOtherParaValue(k, "B3"));
                            l_cake.B4 = clsPub.ToInt(m_parts.GetOtherParaValue(k, "B4"));

                            //将跨相关钢筋设置为直属钢筋或从父继承钢筋
                            l_cake.J_UpGuanTong = m_L.J_GuanTong_Up;

                            l_cake.J_A = m_parts.GetOtherParaValue(k, "J_A");
                            l_cake.J_B = m_parts.GetOtherParaValue(k, "J_B");
                            l_cake.J_C = m_parts.GetOtherParaValue(k, "J_C");
                            l_cake.J_D = m_parts.GetOtherParaValue(k, "J_D");
                            l_cake.J_GuJin = m_parts.GetOtherParaValue(k, "J_GuJin");
                            if (l_cake.J_GuJin == "")
                                l_cake.J_GuJin = l_J_GuanTong;
                            l_cake.Len_GuJ = m_parts.GetOtherParaValue(k, "Len_GuJ");
                            l_cake.J_JiaLi = m_parts.GetOtherParaValue(k, "J_JiaLi");
                            if (l_cake.J_JiaLi == "")
                                l_cake.J_JiaLi = l_J_JiaLi;
                            l_cake.J_LaJie = m_parts.GetOtherParaValue(k, "J_LaJie");
                            if (l_cake.J_LaJie == "")
                                l_cake.J_LaJie = l_J_LaJie;
                            l_cake.J_Yao = m_parts.GetOtherParaValue(k, "J_Yao");
                            l_cake.J_GuJin_F = m_parts.GetOtherParaValue(k, "J_FGuJ");
                            l_cake.J_DiaoJin = m_parts.GetOtherParaValue(k, "J_Diao");
                            l_cake.J_JiaYe = m_parts.GetOtherParaValue(k, "J_JaYe");
                            l_cake.JMKind_Str = m_parts.GetOtherParaValue(k, "JMKind_Str");
                            l_cake.ChangeJMKind_Str = m_parts.GetOtherParaValue(k, "ChangeJMKind_Str");
                            l_cake.Y = m_parts.GetOtherParaValue(k, "Y");
                            l_cake.BH = m_parts.GetOtherParaValue(k, "BH");
                            l_cake.T_Concrete = m_parts.GetOtherParaValue(k, "T_Concrete");
                            l_cake.T_Template = m_parts.GetOtherParaValue(k, "T_Template");
                            l_cake.DocKind_Left = clsPub.ToInt(m_parts.GetOtherParaValue(k, "DocKind_Left"));
                            l_cake.DocKind_Right = clsPub.ToInt(m_parts.GetOtherParaValue(k, "DocKind_Right"));
                            l_cake.NumCalcKind = NumCalcKind_GuJ;
                            m_L.Add(l_cake);
                        }
                    }
                    //-------
                    for (int j = 0; j < m_L.Count; j++)
                    {
                        if (m_L[j].J_A == "" && j > 0)
                        {
                            m_L[j].J_A = m_L[j - 1].J_C;
                        }
                        if (m_L[j].J_C == "")
                        {
                            if (j < m_L.Count - 1)
                            {
                                if (m_L[j + 1].J_A != "")
                                    m_L[j].J_C = m_L[j + 1].J_A;
                                else
                                    m_L[j].J_C = m_L[j].J_A;
                            }
                            else
                            {
                                m_L[j].J_C = m_L[j].J_A;
                            }
                        }
                        if (j < m_L.Count - 1)
                        {
                            m_L[j].B3 = m_L[j + 1].B1;
                            m_L[j].B4 = m_L[j + 1].B2;
                        }
                    }
                    // The left overhang is finished only when it has a positive length and the
                    // group has spans. The first span supplies cover values and section, and B1 is
                    // subtracted from the length. B0 is reset together with H0, and only when H0
                    // is not positive.
                    if (m_L.XT_Left.L > 0 && m_L.Count > 0)
                    {
                        m_L.XT_Left.BH1 = m_L[0].BH1;
                        m_L.XT_Left.BH2 = m_L[0].BH2;
                        m_L.XT_Left.L = m_L.XT_Left.L - m_L[0].B1;
                        m_L.XT_Left.B = m_L[0].B;
                        m_L.XT_Left.H = m_L[0].H;
                        if (m_L.XT_Left.H0 <= 0)
                        {
                            m_L.XT_Left.H0 = m_L[0].H;
                            m_L.XT_Left.B0 = m_L[0].B;
                        }
                        m_L.XT_Left.J_Top_InL = m_L[0].J_D;
                        // Unlike the constructor, only an empty string triggers the stirrup
                        // fallback here; a single space is kept as given.
                        if (m_L.XT_Left.J_GuJin == "")
                        {
                            clsTag l_tag = new clsTag(m_L[0].J_GuJin);
                            int l_MaxGuJinR = 2;
                            for (int j = 0; j < l_tag.TagJList.Count; j++)
                            {
                                if (l_tag.TagJList[j].JMRamus > l_MaxGuJinR)
                                    l_MaxGuJinR = l_tag.TagJList[j].JMRamus;

                                if (l_tag.TagJList[j].FJMRamus > l_MaxGuJinR)
                                    l_MaxGuJinR = l_tag.TagJList[j].FJMRamus;
                            }
                            m_L.XT_Left.J_GuJin = l_tag.TagJ.Rate + l_tag.TagJ.Dia + "@" + l_tag.TagJ.JMSpace
                                + "(" + l_MaxGuJinR + ")";
                        }
                        // The label depends on whether the overhang keeps the span height.
                        // Example: span H 800 with a Size height of 600 gives "端部外伸(二)". A Size
                        // with no height makes H0 800 and gives "端部外伸(一)".
                        if (m_L.XT_Left.H == m_L.XT_Left.H0)
                        {
                            m_L.XT_Left.Kind = "端部外伸(一)";
                        }
                        else
                        {
                            m_L.XT_Left.Kind = "端部外伸(二)";
                        }
                    }
                    // This mirrors the left side, using the last span and subtracting its B4,
                    // which the fix-up pass copied from the same span's own row cells.
                    if (m_L.XT_Right.L > 0 && m_L.Count > 0)
                    {
                        m_L.XT_Right.BH1 = m_L[m_L.Count - 1].BH1;
                        m_L.XT_Right.BH2 = m_L[m_L.Count - 1].BH2;
                        m_L.XT_Right.L = m_L.XT_Right.L - m_L[m_L.Count - 1].B4;
                        m_L.XT_Right.B = m_L[m_L.Count - 1].B;
                        m_L.XT_Right.H = m_L[m_L.Count - 1].H;
                        if (m_L.XT_Right.H0 <= 0)
                        {
                            m_L.XT_Right.B0 = m_L[m_L.Count - 1].B;
                            m_L.XT_Right.H0 = m_L[m_L.Count - 1].H;
                        }
                        m_L.XT_Right.J_Top_InL = m_L[m_L.Count - 1].J_D;
                        if (m_L.XT_Right.J_GuJin == "")
                        {
                            clsTag l_tag = new clsTag(m_L[m_L.Count - 1].J_GuJin);
                            int l_MaxGuJinR = 2;
                            for (int j = 0; j < l_tag.TagJList.Count; j++)
                            {
                                if (l_tag.TagJList[j].JMRamus > l_MaxGuJinR)
                                    l_MaxGuJinR = l_tag.TagJList[j].JMRamus;

                                if (l_tag.TagJList[j].FJMRamus > l_MaxGuJinR)
                                    l_MaxGuJinR = l_tag.TagJList[j].FJMRamus;
                            }
                            m_L.XT_Right.J_GuJin = l_tag.TagJ.Rate + l_tag.TagJ.Dia + "@" + l_tag.TagJ.JMSpace
                                + "(" + l_MaxGuJinR + ")";
                        }
                        if (m_L.XT_Right.H == m_L.XT_Right.H0)
                        {
                            m_L.XT_Right.Kind = "端部外伸(一)";
                        }
                        else
                        {
                            m_L.XT_Right.Kind = "端部外伸(二)";
                        }
                    }
                    // Produces this group's packages straight away. Each group appends behind the
                    // ones before it, and CalcJ_JCL reapplies the steel class to the whole list
                    // each time.
                    CalcJ_JCL();
                }
            }
        }
        /// <summary>
        /// Works out the 架立筋 for span p_index from the space between its support bars. On each
        /// side, the TagJList entry whose Loc equals EndLevel supplies an extent A, computed by
        /// GetCakeInfo_StrideNode with the neighbouring span or, at the beam ends, without one.
        /// When several entries match, the last one wins. The 架立筋 gets a bar only when the
        /// remaining length is positive.
        /// </summary>
        private PE.GJ.clsJCollection GetJCollection_JiaLi(int p_index)
        {
            PE.GJ.clsJCollection l_jCollection = new PE.GJ.clsJCollection();
            PE.Model_J.clsCakeInfo l_cInfo_L = new PE.Model_J.clsCakeInfo();
            PE.Model_J.clsCakeInfo l_cInfo_R = new PE.Model_J.clsCakeInfo();
            int l_Len = m_L[p_index].L;
            clsTag l_tag = new clsTag(m_L[p_index].J_A);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                if (l_tag.TagJList[i].Loc == l_tag.TagJList[i].EndLevel)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    if (p_index == 0)
                        l_cInfo_L = m_L.GetCakeInfo_StrideNode(l_tag.TagJList[i], p_index, l_info);
                    else
                        l_cInfo_L = m_L.GetCakeInfo_StrideNode(l_tag.TagJList[i], p_index, p_index - 1, l_info);
                }
            }
            l_tag = new clsTag(m_L[p_index].J_C);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                if (l_tag.TagJList[i].Loc == l_tag.TagJList[i].EndLevel)
                {
                    if (p_index < m_L.Count - 1)
                        l_cInfo_R = m_L.GetCakeInfo_StrideNode(l_tag.TagJList[i], p_index, p_index + 1, l_info);
                    else
                        l_cInfo_R = m_L.GetCakeInfo_StrideNode(l_tag.TagJList[i], p_index, l_info);
                }
            }
            
            l_tag = new clsTag(m_L[p_index].J_JiaLi);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                // Example: L 6000 with left A 1500 and right A 1800 leaves 2700, which becomes
                // 3000 after the 300 added below. The Wffs string records the same arithmetic as
                // text, with "+2*150" for the 300.
                int l_len = l_Len - l_cInfo_L.A - l_cInfo_R.A;
                if (l_len > 0)
                {
                    PE.GJ.clsSingleJ l_jzj = new PE.GJ.clsSingleJ(l_tag.TagJList[i]);
                    //1#. 计算总长
                    l_len += 300;
                    l_jzj.Wffs = l_Len + "-" + l_cInfo_L.Wffs_A + "-" + l_cInfo_R.Wffs_A + "+2*150";
                    l_jzj.Name = "架立筋";

                    l_jzj.Dia = l_tag.TagJList[i].Dia;
                    l_jzj.Rate = l_tag.TagJList[i].Rate;
                    // The code string starts with "001" when App.clsFunction.GetJRate returns 1
                    // for the bar's rate, and with "000" otherwise. Its A value is the full length
                    // including the 300.
                    if (App.clsFunction.GetJRate(l_jzj.Rate) == 1)
                    {
                        l_jzj.Code = "001|A=" + l_len.ToString();
                    }
                    else
                    {
                        l_jzj.Code = "000|A=" + l_len.ToString();
                    }
                    // A count given in the tag is used as is. Otherwise the count is the stirrup
                    // leg count minus the number of upper through bars whose Loc equals EndLevel.
                    // Example: 4 legs with 2 such bars give 2.
                    if (l_tag.TagJList[i].Num > 0)
                        l_jzj.Num = l_tag.TagJList[i].Num;
                    else
                    {
                        //2#.计算个数
                        clsTag l_tagGuJ = new clsTag(m_L[p_index].J_GuJin);
                        clsTag l_tagMaeTop = new clsTag(m_L.J_GuanTong_Up);
                        // The leg count starts as the larger of TagJ's JMRamus and FJMRamus. When
                        // the stirrup string holds more than one entry, it is raised by any larger
                        // JMRamus in the list; FJMRamus values in the list are not compared.
                        int l_mod = clsPub.Max(l_tagGuJ.TagJ.JMRamus, l_tagGuJ.TagJ.FJMRamus);
                        if (l_tagGuJ.TagJList.Count > 1)
                        {
                            for (int k = 0; k < l_tagGuJ.TagJList.Count; k++)
                            {
                                if (l_tagGuJ.TagJList[k].JMRamus > l_mod)
                                    l_mod = l_tagGuJ.TagJList[k].JMRamus;
                            }
                        }
                        int l_topNum = 0;
                        for (int j = 0; j < l_tagMaeTop.TagJList.Count; j++)
                        {
                            if (l_tagMaeTop.TagJList[j].Loc == l_tagMaeTop.TagJList[j].EndLevel)
                                l_topNum += l_tagMaeTop.TagJList[j].Num;
                        }
                        l_jzj.Num = l_mod - l_topNum;
                    }
                    
                    l_jzj.Class = m_JClass;
                    l_jCollection.Add(l_jzj);
                }
            }
            return l_jCollection;
        }
        /// <summary>
        /// Variant used by the non-平法 routine, where the side lengths come from the support bars it
        /// has just output instead of from the span's A and C strings. Length, Wffs and code string
        /// follow the same rules as the other overload, so L 6000 with sides 1800 and 1500 gives
        /// A=3000.
        /// </summary>
        private PE.GJ.clsJCollection GetJCollection_JiaLi(int p_index, int p_Len_Left, int p_Len_Right)
        {
            PE.GJ.clsJCollection l_jCollection = new PE.GJ.clsJCollection();
            PE.Model_J.clsCakeInfo l_cInfo_L = new PE.Model_J.clsCakeInfo();
            PE.Model_J.clsCakeInfo l_cInfo_R = new PE.Model_J.clsCakeInfo();
            int l_Len = m_L[p_index].L;
            clsTag l_tag = new clsTag(m_L[p_index].J_A);
            l_tag = new clsTag(m_L[p_index].J_JiaLi);
            for (int i = 0; i < l_tag.TagJList.Count; i++)
            {
                int l_len = l_Len - p_Len_Left - p_Len_Right;
                if (l_len > 0)
                {
                    PE.GJ.clsSingleJ l_jzj = new PE.GJ.clsSingleJ(l_tag.TagJList[i]);
                    //1#. 计算总长
                    l_len += 300;
                    l_jzj.Wffs = l_Len + "-" + p_Len_Left.ToString() + "-" + p_Len_Right.ToString() 
                        + "+2*150";
                    l_jzj.Name = "架立筋";

                    l_jzj.Dia = l_tag.TagJList[i].Dia;
                    l_jzj.Rate = l_tag.TagJList[i].Rate;
                    // The tag's count is copied first and replaced only when it is exactly 0.
                    l_jzj.Num = l_tag.TagJList[i].Num;
                    if (App.clsFunction.GetJRate(l_jzj.Rate) == 1)
                    {
                        l_jzj.Code = "001|A=" + l_len.ToString();
                    }
                    else
                    {
                        l_jzj.Code = "000|A=" + l_len.ToString();
                    }

                    if (l_jzj.Num == 0)
                    {
                        //2#.计算个数
                        clsTag l_tagGuJ = new clsTag(m_L[p_index].J_GuJin);
                        int l_mod = clsPub.Max(l_tagGuJ.TagJ.JMRamus, l_tagGuJ.TagJ.FJMRamus);
                        if (l_tagGuJ.TagJList.Count > 1)
                        {
                            for (int k = 0; k < l_tagGuJ.TagJList.Count; k++)
                            {
                                if (l_tagGuJ.TagJList[k].JMRamus > l_mod)
                                    l_mod = l_tagGuJ.TagJList[k].JMRamus;
                            }
                        }
                        int l_topNum = 0;
                        // Here the bars subtracted from the leg count come from every '|' segment
                        // of the beam's J_DownGuanTong, taking only the tag before each segment's
                        // first comma. Example: 6 legs with two segments of 2 bars each give 2.
                        int l_count = clsPub.GetSplitCount(m_L.J_DownGuanTong, '|');
                        for (int k = 0; k < l_count; k++)
                        {
                            string l_str_down = clsPub.GetSplitString(m_L.J_DownGuanTong, '|', k);
                            string l_str_downTag = clsPub.GetSplitString(l_str_down, ',', 0);
                            clsTag l_downTag = new clsTag(l_str_downTag);
                            for (int j = 0; j < l_downTag.TagJList.Count; j++)
                            {
                                l_topNum += l_downTag.TagJList[j].Num;
                            }
                        }
                        l_jzj.Num = l_mod - l_topNum;
                    }
                    l_jzj.Class = m_JClass;
                    l_jCollection.Add(l_jzj);
                }
            }
            return l_jCollection;
        }
        /// <summary>
        /// Builds packages for a non-平法 beam. Beam-level bar strings hold '|'-separated segments,
        /// each one a tag followed by comma-separated extra fields. The beam package is written at
        /// index 0 and span j at index j + 1, so this routine expects m_JPackages to hold nothing
        /// before it. It does not apply the steel class; GetGangJPackages does that afterwards.
        /// </summary>
        public void CaleJ_LXL_FPF()
        {
            //----------------------------------构建层次信息结构
            string l_jGuanTong_Up = "";
            string l_jGuanTong_Down = "";
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;
            if (m_L.Count == 0)
                return;
            for (int j = 0; j < m_L.Count; j++)
            {
                int l_index = j + 1;
                m_JPackages.AddNewPackage(m_name + "(第" + l_index.ToString() + "跨)");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
            }
            //-----------------------------------
            int l_total = 0;
            clsTag l_tag = null;
            PE.GJ.clsJCollection l_jCollection = new PE.GJ.clsJCollection();
            int l_count = clsPub.GetSplitCount(m_L.J_GuanTong_Up, '|');
            for (int j = 0; j < l_count; j++)
            {
                string l_str_up = clsPub.GetSplitString(m_L.J_GuanTong_Up, '|', j);
                string l_str_upTag = clsPub.GetSplitString(l_str_up, ',', 0);
                string l_str_upArea = clsPub.GetSplitString(l_str_up, ',', 1);
                // The area field gives the left and right values. When it splits on '/' into
                // exactly two parts, they become left and right; otherwise the whole field is used
                // for both. Example: "a/b" gives a and b, "a" gives a and a, and "a/b/c" gives
                // "a/b/c" on both sides.
                string l_str_Left = l_str_upArea;
                string l_str_Right = l_str_upArea;
                string[] sp_str = l_str_upArea.Split('/');
                if (sp_str.Length == 2)
                {
                    l_str_Left = sp_str[0];
                    l_str_Right = sp_str[1];
                }
                l_tag = new clsTag(l_str_upTag);
                //放置上部通长筋
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_D(l_tag.TagJList[i], l_info, l_str_Left, l_str_Right);
                    // The segment number j goes into the ID, so bars from different segments of
                    // the same string stay distinct.
                    l_jCollection.FillSingleID("非平法基础梁", "上部贯通筋-#" + j.ToString(), l_tag.TagJList[i], 0);
                    m_JPackages[0].Add(l_jCollection);
                    l_total += l_tag.TagJList[i].Num;
                }
            }
            //放置下部通长筋
            l_count = clsPub.GetSplitCount(m_L.J_DownGuanTong, '|');
            for (int j = 0; j < l_count; j++)
            {
                string l_str_Down = clsPub.GetSplitString(m_L.J_DownGuanTong, '|', j);
                string l_str_downTag = clsPub.GetSplitString(l_str_Down, ',', 0);
                string l_str_upArea = clsPub.GetSplitString(l_str_Down, ',', 1);
                string l_str_Left = l_str_upArea;
                string l_str_Right = l_str_upArea;
                string[] sp_str = l_str_upArea.Split('/');
                if (sp_str.Length == 2)
                {
                    l_str_Left = sp_str[0];
                    l_str_Right = sp_str[1];
                }
                l_tag = new clsTag(l_str_downTag);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_B(l_tag.TagJList[i], l_info, l_str_Left, l_str_Right);
                    l_jCollection.FillSingleID("非平法基础梁", "下部贯通筋-#" + j.ToString(), l_tag.TagJList[i], 0);
                    m_JPackages[0].Add(l_jCollection);
                }
            }
            //放置腰筋
            string l_GuanYao_Temp = m_L.J_GuanTong_Yao;
            m_L.J_GuanTong_Yao = "";
            l_count = clsPub.GetSplitCount(l_GuanYao_Temp, '|');
            for (int j = 0; j < l_count; j++)
            {
                string l_str_Yao = clsPub.GetSplitString(l_GuanYao_Temp, '|', j);
                string l_str_YaoTag = clsPub.GetSplitString(l_str_Yao, ',', 0);
                string l_str_YaoArea = clsPub.GetSplitString(l_str_Yao, ',', 1);
                l_tag = new clsTag(l_str_YaoTag);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    l_jCollection = m_L.GetJCollection_GuanTongYao_FPF(l_tag.TagJList[i], l_info, l_str_YaoArea);
                    l_jCollection.FillSingleID("非平法基础梁", "贯通腰筋-#" + j.ToString(), l_tag.TagJList[i], 0);
                    m_JPackages[0].Add(l_jCollection);
                }
                if (m_L.J_GuanTong_Yao == "")
                {
                    m_L.J_GuanTong_Yao = l_str_YaoTag;
                }
                else
                {
                    m_L.J_GuanTong_Yao += "+" + l_str_YaoTag;
                }
            }
            for (int j = 0; j < m_L.Count; j++)
            {
                // The extra support-bar cells are read straight from table row j. This relies on
                // the constructor having built span j from the same row.
                string l_D_more_left = m_parts.GetOtherParaValue(j, "J_More_Left");
                string l_D_more_mid = m_parts.GetOtherParaValue(j, "J_More_Mod");
                string l_D_more_right = m_parts.GetOtherParaValue(j, "J_More_Right");
                string l_gang_D = m_parts.GetOtherParaValue(j, "J_D");
                string l_gangGuJ = m_parts.GetOtherParaValue(j, "J_Gu");
                int l_num_D = clsPub.ToInt(m_parts.GetOtherParaValue(j, "Num_J_D"));
                // These two lengths collect how far the support bars reach into the span on each
                // side. They are later passed to the 架立筋 overload, and each support entry
                // processed overwrites the previous value.
                int l_CakeLen_Left = 0;
                int l_CakeLen_Right = 0;
                //放置D钢筋
                l_count = clsPub.GetSplitCount(l_gang_D, '|');
                for (int i = 0; i < l_count; i++)
                {
                    string l_str_d = clsPub.GetSplitString(l_gang_D, '|', i);
                    string l_str_dTag = clsPub.GetSplitString(l_str_d, ',', 0);
                    string l_str_dRange = clsPub.GetSplitString(l_str_d, ',', 1);
                    string l_str_dMarkMod = clsPub.GetSplitString(l_str_d, ',', 2);
                    string l_str_dMark_R = clsPub.GetSplitString(l_str_d, ',', 3);
                    string l_str_dMark_L = clsPub.GetSplitString(l_str_d, ',', 4);

                    l_tag = new clsTag(l_str_dTag);
                    for (int k = 0; k < l_tag.TagJList.Count; k++)
                    {
                        int l_i = j;
                        int l_dest = j;
                        //首先根据提供的起止跨信息精确定位该钢筋区域
                        if (l_tag.TagJList[k].Range_S > 0 && l_tag.TagJList[k].Range_E >= l_tag.TagJList[k].Range_S)
                        {
                            l_i = l_tag.TagJList[k].Range_S - 1;
                            l_dest = l_tag.TagJList[k].Range_E - 1;
                        }
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[k]);
                        l_jCollection = m_L.GetJCollection_D(l_tag.TagJList[k], l_info, l_i, l_dest
                            , l_str_dMark_R, l_str_dMark_L, l_str_dRange, l_str_dMarkMod);
                        l_jCollection.FillSingleID("非平法基础梁", "上部筋-#" + i.ToString(), l_tag.TagJList[k], j);
                        m_JPackages[j + 1].Add(l_jCollection);
                    }
                }
                //放置左支座钢筋
                l_count = clsPub.GetSplitCount(l_D_more_left, '|');
                for (int i = 0; i < l_count; i++)
                {
                    string l_J_D_More_L = clsPub.GetSplitString(l_D_more_left, '|', i);
                    string l_str_dTag = clsPub.GetSplitString(l_J_D_More_L, ',', 0);
                    string l_str_dRange = clsPub.GetSplitString(l_J_D_More_L, ',', 1);
                    string l_str_dMark_L = clsPub.GetSplitString(l_J_D_More_L, ',', 2);
                    l_tag = new clsTag(l_str_dTag);
                    for (int k = 0; k < l_tag.TagJList.Count; k++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[k]);
                        // On the first span of a beam with a left overhang, a support bar whose
                        // NoMaoCount is not −1 runs into the overhang and is built here as one
                        // bar. Its length is B1 + overhang L − m_BHC + the span-side length.
                        // Example: B1 400, overhang 1200, m_BHC 50, and a mark of 1500 with B2 300
                        // in 沿支座标注 mode give 1800 on the span side and 3350 in all.
                        if (j == 0 && m_L.XT_Left.L > 0 && l_tag.TagJList[k].NoMaoCount != -1)
                        {
                            if (m_Kind_TagLen == "沿支座标注")
                            {
                                l_CakeLen_Left = m_L[j].B2 + clsPub.ToInt(clsPub.CalExpression(l_str_dMark_L));
                            }
                            else
                            {
                                l_CakeLen_Left = clsPub.ToInt(clsPub.CalExpression(l_str_dMark_L));
                            }
                            PE.GJ.clsSingleJ l_jzj = new PE.GJ.clsSingleJ(l_tag.TagJList[k], l_info);
                            l_jzj.Name = "左支座加强筋";
                            l_jzj.Wffs = l_str_dRange + "+" + m_L.XT_Left.L + "-" + m_BHC + "+" + m_L[j].B1 + "+" + l_CakeLen_Left;
                            int l_len = m_L[j].B1 + m_L.XT_Left.L - m_BHC + l_CakeLen_Left;
                            // The range cell is converted to an integer and passed to
                            // GetJCode_VerMao in the left position for this left bar. The
                            // right-hand bar passes it in the last position instead.
                            int l_num = clsPub.ToInt(l_str_dRange);
                            l_jzj.Code = clsCaleJ.GetJCode_VerMao(l_jzj.Rate, "Down", l_len, l_num, 0);
                            l_jzj.SetID("非平法基础梁", "左支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);

                            m_JPackages[j + 1].Add(l_jzj);
                        }
                        else
                        {
                            // Every other left support bar is built by the span.
                            // GetJCollection_Node is used when lengths are marked along the
                            // support, and GetJCollection_Node_DL otherwise. The same rule fixes
                            // how much of the span the bar takes away from the 架立筋.
                            if (m_Kind_TagLen == "沿支座标注")
                            {
                                l_jCollection = m_L[j].GetJCollection_Node(l_tag.TagJList[k], l_info
                                    , l_str_dRange, l_str_dMark_L, "Left");
                                l_jCollection.FillSingleID("非平法基础梁", "左支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                                m_JPackages[j + 1].Add(l_jCollection);
                                l_CakeLen_Left = m_L[j].B2 + clsPub.ToInt(clsPub.CalExpression(l_str_dMark_L));
                            }
                            else
                            {
                                l_jCollection = m_L[j].GetJCollection_Node_DL(l_tag.TagJList[k], l_info
                                    , l_str_dRange, l_str_dMark_L, "Left");
                                l_jCollection.FillSingleID("非平法基础梁", "左支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                                m_JPackages[j + 1].Add(l_jCollection);
                                l_CakeLen_Left = clsPub.ToInt(clsPub.CalExpression(l_str_dMark_L));
                            }
                        }
                    }
                }
                //放置右支座钢筋
                l_count = clsPub.GetSplitCount(l_D_more_right, '|');
                for (int i = 0; i < l_count; i++)
                {
                    string l_J_D_More_R = clsPub.GetSplitString(l_D_more_right, '|', i);
                    string l_str_dTag = clsPub.GetSplitString(l_J_D_More_R, ',', 0);
                    string l_str_dRange = clsPub.GetSplitString(l_J_D_More_R, ',', 1);
                    string l_str_dMark_R = clsPub.GetSplitString(l_J_D_More_R, ',', 2);
                    l_tag = new clsTag(l_str_dTag);
                    for (int k = 0; k < l_tag.TagJList.Count; k++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[k]);
                        // This mirrors the left side, but applies only to the last span of a beam
                        // with a right overhang. It uses B4 and the overhang length, and B3 is
                        // added to the mark in 沿支座标注 mode.
                        if (j == m_L.Count - 1 && m_L.XT_Right.L > 0 && l_tag.TagJList[k].NoMaoCount != -1)
                        {
                            if (m_Kind_TagLen == "沿支座标注")
                            {
                                l_CakeLen_Right = m_L[j].B3 + clsPub.ToInt(clsPub.CalExpression(l_str_dMark_R));
                            }
                            else
                            {
                                l_CakeLen_Right = clsPub.ToInt(clsPub.CalExpression(l_str_dMark_R));
                            }
                            PE.GJ.clsSingleJ l_jzj = new PE.GJ.clsSingleJ(l_tag.TagJList[k], l_info);
                            l_jzj.Name = "右支座加强筋";
                            l_jzj.Wffs = l_str_dRange + "+" + m_L.XT_Right.L + "-" + m_BHC + "+" + m_L[j].B4 + "+" + l_CakeLen_Right;
                            int l_len = m_L[j].B4 + m_L.XT_Right.L - m_BHC + l_CakeLen_Right;
                            int l_num = clsPub.ToInt(l_str_dRange);
                            l_jzj.Code = clsCaleJ.GetJCode_VerMao(l_jzj.Rate, "Down", l_len, 0, l_num);
                            l_jzj.SetID("非平法基础梁", "右支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);

                            m_JPackages[j + 1].Add(l_jzj);
                        }
                        else
                        {
                            if (m_Kind_TagLen == "沿支座标注")
                            {
                                l_jCollection = m_L[j].GetJCollection_Node(l_tag.TagJList[k], l_info
                                    , l_str_dRange, l_str_dMark_R, "Right");
                                l_jCollection.FillSingleID("非平法基础梁", "右支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                                m_JPackages[j + 1].Add(l_jCollection);
                                l_CakeLen_Right = m_L[j].B3 + clsPub.ToInt(clsPub.CalExpression(l_str_dMark_R));
                            }
                            else
                            {
                                l_jCollection = m_L[j].GetJCollection_Node_DL(l_tag.TagJList[k], l_info
                                    , l_str_dRange, l_str_dMark_R, "Right");
                                l_jCollection.FillSingleID("非平法基础梁", "右支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                                m_JPackages[j + 1].Add(l_jCollection);
                                l_CakeLen_Right = clsPub.ToInt(clsPub.CalExpression(l_str_dMark_R));
                            }
                        }
                    }
                }
                //输出跨支座钢筋
                l_count = clsPub.GetSplitCount(l_D_more_mid, '|');
                for (int i = 0; i < l_count; i++)
                {
                    string l_J_D_More_M = clsPub.GetSplitString(l_D_more_mid, '|', i);
                    string l_str_dTag = clsPub.GetSplitString(l_J_D_More_M, ',', 0);
                    string l_str_dMark = clsPub.GetSplitString(l_J_D_More_M, ',', 1);
                    // A middle entry's fields are a tag, a mark and a third field passed on
                    // unchanged as the ramus argument of the StrideNode calls.
                    string l_str_dRamus = clsPub.GetSplitString(l_J_D_More_M, ',', 2);
                    l_tag = new clsTag(l_str_dTag);
                    for (int k = 0; k < l_tag.TagJList.Count; k++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[k]);
                        if (m_Kind_TagLen == "沿支座标注")
                        {
                            l_jCollection = m_L[j].GetJCollection_StrideNode(l_tag.TagJList[k], l_info, l_str_dMark, l_str_dRamus);
                            l_jCollection.FillSingleID("非平法基础梁", "跨支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                            m_JPackages[j + 1].Add(l_jCollection);
                            l_CakeLen_Right = m_L[j].B3 + clsPub.ToInt(clsPub.CalExpression(l_str_dMark));
                        }
                        else
                        {
                            l_jCollection = m_L[j].GetJCollection_StrideNode_DL(l_tag.TagJList[k], l_info, l_str_dMark, l_str_dRamus);
                            l_jCollection.FillSingleID("非平法基础梁", "跨支座加强筋-#" + i.ToString(), l_tag.TagJList[k], j);
                            m_JPackages[j + 1].Add(l_jCollection);
                            l_CakeLen_Right = clsPub.ToInt(clsPub.CalExpression(l_str_dMark));
                        }
                    }
                }
                l_jCollection = m_L[j].GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("", "箍筋", j);
                m_JPackages[j + 1].Add(l_jCollection);
                
                //输出腰筋
                l_tag = new clsTag(m_L[j].J_Yao);
                for (int i = 0; i < l_tag.TagJList.Count; i++)
                {
                    PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                    // Per-span waist bars pass an empty area string, unlike the through waist
                    // bars, which pass each segment's area.
                    string l_str = "";
                    l_jCollection = m_L.GetJCollection_GuanTongYao_FPF(l_tag.TagJList[i], j, j, l_info, l_str);
                    l_jCollection.FillSingleID("非平法基础梁", "腰筋", l_tag.TagJList[i], j);
                    m_JPackages[j + 1].Add(l_jCollection);
                }
                // The 架立筋 fill the gap left by the support bars just output. Example: L 6000 with
                // 1800 taken on the left and 1500 on the right gives a 2700 span, output as
                // A=3000.
                l_jCollection = GetJCollection_JiaLi(j, l_CakeLen_Left, l_CakeLen_Right);
                l_jCollection.FillSingleID("非平法基础梁", "架立筋", j);
                m_JPackages[j + 1].Add(l_jCollection);
                l_jCollection = m_L.GetJCollection_LaJie(j);
                l_jCollection.FillSingleID("", "拉筋", j);
                m_JPackages[j + 1].Add(l_jCollection);
                l_jCollection = m_L[j].GetJCollection_DiaoJin();
                l_jCollection.FillSingleID("", "吊筋", j);
                m_JPackages[j + 1].Add(l_jCollection);
            }
            //落地左侧外伸
            if (m_L.XT_Left.L > 0)
            {
                m_JPackages.AddNewPackage("左端外伸");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
                if (m_L.XT_Left.J_Top != "")
                {
                    l_tag = new clsTag(m_L.XT_Left.J_Top);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.XT_Left.GetJCollection_Top_DL(l_tag.TagJList[i], l_info, "基础主梁");
                        l_jCollection.FillSingleID("非平法基础梁", "悬挑上部筋-#1", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Left.J_Down != "")
                {
                    l_tag = new clsTag(m_L.XT_Left.J_Down);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        // When the bar entry carries a positive Len, that length is used as the
                        // bar's A value and its Wffs text. Otherwise a blank clsCakeInfo is passed
                        // and GetSingleJ_Down_WZ works it out.
                        PE.Model_J.clsCakeInfo l_cInfo = new PE.Model_J.clsCakeInfo();
                        if (l_tag.TagJList[i].Len > 0)
                        {
                            l_cInfo.Wffs = l_tag.TagJList[i].Len.ToString();
                            l_cInfo.A = l_tag.TagJList[i].Len;
                        }
                        PE.GJ.clsSingleJ l_jzj = m_L.XT_Left.GetSingleJ_Down_WZ(l_tag.TagJList[i], l_info, l_cInfo);
                        l_jzj.Name = "下部筋";
                        l_jzj.SetID("非平法基础梁", "悬挑下部筋-#1", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jzj);
                    }
                }
                if (m_L.XT_Left.J_Yao != "")
                {
                    //输出腰筋
                    l_tag = new clsTag(m_L.XT_Left.J_Yao);
                    // Unlike the 平法 routine, waist entries are not compared with the through waist
                    // bars. A 拉筋 collection follows each entry, so two waist entries give two 拉筋
                    // collections.
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.XT_Left.GetJCollection_Yao(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("非平法基础梁", "悬挑腰筋-#1", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                        l_jCollection = m_L.XT_Left.GetJCollection_LaJie();
                        l_jCollection.FillSingleID("", "拉筋-#左悬挑", 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                // Overhang stirrups are added whenever the overhang exists.
                l_jCollection = m_L.XT_Left.GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("非平法基础梁", "箍筋-#左悬挑", 0);
                m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
            }
            //落地右侧外伸
            if (m_L.XT_Right.L > 0)
            {
                m_JPackages.AddNewPackage("右端外伸");
                m_JPackages[m_JPackages.Count - 1].Num = m_num;
                if (m_L.XT_Right.J_Top != "")
                {
                    l_tag = new clsTag(m_L.XT_Right.J_Top);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.XT_Right.GetJCollection_Top_DL(l_tag.TagJList[i], l_info, "基础主梁");
                        l_jCollection.FillSingleID("非平法基础梁", "悬挑上部筋-#2", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                if (m_L.XT_Right.J_Down != "")
                {
                    l_tag = new clsTag(m_L.XT_Right.J_Down);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        PE.Model_J.clsCakeInfo l_cInfo = new PE.Model_J.clsCakeInfo();
                        if (l_tag.TagJList[i].Len > 0)
                        {
                            l_cInfo.Wffs = l_tag.TagJList[i].Len.ToString();
                            l_cInfo.A = l_tag.TagJList[i].Len;
                        }
                        PE.GJ.clsSingleJ l_jzj = m_L.XT_Right.GetSingleJ_Down_WZ(l_tag.TagJList[i], l_info, l_cInfo);
                        l_jzj.Name = "下部筋";
                        l_jzj.SetID("非平法基础梁", "悬挑下部筋-#2", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jzj);
                    }
                }
                if (m_L.XT_Right.J_Yao != "")
                {
                    //输出腰筋
                    l_tag = new clsTag(m_L.XT_Right.J_Yao);
                    for (int i = 0; i < l_tag.TagJList.Count; i++)
                    {
                        PE.Format.clsCaleInfo l_info = GetCaleInfo(l_tag.TagJList[i]);
                        l_jCollection = m_L.XT_Right.GetJCollection_Yao(l_tag.TagJList[i], l_info);
                        l_jCollection.FillSingleID("非平法基础梁", "悬挑腰筋-#2", l_tag.TagJList[i], 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                        l_jCollection = m_L.XT_Right.GetJCollection_LaJie();
                        l_jCollection.FillSingleID("非平法基础梁", "拉筋-#右悬挑", 0);
                        m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
                    }
                }
                l_jCollection = m_L.XT_Right.GetJCollection_GuJ_DL();
                l_jCollection.FillSingleID("非平法基础梁", "箍筋-#右悬挑", 0);
                m_JPackages[m_JPackages.Count - 1].Add(l_jCollection);
            }
        }
        #endregion

        #region 单规格钢筋计算和配筋制单模块
        /// <summary>
        /// Group count given to every package. It comes from the part's Num parameter, or from each
        /// group's Num in the multi-beam path.
        /// </summary>
        int m_num;
        /// <summary>
        /// Cover value as an integer, from BHC_L. It is copied onto every model and subtracted from
        /// the overhang support-bar lengths.
        /// </summary>
        int m_BHC;
        /// <summary>
        /// Read from BH_L, passed to GetCaleInfo for every bar, and exposed as ConcreteTab.
        /// </summary>
        string m_BH;
        /// <summary>
        /// Used as the beam package name and as the prefix of every "(第n跨)" span package. The
        /// multi-beam path overwrites it with each group's Code.
        /// </summary>
        string m_name;
        #endregion
        /// <summary>
        /// The initializer is replaced in the constructor by the work setting and then copied onto
        /// every span and overhang.
        /// </summary>
        string NumCalcKind_GuJ = "进位";//梁箍筋根数计算方式 进位/舍去
        #region
        /// <summary>
        /// 获得 单组钢筋计算详细信息
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public PE.Format.clsCaleInfo GetCaleInfo(PE.GJ.clsTagJ p_tagJ)
        {
            string l_str = m_work.WorkInfo.JRate;
            l_str = "非抗震";
            // Every bar's calculation settings come from this one call, which passes the work, the
            // part, the bar entry, l_str, m_BH and the two coefficient strings. Each routine calls
            // it once per TagJList entry before building that entry's collection.
            return clsCaleJ.GetCaleInfo(m_work,m_parts, p_tagJ, l_str, m_BH, m_CoeMao, m_CoeDaJ);
        }
        #endregion
    }
}
