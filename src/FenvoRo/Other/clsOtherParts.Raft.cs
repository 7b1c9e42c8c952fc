/*
 * Builds reinforcing-bar records for raft foundation parts and appends them to m_JPackages. Each
 * calculation method reads sizes and bar tag strings from m_parts, either per table row or from
 * part and icon parameters, and parses each tag with clsTag. It takes join data from
 * clsCaleJ.GetCaleInfo, then fills a clsSingleJ with count, rate, diameter, join kind and length,
 * a length expression (Wffs) and a shape code, and adds it to a package's JCollection. Spans are
 * shortened by two cover thicknesses (m_BHC), and counts use m_NumCalcKind with "+1" appended. The
 * per-row methods create one package per row and then index m_JPackages by that row index, so they
 * rely on the collection being empty when they start.
 */
using System;
using System.Collections;

namespace FenvoRo.Other
{
    public partial class clsOtherParts
    {
        #region 共用函数
        /// <summary>
        /// 计算循环筏片基础
        /// </summary>
        public void CaleJ_FS()
        {
            // Holds the cut length of the bar being built, which is its span minus two covers.
            // Each of the four bar blocks reuses it to write the A value of the shape code.
            int l_X = 0;
            // Each row becomes its own package. AddNewPackage appends, and the code then reads
            // m_JPackages[l_RowIndex], so the two line up only when m_JPackages starts empty.
            for (int l_RowIndex = 0; l_RowIndex < m_parts.Table.Rows.Count; l_RowIndex++)
            {
                //1、得到每一行构件(打包构件均匀分布到每个构件中)
                int l_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_RowIndex, "RowID"));
                // The row's Num becomes the package multiplier. The bar counts computed below are
                // per single element.
                Int32 l_Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_RowIndex, "Num"));
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(l_RowIndex, "Name"));
                m_JPackages[l_RowIndex].Num = l_Num;

                //2、得到每一行构件的信息
                Int32 l_A1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "A1")));
                // All four sizes pass through CalExpression before ToInt, so a cell may hold
                // arithmetic. A1 and B1 size the bottom layer (底筋) and A2 and B2 size the top
                // layer (面筋).
                Int32 l_A2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "A2")));
                Int32 l_B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "B1")));
                Int32 l_B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "B2")));
                // WZ stays as text because it serves two uses: it is pasted verbatim into the top
                // bars' length expressions, and it is evaluated with d bound to the diameter to
                // get the leg length.
                string l_WZ = m_parts.GetOtherParaValue(l_RowIndex, "WZ");
                string l_J1 = m_parts.GetOtherParaValue(l_RowIndex, "J1");
                string l_J2 = m_parts.GetOtherParaValue(l_RowIndex, "J2");
                string l_J3 = m_parts.GetOtherParaValue(l_RowIndex, "J3");                
                string l_J4 = m_parts.GetOtherParaValue(l_RowIndex, "J4");

                #region 底筋-#1//根据底筋-#1进行计算
                // The parsed tag supplies the explicit count, the spacing (JMSpace), the diameter
                // and the rate used throughout this block.
                PE.Format.clsTag l_Tag = new PE.Format.clsTag(l_J1);
                PE.GJ.clsSingleJ l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                PE.Format.clsCaleInfo l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                l_SingleJ.Name = "横向底筋";
                // An explicit count in the tag wins. Otherwise the bars are spread across the
                // other side: bars running along A1 are counted over B1 minus two covers. For
                // example, B1=3000 and m_BHC=40 pass a span of 2920 with the tag spacing.
                if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
                else
                {
                    l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_B1 - 2 * m_BHC, l_Tag.TagJ.JMSpace); ;
                    // NumWffs records the same count rule as readable text, built from the same B1
                    // and m_BHC values. If the numeric span above changes, this string must change
                    // with it.
                    l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_B1.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
                }


                l_SingleJ.Rate = l_Tag.TagJ.Rate;
                l_SingleJ.Dia = l_Tag.TagJ.Dia;
                l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
                l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
                l_SingleJ.Class = m_JClass;
                // Wffs is the length as an expression string, and l_X below is its numeric value.
                // For example, A1=3000 and m_BHC=40 give "3000-2*40" and l_X=2920.
                l_SingleJ.Wffs = l_A1.ToString() + "-2*" + m_BHC.ToString();

                l_X = l_A1 - 2 * m_BHC;
                //形状代码
                if (App.clsFunction.GetJRate(l_SingleJ.Rate) == 1) l_SingleJ.Code = l_SingleJ.Code = "001|A=" + l_X.ToString();
                else l_SingleJ.Code = "000|A=" + l_X.ToString();

                // Stamps the bar with the part kind, its position label and the row's RowID so it
                // can be traced back to its source row.
                l_SingleJ.SetID("筏式基础", "底筋-#1", l_Tag.TagJ, l_RowID);

                // Bars go into the row's package in a fixed order: transverse bottom, longitudinal
                // bottom, transverse top, longitudinal top.
                m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);
                #endregion

                #region 底筋-#2//根据底筋-#2进行计算
                l_Tag = new PE.Format.clsTag(l_J2);
                l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                l_SingleJ.Name = "纵向底筋";
                // This is the mirror of the first block: the bars run along B1 and are counted
                // over A1 minus two covers.
                if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
                else
                {
                    l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_A1 - 2 * m_BHC, l_Tag.TagJ.JMSpace);
                    l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_A1.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
                }
                    
                l_SingleJ.Rate = l_Tag.TagJ.Rate;
                l_SingleJ.Dia = l_Tag.TagJ.Dia;
                l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
                l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
                l_SingleJ.Class = m_JClass;
                l_SingleJ.Wffs = l_B1.ToString() + "-2*" + m_BHC.ToString();

                l_X = l_B1 - 2 * m_BHC;
                //形状代码
                if (App.clsFunction.GetJRate(l_SingleJ.Rate) == 1) l_SingleJ.Code = "001|A=" + l_X.ToString();
                else l_SingleJ.Code = "000|A=" + l_X.ToString();

                l_SingleJ.SetID("筏式基础", "底筋-#2", l_Tag.TagJ, l_RowID);

                m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);
                #endregion

                #region 面筋-#1//
                //根据[面筋-#1]计算信息
                l_Tag = new PE.Format.clsTag(l_J3);
                l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                l_SingleJ.Name = "横向面筋";
                if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
                else
                {
                    l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_B2 - 2 * m_BHC, l_Tag.TagJ.JMSpace);
                    l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", l_B2.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
                }
                    
                l_SingleJ.Rate = l_Tag.TagJ.Rate;
                l_SingleJ.Dia = l_Tag.TagJ.Dia;
                l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
                l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
                l_SingleJ.Class = m_JClass;
                // Top bars carry a leg at each end, so the length expression adds 2*WZ. l_X
                // excludes the legs, which appear separately as B and C in the shape code.
                l_SingleJ.Wffs = l_A2.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_WZ.ToString();
                l_X = l_A2 - 2 * m_BHC;

                // A one-entry parameter list binding d to this bar's diameter is handed to
                // GetWffsBySwapPara together with the WZ text. The evaluated integer becomes the
                // leg length used for both ends.
                System.Collections.ArrayList l_ArrayList = new System.Collections.ArrayList();
                PE.Para.clsBasePara l_BasePara = new PE.Para.clsBasePara();
                l_BasePara.Name = "d";
                l_BasePara.Value = l_Tag.TagJ.Dia.ToString();
                l_ArrayList.Add(l_BasePara);
                Int32 l_WffsB = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_ArrayList, l_WZ)));
                //形状代码
                if (App.clsFunction.GetJRate(l_SingleJ.Rate) == 1) l_SingleJ.Code = "262|A=" + l_X.ToString() + ",B=" + l_WffsB.ToString() + ",C=" + l_WffsB.ToString();
                else l_SingleJ.Code = "210|A=" + l_X.ToString() + ",B=" + l_WffsB.ToString() + ",C=" + l_WffsB.ToString();

                // Top bars use the rate-selected bent-shape codes, "262" when GetJRate is 1 and
                // "210" otherwise, with A as the cut length and B and C both equal to the leg
                // length.
                l_SingleJ.SetID("筏式基础", "面筋-#1", l_Tag.TagJ, l_RowID);

                m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);
                #endregion

                #region 面筋-#2//
                //根据[面筋-#2]计算信息
                l_Tag = new PE.Format.clsTag(l_J4);
                l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                // This mirrors the transverse top bars: the length runs along B2, the count is
                // over A2, and the same WZ legs apply.
                l_SingleJ.Name = "纵向面筋";
                if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
                else
                {
                    l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_A2 - 2 * m_BHC, l_Tag.TagJ.JMSpace);
                    l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", l_A2.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
                }
                    
                l_SingleJ.Rate = l_Tag.TagJ.Rate;
                l_SingleJ.Dia = l_Tag.TagJ.Dia;
                l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
                l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
                l_SingleJ.Class = m_JClass;
                l_SingleJ.Wffs = l_B2.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_WZ.ToString();
                l_X = l_B2 - 2 * m_BHC;

                // A fresh parameter list is built so that d takes J4's diameter rather than the
                // one left over from J3.
                l_ArrayList = new System.Collections.ArrayList();
                l_BasePara = new PE.Para.clsBasePara();
                l_BasePara.Name = "d";
                l_BasePara.Value = l_Tag.TagJ.Dia.ToString();
                l_ArrayList.Add(l_BasePara);
                l_WffsB = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_ArrayList, l_WZ)));
                //形状代码
                if (App.clsFunction.GetJRate(l_SingleJ.Rate) == 1) l_SingleJ.Code = "262|A=" + l_X.ToString() + ",B=" + l_WffsB.ToString() + ",C=" + l_WffsB.ToString();
                else l_SingleJ.Code = "210|A=" + l_X.ToString() + ",B=" + l_WffsB.ToString() + ",C=" + l_WffsB.ToString();

                l_SingleJ.SetID("筏式基础", "面筋-#2", l_Tag.TagJ, l_RowID);

                m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);
                #endregion
            }
        }
        /// <summary>
        /// 计算普通筏片基础
        /// </summary>
        public void CaleJ_FJDB()
        {
            // This is the single-element variant. All four bar groups go into package 0, and
            // parameters come from GetParaValue and GetIcoParaValue rather than per-row values.
            Int32 l_X;
            ///总配件数
            Int32 l_Num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            // Package 0 is only this method's package when m_JPackages was empty before the call.
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = l_Num;

            ///获取大图
            Int32 l_H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H")));
            Int32 l_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L")));

            //获取小图
            Int32 l_W_Up1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("W_Up1"));
            Int32 l_W_Up2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("W_Up2"));
            Int32 l_W_Down1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("W_Down1"));
            Int32 l_W_Down2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("W_Down2"));
            string l_J_Up1 = m_parts.GetIcoParaValue("J_Up1");
            string l_J_Up2 = m_parts.GetIcoParaValue("J_Up2");
            string l_J_Down1 = m_parts.GetIcoParaValue("J_Down1");            
            string l_J_Down2 = m_parts.GetIcoParaValue("J_Down2");
            // The part's JKind is used when present, otherwise the work-level JRate. It is passed
            // to the GetCaleInfo overload used for the upper horizontal bar.
            string l_JRate = m_parts.GetParaValue("JKind");
            if (l_JRate == "") l_JRate = m_parts.Work.WorkInfo.JRate;

            #region 上筋1
            PE.Format.clsTag l_Tag = new PE.Format.clsTag(l_J_Up1);
            PE.GJ.clsSingleJ l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
            PE.Format.clsCaleInfo l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ,l_JRate, m_BH, m_CoeMao, m_CoeDaJ);

            l_SingleJ.Name = "上部横向筋";
            if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
            else
            {
                // This GetJNum overload receives the whole TagJ rather than only the spacing.
                // NumWffs still records the spacing-based expression.
                l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_H - 2 * m_BHC, l_Tag.TagJ);
                l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_H.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
            }
                
            l_SingleJ.Rate = l_Tag.TagJ.Rate;
            l_SingleJ.Dia = l_Tag.TagJ.Dia;
            l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
            l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
            l_SingleJ.Class = m_JClass;

            // The leg term is added only when a positive leg is given. For example, L=6000,
            // m_BHC=40 and W_Up1=200 give "6000-2*40+2*200", while l_X stays 5920.
            if (l_W_Up1 > 0) l_SingleJ.Wffs = l_L.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_W_Up1.ToString();
            else l_SingleJ.Wffs = l_L.ToString() + "-2*" + m_BHC.ToString();

            // FillJCode receives the legless length and the leg value for both ends, plus "Up" or
            // "Down" for the layer, and writes the shape code itself.
            l_X = l_L - 2 * m_BHC;
            //形状代码
            Project.clsPub.FillJCode(l_SingleJ, l_X, l_W_Up1, l_W_Up1, "Up");
            l_SingleJ.SetID("筏基底板", "下部筋-#1", l_Tag.TagJ, 0);

            m_JPackages[0].JCollection.Add(l_SingleJ);
            #endregion

            #region 下筋1
            l_Tag = new PE.Format.clsTag(l_J_Down1);
            l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
            l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // This block repeats the upper horizontal bar logic for the bottom layer, using
            // J_Down1 and W_Down1.
            l_SingleJ.Name = "下部横向筋";
            if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
            else
            {
                l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_H - 2 * m_BHC, l_Tag.TagJ);
                l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_H.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
            }
                
            l_SingleJ.Rate = l_Tag.TagJ.Rate;
            l_SingleJ.Dia = l_Tag.TagJ.Dia;
            l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
            l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
            l_SingleJ.Class = m_JClass;

            if (l_W_Down1 > 0) l_SingleJ.Wffs = l_L.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_W_Down1.ToString();
            else l_SingleJ.Wffs = l_L.ToString() + "-2*" + m_BHC.ToString();

            l_X = l_L - 2 * m_BHC;
            //形状代码
            Project.clsPub.FillJCode(l_SingleJ, l_X, l_W_Down1, l_W_Down1, "Down");
            l_SingleJ.SetID("筏基底板", "下部筋-#2", l_Tag.TagJ, 0);

            m_JPackages[0].JCollection.Add(l_SingleJ);
            #endregion

            #region 上筋2
            l_Tag = new PE.Format.clsTag(l_J_Up2);
            l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
            l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // The roles swap for vertical bars: they run along H and are counted across L minus
            // two covers.
            l_SingleJ.Name = "上部纵向筋";
            if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
            else
            {
                l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_L - 2 * m_BHC, l_Tag.TagJ);
                l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_L.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
            }
                
            l_SingleJ.Rate = l_Tag.TagJ.Rate;
            l_SingleJ.Dia = l_Tag.TagJ.Dia;
            l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
            l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
            l_SingleJ.Class = m_JClass;

            if (l_W_Up2 > 0) l_SingleJ.Wffs = l_H.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_W_Up2.ToString();
            else l_SingleJ.Wffs = l_H.ToString() + "-2*" + m_BHC.ToString();

            l_X = l_H - 2 * m_BHC;

            //形状代码
            Project.clsPub.FillJCode(l_SingleJ, l_X, l_W_Up2, l_W_Up2, "Up");
            l_SingleJ.SetID("筏基底板", "上部筋-#1", l_Tag.TagJ, 0);

            m_JPackages[0].JCollection.Add(l_SingleJ);
            #endregion

            #region 下筋2
            l_Tag = new PE.Format.clsTag(l_J_Down2);
            l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
            l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // This block repeats the upper vertical bar logic for the bottom layer, using J_Down2
            // and W_Down2.
            l_SingleJ.Name = "下部纵向筋";
            if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
            else
            {
                l_SingleJ.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", l_L - 2 * m_BHC, l_Tag.TagJ);
                l_SingleJ.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1",  l_L.ToString() + "-2*" + m_BHC.ToString(), l_Tag.TagJ.JMSpace);
            }
                
            l_SingleJ.Rate = l_Tag.TagJ.Rate;
            l_SingleJ.Dia = l_Tag.TagJ.Dia;
            l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
            l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
            l_SingleJ.Class = m_JClass;

            if (l_W_Down2 > 0) l_SingleJ.Wffs = l_H.ToString() + "-2*" + m_BHC.ToString() + "+2*" + l_W_Down2.ToString();
            else l_SingleJ.Wffs = l_H.ToString() + "-2*" + m_BHC.ToString();

            l_X = l_H - 2 * m_BHC;

            //形状代码
            Project.clsPub.FillJCode(l_SingleJ, l_X, l_W_Down2, l_W_Down2, "Down");
            l_SingleJ.SetID("筏基底板", "上部筋-#2", l_Tag.TagJ, 0);

            m_JPackages[0].JCollection.Add(l_SingleJ);
            #endregion
        }
        /// <summary>
        /// 计算带缺口的筏基钢筋
        /// </summary>
        public void CaleJ_FJDB_BG()
        {
            //遍历每一个实体
            for (int l_RowIndex = 0; l_RowIndex < m_parts.Table.Rows.Count; l_RowIndex++)
            {
                //1、得到每一行构件(打包构件均匀分布到每个构件中)
                int l_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_RowIndex, "RowID"));
                // As in CaleJ_FS, each row gets a new package indexed by the row position, so
                // m_JPackages must start empty for the row and package indexes to match.
                Int32 l_Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_RowIndex, "Num"));
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(l_RowIndex, "Name"));
                m_JPackages[l_RowIndex].Num = l_Num;

                //2、得到每一行构件的信息
                //（2.1）得到基本参数信息                
                Int32 l_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "L")));
                Int32 l_W = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "W")));
                Int32 l_H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_RowIndex, "H")));

                //（2.2）得到钢筋信息
                string l_J_X1 = m_parts.GetOtherParaValue(l_RowIndex, "J_X1");
                // Each layer is described by a tag string and a leg string (W_*), both passed as
                // raw text into AddJ_FJDB.
                string l_W_X1 = m_parts.GetOtherParaValue(l_RowIndex, "W_X1");

                string l_J_X2 = m_parts.GetOtherParaValue(l_RowIndex, "J_X2");
                string l_W_X2 = m_parts.GetOtherParaValue(l_RowIndex, "W_X2");

                string l_J_Y1 = m_parts.GetOtherParaValue(l_RowIndex, "J_Y1");
                string l_W_Y1 = m_parts.GetOtherParaValue(l_RowIndex, "W_Y1");

                string l_J_Y2 = m_parts.GetOtherParaValue(l_RowIndex, "J_Y2");
                string l_W_Y2 = m_parts.GetOtherParaValue(l_RowIndex, "W_Y2");


                string l_J_LaJie = m_parts.GetOtherParaValue(l_RowIndex, "J_LaJie");//拉接筋
                string l_J_MD = m_parts.GetOtherParaValue(l_RowIndex, "J_MD");//马凳

                // CutSize lists cut-out rectangles separated by '/'. Each entry is "X1*X2" or
                // "X1*X2*N", where N defaults to 1. Entries with fewer than two '*' parts are
                // skipped in every cut loop below.
                string l_CutSize = m_parts.GetOtherParaValue(l_RowIndex, "CutSize");//切割参数
                Int32 l_X = 0;

                // Left and right crossings apply to the X-direction bars, and top and bottom
                // crossings apply to the Y-direction bars. CrossL_X and CrossL_Y go with them.
                string l_Cross_Left = m_parts.GetOtherParaValue(l_RowIndex, "Cross_Left");
                string l_Cross_Top = m_parts.GetOtherParaValue(l_RowIndex, "Cross_Top");
                string l_Cross_Right = m_parts.GetOtherParaValue(l_RowIndex, "Cross_Right");
                string l_Cross_Bottom = m_parts.GetOtherParaValue(l_RowIndex, "Cross_Bottom");
                string l_CrossL_X = m_parts.GetOtherParaValue(l_RowIndex, "CrossL_X");
                string l_CrossL_Y = m_parts.GetOtherParaValue(l_RowIndex, "CrossL_Y");
                //3、加图形添加钢筋用的信息
                Int32 l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;

                //4、计算x方向上的钢筋(横向的)
                //⑴X方向上部筋
                AddJ_FJDB(m_JPackages[l_RowIndex], "横向上部筋", l_L, l_W,  l_J_X1, l_W_X1, l_Cross_Left, l_Cross_Right, "Up", l_CrossL_X);
                // Each AddJ_FJDB call is followed at once by FillSingleID with that layer's label
                // and RowID. Keep each pair together when reordering the layers.
                m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "上部筋-#1", l_RowID);

                //⑵X方向下部筋
                l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                AddJ_FJDB(m_JPackages[l_RowIndex], "横向下部筋", l_L, l_W, l_J_X2, l_W_X2, l_Cross_Left, l_Cross_Right, "Down", l_CrossL_X);
                m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "下部筋-#1", l_RowID);

                //⑶Y方向上部筋
                l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                // The Y-direction bars swap the dimensions: they run along W and are spread across
                // L, using the top and bottom crossings.
                AddJ_FJDB(m_JPackages[l_RowIndex], "纵向上部筋", l_W, l_L, l_J_Y1, l_W_Y1, l_Cross_Top, l_Cross_Bottom, "Up", l_CrossL_Y);
                m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "上部筋-#2", l_RowID);

                //⑷Y方向下部筋
                l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                AddJ_FJDB(m_JPackages[l_RowIndex], "纵向下部筋", l_W, l_L, l_J_Y2, l_W_Y2, l_Cross_Top, l_Cross_Bottom, "Down", l_CrossL_Y);
                m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "下部筋-#2", l_RowID);


                //5、计算拉接筋'(都是直的，不存在弯钩或者其他的，只需要减一下保护层即可)
                PE.Format.clsTag l_Tag = new PE.Format.clsTag("");
                PE.Format.clsCaleInfo l_CaleInfo = new PE.Format.clsCaleInfo();
                PE.GJ.clsSingleJ l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                Int32 X1, X2; 
                if (l_J_LaJie != "")
                {
                    l_Tag = new PE.Format.clsTag(l_J_LaJie);
                    l_SingleJ = new PE.GJ.clsSingleJ(l_Tag.TagJ);
                    l_CaleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_Tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    l_SingleJ.Name = "拉筋";
                    if (l_Tag.TagJ.Num > 0) l_SingleJ.Num = l_Tag.TagJ.Num;
                    else
                    {

                        // Without an explicit count, ties form a grid: one count over L and one
                        // over W, each less two covers, multiplied together. For example, counts
                        // of 10 and 7 give 70 ties.
                        X1 = Project.clsPub.GetJNum(m_NumCalcKind+"+1", l_L - 2 * m_BHC, l_Tag.TagJ);
                        X2 = Project.clsPub.GetJNum(m_NumCalcKind+"+1", l_W - 2 * m_BHC, l_Tag.TagJ);
                        l_SingleJ.Num = X1 * X2;
                    }
                        
                    l_SingleJ.Rate = l_Tag.TagJ.Rate;
                    l_SingleJ.Dia = l_Tag.TagJ.Dia;
                    l_SingleJ.DaJKind = l_CaleInfo.JoinKind;
                    l_SingleJ.DaJLen = l_CaleInfo.JoinWffs;
                    // The "G" suffix gives ties a class distinct from the main bars.
                    l_SingleJ.Class = m_JClass + "G";

                    // The tie length comes from GetLen_rectangleGuJ using the thickness, cover and
                    // diameter. The tie is always given the straight code "001".
                    l_X = Project.clsPub.GetLen_rectangleGuJ(l_H, m_BHC, l_Tag.TagJ.Dia);
                    l_SingleJ.Code = "001|A=" + l_X.ToString();

                    //处理拉筋扣掉的数量
                    if (l_CutSize != "")
                    {
                        // Each cut subtracts its own tie grid, counted with m_NumCalcKind without
                        // "+1" and multiplied by N. For example, counts of 4 and 5 with N=2 remove
                        // 40 ties.
                        string[] l_LenArr = l_CutSize.Split('/');
                        string[] l_TempLenArr;
                        for (int l_CutIndex = 0; l_CutIndex < l_LenArr.Length; l_CutIndex++)
                        {
                            l_TempLenArr = l_LenArr[l_CutIndex].Split('*');

                            Int32 l_CutNumTemp = 1;
                            if (l_TempLenArr.Length > 2) l_CutNumTemp = Project.clsPub.ToInt(l_TempLenArr[2]);
                            if (l_TempLenArr.Length > 1)
                            {
                                X1 = Project.clsPub.ToInt(l_TempLenArr[0]);
                                X2 = Project.clsPub.ToInt(l_TempLenArr[1]);
                                l_SingleJ.Num = l_SingleJ.Num - Project.clsPub.GetJNum(m_NumCalcKind, X1, l_Tag.TagJ) * Project.clsPub.GetJNum(m_NumCalcKind, X2, l_Tag.TagJ) * l_CutNumTemp;
                            }
                        }
                    }
                    //填充单根信息
                    l_SingleJ.SetID("", "拉筋", l_Tag.TagJ, l_RowID);

                    m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);
                }

                //处理扣筋

                if (l_CutSize != "")
                {
                    // For each valid cut entry, four cut groups are added: the X bars use (X1,
                    // X2), the Y bars use the swapped (X2, X1), and each reuses its layer's tag
                    // and N.
                    string[] l_LenArr = l_CutSize.Split('/');
                    string[] l_TempLenArr;
                    for (int l_CutIndex = 0; l_CutIndex < l_LenArr.Length; l_CutIndex++)
                    {

                        l_TempLenArr = l_LenArr[l_CutIndex].Split('*');
 
                        Int32 l_CutNum_X = 1;
                        if (l_TempLenArr.Length > 2) l_CutNum_X = Project.clsPub.ToInt(l_TempLenArr[2]);                        
                        if (l_TempLenArr.Length > 1)
                        {
                            X1 = Project.clsPub.ToInt(l_TempLenArr[0]);
                            X2 = Project.clsPub.ToInt(l_TempLenArr[1]);

                            l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                            AddJ_CutDB(m_JPackages[l_RowIndex], "扣横向上部筋", X1, X2, l_J_X1, l_CutNum_X);
                            m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "扣上部筋-#1", l_RowID);
                            l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                            AddJ_CutDB(m_JPackages[l_RowIndex], "扣横向下部筋", X1, X2, l_J_X2, l_CutNum_X);
                            m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "扣下部筋-#1", l_RowID);

                            l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                            AddJ_CutDB(m_JPackages[l_RowIndex], "扣纵向上部筋", X2, X1, l_J_Y1, l_CutNum_X);
                            m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "扣上部筋-#2", l_RowID);
                            l_JTable_Len = m_JPackages[l_RowIndex].JCollection.Count;
                            AddJ_CutDB(m_JPackages[l_RowIndex], "扣纵向下部筋", X2, X1, l_J_Y2, l_CutNum_X);
                            m_JPackages[l_RowIndex].JCollection.FillSingleID("筏基底板", "扣下部筋-#2", l_RowID);

                        }

                    }
                }

                //6、马凳筋
                if (l_J_MD != "")
                {
                    //6.1得到马凳参数(L1_MaDengJ和L2_MaDengJ是PART中的参数列)
                    Int32 l_MD_Num = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Num"));
                    if (l_MD_Num == 0) l_MD_Num = 1;                    

                    // The chair takes the top X bar's diameter, or the bottom X bar's when the top
                    // is empty. If both are empty, l_Tag is still the tie tag or the empty default
                    // from step 5.
                    if (l_J_X1 != "") l_Tag = new PE.Format.clsTag(l_J_X1);
                    else if (l_J_X2 != "") l_Tag = new PE.Format.clsTag(l_J_X2);
                    Int32 l_UpDia = Project.clsPub.ROUND(l_Tag.TagJ.Dia);

                    PE.Model_J.clsMD l_MD = new PE.Model_J.clsMD();
                    l_MD.Para_BH = l_H;
                    l_MD.Para_BHC = m_BHC;
                    l_MD.Para_Kind = m_parts.GetParaValue("MD_Kind");
                    l_MD.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    l_MD.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    l_MD.Para_UpDia = l_UpDia;
                    l_MD.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));
                    // The count is MD_Num times the integer of (L/1000)*(W/1000). For example,
                    // L=6000, W=4000 and MD_Num=2 give 6*4=24, then 48.
                    int l_Temp = l_MD_Num * Project.clsPub.ToInt((l_L / 1000.0 * (l_W / 1000.0)));

                    // The count is passed to GetSingleJ and also written back to Num, so later
                    // subtractions start from this total.
                    l_SingleJ = l_MD.GetSingleJ(l_J_MD, l_Temp);
                    l_SingleJ.Num = l_Temp;

                    if (l_CutSize != "")
                    {
                        string[] l_LenArr = l_CutSize.Split('/');
                        string[] l_TempLenArr;
                        for (int l_CutIndex = 0; l_CutIndex < l_LenArr.Length; l_CutIndex++)
                        {
                            l_TempLenArr = l_LenArr[l_CutIndex].Split('*');

                            Int32 l_CutNumTemp = 1;
                            if (l_TempLenArr.Length > 2) l_CutNumTemp = Project.clsPub.ToInt(l_TempLenArr[2]);                        

                            if (l_TempLenArr.Length > 1)
                            {
                                X1 = Project.clsPub.ToInt(l_TempLenArr[0]);
                                X2 = Project.clsPub.ToInt(l_TempLenArr[1]);
                                // Cuts remove chairs by the same area rule. For example,
                                // "2000*1500*2" with MD_Num=2 removes 2*3*2=12.
                                l_SingleJ.Num = l_SingleJ.Num - l_MD_Num * Project.clsPub.ToInt(X1 / 1000.0 * (X2 / 1000.0)) * l_CutNumTemp;
                            }

                        }
                    }
       
                    // The chair is stamped with a fresh empty clsTagJ rather than a parsed bar
                    // tag.
                    l_SingleJ.SetID("筏基底板", "马凳筋", new PE.GJ.clsTagJ(), l_RowID);
                    m_JPackages[l_RowIndex].JCollection.Add(l_SingleJ);

                }
            }
        }

        /// <summary>
        /// Resolves the bar rate in the same way as CaleJ_FJDB: the part's JKind first, then the
        /// work-level JRate.
        /// </summary>
        public void CaleJ_FJDB_View()
        {
            string l_JRate = m_parts.GetParaValue("JKind");
            if (l_JRate == "")
            {
                l_JRate = m_work.WorkInfo.JRate;                
            }
        }

       /// <summary>
       /// Sums bar counts over comma-separated crossing lengths. Each entry is evaluated as an
       /// expression, entries of zero or less add nothing, and positive ones are counted over their
       /// length minus two covers. For example, "1500,0,800" with m_BHC=40 adds the counts for 1420
       /// and 720.
       /// </summary>
       public Int32  GetCrossNum(string p_CrossLen, int p_space)
       {

           string l_Temp = p_CrossLen;
           string[] l_TempArr = l_Temp.Split(',');

           int l_Num = 0;

           for (int l_I = 0; l_I < l_TempArr.Length; l_I++)
           {
               int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_TempArr[l_I]));

               if (L <= 0) l_Num = l_Num;
               else  l_Num += Project.clsPub.GetJNum(m_NumCalcKind+"+1", L - 2 * m_BHC, p_space);
           }

           return l_Num;
       }

       /// <summary>
       /// Adds the evaluated comma-separated lengths with no cover deduction and no filtering. For
       /// example, "1500,800" returns 2300, and a negative entry lowers the total.
       /// </summary>
       public Int32 GetCrossLen(string p_CrossLen)
       {
           Int32 l_Len = 0;
           string l_Temp = p_CrossLen;
           string[] l_TempArr = l_Temp.Split(',');
           for (int l_I = 0; l_I < l_TempArr.Length; l_I++)
           {
               l_Len += Project.clsPub.ToInt(Project.clsPub.CalExpression(l_TempArr[l_I]));
           }
           return l_Len;
       }
       #endregion
    }
}
