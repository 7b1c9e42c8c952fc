/*
 * Turns each row of the m_parts table into the rebar lists for one slab panel, using slab-wide
 * settings that are read once before the loop. For each row it fills a clsB_Echelon with
 * dimensions and settings, asks it for the X and Y bottom bars, four negative bars and up to four
 * distribution-bar sets, and adds each resulting collection to m_JPackages[0] tagged with the
 * row's RowID. A row that has an MD bar entry also gets one bar built by clsMD. GetDelLen_FJ and
 * GetL0_FJ derive lengths from a bar kind, a labelling style and the class field m_BHC.
 */
using System;
using System.Linq;
using PE.Model_J;
using PE.GJ;
using System.Windows.Forms;
using PE.Format;
namespace FenvoRo.B
{
    public partial class clsB
    {
        #region 主要计算方法
        /// <summary>
        /// 计算板带配筋
        /// </summary>
        private void CaleSingleB_FG_Echelon()
        {
            //取出参数值
            string para_VerLen_FJ = m_parts.GetParaValue("VerLen_FJ");
            string para_NumCaleKind_FenBuJin = m_parts.GetParaValue("NumCaleKind_FBJ");
            // H is the slab-wide thickness, used only as the fallback when a row leaves its own BH
            // at 0.
            int para_H = Project.clsPub.ToInt(m_parts.GetParaValue("H"));
            int para_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            string para_J_FenBuJin = m_parts.GetParaValue("J_FB");


            // Every collection built below goes into m_JPackages[0], and that package's Num is set
            // from m_num.
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = m_num;
            //开始计算每段
            int i = 0;
            while (i < m_parts.Table.Rows.Count)
            {
                //单板ID
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //取出所有参数
                clsB_Echelon m_single_B_Echelon = new clsB_Echelon();
                // Num, A1, A2 and B2 are converted directly, while A, B, C and H first go through
                // CalExpression, so only those four cells may hold an expression.
                m_single_B_Echelon.Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_single_B_Echelon.A1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A1"));
                m_single_B_Echelon.A2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A2"));
                m_single_B_Echelon.B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                m_single_B_Echelon.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A")));
                m_single_B_Echelon.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                m_single_B_Echelon.C = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "C")));
                m_single_B_Echelon.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));

                string p_J_DiJin_X = m_parts.GetOtherParaValue(i, "J_1");
                string p_M_DiJin_X = m_parts.GetOtherParaValue(i, "M_1");
                string p_J_DiJin_Y = m_parts.GetOtherParaValue(i, "J_2");
                string p_M_DiJin_Y = m_parts.GetOtherParaValue(i, "M_2");
                string p_J_FU_1 = m_parts.GetOtherParaValue(i, "J_3");
                string p_J_FU_2 = m_parts.GetOtherParaValue(i, "J_4");
                string p_J_FU_3 = m_parts.GetOtherParaValue(i, "J_5");
                string p_J_FU_4 = m_parts.GetOtherParaValue(i, "J_6");
                // L_3 and L_4 belong to the left and right negative bars (J_3, J_4) and are
                // Y-direction distribution lengths; L_5 and L_6 belong to the down and up bars
                // (J_5, J_6) and are X-direction lengths. Each length is passed to its negative
                // bar and also decides below whether distribution bars are built.
                int p_FenBuJin_L__Y_1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_3"));
                int p_FenBuJin_L__Y_2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_4"));
                int p_FenBuJin_L__X_1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_5"));
                int p_FenBuJin_L__X_2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_6"));

                // Kind_3 to Kind_6 are per-row integers passed to the matching negative-bar
                // method, whereas Para_CaleKind_FuJin_WZ gets the slab-wide VerLen_FJ string.
                int p_CaleKind_FuJin_WZ_1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_3"));
                int p_CaleKind_FuJin_WZ_2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_4"));
                int p_CaleKind_FuJin_WZ_3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_5"));
                int p_CaleKind_FuJin_WZ_4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_6"));


                //参数赋值
                m_single_B_Echelon.Para_CaleKind_FuJin_WZ = para_VerLen_FJ;
                m_single_B_Echelon.Para_CaleNumKinde_FenBuJin = para_NumCaleKind_FenBuJin;
                m_single_B_Echelon.BHC = para_BHC;

                m_single_B_Echelon.BH = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "BH"));
                // A row thickness of 0 falls back to the slab thickness H, so MD bars below also
                // use it.
                if (m_single_B_Echelon.BH == 0) m_single_B_Echelon.BH = para_H;

                PE.Format.clsTag tag = null;
                PE.Format.clsCaleInfo calinfo = null; ;
                clsJCollection JCollection = null;
                //底筋X
                tag = new PE.Format.clsTag(p_J_DiJin_X);
                // Each bar tag is parsed by clsTag, and its TagJ is passed to GetCaleInfo to get
                // the calculation settings passed with it.
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = new clsJCollection();
                // The X bottom-bar collection is added without a FillSingleID call, unlike every
                // other collection in the loop.
                JCollection = m_single_B_Echelon.GetJCollection_DiJin_X(tag, calinfo, p_M_DiJin_X);
                m_JPackages[0].Add(JCollection);

                //底筋Y
                tag = new PE.Format.clsTag(p_J_DiJin_Y);
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = m_single_B_Echelon.GetJCollection_DiJin_Y(tag, calinfo, p_M_DiJin_Y);
                // FillSingleID stamps the collection with a group, a bar label and RowID so each
                // bar traces back to its table row.
                JCollection.FillSingleID("单板分割", "底筋-#1", RowID);//给单板添加编号
                m_JPackages[0].Add(JCollection);

                //负筋--x--左
                tag = new PE.Format.clsTag(p_J_FU_1);
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = m_single_B_Echelon.GetJCollection_FuJin_X_Left(tag, calinfo, p_CaleKind_FuJin_WZ_1,p_FenBuJin_L__Y_1);
                JCollection.FillSingleID("单板分割", "负筋-#1", RowID);//给单板添加编号
                m_JPackages[0].Add(JCollection);

                //负筋--x--右
                tag = new PE.Format.clsTag(p_J_FU_2);
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = m_single_B_Echelon.GetJCollection_FuJin_X_Right(tag, calinfo, p_CaleKind_FuJin_WZ_2, p_FenBuJin_L__Y_2);
                JCollection.FillSingleID("单板分割", "负筋-#2", RowID);//给单板添加编号
                m_JPackages[0].Add(JCollection);

                //负筋--y--下
                tag = new PE.Format.clsTag(p_J_FU_3);
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = m_single_B_Echelon.GetJCollection_FuJin_Y_Down(tag, calinfo, p_CaleKind_FuJin_WZ_3, p_FenBuJin_L__X_1);
                JCollection.FillSingleID("单板分割", "负筋-#3", RowID);//给单板添加编号
                m_JPackages[0].Add(JCollection);

                //负筋--y--上
                tag = new PE.Format.clsTag(p_J_FU_4);
                calinfo = GetCaleInfo((tag.TagJ));
                JCollection = m_single_B_Echelon.GetJCollection_FuJin_Y_Up(tag, calinfo, p_CaleKind_FuJin_WZ_4, p_FenBuJin_L__X_2);
                JCollection.FillSingleID("单板分割", "负筋-#4", RowID);//给单板添加编号
                m_JPackages[0].Add(JCollection);

                //分布筋-Y-左
                tag = new PE.Format.clsTag(para_J_FenBuJin);
                calinfo = GetCaleInfo((tag.TagJ));
                // A Y-left set is built only when its own length L_3 and both X lengths are
                // positive; for example L_3=800, L_5=600, L_6=0 skips it.
                bool b_Calc = p_FenBuJin_L__Y_1 > 0 && p_FenBuJin_L__X_1 > 0 && p_FenBuJin_L__X_2 > 0;
                if (b_Calc)
                {
                    JCollection  = m_single_B_Echelon.GetJCollection_FenBuJin_Y_Left(tag, calinfo, p_FenBuJin_L__Y_1);
                    JCollection.FillSingleID("单板分割", "分布筋-#1", RowID);//给单板添加编号

                    m_JPackages[0].Add(JCollection);
                }
                //分布筋-Y-右
                b_Calc = p_FenBuJin_L__Y_2 > 0 && p_FenBuJin_L__X_1 > 0 && p_FenBuJin_L__X_2 > 0;
                if (b_Calc)
                {
                    JCollection = m_single_B_Echelon.GetJCollection_FenBuJin_Y_Right(tag, calinfo, p_FenBuJin_L__Y_2);
                    JCollection.FillSingleID("单板分割", "分布筋-#2", RowID);//给单板添加编号
                    m_JPackages[0].Add(JCollection);
                }
                //分布筋-X-下
                b_Calc = p_FenBuJin_L__X_1 > 0 && p_FenBuJin_L__Y_1 > 0 && p_FenBuJin_L__Y_2 > 0;
                if (b_Calc)
                {
                    JCollection = m_single_B_Echelon.GetJCollection_FenBuJin_X_Down(tag, calinfo, p_FenBuJin_L__X_1);
                    JCollection.FillSingleID("单板分割", "分布筋-#3", RowID);//给单板添加编号
                    m_JPackages[0].Add(JCollection);
                }
                //分布筋-X-上
                b_Calc = p_FenBuJin_L__X_2 > 0 && p_FenBuJin_L__Y_1 > 0 && p_FenBuJin_L__Y_2 > 0;
                if (b_Calc)
                {
                    JCollection = m_single_B_Echelon.GetJCollection_FenBuJin_X_Up(tag, calinfo, p_FenBuJin_L__X_2);
                    JCollection.FillSingleID("单板分割", "分布筋-#4", RowID);//给单板添加编号
                    m_JPackages[0].Add(JCollection);
                }

                //***马登筋
                string p_MD_J = m_parts.GetOtherParaValue(i, "J_MD");
                // MD bars are only built when the row's J_MD cell is not empty.
                if (p_MD_J != "")
                {
                    int para_Num_MD = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Num"));
                    // An MD_Num of 0 is treated as 1, so the count computed below does not fall to
                    // zero.
                    if (para_Num_MD == 0) para_Num_MD = 1;
                    int p_MD_1_Dia = 0;
                    // The upper diameter comes from whichever tag GetNotNullString picks out of
                    // the Y bottom bar and the left negative bar, rounded to an integer.
                    string dia_md = Project.clsPub.GetNotNullString(p_J_DiJin_Y, p_J_FU_1);
                    tag = new PE.Format.clsTag(dia_md);
                    p_MD_1_Dia = Project.clsPub.ROUND((tag.TagJ as PE.GJ.clsJ).Dia);

                    PE.Model_J.clsMD model_MD = new PE.Model_J.clsMD();
                    model_MD.Para_BH = m_single_B_Echelon.BH;
                    // Cover here is the class field m_BHC, not the para_BHC value given to the
                    // panel.
                    model_MD.Para_BHC = this.m_BHC;
                    model_MD.Para_Kind = m_parts.GetParaValue("MD_Kind");
                    model_MD.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    model_MD.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    model_MD.Para_UpDia = p_MD_1_Dia;
                    model_MD.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));

                    // Count is panel Num times MD_Num times the panel area converted with ToInt;
                    // for example Num=2, MD_Num=3, area 4 gives 24.
                    int num_md_1 = m_single_B_Echelon.Num * para_Num_MD * Project.clsPub.ToInt((m_single_B_Echelon.GetArea()));
                    clsSingleJ singleJ_md1 = model_MD.GetSingleJ(p_MD_J, num_md_1);
                    singleJ_md1.SetID("单板分割", "马凳筋", new PE.GJ.clsTagJ(), RowID);//给单板添加编号
                    // The single MD bar goes straight into the package's JCollection instead of
                    // through Add with a collection.
                    m_JPackages[0].JCollection.Add(singleJ_md1);

                }
                i++;
            }

        }
        /// <summary>
        /// p_JKind 0 means negative bar and 1 means distribution bar, and any other kind returns
        /// p_L unchanged. For kinds 0 and 1 an unrecognised p_Kind leaves the result at 0. Example:
        /// kind 0 with axis labelling, p_L=1000, m_BHC=15, p_A1=100 gives 915.
        /// </summary>
        private int GetDelLen_FJ(int p_L, int p_A1, int p_A2, int p_JKind, string p_Kind)
        {
            int _DelLen = 0;
            if (p_JKind == 0)
            {
                if (p_Kind == "沿梁边标注")
                { _DelLen = p_L + p_A2; } //负筋
                else if (p_Kind == "沿轴线标注") { _DelLen = p_L + m_BHC - p_A1; }
                else if (p_Kind == "样式0沿梁边、样式1沿轴线")
                { _DelLen = p_L + p_A2; }
            }
            else if (p_JKind == 1)//分布筋
            {
                if (p_Kind == "沿梁边标注")
                { _DelLen = p_L + p_A2; }//分布筋.
                else if (p_Kind == "沿轴线标注") { _DelLen = p_L; }
                else if (p_Kind == "样式0沿梁边、样式1沿轴线")
                { _DelLen = p_L; }//分布筋
            }
            else { _DelLen = p_L; }

            return _DelLen;
        }
        /// <summary>
        /// Same kind and style choice as GetDelLen_FJ, but here any other kind also returns 0
        /// because there is no final else. Example: kind 0 with beam-edge labelling, p_L=1000,
        /// p_A1=100, p_A2=200, m_BHC=15 gives 1285.
        /// </summary>
        private int GetL0_FJ(int p_L, int p_A1, int p_A2, int p_JKind, string p_Kind)
        {
            int _L0 = 0;
            if (p_JKind == 0)
            {
                if (p_Kind == "沿梁边标注")
                { _L0 = p_L + p_A1 + p_A2 - m_BHC; } //负筋
                else if (p_Kind == "沿轴线标注") { _L0 = p_L; }
                else if (p_Kind == "样式0沿梁边、样式1沿轴线")
                { _L0 = p_L + p_A1 + p_A2 - m_BHC; }
            }
            else if (p_JKind == 1)//分布筋
            {
                if (p_Kind == "沿梁边标注")
                { _L0 = p_L + p_A2; }//分布筋
                else if (p_Kind == "沿轴线标注") { _L0 = p_L; }
                else if (p_Kind == "样式0沿梁边、样式1沿轴线")
                { _L0 = p_L; }//分布筋
            }
            // Distribution bars under beam-edge labelling add only p_A2; the axis and mixed styles
            // keep p_L as given.
            return _L0;

        }
    
        #endregion
    }
}
