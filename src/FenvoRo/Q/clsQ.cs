/*
 * Turns one wall part's table of rows into rebar packages. The constructor caches part-level
 * settings, and GetGangJPackages then walks the table. For each computed row it builds a clsCakeQs
 * floor set through GetCakeQsFormRow or GetCakeQsFormRow_New, stores it in m_CakeQs and calls
 * CaleJ_OneQs, which adds one package per floor to m_JPackages. The vertical, horizontal, tie and
 * beam builders read the row loaded in m_CakeQs, so they give that row's results only after it is
 * loaded. Each floor takes a standard or an accurate path chosen by GetCalcState_Accurate, and bar
 * counts are formula strings evaluated through Project.clsPub and kept on the bars as NumWffs.
 */
using System;
using System.Collections;

using System.Windows.Forms;

using PE.Floor;

using PE.GJ;

using PE.Model_J;

using PE.Para;

using PE.Format;
using PE.Ico;

namespace FenvoRo.Q
{
    /// <summary>
    /// Holds one part's settings and collects its packages in m_JPackages. That collection is
    /// created once with the object and is never cleared, so each call to GetGangJPackages adds to
    /// whatever earlier calls left in it. All per-floor builders index m_CakeQs by floor position,
    /// so a p_index is only meaningful for the row set loaded at the time of the call.
    /// </summary>
    public class clsQ
    {
        //构件对象
        private PE.Work.clsWork m_work;

        //名称
        private string m_name;
        public string Name
        {
            get { return m_name; }
        }

        //数量
        private int m_num;
        /// <summary>
        /// Read once in the constructor from the part's Num parameter. CaleJ_OneQs reads that
        /// parameter again from m_parts instead of using this field.
        /// </summary>
        public int Num
        {
            get { return m_num; }
        }

        //编号行
        private int m_BHC;

        //构件编号
        private string m_BH;
        /// <summary>
        /// Returns the BH_Q parameter cached in the constructor. The same m_BH value goes into
        /// every Project.clsCaleJ.GetCaleInfo call in this class.
        /// </summary>
        public string ConcreteTab
        {
            get { return m_BH; }
        }

        //构件对象
        private PE.Parts.clsParts m_parts;
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }

        //墙体数据对象
        private clsCakeQs m_CakeQs;

        //墙体数据对象（用于暂时存储Q和L联动信息）
        private clsCakeQs m_CakeQs_Bak;
        public clsCakeQs CakeQs
        {
            get { return m_CakeQs_Bak; }
        }
        //暗梁标号系数
        private string m_CoeMao = "1";

        //暗梁钢筋系数
        private string m_CoeDaJ = "1";

        //获取构件所在工程
        public PE.Work.clsWork Work
        {
            get { return m_work; }
        }

        //构件的自动编号
        private int m_ID = 0;

        //构件所属级别
        private string m_JClass = "X";

        //配筋方式
        private string m_blowKind = "";

        //基础样式
        private string m_JKind = "";

        //配筋结果数据对象
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        //相同行列表
        private ArrayList sameRowList = new ArrayList();
        public ArrayList SameRowList
        {
            get { return sameRowList; }
        }

        //暗柱外侧长度表达式
        private string m_OutAZ = "";

        //钢筋根数计算方式
        private string NumCalcKind = "进位+1";

        /// <summary>
        /// Loads the part from the work's save path, keyed by icon kind and p_ZID, and caches its
        /// part-level parameters into fields. Some methods still read parameters such as Kind, Num,
        /// OutLen_AZ and Num_X_Kind from m_parts directly, so changing the cached field alone does
        /// not change those reads.
        /// </summary>
        public clsQ(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            // The project path is copied into Ruler.clsFunction before the part is loaded on the
            // lines below.
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;

            // Every later GetParaValue and GetOtherParaValue call in this class reads this object.
            // The work is attached right after construction so that the part can reach work-level
            // data.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            m_parts.Work = m_work;

            // Part parameters are text, and ToInt converts them. Num also appears in CaleJ_OneQs,
            // which reads it again as the per-row multiplier.
            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            // m_BHC becomes the BHC of every clsCakeQs set built here. It is also the top offset
            // in GetNumWffs_X_NotDK and GetX_TopJ, and the value passed to the beam stirrup and
            // tie builders.
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_Q"));
            m_BH = m_parts.GetParaValue("BH_Q");
            // These two strings, together with m_JKind and m_BH, go unchanged into every
            // GetCaleInfo call. They replace the "1" field defaults with whatever the part stores.
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            m_blowKind = m_parts.GetParaValue("Kind");
            m_JKind = m_parts.GetParaValue("JKind");
            // The part's JKind wins when it is filled. An empty JKind falls back to the work-wide
            // JRate, so every GetCaleInfo call receives a value from one of the two sources.
            if (m_JKind == "")
            {
                m_JKind = m_work.WorkInfo.JRate;
            }

            // The work setting is the base count mode. The appended "+1" adds one bar, so a run of
            // bars counts both end bars. Tie calculations read the raw setting again where the
            // extra bar must not be added.
            NumCalcKind = m_work.GetWorkParaValue("剪力墙筋根数计算方式") + "+1";
            // Cached for GetL_OutDoc. GetLf_Y_Left and GetLf_Y_Top evaluate the same OutLen_AZ
            // parameter again from m_parts instead of this field.
            m_OutAZ = m_parts.GetParaValue("OutLen_AZ");

            // Kind holds an icon key. m_blowKind is replaced by the name of the icon that key
            // selects.
            clsIco l_ico = new clsIco(m_blowKind);
            m_blowKind = l_ico.Name;

            //构件所属级别
            string l_s_PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind l_PartsKind = new PE.Config.clsPartsKind();
            // The part kind is mapped to a bar class string. It is copied into each floor set as
            // Para_JClass, set directly on beam waist bars and ties, and passed to FillJClass
            // after the last row.
            m_JClass = l_PartsKind.GetGangJClass(l_s_PartsKind);

            // A first set is created here so that m_CakeQs is not null before GetGangJPackages
            // loads the first row.
            m_CakeQs = new clsCakeQs(m_work);
            // The clone is taken once, before any row is read. CakeQs therefore returns this
            // initial copy, not the set that GetGangJPackages replaces for every row.
            m_CakeQs_Bak = m_CakeQs.Clone();
        }

        /// <summary>
        /// Computes every row of the part table and returns the shared m_JPackages. Progress goes
        /// to Project.clsPub.LoadStatusForm, so that form must be available during the call. The
        /// part name selects the row layout: the new wall type reads one row per wall with "*"
        /// connection rows, and every other type reads grouped rows with floor ranges.
        /// </summary>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            int l_i;
            string l_s_Code, l_s_C_Start, l_s_C_End;


            // Only the new wall type walks rows by Code. "*" rows are connection rows that
            // GetCakeQsFormRow_New has already merged into the wall above them.
            if (m_parts.Name == "剪力墙(新)")
            {
                #region 新方法
                // The progress maximum is the full row count. Only computed rows report their
                // index, so rows that are skipped make the bar jump.
                Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);

                // Row order matters. In this branch a wall row is followed by its "*" connection
                // rows, and GetCakeQsFormRow_New scans forward from the wall row to merge them.
                for (l_i = 0; l_i < m_parts.Table.Rows.Count; l_i++)
                {
                    l_s_Code = m_parts.GetOtherParaValue(l_i, "Code");
                    if (l_s_Code != "*")
                    {
                        Project.clsPub.LoadStatusForm.SetSM1("计算：" + l_s_Code);
                        Project.clsPub.LoadStatusForm.SetValue1(l_i);
                        Project.clsPub.LoadStatusForm.Refresh();

                        // m_CakeQs is replaced before CaleJ_OneQs runs, because every builder
                        // called from there reads the current row through this field. The true
                        // argument turns on the merge of the following "*" rows.
                        m_CakeQs = GetCakeQsFormRow_New(l_i,true);

                        // The table row index is passed so that CaleJ_OneQs can read RowID from
                        // that row for bar ids. Floors are indexed separately inside the set.
                        CaleJ_OneQs(l_i);
                    }
                }
                #endregion
            }
            else
            {
                #region 旧方法
                // The old layout uses the same progress reporting, but each row reports before the
                // decision to compute it, so the bar advances on every row.
                Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);

                for (l_i = 0; l_i < m_parts.Table.Rows.Count; l_i++)
                {
                    l_s_Code = m_parts.GetOtherParaValue(l_i, "Code");
                    Project.clsPub.LoadStatusForm.SetSM1("计算：" + l_s_Code);
                    Project.clsPub.LoadStatusForm.SetValue1(l_i);
                    Project.clsPub.LoadStatusForm.Refresh();

                    // The floor range of the current row decides whether an uncoded row is
                    // computed on its own, as the condition below shows.
                    l_s_C_Start = m_parts.GetOtherParaValue(l_i, "C_Start");
                    l_s_C_End = m_parts.GetOtherParaValue(l_i, "C_End");
                    // In the old layout a row is computed when it has a Code or is the first row.
                    // A continuation row without Code is computed only when it lacks a floor
                    // range; such rows override the group's data in GetCakeQsFormRow. Continuation
                    // rows that have floor ranges were already expanded with their coded row.
                    if (l_s_Code != "" || l_i == 0)
                    {
                        // GetCakeQsFormRow searches upward for the group head, so a coded row and
                        // row 0 both build their own group here.
                        m_CakeQs = GetCakeQsFormRow(l_i);
                        CaleJ_OneQs(l_i);                        
                    }
                    else
                    {
                        if (l_s_C_Start == "" || l_s_C_End == "")
                        {
                            m_CakeQs = GetCakeQsFormRow(l_i);
                            CaleJ_OneQs(l_i);
                        }
                    }

                }
                #endregion
            }

            // FillJClass receives the whole accumulated collection and the part class once, after
            // the last row has been added.
            Project.clsPub.FillJClass(m_JPackages, m_JClass);

            //返回结果
            return m_JPackages;
        }


        //计算一行的钢筋
        private void CaleJ_OneQs(int p_Index)
        {
            //行ID
            int l_s_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_Index, "RowID"));

            //总数量
            int l_i_Num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            // The count is the part's Num times the row set's Num. For example Num 2 and a set Num
            // of 3 give 6 for every floor package of the row. A set Num of 0 makes every package
            // of that row count 0.
            l_i_Num *= m_CakeQs.Num;

            // l_jc is reused for each bar group. Each group is added to the package before the
            // variable is reassigned.
            clsJCollection l_jc;

            // l_index is the floor position inside m_CakeQs. It is passed to every builder and
            // appended to every group label as "-#n". An empty set adds no package.
            for (int l_index = 0; l_index < m_CakeQs.Count; l_index++)
            {
                #region 具体的墙钢筋计算--------------------------

                //1.设置工程ID--------------
                int l_CalcState = GetCalcState_Accurate(l_index);
                // AddNewPackage must come first. Every later step writes to m_JPackages[Count -
                // 1], so each floor's bars go into the package just created.
                m_JPackages.AddNewPackage(m_CakeQs[l_index].Name);
                // Every floor package of the row gets the same count l_i_Num. Per-bar counts are
                // set separately by the builders below.
                m_JPackages[m_JPackages.Count - 1].Num = l_i_Num;
                // FloorCode comes from the floor set, as filled by the row builders from the
                // floor's CurCode.
                m_JPackages[m_JPackages.Count - 1].FloorCode = m_CakeQs[l_index].FloorCode;

                //2.计算Y方向筋（外侧）
                if (l_CalcState == 0)
                {
                    // In standard mode the outer vertical bars are counted by one formula over the
                    // wall length, with dowels added according to the top and bottom styles.
                    l_jc = GetJCollection_Y_Out(l_index);
                }
                else
                {
                    // In accurate mode the bars are built per segment around the sorted openings
                    // and column entries. Segments can produce identical bars, so the group is
                    // merged next.
                    l_jc = GetJCollection_Y_Out_Accurate(l_index);

                    // Only the accurate groups are merged here. Standard groups hold one bar per
                    // tag entry plus dowels.
                    l_jc.MergingSameJ();

                }

                // Every bar in the group gets the part label "剪力墙", a group label carrying the
                // floor index, and the table RowID.
                l_jc.FillSingleID("剪力墙", "Y方向筋(外)-#" + l_index.ToString(), l_s_RowID);
                // Groups are added to the newest package, which AddNewPackage created for this
                // floor at the top of the loop.
                m_JPackages[m_JPackages.Count - 1].Add(l_jc);

                //3.计算Y方向筋（内侧）
                if (l_CalcState == 0)
                {
                    // The inner face follows the same standard or accurate choice as the outer
                    // face, made once per floor by l_CalcState.
                    l_jc = GetJCollection_Y_In(l_index);
                }
                else
                {
                    l_jc = GetJCollection_Y_In_Accurate(l_index);

                    l_jc.MergingSameJ();
                }

                l_jc.FillSingleID("剪力墙", "Y方向筋(内)-#" + l_index.ToString(), l_s_RowID);
                m_JPackages[m_JPackages.Count - 1].Add(l_jc);

                //4.计算X方向筋
                l_jc = GetJCollection_X(l_index);
                // Horizontal bars have no mode branch here. GetJCollection_X checks
                // GetCalcState_Accurate itself and returns the accurate result when needed.
                l_jc.FillSingleID("剪力墙", "X方向筋-#" + l_index.ToString(), l_s_RowID);
                m_JPackages[m_JPackages.Count - 1].Add(l_jc);

                //5.计算洞口筋
                if (l_CalcState == 0)
                {
                    // Opening bars are added only in standard mode. In accurate mode no opening
                    // group is added at this step.
                    l_jc = m_CakeQs.GetJCollection_DK(l_index);
                    l_jc.FillSingleID("剪力墙", "洞口筋-#" + l_index.ToString(), l_s_RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(l_jc);
                }

                //6.计算墙顶加筋
                clsTag l_tag = new clsTag(m_CakeQs[l_index].J_QD);
                // Top bars give one bar per entry of J_QD's tag list. Each is built by
                // GetSingleJ_X with NormalMao_Out at both ends and is renamed and given an id on
                // its own.
                for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
                {
                    // The calculation info is rebuilt for each tag entry, since the grade and
                    // diameter differ per entry.
                    clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                    clsSingleJ l_s = m_CakeQs.GetSingleJ_X("NormalMao_Out", "NormalMao_Out", l_index, l_tag.TagJList[l_i], l_CI);
                    l_s.Name = "墙顶加筋";
                    l_s.SetID("剪力墙", "墙顶加筋-#" + l_index.ToString(), l_tag.TagJList[l_i],l_s_RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(l_s);
                }

                //7.计算拉筋
                if (l_CalcState == 0)
                {
                    // Standard ties come from whole-wall counts minus opening cells. The id gets a
                    // new clsTagJ because ties are identified by group label and RowID, not by a
                    // tag entry.
                    clsSingleJ l_s = GetSingleJ_LaJie(l_index);
                    l_s.SetID("剪力墙", "拉筋-#" + l_index.ToString(),new clsTagJ(), l_s_RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(l_s);
                }
                else
                {
                    // Accurate ties are counted row by row around the openings that each row
                    // height crosses.
                    clsSingleJ l_s = GetSingleJ_LaJie_Accruate(l_index);
                    l_s.SetID("剪力墙", "拉筋-#" + l_index.ToString(), new clsTagJ(), l_s_RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(l_s);
                }

                //8.计算暗梁
                CaleJ_AL(m_JPackages[m_JPackages.Count - 1], l_index, l_s_RowID);

                #endregion
            }
        }


        //获取Y外筋集合（标准方法）
        public clsJCollection GetJCollection_Y_Out(int p_index)
        {
            // An empty top style means LongMao. Style 5 maps to Z on the outer face, and any other
            // value is passed on unchanged.
            string l_s = m_CakeQs[p_index].MaoKind_Top;

            // An empty top style is mapped to LongMao before the icon is looked up, so the icon
            // lookup runs only on a non-empty key.
            if (l_s == "")
                l_s = "LongMao";
            else
            {
                clsIco l_ico = new clsIco(l_s);
                if (l_ico.Name == "剪力墙顶部样式5")
                    l_s = "Z";
            }
            //绑扎连接                
            bool l_Bzhalj = true;
            //判断是否是第一条: 墙基础做法为2-墙嵌在筏板中  墙基础
            if (p_index == 0)
            {
                // Only the bottom floor, index 0, checks the part's bottom style. Bottom style 2
                // turns off the binding-lap flag passed to GetSingleJ_Y for every bar of this
                // face.
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            // The collection receives, per tag entry, one main bar and at most one dowel bar.
            clsJCollection l_jc = new clsJCollection();

            //新功能：钢筋支持标记在不同的行
            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_Y_Out);
            // Each tag entry gives its own main bar with its own count formula and its own dowels,
            // so several entries produce several bar sets in one group.
            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                // The calculation info depends on the entry and on the part-level values cached in
                // the constructor.
                clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                // The formula text is kept as NumWffs and also evaluated into Num, so the stored
                // formula and the count come from the same text.
                string l_NumWffs = GetNumWffs_Y(p_index, l_tag.TagJList[l_i]);
                int l_NumIn = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(l_NumWffs));

                // GetSingleJ_Y receives the resolved top style and the lap flag. The name and
                // count are set on the returned bar afterwards.
                clsSingleJ l_sj = m_CakeQs.GetSingleJ_Y(p_index, l_s, l_tag.TagJList[l_i], l_CI, l_Bzhalj);
                l_sj.Name = "竖向主筋(外排)";
                l_sj.Num = l_NumIn;
                l_sj.NumWffs = l_NumWffs;

                l_jc.Add(l_sj);

                //插筋
                if (p_index > 0)
                {
                    // On upper floors, dowels depend on the top style of the floor below, and only
                    // top style 4 adds outer dowels. The row builders give style 6 to the lower
                    // floors of a range, so these dowels appear only above a floor that carries
                    // the row's own top style.
                    string l_s_Pre = m_CakeQs[p_index - 1].MaoKind_Top;
                    clsIco l_ico = new clsIco(l_s_Pre);
                    l_s_Pre = l_ico.Name;
                    if (l_s_Pre == "剪力墙顶部样式4")
                    {
                        clsSingleJ l_s1 = m_CakeQs.GetSingleJ_ChaJ(l_tag.TagJList[l_i], l_CI);
                        l_s1.Name = "插筋(外排)";
                        l_s1.Num = l_NumIn;
                        l_s1.NumWffs = l_NumWffs;
                        l_jc.Add(l_s1);
                    }
                }
                //基础插筋
                if (p_index == 0)
                {
                    // On the bottom floor, style 1 adds foundation dowels, style 5 adds ordinary
                    // dowels and style 6 adds user-defined dowels. Any other style adds none on
                    // the outer face.
                    clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                    if (l_ico.Name == "剪力墙底部样式1")
                    {
                        clsSingleJ l_s1 = m_CakeQs.GetSingleJ_JiChu(l_tag.TagJList[l_i], l_CI);
                        l_s1.Name = "基础插筋(外排)";
                        l_s1.Num = l_NumIn;
                        l_s1.NumWffs = l_NumWffs;                       
                        l_jc.Add(l_s1);
                    }
                    else if (l_ico.Name == "剪力墙底部样式5")
                    {
                        clsSingleJ l_s1 = m_CakeQs.GetSingleJ_ChaJ(l_tag.TagJList[l_i], l_CI);
                        l_s1.Name = "插筋(外排)";
                        l_s1.Num = l_NumIn;
                        l_s1.NumWffs = l_NumWffs;
                        l_jc.Add(l_s1);
                    }
                    else if (l_ico.Name == "剪力墙底部样式6")
                    {
                        // M is read from the bottom-style icon and passed as text to the
                        // user-defined dowel builder.
                        clsSingleJ l_s1 = m_CakeQs.GetSingleJ_ChaJ_UserDefine(l_tag.TagJList[l_i], l_CI, l_ico.GetParaValue("M"));
                        l_s1.Name = "预留插筋(外排)";
                        l_s1.Num = l_NumIn;
                        l_s1.NumWffs = l_NumWffs;
                        l_jc.Add(l_s1);
                    }
                }
            }
            // Returns every main bar and dowel for every entry of J_Y_Out on this floor.
            return l_jc;
        }

        //获取Y内筋集合（标准方法）
        public clsJCollection GetJCollection_Y_In(int p_index)
        {
            // On the inner face style 2 maps to ShortMao instead of Z.
            string l_s = m_CakeQs[p_index].MaoKind_Top;
            // The empty style is mapped to LongMao just as on the outer face. Only the style-2
            // mapping differs.
            if (l_s == "")
                l_s = "LongMao";
            else
            {
                clsIco l_ico = new clsIco(l_s);
                if (l_ico.Name == "剪力墙顶部样式2")
                    l_s = "ShortMao";
            }
            //绑扎连接                
            bool l_Bzhalj = true;
            //判断是否是第一条
            if (p_index == 0)
            {
                // The lap rule is the same as on the outer face: bottom style 2 on floor 0 clears
                // the binding-lap flag.
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            clsJCollection l_jc = new clsJCollection();

            // The inner face reads J_Y_In. Each of its tag entries is handled independently, as on
            // the outer face.
            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_Y_In);

            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                string l_NumWffs = GetNumWffs_Y(p_index, l_tag.TagJList[l_i]);
                int l_NumIn = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(l_NumWffs));

                // Apart from the resolved top style, the dowel styles checked and the bar names,
                // this matches the outer-face builder.
                clsSingleJ l_sj = m_CakeQs.GetSingleJ_Y(p_index, l_s, l_tag.TagJList[l_i], l_CI, l_Bzhalj);
                ((clsJ)l_sj).Name = "竖向主筋(内排)";
                l_sj.NumWffs = l_NumWffs;
                ((clsJ)l_sj).Num = l_NumIn;

                l_jc.Add(l_sj);



                //插筋
                if (p_index > 0)
                {
                    // The floor below is looked up by index, so it is the previous floor in the
                    // same set, not a floor from another row.
                    string l_s_Pre = m_CakeQs[p_index - 1].MaoKind_Top;
                        clsIco l_ico = new clsIco(l_s_Pre);
                        l_s_Pre = l_ico.Name;
                        // Inner dowels follow top style 4 or 5 below, and bottom style 4 also
                        // gives inner dowels. The outer face reacts to fewer styles.
                        if (l_s_Pre == "剪力墙顶部样式4" || l_s_Pre == "剪力墙顶部样式5")
                        {
                            clsSingleJ l_s1 = m_CakeQs.GetSingleJ_ChaJ(l_tag.TagJList[l_i], l_CI);
                            ((clsJ)l_s1).Name = "插筋(内排)";
                            ((clsJ)l_s1).Num = l_NumIn;
                            l_s1.NumWffs = l_NumWffs;

                            l_jc.Add(l_s1);
                        }
                }

                //基础插筋
                if (p_index == 0)
                {
                    // The bottom style is read from the set's Para_BlowDefine, which both row
                    // builders fill from the part's Kind.
                    clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                    if (l_ico.Name == "剪力墙底部样式1")
                    {
                        clsSingleJ l_s2 = m_CakeQs.GetSingleJ_JiChu(l_tag.TagJList[l_i], l_CI);
                        ((clsJ)l_s2).Name = "基础插筋(内排)";
                        ((clsJ)l_s2).Num = l_NumIn;
                        l_s2.NumWffs = l_NumWffs;
                        l_jc.Add(l_s2);
                    }
                    else if (l_ico.Name == "剪力墙底部样式5" || l_ico.Name == "剪力墙底部样式4")
                    {
                        clsSingleJ l_s2 = m_CakeQs.GetSingleJ_ChaJ(l_tag.TagJList[l_i], l_CI);
                        ((clsJ)l_s2).Name = "插筋(内排)";
                        ((clsJ)l_s2).Num = l_NumIn;
                        l_s2.NumWffs = l_NumWffs;
                        l_jc.Add(l_s2);
                    }
                    else if (l_ico.Name == "剪力墙底部样式6")
                    {
                        // The user-defined dowel takes its M value from the same bottom-style
                        // icon, as on the outer face.
                        clsSingleJ l_s2 = m_CakeQs.GetSingleJ_ChaJ_UserDefine(l_tag.TagJList[l_i], l_CI, l_ico.GetParaValue("M"));
                        ((clsJ)l_s2).Name = "预留插筋(内排)";
                        ((clsJ)l_s2).Num = l_NumIn;
                        l_s2.NumWffs = l_NumWffs;
                        l_jc.Add(l_s2);
                    }
                }
            }
            return l_jc;
        }

        //获取Y外筋集合（精细计算方法）
        public clsJCollection GetJCollection_Y_Out_Accurate(int p_index)
        {
            // The lap flag follows the same bottom-style-2 rule. The private overload recomputes
            // it for every segment it builds.
            bool l_Bzhalj = true;
            if (p_index == 0)
            {
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            //求出统一的暗柱数据
            clsCakeDKs l_DKs_Out = new clsCakeDKs(m_CakeQs[p_index].DK_M, Work);
            // DK_M items come first and DK items are appended to them, so from here on both kinds
            // are handled as one list.
            clsCakeDKs l_DKs = new clsCakeDKs(m_CakeQs[p_index].DK, Work);
            for (int l_i = 0; l_i < l_DKs.Count; l_i++)
            {
                // Appending happens before the H_LL and clipping loop, so both kinds get the same
                // height adjustment.
                l_DKs_Out.Add(l_DKs[l_i]);
            }

            //计算扣减影响
            for (int l_i = 0; l_i < l_DKs_Out.Count; l_i++)
            {
                // Opening height is extended by H_LL and then clipped so the opening top never
                // passes the wall height. For example Hc 3000, Out_Y 900, H 2100, H_LL 200 gives
                // 2300 + 900 > 3000, so H becomes 3000 − 900 = 2100.
                l_DKs_Out[l_i].H = l_DKs_Out[l_i].H + l_DKs_Out[l_i].H_LL;

                // Clipping uses the height that already includes H_LL, so the clip limits the
                // extended height.
                if (l_DKs_Out[l_i].H + l_DKs_Out[l_i].Out_Y > m_CakeQs[p_index].Hc)
                {
                    //洞口设置超出了墙表高度
                    l_DKs_Out[l_i].H = m_CakeQs[p_index].Hc - l_DKs_Out[l_i].Out_Y;
                }
            }

            //解析暗柱
            if (m_CakeQs[p_index].AZ != "")
            {
                // Embedded columns are stored as "/"-separated entries. Each becomes a full-height
                // pseudo opening (H = Hc, Out_Y 0), so no vertical bars are placed across its
                // width. Out_X is taken from the text after "(".
                string[] l_s = m_CakeQs[p_index].AZ.Split('/');

                // Each "/" entry becomes one item with the full height Hc and Out_Y 0.
                for (int l_i = 0; l_i < l_s.Length; l_i++)
                {
                    clsCakeDK l_DK = new clsCakeDK();
                    l_DK.B = Project.clsPub.ToInt(l_s[l_i]);
                    l_DK.H = m_CakeQs[p_index].Hc;

                    // An entry without "(" keeps the default Out_X. When this method is reached
                    // from CaleJ_OneQs, GetCalcState_Accurate has already sent such walls to
                    // standard mode.
                    string[] l_s1 = l_s[l_i].Split('(');
                    if (l_s1.Length > 1)
                        l_DK.Out_X = Project.clsPub.ToInt(l_s1[1]);

                    l_DKs_Out.Add(l_DK);
                }
            }

            // The loops below walk openings left to right and read neighbours at j − 1 and j + 1,
            // so the list must be sorted first.
            l_DKs_Out.Order();

            //精细计算钢筋根数
            clsJCollection l_JCollection = new clsJCollection();
            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_Y_In);

            // The top style for the accurate outer face uses the same mapping as
            // GetJCollection_Y_Out: empty gives LongMao, and style 5 gives Z.
            string l_s_MaoKind_Top = m_CakeQs[p_index].MaoKind_Top;
            if (l_s_MaoKind_Top == "")
                l_s_MaoKind_Top = "LongMao";
            else
            {
                clsIco l_Ico = new clsIco(l_s_MaoKind_Top);
                if (l_Ico.Name == "剪力墙顶部样式5")
                    l_s_MaoKind_Top = "Z";
            }

            // Every tag entry repeats the full walk over the items, so segment bars are produced
            // per entry.
            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                // l_Lf and l_Num are reused for the left gap, the below-opening and above-opening
                // parts of each item.
                int l_Lf = 0;
                int l_Num = 0;

                // Each opening or column gives up to three bar groups: full-height bars in the gap
                // to its left, short bars under it when it is raised (Out_Y > 0), and bars above
                // it.
                for (int l_j = 0; l_j < l_DKs_Out.Count; l_j++)
                {
                    //求出左侧位于墙段上半部整段筋长度
                    l_Lf = GetLf_Y_Left(l_DKs_Out, l_j, p_index, l_tag.TagJList[l_i].JMSpace);

                    //如果钢筋长度大于0则计算根数
                    if (l_Lf > 0)
                    {
                        // NumCalcKind carries the extra "+1", so each gap's count includes both
                        // end bars of that gap.
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                        // Full-height bars use the wall height Hc and the resolved top style. The
                        // private overload also adds the dowels for these bars.
                        clsJCollection l_JC = GetJCollection_Y_Out_Accurate(p_index, l_Num, m_CakeQs[p_index].Hc, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI);
                        l_JCollection.Add(l_JC);
                    }

                    //求出左侧墙段下半部的筋，即洞口下部筋
                    if (l_DKs_Out[l_j].Out_Y > 0)
                    {
                        // The span under a raised item comes from GetLf_Y_Top. The bars are built
                        // with height Out_Y and the top style "DK".
                        l_Lf = GetLf_Y_Top(l_DKs_Out, l_j, p_index, l_tag.TagJList[l_i].JMSpace);
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                        // The group includes the dowels the overload adds, and the renaming loop
                        // below relabels all of them except foundation dowels.
                        clsJCollection l_JC = GetJCollection_Y_Out_Accurate(p_index, l_Num, l_DKs_Out[l_j].Out_Y, "DK", l_tag.TagJList[l_i], l_CI);

                        // Below-opening bars are renamed, but foundation dowels keep their own
                        // name so they stay distinct in the output.
                        for (int l_k = 0; l_k < l_JC.Count; l_k++)
                        {
                            if (l_JC[l_k].Name != "基础插筋(外排)")
                            {
                                l_JC[l_k].Name = "洞口下部筋(外排)";
                            }
                        }
                        l_JCollection.Add(l_JC);
                    }

                    //求出洞口上部筋
                    if (m_CakeQs[p_index].Hc - l_DKs_Out[l_j].H + l_DKs_Out[l_j].Out_Y > 0)
                    {
                        // The span above an item uses the same width rule as the span below it.
                        l_Lf = GetLf_Y_Top(l_DKs_Out, l_j, p_index, l_tag.TagJList[l_i].JMSpace);
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                        // The bar above an opening runs from its top to the wall top. For example
                        // Hc 3000, H 1800, Out_Y 900 gives 300.
                        int l_H = m_CakeQs[p_index].Hc - l_DKs_Out[l_j].H - l_DKs_Out[l_j].Out_Y;

                        clsCakeInfo l_CakeInfo = new clsCakeInfo();
                        // The stub is set by hand and does not go through GetCakeInfo_Blow. A =
                        // −BHC and B = Width − 2·BHC, and Wffs spells out the same sum. For
                        // example Width 200 and BHC 15 give "-15+200-2*15".
                        l_CakeInfo.A = -m_CakeQs[p_index].BHC;
                        l_CakeInfo.B = m_CakeQs[p_index].Width - 2 * m_CakeQs[p_index].BHC;

                        l_CakeInfo.Wffs = "-" + m_CakeQs[p_index].BHC.ToString()
                                       + "+" + m_CakeQs[p_index].Width.ToString()
                                       + "-2*" + m_CakeQs[p_index].BHC.ToString();

                        // The last argument is false, so bars above an opening are not built with
                        // the binding-lap flag.
                        clsSingleJ l_s_J = m_CakeQs.GetSingleJ_Y(l_H, l_CakeInfo, p_index, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI, false);
                        ((clsJ)l_s_J).Name = "洞口上部筋(外排)";
                        ((clsJ)l_s_J).Num = l_Num;
                        l_JCollection.Add(l_s_J);
                    }
                }

                //计算右侧墙体段钢筋根数                
                l_Lf = m_CakeQs[p_index].L0 - l_DKs_Out[l_DKs_Out.Count - 1].Out_X - l_DKs_Out[l_DKs_Out.Count - 1].B - l_tag.TagJList[l_i].JMSpace;

                // The right-end segment runs from the last sorted item's right edge to L0, less
                // one spacing. For example L0 6000, last item at Out_X 4000 with B 1000 and
                // spacing 200 give 6000 − 5000 − 200 = 800.
                if (l_Lf > 0)
                {
                    // The right segment is counted with the same mode and built as a full-height
                    // segment, like the left gaps.
                    l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                    clsJCollection l_JC = GetJCollection_Y_Out_Accurate(p_index, l_Num, m_CakeQs[p_index].Hc, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI);
                    l_JCollection.Add(l_JC);
                }
            }
            // The result holds many groups of equal-looking bars. CaleJ_OneQs merges them after
            // this method returns.
            return l_JCollection;
        }
        /// <summary>
        /// Builds one segment's outer bars: a main bar of height p_H, with the foot from
        /// GetCakeInfo_Blow, plus the same dowel rules as the standard outer method. All of them
        /// get the count p_num. Unlike the standard path, no NumWffs formula is set.
        /// </summary>
        private clsJCollection GetJCollection_Y_Out_Accurate(int p_index, int p_num, int p_H, string p_MaoKind_Top, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            bool l_Bzhalj = true;
            if (p_index == 0)
            {
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            clsJCollection l_JCollection = new clsJCollection();

            //计算竖向筋
            clsSingleJ l_s_J = m_CakeQs.GetSingleJ_Y(p_H, m_CakeQs.GetCakeInfo_Blow(p_index, p_tagJ, p_CI), p_index, p_MaoKind_Top, p_tagJ, p_CI, l_Bzhalj);
            ((clsJ)l_s_J).Name = "竖向主筋(外排)";
            ((clsJ)l_s_J).Num = p_num;
            l_JCollection.Add(l_s_J);

            //当前标注是否包含插筋
            if (p_index > 0)
            {
                // Outer dowels above the floor below follow only its top style 4, as in
                // GetJCollection_Y_Out.
                string l_s = m_CakeQs[p_index - 1].MaoKind_Top;
                clsIco l_ico = new clsIco(l_s);
                l_s = l_ico.Name;
                if (l_s == "剪力墙顶部样式4")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "插筋(外排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
            }

            //判断是否是底层
            if (p_index == 0)
            {
                // The foundation and bottom dowel choice repeats the standard outer rules for
                // styles 1, 5 and 6.
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);

                if (l_ico.Name == "剪力墙底部样式1")
                {
                    l_s_J = m_CakeQs.GetSingleJ_JiChu(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "基础插筋(外排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
                else if (l_ico.Name == "剪力墙底部样式5")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "插筋(外排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
                else if (l_ico.Name == "剪力墙底部样式6")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ_UserDefine(p_tagJ, p_CI, l_ico.GetParaValue("M"));
                    ((clsJ)l_s_J).Name = "预留插筋(外排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
            }

            // For a below-opening segment the caller renames these bars afterwards, keeping only
            // the foundation dowel name.
            return l_JCollection;

        }


        //通过暗柱数据求左侧长度(length of Y value)
        private int GetLf_Y_Left(clsCakeDKs p_DKs, int p_DKIndex, int p_index, int p_space)
        {
            // The end clearance is 50 unless OutLen_AZ is set. When it is set, it is evaluated
            // with 间距 replaced by the spacing; for example "间距/2" with spacing 200 gives 100.
            string l_s_OutLen_AZ = m_parts.GetParaValue("OutLen_AZ");
            int l_i_Prefix = 50;            //墙体外侧长度
            if (l_s_OutLen_AZ != "")
            {
                ArrayList l_list = new ArrayList();
                clsBasePara l_Para = new clsBasePara();
                l_Para.Name = "间距";
                l_Para.Value = p_space.ToString();
                l_list.Add(l_Para);

                // The spacing is substituted into the OutLen_AZ text by GetWffsBySwapPara,
                // evaluated by CalExpression, and converted to the integer clearance by ToInt.
                l_i_Prefix = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_list, l_s_OutLen_AZ)));
            }

            //定义返回值
            int l_Lf = 0;

            // For a later item the segment is the gap between the previous item's right edge and
            // this item's left edge. Each side loses the clearance if its item is full height (H ≥
            // Hc) and half a spacing otherwise. For example, previous at 1000 with B 800 and this
            // item at 3000, both full height, give 3000 − 1800 − 50 − 50 = 1100.
            if (p_DKIndex > 0)
            {
                //计算洞口上边与下边穿过钢筋的长度，并计算层数
                l_Lf = p_DKs[p_DKIndex].Out_X - p_DKs[p_DKIndex - 1].Out_X - p_DKs[p_DKIndex - 1].B;

                // Full height is tested on the adjusted H, so a clipped opening that reaches Hc
                // counts as full height just like a column entry.
                if (p_DKs[p_DKIndex - 1].H >= m_CakeQs[p_index].Hc)
                    l_Lf -= l_i_Prefix;
                else
                    l_Lf -= p_space / 2;

                // The right side of the gap is this item, tested by the same rule.
                if (p_DKs[p_DKIndex].H >= m_CakeQs[p_index].Hc)
                {
                    l_Lf -= l_i_Prefix;
                }
                else
                {
                    l_Lf -= p_space / 2;
                }
            }
            else
            {
                // For the first item the wall's own left end also gives up the clearance. For
                // example Out_X 1000 with a full-height item: 1000 − 50 − 50 = 900.
                l_Lf = p_DKs[p_DKIndex].Out_X - l_i_Prefix;
                if (p_DKs[p_DKIndex].H >= m_CakeQs[p_index].Hc)
                {
                    l_Lf -= l_i_Prefix;
                }
                else
                {
                    l_Lf -= p_space / 2;
                }
            }
            return l_Lf;
        }

        //通过暗柱数据求上侧长度(length of Y value)
        private int GetLf_Y_Top(clsCakeDKs p_DKs, int p_DKIndex, int p_index, int p_space)
        {
            // The clearance rule is the same as in GetLf_Y_Left and reads OutLen_AZ again from the
            // part.
            string l_s_OutLen_AZ = m_parts.GetParaValue("OutLen_AZ");
            int l_i_Prefix = 50;            //墙体外侧长度
            if (l_s_OutLen_AZ != "")
            {
                ArrayList l_list = new ArrayList();
                clsBasePara l_Para = new clsBasePara();
                l_Para.Name = "间距";
                l_Para.Value = p_space.ToString();
                l_list.Add(l_Para);

                l_i_Prefix = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_list, l_s_OutLen_AZ)));
            }

            // Bars over or under an opening span its width. A side with a gap to its neighbour
            // gives up half a spacing; a side that abuts the neighbour gives up the end clearance.
            // For example B 1000 with gaps both sides and spacing 200: 1000 − 100 − 100 = 800.
            int l_Lf = p_DKs[p_DKIndex].B;

            // For later items, the left side depends on whether the previous item ends before this
            // one starts.
            if (p_DKIndex > 0)
            {
                // A gap exists only when this item starts strictly right of the previous item's
                // right edge. Touching or overlapping items count as abutting and take the
                // clearance.
                if (p_DKs[p_DKIndex].Out_X > p_DKs[p_DKIndex - 1].Out_X + p_DKs[p_DKIndex - 1].B)
                    l_Lf -= p_space / 2;
                else
                    l_Lf -= l_i_Prefix;
            }
            else
            {
                // The first item loses half a spacing on its left. Its distance to the wall's left
                // end is not considered here.
                l_Lf -= p_space / 2;
            }

            // Items other than the last compare their right edge with the next item's start.
            if (p_DKIndex < p_DKs.Count - 1)
            {
                if (p_DKs[p_DKIndex].Out_X + p_DKs[p_DKIndex].B < p_DKs[p_DKIndex + 1].Out_X)
                    l_Lf -= p_space / 2;
                else
                    l_Lf -= l_i_Prefix;
            }
            else
            {
                // The last item also loses half a spacing on its right, whatever its distance to
                // L0.
                l_Lf -= p_space / 2;
            }

            return l_Lf;
        }

        //获取Y内筋集合（精细计算方法）
        public clsJCollection GetJCollection_Y_In_Accurate(int p_index)
        {
            // The lap rule is the same as on the outer face. The private inner overload recomputes
            // it per segment.
            bool l_Bzhalj = true;
            if (p_index == 0)
            {
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            //求出统一的暗柱数据
            clsCakeDKs l_DKs_Out = new clsCakeDKs(m_CakeQs[p_index].DK_M, Work);
            // The list is built again from the row's DK and DK_M texts, with the same H_LL
            // extension, clipping and column entries as on the outer face.
            clsCakeDKs l_DKs = new clsCakeDKs(m_CakeQs[p_index].DK, Work);
            for (int l_i = 0; l_i < l_DKs.Count; l_i++)
            {
                l_DKs_Out.Add(l_DKs[l_i]);
            }

            //计算扣减影响
            for (int l_i = 0; l_i < l_DKs_Out.Count; l_i++)
            {
                l_DKs_Out[l_i].H = l_DKs_Out[l_i].H + l_DKs_Out[l_i].H_LL;

                if (l_DKs_Out[l_i].H + l_DKs_Out[l_i].Out_Y > m_CakeQs[p_index].Hc)
                {
                    //洞口设置超出了墙表高度
                    l_DKs_Out[l_i].H = m_CakeQs[p_index].Hc - l_DKs_Out[l_i].Out_Y;
                }
            }

            //解析暗柱
            if (m_CakeQs[p_index].AZ != "")
            {
                string[] l_s = m_CakeQs[p_index].AZ.Split('/');

                for (int l_i = 0; l_i < l_s.Length; l_i++)
                {
                    clsCakeDK l_DK = new clsCakeDK();
                    l_DK.B = Project.clsPub.ToInt(l_s[l_i]);
                    l_DK.H = m_CakeQs[p_index].Hc;

                    string[] l_s1 = l_s[l_i].Split('(');
                    if (l_s1.Length > 1)
                        l_DK.Out_X = Project.clsPub.ToInt(l_s1[1]);

                    l_DKs_Out.Add(l_DK);
                }
            }

            // The list is sorted for the same neighbour reads at j − 1 and j + 1 as in the outer
            // method.
            l_DKs_Out.Order();

            //精细计算钢筋根数
            clsJCollection l_JCollection = new clsJCollection();
            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_Y_In);

            string l_s_MaoKind_Top = m_CakeQs[p_index].MaoKind_Top;
            if (l_s_MaoKind_Top == "")
                l_s_MaoKind_Top = "LongMao";
            else
            {
                clsIco l_Ico = new clsIco(l_s_MaoKind_Top);
                if (l_Ico.Name == "剪力墙顶部样式2")
                    l_s_MaoKind_Top = "ShortMao";
            }

            // Each entry of J_Y_In repeats the walk over the sorted items.
            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                int l_Lf = 0;
                int l_Num = 0;

                for (int l_j = 0; l_j < l_DKs_Out.Count; l_j++)
                {
                    //求出左侧位于墙段上半部整段筋长度
                    l_Lf = GetLf_Y_Left(l_DKs_Out, l_j, p_index, l_tag.TagJ.JMSpace);
                    //如果钢筋长度大于0则计算根数
                    if (l_Lf > 0)
                    {
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                        clsJCollection l_JC = GetJCollection_Y_In_Accurate(p_index, l_Num, m_CakeQs[p_index].Hc, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI);
                        l_JCollection.Add(l_JC);
                    }

                    //求出左侧墙段下半部的筋，即洞口下部筋
                    if (l_DKs_Out[l_j].Out_Y > 0)
                    {
                        l_Lf = GetLf_Y_Top(l_DKs_Out, l_j, p_index, l_tag.TagJ.JMSpace);
                        // The inner below-opening count is taken from the item width less one
                        // spacing. For example B 1000 and spacing 200 give a span of 800.
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_DKs_Out[l_j].B- l_tag.TagJ.JMSpace, l_tag.TagJList[l_i].JMSpace);
                        
                        clsJCollection l_JC = GetJCollection_Y_In_Accurate(p_index, l_Num, l_DKs_Out[l_j].Out_Y, "DK", l_tag.TagJList[l_i], l_CI);

                        for (int l_k = 0; l_k < l_JC.Count; l_k++)
                        {
                            if (l_JC[l_k].Name != "基础插筋(内排)")
                            {
                                l_JC[l_k].Name = "洞口下部筋(内排)";
                            }
                        }
                        l_JCollection.Add(l_JC);

                      

                    }

                    //求出洞口上部筋
                    if (m_CakeQs[p_index].Hc - l_DKs_Out[l_j].H + l_DKs_Out[l_j].Out_Y > 0)
                    {
                        // The bar above an opening on the inner face is built like the outer one,
                        // with the stub footing and the lap flag false.
                        l_Lf = GetLf_Y_Top(l_DKs_Out, l_j, p_index, l_tag.TagJ.JMSpace);
                        l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                        int l_H = m_CakeQs[p_index].Hc - l_DKs_Out[l_j].H - l_DKs_Out[l_j].Out_Y;

                        clsCakeInfo l_CakeInfo = new clsCakeInfo();
                        l_CakeInfo.A = -m_CakeQs[p_index].BHC;
                        l_CakeInfo.B = m_CakeQs[p_index].Width - 2 * m_CakeQs[p_index].BHC;

                        l_CakeInfo.Wffs = "-" + m_CakeQs[p_index].BHC.ToString()
                                       + "+" + m_CakeQs[p_index].Width.ToString()
                                       + "-2*" + m_CakeQs[p_index].BHC.ToString();

                        clsSingleJ l_s_J = m_CakeQs.GetSingleJ_Y(l_H, l_CakeInfo, p_index, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI, false);
                        ((clsJ)l_s_J).Name = "洞口上部筋(内排)";
                        ((clsJ)l_s_J).Num = l_Num;
                        l_JCollection.Add(l_s_J);
                    }
                }

                //计算右侧墙体段钢筋根数
                l_Lf = m_CakeQs[p_index].L0 - l_DKs_Out[l_DKs_Out.Count - 1].Out_X - l_DKs_Out[l_DKs_Out.Count - 1].B - l_tag.TagJList[l_i].JMSpace/2 ;
                // Two integer half spacings are removed, so an odd spacing loses one unit. For
                // example spacing 201 removes 100 + 100 = 200.
                l_Lf -= l_tag.TagJList[l_i].JMSpace / 2;
                if (l_Lf > 0)
                {
                    l_Num = Project.clsPub.GetJNum(NumCalcKind, l_Lf, l_tag.TagJList[l_i].JMSpace);
                    clsJCollection l_JC = GetJCollection_Y_In_Accurate(p_index, l_Num, m_CakeQs[p_index].Hc, l_s_MaoKind_Top, l_tag.TagJList[l_i], l_CI);
                    l_JCollection.Add(l_JC);
                }
            }
            return l_JCollection;            
        }
        /// <summary>
        /// The inner counterpart of the segment builder. Dowels follow top style 4 or 5 of the
        /// floor below, and bottom styles 4 and 5 both add ordinary inner dowels.
        /// </summary>
        private clsJCollection GetJCollection_Y_In_Accurate(int p_index, int p_num, int p_H, string p_MaoKind_Top, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            bool l_Bzhalj = true;
            if (p_index == 0)
            {
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);
                if (l_ico.Name == "剪力墙底部样式2")
                    l_Bzhalj = false;
            }

            clsJCollection l_JCollection = new clsJCollection();

            //计算竖向筋
            clsSingleJ l_s_J = m_CakeQs.GetSingleJ_Y(p_H, m_CakeQs.GetCakeInfo_Blow(p_index, p_tagJ, p_CI), p_index, p_MaoKind_Top, p_tagJ, p_CI, l_Bzhalj);
            ((clsJ)l_s_J).Name = "竖向主筋(内排)";
            ((clsJ)l_s_J).Num = p_num;
            l_JCollection.Add(l_s_J);

            //当前标注是否包含插筋
            if (p_index > 0)
            {
                string l_s = m_CakeQs[p_index - 1].MaoKind_Top;
                clsIco l_ico = new clsIco(l_s);
                l_s = l_ico.Name;
                // The inner face reacts to top style 5 of the floor below in addition to style 4.
                if (l_s == "剪力墙顶部样式4" || l_s == "剪力墙顶部样式5")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "插筋(内排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
            }

            //判断是否是底层
            if (p_index == 0)
            {
                // The bottom style comes from the set's Para_BlowDefine, as in the standard inner
                // method.
                clsIco l_ico = new clsIco(m_CakeQs.Para_BlowDefine);

                if (l_ico.Name == "剪力墙底部样式1")
                {
                    l_s_J = m_CakeQs.GetSingleJ_JiChu(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "基础插筋(内排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
                else if (l_ico.Name == "剪力墙底部样式5" || l_ico.Name == "剪力墙底部样式4")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ(p_tagJ, p_CI);
                    ((clsJ)l_s_J).Name = "插筋(内排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
                else if (l_ico.Name == "剪力墙底部样式6")
                {
                    l_s_J = m_CakeQs.GetSingleJ_ChaJ_UserDefine(p_tagJ, p_CI, l_ico.GetParaValue("M"));
                    ((clsJ)l_s_J).Name = "预留插筋(内排)";
                    ((clsJ)l_s_J).Num = p_num;
                    l_JCollection.Add(l_s_J);
                }
            }

            return l_JCollection;

        }

        
        //获取X方向集合
        private clsJCollection GetJCollection_X(int p_index)
        {
            // First chooses the left and right anchorage keys and adds wrap bars for wrapped ends.
            // It then either hands the keys to the accurate row builder or builds the outer and
            // inner horizontal bars with count formulas.
            clsJCollection l_jc = new clsJCollection();
            string l_ss_Left = "";
            string l_ss_Right = "";

            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_X_Out);
            // The first tag entry (TagJ) sets up l_CI for the wrap bars. The standard loops below
            // rebuild it for each entry.
            clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJ, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

            // Kind selects the part's bottom-style icon. On floor 0 its Num parameter becomes an
            // extra count.
            clsIco l_Ico_Blow = new clsIco(m_parts.GetParaValue("Kind"));
            //第一行左侧根数
            int num_Left_First = 0;
            //判断是否是基础层，如果是则计算基础插筋
            if (p_index == 0)
            {
                // Only the bottom floor reads the extra count. Other floors keep 0, so no "+n" is
                // appended to their formulas.
                num_Left_First = Project.clsPub.ToInt(l_Ico_Blow.GetParaValue("Num"));
            }

            //此时每次循环一排钢筋，本次只需计算左端部和右端部钢筋
            if (m_CakeQs[p_index].MaoCode_Left == "0" || m_CakeQs[p_index].MaoCode_Left == "")
            {
                // End code 0 or empty maps to WZ_In, 1 to NormalMao_In and 2 to Mao. These keys
                // are passed as text to GetSingleJ_X for every horizontal bar of the floor.
                l_ss_Left = "WZ_In";
            }
            else if (m_CakeQs[p_index].MaoCode_Left == "1")
            {
                l_ss_Left = "NormalMao_In";
            }
            else if (m_CakeQs[p_index].MaoCode_Left == "2")
            {
                //收缩带做法
                l_ss_Left = "Mao";
            }
            else if (m_CakeQs[p_index].MaoCode_Left == "3")
            {
                //包边做法
                int l_L0 = m_CakeQs[p_index].B1;

                // Code 3 builds a wrap bar over B1 with the row-count formula. The main bars then
                // anchor on this side with "Wffs-<B1>", so B1 300 gives "Wffs-300".
                clsSingleJ l_s_J = m_CakeQs.GetSingleJ_BaoBian(p_index, l_L0, l_tag.TagJ, l_CI);
                l_s_J.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJ);
                if(num_Left_First>0)
                {
                    l_s_J.NumWffs = l_s_J.NumWffs + "+" + num_Left_First.ToString();
                }

                ((clsJ)l_s_J).Name = "水平主筋(左端部)";
                l_jc.Add(l_s_J);

                // The wrap length goes into the anchorage key, so main bars on this side use the
                // wrap length in their anchorage text.
                l_ss_Left = "Wffs-" + l_L0.ToString();
            }
            else
            {
                // When the end code is none of 0–3, the end column shape picked by the icon
                // decides the anchorage. An empty shape falls back to NormalMao_Out.
                clsIco l_Ico = new clsIco(m_CakeQs[p_index].MaoKind_Left);

                // The raw text is tested for empty before the icon name is compared. A shape name
                // not listed below leaves l_ss_Left as "".
                if (m_CakeQs[p_index].MaoKind_Left == "")
                    l_ss_Left = "NormalMao_Out";
                else if (l_Ico.Name == "一型暗柱(左)" || l_Ico.Name == "一型无暗柱A(左)")
                {
                    l_ss_Left = "WZ_In";
                }
                else if (l_Ico.Name == "L型暗柱(左)")
                {
                    l_ss_Left = "WZ_In";
                }
                else if (l_Ico.Name == "T型暗柱(左)")
                {
                    l_ss_Left = "WZ_Out";
                }
                else if (l_Ico.Name == "一型无暗柱B(左)")
                {
                    // This shape's wrap length comes from the icon's L0 parameter, not from B1 as
                    // with end code 3.
                    int l_L0 = Project.clsPub.ToInt(l_Ico.GetParaValue("L0"));

                    clsSingleJ l_s_J = m_CakeQs.GetSingleJ_BaoBian(p_index, l_L0, l_tag.TagJ, l_CI);
                    l_s_J.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJ);
                    if(num_Left_First>0)
                    {
                        l_s_J.NumWffs = l_s_J.NumWffs + "+" + num_Left_First.ToString();
                    }

                    ((clsJ)l_s_J).Name = "水平主筋(左端部)";
                    l_jc.Add(l_s_J);

                    l_ss_Left = "Wffs-" + l_L0.ToString();
                }
                else if (l_Ico.Name == "L型加强暗柱(左)")
                {
                    l_ss_Left = "01LongMao_In";
                }
                else if (l_Ico.Name == "L型端柱(左)")
                {
                    l_ss_Left = "NormalMao_In";
                }
                else if (l_Ico.Name == "T型端柱(左)")
                {
                    l_ss_Left = "NormalMao_Out";
                }
            }

            //进行右侧结点的分析
            if (m_CakeQs[p_index].MaoCode_Right == "0" || m_CakeQs[p_index].MaoCode_Right == "")
            {
                // The right end uses the same code-to-key mapping as the left end.
                l_ss_Right = "WZ_In";
            }
            else if (m_CakeQs[p_index].MaoCode_Right == "1")
            {
                l_ss_Right = "NormalMao_In";
            }
            else if (m_CakeQs[p_index].MaoCode_Right == "2")
            {
                l_ss_Right = "Mao";
            }
            else if (m_CakeQs[p_index].MaoCode_Right == "3")
            {
                int l_L0 = m_CakeQs[p_index].B2;

                // The right wrap bar uses B2 and also gets the bottom-floor extra count, like the
                // left one.
                clsSingleJ l_s_J = m_CakeQs.GetSingleJ_BaoBian(p_index, l_L0, l_tag.TagJ, l_CI);
                l_s_J.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJ);
                if(num_Left_First>0)
                {
                    l_s_J.NumWffs = l_s_J.NumWffs + "+" + num_Left_First.ToString();
                }

                ((clsJ)l_s_J).Name = "水平主筋(右端部)";
                l_jc.Add(l_s_J);

                l_ss_Right = "Wffs-" + l_L0.ToString();
            }
            else
            {
                // With right end codes outside 0–3, the right shape icon decides the key in the
                // same way as on the left.
                clsIco l_Ico = new clsIco(m_CakeQs[p_index].MaoKind_Right);

                if (m_CakeQs[p_index].MaoKind_Right == "")
                    l_ss_Right = "NormalMao_Out";
                else if (l_Ico.Name == "一型暗柱(右)" || l_Ico.Name == "一型无暗柱A(右)")
                {
                    l_ss_Right = "WZ_In";
                }
                else if (l_Ico.Name == "L型暗柱(右)")
                {
                    l_ss_Right = "WZ_In";
                }
                else if (l_Ico.Name == "T型暗柱(右)")
                {
                    l_ss_Right = "WZ_Out";
                }
                else if (l_Ico.Name == "一型无暗柱B(右)")
                {
                    int l_L0 = Project.clsPub.ToInt(l_Ico.GetParaValue("L0"));

                    clsSingleJ l_s_J = m_CakeQs.GetSingleJ_BaoBian(p_index, l_L0, l_tag.TagJ, l_CI);
                    l_s_J.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJ);
                    if (num_Left_First > 0)
                        l_s_J.NumWffs = l_s_J.NumWffs + "+" + num_Left_First.ToString();
                    l_s_J.Name = "水平主筋(右端部)";
                    l_jc.Add(l_s_J);

                    l_ss_Right = "Wffs-" + l_L0.ToString();
                }
                else if (l_Ico.Name == "L型加强暗柱(右)")
                {
                    l_ss_Right = "01LongMao_In";
                }
                else if (l_Ico.Name == "L型端柱(右)")
                {
                    l_ss_Right = "NormalMao_In";
                }
                else if (l_Ico.Name == "T型端柱(右)")
                {
                    l_ss_Right = "NormalMao_Out";
                }
            }

            // In accurate mode the horizontal bars are rebuilt per row by
            // GetJCollection_X_Accurate, and that collection is what is returned.
            if (GetCalcState_Accurate(p_index) == 1)
            {
                // l_jc is replaced by the accurate result, so wrap bars built above are not part
                // of what this mode returns.
                l_jc = GetJCollection_X_Accurate(p_index, l_ss_Left, l_ss_Right);
                return l_jc;
            }
            else
            {
                // Standard mode builds one bar per outer tag entry and then one per inner tag
                // entry. Each count is evaluated from its stored formula.
                for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
                {
                    l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                    clsSingleJ l_e = m_CakeQs.GetSingleJ_X(l_ss_Left, l_ss_Right, p_index, l_tag.TagJList[l_i], l_CI);
                    l_e.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJList[l_i]);
                    // On the base floor the Kind icon's extra row count is appended to the
                    // formula, so the count is evaluated from the full text.
                    if(num_Left_First>0)
                        l_e.NumWffs = l_e.NumWffs + "+" + num_Left_First.ToString();

                    ((clsJ)l_e).Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(l_e.NumWffs));
                    ((clsJ)l_e).Name = "水平主筋(外排)";

                    l_jc.Add(l_e);
                }

                // The same end keys are reused for the inner face.
                l_tag = new clsTag(m_CakeQs[p_index].J_X_In);
                for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
                {
                    l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                    clsSingleJ l_e = m_CakeQs.GetSingleJ_X(l_ss_Left, l_ss_Right, p_index, l_tag.TagJList[l_i], l_CI);
                    // Each inner entry uses its own spacing for the row-count formula, so entries
                    // with different spacings get different counts.
                    l_e.NumWffs = GetNumWffs_X_NotDK(p_index, l_tag.TagJList[l_i]);
                    if (num_Left_First > 0)
                        l_e.NumWffs = l_e.NumWffs + "+" + num_Left_First.ToString();
                    ((clsJ)l_e).Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(l_e.NumWffs));
                    ((clsJ)l_e).Name = "水平主筋(内排)";
                    l_jc.Add(l_e);
                }
                return l_jc;
            }
        }

        //获取X钢筋集合（精准计算）
        private clsJCollection GetJCollection_X_Accurate(int p_index, string p_MaoKind_Left, string p_MaoKind_Right)
        {
            //定义返回值
            clsJCollection l_jc = new clsJCollection();

            // Outer and inner horizontal tags are combined so that both layers are laid out row by
            // row.
            clsTag l_tag = new clsTag(m_CakeQs[p_index].J_X_Out + "/" + m_CakeQs[p_index].J_X_In);
            // l_CI is rebuilt per tag entry inside the loop below.
            clsCaleInfo l_CI;

            // The bottom-style icon again supplies the extra count for floor 0.
            clsIco l_Ico_Blow = new clsIco(m_parts.GetParaValue("Kind"));
            //第一行左侧根数
            int num_Left_First = 0;
            //判断是否是基础层，如果是则计算基础插筋
            if (p_index == 0)
            {
                num_Left_First = Project.clsPub.ToInt(l_Ico_Blow.GetParaValue("Num"));
            }

            //求出统一的暗柱数据
            clsCakeDKs l_DKs_Out = new clsCakeDKs(m_CakeQs[p_index].DK_M, Work);
            // Only DK and DK_M items are merged here, without H_LL, clipping or column entries, so
            // rows are cut only around openings at their stored heights.
            clsCakeDKs l_DKs = new clsCakeDKs(m_CakeQs[p_index].DK, Work);
            for (int l_i = 0; l_i < l_DKs.Count; l_i++)
            {
                l_DKs_Out.Add(l_DKs[l_i]);
            }

            // Sorting lets the row builder walk the items left to right and track the last right
            // edge.
            l_DKs_Out.Order();
            // Outer and inner entries from the joined tag are handled alike: one base bar, then
            // one bar group per row height.
            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);

                // On the base floor the first bar of each tag carries the Kind icon's Num as its
                // count. On other floors that count is 0.
                clsSingleJ l_e = m_CakeQs.GetSingleJ_X(p_MaoKind_Left, p_MaoKind_Right, p_index, l_tag.TagJList[l_i], l_CI);
                ((clsJ)l_e).Num = num_Left_First;
                ((clsJ)l_e).Name = "水平主筋(基础内)";
                l_jc.Add(l_e);

                //判断水平筋根数
                int l_Num_Y = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag.TagJList[l_i])));
                // Rows start at the bottom control line, and the top control line caps them. The
                // number of rows comes from the same formula as the standard path.
                int l_X_BlowJ = GetX_BlowJ(p_index, l_tag.TagJList[l_i]);
                int l_X_TopJ = GetX_TopJ(p_index, l_tag.TagJList[l_i]);

                // When the count overshoots the top line, several rows land on l_X_TopJ and
                // produce equal segments.
                for (int l_j = 0; l_j < l_Num_Y; l_j++)
                {
                    // Row heights start at the bottom line and step by the spacing. The last rows
                    // are clamped to the top line. For example bottom 100, spacing 200, top 2850:
                    // row 14 would be at 2900 and is placed at 2850.
                    int l_X = l_X_BlowJ + l_j * l_tag.TagJList[l_i].JMSpace;
                    if (l_X > l_X_TopJ)
                        l_X = l_X_TopJ;

                    // Each row height gives its own group of count-1 bars split at the openings it
                    // crosses.
                    l_jc.Add(GetJCollection_X_Accurate(p_index, l_tag.TagJList[l_i], l_X, l_DKs_Out, p_MaoKind_Left, p_MaoKind_Right));
                }
            }
            // Each row adds single bars of count 1, and merging folds equal bars into counted
            // ones.
            l_jc.MergingSameJ();
            return l_jc;
        }
        //获取X钢筋集合（精准计算）
        private clsJCollection GetJCollection_X_Accurate(int p_index, clsTagJ p_tagJ,int p_X, clsCakeDKs p_DKs, string p_MaoKind_Left, string p_MaoKind_Right)
        {
            //定义返回值
            clsJCollection l_jc = new clsJCollection();

           

            // l_CI is built from this one tag entry and shared by every segment of this row.
            clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
   

            //前一个洞口结束的位置
            int l_Pre_X = 0;
            //洞口计数器
            int l_DKIndex = 0;

            // Items must already be sorted. Items the row misses leave l_Pre_X untouched, so the
            // next crossed item measures from the last crossed one.
            for (int l_i = 0; l_i < p_DKs.Count; l_i++)
            {
                // A row meets an opening when its height lies in [Out_Y, Out_Y + H], bounds
                // included. Openings the row misses are ignored, and the row passes them
                // uninterrupted.
                if (!(p_X < p_DKs[l_i].Out_Y || p_X > p_DKs[l_i].Out_Y + p_DKs[l_i].H))
                {
                    // l_DKIndex counts crossed items only, so the first crossed item, not the
                    // first item in the list, starts from the wall's left end.
                    l_DKIndex++;

                    if (l_DKIndex == 1)
                    {
                        //左侧第一个洞口
                        int l_Lf = p_DKs[l_i].Out_X;

                        //长度小于0，即洞口挨着墙体左边界
                        if (l_Lf > 0)
                        {
                            // The left segment runs from 0 to the item's Out_X, with the wall's
                            // left key and "DK" at the opening side. For example Out_X 1200 gives
                            // a 1200 bar.
                            clsSingleJ l_s_J = m_CakeQs.GetSingleJ_X(l_Lf, p_MaoKind_Left, "DK", p_index, p_tagJ, l_CI);
                            ((clsJ)l_s_J).Num = 1;
                            l_jc.Add(l_s_J);
                        }

                        // l_Pre_X tracks the right edge of the last opening crossed and starts the
                        // next segment.
                        l_Pre_X = p_DKs[l_i].Out_X + p_DKs[l_i].B;                    
                    }
                    else
                    {
                        //计算洞口之间的距离
                        int l_Lf = p_DKs[l_i].Out_X - l_Pre_X;

                        // Between crossed items the bar spans the gap with "DK" at both ends. For
                        // example a previous right edge of 2000 and a next Out_X of 2600 give 600.
                        // Touching or overlapping items give no bar.
                        if (l_Lf > 0)
                        {
                            clsSingleJ l_s_J = m_CakeQs.GetSingleJ_X(l_Lf, "DK", "DK", p_index, p_tagJ, l_CI);
                            ((clsJ)l_s_J).Num = 1;
                            l_jc.Add(l_s_J);
                        }

                        // l_Pre_X moves to this item's right edge whether or not a bar was added.
                        l_Pre_X = p_DKs[l_i].Out_X + p_DKs[l_i].B;                       
                    }                    
                }
            }

            // A positive l_Pre_X means at least one opening was crossed. The remaining right
            // segment is then anchored with the right-end code. If no opening was crossed, one
            // full-length bar is added with both end anchorages.
            if (l_Pre_X > 0)
            {
                //墙右端部判断
                if (m_CakeQs[p_index].L0 - l_Pre_X > 0)
                {
                    // For example L0 6000 and a last right edge of 4200 give an 1800 bar with "DK"
                    // on the left and the wall's right key.
                    clsSingleJ l_s_J = m_CakeQs.GetSingleJ_X(m_CakeQs[p_index].L0 - l_Pre_X, "DK", p_MaoKind_Right, p_index, p_tagJ, l_CI);
                    ((clsJ)l_s_J).Num = 1;
                    l_jc.Add(l_s_J);
                }
            }
            else
            {
                // A row that crosses nothing gets one full bar between the two wall end keys.
                clsSingleJ l_s_J = m_CakeQs.GetSingleJ_X(p_MaoKind_Left, p_MaoKind_Right, p_index, p_tagJ, l_CI);
                ((clsJ)l_s_J).Num = 1;
                l_jc.Add(l_s_J);
            }
            return l_jc;
        }

        //计算暗梁
        private void CaleJ_AL(clsJPackage p_package, int p_index, int p_RowID)
        {
            //判断是否需要计算暗梁
            if (m_CakeQs[p_index].B_AL > 0 && m_CakeQs[p_index].H_AL > 0)
            {
                // Both beam ends start at NormalMao_In. Codes 0 or empty, 1 and 2 then map exactly
                // as for the wall's horizontal bars.
                string l_s_MaoKind_Left = "NormalMao_In";
                string l_s_MaoKind_Right = "NormalMao_In";

                // Unlike the wall's horizontal bars, end code 3 and other codes keep NormalMao_In
                // here. No wrap bar is built for the beam.
                if (m_CakeQs[p_index].MaoCode_Left == "0" || m_CakeQs[p_index].MaoCode_Left == "")
                {
                    l_s_MaoKind_Left = "WZ_In";
                }
                else if (m_CakeQs[p_index].MaoCode_Left == "1")
                {
                    l_s_MaoKind_Left = "NormalMao_In";
                }
                else if (m_CakeQs[p_index].MaoCode_Left == "2")
                {
                    l_s_MaoKind_Left = "Mao";
                }

                if (m_CakeQs[p_index].MaoCode_Right == "0" || m_CakeQs[p_index].MaoCode_Right == "")
                {
                    l_s_MaoKind_Right = "WZ_In";
                }
                else if (m_CakeQs[p_index].MaoCode_Right == "1")
                {
                    l_s_MaoKind_Right = "NormalMao_In";
                }
                else if (m_CakeQs[p_index].MaoCode_Right == "2")
                {
                    l_s_MaoKind_Right = "Mao";
                }

                // l_Len_JGuJC receives the tie shape length when ties are built below.
                int l_Len_JGuJC=0;
                //左侧端部长度
                int l_lf_BaoBian_Left = m_CakeQs[p_index].B1;
                //右侧端部长度
                int l_lf_BaoBian_Right = m_CakeQs[p_index].B2;
                //总长度
                int l_Lf = m_CakeQs[p_index].L0;

                //定义返回值
                clsSingleJ l_s_J = new clsSingleJ();
                clsCaleInfo l_CI = new clsCaleInfo();

                //计算上部筋
                clsTag l_tag = new clsTag(m_CakeQs[p_index].J_Top_AL);
                // Top beam bars give one bar per tag entry, each built by GetSingleJ_X between the
                // beam end keys.
                for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
                {
                    l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                    l_s_J = m_CakeQs.GetSingleJ_X(l_s_MaoKind_Left, l_s_MaoKind_Right, p_index, l_tag.TagJList[l_i], l_CI);
                    l_s_J.Name = "暗梁上部筋";
                    l_s_J.SetID("暗梁", "上部筋-#" + p_index.ToString(), l_tag.TagJList[l_i], p_RowID);
                    // Beam bars go straight into the floor package passed in, after the wall
                    // groups that CaleJ_OneQs already added.
                    p_package.JCollection.Add(l_s_J);
                }

                //计算下部筋
                l_tag = new clsTag(m_CakeQs[p_index].J_Down_AL);
                int l_Num=0;
                // The diameter comes from the first lower tag, and the lower bar counts are summed
                // below. Both feed the stirrup layout.
                double l_Dia = l_tag.TagJ.Dia;
                // The lower bars loop over every entry, and each bar's count is added to l_Num.
                for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
                {
                    l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJList[l_i], m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                    l_s_J = m_CakeQs.GetSingleJ_X(l_s_MaoKind_Left, l_s_MaoKind_Right, p_index, l_tag.TagJList[l_i], l_CI);
                    l_s_J.Name = "暗梁下部筋";
                    l_s_J.SetID("暗梁", "下部筋-#" + p_index.ToString(), l_tag.TagJList[l_i], p_RowID);
                    p_package.JCollection.Add(l_s_J);
                    // For example two lower entries with counts 3 and 2 give l_Num 5, which AddGuJ
                    // receives.
                    l_Num = l_Num + ((clsJ)l_s_J).Num;
                }

                //计算腰筋
                int l_YC=0;
              
                // Waist bars use only the first tag entry, TagJ, unlike the top and lower bars
                // which loop over all entries.
                l_tag = new clsTag(m_CakeQs[p_index].J_Yao_AL);
                // The waist bar is built between the same end keys as the top and lower beam bars.
                l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJ, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                l_s_J = m_CakeQs.GetSingleJ_X(l_s_MaoKind_Left, l_s_MaoKind_Right, p_index, l_tag.TagJ, l_CI);
                // A positive count from the bar builder means the tag gave an explicit count, and
                // the tag's Num is used. Otherwise the bars are spread over H_AL − 2·BHC with
                // "进位-1". For example H_AL 600 and BHC 25 give a 550 span.
                if (((clsJ)l_s_J).Num > 0)
                {
                    ((clsJ)l_s_J).Num = l_tag.TagJ.Num;
                }
                else
                {
                    ((clsJ)l_s_J).Num = Project.clsPub.GetJNum("进位-1", m_CakeQs[p_index].H_AL - 2*m_BHC, l_tag.TagJ.JMSpace);
                }
                ((clsJ)l_s_J).Name = "暗梁腰筋";
                // The class is set directly here. The top and lower beam bars get no class
                // assignment in this method.
                l_s_J.Class = m_JClass;
                l_s_J.SetID("暗梁", "腰筋-#" + p_index.ToString(), l_tag.TagJ, p_RowID);
                // After this bar is added, half its count by integer division becomes the tie row
                // count l_YC. For example 5 waist bars give 2 rows, and 1 waist bar gives 0, which
                // skips beam ties.
                p_package.JCollection.Add(l_s_J);

                //计算拉筋个数
                l_YC = ((clsJ)l_s_J).Num / 2;

                //计算箍筋
                l_tag = new clsTag(m_CakeQs[p_index].J_GuJ_AL);
                // The stirrup leg count is the larger of JMRamus and FJMRamus on the first stirrup
                // entry.
                int l_arm = Project.clsPub.Max(l_tag.TagJ.JMRamus, l_tag.TagJ.FJMRamus);
                int l_GJsNum = 0;
                //箍筋配筋个数
                l_GJsNum = Project.clsPub.GetJNum(NumCalcKind, l_Lf - 100, l_tag.TagJ.JMSpace);



                //计算箍筋根数
                int l_GJC = 0;
                l_GJC = p_package.JCollection.Count;

                // Stirrups span L0 − 100 under NumCalcKind and are passed as a formula. AddGuJ
                // also gets the beam size, m_BHC, the summed lower count, the diameter, the leg
                // count and the class.
                Project.clsPub.AddGuJ(p_package, Project.clsPub.GetNumWffs(NumCalcKind, l_Lf.ToString() + "-100", l_tag.TagJ.JMSpace)
                                                    , m_CakeQs[p_index].B_AL
                                                    , m_CakeQs[p_index].H_AL, m_BHC
                                                    , l_Num
                                                    , l_Dia
                                                    , l_arm, l_tag.TagJ
                                                    , m_JClass);                
                // FillSingleID is applied to the whole package collection, not only to the
                // stirrups, with an empty part label and the stirrup group label.
                p_package.JCollection.FillSingleID("","箍筋-#"+p_index.ToString(),p_RowID);
            

                //计算拉筋根数
                if (l_YC > 0)
                {
                    // Beam ties use the first entry of J_LaJie_AL, with rate and diameter copied
                    // from it.
                    l_tag = new clsTag(m_CakeQs[p_index].J_LaJie_AL);
                    l_s_J = new clsSingleJ(l_tag.TagJ);
                    ((clsJ)l_s_J).Rate = ((clsJ)l_tag.TagJ).Rate;
                    ((clsJ)l_s_J).Dia = ((clsJ)l_tag.TagJ).Dia;
                    // The tie count per row uses the same L0 − 100 span, times the number of tie
                    // rows. The formula carries the same multiplier.
                    int l_Num1 = Project.clsPub.GetJNum(NumCalcKind, l_Lf - 100, l_tag.TagJ.JMSpace);
                    ((clsJ)l_s_J).Num = l_Num1 * l_YC;

                    // The formula starts from the same L0 − 100 span as the stirrups, and
                    // GetNumWffs_WithSameNum then applies the tie row count to it.
                    l_s_J.NumWffs = Project.clsPub.GetNumWffs(NumCalcKind, l_Lf.ToString() + "-100", l_tag.TagJ.JMSpace);
                    l_s_J.NumWffs = Project.clsPub.GetNumWffs_WithSameNum(l_s_J.NumWffs, l_YC);

                    ((clsJ)l_s_J).Name = "暗梁拉筋";
                    l_s_J.SetID("", "拉筋-#" + p_index.ToString(), l_tag.TagJ, p_RowID);
                    l_s_J.Class = m_JClass;
                    // The tie shape is sized from the beam width B_AL and m_BHC. Wall ties in
                    // GetSingleJ_LaJie use the wall width and the set's BHC instead.
                    l_Len_JGuJC = Project.clsPub.GetLen_rectangleGuJ(m_CakeQs[p_index].B_AL, m_BHC,l_tag.TagJ);
                    ((clsJ)l_s_J).Code = "002|A=" + l_Len_JGuJC.ToString();
                    p_package.JCollection.Add(l_s_J);
                }
            }
        }

        //获取Y方向钢筋根数表达式
        //根据暗柱要求，构造主筋根数表达式
        private string GetNumWffs_Y(int p_index,clsTagJ p_tagJ)
        {
            // NumCalcKind already includes "+1", so the vertical count formula includes both end
            // bars.
            string l_s_CalcAZ = NumCalcKind;
            // The clearance is evaluated with this entry's spacing, so entries with different
            // spacings may get different clearances.
            int l_L_OutDoc = GetL_OutDoc(p_tagJ.JMSpace);
            string l_s = "";
            //如果有端柱需要特别判断
            if (m_CakeQs[p_index].AZ != "")
            {
                // Vertical bar count runs over L0 minus the end clearance at both ends. When there
                // are columns, their crossing length is also removed and one bar per crossing node
                // is added back. For example L0 6000, clearance 50: "6000-50-50" under the count
                // mode.
                l_s = Project.clsPub.GetNumWffs(l_s_CalcAZ, m_CakeQs[p_index].L0.ToString()
                                                             + "-" + l_L_OutDoc
                                                             + "-" + l_L_OutDoc
                                                             + "-" + Project.clsCaleJ.GetCrossLen(m_CakeQs[p_index].AZ, l_L_OutDoc).ToString(), p_tagJ.JMSpace)
                    + "+" + Project.clsCaleJ.GetCrossNodeCount(m_CakeQs[p_index].AZ).ToString();
            }
            else
            {
                // Without column entries the formula only removes the clearance at both ends of
                // L0.
                l_s = Project.clsPub.GetNumWffs(l_s_CalcAZ, m_CakeQs[p_index].L0.ToString()
                                                            + "-" + l_L_OutDoc
                                                            + "-" + l_L_OutDoc, p_tagJ.JMSpace);
            }
            // Returns formula text, not a number. Callers evaluate it with CalExpressionWithFun
            // and also keep it as NumWffs.
            return l_s;
        }

        /// <summary>
        /// Returns 50 when m_OutAZ is empty. Otherwise it evaluates m_OutAZ with "间距" replaced by
        /// p_Space. This matches the inline rule in GetLf_Y_Left and GetLf_Y_Top, but reads the
        /// value cached at construction.
        /// </summary>
        private int GetL_OutDoc(int p_Space)
        {
            int l_i_Prefix = 50;            //墙体外侧长度
            if (m_OutAZ != "")
            {
                ArrayList l_list = new ArrayList();
                clsBasePara l_Para = new clsBasePara();
                l_Para.Name = "间距";
                l_Para.Value = p_Space.ToString();
                l_list.Add(l_Para);

                l_i_Prefix = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_list, m_OutAZ)));
            }
            return l_i_Prefix;
        }

        //取得X主筋排数 p_Out为左右端部保护层厚度
        private string GetNumWffs_X_NotDK(int p_index, clsTagJ p_tagJ)
        {
            // The short form uses half the spacing as p_Out. For example spacing 200 gives p_Out
            // 100.
            return GetNumWffs_X_NotDK(p_index, p_tagJ.JMSpace / 2, p_tagJ.JMSpace);
        }
        //取得X主筋排数 p_Out为左右端部保护层厚度
        private string GetNumWffs_X_NotDK(int p_index, int p_Out, int p_Space)
        {
            // Builds a text formula: Hc less the top deduction, then less the bottom offset and
            // the top offset, wrapped by GetNumWffs under NumCalcKind.
            string l_s = "";
            string l_ss = "";

            //墙总高度
            int l_Len = m_CakeQs[p_index].Hc;

            //定义X方向筋是否自动扣减顶部设置：仅扣暗梁 扣板厚 扣节点
            string l_s_Num_X_Kind = m_parts.GetParaValue("Num_X_Kind");
            int l_TopKFactor = 0;


            // A beam with waist bars always removes its height from the top. Otherwise Num_X_Kind
            // decides: 仅扣暗梁 removes the beam height if present, and 扣节点 or 扣板厚 remove the larger
            // of Hl and the beam height.
            if (m_CakeQs[p_index].H_AL > 0 && m_CakeQs[p_index].J_Yao_AL != "")
            {
                l_TopKFactor = m_CakeQs[p_index].H_AL;
            }
            else
            {
                if (l_s_Num_X_Kind == "仅扣暗梁" && m_CakeQs[p_index].H_AL > 0)
                    l_TopKFactor = m_CakeQs[p_index].H_AL;
                else if (l_s_Num_X_Kind == "扣节点" || l_s_Num_X_Kind == "扣板厚")
                    l_TopKFactor = Project.clsPub.Max(m_CakeQs[p_index].Hl, m_CakeQs[p_index].H_AL);
            }

            // For example Hc 3000 with 扣板厚, Hl 120 and no beam gives l_Len 2880.
            l_Len -= l_TopKFactor;

            // Kind is read from the part, not from the row, so every row and floor of the part
            // uses the same bottom style here.
            clsIco l_Ico = new clsIco(m_parts.GetParaValue("Kind"));

            // For these bottom styles the first row sits p_Out (half a spacing) above the base;
            // for the rest it sits 50 above.
            if (l_Ico.Name == "剪力墙底部样式3" || l_Ico.Name == "剪力墙底部样式4" || l_Ico.Name == "剪力墙底部样式5")
            {
                //1-墙可以伸入承台根据伸入距离，2-墙插入筏板中：底部基础为筏板即剪力墙底部样式3/样式4
                l_s = l_Len.ToString() + "-" + p_Out.ToString();
            }
            else
            {
                //墙嵌在承台中：剪力墙底部样式1/样式4/样式5
                l_s = l_Len.ToString() + "-50";
            }

            // After a top deduction the top offset is p_Out. Without one, an empty top style or
            // styles 1, 2, 3 and 7 use the cover BHC, and other styles use p_Out. For example Hc
            // 3000, beam 400, spacing 200: "2600-50-100" on a non-listed base.
            if (l_TopKFactor > 0)
            {
                l_s = l_s + "-" + p_Out.ToString();
            }
            else
            {
                l_ss = m_CakeQs[p_index].MaoKind_Top;
                if (l_ss == "")
                {
                    l_s = l_s + "-" + m_BHC.ToString();
                }
                else
                {
                    clsIco l_Ico_Top = new clsIco(l_ss);
                    //顶部墙断洞口
                    if (l_Ico_Top.Name == "剪力墙顶部样式1" || l_Ico_Top.Name == "剪力墙顶部样式2"
                        || l_Ico_Top.Name == "剪力墙顶部样式3" || l_Ico_Top.Name == "剪力墙顶部样式7")
                    {
                        l_s = l_s + "-" + m_BHC.ToString();
                    }
                    else
                    {
                        l_s = l_s + "-" + p_Out.ToString();
                    }
                }
            }

            // The mode with "+1" is applied to the finished length text and the spacing. The
            // caller then evaluates or stores the result.
            l_s = Project.clsPub.GetNumWffs(NumCalcKind, l_s, p_Space);
            return l_s;
        }

        //计算X方向基础筋或裙楼墙筋的控制线 Num_X方式
        private int GetX_BlowJ(int p_index, clsTagJ p_tagJ)
        {
            // This is the bottom line of horizontal rows and must agree with the bottom offset in
            // GetNumWffs_X_NotDK. Otherwise clamping and the row count diverge.
            int l_i_X = 0;

            // Returns half the spacing for bottom styles 3, 4 and 5 and 50 otherwise. For example
            // spacing 200 gives 100 for those styles.
            clsIco l_Ico_Blow = new clsIco(m_parts.GetParaValue("Kind"));

            //墙嵌在承台中：剪力墙底部样式1/样式4/样式5
            if ((l_Ico_Blow.Name == "剪力墙底部样式3") || (l_Ico_Blow.Name == "剪力墙底部样式4") || (l_Ico_Blow.Name == "剪力墙底部样式5"))
            {
                // This half spacing matches the p_Out that the short GetNumWffs_X_NotDK form
                // subtracts at the bottom.
                l_i_X = p_tagJ.JMSpace / 2;
            }
            else
            {
                l_i_X = 50;
            }
            return l_i_X;
        }

        //计算X方向墙顶筋的控制线 Num_X方式
        private int GetX_TopJ(int p_index, clsTagJ p_tagJ)
        {
            // This is the top line of horizontal rows. It mirrors the top deduction and offset
            // rules of GetNumWffs_X_NotDK. For example Hc 3000, beam 400, spacing 200 gives 2500.
            int l_i_X = 0;

            //如果本墙段有暗梁，那么遇洞口暗梁截断
            if (m_CakeQs[p_index].H_AL > 0 && m_CakeQs[p_index].J_Yao_AL != "")
            {
                // This matches the first branch of GetNumWffs_X_NotDK, where a beam with waist
                // bars always deducts H_AL.
                l_i_X = m_CakeQs[p_index].Hc - m_CakeQs[p_index].H_AL - p_tagJ.JMSpace / 2;
            }
            else
            {
                //定义X方向筋是否自动扣减顶部设置：仅扣暗梁 扣板厚 扣节点
                string l_s_Num_X_Kind = m_parts.GetParaValue("Num_X_Kind");
                int l_TopKFactor = 0;

                // The branch order differs from GetNumWffs_X_NotDK. The setting strings exclude
                // each other, so both give the same deduction for each value.
                if (l_s_Num_X_Kind == "扣板厚" || l_s_Num_X_Kind == "扣节点")
                {
                    l_TopKFactor = Project.clsPub.Max(m_CakeQs[p_index].Hl, m_CakeQs[p_index].H_AL);
                }
                else if (l_s_Num_X_Kind == "仅扣暗梁" && m_CakeQs[p_index].H_AL > 0)
                {
                    l_TopKFactor = m_CakeQs[p_index].H_AL;
                }

                if (l_TopKFactor > 0)
                {
                    l_i_X = m_CakeQs[p_index].Hc - l_TopKFactor - p_tagJ.JMSpace / 2;
                }
                else
                {
                    string l_s_MaoKind_Top = m_CakeQs[p_index].MaoKind_Top;
                    if (l_s_MaoKind_Top == "")
                    {
                        // An empty top style puts the line at Hc − m_BHC. For example 3000 − 25 =
                        // 2975.
                        l_i_X = m_CakeQs[p_index].Hc - m_BHC;
                    }
                    else
                    {
                        clsIco l_Ico_Top = new clsIco(l_s_MaoKind_Top);

                        if (l_Ico_Top.Name == "剪力墙顶部样式1" || l_Ico_Top.Name == "剪力墙顶部样式2"
                                            || l_Ico_Top.Name == "剪力墙顶部样式3" || l_Ico_Top.Name == "剪力墙顶部样式7")
                        {
                            l_i_X = m_CakeQs[p_index].Hc - m_BHC;
                        }
                        else
                        {
                            // Other top styles put the line at Hc less half a spacing. For example
                            // 3000 − 100 = 2900.
                            l_i_X = m_CakeQs[p_index].Hc - p_tagJ.JMSpace / 2;
                        }
                    }
                }
            }
            return l_i_X;
        }

        //墙拉筋(标准方法)
        public clsSingleJ GetSingleJ_LaJie(int p_index)
        {
            // The first entry of J_LaJie supplies rate, diameter and the spacing used below.
            clsTag l_Tag = new clsTag(m_CakeQs[p_index].J_LaJie);
            clsSingleJ l_J = new clsSingleJ(l_Tag.TagJ);
            l_J.Rate = l_Tag.TagJ.Rate;
            l_J.Dia = l_Tag.TagJ.Dia;
            l_J.Name = "拉筋";
            // The class comes from the set's Para_JClass, which both row builders fill from
            // m_JClass.
            l_J.Class = m_CakeQs[p_index].Para_JClass;

            // The item list holds DK_M items followed by DK items. Column entries are not added to
            // it.
            clsCakeDKs l_DKs_Out = new clsCakeDKs(m_CakeQs[p_index].DK_M, m_work);
            clsCakeDKs l_DKs = new clsCakeDKs(m_CakeQs[p_index].DK, m_work);

            //计算扣减影响
            string CalcAZ = m_work.GetWorkParaValue("剪力墙筋根数计算方式");
            // CalcAZ, read just above, is the raw work mode. The YL edge zones below count with
            // it, the middle stretch appends "+1", and the cells inside openings use 取整.
            for (int l_i = 0; l_i < l_DKs.Count; l_i++)
            {
                l_DKs_Out.Add(l_DKs[l_i]);
            }

            for (int l_i = 0; l_i < l_DKs_Out.Count; l_i++)
            {
                // Column entries stay out of this list. They reach the count only through
                // GetCrossLen and GetCrossNodeCount below.
                l_DKs_Out[l_i].H = l_DKs_Out[l_i].H + l_DKs_Out[l_i].H_LL;
            }

            //求X方向主筋的控制点
            clsTag l_tag_x = new clsTag(m_CakeQs[p_index].J_X_In);
            //求Y方向主筋的长度
            clsTag l_tag_y = new clsTag(m_CakeQs[p_index].J_Y_In);

            //求出Y方向主筋绕过洞口从中部拉筋通过的根数
            int l_i_Num = 0;

            //一、计算墙段中部LaJie个数
            int l_L_OutDoc = GetL_OutDoc(l_tag_x.TagJ.JMSpace);

            // l_L starts as L0 and loses each end's zone or clearance. What remains is the middle
            // stretch.
            int l_L = m_CakeQs[p_index].L0;


            //如果左侧没有暗柱，则计算扣除的长度
            if (m_CakeQs[p_index].YL_Left > 0)
            {
                // In the left zone, YL_Left less the clearance is counted at the vertical spacing
                // to give tie columns. Each column holds as many ties as there are horizontal
                // rows. For example YL_Left 650 with clearance 50 leaves a 600 span.
                int l_num_Left = Project.clsPub.GetJNum(CalcAZ, m_CakeQs[p_index].YL_Left - l_L_OutDoc, l_tag_y.TagJ.JMSpace);
                int l_num_WithSameNum = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_tag_x.TagJ.JMSpace)));
                l_i_Num += l_num_Left * l_num_WithSameNum;
                // The stretch loses the zone's columns at the vertical spacing plus one clearance.
                // For example 3 columns at 200 plus 50 gives 650.
                l_L -= l_num_Left * l_tag_y.TagJ.JMSpace + l_L_OutDoc;
            }
            else
            {
                // Without a left zone only the clearance is removed.
                l_L -= l_L_OutDoc;
            }

            //如果右侧没有暗柱，则计算扣除的长度
            if (m_CakeQs[p_index].YL_Right > 0)
            {
                int l_num_Right = Project.clsPub.GetJNum(CalcAZ, m_CakeQs[p_index].YL_Right - l_L_OutDoc, l_tag_y.TagJ.JMSpace);
                int l_num_WithSameNum = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_tag_x.TagJ.JMSpace)));
                l_i_Num += l_num_Right * l_num_WithSameNum;
                l_L -= l_num_Right * l_tag_y.TagJ.JMSpace + l_L_OutDoc;
            }
            else
            {
                l_L -= l_L_OutDoc;
            }

            //计算墙段中部LaJie个数
            int l_num_Center = 0;
            // Column entries shorten the middle stretch by their crossing length before it is
            // counted.
            if (m_CakeQs[p_index].AZ != "")
            {
                l_L -= Project.clsCaleJ.GetCrossLen(m_CakeQs[p_index].AZ, l_L_OutDoc);
                // The middle stretch uses the mode with "+1", plus one tie per column crossing
                // node.
                l_num_Center = Project.clsPub.GetJNum(CalcAZ + "+1", l_L, l_Tag.TagJ.JMSpace)
                    + Project.clsCaleJ.GetCrossNodeCount(m_CakeQs[p_index].AZ);                    //交叉钢筋个数
            }
            else
            {
                // Without column entries the whole remaining stretch is counted with the mode plus
                // "+1".
                l_num_Center = Project.clsPub.GetJNum(CalcAZ + "+1", l_L, l_Tag.TagJ.JMSpace);
            }

            // The rows use half of J_X_In's spacing as their offsets but J_LaJie's spacing as
            // their step.
            int l_num_WithSameNum_Center = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_Tag.TagJ.JMSpace)));

            // For example 20 columns times 14 rows adds 280.
            l_i_Num += l_num_Center * l_num_WithSameNum_Center;

            //扣除洞口范围内的拉筋
            for (int l_i = 0; l_i < l_DKs_Out.Count; l_i++)
            {
                // Ties inside openings are removed as whole-spacing cells. For example B 1000, H
                // 2000, spacing 600 gives 1 × 3 = 3 per opening, times the opening's Num. Heights
                // here are not clipped to the wall height.
                int l_num_x = Project.clsPub.GetJNum("取整", l_DKs_Out[l_i].B, l_Tag.TagJ.JMSpace);
                int l_num_y = Project.clsPub.GetJNum("取整", l_DKs_Out[l_i].H, l_Tag.TagJ.JMSpace);
                l_i_Num = l_i_Num - l_num_x * l_num_y * l_DKs_Out[l_i].Num;
            }

            // The count is the edge zones plus the middle stretch minus the opening cells.
            l_J.Num = l_i_Num;

            // Tie shape "002" is sized from wall width and cover.
            int l_LJLen = Project.clsPub.GetLen_rectangleGuJ(m_CakeQs[p_index].Width, m_CakeQs[p_index].BHC, l_Tag.TagJ);
            l_J.Code = "002|A=" + l_LJLen.ToString();

            return l_J;
        }

        //墙拉筋(更精确计算方式)
        public clsSingleJ GetSingleJ_LaJie_Accruate(int p_index)
        {
            // This raw work mode is used for the edge zones only. The per-row counts use
            // NumCalcKind.
            string CalcAZ = m_work.GetWorkParaValue("剪力墙筋根数计算方式");
            clsTag l_Tag = new clsTag(m_CakeQs[p_index].J_LaJie);
            clsSingleJ l_J = new clsSingleJ(l_Tag.TagJ);
            l_J.Rate = l_Tag.TagJ.Rate;
            l_J.Dia = l_Tag.TagJ.Dia;
            l_J.Name = "拉筋";
            l_J.Class = m_CakeQs[p_index].Para_JClass;

            //求出统一的洞口数据
            clsCakeDKs l_DKs_Out = new clsCakeDKs(m_CakeQs[p_index].DK_M, m_work);
            clsCakeDKs l_DKs = new clsCakeDKs(m_CakeQs[p_index].DK, m_work);

            for (int l_i = 0; l_i < l_DKs.Count; l_i++)
            {
                l_DKs_Out.Add(l_DKs[l_i]);
            }

            //计算扣减影响
            for (int l_i = 0; l_i < l_DKs_Out.Count; l_i++)
            {
                l_DKs_Out[l_i].H = l_DKs_Out[l_i].H + l_DKs_Out[l_i].H_LL;

                if (l_DKs_Out[l_i].H + l_DKs_Out[l_i].Out_Y > m_CakeQs[p_index].Hc)
                {
                    //洞口设置超出了墙表高度
                    l_DKs_Out[l_i].H = m_CakeQs[p_index].Hc - l_DKs_Out[l_i].Out_Y;
                }
            }

            //解析暗柱
            if (m_CakeQs[p_index].AZ != "")
            {
                string[] l_s = m_CakeQs[p_index].AZ.Split('/');

                for (int l_i = 0; l_i < l_s.Length; l_i++)
                {
                    clsCakeDK l_DK = new clsCakeDK();
                    l_DK.B = Project.clsPub.ToInt(l_s[l_i]);
                    l_DK.H = m_CakeQs[p_index].Hc;

                    string[] l_s1 = l_s[l_i].Split('(');
                    if (l_s1.Length > 1)
                        l_DK.Out_X = Project.clsPub.ToInt(l_s1[1]);

                    l_DKs_Out.Add(l_DK);
                }
            }

            // The list is sorted for GetNum_X_LaJin, which walks the items left to right.
            l_DKs_Out.Order();

            //求X方向主筋的控制点
            clsTag l_tag_x = new clsTag(m_CakeQs[p_index].J_X_In);
            //求Y方向主筋的长度
            clsTag l_tag_y = new clsTag(m_CakeQs[p_index].J_Y_In);


            //求出Y方向主筋绕过洞口从中部拉筋通过的根数
            int l_i_Num = 0;
            // Both stay 0 when a side has no YL zone. GetNum_X_LaJin then uses the clearance at
            // that end instead.
            int l_DelLen_Left = 0;
            int l_DelLen_Right = 0;

            //一、计算墙段中部LaJie个数
            int l_L_OutDoc = GetL_OutDoc(l_tag_y.TagJ.JMSpace);

            //如果左侧没有暗柱，则计算扣除的长度
            if (m_CakeQs[p_index].YL_Left > 0)
            {
                int l_num_Left = Project.clsPub.GetJNum(CalcAZ, m_CakeQs[p_index].YL_Left - l_L_OutDoc, l_tag_y.TagJ.JMSpace);
                int l_num_WithSameNum = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_tag_x.TagJ.JMSpace)));
                l_i_Num += l_num_Left * l_num_WithSameNum;
                // Only the deduction lengths are kept here. The per-row count applies them at the
                // wall ends.
                l_DelLen_Left = l_num_Left * l_tag_y.TagJ.JMSpace + l_L_OutDoc;
            }

            //如果右侧没有暗柱，则计算扣除的长度
            if (m_CakeQs[p_index].YL_Right > 0)
            {
                int l_num_Right = Project.clsPub.GetJNum(CalcAZ, m_CakeQs[p_index].YL_Right - l_L_OutDoc, l_tag_y.TagJ.JMSpace);
                int l_num_WithSameNum = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_tag_x.TagJ.JMSpace)));
                l_i_Num += l_num_Right * l_num_WithSameNum;
                l_DelLen_Right = l_num_Right * l_tag_y.TagJ.JMSpace + l_L_OutDoc;
            }

            //判断X方向主筋根数
            int l_Num_Y = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(GetNumWffs_X_NotDK(p_index, l_tag_x.TagJ.JMSpace / 2, l_Tag.TagJ.JMSpace)));
            // Both control lines come from J_X_In's first entry, so tie rows line up with the
            // horizontal bar rows.
            int l_X_BlowJ = GetX_BlowJ(p_index, l_tag_x.TagJ);
            int l_X_TopJ = GetX_TopJ(p_index, l_tag_x.TagJ);

            // Tie rows reuse the horizontal row positions and the top clamp, and each row is
            // counted around the openings it crosses.
            for (int l_j = 0; l_j < l_Num_Y; l_j++)
            {
                // Rows step by the tie spacing. For example bottom 50 and spacing 600 give rows at
                // 50, 650, 1250 and so on, until the clamp.
                int l_X = l_X_BlowJ + l_j * l_Tag.TagJ.JMSpace;

                if (l_X > l_X_TopJ)
                    l_X = l_X_TopJ;

                // Each row adds its own count on top of the edge-zone ties counted above.
                l_i_Num += GetNum_X_LaJin(p_index, l_X, l_DKs_Out, l_Tag.TagJ, l_DelLen_Left, l_DelLen_Right);
            }

            l_J.Num = l_i_Num;
            int l_LJLen = Project.clsPub.GetLen_rectangleGuJ(m_CakeQs[p_index].Width, m_CakeQs[p_index].BHC,l_Tag.TagJ);
            l_J.Code = "002|A=" + l_LJLen.ToString();

            return l_J;
        }

        //计算墙段一个水平高度的拉筋根数
        private int GetNum_X_LaJin(int p_index, int p_X, clsCakeDKs p_DKs, clsTagJ p_tagJ, int p_DelLen_Left, int p_DelLen_Right)
        {
            // Counts ties along one row height p_X, splitting the wall at the sorted items that
            // the row crosses. End segments use the YL zone lengths when those are positive.
            int l_i_Num = 0;

            //前一个洞口位置
            int l_i_LaPreLen = 0;

            //洞口计数器
            int l_i_index = 0;

            clsTag l_Tag = new clsTag(m_CakeQs[p_index].J_Y_In);
            // The clearance comes from the first J_Y_In entry's spacing.
            int l_L_OutDoc = GetL_OutDoc(l_Tag.TagJ.JMSpace);

            for (int l_i = 0; l_i < p_DKs.Count; l_i++)
            {
                if (!(p_X < p_DKs[l_i].Out_Y || p_X > p_DKs[l_i].Out_Y + p_DKs[l_i].H))
                {
                    l_i_index++;
                    if (l_i_index == 1)
                    {
                        //左侧第一个洞口
                        int l_Lf = p_DKs[l_i].Out_X - l_L_OutDoc * 2;

                        // With a left zone the first segment starts at the zone end. For example
                        // Out_X 2000 and zone 650 give 1350. Without a zone it loses two
                        // clearances: 2000 − 100 = 1900 with clearance 50.
                        if (p_DelLen_Left > 0)
                            l_Lf = p_DKs[l_i].Out_X - p_DelLen_Left;

                        //长度小于0，即洞口挨着墙体左边界
                        if (l_Lf > 0)
                        {
                            // Segment counts use NumCalcKind, so each counted segment includes its
                            // end ties.
                            l_i_Num += Project.clsPub.GetJNum(NumCalcKind, l_Lf, p_tagJ.JMSpace);
                        }

                        l_i_LaPreLen = p_DKs[l_i].Out_X + p_DKs[l_i].B;

                       
                    }
                    else
                    {
                        //计算洞口之间的距离
                        int l_Lf = p_DKs[l_i].Out_X - l_i_LaPreLen;

                        if (l_Lf > 0)
                        {
                            // Between openings the clear gap gives up the clearance at both sides.
                            l_i_Num += Project.clsPub.GetJNum(NumCalcKind, l_Lf - l_L_OutDoc*2, p_tagJ.JMSpace);
                        }

                        // The right edge moves on after every crossed item, whether or not that
                        // gap was counted.
                        l_i_LaPreLen = p_DKs[l_i].Out_X + p_DKs[l_i].B;
                    }
                }
            }

            // A positive right edge means the row crossed at least one item.
            if (l_i_LaPreLen > 0)
            {
                //墙右端部判断
                int l_Lf = m_CakeQs[p_index].L0 - l_i_LaPreLen - l_L_OutDoc*2;
                // With a right edge zone the right segment gives up one clearance plus the zone
                // length.
                if (p_DelLen_Right > 0)
                    l_Lf = m_CakeQs[p_index].L0 - l_i_LaPreLen - l_L_OutDoc - p_DelLen_Right;


                // Whether to count depends on the raw gap L0 − last right edge, not on l_Lf after
                // deductions.
                if (m_CakeQs[p_index].L0 - l_i_LaPreLen > 0)
                {
                    //计算墙右端的钢筋数量      
                    l_i_Num = l_i_Num + Project.clsPub.GetJNum(NumCalcKind, l_Lf, p_tagJ.JMSpace);
                }
            }
            else
            {
                //计算右侧墙体段钢筋根数    
                int l_Lf = m_CakeQs[p_index].L0;

                // When the row crosses no opening, the whole length is used minus each end's zone,
                // or the clearance where no zone exists.
                if (p_DelLen_Left > 0)
                    l_Lf -= p_DelLen_Left;
                else
                    l_Lf -= l_L_OutDoc;

                if (p_DelLen_Right > 0)
                    l_Lf -= p_DelLen_Right;
                else
                    l_Lf -= l_L_OutDoc;

                // For example L0 6000, no zones and clearance 50 give a 5900 span.
                l_i_Num = l_i_Num + Project.clsPub.GetJNum(NumCalcKind, l_Lf, p_tagJ.JMSpace);
            }            

            return l_i_Num;
        }

        //计算状态(标准0或精准1)
        private int GetCalcState_Accurate(int p_index)
        {
            int l_i = 0;
            // Accurate mode (1) needs at least one opening or embedded column. Any opening with
            // DefineOut 0, or any column entry without a "(" position, forces the standard mode
            // (0). Without positions the openings and columns cannot be placed along the wall.
            if (m_CakeQs[p_index].DK != "" || m_CakeQs[p_index].DK_M != "" || m_CakeQs[p_index].AZ != "")
            {
                l_i = 1;
            }

            if (m_CakeQs[p_index].DK != "" || m_CakeQs[p_index].DK_M != "")
            {
                // DefineOut is checked on every parsed item of both strings. One item with 0 is
                // enough to select standard mode.
                clsCakeDKs l_DK = new clsCakeDKs(m_CakeQs[p_index].DK, Work);
                clsCakeDKs l_DK1 = new clsCakeDKs(m_CakeQs[p_index].DK_M,Work);
                for (int l_j = 0; l_j < l_DK.Count; l_j++)
                {
                    // The check only ever lowers the result to 0. It never raises it back.
                    if (l_DK[l_j].DefineOut == 0)
                        l_i = 0;
                }
                for (int l_j = 0; l_j < l_DK1.Count; l_j++)
                {
                    if (l_DK1[l_j].DefineOut == 0)
                        l_i = 0;
                }
            }

            if (m_CakeQs[p_index].AZ != "")
            {
                string[] l_s = m_CakeQs[p_index].AZ.Split('/');
                for (int l_j = 0; l_j < l_s.Length; l_j++)
                {
                    if (l_s[l_j].IndexOf('(') < 0)
                        l_i = 0;
                }
            }
            // The mode applies to one floor index and is computed again for each call.
            return l_i;
        }


        #region 新功能获取墙数据方法
        //通过标记行获取剪力墙数据对象
        public clsCakeQs GetCakeQsFormRow(int p_row)
        {
            // The Para_ values come from part settings and this object's cached fields, so every
            // set built from one part shares them.
            clsCakeQs l_CakeQs = new clsCakeQs(m_work);
            l_CakeQs.Para_BHC_J = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_JiChu"));
            l_CakeQs.Para_BlowDefine = m_parts.GetParaValue("Kind");
            l_CakeQs.Para_JClass = m_JClass;
            l_CakeQs.Para_Lc = Project.clsPub.ToInt(m_parts.GetParaValue("Lc"));
            // The set receives NumCalcKind including its "+1".
            l_CakeQs.Para_NumCaleKind = NumCalcKind;
            l_CakeQs.BHC = m_BHC;
            l_CakeQs.Para_Standard = m_work.WorkInfo.Standard;
            l_CakeQs.Para_SavePath = m_work.SavePath;

            l_CakeQs.Para_CalcAZ = m_parts.GetParaValue("CalcAZ");

            //一、首先找有效数据
            int l_r = 0;
            // The search runs upward for the nearest row with a Code; that row heads the group. If
            // none is found, row 0 is used.
            for (int l_i = p_row; l_i >= 0; l_i--)
            {
                if (m_parts.GetOtherParaValue(l_i, "Code") != "")
                {
                    l_r = l_i;
                    break;
                }
            }

            //收集有效数据
            string l_s_Code = m_parts.GetOtherParaValue(l_r, "Code");
            string l_s_Place = m_parts.GetOtherParaValue(l_r, "Place");
            // An empty Code, possible when row 0 has none, falls back to the part name.
            if (l_s_Code == "") l_s_Code = m_name;
            // Place becomes a ", Place" suffix that is added to the set name and to every floor
            // name.
            if (l_s_Place != "") l_s_Place = "," + l_s_Place;

            //二、如果起始楼层与终止楼层存在则花样标注
            for (int l_i = l_r; l_i < m_parts.Table.Rows.Count; l_i++)
            {
                // Each row from the head onward is read for its floor range until the group ends.
                string l_C_Start = m_parts.GetOtherParaValue(l_i, "C_Start");
                string l_C_End = m_parts.GetOtherParaValue(l_i, "C_End");




                string l_Code = m_parts.GetOtherParaValue(l_i, "Code");

                // The scan stops at the next coded row or at the first row without a full floor
                // range.
                if (l_i > l_r && l_Code != "")
                    break;

                // Each ranged row adds its floors to the same set, so a group with two ranged rows
                // holds floors from both ranges.
                if (l_C_Start != "" && l_C_End != "")
                {
                    // Floors are looked up by the range text, and an empty result leads to the
                    // numbered fallback.
                    ArrayList l_ar = m_work.Floors.GetFloorListByString(l_C_Start, l_C_End);

                    // When the range matches no defined floors, numbered floors are built from
                    // C_Start to C_End. Their height is 0, so Hc stays 0 unless Hl is "Hc/Hl" or
                    // the Hc column is set.
                    if (l_ar.Count == 0 && l_C_Start != "" && l_C_End != "")
                    {
                        //构造虚拟楼层
                        clsFloors l_s_floors = new clsFloors();
                        // The range ends are converted with ToInt. For example 3 to 5 gives floors
                        // 3, 4 and 5, and a start above the end gives none.
                        int l_i_s = Project.clsPub.ToInt(l_C_Start);
                        int l_i_e = Project.clsPub.ToInt(l_C_End);
                        for (int l_j = l_i_s; l_j <= l_i_e; l_j++)
                        {
                            clsSingleFloor l_sf = new clsSingleFloor(l_s_floors);
                            l_sf.Name = l_j.ToString();
                            l_sf.SameCount = 1;
                            l_sf.CurCode = l_j.ToString();

                            l_sf.FloorHeight = 0.0;
                            l_ar.Add(l_sf);
                        }
                    }



                    // Only a positive Num replaces the set's Num, so the last ranged row with a
                    // positive Num decides it.
                    if (Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "Num")) > 0)
                    {
                        l_CakeQs.Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "Num"));
                    }

                    for (int l_j = 0; l_j < l_ar.Count; l_j++)
                    {
                        clsSingleFloor l_sf = (clsSingleFloor)l_ar[l_j];

                        clsCakeQ l_CakeQ = new clsCakeQ();

                        string l_H = m_parts.GetOtherParaValue(l_i, "Hl");
                        string[] l_ss = l_H.Split('/');

                        // Hl "a/b" supplies wall height a and slab height b. A single value is the
                        // slab height, with the wall height taken from the floor height in metres
                        // × 1000.
                        if (l_ss.Length > 1)
                        {
                            l_CakeQ.Hc = Project.clsPub.ToInt(l_ss[0]);
                            l_CakeQ.Hl = Project.clsPub.ToInt(l_ss[1]);
                        }
                        else
                        {
                            // The floor height is converted to the integer millimetres used by all
                            // lengths here.
                            l_CakeQ.Hc = (int)(l_sf.FloorHeight * 1000);                            
                            l_CakeQ.Hl = Project.clsPub.ToInt(l_H);
                        }

                        // A positive Hc column overrides both the split value and the floor
                        // height.
                        string l_s1 = m_parts.GetOtherParaValue(l_i, "Hc");
                        if (Project.clsPub.ToInt(l_s1) > 0)
                            l_CakeQ.Hc = Project.clsPub.ToInt(l_s1);

                        l_CakeQ.Width = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "Width"));
                        l_CakeQ.B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "B1"));
                        l_CakeQ.B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "B2"));

                        // L0 may be an expression, which CalExpression evaluates before the
                        // conversion.
                        l_CakeQ.L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_i, "L0")));

                        // Arc walls read both radii and angles from the row and add both arc
                        // lengths from GetArcLen to L0.
                        if (m_parts.Name == "弧形剪力墙")
                        {
                            int l_R_L = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "R_L"));
                            int l_Angle_L = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "Angle_L"));
                            int l_R_R = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "R_R"));
                            int l_Angle_R = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "Angle_R"));

                            l_CakeQ.R_L = l_R_L;
                            l_CakeQ.R_R = l_R_R;
                            l_CakeQ.Angle_L = l_Angle_L;
                            l_CakeQ.Angle_R = l_Angle_R;
                            //如果有弧形墙那么弧形墙长度：左弧长+右弧长+中间长度
                            l_CakeQ.L0 = l_CakeQ.L0 + Project.clsPub.GetArcLen(l_R_L, l_Angle_L);
                            l_CakeQ.L0 = l_CakeQ.L0 + Project.clsPub.GetArcLen(l_R_R, l_Angle_R);
                        }
                        else
                        {
                            // Axis-input walls read B1–B4 from the head row l_r, not from row l_i.
                            // B1 becomes B1 + B2, B2 becomes B3 + B4, and L0 loses B2 and B3. For
                            // example 100, 150, 150, 100 and L0 6000 give B1 250, B2 250 and L0
                            // 5700.
                            if (m_parts.Name == "剪力墙(按轴线输入)")
                            {
                                //按轴线墙：重新计算长度，墙体+B3+B4
                                int l_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B1"));
                                int l_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B2"));
                                int l_B3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B3"));
                                int l_B4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B4"));

                                l_CakeQ.B1 = l_B1 + l_B2;
                                l_CakeQ.B2 = l_B3 + l_B4;
                                l_CakeQ.L0 = l_CakeQ.L0 - l_B2 - l_B3;
                            }
                        }

                        // Bar tags, end codes and end kinds come from row l_i, so each ranged row
                        // can carry different bars.
                        l_CakeQ.J_X_Out = m_parts.GetOtherParaValue(l_i, "J_X_Out");
                        l_CakeQ.J_X_In = m_parts.GetOtherParaValue(l_i, "J_X_In");
                        l_CakeQ.J_Y_Out = m_parts.GetOtherParaValue(l_i, "J_Y_Out");
                        l_CakeQ.J_Y_In = m_parts.GetOtherParaValue(l_i, "J_Y_In");
                        l_CakeQ.J_LaJie = m_parts.GetOtherParaValue(l_i, "J_LaJie");
                        l_CakeQ.J_QD = m_parts.GetOtherParaValue(l_i, "J_QD");

                        // The numeric end codes are kept next to the icon-based end kinds.
                        // GetJCollection_X checks the codes first.
                        l_CakeQ.MaoCode_Left = m_parts.GetOtherParaValue(l_i, "Mao_Left");
                        l_CakeQ.MaoCode_Right = m_parts.GetOtherParaValue(l_i, "Mao_Right");

                        l_CakeQ.MaoKind_Left = m_parts.GetOtherParaValue(l_i, "Mao_Left_Str");
                        l_CakeQ.MaoKind_Right = m_parts.GetOtherParaValue(l_i, "Mao_Right_Str");

                        // Only the top floor of a range keeps the row's top style. The floors
                        // below get style 6, which other methods check on the floor above when
                        // adding dowels.
                        if (l_j == l_ar.Count - 1)
                        {
                            // Only the top floor of the range keeps this row's top style.
                            l_CakeQ.MaoKind_Top = m_parts.GetOtherParaValue(l_i, "Mao_Top_Str");
                        }
                        else
                        {
                            l_CakeQ.MaoKind_Top = "剪力墙顶部样式6";
                        }

                        l_CakeQ.SetSize_AL(m_parts.GetOtherParaValue(l_i, "Size_AL"));
                        l_CakeQ.J_Top_AL = m_parts.GetOtherParaValue(l_i, "J_Top_AL");
                        l_CakeQ.J_Down_AL = m_parts.GetOtherParaValue(l_i, "J_Down_AL");
                        l_CakeQ.J_Yao_AL = m_parts.GetOtherParaValue(l_i, "J_Yao_AL");
                        l_CakeQ.J_GuJ_AL = m_parts.GetOtherParaValue(l_i, "J_GuJ_AL");
                        l_CakeQ.J_LaJie_AL = m_parts.GetOtherParaValue(l_i, "J_LaJie_AL");

                        l_CakeQ.AZ = m_parts.GetOtherParaValue(l_i, "AZ");
                        l_CakeQ.AZ_DK_Str = m_parts.GetOtherParaValue(l_i, "AZ_DK_Str");

                        // Opening and column strings are copied per floor. Each floor therefore
                        // reparses them when its bars are computed.
                        l_CakeQ.DK = m_parts.GetOtherParaValue(l_i, "DK");
                        l_CakeQ.DK_M = m_parts.GetOtherParaValue(l_i, "DK_M");
                        l_CakeQ.OutQ = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_i, "OutQ"));

                        l_CakeQ.T_Concrete = m_parts.GetOtherParaValue(l_i, "T_Concrete");
                        l_CakeQ.T_Template = m_parts.GetOtherParaValue(l_i, "T_Template");
                        l_CakeQ.T_CrossLen = m_parts.GetOtherParaValue(l_i, "T_CrossLen");
                        
                        

                        // The floor name joins the group's Code, the head row's Place and the
                        // floor's CurCode.
                        l_CakeQ.Name = l_s_Code + l_s_Place + "[第" + l_sf.CurCode + "层]";
                        l_CakeQ.FloorCode = l_sf.CurCode;
                       
                        // DefineRow keeps the table row that defined this floor.
                        l_CakeQ.DefineRow = l_i;

                        l_CakeQs.Add(l_CakeQ);
                    }
                }
                else
                {
                    // A row in the group without a full range ends the expansion, and later ranged
                    // rows of the same group are not reached.
                    break;
                }
            }

            //三、如果当前行未标注楼层，则用当前行数据覆盖
            string l_s_C_Start = m_parts.GetOtherParaValue(p_row, "C_Start");
            // Only p_row's own range decides whether the override step runs.
            string l_s_C_End = m_parts.GetOtherParaValue(p_row, "C_End");
            // A row without a floor range overwrites the shared data on every floor of the group
            // with its own values. Num is replaced even when the row gives 0. Empty style and beam
            // fields keep the earlier values; opening, column and T_ fields are always
            // overwritten.
            if (l_s_C_Start == "" || l_s_C_End == "")
            {
                // From here l_r is p_row, so every read below comes from the override row.
                l_r = p_row;
                l_CakeQs.Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "Num"));

                for (int l_j = 0; l_j < l_CakeQs.Count; l_j++)
                {
                    l_s_Place = m_parts.GetOtherParaValue(l_r, "Place");
                    if (l_s_Place != "") l_s_Place = "," + l_s_Place;

                    l_CakeQs[l_j].Name = l_s_Code + l_s_Place + "[第" + l_CakeQs[l_j].FloorCode + "层]";

                    // B1, B2 and L0 are always overwritten, unlike Hl and Hc, which change only
                    // when positive.
                    l_CakeQs[l_j].B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B1"));
                    l_CakeQs[l_j].B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B2"));
                    l_CakeQs[l_j].L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_r, "L0")));

                    if (m_parts.Name == "弧形剪力墙")
                    {
                        int l_R_L = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "R_L"));
                        int l_Angle_L = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "Angle_L"));
                        int l_R_R = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "R_R"));
                        int l_Angle_R = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "Angle_R"));

                        l_CakeQs[l_j].R_L = l_R_L;
                        l_CakeQs[l_j].R_R = l_R_R;
                        l_CakeQs[l_j].Angle_L = l_Angle_L;
                        l_CakeQs[l_j].Angle_R = l_Angle_R;
                        l_CakeQs[l_j].L0 = l_CakeQs[l_j].L0 + Project.clsPub.GetArcLen(l_R_L, l_Angle_L);
                        l_CakeQs[l_j].L0 = l_CakeQs[l_j].L0 + Project.clsPub.GetArcLen(l_R_R, l_Angle_R);
                    }
                    else
                    {
                        if (m_parts.Name == "剪力墙(按轴线输入)")
                        {
                            int l_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B1"));
                            int l_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B2"));
                            int l_B3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B3"));
                            int l_B4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B4"));

                            l_CakeQs[l_j].B1 = l_B1 + l_B2;
                            l_CakeQs[l_j].B2 = l_B3 + l_B4;
                            l_CakeQs[l_j].L0 = l_CakeQs[l_j].L0 - l_B2 - l_B3;
                        }
                    }

                    // Hl is replaced only when the override value is positive.
                    string l_s_Hl = m_parts.GetOtherParaValue(l_r, "Hl");
                    if (Project.clsPub.ToInt(l_s_Hl) > 0)
                        l_CakeQs[l_j].Hl = Project.clsPub.ToInt(l_s_Hl);

                    string l_s_Hc = m_parts.GetOtherParaValue(l_r, "Hc");
                    if (Project.clsPub.ToInt(l_s_Hc) > 0)
                        l_CakeQs[l_j].Hc = Project.clsPub.ToInt(l_s_Hc);

                    string l_s_Mao = m_parts.GetOtherParaValue(l_r, "Mao_Left_Str");
                    if (l_s_Mao != "") l_CakeQs[l_j].MaoKind_Left = l_s_Mao;
                    l_s_Mao = m_parts.GetOtherParaValue(l_r, "Mao_Right_Str");
                    if (l_s_Mao != "") l_CakeQs[l_j].MaoKind_Right = l_s_Mao;
                    l_s_Mao = m_parts.GetOtherParaValue(l_r, "Mao_Top_Str");
                    // The top style override applies to every floor, including the lower floors
                    // that held style 6.
                    if (l_s_Mao != "") l_CakeQs[l_j].MaoKind_Top = l_s_Mao;

                    string l_s_Size_AL = m_parts.GetOtherParaValue(l_r, "Size_AL");
                    // The beam size, like the beam tags below it, is applied only when it is not
                    // empty.
                    if (l_s_Size_AL != "") l_CakeQs[l_j].SetSize_AL(l_s_Size_AL);

                    string l_s_J_Top_AL = m_parts.GetOtherParaValue(l_r, "J_Top_AL");
                    if (l_s_J_Top_AL != "")
                    {
                        l_CakeQs[l_j].J_Top_AL = l_s_J_Top_AL;
                    }
                    string l_s_J_Yao_AL = m_parts.GetOtherParaValue(l_r, "J_Yao_AL");
                    if (l_s_J_Yao_AL != "")
                    {
                        l_CakeQs[l_j].J_Yao_AL = l_s_J_Yao_AL;
                    }
                    string l_s_J_Down_AL = m_parts.GetOtherParaValue(l_r, "J_Down_AL");
                    if (l_s_J_Down_AL != "")
                    {
                        l_CakeQs[l_j].J_Down_AL = l_s_J_Down_AL;
                    }
                    string l_s_J_GuJ_AL = m_parts.GetOtherParaValue(l_r, "J_GuJ_AL");
                    if (l_s_J_GuJ_AL != "")
                    {
                        l_CakeQs[l_j].J_GuJ_AL = l_s_J_GuJ_AL;
                    }
                    string l_s_J_LaJie_AL = m_parts.GetOtherParaValue(l_r, "J_LaJie_AL");
                    if (l_s_J_LaJie_AL != "")
                    {
                        l_CakeQs[l_j].J_LaJie_AL = l_s_J_LaJie_AL;
                    }

                    l_CakeQs[l_j].AZ_DK_Str = m_parts.GetOtherParaValue(l_r, "AZ_DK_Str");
                    // The column and opening strings are taken from the override row even when
                    // they are empty.
                    l_CakeQs[l_j].AZ = m_parts.GetOtherParaValue(l_r, "AZ");
                    l_CakeQs[l_j].DK = m_parts.GetOtherParaValue(l_r, "DK");
                    l_CakeQs[l_j].DK_M = m_parts.GetOtherParaValue(l_r, "DK_M");
                    l_CakeQs[l_j].OutQ = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "OutQ"));
                    l_CakeQs[l_j].T_Concrete = m_parts.GetOtherParaValue(l_r, "T_Concrete");
                    l_CakeQs[l_j].T_Template = m_parts.GetOtherParaValue(l_r, "T_Template");
                    // DefineRow now points at the override row for every floor.
                    l_CakeQs[l_j].DefineRow = l_r;
                }
            }

            // The set name carries Code and Place but no floor suffix.
            l_CakeQs.Name = l_s_Code + l_s_Place;

            return l_CakeQs;
        }

        //通过标记行获取剪力墙数据对象（纵墙）
        public clsCakeQs GetCakeQsFormRow_New(int p_row,bool p_WithConnect)
        {
            // The Para_ setup is the same as in GetCakeQsFormRow. The row data below comes from
            // p_row and the section icon chosen by its Code.
            clsCakeQs l_CakeQs = new clsCakeQs(m_work);            
            l_CakeQs.Para_BHC_J = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_JiChu"));
            l_CakeQs.Para_BlowDefine = m_parts.GetParaValue("Kind");
            l_CakeQs.Para_JClass = m_JClass;
            l_CakeQs.Para_Lc = Project.clsPub.ToInt(m_parts.GetParaValue("Lc"));
            l_CakeQs.Para_NumCaleKind = NumCalcKind;
            l_CakeQs.BHC = m_BHC;
            l_CakeQs.Para_Standard = m_work.WorkInfo.Standard;
            l_CakeQs.Para_SavePath = m_work.SavePath;

            l_CakeQs.Para_CalcAZ = m_parts.GetParaValue("CalcAZ");

            //一、首先找有效数据
            int l_r = p_row;            
         
            //收集有效数据
            string l_s_Code = m_parts.GetOtherParaValue(l_r, "Code");
            string l_s_Place = m_parts.GetOtherParaValue(l_r, "Place");

            // Unlike the old builder, an empty Code is not replaced by the part name.
            if (l_s_Place != "") l_s_Place = "," + l_s_Place;

            //二、如果起始楼层与终止楼层存在则花样标注
            string l_C_Start = m_parts.GetOtherParaValue(l_r, "C_Start");
            string l_C_End = m_parts.GetOtherParaValue(l_r, "C_End");                  

            string l_Code = m_parts.GetOtherParaValue(l_r, "Code");

            // A row yields floors only when Code, C_Start and C_End are all filled. Otherwise the
            // set stays empty and CaleJ_OneQs adds no package for this row. Name is still set
            // below.
            if (l_Code != "" && l_C_Start != "" && l_C_End != "")
            {
                //获取独立标准图号                   
                clsIco l_ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, l_Code);

                // The icon fetched just above by Code supplies the width, bars and beam data for
                // every floor of the row.
                ArrayList l_ar = m_work.Floors.GetFloorListByString(l_C_Start, l_C_End);

                if (l_ar.Count == 0 && l_C_Start != "" && l_C_End != "")
                {
                    //构造虚拟楼层
                    clsFloors l_s_floors = new clsFloors();
                    int l_i_s = Project.clsPub.ToInt(l_C_Start);
                    int l_i_e = Project.clsPub.ToInt(l_C_End);
                    for (int l_j = l_i_s; l_j <= l_i_e; l_j++)
                    {
                        clsSingleFloor l_sf = new clsSingleFloor(l_s_floors);
                        l_sf.Name = l_j.ToString();
                        l_sf.SameCount = 1;
                        l_sf.CurCode = l_j.ToString();

                        l_sf.FloorHeight = 0.0;
                        l_ar.Add(l_sf);
                    }
                }



                // Num is taken as it is, including 0, which makes every package count of the row 0
                // in CaleJ_OneQs.
                l_CakeQs.Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "Num"));

                for (int l_j = 0; l_j < l_ar.Count; l_j++)
                {
                    clsSingleFloor l_sf = (clsSingleFloor)l_ar[l_j];

                    clsCakeQ l_CakeQ = new clsCakeQ();

                    #region 1.统一获取构件数据
                    // Hl here is always a single value. The "a/b" form handled by the old builder
                    // is not parsed.
                    string l_H = m_parts.GetOtherParaValue(l_r, "Hl");
                    
                    //下面获取的是构件的高度，对于绘制界面，需要的是自然层的高度，因此要导入层高
                    l_CakeQ.Hc = (int)( l_sf.FloorHeight*1000);
                    l_CakeQ.Hl = Project.clsPub.ToInt(l_H);

                    string l_s1 = m_parts.GetOtherParaValue(l_r, "Hc");
                    if (Project.clsPub.ToInt(l_s1) > 0)
                        l_CakeQ.Hc = Project.clsPub.ToInt(l_s1);

                    // The wall thickness comes from the section icon chosen by Code, not from the
                    // row.
                    l_CakeQ.Width = Project.clsPub.ToInt(l_ico.GetParaValue("QH"));

                    // B1, B2 and L0 are read as text because the split form below needs them.
                    string l_B1 = m_parts.GetOtherParaValue(l_r, "B1");
                    string l_B2 = m_parts.GetOtherParaValue(l_r, "B2");
                    string l_L0 = m_parts.GetOtherParaValue(l_r, "L0");

                    // When both B1 and B2 hold "a/b", each end width is a + b. The inner parts are
                    // removed from L0. For example B1 "200/100", B2 "150/250", L0 6000 gives B1
                    // 300, B2 400 and L0 6000 − 100 − 150 = 5750.
                    if (l_B1.IndexOf("/") > 0 && l_B2.IndexOf("/") > 0)
                    {
                        string[] l_ss1 = l_B1.Split('/');
                        l_CakeQ.B1 = Project.clsPub.ToInt(l_ss1[0]) + Project.clsPub.ToInt(l_ss1[1]);

                        string[] l_ss2 = l_B2.Split('/');
                        l_CakeQ.B2 = Project.clsPub.ToInt(l_ss2[0]) + Project.clsPub.ToInt(l_ss2[1]);

                        int l_Len = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_L0));

                        l_CakeQ.L0 = l_Len - Project.clsPub.ToInt(l_ss1[1]) - Project.clsPub.ToInt(l_ss2[0]);
                    }
                    else
                    {
                        // Otherwise B1 and B2 are plain numbers and L0 is used whole. A "/" in
                        // only one of them is not split here.
                        l_CakeQ.B1 = Project.clsPub.ToInt(l_B1);
                        l_CakeQ.B2 = Project.clsPub.ToInt(l_B2);
                        l_CakeQ.L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_L0));
                    }

                    // For example J_X "a/b/c" gives outer "a" and inner "b/c".
                    string l_J_X = l_ico.GetParaValue("J_X");
                    string[] l_sJ_X = l_J_X.Split('/');

                    // "outer/inner..." puts the first part on the outer face and joins the rest as
                    // inner bars. A single value is used for both faces.
                    if (l_sJ_X.Length > 1)
                    {
                        l_CakeQ.J_X_Out = l_sJ_X[0];

                        for (int l_i = 1; l_i < l_sJ_X.Length; l_i++)
                        {
                            if (l_CakeQ.J_X_In == "")
                                l_CakeQ.J_X_In = l_sJ_X[l_i];
                            else
                                l_CakeQ.J_X_In += "/" + l_sJ_X[l_i];
                        }
                    }
                    else
                    {
                        l_CakeQ.J_X_Out = l_J_X;
                        l_CakeQ.J_X_In = l_J_X;
                    }

                    string l_J_Y = l_ico.GetParaValue("J_Y");
                    string[] l_sJ_Y = l_J_Y.Split('/');

                    if (l_sJ_Y.Length > 1)
                    {
                        l_CakeQ.J_Y_Out = l_sJ_Y[0];

                        for (int l_i = 1; l_i < l_sJ_Y.Length; l_i++)
                        {
                            if (l_CakeQ.J_Y_In == "")
                                l_CakeQ.J_Y_In = l_sJ_Y[l_i];
                            else
                                l_CakeQ.J_Y_In += "/" + l_sJ_Y[l_i];
                        }
                    }
                    else
                    {
                        l_CakeQ.J_Y_Out = l_J_Y;
                        l_CakeQ.J_Y_In = l_J_Y;
                    }

                    // Ties and top bars come from the section icon, not from the row.
                    l_CakeQ.J_LaJie = l_ico.GetParaValue("J_LaJie");
                    l_CakeQ.J_QD = l_ico.GetParaValue("J_QD");

                    l_CakeQ.MaoCode_Left = m_parts.GetOtherParaValue(l_r, "Mao_Left");
                    l_CakeQ.MaoCode_Right = m_parts.GetOtherParaValue(l_r, "Mao_Right");

                    l_CakeQ.MaoKind_Left = m_parts.GetOtherParaValue(l_r, "Mao_Left_Str");
                    l_CakeQ.MaoKind_Right = m_parts.GetOtherParaValue(l_r, "Mao_Right_Str");

                    if (l_j == l_ar.Count - 1)
                    {
                        l_CakeQ.MaoKind_Top = m_parts.GetOtherParaValue(l_r, "Mao_Top_Str");

                        // A top style of "-" inherits the style of the nearest earlier row with
                        // the same Code whose top is not "-".
                        if (m_parts.GetOtherParaValue(l_r, "Mao_Top") == "-")
                        {
                            // The search runs upward from p_row − 1 and stops at the first match.
                            // With no match, the "-" row keeps its own Mao_Top_Str.
                            for (int l_temp_index = p_row - 1; l_temp_index >= 0; l_temp_index--)
                            {
                                if (m_parts.GetOtherParaValue(l_temp_index, "Code") == l_Code &&
                                        m_parts.GetOtherParaValue(l_temp_index, "Mao_Top") != "-")
                                {
                                    l_CakeQ.MaoKind_Top = m_parts.GetOtherParaValue(l_temp_index, "Mao_Top_Str");
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        l_CakeQ.MaoKind_Top = "剪力墙顶部样式6";
                    }

                    // Only these two section icons set beam data here. Other sections set no beam
                    // fields in this method.
                    if (l_ico.Name == "剪力墙截面(有暗梁)")
                    {
                        string l_H_AL = l_ico.GetParaValue("H_AL");
                        // A beam size containing "*" after its first character is used as given.
                        // Otherwise the wall thickness is prefixed, as in "QH*H_AL".
                        if (l_H_AL.IndexOf("*") > 0)
                            l_CakeQ.SetSize_AL(l_H_AL);
                        else
                            l_CakeQ.SetSize_AL(l_ico.GetParaValue("QH") + "*" + l_ico.GetParaValue("H_AL"));

                        l_CakeQ.J_Top_AL = l_ico.GetParaValue("J_AL_Up");
                        l_CakeQ.J_Down_AL = l_ico.GetParaValue("J_AL_Down");
                        l_CakeQ.J_Yao_AL = l_ico.GetParaValue("J_AL_Yao");
                        l_CakeQ.J_GuJ_AL = l_ico.GetParaValue("J_AL_GuJin");
                        l_CakeQ.J_LaJie_AL = l_ico.GetParaValue("J_AL_LaJie");
                    }
                    else if (l_ico.Name == "剪力墙截面(边框梁)")
                    {
                        // Edge-frame beams set the width and height directly, without the size
                        // string.
                        l_CakeQ.B_AL = Project.clsPub.ToInt(l_ico.GetParaValue("B_BKL"));
                        l_CakeQ.H_AL = Project.clsPub.ToInt(l_ico.GetParaValue("H_BKL"));

                        l_CakeQ.J_Top_AL = l_ico.GetParaValue("J_AL_Up");
                        l_CakeQ.J_Down_AL = l_ico.GetParaValue("J_AL_Down");
                        l_CakeQ.J_Yao_AL = l_ico.GetParaValue("J_AL_Yao");
                        l_CakeQ.J_GuJ_AL = l_ico.GetParaValue("J_AL_GuJin");
                        l_CakeQ.J_LaJie_AL = l_ico.GetParaValue("J_AL_LaJie");
                    }

                    // Column and opening strings come from the wall row. Connection rows append to
                    // them later through the AddQValue methods.
                    l_CakeQ.AZ = m_parts.GetOtherParaValue(l_r, "AZ");
                    l_CakeQ.DK = m_parts.GetOtherParaValue(l_r, "DK");
                    l_CakeQ.DK_M = m_parts.GetOtherParaValue(l_r, "DK_M");

                    // YL_Left and YL_Right are set only in this builder. They drive the edge-zone
                    // deductions in both tie methods.
                    l_CakeQ.YL_Left = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "YL_Left"));
                    l_CakeQ.YL_Right = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "YL_Right"));
                    l_CakeQ.DocKind_Left = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "T_DocKind_Left"));
                    l_CakeQ.DocKind_Right = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "T_DocKind_Right"));

                    l_CakeQ.OutQ = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "OutQ"));
                    l_CakeQ.T_Concrete = m_parts.GetOtherParaValue(l_r, "T_Concrete");
                    l_CakeQ.T_Template = m_parts.GetOtherParaValue(l_r, "T_Template");
                    l_CakeQ.T_CrossLen = m_parts.GetOtherParaValue(l_r, "T_CrossLen");

                    #endregion

                    // Floor names use the row's own Code and Place with the floor's CurCode.
                    l_CakeQ.Name = l_s_Code + l_s_Place + "[第" + l_sf.CurCode + "层]";
                    l_CakeQ.FloorCode = l_sf.CurCode;                   
                    // Every floor points back to the wall row that defined it.
                    l_CakeQ.DefineRow = l_r;

                    l_CakeQs.Add(l_CakeQ);
                }
            }

            l_CakeQs.Name = l_s_Code + l_s_Place;
            

            // Rows marked "*" directly under a wall row extend that wall. The scan stops at the
            // first row whose Code is not "*". In the new method GetGangJPackages skips "*" rows,
            // so these rows are only read here.
            if (p_WithConnect)
            {
                //计算横墙信息以及洞口信息
                for (int l_i = p_row + 1; l_i < m_parts.Table.Rows.Count; l_i++)
                {
                    // The scan starts at the row directly below the wall row.
                    string l_sCode = m_parts.GetOtherParaValue(l_i, "Code");

                    if (l_sCode == "*")
                    {
                        //获取横墙的中的有效数据

                        //1.计算横墙
                        string l_B2 = m_parts.GetOtherParaValue(l_i - 1, "B2");
                        // The connection reads B2 from the row just above it. For the first "*"
                        // row, that is the wall row itself.
                        string l_B21 = m_parts.GetOtherParaValue(l_i, "B2");
                        string l_L = m_parts.GetOtherParaValue(l_i, "L0");

                        int l_Para_B21 = 0;
                        int l_Para_B22 = 0;
                        int l_Para_L = 0;

                        // If either value holds "/", B21 is the sum of the upper row's parts and
                        // B22 is the sum of this row's parts. The length loses the upper row's
                        // second part and this row's first part. For example "200/100", "150/250"
                        // and L0 3000 give 300, 400 and 2750.
                        if (l_B2.IndexOf("/") > 0 || l_B21.IndexOf("/") > 0)
                        {
                            string[] l_ss1 = l_B2.Split('/');
                            int l_Side1 = l_ss1.Length > 1 ? Project.clsPub.ToInt(l_ss1[1]) : 0;
                            l_Para_B21 = Project.clsPub.ToInt(l_ss1[0]) + l_Side1;

                            string[] l_ss2 = l_B21.Split('/');
                            int l_Side2 = l_ss2.Length > 1 ? Project.clsPub.ToInt(l_ss2[0]) : 0;
                            l_Para_B22 = Project.clsPub.ToInt(l_ss2[0]) + (l_ss2.Length > 1 ? Project.clsPub.ToInt(l_ss2[1]) : 0);

                            int l_Len = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_L));

                            l_Para_L = l_Len - l_Side1 - l_Side2;
                        }
                        else
                        {
                            // Without "/", both joint values and the length are taken whole.
                            l_Para_B21 = Project.clsPub.ToInt(l_B2);
                            l_Para_B22 = Project.clsPub.ToInt(l_B21);
                            l_Para_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_L));
                        }

                        // A positive B2 from the row above is recorded as a column entry
                        // "<B21>(0)" and added to the length. A zero or empty B2 adds neither.
                        if (l_Para_B21 > 0)
                        {
                            l_CakeQs.AddQValue_AZ(l_Para_B21.ToString() + "(0)");
                            l_CakeQs.AddQValue_L0(l_Para_B21);
                        }
                        // The joint value B22 is passed on every connection row, so after the loop
                        // the value from the last "*" row is the one kept.
                        l_CakeQs.SetQValue_B2(l_Para_B22);

                        //2.计算暗柱信息

                        string l_s_AZ = m_parts.GetOtherParaValue(l_i, "AZ");

                        if (l_s_AZ != "")
                        {
                            // The connection row's AZ text is appended to the set's column entries
                            // through AddQValue_AZ.
                            l_CakeQs.AddQValue_AZ(l_s_AZ);
                        }

                        //3.计算洞口信息
                        string l_sDK = m_parts.GetOtherParaValue(l_i, "DK");
                        // Openings of the connection row go through AddQValue_DK_C. DK_M below
                        // uses AddQValue_DK_M.
                        if (l_sDK != "")
                        {
                            l_CakeQs.AddQValue_DK_C(l_sDK);
                        }

                        //4.计算封底暗孔信息
                        string l_sDK_M = m_parts.GetOtherParaValue(l_i, "DK_M");
                        if (l_sDK_M != "")
                        {
                            l_CakeQs.AddQValue_DK_M(l_sDK_M);
                        }

                        // Every "*" row overwrites the right anchorage on all floors, so the last
                        // connection row in the run decides the right end.
                        for (int l_j = 0; l_j < l_CakeQs.Count; l_j++)
                        {
                            l_CakeQs[l_j].MaoCode_Right = m_parts.GetOtherParaValue(l_i, "Mao_Right");
                            l_CakeQs[l_j].MaoKind_Right = m_parts.GetOtherParaValue(l_i, "Mao_Right_Str");
                        }

                        // The connection's own length is added after its joint, so a chain of "*"
                        // rows adds joint, length, joint, length in order.
                        l_CakeQs.AddQValue_L0(l_Para_L);
                    }
                    else
                    {
                        // The first row whose Code is not "*" ends the chain.
                        break;
                    }
                }
            }

            return l_CakeQs;
        }
        #endregion
    }
}
