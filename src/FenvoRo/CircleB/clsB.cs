/*
 * Builds the rebar detail packages for round, area-reinforced round, semicircular and arc-shaped
 * slab parts. The constructor loads the part's parameters once and keeps the slab-wide values in
 * fields. GetGangJPackages branches on the part name and walks the part's table one row at a time,
 * adding one package per row. For each layer tag in the row it calls a CaleJ_ method, which
 * evaluates the left and right position expressions and steps an offset across the slab. At each
 * offset GetSingleJ or GetSingleJ_HalfCircle sizes one bar from a chord of the circle. Packages go
 * into a single field collection that is only ever appended to, so each call to GetGangJPackages
 * adds to what earlier calls produced.
 */
using System;
using PE.GJ;
using System.Collections;
using PE.Format;
using Project;
using PE.Para;
using PE.Parts;
using PE.Work;
using Ruler;
using PE.Config;

namespace FenvoRo.CircleB
{
    /// <summary>
    /// Holds one circular slab part and produces its rebar list; every CaleJ_ helper writes into
    /// the package passed to it and reads the layout kind, m_BHC and m_JClass set by the
    /// constructor.
    /// </summary>
    public class clsB
    {
        /// <summary>
        /// Work context passed to the parts object and to clsCaleJ.GetCaleInfo when the anchorage
        /// and lap data are computed.
        /// </summary>
        private clsWork m_work;
        private string m_name;
        private int m_ID = 0;
        /// <summary>
        /// Integer taken from the "BHC_B" parameter; it is subtracted from each radius before bar
        /// lengths are computed, and from half the diameter to get the stopping bound of every
        /// layout loop.
        /// </summary>
        private int m_BHC;
        /// <summary>
        /// Read from "BH_B" and passed unchanged to clsCaleJ.GetCaleInfo for every bar.
        /// </summary>
        private string m_BH;
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// Chooses the layout: "从圆心布筋" puts one bar through the centre and then symmetric pairs;
        /// any other value starts the pairs half a spacing off the centre.
        /// </summary>
        private string m_layKind = "";
        /// <summary>
        /// Defaults to "1" but is replaced in the constructor by the "Coe_Mao" parameter; it and
        /// m_CoeDaJ only reach clsCaleJ.GetCaleInfo.
        /// </summary>
        private string m_CoeMao = "1";
        private string m_CoeDaJ = "1";
        /// <summary>
        /// Created with the instance and never cleared, so repeated calls to GetGangJPackages keep
        /// appending packages to it.
        /// </summary>
        private clsJPackages m_JPackages = new clsJPackages();
        /// <summary>
        /// Placeholder class "X", replaced in the constructor by the class that clsPartsKind
        /// derives from the part kind; it is stamped on each bar and on the whole collection.
        /// </summary>
        private string m_JClass = "X";

        public clsB(string p_name, string p_icoKind, int p_ZID, clsWork p_work)
        {
            // Sets a static path on Ruler.clsFunction before any parts object is built, so this
            // affects every user of that class and not just this instance.
            Ruler.clsFunction.PATH = clsPub.Path;
            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;
            // The parts object is keyed by icon kind, save path and ID; the parameter reads that
            // follow depend on it, so this line must stay first.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            // The parts object is given the same work context that this class keeps.
            m_parts.Work = m_work;
            m_layKind = m_parts.GetParaValue("LayKind");
            // clsPub.ToInt converts the text value; m_BHC enters every radius and loop bound, so
            // its value changes every bar length.
            m_BHC = clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            m_BH = m_parts.GetParaValue("BH_B");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            string m_PartsKind = m_parts.GetParaValue("PartsKind");
            clsPartsKind p_partsKind = new clsPartsKind();
            // Derives the rebar class from the "PartsKind" parameter rather than taking it from a
            // stored field.
            m_JClass = p_partsKind.GetGangJClass(m_PartsKind);
        }
        /// <summary>
        /// Exposes the loaded parts object, including the table that GetGangJPackages reads row by
        /// row.
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }
        #region 钢筋明细计算
        /// <summary>
        /// 计算圆板类型的构件钢筋
        /// </summary>
        public clsJPackages GetGangJPackages()
        {
            // Dispatch is by exact part name; a name that matches no branch adds no packages, but
            // the class fill and the return below still run.
            if (m_parts.Name == "圆形板")
            {
                // Each table row becomes one package, and its four layers are computed in this
                // order: upper transverse, upper longitudinal, lower transverse, lower
                // longitudinal.
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    int m_RowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                    string m_Name = m_parts.GetOtherParaValue(i, "Name");
                    string m_Place = m_parts.GetOtherParaValue(i, "Place");
                    // A row whose "Num" converts to 0 is counted as 1, so a package never carries
                    // a zero count.
                    int m_Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                    if (m_Num == 0)
                        m_Num = 1;
                    int m_Dia = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Dia"));
                    string m_JU1 = m_parts.GetOtherParaValue(i, "J_Up1");
                    string m_JU2 = m_parts.GetOtherParaValue(i, "J_Up2");
                    string m_JD1 = m_parts.GetOtherParaValue(i, "J_Down1");
                    string m_JD2 = m_parts.GetOtherParaValue(i, "J_Down2");
                    string m_PX_UL = m_parts.GetOtherParaValue(i, "WZ_Up_Left");
                    string m_PX_UR = m_parts.GetOtherParaValue(i, "WZ_Up_Right");
                    string m_PX_DL = m_parts.GetOtherParaValue(i, "WZ_Down_Left");
                    string m_PX_DR = m_parts.GetOtherParaValue(i, "WZ_Down_Right");
                    // The package name gets the place in parentheses when one is given; for
                    // example, name "B1" with place "2F" gives "B1(2F)".
                    if (m_Place != "")
                        m_JPackages.AddNewPackage(m_Name + "(" + m_Place + ")");
                    else
                        m_JPackages.AddNewPackage(m_Name);
                    // AddNewPackage appends the new package, so index Count - 1 always addresses
                    // the package of the current row.
                    m_JPackages[m_JPackages.Count - 1].Num = m_Num;
                    clsTag p_tag = new clsTag(m_JU1);
                    // Upper layers use the upper WZ pair and lower layers use the lower pair; each
                    // clsTag is parsed from the row's layer string and supplies spacing, bar
                    // diameter and rate through TagJ.
                    CaleJ_Circle( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "横向上部筋");
                    // FillSingleID runs right after each CaleJ call with a distinct label and the
                    // row ID, so the bars just added can be told apart by layer and row.
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JU2);
                    CaleJ_Circle( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "纵向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#2", m_RowID);
                    p_tag = new clsTag(m_JD1);
                    CaleJ_Circle( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "横向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JD2);
                    CaleJ_Circle( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "纵向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#2", m_RowID);
                }
            }
            else if (m_parts.Name == "圆形板(区域布筋1)")
            {
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    int m_RowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                    string m_Name = m_parts.GetOtherParaValue(i, "Name");
                    string m_Place = m_parts.GetOtherParaValue(i, "Place");
                    int m_Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                    if (m_Num == 0)
                        m_Num = 1;
                    int m_Dia = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Dia"));
                    // Lf and d describe the reinforced strip: it starts at offset d and is Lf
                    // wide, as used by CaleJ_RangleCircle.
                    int m_Lf = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Lf"));
                    int m_d = clsPub.ToInt(m_parts.GetOtherParaValue(i, "d"));
                    string m_JU = m_parts.GetOtherParaValue(i, "J_Up");
                    string m_JD = m_parts.GetOtherParaValue(i, "J_Down");
                    string m_PX_UL = m_parts.GetOtherParaValue(i, "WZ_Up_Left");
                    string m_PX_UR = m_parts.GetOtherParaValue(i, "WZ_Up_Right");
                    string m_PX_DL = m_parts.GetOtherParaValue(i, "WZ_Down_Left");
                    string m_PX_DR = m_parts.GetOtherParaValue(i, "WZ_Down_Right");
                    if (m_Place != "")
                        m_JPackages.AddNewPackage(m_Name + "(" + m_Place + ")");
                    else
                        m_JPackages.AddNewPackage(m_Name);
                    m_JPackages[m_JPackages.Count - 1].Num = m_Num;
                    clsTag p_tag = new clsTag(m_JU);
                    // The nine-argument overload is called, so bars are full chords; only one
                    // upper and one lower layer exist in this branch.
                    CaleJ_RangleCircle( m_JPackages[m_JPackages.Count - 1], m_Dia, m_Lf, m_d, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "横向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋", m_RowID);
                    p_tag = new clsTag(m_JD);
                    CaleJ_RangleCircle( m_JPackages[m_JPackages.Count - 1], m_Dia, m_Lf, m_d, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "横向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋", m_RowID);
                }
            }
            else if (m_parts.Name == "圆形板(区域布筋2)")
            {
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    int m_RowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                    string m_Name = m_parts.GetOtherParaValue(i, "Name");
                    string m_Place = m_parts.GetOtherParaValue(i, "Place");
                    int m_Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                    if (m_Num == 0)
                        m_Num = 1;
                    int m_Dia = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Dia"));
                    int m_Lf = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Lf"));
                    int m_d = clsPub.ToInt(m_parts.GetOtherParaValue(i, "d"));
                    // A is passed on as the extra straight length that GetSingleJ_HalfCircle adds
                    // to a half chord.
                    int m_A = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A"));
                    string m_JU = m_parts.GetOtherParaValue(i, "J_Up");
                    string m_JD = m_parts.GetOtherParaValue(i, "J_Down");
                    string m_PX_UL = m_parts.GetOtherParaValue(i, "WZ_Up_Left");
                    string m_PX_UR = m_parts.GetOtherParaValue(i, "WZ_Up_Right");
                    string m_PX_DL = m_parts.GetOtherParaValue(i, "WZ_Down_Left");
                    string m_PX_DR = m_parts.GetOtherParaValue(i, "WZ_Down_Right");
                    if (m_Place != "")
                        m_JPackages.AddNewPackage(m_Name + "(" + m_Place + ")");
                    else
                        m_JPackages.AddNewPackage(m_Name);
                    m_JPackages[m_JPackages.Count - 1].Num = m_Num;
                    clsTag p_tag = new clsTag(m_JU);
                    // The ten-argument overload is called, so each bar is a half chord plus A
                    // instead of a full chord.
                    CaleJ_RangleCircle( m_JPackages[m_JPackages.Count - 1], m_Dia, m_Lf, m_d, m_A,p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "横向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋", m_RowID);
                    p_tag = new clsTag(m_JD);
                    CaleJ_RangleCircle( m_JPackages[m_JPackages.Count - 1], m_Dia, m_Lf, m_d, m_A,p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "横向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋", m_RowID);
                }
            }
            else if (m_parts.Name == "半圆形板")
            {
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    int m_RowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                    string m_Name = m_parts.GetOtherParaValue(i, "Name");
                    string m_Place = m_parts.GetOtherParaValue(i, "Place");
                    int m_Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                    if (m_Num == 0)
                        m_Num = 1;
                    int m_Dia = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Dia"));
                    // Upper and lower layers each get their own extra length, which feeds only the
                    // longitudinal (Z) bars.
                    int m_A_Up = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A_Up"));
                    int m_A_Down = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A_Down"));
                    string m_JU1 = m_parts.GetOtherParaValue(i, "J_Up1");
                    string m_JU2 = m_parts.GetOtherParaValue(i, "J_Up2");
                    string m_JD1 = m_parts.GetOtherParaValue(i, "J_Down1");
                    string m_JD2 = m_parts.GetOtherParaValue(i, "J_Down2");
                    string m_PX_UL = m_parts.GetOtherParaValue(i, "WZ_Up_Left");
                    string m_PX_UR = m_parts.GetOtherParaValue(i, "WZ_Up_Right");
                    string m_PX_DL = m_parts.GetOtherParaValue(i, "WZ_Down_Left");
                    string m_PX_DR = m_parts.GetOtherParaValue(i, "WZ_Down_Right");
                    if (m_Place != "")
                        m_JPackages.AddNewPackage(m_Name + "(" + m_Place + ")");
                    else
                        m_JPackages.AddNewPackage(m_Name);
                    m_JPackages[m_JPackages.Count - 1].Num = m_Num;
                    clsTag p_tag = new clsTag(m_JU1);
                    // Transverse bars use the full-chord helper; longitudinal bars below use the
                    // half-chord helper with A_Up or A_Down.
                    CaleJ_HalfCircle_H( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "横向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JU2);
                    CaleJ_HalfCircle_Z( m_JPackages[m_JPackages.Count - 1], m_Dia, m_A_Up, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "纵向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#2", m_RowID);
                    p_tag = new clsTag(m_JD1);
                    CaleJ_HalfCircle_H( m_JPackages[m_JPackages.Count - 1], m_Dia, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "横向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JD2);
                    CaleJ_HalfCircle_Z( m_JPackages[m_JPackages.Count - 1], m_Dia, m_A_Down, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "纵向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#2", m_RowID);
                }
            }
            else if (m_parts.Name == "弧形板")
            {
                for (int i = 0; i < m_parts.Table.Rows.Count; i++)
                {
                    int m_RowID = clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                    string m_Name = m_parts.GetOtherParaValue(i, "Name");
                    string m_Place = m_parts.GetOtherParaValue(i, "Place");
                    int m_Num = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                    if (m_Num == 0)
                        m_Num = 1;
                    int m_Dia = clsPub.ToInt(m_parts.GetOtherParaValue(i, "Dia"));
                    // d is the arc slab's offset: transverse bars start past it, and longitudinal
                    // bars have it subtracted from their extra length.
                    int m_d = clsPub.ToInt(m_parts.GetOtherParaValue(i, "d"));
                    int m_A_Up = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A_Up"));
                    int m_A_Down = clsPub.ToInt(m_parts.GetOtherParaValue(i, "A_Down"));
                    string m_JU1 = m_parts.GetOtherParaValue(i, "J_Up1");
                    string m_JU2 = m_parts.GetOtherParaValue(i, "J_Up2");
                    string m_JD1 = m_parts.GetOtherParaValue(i, "J_Down1");
                    string m_JD2 = m_parts.GetOtherParaValue(i, "J_Down2");
                    string m_PX_UL = m_parts.GetOtherParaValue(i, "WZ_Up_Left");
                    string m_PX_UR = m_parts.GetOtherParaValue(i, "WZ_Up_Right");
                    string m_PX_DL = m_parts.GetOtherParaValue(i, "WZ_Down_Left");
                    string m_PX_DR = m_parts.GetOtherParaValue(i, "WZ_Down_Right");
                    if (m_Place != "")
                        m_JPackages.AddNewPackage(m_Name + "(" + m_Place + ")");
                    else
                        m_JPackages.AddNewPackage(m_Name);
                    m_JPackages[m_JPackages.Count - 1].Num = m_Num;
                    clsTag p_tag = new clsTag(m_JU1);
                    CaleJ_AngleCircle_H( m_JPackages[m_JPackages.Count - 1], m_Dia, m_d, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "横向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JU2);
                    CaleJ_AngleCircle_Z( m_JPackages[m_JPackages.Count - 1], m_Dia, m_d, m_A_Up, p_tag.TagJ, m_PX_UL, m_PX_UR, "Up", "纵向上部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "上部筋-#2", m_RowID);
                    p_tag = new clsTag(m_JD1);
                    CaleJ_AngleCircle_H( m_JPackages[m_JPackages.Count - 1], m_Dia, m_d, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "横向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#1", m_RowID);
                    p_tag = new clsTag(m_JD2);
                    CaleJ_AngleCircle_Z( m_JPackages[m_JPackages.Count - 1], m_Dia, m_d, m_A_Down, p_tag.TagJ, m_PX_DL, m_PX_DR, "Down", "纵向下部筋");
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("圆板", "下部筋-#2", m_RowID);
                }
            }
            // Applies the slab's rebar class to the whole collection after all branches, including
            // any packages left from earlier calls.
            clsPub.FillJClass(this.m_JPackages, m_JClass);
            return m_JPackages;
        }
        /// <summary>
        /// 计算圆形板钢筋
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Dia"></param>
        /// <param name="p_tagJ"></param>
        private void CaleJ_Circle( clsJPackage p_package,int p_Dia, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right,string p_place,string p_JName)
        {
            // A spacing of zero or less would keep the loop offset from ever reaching the bound,
            // so the layer is skipped with no bars added.
            if (p_tagJ.JMSpace <= 0)
                return;
            // The list binds the name d to the tag's bar diameter; it goes with each WZ string
            // through GetWffsBySwapPara and CalExpression, and the result becomes an integer
            // position value.
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            // Centred layout, for example with Dia 2000, m_BHC 20 and spacing 200: the bound is
            // 2000/2 - 20 = 980, so one bar sits at 0 and pairs sit at 200, 400, 600 and 800,
            // which gives 9 bars.
            if (m_layKind == "从圆心布筋")
            {
                clsSingleJ p_gj = GetSingleJ( p_Dia, 0, m_WZ_Left, m_WZ_Right, p_tagJ,p_place,p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
                // Each offset after the centre mirrors to both sides of the centre line, which is
                // why Num is 2.
                for (int i = p_tagJ.JMSpace; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ(p_Dia, i, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
            else
            {
                clsSingleJ p_gj = new clsSingleJ();
                // Offset layout with the same numbers: pairs at 100, 300, 500, 700 and 900 (900 <
                // 980), which gives 10 bars and none at the centre; an odd spacing loses its
                // remainder in the integer halving.
                for (int i = p_tagJ.JMSpace / 2; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ( p_Dia, i,  m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
        }
        /// <summary>
        /// 计算圆形板钢筋(区域布筋1)
        /// </summary>
        /// <param name="p_package"></param>
        private void CaleJ_RangleCircle(clsJPackage p_package, int p_Dia, int p_Lf, int p_d, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            clsSingleJ p_gj = new clsSingleJ();
            // GetJNum gets the inner strip width Lf - 100, because the first and last bars are
            // each set 50 in from the strip edges.
            int m_JNum = clsPub.GetJNum("进位+1", p_Lf - 100, p_tagJ.JMSpace);
            // Bars start 50 past the strip start d and advance by the tag spacing, each counted
            // once because the strip lies on one side only.
            int i = p_d + 50;
            // The loop places m_JNum - 1 bars; when m_JNum is 1 or less it adds none, and only the
            // closing bar below is placed.
            for (int m = 0; m < m_JNum - 1; m++)
            {
                p_gj = GetSingleJ( p_Dia, i, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
                i += p_tagJ.JMSpace;
            }
            // The last bar is fixed at 50 short of the strip end d + Lf rather than one more
            // spacing step, so the final gap can be narrower than the spacing; with d 300 and Lf
            // 1000 it lands at 1250.
            i = p_d + p_Lf - 50;
            p_gj = GetSingleJ(p_Dia, i, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
            p_gj.Num = 1;
            p_package.JCollection.Add(p_gj);
        }
        /// <summary>
        /// 计算圆形板钢筋(区域布筋2)
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Dia"></param>
        /// <param name="p_Lf"></param>
        /// <param name="p_d"></param>
        /// <param name="p_moreLen"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_WZ_Left"></param>
        /// <param name="p_WZ_Right"></param>
        private void CaleJ_RangleCircle(clsJPackage p_package, int p_Dia, int p_Lf, int p_d, int p_moreLen, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            clsSingleJ p_gj = new clsSingleJ();
            // Same strip counting as the nine-argument overload: first bar at d + 50, last at d +
            // Lf - 50.
            int m_JNum = clsPub.GetJNum("进位+1", p_Lf - 100, p_tagJ.JMSpace);
            int i = p_d + 50;
            for (int m = 0; m < m_JNum - 1; m++)
            {
                // Bars here are one-sided: half a chord plus p_moreLen, as computed by
                // GetSingleJ_HalfCircle.
                p_gj = GetSingleJ_HalfCircle( p_Dia, i,p_moreLen, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
                i += p_tagJ.JMSpace;
            }
            i = p_d + p_Lf - 50;
            p_gj = GetSingleJ_HalfCircle( p_Dia, i,p_moreLen, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
            p_gj.Num = 1;
            p_package.JCollection.Add(p_gj);
        }
        /// <summary>
        /// 计算半圆形板钢筋（圆周角钢筋）
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Dia"></param>
        /// <param name="p_tagJ"></param>
        private void CaleJ_HalfCircle_H(clsJPackage p_package, int p_Dia, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            clsSingleJ p_gj = new clsSingleJ();
            // Transverse half-circle bars start at m_BHC and not at the centre line, and each is
            // counted once; with Dia 2000, m_BHC 20 and spacing 200 they sit at 20, 220, 420, 620
            // and 820, giving 5 bars.
            for (int i = m_BHC; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
            {
                p_gj = GetSingleJ( p_Dia, i, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
            }
        }
        /// <summary>
        /// 计算半圆形板钢筋（弦钢筋）
        /// </summary>
        /// <param name="p_package"></param>
        /// <param name="p_Dia"></param>
        /// <param name="p_tagJ"></param>
        private void CaleJ_HalfCircle_Z(clsJPackage p_package, int p_Dia, int p_moreLen, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            // Same centred and offset layouts as CaleJ_Circle, except that each bar length is a
            // half chord plus p_moreLen.
            if (m_layKind == "从圆心布筋")
            {
                // The centre bar, at offset 0, gets the largest half chord, which equals m_R0.
                clsSingleJ p_gj = GetSingleJ_HalfCircle( p_Dia, 0,p_moreLen, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
                for (int i = p_tagJ.JMSpace; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ_HalfCircle( p_Dia, i,p_moreLen, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
            else
            {
                clsSingleJ p_gj = new clsSingleJ();
                for (int i = p_tagJ.JMSpace / 2; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ_HalfCircle( p_Dia, i,p_moreLen, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
        }
        /// <summary>
        /// 计算弧形板面筋与中心线平行方向的钢筋
        /// </summary>
        /// <param name="p_Dia">圆板直径</param>
        /// <param name="p_tagJ">钢筋标注信息</param>
        private void CaleJ_AngleCircle_H(clsJPackage p_package, int p_Dia, int p_d, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            clsSingleJ p_gj = new clsSingleJ();
            // Arc bars start at p_d + m_BHC, so nothing is placed within the offset d of the
            // centre line; bars stop before half the diameter minus m_BHC.
            for (int i = p_d + m_BHC; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
            {
                p_gj = GetSingleJ(p_Dia, i, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
            }
        }
        /// <summary>
        /// 计算弧形板面筋与中心线垂直方向的钢筋
        /// </summary>
        /// <param name="p_Dia">圆板直径</param>
        /// <param name="p_tagJ">钢筋标注信息</param>
        private void CaleJ_AngleCircle_Z(clsJPackage p_package, int p_Dia, int p_d, int p_moreLen, clsTagJ p_tagJ, string p_WZ_Left, string p_WZ_Right, string p_place, string p_JName)
        {
            if (p_tagJ.JMSpace <= 0)
                return;
            ArrayList p_paras = new ArrayList();
            clsBasePara p_para = new clsBasePara();
            p_para.Name = "d";
            p_para.Value = p_tagJ.Dia.ToString();
            p_paras.Add(p_para);
            int m_WZ_Left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Left)));
            int m_WZ_Right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(p_paras, p_WZ_Right)));
            // As in CaleJ_HalfCircle_Z, but the extra length is reduced by p_d; for example, A 800
            // and d 300 leave 500.
            if (m_layKind == "从圆心布筋")
            {
                clsSingleJ p_gj = GetSingleJ_HalfCircle( p_Dia, 0, p_moreLen - p_d, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                p_gj.Num = 1;
                p_package.JCollection.Add(p_gj);
                for (int i = p_tagJ.JMSpace; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ_HalfCircle( p_Dia, i,p_moreLen - p_d, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
            else
            {
                clsSingleJ p_gj = new clsSingleJ();
                for (int i = p_tagJ.JMSpace / 2; i < p_Dia / 2 - m_BHC; i += p_tagJ.JMSpace)
                {
                    p_gj = GetSingleJ_HalfCircle( p_Dia, i, p_moreLen - p_d, m_WZ_Left, m_WZ_Right, p_tagJ, p_place, p_JName);
                    p_gj.Num = 2;
                    p_package.JCollection.Add(p_gj);
                }
            }
        }
        #endregion
        #region 一些小方法
        private clsSingleJ GetSingleJ(int p_Dia, int p_A, int p_WZ_Left, int p_WZ_Right, clsTagJ p_tagJ, string p_place, string p_name)
        {
            // Anchorage and lap data come from the same tag, so bars in one layer share DaJLen and
            // DaJKind.
            clsCaleInfo p_CaleInfo = GetCaleInfo(p_tagJ);
            // The bar is built from the tag, and name, rate, diameter, class and lap data are then
            // set explicitly on it.
            clsSingleJ p_gj = new clsSingleJ(p_tagJ);
            p_gj.Name = p_name;
            p_gj.Rate = p_tagJ.Rate;
            p_gj.Dia = p_tagJ.Dia;
            p_gj.Class = m_JClass;
            p_gj.DaJLen = p_CaleInfo.JoinWffs;
            p_gj.DaJKind = p_CaleInfo.JoinKind;
            // (p_Dia - 2 * m_BHC) / 2 is integer division done before ROUND; with Dia 2000 and
            // m_BHC 20, m_R0 is 980.
            int m_R0 = clsPub.ROUND((p_Dia - 2 * m_BHC) / 2);
            // Full chord at distance p_A from the centre: with m_R0 980 and p_A 200 the root is
            // about 959.4, so m_W is twice the rounded value, about 1918; the layout loops keep
            // p_A below m_R0, so the root's argument stays positive, and the int product m_R0 *
            // m_R0 stays in range only while m_R0 is at most 46340.
            int m_W = 2 * clsPub.ROUND(Math.Sqrt((m_R0 * m_R0 - p_A * p_A)));
            // The computed straight width, both evaluated position values and the Up/Down place
            // are all handed to clsPub.FillJCode for the bar.
            clsPub.FillJCode(p_gj, m_W, p_WZ_Left, p_WZ_Right, p_place);
            return p_gj;
        }
        private clsSingleJ GetSingleJ_HalfCircle(int p_Dia, int p_A,int p_moreLen, int p_WZ_Left, int p_WZ_Right, clsTagJ p_tagJ, string p_place, string p_name)
        {
            clsCaleInfo p_CaleInfo = GetCaleInfo(p_tagJ);
            clsSingleJ p_gj = new clsSingleJ(p_tagJ);
            p_gj.Name = p_name;
            p_gj.Rate = p_tagJ.Rate;
            p_gj.Dia = p_tagJ.Dia;
            p_gj.Class = m_JClass;
            p_gj.DaJLen = p_CaleInfo.JoinWffs;
            p_gj.DaJKind = p_CaleInfo.JoinKind;
            int m_R0 = clsPub.ROUND((p_Dia - 2 * m_BHC) / 2);
            // One-sided bar: p_moreLen minus m_BHC plus half a chord; with p_moreLen 500, m_BHC
            // 20, m_R0 980 and p_A 200 that is 480 + about 959, or roughly 1439.
            int m_W = p_moreLen - m_BHC + clsPub.ROUND(Math.Sqrt(m_R0 * m_R0 - p_A * p_A));
            clsPub.FillJCode(p_gj, m_W, p_WZ_Left, p_WZ_Right, p_place);
            return p_gj;
        }
        /// <summary>
        /// Forwards the work context, parts object, slab-wide m_BH and both coefficients to
        /// clsCaleJ; its JoinWffs and JoinKind become each bar's DaJLen and DaJKind.
        /// </summary>
        public clsCaleInfo GetCaleInfo(clsTagJ p_tagJ)
        {
            clsCaleInfo p_caleInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ,m_BH, m_CoeMao, m_CoeDaJ);
            return p_caleInfo;
        }
        #endregion
    }
}
