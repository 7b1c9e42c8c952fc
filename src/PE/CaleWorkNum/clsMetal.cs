/*
 * Computes steel weight in tonnes for a component from its rows of version, spec, length and
 * count. The constructor loads the part and reads its quota key and length unit.
 * GetWorkNumPackages then groups rows into packages, either by identical version and spec or by
 * runs of rows sharing a DE, and writes one formula per row. Each formula is the resolved length
 * from GetResultWffs, followed by the unit divisor from GetWithWffs_LenCorrected, the section
 * factor and density from GetWithWffs, the count, and a final division by 1000.
 */
using System;
using System.Collections;
using PE.Floor;
using PE.Work;
using Project;

namespace PE.CaleWorkNum
{
    public class clsMetal
    {
        //名称
        private string m_name;
        //编号
        private int m_ID;
        //顶层对象
        private PE.Work.clsWork m_work;
        //构件
        private PE.Parts.clsParts m_parts;
        //构件类型
        private string m_icoKind = "";
        //DEKey
        private string m_DEKey = "EB";
        //长度单位
        private string m_lenUnit = "mm";




        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_ico"></param>
        /// <param name="p_intID"></param>
        public clsMetal(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            m_name = p_name;
            m_ID = p_ID;
            m_work = p_work;
            m_icoKind = p_icoKind;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);

            PE.Config.clsDEIndex v_dIndex = new PE.Config.clsDEIndex();
            // The defaults "EB" and "mm" are replaced here by whatever the part holds; a LenUnit
            // other than "mm" later means no length divisor is appended.
            m_DEKey = v_dIndex.GetDEKey(m_parts.GetParaValue("DEKind"));
            m_lenUnit = m_parts.GetParaValue("LenUnit");
        }

        /// <summary>
        /// 获取工程量信息
        /// </summary>
        /// <returns>工程量信息</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // With SumKind "按规格汇总" rows are merged by version and spec; any other value groups
            // consecutive rows by DE instead.
            string v_sumKind = m_parts.GetParaValue("SumKind");
            System.Collections.ArrayList v_lst = new System.Collections.ArrayList();
            // One flag per row, 0 while the row is unused and 1 once a spec group has taken it, so
            // the by-spec pass never counts a row twice.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++) v_lst.Add(0);

            PE.WorkNum.clsWorkNumPackages v_Packages = new PE.WorkNum.clsWorkNumPackages();
            if (v_sumKind == "按规格汇总")
            {
                //每行进行遍历：
                for (int k1 = 0; k1 < m_parts.Table.Rows.Count; k1++)
                {
                    string v_DE = m_parts.GetOtherParaValue(k1, "DE");
                    string v_name = m_parts.GetOtherParaValue(k1, "Version");
                    string v_spec = m_parts.GetOtherParaValue(k1, "Spec");
                    // A row starts a new group only if it has a version and spec and no earlier
                    // group has claimed it; the group is named after this first row's DE.
                    if (v_name != "" && v_spec != "" && int.Parse(v_lst[k1].ToString()) == 0)
                    {
                        PE.WorkNum.clsWorkNumPackage v_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                        v_WorkNumPackage.PartsName = v_DE;
                        v_WorkNumPackage.PartsNum = 1;
                        PE.WorkNum.clsMatePackage v_matePackage = new PE.WorkNum.clsMatePackage();
                        v_matePackage.Name = v_name + " " + v_spec;
                        v_matePackage.Unit = "t";
                        v_matePackage.Num = 1;
                        v_matePackage.DE = v_DE;
                        v_matePackage.DEKey = m_DEKey;
                        PE.Config.clsMetal v_metal = new PE.Config.clsMetal();
                        // The density is looked up once per group, because every member shares
                        // this version and spec.
                        double v_density = v_metal.GetDensity(v_name, v_spec);
                        // The scan runs from the starting row to the end, so matching rows
                        // anywhere below join this group even with other specs between them, e.g.
                        // rows A, B, A give two packages, the first holding both A rows.
                        for (int k2 = k1; k2 < m_parts.Table.Rows.Count; k2++)
                        {
                            if (m_parts.GetOtherParaValue(k2, "Version") == v_name && m_parts.GetOtherParaValue(k2, "Spec") == v_spec && int.Parse(v_lst[k2].ToString()) == 0)
                            {
                                int v_Num = clsPub.ToInt(m_parts.GetOtherParaValue(k2, "Num"));
                                string v_Wffs = m_parts.GetOtherParaValue(k2, "Len");
                                v_Wffs = this.GetResultWffs(k2, v_Wffs);
                                // A row whose length resolves to empty adds no formula but is
                                // still marked as used below.
                                if (v_Wffs != "")
                                {
                                    string v_SM = m_parts.GetOtherParaValue(k2, "SM");
                                    //完成最终算式的计算
                                    if (clsCaleWorkNum.IsWffs(v_Wffs))
                                    {
                                        // The parentheses make the appended factors apply to the
                                        // whole length expression, e.g. Len "1500+500" for a 圆钢
                                        // row of spec 12 and count 2 in mm gives
                                        // "(1500+500)/1000*12*12*", then the density and
                                        // "*2/1000".
                                        v_Wffs = "(" + v_Wffs + ")" + this.GetWithWffs_LenCorrected(v_name) + GetWithWffs(v_name, v_spec, v_density) + "*" + v_Num.ToString() + "/1000";
                                    }
                                    else
                                    {
                                        v_Wffs = v_Wffs + this.GetWithWffs_LenCorrected(v_name) + GetWithWffs(v_name, v_spec, v_density) + "*" + v_Num.ToString() + "/1000";
                                    }
                                    PE.WorkNum.clsWffs v_wffs = new PE.WorkNum.clsWffs(v_Wffs, v_SM);
                                    v_matePackage.AddWffs(v_wffs);
                                }
                                v_lst[k2] = 1;
                            }
                        }
                        v_WorkNumPackage.AddMatePackage(v_matePackage);
                        v_Packages.Add(v_WorkNumPackage);
                    }
                }
            }
            else
            {
                //每行进行遍历：
                for (int k1 = 0; k1 < m_parts.Table.Rows.Count; k1++)
                {
                    string v_DE = m_parts.GetOtherParaValue(k1, "DE");
                    string v_name = m_parts.GetOtherParaValue(k1, "Version");
                    string v_spec = m_parts.GetOtherParaValue(k1, "Spec");
                    // In this mode a row opens a package only when DE, version and spec are all
                    // filled; the material takes the row's Name.
                    if (v_DE != "" && v_name != "" && v_spec != "")
                    {
                        PE.WorkNum.clsWorkNumPackage v_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                        v_WorkNumPackage.PartsName = v_DE;
                        v_WorkNumPackage.PartsNum = 1;
                        PE.WorkNum.clsMatePackage v_matePackage = new PE.WorkNum.clsMatePackage();
                        v_matePackage.Name = m_parts.GetOtherParaValue(k1, "Name");
                        v_matePackage.Unit = "t";
                        v_matePackage.Num = 1;
                        v_matePackage.DE = v_DE;
                        v_matePackage.DEKey = m_DEKey;
                        PE.Config.clsMetal v_metal = new PE.Config.clsMetal();
                        // Following rows with the same DE or an empty DE are folded into this
                        // package, each with its own version, spec and density.
                        for (int k3 = k1; k3 < m_parts.Table.Rows.Count; k3++)
                        {
                            string v_DE_Cal = m_parts.GetOtherParaValue(k3, "DE");
                            if (v_DE_Cal == v_DE || v_DE_Cal == "")
                            {
                                v_name = m_parts.GetOtherParaValue(k3, "Version");
                                v_spec = m_parts.GetOtherParaValue(k3, "Spec");
                                double v_density = v_metal.GetDensity(v_name, v_spec);
                                int v_Num = clsPub.ToInt(m_parts.GetOtherParaValue(k3, "Num"));
                                string v_Wffs = m_parts.GetOtherParaValue(k3, "Len");
                                v_Wffs = this.GetResultWffs(k3, v_Wffs);
                                if (v_Wffs != "")
                                {
                                    // The label is prefixed with the row's version and spec, since
                                    // one package here can mix several specs.
                                    string v_SM = v_name + " " + v_spec + " " + m_parts.GetOtherParaValue(k3, "SM");
                                    //完成最终算式的计算
                                    if (clsCaleWorkNum.IsWffs(v_Wffs))
                                    {
                                        v_Wffs = "(" + v_Wffs + ")" + this.GetWithWffs_LenCorrected(v_name) + GetWithWffs(v_name, v_spec, v_density) + "*" + v_Num.ToString() + "/1000";
                                    }
                                    else
                                    {
                                        v_Wffs = v_Wffs + this.GetWithWffs_LenCorrected(v_name) + GetWithWffs(v_name, v_spec, v_density) + "*" + v_Num.ToString() + "/1000";
                                    }
                                    PE.WorkNum.clsWffs v_wffs = new PE.WorkNum.clsWffs(v_Wffs, v_SM);
                                    v_matePackage.AddWffs(v_wffs);
                                }
                                // Moving k1 to the last folded row makes the outer loop resume
                                // after it.
                                k1 = k3;
                            }
                            else
                            {
                                // A row with a different DE ends the run, and setting k1 one
                                // before it lets the outer k1++ start the next package on that
                                // row. For example, DE rows A, empty, B give package A with two
                                // rows, then package B, and a later row A after B starts a
                                // separate package.
                                k1 = k3 - 1;
                                break;
                            }
                        }
                        v_WorkNumPackage.AddMatePackage(v_matePackage);
                        v_Packages.Add(v_WorkNumPackage);
                    }
                }
            }
            return v_Packages;
        }

        /// <summary>
        /// 算式替换功能
        /// </summary>
        /// <param name="p_row"></param>
        /// <param name="p_wffs"></param>
        /// <returns>返回结果算式</returns>
        private string GetResultWffs(int p_row, string p_wffs)
        {
            // Resolves a row's length text. A "..." is replaced by the value of the nearest row
            // above whose "Wffs" is non-empty and free of "...", evaluated and rounded to three
            // decimals, e.g. Wffs "1500+500" above and Len "...*2" give "2000*2".
            string v_ResultWffs = p_wffs;
            if (v_ResultWffs.IndexOf("...") >= 0)
            {
                string v_LenWffs = "";
                for (int k = (p_row - 1); k >= 0; k--)
                {
                    string v_Wffs_Cal = m_parts.GetOtherParaValue(k, "Wffs");
                    if (v_Wffs_Cal != "" && v_Wffs_Cal.IndexOf("...", 0) < 0)
                    {
                        v_LenWffs = v_Wffs_Cal;
                        break;
                    }
                }
                double v_ResultNum = System.Math.Round(clsPub.ToDouble(clsPub.CalExpression(v_LenWffs)), 3);
                v_ResultWffs = clsPub.GetStringBySwapString(p_wffs, "...", v_ResultNum.ToString());
            }
            else
            {
                // An empty length borrows the nearest non-empty "Wffs" value above and resolves it
                // once more; that value is non-empty, so the recursion goes one level at most.
                // With no such row the result stays empty.
                if (v_ResultWffs == "")
                {
                    for (int k = p_row - 1; k >= 0; k--)
                    {
                        string v_otherWffs = m_parts.GetOtherParaValue(k, "Wffs");
                        if (v_otherWffs != "")
                        {
                            v_ResultWffs = GetResultWffs(k, v_otherWffs);
                            break;
                        }
                    }
                }
            }
            return v_ResultWffs;
        }


        /// <summary>
        /// 获取前置计算公式
        /// </summary>
        /// <returns></returns>
        private string GetWithWffs(string p_Version, string p_Spec, double p_Density)
        {
            // 圆钢 and 方钢 multiply by the spec twice, 钢板 once, and any other version by the density
            // alone, e.g. 方钢 with spec 20 gives "*20*20*" followed by the density.
            string v_withWffs = "";
            if (p_Version == "圆钢")
            {
                v_withWffs = "*" + p_Spec + "*" + p_Spec + "*" + p_Density.ToString();
            }
            else if (p_Version == "方钢")
            {
                v_withWffs = "*" + p_Spec + "*" + p_Spec + "*" + p_Density.ToString();
            }
            else if (p_Version == "钢板")
            {
                v_withWffs = "*" + p_Spec + "*" + p_Density.ToString();
            }
            else
            {
                v_withWffs = "*" + p_Density.ToString();
            }
            return v_withWffs;
        }

        /// <summary>
        /// 获取计算公式附加的长度转化公式
        /// </summary>
        /// <returns></returns>
        private string GetWithWffs_LenCorrected(string p_Version)
        {
            // Only the "mm" unit adds a divisor: /1000 for most versions and /1000000 for 钢板; any
            // other unit leaves the length as it is.
            string v_withWffs = "";
            if (m_lenUnit == "mm")
            {
                v_withWffs = "/1000";
                if (p_Version == "钢板")
                {
                    v_withWffs = "/1000000";
                }
            }
            return v_withWffs;
        }

    }
}
