/*
 * Builds the reinforcing-bar lists for three kinds of member, each from the rows of m_parts.
 * CaleJ_GB lays out plain rectangles. CaleJ_DG splits a length into repeated segments plus a
 * remainder, then adds deduction, longitudinal and stirrup bars chosen by a section icon. CaleJ_ZC
 * handles rectangular or circular outlines. Each row opens a new package in m_JPackages, and
 * everything computed for that row is added to the last package, m_JPackages[m_JPackages.Count -
 * 1], so AddNewPackage must run before any Add. CaleJ_Circle and GetSingleJ_Circle serve only the
 * circular branch of CaleJ_ZC, appending chord bars straight to a package's JCollection.
 */
using System;
using PE.Parts;
using PE.Work;
using PE.GJ;
using PE.Format;
using PE.Model_J;
using PE.Ico;
using App;
using Project;

namespace FenvoRo.LX
{
    public partial class clsLX
    {
        #region 算法汇总
        /// <summary>
        /// Each table row yields one package holding two collections from one rectangle A×B×H with
        /// cover m_BHC: X-direction bars from tag J_X and Y-direction bars from J_Y. Both
        /// directions take their calculation info with m_BH and are labelled "盖板" plus the row's
        /// RowID.
        /// </summary>
        private void CaleJ_GB()
        {
            int RowID = 0;
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string JRName = m_parts.GetOtherParaValue(i, "Name");
                m_JPackages.AddNewPackage(JRName);

                //片段数量
                int partNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // A count of zero or less is raised to 1, so the package always represents at
                // least one piece.
                if (partNum <= 0) partNum = 1;
                // Count - 1 addresses the package AddNewPackage just created; every later Add in
                // this iteration relies on that.
                m_JPackages[m_JPackages.Count - 1].Num = partNum;

                //参数值
                int p_A = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A")));
                // Dimension cells go through CalExpression before ToInt, while the bar tags J_X
                // and J_Y stay raw strings and are parsed later by clsTag.
                int p_B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                int p_H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                string p_JX = m_parts.GetOtherParaValue(i, "J_X");
                string p_JY = m_parts.GetOtherParaValue(i, "J_Y");

                clsShap_Rectangle shape = new clsShap_Rectangle();
                shape.A = p_A;
                shape.B = p_B;
                shape.H = p_H;
                shape.BHC = m_BHC;

                //盖板 X方向筋
                clsTag tag = new clsTag(p_JX);
                // Calculation info is fetched again for each tag, so the X and Y collections each
                // use the settings of their own bar spec.
                clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                clsJCollection JCollection = shape.GetJCollection_X(tag.TagJ, info);
                // FillSingleID stamps the unit name, direction label, tag and RowID on every bar
                // in the collection, tying each one back to this row.
                JCollection.FillSingleID("盖板", "X方向筋", tag.TagJ, RowID);
                m_JPackages[m_JPackages.Count - 1].Add(JCollection);

                //盖板 Y方向筋
                tag = new clsTag(p_JY);
                info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                JCollection = shape.GetJCollection_Y(tag.TagJ, info);
                JCollection.FillSingleID("盖板", "Y方向筋", tag.TagJ, RowID);
                m_JPackages[m_JPackages.Count - 1].Add(JCollection);
            }
        }

        /// <summary>
        /// BH_L, BH_B and BHC_L are read once at part level, while every other value comes from the
        /// row or its section icon. Per row, the slab is cut into L_GB-long segments with an
        /// optional remainder, a deduction entry is added when L_GB_Del is positive, and
        /// longitudinal and stirrup bars are added for the section.
        /// </summary>
        private void CaleJ_DG()
        {
            string BH_L = m_parts.GetParaValue("BH_L");
            string BH_B = m_parts.GetParaValue("BH_B");
            int BHC_L = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_L"));
            string unitName = "地沟";
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                //唯一标识号
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //名称
                string JRName = m_parts.GetOtherParaValue(i, "Name");
                m_JPackages.AddNewPackage(JRName);

                //片段数量
                int partNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                if (partNum <= 0) partNum = 1;
                m_JPackages[m_JPackages.Count - 1].Num = partNum;

                //参数值
                int p_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                // The row's Code selects a section icon, and the section dimensions and the four
                // bar specs are read from that icon rather than from the row.
                clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, m_parts.GetOtherParaValue(i, "Code"));
                int A = Project.clsPub.ToInt(ico.GetParaValue("A"));
                int A1 = Project.clsPub.ToInt(ico.GetParaValue("A1"));
                int A2 = Project.clsPub.ToInt(ico.GetParaValue("A2"));
                int D_Out1 = Project.clsPub.ToInt(ico.GetParaValue("D_Out1"));
                int D_Out2 = Project.clsPub.ToInt(ico.GetParaValue("D_Out2"));
                int H = Project.clsPub.ToInt(ico.GetParaValue("H"));
                int H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                int H_D = Project.clsPub.ToInt(ico.GetParaValue("H_D"));
                int H_QL = Project.clsPub.ToInt(ico.GetParaValue("H_QL"));
                int W_QL1 = Project.clsPub.ToInt(ico.GetParaValue("W_QL1"));
                int W_QL2 = Project.clsPub.ToInt(ico.GetParaValue("W_QL2"));
                string p_JX_B = ico.GetParaValue("J_X_B");
                string p_JY_B = ico.GetParaValue("J_Y_B");
                string p_JQL = ico.GetParaValue("J_QL");
                string p_JGuJ_QL = ico.GetParaValue("J_GuJ_QL");

                //间隔分段绘制
                int JG_ZJ = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_GB"));
                // An L_GB of 0 makes the whole length one segment; for example L=6000 gives
                // JG_ZJ=6000, shape.Num=1 and no remainder.
                if (JG_ZJ == 0) JG_ZJ = p_L;
                int p_LGBDel = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L_GB_Del")));

                clsShap_Rectangle shape = new clsShap_Rectangle();
                shape.A = Project.clsPub.ToInt(ico.GetParaValue("A_GB"));
                shape.B = JG_ZJ;
                shape.H = H_B;
                shape.BHC = BHC_L;
                // Num counts whole segments by integer division: L=7000 with L_GB=3000 gives
                // Num=2, and the 1000 left over becomes shape2 below. The zero guard matters when
                // L itself is 0, which also leaves JG_ZJ at 0.
                shape.Num = JG_ZJ != 0 ? p_L / JG_ZJ : 0;

                //对于纵向筋 序号3 间隔绘制 需求减去扣减值
                clsTag tag = new clsTag(p_JX_B);
                // X bars take their info from BH_B while Y bars use m_BH; the remainder segment
                // repeats the same pairing.
                clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, BH_B, m_CoeMao, m_CoeDaJ);
                clsJCollection JCollection = shape.GetJCollection_X(tag.TagJ, info);
                if (p_LGBDel > 0)
                {
                    // The number of bars falling in the deducted width is taken with the "进位" mode
                    // at this tag's spacing, and that many are subtracted from every entry of the
                    // X collection.
                    int jNum = Project.clsPub.GetJNum("进位", p_LGBDel, tag.TagJ.JMSpace);
                    for (int j = 0; j < JCollection.Count; j++)
                    {
                        JCollection[j].Num = JCollection[j].Num - jNum;
                    }
                }
                JCollection.FillSingleID(unitName, "X方向筋-#1", tag.TagJ, RowID);
                m_JPackages[m_JPackages.Count - 1].Add(JCollection);

                //对于纵向筋 还需计算间隔剩余段
                tag = new clsTag(p_JY_B);
                info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                JCollection = shape.GetJCollection_Y(tag.TagJ, info);
                JCollection.FillSingleID(unitName, "Y方向筋-#1", tag.TagJ, RowID);
                m_JPackages[m_JPackages.Count - 1].Add(JCollection);

                // The remainder is L minus the whole segments, so it is positive only when L is
                // not a multiple of JG_ZJ. It becomes a single extra rectangle whose X bars get no
                // deduction.
                if (p_L - JG_ZJ * shape.Num > 0)
                {
                    clsShap_Rectangle shape2 = new clsShap_Rectangle();
                    shape2.A = shape.A;
                    shape2.B = p_L - JG_ZJ * shape.Num;
                    shape2.H = H_B;
                    shape2.BHC = BHC_L;
                    shape2.Num = 1;

                    //对于纵向筋 序号3 间隔绘制 需求减去扣减值
                    tag = new clsTag(p_JX_B);
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, BH_B, m_CoeMao, m_CoeDaJ);
                    JCollection = shape2.GetJCollection_X(tag.TagJ, info);
                    JCollection.FillSingleID(unitName, "X方向筋-#2", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(JCollection);

                    //对于纵向筋 还需计算间隔剩余段
                    tag = new clsTag(p_JY_B);
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                    JCollection = shape2.GetJCollection_Y(tag.TagJ, info);
                    JCollection.FillSingleID(unitName, "Y方向筋-#2", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(JCollection);
                }
                // The deduction also appears as its own Y-spec entry, counted across the slab
                // width A and given the length -L_GB_Del.
                if (p_LGBDel > 0)
                {
                    tag = new clsTag(p_JY_B);
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                    clsSingleJ tmpj = new clsSingleJ(tag.TagJ, info);
                    tmpj.Num = Project.clsPub.GetJNum("进位", shape.A, tag.TagJ.JMSpace);
                    // The length is negated so this entry's code carries a negative length.
                    int tmpLen = p_LGBDel * -1;
                    tmpj.Code = Project.clsPub.GetJCode("000", tmpLen);
                    tmpj.Name = "纵向筋(扣减)";
                    tmpj.SetID(unitName, "钢筋扣减", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(tmpj);
                }

                //圈梁部位--纵向筋
                int rectLongJ_Len = p_L - 2 * BHC_L; int rectLongJ_LenY = 0;
                tag = new clsTag(p_JQL);
                // J_QL may list several bar specs, and each one becomes a separate entry whose
                // count is doubled.
                for (int j = 0; j < tag.TagJList.Count; j++)
                {
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJList[j], BH_L, m_CoeMao, m_CoeDaJ);
                    clsSingleJ singleJ = new clsSingleJ(tag.TagJList[j], info);
                    singleJ.Name = "圈梁纵筋";
                    singleJ.Num = singleJ.Num * 2;
                    // A rate of 1 from GetJRate selects shape code "001", anything else "000"; the
                    // length is the same either way.
                    if (App.clsFunction.GetJRate(singleJ.Rate) == 1)
                        singleJ.Code = Project.clsPub.GetJCode("001", rectLongJ_Len);
                    else
                        singleJ.Code = Project.clsPub.GetJCode("000", rectLongJ_Len);

                    singleJ.SetID(unitName, "圈梁纵筋", tag.TagJList[j], RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(singleJ);
                }

                //圈梁部位--箍筋
                tag = new clsTag(p_JGuJ_QL);
                // One stirrup count, taken over the same clear length L - 2×BHC_L, serves both
                // stirrups of the section.
                int Num = Project.clsPub.GetJNum("进位", p_L - 2 * BHC_L, tag.TagJ.JMSpace);
                // Sections -1 and -3 get two "300" stirrups, widths A1 and A2 by height H_QL.
                // Sections -2 and -4 get two "508" stirrups. Any other icon name adds no stirrups.
                if (ico.Name == "地沟截面-1" || ico.Name == "地沟截面-3")
                {
                    rectLongJ_Len = Project.clsPub.GetLen_rectangleGuJ(A1, BHC_L, tag.TagJ.Dia);
                    rectLongJ_LenY = Project.clsPub.GetLen_rectangleGuJ(H_QL, BHC_L, tag.TagJ.Dia);
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, BH_L, m_CoeMao, m_CoeDaJ);
                    clsSingleJ singleJ = new clsSingleJ(tag.TagJ, info);
                    singleJ.Num = Num;
                    singleJ.Name = "圈梁箍筋";
                    singleJ.Code = Project.clsPub.GetJCode("300", rectLongJ_Len, rectLongJ_LenY);
                    // Stirrups carry m_JClass with a "G" suffix and are registered with an empty
                    // unit name.
                    singleJ.Class = m_JClass + "G";

                    singleJ.SetID("", "箍筋-#1", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(singleJ);

                    rectLongJ_Len = Project.clsPub.GetLen_rectangleGuJ(A2, BHC_L, tag.TagJ.Dia);
                    rectLongJ_LenY = Project.clsPub.GetLen_rectangleGuJ(H_QL, BHC_L, tag.TagJ.Dia);
                    // The second stirrup reuses the first one's info because both come from the
                    // same tag.
                    singleJ = new clsSingleJ(tag.TagJ, info);
                    singleJ.Num = Num;
                    singleJ.Name = "圈梁箍筋";
                    singleJ.Code = Project.clsPub.GetJCode("300", rectLongJ_Len, rectLongJ_LenY);
                    singleJ.Class = m_JClass + "G";

                    singleJ.SetID("", "箍筋-#2", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(singleJ);
                }
                else if (ico.Name == "地沟截面-2" || ico.Name == "地沟截面-4")
                {
                    // The "508" code takes four lengths, the first spanning H_QL + H_B, with
                    // W_QL1/A1 for stirrup #1 and W_QL2/A2 for stirrup #2.
                    rectLongJ_Len = Project.clsPub.GetLen_rectangleGuJ(H_QL + H_B, BHC_L, tag.TagJ.Dia);
                    rectLongJ_LenY = Project.clsPub.GetLen_rectangleGuJ(H_QL, BHC_L, tag.TagJ.Dia);
                    int tmp1 = Project.clsPub.GetLen_rectangleGuJ(W_QL1, BHC_L, tag.TagJ.Dia);
                    int tmp2 = Project.clsPub.GetLen_rectangleGuJ(A1, BHC_L, tag.TagJ.Dia);
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, BH_L, m_CoeMao, m_CoeDaJ);
                    clsSingleJ singleJ = new clsSingleJ(tag.TagJ, info);
                    singleJ.Num = Num;
                    singleJ.Name = "圈梁箍筋";
                    singleJ.Code = Project.clsPub.GetJCode("508", rectLongJ_Len, rectLongJ_LenY, tmp1, tmp2);
                    singleJ.Class = m_JClass + "G";

                    singleJ.SetID("", "箍筋-#1", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(singleJ);

                    rectLongJ_Len = Project.clsPub.GetLen_rectangleGuJ(H_QL + H_B, BHC_L, tag.TagJ.Dia);
                    rectLongJ_LenY = Project.clsPub.GetLen_rectangleGuJ(H_QL, BHC_L, tag.TagJ.Dia);
                    tmp1 = Project.clsPub.GetLen_rectangleGuJ(W_QL2, BHC_L, tag.TagJ.Dia);
                    tmp2 = Project.clsPub.GetLen_rectangleGuJ(A2, BHC_L, tag.TagJ.Dia);
                    singleJ = new clsSingleJ(tag.TagJ, info);
                    singleJ.Num = Num;
                    singleJ.Name = "圈梁箍筋";
                    singleJ.Code = Project.clsPub.GetJCode("508", rectLongJ_Len, rectLongJ_LenY, tmp1, tmp2);
                    singleJ.Class = m_JClass + "G";

                    singleJ.SetID("", "箍筋-#2", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(singleJ);
                }
            }
        }

        /// <summary>
        /// GB_Y of 0 means a circle of diameter GB_X; any other value means a GB_X×GB_Y rectangle
        /// whose height GB_H is converted with ToInt only, without CalExpression.
        /// </summary>
        private void CaleJ_ZC()
        {
            string BH_B = m_parts.GetParaValue("BH_B");
            int BHC_B = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            string unitName = "砖池";
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                //表中平行记录序号  唯一标识
                int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                //名称
                string JRName = m_parts.GetOtherParaValue(i, "Name");
                m_JPackages.AddNewPackage(JRName);

                //片段数量
                int partNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                if (partNum <= 0) partNum = 1;
                m_JPackages[m_JPackages.Count - 1].Num = partNum;

                //参数值
                int p_GBX = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "GB_X")));
                int p_GBY = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "GB_Y")));
                string p_JX = m_parts.GetOtherParaValue(i, "J_X");
                string p_JY = m_parts.GetOtherParaValue(i, "J_Y");

                //圆形
                if (p_GBY == 0)
                {
                    clsTag tag = new clsTag(p_JX);
                    // Both bar specs use the same diameter and cover and differ only in their
                    // label, so each becomes an independent set of chords.
                    CaleJ_Circle(m_JPackages[m_JPackages.Count - 1], p_GBX, tag.TagJ, "横向筋", BHC_B, BH_B);
                    tag = new clsTag(p_JY);
                    CaleJ_Circle(m_JPackages[m_JPackages.Count - 1], p_GBX, tag.TagJ, "纵向筋", BHC_B, BH_B);
                }
                else
                {
                    clsShap_Rectangle shape = new clsShap_Rectangle();
                    shape.A = p_GBX;
                    shape.B = p_GBY;
                    shape.H = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "GB_H"));
                    shape.BHC = BHC_B;
                    // For rectangular pools the shape is one piece, since the package already
                    // carries partNum.
                    shape.Num = 1;

                    //X方向筋
                    clsTag tag = new clsTag(p_JX);
                    clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, BH_B, m_CoeMao, m_CoeDaJ);
                    clsJCollection JCollection = shape.GetJCollection_X(tag.TagJ, info);
                    JCollection.FillSingleID(unitName, "X方向筋-#1", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(JCollection);

                    //Y方向筋
                    tag = new clsTag(p_JY);
                    // As in the other members, X bars use BH_B and Y bars use m_BH.
                    info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
                    JCollection = shape.GetJCollection_Y(tag.TagJ, info);
                    JCollection.FillSingleID(unitName, "Y方向筋-#1", tag.TagJ, RowID);
                    m_JPackages[m_JPackages.Count - 1].Add(JCollection);
                }
            }
        }

        /// <summary>
        /// Places parallel chords across the circle starting half a spacing from the centre and
        /// stops before the clear radius; each offset is added as two bars, one on each side of the
        /// centre. With diameter 2000, cover 50 and spacing 200, the limit is 950 and the offsets
        /// are 100, 300, 500, 700 and 900, giving 10 bars.
        /// </summary>
        private void CaleJ_Circle(PE.GJ.clsJPackage p_package, int p_Dia, clsTagJ p_tagJ, string p_JName, int p_BHC, string p_BH)
        {
            // A spacing of zero or less would never advance Ortho_A, so the loop could not end.
            if (p_tagJ.JMSpace <= 0) return;

            clsSingleJ tmpSingleJ = new clsSingleJ();
            int Ortho_A = p_tagJ.JMSpace / 2;
            int Ortho_Max = (p_Dia / 2) - p_BHC;
            while (Ortho_A < Ortho_Max)
            {
                tmpSingleJ = GetSingleJ_Circle(p_Dia, Ortho_A, p_tagJ, p_JName, p_BHC, p_BH);
                tmpSingleJ.Num = 2;
                // Bars go straight into JCollection without FillSingleID, so they carry no RowID.
                p_package.JCollection.Add(tmpSingleJ);
                Ortho_A += p_tagJ.JMSpace;
            }
        }

        /// <summary>
        /// The chord length is 2·√(B² − A²), where B is the clear radius. The caller keeps A below
        /// B, so the root's argument stays positive.
        /// </summary>
        private clsSingleJ GetSingleJ_Circle(int p_Dia, int p_A, clsTagJ p_tagJ, string p_name, int p_BHC, string p_BH)
        {
            clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ, p_BH, m_CoeMao, m_CoeDaJ);
            clsSingleJ singleJ = new clsSingleJ(p_tagJ);
            // Integer division happens before ROUND, so an odd clear diameter drops its half: 1901
            // gives 950. For non-negative values this equals the caller's Ortho_Max.
            int B = Project.clsPub.ROUND((p_Dia - 2 * p_BHC) / 2);
            // With B=950 and A=100, √892500 is about 944.7, so the chord is about 1890 after
            // rounding.
            int Len_A = 2 * Project.clsPub.ROUND(Math.Sqrt(B * B - p_A * p_A));
            singleJ = Project.clsCaleJ.GetSingleJ_Ortho(Len_A, p_tagJ, info);
            singleJ.Name = p_name;
            singleJ.Class = m_JClass;
            return singleJ;
        }
        #endregion
    }
}
