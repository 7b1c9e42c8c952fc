/*
 * Builds rebar cut lists for one stored member of the ring-beam, lintel, coupling-beam and
 * stair-beam families. The bars are grouped into packages, each bar with a count, a shape code and
 * a length formula. The constructor loads the member through clsParts and keeps member-wide
 * settings in fields that every later calculation reads: count, cover, concrete grade, anchorage
 * and lap coefficients, and bar grade. GetGangJPackages picks one Cale routine by the member name.
 * That routine walks the parameter table rows, opens a package per row (the stair beam opens a
 * single one) and calls the Add helpers, which get anchorage and lap data from clsCaleJ and append
 * clsSingleJ entries. m_JPackages is filled in place and never cleared, so a second
 * GetGangJPackages call on the same instance appends to the packages from the first call.
 */
using System;
using PE.Ico;
using PE.Parts;
using PE.Format;
using PE.Para;
using PE.GJ;
using PE.Work;
using Ruler;
using PE.CaleWorkNum;
using App;
using System.Collections;
using PE.Config;


namespace FenvoRo.LOther
{
    /// <summary>
    /// One instance serves one member: construct it with the member's name, shape kind, ID and work
    /// object, then call GetGangJPackages. Every helper writes into the package handed to it by a
    /// Cale routine and reads cover, grade and coefficients from the fields set in the constructor.
    /// </summary>
    public class clsLOther
    {
        /// <summary>
        /// 布件
        /// </summary>
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// Gives callers the clsParts built in the constructor. Its table rows and parameters drive
        /// every calculation in this class.
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }

        /// <summary>
        /// 钢筋算量
        /// </summary>
        private clsWork m_work;

        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;

        /// <summary>
        /// 件数
        /// </summary>
        private int m_num;

        /// <summary>
        /// 保护层
        /// </summary>
        private int m_BHC;

        /// <summary>
        /// 砼标号
        /// </summary>
        private string m_BH;
        /// <summary>
        /// Returns the BH_L string read at construction. The same value is passed as the concrete
        /// grade to each GetCaleInfo call, so anchorage and lap lengths depend on it.
        /// </summary>
        public string ConcreteTab
        {
            get { return m_BH; }
        }

        /// <summary>
        /// 钢筋级别
        /// </summary>
        private string m_JClass;

        /// <summary>
        /// 锚固系数
        /// </summary>
        private string m_CoeMao = "1";

        /// <summary>
        /// 搭接系数
        /// </summary>
        private string m_CoeDaJ = "1";

        /// <summary>
        /// 钢筋列表
        /// </summary>
        private clsJPackages m_JPackages = new clsJPackages();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_name">构件名</param>
        /// <param name="p_icoKind">图形类型</param>
        /// <param name="p_ID">ID</param>
        /// <param name="p_work">钢筋算量</param>
        public clsLOther(string p_name, string p_icoKind, int p_ID, clsWork p_work)
        {
            //初始化Ruler
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            //初始化
            m_name = p_name;
            // The work object is kept because the stair-beam, hanger and rule lookups later read
            // its standard and save path. The clsParts built next needs its save path as well.
            m_work = p_work;
            // The parts object is loaded from the shape kind, save path and ID. It receives the
            // work object on the next line, before any parameter is read from it.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;
            // m_num is used only as the count of the stair-beam package. The cover m_BHC from
            // BHC_L is subtracted from nearly every cut length and stirrup size in this class.
            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_L"));
            // The concrete grade and the two coefficients stay strings and are handed unchanged to
            // GetCaleInfo. These assignments replace the "1" defaults with whatever the member
            // stores, a blank included.
            m_BH = m_parts.GetParaValue("BH_L");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");

            //读取钢筋级别
            string w_PartsKind = m_parts.GetParaValue("PartsKind");
            // The bar grade comes from the member's PartsKind. m_JClass is written onto every bar
            // entry, with "G" appended for stirrups and ties, and FillJClass applies it again to
            // the whole list before it is returned.
            clsPartsKind w_PartsKindForm = new clsPartsKind();
            m_JClass = w_PartsKindForm.GetGangJClass(w_PartsKind);
        }

        /// <summary>
        /// 得到钢筋集合
        /// </summary>
        /// <returns></returns>
        public clsJPackages GetGangJPackages()
        {
            //圈梁
            if (m_parts.Name == "圈梁" )
            {
                // Names are matched exactly and at most one branch runs. A name that matches none
                // of them produces no packages, yet FillJClass still runs and the list is returned
                // as it was.
                CaleQL();
            }
            //整体圈梁
            else if (m_parts.Name == "整体圈梁" || m_parts.Name == "压顶" || m_parts.Name == "圈梁1")
            {
                // Three names share the integral routine. It takes the section from a shape code
                // on each row, not from the B1/B2 columns that the plain ring beam reads.
                CaleQL_ZT();
            }
            //过梁
            else if (m_parts.Name == "过梁")
            {
                // Lintels get one package per row, holding main bars, stirrups and the extra
                // stirrups of composite section shapes.
                CaleGL();
            }
            //连梁
            else if (m_parts.Name == "连梁")
            {
                // Single-entry coupling beams: blank notations inherit from rows above, and every
                // row takes the member-level count and top flag.
                CaleLL();
            }
            else if (m_parts.Name == "连梁(连输)")
            {
                // Multi-span coupling beams: a row may give L0 as a comma list of spans and gaps,
                // and row counts are multiplied by the floor count.
                CaleLL_Much();
            }
            //楼梯梁
            else if (m_parts.Name == "楼梯梁")
            {
                // Stair beams read every value from shape parameters, not table rows, and produce
                // exactly one package.
                CaleTL();
            }

            //填充构件类别
            Project.clsPub.FillJClass(m_JPackages, m_JClass);

            //返回
            return m_JPackages;
        }

        //--------------------------------以下供GetGangJPackages调用2007-05-26-------------------------

        /// <summary>
        /// 算圈梁
        /// </summary>
        private void CaleQL()
        {
            // Rows are processed in table order. The order matters because blank notations are
            // filled from earlier rows through GetUpRowString.
            int w_PackageIndex = -1;
            for (int i = 0; i < m_parts.Table.Rows.Count; ++i)
            {
                //构件名称
                string w_Name = m_parts.GetOtherParaValue(i, "Name");
                // The package name is Name followed by Place in brackets; for example, "QL1" with
                // Place "A-B" gives "QL1(A-B)". A blank Place leaves the name unchanged.
                string w_OwnPlace = m_parts.GetOtherParaValue(i, "Place");
                if (w_OwnPlace != "")
                {
                    w_Name = w_Name + "(" + w_OwnPlace + ")";
                }
                // Each row adds its package before anything else. A row that later yields no bars
                // still appears, with its count.
                m_JPackages.AddNewPackage(w_Name);
                // w_PackageIndex counts up with AddNewPackage, so it always points at the package
                // just added; the >= 0 guard below is therefore always true inside the loop.
                w_PackageIndex++;

                //件数
                m_JPackages[w_PackageIndex].Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));

                //截面尺寸
                int w_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                // B1 and B2 are the end support widths. They reach AddJ_QL as p_B1 and p_B2, where
                // they decide anchorage into each support.
                int w_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                // L0 may be an arithmetic expression; CalExpression evaluates it and ToInt turns
                // the result into an integer length.
                int w_L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L0")));

                //钢筋表达式
                string w_tagJ1 = m_parts.GetOtherParaValue(i, "J1");
                // A blank notation is inherited from the nearest earlier row that has one, so a
                // table can state a notation once and later rows reuse it. On the first row a
                // blank stays blank.
                if (w_tagJ1 == "") w_tagJ1 = GetUpRowString(i, "J1");
                string w_tagJ2 = m_parts.GetOtherParaValue(i, "J2");
                if (w_tagJ2 == "") w_tagJ2 = GetUpRowString(i, "J2");
                string w_tagJ3 = m_parts.GetOtherParaValue(i, "J3");
                if (w_tagJ3 == "") w_tagJ3 = GetUpRowString(i, "J3");

                //获取箍筋图形
                string w_JMKind = m_parts.GetOtherParaValue(i, "JMKind_Str");
                if (w_JMKind == "") w_JMKind = GetUpRowString(i, "JMKind_Str");
                // The stirrup section shape is built from its name string. Its H is the only value
                // read from it here, and it goes to AddMoreJ_QL as the height for the corner bars.
                clsIco w_ico = new clsIco(w_JMKind);
                int w_Hf = Project.clsPub.ToInt(w_ico.GetParaValue("H"));

                //锚固样式
                string w_MaoKindStr = m_parts.GetOtherParaValue(i, "MaoKind_Str");
                // The anchorage style also inherits from earlier rows. If it is still blank,
                // AddJ_QL falls back to "QL锚固样式1".
                if (w_MaoKindStr == "") w_MaoKindStr = GetUpRowString(i, "MaoKind_Str");

                //增加向量
                if (w_PackageIndex >= 0)
                {
                    //计算主筋
                    AddJ_QL(m_JPackages[w_PackageIndex], w_tagJ1, w_B1, w_B2, w_L0, w_MaoKindStr);
                    // The stirrup call passes empty cross, end-kind and lintel strings, so the
                    // counting in AddGuJ_QL takes its plain path with no crossing or end-column
                    // adjustments.
                    AddGuJ_QL(m_JPackages[w_PackageIndex], w_tagJ1, w_tagJ2, w_L0, w_JMKind, "", "", "", "");
                    // The four-argument AddMoreJ_QL leaves the corner-bar count to
                    // clsCaleJ.GetSingleJQLMoreJ. The integral ring beam instead sets the count
                    // from the MoreJCount values.
                    AddMoreJ_QL(m_JPackages[w_PackageIndex], w_tagJ3, w_B1, w_Hf);
                }
            }
        }

        /// <summary>
        /// 算整体圈梁
        /// </summary>
        private void CaleQL_ZT()
        {
            // Member-level values are read once: the default corner-bar counts for T and L joints,
            // and the member count that multiplies every row count.
            int w_PackageIndex = -1;
            int w_MoreJCount_T = Project.clsPub.ToInt(m_parts.GetParaValue("MoreJCount_T"));
            int w_MoreJCount_L = Project.clsPub.ToInt(m_parts.GetParaValue("MoreJCount_L"));
            int w_Num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));

            // A member count of zero or less is treated as 1, so multiplying the row count by it
            // can never zero out a row.
            if (w_Num <= 0) w_Num = 1;

            // Rows are visited in order, and a named row may read ahead over the "*" rows after
            // it. Those "*" rows are still visited on their own later, and each opens its own
            // package.
            for (int i = 0; i < m_parts.Table.Rows.Count; ++i)
            {
                //行ID
                int w_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //构件名称
                string w_Name = m_parts.GetOtherParaValue(i, "Name");
                // The package name is built as in the plain ring beam. A "*" row keeps "*" in its
                // name, followed by its Place if one is given.
                string w_OwnPla = m_parts.GetOtherParaValue(i, "Place");
                if (w_OwnPla != "")
                {
                    w_Name = w_Name + "(" + w_OwnPla + ")";
                }
                m_JPackages.AddNewPackage(w_Name);
                w_PackageIndex++;
                // Example: row Num 2 with member Num 3 gives the package a count of 6.
                m_JPackages[w_PackageIndex].Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num")) * w_Num;

                //L
                int w_L = 0;
                int w_TotalL = 0;
                int w_endIndex = i;
                // L is read in three ways. A comma list is summed into w_L and forms no chain. A
                // named row with a single value starts a chain: w_TotalL adds the L of each
                // following "*" row, and w_endIndex moves to the last of them. A "*" row uses its
                // own L. Example: rows A (3000), * (2000), * (1500), B give row A a w_TotalL of
                // 6500 and a w_endIndex of i+2. The test compares w_Name, which already carries
                // any Place.
                string w_l = m_parts.GetOtherParaValue(i, "L");
                //如果有值
                string[] arrL = w_l.Split(',');
                // With a list such as "3000,2400" the row length is 5400. w_TotalL stays 0 and
                // w_endIndex stays i, so the main bars later use w_L.
                if (arrL.Length > 1)
                {
                    for (int n = 0; n < arrL.Length; ++n)
                    {
                        w_L = w_L + Project.clsPub.ToInt(Project.clsPub.CalExpression(arrL[n]));
                    }
                }
                else if (w_Name != "*")
                {
                    // The chain starts with the head row's own length; each following "*" row adds
                    // to it.
                    w_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                    w_TotalL = w_L;
                    // When the look-ahead reaches the last table row without meeting a named row,
                    // w_endIndex keeps the last "*" index it assigned.
                    for (int j = i + 1; j < m_parts.Table.Rows.Count; j++)
                    {
                        if (m_parts.GetOtherParaValue(j, "Name") == "*")
                        {
                            w_TotalL += Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(j, "L")));
                            w_endIndex = j;
                        }
                        else
                        {
                            // A named row ends the chain at the row before it, and that named row
                            // later starts its own chain.
                            w_endIndex = j - 1;
                            break;
                        }
                    }
                }
                else
                {
                    // A "*" row keeps its own length for stirrups and corner bars. Its main bars
                    // come from the chain head instead.
                    w_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                }
                
                // Code selects the section shape. Kind_Left and Kind_Right are the end kinds that
                // steer lengths, stirrup rounding and corner bars. Code_Left and Code_Right name
                // the pier data that clsCorbeling reads.
                string w_Coda = m_parts.GetOtherParaValue(i, "Code");
                string w_KindLeft = m_parts.GetOtherParaValue(i, "Kind_Left");
                string w_KindRight = m_parts.GetOtherParaValue(i, "Kind_Right");
                string w_CodaLeft = m_parts.GetOtherParaValue(i, "Code_Left");
                string w_CodaRight = m_parts.GetOtherParaValue(i, "Code_Right");
                // Cross holds the crossing text for stirrup counting and is passed on as p_Cross.
                // A non-empty Cross_All replaces it after the merge below.
                string w_CrossGL = m_parts.GetOtherParaValue(i, "Cross");
                string w_CrossWN = m_parts.GetOtherParaValue(i, "Cross_All");
                // Cross_All is a comma list of slash-separated segments. An entry ending in "+" is
                // joined to the next entry: ToInt of the whole next entry is added to the last
                // segment of this one, and the next entry is cut down to the segments after its
                // first. The n < Length-1 test keeps the last entry from reading past the end.
                if (w_CrossWN != "")
                {
                    string[] arrCrossWN = w_CrossWN.Split(',');
                    string w_CrossGLW = "";
                    for (int n = 0; n < arrCrossWN.Length; n++)
                    {
                        string w_Cross = arrCrossWN[n];
                        // Only "+" entries that are not the last one are merged. A trailing "+" on
                        // the last entry is taken as written by the else branch.
                        if (w_Cross.EndsWith("+") && n < arrCrossWN.Length - 1)
                        {
                            w_Cross = "";
                            string[] arrGL = arrCrossWN[n].Split('/');
                            for (int m = 0; m < arrGL.Length; m++)
                            {
                                string w_GL = arrGL[m];
                                // Only the last segment of the "+" entry is rewritten; the earlier
                                // segments are copied unchanged.
                                if (m == arrGL.Length - 1)
                                {
                                    int w_a = Project.clsPub.ToInt(arrGL[m]) + Project.clsPub.ToInt(arrCrossWN[n + 1]);
                                    w_GL = w_a.ToString();
                                }
                                if (w_Cross == "") w_Cross = w_GL;
                                else w_Cross = w_Cross + "/" + w_GL;
                            }
                            // Segment 0 of the next entry has been folded into this entry, so only
                            // segments 1 onward are kept for it.
                            string[] arrGL_1 = arrCrossWN[n + 1].Split('/');
                            string w_GL_1 = "";
                            for (int m = 0; m < arrGL_1.Length; m++)
                            {
                                if (m > 0)
                                {
                                    if (w_GL_1 == "") w_GL_1 = arrGL_1[m];
                                    else w_GL_1 = w_GL_1 + "/" + arrGL_1[m];
                                }
                            }
                            // The next entry is rewritten in place, so when the loop reaches it,
                            // it contributes only its remaining segments. If it had a single
                            // segment, it becomes empty and is skipped by the empty check below.
                            arrCrossWN[n + 1] = w_GL_1;
                        }
                        else
                        {
                            w_Cross = arrCrossWN[n];
                        }
                        // Empty results, such as a next entry emptied by the merge, are skipped,
                        // so the joined text never holds an empty segment.
                        if (w_Cross != "")
                        {
                            if (w_CrossGLW == "")
                            {
                                w_CrossGLW = w_Cross;
                            }
                            else
                            {
                                w_CrossGLW = w_CrossGLW + "/" + w_Cross;
                            }
                        }
                    }
                    // A non-empty Cross_All replaces the Cross value, joined with "/" to match the
                    // format the stirrup counting parses.
                    w_CrossGL = w_CrossGLW;
                }

                // The hole-bar list DK is entered comma-separated. It is turned into "/" form here
                // because the later splitting on '/' and the lintel handling expect that
                // separator.
                string w_ZJ = m_parts.GetOtherParaValue(i, "DK");
                // Example: DK "900,1200*2" becomes "900/1200*2". Each part keeps its "*count"
                // suffix for the hole loop below.
                if (w_ZJ != "")
                {
                    string[] arrZJ = w_ZJ.Split(',');
                    string w_ZJW = "";
                    for (int n = 0; n < arrZJ.Length; n++)
                    {
                        if (w_ZJW == "")
                        {
                            w_ZJW = arrZJ[n];
                        }
                        else
                        {
                            w_ZJW = w_ZJW + "/" + arrZJ[n];
                        }
                    }
                    w_ZJ = w_ZJW;
                }

                // GL_J is the lintel main-bar notation and GL_GuJin the lintel stirrup notation.
                // GL_Size is a "/" list of lintel sizes that may carry hole widths in brackets.
                string w_GL_J = m_parts.GetOtherParaValue(i, "GL_J");
                string w_GL_GuJin = m_parts.GetOtherParaValue(i, "GL_GuJin");
                string w_GL_Size = m_parts.GetOtherParaValue(i, "GL_Size");
                // Filled from the section's own stirrup notation further down. Lintel stirrups
                // fall back to it when GL_GuJin is blank, so it stays empty for rows that have no
                // Code.
                string w_GL_GuJin_AddLen = "";
                

                //增加向量
                if (w_Coda != "")
                {
                    //获取箍筋图形
                    clsIco w_ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, w_Coda);
                    // A section code that resolves to no shape skips the whole row. The hole bars
                    // and lintel bars of that row are then never emitted either.
                    if (w_ico == null) continue;
                    // B1 to B4 stay 0 unless clsCorbeling supplies values, so an end with no pier
                    // data adds no pier allowance.
                    int w_B1 = 0;
                    int w_B2 = 0;
                    int w_B3 = 0;
                    int w_B4 = 0;
                    // The left pier supplies B1 (outer) and B2 (inner); the right pier supplies B3
                    // (inner) and B4 (outer). Corner-bar lengths use the outer-plus-inner sum on
                    // each side.
                    clsCorbeling w_clsCorbelingLeft = new clsCorbeling(m_parts, w_CodaLeft
                                                                , w_KindLeft, "Left");
                    // The left pier's outer and inner widths feed the end allowances for main
                    // bars, the stirrup run and the left corner bars.
                    w_B1 = w_clsCorbelingLeft.B_Out;
                    w_B2 = w_clsCorbelingLeft.B_In;
                    clsCorbeling w_clsCorbelingRight = new clsCorbeling(m_parts, w_CodaRight
                                                                    , w_KindRight, "Right");
                    w_B3 = w_clsCorbelingRight.B_In;
                    w_B4 = w_clsCorbelingRight.B_Out;
                    // Example: a left pier with outer width 120 and inner width 240 gives a left
                    // corner sum of 360.
                    int w_CorLeft = w_B1 + w_B2;
                    int w_CorRight = w_B3 + w_B4;

                    // B is the section width, handed to the corner bars as p_W.
                    int w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B"));
                    // Some shapes call their width B1 instead of B, so B1 is read when B comes
                    // back as 0.
                    if (w_B == 0) w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
                    int w_H = Project.clsPub.ToInt(w_ico.GetParaValue("H"));
                    // Main, side and stirrup notations come from the section shape, not from the
                    // row, so rows that share a Code share notations.
                    string w_tagJ_Z = w_ico.GetParaValue("J_Z");
                    string w_tagJ_Yao = w_ico.GetParaValue("J_Yao");
                    string w_tagJ_GuJ = w_ico.GetParaValue("J_GuJ");
                    // The section stirrup notation is copied so that lintel stirrups can use it
                    // when GL_GuJin is blank.
                    w_GL_GuJin_AddLen = w_tagJ_GuJ;

                    // The stirrup run length is adjusted for the end kinds, not for the chained
                    // total: each row counts its own stirrups.
                    int w_Lf = GetLf_GuJ(w_L, w_B1, w_B2, w_B3, w_B4, w_KindLeft, w_KindRight);

                    // Always 0 here, so AddJ_QL takes its single-layer branch.
                    int w_MoreZJCount = 0;
                    // This guard holds because every row adds its package before reaching this
                    // point.
                    if (w_PackageIndex >= 0)
                    {
                        // w_tagJ_Ver_ZJ becomes the lintel-crossing text for the main bars, and
                        // w_tagJ_Yao_ZJ the one for the ring-beam stirrups. Both start empty, so a
                        // row with no holes passes no crossing.
                        string w_tagJ_Ver_ZJ = "";
                        string w_tagJ_Yao_ZJ = "";
                        // Hole widths affect the main bars only when lintel main bars are given.
                        if (w_GL_J != "")
                        {
                            w_tagJ_Ver_ZJ = w_ZJ;
                        }
                        // A lintel size without "(" is a plain B*H size. In that case, and
                        // whenever a lintel stirrup notation is given, the hole widths also become
                        // stirrup-count crossings for the ring beam.
                        if (w_GL_GuJin != "" || (w_GL_Size != "" && w_GL_Size.IndexOf("(") < 0))
                        {
                            w_tagJ_Yao_ZJ = w_ZJ;
                        }
                        // Sizes in the form "B*H(w1,w2)" carry hole widths inside the brackets.
                        // These are gathered into w_MP_Left_Front, slash-joined, and added to the
                        // crossing lists.
                        if (w_GL_Size != "")
                        {
                            string w_MP_Left_Front = "";
                            string[] arrSize = w_GL_Size.Split('/');
                            for (int m = 0; m < arrSize.Length; ++m)
                            {
                                // Example: "240*180(900,1200)" splits into "240*180" and
                                // "900,1200)". An entry without "(" adds no widths.
                                string[] arrTemp = arrSize[m].Split('(');
                                if (arrTemp.Length > 1)
                                {
                                    string w_s = arrTemp[1];
                                    // A trailing ")" is stripped only when the bracket text is
                                    // longer than one character; a lone ")" stays in place.
                                    if (w_s.Length > 1 && w_s.Substring(w_s.Length - 1, 1) == ")")
                                    {
                                        w_s = w_s.Substring(0, w_s.Length - 1);
                                    }
                                    // Continuing the example, "900,1200" adds "900/1200" to
                                    // w_MP_Left_Front.
                                    string[] arrDelSize = w_s.Split(',');
                                    for (int n = 0; n < arrDelSize.Length; ++n)
                                    {
                                        if (w_MP_Left_Front == "") w_MP_Left_Front = arrDelSize[n];
                                        else w_MP_Left_Front = w_MP_Left_Front + "/" + arrDelSize[n];
                                    }
                                }
                            }
                            // Bracketed widths join the main-bar crossings only when lintel main
                            // bars are given, but they always join the stirrup crossings.
                            if (w_MP_Left_Front != "" && w_GL_J != "")
                            {
                                if (w_tagJ_Ver_ZJ == "") w_tagJ_Ver_ZJ = w_MP_Left_Front;
                                else w_tagJ_Ver_ZJ = w_tagJ_Ver_ZJ + "/" + w_MP_Left_Front;
                            }
                            if (w_MP_Left_Front != "")
                            {
                                if (w_tagJ_Yao_ZJ == "") w_tagJ_Yao_ZJ = w_MP_Left_Front;
                                else w_tagJ_Yao_ZJ = w_tagJ_Yao_ZJ + "/" + w_MP_Left_Front;
                            }
                        }

                        //增加纵筋
                        if (w_endIndex == i)
                        {
                            // Without a chain, a named row emits main and side bars over its own
                            // length and end piers. A "*" row emits none here, because its chain
                            // head covers it.
                            if (m_parts.GetOtherParaValue(i, "Name") != "*")
                            {
                                // w_MoreZJCount is 0, so AddJ_QL emits one entry per notation
                                // item, using the row's own end kinds.
                                AddJ_QL(m_JPackages[w_PackageIndex], w_tagJ_Z, w_B1, w_B2, w_B3, w_B4
                                    , w_L, w_KindLeft, w_KindRight, w_MoreZJCount, w_tagJ_Ver_ZJ);
                                if (w_tagJ_Yao != "")
                                {
                                    AddJ_QL(m_JPackages[w_PackageIndex], w_tagJ_Yao, w_B1, w_B2, w_B3, w_B4
                                        , w_L, w_KindLeft, w_KindRight, w_MoreZJCount, w_tagJ_Ver_ZJ);
                                }
                                
                                //填充钢筋
                                m_JPackages[w_PackageIndex].JCollection.FillSingleID("圈梁", "纵筋", w_RowID);
                            }
                        }
                        else
                        {
                            // A chain head's main bars cover w_TotalL, from this row's left pier
                            // to the right pier of the last "*" row, so one bar length spans the
                            // whole chain.
                            if (m_parts.GetOtherParaValue(i, "Name") != "*")
                            {
                                // The right pier of a chained run belongs to the last "*" row,
                                // which is why its Code_Right and Kind_Right are read here instead
                                // of this row's.
                                clsCorbeling w_clsCorbeling = new clsCorbeling(m_parts
                                    , m_parts.GetOtherParaValue(w_endIndex, "Code_Right")
                                    , m_parts.GetOtherParaValue(w_endIndex, "Kind_Right"), "Right");
                                // The right end uses the kind DocKind that clsCorbeling returns
                                // for the chain end, not this row's Kind_Right.
                                AddJ_QL(m_JPackages[w_PackageIndex], w_tagJ_Z, w_B1, w_B2, w_clsCorbeling.B_In, w_clsCorbeling.B_Out
                                                                , w_TotalL, w_KindLeft, w_clsCorbeling.DocKind, w_MoreZJCount, w_tagJ_Ver_ZJ);
                                if (w_tagJ_Yao != "")
                                {
                                    AddJ_QL(m_JPackages[w_PackageIndex], w_tagJ_Yao, w_B1, w_B2, w_clsCorbeling.B_In, w_clsCorbeling.B_Out
                                                                    , w_TotalL, w_KindLeft, w_clsCorbeling.DocKind, w_MoreZJCount, w_tagJ_Ver_ZJ);
                                }

                                //填充钢筋
                                m_JPackages[w_PackageIndex].JCollection.FillSingleID("圈梁", "纵筋", w_RowID);
                            }
                        }
                        // Stirrups use w_Lf, this row's length adjusted for its own ends, never
                        // w_TotalL.
                        AddGuJ_QL(m_JPackages[w_PackageIndex], w_tagJ_Z, w_tagJ_GuJ, w_Lf, w_ico.ToString()
                            , w_CrossGL, w_KindLeft, w_KindRight, w_tagJ_Yao_ZJ);

                        //填充钢筋
                        m_JPackages[w_PackageIndex].JCollection.FillSingleID("", "箍筋", w_RowID);

                        // A non-blank row value overrides the member default for that side's
                        // corner-bar count.
                        string w_MorejCountLeft = m_parts.GetOtherParaValue(i, "MoreJCount_Left");
                        string w_MorejCountRight = m_parts.GetOtherParaValue(i, "MoreJCount_Right");
                        int w_MoreJCountX = 0;
                        //L型转角点
                        if (w_KindLeft == "L型连接" || w_KindLeft == "L型连接(端部构造柱)")
                        {
                            // L joints take the member's L default and T joints its T default; the
                            // three T names share one branch.
                            w_MoreJCountX = w_MoreJCount_L;
                            if (w_MorejCountLeft != "") w_MoreJCountX = Project.clsPub.ToInt(w_MorejCountLeft);
                            // Corner bars receive the section width w_B as p_W and the pier sum as
                            // p_H. Inside AddMoreJ_QL the second leg therefore follows the pier
                            // widths less cover, not the section height.
                            AddMoreJ_QL(m_JPackages[w_PackageIndex], w_MoreJCountX, w_tagJ_Z, w_B, w_CorLeft);
                        }
                        //T型连接
                        else if (w_KindLeft == "T型连接(含转角加筋)" || w_KindLeft == "T型连接" || w_KindLeft == "T型连接(端部构造柱)")
                        {
                            w_MoreJCountX = w_MoreJCount_T;
                            if (w_MorejCountLeft != "") w_MoreJCountX = Project.clsPub.ToInt(w_MorejCountLeft);
                            AddMoreJ_QL(m_JPackages[w_PackageIndex], w_MoreJCountX, w_tagJ_Z, w_B, w_CorLeft);
                        }
                        // Left and right are checked independently. A row with joints at both ends
                        // gets two corner-bar entries, each sized with its own side's pier sum.
                        if (w_KindRight == "L型连接" || w_KindRight == "L型连接(端部构造柱)")
                        {
                            w_MoreJCountX = w_MoreJCount_L;
                            if (w_MorejCountRight != "") w_MoreJCountX = Project.clsPub.ToInt(w_MorejCountRight);
                            AddMoreJ_QL(m_JPackages[w_PackageIndex], w_MoreJCountX, w_tagJ_Z, w_B, w_CorRight);
                        }
                        else if (w_KindRight == "T型连接(含转角加筋)" || w_KindRight == "T型连接" || w_KindRight == "T型连接(端部构造柱)")
                        {
                            w_MoreJCountX = w_MoreJCount_T;
                            if (w_MorejCountRight != "") w_MoreJCountX = Project.clsPub.ToInt(w_MorejCountRight);
                            AddMoreJ_QL(m_JPackages[w_PackageIndex], w_MoreJCountX, w_tagJ_Z, w_B, w_CorRight);
                        }

                        //填充钢筋
                        m_JPackages[w_PackageIndex].JCollection.FillSingleID("圈梁", "转角加筋", w_RowID);
                    }
                }
                // The hole list is re-split here by "/". Each entry may be "width*count", and the
                // count multiplies both the lintel bars and the lintel stirrups. Example: "900*2"
                // means width 900 for two openings.
                if (w_ZJ != "")
                {
                    //增加洞口加筋
                    string[] arrZJ = w_ZJ.Split('/');
                    // Example: "900/1200*2" gives width 900 once and width 1200 twice.
                    for(int n = 0; n < arrZJ.Length; n++)
                    {
                        // An entry without "*" counts once. With "*", the part before it is the
                        // width and the part after it the count.
                        int w_ZNum = 1;
                        string w_ZJW = arrZJ[n];
                        string[] arrZNum = arrZJ[n].Split('*');
                        if (arrZNum.Length > 1)
                        {
                            w_ZNum = Project.clsPub.ToInt(arrZNum[1]);
                            w_ZJW = arrZNum[0];
                        }
                        if (w_GL_J != "")
                        {
                            // Lintel main bars get zero end allowances and the crossing length
                            // computed from the hole entry, so their cut length comes straight
                            // from AddJ_GL's formula.
                            int w_ED_Nodecount = Project.clsCaleJ.GetLen_CrossGL(w_ZJW);
                            // The crossing length from GetLen_CrossGL takes the place of L0, and
                            // the hole count multiplies the bar count of each notation item.
                            AddJ_GL(m_JPackages[w_PackageIndex], w_GL_J, 0, 0, w_ED_Nodecount, w_ZNum);

                            //填充钢筋
                            m_JPackages[w_PackageIndex].JCollection.FillSingleID("过梁", "纵筋-#" + n.ToString(), w_RowID);
                        }

                        //增加箍筋
                        clsIco w_ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, w_Coda);
                        // The shape is looked up again by Code. When that returns null, B and H
                        // stay 0 unless a plain GL_Size supplies them.
                        int w_B = 0;
                        int w_H = 0;
                        if (w_ico != null)
                        {
                            w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B"));
                            if (w_B == 0) w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
                            w_H = Project.clsPub.ToInt(w_ico.GetParaValue("H"));
                        }
                        // A plain lintel size overrides the ring-beam section. ToInt on "240*180"
                        // is relied on to return the width part, and H is taken from after the
                        // '*'; with no '*', H stays 0.
                        if (w_GL_Size != "" && w_GL_Size.IndexOf("(") < 0)
                        {
                            // Example: "240*180" gives B from ToInt and H as 180.
                            w_B = Project.clsPub.ToInt(w_GL_Size);
                            w_H = 0;
                            string[] arrBH = w_GL_Size.Split('*');
                            if (arrBH.Length > 1)
                                w_H = Project.clsPub.ToInt(arrBH[1]);
                        }
                        // This is the same test as for the stirrup crossing list: lintel stirrups
                        // are made only when there is a stirrup notation or a plain size.
                        if ((w_GL_GuJin != "" || (w_GL_Size != "" && w_GL_Size.IndexOf("(") < 0)) )
                        {
                            //箍筋
                            clsSingleJ w_tagJG = new clsSingleJ();
                            // If the section notation used as the fallback is blank as well (a row
                            // with no Code), the stirrups are built from a blank tag.
                            clsTag w_tagJGuJin = new clsTag(w_GL_GuJin);
                            if (w_GL_GuJin == "")
                            {
                                w_tagJGuJin = new clsTag(w_GL_GuJin_AddLen);
                            }
                            w_tagJG.Name = "过梁箍筋";
                            w_tagJG.Rate = w_tagJGuJin.TagJ.Rate;
                            w_tagJG.Dia = w_tagJGuJin.TagJ.Dia;
                            w_tagJG.Class = m_JClass + "G";
                            // Stirrups span the hole width less 50 at each end. Example: width
                            // 1000 gives a 900 span counted at JMSpace with the "进位+1" rule, then
                            // multiplied by the hole count.
                            w_tagJG.Num = Project.clsPub.GetJNum("进位+1", Project.clsPub.ToInt(w_ZJW) - 2 * 50, w_tagJGuJin.TagJ.JMSpace) * w_ZNum;
                            // GetLen_rectangleGuJ turns the width and the height, each with cover
                            // and stirrup diameter, into the A and B dimensions of code "300".
                            int w_A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagJGuJin.TagJ.Dia);
                            int w_B1 = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJGuJin.TagJ.Dia);
                            w_tagJG.Code = "300|A=" + w_A.ToString() + ",B=" + w_B1.ToString();
                            // The id carries the hole index n, so each hole gets its own lintel
                            // stirrup entry.
                            w_tagJG.SetID("过梁", "箍筋-#" + n.ToString(), w_tagJGuJin.TagJ, w_RowID);
                            m_JPackages[w_PackageIndex].JCollection.Add(w_tagJG);
                        }
                    }
                }

                // w_GLW gathers every bracketed width of this row. It is later passed to AddDKJ_QL
                // as a second hole list.
                string w_GLW = "";
                if (w_GL_Size != "")
                {
                    // Second lintel source: each "/" entry of GL_Size may be "B*H(w1,w2,…)". Each
                    // bracketed width produces its own lintel bars and stirrups, and all the
                    // widths are also gathered into w_GLW for the hole bars.
                    string[] arrSize = w_GL_Size.Split('/');
                    for (int m = 0; m < arrSize.Length; ++m)
                    {
                        string[] arrTemp = arrSize[m].Split('(');
                        // The text before "(" is this group's own size, for example "240*180".
                        string w_GLSize = arrTemp[0];
                        if (arrTemp.Length > 1)
                        {
                            // Text after the first ")" is dropped: "240*180(900,1200)" and
                            // "240*180(900,1200)x" both yield the widths 900 and 1200.
                            string[] arrDelSize = arrTemp[1].Split(')')[0].Split(',');
                            for (int n = 0; n < arrDelSize.Length; ++n)
                            {
                                // The width joins w_GLW even when no lintel main bars are made, so
                                // hole bars are still produced for it.
                                string w_ZJ_1 = arrDelSize[n];
                                if (w_GLW == "") w_GLW = w_ZJ_1;
                                else w_GLW = w_GLW + "/" + w_ZJ_1;

                                // Example: "1200*2" gives width 1200 and count 2, while "1200"
                                // alone counts once.
                                string[] arrZJ = w_ZJ_1.Split('*');
                                int w_ZNum = 1;
                                string w_ZJW = w_ZJ_1;
                                if (arrZJ.Length > 1)
                                {
                                    w_ZNum = Project.clsPub.ToInt(arrZJ[1]);
                                    w_ZJW = arrZJ[0];
                                }
                                if (w_GL_J != "")
                                {
                                    // Lintel main bars are built as in the DK loop; here the group
                                    // index goes into the first part of the id instead of the
                                    // second.
                                    int w_ED_Nodecount = Project.clsCaleJ.GetLen_CrossGL(w_ZJW);
                                    AddJ_GL(m_JPackages[w_PackageIndex], w_GL_J, 0, 0, w_ED_Nodecount, w_ZNum);

                                    //填充钢筋
                                    m_JPackages[w_PackageIndex].JCollection.FillSingleID("过梁-#" + n.ToString(), "纵筋", w_RowID);
                                }

                                //箍筋
                                if (w_GL_GuJin == "")
                                {
                                    // Once filled from the section notation, w_GL_GuJin keeps that
                                    // value for every later width in this row.
                                    w_GL_GuJin = w_GL_GuJin_AddLen;
                                }
                                // Unlike the DK loop, a stirrup entry is made for every bracketed
                                // width, with no test on GL_GuJin or on a plain size.
                                clsSingleJ w_tagJG = new clsSingleJ();
                                clsTag w_tagJGuJin = new clsTag(w_GL_GuJin);
                                w_tagJG.Name = "过梁箍筋";
                                w_tagJG.Rate = w_tagJGuJin.TagJ.Rate;
                                w_tagJG.Dia = w_tagJGuJin.TagJ.Dia;
                                w_tagJG.Class = m_JClass + "G";
                                w_tagJG.Num = Project.clsPub.GetJNum("进位+1", Project.clsPub.ToInt(w_ZJW) - 2 * 50, w_tagJGuJin.TagJ.JMSpace) * w_ZNum;
                                // Each bracket group takes its B and H from its own size text
                                // before "(", not from the section shape.
                                int w_B = Project.clsPub.ToInt(w_GLSize);
                                // H stays 0 when the group size has no "*".
                                int w_H = 0;
                                string[] arrBH = w_GLSize.Split('*');
                                if (arrBH.Length > 1)
                                    w_H = Project.clsPub.ToInt(arrBH[1]);
                                // The stirrup dimensions follow the group's own size, sized with
                                // cover and the lintel stirrup diameter.
                                int w_A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagJGuJin.TagJ.Dia);
                                int w_B1 = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJGuJin.TagJ.Dia);
                                w_tagJG.Code = "300|A=" + w_A.ToString() + ",B=" + w_B1.ToString();
                                w_tagJG.SetID("", "箍筋-#" + n.ToString(), w_tagJGuJin.TagJ, w_RowID);
                                m_JPackages[w_PackageIndex].JCollection.Add(w_tagJG);
                            }
                        }
                    }
                }

                //增加洞口加筋
                if (w_ZJ != "")
                {
                    // Hole bars are added twice when both DK and bracketed lintel widths exist,
                    // once per source; the ids "#1" and "#2" keep the two groups apart.
                    AddDKJ_QL(m_JPackages[w_PackageIndex], w_ZJ);

                    //填充钢筋
                    m_JPackages[w_PackageIndex].JCollection.FillSingleID("圈梁", "洞口加筋-#1", w_RowID);
                }
                // The bracketed widths go through the same AddDKJ_QL banding by Size_DK limits as
                // the DK widths.
                if (w_GLW != "")
                {
                    AddDKJ_QL(m_JPackages[w_PackageIndex], w_GLW);

                    //填充钢筋
                    m_JPackages[w_PackageIndex].JCollection.FillSingleID("圈梁", "洞口加筋-#2", w_RowID);
                }
            }
        }

        /// <summary>
        /// 获取连接时的搭接后下料长度
        /// </summary>
        /// <param name="p_L">长度</param>
        /// <param name="p_A1">左侧保护层</param>
        /// <param name="p_A2">左侧凹进</param>
        /// <param name="p_A3">右侧保护层</param>
        /// <param name="p_A4">右侧凹进</param>
        /// <param name="p_LeftKind">左侧墙垛类型</param>
        /// <param name="p_RightKind">右侧墙垛类型</param>
        /// <returns></returns>
        private int GetLf_GuJ(int p_L, int p_A1, int p_A2, int p_A3, int p_A4, string p_LeftKind, string p_RightKind)
        {
            // Only exact matches count: "对接(端部构造柱)" and every L or T kind fall to the subtracting
            // branch. Example: L 6000 with left "独立端" (outer 120) and a right L joint (inner 240)
            // gives 6000+120-240 = 5880.
            int w_Lf = 0;
            if (p_LeftKind == "对接")
            {
                w_Lf = p_L;
            }
            else if (p_LeftKind == "直锚固")
            {
                w_Lf = p_L;
            }
            else if (p_LeftKind == "独立端")
            {
                w_Lf = p_L + p_A1;
            }
            else
            {
                // The left side subtracts its second value (inner), while the right side below
                // subtracts its third value. The callers pass the inner pier widths in those
                // positions, so both sides lose their inner part.
                w_Lf = p_L - p_A2;
            }

            // A right end of "对接" or "直锚固" leaves the length as the left side set it.
            if (p_RightKind == "对接")
            {
            }
            else if (p_RightKind == "直锚固")
            {
            }
            else if (p_RightKind == "独立端")
            {
                w_Lf += p_A4;
            }
            else
            {
                w_Lf -= p_A3;
            }
            // When both ends subtract, the result is less than p_L; no lower bound is applied.
            return w_Lf;
        }

        /// <summary>
        /// 算过梁
        /// </summary>
        private void CaleGL()
        {
            // Lintel rows are independent except for inherited notations; each opens a package
            // named from Name and Place.
            int w_PackageIndex = -1;
            for (int i = 0; i < m_parts.Table.Rows.Count; ++i)
            {
                //行ID
                int w_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //构件名称
                string w_Name = m_parts.GetOtherParaValue(i, "Name");
                // Place is appended in brackets when given, as for ring beams.
                string w_OwnPlace = m_parts.GetOtherParaValue(i, "Place");
                if (w_OwnPlace != "")
                {
                    w_Name = w_Name + "(" + w_OwnPlace + ")";
                }
                m_JPackages.AddNewPackage(w_Name);
                w_PackageIndex++;

                //件数
                m_JPackages[w_PackageIndex].Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));

                //截面尺寸
                int w_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                // B1 and B2 are end allowances. They are added into the lintel bar length and,
                // when Kind is not 1, into the stirrup run.
                int w_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                // L0 is evaluated as an expression before use.
                int w_L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L0")));

                //钢筋表达式
                string w_tagJ1 = m_parts.GetOtherParaValue(i, "J1");
                // Blank main and stirrup notations are inherited from earlier rows.
                if (w_tagJ1 == "") w_tagJ1 = GetUpRowString(i, "J1");
                string w_tagJ2 = m_parts.GetOtherParaValue(i, "J2");
                if (w_tagJ2 == "") w_tagJ2 = GetUpRowString(i, "J2");
                
                //获取箍筋图形
                string w_JMKind = m_parts.GetOtherParaValue(i, "JMKind_Str");
                // The section shape name also inherits. AddGuJ_GL picks its stirrup layout from
                // that name.
                if (w_JMKind == "") w_JMKind = GetUpRowString(i, "JMKind_Str");
                clsIco w_ico = new clsIco(w_JMKind);
                int w_Hf = Project.clsPub.ToInt(w_ico.GetParaValue("H"));

                //增加向量
                if (w_PackageIndex >= 0)
                {
                    //计算主筋
                    AddJ_GL(m_JPackages[w_PackageIndex], w_tagJ1, w_B1, w_B2, w_L0 , 1);

                    //填充钢筋
                    m_JPackages[w_PackageIndex].JCollection.FillSingleID("过梁", "纵筋", w_RowID);
                    
                    // Records the bar count before the stirrups are added, so that only the
                    // entries added by AddGuJ_GL get stirrup ids.
                    int w_NextJCount = m_JPackages[w_PackageIndex].JCollection.Count;
                    // Kind 1 counts stirrups over L0-100 only. Otherwise they run over the full
                    // bar length L0+B1+B2 less two covers. Example: L0=1500, B1=B2=240, cover 25
                    // gives the expression "1500+240+240-2*25" = 1930.
                    if (Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind")) == 1)
                        AddGuJ_GL(m_JPackages[w_PackageIndex], w_tagJ2, w_L0 + "-100", w_JMKind);
                    else AddGuJ_GL(m_JPackages[w_PackageIndex], w_tagJ2, w_L0 + "+" + w_B1 + "+" + w_B2 + "-2*" + m_BHC, w_JMKind);

                    //填充钢筋
                    for (int j = w_NextJCount; j < m_JPackages[w_PackageIndex].JCollection.Count; ++j)
                    {
                        // The id suffix uses the collection index j, not a per-row sequence, so
                        // suffixes need not start at 0.
                        m_JPackages[w_PackageIndex].JCollection[j].SetID("", "箍筋-#" + j.ToString(),new clsTagJ(), w_RowID);
                    }
                }
            }            
        }

        /// <summary>
        /// 算连梁(无连输)
        /// </summary>
        private void CaleLL()
        {
            // The top flag is read once for the member. "是" turns on the extra support stirrups in
            // AddGuJ_LL for every row.
            int w_SameFloor = 0;
            if (m_parts.GetParaValue("BeTop") == "是")
            {
                w_SameFloor = 1;
            }
            int w_PackageIndex = -1;
            for (int i = 0; i < m_parts.Table.Rows.Count; ++i)
            {
                //构件名称
                string w_Name = "";
                // Packages are named from the member name plus the row's bracketed Place, not from
                // a row Name.
                string w_OwnPlace = m_parts.GetOtherParaValue(i, "Place");
                if (w_OwnPlace != "") w_OwnPlace = "(" + w_OwnPlace + ")";
                w_Name = m_name + w_OwnPlace;
                m_JPackages.AddNewPackage(w_Name);
                w_PackageIndex++;

                //件数
                m_JPackages[w_PackageIndex].Num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));

                //截面尺寸
                int B = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B"));
                // H feeds the side-bar levels, the ties, the hangers and the stirrup height. B
                // feeds the stirrup and tie widths.
                int H = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H"));
                int w_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int w_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                // B1 and B2 are the support widths that decide whether each end anchors straight
                // or bends.
                int w_L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L0")));

                //钢筋表达式
                string w_tagJTop = m_parts.GetOtherParaValue(i, "J_Top");
                // Every notation inherits from earlier rows when blank, W_CL and the hanger
                // notation included.
                if (w_tagJTop == "") w_tagJTop = GetUpRowString(i, "J_Top");
                string w_tagJYao = m_parts.GetOtherParaValue(i, "J_Yao");
                if (w_tagJYao == "") w_tagJYao = GetUpRowString(i, "J_Yao");
                string w_tagJDown = m_parts.GetOtherParaValue(i, "J_Down");
                if (w_tagJDown == "") w_tagJDown = GetUpRowString(i, "J_Down");
                string w_tagJGu = m_parts.GetOtherParaValue(i, "J_Gu");
                if (w_tagJGu == "") w_tagJGu = GetUpRowString(i, "J_Gu");
                string w_tagJLaJie = m_parts.GetOtherParaValue(i, "J_LaJie");
                if (w_tagJLaJie == "") w_tagJLaJie = GetUpRowString(i, "J_LaJie");
                // W_CL is a "/" list of secondary-beam widths; each width adds one hanger entry.
                string w_WCL = m_parts.GetOtherParaValue(i, "W_CL");
                if (w_WCL == "") w_WCL = GetUpRowString(i, "W_CL");
                string w_tagJDiao = m_parts.GetOtherParaValue(i, "J_Diao");
                if (w_tagJDiao == "") w_tagJDiao = GetUpRowString(i, "J_Diao");
                string w_tagJCiLiang = m_parts.GetOtherParaValue(i, "J_CiLiang");
                if (w_tagJCiLiang == "") w_tagJCiLiang = GetUpRowString(i, "J_CiLiang");

                //增加向量
                if (w_PackageIndex >= 0)
                {
                    //计算上部筋
                    clsTag w_tagForm = new clsTag(w_tagJTop);
                    // Each item of the top notation is passed on its own, so a notation with
                    // several items gives several entries.
                    for (int j = 0; j < w_tagForm.TagJList.Count; ++j)
                    {
                        AddTopJ_LL(m_JPackages[w_PackageIndex], w_tagForm.TagJList[j], w_B1, w_B2, w_L0);
                    }

                    //计算下部筋
                    w_tagForm = new clsTag(w_tagJDown);
                    for (int j = 0; j < w_tagForm.TagJList.Count; ++j)
                    {
                        AddDownJ_LL(m_JPackages[w_PackageIndex], w_tagForm.TagJList[j], w_B1, w_B2, w_L0);
                    }

                    //计算腰筋
                    w_tagForm = new clsTag(w_tagJYao);
                    for (int j = 0; j < w_tagForm.TagJList.Count; ++j)
                    {
                        // Side bars also receive H, used to work out the levels when no count is
                        // written.
                        AddYaoJ_LL(m_JPackages[w_PackageIndex], w_tagForm.TagJList[j], w_B1, w_B2, w_L0, H);
                    }

                    //计算箍筋
                    AddGuJ_LL(m_JPackages[w_PackageIndex], w_tagJGu, w_tagJDown, B, H, w_B1, w_B2, w_L0, w_SameFloor);

                    //计算拉筋
                    AddLaJ_LL(m_JPackages[w_PackageIndex], w_tagJLaJie, w_tagJYao, w_tagJGu, B, H, w_L0);

                    //计算吊筋
                    string[] arrWCL = w_WCL.Split('/');
                    // Splitting a blank W_CL still yields one element, so one hanger is requested
                    // even then.
                    for (int j = 0; j < arrWCL.Length; ++j)
                    {
                        int w_WCLInt = Project.clsPub.ToInt(arrWCL[j]);
                        // The hanger notation is parsed again for each width, and the same tag
                        // applies to all widths.
                        clsTag w_tagForm2 = new clsTag(w_tagJDiao);

                        // GetDiaoJ sizes the hanger from the secondary-beam width, the beam height
                        // and the cover, under the work's standard.
                        clsSingleJ w_JDiao = Project.clsPub.GetDiaoJ(w_WCLInt, H, m_BHC
                            , w_tagForm2.TagJ, m_work.WorkInfo.Standard, m_work.SavePath);
                        // Hangers take the plain grade, without the "G" used for stirrups.
                        w_JDiao.Class = m_JClass;
                        m_JPackages[w_PackageIndex].JCollection.Add(w_JDiao);
                    }

                    //计算暗撑箍筋
                    AddGuJ_LL(m_JPackages[w_PackageIndex], w_tagJCiLiang, B, H);
                }
            }
        }

        /// <summary>
        /// 算连梁(连输)
        /// </summary>
        private void CaleLL_Much()
        {
            // SameFloor 0 counts as 1, so row counts are never zeroed; SameFloor 3 with row Num 2
            // gives 6.
            int w_SameFloor = Project.clsPub.ToInt(m_parts.GetParaValue("SameFloor"));
            if (w_SameFloor == 0) w_SameFloor = 1;
            for (int i = 0; i < m_parts.Table.Rows.Count; ++i)
            {
                //行ID
                int w_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //构件名称与件数
                string w_Name = m_parts.GetOtherParaValue(i, "Name");
                // The current package is addressed as Count-1 throughout, not through a running
                // index.
                m_JPackages.AddNewPackage(w_Name);
                m_JPackages[m_JPackages.Count - 1].Num = Project.clsPub.ToInt(
                    m_parts.GetOtherParaValue(i, "Num")) * w_SameFloor;

                //截面尺寸
                int w_B = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B"));
                int w_H = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H"));
                int w_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int w_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                // BeTop is read per row here and passed to AddGuJ_LL as the top flag.
                int w_BeTop = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "BeTop"));

                //长度
                string w_L0 = m_parts.GetOtherParaValue(i, "L0");
                // Example: "3000,600,2500" gives w_L 6100 for the longitudinal bars and spans 3000
                // and 2500 in arrLen. The 600 at an odd position is summed but gets no stirrups.
                string[] arrLenStr = w_L0.Split(',');
                int w_L = 0;
                ArrayList arrLen = new ArrayList();
                if (arrLenStr.Length > 1)
                {
                    for (int j = 0; j < arrLenStr.Length; ++j)
                    {
                        int w_LenOne = Project.clsPub.ToInt(
                            Project.clsPub.CalExpression(arrLenStr[j]));
                        w_L = w_L + w_LenOne;
                        if (j % 2 == 0) arrLen.Add(w_LenOne);
                    }
                    //如果是Hm = 1
                    if (w_BeTop == 1)
                    {
                        arrLen.Clear();
                        arrLen.Add(w_L);
                    }
                }
                else
                {
                    // A single value serves both as the total length and as the only span.
                    w_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(w_L0));
                    arrLen.Add(w_L);
                }

                //钢筋表达式
                string w_tagJTop = m_parts.GetOtherParaValue(i, "J_Top");
                string w_tagJYao = m_parts.GetOtherParaValue(i, "J_Yao");
                string w_tagJDown = m_parts.GetOtherParaValue(i, "J_Down");
                string w_tagJGu = m_parts.GetOtherParaValue(i, "J_Gu");
                string w_tagJLaJie = m_parts.GetOtherParaValue(i, "J_LaJie");
                string w_tagJDiao = m_parts.GetOtherParaValue(i, "J_Diao");
                string w_tagJCiLiang = m_parts.GetOtherParaValue(i, "J_CiLiang");
                // J_AC and J_Gu_AC are the diagonal brace bars and stirrups. When they are blank,
                // AddZJ_LL_AC and AddGuJ_LL_AC return without adding anything.
                string w_tagJ_AC = m_parts.GetOtherParaValue(i, "J_AC");
                string w_tagJ_Gu_AC = m_parts.GetOtherParaValue(i, "J_Gu_AC");

                //如果未指定拉筋图号，直接通过箍筋直径和加密间距获取
                if (w_tagJLaJie == "")
                {
                    // Example: stirrup normal spacing 200 and width 400 give the text
                    // Rate+"8@400". A zero normal spacing leaves the tie notation blank, and
                    // AddLaJ_LL then builds its own default.
                    clsTag w_JTag_Gu = new clsTag(w_tagJGu);
                    int w_tempB = w_JTag_Gu.TagJ.FJMSpace * 2;
                    if (w_tempB > 0)
                    {
                        if (w_B > 350)
                        {
                            w_tagJLaJie = w_JTag_Gu.TagJ.Rate + "8@" + w_tempB;
                        }
                        else
                        {
                            w_tagJLaJie = w_JTag_Gu.TagJ.Rate + "6.5@" + w_tempB;
                        }
                    }
                }

                //计算上部筋
                clsTag w_Jtag_Top = new clsTag(w_tagJTop);
                // Top, bottom and side bars run the whole w_L across all spans.
                for (int j = 0; j < w_Jtag_Top.TagJList.Count; ++j)
                {
                    AddTopJ_LL(m_JPackages[m_JPackages.Count - 1], w_Jtag_Top.TagJList[j], w_B1, w_B2, w_L);
                }

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("连梁", "上部筋", w_RowID);

                //计算下部筋
                clsTag w_Jtag_Down = new clsTag(w_tagJDown);
                for (int j = 0; j < w_Jtag_Down.TagJList.Count; ++j)
                {
                    AddDownJ_LL(m_JPackages[m_JPackages.Count - 1], w_Jtag_Down.TagJList[j], w_B1, w_B2, w_L);
                }

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("连梁", "下部筋", w_RowID);

                //计算腰筋
                clsTag w_Jtag_Yao = new clsTag(w_tagJYao);
                for (int j = 0; j < w_Jtag_Yao.TagJList.Count; ++j)
                {
                    AddYaoJ_LL(m_JPackages[m_JPackages.Count - 1], w_Jtag_Yao.TagJList[j], w_B1, w_B2, w_L, w_H);
                }

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("连梁", "腰筋", w_RowID);

                // Stirrups and ties are counted once per span, so a multi-span row gets one group
                // per span and the bars skipped between spans get none.
                for (int j = 0; j < arrLen.Count; ++j)
                {
                    // Each span gets its own stirrup and tie entries, sized over that span's
                    // length only.
                    int w_SubL0 = Project.clsPub.ToInt(arrLen[j]);

                    //计算箍筋
                    AddGuJ_LL(m_JPackages[m_JPackages.Count - 1], w_tagJGu, w_tagJDown, w_B, w_H, w_B1, w_B2
                        , w_SubL0, w_BeTop);

                    //填充钢筋
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("", "箍筋", w_RowID);

                    //计算拉筋
                    AddLaJ_LL(m_JPackages[m_JPackages.Count - 1], w_tagJLaJie, w_tagJYao, w_tagJGu, w_B, w_H, w_SubL0);

                    //填充钢筋
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("", "拉筋", w_RowID);
                }

                //计算吊筋
                clsTag w_Jtag_Diao = new clsTag(w_tagJDiao);
                // Here hangers are one per notation item, not one per W_CL width as in the
                // single-entry routine.
                for (int j = 0; j < w_Jtag_Diao.TagJList.Count; ++j)
                {
                    // For hangers in this form, NoMaoCount of each notation item serves as the
                    // secondary-beam width.
                    int w_WCLInt = w_Jtag_Diao.TagJList[j].NoMaoCount;
                    clsSingleJ w_JDiao = Project.clsPub.GetDiaoJ(w_WCLInt, w_H, m_BHC
                        , w_Jtag_Diao.TagJList[j], m_work.WorkInfo.Standard, m_work.SavePath);
                    w_JDiao.Class = m_JClass;
                    // SetID takes this notation item, so each hanger entry is tied to its own
                    // item.
                    w_JDiao.SetID("", "吊筋", w_Jtag_Diao.TagJList[j], w_RowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(w_JDiao);
                }

                //计算暗撑箍筋
                AddGuJ_LL(m_JPackages[m_JPackages.Count - 1], w_tagJCiLiang, w_B, w_H);

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("", "箍筋", w_RowID);

                //计算暗撑纵筋
                AddZJ_LL_AC(m_JPackages[m_JPackages.Count - 1], w_tagJ_AC, w_B, w_H, w_L);

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("暗撑", "纵筋", w_RowID);

                //算暗撑箍筋
                AddGuJ_LL_AC(m_JPackages[m_JPackages.Count - 1], w_tagJ_Gu_AC, w_B, w_H, w_L);

                //填充钢筋
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("", "箍筋-#1", w_RowID);
            }
        }

        /// <summary>
        /// 计算楼梯梁
        /// </summary>
        private void CaleTL()
        {
            // H_Angle is the height threshold that picks the bend angle of bent-up bars.
            int w_H_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("H_Angle"));

            //构件名称与件数
            m_JPackages.AddNewPackage(m_name);
            // The single package uses the member count m_num.
            m_JPackages[m_JPackages.Count - 1].Num = m_num;

            //截面尺寸
            int w_A1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A1"));
            // The supports A1 and A2, the span L0 and the section B and H all come from shape
            // parameters.
            int w_A2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A2"));
            int w_L0 = Project.clsPub.ToInt(
                Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L0")));
            int B = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B"));
            int H = Project.clsPub.ToInt(m_parts.GetIcoParaValue("H"));

            //钢筋表达式
            string w_tagJUp = m_parts.GetIcoParaValue("J_Up");
            // J_Down is parsed below; its bar count and largest diameter also size the stirrups.
            string w_tagJDown = m_parts.GetIcoParaValue("J_Down");
            string w_tagJGuJ = m_parts.GetIcoParaValue("J_GuJ");

            //计算上部筋
            clsTag w_tagForm = new clsTag(w_tagJUp);

            //计算上部筋最小弯折长度
            string w_tagRull = Project.clsPub.GetRulerValue("梯梁上部筋最小弯折长度"
                , m_work.WorkInfo.Standard, m_work.SavePath);
            //计算下部筋最小弯折长度
            string w_tagRull_Down = Project.clsPub.GetRulerValue("梯梁下部筋最小弯折长度"
                , m_work.WorkInfo.Standard, m_work.SavePath);

            //初始化
            clsSingleJ w_JSingle = new clsSingleJ();
            // Each top item gets GetCaleInfo first, and that anchorage feeds both the straight and
            // the bent form.
            for (int i = 0; i < w_tagForm.TagJList.Count; ++i)
            {
                //获取长度，端部样式
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tagForm.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
                // A NoMaoCount of 1 or 2 marks bent-up bars. Their bend angle is 60 when the beam
                // is deeper than H_Angle and 45 otherwise; any other value gives a straight bar.
                if (w_tagForm.TagJList[i].NoMaoCount == 1
                    || w_tagForm.TagJList[i].NoMaoCount == 2)
                {
                    int w_Angle = 0;
                    if (H > w_H_Angle) w_Angle = 60;
                    else w_Angle = 45;
                    // The bent form also takes H and the angle. The supports go in as A1, 0, 0,
                    // A2, as in the straight form.
                    w_JSingle = Project.clsCaleJ.GetSingleJWithVerMaoAndAnglePly(w_tagRull
                        , m_BHC, w_L0, H, w_Angle, w_tagForm.TagJList[i].NoMaoCount
                        , w_A1, 0, 0, w_A2, w_tagForm.TagJList[i], w_Info, "Up");
                    w_JSingle.Name = "上部筋(弯起)";
                    // Row id 0 is used because the stair beam has no table rows.
                    w_JSingle.SetID("梯梁", "上部筋", w_tagForm.TagJList[i], 0);
                }
                else
                {
                    //中间筋
                    //增加纵筋
                    w_JSingle = Project.clsCaleJ.GetSingleJWithVerMao(w_tagRull
                        , m_BHC, w_L0, w_A1, 0, 0, w_A2, w_tagForm.TagJList[i], w_Info, "Up");
                    w_JSingle.Name = "上部筋";
                    w_JSingle.SetID("梯梁", "上部筋", w_tagForm.TagJList[i], 0);
                }
                // Top bars take the plain grade.
                w_JSingle.Class = m_JClass;
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(w_JSingle);
            }

            //计算下部筋
            int w_ZNum = 0;
            // The bottom bar count and the largest bottom diameter start at zero and grow item by
            // item.
            double w_ZDia = 0;
            clsTag w_Jtag_Down = new clsTag(w_tagJDown);
            for (int j = 0; j < w_Jtag_Down.TagJList.Count; ++j)
            {
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_Jtag_Down.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                if (w_Jtag_Down.TagJList[j].NoMaoCount == 1
                    || w_Jtag_Down.TagJList[j].NoMaoCount == 2)
                {
                    int w_Angle = 0;
                    if (H > w_H_Angle) w_Angle = 60;
                    else w_Angle = 45;
                    // Bottom bars use the bottom bend rule and the "Down" side.
                    w_JSingle = Project.clsCaleJ.GetSingleJWithVerMaoAndAnglePly(w_tagRull_Down
                        , m_BHC, w_L0, H, w_Angle, w_Jtag_Down.TagJList[j].NoMaoCount
                        , w_A1, 0, 0, w_A2, w_Jtag_Down.TagJList[j], w_Info, "Down");
                    w_JSingle.Name = "下部筋(弯起)";
                    w_JSingle.SetID("梯梁", "下部筋", w_Jtag_Down.TagJList[j], 0);
                }
                else
                {
                    //中间筋
                    //增加纵筋
                    w_JSingle = Project.clsCaleJ.GetSingleJWithVerMao(w_tagRull_Down
                        , m_BHC, w_L0, w_A1, 0, 0, w_A2, w_Jtag_Down.TagJList[j], w_Info, "Down");
                    w_JSingle.Name = "下部筋";
                    w_JSingle.SetID("梯梁", "下部筋", w_Jtag_Down.TagJList[j], 0);
                }
                w_JSingle.Class = m_JClass;
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(w_JSingle);
                // The bottom bar count and the largest bottom bar diameter are kept for sizing the
                // stirrups below.
                w_ZNum += w_Jtag_Down.TagJList[j].Num;
                if (w_Jtag_Down.TagJList[j].Dia > w_ZDia)
                    w_ZDia = w_Jtag_Down.TagJList[j].Dia;
            }

            int w_NumYao = 0;
            // Side bars are optional. Their total count decides below whether ties are added at
            // all.
            string w_tagJYao = m_parts.GetIcoParaValue("J_Yao");
            clsTag w_Jtag_Yao = new clsTag(w_tagJYao);
            for (int j = 0; j < w_Jtag_Yao.TagJList.Count; ++j)
            {
                w_NumYao += w_Jtag_Yao.TagJList[j].Num;

                //计算腰筋
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_Jtag_Yao.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                // Side bars pass an empty rule text where the top and bottom bars pass a bend
                // rule.
                w_JSingle = Project.clsCaleJ.GetSingleJWithVerMao(""
                    , m_BHC, w_L0, w_A1, 0, 0, w_A2, w_Jtag_Yao.TagJList[j], w_Info, "Up");
                w_JSingle.Name = "腰筋";
                w_JSingle.Class = m_JClass;
                w_JSingle.SetID("梯梁", "腰筋", w_Jtag_Yao.TagJList[j], 0);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(w_JSingle);
            }
            
            //增加拉筋
            if (w_NumYao > 0)
            {
                string w_tagJLaJie = m_parts.GetIcoParaValue("J_LaJie");
                clsTag w_Lajintag = new clsTag(w_tagJLaJie);
                // The tie count over L0-100 is multiplied by w_NumYao/2 with integer division: 4
                // side bars give 2 tie rows, 3 give 1, and 1 gives 0.
                int w_LajieNum = Project.clsPub.GetJNum("进位+1", w_L0 - 100
                    , w_Lajintag.TagJ.JMSpace);
                w_LajieNum *= w_NumYao / 2;
                // The tie length is derived from width B with cover and the tie notation.
                w_JSingle = Project.clsCaleJ.GetSingleJ_LaJieJin(B, m_BHC, w_Lajintag.TagJ);
                w_JSingle.Name = "拉筋";
                w_JSingle.Num = w_LajieNum;
                w_JSingle.Class = m_JClass + "G";
                w_JSingle.SetID("", "拉筋", w_Lajintag.TagJ, 0);
                m_JPackages[m_JPackages.Count - 1].JCollection.Add(w_JSingle);
            }

            //增加箍筋
            string w_tagJMK = m_parts.GetIcoParaValue("J_GuJ");
            clsTag w_tagGuJ = new clsTag(w_tagJMK);
            // Stirrups use L0-100 with "进位+1" rounding for both zones, sized from the bottom bar
            // count and largest diameter.
            Project.clsPub.AddGuJ(m_JPackages[m_JPackages.Count - 1], 0, w_L0 - 100, 0
                , B, H, m_BHC, w_ZNum, w_ZDia, w_tagGuJ.TagJ, "进位+1", "进位+1"
                , m_JClass);
            // Stirrup ids are filled with row id 0, as for the other stair-beam bars.
            m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("", "箍筋", 0);
        }

        //--------------------------------以下供GetGangJPackages调用2007-05-27-------------------------

        /// <summary>
        /// 获取Tag表达式中指定名称参数的上一行的值
        /// </summary>
        /// <param name="p_curRow">当前行</param>
        /// <param name="p_paraName">参数名</param>
        /// <returns>参数值</returns>
        private string GetUpRowString(int p_curRow, string p_paraName)
        {
            // The search starts at the row above and moves up, and the first non-blank value wins.
            // Row 0, or a column blank in every earlier row, yields "".
            string w_str = "";
            for (int j = p_curRow - 1; j >= 0; --j)
            {
                string w_ParaValue = m_parts.GetOtherParaValue(j, p_paraName);
                if (w_ParaValue != "") return w_ParaValue;
            }
            return w_str;
        }

        /// <summary>
        /// 增加纵筋(过梁)
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋参数</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        /// <param name="p_sameNum">相同件数</param>
        private void AddJ_GL(clsJPackage p_JPackage, string p_tagStr, int p_B1, int p_B2, int p_L0
            , int p_sameNum)
        {
            // Each notation item becomes one entry, and all entries share the same length.
            clsTag w_tagForm = new clsTag(p_tagStr);
            for (int i = 0; i < w_tagForm.TagJList.Count; ++i)
            {

                //获取长度，端部样式
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tagForm.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);

                //增加纵筋
                #region ----------过梁伸入支座长度添加函数，无函数时按规范添加-------------
                clsSingleJ w_JSingle = new clsSingleJ();
                w_JSingle.Name = "过梁纵筋";
                // Example: 3 bars per item with p_sameNum 2 give 6.
                w_JSingle.Num = w_tagForm.TagJList[i].Num * p_sameNum;
                w_JSingle.Dia = w_tagForm.TagJList[i].Dia;
                w_JSingle.Rate = w_tagForm.TagJList[i].Rate;
                w_JSingle.DaJKind = w_Info.JoinKind;
                w_JSingle.DaJLen = w_Info.JoinWffs;
                // Example: L0 1800, allowances of 250 each and cover 20 give 1800+250+250-40 =
                // 2260; the grade-1 check only changes the shape code, not the length.
                w_JSingle.Class = m_JClass;

                //算长度
                int w_Lf = p_L0 + p_B1 + p_B2 - 2 * m_BHC;

                //无搭接样式
                if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                    w_JSingle.Code = Project.clsPub.GetJCode("001", w_Lf);
                else w_JSingle.Code = Project.clsPub.GetJCode("000", w_Lf);

                //按需求添式计算方式
                w_JSingle.Wffs = p_L0.ToString();
                // Zero allowances are left out of the formula text, but the "-2*cover" term is
                // always there.
                if (p_B1 > 0) w_JSingle.Wffs = w_JSingle.Wffs + "+" + p_B1.ToString();
                // Example formula texts: "1800+250+250-2*20", and with zero allowances "900-2*20".
                if (p_B2 > 0) w_JSingle.Wffs = w_JSingle.Wffs + "+" + p_B2.ToString();
                w_JSingle.Wffs = w_JSingle.Wffs + "-2*" + m_BHC.ToString();
                #endregion
                // Lintel bars carry lap kind and lap text from GetCaleInfo, but the length itself
                // has no lap added.
                p_JPackage.JCollection.Add(w_JSingle);

            }
        }

        /// <summary>
        /// 增加连梁上部筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        private void AddTopJ_LL(clsJPackage p_JPackage, clsTagJ p_tagJ, int p_B1, int p_B2, int p_L0)
        {
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);

            //初始化
            clsSingleJ w_JSingle = new clsSingleJ();
            // Top bars take count, diameter and grade straight from the notation item.
            w_JSingle.Name = "连梁上部筋";
            w_JSingle.Num = p_tagJ.Num;
            w_JSingle.Dia = p_tagJ.Dia;
            w_JSingle.Rate = p_tagJ.Rate;
            w_JSingle.DaJKind = w_Info.JoinKind;
            w_JSingle.DaJLen = w_Info.JoinWffs;
            w_JSingle.Class = m_JClass;

            // Each end is resolved from its own support width, so the two ends may differ, one
            // straight and one bent.
            clsWZInfo w_Left = GetWZInfo_TopJ_LL(p_tagJ, p_B1);
            clsWZInfo w_Right = GetWZInfo_TopJ_LL(p_tagJ, p_B2);

            // Cut length is the clear span plus each end's straight part. A bent end's leg goes to
            // GetJCode_VerMao separately through B.
            int w_Lf = p_L0 + w_Left.A + w_Right.A;

            // Wffs joins the left end text, the span and the right end text with "+".
            w_JSingle.Wffs = w_Left.Wffs + "+" + p_L0.ToString()
                + "+" + w_Right.Wffs;

            // GetJCode_VerMao receives the bend legs; a straight end leaves its B at the clsWZInfo
            // default.
            w_JSingle.Code = Project.clsCaleJ.GetJCode_VerMao(p_tagJ.Rate, "Up", w_Lf, w_Left.B, w_Right.B);
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加连梁下部筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        private void AddDownJ_LL(clsJPackage p_JPackage, clsTagJ p_tagJ, int p_B1, int p_B2, int p_L0)
        {
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);

            //初始化
            clsSingleJ w_JSingle = new clsSingleJ();
            // Bottom bars differ from top bars only in the end rule and the "Down" side.
            w_JSingle.Name = "连梁下部筋";
            w_JSingle.Num = p_tagJ.Num;
            w_JSingle.Dia = p_tagJ.Dia;
            w_JSingle.Rate = p_tagJ.Rate;
            w_JSingle.DaJKind = w_Info.JoinKind;
            w_JSingle.DaJLen = w_Info.JoinWffs;
            w_JSingle.Class = m_JClass;

            // The bottom end rule reads the bottom bend-length rule.
            clsWZInfo w_Left = GetWZInfo_DownJ_LL(p_tagJ, p_B1);
            clsWZInfo w_Right = GetWZInfo_DownJ_LL(p_tagJ, p_B2);

            // Bottom bars build their code the same way as top bars but set no Wffs formula.
            int w_Lf = p_L0 + w_Left.A + w_Right.A;

            w_JSingle.Code = Project.clsCaleJ.GetJCode_VerMao(p_tagJ.Rate, "Down", w_Lf, w_Left.B, w_Right.B);
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加连梁腰筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        /// <param name="p_H">截面高度</param>
        private void AddYaoJ_LL(clsJPackage p_JPackage, clsTagJ p_tagJ, int p_B1, int p_B2, int p_L0
            , int p_H)
        {
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);

            //初始化
            clsSingleJ w_JSingle = new clsSingleJ();

            //插入表达式参数
            ArrayList w_ParaList = new ArrayList();
            // d and la are the parameters that rule expressions may refer to.
            clsBasePara w_Para = new clsBasePara();
            w_Para.Name = "d";
            w_Para.Value = p_tagJ.Dia.ToString();
            w_ParaList.Add(w_Para);
            w_Para = new clsBasePara();
            w_Para.Name = "la";
            w_Para.Value = w_Info.MaoLen.ToString();
            w_ParaList.Add(w_Para);

            clsWZInfo w_Zhj = new clsWZInfo();

            // Side bars use the bottom-bar end rules but are coded as "Up".
            clsWZInfo w_Left = GetWZInfo_DownJ_LL(p_tagJ, p_B1);
            clsWZInfo w_Right = GetWZInfo_DownJ_LL(p_tagJ, p_B2);

            // This rule value is read but not used in the length.
            string w_tagRull_Yao = Project.clsPub.GetRulerValue(w_ParaList
                , "连梁主筋最小锚入长度", m_work.WorkInfo.Standard, m_work.SavePath);
            int w_Len_Anchor = Project.clsPub.ToInt(
                        Project.clsPub.CalExpression(w_tagRull_Yao));
            w_JSingle.Name = "连梁腰筋";
            // When no count is written, there are two side bars per level, with one per face.
            if (p_tagJ.Num > 0) w_JSingle.Num = p_tagJ.Num;
            else
            {
                w_JSingle.Num = 2 * GetYaoJLevel(p_H, p_tagJ);
            }
            w_JSingle.Dia = p_tagJ.Dia;
            w_JSingle.Rate = p_tagJ.Rate;
            w_JSingle.DaJKind = w_Info.JoinKind;
            w_JSingle.DaJLen = w_Info.JoinWffs;
            w_JSingle.Class = m_JClass;

            int w_Lf = p_L0 + w_Left.A + w_Right.A;
            w_JSingle.Wffs = w_Left.Wffs + "+" + p_L0.ToString()
                + "+" + w_Right.Wffs;
            // The side-bar count is either the written count or twice the computed level count.
            w_JSingle.Code = Project.clsCaleJ.GetJCode_VerMao(p_tagJ.Rate, "Up", w_Lf, w_Left.B, w_Right.B);
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加暗撑纵筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_TagStr">钢筋参数</param>
        /// <param name="p_B">截面宽</param>
        /// <param name="p_H">截面高</param>
        /// <param name="p_L0">计算长度</param>
        private void AddZJ_LL_AC(clsJPackage p_JPackage, string p_TagStr, int p_B, int p_H, int p_L0)
        {
            // GetCaleInfo runs before the blank check, so a blank notation is still parsed.
            clsTag w_Tag = new clsTag(p_TagStr);
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // A blank notation adds no bars.
            if (p_TagStr == "") return;

            int w_Lf = 0;
            clsSingleJ w_JSingle = new clsSingleJ();
            w_JSingle.Name = "暗撑纵筋";
            if (w_Tag.TagJ.Num > 0)
            {
                w_JSingle.Num = w_Tag.TagJ.Num;
                // The bar runs diagonally across the clear depth. Example: H=600, cover 25,
                // L0=1200 gives sqrt(550²+1200²) ≈ 1320, before adding two anchorages.
                w_Lf = Project.clsPub.ROUND(Math.Sqrt((p_H - 2 * m_BHC) * (p_H - 2 * m_BHC) + p_L0 * p_L0));
            }
            else
            {
                // With no count, 8 bars are used and the diagonal depth is reduced by half the
                // width; p_B/2 is integer division.
                w_JSingle.Num = 8;
                // Example: H 600, B 200 and cover 25 give a depth of 450; with L0 1200 the
                // diagonal is sqrt(450²+1200²) ≈ 1282.
                w_Lf = Project.clsPub.ROUND(Math.Sqrt((p_H - 2 * m_BHC - p_B / 2) * (p_H - 2 * m_BHC - p_B / 2) + p_L0 * p_L0));
            }
            w_JSingle.Dia = w_Tag.TagJ.Dia;
            w_JSingle.Rate = w_Tag.TagJ.Rate;
            w_JSingle.DaJKind = w_Info.JoinKind;
            w_JSingle.DaJLen = w_Info.JoinWffs;
            w_JSingle.Class = m_JClass;
            // The formula text is the diagonal plus twice the anchorage text; the number adds 2 ×
            // MaoLen.
            w_JSingle.Wffs = w_Lf.ToString()
                + "+2*" + w_Info.MaoWffs;
            w_Lf = w_Lf + 2 * w_Info.MaoLen;

            //无搭接样式
            if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                w_JSingle.Code = "001|A=" + w_Lf.ToString();
            else w_JSingle.Code = "000|A=" + w_Lf.ToString();
            // Only the straight shape code is used, "001" for grade 1 and "000" otherwise.
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加暗撑箍筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋参数</param>
        /// <param name="p_B">截面宽</param>
        /// <param name="p_H">截面高</param>
        /// <param name="p_L0">计算长度</param>
        private void AddGuJ_LL_AC(clsJPackage p_JPackage, string p_tagStr, int p_B, int p_H, int p_L0)
        {
            int w_A = 0;
            int w_B = 0;
            // A blank notation adds no bars.
            if (p_tagStr == "") return;

            clsTag w_tagForm = new clsTag(p_tagStr);
            clsTagJ w_tagJ = w_tagForm.TagJ;
            // The diagonal always uses the depth reduced by half the width, whether or not a count
            // is given.
            int w_L = Project.clsPub.ROUND(Math.Sqrt((p_H - 2 * m_BHC - p_B / 2) * (p_H - 2 * m_BHC - p_B / 2) + p_L0 * p_L0));
            int num = 0;
            if (w_tagJ.Num > 0)
                num = w_tagJ.Num;
            else
            {
                // Equal dense and normal spacing means one uniform zone: the run is cut by half
                // the width and one extra stirrup is added. Otherwise AC_JMLen at each end is
                // densified (counted twice) and the rest uses the normal spacing with "进位"
                // rounding.
                if (w_tagJ.JMSpace == w_tagJ.FJMSpace)
                {
                    w_L -= p_B / 2;
                    num = Project.clsPub.GetJNum("进位+1", w_L, w_tagJ.JMSpace) + 1;
                }
                else
                {
                    // AC_JMLen is the dense length at each end of the diagonal.
                    int w_BH = Project.clsPub.ToInt(m_parts.GetParaValue("AC_JMLen"));
                    num = Project.clsPub.GetJNum("进位+1", w_BH, w_tagJ.JMSpace);
                    num *= 2;
                    // Example: diagonal 1282, AC_JMLen 300 and B 200 leave 1282-600-100 = 582 at
                    // the normal spacing.
                    w_L = w_L - w_BH * 2 - p_B / 2;
                    num += Project.clsPub.GetJNum("进位", w_L, w_tagJ.FJMSpace);
                }
            }
            clsSingleJ w_JSingle = new clsSingleJ();
            w_JSingle.Name = "暗撑箍筋";
            w_JSingle.Rate = w_tagJ.Rate;
            w_JSingle.Dia = w_tagJ.Dia;
            w_JSingle.Num = num;
            // Brace stirrups take the stirrup grade with "G".
            w_JSingle.Class = m_JClass + "G";

            // The stirrup code uses half the width for both sides.
            w_A = p_B / 2;
            // Example: B 250 gives legs of 125 each; integer division drops any half.
            w_B = p_B / 2;

            w_JSingle.Code = "300|A=" + w_A.ToString() + ",B=" + w_B.ToString();
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加连梁箍筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_tagDownJStr">下部筋参数</param>
        /// <param name="p_B">截面宽</param>
        /// <param name="p_H">截面高</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        /// <param name="p_BeTop">箍筋是否在顶——用于Hm=1</param>
        private void AddGuJ_LL(clsJPackage p_JPackage, string p_tagStr, string p_tagDownJStr
            , int p_B, int p_H, int p_B1, int p_B2, int p_L0, int p_BeTop)
        {
            int w_A = 0;
            int w_B = 0;
            // The stirrup notation gives spacing, legs, grade and diameter; its own count, when
            // written, overrides all counting.
            clsTag w_tagForm = new clsTag(p_tagStr);
            clsTagJ w_tagJ = w_tagForm.TagJ;
            // The bottom notation is parsed for two uses: anchorage for the support stirrups, and
            // bar count and diameter for the stirrup width.
            clsTag w_tagForm_Down = new clsTag(p_tagDownJStr);
            //总计加密
            int w_Num = 0;
            // An explicit count wins; otherwise stirrups are counted over L0-100 at the dense
            // spacing.
            if (w_tagJ.Num > 0) w_Num = w_tagJ.Num;
            else w_Num = Project.clsPub.GetJNum("进位+1", p_L0 - 100, w_tagJ.JMSpace);

            // With the top flag set, extra stirrups go into each support over the anchorage length
            // less 200. If the anchorage does not fit inside the support less cover, support-200
            // is used instead. An end with no support always uses the anchorage.
            if (p_BeTop == 1)
            {
                // The anchorage for the support stirrups comes from the bottom notation's TagJ.
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tagForm_Down.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                // The spacing inside the supports is a rule value, not the notation spacing.
                int w_SetpLen = Project.clsPub.ToInt(Project.clsPub.GetRulerValue("连梁洞口两侧箍筋加密间距"
                    , m_work.WorkInfo.Standard, m_work.SavePath));

                if (p_B1 > 0)
                {
                    // Example: support 400, cover 25 and anchorage 300: since 300 < 375, the extra
                    // stirrups cover 300-200 = 100 at the rule spacing with "取整".
                    if (w_Info.MaoLen < p_B1 - m_BHC)
                    {
                        w_Num += Project.clsPub.GetJNum("取整", w_Info.MaoLen - 200, w_SetpLen);
                    }
                    else
                    {
                        w_Num += Project.clsPub.GetJNum("取整", p_B1 - 200, w_SetpLen);
                    }
                }
                else
                {
                    w_Num += Project.clsPub.GetJNum("取整", w_Info.MaoLen - 200, w_SetpLen);
                }

                if (p_B2 > 0)
                {
                    if (w_Info.MaoLen < p_B2 - m_BHC)
                    {
                        w_Num += Project.clsPub.GetJNum("取整", w_Info.MaoLen - 200, w_SetpLen);
                    }
                    else
                    {
                        w_Num += Project.clsPub.GetJNum("取整", p_B2 - 200, w_SetpLen);
                    }
                }
                else
                {
                    w_Num += Project.clsPub.GetJNum("取整", w_Info.MaoLen - 200, w_SetpLen);
                }
            }
            else if (m_work.WorkInfo.Standard == Project.enumStandard.清华图集.ToString())
            {
                // Without the top flag, the 清华图集 standard adds two stirrups and the other
                // standards add none.
                w_Num += 2;
            }

            int w_Amount = w_tagJ.JMRamus;
            // An odd leg count is met with one tie per stirrup position; the remaining even legs
            // form leg/2 closed stirrups each. Example: 3 legs give one tie and one stirrup per
            // position, and 4 legs give two stirrups.
            if (w_Amount % 2 == 1)
            {
                clsSingleJ w_JG = new clsSingleJ();
                w_JG.Name = "拉筋";
                w_JG.Rate = w_tagJ.Rate;
                w_JG.Dia = w_tagJ.Dia;
                w_JG.Num = w_Num;
                w_JG.Class = m_JClass + "G";

                // The tie length uses the height H with cover and the stirrup diameter.
                w_A = Project.clsPub.GetLen_rectangleGuJ(p_H, m_BHC, w_tagJ);
                w_JG.Code = "001|A=" + w_A.ToString();

                p_JPackage.JCollection.Add(w_JG);

                // After the tie is taken out, the remaining leg count is even.
                w_Amount=w_Amount-1;
            }

            // Only bottom items with Loc 2 or 0 count toward the bar number used to size the
            // stirrup width.
            int w_ZNum = 0;
            for (int i = 0; i < w_tagForm_Down.TagJList.Count; ++i)
            {
                if (w_tagForm_Down.TagJList[i].Loc == 2)
                    w_ZNum += w_tagForm_Down.TagJList[i].Num;
                else
                {
                    if (w_tagForm_Down.TagJList[i].Loc == 0)
                        w_ZNum += w_tagForm_Down.TagJList[i].Num;
                }
            }
            clsSingleJ w_JSingle = new clsSingleJ();
            w_JSingle.Name = "箍筋";
            w_JSingle.Rate = w_tagJ.Rate;
            w_JSingle.Dia = w_tagJ.Dia;
            // Example: 20 positions with 4 legs give 40 closed stirrups; 3 legs give 20 ties and
            // 20 stirrups; 1 leg gives 20 ties and a stirrup entry with count 0.
            w_JSingle.Num = w_Num * w_Amount / 2;
            w_JSingle.Class = m_JClass + "G";

            // GetB_GuJ sizes the width from B, cover, leg count, bottom bar count and both
            // diameters.
            w_A = Project.clsPub.GetB_GuJ(p_B, m_BHC, w_Amount
                , w_ZNum, w_tagForm_Down.TagJ.Dia, w_tagJ.Dia);
            // The height side comes from H with cover.
            w_B = Project.clsPub.GetLen_rectangleGuJ(p_H, m_BHC, w_tagJ);
            w_JSingle.Code = "300|A=" + w_A.ToString() + ",B=" + w_B.ToString();
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加连梁箍筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_B">截面宽</param>
        /// <param name="p_H">截面高</param>
        private void AddGuJ_LL(clsJPackage p_JPackage, string p_tagStr, int p_B, int p_H)
        {
            int w_A = 0;
            int w_B = 0;
            clsTag w_tagForm = new clsTag(p_tagStr);
            clsTagJ w_tagJ = w_tagForm.TagJ;

            //初始化
            clsSingleJ w_JSingle = new clsSingleJ();
            w_JSingle.Name = "箍筋";
            w_JSingle.Rate = w_tagJ.Rate;
            w_JSingle.Dia = w_tagJ.Dia;
            // The count is taken only from the notation; nothing is counted from spacing or length
            // here.
            w_JSingle.Num = w_tagJ.Num;
            w_JSingle.Class = m_JClass + "G";

            // Both sides come from B and H with cover, giving one closed-stirrup code.
            w_A = Project.clsPub.GetLen_rectangleGuJ(p_B, m_BHC, w_tagJ);
            w_B = Project.clsPub.GetLen_rectangleGuJ(p_H, m_BHC, w_tagJ);
            w_JSingle.Code = "300|A=" + w_A.ToString() + ",B=" + w_B.ToString();
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加连梁拉筋(w_tagForm.TagJ 如果有值为拉筋中拉筋，腰筋默认3个间距添加)
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">拉筋钢筋参数</param>
        /// <param name="p_tagYaoJStr">腰筋钢筋参数</param>
        /// <param name="p_tagGuJ">箍筋参数</param>
        /// <param name="p_B">截面宽</param>
        /// <param name="p_H">截面高</param>
        /// <param name="p_L0">计算长度</param>
        private void AddLaJ_LL(clsJPackage p_JPackage, string p_tagStr, string p_tagYaoJStr
            , string p_tagGuJ, int p_B, int p_H, int p_L0)
        {
            int w_A = 0;
            int w_Space = 0;
            clsTag w_tagForm = new clsTag(p_tagStr);
            // The spacing comes from the tie notation, unless the blank-notation fallback below
            // replaces it.
            w_Space = w_tagForm.TagJ.JMSpace;

            // A blank tie notation borrows the stirrup tag with diameter 8 for width over 350
            // (else 6.5), at twice the stirrup's normal spacing.
            if (p_tagStr == "")
            {
                w_tagForm = new clsTag(p_tagGuJ);
                // Only the diameter is changed on the borrowed tag; its grade and legs stay those
                // of the stirrup.
                if (p_B > 350) w_tagForm.TagJ.Dia = 8;
                else w_tagForm.TagJ.Dia = 6.5;
                w_Space = w_tagForm.TagJ.FJMSpace * 2;
            }
            clsTagJ w_tagJ = w_tagForm.TagJ;

            clsTag w_tagYaoJForm = new clsTag(p_tagYaoJStr);

            // Tie rows come from the side-bar levels: written count/2, else computed levels. More
            // than one level is halved again, and DelNum on the tie notation overrides all of
            // this.
            int w_YaoJLevel = 0;
            // Example: side bars written as 4 give 2 levels, halved to 1; written as 2 they give 1
            // level, kept as 1.
            if (w_tagYaoJForm.TagJ.Num > 0) w_YaoJLevel = w_tagYaoJForm.TagJ.Num / 2;
            else
            {
                if (w_tagYaoJForm.TagJ.JMSpace > 0)
                {
                    w_YaoJLevel = GetYaoJLevel(p_H, w_tagYaoJForm.TagJ);
                }
            }

            if (w_YaoJLevel > 1)
            {
                w_YaoJLevel = w_YaoJLevel / 2;
            }
            // A DelNum above 0 sets the number of tie rows directly.
            if (w_tagJ.DelNum > 0)
            {
                w_YaoJLevel = w_tagJ.DelNum;
            }
            int w_Num = 0;
            if (w_tagJ.Num > 0) w_Num = w_tagJ.Num;
            else
            {
                // The count over L0-100 at the tie spacing is multiplied by the row count; with 0
                // rows it becomes 0.
                w_Num = Project.clsPub.GetJNum("进位+1", p_L0 - 100, w_Space);
                w_Num *= w_YaoJLevel;
            }
            clsSingleJ w_JSingle = new clsSingleJ();
            int Amount = w_tagJ.JMRamus;

            //增加拉筋
            w_JSingle = new clsSingleJ();
            w_JSingle.Name = "拉筋";
            w_JSingle.Rate = w_tagJ.Rate;
            w_JSingle.Dia = w_tagJ.Dia;
            w_JSingle.Num = w_Num;
            w_JSingle.Class = m_JClass + "G";

            // The tie spans width B with cover and the tie diameter.
            w_A = Project.clsPub.GetLen_rectangleGuJ(p_B, m_BHC, w_tagJ);
            w_JSingle.Code = "001|A=" + w_A.ToString();
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 获取腰筋层数
        /// </summary>
        /// <param name="p_H">高度</param>
        /// <param name="p_tagJ">腰筋参数</param>
        /// <returns>腰筋层数</returns>
        private int GetYaoJLevel(int p_H, clsTagJ p_tagJ)
        {
            // A Len above 0 replaces the two covers with that distance, and the result is one
            // level fewer than GetJNum returns.
            if (p_tagJ.Len > 0)
                return Project.clsPub.GetJNum("进位", p_H - p_tagJ.Len, p_tagJ.JMSpace) - 1;//减一皮腰筋
            else return Project.clsPub.GetJNum("进位", p_H - m_BHC - m_BHC, p_tagJ.JMSpace) - 1;
        }

        /// <summary>
        /// 获取连梁上部筋端部锚固信息
        /// </summary>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_B">端部预留</param>
        /// <returns>锚固信息(A水平长度，B弯折长度，Wffs算式)</returns>
        private clsWZInfo GetWZInfo_TopJ_LL(clsTagJ p_tagJ, int p_B)
        {
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);

            //插入表达式参数
            ArrayList w_ParaList = new ArrayList();
            clsBasePara w_Para = new clsBasePara();
            w_Para.Name = "d";
            w_Para.Value = p_tagJ.Dia.ToString();
            w_ParaList.Add(w_Para);
            w_Para = new clsBasePara();
            w_Para.Name = "la";
            w_Para.Value = w_Info.MaoLen.ToString();
            w_ParaList.Add(w_Para);

            clsWZInfo w_WZInfo = new clsWZInfo();
            // A support width above 0 compares the anchorage rule with what fits inside the
            // support.
            if (p_B > 0)
            {
                //最小锚入长度
                string w_tagRull_Anchor = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁主筋最小锚入长度", m_work.WorkInfo.Standard, m_work.SavePath);
                int w_Anchor = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_Anchor));

                //最小弯折长度
                string w_tagRull_WZ = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁上部筋最小弯折长度", m_work.WorkInfo.Standard, m_work.SavePath);
                int w_WZ = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_WZ));

                // If the required anchorage exceeds the support less cover, the bar runs to the
                // cover and turns down by the minimum bend. Otherwise it anchors straight.
                // Example: support 300, cover 25, anchorage 600 gives A=275 plus the bend B. A
                // zero support always uses the straight anchorage.
                if (w_Anchor > p_B - m_BHC)
                {
                    w_WZInfo.A = p_B - m_BHC;
                    w_WZInfo.B = w_WZ;
                    // The formula text reads "support-cover+" followed by the bend rule text.
                    w_WZInfo.Wffs = p_B.ToString() + "-" + m_BHC.ToString() + "+" + w_tagRull_WZ;
                }
                else
                {
                    w_WZInfo.A = w_Anchor;
                    w_WZInfo.Wffs = w_tagRull_Anchor;
                }
            }
            else
            {
                // With no support, only the anchorage rule is used and B stays at its default.
                string w_tagRull_Anchor = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁主筋最小锚入长度", m_work.WorkInfo.Standard, m_work.SavePath);
                w_WZInfo.A = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_Anchor));
                w_WZInfo.Wffs = w_tagRull_Anchor;
            }
            return w_WZInfo;
        }

        /// <summary>
        /// 获取连梁下部筋端部锚固信息
        /// </summary>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_B">端部预留</param>
        /// <returns>锚固信息(A水平长度，B弯折长度，Wffs算式)</returns>
        private clsWZInfo GetWZInfo_DownJ_LL(clsTagJ p_tagJ, int p_B)
        {
            //获取长度，端部样式
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);

            //插入表达式参数
            ArrayList w_ParaList = new ArrayList();
            clsBasePara w_Para = new clsBasePara();
            w_Para.Name = "d";
            w_Para.Value = p_tagJ.Dia.ToString();
            w_ParaList.Add(w_Para);
            w_Para = new clsBasePara();
            w_Para.Name = "la";
            w_Para.Value = w_Info.MaoLen.ToString();
            w_ParaList.Add(w_Para);

            clsWZInfo w_WZInfo = new clsWZInfo();
            if (p_B > 0)
            {
                //最小锚入长度
                string w_tagRull_Anchor = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁主筋最小锚入长度", m_work.WorkInfo.Standard, m_work.SavePath);
                int w_Anchor = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_Anchor));

                //最小弯折长度
                string w_tagRull_WZ = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁下部筋最小弯折长度", m_work.WorkInfo.Standard, m_work.SavePath);
                int w_WZ = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_WZ));

                // Example: support 250, cover 25 and anchorage 400: since 400 > 225, A is 225 and
                // B takes the bottom bend rule.
                if (w_Anchor > p_B - m_BHC)
                {
                    w_WZInfo.A = p_B - m_BHC;
                    w_WZInfo.B = w_WZ;
                    w_WZInfo.Wffs = p_B.ToString() + "-" + m_BHC.ToString() + "+" + w_tagRull_WZ;
                }
                else
                {
                    w_WZInfo.A = w_Anchor;
                    w_WZInfo.Wffs = w_tagRull_Anchor;
                }
            }
            else
            {
                string w_tagRull_Anchor = Project.clsPub.GetRulerValue(w_ParaList
                    , "连梁主筋最小锚入长度", m_work.WorkInfo.Standard, m_work.SavePath);
                w_WZInfo.A = Project.clsPub.ToInt(
                    Project.clsPub.CalExpression(w_tagRull_Anchor));
                w_WZInfo.Wffs = w_tagRull_Anchor;
            }
            return w_WZInfo;
        }

        /// <summary>
        /// 增加圈梁
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_B1">左侧预留</param>
        /// <param name="p_B2">右侧预留</param>
        /// <param name="p_L0">计算长度</param>
        /// <param name="p_MaoKindStr">锚固类型</param>
        private void AddJ_QL(clsJPackage p_JPackage, string p_tagStr, int p_B1, int p_B2, int p_L0
            , string p_MaoKindStr)
        {
            //主筋锚固接口
            //说明：1.返回值A为水平长度，B为垂直长度，Wffs为算式
            //2.垂直长度不为计算值==>原值返回，为计算值返回 0.垂直长度不为0为垂直锚固
            string w_tagMaoMainJ = m_parts.GetParaValue("Mao_MainJ");

            // Each notation item gives one entry with its own anchorage data.
            clsTag w_tagForm = new clsTag(p_tagStr);
            for (int i = 0; i < w_tagForm.TagJList.Count; ++i)
            {
                //获取长度，端部样式
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tagForm.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
                clsSingleJ w_JSingle = new clsSingleJ();
                w_JSingle.Name = "圈梁纵筋";
                w_JSingle.Num = w_tagForm.TagJList[i].Num;
                w_JSingle.Dia = w_tagForm.TagJList[i].Dia;
                w_JSingle.Rate = w_tagForm.TagJList[i].Rate;
                w_JSingle.DaJKind = w_Info.JoinKind;
                w_JSingle.DaJLen = w_Info.JoinWffs;
                w_JSingle.Class = m_JClass;

                //获取两侧垂直插入值
                clsJEnd w_endLeft = new clsJEnd();
                clsJEnd w_endRight = new clsJEnd();

                //如果外部样式为空
                if (p_MaoKindStr == "") p_MaoKindStr = "QL锚固样式1";

                //获取锚固样式
                clsIco w_ico = new clsIco(p_MaoKindStr);
                // Style 1 anchors both ends into their supports; an end with zero support falls
                // back to straight anchorage. Style 2 does this on the left only, and style 3
                // anchors both ends straight. An unknown style name leaves both ends at default
                // clsJEnd values.
                if (w_ico.Name == "QL锚固样式1")
                {
                    // Style 1 asks GetJMaoInfo for both ends with the member's Mao_MainJ setting.
                    w_endLeft = Project.clsCaleJ.GetJMaoInfo(p_B1, m_BHC
                        , w_Info, w_tagForm.TagJList[i], w_tagMaoMainJ);
                    w_endRight = Project.clsCaleJ.GetJMaoInfo( p_B2, m_BHC
                        , w_Info, w_tagForm.TagJList[i], w_tagMaoMainJ);

                    // A zero or negative support overrides GetJMaoInfo's result with a straight
                    // anchorage.
                    if (p_B1 <= 0)
                    {
                        w_endLeft.A = w_Info.MaoLen;
                        w_endLeft.B = 0;
                        w_endLeft.Wffs = w_Info.MaoWffs;
                    }
                    if (p_B2 <= 0)
                    {
                        w_endRight.A = w_Info.MaoLen;
                        w_endRight.B = 0;
                        w_endRight.Wffs = w_Info.MaoWffs;
                    }
                }
                else if (w_ico.Name == "QL锚固样式2")
                {
                    w_endLeft = Project.clsCaleJ.GetJMaoInfo(p_B1, m_BHC
                        , w_Info, w_tagForm.TagJList[i], w_tagMaoMainJ);
                    // Style 2 anchors the right end straight regardless of p_B2.
                    w_endRight.A = w_Info.MaoLen;
                    w_endRight.B = 0;
                    w_endRight.Wffs = w_Info.MaoWffs;
                }
                else if (w_ico.Name == "QL锚固样式3")
                {
                    // Style 3 anchors both ends straight, ignoring the supports.
                    w_endLeft.A = w_Info.MaoLen;
                    w_endLeft.B = 0;
                    w_endLeft.Wffs = w_Info.MaoWffs;

                    w_endRight.A = w_Info.MaoLen;
                    w_endRight.B = 0;
                    w_endRight.Wffs = w_Info.MaoWffs;
                }

                int w_Len2_L = 0;//下料长度水平方向(用于弯折时)
                int w_Len2_H = 0;//下料长度高度方向(用于弯折时)
                int w_Len2_H1 = 0;//左高度
                int w_Len2_H2 = 0;//右高度

                // The formula text is L0 plus both end texts, in every branch.
                w_JSingle.Wffs = p_L0 + "+" + w_endLeft.Wffs + "+"
                    + w_endRight.Wffs;
                // The shape code follows which ends have a vertical leg (B > 0): both ends, left
                // only, right only, or neither. Each has a separate code for grade 1.
                if (w_endLeft.B > 0 && w_endRight.B > 0)//如果两侧均垂直插入，做弯折
                {
                    // Example: L0 6000 with both ends A 200 and B 150 gives "A=6400,B=150,C=150"
                    // under code "210", or "262" for grade 1.
                    w_Len2_L = p_L0 + w_endLeft.A + w_endRight.A;
                    w_Len2_H1 = w_endLeft.B;
                    w_Len2_H2 = w_endRight.B;

                    if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                        w_JSingle.Code = "262|A=" + w_Len2_L.ToString() + ",B="
                            + w_Len2_H1.ToString() + ",C=" + w_Len2_H2.ToString();
                    else w_JSingle.Code = "210|A=" + w_Len2_L.ToString() + ",B="
                            + w_Len2_H1.ToString() + ",C=" + w_Len2_H2.ToString();
                }
                else if (w_endLeft.B > 0)//左侧垂直插入，右侧水平插入
                {
                    w_Len2_L = p_L0 + w_endLeft.A + w_endRight.A;//下料长度水平方向(用于弯折时)
                    w_Len2_H = w_endLeft.B;

                    //无搭接样式
                    if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                        w_JSingle.Code = "118|A=" + w_Len2_L.ToString()
                            + ",B=" + w_Len2_H.ToString();
                    else w_JSingle.Code = "115|A=" + w_Len2_L.ToString()
                            + ",B=" + w_Len2_H.ToString();
                }
                else if (w_endRight.B > 0)//右侧垂直插入，左侧水平插入
                {
                    w_Len2_L = p_L0 + w_endLeft.A + w_endRight.A;//下料长度水平方向(用于弯折时)
                    w_Len2_H = w_endRight.B;
                    if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                        w_JSingle.Code = "120|A=" + w_Len2_L.ToString()
                            + ",B=" + w_Len2_H.ToString();
                    else w_JSingle.Code = "117|A=" + w_Len2_L.ToString()
                            + ",B=" + w_Len2_H.ToString();
                }
                else//两侧均水平插入
                {
                    w_Len2_L = p_L0 + w_endLeft.A + w_endRight.A;//下料长度水平方向(用于弯折时)
                    if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                        w_JSingle.Code = "001|A=" + w_Len2_L.ToString();
                    else w_JSingle.Code = "000|A=" + w_Len2_L.ToString();
                }
                p_JPackage.JCollection.Add(w_JSingle);
            }
        }

        /// <summary>
        /// 增加圈梁主筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_A1">左侧保护层</param>
        /// <param name="p_A2">左侧凹进</param>
        /// <param name="p_A3">右侧保护层</param>
        /// <param name="p_A4">右侧凹进</param>
        /// <param name="p_L">计算长度</param>
        /// <param name="p_LeftKind">左侧类型</param>
        /// <param name="p_RightKind">右侧类型</param>
        /// <param name="p_OutQL">0内外2个箍筋，1外1个箍筋（输出用）</param>
        /// <param name="p_CrossGL">交叉处过梁参数</param>
        private void AddJ_QL(clsJPackage p_JPackage, string p_tagStr, int p_A1, int p_A2, int p_A3, int p_A4
            , int p_L, string p_LeftKind, string p_RightKind, int p_OutQL, string p_CrossGL)
        {
            // Each notation item is emitted once per layer.
            clsTag w_tag = new clsTag(p_tagStr);
            // A value of 1 splits each bar group into halves for the outer and inner layers; the
            // outer layer always takes the cover-trimmed end kinds.
            if (p_OutQL == 1)//如果有外箍筋
            {
                for (int m = 0; m < w_tag.TagJList.Count; m++)//输出外层主筋
                {
                    clsSingleJ w_Jsingle = GetSingleJ_QL(w_tag.TagJList[m], p_A1, p_A2, p_A3, p_A4
                        , p_L, "外边减保护层", "外边减保护层", p_CrossGL);
                    // Example: Num 4 gives 2 outer and 2 inner bars.
                    w_Jsingle.Num = Project.clsPub.ToInt(w_Jsingle.Num / 2);
                    w_Jsingle.Name = "圈梁纵筋(外筋)";
                    p_JPackage.JCollection.Add(w_Jsingle);
                }

				// The inner layer keeps the row's real end kinds.
				for (int m = 0; m < w_tag.TagJList.Count; m++)//输出内层主筋
                {
                    clsSingleJ w_JSingle = GetSingleJ_QL(w_tag.TagJList[m], p_A1, p_A2, p_A3, p_A4
                        , p_L, p_LeftKind, p_RightKind, p_CrossGL);
                    w_JSingle.Num = Project.clsPub.ToInt(w_JSingle.Num / 2);
                    w_JSingle.Name = "圈梁纵筋(内筋)";
                    p_JPackage.JCollection.Add(w_JSingle);
                }
            }
            else//如果只有内箍筋
            {
                // With a single layer, each item is emitted once with the full count.
                for (int m = 0; m < w_tag.TagJList.Count; m++)
                {
                    clsSingleJ w_JSingle = GetSingleJ_QL(w_tag.TagJList[m], p_A1, p_A2, p_A3, p_A4
                        , p_L, p_LeftKind, p_RightKind, p_CrossGL);
                    p_JPackage.JCollection.Add(w_JSingle);
                }
            }
        }

        /// <summary>
        /// 获得圈梁钢筋下料单
        /// </summary>
        /// <param name="p_tagJ">钢筋参数</param>
        /// <param name="p_A1">左侧保护层</param>
        /// <param name="p_A2">左侧凹进</param>
        /// <param name="p_A3">右侧保护层</param>
        /// <param name="p_A4">右侧凹进</param>
        /// <param name="p_L">计算长度</param>
        /// <param name="p_LeftKind">左侧类型</param>
        /// <param name="p_RightKind">右侧类型</param>
        /// <param name="p_CrossGL">交叉处过梁参数</param>
        private clsSingleJ GetSingleJ_QL(clsTagJ p_tagJ, int p_A1, int p_A2
            , int p_A3, int p_A4, int p_L, string p_LeftKind, string p_RightKind
            , string p_CrossGL)
        {
            // Anchorage and lap data come from the item, the concrete grade and the coefficients.
            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);
            // Mao_MainJ is read again for each bar.
            string w_tagMaoMainJ = m_parts.GetParaValue("Mao_MainJ");
            clsSingleJ w_JSingle = Project.clsCaleJ.GetSingleJ_QL(p_tagJ, m_BHC
                , p_A1, p_A2, p_A3, p_A4, p_L, p_LeftKind, p_RightKind, w_Info
                , w_tagMaoMainJ, p_CrossGL);
            // The plain bar grade is stamped on the entry.
            w_JSingle.Class = m_JClass;
            return w_JSingle;
        }

        /// <summary>
        /// 增加圈梁专用角筋(Hm=1)
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_W">截面宽</param>
        /// <param name="p_H">截面高</param>
        private void AddMoreJ_QL(clsJPackage p_JPackage, string p_tagStr, int p_W, int p_H)
        {
            // Mao_MoreJ names the anchorage group for corner bars.
            string w_Group = m_parts.GetParaValue("Mao_MoreJ");

            // Example: p_H 360 and cover 25 give 335, and p_W 240 gives 190.
            int w_L = p_H - m_BHC;
            int w_W = p_W - 2 * m_BHC;
            int w_L0 = (int)(w_L * 1.414 + w_W * 1.414);

            clsTag w_tag = new clsTag(p_tagStr);

            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // GetSingleJQLMoreJ builds the bar from these two legs and the anchorage data.
            clsSingleJ w_JSingle = Project.clsCaleJ.GetSingleJQLMoreJ(w_tag.TagJ
                , w_Group, w_L, w_W, w_Info);
            w_JSingle.Class = m_JClass;
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加圈梁专用角筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_num">根数</param>
        /// <param name="p_tagStr">钢筋字符串</param>
        /// <param name="p_W">截面宽</param>
        /// <param name="p_H">截面高</param>
        private void AddMoreJ_QL(clsJPackage p_JPackage, int p_num, string p_tagStr, int p_W, int p_H)
        {
            string w_Group = m_parts.GetParaValue("Mao_MoreJ");

            int w_L = p_H - m_BHC;
            int w_W = p_W - 2 * m_BHC;
            int w_L0 = (int)(w_L * 1.414 + w_W * 1.414);

            clsTag w_tag = new clsTag(p_tagStr);

            clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            clsSingleJ w_JSingle = Project.clsCaleJ.GetSingleJQLMoreJ(w_tag.TagJ
                , w_Group, w_L, w_W, w_Info);
            // The given count overrides the one from GetSingleJQLMoreJ.
            w_JSingle.Num = p_num;
            w_JSingle.Class = m_JClass;
            p_JPackage.JCollection.Add(w_JSingle);
        }

        /// <summary>
        /// 增加圈梁箍筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_ZJStr">钢筋参数</param>
        /// <param name="p_tagStr">箍筋参数</param>
        /// <param name="p_L0">长度(加密长度)</param>
        /// <param name="p_JMKindStr">箍筋样式</param>
        /// <param name="p_Cross">交叉节点个数(单位m)</param>
        /// <param name="p_LeftKind">左侧类型</param>
        /// <param name="p_RightKind">右侧类型</param>
        /// <param name="p_CrossGL">交叉处过梁参数</param>
        private void AddGuJ_QL(clsJPackage p_JPackage, string p_ZJStr, string p_tagStr, int p_L0, string p_JMKindStr
            , string p_Cross, string p_LeftKind, string p_RightKind, string p_CrossGL)
        {
            // w_Lf holds formula text, so the count formula shows every deduction.
            string w_Lf = p_L0.ToString();
            string w_LengthFunc = "";
            // L_JM is the dense-zone length at columns, and Space_JM its spacing.
            int w_L_JM = Project.clsPub.ToInt(m_parts.GetParaValue("L_JM"));
            int w_Space = Project.clsPub.ToInt(m_parts.GetParaValue("Space_JM"));

            // The section shape gives H, H1, B, B1 and B2 for the stirrup layouts below.
            clsIco w_ico = new clsIco(p_JMKindStr);
            int A = 0;
            int B = 0;
            int C = 0;
            int D = 0;
            int w_H = Project.clsPub.ToInt(w_ico.GetParaValue("H"));
            int w_H1 = Project.clsPub.ToInt(w_ico.GetParaValue("H1"));
            int w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B"));
            int w_B1 = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
            int w_B2 = Project.clsPub.ToInt(w_ico.GetParaValue("B2"));
            clsTag w_tag = new clsTag(p_tagStr);
            clsTagJ w_tagJ = w_tag.TagJ;

            clsTag w_ZJForm = new clsTag(p_ZJStr);
            int w_zNum = 0;
            // Uses the first bar group's count only when there are several groups; a single group
            // is taken as 4 bars.
            if (w_ZJForm.TagJList.Count > 1) w_zNum = w_ZJForm.TagJList[0].Num;
            else w_zNum = 4;
            double w_zDia = 0;
            // The largest main-bar diameter is used for stirrup sizing.
            for (int i = 0; i < w_ZJForm.TagJList.Count; ++i)
            {
                if (w_ZJForm.TagJList[i].Dia > w_zDia) w_zDia = w_ZJForm.TagJList[i].Dia;
            }

            // Lintel crossings shorten the stirred length before any counting, both in the number
            // and in the formula text.
            if (p_CrossGL != "")
            {
                // Both the numeric run and the formula text lose the lintel crossing length.
                p_L0 -= Project.clsCaleJ.GetLen_CrossGL(p_CrossGL);
                w_Lf = w_Lf + "-" + Project.clsCaleJ.GetLen_CrossGL(p_CrossGL).ToString();
            }

            //箍筋加密数
            int w_Num = 0;
            // A written stirrup count is used as is.
            if (w_tagJ.Num > 0)
            {
                w_Num = w_tagJ.Num;
                w_LengthFunc = w_Num.ToString();
            }
            else
            {
                // A positive L_JM adds dense zones at column ends and crossing nodes.
                if (w_L_JM > 0)
                {
                    int w_add_Num_End = 0;
                    // Each end with a column ("端部构造柱") reserves L_JM-50 for densified stirrups.
                    // The main-zone rounding moves from "进位+1" to "进位" to "进位-1" as 0, 1 or 2 ends
                    // have columns.
                    if (p_LeftKind == "L型连接(端部构造柱)" || p_LeftKind == "T型连接(端部构造柱)"
                        || p_LeftKind == "对接(端部构造柱)") w_add_Num_End++;
                    if (p_RightKind == "L型连接(端部构造柱)" || p_RightKind == "T型连接(端部构造柱)"
                        || p_RightKind == "对接(端部构造柱)") w_add_Num_End++;

                    // The rounding mode changes with the number of column ends.
                    string w_strF = "进位-1";
                    if (w_add_Num_End == 0) w_strF = "进位+1";
                    else if (w_add_Num_End == 1) w_strF = "进位";

                    if (p_Cross != "")
                    {
                        // GetCrossNodeCount gives the number of nodes in the crossing text.
                        int w_CrossNum = Project.clsCaleJ.GetCrossNodeCount(p_Cross);
                        // Each crossing node removes its crossing length and two densified zones
                        // of L_JM-50. The node count is subtracted from the main count and two
                        // densified groups per node are added back.
                        int w_LenL0 = p_L0 - 100 - (w_L_JM - 50) * w_add_Num_End
                            - Project.clsCaleJ.GetCrossLen(p_Cross) - w_CrossNum * (w_L_JM - 50) * 2;
                        w_LengthFunc = Project.clsPub.GetNumWffs(w_strF, w_LenL0.ToString(), w_tagJ.JMSpace);
                        w_LengthFunc = w_LengthFunc + "-" + w_CrossNum.ToString();
                        if (w_add_Num_End > 0)
                        {
                            w_LengthFunc = w_LengthFunc + "+(" + Project.clsPub.GetNumWffs("进位+1", w_L_JM.ToString() + "-50", w_Space)
                                + ")*" + w_add_Num_End.ToString();
                        }
                        if (w_CrossNum > 0)
                        {
                            w_LengthFunc = w_LengthFunc + "+(" + Project.clsPub.GetNumWffs("进位+1", w_L_JM.ToString() + "-50", w_Space)
                                + ")*2*" + w_CrossNum.ToString();
                        }
                    }
                    else
                    {
                        // Example: p_L0 6000, L_JM 500 and one column end give 6000-100-450 = 5450
                        // with "进位", plus the "500-50" dense zone at Space_JM, once.
                        int w_LenL0 = p_L0 - 100 - (w_L_JM - 50) * w_add_Num_End;
                        w_LengthFunc = Project.clsPub.GetNumWffs(w_strF, w_LenL0.ToString(), w_tagJ.JMSpace);
                        if (w_add_Num_End > 0)
                        {
                            w_LengthFunc = w_LengthFunc + "+(" + Project.clsPub.GetNumWffs("进位+1", w_L_JM.ToString() + "-50", w_Space)
                                + ")*" + w_add_Num_End.ToString();
                        }
                    }
                }
                else
                {
                    // With no densified length, crossing lengths are subtracted and one stirrup is
                    // added per node.
                    if (p_Cross != "")
                    {
                        // Example text: "6000-100-" followed by the crossing length.
                        w_Lf = w_Lf + "-100-" + Project.clsCaleJ.GetCrossLen(p_Cross).ToString();
                        w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", w_Lf, w_tagJ.JMSpace);
                        w_LengthFunc = w_LengthFunc + "+" + Project.clsCaleJ.GetCrossNodeCount(p_Cross).ToString();
                    }
                    else
                    {
                        w_Lf = w_Lf + "-100";
                        w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", w_Lf, w_tagJ.JMSpace);
                    }
                }

                // The formula also adds the count that GetSumNum_CrossGL returns for the lintel
                // crossings.
                if (p_CrossGL != "")
                {
                    w_LengthFunc = w_LengthFunc + "+" + Project.clsCaleJ.GetSumNum_CrossGL(p_CrossGL).ToString();
                }
            }

            // The extra stirrups of composite sections are counted over this run: the length less
            // 100 and the crossing length for each cross source, plus one per node.
            int w_Lf_GuJ_0 = p_L0;
            // This run is used for the extra stirrups of composite sections.
            int w_add_PointNum_Inter = 0; //交点加箍个数
            if (p_Cross != "")
            {
                w_Lf_GuJ_0 = w_Lf_GuJ_0 - 100 - Project.clsCaleJ.GetCrossLen(p_Cross);
                w_add_PointNum_Inter += Project.clsCaleJ.GetCrossNodeCount(p_Cross);
            }
            if (p_CrossGL != "")
            {
                w_Lf_GuJ_0 = w_Lf_GuJ_0 - 100 - Project.clsCaleJ.GetCrossLen(p_CrossGL);
                w_add_PointNum_Inter += Project.clsCaleJ.GetCrossNodeCount(p_CrossGL);
            }

            // The stirrup count is always evaluated from the formula text, so the number and the
            // formula shown cannot disagree.
            w_Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_LengthFunc));

            //增加箍筋
            clsSingleJ w_JG = new clsSingleJ();
            // This entry is the closed stirrup.
            w_JG.Name = "箍筋";
            w_JG.Rate = w_tagJ.Rate;
            w_JG.Dia = w_tagJ.Dia;
            w_JG.Num = w_Num;
            // NumWffs keeps the formula from which w_Num was evaluated.
            w_JG.NumWffs = w_LengthFunc;
            w_JG.Class = m_JClass + "G";
            // The shape name decides the layout below. Names not listed fall to the final branch,
            // which hands the formula text w_LengthFunc, not w_Num, to AddGuJ.
            string w_tagMaoKind = m_parts.GetIcoNameByKey("Kind2");

            //QL截面样式2
            if (w_ico.Name == "QL截面样式2" || w_ico.Name == "QL截面样式B")
            {
                // Composite style: main stirrups over B1 by H, an extra J1 stirrup over the full
                // width and H1, then distribution bars over B2.
                w_B = w_B1 + w_B2;
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B1, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍籍
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                // A written J1 count is used as is; otherwise it is counted over w_Lf_GuJ_0 plus
                // the nodes.
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                // Code "210" takes the full width A and two legs of H1 less covers.
                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagF.TagJ);
                B = w_H1 - 2 * m_BHC;
                C = w_H1 - 2 * m_BHC;

                w_JG.Code = "210|A=" + A.ToString() + ",B=" + B.ToString() + ",C=" + C.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //附加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式2-1
            else if (w_ico.Name == "QL截面样式2-1" || w_ico.Name == "QL截面样式B-1")
            {
                // Like style 2, but the extra stirrup uses code "101" with A as the full width
                // less covers.
                w_B = w_B1 + w_B2;
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B1, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍籍
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                A = w_B - 2 * m_BHC;
                B = w_H1 - 2 * m_BHC;

                w_JG.Code = "101|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //附加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式B-2
            else if (w_ico.Name == "QL截面样式B-2")
            {
                // The extra stirrup is sized with the largest main-bar diameter w_zDia.
                w_B = w_B1 + w_B2;
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B1, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍筋
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_zDia);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H1, m_BHC, w_zDia);

                w_JG.Code = "300|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //附加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式3
            else if (w_ico.Name == "QL截面样式3" || w_ico.Name == "QL截面样式C")
            {
                // Style 3 adds only the closed-stirrup entry, with code "423", and the
                // distribution bars; it makes no AddGuJ call.
                w_B = w_B1 + w_B2;

                A = w_H1 - 2 * m_BHC;
                B = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagJ);
                C = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                D = Project.clsPub.GetLen_rectangleGuJ(w_B1, m_BHC, w_tagJ);
                w_JG.Code = "423|A=" + A.ToString() + ",B=" + B.ToString() + ",C="
                    + C.ToString() + ",D=" + D.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //附加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式3-1
            else if (w_ico.Name == "QL截面样式3-1" || w_ico.Name == "QL截面样式C-1")
            {
                w_B = w_B1 + w_B2;
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B1, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍筋
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }

                A = w_B1 + w_B2 - 2 * m_BHC;
                B = Project.clsPub.INT(w_ico.GetParaValue("WZ"));
                C = w_H1 - 2 * m_BHC;

                w_JG.Code = "211|A=" + A.ToString() + ",B=" + B.ToString() + ",C=" + C.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //附加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式4
            else if (w_ico.Name == "QL截面样式4" || w_ico.Name == "QL截面样式D")
            {
                // Style 4 uses code "508" and adds no distribution bars.
                A = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H1, m_BHC, w_tagJ);
                C = Project.clsPub.GetLen_rectangleGuJ(w_B1, m_BHC, w_tagJ);
                D = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagJ);
                w_JG.Code = "508|A=" + A.ToString() + ",B=" + B.ToString() + ",C="
                    + C.ToString() + ",D=" + D.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //QL截面样式5
            else if (w_ico.Name == "QL截面样式5" || w_ico.Name == "QL截面样式E")
            {
                // w_JG is not recreated here. The closed-stirrup entry is relabelled as the extra
                // stirrup and takes J1's grade, diameter and count.
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B, w_H1, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍筋
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagF.TagJ) / 2;
                B = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagF.TagJ);

                w_JG.Code = "119|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //QL截面样式F挑耳
            else if (w_ico.Name == "QL截面样式F")
            {
                // Style F re-reads B1 and B2 and reads B3 and H1 to H4 for the projecting ear.
                w_B1 = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
                w_B2 = Project.clsPub.ToInt(w_ico.GetParaValue("B2"));
                int w_B3 = Project.clsPub.ToInt(w_ico.GetParaValue("B3"));
                w_H1 = Project.clsPub.ToInt(w_ico.GetParaValue("H1"));
                int w_H2 = Project.clsPub.ToInt(w_ico.GetParaValue("H2"));
                int w_H3 = Project.clsPub.ToInt(w_ico.GetParaValue("H3"));
                int w_H4 = Project.clsPub.ToInt(w_ico.GetParaValue("H4"));

                // Main stirrups cover B by H.
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍筋
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                //计算下料长度
                A = w_H1 - 2 * m_BHC;
                // Example: B2 200, B3 150 and cover 25 give B as 300.
                B = w_B2 + w_B3 - 2 * m_BHC;
                C = w_H1 + w_H2 + w_H3 - 2 * m_BHC;
                D = w_B2 - 2 * m_BHC;
                int E = w_H3 - 2 * m_BHC;
                int EE = w_B + w_B1 + w_B2 + w_B3 - 2 * m_BHC;
                int F = w_H4;
                // Code "606" takes seven dimensions.
                w_JG.Code = Project.clsPub.GetJCode("606", A, B, C, D, E, EE, F);

                p_JPackage.JCollection.Add(w_JG);

                //加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B2, p_L0);
            }

            //QL截面样式F-1挑耳
            else if (w_ico.Name == "QL截面样式F-1")
            {
                // F-1 adds B4 and an inner-outer double stirrup.
                w_B1 = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
                w_B2 = Project.clsPub.ToInt(w_ico.GetParaValue("B2"));
                int w_B3 = Project.clsPub.ToInt(w_ico.GetParaValue("B3"));
                int w_B4 = Project.clsPub.ToInt(w_ico.GetParaValue("B4"));
                w_H1 = Project.clsPub.ToInt(w_ico.GetParaValue("H1"));
                int w_H2 = Project.clsPub.ToInt(w_ico.GetParaValue("H2"));
                int w_H3 = Project.clsPub.ToInt(w_ico.GetParaValue("H3"));
                int w_H4 = Project.clsPub.ToInt(w_ico.GetParaValue("H4"));

                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B, w_H, m_BHC, w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //加附加籍筋
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                //计算下料长度
                A = w_H1 - 2 * m_BHC;
                B = w_B2 + w_B3 - 2 * m_BHC;
                C = w_H1 + w_H2 + w_H3 - 2 * m_BHC;
                D = w_B2 - 2 * m_BHC;
                int E = w_H3 - 2 * m_BHC;
                int EE = w_B + w_B1 + w_B2 + w_B3 - 2 * m_BHC;
                int F = w_H4;
                w_JG.Code = Project.clsPub.GetJCode("606", A, B, C, D, E, EE, F);

                p_JPackage.JCollection.Add(w_JG);

                //根据宽度增加内外双箍
                w_JG = new clsSingleJ();
                w_JG.Name = "附加箍筋";
                w_tagF = new clsTag(w_ico.GetParaValue("J2"));
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                if (w_tagF.TagJ.Num > 0) w_JG.Num = w_tagF.TagJ.Num;
                else
                {
                    w_JG.NumWffs = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_tagF.TagJ.JMSpace);
                    if (w_add_PointNum_Inter > 0) w_JG.NumWffs = w_JG.NumWffs + "+" + w_add_PointNum_Inter.ToString();
                    w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));
                }
                w_JG.Class = m_JClass + "G";

                // The second extra stirrup spans B+B4 less covers.
                A = w_B + w_B4 - 2 * m_BHC;
                B = w_H1 - 2 * m_BHC;
                C = w_H1 - 2 * m_BHC;
                w_JG.Code = Project.clsPub.GetJCode("210", A, B, C);

                p_JPackage.JCollection.Add(w_JG);

                //加条形箍
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB"), w_B1 + w_B2 + w_B3 + w_H2 - m_BHC, p_L0);
                // The second distribution-bar set spans B4 less cover.
                AddFBJ_QL(p_JPackage, w_ico.GetParaValue("J_FB1"), w_B4 - m_BHC, p_L0);
            }

            //压顶截面样式2
            else if (w_ico.Name == "压顶截面样式2")
            {
                // A single straight bar is placed across the width.
                if (App.clsFunction.GetJRate(w_JG.Rate) == 1)
                {
                    A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tag.TagJ);
                    w_JG.Code = Project.clsPub.GetJCode("001", A);
                }
                else
                {
                    B = w_B - 2 * m_BHC;
                    w_JG.Code = Project.clsPub.GetJCode("000", B);
                }
                p_JPackage.JCollection.Add(w_JG);
            }

            //QL截面样式G
            else if (w_ico.Name == "QL截面样式G")
            {
                // Same as coping style 2.
                if (App.clsFunction.GetJRate(w_JG.Rate) == 1)
                {
                    A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tag.TagJ);
                    w_JG.Code = Project.clsPub.GetJCode("001", A);
                }
                else
                {
                    B = w_B - 2 * m_BHC;
                    w_JG.Code = Project.clsPub.GetJCode("000", B);
                }
                p_JPackage.JCollection.Add(w_JG);
            }

            //QL截面样式H宽截面
            else if (w_ico.Name == "QL截面样式H(宽截面)")
            {
                //加箍筋
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B, w_H, m_BHC
                    , w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //计算拉筋
                string w_CorbelingY = w_ico.GetParaValue("J_LaJie_Y");
                // The tie count is from J_LaJie_Y over the run, times its count (default 1).
                clsTag w_CorbelingY_Tag = new clsTag(w_CorbelingY);
                w_JG = new clsSingleJ();
                w_JG.Name = "拉筋";
                w_JG.Rate = w_CorbelingY_Tag.TagJ.Rate;
                w_JG.Dia = w_CorbelingY_Tag.TagJ.Dia;

                int w_CorbelingY_Num = 1;
                if (w_CorbelingY_Tag.TagJ.Num > 0) w_CorbelingY_Num = w_CorbelingY_Tag.TagJ.Num;
                //拉伸4d	
                w_Lf = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString()
                    , w_CorbelingY_Tag.TagJ.JMSpace);
                if (w_add_PointNum_Inter > 0)
                {
                    w_Lf = w_Lf + "+" + w_add_PointNum_Inter.ToString();
                }
                w_JG.NumWffs = Project.clsPub.GetNumWffs_WithSameNum(w_Lf, w_CorbelingY_Num);
                w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));

                w_JG.Class = m_JClass + "G";

                // The tie length is the height-based size plus 2 diameters; diameter 6 adds 12.
                w_Lf_GuJ_0 = Project.clsPub.GetLen_rectangleGuJ(w_H,
                    m_BHC, w_CorbelingY_Tag.TagJ.Dia)
                            + (int)(w_CorbelingY_Tag.TagJ.Dia * 2);
                w_JG.Code = Project.clsCaleJ.GetJCode_VerMao(w_JG.Rate,
                    "Up", w_Lf_GuJ_0, 0, 0);
                p_JPackage.JCollection.Add(w_JG);
            }
            else if (w_ico.Name == "QL截面样式I(含腰筋)")
            {
                //加箍筋
                Project.clsPub.AddGuJ(p_JPackage, w_Num, w_B, w_H, m_BHC
                    , w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);

                //计算拉筋
                string w_CorbelingX = w_ico.GetParaValue("J_LaJie");
                string w_CorbelingY = w_ico.GetParaValue("J_Yao");
                clsTag w_CorbelingX_Tag = new clsTag(w_CorbelingX);
                clsTag w_CorbelingY_Tag = new clsTag(w_CorbelingY);
                w_JG = new clsSingleJ();
                w_JG.Name = "拉筋";
                w_JG.Rate = w_CorbelingX_Tag.TagJ.Rate;
                w_JG.Dia = w_CorbelingX_Tag.TagJ.Dia;

                // The tie rows are half the J_Yao count.
                int w_CorbelingX_Num = Project.clsPub.ToInt(w_CorbelingY_Tag.TagJ.Num / 2);
                w_Lf = Project.clsPub.GetNumWffs("进位+1", w_Lf_GuJ_0.ToString(), w_CorbelingX_Tag.TagJ.JMSpace);
                if (w_add_PointNum_Inter > 0)
                {
                    w_Lf = w_Lf + "+" + w_add_PointNum_Inter.ToString();
                }
                w_JG.NumWffs = Project.clsPub.GetNumWffs_WithSameNum(w_Lf, w_CorbelingX_Num);
                w_JG.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_JG.NumWffs));

                w_JG.Class = m_JClass + "G";

                // The ties span the width B.
                w_Lf_GuJ_0 = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_CorbelingX_Tag.TagJ.Dia);
                w_JG.Code = Project.clsCaleJ.GetJCode_VerMao(w_JG.Rate,
                    "Up", w_Lf_GuJ_0, 0, 0);
                p_JPackage.JCollection.Add(w_JG);
            }
            else
            {
                //加箍筋
                Project.clsPub.AddGuJ(p_JPackage, w_LengthFunc, w_B, w_H, m_BHC
                    , w_zNum, w_zDia, w_tagJ.JMRamus, w_tagJ, m_JClass);
            }
        }

        /// <summary>
        /// 增加条形箍
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋参数</param>
        /// <param name="p_B">宽</param>
        /// <param name="p_L">长度</param>
        private void AddFBJ_QL(clsJPackage p_JPackage, string p_tagStr, int p_B, int p_L)
        {
            // Each item of the distribution notation gives one entry.
            clsTag w_forTag = new clsTag(p_tagStr);
            for (int i = 0; i < w_forTag.TagJList.Count; ++i)
            {
                clsSingleJ w_JF = new clsSingleJ();
                clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                    , w_forTag.TagJList[i], m_BH, m_CoeMao, m_CoeDaJ);
                w_JF.Name = "分布筋";
                w_JF.Rate = w_forTag.TagJList[i].Rate;
                w_JF.Dia = w_forTag.TagJList[i].Dia;
                w_JF.Class = m_JClass;
                w_JF.DaJLen = w_Info.JoinWffs;
                w_JF.DaJKind = w_Info.JoinKind;

                if (w_forTag.TagJList[i].Num > 0) w_JF.Num = w_forTag.TagJList[i].Num;
                else
                {
                    // Example: width 200 and cover 25 count over 175 at the spacing, rounded with
                    // "进位+1".
                    w_JF.Num = Project.clsPub.GetJNum("进位+1"
                            , p_B - m_BHC, w_forTag.TagJList[i].JMSpace);
                }

                //无搭接样式
                if (App.clsFunction.GetJRate(w_JF.Rate) == 1)
                    w_JF.Code = "001|A=" + p_L.ToString();
                else w_JF.Code = "000|A=" + p_L.ToString();
                // The length is the full run p_L, with no anchorage.
                p_JPackage.JCollection.Add(w_JF);
            }
        }

        /// <summary>
        /// 增加圈梁洞口加筋
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_DK">洞口加筋参数</param>
        private void AddDKJ_QL(clsJPackage p_JPackage, string p_DK)
        {
            // Hole bars are chosen by width band: up to Size_DK1, up to DK2, up to DK3, else DK4.
            // Each bar is the hole width plus L_Out at both sides. Example: width 1000 and L_Out
            // 250 give 1500.
            int w_Size_DK1 = Project.clsPub.ToInt(m_parts.GetParaValue("Size_DK1"));
            int w_Size_DK2 = Project.clsPub.ToInt(m_parts.GetParaValue("Size_DK2"));
            int w_Size_DK3 = Project.clsPub.ToInt(m_parts.GetParaValue("Size_DK3"));
            int w_Size_DK4 = Project.clsPub.ToInt(m_parts.GetParaValue("Size_DK4"));
            int w_L_Out = Project.clsPub.ToInt(m_parts.GetParaValue("L_Out"));
            // The text is split by "," and then "/"; callers pass the "/" form.
            string[] arrDK = p_DK.Split(',');
            for (int i = 0; i < arrDK.Length; ++i)
            {
                string[] arrValue = arrDK[i].Split('/');
                for (int j = 0; j < arrValue.Length; ++j)
                {
                    int w_Num = 1;
                    string[] arrThisValue = arrValue[j].Split('*');
                    if (arrThisValue.Length > 1) w_Num = Project.clsPub.ToInt(arrThisValue[1]);

                    int w_ThisInt = Project.clsPub.ToInt(arrThisValue[0]);
                    // A non-numeric width is looked up by name for its width; zero or negative
                    // results add nothing.
                    if (w_ThisInt == 0)
                    {
                        // A width that reads as 0 is looked up as a named item.
                        clsCakeMC w_Cake = new clsCakeMC(m_work.SavePath, arrThisValue[0]);
                        w_ThisInt = w_Cake.W;
                    }
                    if (w_ThisInt > 0)
                    {
                        clsTag w_tag = new clsTag(m_parts.GetParaValue("J_DK1"));
                        // Example: with Size_DK1 900 and Size_DK2 1500, width 900 takes J_DK1 and
                        // width 1000 takes J_DK2.
                        if (w_ThisInt <= w_Size_DK1) w_tag = new clsTag(m_parts.GetParaValue("J_DK1"));
                        else if (w_ThisInt > w_Size_DK1 && w_ThisInt <= w_Size_DK2) w_tag = new clsTag(m_parts.GetParaValue("J_DK2"));
                        else if (w_ThisInt > w_Size_DK2 && w_ThisInt <= w_Size_DK3) w_tag = new clsTag(m_parts.GetParaValue("J_DK3"));
                        else w_tag = new clsTag(m_parts.GetParaValue("J_DK4"));

                        clsCaleInfo w_Info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts
                            , w_tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                        clsSingleJ w_JSingle = new clsSingleJ();
                        w_JSingle.Name = "洞口加筋";
                        w_JSingle.Dia = w_tag.TagJ.Dia;
                        // Example: J_DK2 with 2 bars and "1000*3" gives 6.
                        w_JSingle.Num = w_tag.TagJ.Num * w_Num;
                        w_JSingle.Rate = w_tag.TagJ.Rate;
                        w_JSingle.Class = m_JClass;
                        int w_Len = w_ThisInt + w_L_Out * 2;

                        //无搭接样式
                        if (App.clsFunction.GetJRate(w_JSingle.Rate) == 1)
                            w_JSingle.Code = Project.clsPub.GetJCode("001", w_Len);
                        else w_JSingle.Code = Project.clsPub.GetJCode("000", w_Len);
                        p_JPackage.JCollection.Add(w_JSingle);
                    }
                }
            }
        }

        /// <summary>
        /// 获得过梁、圈梁跨度交叉节点长度W/N
        /// </summary>
        /// <param name="p_Cross">跨度交叉字符串</param>
        /// <returns></returns>
        public int GetCrossLen_WN(string p_Cross)
        {
            if (p_Cross == "") return 0;

            // Sums width*count over "/" entries. Example: "600*2/300" gives 1500, and a blank
            // string gives 0.
            string[] w_arrCrossList = p_Cross.Split('/');
            int w_L = 0;
            for (int i = 0; i < w_arrCrossList.Length; ++i)
            {
                string w_LF = w_arrCrossList[i];
                int w_Num = 1;
                string[] w_arrValue = w_arrCrossList[i].Split('*');
                // Only an entry with exactly two parts splits; "600*2*3" goes to ToInt whole.
                if (w_arrValue.Length == 2)
                {
                    w_LF = w_arrValue[0];
                    w_Num = Project.clsPub.ToInt(w_arrValue[1]);
                }
                int w_WN_Int = Project.clsPub.ToInt(w_LF);
                w_L = w_L + w_WN_Int * w_Num;
            }
            return w_L;
        }

        /// <summary>
        /// 增加箍筋(过梁)
        /// </summary>
        /// <param name="p_JPackage">钢筋容器</param>
        /// <param name="p_tagStr">钢筋参数</param>
        /// <param name="p_Lf">长度表达式</param>
        /// <param name="p_JMKindStr">图形类型</param>
        private void AddGuJ_GL(clsJPackage p_JPackage, string p_tagStr, string p_Lf, string p_JMKindStr)
        {
            // The shape name picks the stirrup layout.
            clsIco w_ico = new clsIco(p_JMKindStr);
            int A = 0;
            int B = 0;
            int C = 0;
            int w_H = Project.clsPub.ToInt(w_ico.GetParaValue("H"));
            int w_H1 = Project.clsPub.ToInt(w_ico.GetParaValue("H1"));
            int w_B = Project.clsPub.ToInt(w_ico.GetParaValue("B"));
            int w_B1 = Project.clsPub.ToInt(w_ico.GetParaValue("B1"));
            int w_B2 = Project.clsPub.ToInt(w_ico.GetParaValue("B2"));
            int w_B3 = Project.clsPub.ToInt(w_ico.GetParaValue("B3"));
            clsTag w_tag = new clsTag(p_tagStr);
            clsTagJ w_tagJ = w_tag.TagJ;
            string w_LengthFunc = "";

            int w_Num = 0;

            //箍筋加密数
            if (w_tagJ.Num > 0)
            {
                w_Num = w_tagJ.Num;
                w_LengthFunc = w_Num.ToString();
            }
            else
            {
                // The stirrup count follows p_Lf, which may be a formula; the count is evaluated
                // from the text.
                w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", p_Lf, w_tagJ.JMSpace);
            }
            // The count is always evaluated from the formula text.
            w_Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_LengthFunc));

            //增加箍筋
            clsSingleJ w_JG = new clsSingleJ();
            w_JG.Name = "箍筋";
            w_JG.Rate = w_tagJ.Rate;
            w_JG.Dia = w_tagJ.Dia;
            w_JG.Num = w_Num;
            w_JG.NumWffs = w_LengthFunc;
            w_JG.Class = m_JClass + "G";

            //箍筋样式2
            if (w_ico.Name == "GL截面样式2")
            {
                // Style 2: main stirrup over B1; the extra J1 stirrup over B1+B2 and H1.
                w_B = w_B1 + w_B2;
                A = Project.clsPub.GetLen_rectangleGuJ(w_B1, m_BHC, w_tagJ);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                w_JG.Code = "300|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //加附加籍筋
                w_JG = new clsSingleJ();
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Name = "箍筋";
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                // The extra stirrup is always counted from p_Lf at the J1 spacing.
                w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", p_Lf, w_tagF.TagJ.JMSpace);
                w_Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_LengthFunc));
                w_JG.Num = w_Num;
                w_JG.NumWffs = w_LengthFunc;
                w_JG.Class = m_JClass + "G";

                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagF.TagJ);
                B = w_H1 - 2 * m_BHC;
                C = w_H1 - 2 * m_BHC;

                w_JG.Code = "210|A=" + A.ToString() + ",B=" + B.ToString() + ",C=" + C.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //箍筋样式3
            else if (w_ico.Name == "GL截面样式3")
            {
                // Style 3: main stirrup over B2; the extra one over B1+B2+B3.
                A = Project.clsPub.GetLen_rectangleGuJ(w_B2, m_BHC, w_tagJ);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                w_JG.Code = "300|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //加附加籍筋
                w_JG = new clsSingleJ();
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Name = "箍筋";
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", p_Lf, w_tagF.TagJ.JMSpace);
                w_Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_LengthFunc));
                w_JG.Num = w_Num;
                w_JG.NumWffs = w_LengthFunc;

                A = w_B1 + w_B2 + w_B3 - 2 * m_BHC;
                B = w_H1 - 2 * m_BHC;
                C = w_H1 - 2 * m_BHC;

                w_JG.Code = "210|A=" + A.ToString() + ",B=" + B.ToString() + ",C=" + C.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //箍筋样式4
            else if (w_ico.Name == "GL截面样式4")
            {
                // Style 4: a straight bar across the width less covers.
                A = w_B - 2 * m_BHC;
                w_JG.Code = "000|A=" + A.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //箍筋样式5
            else if (w_ico.Name == "GL截面样式5")
            {
                // Style 5: the extra stirrup uses code "123".
                w_B = w_B1 + w_B2;

                //箍筋
                A = Project.clsPub.GetLen_rectangleGuJ(w_B1, m_BHC, w_tagJ);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                w_JG.Code = "300|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);

                //加附加籍筋
                w_JG = new clsSingleJ();
                clsTag w_tagF = new clsTag(w_ico.GetParaValue("J1"));
                w_JG.Name = "箍筋";
                w_JG.Rate = w_tagF.TagJ.Rate;
                w_JG.Dia = w_tagF.TagJ.Dia;
                w_LengthFunc = Project.clsPub.GetNumWffs("进位+1", p_Lf, w_tagF.TagJ.JMSpace);
                w_Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(w_LengthFunc));
                w_JG.Num = w_Num;
                w_JG.NumWffs = w_LengthFunc;
                w_JG.Class = m_JClass + "G";

                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagF.TagJ);
                B = w_H1 - 2 * m_BHC;

                w_JG.Code = "123|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }

            //箍筋样式默认值
            else
            {
                // Default: a closed stirrup over B by H.
                A = Project.clsPub.GetLen_rectangleGuJ(w_B, m_BHC, w_tagJ);
                B = Project.clsPub.GetLen_rectangleGuJ(w_H, m_BHC, w_tagJ);
                w_JG.Code = "300|A=" + A.ToString() + ",B=" + B.ToString();
                p_JPackage.JCollection.Add(w_JG);
            }
        }
    }
}
