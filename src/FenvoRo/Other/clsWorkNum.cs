/*
 * Builds, for the part held in m_otherParts, one quantity package per row of its parameter table,
 * and fills each configured material of that package with a quantity expression string.
 * GetWorkNumPackages picks a builder by the exact part name. Each builder reads the row's
 * dimensions, which are mostly millimetres divided by 1000 into metres. It then either loads them
 * into a calculation model or writes the expression itself, and walks the materials created from
 * WorkNumSetup, branching on each material code. Codes a builder does not handle go to
 * Project.clsCaleWorkNum.CaleOtherWorkNum, except in GetWorkNumPackages_HX, which leaves them
 * untouched. In GetWorkNumPackages_DJ and GetWorkNumPackages_DJ1 the HT entry combines expressions
 * saved earlier in the same row, so material order matters.
 */
using System;
using System.Linq;
using PE.Model_J;

namespace FenvoRo.Other
{
    /// <summary>
    /// Holds no state apart from the parts object passed to the constructor; each public builder
    /// can be called on its own and returns a new package collection on every call.
    /// </summary>
    public class clsWorkNum
    {
        /// <summary>
        /// Source of the row table (Parts.Table), of the per-row and part-level parameters, and of
        /// the ConcreteTab prefix added to concrete material names.
        /// </summary>
        clsOtherParts m_otherParts;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_otherParts">传入其他构件对象</param>
        public clsWorkNum(clsOtherParts p_otherParts)
        {
            // The reference is only stored here; nothing is read from it until a builder runs, so
            // a null argument fails only at that later call.
            m_otherParts = p_otherParts;
        }
        /// <summary>
        /// 获取 广联达清单定额 - 工程量参数包
        /// </summary>
        /// <returns>工程量参数包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            //独立基础2和独立基础是一样的计算模型
            if (m_otherParts.Parts.Name == "独立基础" || m_otherParts.Parts.Name == "独立基础2")
            {
                // Both names use the single-pit model. The one difference, a sign flip of H_2 for
                // the second name, is applied inside GetWorkNumPackages_DJ, which checks the part
                // name again.
                return GetWorkNumPackages_DJ();
            }
            //独立基础(双层配筋)
            else if (m_otherParts.Parts.Name == "独立基础(双层配筋)")
            {
                // The double-reinforcement variant reuses the same builder and gets no special
                // handling there.
                return GetWorkNumPackages_DJ();
            }
            //独立基础1
            else if (m_otherParts.Parts.Name == "独立基础1")
            {
                // This name uses a separate model whose dimensions come as A1 to A3, B1 to B5, H1
                // and H2 instead of the L1_x, L2_x and H_x set.
                return GetWorkNumPackages_DJ1();
            }
            //环形基础
            else if (m_otherParts.Parts.Name == "环形基础")
            {
                // The ring foundation needs no model object; its volumes and areas are written
                // from circle formulas inside GetWorkNumPackages_HX.
                return GetWorkNumPackages_HX();
            }
            //筏形基础
           else if (m_otherParts.Parts.Name == "筏基底板钢筋(表格)")
            {
                // The name comparison is exact, so only this table-style raft name reaches the
                // raft builder.
                return GetWorkNumPackages_FJ();
            }
            //集水井等综合模型
            else if (m_otherParts.Parts.Name == "集水井、电梯井、基敦、基坑综合")
            {
                // This combined name covers several shapes; inside GetWorkNumPackages_ZH the row's
                // icon decides which model is used.
                return GetWorkNumPackages_ZH();
            }
            else
            {
                //清空定额工程量包
                PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
                // Any other part name returns an empty collection, so callers get no quantities
                // rather than an exception.
                return WorkNumPackages;
            }
        }
        /// <summary>
        /// 【其他构件】 各种 单坑 广联达清单定额 - 工程量参数包
        /// </summary>
        /// <returns>工程量参数包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DJ()
        {
            // Each row of the parts table yields one package; the part-level WorkNumSetup and
            // MB_CaleKind values are read once and shared by all rows.
            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
            //定额配置单标志
            string p_WorkNumSetup = m_otherParts.Parts.GetParaValue("WorkNumSetup");
            //计算模型
            string MB_CaleKind = m_otherParts.Parts.GetParaValue("MB_CaleKind");
            // The row index i is passed to every GetOtherParaValue call below, so all per-row
            // values come from the same table row.
            int i = 0;
            //遍历构件  生成工程量参数包
            while (i < m_otherParts.Parts.Table.Rows.Count)
            {
                //从对象获取数据
                PE.Parts.clsParts pParts = m_otherParts.Parts;

                //定义新的工程量参数包对象
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                //按照配置单标志添加材料信息
                WorkNumPackage.AddMatePackage(p_WorkNumSetup);
                //设置构件名称和数量
                WorkNumPackage.PartsName = pParts.GetOtherParaValue(i, "Name");
                // PartsNum records the row's count separately; the expressions built below
                // describe a single part.
                WorkNumPackage.PartsNum = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "Num"));

                //【1】定义单坑模型
                clsCakeDJ_WN CakeDJ_WN = new clsCakeDJ_WN();

                //【1 - 1】从对象获取相关数据
                CakeDJ_WN.L1_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L1")));
                CakeDJ_WN.L2_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L2")));

                // Like L1 and L2, these fields may hold expressions, so each is evaluated with
                // CalExpression before ToInt; the _1, _2 and _3 suffixes give three sets of length
                // and height values.
                CakeDJ_WN.L1_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L1_2")));
                CakeDJ_WN.L2_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L2_2")));

                CakeDJ_WN.L1_3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L1_3")));
                CakeDJ_WN.L2_3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L2_3")));

                CakeDJ_WN.H_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H_1")));
                CakeDJ_WN.H_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H_2")));
                CakeDJ_WN.H_3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H_3")));

                // L_D and L_SD are handed to the model as raw strings, while their heights H_D and
                // H_SD are evaluated to integers.
                CakeDJ_WN.L_D = pParts.GetOtherParaValue(i, "L_D");
                CakeDJ_WN.L_SD = pParts.GetOtherParaValue(i, "L_SD");
                CakeDJ_WN.H_D = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H_D")));
                CakeDJ_WN.H_SD = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H_SD")));
                // H_BlowB goes through ToInt directly, without CalExpression.
                CakeDJ_WN.H_BlowB = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H_BlowB"));

                // The concrete and template adjustment strings are passed to the model as entered;
                // the model's GetWffs methods decide how they join the expression.
                CakeDJ_WN.T_Concrete = pParts.GetOtherParaValue(i, "T_Concrete");
                CakeDJ_WN.T_Template = pParts.GetOtherParaValue(i, "T_Template");

                // The HT_Z parameter is stored in the model's Z field.
                CakeDJ_WN.Z = pParts.GetOtherParaValue(i, "HT_Z");

                //计算模型
                CakeDJ_WN.MB_CaleKind = MB_CaleKind;

                //【2】计算模型取值特殊修正判断

                //独立基础2: 设置 为倒边数 和 放坡边数 一致 
                if (m_otherParts.Parts.Name == "独立基础2")
                {
                    // For this variant H_2 is made negative before any expression is built, so
                    // every model method sees the flipped value. The JSJ and HT branches apply
                    // Math.Abs to H_2, so their height sums are unaffected: H_2 = 300 becomes -300
                    // yet still counts as 300 there.
                    CakeDJ_WN.H_2 = -1 * CakeDJ_WN.H_2;
                }

                #region 数量参数包中提取单坑参数计算依据
                //混凝土 低层
                string Wffs_HNT = "";
                //混凝土 倒边
                string Wffs_HNT_D = "";
                //塑料薄膜
                string Wffs_SD = "";
                //土石方
                string Wffs_TSF = "";
                // The material list comes from AddMatePackage(p_WorkNumSetup), and its order is
                // the order in which codes are processed. This matters for HT, which reads
                // expressions saved by entries handled before it.
                int k = 0;
                //(遍历)遍历工程量参数包2 内材料
                while (k < WorkNumPackage.MateCount)
                {
                    //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                    PE.WorkNum.clsWffs WorkNum_Wffs;
                    //按编码确定材料
                    if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                    {
                        //添加 混凝土 标记
                        WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The model builds the concrete volume expression; the string is also kept
                        // in Wffs_HNT for the later HT entry.
                        WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_V("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_HNT = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Kept in Wffs_HNT_D so the HT entry can add this volume to its total.
                        WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_V_D("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_HNT_D = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Template area comes from the model; nothing is saved because HT does not
                        // use it.
                        WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_M("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "JSJ")
                    {
                        // The staging quantity is added only when the height total exceeds 1000.
                        // For example, H_1 = 600, H_2 = 300 and H_3 = 200 give 1100 and add an
                        // entry, while 500 + 300 + 0 = 800 leaves the JSJ material with no
                        // expression. H_1 is not passed through Math.Abs.
                        if (CakeDJ_WN.H_1 + Math.Abs(CakeDJ_WN.H_2) + Math.Abs(CakeDJ_WN.H_3) > 1000)
                        {
                            //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                            WorkNum_Wffs = new PE.WorkNum.clsWffs();
                            // The material's own CaleKind is handed to the model, so the staging
                            // expression depends on the setup entry rather than on MB_CaleKind.
                            WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_Staging(WorkNumPackage.GetMatePackage(k).CaleKind);
                            //将工程量计算表达式 加入到 工程量参数包
                            WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        }
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Template expression for the bottom layer, built by the model from the
                        // values set above.
                        WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_M_D("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "SD")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The expression saved here is the SD material's own volume, which the HT
                        // entry later adds to its total.
                        WorkNum_Wffs.Wffs = CakeDJ_WN.GetWffs_V_SD("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_SD = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "TSF")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        //创建 土石方计算对象
                        PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                        //土石方计算对象 赋值 
                        TSF_Pits.L1 = CakeDJ_WN.L1_1 / 1000.0;
                        // The pit footprint uses only the first set of lengths, L1_1 and L2_1,
                        // converted from millimetres to metres; 2400 becomes 2.4.
                        TSF_Pits.L2 = CakeDJ_WN.L2_1 / 1000.0;
                        // T_H is read as a plain number and is not divided by 1000, unlike the
                        // dimensions around it; the HT branch likewise subtracts a millimetre
                        // total divided by 1000 from it.
                        TSF_Pits.H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "T_H"));
                        // The bottom-layer thickness sums both layers; H_D = 100 and H_SD = 50
                        // give 0.15.
                        TSF_Pits.H_DC = (CakeDJ_WN.H_D + CakeDJ_WN.H_SD) / 1000.0;
                        TSF_Pits.K = pParts.GetOtherParaValue(i, "T_K");
                        TSF_Pits.Add = pParts.GetOtherParaValue(i, "T_Add");
                        // H_DC_Max is a part-level parameter, the same for every row, and is set
                        // only in this TSF branch, not in the HS branch.
                        TSF_Pits.H_DC_Max = Project.clsPub.ToInt(pParts.GetParaValue("H_DC")) / 1000.0;

                        //定义土石方工程量计算表达式
                        WorkNum_Wffs.Wffs = TSF_Pits.GetWffs_V();

                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存土石方量
                        Wffs_TSF = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HS")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        //创建 土石方计算对象
                        PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                        //土石方计算对象 赋值 
                        TSF_Pits.L1 = CakeDJ_WN.L1_1 / 1000.0;
                        // HS builds the same pit object as TSF but asks for GetWffs_M, and it
                        // leaves H_DC_Max unset.
                        TSF_Pits.L2 = CakeDJ_WN.L2_1 / 1000.0;
                        // This branch also writes Wffs_TSF, so whichever of TSF and HS comes later
                        // in the material order supplies the value HT uses.
                        TSF_Pits.H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "T_H"));
                        TSF_Pits.H_DC = (CakeDJ_WN.H_D + CakeDJ_WN.H_SD) / 1000.0;
                        TSF_Pits.K = pParts.GetOtherParaValue(i, "T_K");
                        TSF_Pits.Add = pParts.GetOtherParaValue(i, "T_Add");

                        //定义土石方工程量计算表达式
                        WorkNum_Wffs.Wffs = TSF_Pits.GetWffs_M();

                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存土石方量
                        Wffs_TSF = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HT")
                    {
                        //土石方量
                        double TSF = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_TSF));
                        //混凝土量
                        double HNT = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_HNT));
                        //混凝土 倒边量
                        double HNT_D = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_HNT_D));
                        //塑料薄膜
                        double SD = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_SD));

                        //开挖垫层总方量
                        double HT = HNT + HNT_D + SD;

                        //构件底 到 挖土下边的距离 H
                        double H = Math.Abs(CakeDJ_WN.H_1) + Math.Abs(CakeDJ_WN.H_2) + Math.Abs(CakeDJ_WN.H_3) + CakeDJ_WN.H_D + CakeDJ_WN.H_SD;
                        // H is the depth left between the bottom of the built layers and T_H. H_1
                        // 500, H_2 300, H_3 0, H_D 100 and H_SD 0 total 900 mm; with T_H = 1.5
                        // this gives 1.5 - 0.9 = 0.6.
                        H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "T_H")) - H / 1000.0;

                        // Only a positive remainder adds volume; if the layers reach or pass T_H,
                        // HT stays as the sum of the evaluated HNT, HNT_D and SD expressions.
                        if (H > 0)
                        {
                            // The added volume is the model's Area_Z times the remaining depth;
                            // Area_Z 0.16 with H 0.6 adds 0.096.
                            HT += CakeDJ_WN.Area_Z * H;
                        }

                        // Both values are rounded to four decimals before being written into the
                        // expression text, so each term in the stored string carries at most four
                        // decimals.
                        TSF = Math.Round(TSF, 4);
                        HT = Math.Round(HT, 4);

                        //构建计算结果 设置到工程量参数包
                        //开挖垫层总方量
                        if (TSF > 0)
                        {
                            WorkNum_Wffs = new PE.WorkNum.clsWffs();
                            // The result is stored as text, the excavation volume minus HT, for
                            // example "12.3456-3.2". When TSF is zero or negative no entry is
                            // added at all.
                            WorkNum_Wffs.Wffs = TSF + "-" + HT;

                            //存入工程量参数包
                            WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        }
                    }
                    else
                    {
                        //其他构件计算
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                    }
                    // k advances for every code, matched or not, so each material is visited
                    // exactly once.
                    k++;
                }
                #endregion

                //添加工程量参数包到 工程量包
                WorkNumPackages.Add(WorkNumPackage);

                // The package is added for every row, whether or not any material received an
                // expression.
                i++;
            }
            //返回工程量参数包
            return WorkNumPackages;
        }
        /// <summary>
        /// 【其他构件】 各种 单坑(不同模型) 广联达清单定额 - 工程量参数包
        /// </summary>
        /// <returns>工程量参数包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DJ1()
        {
            // Same flow as GetWorkNumPackages_DJ but with the second model. It has no JSJ or HS
            // branch, so those codes fall to CaleOtherWorkNum, and it does not read MB_CaleKind.
            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
            //定额配置单标志
            string p_WorkNumSetup = m_otherParts.Parts.GetParaValue("WorkNumSetup");
            int i = 0;
            //遍历构件  生成工程量参数包
            while (i < m_otherParts.Parts.Table.Rows.Count)
            {
                //从对象获取数据
                PE.Parts.clsParts pParts = m_otherParts.Parts;

                //定义新的工程量参数包对象
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                //按照配置单标志添加材料信息
                WorkNumPackage.AddMatePackage(p_WorkNumSetup);
                //设置构件名称和数量
                WorkNumPackage.PartsName = pParts.GetOtherParaValue(i, "Name");
                WorkNumPackage.PartsNum = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "Num"));

                //【1】定义单坑模型
                clsCakeDJ1_WN CakeDJ1_WN = new clsCakeDJ1_WN();

                //【1 - 1】从对象获取相关数据
                CakeDJ1_WN.A1 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "A1"));
                // These dimensions go straight through ToInt without CalExpression, unlike the L
                // and H fields in GetWorkNumPackages_DJ.
                CakeDJ1_WN.A2 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "A2"));
                CakeDJ1_WN.A3 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "A3"));
                CakeDJ1_WN.B1 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "B1"));
                CakeDJ1_WN.B2 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "B2"));
                CakeDJ1_WN.B3 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "B3"));
                CakeDJ1_WN.B4 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "B4"));
                CakeDJ1_WN.B5 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "B5"));
                CakeDJ1_WN.H1 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H1"));
                CakeDJ1_WN.H2 = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H2"));
                // L_D and L_SD are passed as strings, while H_D and H_SD are passed as integers.
                CakeDJ1_WN.L_D = pParts.GetOtherParaValue(i, "L_D");
                CakeDJ1_WN.H_D = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H_D"));
                CakeDJ1_WN.L_SD = pParts.GetOtherParaValue(i, "L_SD");
                CakeDJ1_WN.H_SD = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H_SD"));
                CakeDJ1_WN.T_Concrete = pParts.GetOtherParaValue(i, "T_Concrete");
                CakeDJ1_WN.T_Template = pParts.GetOtherParaValue(i, "T_Template");
                CakeDJ1_WN.Z = pParts.GetOtherParaValue(i, "HT_Z");

                #region 数量参数包中提取单坑参数计算依据
                //混凝土 低层
                string Wffs_HNT = "";
                //混凝土 倒边
                string Wffs_HNT_D = "";
                //塑料薄膜
                string Wffs_SD = "";
                //土石方
                string Wffs_TSF = "";
                // As in GetWorkNumPackages_DJ, the four saved strings above are filled only by
                // entries processed before HT in this loop.
                int k = 0;
                //(遍历)遍历工程量参数包2 内材料
                while (k < WorkNumPackage.MateCount)
                {
                    //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                    PE.WorkNum.clsWffs WorkNum_Wffs;
                    //按编码确定材料
                    if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                    {
                        //添加 混凝土 标记
                        WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Model concrete volume, also kept in Wffs_HNT for the HT total.
                        WorkNum_Wffs.Wffs = CakeDJ1_WN.GetWffs_V("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_HNT = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Bottom-layer volume, kept in Wffs_HNT_D for the HT total.
                        WorkNum_Wffs.Wffs = CakeDJ1_WN.GetWffs_V_D("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_HNT_D = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Template expressions, here and for MB_D, are not saved because HT does
                        // not use them.
                        WorkNum_Wffs.Wffs = CakeDJ1_WN.GetWffs_M("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        WorkNum_Wffs.Wffs = CakeDJ1_WN.GetWffs_M_D("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "SD")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // Saved in Wffs_SD so HT can add it.
                        WorkNum_Wffs.Wffs = CakeDJ1_WN.GetWffs_V_SD("");
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存混凝土量
                        Wffs_SD = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "TSF")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        //创建 土石方计算对象
                        PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                        //土石方计算对象 赋值 
                        TSF_Pits.L1 = (CakeDJ1_WN.B1 + CakeDJ1_WN.B2 + CakeDJ1_WN.L_D_X * 2) / 1000.0;
                        // The footprint widens both sides by the model's L_D_X and L_D_Y, which
                        // are read back from the model and not assigned here. B1 1000, B2 800 and
                        // L_D_X 100 give L1 = 2.0.
                        TSF_Pits.L2 = (CakeDJ1_WN.A1 + CakeDJ1_WN.L_D_Y * 2) / 1000.0;
                        TSF_Pits.H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "T_H"));
                        // Only H_D counts as the bottom thickness here, while
                        // GetWorkNumPackages_DJ adds H_SD as well.
                        TSF_Pits.H_DC = CakeDJ1_WN.H_D / 1000.0;
                        TSF_Pits.H_DC_Max = Project.clsPub.ToInt(pParts.GetParaValue("H_DC")) / 1000.0;
                        TSF_Pits.K = pParts.GetOtherParaValue(i, "T_K");
                        TSF_Pits.Add = pParts.GetOtherParaValue(i, "T_Add");

                        //定义土石方工程量计算表达式
                        WorkNum_Wffs.Wffs = TSF_Pits.GetWffs_V();

                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        //保存土石方量
                        Wffs_TSF = WorkNum_Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HT")
                    {
                        //土石方量
                        double TSF = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_TSF));
                        //混凝土量
                        double HNT = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_HNT)) + Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_HNT_D)) + Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_SD));

                        //构件底 到 挖土下边的距离 H
                        double H = Math.Abs(CakeDJ1_WN.H1) + Math.Abs(CakeDJ1_WN.H2) + CakeDJ1_WN.H_D + CakeDJ1_WN.H_SD;
                        // The height total uses the two heights H1 and H2 plus both layers: 600 +
                        // 400 + 100 + 0 = 1100 mm, so with T_H = 1.5 the remaining depth is 0.4.
                        H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "T_H")) - H / 1000.0;

                        if (H > 0)
                        {
                            // Area_Z is read from the model only after all its dimensions were set
                            // above.
                            HNT += CakeDJ1_WN.Area_Z * H;
                        }

                        TSF = Math.Round(TSF, 4);
                        HNT = Math.Round(HNT, 4);

                        //构建计算结果 设置到工程量参数包
                        //开挖垫层总方量
                        if (TSF > 0)
                        {
                            WorkNum_Wffs = new PE.WorkNum.clsWffs();
                            // Same "TSF-total" text form as in the first builder, written only
                            // when TSF is positive.
                            WorkNum_Wffs.Wffs = TSF + "-" + HNT;

                            //存入工程量参数包
                            WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                        }
                    }
                    else
                    {
                        //其他构件计算
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                    }

                    k++;
                }
                #endregion

                //添加工程量参数包到 工程量包
                WorkNumPackages.Add(WorkNumPackage);

                
                i++;
            }
            //返回工程量参数包
            return WorkNumPackages;
        }
        /// <summary>
        /// 【其他构件】 环形基础 广联达清单定额 - 工程量参数包
        /// </summary>
        /// <returns>工程量参数包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_HX()
        {
            // Computes ring quantities directly from each row's outer and inner diameters. The
            // difference of two circles gives the concrete, and the two circumferences give the
            // template areas. Codes other than HNT, HNT_D, MB and MB_D get no expression, since
            // this loop has no fallback branch.
            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
            //定额配置单标志
            string p_WorkNumSetup = m_otherParts.Parts.GetParaValue("WorkNumSetup");
            int i = 0;
            //遍历构件  生成工程量参数包
            while (i < m_otherParts.Parts.Table.Rows.Count)
            {
                //从对象获取数据
                PE.Parts.clsParts pParts = m_otherParts.Parts;

                //定义新的工程量参数包对象
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                //按照配置单标志添加材料信息
                WorkNumPackage.AddMatePackage(p_WorkNumSetup);
                //设置构件名称和数量
                WorkNumPackage.PartsName = pParts.GetOtherParaValue(i, "Name");
                WorkNumPackage.PartsNum = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "Num"));

                //【1】定义 环形基础模型
                clsCakeDJ_WN CakeDJ_WN = new clsCakeDJ_WN();

                //【1 - 1】从对象获取相关数据

                //转换成米
                double L_In = Project.clsPub.ToDouble(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L_In"))) / 1000;
                // L_In and L_Out may be expressions, while H, L_D and H_D are plain numbers; all
                // are divided by 1000 into metres.
                double L_Out = Project.clsPub.ToDouble(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L_Out"))) / 1000;
                double H = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "H")) / 1000;
                double L_D = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "L_D")) / 1000;
                double H_D = Project.clsPub.ToDouble(pParts.GetOtherParaValue(i, "H_D")) / 1000;

                // T_Concrete and T_Template are joined on by GetWffs_WithT for HNT and MB only.
                string T_Concrete = pParts.GetOtherParaValue(i, "T_Concrete");
                string T_Template = pParts.GetOtherParaValue(i, "T_Template");

                #region 数量参数包中提取单坑参数计算依据
                int k = 0;
                //(遍历)遍历工程量参数包2 内材料
                while (k < WorkNumPackage.MateCount)
                {
                    //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                    PE.WorkNum.clsWffs WorkNum_Wffs;
                    //按编码确定材料
                    if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                    {
                        //添加 混凝土 标记
                        WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();


                        // The ring volume is the outer cylinder minus the inner one. L_Out 2000,
                        // L_In 1000 and H 500 give π·1²·0.5 = 1.5708 and π·0.5²·0.5 = 0.3927.
                        double R1_1 = L_Out / 2;
                        double V_1 = Math.Round(Math.PI * R1_1 * R1_1 * H, 4);

                        double R1_2 = L_In / 2;
                        double V_2 = Math.Round(Math.PI * R1_2 * R1_2 * H, 4);

                        // Each term is rounded to four decimals before concatenation, so the
                        // string holds two rounded volumes, for example "1.5708-0.3927", and is
                        // evaluated later.
                        WorkNum_Wffs.Wffs = V_1 + "-" + V_2;

                        //添加混凝土模数
                        WorkNum_Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(WorkNum_Wffs.Wffs, T_Concrete);

                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The bottom layer extends L_D beyond the outer radius but keeps the inner
                        // radius. L_Out 2.0 and L_D 0.1 give radius 1.1, and with H_D 0.1 the
                        // outer term is π·1.21·0.1 = 0.3801.
                        double R1_1 = L_Out / 2 + L_D;
                        double V_1 = Math.Round(Math.PI * R1_1 * R1_1 * H_D, 4);

                        double R1_2 = L_In / 2;
                        double V_2 = Math.Round(Math.PI * R1_2 * R1_2 * H_D, 4);

                        // GetWffs_WithT is not applied here, so T_Concrete does not affect the
                        // bottom layer.
                        WorkNum_Wffs.Wffs = V_1 + "-" + V_2;

                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        // Template area is the sum of the outer and inner circumferences times the
                        // height, each circumference rounded to three decimals; diameters 2.0 and
                        // 1.0 with H 0.5 give "(6.283+3.142)*0.5".
                        double C1 = Math.Round(Math.PI * L_Out, 3);
                        double C2 = Math.Round(Math.PI * L_In, 3);

                        WorkNum_Wffs.Wffs = "(" + C1 + "+" + C2 + ")*" + H;

                        //添加模板量
                        WorkNum_Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(WorkNum_Wffs.Wffs, T_Template);
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The bottom-layer outer diameter grows by L_D on both sides, so 2.0 + 0.2
                        // = 2.2 gives 6.912. T_Template is not applied to this expression.
                        double C1 = Math.Round(Math.PI * (L_Out + L_D * 2), 3);
                        double C2 = Math.Round(Math.PI * L_In, 3);

                        WorkNum_Wffs.Wffs = "(" + C1 + "+" + C2 + ")*" + H_D;
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    k++;
                }
                #endregion

                //添加工程量参数包到 工程量包
                WorkNumPackages.Add(WorkNumPackage);


                i++;
            }
            //返回工程量参数包
            return WorkNumPackages;
        }
        /// <summary>
        /// 【其他构件】集水井等综合模型 广联达清单定额 - 工程量参数包
        /// </summary>
        /// <returns>工程量参数包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_ZH()
        {
            // Handles the combined pit and well part. Each row's CalcKind and icon string pick a
            // model, and the loop for that model fills the expressions. Rows with CalcKind 0 add
            // no package at all, while rows with an empty Kind_Str or an unmatched icon name add a
            // package with no expressions.
            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
            //定额配置单标志
            string p_WorkNumSetup = m_otherParts.Parts.GetParaValue("WorkNumSetup");
            int i = 0;
            //遍历构件  生成工程量参数包
            while (i < m_otherParts.Parts.Table.Rows.Count)
            {
                //从对象获取数据
                PE.Parts.clsParts pParts = m_otherParts.Parts;

                //定义新的工程量参数包对象
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                //按照配置单标志添加材料信息
                WorkNumPackage.AddMatePackage(p_WorkNumSetup);
                //设置构件名称和数量
                WorkNumPackage.PartsName = pParts.GetOtherParaValue(i, "Name");
                WorkNumPackage.PartsNum = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "Num"));

                //某个构件计算是否有错误
                int CalcKind = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "CalcKind"));

                // Rows whose CalcKind converts to 0 are skipped entirely, so the returned
                // collection can hold fewer packages than the table has rows.
                if (CalcKind != 0)
                {
                    //根据图标定义
                    string Kind_Str = pParts.GetOtherParaValue(i, "Kind_Str");
                    // With an empty icon string the package is still added below, but none of its
                    // materials get an expression.
                    if (Kind_Str != "")
                    {

                        // The icon object is built from Kind_Str. Its Name and its parameters,
                        // such as X, Y and H_D, take the place of the row dimensions used by the
                        // other builders; only the T_ adjustments still come from the row.
                        PE.Ico.clsIco m_Ico = new PE.Ico.clsIco(Kind_Str);

                        //值处理，在 \PE\CalcCake 创建对应的小文件 
                        if (m_Ico.Name == "基敦-1" || m_Ico.Name == "基敦-2" || m_Ico.Name == "基敦-3" || m_Ico.Name == "基敦-4")
                        {
                            PE.Model_J.clsCakeJD CakeJD = new PE.Model_J.clsCakeJD();

                            CakeJD.X = Project.clsPub.ToInt(m_Ico.GetParaValue("X"));
                            CakeJD.Y = Project.clsPub.ToInt(m_Ico.GetParaValue("Y"));
                            CakeJD.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
                            CakeJD.Y1 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y1"));
                            // For these four icons X2 and Y2 take the values just read for X1 and
                            // Y1; X1 = 200 also sets X2 = 200.
                            CakeJD.X2 = CakeJD.X1;
                            CakeJD.Y2 = CakeJD.Y1;
                            CakeJD.H_B = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B"));
                            CakeJD.H_J = Project.clsPub.ToInt(m_Ico.GetParaValue("H_J"));
                            CakeJD.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));
                            CakeJD.T_Concrete = pParts.GetOtherParaValue(i, "T_Concete");
                            CakeJD.T_Template = pParts.GetOtherParaValue(i, "T_Template");
                            // OutL_DC is fixed at 100 for these icons and at 0 for 基敦-5; the model
                            // decides how it is used.
                            CakeJD.OutL_DC = 100;

                            if (m_Ico.Name == "基敦-3" || m_Ico.Name == "基敦-4")
                            {
                                // This reset runs after X2 was copied, so for 基敦-3 and 基敦-4 X2
                                // keeps the value read for X1 while X1 becomes 0. A read X1 of 200
                                // ends as X1 0 and X2 200.
                                CakeJD.X1 = 0;
                            }
                            #region 数量参数包中提取单坑参数计算依据
                            int k = 0;
                            //(遍历)遍历工程量参数包2 内材料
                            while (k < WorkNumPackage.MateCount)
                            {
                                //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                                PE.WorkNum.clsWffs WorkNum_Wffs;
                                //按编码确定材料
                                if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                                {
                                    //添加 混凝土 标记
                                    WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    // The clsCakeJD GetWffs methods take no argument, unlike the
                                    // single-pit models' GetWffs_V("").
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_V();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_V_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_MB();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    // MB_D is handled for both pier models but not for the
                                    // lift-pit models below, where it goes to CaleOtherWorkNum.
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_MB_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else
                                {
                                    //其他构件计算
                                    Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                                }
                                k++;
                            }
                            #endregion
                        }
                        else if (m_Ico.Name == "基敦-5")
                        {
                            // The fifth pier reads Y2 on its own and sets X2 to 0, so X2 and Y2 do
                            // not copy X1 and Y1 as they do for the first four icons.
                            PE.Model_J.clsCakeJD CakeJD = new PE.Model_J.clsCakeJD();

                            CakeJD.X = Project.clsPub.ToInt(m_Ico.GetParaValue("X"));
                            CakeJD.Y = Project.clsPub.ToInt(m_Ico.GetParaValue("Y"));
                            CakeJD.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
                            CakeJD.X2 = 0;
                            CakeJD.Y1 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y1"));
                            CakeJD.Y2 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y2"));
                            CakeJD.H_B = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B"));
                            CakeJD.H_J = Project.clsPub.ToInt(m_Ico.GetParaValue("H_J"));
                            CakeJD.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));
                            CakeJD.T_Concrete = pParts.GetOtherParaValue(i, "T_Concete");
                            CakeJD.T_Template = pParts.GetOtherParaValue(i, "T_Template");
                            // OutL_DC is 0 here, compared with 100 for the first four piers.
                            CakeJD.OutL_DC = 0;

                            #region 数量参数包中提取单坑参数计算依据
                            int k = 0;
                            //(遍历)遍历工程量参数包2 内材料
                            while (k < WorkNumPackage.MateCount)
                            {
                                //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                                PE.WorkNum.clsWffs WorkNum_Wffs;
                                //按编码确定材料
                                if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                                {
                                    //添加 混凝土 标记
                                    WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_V();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_V_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_MB();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = CakeJD.GetWffs_MB_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else
                                {
                                    //其他构件计算
                                    Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                                }
                                k++;
                            }
                            #endregion
                        }
                        else if (m_Ico.Name == "电梯井-1")
                        {
                            // Lift pit type 1 reads its size from one X parameter in "X*Y" form
                            // and uses the same offsets on both axes.
                            clsCakeDTJ pDTJ = new clsCakeDTJ();
                            string X_str = m_Ico.GetParaValue("X");
                            // "2000*2400" gives X 2000 and Y 2400; "2000" has one piece, so Y
                            // copies X.
                            string[] XX_Arr = X_str.Split('*');
                            pDTJ.X = Project.clsPub.ToInt(XX_Arr[0]);

                            if (XX_Arr.Length > 1)
                            {
                                pDTJ.Y = Project.clsPub.ToInt(XX_Arr[1]);
                            }
                            else
                            {
                                pDTJ.Y = pDTJ.X;
                            }

                            pDTJ.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
                            pDTJ.X2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X2"));
                            pDTJ.X_D1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X_D1"));
                            pDTJ.X_D2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X_D2"));

                            // Every Y offset mirrors its X offset, so only the X side is read from
                            // the icon.
                            pDTJ.Y1 = pDTJ.X1;
                            pDTJ.Y2 = pDTJ.X2;
                            pDTJ.Y_D1 = pDTJ.X_D1;
                            pDTJ.Y_D2 = pDTJ.X_D2;

                            // This model takes H, H_B_Up and H_B_Blow, while the other lift pit
                            // model takes H_B, H_J and H_K instead.
                            pDTJ.H = Project.clsPub.ToInt(m_Ico.GetParaValue("H"));

                            pDTJ.H_B_Up = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B_Up"));
                            pDTJ.H_B_Blow = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B_Blow"));
                            pDTJ.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));

                            pDTJ.T_Concrete = pParts.GetOtherParaValue(i, "T_Concete");
                            pDTJ.T_Template = pParts.GetOtherParaValue(i, "T_Template");

                            #region 数量参数包中提取单坑参数计算依据
                            int k = 0;
                            //(遍历)遍历工程量参数包2 内材料
                            while (k < WorkNumPackage.MateCount)
                            {
                                //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                                PE.WorkNum.clsWffs WorkNum_Wffs;
                                //按编码确定材料
                                if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                                {
                                    //添加 混凝土 标记
                                    WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = pDTJ.GetWffs_V();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = pDTJ.GetWffs_V_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    // Only HNT, HNT_D and MB are matched for lift pits; every
                                    // other code, MB_D included, goes to CaleOtherWorkNum.
                                    WorkNum_Wffs.Wffs = pDTJ.GetWffs_MB();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else
                                {
                                    //其他构件计算
                                    Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                                }
                                k++;
                            }
                            #endregion
                        }
                        else if (m_Ico.Name == "电梯井-2" || m_Ico.Name == "电梯井-3")
                        {
                            // Types 2 and 3 share one model and read the X and Y offsets
                            // independently, so they can differ per axis.
                            clsCakeDTJ_1 pDTJ1 = new clsCakeDTJ_1();
                            pDTJ1.X = Project.clsPub.ToInt(m_Ico.GetParaValue("X"));
                            pDTJ1.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
                            pDTJ1.X2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X2"));

                            pDTJ1.Y = Project.clsPub.ToInt(m_Ico.GetParaValue("Y"));
                            pDTJ1.Y1 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y1"));
                            pDTJ1.Y2 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y2"));

                            pDTJ1.H_B = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B"));
                            pDTJ1.H_J = Project.clsPub.ToInt(m_Ico.GetParaValue("H_J"));

                            pDTJ1.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));

                            // H_K is read only for this model.
                            pDTJ1.H_K = Project.clsPub.ToInt(m_Ico.GetParaValue("H_K"));

                            pDTJ1.T_Concrete = pParts.GetOtherParaValue(i, "T_Concete");
                            pDTJ1.T_Template = pParts.GetOtherParaValue(i, "T_Template");
                            #region 数量参数包中提取单坑参数计算依据
                            int k = 0;
                            //(遍历)遍历工程量参数包2 内材料
                            while (k < WorkNumPackage.MateCount)
                            {
                                //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                                PE.WorkNum.clsWffs WorkNum_Wffs;
                                //按编码确定材料
                                if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                                {
                                    //添加 混凝土 标记
                                    WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = pDTJ1.GetWffs_V();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = pDTJ1.GetWffs_V_D();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                                {
                                    //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                                    WorkNum_Wffs = new PE.WorkNum.clsWffs();
                                    WorkNum_Wffs.Wffs = pDTJ1.GetWffs_MB();
                                    //将工程量计算表达式 加入到 工程量参数包
                                    WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                                }
                                else
                                {
                                    //其他构件计算
                                    Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                                }
                                k++;
                            }
                            #endregion
                        }
                    }
                    //添加工程量参数包到 工程量包
                    WorkNumPackages.Add(WorkNumPackage);
                }
                // i advances for skipped rows too, so each table row is checked exactly once.
                i++;
            }
            //返回工程量参数包
            return WorkNumPackages;
        }

        /// <summary>
        /// 获取每根线段长度字符串的总和
        /// </summary>
        /// <param name="p_CrossLen">线段长度字符串 例如：900,100</param>
        /// <returns>总和</returns>
        public int GetCrossLen(string p_CrossLen)
        {
            // Adds up the comma-separated lengths after evaluating each piece with CalExpression;
            // if each piece evaluates to its number, "900,100" gives 900 + 100 = 1000.
            int rInt = 0;

            // Split always yields at least one piece, so an empty input is still evaluated once
            // here instead of returning early as GetCrossCount does.
            string[] crossLens = p_CrossLen.Split(new char[] {','});
            for (int N = 0; N < crossLens.Length; N++)
            {
                rInt += Project.clsPub.ToInt(Project.clsPub.CalExpression(crossLens[N]));
            }
            return rInt;
        }
        /// <summary>
        /// 获取有多少跟线段
        /// </summary>
        /// <param name="p_CrossLen">线段长度字符串 例如：900,100</param>
        /// <returns>有多少跟线段</returns>
        public int GetCrossCount(string p_CrossLen)
        {
            // Counts the comma-separated pieces; "900,100" gives 2 and "" gives 0.
            int rInt = 0;
            // Without this check an empty string would split into one empty piece and count as 1.
            if (p_CrossLen == "") return 0;

            // The loop only counts, so the result equals crossLens.Length, and pieces are not
            // checked for content; "900,,100" counts 3.
            string[] crossLens = p_CrossLen.Split(new char[] { ',' });
            for (int N = 0; N < crossLens.Length; N++)
            {
                rInt++;
            }
            return rInt;
        }
        /// <summary>
        /// 获取广联达清单定额工程量包
        /// </summary>
        /// <returns>工程量包</returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_FJ()
        {
            // Builds raft slab quantities per row. The slab gets a box volume and side template,
            // and the bottom layer gets the same widened by L_D on each side. Cut corners and the
            // per-side beam lengths are deducted from these. Dimensions are kept in millimetres
            // and divided by 1000 only when written into the text.
            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
            //定额配置单标志
            string p_WorkNumSetup = m_otherParts.Parts.GetParaValue("WorkNumSetup");
            int i = 0;
            //遍历构件  生成工程量参数包
            while (i < m_otherParts.Parts.Table.Rows.Count)
            {
                //从对象获取数据
                PE.Parts.clsParts pParts = m_otherParts.Parts;

                //定义新的工程量参数包对象
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                //按照配置单标志添加材料信息
                WorkNumPackage.AddMatePackage(p_WorkNumSetup);
                //设置构件名称和数量
                WorkNumPackage.PartsName = pParts.GetOtherParaValue(i, "Name");
                WorkNumPackage.PartsNum = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "Num"));
                //暗梁信息
                string CrossL_X = pParts.GetOtherParaValue(i, "CrossL_X");
                string CrossL_Y = pParts.GetOtherParaValue(i, "CrossL_Y");
                //计算用尺寸
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "L")));
                // L, W and H may be expressions and are evaluated to whole millimetres; L_D and
                // H_D are plain numbers.
                int W = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "W")));
                int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(pParts.GetOtherParaValue(i, "H")));

                int L_D = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "L_D"));
                int H_D = Project.clsPub.ToInt(pParts.GetOtherParaValue(i, "H_D"));


                //暗梁
                string Cross_Left = pParts.GetOtherParaValue(i, "Cross_Left");
                // Each side holds comma-separated beam lengths, which GetCrossLen sums and
                // GetCrossCount counts.
                string Cross_Top = pParts.GetOtherParaValue(i, "Cross_Top");
                string Cross_Right = pParts.GetOtherParaValue(i, "Cross_Right");
                string Cross_Bottom = pParts.GetOtherParaValue(i, "Cross_Bottom");

                // Dividing by 1000.0 keeps the fraction, so 2450 becomes 2.45.
                double L_1 = L / 1000.0;
                double W_1 = W / 1000.0;
                double H_1 = H / 1000.0;

                //混凝土标号
                string T_Concrete = pParts.GetOtherParaValue(i, "T_Concrete");
                //模板
                string T_Template = pParts.GetOtherParaValue(i, "T_Template");

                //切角
                string CutSize = pParts.GetOtherParaValue(i, "CutSize");

                #region 数量参数包中提取参数计算依据
                int k = 0;
                //(遍历)遍历工程量参数包2 内材料
                while (k < WorkNumPackage.MateCount)
                {
                    //所有辅助计算方法，请参照：PublicDLL\PE_And_Project\PE\CaleWorkNum
                    PE.WorkNum.clsWffs WorkNum_Wffs;
                    //按编码确定材料
                    if (WorkNumPackage.GetMatePackage(k).Code == "HNT")
                    {
                        //添加 混凝土 标记
                        WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The slab volume starts as a product written out as text; L 3000, W 2000
                        // and H 500 give "3*2*0.5".
                        WorkNum_Wffs.Wffs = L_1 + "*" + W_1 + "*" + H_1;

                        // CutSize holds groups separated by '/', each written as length*width or
                        // length*width*count in millimetres.
                        if (CutSize != "")
                        {
                            string[] CutGroupArr = CutSize.Split(new char[] {'/'});
                            for (int N = 0; N < CutGroupArr.Length; N++)
                            {
                                string CutGroup = CutGroupArr[N];

                                // A group with fewer than two parts adds nothing; the optional
                                // third part says how many cuts of that size to subtract.
                                string[] CutArr = CutGroup.Split(new char[] { '*' });

                                int CutCount = 1;
                                if (CutArr.Length > 2)
                                {
                                    CutCount = Project.clsPub.ToInt(CutArr[2]);
                                }

                                if (CutArr.Length > 1)
                                {
                                    double CutL_1 = Project.clsPub.ToDouble(CutArr[0]) / 1000.0;
                                    double CutW_1 = Project.clsPub.ToDouble(CutArr[1]) / 1000.0;
                                    // Each cut subtracts its prism at full slab height.
                                    // "300*200*2/100*100" appends "-0.3*0.2*0.5*2-0.1*0.1*0.5".
                                    string A_Str = "-" + CutL_1 + "*" + CutW_1 + "*" + H_1;
                                    // A count of 1 or less writes no multiplier, so such a group
                                    // subtracts a single cut.
                                    if (CutCount > 1)
                                    {
                                        A_Str = A_Str + "*" + CutCount;
                                    }
                                    WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + A_Str;
                                }
                            }
                        }


                        if (T_Concrete != "")
                        {
                            // Only the first character is tested; an adjustment that does not
                            // start with an operator is joined with an inserted "+", and otherwise
                            // it is appended as written.
                            string Symbol = T_Concrete.Substring(0, 1);
                            if (!Project.clsCaleWorkNum.IsOperator(Symbol)) WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + "+" + T_Concrete;
                            else WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + T_Concrete;
                        }
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        // The template length is the slab perimeter minus the total beam length on
                        // all four sides; 1000 mm of beams gives "(3*2+2*2-1)*0.5".
                        int CrossLenth = GetCrossLen(Cross_Left) + GetCrossLen(Cross_Top) + GetCrossLen(Cross_Right) + GetCrossLen(Cross_Bottom);
                        string A_Str = "";

                        // When no beam length is given, the minus term is left out entirely.
                        if (CrossLenth > 0)
                        {
                            double CrossL_1 = CrossLenth / 1000.0;
                            A_Str = "-" + CrossL_1;
                        }
                        WorkNum_Wffs.Wffs = "(" + L_1 + "*2+" + W_1 + "*2" + A_Str + ")*" + H_1;

                        if (T_Template != "")
                        {
                            string Symbol = T_Template.Substring(0, 1);
                            // Same prefix rule as for T_Concrete.
                            if (!Project.clsCaleWorkNum.IsOperator(Symbol)) WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + "+" + T_Template;
                            else WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + T_Template;
                        }
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "HNT_D")
                    {
                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNumPackage.GetMatePackage(k).Name = m_otherParts.ConcreteTab + WorkNumPackage.GetMatePackage(k).Name;

                        // The name was just prefixed with ConcreteTab as for HNT; the other
                        // builders add this prefix only for HNT.
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();
                        // The bottom layer extends L_D on each side: L 3000, W 2000, L_D 100 and
                        // H_D 100 give "3.2*2.2*0.1".
                        double L_2 = (L + L_D * 2) / 1000.0;
                        double W_2 = (W + L_D * 2) / 1000.0;
                        double H_2 = H_D / 1000.0;

                        WorkNum_Wffs.Wffs = L_2 + "*" + W_2 + "*" + H_2;

                        if (CutSize != "")
                        {
                            string[] CutGroupArr = CutSize.Split(new char[] { '/' });
                            for (int N = 0; N < CutGroupArr.Length; N++)
                            {
                                string CutGroup = CutGroupArr[N];

                                string[] CutArr = CutGroup.Split(new char[] { '*' });

                                int CutCount = 1;
                                if (CutArr.Length > 2)
                                {
                                    CutCount = Project.clsPub.ToInt(CutArr[2]);
                                }

                                if (CutArr.Length > 1)
                                {
                                    double CutL_1 = Project.clsPub.ToDouble(CutArr[0]) / 1000.0;
                                    double CutW_1 = Project.clsPub.ToDouble(CutArr[1]) / 1000.0;
                                    // Cuts in the bottom layer use its thickness H_2, not the slab
                                    // height.
                                    string A_Str = "-" + CutL_1 + "*" + CutW_1 + "*" + H_2;
                                    if (CutCount > 1)
                                    {
                                        A_Str = A_Str + "*" + CutCount;
                                    }
                                    WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + A_Str;
                                }
                            }
                        }

                        //暗梁
                        string Cross_Str = "";

                        // Beam deductions from the bottom layer apply only when some beam length
                        // exists.
                        int CrossLenth = GetCrossLen(Cross_Left) + GetCrossLen(Cross_Top) + GetCrossLen(Cross_Right) + GetCrossLen(Cross_Bottom);

                        if (CrossLenth > 0)
                        {
                            int CrossCount = GetCrossCount(Cross_Left) + GetCrossCount(Cross_Top) + GetCrossCount(Cross_Right) + GetCrossCount(Cross_Bottom);

                            double L_D_1 = L_D / 1000.0;
                            // Each beam is lengthened by L_D at both ends; two beams totalling
                            // 1000 mm with L_D 100 give CrossL_1 = 1 + 2·2·0.1 = 1.4.
                            double CrossL_1 = CrossLenth / 1000.0 + CrossCount * 2 * L_D_1;

                            // The deduction is a strip of width L_D and thickness H_D along the
                            // lengthened beams, for example "-(1.4*0.1*0.1)".
                            Cross_Str = "-(" + CrossL_1 + "*" + L_D_1 + "*" + H_2 + ")";
                        }
                        WorkNum_Wffs.Wffs = WorkNum_Wffs.Wffs + Cross_Str;
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);

                    }
                    else if (WorkNumPackage.GetMatePackage(k).Code == "MB_D")
                    {
                        // The bottom-layer template uses the widened outline; H_3 is H_D in
                        // metres.
                        double L_2 = (L + L_D * 2) / 1000.0;
                        double W_2 = (W + L_D * 2) / 1000.0;
                        double H_3 = H_D / 1000.0;

                        //定义新的工程量计算表达式对象WorkNum_Wffs， 并对其赋值以创建工程量计算表达式
                        WorkNum_Wffs = new PE.WorkNum.clsWffs();

                        // Side totals are kept separately because the corner rules below compare
                        // each one with the slab size in whole millimetres.
                        int Cross_Left_Len = GetCrossLen(Cross_Left);
                        int Cross_Right_Len = GetCrossLen(Cross_Right);
                        int Cross_Top_Len = GetCrossLen(Cross_Top);
                        int Cross_Bottom_Len = GetCrossLen(Cross_Bottom);

                        int CrossLenth = Cross_Left_Len + Cross_Top_Len + Cross_Right_Len + Cross_Bottom_Len;
                        string Cross_Str = "";

                        if (CrossLenth > 0)
                        {
                            int CrossCount = GetCrossCount(Cross_Left) + GetCrossCount(Cross_Top) + GetCrossCount(Cross_Right) + GetCrossCount(Cross_Bottom);

                            double L_D_1 = L_D / 1000.0;
                            // Same lengthening as in HNT_D, applied before the corner additions.
                            double CrossL_1 = CrossLenth / 1000.0 + CrossCount * 2 * L_D_1;

                            //如果侧边长等于底板边长，且相邻边无暗梁，则补上倒边宽度
                            if (Cross_Left_Len == W)
                            {
                                if (Cross_Top_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                                if (Cross_Bottom_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                            }

                            // The right side mirrors the left: a beam total equal to W adds L_D
                            // for each of the top and bottom sides whose total is 0.
                            if (Cross_Right_Len == W)
                            {
                                if (Cross_Top_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                                if (Cross_Bottom_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                            }

                            // The top and bottom sides compare against L instead and check the
                            // left and right totals.
                            if (Cross_Top_Len == L)
                            {
                                if (Cross_Left_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                                if (Cross_Right_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                            }

                            if (Cross_Bottom_Len == L)
                            {
                                if (Cross_Left_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                                if (Cross_Right_Len == 0)
                                {
                                    CrossL_1 += L_D_1;
                                }
                            }

                            // For Cross_Left "2000" with W 2000, L_D 100, top and bottom totals of
                            // 0 and a CrossCount of 1, the value is 2 + 0.2 = 2.2, plus 0.1 for
                            // top and 0.1 for bottom, giving "-2.4". A side total of 1999 would
                            // not match W.
                            Cross_Str = "-" + (CrossL_1);
                        }

                        // The expression is the widened perimeter minus the beam length, times
                        // H_D, for example "(3.2*2+2.2*2-2.4)*0.1".
                        WorkNum_Wffs.Wffs = "(" + L_2 + "*2+" + W_2 + "*2" + Cross_Str + ")*" + H_3;
                        //将工程量计算表达式 加入到 工程量参数包
                        WorkNumPackage.GetMatePackage(k).AddWffs(WorkNum_Wffs);

                    }
                    else
                    {
                        //其他构件计算
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, k);
                    }
                    k++;
                }
                #endregion

                //添加工程量参数包到 工程量包
                WorkNumPackages.Add(WorkNumPackage);


                // Every row adds a package here, even when no material code matched.
                i++;
            }
            //返回工程量参数包
            return WorkNumPackages;
        }
    }
}
