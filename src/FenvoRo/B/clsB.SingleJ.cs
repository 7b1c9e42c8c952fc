/*
 * Turns slab reinforcement input into bar records. Each AddSingleJ_* method parses a bar tag
 * string, makes one clsSingleJ per tagged bar through GetSingleJ_Tag, and works out its length, a
 * readable length formula (Wffs) and a shape code from the segment lengths. It then sets the count
 * through SetJNum, stamps m_JClass and appends the bar to the given package's JCollection. The
 * methods share the cover m_BHC, the part parameters in m_parts and the count mode NumCalcKind.
 * CaleSingleB_2 reads one bent-up slab's parameters and feeds them to these methods, with the
 * bent-up bars going through AddSingleJ_WQ into AddSingleJ_WZ.
 */
using System;
using System.Collections;
using Project;

namespace FenvoRo.B
{
    public partial class clsB
    {
        #region 单根钢筋(底筋、面筋、分布筋、负筋、弯折筋、温度筋)
        //b_底筋 基本式: p_lenKind "1" 梁外侧-2*保护层(p_L为外侧长), "2" 中心线, "3" 净长+2*锚固(p_L为净长, 锚固取Mao_DiJin)
        public void AddSingleJ_DiJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                    string p_lenKind, int p_num, string p_tagStr, int p_L, string p_Lf)
        {
            // A tag may carry several bar specs; each one in TagJList becomes its own record, and
            // an empty list adds nothing.
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                // Kind "1" takes the cover off both ends of the outer length, e.g. p_L 3000 with
                // m_BHC 15 gives Len 2970 and Wffs "3000-2*15".
                if (p_lenKind == "1")
                {
                    tempJ.Len = p_L - 2 * m_BHC;
                    tempJ.Wffs = p_L.ToString() + "-2*" + m_BHC.ToString();
                }
                else if (p_lenKind == "3")
                {
                    // Kind "3" evaluates the Mao_DiJin expression with d replaced by this bar's
                    // diameter; if it read "5*d" for a 10 bar, Len_Mao would be 50 and Len p_L +
                    // 100.
                    ArrayList swapList = new ArrayList();
                    PE.Para.clsBasePara temP = new PE.Para.clsBasePara();
                    temP.Name = "d";
                    temP.Value = tag.TagJList[i].Dia.ToString();
                    swapList.Add(temP);
                    int Len_Mao = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(swapList, this.m_parts.GetParaValue("Mao_DiJin"))));
                    tempJ.Len = p_L + 2 * Len_Mao;
                    tempJ.Wffs = p_L.ToString() + "+2*" + Len_Mao.ToString();
                }
                else
                {
                    // Any other kind, "2" included, takes p_L as the length unchanged.
                    tempJ.Len = p_L;
                    tempJ.Wffs = p_L.ToString();
                }
                // When the tag gives no bar count, the count comes from the spacing over p_Lf
                // using the slab-wide NumCalcKind.
                this.SetJNum(tempJ, tag.TagJList[i], p_num, p_Lf, NumCalcKind);
                //计算钢筋角度
                if (App.clsFunction.GetJRate(tempJ.Rate) == 1)
                    tempJ.Code = "001|A=" + tempJ.Len.ToString();
                else
                    tempJ.Code = "000|A=" + tempJ.Len.ToString();
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
        //b_底筋 无边板加长; "4" 压梁三分之二: 净跨两端各伸入支座宽的2/3
        public void AddSingleJ_DiJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                    string p_lenKind, int p_num, string p_tagStr, int p_L, string p_Lf,
                                    int p_A1, int p_A2, int p_A3, int p_A4)
        {
            // Kind "4": A2 and A3 come off p_L, and two thirds of A1+A2 and of A3+A4 go back on,
            // rounded; with p_L 3000 and widths 100/150/150/100 that is 3000-300+167+167 = 3034,
            // passed on as kind "2" so it is used as is. Other kinds are forwarded with two zeros
            // placed ahead of the four widths.
            if (p_lenKind == "4")
                this.AddSingleJ_DiJin(p_JPackage, p_JName, "2", p_num, p_tagStr,
                    p_L - p_A2 - p_A3 + clsPub.ROUND((p_A1 + p_A2) * 2.0 / 3) + clsPub.ROUND((p_A3 + p_A4) * 2.0 / 3), p_Lf);
            else
                this.AddSingleJ_DiJin(p_JPackage, p_JName, p_lenKind, p_num, p_tagStr, p_L, p_Lf, 0, 0, p_A1, p_A2, p_A3, p_A4);
        }
        /// <summary>
        /// 面筋两端锚入支座(p_L为两支座外侧间长, p_LW1/p_LW2为两端支座宽)
        /// </summary>
        public void AddSingleJ_MianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
            int p_num, string p_tagStr, int p_L, string p_Lf, int p_H1, int p_H2, int p_LW1, int p_LW2, string p_docCaleKind)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int k = 0; k < tag.TagJList.Count; k++)
            {
                PE.GJ.clsSingleJ tmpJ = this.GetSingleJ_Tag(tag.TagJList[k], p_JName);
                // The straight run is the outer-to-outer length less cover at both ends; B and C
                // are the anchors into the two supports, from each support's width, height and the
                // calculation kind.
                int A = p_L - 2 * m_BHC;
                int B = this.GetMaoLenInL(tag.TagJList[k], p_LW1, p_H1, p_docCaleKind);
                int C = this.GetMaoLenInL(tag.TagJList[k], p_LW2, p_H2, p_docCaleKind);
                tmpJ.Len = A + B + C;
                tmpJ.Wffs = p_L.ToString() + "-2*" + m_BHC.ToString() + "+" + B.ToString() + "+" + C.ToString();
                // With no anchor at either end the bar is straight and gets the plain code;
                // otherwise code "210" takes the three segments. Example: p_L 4000, cover 15, B =
                // C = 150 gives Len 3970 + 300 = 4270.
                if (B == 0 && C == 0)
                    tmpJ.Code = clsCaleJ.GetJCode_Orth(tmpJ.Rate, A);
                else
                    tmpJ.Code = clsPub.GetJCode("210", A, B, C);
                this.SetJNum(tmpJ, tag.TagJList[k], p_num, p_Lf, NumCalcKind);
                tmpJ.Class = this.m_JClass;
                p_JPackage.JCollection.Add(tmpJ);
            }
        }
        /// <summary>
        /// 面筋一端锚入支座(宽p_LW, 高p_H1), 另一端伸入板内弯折(板厚p_H2-2*保护层)
        /// </summary>
        public void AddSingleJ_MianJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
            int p_num, string p_tagStr, int p_L, string p_Lf, int p_H1, int p_H2, int p_LW, string p_docCaleKind)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int k = 0; k < tag.TagJList.Count; k++)
            {
                PE.GJ.clsSingleJ tmpJ = this.GetSingleJ_Tag(tag.TagJList[k], p_JName);
                // Only the supported end reaches an outer face, so cover comes off once; the free
                // end drops by the slab thickness less two covers, e.g. p_H2 120 and cover 15 give
                // C 90.
                int A = p_L - m_BHC;
                int B = this.GetMaoLenInL(tag.TagJList[k], p_LW, p_H1, p_docCaleKind);
                int C = p_H2 - 2 * m_BHC;
                tmpJ.Len = A + B + C;
                tmpJ.Wffs = p_L.ToString() + "-" + m_BHC.ToString() + "+" + B.ToString() + "+" + p_H2.ToString() + "-2*" + m_BHC.ToString();
                // Without an anchor the shape has two segments and uses code "117" with A and C.
                if (B > 0)
                    tmpJ.Code = clsPub.GetJCode("210", A, B, C);
                else
                    tmpJ.Code = clsPub.GetJCode("117", A, C);
                this.SetJNum(tmpJ, tag.TagJList[k], p_num, p_Lf, NumCalcKind);
                tmpJ.Class = this.m_JClass;
                p_JPackage.JCollection.Add(tmpJ);
            }
        }
        //分布筋: 长p_L, 在p_Lf(算式)范围内按间距布置
        public void AddSingleJ_FenBuJin(PE.GJ.clsJPackage p_JPackage, string p_JName, int p_num, string p_tagStr, int p_L, string p_Lf)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ singleJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                singleJ.Len = p_L;
                singleJ.Wffs = p_L.ToString();
                singleJ.Code = clsCaleJ.GetJCode_Orth(singleJ.Rate, p_L);
                // Distribution bars count with their own mode from GetNumCalcKind_FBJ rather than
                // NumCalcKind directly.
                this.SetJNum(singleJ, tag.TagJList[i], p_num, p_Lf, this.GetNumCalcKind_FBJ());
                //长度小于0，则个数置为0
                if (p_L < 0) singleJ.Num = 0;
                singleJ.Class = this.m_JClass;
                p_JPackage.JCollection.Add(singleJ);
            }
        }
        //分布筋: 长p_L两端各加搭接DaJ_FenBuJin, 在p_Lf范围内按间距布置
        public void AddSingleJ_FenBuJin_WithDaJ(PE.GJ.clsJPackage p_JPackage, string p_JName, int p_num, string p_tagStr, int p_L, int p_Lf)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                ArrayList paras = new ArrayList();
                PE.Para.clsBasePara p = new PE.Para.clsBasePara();
                p.Name = "d";
                p.Value = tag.TagJList[i].Dia.ToString();
                paras.Add(p);
                // The lap comes from the DaJ_FenBuJin expression with d set to the diameter, in
                // the same way as the bottom-bar anchor, and is added at both ends.
                int DaJ = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(paras, this.m_parts.GetParaValue("DaJ_FenBuJin"))));

                PE.GJ.clsSingleJ singleJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                singleJ.Len = p_L + 2 * DaJ;
                singleJ.Wffs = p_L.ToString() + "+2*" + DaJ.ToString();
                // The shape code uses the lapped length, while the negative-length check below
                // tests p_L before the laps.
                singleJ.Code = clsCaleJ.GetJCode_Orth(singleJ.Rate, p_L + 2 * DaJ);
                // p_Lf is an integer here and is turned into the range text SetJNum expects.
                this.SetJNum(singleJ, tag.TagJList[i], p_num, p_Lf.ToString(), this.GetNumCalcKind_FBJ());
                //长度小于0，则个数置为0
                if (p_L < 0) singleJ.Num = 0;
                singleJ.Class = this.m_JClass;
                p_JPackage.JCollection.Add(singleJ);
            }
        }
        //负筋(半): 自支座轴线伸入本板p_L, 板内端弯折; p_side为所在边
        public void AddSingleJ_HalfFuJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L, string p_Lf, int p_H, string p_side)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                // B is the bend at the slab end; GetVerLen_FJ returns 0 for the no-bend setting,
                // and then the bar is straight with the plain code, otherwise code "265" takes p_L
                // and B.
                int B = this.GetVerLen_FJ(p_H);
                tempJ.Len = p_L + B;
                tempJ.Wffs = p_L.ToString() + "+" + B.ToString();
                if (B > 0)
                    tempJ.Code = clsPub.GetJCode("265", p_L, B);
                else
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, p_L);
                this.SetJNum(tempJ, tag.TagJList[i], p_num, p_Lf, NumCalcKind);
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
        //挑檐负筋1: 板内长p_L, 挑出p_W至檐端上翻(翻边高p_H); 板内端按板厚p_H1弯折
        public void AddSingleJ_FuJin_TY1(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L, int p_W, int p_H, int p_Lf, int p_H1, int p_TNum)
        {
            // The upturned eave end stops one cover short of the upturn height p_H and is drawn
            // with code "230".
            this.AddSingleJ_FuJin_TY(p_JPackage, p_JName, p_num, p_tagStr, p_L, p_W, "230", p_H - m_BHC, p_Lf, p_H1, p_TNum);
        }
        //挑檐负筋2: 板内长p_L, 挑出p_W至檐端下弯(檐端厚p_H); 板内端按板厚p_H1弯折
        public void AddSingleJ_FuJin_TY2(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L, int p_W, int p_H, int p_Lf, int p_H1, int p_TNum)
        {
            // The downturned end loses cover at both faces of the eave thickness p_H and is drawn
            // with code "210".
            this.AddSingleJ_FuJin_TY(p_JPackage, p_JName, p_num, p_tagStr, p_L, p_W, "210", p_H - 2 * m_BHC, p_Lf, p_H1, p_TNum);
        }
        private void AddSingleJ_FuJin_TY(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L, int p_W, string p_code, int p_endLen, int p_Lf, int p_H1, int p_TNum)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                // The top run covers the in-slab length and the overhang, less cover at the eave
                // end; B bends at the slab end by p_H1 and p_endLen is the eave end chosen by the
                // caller.
                int A = p_L + p_W - m_BHC;
                int B = this.GetVerLen_FJ(p_H1);
                tempJ.Len = A + B + p_endLen;
                tempJ.Wffs = A.ToString() + "+" + B.ToString() + "+" + p_endLen.ToString();
                tempJ.Code = clsPub.GetJCode(p_code, A, B, p_endLen);
                // A nonzero p_TNum is appended as "|n" so SetJNum adds it to the computed count,
                // e.g. p_Lf 3000 and p_TNum 2 give "3000|2" and a count formula ending in "+2".
                this.SetJNum(tempJ, tag.TagJList[i], p_num, p_Lf.ToString() + (p_TNum != 0 ? "|" + p_TNum.ToString() : ""), NumCalcKind);
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
        //通长负筋: 两端伸至支座外侧减保护层并锚固; p_moreLen>0的一端继续伸入边板p_moreLen, 按板厚p_H弯折
        public void AddSingleJ_LongFuJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L, int p_Lf, int p_moreLen1, int p_moreLen2,
                                     int p_H, int p_H1, int p_H2, int p_A1, int p_A2, int p_A3, int p_A4)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                int A = p_L, B, C;
                // A positive extra length carries the bar across the whole support width p_A1 and
                // on by p_moreLen, then bends it by p_H less two covers; otherwise the bar stops
                // one cover short of the outer face and anchors with GetMaoLenInL over p_A1+p_A2.
                if (p_moreLen1 > 0) { A += p_A1 + p_moreLen1; B = p_H - 2 * m_BHC; }
                else { A += p_A1 - m_BHC; B = this.GetMaoLenInL(tag.TagJList[i], p_A1 + p_A2, p_H1, "Mao"); }
                if (p_moreLen2 > 0) { A += p_A4 + p_moreLen2; C = p_H - 2 * m_BHC; }
                else { A += p_A4 - m_BHC; C = this.GetMaoLenInL(tag.TagJList[i], p_A3 + p_A4, p_H2, "Mao"); }
                // Example: p_L 3000, p_A1 = p_A4 = 200, no extra lengths, cover 15 and anchors of
                // 150 give A = 3000 + 185 + 185 = 3370 and Len 3670.
                tempJ.Len = A + B + C;
                tempJ.Wffs = A.ToString() + "+" + B.ToString() + "+" + C.ToString();
                if (B == 0 && C == 0)
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, A);
                else
                    tempJ.Code = clsPub.GetJCode("210", A, B, C);
                this.SetJNum(tempJ, tag.TagJList[i], p_num, p_Lf.ToString(), NumCalcKind);
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
        /// <summary>
        /// 温度筋: 布在两向负筋之间, 两端与负筋搭接。横向筋长p_Yval、在p_Xval内布置, 纵向筋长p_Xval、在p_Yval内布置;
        /// p_lenDir=1(横向已有通长面筋)不布横向, p_xyDir=1(纵向已有通长面筋)不布纵向
        /// </summary>
        public void AddSingleJ_WenDu(PE.GJ.clsJPackage p_JPackage, int p_num, string p_tagStr, int p_Yval, int p_Xval, int p_lenDir, int p_xyDir)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                // Each tagged bar is tried in two directions: pass 0 runs p_Yval long and is
                // spread across p_Xval, pass 1 swaps them.
                for (int dir = 0; dir < 2; dir++)
                {
                    int L = (dir == 0) ? p_Yval : p_Xval;
                    int Lf = (dir == 0) ? p_Xval : p_Yval;
                    // A direction is skipped when its flag is nonzero or either size is zero or
                    // negative, so with both flags set no temperature bars are added.
                    if ((dir == 0 ? p_lenDir : p_xyDir) != 0 || L <= 0 || Lf <= 0) continue;
                    PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], (dir == 0) ? "横向温度筋" : "纵向温度筋");
                    // The lap comes from the bar's join data in GetCaleInfo rather than from a
                    // part parameter, and is added at each end.
                    int DaJ = this.GetCaleInfo(tag.TagJList[i]).DaJLen;
                    tempJ.Len = L + 2 * DaJ;
                    tempJ.Wffs = L.ToString() + "+2*" + DaJ.ToString();
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, L + 2 * DaJ);
                    this.SetJNum(tempJ, tag.TagJList[i], p_num, Lf.ToString(), NumCalcKind);
                    tempJ.Class = m_JClass;
                    p_JPackage.JCollection.Add(tempJ);
                }
            }
        }
        /// <summary>
        /// 弯折筋(两端弯起): p_L为水平总长, p_B2/p_B3为左/右上部平直段, p_B1/p_B4为左/右端弯折, 斜段按板厚-2*保护层和角度p_Angle(缺省45度)
        /// </summary>
        public void AddSingleJ_WZ(PE.GJ.clsJPackage p_JPackage, string p_JName, int p_num, string p_tagStr, int p_L, int p_Lf,
                                  int p_B1, int p_B2, int p_B3, int p_B4, int p_Angle, int p_TNum)
        {
            this.AddSingleJ_WZ(p_JPackage, p_JName, p_num, p_tagStr, p_L, p_Lf, p_B1, p_B2, p_B3, p_B4, p_Angle, p_TNum, true);
        }
        /// <summary>
        /// 弯折筋(一端弯起): p_L为水平总长, p_B2为上部平直段, p_B1为端部弯折
        /// </summary>
        public void AddSingleJ_WZ(PE.GJ.clsJPackage p_JPackage, string p_JName, int p_num, string p_tagStr, int p_L, int p_Lf,
                                  int p_B1, int p_B2, int p_Angle, int p_TNum)
        {
            this.AddSingleJ_WZ(p_JPackage, p_JName, p_num, p_tagStr, p_L, p_Lf, p_B1, p_B2, 0, 0, p_Angle, p_TNum, false);
        }
        private void AddSingleJ_WZ(PE.GJ.clsJPackage p_JPackage, string p_JName, int p_num, string p_tagStr, int p_L, int p_Lf,
                                  int p_B1, int p_B2, int p_B3, int p_B4, int p_Angle, int p_TNum, bool p_twoSide)
        {
            // A zero or negative angle falls back to 45 degrees.
            if (p_Angle <= 0) p_Angle = 45;
            int h = m_H - 2 * m_BHC;
            // S is the slope length and P its horizontal run over the rise h, e.g. m_H 120 and
            // cover 15 give h 90, and at 45 degrees S 127 and P 90.
            int S = clsPub.ROUND(h / Math.Sin(p_Angle * Math.PI / 180));//斜段长
            int P = clsPub.ROUND(h / Math.Tan(p_Angle * Math.PI / 180));//斜段水平投影
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = this.GetSingleJ_Tag(tag.TagJList[i], p_JName);
                if (p_twoSide)
                {
                    // The bottom flat D is what is left of the horizontal length after both top
                    // flats and both slope runs: p_L 4000, top flats 800 each and P 90 give D
                    // 2220. Code "600" lists the seven segments in order.
                    int D = p_L - p_B2 - p_B3 - 2 * P;
                    tempJ.Len = p_B1 + p_B2 + 2 * S + D + p_B3 + p_B4;
                    tempJ.Wffs = p_B1 + "+" + p_B2 + "+2*" + S + "+" + D + "+" + p_B3 + "+" + p_B4;
                    tempJ.Code = clsPub.GetJCode("600", p_B1, p_B2, S, D, S, p_B3, p_B4);
                }
                else
                {
                    // With one bent end only one top flat and one slope run come off, and code
                    // "305" lists four segments.
                    int D = p_L - p_B2 - P;
                    tempJ.Len = p_B1 + p_B2 + S + D;
                    tempJ.Wffs = p_B1 + "+" + p_B2 + "+" + S + "+" + D;
                    tempJ.Code = clsPub.GetJCode("305", p_B1, p_B2, S, D);
                }
                this.SetJNum(tempJ, tag.TagJList[i], p_num, p_Lf.ToString() + (p_TNum != 0 ? "|" + p_TNum.ToString() : ""), NumCalcKind);
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
        #endregion

        #region 单块板(弯起式)
        //单块板(弯起式): 底筋同分离式; 负筋JF1~JF4为弯起筋(横向取JF1/JF3, 纵向取JF2/JF4), 自底部弯起, 上部平直段伸过支座, 并配负筋分布筋
        private void CaleSingleB_2()
        {
            // A new package named m_name is added and given the count m_num, while the bars below
            // are added to m_JPackages[0].
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[m_JPackages.Count - 1].Num = m_num;

            // Arrays are indexed 1 to 4 by side, slot 0 unused; A holds the support widths along X
            // and B those along Y, which AddSingleJ_WQ reads as its two supports' outer and inner
            // widths.
            int[] A = new int[5], B = new int[5], L = new int[5], LF = new int[5], LD = new int[5], HE = new int[5];
            string[] JF = new string[5];
            for (int k = 1; k <= 4; k++)
            {
                A[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("A" + k, "B")));
                B[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("B" + k, "B")));
                L[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("L" + k, "B")));
                LF[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LF" + k, "B")));
                LD[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("LD" + k, "B")));
                HE[k] = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H" + k, "B")));
                JF[k] = m_parts.GetIcoParaValue("JF" + k, "B");
            }
            int X = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("X", "B")));
            int Y = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("Y", "B")));
            int H = clsPub.ToInt(clsPub.CalExpression(m_parts.GetIcoParaValue("H", "B")));
            // A side with no thickness of its own takes the slab thickness H.
            for (int k = 1; k <= 4; k++) if (HE[k] == 0) HE[k] = H;
            // Angle is read as a plain number, not evaluated as an expression like the sizes.
            int Angle = clsPub.ToInt(m_parts.GetIcoParaValue("Angle", "B"));
            string JX = m_parts.GetIcoParaValue("JX", "B");
            string JY = m_parts.GetIcoParaValue("JY", "B");
            string JFB = m_parts.GetIcoParaValue("JFB_FuJin", "B");

            // The length rule is stored as text and mapped to the kind codes AddSingleJ_DiJin
            // tests; any other text is passed on unchanged.
            string LenKind = m_parts.GetParaValue("LenKind_DiJin");
            if (LenKind == "梁外侧-2*保护层") LenKind = "1";
            else if (LenKind == "中心线") LenKind = "2";
            else if (LenKind == "净长+2*锚固") LenKind = "3";

            //底筋
            if (JX != "")
                AddSingleJ_DiJin(m_JPackages[0], "横向底筋", LenKind, 1, JX, X, clsCaleJ.GetLf_String(Y, B[2], B[3]), LD[1], LD[3], A[1], A[2], A[3], A[4]);
            // Vertical bottom bars run along Y and are spread over the range GetLf_String builds
            // from X and the widths A2 and A3.
            if (JY != "")
                AddSingleJ_DiJin(m_JPackages[0], "纵向底筋", LenKind, 1, JY, Y, clsCaleJ.GetLf_String(X, A[2], A[3]), LD[2], LD[4], B[1], B[2], B[3], B[4]);

            //弯起筋
            this.AddSingleJ_WQ("横向弯起筋", JF[1], JF[3], X, A, L[1], L[3], LF[1], LF[3], HE[1], HE[3], Angle, Y - B[2] - B[3] - 100);
            // Each direction pairs two opposite sides, 1/3 and 2/4; the spread range is the clear
            // span between the inner support faces less a fixed 100.
            this.AddSingleJ_WQ("纵向弯起筋", JF[2], JF[4], Y, B, L[2], L[4], LF[2], LF[4], HE[2], HE[4], Angle, X - A[2] - A[3] - 100);

            //负筋分布筋: 沿支座布于弯起筋上部平直段下, 长度扣除垂直两边的负筋长
            for (int k = 1; k <= 4; k++)
            {
                // Distribution bars go only under sides that have a bent-up bar, and only when a
                // distribution tag is given.
                if (JF[k] == "" || JFB == "") continue;
                // Sides 1 and 3 carry the horizontal bent bars, so their distribution bars run
                // along Y; sides 2 and 4 run along X.
                int len = (k % 2 == 1) ? Y - B[2] - B[3] : X - A[2] - A[3];
                // e1 and e1+2 are the two perpendicular sides, whose top runs L are taken off
                // where they have bent bars: side 1 with Y 6000 and B2 = B3 = 150 gives 5700, and
                // bent bars on sides 2 and 4 with L 1000 each leave 3700.
                int e1 = (k % 2 == 1) ? 2 : 1;
                if (JF[e1] != "") len -= L[e1];
                if (JF[e1 + 2] != "") len -= L[e1 + 2];
                // One group is spread over the top run inside the slab and another over the part
                // past the support, each range less 50.
                if (L[k] > 0)
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JFB, len, L[k] - 50);
                if (LF[k] > 0)
                    AddSingleJ_FenBuJin_WithDaJ(m_JPackages[0], "负筋分布筋", 1, JFB, len, LF[k] - 50);
            }
        }
        //弯起筋: p_J1/p_J2为两端的弯起钢筋(只填一端则一端弯起), p_S[1..4]为两支座外/内侧宽, p_L1/p_L2为上部自支座内侧伸入板内长,
        //p_LF>0时上部再伸过支座外侧p_LF(中间支座), 端部按该侧板厚弯折, 否则伸至支座外侧减保护层锚固
        private void AddSingleJ_WQ(string p_JName, string p_J1, string p_J2, int p_span, int[] p_S, int p_L1, int p_L2,
                                   int p_LF1, int p_LF2, int p_H1, int p_H2, int p_Angle, int p_Lf)
        {
            // Both ends share one tag, p_J1's when given, else p_J2's; with neither the call adds
            // nothing.
            string J = (p_J1 != "") ? p_J1 : p_J2;
            if (J == "") return;
            PE.Format.clsTag tag = new PE.Format.clsTag(J);
            // The base length runs from outer face to outer face less cover at each end.
            int len = p_span + p_S[1] + p_S[4] - 2 * m_BHC;
            int top1 = 0, end1 = 0, top2 = 0, end2 = 0;
            if (p_J1 != "")
            {
                // The top flat runs from the support's inner face into the slab by p_L1 and across
                // the support, then either on past the outer face by p_LF1 or one cover short of
                // it.
                top1 = p_L1 + p_S[1] + p_S[2] + (p_LF1 > 0 ? p_LF1 : -m_BHC);
                // A bar that passes the support bends down by that side's thickness; one that
                // stops there anchors with GetMaoLenInL over the full support width.
                end1 = (p_LF1 > 0) ? this.GetVerLen_FJ(p_H1) : this.GetMaoLenInL(tag.TagJ, p_S[1] + p_S[2], p_H1, "");
                // Passing the support gives back the cover taken off above and adds p_LF1: span
                // 4000, outer widths 200 and cover 15 give 4370, and p_LF1 300 makes it 4685.
                if (p_LF1 > 0) len += p_LF1 + m_BHC;
            }
            if (p_J2 != "")
            {
                top2 = p_L2 + p_S[3] + p_S[4] + (p_LF2 > 0 ? p_LF2 : -m_BHC);
                end2 = (p_LF2 > 0) ? this.GetVerLen_FJ(p_H2) : this.GetMaoLenInL(tag.TagJ, p_S[3] + p_S[4], p_H2, "");
                if (p_LF2 > 0) len += p_LF2 + m_BHC;
            }
            // With both ends filled, the two-sided form gets end, top flat, top flat, end in that
            // order; with one, only that end's pair goes to the one-sided form.
            if (p_J1 != "" && p_J2 != "")
                this.AddSingleJ_WZ(m_JPackages[0], p_JName, 1, J, len, p_Lf, end1, top1, top2, end2, p_Angle, 0);
            else if (p_J1 != "")
                this.AddSingleJ_WZ(m_JPackages[0], p_JName, 1, J, len, p_Lf, end1, top1, p_Angle, 0);
            else
                this.AddSingleJ_WZ(m_JPackages[0], p_JName, 1, J, len, p_Lf, end2, top2, p_Angle, 0);
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 按钢筋标注取单根钢筋(级别、直径、连接方式、名称)
        /// </summary>
        private PE.GJ.clsSingleJ GetSingleJ_Tag(PE.GJ.clsTagJ p_tagJ, string p_JName)
        {
            // The new bar takes grade and diameter from the tag, and its lap kind and lap formula
            // from GetCaleInfo for that tag.
            PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(p_tagJ);
            PE.Format.clsCaleInfo tempC = GetCaleInfo(p_tagJ);
            tempJ.Rate = p_tagJ.Rate;
            tempJ.Dia = p_tagJ.Dia;
            tempJ.DaJKind = tempC.JoinKind;
            tempJ.DaJLen = tempC.JoinWffs;
            tempJ.Name = p_JName;
            return tempJ;
        }
        /// <summary>
        /// 根数: 标注有根数时为根数*p_num, 否则在p_Lf范围内按间距计算; p_Lf可为"范围|根数调整", 如"3000|+2"
        /// </summary>
        private void SetJNum(PE.GJ.clsSingleJ p_J, PE.GJ.clsTagJ p_tagJ, int p_num, string p_Lf, string p_calcKind)
        {
            // p_Lf may be "range|adjust"; only a two-part split is read this way, and an unsigned
            // adjustment gets "+", so "3000|2" gives "+2" and "3000|-1" keeps "-1".
            string Lf = p_Lf;
            string numFs = "";
            string[] Lfs = Lf.Split(new char[] { '|' });
            if (Lfs.Length == 2)
            {
                Lf = Lfs[0];
                if (Lfs[1] != "")//存在根数公式
                {
                    if (Lfs[1].Substring(0, 1) == "+" || Lfs[1].Substring(0, 1) == "-")
                        numFs = Lfs[1];
                    else
                        numFs = "+" + Lfs[1];
                }
            }
            // A count written on the tag wins over spacing: tag count 5 with p_num 2 gives 10, and
            // the range is ignored.
            if (p_tagJ.Num > 0)
            {
                p_J.Num = p_num * p_tagJ.Num;
                p_J.NumWffs = p_J.Num.ToString();
            }
            else
            {
                // Otherwise the spacing formula from GetNumWffs gets the adjustment appended and,
                // for p_num other than 1, is bracketed and multiplied, as in "(…+2)*3", before it
                // is evaluated.
                p_J.NumWffs = clsPub.GetNumWffs(p_calcKind, Lf, p_tagJ.JMSpace) + numFs;
                if (p_num != 1)
                {
                    p_J.NumWffs = "(" + p_J.NumWffs + ")*" + p_num.ToString();
                }
                p_J.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(p_J.NumWffs));
            }
        }
        /// <summary>
        /// 分布筋根数计算方式(NumCaleKind_FBJ), 空时同板筋
        /// </summary>
        private string GetNumCalcKind_FBJ()
        {
            // An empty setting falls back to the slab-wide NumCalcKind.
            string kind = m_parts.GetParaValue("NumCaleKind_FBJ");
            if (kind == "") kind = NumCalcKind;
            return kind;
        }
        /// <summary>
        /// 负筋板内端弯折长(VerLen_FJ): 板厚-保护层, 无弯折, 其它为板厚-2*保护层
        /// </summary>
        private int GetVerLen_FJ(int p_H)
        {
            // With cover 15 and p_H 120 the settings give 105, 0 or 90; any text other than the
            // first two gives the last.
            string fj_YLen = m_parts.GetParaValue("VerLen_FJ");
            if (fj_YLen == "板厚-保护层") return p_H - m_BHC;
            else if (fj_YLen == "无弯折") return 0;
            return p_H - 2 * m_BHC;
        }
        #endregion
    }
}
