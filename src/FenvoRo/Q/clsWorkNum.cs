/*
 * Turns the rows of a shear-wall part into work-quantity packages, one package for each row that
 * is computed. GetWorkNumPackages picks a row reader by the part's name. The older reader works
 * from Code, C_Start and C_End. The newer one lets "*" rows continue an earlier wall using their
 * own sizes. Each chosen row becomes a wall set through the clsQ object, and GetWorkNumPackage_Q
 * fills that set's material packages by code, adding formula lines per wall for floors that are
 * calculated. All state is read from the clsQ reference given to the constructor, and codes that
 * are not matched go to CaleOtherWorkNum.
 */
using System;
using PE.WorkNum;
using PE.CaleWorkNum;

namespace FenvoRo.Q
{
    /// <summary>
    /// 剪力墙工程量计算
    /// </summary>
    public class clsWorkNum
    {

        #region 基础

        /// <summary>
        /// Part data shared by every method: its rows, its parameters, the component count Num, the
        /// concrete label and the Work object passed to each calculator. It is assigned once, in
        /// the constructor.
        /// </summary>
        private clsQ m_Q;
        #endregion

        #region 函數

        /// <param name="p_Q"></param>
        public clsWorkNum(clsQ p_Q)
        {
            // Nothing checks the argument, so a null p_Q only fails on the first call that reads
            // m_Q.Parts.
            m_Q = p_Q;
        }


        #region 对外接口

        /// <returns></returns>
        public clsWorkNumPackages GetWorkNumPackages()
        {
            // Straight walls, axis-input walls and arc walls share one path, and "剪力墙(新)" uses the
            // newer row format. Any other part name yields an empty package set.
            if (m_Q.Parts.Name == "剪力墙" || m_Q.Parts.Name == "剪力墙(按轴线输入)")
            {
                // Uses the older row format, in which a blank Code can still be computed through
                // the C_Start and C_End rule.
                return GetWorkNumPackages_Q();
            }
            else if (m_Q.Parts.Name == "剪力墙(新)")
            {
                // Uses the newer row format, in which "*" rows continue an earlier wall.
                return GetWorkNumPackages_Q_New();
            }
            else if (m_Q.Parts.Name == "弧形剪力墙")
            {
                // Arc walls go through exactly the same row reader as straight walls.
                return GetWorkNumPackages_Q();
            }
            else
            {
                // Returning an empty set instead of null lets callers loop over the result without
                // a null check.
                clsWorkNumPackages wnps = new clsWorkNumPackages();
                return wnps;
            }
        }

        /// <returns></returns>
        public clsWorkNumPackages GetWorkNumPackages_Q()
        {
            // Rows that are skipped add nothing, so a package's index in this set does not have to
            // match its row index in the table.
            clsWorkNumPackages wnps = new clsWorkNumPackages();

            // The row count is read from the part table again on each pass.
            for (int i = 0; i < m_Q.Parts.Table.Rows.Count; i++)
            {
                string code = m_Q.Parts.GetOtherParaValue(i, "Code");

                // C_Start and C_End are read for every row, but they only matter when Code is
                // blank and the row is not the first one.
                string cStart = m_Q.Parts.GetOtherParaValue(i, "C_Start");

                string cEnd = m_Q.Parts.GetOtherParaValue(i, "C_End");

                // The first row is always computed, even when its Code is blank. A later row with
                // a blank Code is a continuation and is computed only when both C_Start and C_End
                // are filled.
                if (code != "" || i == 0)
                {
                    // Converts table row i into a wall set. Everything after this works on the
                    // set, not on the table.
                    clsCakeQs qs = m_Q.GetCakeQsFormRow(i);

                    clsWorkNumPackage wnp = GetWorkNumPackage_Q(qs);

                    // Packages are added in row order.
                    wnps.Add(wnp);
                }
                else
                {
                    if (cStart != "" && cEnd != "")   //墙柱连接处不为空则要进入计算
                    {
                        // A blank-Code row that has both connection cells filled is built exactly
                        // like a row with a code.
                        clsCakeQs qs = m_Q.GetCakeQsFormRow(i);

                        clsWorkNumPackage wnp = GetWorkNumPackage_Q(qs);

                        wnps.Add(wnp);
                    }
                }
            }

            // The set is empty when the table has no rows.
            return wnps;
        }


        /// <returns></returns>
        public clsWorkNumPackages GetWorkNumPackages_Q_New()
        {
            // Unlike the older reader, this one ignores C_Start and C_End, and the first row gets
            // no special treatment.
            clsWorkNumPackages wnps = new clsWorkNumPackages();

            for (int i = 0; i < m_Q.Parts.Table.Rows.Count; i++)
            {
                // Rows with a blank Code are skipped completely in this format.
                string code = m_Q.Parts.GetOtherParaValue(i, "Code");

                if (code != "")
                {
                    // A "*" row continues the nearest preceding row whose Code is not "*". It
                    // reuses that row's wall data and then overrides thickness, length and
                    // properties with its own values. If there is no such row, the "*" row adds no
                    // package.
                    if (code == "*")
                    {
                        // For example, with rows 0 "Q1", 1 "*" and 2 "*", row 2 checks j=1 (a "*"
                        // row) and then j=0, so it uses row 0's wall data. When i is 0 the loop
                        // body never runs.
                        for (int j = (i - 1); j >= 0; j--)
                        {
                            if (m_Q.Parts.GetOtherParaValue(j, "Code") != "*")
                            {
                                // The wall set is always built from the base row j. The values of
                                // row i are then written over it.
                                clsCakeQs qs = m_Q.GetCakeQsFormRow_New(j, false);

                                // B1 comes from the row directly above, which may itself be a "*"
                                // row, and not from the base row found by the search.
                                string B1 = m_Q.Parts.GetOtherParaValue(i - 1, "B2");
                                // B2 and L0 come from the current "*" row itself. L0 may be an
                                // expression, which is evaluated below.
                                string B2 = m_Q.Parts.GetOtherParaValue(i, "B2");
                                string L = m_Q.Parts.GetOtherParaValue(i, "L0");

                                //墙厚含斜杠
                                if (B1.IndexOf("/") > 0 || B2.IndexOf("/") > 0)
                                {
                                    // Example: if B1 is "200/50", BTemp1 is ["200","50"], B1Side
                                    // is 50 and B1 is stored as 250. IndexOf > 0 means a slash in
                                    // the first position does not count as a split.
                                    string[] BTemp1 = B1.Split('/');
                                    int B1Side = BTemp1.Length > 1 ? Project.clsPub.ToInt(BTemp1[1]) : 0;
                                    // If only B2 holds a slash, B1 splits into one piece, so its
                                    // side part is 0 and its whole value is stored.
                                    qs.SetQValue_B1(Project.clsPub.ToInt(BTemp1[0]) + B1Side);

                                    string[] BTemp2 = B2.Split('/');
                                    int B2Side = BTemp2.Length > 1 ? Project.clsPub.ToInt(BTemp2[0]) : 0;
                                    // The stored B2 is the sum of both parts of the split. A value
                                    // with no slash contributes its whole number.
                                    qs.SetQValue_B2(Project.clsPub.ToInt(BTemp2[0]) + (BTemp2.Length > 1 ? Project.clsPub.ToInt(BTemp2[1]) : 0));

                                    // L0 is evaluated as an arithmetic expression first and then
                                    // turned into an int, so a value like "3000+200" gives 3200.
                                    int Temp = Project.clsPub.ToInt(Project.clsPub.CalExpression(L));

                                    qs.SetQValue_L0(Temp - B1Side - B2Side);
                                }
                                else
                                {
                                    // With no slash in either width, both widths and the length
                                    // are stored as they are, with nothing subtracted from L0.
                                    qs.SetQValue_B1(Project.clsPub.ToInt(B1));
                                    qs.SetQValue_B2(Project.clsPub.ToInt(B2));
                                    qs.SetQValue_L0(Project.clsPub.ToInt(Project.clsPub.CalExpression(L)));
                                }

                                // Hl overrides the base row only when it is positive. The other
                                // properties are always copied, so a blank cell clears the base
                                // row's value.
                                int hl = Project.clsPub.ToInt(m_Q.Parts.GetOtherParaValue(i, "Hl"));
                                // These cell values are taken from row i even when they are blank.
                                // The loop below writes them onto each wall.
                                string AZ = m_Q.Parts.GetOtherParaValue(i, "AZ");
                                string DK = m_Q.Parts.GetOtherParaValue(i, "DK");
                                string DK_M = m_Q.Parts.GetOtherParaValue(i, "DK_M");
                                // OutQ is stored as an int. Later, 0 gives the inner-wall concrete
                                // label and any other value gives the outer-wall label.
                                int OutQ = Project.clsPub.ToInt(m_Q.Parts.GetOtherParaValue(i, "OutQ"));
                                string T_Concrete = m_Q.Parts.GetOtherParaValue(i, "T_Concrete");
                                string T_Template = m_Q.Parts.GetOtherParaValue(i, "T_Template");
                                string T_CrossLen = m_Q.Parts.GetOtherParaValue(i, "T_CrossLen");

                                // Each wall in the set gets the same overrides, so every floor of
                                // a "*" row shares one set of property values.
                                for (int k = 0; k < qs.Count; k++)
                                {
                                    if (hl > 0)
                                    {
                                        qs[k].Hl = hl;
                                    }

                                    qs[k].AZ = AZ;
                                    qs[k].DK = DK;
                                    qs[k].DK_M = DK_M;
                                    qs[k].OutQ = OutQ;
                                    qs[k].T_Concrete = T_Concrete;
                                    qs[k].T_Template = T_Template;
                                    qs[k].T_CrossLen = T_CrossLen;
                                }

                                // Builds the package from the base-row set after the overrides for
                                // row i have been applied.
                                clsWorkNumPackage wnp = GetWorkNumPackage_Q(qs);

                                wnps.Add(wnp);

                                // Only the nearest base row is used, so each "*" row produces
                                // exactly one package.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A row with an ordinary code stands on its own. Its widths and length are
                        // used without any slash handling.
                        clsCakeQs qs = m_Q.GetCakeQsFormRow_New(i, false);

                        clsWorkNumPackage wnp = GetWorkNumPackage_Q(qs);

                        wnps.Add(wnp);
                    }
                }
            }

            // Rows that are blank and "*" rows with no base row add nothing to this set.
            return wnps;
        }

        #endregion

        #region 辅助函数

        /// <param name="p_Qs"></param>
        /// <returns></returns>
        private clsWorkNumPackage GetWorkNumPackage_Q(clsCakeQs p_Qs)
        {
            // Each call builds a new package, so wall sets never share material packages.
            clsWorkNumPackage wnp = new clsWorkNumPackage();

            // One package is built per wall set. Its material packages come from the part's
            // WorkNumSetup, which also controls which items are left out.
            wnp.PartsName = p_Qs.Name;

            // The package count is the component count times the wall set count. For example, 2 ×
            // 3 gives 6.
            wnp.PartsNum = m_Q.Num * p_Qs.Num;

            //取消计算的业务
            string ForWorkNumSetup = m_Q.Parts.GetParaValue("WorkNumSetup");

            // The material packages must be added before the loop below, because MateCount and
            // GetMatePackage read what this call creates.
            wnp.AddMatePackage(ForWorkNumSetup);

            // Each material package is handled by exactly one branch, chosen by an exact,
            // case-sensitive match on its Code.
            for (int j = 0; j < wnp.MateCount; j++)
            {
                if (wnp.GetMatePackage(j).Code == "HNT")
                {
                    // The concrete name gets the concrete label as a prefix. The inner or outer
                    // wall and thickness suffix is taken from the first wall only, so mixed sets
                    // are labelled by their first entry.
                    wnp.GetMatePackage(j).Name = m_Q.ConcreteTab + wnp.GetMatePackage(j).Name;

                    // The Count check keeps p_Qs[0] from being read on an empty set. In that case
                    // the name keeps only the prefix.
                    if ((p_Qs.Count > 0))
                    {
                        // Example: with OutQ 0 and Width 200, the name ends with " 内墙 墙厚200".
                        if (p_Qs[0].OutQ == 0) wnp.GetMatePackage(j).Name = wnp.GetMatePackage(j).Name + " 内墙 墙厚" + p_Qs[0].Width.ToString();
                        else wnp.GetMatePackage(j).Name = wnp.GetMatePackage(j).Name + " 外墙 墙厚" + p_Qs[0].Width.ToString();
                    }

                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        // Floors excluded from calculation add no formula line, but the material
                        // package itself is kept.
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        // A new calculator is made for each wall, so no field value carries over
                        // from the previous wall.
                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        // The wall's L0, which for "*" rows is the overridden length, becomes the
                        // calculator's L.
                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.DK = p_Qs[k].DK;
                        cakeQ.DK_M = p_Qs[k].DK_M;
                        cakeQ.OutQ = p_Qs[k].OutQ;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.B_AL = p_Qs[k].B_AL;
                        cakeQ.H_AL = p_Qs[k].H_AL;
                        cakeQ.T_Concrete = p_Qs[k].T_Concrete;
                        cakeQ.T_Template = p_Qs[k].T_Template;
                        cakeQ.T_CrossLen = p_Qs[k].T_CrossLen;
                        // CalcAZ is a setting of the whole wall set, not of one wall, so every
                        // calculator in this loop gets the same value.
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;

                        // The wall widths and left and right kinds are copied in every branch,
                        // including scaffolding, which leaves out the opening fields.
                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        // Each wall on each remaining floor adds one formula line, tagged with its
                        // floor code plus "层".
                        string wffsStr = cakeQ.GetWffs_V(wnp.GetMatePackage(j).CaleKind);

                        // Example: FloorCode "3" gives the tag "3层".
                        string aFloorStr = p_Qs[k].FloorCode + "层";

                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        // Formula lines build up in wall order, one line for each calculated wall.
                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "MB")
                {
                    // Formwork follows the same pattern as concrete but leaves the package name
                    // unchanged.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.DK = p_Qs[k].DK;
                        cakeQ.DK_M = p_Qs[k].DK_M;
                        cakeQ.OutQ = p_Qs[k].OutQ;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.B_AL = p_Qs[k].B_AL;
                        cakeQ.H_AL = p_Qs[k].H_AL;
                        cakeQ.T_Concrete = p_Qs[k].T_Concrete;
                        cakeQ.T_Template = p_Qs[k].T_Template;
                        cakeQ.T_CrossLen = p_Qs[k].T_CrossLen;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        // Formwork uses the same wall fields as concrete, including openings, but
                        // the formula comes from GetWffs_M.
                        string wffsStr = cakeQ.GetWffs_M(wnp.GetMatePackage(j).CaleKind);

                        string aFloorStr = p_Qs[k].FloorCode + "层";
                        
                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "MBCG")
                {
                    // Extra-height formwork may add fewer lines than there are calculated walls,
                    // because empty formulas are dropped below.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.DK = p_Qs[k].DK;
                        cakeQ.DK_M = p_Qs[k].DK_M;
                        cakeQ.OutQ = p_Qs[k].OutQ;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.B_AL = p_Qs[k].B_AL;
                        cakeQ.H_AL = p_Qs[k].H_AL;
                        cakeQ.T_Concrete = p_Qs[k].T_Concrete;
                        cakeQ.T_Template = p_Qs[k].T_Template;
                        cakeQ.T_CrossLen = p_Qs[k].T_CrossLen;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        // Here wffsStr holds the package's raw calculation kind, not a formula. It
                        // is passed as the first argument below.
                        string wffsStr = wnp.GetMatePackage(j).CaleKind;

                        // Extra-height formwork is derived from this package's calculation kind
                        // together with the ordinary formwork ("MB") calculation kind. An empty
                        // result means the wall needs none, and no line is added for it.
                        string wffsStrBC = cakeQ.GetWffs_M_Superhigh(wffsStr, wnp.GetMateCaleKind("MB"));

                        if (wffsStrBC != "")
                        {
                            string aFloorStr = p_Qs[k].FloorCode + "层";

                            PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStrBC, aFloorStr);

                            wnp.GetMatePackage(j).AddWffs(wffs);
                        }
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "JSJ")
                {
                    // Fields that are not set here, such as DK and T_Concrete, keep whatever value
                    // the clsCakeQ_WN constructor gives them.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        // Scaffolding does not copy opening or material-type fields, so openings
                        // cannot affect its formula.
                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;
                        cakeQ.OutQ = p_Qs[k].OutQ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        // The formula comes from GetWffs_Staging, based on the package's
                        // calculation kind.
                        string wffsStr = cakeQ.GetWffs_Staging(wnp.GetMatePackage(j).CaleKind);

                        string aFloorStr = p_Qs[k].FloorCode + "层";

                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "JSJ_Out")
                {
                    // The outer scaffolding branch copies the same fields as the inner one. Only
                    // the formula method differs.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;
                        cakeQ.OutQ = p_Qs[k].OutQ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        // GetWffs_Staging_Out builds this package's formula from the same copied
                        // fields.
                        string wffsStr = cakeQ.GetWffs_Staging_Out(wnp.GetMatePackage(j).CaleKind);

                        string aFloorStr = p_Qs[k].FloorCode + "层";

                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "MH_In")
                {
                    // Inner plastering is one of the branches that copies the opening fields DK
                    // and DK_M.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        // Inner plastering also copies the openings, because openings change the
                        // plastered area.
                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.DK = p_Qs[k].DK;
                        cakeQ.DK_M = p_Qs[k].DK_M;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;
                        cakeQ.OutQ = p_Qs[k].OutQ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        string wffsStr = cakeQ.GetWffs_MH_In(wnp.GetMatePackage(j).CaleKind);

                        string aFloorStr = p_Qs[k].FloorCode + "层";

                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else if (wnp.GetMatePackage(j).Code == "MH_Out")
                {
                    // Outer plastering copies the same fields as inner plastering but builds its
                    // formula with GetWffs_MH_Out.
                    for (int k = 0; k < p_Qs.Count; k++)
                    {
                        if (!Project.clsCaleWorkNum.GetCaleThisFloor(p_Qs[k].FloorCode)) continue;

                        clsCakeQ_WN cakeQ = new clsCakeQ_WN(m_Q.Work);

                        cakeQ.L = p_Qs[k].L0;
                        cakeQ.W = p_Qs[k].Width;
                        cakeQ.Hl = p_Qs[k].Hl;
                        cakeQ.Hc = p_Qs[k].Hc;
                        cakeQ.AZ = p_Qs[k].AZ;
                        cakeQ.DK = p_Qs[k].DK;
                        cakeQ.DK_M = p_Qs[k].DK_M;
                        cakeQ.CalcAZ = p_Qs.Para_CalcAZ;
                        cakeQ.OutQ = p_Qs[k].OutQ;

                        cakeQ.B1 = p_Qs[k].B1;
                        cakeQ.B2 = p_Qs[k].B2;
                        cakeQ.DocKind_Left = p_Qs[k].DocKind_Left;
                        cakeQ.DocKind_Right = p_Qs[k].DocKind_Right;

                        string wffsStr = cakeQ.GetWffs_MH_Out(wnp.GetMatePackage(j).CaleKind);

                        string aFloorStr = p_Qs[k].FloorCode + "层";

                        PE.WorkNum.clsWffs wffs = new PE.WorkNum.clsWffs(wffsStr, aFloorStr);

                        wnp.GetMatePackage(j).AddWffs(wffs);
                    }

                    PE.WorkNum.clsMatePackage tempmate = wnp.GetMatePackage(j);
                    tempmate = Project.clsCaleWorkNum.GetMatePackageByGroup(tempmate);
                }
                else Project.clsCaleWorkNum.CaleOtherWorkNum(wnp, j);
            }

            // The package holds every material package from WorkNumSetup, including any that got
            // no formula lines because none of their floors was calculated.
            return wnp;
        }



        #endregion
        #endregion
    }
}
