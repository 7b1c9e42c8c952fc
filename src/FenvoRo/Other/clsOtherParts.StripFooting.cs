/*
 * Builds rebar entries for strip footings and adds them to packages from m_JPackages or to a
 * package the caller passes in. CaleJ_WLTJ and CaleJ_YLTJ read each row of m_parts.Table and
 * create one package per row. They add a main bar from GetSingleJ_TJ_ZJ and a distribution bar
 * from GetSingleJ_TJ_FBJ, then hand the remaining bars to CaleJ_QL or CaleJ_JCL. The GetCrossLen_*
 * helpers and GetCrossNodeCount all parse the same cross string: items split by '/' with an
 * optional '*count', summed into one length or count. Results depend on shared fields such as
 * m_BHC, m_NumCalcKind, m_JClass, m_BH and m_parts.
 */
using System;
using PE.Parts;
using PE.GJ;
using Project;

namespace FenvoRo.Other
{
    public partial class clsOtherParts
    {
        /// <summary>
        /// 添加附加吊筋
        /// </summary>
        /// <param name="p_JPackage"></param>
        /// <param name="p_name"></param>
        /// <param name="p_L"></param>
        /// <param name="p_Lf"></param>
        /// <param name="p_J"></param>
        /// <param name="p_WZ"></param>
        /// <param name="p_Cross_Left"></param>
        /// <param name="p_Cross_Right"></param>
        /// <param name="p_Place"></param>
        /// <param name="p_CrossL"></param>
        public void AddJ_FJDB(clsJPackage p_JPackage, string p_name, int p_L, int p_Lf, string p_J, string p_WZ, string p_Cross_Left, string p_Cross_Right, string p_Place, string p_CrossL)
        {
            // The parameter list holds one entry, d, set to the bar diameter, so that p_WZ can be
            // an expression in d such as "10*d" when it is evaluated into WZ below.
            System.Collections.ArrayList basePara = new System.Collections.ArrayList();
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);

            PE.Para.clsBasePara para = new PE.Para.clsBasePara();
            para.Name = "d";
            para.Value = ((PE.GJ.clsJ)tag.TagJ).Dia.ToString();
            basePara.Add(para);

            int len = 0;
            int WZ = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(basePara, p_WZ)));


            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            // A part-level JKind value takes priority; when it is empty, the work's JRate is used
            // for the joint and anchorage lookup instead.
            string l_JKind = m_parts.GetParaValue("JKind");
            if (l_JKind == "") l_JKind = m_parts.Work.WorkInfo.JRate;
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, l_JKind, m_BH, m_CoeMao, m_CoeDaJ);
            int num = 0;
            string wffs = "";
            int crossLen = 0;
            // Without a cross string, crossLen stays 0 and the counting span is just p_Lf minus
            // cover at both ends.
            if (p_CrossL != "")
            {
                crossLen = Project.clsCaleJ.GetCrossLen(p_CrossL);
            }
            // A count given explicitly on the tag wins over any spacing-based count, and wffs then
            // stays empty.
            if (((PE.GJ.clsJ)tag.TagJ).Num > 0) num = ((PE.GJ.clsJ)tag.TagJ).Num;
            else
            {
                // The total count is worked out over p_Lf less two covers and less the crossing
                // widths. The cross groups below are taken out of this total, and whatever is left
                // becomes the final entry.
                num =Project.clsPub.GetJNum(m_NumCalcKind + "+1", p_Lf - 2 * m_BHC - crossLen, tag.TagJ);
                wffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", p_Lf.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                // When crossings exist, the count formula is rebuilt to show the crossing width.
                // Each crossing node adds one bar, e.g. a cross string "A*2/B" adds 2+1 = 3 to
                // both num and the formula.
                if (crossLen > 0)
                {
                    wffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", p_Lf.ToString() + "-" + crossLen.ToString() + "-2*" + m_BHC.ToString(), tag.TagJ.JMSpace);
                    int nodenum = Project.clsCaleJ.GetCrossNodeCount(p_CrossL);
                    num += nodenum;
                    wffs = wffs + "+" + nodenum;
                }
            }

           
            // The counts for bars on the left and right crossings decide the groups below; both
            // sides, one side, or neither.
            int leftNum = GetCrossNum(p_Cross_Left, tag.TagJ.JMSpace);
            int rightNum = GetCrossNum(p_Cross_Right, tag.TagJ.JMSpace);
            // With crossings on both sides, min(left,right) bars span the full p_L, and the
            // difference gets a one-sided length. For example, left 3 and right 5 gives 3 bars of
            // length p_L, 2 bars of p_L-m_BHC, and num drops by 5, with "-3-2" added to wffs.
            if (leftNum > 0 && rightNum > 0)
            {
                int sameNum = Project.clsPub.Min(leftNum, rightNum);
                s = new PE.GJ.clsSingleJ(tag.TagJ);
                s.Name = p_name;
                s.Num = sameNum;				
			    s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
			    s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
                s.DaJKind = caleInfo.JoinKind;
                s.DaJLen = caleInfo.JoinWffs;
                s.Class = m_JClass;
                s.Wffs = p_L.ToString();
                s.Code = Project.clsPub.GetJCode("000", p_L);
                p_JPackage.JCollection.Add(s);
                // num is reduced even when sameNum is 0, but the formula only shows the
                // subtraction when it is non-zero, so no "-0" appears.
                num -= sameNum;
                if (sameNum > 0)
                {
                    wffs = wffs + "-" + sameNum.ToString();
                }

                //剩下-同的
                int residueNum = Project.clsPub.Max(leftNum, rightNum) - Project.clsPub.Min(leftNum, rightNum);

                if (residueNum > 0)
                {

                    s = new PE.GJ.clsSingleJ(tag.TagJ);
                    s.Name = p_name;
                    s.Num = residueNum;
                    s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
                    s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
                    s.DaJKind = caleInfo.JoinKind;
                    s.DaJLen = caleInfo.JoinWffs;
                    s.Class = m_JClass;
                    // With p_L=1200, m_BHC=40 and p_WZ="10*d", the formula is "1200-40+10*d",
                    // while len is 1160 and WZ carries the evaluated extension separately into the
                    // code.
                    s.Wffs = WZ > 0 ? p_L.ToString() + "-" + m_BHC.ToString() + "+" + p_WZ : p_L.ToString() + "-" + m_BHC.ToString();
                   len =p_L - m_BHC;
                    if (App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1)//冷扎光圆吊筋
                    {
                        if (p_Place == "Up")
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("126", len, WZ);
                        else
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("127", len,WZ);
                    }
                    else
                    {
                        if (p_Place == "Up")
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("115", len, WZ);
                        else
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("116", len, WZ);
                    }
                    // This check runs after the code was chosen by rate and p_Place. When WZ is
                    // not positive it replaces that code with "003" or "000", so the Up/Down
                    // choice only holds when WZ > 0.
                    if (WZ <= 0)
                        ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode(App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1 ? "003" : "000", len, WZ);
                    p_JPackage.JCollection.Add(s);
                    num -= residueNum;
                    wffs = wffs + "-" + residueNum.ToString();
                }
            }
            else if (leftNum > 0 || rightNum > 0)
            {
                //只有一边有
                int residueNum = Project.clsPub.Max(leftNum, rightNum);
                // Only one side has crossings, so all of that side's bars get the one-sided length
                // p_L-m_BHC, plus p_WZ when WZ > 0.
                s = new PE.GJ.clsSingleJ(tag.TagJ);
                s.Name = p_name;
                s.Num = residueNum;
                s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
                s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
                s.DaJKind = caleInfo.JoinKind;
                s.DaJLen = caleInfo.JoinWffs;
                s.Class = m_JClass;
                len = p_L  - m_BHC;
                // The code depends on WZ first, then on the rate and p_Place. The four codes with
                // WZ apply only when WZ > 0; otherwise "003" or "000" is chosen by rate alone.
                if (WZ >0)
                {
                    s.Wffs = p_L.ToString()  + "-" + m_BHC.ToString() + "+" + p_WZ;
                    if (App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1)//冷扎光圆吊筋
                    {
                        if (p_Place == "Up")
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("126", len, WZ);
                        else
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("127", len, WZ);
                    }
                    else
                    {
                        if (p_Place == "Up")
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("115", len, WZ);
                        else
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("116", len, WZ);
                    }
                }
                else
                {
                    
                        s.Wffs =  p_L.ToString() + "-" + m_BHC.ToString();
                        if (App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1)
                        {
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("003", len, WZ);
                        }
                        else
                        {
                            ((PE.GJ.clsJ)s).Code = Project.clsPub.GetJCode("000", len, WZ);
                        }                   
                   
                }
                   
                p_JPackage.JCollection.Add(s);
                // num is reduced unconditionally, but the formula only records a non-zero
                // subtraction.
                num -= residueNum;
                if (residueNum > 0)
                {
                    wffs = wffs + "-" + residueNum.ToString();
                }
            }

            

            // Bars not taken by any crossing group form the last entry. If the crossing groups use
            // up or exceed the total, num is not positive and nothing more is added.
            if (num > 0)
            {
                s = new PE.GJ.clsSingleJ(tag.TagJ);
                s.Name = p_name;
                s.Num = num;
                // Only this remainder entry carries the count formula, which now includes the
                // crossing node additions and every group subtraction made above.
                s.NumWffs = wffs;
                s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
                s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
                s.DaJKind = caleInfo.JoinKind;
                s.DaJLen = caleInfo.JoinWffs;
                s.Class = m_JClass;

               
               // Both ends lose cover and both gain p_WZ, e.g. p_L=1200, m_BHC=40 gives length
               // 1120 and formula "1200-2*40+2*10*d".
               if (WZ >0)
                    s.Wffs = p_L.ToString() + "-2*" + m_BHC.ToString() + "+2*" + p_WZ;
                else
                    s.Wffs = p_L.ToString() + "-2*" + m_BHC.ToString();

                len = p_L - 2 * m_BHC;
                // WZ is passed for both ends, and the shape code comes from FillJCode using len
                // and p_Place instead of being chosen inline as in the groups above.
                Project.clsPub.FillJCode(s, len, WZ, WZ, p_Place);


                p_JPackage.JCollection.Add(s);
            }        
        }

        /// <summary>
        /// 添加切断的钢筋
        /// </summary>
        /// <param name="p_JPackage">钢筋包</param>
        /// <param name="p_name">钢筋名称</param>
        /// <param name="p_L">切断长度</param>
        /// <param name="p_Lf"></param>
        /// <param name="p_J">对象钢筋名称</param>
        /// <param name="p_num">个数</param>
        public void AddJ_CutDB(clsJPackage p_JPackage, string p_name, int p_L, int p_Lf, string p_J, int p_num)
        {
            // The entry is stored with a negated length, so p_L=500 gives Wffs "-500" and code
            // "000" with -500.
            int len = p_L * -1;
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            int num;
            // Unlike the other counts in this file, the spacing count here uses m_NumCalcKind
            // without "+1".
            if (((PE.GJ.clsJ)tag.TagJ).Num > 0) num = ((PE.GJ.clsJ)tag.TagJ).Num;
            else num = Project.clsPub.GetJNum(m_NumCalcKind, p_Lf, tag.TagJ);
            s.Name = p_name;
            // The per-position count is multiplied by p_num, e.g. 8 bars × 2 gives 16.
            s.Num =num * p_num;
            s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
            s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
            s.DaJKind = caleInfo.JoinKind;
            s.DaJLen = caleInfo.JoinWffs;
            s.Class = m_JClass;
            s.Wffs = len.ToString();
            s.Code = Project.clsPub.GetJCode("000", len);
            p_JPackage.JCollection.Add(s);
        }       

        #region 条基/框基

        /// <summary>
        /// 计算墙/柱条形基础主筋/分布筋/加强筋
        /// </summary>
        public void CaleJ_WLTJ()
        {
            // m_JPackages[i] names the package just added only if the collection was empty before
            // the loop; otherwise rows and packages would not line up.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
                // Each field below is evaluated as an expression, except Num and the J* tags, so a
                // cell may hold arithmetic such as "1000+200".
                m_JPackages[i].Num = num;
                int w1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W1")));
                int w2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W2")));
                int l = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                int kd = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "KD")));
                int b = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                int h = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                int fbc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "FBC")));
                string fj1 = m_parts.GetOtherParaValue(i, "J1");
                string fj2 = m_parts.GetOtherParaValue(i, "J2");
                string fj3 = m_parts.GetOtherParaValue(i, "J3");
                string fj4 = m_parts.GetOtherParaValue(i, "J4");
                

                int t = 0;
                PE.GJ.clsSingleJ s;
                // A positive FBC overrides the main-bar counting span. Otherwise the span is
                // l+w1+w2 less two covers, e.g. 6000+500+500-80 = 6920 with m_BHC=40.
                if (fbc > 0) t = fbc;
                else t = l + w1 + w2 - 2 * m_BHC;
                // The main bar's length is taken from the width kd, and its count from the span t.
                s = GetSingleJ_TJ_ZJ(kd, fj1, t);
                m_JPackages[i].JCollection.Add(s);

                // The distribution bar runs the reverse way: its length is l+w1+w2 less covers,
                // and its count is taken over kd less two covers.
                s = GetSingleJ_TJ_FBJ(l, w1, w2, fj2, kd - 2 * m_BHC);
                m_JPackages[i].JCollection.Add(s);

                // Bars from J3 and J4 are added to the same package by CaleJ_QL, using b, h and l.
                CaleJ_QL(m_JPackages[i], b, h, l, fj3, fj4);

            }
        }

        /// <summary>
        /// 计算独立条形基础主筋/箍筋/加强筋
        /// </summary>
        public void CaleJ_YLTJ()
        {
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
                m_JPackages[i].Num = num;
                int w1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W1")));
                int w2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "W2")));
                int l = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                int kd = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "KD")));
                int b = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                int h = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                int fbc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "FBC")));
                // B1 to B4 are read as plain integers and not evaluated as expressions, unlike the
                // dimensions above.
                int b1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int b2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                int b3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B3"));
                int b4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B4"));
                string fj1 = m_parts.GetOtherParaValue(i, "J1");
                string fj2 = m_parts.GetOtherParaValue(i, "J2");
                string fj3 = m_parts.GetOtherParaValue(i, "J_Top");
                string fj4 = m_parts.GetOtherParaValue(i, "J_Yao");
                string fj5 = m_parts.GetOtherParaValue(i, "J_Down");
                string fj6 = m_parts.GetOtherParaValue(i, "J_Gu");
                string fj7 = m_parts.GetOtherParaValue(i, "J_LaJie");

                int t = 0;
                PE.GJ.clsSingleJ s;
                if (fbc > 0) t = fbc;
                else t = l + w1 + w2 - 2 * m_BHC;
                s = GetSingleJ_TJ_ZJ(kd, fj1, t);
                m_JPackages[i].JCollection.Add(s);
                // SFY is read at part level, so it applies to every row. When it does not equal
                // "是", the width b is also taken off the distribution-bar counting span, e.g.
                // kd=2000, m_BHC=40, b=400 gives 1520 instead of 1920.
                if (m_parts.GetParaValue("SFY") == "是")
                {
                    s = GetSingleJ_TJ_FBJ(l, w1, w2, fj2, kd - 2 * m_BHC);
                    m_JPackages[i].JCollection.Add(s);
                }
                else
                {
                    s = GetSingleJ_TJ_FBJ(l, w1, w2, fj2, kd - 2 * m_BHC-b);
                    m_JPackages[i].JCollection.Add(s);
                }

                // CaleJ_JCL gets J_Top, J_Down, J_Yao, J_Gu and J_LaJie in that order (top, down,
                // then middle). Both end labels are the same and the cross string is empty.
                CaleJ_JCL(m_JPackages[i], b, h, l, b1, b2, b3, b4, fj3, fj5, fj4, fj6, fj7, "独立端", "独立端", "");

            }
        }
      
        /// <summary>
        /// 获取条形基础主筋
        /// </summary>
        /// <param name="p_W"></param>
        /// <param name="p_J"></param>
        /// <param name="p_Lf"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_TJ_ZJ(int p_W, string p_J, int p_Lf)
        {
            // L_Spacing is the width threshold above which the length is scaled by Coe_Spacing;
            // both are read at part level.
            int lspacing = Project.clsPub.ToInt(m_parts.GetParaValue("L_Spacing"));
            double cspacing = Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_Spacing"));
            int len = 0;
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            s.Name = "条基主筋";
            // An explicit count on the tag is used as is and leaves NumWffs unset; otherwise the
            // count and its formula come from the span p_Lf.
            if (((PE.GJ.clsJ)tag.TagJ).Num > 0) s.Num= ((PE.GJ.clsJ)tag.TagJ).Num;
            else 
            {
                 s.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", p_Lf, tag.TagJ);
                s.NumWffs = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", p_Lf.ToString(), tag.TagJ.JMSpace);
            }

            s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
            s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
            s.DaJKind = caleInfo.JoinKind;
            s.DaJLen = caleInfo.JoinWffs;
            s.Class = m_JClass;

            // A length given on the tag overrides any width-based calculation.
            if (tag.TagJ.Len > 0)
            {
                s.Wffs = tag.TagJ.Len.ToString();
                len = tag.TagJ.Len;
            }
            else
            {
                // Only a width strictly greater than L_Spacing is scaled. For example, W=3000,
                // m_BHC=40, L_Spacing=2500 and Coe_Spacing=0.9 give (3000-80)*0.9 = 2628, while
                // W=2500 gives 2420 unscaled.
                if (p_W > lspacing)
                {
                    s.Wffs = "(" + p_W.ToString() + "-2*" + m_BHC.ToString() + ")*" + cspacing.ToString();
                    len = Project.clsPub.ROUND((p_W - 2 * m_BHC) * cspacing);
                }
                else
                {
                    s.Wffs = p_W.ToString() + "-2*" + m_BHC.ToString();
                    len = p_W - 2 * m_BHC;
                }

            }


            // The code string joins the shape number with its A length, e.g. "000|A=2628"; only
            // the shape number depends on the rate.
            if (App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1)//冷扎光圆不需要加弯钩
                ((PE.GJ.clsJ)s).Code = "001|A=" + len.ToString();
            else
                ((PE.GJ.clsJ)s).Code = "000|A=" + len.ToString(); 

            return s;



            
        }

        /// <summary>
        /// 获取条基横向筋在条基中对应的长度
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public int GetCrossLen_J(string p_Cross)
        {
            // An empty string gives 0. Otherwise each '/' item is a tag or a number, with an
            // optional '*count'. Tags that match an ico add B_J times the count, and other items
            // add their integer value, e.g. "A*2/300" with A's B_J=250 gives 500+300 = 800.
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                // Only an item with exactly one '*' is split; an item like "A*2*3" keeps num 1 and
                // is looked up whole.
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                if (ico != null)
                    sumLen += Project.clsPub.ToInt(ico.GetParaValue("B_J")) * num;
                else sumLen += Project.clsPub.ToInt(tagValue) * num;

            }
            return sumLen;
        }

       /// <summary>
        /// 获取条基横向筋在条基中对应的长度
       /// </summary>
       /// <param name="p_Cross"></param>
        /// <returns></returns>
        public int GetCrossLen_J_Up(string p_Cross)
        {
            // Parses the same way as GetCrossLen_J, but reads the ico's B1_J value instead of B_J;
            // non-ico items still add their integer value.
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                if (ico != null)
                    sumLen += Project.clsPub.ToInt(ico.GetParaValue("B1_J")) * num;
                else sumLen += Project.clsPub.ToInt(tagValue) * num;

            }
            return sumLen;
        }

        /// <summary>
        /// Numeric items add their value times the count. An item that converts to 0 is treated as
        /// a name and looked up through clsCakeDJs in the work's save path, which is rebuilt for
        /// each such item. For example, "250*2/X" adds 500 plus X's width.
        /// </summary>
        public int GetCrossLen_DJ(string p_Cross)
        {
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                int width = Project.clsPub.ToInt(tagValue);

                // A literal "0" also reaches the lookup, because only the converted value is
                // tested.
                if (width == 0)
                {
                    clsCakeDJs cakeDJs = new clsCakeDJs(m_work.SavePath);
                    width = cakeDJs.GetWidth(tagValue);
                }


                sumLen += width * num;
            }
            return sumLen;
        }

        /// <summary>
        /// Counts the crossing nodes by summing the '*count' of each '/' item, with 1 for items
        /// without a count, e.g. "A*2/B" gives 3; an empty string gives 0.
        /// </summary>
        public int GetCrossNodeCount(string p_Cross)
        {
            int sumNodeNum = 0;
            if (p_Cross == "")
                sumNodeNum = 0;
            else
            {
                string[] crosses = p_Cross.Split('/');
               
                for (int i = 0; i < crosses.Length; i++)
                {
                    string tagValue = crosses[i];
                    int num = 1;
                    string[] tagValues = crosses[i].Split('*');
                    if (tagValues.Length == 2)
                    {
                        tagValue = tagValues[0];
                        num = Project.clsPub.ToInt(tagValues[1]);
                    }
                    sumNodeNum += num;
                   
                }
            }
            return sumNodeNum;
        }


        /// <summary>
        /// Only items that match an ico contribute: B_JL plus 100, times the count, e.g. B_JL=300
        /// with "*2" adds 800. Unmatched items add nothing.
        /// </summary>
        public int GetCrossLen_JL(string p_Cross)
        {
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                if (ico != null)
                    sumLen += (Project.clsPub.ToInt(ico.GetParaValue("B_JL")) + 100) * num;
            }
            return sumLen;
        }

        /// <summary>
        /// 获取横向筋在条带中对应的长度
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
      
        public int GetCrossLen_QL(string p_Cross)
        {
            // Only items that match an ico contribute, each adding B_QL plus 100 times its count;
            // numeric items without an ico add nothing here.
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                if (ico != null)
                    sumLen += (Project.clsPub.ToInt(ico.GetParaValue("B_QL")) +100) * num;
            }

            return sumLen;
        }

        /// <summary>
        /// 获取横向筋在条带中对应的长度(宽内筋)
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public int GetCrossLen_QL_WN(string p_Cross)
        {
            // Same as GetCrossLen_QL but without the extra 100 per crossing, so B_QL=300 with "*2"
            // adds 600.
            if (p_Cross == "") return 0;

            string[] crosses = p_Cross.Split('/');
            int sumLen = 0;
            for (int i = 0; i < crosses.Length; i++)
            {
                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                if (ico != null)
                    sumLen += Project.clsPub.ToInt(ico.GetParaValue("B_QL")) * num;
            }

            return sumLen;
        }


        /// <summary>
        /// 获取条形基础分布筋
        /// </summary>
        /// <param name="p_L"></param>
        /// <param name="p_A1"></param>
        /// <param name="p_A4"></param>
        /// <param name="p_J"></param>
        /// <param name="p_Lf"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_TJ_FBJ(int p_L, int p_A1, int p_A4, string p_J, int p_Lf)
        {
            // p_Lf is the counting span; p_L, p_A1 and p_A4 together give the bar length.
            int len = 0;
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            s.Name = "分布筋";
            // Here the count is computed from JMSpace rather than the whole tag, and NumWffs is
            // not set.
            if (((PE.GJ.clsJ)tag.TagJ).Num > 0) s.Num = ((PE.GJ.clsJ)tag.TagJ).Num;
            else  s.Num = Project.clsPub.GetJNum(m_NumCalcKind + "+1", p_Lf, tag.TagJ.JMSpace);
            s.Rate = ((PE.GJ.clsJ)tag.TagJ).Rate;
            s.Dia = ((PE.GJ.clsJ)tag.TagJ).Dia;
            s.DaJKind = caleInfo.JoinKind;
            s.DaJLen = caleInfo.JoinWffs; 
            s.Class = m_JClass;
            // With p_L=6000, p_A1=p_A4=500 and m_BHC=40, the length is 6920 and the formula is
            // "6000+500+500-2*40".
            s.Wffs = p_L.ToString() + "+" + p_A1.ToString() + "+" + p_A4.ToString() + "-2*" + m_BHC.ToString();
            len = p_L + p_A1 + p_A4 - 2 * m_BHC;

            // Only this helper also sets s.Len; the main-bar helper leaves it to the code string.
            s.Len = (double)len;                    

            if (App.clsFunction.GetJRate(((PE.GJ.clsJ)s).Rate) == 1)//冷扎光圆不需要加弯钩
                ((PE.GJ.clsJ)s).Code = "001|A=" + len.ToString();
            else
                ((PE.GJ.clsJ)s).Code = "000|A=" + len.ToString();

            return s;


        }

        /// <summary>
        /// Returns an extra length for one crossing of width p_W. When FBJMoreLen_L is empty, the
        /// anchorage length from the joint info is used. Otherwise the expression is evaluated with
        /// d set to the diameter and B set to p_W.
        /// </summary>
        private int GetFBJMoreLen_L(string p_J, int p_W)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            string wffs = m_parts.GetParaValue("FBJMoreLen_L");
            int len = 0;
            if (wffs == "")
            {
                wffs = caleInfo.MaoWffs;
                len = caleInfo.MaoLen;
            }
            else
            {
                System.Collections.ArrayList basePara = new System.Collections.ArrayList();

                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = ((PE.GJ.clsJ)tag.TagJ).Dia.ToString();
                basePara.Add(para);

                para = new PE.Para.clsBasePara();
                para.Name = "B";
                para.Value = p_W.ToString();
                basePara.Add(para);

                len = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(basePara, wffs)));

                // An expression of exactly "B" is replaced by p_W less one cover, e.g. 400-40 =
                // 360, instead of the plain evaluated width.
                if (wffs == "B")
                {
                    len = p_W - m_BHC;
                }
            }
            return len;
        }

        /// <summary>
        /// Same as GetFBJMoreLen_L but reads the FBJMoreLen parameter; GetCrossFBJMoreLen uses this
        /// version for each crossing.
        /// </summary>
        private int GetFBJMoreLen_T(string p_J, int p_W)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            PE.GJ.clsSingleJ s = new PE.GJ.clsSingleJ(tag.TagJ);
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            string wffs = m_parts.GetParaValue("FBJMoreLen");
            int len = 0;
            if (wffs == "")
            {
                wffs = caleInfo.MaoWffs;
                len = caleInfo.MaoLen;
            }
            else
            {
                System.Collections.ArrayList basePara = new System.Collections.ArrayList();

                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = ((PE.GJ.clsJ)tag.TagJ).Dia.ToString();
                basePara.Add(para);

                para = new PE.Para.clsBasePara();
                para.Name = "B";
                para.Value = p_W.ToString();
                basePara.Add(para);

                len = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(basePara, wffs)));

                if (wffs == "B")
                {
                    len = p_W - m_BHC;
                }
            }
            return len;
        }


        /// <summary>
        /// For each crossing, the width comes from the ico's B_J or the item's number, and the
        /// extra length from GetFBJMoreLen_T. Each crossing then adds that amount twice, capped at
        /// its width, times its count.
        /// </summary>
        private int GetCrossFBJMoreLen(string p_J, string p_Cross)
        {
            if (p_Cross == "") return 0;

            int lenMore = 0;
            string[] crosses = p_Cross.Split('/');
            for (int i = 0; i < crosses.Length; i++)
            {

                string tagValue = crosses[i];
                int num = 1;
                string[] tagValues = crosses[i].Split('*');
                if (tagValues.Length == 2)
                {
                    tagValue = tagValues[0];
                    num = Project.clsPub.ToInt(tagValues[1]);
                }

                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, tagValue);
                int w = 0;
                if (ico != null)
                    w = Project.clsPub.ToInt(ico.GetParaValue("B_J"));
                else w = Project.clsPub.ToInt(tagValue);

                int thisLen =  GetFBJMoreLen_T(p_J, w);

                // For example, with w=300, an extra of 200 doubles to 400, which is at least 300,
                // so 300 is used; an extra of 120 gives 240.
                if (thisLen * 2 >= w) thisLen = w;
                else thisLen *= 2;

                // The count multiplies the capped value, so "A*2" with a capped 300 adds 600.
                lenMore += thisLen* num;

            }
            return lenMore;
         
        }

        #endregion
    }
}
