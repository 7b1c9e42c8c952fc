/*
 * Turns a beam component's parameters and table rows into clsWorkNumPackages of material quantity
 * expressions. GetWorkNumPackages picks a builder by the component's Parts.Name. Four of the
 * builders assemble a PE.Model_J.clsL of spans plus left and right cantilevers and pass it to
 * GetWorkNumPackageFormOneL, which fills one package per beam and per count part. The "纯悬挑梁" and
 * "悬臂梁" builders instead fill packages directly from a single clsCakeL_XT or clsCakeXBL_WN.
 * GetCaleKind_Left and GetCaleKind_Right choose the end rule for each span. GetBLs and SetBLs save
 * and restore BL values around edge-beam packages that overwrite them.
 */
using System;
using System.Windows.Forms;

namespace FenvoRo.L
{
    /// <summary>
    /// 梁工程量计算类
    /// </summary>
    public class clsWorkNum
    {
        /// <summary>
        /// The beam component every builder reads its Parts table and parameters from; it is set
        /// once in the constructor and never replaced afterwards.
        /// </summary>
        private clsL m_L;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_L"></param>
        public clsWorkNum(clsL p_L)
        {
            m_L = p_L;
        }

        /// <summary>
        /// 获取工程量计算结果集
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // Dispatch is by exact match on Parts.Name. "单梁(非平法)" and "单梁-1(非平法)" share one
            // builder, as do the four names on the third branch. A name matching no branch yields
            // an empty package collection rather than an error, so callers simply see no
            // quantities for it.
            if (m_L.Parts.Name == "单梁(非平法)" || m_L.Parts.Name == "单梁-1(非平法)")
            {
                return this.GetWorkNumPackages_DL_FPF();
            }
            else if (m_L.Parts.Name == "纯悬挑梁")
            {
                return this.GetWorkNumPackages_CXT();
            }
            else if (m_L.Parts.Name == "框架梁" || m_L.Parts.Name == "次梁" || m_L.Parts.Name == "连续梁(非平法)" || m_L.Parts.Name == "连续梁-1(非平法)")
            {
                return this.GetWorkNumPackages_L();
            }
            else if (m_L.Parts.Name == "平法梁(多梁连输)")
            {
                return this.GetWorkNumPackages_MuchL();
            }
            else if (m_L.Parts.Name == "平法单梁(多梁连输)")
            {
                return this.GetWorkNumPackages_DL_PF();
            }
            else if (m_L.Parts.Name == "悬臂梁")
            {
                return this.GetWorkNumPackages_XBL();
            }
            else
            {
                PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();
                return workNumPackages;
            }
        }

        /// <summary>
        /// 获取工程量计算结果集(梁)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_L()
        {
            // Builds packages from the single model m_L.L. Its Num parameter may list several
            // counts joined by '+', and each part produces its own package.
            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            // When ToInt yields 0 for FloorNum, one floor is assumed so counts are not multiplied
            // to zero. Example: Num "2" with FloorNum "3" gives PartsNum 6 at the
            // GetWorkNumPackageFormOneL call.
            int floorNum = Project.clsPub.ToInt(m_L.Parts.GetParaValue("FloorNum"));
            if (floorNum == 0) floorNum = 1;

            string partsNum = m_L.Parts.GetParaValue("Num");
            // Example: "2+1B" splits into "2" and "1B". The first part builds a normal package and
            // the second an edge-beam package. A Num without '+' gives a single part.
            string[] strs = partsNum.Split('+');
            for (int j = 0; j < strs.Length; j++)
            {
                string partsName = m_L.Name;
                int _partsNum = Project.clsPub.ToInt(strs[j]);
                // Every part of the split works on this same model. Only the BL values are changed
                // per part, and they are put back before the next part is processed.
                PE.Model_J.clsL _l = m_L.L;
                int[] oldBLs = null;
                // A part ending in "B" or "b" marks an edge beam. The package name gets "(边梁)"
                // appended, and BL is set to 1 on both cantilevers and on each span. The prior
                // values are captured first by GetBLs so that SetBLs can undo the overrides once
                // the package is built.
                if (strs[j].EndsWith("B") || strs[j].EndsWith("b"))
                {
                    int biao = 1;
                    partsName += "(边梁)";
                    oldBLs = GetBLs(_l);
                    _l.XT_Left.BL = biao;
                    _l.XT_Right.BL = biao;
                    for (int k = 0; k < _l.Count; k++)
                    {
                        _l[k].BL = biao;
                    }
                }

                // The count passed on is ToInt of the part, with any suffix still attached,
                // multiplied by floorNum.
                PE.WorkNum.clsWorkNumPackage workNumPackage = this.GetWorkNumPackageFormOneL(_l, partsName, _partsNum * floorNum);
                workNumPackages.Add(workNumPackage);
                // Restoring here keeps an edge-beam part from leaking BL = 1 into the following
                // parts of the same Num string.
                if (oldBLs != null)
                    SetBLs(_l, oldBLs);
            }

            return workNumPackages;
        }

        /// <summary>
        /// 获取工程量计算结果集(平法梁)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_MuchL()
        {
            // H_B is the component-level fallback used wherever a row's BH converts to 0.
            string _HNT_H_B = m_L.Parts.GetParaValue("H_B");
            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");

            int floorNum = Project.clsPub.ToInt(m_L.Parts.GetParaValue("FloorNum"));
            if (floorNum == 0) floorNum = 1;

            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            // Rows form groups. A row whose Code is neither empty nor "*" starts a beam, and the
            // rows after it, up to the next such row, supply its spans and cantilevers. Rows with
            // an empty or "*" Code never start a beam here; they only contribute to the group
            // before them.
            for (int i = 0; i < m_L.Parts.Table.Rows.Count; i++)
            {
                #region 提取梁的原位标注
                string code = m_L.Parts.GetOtherParaValue(i, "Code");
                if (code != "" && code != "*")
                {
                    // The head row's Size supplies b and h for every span of this beam. Example:
                    // "300*600" gives b = 300 and h = 600, while "300" alone gives b = h = 300.
                    string strSize = m_L.Parts.GetOtherParaValue(i, "Size");
                    string[] ws_hs = strSize.Split('*');

                    int b = Project.clsPub.ToInt(ws_hs[0]); //第i原位标注的宽度
                    int h = b;
                    if (ws_hs.Length > 1)   //第i原位标注的高
                        h = Project.clsPub.ToInt(ws_hs[1]);

                    //梯形处理(表示该结兰具有变宽度)
                    int iStart = i;
                    // When the head row has an empty L it serves only as a heading, and span
                    // collection starts at the next row. Otherwise the head row is itself read as
                    // the first member of the group.
                    if (m_L.Parts.GetOtherParaValue(i, "L") == "")
                    {
                        iStart = i + 1;
                    }

                    //梁结构兰信息
                    int _m_bl = 0;
                    // A fresh model for this beam, built from the work's Standard and SavePath.
                    // The rows below add spans to it and set its XT_Left and XT_Right.
                    PE.Model_J.clsL m = new PE.Model_J.clsL(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);
                    for (int j = iStart; j < m_L.Parts.Table.Rows.Count; j++)
                    {
                        string code_gjl = m_L.Parts.GetOtherParaValue(j, "Code");
                        // Stops at the next row that would start another beam. The check j > i
                        // keeps the head row itself from ending the scan.
                        if (j > i && code_gjl != "" && code_gjl != "*")
                        {
                            break;
                        }


                        // Kind selects the row's role: 0 is a span, -1 the left cantilever and -2
                        // the right cantilever. Cantilever rows are used only when their CaleKind
                        // is not "0", and rows of any other Kind are ignored.
                        int kind = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "Kind"));

                        #region 提取一梁段信息----分析原位标注

                        if (kind == 0)
                        {
                            #region 有效原位标注信息
                            _m_bl++;
                            // The span takes its Code from row j, which may be "*" or empty. B and
                            // H always come from the head row, and the row's own Size is kept only
                            // as text in Size.
                            PE.Model_J.clsCakeL cakeL = new PE.Model_J.clsCakeL();
                            cakeL.Code = code_gjl;
                            // The same head-row b and h go to every span of the group; a different
                            // section on a later row reaches the model only through its Size text.
                            cakeL.B = b; cakeL.H = h;
                            cakeL.Size = m_L.Parts.GetOtherParaValue(j, "Size");
                            cakeL.B1 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B1"));
                            cakeL.B2 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B2"));
                            cakeL.B3 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B3"));
                            cakeL.B4 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B4"));
                            //判断连续几跨采用同一原位标注
                            string _l = m_L.Parts.GetOtherParaValue(j, "L");
                            int tmpNum = 0;
                            // L may take the form "expr,count" to repeat one annotation over
                            // several spans. Example: "6000,3" sets L from CalExpression("6000")
                            // and tmpNum to 3. A comma at index 0 is not > 0, so in that case the
                            // whole string goes to CalExpression.
                            int tmpPoit = _l.IndexOf(",", 0);

                            if (tmpPoit > 0)
                            {
                                cakeL.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(_l.Substring(0, tmpPoit)));
                                tmpNum = Project.clsPub.ToInt(_l.Substring(tmpPoit + 1));
                            }
                            else
                                cakeL.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(_l));

                            // BL keeps both the raw text in BL_Str and its ToInt value in BL.
                            cakeL.BL_Str = m_L.Parts.GetOtherParaValue(j, "BL");
                            cakeL.BL = Project.clsPub.ToInt(cakeL.BL_Str);
                            cakeL.BH_Str = m_L.Parts.GetOtherParaValue(j, "BH");
                            // A BH that converts to 0 falls back to the component's H_B; otherwise
                            // the row's text is kept. BH_Str always holds the row's raw text
                            // either way.
                            if (Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "BH")) == 0)
                            {
                                cakeL.BH = _HNT_H_B;
                            }
                            else
                            {
                                cakeL.BH = m_L.Parts.GetOtherParaValue(j, "BH");
                            }
                            cakeL.CrossL = m_L.Parts.GetOtherParaValue(j, "CrossL");
                            cakeL.T_Concrete = m_L.Parts.GetOtherParaValue(j, "T_Concrete");
                            cakeL.T_Template = m_L.Parts.GetOtherParaValue(j, "T_Template");
                            cakeL.DE_Concrete = m_L.Parts.GetOtherParaValue(j, "DE_Concrete");
                            cakeL.DE_Template = m_L.Parts.GetOtherParaValue(j, "DE_Template");
                            // Hc defaults to the component's Hc and is replaced only when the
                            // row's Hc text is non-empty.
                            cakeL.Hc = m_L.Hc;
                            cakeL.JMKind_Str = m_L.Parts.GetOtherParaValue(j, "JMKind_Str");
                            string tmpHc = m_L.Parts.GetOtherParaValue(j, "Hc");
                            if (tmpHc != "")
                                cakeL.Hc = Project.clsPub.ToInt(tmpHc);
                            cakeL.Para_WorkNumCaleKind = m_L.Parts.GetOtherParaValue(j, "CaleKind");
                            cakeL.Cale_JS = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "JS"));
                            // The original span is added once here, and the loop below adds tmpNum
                            // - 1 clones after it, so "6000,3" yields three consecutive spans. A
                            // count of 0 or 1 adds no clones.
                            m.Add(cakeL);
                            //连续几跨
                            if (tmpNum > 1)
                            {
                                for (int k = 2; k <= tmpNum; k++)
                                {
                                    PE.Model_J.clsCakeL tmpL = cakeL.Clone();
                                    m.Add(tmpL);
                                }
                            }
                            #endregion
                        }
                        else if (kind == -1 && m_L.Parts.GetOtherParaValue(j, "CaleKind") != "0")
                        {
                            #region 提取左悬挑信息

                            // A new left cantilever replaces any set by an earlier -1 row in the
                            // same group, so the last such row wins.
                            m.XT_Left = new PE.Model_J.clsCakeL_XT(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);
                            m.XT_Left.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_L.Parts.GetOtherParaValue(j, "L")));
                            //端部梁截面
                            string tmpSizeStr = m_L.Parts.GetOtherParaValue(j, "Size");
                            // With a Size text, the cantilever's B0 and H0 come from splitting it
                            // on '*'. B and H are set only when a '-' divides the text into two
                            // parts and the part after it splits into exactly two pieces on '*'.
                            // Example: "300*600-250*400" gives B = 250 and H = 400. Without a Size
                            // text, B0 and H0 take the head row's b and h.
                            if (tmpSizeStr != "")
                            {
                                string[] ws_hsStr = tmpSizeStr.Split('*');
                                int _b = Project.clsPub.ToInt(ws_hsStr[0]);
                                int _h = _b;
                                if (ws_hsStr.Length > 1)
                                    _h = Project.clsPub.ToInt(ws_hsStr[1]);
                                m.XT_Left.B0 = _b;
                                m.XT_Left.H0 = _h;

                                //悬挑兰截面
                                string[] ss = tmpSizeStr.Split('-');
                                if (ss.Length == 2)
                                {
                                    string[] sss = ss[1].Split('*');
                                    if (sss.Length == 2)
                                    {
                                        m.XT_Left.B = Project.clsPub.ToInt(sss[0]);
                                        m.XT_Left.H = Project.clsPub.ToInt(sss[1]);
                                    }
                                }
                            }
                            else
                            {
                                m.XT_Left.B0 = b;
                                m.XT_Left.H0 = h;
                            }

                            // BL, Cale_JS and both DE values come straight from the row. BH falls
                            // back to H_B when the row's BH converts to 0, as it does for spans.
                            m.XT_Left.BL = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "BL"));
                            // W of the left cantilever is the row's B1 plus B2; the right
                            // cantilever uses B3 plus B4 instead.
                            m.XT_Left.W = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B1")) + Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B2"));
                            if (Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "BH")) == 0)
                            {
                                m.XT_Left.BH = _HNT_H_B;
                            }
                            else
                            {
                                m.XT_Left.BH = m_L.Parts.GetOtherParaValue(j, "BH");
                            }

                            m.XT_Left.Cale_JS = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "JS"));

                            m.XT_Left.DE_Concrete = m_L.Parts.GetOtherParaValue(j, "DE_Concrete");
                            m.XT_Left.DE_Template = m_L.Parts.GetOtherParaValue(j, "DE_Template");

                            #endregion
                        }
                        else if (kind == -2 && m_L.Parts.GetOtherParaValue(j, "CaleKind") != "0")
                        {
                            #region 提取右悬挑信息

                            // Same extraction as for the left cantilever, applied to XT_Right, and
                            // again replacing any earlier -2 row of the group.
                            m.XT_Right = new PE.Model_J.clsCakeL_XT(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);
                            m.XT_Right.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_L.Parts.GetOtherParaValue(j, "L")));
                            //端部梁截面
                            string tmpSizeStr = m_L.Parts.GetOtherParaValue(j, "Size");
                            if (tmpSizeStr != "")
                            {
                                string[] ws_hsStr = tmpSizeStr.Split('*');
                                int _b = Project.clsPub.ToInt(ws_hsStr[0]);
                                int _h = _b;
                                if (ws_hsStr.Length > 1)
                                    _h = Project.clsPub.ToInt(ws_hsStr[1]);
                                m.XT_Right.B0 = _b;
                                m.XT_Right.H0 = _h;

                                //悬挑兰截面
                                string[] ss = tmpSizeStr.Split('-');
                                if (ss.Length == 2)
                                {
                                    string[] sss = ss[1].Split('*');
                                    if (sss.Length == 2)
                                    {
                                        m.XT_Right.B = Project.clsPub.ToInt(sss[0]);
                                        m.XT_Right.H = Project.clsPub.ToInt(sss[1]);
                                    }
                                }
                            }
                            else
                            {
                                m.XT_Right.B0 = b;
                                m.XT_Right.H0 = h;
                            }
                            m.XT_Right.BL = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "BL"));
                            m.XT_Right.W = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B3")) + Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "B4"));
                            if (Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "BH")) == 0)
                            {
                                m.XT_Right.BH = _HNT_H_B;
                            }
                            else
                            {
                                m.XT_Right.BH = m_L.Parts.GetOtherParaValue(j, "BH");
                            }

                            m.XT_Right.Cale_JS = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(j, "JS"));

                            m.XT_Right.DE_Concrete = m_L.Parts.GetOtherParaValue(j, "DE_Concrete");
                            m.XT_Right.DE_Template = m_L.Parts.GetOtherParaValue(j, "DE_Template");

                            #endregion
                        }
                        #endregion
                    }
                    #endregion

                    #region 梯形信息



                    #region 检验并处理原位标注间距不匹配的梁段,处理变截面的梁---根据梯形判断


                    // Post-pass over the collected spans. A span with Code "*" inherits edge
                    // values from its neighbours and, when B or H is 0, the section of an earlier
                    // span. Every other span takes its B3 and B4 from the B1 and B2 of the next
                    // span whose Code is not "*".
                    for (int mark = 0; mark < m.Count; mark++)
                    {
                        // For a "*" span, B1 and B2 are copied from the previous span when that
                        // one is not "*". Failing that, B3 and B4 are copied from the next span
                        // when it is not "*". Only one side is filled per span.
                        if (m[mark].Code == "*")
                        {
                            if (mark > 0 && m[mark - 1].Code != "*")
                            {
                                m[mark].B1 = m[mark - 1].B1;
                                m[mark].B2 = m[mark - 1].B2;
                            }
                            else if (mark < m.Count - 1 && m[mark + 1].Code != "*")
                            {
                                m[mark].B3 = m[mark + 1].B3;
                                m[mark].B4 = m[mark + 1].B4;
                            }
                            else
                            {
                                // A last span whose previous span is also "*" scans backward. The
                                // loop does not stop at the first hit, so the values end up taken
                                // from the lowest-indexed span whose Code is not "*".
                                if (mark == m.Count - 1)
                                {
                                    for (int _k = mark - 1; _k >= 0; _k--)
                                    {
                                        if (m[_k].Code != "*")
                                        {
                                            m[mark].B3 = m[_k].B3;
                                            m[mark].B4 = m[_k].B4;
                                        }
                                    }
                                }
                            }

                            // The same full backward scan applies to B and H, so the earliest
                            // non-"*" span wins. If every earlier span is "*", or this is span 0,
                            // B and H stay 0.
                            if (m[mark].B == 0 || m[mark].H == 0)
                            {
                                for (int _k = mark - 1; _k >= 0; _k--)
                                {
                                    if (m[_k].Code != "*")
                                    {
                                        m[mark].B = m[_k].B;
                                        m[mark].H = m[_k].H;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // a starts equal to mark and moves to the next non-"*" span. If none
                            // exists, mark < a is false and B3/B4 keep their row values. Example:
                            // span codes "KL1", "*", "KL2" give span 0 the B1/B2 of span 2.
                            int a = mark;
                            int c = mark + 1;
                            for (int mmm = c; mmm < m.Count; mmm++)
                            {
                                if (m[mmm].Code != "*")
                                {
                                    a = mmm;
                                    break;
                                }
                            }
                            if (mark < a)
                            {
                                m[mark].B3 = m[a].B1;
                                m[mark].B4 = m[a].B2;
                            }
                        }
                    }

                    // Cantilevers without their own B take the section of the nearest end span:
                    // the left from span 0, the right from the last span. Hc is always taken from
                    // those end spans. The whole block is skipped when the group produced no
                    // spans.
                    if (m.Count > 0)
                    {
                        if (m.XT_Left.B == 0)
                        {
                            m.XT_Left.B = m[0].B;
                            m.XT_Left.H = m[0].H;
                        }
                        m.XT_Left.Hc = m[0].Hc;
                        if (m.XT_Right.B == 0)
                        {
                            m.XT_Right.B = m[m.Count - 1].B;
                            m.XT_Right.H = m[m.Count - 1].H;
                        }
                        m.XT_Right.Hc = m[m.Count - 1].Hc;
                    }

                    #endregion

                    // Counts for this beam come from the head row's Num, with the same '+' and "B"
                    // suffix handling as in GetWorkNumPackages_L. The package name is the head
                    // row's Code.
                    string partsName = m_L.Parts.GetOtherParaValue(i, "Num");
                    string[] strs = partsName.Split('+');
                    for (int idx = 0; idx < strs.Length; idx++)
                    {
                        int _partsNum = Project.clsPub.ToInt(strs[idx]);
                        String _name = code;
                        int[] oldBLs = null;
                        if (strs[idx].EndsWith("B") || strs[idx].EndsWith("b"))
                        {
                            int tmpa = 1;

                            _name += "(边梁)";
                            oldBLs = GetBLs(m);
                            m.XT_Left.BL = tmpa;
                            m.XT_Right.BL = tmpa;
                            for (int k = 0; k < m.Count; k++)
                            {
                                m[k].BL = tmpa;
                            }
                        }
                        // floorNum multiplies each count here as well. The BL values overwritten
                        // for an edge-beam part are restored right after, so the next part sees
                        // the row values again.
                        PE.WorkNum.clsWorkNumPackage workNumPackage = this.GetWorkNumPackageFormOneL(m, _name, _partsNum * floorNum);
                        workNumPackages.Add(workNumPackage);
                        if (oldBLs != null)
                            SetBLs(m, oldBLs);
                    }
                    #endregion

                }
            }

            return workNumPackages;
        }

        /// <summary>
        /// 获取工程量计算结果集(平法单梁连输)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DL_PF()
        {
            string _HNT_H_B = m_L.Parts.GetParaValue("H_B");
            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");

            int floorNum = Project.clsPub.ToInt(m_L.Parts.GetParaValue("FloorNum"));
            if (floorNum == 0) floorNum = 1;

            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < m_L.Parts.Table.Rows.Count; i++)
            {
                #region 提取梁的原位标注
                // Every row becomes its own one-span beam, including rows with an empty or "*"
                // Code. No cantilever rows are read, so XT_Left and XT_Right stay as the clsL
                // constructor leaves them.
                string code = m_L.Parts.GetOtherParaValue(i, "Code");
                string strSize = m_L.Parts.GetOtherParaValue(i, "Size");
                string[] ws_hs = strSize.Split('*');

                // Size splits as in GetWorkNumPackages_MuchL: "250*500" gives b = 250 and h = 500,
                // and a single number serves for both.
                int b = Project.clsPub.ToInt(ws_hs[0]); //第i原位标注的宽度
                int h = b;
                if (ws_hs.Length > 1)   //第i原位标注的高
                    h = Project.clsPub.ToInt(ws_hs[1]);

                //梁结构兰信息
                #region 提取一梁段信息----分析原位标注
                PE.Model_J.clsL m = new PE.Model_J.clsL(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);

                // The single span takes b and h from its own row, and its Code is left unset; the
                // row's Code is used only as the package name.
                PE.Model_J.clsCakeL cakeL = new PE.Model_J.clsCakeL();
                cakeL.B = b; cakeL.H = h;
                cakeL.Size = m_L.Parts.GetOtherParaValue(i, "Size");
                cakeL.B1 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "B1"));
                cakeL.B2 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "B2"));
                cakeL.B3 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "B3"));
                cakeL.B4 = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "B4"));
                string _l = m_L.Parts.GetOtherParaValue(i, "L");
                // Unlike the multi-span form, L here has no ",count" repeat syntax; the whole text
                // is passed to CalExpression.
                cakeL.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(_l));
                cakeL.BL_Str = m_L.Parts.GetOtherParaValue(i, "BL");
                cakeL.BL = Project.clsPub.ToInt(cakeL.BL_Str);
                cakeL.BH_Str = m_L.Parts.GetOtherParaValue(i, "BH");
                if (Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "BH")) == 0)
                {
                    cakeL.BH = _HNT_H_B;
                }
                else
                {
                    cakeL.BH = m_L.Parts.GetOtherParaValue(i, "BH");
                }
                cakeL.CrossL = m_L.Parts.GetOtherParaValue(i, "CrossL");
                cakeL.T_Concrete = m_L.Parts.GetOtherParaValue(i, "T_Concrete");
                cakeL.T_Template = m_L.Parts.GetOtherParaValue(i, "T_Template");
                cakeL.DE_Concrete = m_L.Parts.GetOtherParaValue(i, "DE_Concrete");
                cakeL.DE_Template = m_L.Parts.GetOtherParaValue(i, "DE_Template");
                cakeL.Hc = m_L.Hc;
                cakeL.JMKind_Str = m_L.Parts.GetOtherParaValue(i, "JMKind_Str");
                string tmpHc = m_L.Parts.GetOtherParaValue(i, "Hc");
                if (tmpHc != "")
                    cakeL.Hc = Project.clsPub.ToInt(tmpHc);
                cakeL.Para_WorkNumCaleKind = m_L.Parts.GetOtherParaValue(i, "CaleKind");
                cakeL.Cale_JS = Project.clsPub.ToInt(m_L.Parts.GetOtherParaValue(i, "JS"));
                m.Add(cakeL);

                #endregion

                #region 提取梁的工程量计算信息
                // Num is split on '+', and parts ending in "B" or "b" become edge-beam packages
                // with BL forced to 1 and restored afterwards, as in the other two '+'-aware
                // builders.
                string partsName = m_L.Parts.GetOtherParaValue(i, "Num");
                string[] strs = partsName.Split('+');
                for (int j = 0; j < strs.Length; j++)
                {
                    int _partsNum = Project.clsPub.ToInt(strs[j]);
                    String _name = code;
                    int[] oldBLs = null;

                    if (strs[j].EndsWith("B") || strs[j].EndsWith("b"))
                    {
                        int biao = 1;

                        _name += "(边梁)";
                        oldBLs = GetBLs(m);
                        m.XT_Left.BL = biao;
                        m.XT_Right.BL = biao;
                        for (int k = 0; k < m.Count; k++)
                        {
                            m[k].BL = biao;
                        }
                    }
                    PE.WorkNum.clsWorkNumPackage workNumPackage = this.GetWorkNumPackageFormOneL(m, _name, _partsNum * floorNum);
                    workNumPackages.Add(workNumPackage);
                    if (oldBLs != null)
                        SetBLs(m, oldBLs);
                }

                #endregion
                #endregion

            }

            return workNumPackages;
        }

        /// <summary>
        /// The BL values of p_L: the left cantilever, the right cantilever, then each span.
        /// </summary>
        private static int[] GetBLs(PE.Model_J.clsL p_L)
        {
            // The layout is fixed: index 0 holds the left cantilever, index 1 the right, and index
            // k + 2 holds span k. Example: a model with 3 spans gives an array of 5.
            int[] bls = new int[p_L.Count + 2];
            bls[0] = p_L.XT_Left.BL;
            bls[1] = p_L.XT_Right.BL;
            for (int k = 0; k < p_L.Count; k++)
            {
                bls[k + 2] = p_L[k].BL;
            }
            return bls;
        }

        /// <summary>
        /// Puts back BL values taken by GetBLs.
        /// </summary>
        private static void SetBLs(PE.Model_J.clsL p_L, int[] p_BLs)
        {
            // Expects an array from GetBLs taken on the same model with the same span count; span
            // k is read back from index k + 2.
            p_L.XT_Left.BL = p_BLs[0];
            p_L.XT_Right.BL = p_BLs[1];
            for (int k = 0; k < p_L.Count; k++)
            {
                p_L[k].BL = p_BLs[k + 2];
            }
        }

        /// <summary>
        /// 获取工程量(一段梁)
        /// </summary>
        /// <param name="p_L">梁体</param>
        /// <param name="p_name">梁段名称</param>
        /// <param name="p_num">梁段个数</param>
        /// <returns></returns>
        private PE.WorkNum.clsWorkNumPackage GetWorkNumPackageFormOneL(PE.Model_J.clsL p_L, string p_name, int p_num)
        {
            // One flag per span index, set once the span has been placed in an HNT package. This
            // makes a span count only once even when several HNT packages exist. The array is
            // sized for span indexes 0 to 49.
            int[] concreteFlags = new int[50];
            // The same per-span flags for MB packages, with one row per WffsKind: 0 for "All", 1
            // for "Side" and 2 for "Blow".
            int[,] mbFlags = new int[3, 50];

            // flag_WXLHNT marks the left cantilever as already placed in an HNT package.
            // flag_WXLMB is set and tested only in the HNT branch, as the guard for the right
            // cantilever.
            int flag_WXLHNT = 0;
            int flag_WXLMB = 0;
            // Per-WffsKind flags that let each cantilever enter only one MB package of each kind;
            // SideB serves the left cantilever and RightB the right.
            int[] flag_WXLMBSideB = new int[3];
            int[] flag_WXLMBRightB = new int[3];

            // WorkNumSetup lists the material packages. AddMatePackage builds them in order, and
            // their Code values drive the branches below.
            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();
            workNumPackage.PartsName = p_name;
            workNumPackage.PartsNum = p_num;
            workNumPackage.AddMatePackage(_MB_H);

            //组装梁工程量参数
            workNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_L.Parts.Name);
            // The parameters are defined by the component's Parts.Name and carry the same count as
            // the package.
            workNumPackage.WorkNumPara.PartsNum = p_num;

            // An enabled HNT_TY package makes the HNT and JSJ branches leave the cantilevers out.
            // An enabled MB_TY package does the same for the MB and MBCG branches.
            bool HNTWXLEnable = false;   //悬挑混凝土是否单独计算
            bool MBWXLEnable = false;   //悬挑模板是否单独计算
            for (int i = 0; i < workNumPackage.MateCount; i++)
            {
                if (workNumPackage.GetMatePackage(i).Code == "HNT_TY")
                {
                    if (workNumPackage.GetMatePackage(i).Enable == true)
                        HNTWXLEnable = true;
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB_TY")
                {
                    if (workNumPackage.GetMatePackage(i).Enable == true)
                        MBWXLEnable = true;
                }
            }

            #region 小工程量累加
            // Each parameter sums the values of every span plus each cantilever whose L is above
            // 0; a cantilever with L = 0 adds nothing.
            for (int i = 0; i < workNumPackage.WorkNumPara.Count; i++)
            {
                for (int j = 0; j < p_L.Count; j++)
                {
                    workNumPackage.WorkNumPara[i].AddValue(p_L[j].GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
                }

                if (p_L.XT_Left.L > 0)
                {
                    workNumPackage.WorkNumPara[i].AddValue(p_L.XT_Left.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
                }

                if (p_L.XT_Right.L > 0)
                {
                    workNumPackage.WorkNumPara[i].AddValue(p_L.XT_Right.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
                }
            }
            #endregion

            #region 在砼包的下面按规格添加砼包记录

            #region 在砼包的下面按规格添加砼包记录
            //提取梁结构块中所有的定额编号至材料包记录中
            for (int i = 0; i < p_L.Count; i++)
            {
                // A span with its own DE_Concrete needs an HNT package with that DE. SameIndex
                // ends on the last HNT package in the list. If none has the DE, a copy of that
                // package with the new DE is inserted right after it. With no HNT package at all,
                // SameIndex stays 0 and package 0 is copied.
                if (p_L[i].DE_Concrete != "")
                {
                    string curDe = p_L[i].DE_Concrete;
                    int flagConTypeSame = 0;
                    int SameIndex = 0;

                    for (int j = 0; j < workNumPackage.MateCount; j++)
                    {
                        if (workNumPackage.GetMatePackage(j).Code == "HNT")
                        {
                            SameIndex = j;
                            if (workNumPackage.GetMatePackage(j).DE == curDe)
                            {
                                flagConTypeSame = 1;
                            }
                        }
                    }
                    // Example: one HNT package with an empty DE and spans with DE "A", "A" and
                    // "B". The first "A" inserts an HNT copy with DE "A", the second finds it, and
                    // "B" inserts another copy after the "A" one. Each search rereads MateCount,
                    // so earlier insertions are seen.
                    if (flagConTypeSame == 0)
                    {
                        //需要追加砼包子项
                        PE.WorkNum.clsMatePackage tmpM = new PE.WorkNum.clsMatePackage();
                        tmpM.Code = workNumPackage.GetMatePackage(SameIndex).Code;
                        tmpM.Name = workNumPackage.GetMatePackage(SameIndex).Name;
                        tmpM.Num = workNumPackage.GetMatePackage(SameIndex).Num;
                        tmpM.Part = workNumPackage.GetMatePackage(SameIndex).Part;
                        tmpM.Unit = workNumPackage.GetMatePackage(SameIndex).Unit;
                        tmpM.DE = curDe;
                        workNumPackage.InsertMatePackage(SameIndex + 1, tmpM);
                    }
                }

                // Templates work the same way but match only enabled MB, MB_D or MB_C packages.
                // The copy is inserted after the last of those, whichever of the three codes it
                // has.
                if (p_L[i].DE_Template != "")
                {
                    string curDe = p_L[i].DE_Template;
                    int flagConTypeSame = 0;
                    int SameIndex = 0;

                    for (int j = 0; j < workNumPackage.MateCount; j++)
                    {
                        string tmpCode = workNumPackage.GetMatePackage(j).Code;
                        if ((tmpCode == "MB" || tmpCode == "MB_D" || tmpCode == "MB_C") && workNumPackage.GetMatePackage(j).Enable == true)
                        {
                            SameIndex = j;
                            if (workNumPackage.GetMatePackage(j).DE == curDe)
                            {
                                flagConTypeSame = 1;
                            }
                        }
                    }
                    if (flagConTypeSame == 0)
                    {
                        //需要追加模板包子项
                        PE.WorkNum.clsMatePackage tmpM = new PE.WorkNum.clsMatePackage();
                        tmpM.Code = workNumPackage.GetMatePackage(SameIndex).Code;
                        tmpM.Name = workNumPackage.GetMatePackage(SameIndex).Name;
                        tmpM.Num = workNumPackage.GetMatePackage(SameIndex).Num;
                        tmpM.Part = workNumPackage.GetMatePackage(SameIndex).Part;
                        tmpM.Unit = workNumPackage.GetMatePackage(SameIndex).Unit;
                        tmpM.DE = curDe;
                        workNumPackage.InsertMatePackage(SameIndex + 1, tmpM);
                    }
                }
            }
            #endregion

            //如果悬挑单独计算，则计算结果不包含悬挑跨的部分
            for (int i = 0; i < workNumPackage.MateCount; i++)
            {
                #region 按梁结构块计算
                // Package order matters here. Spans whose DE_Concrete is empty are accepted by any
                // HNT package, so they land in the first HNT package listed, and concreteFlags
                // keeps them out of the copies after it.
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    // The component's ConcreteTab is prefixed to the name of each HNT package,
                    // including any inserted copies.
                    workNumPackage.GetMatePackage(i).Name = m_L.ConcreteTab + workNumPackage.GetMatePackage(i).Name;

                    for (int j = 0; j < p_L.Count; j++)
                    {
                        int enableFlag = 1;
                        // A span with a DE is accepted only by the package with that same DE.
                        // Example: a span with DE "A" is rejected by an HNT package whose DE is
                        // "".
                        if (p_L[j].DE_Concrete != "")
                        {
                            if (p_L[j].DE_Concrete != workNumPackage.GetMatePackage(i).DE)
                            {
                                enableFlag = 0;
                            }
                        }

                        if (enableFlag == 1 && concreteFlags[j] == 0)
                        {
                            concreteFlags[j] = 1;
                            // The end rules for this span combine the package's CaleKind with the
                            // span's own CaleKind code. The volume expression from GetWffs_V is
                            // recorded under a label such as "1跨" for span index 0.
                            string caleKind_Left = GetCaleKind_Left(workNumPackage.GetMatePackage(i).CaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                            string caleKind_Right = GetCaleKind_Right(workNumPackage.GetMatePackage(i).CaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                            string str_tmp = p_L[j].GetWffs_V(caleKind_Left, caleKind_Right);
                            string time = (j + 1) + "跨";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }

                    }
                    // The left cantilever goes into the first HNT package that accepts it by DE,
                    // but only when its L is above 0, CalcWorkNum is 1 and HNT_TY is not enabled.
                    if (p_L.XT_Left.L > 0 && HNTWXLEnable == false)
                    {
                        if (p_L.XT_Left.CalcWorkNum == 1)
                        {
                            int enableFlag = 1;
                            // Once the left cantilever has been placed, later HNT packages skip it
                            // regardless of DE.
                            if (flag_WXLHNT == 1)
                            {
                                enableFlag = 0;
                            }
                            else
                            {
                                if (p_L.XT_Left.DE_Concrete != "")
                                {
                                    if (p_L.XT_Left.DE_Concrete != workNumPackage.GetMatePackage(i).DE)
                                    {
                                        enableFlag = 0;
                                    }
                                }
                            }
                            if (enableFlag == 1)
                            {
                                string time = "左悬挑";
                                PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_V(), time);
                                workNumPackage.GetMatePackage(i).AddWffs(wffs);
                                flag_WXLHNT = 1;
                            }
                        }
                    }
                    // The right cantilever follows the same rules, with flag_WXLMB as its
                    // once-only guard.
                    if (p_L.XT_Right.L > 0 && HNTWXLEnable == false)
                    {
                        if (p_L.XT_Right.CalcWorkNum == 1)
                        {
                            int enableFlag = 1;
                            if (flag_WXLMB == 1)
                            {
                                enableFlag = 0;
                            }
                            else
                            {
                                if (p_L.XT_Right.DE_Concrete != "")
                                {
                                    if (p_L.XT_Right.DE_Concrete != workNumPackage.GetMatePackage(i).DE)
                                    {
                                        enableFlag = 0;
                                    }
                                }
                            }
                            if (enableFlag == 1)
                            {
                                string time = "右悬挑";
                                PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_V(), time);
                                workNumPackage.GetMatePackage(i).AddWffs(wffs);
                                flag_WXLMB = 1;
                            }
                        }
                    }

                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }
                #endregion

                #region 按模板计算
                else if ((workNumPackage.GetMatePackage(i).Code == "MB" || workNumPackage.GetMatePackage(i).Code == "MB_C" || workNumPackage.GetMatePackage(i).Code == "MB_D") && workNumPackage.GetMatePackage(i).Enable == true)
                {
                    // The MB code selects which part GetWffs_M reports: "All" for MB, "Side" for
                    // MB_C and "Blow" for MB_D. It also selects index 0, 1 or 2 into the flag
                    // arrays.
                    string WffsKind = "All";
                    int WffsIndex = 0;

                    if (workNumPackage.GetMatePackage(i).Code == "MB_C")
                    {
                        WffsKind = "Side";
                        WffsIndex = 1;
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "MB_D")
                    {
                        WffsKind = "Blow";
                        WffsIndex = 2;
                    }

                    for (int j = 0; j < p_L.Count; j++)
                    {
                        int enableFlag = 1;
                        if (p_L[j].DE_Template != "")
                        {
                            if (p_L[j].DE_Template != workNumPackage.GetMatePackage(i).DE)
                            {
                                enableFlag = 0;
                            }
                        }

                        // A span enters only one package per WffsKind. An enabled MB package and
                        // an MB_C package can both receive it, but two MB_C packages that both
                        // accept it by DE cannot.
                        if (enableFlag == 1 && mbFlags[WffsIndex, j] == 0)
                        {
                            string caleKind_Left = GetCaleKind_Left(workNumPackage.GetMatePackage(i).CaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                            string caleKind_Right = GetCaleKind_Right(workNumPackage.GetMatePackage(i).CaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                            string str_tmp = p_L[j].GetWffs_M(caleKind_Left, caleKind_Right, WffsKind);
                            string time = (j + 1) + "跨";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                            mbFlags[WffsIndex, j] = 1;
                        }
                    }

                    // Cantilever entries are added here only when MB_TY is not enabled.
                    // flag_WXLMBSideB and flag_WXLMBRightB keep each cantilever to one package per
                    // WffsKind.
                    if (p_L.XT_Left.L > 0 && MBWXLEnable == false)
                    {
                        if (p_L.XT_Left.CalcWorkNum == 1)
                        {
                            int enableFlag = 1;
                            if (flag_WXLMBSideB[WffsIndex] == 1)
                            {
                                enableFlag = 0;
                            }
                            else
                            {
                                if (p_L.XT_Left.DE_Template != "")
                                {
                                    if (p_L.XT_Left.DE_Template != workNumPackage.GetMatePackage(i).DE)
                                    {
                                        enableFlag = 0;
                                    }
                                }
                            }
                            if (enableFlag == 1)
                            {
                                string time = "左悬挑";
                                PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_M(WffsKind), time);
                                workNumPackage.GetMatePackage(i).AddWffs(wffs);
                                flag_WXLMBSideB[WffsIndex] = 1;
                            }
                        }
                    }
                    if (p_L.XT_Right.L > 0 && MBWXLEnable == false)
                    {
                        if (p_L.XT_Right.CalcWorkNum == 1)
                        {
                            int enableFlag = 1;
                            if (flag_WXLMBRightB[WffsIndex] == 1)
                            {
                                enableFlag = 0;
                            }
                            else
                            {
                                if (p_L.XT_Right.DE_Template != "")
                                {
                                    if (p_L.XT_Right.DE_Template != workNumPackage.GetMatePackage(i).DE)
                                    {
                                        enableFlag = 0;
                                    }
                                }
                            }
                            if (enableFlag == 1)
                            {
                                string time = "右悬挑";
                                PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_M(WffsKind), time);
                                workNumPackage.GetMatePackage(i).AddWffs(wffs);
                                flag_WXLMBRightB[WffsIndex] = 1;
                            }
                        }
                    }

                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }
                #endregion

                #region 按模板超高计算
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    // The package's own CaleKind goes to GetWffs_M_Superhigh. The span end rules,
                    // however, are derived from the MB package's CaleKind, so the MBCG ends follow
                    // the MB rule.
                    string curCaleKind = workNumPackage.GetMatePackage(i).CaleKind;
                    string MBCaleKind = workNumPackage.GetMateCaleKind("MB");

                    for (int j = 0; j < p_L.Count; j++)
                    {
                        string caleKind_Left = GetCaleKind_Left(MBCaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                        string caleKind_Right = GetCaleKind_Right(MBCaleKind, p_L[j].Para_WorkNumCaleKind, j, p_L.Count);
                        string str_tmp = p_L[j].GetWffs_M_Superhigh(curCaleKind, caleKind_Left, caleKind_Right);
                        // Spans for which GetWffs_M_Superhigh returns an empty string are skipped.
                        // The cantilevers are added without that check and without once-only
                        // flags.
                        if (str_tmp != "")
                        {
                            string time = (j + 1) + "跨";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }
                    }
                    if (p_L.XT_Left.L > 0 && MBWXLEnable == false)
                    {
                        if (p_L.XT_Left.CalcWorkNum == 1)
                        {
                            string time = "左悬挑";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_M_Superhigh(curCaleKind), time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }
                    }
                    if (p_L.XT_Right.L > 0 && MBWXLEnable == false)
                    {
                        if (p_L.XT_Right.CalcWorkNum == 1)
                        {
                            string time = "右悬挑";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_M_Superhigh(curCaleKind), time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }
                    }
                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }
                #endregion

                #region 按梁计算脚手架
                else if (workNumPackage.GetMatePackage(i).Code == "JSJ")
                {
                    // js records whether any span or cantilever forced JSJ with Cale_JS = 1. If
                    // so, the package is enabled after the loop even when it started disabled.
                    int js = 0;

                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    for (int j = 0; j < p_L.Count; j++)
                    {
                        // Spans with CaleKind "0" get no JSJ entry. Otherwise the package's Enable
                        // gives the default, Cale_JS = -1 turns the span off and Cale_JS = 1 turns
                        // it on. Example: a disabled package with one span at Cale_JS 1 still gets
                        // that span and ends enabled.
                        if (p_L[j].Para_WorkNumCaleKind != "0")
                        {
                            int flagB = 0;
                            if (tmp2.Enable == true)
                                flagB = 1;
                            if (p_L[j].Cale_JS == -1)
                            {
                                flagB = 0;
                            }
                            else if (p_L[j].Cale_JS == 1)
                            {
                                flagB = 1;
                                js = 1;
                            }
                            if (flagB == 1)
                            {
                                string str_tmp = p_L[j].GetWffs_Staging(workNumPackage.GetMatePackage(i).CaleKind);
                                string time = (j + 1) + "跨";
                                PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                                workNumPackage.GetMatePackage(i).AddWffs(wffs);
                            }
                        }
                    }

                    // A cantilever needs L above 0, CalcWorkNum 1 and a Cale_JS other than -1, and
                    // HNT_TY must not be enabled. The Enable default and the Cale_JS = 1 override
                    // then apply as for spans.
                    if (p_L.XT_Left.L > 0 && HNTWXLEnable == false && p_L.XT_Left.CalcWorkNum == 1 && p_L.XT_Left.Cale_JS != -1)
                    {
                        int flagB = 0;
                        if (tmp2.Enable == true)
                            flagB = 1;
                        if (p_L.XT_Left.Cale_JS == 1)
                        {
                            flagB = 1;
                            js = 1;
                        }
                        if (flagB == 1)
                        {
                            string time = "左悬挑";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_Staging(workNumPackage.GetMatePackage(i).CaleKind), time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }
                    }
                    if (p_L.XT_Right.L > 0 && HNTWXLEnable == false && p_L.XT_Right.CalcWorkNum == 1 && p_L.XT_Right.Cale_JS != -1)
                    {
                        int flagB = 0;
                        if (tmp2.Enable == true)
                            flagB = 1;
                        if (p_L.XT_Right.Cale_JS == 1)
                        {
                            flagB = 1;
                            js = 1;
                        }
                        if (flagB == 1)
                        {
                            string time = "右悬挑";
                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_Staging(workNumPackage.GetMatePackage(i).CaleKind), time);
                            workNumPackage.GetMatePackage(i).AddWffs(wffs);
                        }
                    }
                    tmp2 = workNumPackage.GetMatePackage(i);
                    if (js == 1)
                    {
                        tmp2.Enable = true;
                    }
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }

                #endregion

                #region 计算悬挑兰混凝土量
                else if (workNumPackage.GetMatePackage(i).Code == "HNT_TY")
                {
                    // HNT_TY and MB_TY collect only the cantilevers with L above 0, without
                    // checking CalcWorkNum, DE or their own Enable, and spans never reach them.
                    // Their Enable flags only decide, through HNTWXLEnable and MBWXLEnable,
                    // whether the HNT and MB branches leave the cantilevers out.
                    workNumPackage.GetMatePackage(i).Name = m_L.ConcreteTab + workNumPackage.GetMatePackage(i).Name;
                    if (p_L.XT_Left.L > 0)
                    {
                        string time = "左悬挑";
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_V(), time);
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    if (p_L.XT_Right.L > 0)
                    {
                        string time = "右悬挑";
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_V(), time);
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB_TY")
                {
                    // MB_TY always reports the "All" kind from GetWffs_M.
                    if (p_L.XT_Left.L > 0)
                    {
                        string time = "左悬挑";
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Left.GetWffs_M("All"), time);
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    if (p_L.XT_Right.L > 0)
                    {
                        string time = "右悬挑";
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(p_L.XT_Right.GetWffs_M("All"), time);
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    PE.WorkNum.clsMatePackage tmp2 = workNumPackage.GetMatePackage(i);
                    tmp2 = Project.clsCaleWorkNum.GetMatePackageByGroup(tmp2);
                }
                #endregion 

                #region 计算其它
                else
                {
                    // Codes not handled above are computed by CaleOtherWorkNum from the package
                    // and the index i alone.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i);
                }
                #endregion
            }
            #endregion

            return workNumPackage;
        }

        /// <summary>
        /// 获取左侧计算方式
        /// </summary>
        /// <param name="p_DefaultCaleKind"></param>
        /// <param name="p_CurDefineCaleKind"></param>
        /// <param name="p_index"></param>
        /// <param name="p_Count"></param>
        /// <returns></returns>
        private string GetCaleKind_Left(string p_DefaultCaleKind, string p_CurDefineCaleKind, int p_index, int p_Count)
        {
            // Starts from the package's default. "至外边" is kept only on the left of the first span,
            // and later spans fall back to "轴线" on their left side. Example: 3 spans with default
            // "至外边" and no span code give left rules "至外边", "轴线", "轴线".
            string caleKind = p_DefaultCaleKind;
            if (p_DefaultCaleKind == "至外边")
            {
                if (p_index > 0)
                    caleKind = "轴线";
            }

            if (p_CurDefineCaleKind != "")
            {
                // A one-character span code sets the left side of every span except the last of
                // several. A one-span beam takes it, because index 0 is tested first.
                if (p_CurDefineCaleKind.Length == 1)
                {
                    if (p_index == 0)
                    {
                        caleKind = GetCaleKindByCode(p_CurDefineCaleKind);
                    }
                    else if (p_index == p_Count - 1)
                    {
                        //末跨左侧保持默认计算方式
                    }
                    else
                    {
                        caleKind = GetCaleKindByCode(p_CurDefineCaleKind);
                    }
                }
                else if (p_CurDefineCaleKind.Length > 1)
                {
                    // A code of two or more characters gives its first character to the left side;
                    // for example, "21" gives "轴线" on the left.
                    string tmpStr = p_CurDefineCaleKind.Substring(0, 1);
                    caleKind = GetCaleKindByCode(tmpStr);
                }
            }

            return caleKind;
        }

        /// <summary>
        /// 获取右侧计算方式
        /// </summary>
        /// <param name="p_DefaultCaleKind"></param>
        /// <param name="p_CurDefineCaleKind"></param>
        /// <param name="p_index"></param>
        /// <param name="p_Count"></param>
        /// <returns></returns>
        private string GetCaleKind_Right(string p_DefaultCaleKind, string p_CurDefineCaleKind, int p_index, int p_Count)
        {
            // Mirror of the left rule: "至外边" is kept only on the right of the last span, and every
            // earlier span switches to "轴线" on its right side.
            string caleKind = p_DefaultCaleKind;
            if (p_DefaultCaleKind == "至外边")
            {
                if (p_index < p_Count - 1)
                    caleKind = "轴线";
            }

            if (p_CurDefineCaleKind != "")
            {
                if (p_CurDefineCaleKind.Length == 1)
                {
                    // A one-character code applies to the right side of a single span and of every
                    // span except the first of several, which keeps the default. Example: 3 spans
                    // with default "净长" and code "2" give right rules "净长", "轴线", "轴线".
                    if (p_index == 0 && p_index == p_Count - 1)
                    {
                        caleKind = GetCaleKindByCode(p_CurDefineCaleKind);
                    }
                    else if (p_index == 0 && p_Count > 1)
                    {
                        //首跨右侧保持默认计算方式
                    }
                    else if (p_index == p_Count - 1)
                    {
                        caleKind = GetCaleKindByCode(p_CurDefineCaleKind);
                    }
                    else
                    {
                        caleKind = GetCaleKindByCode(p_CurDefineCaleKind);
                    }
                }
                else if (p_CurDefineCaleKind.Length > 1)
                {
                    // A longer code gives its second character to the right side; for example,
                    // "21" gives "净长". Characters after the second are ignored on both sides.
                    string tmpStr = p_CurDefineCaleKind.Substring(1, 1);
                    caleKind = GetCaleKindByCode(tmpStr);
                }
            }

            return caleKind;
        }

        /// <summary>
        /// Maps one code character: "0" to "不计算", "1" to "净长", "2" to "轴线" and "3" to "至外边". Any
        /// other character falls back to "净长".
        /// </summary>
        private string GetCaleKindByCode(string p_code)
        {
            string str = "净长";
            if (p_code == "0")
                str = "不计算";
            else if (p_code == "1")
                str = "净长";
            else if (p_code == "2")
                str = "轴线";
            else if (p_code == "3")
                str = "至外边";
            return str;
        }

        /// <summary>
        /// 获取工程量计算结果集(单梁--非平法)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DL_FPF()
        {
            // Each table row is an independent single-span beam with optional cantilevers. Unlike
            // the '+'-aware builders, Num is read as a plain count and there is no edge-beam
            // suffix.
            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");

            int floorNum = Project.clsPub.ToInt(m_L.Parts.GetParaValue("FloorNum"));
            if (floorNum == 0) floorNum = 1;

            PE.Parts.clsParts _Parts = m_L.Parts;

            // The floor height is read once for the component's floor and becomes the default Hc
            // for every row; a non-empty row Hc overrides it.
            int floorHeight = _Parts.Work.GetFloorHeightByFloorCode(_Parts.GetFloorCode());

            string _HNT_H_B = _Parts.GetParaValue("H_B");

            int _Num = _Parts.Table.Rows.Count;

            //逐根获取梁的工程量包
            for (int index_L = 0; index_L < _Num; index_L++)
            {
                #region 提取梁的工程量计算信息                
                string partsName = _Parts.GetOtherParaValue(index_L, "Name");
                // partsNum is ToInt of the row's Num with no zero check, and it is multiplied by
                // floorNum when the package is built.
                int partsNum = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "Num"));

                #region 提取一梁段信息----分析原位标注

                PE.Model_J.clsL m = new PE.Model_J.clsL(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);

                PE.Model_J.clsCakeL cakeL = new PE.Model_J.clsCakeL();
                cakeL.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(_Parts.GetOtherParaValue(index_L, "L")));
                cakeL.B1 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B1"));
                cakeL.B2 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B2"));
                cakeL.B3 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B3"));
                cakeL.B4 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B4"));
                // B and H are read directly from their own columns here, not split out of a Size
                // text.
                cakeL.B = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B"));
                cakeL.H = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "H"));
                cakeL.BH_Str = _Parts.GetOtherParaValue(index_L, "BH");
                if (Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "BH")) == 0)
                {
                    cakeL.BH = _HNT_H_B;
                }
                else
                {
                    cakeL.BH = _Parts.GetOtherParaValue(index_L, "BH");
                }
                cakeL.BL_Str = _Parts.GetOtherParaValue(index_L, "BL");
                cakeL.BL = Project.clsPub.ToInt(cakeL.BL_Str);
                cakeL.Hc = floorHeight;
                string tmpHc = _Parts.GetOtherParaValue(index_L, "Hc");
                if (tmpHc != "")
                {
                    cakeL.Hc = Project.clsPub.ToInt(tmpHc);
                }
                cakeL.Para_WorkNumCaleKind = _Parts.GetOtherParaValue(index_L, "CaleKind");
                cakeL.JMKind_Str = _Parts.GetOtherParaValue(index_L, "JMKind_Str");
                cakeL.T_Concrete = _Parts.GetOtherParaValue(index_L, "T_Concrete");
                cakeL.T_Template = _Parts.GetOtherParaValue(index_L, "T_Template");
                m.Add(cakeL);

                //悬挑梁
                m.XT_Left = m_L.GetCakeL_XT(_Parts.GetOtherParaValue(index_L, "XT_L_Str"));
                // Each cantilever is built by m_L.GetCakeL_XT from the row's XT_L_Str or XT_R_Str
                // text. It then takes the span's B as both B and B0, and the span's Hc.
                m.XT_Left.Hc = cakeL.Hc;
                m.XT_Left.B = cakeL.B;
                m.XT_Left.B0 = cakeL.B;
                m.XT_Left.Hc = cakeL.Hc;

                m.XT_Right = m_L.GetCakeL_XT(_Parts.GetOtherParaValue(index_L, "XT_R_Str"));
                m.XT_Right.Hc = cakeL.Hc;
                m.XT_Right.B = cakeL.B;
                m.XT_Right.B0 = cakeL.B;
                m.XT_Right.Hc = cakeL.Hc;

                #endregion


                // The package is named from the row's Name column.
                PE.WorkNum.clsWorkNumPackage workNumPackage = this.GetWorkNumPackageFormOneL(m, partsName, partsNum * floorNum);
                workNumPackages.Add(workNumPackage);
                #endregion
            }

            return workNumPackages;
        }

        /// <summary>
        /// 获取工程量计算结果集(纯悬挑梁)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_CXT()
        {
            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");

            PE.Parts.clsParts _Parts = m_L.Parts;

            string _partsName = m_L.Name;
            // Only one package is produced, for the component's Num, and no floor-number
            // multiplier is applied.
            int _partsNum = Project.clsPub.ToInt(_Parts.GetParaValue("Num"));
            //梁结构兰信息
            PE.Model_J.clsCakeL_XT xt_Cake = new PE.Model_J.clsCakeL_XT(m_L.Parts.Work.WorkInfo.Standard, m_L.Parts.Work.SavePath);
            // The single cantilever is filled from the icon parameters: B1 to B, B2 to B0, H1 to
            // H, H2 to H0, B0 to W and L0 to L. Hc is the floor height of the component's floor,
            // and BH comes from the component's BH parameter.
            xt_Cake.B = Project.clsPub.ToInt(_Parts.GetIcoParaValue("B1"));
            xt_Cake.B0 = Project.clsPub.ToInt(_Parts.GetIcoParaValue("B2"));
            xt_Cake.H = Project.clsPub.ToInt(_Parts.GetIcoParaValue("H1"));
            xt_Cake.H0 = Project.clsPub.ToInt(_Parts.GetIcoParaValue("H2"));
            xt_Cake.W = Project.clsPub.ToInt(_Parts.GetIcoParaValue("B0"));
            xt_Cake.L = Project.clsPub.ToInt(_Parts.GetIcoParaValue("L0"));
            xt_Cake.Hc = m_L.Work.GetFloorHeightByFloorCode(_Parts.GetFloorCode());
            xt_Cake.BH = _Parts.GetParaValue("BH");

            //组装梁工程量参数
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();
            workNumPackage.PartsName = _partsName;
            workNumPackage.PartsNum = _partsNum;
            // Material packages are built one by one from the WorkNumSetup text split on ','. The
            // last element is skipped, so the text is read as comma-terminated entries; for
            // example, "a,b," yields packages for "a" and "b".
            string[] strs = _MB_H.Split(',');
            for (int i = 0; i < strs.Length - 1; i++)
            {
                PE.WorkNum.clsMatePackage tmp = new PE.WorkNum.clsMatePackage(strs[i]);
                workNumPackage.AddMatePackage(tmp);
            }

            for (int i = 0; i < workNumPackage.MateCount; i++)
            {
                // Each recognised code gets one expression with an empty label, since there is
                // only the one cantilever. MB, MB_D and MB_C choose "All", "Blow" or "Side" as in
                // GetWorkNumPackageFormOneL.
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    workNumPackage.GetMatePackage(i).Name = m_L.ConcreteTab + workNumPackage.GetMatePackage(i).Name;
                    string str_tmp = xt_Cake.GetWffs_V();
                    string time = "";
                    PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                    workNumPackage.GetMatePackage(i).AddWffs(wffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB" || workNumPackage.GetMatePackage(i).Code == "MB_D" || workNumPackage.GetMatePackage(i).Code == "MB_C")
                {
                    string WffsKind = "All";
                    if (workNumPackage.GetMatePackage(i).Code == "MB_D")
                    {
                        WffsKind = "Blow";
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "MB_C")
                    {
                        WffsKind = "Side";
                    }

                    string str_tmp = xt_Cake.GetWffs_M(WffsKind);
                    string time = "";
                    PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                    workNumPackage.GetMatePackage(i).AddWffs(wffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    string str_tmp = xt_Cake.GetWffs_M_Superhigh(workNumPackage.GetMatePackage(i).CaleKind);
                    string time = "";
                    PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                    workNumPackage.GetMatePackage(i).AddWffs(wffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "JSJ")
                {
                    string str_tmp = xt_Cake.GetWffs_Staging(workNumPackage.GetMatePackage(i).CaleKind);
                    string time = "";
                    PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(str_tmp, time);
                    workNumPackage.GetMatePackage(i).AddWffs(wffs);
                }
                else
                {
                    // Codes other than HNT, MB, MB_D, MB_C, MBCG and JSJ are left to
                    // CaleOtherWorkNum.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i);
                }
            }


            // The collection always holds exactly one package for this component.
            workNumPackages.Add(workNumPackage);
            return workNumPackages;
        }

        /// <summary>
        /// 获取工程量计算结果集(悬臂梁)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_XBL()
        {
            //工程量计算方式
            string _MB_H = m_L.Parts.GetParaValue("WorkNumSetup");
            //返回值
            PE.WorkNum.clsWorkNumPackages workNumPackages = new PE.WorkNum.clsWorkNumPackages();

            //逐个悬臂梁进行计算
            for (int index_L = 0; index_L < m_L.Parts.Table.Rows.Count; index_L++)
            {
                //获取构件信息
                PE.Parts.clsParts _Parts = m_L.Parts;
                // Each row is one beam. A non-empty Place is appended in parentheses; for example,
                // Name "XB1" and Place "A" give "XB1(A)".
                string partsName = _Parts.GetOtherParaValue(index_L, "Name");   //构件名
                string place = _Parts.GetOtherParaValue(index_L, "Place");
                if (place != "")
                    partsName = partsName + "(" + place + ")";
                // A count that converts to 0 is treated as 1. PartsNum is this count alone, with
                // no floor-number multiplier.
                int _Num = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "Num"));    //构件个数
                if (_Num == 0)
                    _Num = 1;
                int b1 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B1"));
                int b2 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "B2"));
                int l1 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "L1"));
                int l2 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "L2"));
                int w = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "W"));
                int h1 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "H1"));
                int h2 = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "H2"));

                #region 取悬臂梁数据
                clsCakeXBL_WN _cake = new clsCakeXBL_WN();
                _cake.W = w;
                _cake.H1 = h1;
                _cake.H2 = h2;
                _cake.L1 = l1;
                _cake.L2 = l2;
                _cake.B1 = b1;
                _cake.B2 = b2;
                string str_HNTBH = _Parts.GetOtherParaValue(index_L, "BH");
                // BH keeps ToInt of the whole text. A text of exactly two parts joined by '/' also
                // fills BH1 and BH2; for example, "20/25" gives BH1 = 20 and BH2 = 25.
                _cake.BH = Project.clsPub.ToInt(str_HNTBH);
                string[] strs_hntbh = str_HNTBH.Split('/');
                if (strs_hntbh.Length == 2)
                {
                    _cake.BH1 = Project.clsPub.ToInt(strs_hntbh[0]);
                    _cake.BH2 = Project.clsPub.ToInt(strs_hntbh[1]);
                }
                //楼层高度
                _cake.Hc = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "Hc"));
                // A row Hc that converts to 0 falls back to the floor height of the component's
                // floor.
                if (_cake.Hc == 0)
                {
                    _cake.Hc = _Parts.Work.GetFloorHeightByFloorCode(_Parts.GetFloorCode());
                }
                _cake.BL = Project.clsPub.ToInt(_Parts.GetOtherParaValue(index_L, "BL"));
                #endregion

                #region 取工程量包信息

                PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();
                // Packages are built from WorkNumSetup by AddMatePackage, as in
                // GetWorkNumPackageFormOneL. HNT_L, HNT_QL, MB_L, MB_QL and JSJ each get one
                // expression from the matching _cake method, called with an empty string.
                // ConcreteTab is prefixed only to the two HNT names.
                workNumPackage.AddMatePackage(_MB_H);
                workNumPackage.PartsName = partsName;
                workNumPackage.PartsNum = _Num;
                //逐个材料包循环
                for (int i = 0; i < workNumPackage.MateCount; i++)
                {
                    if (workNumPackage.GetMatePackage(i).Code == "HNT_L")
                    {
                        workNumPackage.GetMatePackage(i).Name = m_L.ConcreteTab + workNumPackage.GetMatePackage(i).Name;
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs();
                        wffs.Wffs = _cake.GetWffs_V_L("");
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "HNT_QL")
                    {
                        workNumPackage.GetMatePackage(i).Name = m_L.ConcreteTab + workNumPackage.GetMatePackage(i).Name;
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs();
                        wffs.Wffs = _cake.GetWffs_V_QL("");
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "MB_L")
                    {
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs();
                        wffs.Wffs = _cake.GetWffs_M_L("");
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "MB_QL")
                    {
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs();
                        wffs.Wffs = _cake.GetWffs_M_QL("");
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    else if (workNumPackage.GetMatePackage(i).Code == "JSJ")
                    {
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs();
                        wffs.Wffs = _cake.GetWffs_JSJ("");
                        workNumPackage.GetMatePackage(i).AddWffs(wffs);
                    }
                    else
                    {
                        // Any other code is left to CaleOtherWorkNum, given the package and the
                        // index i.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i);
                    }
                }

                // Each row adds exactly one package, so the result holds one package per table
                // row.
                workNumPackages.Add(workNumPackage);
                #endregion
            }

            return workNumPackages;
        }
    }
}
