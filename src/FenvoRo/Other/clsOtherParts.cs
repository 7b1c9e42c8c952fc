/*
 * Builds rebar lists for foundation parts. The constructor loads a PE.Parts.clsParts from the
 * work's save path and reads part-level settings from it: cover, rebar table name, hook and lap
 * coefficients, rebar class and count method. GetGangJPackages picks one CaleJ_ method by the
 * part's Name. That method walks the part's table rows and adds one package per row to the shared
 * m_JPackages. For each bar it evaluates dimension expressions, parses the rebar spec into a
 * clsTag and fetches join data with GetCaleInfo. It then adds clsSingleJ items that carry a text
 * formula, a numeric length and a shape code. Finally the rebar class is applied to the collection
 * and the collection is returned.
 */
using System;

namespace FenvoRo.Other
{
    public partial class clsOtherParts
    {
        public clsOtherParts(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            // The static path is set before the parts object is built, and every new instance
            // writes it again.
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            m_name = p_name;
            m_work = p_work;
            // The parts object is loaded from the icon kind, the work's save path and the ID, and
            // the work is attached right after.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;

            // Num and the cover are parsed to int through ToInt. The table name and both
            // coefficients stay as strings, because they are passed unchanged into every
            // GetCaleInfo call.
            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_J")); // 保护层
            m_BH = m_parts.GetParaValue("BH_J"); // 配筋表
            // These values replace the "1" defaults set on the fields.
            m_CoeMao = m_parts.GetParaValue("Coe_Mao"); // 钩长系数
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ"); // 搭接系数

            // The part's kind string is mapped to a rebar class. Each calculation method writes
            // this class onto every bar, and GetGangJPackages applies it again through FillJClass
            // at the end.
            string _PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind PartsKind = new PE.Config.clsPartsKind();
            m_JClass = PartsKind.GetGangJClass(_PartsKind);
            // This is the count method taken from the work. CaleJ_HX and CaleJ_BX use it, while
            // CaleJ_DL and CaleJ_DL_Double read their own part-level NumCalcKind instead.
            m_NumCalcKind = m_work.GetWorkParaValue("基础部分钢筋根数计算方式");
        }

        /// <summary>
        /// Parts object that every calculation method reads its rows and parameters from.
        /// </summary>
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// part类
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }

        private PE.Work.clsWork m_work;
        private string m_name;
        /// <summary>
        /// Holds the part-level Num parameter read in the constructor; per-row package counts are
        /// read separately from each table row.
        /// </summary>
        private int m_num;


        /// <summary>
        /// 保护层
        /// </summary>
        private int m_BHC;
        /// <summary>
        /// Rebar table name that is passed into every GetCaleInfo call.
        /// </summary>
        private string m_BH;
        /// <summary>
        /// 配筋表名称
        /// </summary>
        public string ConcreteTab
        {
            get { return m_BH; }
        }
        /// <summary>
        /// 墙梁配筋表的名称
        /// </summary>
        public string ConcreteTab_QL
        {
            // Read from the part each time it is accessed, not cached in a field.
            get { return m_parts.GetParaValue("BH_QL"); }
        }
        /// <summary>
        /// Rebar class derived from PartsKind in the constructor.
        /// </summary>
        private string m_JClass;


        /// <summary>
        /// Hook and lap coefficients, kept as strings and forwarded to GetCaleInfo.
        /// </summary>
        private string m_CoeMao = "1";
        private string m_CoeDaJ = "1";
        /// <summary>
        /// Output collection shared by all calculation methods. Each method uses the row index i as
        /// the package index, so package i matches row i only if the collection held no packages
        /// before that method's loop.
        /// </summary>
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();
        /// <summary>
        /// 钢筋根数计算方式
        /// </summary>
        private string m_NumCalcKind = "进位";

        // 获取钢筋信息（算法集合）
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // Dispatch uses exact name matches, and three names share CaleJ_DL. Any other name
            // leaves the collection untouched, but the class is still applied and the collection
            // is returned.
            if (m_parts.Name == "独立基础" || m_parts.Name == "独立基础1" || m_parts.Name == "独立基础2")
            {
                CaleJ_DL(); // 独立基础钢筋
            }
            else if (m_parts.Name == "独立基础(双层配筋)")
            {
                CaleJ_DL_Double(); // 独立基础（双层配筋）钢筋
            }
            else if (m_parts.Name == "环形基础")
            {
                CaleJ_HX(); // 环形基础钢筋
            }
            else if (m_parts.Name == "杯型基础")
            {
                CaleJ_BX(); // 杯型基础钢筋
            }
            else if (m_parts.Name == "筏式基础")
            {
                CaleJ_FS(); // 筏式基础钢筋
            }
            else if (m_parts.Name == "筏基底板钢筋")
            {
                CaleJ_FJDB(); // 筏式基础(底板钢筋)钢筋
            }
            else if (m_parts.Name == "筏基底板钢筋(表格)")
            {
                CaleJ_FJDB_BG(); // 筏式基础(底板钢筋)钢筋
            }
            else if (m_parts.Name == "筏基底板(区域布板)")
            {
                CaleJ_FJDB_View(); // 筏基底板(区域布板)钢筋
            }
            else if (m_parts.Name == "无梁条基")
            {
                CaleJ_WLTJ(); // 无梁条形基础
            }
            else if (m_parts.Name == "有梁条基")
            {
                CaleJ_YLTJ(); // 有梁条形基础
            }
            else if (m_parts.Name == "单孔集水井(中间)")
            {
                CaleJ_DKJSJ1(); // 单孔集水井(中间)
            }
            else if (m_parts.Name == "单孔集水井(边沿)")
            {
                CaleJ_DKJSJ2(); // 单孔集水井(边沿)
            }
            else if (m_parts.Name == "集水井(一)")
            {
                CaleJ_JSJ1(); // 集水井(一)
            }
            else if (m_parts.Name == "集水井(二)")
            {
                CaleJ_JSJ2(); // 集水井(二)
            }
            else if (m_parts.Name == "集水井、电梯井、基敦、基坑综合")
            {
                CaleJ_ZH(); // 集水井、电梯井、基敦、基坑综合
            }
            // Applies the rebar class to the collection after whichever method ran; this also
            // happens when no method matched.
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }
        #region 计算基础钢筋
        /// <summary>
        /// 独立基础钢筋
        /// </summary>
        public void CaleJ_DL()
        {
            // Kind_Spacing sets which direction or directions may use sparse spacing. L_Spacing is
            // the length above which that applies, and Coe_Spacing is the factor applied to the
            // length.
            string _kind_Spacing = m_parts.GetParaValue("Kind_Spacing");
            int _L_Spacing = Project.clsPub.ToInt(m_parts.GetParaValue("L_Spacing"));
            double _Coe_Spacing = Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_Spacing"));
            int _sNumWffs = 0;
            string _sEquation = "";
            // Count method read from the part, not m_NumCalcKind.
            string _NumCalcKind = m_parts.GetParaValue("NumCalcKind");

            // The progress form maximum is the row count, and it advances once per row.
            Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                string pName = m_parts.GetOtherParaValue(i, "Name");
                Project.clsPub.LoadStatusForm.SetSM1(pName);
                Project.clsPub.LoadStatusForm.SetValue1(i);
                Project.clsPub.LoadStatusForm.Refresh();
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // 新建一个钢筋包并且加入钢筋包集合中
                m_JPackages.AddNewPackage(pName);
                // Package count for this row; ToInt parses the row's Num cell.
                m_JPackages[i].Num = Num;
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1"))); // 长
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2"))); // 宽
                // For "独立基础1" the sizes come from other columns: the length is A1, and the width
                // is B1 plus B2.
                if (m_parts.Name == "独立基础1")
                {
                    L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A1")));
                    L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1"))) + Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B2")));
                }
                string bhJ = m_parts.GetOtherParaValue(i, "J1");
                string bhJ_QJ = m_parts.GetOtherParaValue(i, "J2"); // 区间筋

                // 横向筋
                PE.Format.clsTag tag = new PE.Format.clsTag(bhJ);
                PE.Format.clsCaleInfo CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // xx is 1 only when sparse spacing applied to the bar set being built, and it
                // triggers the two-bar adjustment below.
                int xx = 0;
                // 如果满足条件，横向筋疏密布置
                if (L1 > _L_Spacing && (_kind_Spacing == "横向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L1.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L1 * _Coe_Spacing);
                    xx = 1;
                }
                else
                {
                    _sEquation = L1.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L1 - 2 * m_BHC;
                }
                // The length formula and its value go in together with the clear span of the other
                // side, L2 minus twice the cover.
                PE.GJ.clsSingleJ singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L2 - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                // The count formula is rebuilt from the clear width text and the spec's spacing,
                // replacing whatever GetSingleJ_Ortho set.
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L2.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                // When spacing applied, two bars are taken off the count, and "-2" is appended so
                // the text formula matches.
                if (xx == 1)
                {
                    singleJ.NumWffs += "-2";
                    singleJ.Num -= 2;
                }
                singleJ.Name = "横向筋";
                singleJ.SetID("独立基础", "主筋-#1", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);
                if (xx == 1)
                {
                    // Those two bars are added back as a separate item at full clear length
                    // L1-2*cover with a fixed count of 2. For example, with L1=3000 and cover 40
                    // they are 2960 long, while the spaced bars are 2700.
                    singleJ = Project.clsCaleJ.GetSingleJ_Ortho(L1 - 2 * m_BHC, tag.TagJ, CaleInfo);
                    singleJ.Num = 2;
                    singleJ.Name = "横向筋";
                    singleJ.SetID("独立基础", "主筋-#11", tag.TagJ, RowID);
                    singleJ.Class = m_JClass;
                    m_JPackages[i].JCollection.Add(singleJ);
                }

                // 纵向筋
                tag = new PE.Format.clsTag(bhJ_QJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                xx = 0;
                // 如果满足条件，纵向筋疏密布置
                if (L2 > _L_Spacing && (_kind_Spacing == "纵向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L2.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L2 * _Coe_Spacing);
                    xx = 1;
                }
                else
                {
                    _sEquation = L2.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L2 - 2 * m_BHC;
                }
                singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L1 - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                singleJ.Name = "纵向筋";
                singleJ.SetID("独立基础", "主筋-#2", tag.TagJ, RowID);
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L1.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                if (xx == 1)
                {
                    singleJ.NumWffs += "-2";
                    singleJ.Num -= 2;
                }
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);
                if (xx == 1)
                {
                    // Full-length pair for the longitudinal set, L2 minus twice the cover, with a
                    // count of 2.
                    singleJ = Project.clsCaleJ.GetSingleJ_Ortho(L2 - 2 * m_BHC, tag.TagJ, CaleInfo);
                    singleJ.Name = "纵向筋";
                    singleJ.SetID("独立基础", "主筋-#21", tag.TagJ, RowID);
                    singleJ.Num = 2;
                    singleJ.Class = m_JClass;
                    m_JPackages[i].JCollection.Add(singleJ);
                }
            }
        }
        /// <summary>
        /// 独立基础（双层配筋）
        /// </summary>
        public void CaleJ_DL_Double()
        {
            // Uses the same spacing settings as CaleJ_DL but updates no progress form. When
            // spacing applies, the count is not reduced by two and no full-length pair is added.
            string _kind_Spacing = m_parts.GetParaValue("Kind_Spacing");
            int _L_Spacing = Project.clsPub.ToInt(m_parts.GetParaValue("L_Spacing"));
            double _Coe_Spacing = Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_Spacing"));

            int _sNumWffs = 0; // 钢筋根数
            string _sEquation = ""; // 根数计算方式
            string _NumCalcKind = m_parts.GetParaValue("NumCalcKind");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // 新建一个钢筋包并且加入钢筋包集合中
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
                m_JPackages[i].Num = Num;
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));

                // Top-layer sizes are read from separate columns. They are checked against the
                // same L_Spacing threshold and Kind_Spacing.
                int L1_Up = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1_Up")));
                int L2_Up = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2_Up")));

                string bhJ = m_parts.GetOtherParaValue(i, "J1");
                string bhJ_QJ = m_parts.GetOtherParaValue(i, "J2"); // 往下：横向,纵向

                string bhJ_Up = m_parts.GetOtherParaValue(i, "J1_Up");
                string bhJ_QJ_Up = m_parts.GetOtherParaValue(i, "J2_Up");// 往上：横向,纵向

                // 底层横向筋
                PE.Format.clsTag tag = new PE.Format.clsTag(bhJ);
                PE.Format.clsCaleInfo CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // 如果满足条件，横向筋疏密布置
                if (L1 > _L_Spacing && (_kind_Spacing == "横向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L1.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L1 * _Coe_Spacing);
                }
                else
                {
                    _sEquation = L1.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L1 - 2 * m_BHC;
                }
                PE.GJ.clsSingleJ singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L2 - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L2.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                // Bottom layer uses the IDs 主筋-#1 and #2, and the top layer uses #3 and #4. Every
                // package therefore gets four bar items.
                singleJ.Name = "底层横向筋";
                singleJ.SetID("独立基础", "主筋-#1", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);

                // 纵向筋
                tag = new PE.Format.clsTag(bhJ_QJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // 如果满足条件，纵向筋疏密布置
                if (L2 > _L_Spacing && (_kind_Spacing == "纵向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L2.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L2 * _Coe_Spacing);
                }
                else
                {
                    _sEquation = L2.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L2 - 2 * m_BHC;
                }
                // Bottom longitudinal bars use L2 for the length and L1 for the count span.
                singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L1 - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L1.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                singleJ.Name = "底层纵向筋";
                singleJ.SetID("独立基础", "主筋-#2", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);

                // 顶层横向筋
                tag = new PE.Format.clsTag(bhJ_Up);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // 如果满足条件，横向筋疏密布置
                if (L1_Up > _L_Spacing && (_kind_Spacing == "横向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L1_Up.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L1_Up * _Coe_Spacing);
                }
                else
                {
                    _sEquation = L1_Up.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L1_Up - 2 * m_BHC;
                }
                // Top horizontal bars use L1_Up for the length and L2_Up for the count span.
                singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L2_Up - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L2_Up.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                singleJ.Name = "顶层横向筋";
                singleJ.SetID("独立基础", "主筋-#3", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);

                // 顶层纵向筋
                tag = new PE.Format.clsTag(bhJ_QJ_Up);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // 如果满足条件，纵向筋疏密布置
                if (L2_Up > _L_Spacing && (_kind_Spacing == "纵向间隔" || _kind_Spacing == "双向间隔"))
                {
                    _sEquation = L2_Up.ToString() + "*" + _Coe_Spacing.ToString();
                    _sNumWffs = Project.clsPub.ROUND(L2_Up * _Coe_Spacing);
                }
                else
                {
                    _sEquation = L2_Up.ToString() + "-2*" + m_BHC.ToString();
                    _sNumWffs = L2_Up - 2 * m_BHC;
                }
                // Top longitudinal bars use L2_Up for the length and L1_Up for the count span.
                singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, L1_Up - 2 * m_BHC, _NumCalcKind, tag, CaleInfo);
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, L1_Up.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                singleJ.Name = "顶层纵向筋";
                singleJ.SetID("独立基础", "主筋-#4", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);
            }
        }
        /// <summary>
        /// 环形基础
        /// </summary>
        public void CaleJ_HX()
        {
            int _sNumWffs = 0;
            string _sEquation = "";
            // Uses the work-level count method, not a part parameter.
            string _NumCalcKind = m_NumCalcKind;
            Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                string pName = m_parts.GetOtherParaValue(i, "Name");
                Project.clsPub.LoadStatusForm.SetSM1(pName);
                Project.clsPub.LoadStatusForm.SetValue1(i);
                Project.clsPub.LoadStatusForm.Refresh();
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // 新建一个钢筋包并且加入钢筋包集合中
                m_JPackages.AddNewPackage(pName);
                m_JPackages[i].Num = Num;
                int L_In = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L_In")));
                int L_Out = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L_Out")));
                string bhJ = m_parts.GetOtherParaValue(i, "J");
                string bhJ_FBJ = m_parts.GetOtherParaValue(i, "J_FBJ"); // 分布筋

                // 环向筋
                PE.Format.clsTag tag = new PE.Format.clsTag(bhJ);
                PE.Format.clsCaleInfo CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                // Integer division truncates here. Example: L_Out=3000 and L_In=1000 give r=1000.
                // With cover 40 the radial bar formula is "1000-2*40" and its length is 920.
                int r = (L_Out - L_In) / 2; // 半径
                _sEquation = r.ToString() + "-2*" + m_BHC.ToString();
                _sNumWffs = r - 2 * m_BHC;
                // Bars are spread around the circle of diameter L_Out minus twice the cover.
                // Example: ROUND(π*2920)=9173, which becomes the count span below.
                int l = Project.clsPub.ROUND(Math.PI * (L_Out - 2 * m_BHC)); // 周长
                PE.GJ.clsSingleJ singleJ = Project.clsCaleJ.GetSingleJ_Ortho(_sEquation, _sNumWffs, l, _NumCalcKind, tag, CaleInfo);
                // The count formula is built from the circumference text and the spec's spacing.
                singleJ.NumWffs = Project.clsPub.GetNumWffs(_NumCalcKind, l.ToString(), tag.TagJ.JMSpace);
                singleJ.Name = "主筋";
                singleJ.SetID("独立基础", "主筋", tag.TagJ, RowID);
                singleJ.Class = m_JClass;
                m_JPackages[i].JCollection.Add(singleJ);

                // 分布筋
                tag = new PE.Format.clsTag(bhJ_FBJ);
                // A spec without a positive spacing adds no distribution bar.
                if (tag.TagJ.JMSpace > 0)
                {
                    CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                    // Half of each diameter gives the inner and outer edge radii of the rings.
                    int startpos = L_In / 2; // 起点
                    int endpos = L_Out / 2; // 终点

                    // The ring count is taken from the clear radial span, with "+1" appended to
                    // the count method.
                    int jNum = Project.clsPub.GetJNum(_NumCalcKind + "+1", endpos - startpos - 2 * m_BHC, tag.TagJ.JMSpace); // 根数
                    int lens = 0; // 累加周长
                    for (int j = 1; j <= jNum; j++)
                    {
                        // Ring j sits one spacing further out than ring j-1 and is clamped to the
                        // outer radius minus cover. Example: L_In=1000, L_Out=3000, cover 40,
                        // spacing 200 give a first ring radius of 540 and length
                        // ROUND(2π*540)=3393. A sixth ring at 1540 would be clamped to 1460.
                        int len = startpos + m_BHC + (j - 1) * tag.TagJ.JMSpace;
                        if (len > endpos - m_BHC)
                            len = endpos - m_BHC;
                        lens += Project.clsPub.ROUND(2 * Math.PI * len);
                    }
                    // All rings are merged into one item with count 1, and its length is the
                    // summed circumference.
                    singleJ = new PE.GJ.clsSingleJ(tag.TagJ, CaleInfo);
                    singleJ.Name = "分布筋";
                    singleJ.Num = 1;
                    singleJ.Wffs = lens.ToString();
                    // 判断是否为光圆
                    if (App.clsFunction.GetJRate(tag.TagJ.Rate) == 1)
                        singleJ.Code = Project.clsPub.GetJCode("001", lens); // 弯勾
                    else
                        singleJ.Code = Project.clsPub.GetJCode("000", lens); // 不弯勾
                    singleJ.SetID("独立基础", "分布筋", tag.TagJ, RowID);
                    singleJ.Class = m_JClass;
                    m_JPackages[i].JCollection.Add(singleJ);
                }
            }
        }
        /// <summary>
        /// 杯型基础
        /// </summary>
        public void CaleJ_BX()
        {
            // Scratch lengths reused by every bar in the loop to build shape codes.
            int l = 0;
            int w = 0;

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
                m_JPackages[i].Num = Num;

                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                int W1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W1")));
                int W2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W2")));
                int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));

                string bhJ_Up = m_parts.GetOtherParaValue(i, "J1");
                string bhJ_QJ_Down = m_parts.GetOtherParaValue(i, "J2");
                string J3 = m_parts.GetOtherParaValue(i, "J3");
                string J4 = m_parts.GetOtherParaValue(i, "J4");

                // 横筋
                PE.Format.clsTag tag = new PE.Format.clsTag(bhJ_Up);
                // Bars here are built with the constructor, and their grade, diameter and join
                // data are copied in by hand instead of coming from GetSingleJ_Ortho.
                PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                PE.Format.clsCaleInfo CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "横向筋";
                // An explicit count in the spec wins. Otherwise the count is derived from the
                // clear span L2-2*cover with "+1" appended to the count method.
                if (tag.TagJ.Num > 0)
                    singleJ.Num = tag.TagJ.Num;
                else
                    singleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", L2 - 2 * m_BHC, tag.TagJ.JMSpace);
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass;
                // The text formula and the code's A value describe the same clear length. Example:
                // L1=2000 and cover 40 give "2000-2*40" and A=1920.
                singleJ.Wffs = L1.ToString() + "-2*" + m_BHC.ToString();
                l = L1 - 2 * m_BHC;
                // Grades for which GetJRate returns 1 get code 001; all others get 000.
                if (App.clsFunction.GetJRate(singleJ.Rate) == 1)
                    singleJ.Code = "001" + "|A=" + l.ToString();
                else
                    singleJ.Code = "000" + "|A=" + l.ToString();
                singleJ.SetID("杯型基础", "主筋-#1", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);

                // 纵筋
                tag = new PE.Format.clsTag(bhJ_QJ_Down);
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "纵向筋";
                if (tag.TagJ.Num > 0)
                    singleJ.Num = tag.TagJ.Num;
                else
                    singleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", L1 - 2 * m_BHC, tag.TagJ.JMSpace);
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass;
                singleJ.Wffs = L2.ToString() + "-2*" + m_BHC.ToString();
                l = L2 - 2 * m_BHC;
                if (App.clsFunction.GetJRate(singleJ.Rate) == 1)
                    singleJ.Code = "001" + "|A=" + l.ToString();
                else
                    singleJ.Code = "000" + "|A=" + l.ToString();
                singleJ.SetID("杯型基础", "主筋-#2", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);

                // 杯壁横向加强筋
                tag = new PE.Format.clsTag(J3);
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "杯壁横向加强筋";
                singleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", (H + 150), tag.TagJ.JMSpace); // (根数=杯高+150)
                singleJ.Num = singleJ.Num * 2; // (整圈*2根)
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass;
                // Length is the wall thickness leg plus the height leg, each less twice the cover.
                // Example: W1=400, H1=600 and cover 40 give A=520 and B=320.
                singleJ.Wffs = W1.ToString() + "-2*" + m_BHC.ToString() + "+" + H1.ToString() + "-2*" + m_BHC.ToString();
                w = W1 - 2 * m_BHC;
                l = H1 - 2 * m_BHC;
                // Code 102 is used when GetJRate returns 1 for the grade, and code 100 otherwise.
                if (App.clsFunction.GetJRate(tag.TagJ.Rate) == 1)
                    singleJ.Code = "102" + "|A=" + l.ToString() + ",B=" + w.ToString();
                else
                    singleJ.Code = "100" + "|A=" + l.ToString() + ",B=" + w.ToString();
                singleJ.SetID("杯型基础", "杯壁加强筋-#1", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);

                // 杯壁纵向加强筋
                tag = new PE.Format.clsTag(J3);
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "杯壁纵向加强筋";
                // Same as the horizontal wall bars, but counted over B+150 and sized with W2 in
                // place of W1.
                singleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", (B + 150), tag.TagJ.JMSpace); // (根数=杯宽+150)
                singleJ.Num = singleJ.Num * 2; // (整圈*2根)
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass;
                singleJ.Wffs = W2.ToString() + "-2*" + m_BHC.ToString() + "+" + H1.ToString() + "-2*" + m_BHC.ToString();
                w = W2 - 2 * m_BHC;
                l = H1 - 2 * m_BHC;
                if (App.clsFunction.GetJRate(tag.TagJ.Rate) == 1)
                    singleJ.Code = "102" + "|A=" + l.ToString() + ",B=" + w.ToString();
                else
                    singleJ.Code = "100" + "|A=" + l.ToString() + ",B=" + w.ToString();
                singleJ.SetID("杯型基础", "杯壁加强筋-#2", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);

                // 杯口外环箍
                tag = new PE.Format.clsTag(J4);
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "杯口外环箍";
                // Hoop count comes only from the spec's count, with no spacing-based fallback. The
                // class gets a "G" suffix.
                singleJ.Num = tag.TagJ.Num;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass + "G";
                // Example: H=800, B=600, W1=400, W2=350 and cover 40 give w=800+150+700-80=1570
                // and l=600+150+800-80=1470.
                w = H + 150 + 2 * W2 - 2 * m_BHC;
                l = B + 150 + 2 * W1 - 2 * m_BHC;
                singleJ.Code = "300" + "|A=" + l.ToString() + ",B=" + w.ToString();
                singleJ.SetID("杯型基础", "杯口外环箍", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);

                // 杯口内环箍
                tag = new PE.Format.clsTag(J4);
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                singleJ.Name = "杯口内环箍";
                singleJ.Num = tag.TagJ.Num;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.DaJKind = CaleInfo.JoinKind;
                singleJ.DaJLen = CaleInfo.JoinWffs;
                singleJ.Class = m_JClass + "G";
                // The inner hoop also reads the J3 spec, because both the wall bar and the hoop
                // diameters enter its size.
                PE.Format.clsTag tag2 = new PE.Format.clsTag(J3);
                // The sum is double, so the (int) cast truncates it. Example: H=800, cover 40,
                // diameters 12 and 8 give w=800+150+80+40=1070.
                w = (int)(H + 150 + 2 * m_BHC + 2.0 * (tag2.TagJ.Dia + tag.TagJ.Dia));
                l = (int)(B + 150 + 2 * m_BHC + 2.0 * (tag2.TagJ.Dia + tag.TagJ.Dia));
                singleJ.Code = "300" + "|A=" + l.ToString() + ",B=" + w.ToString();
                singleJ.SetID("杯型基础", "杯口内环箍", tag.TagJ, RowID);
                m_JPackages[i].JCollection.Add(singleJ);
            }
        }
        #endregion
    }
}
