/*
 * Builds the reinforcement packages for one slab part from its stored parameters. The constructor
 * loads the part by icon kind and ID from the floor's save path, and copies its scalar parameters
 * into fields: count, thickness, cover, code, coefficients, steel class and grade.
 * GetGangJPackages then branches on the part's Name. The single-bar method walks each table row,
 * parses lengths, count adjustments, grades and distribution-bar lengths, and adds bars through
 * the AddSingleJ_* helpers. The split method opens one package per named row and hands each row to
 * CaleSingleB_FG_Table. The remaining slab kinds go to their own Cale* methods. All results
 * collect in the m_JPackages field, which is created once per instance and is returned itself, not
 * as a copy.
 */
using System;
using System.Windows.Forms;
using Editor;
using Ruler;


namespace FenvoRo.B
{
    /// <summary>
    /// 板
    /// </summary>
    public partial class clsB
    {
        /// <summary>
        /// 楼层
        /// </summary>
        private PE.Work.clsWork m_work;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// 数量编号
        /// </summary>
        private int m_num;
        /// <summary>
        /// 厚度
        /// </summary>
        private int m_H;
        /// <summary>
        /// 保护层--板
        /// </summary>
        private int m_BHC;
        /// <summary>
        /// 编号--板
        /// </summary>
        private string m_BH;
        /// <summary>
        /// 构件
        /// </summary>
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// 构件
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            get
            {
                return this.m_parts;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_name;
            }
        }
        /// <summary>
        /// 数量编号
        /// </summary>
        public int Num
        {
            get
            {
                return this.m_num;
            }
        }
        /// <summary>
        /// 楼层
        /// </summary>
        public PE.Work.clsWork Work
        {
            get
            {
                return this.m_work;
            }
        }
        /// <summary>
        /// 编号--板
        /// </summary>
        public string ConcreteTab
        {
            get
            {
                return this.m_BH;
            }
        }

        /// <summary>
        /// 构件ID
        /// </summary>
        private int m_ID=0;

        /// <summary>
        /// 板构件--单板钢筋计算参数
        /// </summary>
        /// <param name="p_name">项目名称</param>
        /// <param name="p_icoKind">图元类型</param>
        /// <param name="p_ZID">构件ID</param>
        /// <param name="p_work">楼层</param>
        public clsB(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            // Sets a static path on Ruler.clsFunction from the project path. It is process-wide,
            // so every construction writes it again, and it is in place before the part below is
            // loaded.
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            this.m_name = p_name;
            m_ID = p_ZID;
            this.m_work = p_work;
            // The part is found by icon kind, the floor's SavePath and the part ID. Every later
            // parameter read in this class goes through this object.
            this.m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            // The floor is assigned after the part is built, so the part holds a reference to the
            // same floor as this object.
            m_parts.Work = this.m_work;

            // m_num is the slab count. The single-bar method uses it as the package count, and the
            // split method multiplies each row's count by it.
            this.m_num = Project.clsPub.ToInt(this.m_parts.GetParaValue("Num"));
            // m_H is the slab thickness. It is the fallback whenever a row's H1, H2 or H is zero
            // or negative.
            this.m_H = Project.clsPub.ToInt(this.m_parts.GetParaValue("H"));
            // m_BHC is the cover. Among the shown branches, only the 负筋-2 distribution-bar length
            // uses it.
            this.m_BHC = Project.clsPub.ToInt(this.m_parts.GetParaValue("BHC_B"));
            this.m_BH = this.m_parts.GetParaValue("BH_B");

            // Both coefficients are overwritten here with whatever the part returns, so their "1"
            // initial values only hold until the constructor runs.
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            string PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind pk = new PE.Config.clsPartsKind();
            // The part-kind string is mapped to a steel class. GetGangJPackages applies this class
            // to all packages through FillJClass just before it returns.
            m_JClass = pk.GetGangJClass(PartsKind);
            m_JKind = m_parts.GetParaValue("JKind");
            // An empty grade on the part falls back to the floor's JRate.
            if (m_JKind == "")
            {
                m_JKind = p_work.WorkInfo.JRate;
            }

            // The floor's count-method text gets "+1" appended. For example, "四舍五入" becomes
            // "四舍五入+1", the same as the initial value; an empty floor setting yields "+1".
            NumCalcKind = m_work.GetWorkParaValue("板筋根数计算方式")+"+1";
        }

        /// <summary>
        /// 空冒
        /// </summary>
        private string m_CoeMao = "1";
        /// <summary>
        /// 损耗
        /// </summary>
        private string m_CoeDaJ = "1";
        /// <summary>
        /// 1.阻3.结
        /// </summary>
        private string m_JClass = "X";
        /// <summary>
        /// 钢筋等级
        /// </summary>
        private string m_JKind = "";
        /// <summary>
        /// 钢筋组
        /// </summary>
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();
        /// <summary>
        /// 计算参数--底筋--最小间距
        /// </summary>
        private string m_Para_MinMao_DiJin = "";
        /// <summary>
        /// 板筋根数计算方式
        /// </summary>
        private string NumCalcKind = "四舍五入+1";
        /// <summary>
        /// 获取钢筋组
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            #region 整体楼板(单筋法计算)
            // Both names take the single-bar path. Every bar from every row is added to the
            // package at index 0.
            if (this.m_parts.Name == "整体楼板" || this.m_parts.Name == "整体楼板(单筋法)")
            {
                string FBJCaleKind = "负筋分布长";//在负筋设置中获得
                // The initial value is always replaced by the part parameter. Only the exact text
                // "负筋分布长" selects the string-expression form of the distribution bar; any other
                // value, including empty, selects the _WithDaJ form with an integer length.
                FBJCaleKind = this.m_parts.GetParaValue("FBJCaleKind");

                // Bars are then written to index 0. That index is this new package only if the
                // collection was empty before this call.
                m_JPackages.AddNewPackage(m_name);
                // The package count is the slab count m_num. Row counts are passed to each bar
                // separately.
                m_JPackages[0].Num = m_num;
                for (int i = 0; i < this.m_parts.Table.Rows.Count; i++)
                {
                    //序号
                    int RowID = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "RowID"));
                    //名称
                    string Name = this.m_parts.GetOtherParaValue(i, "Name");
                    // The leading space separates the row name from the bar kind, as in "底筋 Name".
                    if (Name != "") Name = " " + Name;
                    //长度-H1
                    int H1 = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "H1"));
                    int H2 = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "H2"));
                    // Missing or non-positive heights fall back to the slab thickness. The 负筋-24
                    // and 负筋-25 branches later replace them from the icon.
                    if (H1 <= 0) H1 = m_H;
                    if (H2 <= 0) H2 = m_H;
                    //编号
                    string Code = this.m_parts.GetOtherParaValue(i, "Code");
                    string CodeStr = "";
                    // A code "A" becomes the name prefix "(A)", giving for example "(A)负筋 Name".
                    if (Code != "") CodeStr = "(" + Code + ")";
                    //图形
                    string Ico_Str = this.m_parts.GetOtherParaValue(i, "Ico_Str");
                    // A row with no icon string produces no bars at all.
                    if (Ico_Str != "")
                    {
                        //长度
                        string Lf = this.m_parts.GetOtherParaValue(i, "Lf");
                        // An empty span falls back to GetUpOtherParaValue for the same column. The
                        // span expression is evaluated, and LenPan is the base of the bar range
                        // below.
                        if (Lf == "") Lf = this.GetUpOtherParaValue(i, "Lf");
                        int LenPan = Project.clsPub.ToInt(Project.clsPub.CalExpression(Lf));
                        //配板筋
                        string TNum = this.m_parts.GetOtherParaValue(i, "TNum");
                        int TNumInt = 0;
                        // A sign prefix sets TNumInt: "+2" gives 2 and "-3" gives -3; any other
                        // text is converted directly. TNumInt is used by the 负筋-26, 负筋-27 and 弯折筋
                        // branches.
                        if (TNum != "" && TNum.Substring(0, 1) == "+")
                        {
                            TNumInt = Project.clsPub.ToInt(TNum.Substring(1));
                        }
                        else if (TNum != "" && TNum.Substring(0, 1) == "-")
                        {
                            TNumInt = Project.clsPub.ToInt(TNum.Substring(1)) * -1;
                        }
                        else
                        {
                            TNumInt = Project.clsPub.ToInt(TNum);
                        }
                        if (TNum != "")
                        {
                            // The raw text, sign included, is kept with a "|" prefix and appended
                            // to range expressions. For example, LenPan 3000 and TNum "+2" give
                            // "3000-100|+2".
                            TNum = "|" + TNum;
                        }
                        //级别
                        string J = this.m_parts.GetOtherParaValue(i, "J");
                        // An empty grade falls back to GetUpOtherParaValue for column J.
                        if (J == "") J = this.GetUpOtherParaValue(i, "J");
                        //分布筋级别
                        string J_FB = this.m_parts.GetOtherParaValue(i, "J_FenBu");
                        // The distribution-bar grade falls back to the part-level J_FB.
                        if (J_FB == "") J_FB = this.m_parts.GetParaValue("J_FB");
                        //分布筋的长度
                        string FBLen = this.m_parts.GetOtherParaValue(i, "Len_FenBuJ");
                        int FBLen_1 = 0, FBLen_2 = 0, FBLen_3 = 0;
                        // The value -1 marks "not given" and is later replaced by LenPan. A value
                        // of 0 suppresses that distribution bar, because each add runs only when
                        // the length is greater than 0.
                        if (FBLen == "")
                        {
                            FBLen_1 = -1;
                            FBLen_2 = -1;
                            FBLen_3 = -1;
                        }
                        else
                        {
                            // "2000/1500/1200" fills all three lengths. "2000/1500" leaves the
                            // third at 0, so no third bar is made. A single "1800" is copied to
                            // all three.
                            string[] FBLenArr = FBLen.Split('/');
                            if (FBLenArr.Length > 2)
                            {
                                FBLen_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLenArr[0]));
                                FBLen_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLenArr[1]));
                                FBLen_3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLenArr[2]));
                            }
                            else if (FBLenArr.Length > 1)
                            {
                                FBLen_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLenArr[0]));
                                FBLen_2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLenArr[1]));
                                FBLen_3 = 0;
                            }
                            else
                            {
                                FBLen_1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(FBLen));
                                FBLen_2 = FBLen_1;
                                FBLen_3 = FBLen_1;
                            }
                        }

                        // The icon parsed from Ico_Str selects the branch by its Name. A name that
                        // matches no branch adds nothing for the row.
                        PE.Ico.clsIco ico = new PE.Ico.clsIco(Ico_Str);
                        int Num = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "Num"));
                        // A row count of 0 is treated as 1.
                        if (Num == 0) Num = 1;
                        #region 底筋-1
                        // Only these three names enter the branch. They map to MainString "1", "2"
                        // and "3".
                        if (ico.Name == "底筋-1" || ico.Name == "底筋-11" || ico.Name == "底筋-12")
                        {
                            int LenDI = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));
                            if (J == "") J = this.GetUpOtherParaValue(i, "J");
                            string MainString = "1";
                            if (ico.Name == "底筋-1") MainString = "1";
                            else if (ico.Name == "底筋-11") MainString = "2";
                            else if (ico.Name == "底筋-12") MainString = "3";
                            else if (ico.Name == "底筋-13") MainString = "4";
                            string Name1 = CodeStr + "底筋" + Name;
                            // The range is the expression "LenPan-100" plus any TNum suffix. For
                            // example, a 4200 span gives "4200-100".
                            this.AddSingleJ_DiJin(this.m_JPackages[0], Name1, MainString, Num, J, LenDI, LenPan.ToString() + "-100" + TNum);
                            // FillSingleID is called after each add with the method name, the bar
                            // category and the row ID.
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "底筋", RowID);
                        }
                        #endregion
                        #region 负筋-2
                        else if (ico.Name == "负筋-2")
                        {
                            int LenL0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            int LenL = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));
                            string Name1 = CodeStr + "负筋" + Name;
                            // 负筋-2 uses AddSingleJ_FuJin1 with L0, L, height H1 and the literal
                            // "X".
                            this.AddSingleJ_FuJin1(this.m_JPackages[0], Name1, Num, J, LenL0, LenL, LenPan.ToString() + "-100" + TNum, H1, "X");
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            // The distribution length is L minus the part of L0 beyond the cover,
                            // minus 50. For example, L=1500, L0=200 and cover 15 give
                            // "1500-(200-15)-50", or 1265 in integer form.
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL + "-(" + LenL0 + "-" + m_BHC.ToString() + ")-50");
                                }
                                else this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL - (LenL0 - m_BHC) - 50);
                            }
                            // This call runs even when no distribution bar was added.
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋", RowID);
                        }
                        #endregion
                        #region 负筋-21
                        else if (ico.Name == "负筋-21")
                        {
                            int LenL0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            int LenL1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L1")));
                            string Name1 = CodeStr + "负筋" + Name;
                            // 负筋-21 passes L0 and L1 to AddSingleJ_FuJin. Its distribution length
                            // is L1 minus 50, for example 1200 gives 1150.
                            this.AddSingleJ_FuJin(this.m_JPackages[0], Name1, Num, J, LenL0, LenL1, LenPan.ToString() + "-100" + TNum, H1, "X");
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1.ToString() + "- 50");
                                else this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1 - 50);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋", RowID);
                        }
                        #endregion
                        #region 负筋-22--负筋-24
                        else if (ico.Name == "负筋-22" || ico.Name == "负筋-24")
                        {
                            string L0 = ico.GetParaValue("L0");
                            int LenL0_1 = 0;
                            int LenL0_2 = 0;
                            // "150/180" splits L0 into its two sides. A single value is halved,
                            // with the odd remainder going to the second side: 301 gives 150 and
                            // 151. L0 is converted directly here, not evaluated as an expression.
                            if (L0.IndexOf("/") >= 0)
                            {
                                string[] LenL0_1Arr = L0.Split('/');
                                LenL0_1 = Project.clsPub.ToInt(LenL0_1Arr[0]);
                                LenL0_2 = Project.clsPub.ToInt(LenL0_1Arr[1]);
                            }
                            else
                            {
                                LenL0_1 = Project.clsPub.ToInt(L0) / 2;
                                LenL0_2 = Project.clsPub.ToInt(L0) - LenL0_1;
                            }
                            int LenL1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L1")));
                            int LenL2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L2")));
                            // For 负筋-24, the heights come from the icon's h1 and h2, without the
                            // non-positive fallback to m_H applied earlier.
                            if (ico.Name == "负筋-24")
                            {
                                H1 = Project.clsPub.ToInt(ico.GetParaValue("h1"));
                                H2 = Project.clsPub.ToInt(ico.GetParaValue("h2"));
                            }
                            string Name1 = CodeStr + "负筋" + Name;
                            // Each side of the bar has its own length and height.
                            this.AddSingleJ_FuJin(this.m_JPackages[0], Name1, Num, J, LenL1, LenL2, LenPan.ToString() + "-100" + TNum, H1, H2);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            if (FBLen_2 < 0) FBLen_2 = LenPan;
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    // The first side's length is L1 minus its half of L0, minus
                                    // 50. For example, L1=1200 and L0 "150/180" give
                                    // "1200-150-50", which is 1000.
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1.ToString() + "-" + LenL0_1.ToString() + "-50");
                                }
                                else
                                {
                                    this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1 - LenL0_1 - 50);
                                }

                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#1", RowID);
                            if (FBLen_2 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    // The second side uses L2 and the other half of L0. With
                                    // L2=1000 and 180, the result is 770.
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_2, LenL2.ToString() + "-" + LenL0_2.ToString() + "-50");
                                }
                                else
                                {
                                    this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_2, LenL2 - LenL0_2 - 50);
                                }
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#2", RowID);
                        }
                        #endregion
                        #region 负筋-23--负筋-25
                        else if (ico.Name == "负筋-23" || ico.Name == "负筋-25")
                        {
                            int LenL0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            int LenL1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L1")));
                            int LenL2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L2")));
                            // As with 负筋-24, 负筋-25 replaces both heights with the icon's h1 and
                            // h2.
                            if (ico.Name == "负筋-25")
                            {
                                H1 = Project.clsPub.ToInt(ico.GetParaValue("h1"));
                                H2 = Project.clsPub.ToInt(ico.GetParaValue("h2"));
                            }
                            string Name1 = CodeStr + "负筋" + Name;
                            // This overload takes L0, L1 and L2 together. The distribution lengths
                            // below subtract only 50 from L1 and L2.
                            this.AddSingleJ_FuJin(this.m_JPackages[0], Name1, Num, J, LenL0, LenL1, LenL2, LenPan.ToString() + "-100" + TNum, H1, H2);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            if (FBLen_2 < 0) FBLen_2 = LenPan;
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1.ToString() + "-50");
                                else this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1 - 50);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#1", RowID);
                            if (FBLen_2 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_2, LenL2.ToString() + "-50");
                                else this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_2, LenL2 - 50);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#2", RowID);
                        }
                        #endregion
                        #region 负筋-26
                        else if (ico.Name == "负筋-26")
                        {
                            // L, W and H are converted directly, without expression evaluation.
                            // Neither 负筋-26 nor 负筋-27 adds distribution bars.
                            int LenL = Project.clsPub.ToInt(ico.GetParaValue("L"));
                            int LenW = Project.clsPub.ToInt(ico.GetParaValue("W"));
                            int LenH = Project.clsPub.ToInt(ico.GetParaValue("H"));

                            string Name1 = CodeStr + "负筋" + Name;
                            // The range here is an integer, LenPan minus 100, and the signed count
                            // adjustment is passed as TNumInt instead of the text suffix.
                            this.AddSingleJ_FuJin_TY1(this.m_JPackages[0], Name1, Num, J, LenL, LenW, LenH, LenPan - 100, H1, TNumInt);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                        }
                        #endregion
                        #region 负筋-27
                        else if (ico.Name == "负筋-27")
                        {
                            int LenL = Project.clsPub.ToInt(ico.GetParaValue("L"));
                            int LenW = Project.clsPub.ToInt(ico.GetParaValue("W"));
                            int LenH = Project.clsPub.ToInt(ico.GetParaValue("H"));

                            string Name1 = CodeStr + "负筋" + Name;
                            this.AddSingleJ_FuJin_TY2(this.m_JPackages[0], Name1, Num, J, LenL, LenW, LenH, LenPan - 100, H1, TNumInt);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                        }
                        #endregion
                        #region 负筋-6
                        else if (ico.Name == "负筋-6")
                        {
                            int LenL0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            int LenL1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L1")));

                            string Name1 = CodeStr + "负筋" + Name;
                            // Only L1 shapes the half negative bar, with an empty last argument.
                            // L0 is used only in the distribution length, L1-L0-50.
                            this.AddSingleJ_HalfFuJin(this.m_JPackages[0], Name1, Num, J, LenL1, LenPan.ToString() + "-100" + TNum, H1, "");
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "负筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1.ToString() + "-" + LenL0.ToString() + "-50");
                                }
                                else
                                    this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "负筋分布筋", Num, J_FB, FBLen_1, LenL1 - LenL0 - 50);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋", RowID);
                        }
                        #endregion
                        #region 面筋-61
                        else if (ico.Name == "面筋-61")
                        {
                            int LenL = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));

                            string Name1 = CodeStr + "面筋" + Name;
                            // 面筋-61 uses the short overload with length and range only. It adds no
                            // distribution bars.
                            this.AddSingleJ_HalfMianJin(this.m_JPackages[0], Name1, Num, J, LenL, LenPan.ToString() + "-100" + TNum);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "面筋", RowID);
                        }
                        #endregion
                        #region 面筋-62
                        else if (ico.Name == "面筋-62")
                        {
                            int LenL = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));
                            int L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            string Name1 = CodeStr + "面筋" + Name;
                            // 面筋-62 passes its L0 value twice, together with H1.
                            this.AddSingleJ_HalfMianJin(this.m_JPackages[0], Name1, Num, J, LenL, LenPan.ToString() + "-100" + TNum, L0, L0, H1, "");
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "面筋", RowID);
                        }
                        #endregion
                        #region 面筋-3
                        else if (ico.Name == "面筋-3" || ico.Name == "面筋-31" || ico.Name == "面筋-32")
                        {
                            int LenL0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L0")));
                            int LenL1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L1")));
                            int LenL2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L2")));

                            string[] L3Arr = ico.GetParaValue("L3").Split('/');
                            int LenL3_1 = 0;
                            int LenL3_2 = 0;
                            // "200/100" splits L3 into its two sides. A single value gives both
                            // sides half by integer division, so 301 gives 150 and 150, one less
                            // than the total.
                            if (L3Arr.Length > 1)
                            {
                                LenL3_1 = Project.clsPub.ToInt(L3Arr[0]);
                                LenL3_2 = Project.clsPub.ToInt(L3Arr[1]);
                            }
                            else
                            {
                                LenL3_1 = Project.clsPub.ToInt(L3Arr[0]) / 2;
                                LenL3_2 = Project.clsPub.ToInt(L3Arr[0]) / 2;
                            }

                            string[] L4Arr = ico.GetParaValue("L4").Split('/');
                            int LenL4_1 = 0;
                            int LenL4_2 = 0;
                            if (L4Arr.Length > 1)
                            {
                                LenL4_1 = Project.clsPub.ToInt(L4Arr[0]);
                                LenL4_2 = Project.clsPub.ToInt(L4Arr[1]);
                            }
                            else
                            {
                                LenL4_1 = Project.clsPub.ToInt(L4Arr[0]) / 2;
                                LenL4_2 = Project.clsPub.ToInt(L4Arr[0]) / 2;
                            }
                            int LenL = 0;
                            string Name1 = CodeStr + "面筋" + Name;
                            int LenF1 = 0;
                            int LenF2 = 0;
                            int LenF3 = 0;
                            if (ico.Name == "面筋-3")
                            {
                                // Worked example with L0=3000, L3 "200/100" and L4 "100/200": the
                                // length is 3000+200+200=3400, and LenF1 is 3000-100-100-100=2700.
                                // The L3 and L4 totals, 300 each, are passed on.
                                LenL = LenL0 + LenL3_1 + LenL4_2;
                                LenF1 = LenL0 - LenL3_2 - LenL4_1 - 100;
                                LenF2 = 0;
                                LenF3 = 0;
                                this.AddSingleJ_MianJin(this.m_JPackages[0], Name1, Num, J, LenL, LenPan.ToString() + "-100" + TNum, H1, H2, (LenL3_1 + LenL3_2), (LenL4_1 + LenL4_2), "");
                            }
                            else if (ico.Name == "面筋-31")
                            {
                                // 面筋-31 replaces the L4 side with L1. For example, L1=800 gives
                                // LenF2 = 800-200-50 = 550. Only the L4 total is passed.
                                LenL = LenL0 + LenL3_1 + LenL1;
                                LenF1 = LenL0 - LenL3_2 - LenL4_1 - 100;
                                LenF2 = LenL1 - LenL4_2 - 50;
                                LenF3 = 0;
                                this.AddSingleJ_MianJin(this.m_JPackages[0], Name1, Num, J, LenL, LenPan.ToString() + "-100" + TNum, H1, H2, (LenL4_1 + LenL4_2), "");
                            }
                            else if (ico.Name == "面筋-32")
                            {
                                // 面筋-32 is L1+L0+L2. It has three distribution zones: the L1 end,
                                // the middle between L3 and L4, and the L2 end.
                                LenL = LenL0 + LenL1 + LenL2;
                                LenF1 = LenL1 - LenL3_1 - 50;
                                LenF2 = LenL0 - LenL3_2 - LenL4_1 - 100;
                                LenF3 = LenL2 - LenL4_2 - 50;
                                this.AddSingleJ_MianJin(this.m_JPackages[0], Name1, Num, J, LenL, LenPan.ToString() + "-100" + TNum, H1, H2);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "面筋", RowID);
                            //分布筋
                            if (FBLen_1 < 0) FBLen_1 = LenPan;
                            if (FBLen_2 < 0) FBLen_2 = LenPan;
                            if (FBLen_3 < 0) FBLen_3 = LenPan;
                            // The integer lengths LenF1 to LenF3 are used in both modes. In the
                            // expression mode they are only converted to text.
                            if (FBLen_1 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_1, LenF1.ToString());
                                }
                                else
                                    this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_1, LenF1);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#1", RowID);
                            if (FBLen_2 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_2, LenF2.ToString());
                                }
                                else
                                    this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_2, LenF2);
                            }
                            // Each zone is tagged separately as #1, #2 or #3, whether or not a bar
                            // was added for it.
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#2", RowID);
                            if (FBLen_3 > 0)
                            {
                                if (FBJCaleKind == "负筋分布长")
                                {
                                    this.AddSingleJ_FenBuJin(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_3, LenF3.ToString());
                                }
                                else this.AddSingleJ_FenBuJin_WithDaJ(this.m_JPackages[0], "分布筋", Num, J_FB, FBLen_3, LenF3);
                            }
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "分布筋-#3", RowID);

                        }
                        #endregion
                        #region 弯折筋-4
                        else if (ico.Name == "弯折筋-4")
                        {
                            string Name1 = CodeStr + "弯折筋" + Name;
                            int LenL = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));
                            int LenB1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B1")));
                            int LenB2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B2")));
                            int LenB3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B3")));
                            int LenB4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B4")));
                            // The angle is converted directly, while the other lengths are
                            // evaluated as expressions. Four bend lengths select the longer
                            // AddSingleJ_WZ overload.
                            int LenAngle = Project.clsPub.ToInt(ico.GetParaValue("Angle"));

                            this.AddSingleJ_WZ(this.m_JPackages[0], Name1, Num, J, LenL, LenPan - 100, LenB1, LenB2, LenB3, LenB4, LenAngle, TNumInt);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "弯折筋", RowID);
                        }
                        #endregion
                        #region 弯折筋-41
                        else if (ico.Name == "弯折筋-41")
                        {
                            string Name1 = CodeStr + "弯折筋" + Name;
                            int LenL = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("L")));
                            int LenB1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B1")));
                            int LenB2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(ico.GetParaValue("B2")));
                            int LenAngle = Project.clsPub.ToInt(ico.GetParaValue("Angle"));

                            // 弯折筋-41 has two bend lengths and uses the shorter overload.
                            this.AddSingleJ_WZ(this.m_JPackages[0], Name1, Num, J, LenL, LenPan - 100, LenB1, LenB2, LenAngle, TNumInt);
                            this.m_JPackages[0].JCollection.FillSingleID("单筋法板", "弯折筋", RowID);
                        }
                        #endregion
                        #region 单板
                        //单板-1~
                        else if (ico.Name.Length == 7 && ico.Name.Substring(0, 2) == "单板")
                        {
                            // Icon names of exactly seven characters that begin with "单板" are
                            // computed by CaleSingleB_FG. It receives the row, icon, code, count
                            // and H1.
                            this.CaleSingleB_FG(i, ico, Code, Num, H1);
                        }
                        #endregion
                    }

                }

                
            }
            #endregion 整体楼板(单筋法计算)

            #region 整体楼板(单板分割法计算)
            else if (this.m_parts.Name == "整体楼板(单板分割法计算)")
            {
                // The minimum spacing for bottom bars is stored in a field before the loop, so
                // methods reading that field see this part's value.
                m_Para_MinMao_DiJin = this.m_parts.GetParaValue("MinMao_DiJin");
                // The progress form's maximum is the row count. It is refreshed once per row with
                // the row name and index.
                Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);
                for (int i = 0; i < this.m_parts.Table.Rows.Count; i++)
                {
                    
                    int H = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "H"));
                    //名称
                    string Name = this.m_parts.GetOtherParaValue(i, "Name");
                    Project.clsPub.LoadStatusForm.SetSM1("计算："+Name);
                    Project.clsPub.LoadStatusForm.SetValue1(i);
                    Project.clsPub.LoadStatusForm.Refresh();
                    int Num = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(i, "Num"));

                    // The + operators bind before ==, so the whole thirteen-column concatenation
                    // is compared. The test is true only when every one of those columns is empty.
                    if (this.m_parts.GetOtherParaValue(i, "Name") + "" +
                        this.m_parts.GetOtherParaValue(i, "Num") + "" +
                        this.m_parts.GetOtherParaValue(i, "H") + "" +
                        this.m_parts.GetOtherParaValue(i, "A1") + "" +
                        this.m_parts.GetOtherParaValue(i, "A2") + "" +
                        this.m_parts.GetOtherParaValue(i, "X") + "" +
                        this.m_parts.GetOtherParaValue(i, "A3") + "" +
                        this.m_parts.GetOtherParaValue(i, "A4") + "" +
                        this.m_parts.GetOtherParaValue(i, "B1") + "" +
                        this.m_parts.GetOtherParaValue(i, "B2") + "" +
                        this.m_parts.GetOtherParaValue(i, "Y") + "" +
                        this.m_parts.GetOtherParaValue(i, "B3") + "" +
                        this.m_parts.GetOtherParaValue(i, "B4") == "")
                    {
                        // The loop scans upward to the nearest row with a name, fills Num and H
                        // from it when they are 0, and then stops. For example, if a blank row 3
                        // follows a named row 1 with Num 2 and H 120, it takes 2 and 120.
                        for (int iUp = i - 1; iUp >= 0; iUp--)
                        {
                            if (this.m_parts.GetOtherParaValue(iUp, "Name") != "")
                            {
                                if (Num == 0)
                                {
                                    Num = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(iUp, "Num"));
                                }
                                if (H == 0)
                                {
                                    H = Project.clsPub.ToInt(this.m_parts.GetOtherParaValue(iUp, "H"));
                                }

                                break;

                            }
                        }
                    }
                    // A row height that is still non-positive falls back to the slab thickness.
                    if (H <= 0) H = m_H;

                    // A new package opens for a named row or any nonzero count, including a blank
                    // row that inherited a count. The package count is row count × slab count; for
                    // example, 3 × 2 gives 6.
                    if (Name != "" || Num != 0)
                    {
                        this.m_JPackages.AddNewPackage(Name);
                        this.m_JPackages[this.m_JPackages.Count - 1].Num = Num * this.m_num;
                    }

                    // Every row is passed on, including rows that did not open a package.
                    this.CaleSingleB_FG_Table(i, Name, H);
                }
            }
            #endregion 整体楼板(单板分割法计算)

            #region 自定义平板--弓形板
            else if (this.m_parts.Name == "整体楼板(弓形板)")
            {
                // The arch, sector, triangle, trapezoid and two-way-slope kinds are computed
                // entirely by their own methods.
                this.CaleSingleB_FG_Circle();
            }
            #endregion
            #region 自定义平板--扇形板
            else if (this.m_parts.Name == "整体楼板(扇形板)")
            {
                this.CaleSingleB_FG_Sector();
            }
            #endregion

            #region 自定义平板--三角形
            else if (this.m_parts.Name == "坡屋面板(三角形板)")
            {
                this.CaleSingleB_FG_Trigon();
            }
            #endregion
            #region 自定义平板--梯形
            else if (this.m_parts.Name == "坡屋面板(梯形板)")
            {
                this.CaleSingleB_FG_Echelon();
            }
            #endregion

            #region 坡屋面板(两面坡)
            else if (this.m_parts.Name == "坡屋面板(两面坡样式2)")
            {
                this.CaleB_Slope2();
            }
            #endregion

            #region 单块板
            else if (this.m_parts.Name == "单块板")
            {
                // This reads the raw JKind parameter, not m_JKind with its floor fallback. Only
                // "分离式" selects CaleSingleB_1.
                if (this.m_parts.GetParaValue("JKind") == "分离式")
                    this.CaleSingleB_1();
                else this.CaleSingleB_2();
            }
            #endregion
            #region 梯板-1
            else if (this.m_parts.Name == "楼梯休息平台1")
            {
                // The two stair landing kinds have separate methods. A part name that matches no
                // branch adds nothing, and the collection returns unchanged apart from FillJClass.
                this.CaleTB_1();
            }
            #endregion
            #region 梯板-2
            else if (this.m_parts.Name == "楼梯休息平台2")
            {
                this.CaleTB_2();
            }
            #endregion

            // The steel class from the constructor is applied to all packages after whichever
            // branch ran.
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            // The field itself is returned, so the caller and this object share the same
            // collection.
            return this.m_JPackages;
        } 
    }
}
