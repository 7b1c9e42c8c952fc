using System;

namespace PE.Model_J
{
    /// <summary>钢筋和标签都用下划线(注写时用)

    /// </summary>
    public class clsJL : clsL
    {
        /// <summary>
        /// Slope in degrees used by the 变截面斜锚 anchorage. It also sets the bar's Angle.
        /// </summary>
        public int ChangeJMAngle = 45;//变截面钢筋锚入支座内的斜度
        /// <summary>
        /// Tag text of the bottom through bars. GetSameNum_GuanTong parses it afresh on each call
        /// to count the through bars that match a tag, and the overhang bottom getters pass it on
        /// to the four-argument count.
        /// </summary>
        public string J_DownGuanTong = "";//下部贯通筋(界面语言)

        #region 梁的构造
        /// <summary>
        /// Optional hook-length expression for the 端弯锚.上部 end. When it is not empty,
        /// GetCakeInfo_Mao_DL substitutes d, la, hc, BHC and the span height H into it and
        /// evaluates it. When it is empty, the hook is half the span height.
        /// </summary>
        public string Para_WZ_Up = "";
        /// <summary>
        /// Same role for the 端弯锚.下部 end of bottom bars, with the same parameters and the same
        /// half-height fallback.
        /// </summary>
        public string Para_WZ_Down = "";
        #endregion

        /// <summary>
        /// The standard and save path go to the base class. The rule lookups in this class call
        /// GetRulerValue with m_Standard and m_SavePath.
        /// </summary>
        public clsJL(string p_Standard, string p_SavePath)
            : base(p_Standard, p_SavePath)
        { }

        public clsJL()
        { }

        #region A部分下部筋
        /// <summary>
        /// Returns the bottom pieces anchored at the A position, the left node of span p_index. The
        /// tag count is reduced in stages, first the through bars and then the node overlaps. What
        /// is left is anchored at the left by the first-span end or overhang kinds, or, at an inner
        /// node, by a section-change kind or by 多出筋弯锚. The right end of every piece is the rule
        /// extension of span p_index from GetCakeInfo_StrideNode.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_A(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, int p_index)
        {
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            PE.GJ.clsSingleJ sj;
            int aL = this[p_index].L0;
            int n, m;
            clsCakeInfo l, r;
            int t1, t2, t3, t4, t5, t;
            #region 起点取伸出
            // Through bars (n) are removed first. Then only the part of the bars shared with the
            // next node (m) beyond those through bars is removed. For example, Num=6, n=2 and a
            // J_B count of 3 give m=1 and 3 bars left here.
            if (p_index == 0)
            {
                //该处比左端节点大的钢筋还存在的个数
                n = GetSameNum_GuanTong(p_tagJ, p_index, "A");
                p_tagJ.Num = p_tagJ.Num - n;
                //该处与下一跨右端变截面上部筋数量
                m = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index].J_B);
                m -= n;
                // Clamped, because n can exceed the shared count and would otherwise add bars
                // back.
                if (m < 0) m = 0;
                p_tagJ.Num = p_tagJ.Num - m;

                // The extension depends only on this span's L, B1+B2, H and p_CI.MaoLen, not on
                // Num, so one value serves every piece made below.
                r = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                // A positive XT_Left.L means there is a left overhang. When the overhang has a
                // bottom spec, that spec splits the bars between the overhang bend and the plain
                // end bend. Without a spec, every bar goes into the overhang.
                if (XT_Left.L > 0)
                {
                    if (XT_Left.J_Down != "")//外伸弯锚钢筋
                    {
                        // t starts as the count GetSameJCount_Down gives for this tag in the
                        // overhang's bottom spec.
                        t = Project.clsPub.GetSameJCount_Down(p_tagJ, XT_Left.J_Down);
                        // Only overhang bars not already taken as through or shared bars get the
                        // overhang bend. t2 caps them at the bars still left.
                        t = t - n - m;
                        if (t > 0)
                        {
                            t2 = Project.clsPub.Min(t, p_tagJ.Num);
                            // For 外伸端弯锚.下部 the straight part A runs over the overhang length plus
                            // B1, less BHC. For Loc 0 and 2 the hook comes from the 下部筋外伸端弯锚长度
                            // rule.
                            l = GetCakeInfo_Mao_DL(p_tagJ, "外伸端弯锚.下部", p_index, "Left", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Num = t2;
                            sj.Name = "A位置筋";
                            jCol.Add(sj);
                            p_tagJ.Num = p_tagJ.Num - t2;
                        }
                        // Bars not taken by the overhang spec get the plain end bend. For example,
                        // 5 bars left and t = 2 give one piece of 2 overhang bars and one piece of
                        // 3 end-bend bars.
                        if (p_tagJ.Num > 0)
                        {
                            l = GetCakeInfo_Mao_DL(p_tagJ, "端弯锚.下部", p_index, "Left", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Name = "A位置筋";
                            sj.Num = p_tagJ.Num;
                            jCol.Add(sj);
                        }
                    }
                    else
                    {
                        // The overhang has no bottom spec, so the whole remaining count bends into
                        // the overhang.
                        l = GetCakeInfo_Mao_DL(p_tagJ, "外伸端弯锚.下部", p_index, "Left", p_CI);
                        sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                        sj.Num = p_tagJ.Num;
                        sj.Name = "A位置筋";
                        jCol.Add(sj);
                    }
                }
                else
                {
                    // With no overhang, the end bend 端弯锚.下部 runs A over B1 less BHC, with a hook
                    // of Para_WZ_Down or half the span height. When Kind is 基础次梁 and B1+B2 less
                    // BHC exceeds MaoLen, a straight anchorage replaces it.
                    l = GetCakeInfo_Mao_DL(p_tagJ, "端弯锚.下部", p_index, "Left", p_CI);
                    sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                    sj.Name = "A位置筋";
                    // Num is left as GetSingleJ_Down copied it from p_tagJ.Num, which already has
                    // the deductions applied.
                    jCol.Add(sj);
                }

            }
            #endregion
            #region 不是起始跨
            else
            {
                //节点左侧截面变化,这里先不去考虑左边截面多的情况,
                //那会有裂缝，这样设计也没多大问题,然后贯通筋会增加到那个截面下的筋量
                //该处比右端节点大的钢筋还存在的个数
                n = GetSameNum_GuanTong(p_tagJ, p_index, "A");
                p_tagJ.Num = p_tagJ.Num - n;

                //该处与上一跨右端变截面上部筋数量
                t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index - 1].J_B);
                t1 -= n;
                //该处与本跨下部筋数量
                t2 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index - 1].J_C);
                t2 -= n;
                //该处与下一跨左端变截面上部筋数量
                m = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index].J_B);
                m -= n;


                //==0时没变截面,-默认,否则就变截面.是几就代表小最是几
                t4 = GetJMKind_Down_Left(p_index);
                if (t4 == 0)
                {
                    // The largest of the three overlaps is removed, not their sum, so a bar shared
                    // by several neighbours is counted once. Negative values are ignored by the t5
                    // > 0 test.
                    t5 = Project.clsPub.Max(t1, t2, m);
                    if (t5 > 0)
                        p_tagJ.Num = p_tagJ.Num - t5;
                }
                else
                {
                    if (t4 < 0)
                    {
                        // Bars continuing past the changed node are removed before the remainder
                        // is anchored into the change.
                        if (m > 0) p_tagJ.Num = p_tagJ.Num - m;
                        // In both change branches only m is subtracted; t1 and t2 play no part
                        // once a change is found.
                        r = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                        // 变截面直锚.下部 on the left gives A = p_CI.MaoLen less B2 and no hook.
                        l = GetCakeInfo_Mao_DL(p_tagJ, "变截面直锚.下部", p_index, "Left", p_CI);
                        sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                        sj.Name = "A位置筋(变截面)";
                        jCol.Add(sj);
                        // Zeroing Num means the 多出筋弯锚 block below never adds bars after a section
                        // change.
                        p_tagJ.Num = 0;
                    }
                    else
                    {
                        if (t4 > 0)
                        {
                            if (m > 0) p_tagJ.Num = p_tagJ.Num - m;
                            r = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                            // 变截面斜锚.下部 for Loc 0 or 2 keeps A = B1 and adds a sloped leg over the
                            // height step. Deeper levels anchor straight or with a short bend,
                            // depending on whether MaoLen fits in hC less BHC.
                            l = GetCakeInfo_Mao_DL(p_tagJ, "变截面斜锚.下部", p_index, "Left", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Name = "A位置筋(变截面)";
                            jCol.Add(sj);
                            p_tagJ.Num = 0;
                        }
                    }
                }

                // Only the no-change path can reach this with bars left, because both change
                // branches set Num to 0. 多出筋弯锚 on the left gives A = MaoLen less B2, written as a
                // signed term in the formula.
                if (p_tagJ.Num > 0)
                {
                    r = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                    l = GetCakeInfo_Mao_DL(p_tagJ, "多出筋弯锚", p_index, "Left", p_CI);
                    sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                    sj.Name = "A位置筋";
                    jCol.Add(sj);
                }
            }
            #endregion

            return jCol;
        }

        /// <summary>取C位置的钢筋
        /// </summary>
        /// <param name="p_tagJ">当前剩余钢筋</param>
        /// <param name="p_index">截面序号</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_C(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, int p_index)
        {
            // Mirror of GetJCollection_A for the C position, the right node of span p_index. The
            // left end of every piece is a rule extension. The right end comes from the last-span
            // end or overhang kinds, from a section-change kind, or from a bar crossing the
            // support into the next span.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();//钢筋集
            clsCakeInfo l = new clsCakeInfo();   //节点左边
            clsCakeInfo r = new clsCakeInfo();   //节点右边
            PE.GJ.clsSingleJ sj;
            int aL = this[p_index].L0;
            //该处比右端节点大的钢筋还存在的个数
            int n = GetSameNum_GuanTong(p_tagJ, p_index, "C");
            // The through count is taken off before the last-span test, so both branches work with
            // it. For C the through range counts from one span earlier than for A, so the right
            // node of the span just before a through run already counts as inside the run.
            p_tagJ.Num = p_tagJ.Num - n;
            int t1, t2, t3, t4, t5, t6, t;
            #region 终点取伸出
            // At the last span there is no next span to share with, so only the overhang or the
            // beam end decides the right anchorage.
            if (p_index == Count - 1)
            {
                //该处与本跨下部筋数量
                t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index].J_B) - n;
                if (t1 < 0)
                {
                    t1 = 0;
                }
                // At the last span only the J_B overlap beyond the through bars is removed; there
                // is no next span to compare.
                p_tagJ.Num = p_tagJ.Num - t1;
                // The left extension is fixed for this node; only the right end pieces below vary.
                l = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                if (XT_Right.L > 0)
                {
                    if (XT_Right.J_Down != "")//外伸弯锚钢筋
                    {
                        t = Project.clsPub.GetSameJCount_Down(p_tagJ, XT_Right.J_Down);
                        // For example, an overhang spec matching 4 bars with n = 1 and t1 = 1
                        // leaves t = 2 overhang bars.
                        t = t - n - t1;
                        if (t > 0)
                        {
                            // If t is at least the number of bars left, all of them go into the
                            // overhang. Num then reaches 0 and the end-bend piece below is
                            // skipped.
                            t2 = Project.clsPub.Min(t, p_tagJ.Num);
                            r = GetCakeInfo_Mao_DL(p_tagJ, "外伸端弯锚.下部", p_index, "Right", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Num = t2;
                            sj.Name = "C位置筋";
                            jCol.Add(sj);
                            p_tagJ.Num = p_tagJ.Num - t2;
                        }
                        if (p_tagJ.Num > 0)
                        {
                            // The overhang bars and the end-bend bars share the same left
                            // extension l, so the two pieces differ only at the right end.
                            r = GetCakeInfo_Mao_DL(p_tagJ, "端弯锚.下部", p_index, "Right", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Name = "C位置筋";
                            sj.Num = p_tagJ.Num;
                            jCol.Add(sj);
                        }
                    }
                    else
                    {
                        // The right overhang has no bottom spec, so every remaining bar bends into
                        // it, with A over the overhang length plus B4, less BHC.
                        r = GetCakeInfo_Mao_DL(p_tagJ, "外伸端弯锚.下部", p_index, "Right", p_CI);
                        sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                        sj.Num = p_tagJ.Num;
                        sj.Name = "C位置筋";
                        jCol.Add(sj);
                    }
                }
                else
                {
                    // With no right overhang, the end bend uses B4 less BHC and the Para_WZ_Down
                    // or half-height hook. For a 基础次梁 with a wide enough B3+B4 it anchors
                    // straight.
                    r = GetCakeInfo_Mao_DL(p_tagJ, "端弯锚.下部", p_index, "Right", p_CI);
                    sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                    sj.Num = p_tagJ.Num;
                    sj.Name = "C位置筋";
                    jCol.Add(sj);
                }
            }
            #endregion
            else
            {
                //该处与本跨右端节点处下部筋数量
                t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index].J_B) - n;
                if (t1 < 0) t1 = 0;

                //该处与下一跨左端节点处上部筋数量
                t3 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index + 1].J_A) - n;
                if (t3 < 0) t3 = 0;
                //该处与下一跨左端节点处下部筋数量
                t4 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index + 1].J_B) - n;
                if (t4 < 0) t4 = 0;

                // The sign of GetJMKind_Down_Right picks the same straight or sloped change
                // anchorage as at A, now applied to the right end.
                t5 = GetJMKind_Down_Right(p_index);
                // With no change, only the J_B overlaps of this span and the next are compared.
                // The J_A overlap is not subtracted; it is turned into crossing bars below.
                if (t5 == 0)
                {
                    //这里比A少的一个条件，
                    p_tagJ.Num = p_tagJ.Num - Project.clsPub.Max(t1, t4);
                    // The bars that cross the support are what remains of the next span's J_A
                    // count after the larger overlap is removed. For example, t3=4 and
                    // Max(t1,t4)=1 leave 3 crossing bars.
                    t3 -= Project.clsPub.Max(t1, t4);
                    if (t3 > 0)
                    {
                        t6 = 0;
                        // t6 = min(t3, remaining Num). The crossing bars are taken out of the
                        // count before the rest are anchored.
                        if (p_tagJ.Num > t3)
                        {
                            t6 = t3;
                            p_tagJ.Num = p_tagJ.Num - t3;
                        }
                        else
                        {
                            t6 = p_tagJ.Num;
                            p_tagJ.Num = 0;
                        }
                        // Both ends use the longer extension of the two adjacent spans.
                        l = GetCakeInfo_StrideNode(p_tagJ, p_index, p_index + 1, p_CI);
                        // The same extension is used at both ends, so the crossing piece's middle
                        // is twice that A, with no span length added.
                        r = GetCakeInfo_StrideNode(p_tagJ, p_index, p_index + 1, p_CI);
                        sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                        sj.Num = t6;
                        sj.Name = "C位置筋(跨支座)";
                        jCol.Add(sj);
                    }
                }
                else
                {
                    if (t5 < 0)
                    {
                        // For a negative kind, t1 is taken off and the rest anchor straight into
                        // the change with 变截面直锚.下部 at the right, where A = MaoLen less B3.
                        p_tagJ.Num = p_tagJ.Num - t1;
                        l = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                        r = GetCakeInfo_Mao_DL(p_tagJ, "变截面直锚.下部", p_index, "Right", p_CI);
                        sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                        sj.Name = "C位置筋(变截面)";
                        jCol.Add(sj);
                        p_tagJ.Num = 0;
                    }
                    else
                    {
                        if (t5 > 0)
                        {
                            // For a positive kind, the rest anchor sloped with 变截面斜锚.下部, which
                            // reads the step stored on span p_index+1 and the next span's height.
                            p_tagJ.Num = p_tagJ.Num - t1;
                            l = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                            r = GetCakeInfo_Mao_DL(p_tagJ, "变截面斜锚.下部", p_index, "Right", p_CI);
                            sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                            sj.Name = "C位置筋(变截面)";
                            jCol.Add(sj);
                            p_tagJ.Num = 0;
                        }
                    }
                }

                // Bars remain here only on the no-change path. The right end 多出筋弯锚 uses A = MaoLen
                // less B3.
                if (p_tagJ.Num > 0)
                {
                    l = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                    r = GetCakeInfo_Mao_DL(p_tagJ, "多出筋弯锚", p_index, "Right", p_CI);
                    sj = GetSingleJ_Down(p_tagJ, l, r, p_CI);
                    sj.Name = "C位置筋(弯锚)";
                    jCol.Add(sj);
                }
            }
            return jCol;
        }

        #region 获取下部贯通筋
        /// <summary>获取整跨贯通的下部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_WZ_Left"></param>
        /// <param name="p_WZ_Right"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_B(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, string p_WZ_Left, string p_WZ_Right)
        {
            // Builds one bottom through piece over the tag's whole span range, without splitting
            // at section changes. Both ends start as 固定弯折 followed by the given bend text.
            // GetCakeInfo_Mao_DL evaluates that text as the hook, with A = B1 (or B4) less BHC.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int iFrom = 0;
            int iTo = Count - 1;
            // Range_S and Range_E are 1-based span numbers, and 0 means unlimited. A Range_E below
            // Range_S is ignored and the range runs to the last span.
            if (p_tagJ.Range_S > 0) iFrom = p_tagJ.Range_S - 1;
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S) iTo = p_tagJ.Range_E - 1;
            string p_maoKindLeft = "固定弯折" + p_WZ_Left;
            string p_maoKindRight = "固定弯折" + p_WZ_Right;
            // NoMaoCount -1 keeps the fixed bend even beside an overhang.
            if (iFrom == 0 && XT_Left.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                // At a beam end with an overhang, the kind becomes the overhang bend, with the
                // same text after its 9-character prefix. A then runs over the overhang length
                // plus B1, less BHC, except for the sloped overhang kinds.
                p_maoKindLeft = "外伸端弯折.下部筋" + p_WZ_Left;
            }
            if (iTo == Count - 1 && XT_Right.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                p_maoKindRight = "外伸端弯折.下部筋" + p_WZ_Right;
            }

            // The kinds are resolved on the first and last spans of the range. The piece's Num is
            // the tag count as passed in, with no deductions.
            jCol.Add(GetSingleJ_Down(p_tagJ, iFrom, iTo, p_maoKindLeft, p_maoKindRight, p_CI));
            return jCol;
        }
        /// <summary>获取整跨贯通的下部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_B(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Splits the tag's span range at each node with a bottom section change and makes one
            // run per segment through the private overload, which chooses each segment's end
            // anchorage. Every segment is built from the same Num.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int iFrom = 0;
            int iTo;
            int n, m, t;
            if (p_tagJ.Range_S > 0) iFrom = p_tagJ.Range_S - 1;
            iTo = Count - 1;
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S) iTo = p_tagJ.Range_E - 1;

            // A single-span range skips the split loop.
            if (iFrom == iTo)
            {
                jCol.Add(GetJCollection_B(p_tagJ, iFrom, iTo, p_CI));
            }
            else
            {
                n = iFrom + 1;
                // Each node with a section change closes one segment, [iFrom, n-1], and starts the
                // next at n. The new segment runs to the end of the range. For example, Count=4 with a
                // change at node 2 gives [0,1] and [2,3].
                t = iTo;
                while (n <= iTo)
                {
                    // The change is tested at the left node of span n, which is the node between
                    // spans n-1 and n.
                    m = GetJMKind_Down_Left(n);
                    if (m != 0)
                    {
                        iTo = n - 1;
                        jCol.Add(GetJCollection_B(p_tagJ, iFrom, iTo, p_CI));
                        iFrom = n;
                        iTo = t;
                    }
                    // When n reaches the end of the range, the open segment is closed and the loop
                    // stops. A change found at the last span still yields a final one-span segment
                    // [t, t].
                    if (n == iTo)
                    {
                        jCol.Add(GetJCollection_B(p_tagJ, iFrom, iTo, p_CI));
                        break;
                    }
                    n++;
                }
            }

            return jCol;
        }

        /// <summary>取当前钢筋量处于变截面下的钢筋

        /// </summary>
        /// <param name="tagJ"></param>
        /// <param name="p_index">起始节点序号</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_B(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, int p_index)
        {
            // Makes the bottom bars of a run that starts at span p_index and grows to the right
            // while later spans hold the same bars. The count used is Num less the through bars,
            // and less the previous span's J_B overlap when that overlap is positive.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            // The B place uses the same range rule as A, so inside the through bar's own spans n
            // is 0.
            int n = GetSameNum_GuanTong(p_tagJ, p_index, "B");
            p_tagJ.Num = p_tagJ.Num - n;
            int t1, t2, t3, t4, t5;
            bool b;
            if (p_index > 0)
            {
                // Bars already counted as the previous span's J_B beyond the through bars are not
                // laid again here.
                t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_index - 1].J_B) - n;
                if (t1 > 0)
                {
                    p_tagJ.Num = p_tagJ.Num - t1;
                }
            }

            //查找当前钢筋在几个跨下
            int iTo = p_index;
            t3 = 0;
            // The bar is extended span by span while the next span still has matching J_B bars and
            // its left node has no section change.
            for (int t = p_index + 1; t < Count; t++)
            {
                // t3 is the next span's J_B overlap less the through count; a value of 0 or less
                // ends the run.
                t3 = Project.clsPub.GetSameJCount_Down(p_tagJ, this[t].J_B) - n;
                if (t3 > 0)
                {
                    t4 = GetJMKind_Down_Left(t);
                    // A section change at span t's left node ends the run at span t-1, which is
                    // iTo's last value.
                    if (t4 == 0) iTo = t; else break;
                }
                else
                {
                    break;
                }
            }
            // The private overload chooses the end kinds for spans p_index..iTo and sets Num to
            // the reduced count.
            jCol.Add(GetJCollection_B(p_tagJ, p_index, iTo, p_CI));
            return jCol;
        }

        /// <summary>取Ｂ位置的单根钢筋信息(h根据上部筋高差和贯通筋数量反算)
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_startIndex">跨序号</param>
        /// <param name="p_endIndex"></param>
        /// <returns></returns>
        private PE.GJ.clsJCollection GetJCollection_B(PE.GJ.clsTagJ p_tagJ, int p_startIndex, int p_endIndex, PE.Format.clsCaleInfo p_CI)
        {
            // Picks the left and right anchorage kinds for a run of spans start..end and builds a
            // single bottom through piece from them.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            string maoKindLeft = "";
            string maoKindRight = "";
            PE.GJ.clsSingleJ j;
            int t1, wd;
            #region
            // For the left end, the beam's first span uses the overhang bend or the end bend. An
            // inner start uses the section-change kind of its left node, or 加强锚 or 多出筋弯锚 when
            // there is no change.
            if (p_startIndex == 0 && XT_Left.L > 0)
            {
                maoKindLeft = "外伸端弯锚.下部";
                if (XT_Left.J_Down != "")//外伸弯锚钢筋
                {
                    // An overhang bottom spec without this bar falls back to the end bend.
                    t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, XT_Left.J_Down);
                    if (t1 == 0)
                    {
                        maoKindLeft = "端弯锚.下部";
                    }
                }
            }
            else
            {
                if (p_startIndex == 0)
                {
                    maoKindLeft = "端弯锚.下部";
                }
                else
                {
                    if (p_startIndex > 0)
                    {
                        t1 = GetJMKind_Down_Left(p_startIndex);
                        if (t1 < 0) maoKindLeft = "变截面直锚.下部";
                        else
                        {
                            if (t1 > 0) maoKindLeft = "变截面斜锚.下部";
                            else
                            {
                                // Without a section change, a matching bar in the previous span's
                                // J_C makes this a crossing anchorage; otherwise it is a 多出筋弯锚.
                                if (Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_startIndex - 1].J_C) > 0)
                                    maoKindLeft = "加强锚.下部";
                                else
                                    maoKindLeft = "多出筋弯锚";
                            }
                        }
                    }
                }
            }
            #endregion
            #region
            // The right end follows the same rules, using the overhang XT_Right, the last span and
            // GetJMKind_Down_Right.
            if (p_endIndex == Count - 1 && XT_Right.L > 0)
            {
                maoKindRight = "外伸端弯锚.下部";
                if (XT_Right.J_Down != "")//外伸弯锚钢筋
                {
                    t1 = Project.clsPub.GetSameJCount_Down(p_tagJ, XT_Right.J_Down);
                    if (t1 == 0)
                    {
                        maoKindRight = "端弯锚.下部";
                    }
                }
            }
            else
            {
                if (p_endIndex == Count - 1)
                {
                    maoKindRight = "端弯锚.下部";
                }
                else
                {
                    t1 = GetJMKind_Down_Right(p_endIndex);
                    if (t1 < 0) maoKindRight = "变截面直锚.下部";
                    else
                    {
                        if (t1 > 0) maoKindRight = "变截面斜锚.下部";
                        else
                        {
                            // Same rule on the right, using the next span's J_A.
                            if (Project.clsPub.GetSameJCount_Down(p_tagJ, this[p_endIndex + 1].J_A) > 0)
                                maoKindRight = "加强锚.下部";
                            else
                                maoKindRight = "多出筋弯锚";
                        }
                    }
                }
            }
            #endregion
            // Both kinds are resolved on the outer spans of the run, and the span lengths between
            // them are summed for the middle.
            j = GetSingleJ_Down(p_tagJ, p_startIndex, p_endIndex, maoKindLeft, maoKindRight, p_CI);
            // Num is the count left after the callers' deductions, not the original tag count.
            j.Num = p_tagJ.Num;
            j.Name = "下部贯通筋";
            jCol.Add(j);
            return jCol;
        }

        /// <summary>取单根贯通筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_cakeInfo_Left"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_Down(PE.GJ.clsTagJ p_tagJ, clsCakeInfo p_cakeInfo_Left, clsCakeInfo p_cakeInfo_Right, PE.Format.clsCaleInfo p_CI)
        {
            // Builds a bottom piece whose straight middle is only the two ends' A values. The A, C
            // and crossing callers pass a rule extension as at least one of the ends.
            PE.GJ.clsSingleJ sj = new PE.GJ.clsSingleJ(p_tagJ);
            sj.Name = "下部贯通筋";
            sj.Num = p_tagJ.Num;
            sj.Rate = p_tagJ.Rate;
            sj.Dia = p_tagJ.Dia;

            // A span length of 0 means the middle length lives in the end pieces' A values.
            FillDownJWffsAndCode(sj, 0, p_cakeInfo_Left, p_cakeInfo_Right);
            // Class comes from Para_JClass, and the joint length and kind come from p_CI; these
            // are the same for every bottom piece built here.
            sj.Class = Para_JClass;
            sj.DaJLen = p_CI.JoinWffs;
            sj.DaJKind = p_CI.JoinKind;
            return sj;
        }

        /// <summary>取单根贯通筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_leftIndex"></param>
        /// <param name="p_rightIndex"></param>
        /// <param name="p_leftMaoKind"></param>
        /// <param name="p_rightMaoKind"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_Down(PE.GJ.clsTagJ p_tagJ, int p_leftIndex, int p_rightIndex, string p_leftMaoKind, string p_rightMaoKind, PE.Format.clsCaleInfo p_CI)
        {
            // Builds a bottom piece for spans p_leftIndex..p_rightIndex. The left kind is resolved
            // on the left span and the right kind on the right span, and the summed L values give
            // the middle length.
            PE.GJ.clsSingleJ sj = new PE.GJ.clsSingleJ(p_tagJ);
            clsCakeInfo l = new clsCakeInfo();
            clsCakeInfo r = new clsCakeInfo();
            int t = 0;
            sj.Name = "下部贯通筋";
            sj.Num = p_tagJ.Num;
            sj.Rate = p_tagJ.Rate;
            sj.Dia = p_tagJ.Dia;
            // The span lengths from left index to right index, both included, are summed as the
            // straight middle length.
            for (int i = p_leftIndex; i <= p_rightIndex; i++)
            {
                t += this[i].L;
            }
            l = GetCakeInfo_Mao_DL(p_tagJ, p_leftMaoKind, p_leftIndex, "Left", p_CI);
            r = GetCakeInfo_Mao_DL(p_tagJ, p_rightMaoKind, p_rightIndex, "Right", p_CI);
            FillDownJWffsAndCode(sj, t, l, r);
            sj.Class = Para_JClass;
            sj.DaJLen = p_CI.JoinWffs;
            sj.DaJKind = p_CI.JoinKind;
            return sj;
        }

        /// <summary>
        /// Same as the kind-based overload, but the caller has already made the end pieces; the
        /// summed L values are still added between them.
        /// </summary>
        private PE.GJ.clsSingleJ GetSingleJ_Down(PE.GJ.clsTagJ p_tagJ, int p_leftIndex, int p_rightIndex, clsCakeInfo p_cakeInfo_Left, clsCakeInfo p_cakeInfo_Right, PE.Format.clsCaleInfo p_CI)
        {
            PE.GJ.clsSingleJ sj = new PE.GJ.clsSingleJ(p_tagJ);
            clsCakeInfo l = p_cakeInfo_Left;
            clsCakeInfo r = p_cakeInfo_Right;
            int t = 0;
            sj.Name = "下部贯通筋";
            sj.Num = p_tagJ.Num;
            sj.Rate = p_tagJ.Rate;
            sj.Dia = p_tagJ.Dia;
            for (int i = p_leftIndex; i <= p_rightIndex; i++)
            {
                t += this[i].L;
            }
            FillDownJWffsAndCode(sj, t, l, r);
            sj.Class = Para_JClass;
            sj.DaJLen = p_CI.JoinWffs;
            sj.DaJKind = p_CI.JoinKind;
            return sj;
        }

        /// <summary>
        /// Sets the shape code and the length formula Wffs of a bottom piece from the middle length
        /// p_L and the two end pieces. The numeric middle passed to the code is always p_L plus
        /// both A values, and the B and C values are passed as the legs.
        /// </summary>
        private void FillDownJWffsAndCode(PE.GJ.clsSingleJ p_sj, int p_L, clsCakeInfo p_cakeInfo_Left, clsCakeInfo p_cakeInfo_Right)
        {
            string s;
            int mL;
            string p, q;
            string l1, l2, l3, r1, r2, r3, sL;
            // The shape code is chosen by which ends carry a third segment (C > 0). Both ends give
            // the 44x family and one end gives the 35x or 26x family. Otherwise the straight or
            // hooked code comes from FillJCode. Within each family, GetJRate equal to 1 selects
            // the odd-numbered code of the pair.
            if (p_cakeInfo_Left.C > 0 && p_cakeInfo_Right.C > 0)
            {
                s = "";
                if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                    s = "445";
                else
                    s = "444";
                // For example, p_L 6000, left A 450 and right A 200 give mL = 6650, with both
                // ends' B and C as the legs.
                mL = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                p_sj.Code = Project.clsPub.GetJCode(s, mL, p_cakeInfo_Left.B, p_cakeInfo_Right.B, p_cakeInfo_Left.C, p_cakeInfo_Right.C);
            }
            else
            {
                if (p_cakeInfo_Left.C > 0)
                {
                    s = "";
                    // The three-leg end is on the left. If the right end has a leg B, the 35x
                    // family is used, and the right Angle picks the angled or the square code.
                    // Otherwise the 26x family is used, which takes no right leg.
                    if (p_cakeInfo_Right.B > 0)
                    {
                        // A positive Angle on the opposite end means that end is a sloped bend, as
                        // set for 变截面斜锚 or for Loc 1 in 端部外伸(三). That selects the angled code of
                        // the pair.
                        if (p_cakeInfo_Right.Angle > 0)
                        {
                            if (App.clsFunction.GetJRate((p_sj.Rate)) == 1)
                                s = "353";
                            else
                                s = "352";
                        }
                        else
                        {
                            if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                                s = "351";
                            else
                                s = "350";
                        }
                        // Argument order: the opposite end's leg first, then the middle length,
                        // then the three-leg end's B and C.
                        p_sj.Code = Project.clsPub.GetJCode(s, p_cakeInfo_Right.B, p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A, p_cakeInfo_Left.B, p_cakeInfo_Left.C);
                    }
                    else
                    {
                        if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                            s = "270";
                        else
                            s = "269";
                        p_sj.Code = Project.clsPub.GetJCode(s, p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A, p_cakeInfo_Left.B, p_cakeInfo_Left.C);
                    }
                }
                else
                {
                    // Mirror for a three-leg right end, with the left end's B and Angle taking the
                    // opposite role. With no third leg at either end, FillJCode gets the middle,
                    // both legs, the 'Down' side and both Angles, so the sloped legs set by the
                    // sloped kinds still reach the code.
                    if (p_cakeInfo_Right.C > 0)
                    {
                        s = "";
                        if (p_cakeInfo_Left.B > 0)
                        {
                            if (p_cakeInfo_Left.Angle > 0)
                            {
                                if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                                    s = "353";
                                else
                                    s = "352";
                            }
                            else
                            {
                                if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                                    s = "351";
                                else
                                    s = "350";
                            }
                            p_sj.Code = Project.clsPub.GetJCode(s, p_cakeInfo_Left.B, p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A, p_cakeInfo_Right.B, p_cakeInfo_Right.C);
                        }
                        else
                        {
                            if (App.clsFunction.GetJRate(p_sj.Rate) == 1)
                                s = "270";
                            else
                                s = "269";
                            p_sj.Code = Project.clsPub.GetJCode(s, p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A, p_cakeInfo_Right.B, p_cakeInfo_Right.C);
                        }
                    }
                    else
                        Project.clsPub.FillJCode(p_sj, p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A, p_cakeInfo_Left.B, p_cakeInfo_Right.B, "Down", p_cakeInfo_Left.Angle, p_cakeInfo_Right.Angle);
                }
            }
            //---合并Wffs
            p = p_cakeInfo_Left.Wffs_C;
            // Left parts get a trailing '+' and right parts a leading '+', so the span length,
            // when present, sits between them.
            if (p != "") p += "+";
            q = p_cakeInfo_Left.Wffs_B;
            if (q != "") q += "+";
            l1 = p_cakeInfo_Left.Wffs_A;
            // A left A part that already starts with '-', such as '-250' from a straight
            // anchorage, keeps its own sign.
            if (l1.StartsWith("-"))
            {
                l1 = l1;
            }
            else
            {
                if (l1 != "") l1 = "+" + l1;
            }

            // The right A part follows the same sign rule.
            r1 = p_cakeInfo_Right.Wffs_A;
            if (r1.StartsWith("-"))
            {
                r1 = r1;
            }
            else
            {
                if (r1 != "") r1 = "+" + r1;
            }

            r2 = p_cakeInfo_Right.Wffs_B;
            if (r2 != "") r2 = "+" + r2;
            r3 = p_cakeInfo_Right.Wffs_C;
            if (r3 != "") r3 = "+" + r3;

            sL = "";
            // sL stays empty when p_L is 0 or less, which is the value GetSingleJ_Down passes when
            // a piece is built from end pieces alone.
            if (p_L > 0) sL = p_L.ToString();
            string ss1 = p + q;
            string ss2 = l1 + r1 + r2 + r3;
            // The length formula is assembled as left C + left B + span length + left A + right A
            // + right B + right C, each joined with "+" unless the part already starts with "-".
            // For example, left C "12d", left B "300", left A "500-50", span 6000 and right A
            // "-200" give "12d+300+6000+500-50-200". With no span length (p_L is 0), the trailing
            // "+" of the left-hand part is dropped so the pieces meet directly:
            // "12d+300+500-50-200".
            if (sL == "")
            {
                if (ss1.Length > 0 && ss2.Length > 0)
                    p_sj.Wffs = ss1.Substring(0, ss1.Length - 1) + ss2;
                else
                    if (ss1.Length > 0 && ss2.Length == 0)
                        p_sj.Wffs = ss1.Substring(0, ss1.Length - 1);
                    else
                        p_sj.Wffs = ss2;
            }
            else
                p_sj.Wffs = ss1 + sL + ss2;
            // When the formula starts with a joining sign, that first character is removed. This
            // only happens when the formula is longer than one character, so a lone "+" or "-" is
            // left as it is.
            if (p_sj.Wffs.Length > 1)
            {
                if (p_sj.Wffs.Substring(0, 1) == "+" || p_sj.Wffs.Substring(0, 1) == "-")
                {
                    p_sj.Wffs = p_sj.Wffs.Substring(1);
                }
            }
        }

        #endregion

        #endregion

        #region D部分上部筋

        /// <summary>
        /// 获取全梁跨贯通的上部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_WZ_Left"></param>
        /// <param name="p_WZ_Right"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_D(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, string p_WZ_Left, string p_WZ_Right)
        {
            // Top counterpart of the fixed-bend bottom getter. It makes one piece over the tag's
            // whole range, with 固定弯折 or the top overhang bend at each end, and names it 上部贯通筋.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int iFrom = 0;
            int iTo = Count - 1;
            if (p_tagJ.Range_S > 0) iFrom = p_tagJ.Range_S - 1;
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S) iTo = p_tagJ.Range_E - 1;
            string p_maoKindLeft = "固定弯折" + p_WZ_Left;
            string p_maoKindRight = "固定弯折" + p_WZ_Right;
            if (iFrom == 0 && XT_Left.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                p_maoKindLeft = "外伸端弯折.上部筋" + p_WZ_Left;
            }
            if (iTo == Count - 1 && XT_Right.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                p_maoKindRight = "外伸端弯折.上部筋" + p_WZ_Right;
            }

            // GetSingleJ_D resolves both kinds and sets Num from the tag as passed in.
            PE.GJ.clsSingleJ sj = GetSingleJ_D(p_tagJ, iFrom, iTo, p_maoKindLeft, p_maoKindRight, p_CI);
            sj.Name = "上部贯通筋";
            jCol.Add(sj);
            return jCol;
        }

        /// <summary>
        /// 获取全梁跨贯通的上部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_WZ_Left"></param>
        /// <param name="p_WZ_Right"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_D(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, int p_startIndex, int p_endIndex, string p_WZ_Left, string p_WZ_Right, string p_Mao_Left, string p_Mao_Right)
        {
            // Builds one top piece over spans p_startIndex..p_endIndex. A non-empty p_Mao_Left or
            // p_Mao_Right replaces that end's bend with 固定锚固 plus the text. That end then anchors
            // straight, with A = the evaluated length less B2 (or B3) and no hook.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            string p_maoKindLeft = "固定弯折" + p_WZ_Left;
            string p_maoKindRight = "固定弯折" + p_WZ_Right;
            PE.GJ.clsSingleJ sj;
            if (p_startIndex == 0 && XT_Left.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                p_maoKindLeft = "外伸端弯折.上部筋" + p_WZ_Left;
            }
            if (p_endIndex == Count - 1 && XT_Right.L > 0 && p_tagJ.NoMaoCount != -1)
            {
                p_maoKindRight = "外伸端弯折.上部筋" + p_WZ_Right;
            }

            // An explicit anchorage text replaces any bend kind chosen above.
            if (p_Mao_Left != "") p_maoKindLeft = "固定锚固" + p_Mao_Left;
            if (p_Mao_Right != "") p_maoKindRight = "固定锚固" + p_Mao_Right;
            sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, p_maoKindLeft, p_maoKindRight, p_CI);
            sj.Name = "上部筋";
            jCol.Add(sj);
            return jCol;
        }

        /// <summary>
        /// 获取全梁跨贯通的上部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_D(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Top counterpart of the splitting getter. The range is cut at each node with a top
            // section change found by GetJMKind_Top_Left, and each segment gets its end kinds from
            // the start-end overload.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int iFrom = 0;
            int iTo;
            int n, m, t;
            if (p_tagJ.Range_S > 0) iFrom = p_tagJ.Range_S - 1;
            iTo = Count - 1;
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S) iTo = p_tagJ.Range_E - 1;
            if (iFrom == iTo)
            {
                jCol.Add(GetJCollection_D(p_tagJ, iFrom, iTo, p_CI));
            }
            else
            {
                n = iFrom + 1;
                t = iTo;
                while (n <= iTo)
                {
                    m = GetJMKind_Top_Left(n);
                    if (m != 0)
                    {
                        iTo = n - 1;
                        jCol.Add(GetJCollection_D(p_tagJ, iFrom, iTo, p_CI));
                        iFrom = n;
                        iTo = t;
                    }
                    if (n == iTo)
                    {
                        jCol.Add(GetJCollection_D(p_tagJ, iFrom, iTo, p_CI));
                        break;
                    }
                    n++;
                }
            }
            return jCol;
        }

        /// <summary>
        /// 取当前钢筋量处于变截面下的钢筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_Index">起始跨序号</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_D(PE.GJ.clsTagJ p_tagJ, int p_Index, PE.Format.clsCaleInfo p_CI)
        {
            // Makes the one-span top bars for span p_Index. The matching top through count is
            // subtracted. If bars remain, the span gets end kinds at both of its nodes; otherwise
            // an empty collection is returned.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int n = GetSameNum_GuanTong_Top(p_tagJ, p_Index);
            // Only a positive through count is removed; nothing is added when the span lies inside
            // the through range.
            if (n > 0)
            {
                p_tagJ.Num = p_tagJ.Num - n;
            }
            if (p_tagJ.Num > 0)
            {
                jCol = GetJCollection_D(p_tagJ, p_Index, p_Index, p_CI);
            }
            return jCol;
        }

        /// <summary>
        /// 取Ｂ位置的单根钢筋信息
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_startIndex">跨序号</param>
        /// <param name="p_endIndex"></param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_D(PE.GJ.clsTagJ p_tagJ, int p_startIndex, int p_endIndex, PE.Format.clsCaleInfo p_CI)
        {
            // Chooses the top anchorage at each end of spans start..end and builds the pieces. At
            // a beam end whose overhang spec holds fewer bars than the tag, the bars beyond the
            // spec are split off, yn1 at the left and yn2 at the right. Those bars get their own
            // pieces with the end bend.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            string p_maoKindLeft = "";
            string p_maoKindRight = "";
            int yn1 = 0; int yn2 = 0;
            int t1, t5, t6;
            PE.GJ.clsSingleJ sj;
            if (p_startIndex == 0 && XT_Left.L > 0)
            {
                p_maoKindLeft = "外伸端弯锚.上部";
                if (XT_Left.J_Top != "")//外伸弯锚钢筋
                {
                    // Top specs are compared with GetSameJCount, not with the _Down count used for
                    // bottom bars.
                    t1 = Project.clsPub.GetSameJCount(p_tagJ, XT_Left.J_Top);
                    if (t1 == 0)
                    {
                        p_maoKindLeft = "端弯锚.上部";
                    }
                    else
                    {
                        // When the overhang top spec holds fewer bars, only that many run into the
                        // overhang. The extra yn1 bars get the end bend instead.
                        if (p_tagJ.Num > t1)
                        {
                            // For example, Num 5 with a spec of 3 gives yn1 = 2 and leaves 3 bars
                            // for the overhang piece.
                            yn1 = p_tagJ.Num - t1;
                            p_tagJ.Num = t1;
                        }
                    }
                }
            }
            else
            {
                if (p_startIndex == 0)
                {
                    p_maoKindLeft = "端弯锚.上部";
                }
                else
                {
                    if (p_startIndex > 0)
                    {
                        // At an inner start, a negative top kind anchors straight into the change
                        // and a positive one bends with 变截面弯锚.上部. With no change the bar anchors
                        // straight with 直锚.上部.
                        t1 = GetJMKind_Top_Left(p_startIndex);
                        if (t1 < 0) p_maoKindLeft = "变截面直锚.上部";
                        else
                        {
                            if (t1 > 0) p_maoKindLeft = "变截面弯锚.上部";
                            else p_maoKindLeft = "直锚.上部";
                        }
                    }
                }
            }

            if (p_endIndex == Count - 1 && XT_Right.L > 0)
            {
                p_maoKindRight = "外伸端弯锚.上部";
                if (XT_Right.J_Top != "")//外伸弯锚钢筋
                {
                    t1 = Project.clsPub.GetSameJCount(p_tagJ, XT_Right.J_Top);
                    if (t1 == 0)
                    {
                        p_maoKindRight = "端弯锚.上部";
                    }
                    else
                    {
                        // This test sees Num already capped on the left. For example, Num 6, a
                        // left spec of 4 and a right spec of 3 give yn1 = 2, then yn2 = 1 and Num
                        // 3.
                        if (p_tagJ.Num > t1)
                        {
                            yn2 = p_tagJ.Num - t1;
                            p_tagJ.Num = t1;
                        }
                    }
                }
            }
            else
            {
                if (p_endIndex == Count - 1)
                {
                    p_maoKindRight = "端弯锚.上部";
                }
                else
                {
                    // At an inner end the same mapping applies, using GetJMKind_Top_Right resolved
                    // at span p_endIndex's right node.
                    t1 = GetJMKind_Top_Right(p_endIndex);
                    if (t1 < 0) p_maoKindRight = "变截面直锚.上部";
                    else
                    {
                        if (t1 > 0) p_maoKindRight = "变截面弯锚.上部";
                        else p_maoKindRight = "直锚.上部";
                    }
                }
            }
            sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, p_maoKindLeft, p_maoKindRight, p_CI);
            // Num is the count left after any overhang caps, so the main piece holds only the bars
            // that fit both specs.
            sj.Num = p_tagJ.Num;
            sj.Name = "上部贯通筋";
            jCol.Add(sj);

            // When both ends overflow, one extra set with bends at both ends is made for yn1, and
            // the yn2 set keeps the left overhang anchorage.
            if (yn1 > 0 && yn2 > 0)
            {
                p_maoKindLeft = "端弯锚.上部";
                p_maoKindRight = "端弯锚.上部";
                sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, p_maoKindLeft, p_maoKindRight, p_CI);
                sj.Num = yn1;
                sj.Name = "上部贯通筋";
                jCol.Add(sj);
                sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, "外伸端弯锚.上部", p_maoKindRight, p_CI);
                sj.Num = yn2;
                sj.Name = "上部贯通筋";
                jCol.Add(sj);
            }
            else
            {
                // Only the left overflowed, so the yn1 bars take the end bend at the left and keep
                // the right kind chosen above.
                if (yn1 > 0)
                {
                    p_maoKindLeft = "端弯锚.上部";
                    sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, p_maoKindLeft, p_maoKindRight, p_CI);
                    sj.Num = yn1;
                    sj.Name = "上部贯通筋";
                    jCol.Add(sj);
                }
                else
                {
                    // Only the right overflowed, so the yn2 bars take the end bend at the right
                    // and keep the left kind.
                    if (yn2 > 0)
                    {
                        p_maoKindRight = "端弯锚.上部";
                        sj = GetSingleJ_D(p_tagJ, p_startIndex, p_endIndex, p_maoKindLeft, p_maoKindRight, p_CI);
                        sj.Num = yn2;
                        sj.Name = "上部贯通筋";
                        jCol.Add(sj);
                    }
                }
            }
            return jCol;
        }

        /// <summary>取梁上部筋单个
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_leftIndex"></param>
        /// <param name="p_rightIndex"></param>
        /// <param name="p_leftMaoKind"></param>
        /// <param name="p_rightMaoKind"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_D(PE.GJ.clsTagJ p_tagJ, int p_leftIndex, int p_rightIndex, string p_leftMaoKind, string p_rightMaoKind, PE.Format.clsCaleInfo p_CI)
        {
            // The left kind is resolved on the left span and the right kind on the right span
            // before the piece is built.
            clsCakeInfo l = GetCakeInfo_Mao_DL(p_tagJ, p_leftMaoKind, p_leftIndex, "Left", p_CI);
            clsCakeInfo r = GetCakeInfo_Mao_DL(p_tagJ, p_rightMaoKind, p_rightIndex, "Right", p_CI);
            PE.GJ.clsSingleJ singleJ = GetSingleJ_D(p_tagJ, p_leftIndex, p_rightIndex, l, r, p_CI);
            return singleJ;
        }

        /// <summary>取梁上部筋单个
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_leftIndex"></param>
        /// <param name="p_rightIndex"></param>
        /// <param name="p_cakeInfo_Left"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <returns></returns>
        private PE.GJ.clsSingleJ GetSingleJ_D(PE.GJ.clsTagJ p_tagJ, int p_leftIndex, int p_rightIndex, clsCakeInfo p_cakeInfo_Left, clsCakeInfo p_cakeInfo_Right, PE.Format.clsCaleInfo p_CI)
        {
            // Builds a top piece from two end pieces and the summed L of spans
            // p_leftIndex..p_rightIndex. Code selection follows the bottom rules, but with the top
            // code family and no Angle test, and the grade used is p_tagJ.Rate.
            PE.GJ.clsSingleJ sj = new PE.GJ.clsSingleJ(p_tagJ);
            clsCakeInfo l = p_cakeInfo_Left;
            clsCakeInfo r = p_cakeInfo_Right;
            int t = 0;
            sj.Name = "D位置筋";
            sj.Num = p_tagJ.Num;
            sj.Rate = p_tagJ.Rate;
            sj.Dia = p_tagJ.Dia;

            for (int i = p_leftIndex; i <= p_rightIndex; i++)
            {
                t += this[i].L;
            }
            string s;

            if (l.C > 0 && r.C > 0)
            {
                s = "";
                if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
                    s = "443";
                else
                    s = "442";
                // For example, t 5000, left A 550 and right A -250 give a middle of 5300, passed
                // with both ends' B and C legs.
                sj.Code = Project.clsPub.GetJCode(s, t + l.A + r.A, l.B, r.B, l.C, r.C);
            }
            else
            {
                if (l.C > 0)
                {
                    s = "";
                    if (r.B > 0)
                    {
                        if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
                            s = "349";
                        else
                            s = "348";
                        sj.Code = Project.clsPub.GetJCode(s, r.B, t + l.A + r.A, l.B, l.C);
                    }
                    else
                    {
                        if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
                            s = "268";
                        else
                            s = "267";
                        sj.Code = Project.clsPub.GetJCode(s, t + l.A + r.A, l.B, l.C);

                    }
                }
                else
                {
                    // A right-only third leg mirrors the left case. With no third leg at either
                    // end, GetJCode_VerMao gets the grade, the 'Up' side, the middle and both
                    // legs.
                    if (r.C > 0)
                    {
                        s = "";
                        if (l.B > 0)
                        {
                            if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
                                s = "349";
                            else
                                s = "348";
                            sj.Code = Project.clsPub.GetJCode(s, l.B, t + l.A + r.A, r.B, r.C);
                        }
                        else
                        {
                            if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
                                s = "268";
                            else
                                s = "267";
                            sj.Code = Project.clsPub.GetJCode(s, t + l.A + r.A, r.B, r.C);
                        }
                    }
                    else
                        sj.Code = Project.clsCaleJ.GetJCode_VerMao(sj.Rate, "Up", t + l.A + r.A, l.B, r.B);
                }
            }


            // Same formula order as the bottom bars. Here the span total t is always written into
            // the formula, even when it is 0.
            string l1 = l.Wffs_C;
            if (l1 != "") l1 += "+";

            string l2 = l.Wffs_B;
            if (l2 != "") l2 += "+";

            string l3 = l.Wffs_A;
            if (l3.StartsWith("-"))
            {
                l3 = l3;
            }
            else
            {
                if (l3 != "") l3 = "+" + l3;
            }
            string r1 = r.Wffs_A;
            if (r1.StartsWith("-"))
            {
                r1 = r1;
            }
            else
            {
                if (r1 != "") r1 = "+" + r1;
            }
            string r2 = r.Wffs_B;
            if (r2 != "") r2 = "+" + r2;
            string r3 = r.Wffs_C;
            if (r3 != "") r3 = "+" + r3;
            // For example, left Wffs_B '400', left Wffs_A '600-50', t 5000 and right Wffs_A '-250'
            // give '400+5000+600-50-250'. No leading sign is stripped here.
            sj.Wffs = l1 + l2 + t + l3 + r1 + r2 + r3;
            sj.DaJLen = p_CI.JoinWffs;
            sj.DaJKind = p_CI.JoinKind;
            return sj;
        }

        #region 取梁内部端点锚固信息
        /// <summary>
        /// 获取下部筋支座处弯钩信息
        /// </summary>
        /// <param name="p_place">位于左侧还是右侧,这个参数比较关键</param>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_Mao_XT(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, string p_place)
        {
            // Gives the left or right end piece used for bottom bars that go into an overhang: a
            // straight part over both widths of the end span less BHC, and a hook of H/2. The full
            // text goes into Wffs instead of the Wffs_A and Wffs_B parts that the other end pieces
            // use.
            clsCakeInfo ckInfo = new clsCakeInfo();
            int aHC;
            // Any p_place other than 'Left' reads the last span's B3+B4 and H.
            if (p_place == "Left")
            {
                // For example, B1+B2=600, BHC=50 and H=800 give A=550, B=400 and the formula
                // "600-50+800/2".
                aHC = this[0].B1 + this[0].B2;
                ckInfo.A = aHC - BHC;
                ckInfo.B = Project.clsPub.ToInt(this[0].H / 2);
                ckInfo.Wffs = aHC.ToString() + "-" + BHC.ToString() + "+" + this[0].H.ToString() + "/2";
            }
            else
            {
                aHC = this[Count - 1].B3 + this[Count - 1].B4;
                ckInfo.A = aHC - BHC;
                ckInfo.B = Project.clsPub.ToInt(this[Count - 1].H / 2);
                ckInfo.Wffs = aHC.ToString() + "-" + BHC.ToString() + "+" + this[Count - 1].H.ToString() + "/2";
            }
            return ckInfo;
        }

        /// <summary>
        /// 钢筋在左端和右端的钢筋锚固设接形状和弯钩长度
        /// </summary>
        /// <param name="p_MaoKind"></param>
        /// <param name="p_index">跨序号</param>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_Mao_DL(PE.GJ.clsTagJ p_tagJ, string p_MaoKind, int p_index, string p_place, PE.Format.clsCaleInfo p_CI)
        {
            // Turns an anchorage kind into an end piece for span p_index at p_place, which is
            // 'Left' or otherwise the right end. A is the straight part, B the leg and C an
            // optional third leg; Angle marks a sloped leg, and Wffs_A, Wffs_B and Wffs_C hold the
            // formula texts. A kind that matches no branch returns the piece as constructed.
            clsCakeInfo ckInfo = new clsCakeInfo();
            // These named values (d, la, hc, BHC, and H where added) are the parameters that the
            // rule and expression lookups below may refer to. An H is appended only in the
            // branches that need it.
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            PE.Para.clsBasePara p = new PE.Para.clsBasePara();
            p.Name = "d";
            p.Value = p_tagJ.Dia.ToString();
            al.Add(p);
            p = new PE.Para.clsBasePara();
            p.Name = "la";
            // la is the anchorage text from p_CI, so expressions see the formula, while the
            // numeric branches below use p_CI.MaoLen.
            p.Value = p_CI.MaoWffs;
            al.Add(p);
            int hC = 0;
            // The left end uses B1+B2 and the right end uses B3+B4 of the same span. p_place must
            // be exactly "Left"; any other value is taken as the right end.
            if (p_place == "Left")
                hC = this[p_index].B1 + this[p_index].B2;
            else
                hC = this[p_index].B3 + this[p_index].B4;
            p = new PE.Para.clsBasePara();
            p.Name = "hc";
            p.Value = hC.ToString();
            al.Add(p);
            p = new PE.Para.clsBasePara();
            p.Name = "BHC";
            p.Value = BHC.ToString();
            al.Add(p);


            // For the top overhang bend, the hook comes from the 上部筋外伸端弯锚长度 rule, with H set to
            // the overhang's H0 rather than to the span height.
            if (p_MaoKind == "外伸端弯锚.上部")
            {
                int H0;
                if (p_place == "Left")
                {
                    H0 = XT_Left.H0;
                }
                else
                {
                    H0 = XT_Right.H0;
                }
                p = new PE.Para.clsBasePara();
                p.Name = "H";
                p.Value = H0.ToString();
                al.Add(p);

                string WZ = Project.clsPub.GetRulerValue(al, "上部筋外伸端弯锚长度", m_Standard, m_SavePath);
                // Only Loc 0 and 1 run out to the overhang end. Other levels anchor inside the
                // support over B1 or B4 only.
                if (p_tagJ.Loc == 0 || p_tagJ.Loc == 1)
                {
                    int aLen = 0, aTrueLen = 0, bTrueLen = 0, bHeight = 0;
                    string bKind = "";
                    if (p_place == "Left")
                    {
                        // For example, overhang L 1500, B1 300 and BHC 50 give A = 1750 and Wffs_A
                        // '1800-50'.
                        aLen = XT_Left.L + this[p_index].B1;
                        aTrueLen = this[p_index].B1;
                        bTrueLen = this[p_index].B2;
                        bHeight = XT_Left.H0;
                        bKind = XT_Left.Kind;
                    }
                    else
                    {
                        aLen = XT_Right.L + this[p_index].B4;
                        aTrueLen = this[p_index].B4;
                        bTrueLen = this[p_index].B3;
                        bHeight = XT_Right.H0;
                        bKind = XT_Right.Kind;
                    }
                    ckInfo.A = aLen - BHC;
                    ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                    ckInfo.Wffs_B = WZ;
                    ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                    //是45度斜腋
                    if (bKind == "端部外伸(二)")
                    {
                        // In this overhang kind the piece gets three legs. A is the inner width B2
                        // (or B3); B is a sloped side from GetAngelSideLen, computed over the
                        // overhang length less BHC, the overhang height and the span height; and C
                        // is the rule hook.
                        ckInfo.A = bTrueLen;
                        ckInfo.B = Project.clsPub.GetAngelSideLen(aLen - aTrueLen - BHC, bHeight, this[p_index].H);
                        ckInfo.C = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                        ckInfo.Wffs_A = bTrueLen.ToString();
                        ckInfo.Wffs_B = ckInfo.B.ToString();
                        ckInfo.Wffs_C = WZ;
                    }
                }
                else
                {
                    int aTrueLen = 0;
                    if (p_place == "Left")
                    {
                        aTrueLen = this[p_index].B1;
                    }
                    else
                    {
                        aTrueLen = this[p_index].B4;
                    }
                    // Deeper levels stay inside the support: A is B1 (or B4) less BHC, with the
                    // same rule hook.
                    ckInfo.A = aTrueLen - BHC;
                    ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                    ckInfo.Wffs_B = WZ;
                    ckInfo.Wffs_A = aTrueLen + "-" + BHC;
                }
            }
            else
            {

                // This prefix is 9 characters long. Everything after it is a length expression
                // that GetJCollection_D appends. The length check keeps Substring from throwing on
                // shorter kinds.
                if (p_MaoKind.Length >= 9 && p_MaoKind.Substring(0, 9) == "外伸端弯折.上部筋")
                {
                    // The remainder is both evaluated for the hook length B and kept as text for
                    // the formula.
                    string temp = p_MaoKind.Substring(9);
                    // tempLen is the evaluated bend, and the text is kept as the formula part.
                    int tempLen = Project.clsPub.ToInt(Project.clsPub.CalExpression(temp));
                    int aLen = 0, aTrueLen = 0, bTrueLen = 0, bHeight = 0;
                    string bKind = "";
                    if (p_place == "Left")
                    {
                        aLen = XT_Left.L + this[p_index].B1;
                        aTrueLen = this[p_index].B1;
                        bTrueLen = this[p_index].B2;
                        bHeight = XT_Left.H0;
                        bKind = XT_Left.Kind;
                    }
                    else
                    {
                        aLen = XT_Right.L + this[p_index].B4;
                        aTrueLen = this[p_index].B4;
                        bTrueLen = this[p_index].B3;
                        bHeight = XT_Right.H0;
                        bKind = XT_Right.Kind;
                    }
                    // Same geometry as the rule-based overhang bend, but it uses the caller's bend
                    // text for every Loc.
                    ckInfo.A = aLen - BHC;
                    ckInfo.B = tempLen;
                    ckInfo.Wffs_B = temp;
                    ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                    //是45度斜腋
                    if (bKind == "端部外伸(二)")
                    {
                        ckInfo.A = bTrueLen;
                        ckInfo.B = Project.clsPub.GetAngelSideLen(aLen - aTrueLen - BHC, bHeight, this[p_index].H);
                        ckInfo.C = tempLen;
                        ckInfo.Wffs_A = bTrueLen.ToString();
                        ckInfo.Wffs_B = ckInfo.B.ToString();
                        ckInfo.Wffs_C = temp;
                    }
                }
                else
                {
                    if (p_MaoKind == "外伸端弯锚.下部")
                    {
                        int H0;
                        if (p_place == "Left")
                        {
                            H0 = XT_Left.H0;
                        }
                        else
                        {
                            H0 = XT_Right.H0;
                        }
                        p = new PE.Para.clsBasePara();
                        p.Name = "H";
                        p.Value = H0.ToString();
                        al.Add(p);
                        // The bottom overhang bend uses the 下部筋外伸端弯锚长度 rule, with H set to the
                        // overhang's H0.
                        string WZ = Project.clsPub.GetRulerValue(al, "下部筋外伸端弯锚长度", m_Standard, m_SavePath);

                        int aLen = 0, aTrueLen = 0, bTrueLen = 0, bHeight = 0;
                        string bKind = "";
                        if (p_place == "Left")
                        {
                            aLen = XT_Left.L + this[p_index].B1;
                            aTrueLen = this[p_index].B1;
                            bTrueLen = this[p_index].B2;
                            bHeight = XT_Left.H0;
                            bKind = XT_Left.Kind;
                        }
                        else
                        {
                            aLen = XT_Right.L + this[p_index].B4;
                            aTrueLen = this[p_index].B4;
                            bTrueLen = this[p_index].B3;
                            bHeight = XT_Right.H0;
                            bKind = XT_Right.Kind;
                        }
                        // Only Loc 0 and 2 take the rule hook. Loc 1 stops straight with B = 0.
                        if (p_tagJ.Loc == 0 || p_tagJ.Loc == 2)
                        {
                            ckInfo.A = aLen - BHC;
                            ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                            ckInfo.Wffs_B = WZ;
                            ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                        }
                        else
                        {
                            ckInfo.A = aLen - BHC;
                            ckInfo.B = 0;
                            ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                        }
                        // Same three-segment layout as the top bars, but for this bottom overhang
                        // kind.
                        if (bKind == "端部外伸(三)")
                        {
                            // For example, with this kind a Loc 0 bar gets A = B2, a sloped B and
                            // the rule hook as C. A Loc 1 bar keeps that A and B but drops C.
                            ckInfo.A = bTrueLen;
                            ckInfo.B = Project.clsPub.GetAngelSideLen(aLen - aTrueLen - BHC, bHeight, this[p_index].H);
                            ckInfo.C = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                            ckInfo.Wffs_A = bTrueLen.ToString();
                            ckInfo.Wffs_B = ckInfo.B.ToString();
                            ckInfo.Wffs_C = WZ;
                            // Loc 1 bars lose the end hook and keep only the sloped leg, marked 45
                            // degrees so the code selector picks the angled shape.
                            if (p_tagJ.Loc == 1)
                            {
                                ckInfo.C = 0;
                                ckInfo.Wffs_C = "";
                                ckInfo.Angle = 45;
                            }
                        }
                    }
                    else
                    {
                        // This is a bottom overhang bend with a given text; it uses the same
                        // 9-character prefix rule as the top bend.
                        if (p_MaoKind.Length >= 9 && p_MaoKind.Substring(0, 9) == "外伸端弯折.下部筋")
                        {
                            string temp = p_MaoKind.Substring(9);
                            int tempLen = Project.clsPub.ToInt(Project.clsPub.CalExpression(temp));
                            int aLen = 0, aTrueLen = 0, bTrueLen = 0, bHeight = 0;
                            string bKind = "";
                            if (p_place == "Left")
                            {
                                aLen = XT_Left.L + this[p_index].B1;
                                aTrueLen = this[p_index].B1;
                                bTrueLen = this[p_index].B2;
                                bHeight = XT_Left.H0;
                                bKind = XT_Left.Kind;
                            }
                            else
                            {
                                aLen = XT_Right.L + this[p_index].B4;
                                aTrueLen = this[p_index].B4;
                                bTrueLen = this[p_index].B3;
                                bHeight = XT_Right.H0;
                                bKind = XT_Right.Kind;
                            }
                            ckInfo.A = aLen - BHC;
                            ckInfo.B = tempLen;
                            ckInfo.Wffs_B = temp;
                            ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                            // With 端部外伸(三), the caller's bend becomes C for every Loc; this kind
                            // has no Loc 1 exception.
                            if (bKind == "端部外伸(三)")
                            {
                                ckInfo.A = bTrueLen;
                                ckInfo.B = Project.clsPub.GetAngelSideLen(aLen - aTrueLen - BHC, bHeight, this[p_index].H);
                                ckInfo.C = tempLen;
                                ckInfo.Wffs_A = bTrueLen.ToString();
                                ckInfo.Wffs_B = ckInfo.B.ToString();
                                ckInfo.Wffs_C = temp;
                            }
                        }
                        else
                        {
                            // For the top end bend, A runs over B1 (or B4) less BHC, and the hook
                            // is Para_WZ_Up or half the span height. For example, H 800 gives B
                            // 400 and Wffs_B '800/2'.
                            if (p_MaoKind == "端弯锚.上部")
                            {
                                int aTrueLen = 0;
                                if (p_place == "Left")
                                    aTrueLen = this[p_index].B1;
                                else
                                    aTrueLen = this[p_index].B4;
                                ckInfo.A = aTrueLen - BHC;
                                if (Para_WZ_Up != "")
                                {
                                    p = new PE.Para.clsBasePara();
                                    p.Name = "H";
                                    p.Value = this[p_index].H.ToString();
                                    al.Add(p);
                                    string WZ = Project.clsPub.GetWffsBySwapPara(al, Para_WZ_Up);
                                    ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                    ckInfo.Wffs_B = WZ;
                                }
                                else
                                {
                                    ckInfo.B = Project.clsPub.ToInt(this[p_index].H / 2);
                                    ckInfo.Wffs_B = this[p_index].H.ToString() + "/2";
                                }
                                ckInfo.Wffs_A = aTrueLen.ToString() + "-" + BHC.ToString();
                                // A secondary beam always replaces the bend with the rule straight
                                // anchorage. The formula starts with the negative near width.
                                if (Kind == "基础次梁")
                                {
                                    if (p_place == "Left")
                                        aTrueLen = this[p_index].B2;
                                    else
                                        aTrueLen = this[p_index].B3;
                                    // A is the rule result taken whole, with no hook. The inner
                                    // width B2 (or B3) appears only in Wffs_A, as a negative term.
                                    string WZ = Project.clsPub.GetRulerValue(al, "基础次梁上部筋端部变截面直锚长度", m_Standard, m_SavePath);
                                    ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                    ckInfo.B = 0;
                                    ckInfo.Wffs_B = WZ;
                                    ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                }
                            }
                            else
                            {
                                // The bottom end bend has the same layout as the top end bend,
                                // with Para_WZ_Down as the optional hook expression.
                                if (p_MaoKind == "端弯锚.下部")
                                {
                                    int aTrueLen = 0;
                                    if (p_place == "Left")
                                        aTrueLen = this[p_index].B1;
                                    else
                                        aTrueLen = this[p_index].B4;
                                    ckInfo.A = aTrueLen - BHC;
                                    if (Para_WZ_Down != "")
                                    {
                                        p = new PE.Para.clsBasePara();
                                        p.Name = "H";
                                        p.Value = this[p_index].H.ToString();
                                        al.Add(p);
                                        string WZ = Project.clsPub.GetWffsBySwapPara(al, Para_WZ_Down);
                                        ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                        ckInfo.Wffs_B = WZ;
                                    }
                                    else
                                    {
                                        ckInfo.B = Project.clsPub.ToInt(this[p_index].H / 2);
                                        ckInfo.Wffs_B = this[p_index].H.ToString() + "/2";
                                    }
                                    ckInfo.Wffs_A = aTrueLen.ToString() + "-" + BHC.ToString();

                                    // At an end span of a secondary beam, a straight anchorage
                                    // replaces the bend when the support is wide enough. For
                                    // example, B1=300, B2=300, BHC=50 and MaoLen=500 give 550 >
                                    // 500, so A = 500-300 = 200 and there is no hook. The test is
                                    // a strict greater-than, so an exact fit keeps the bend.
                                    if (Kind == "基础次梁" && (p_index == 0 || p_index == Count - 1))
                                    {
                                        aTrueLen = 0;
                                        if (p_place == "Left")
                                        {
                                            //+1直锚头肯定够
                                            if ((this[p_index].B1 + this[p_index].B2 - BHC) > p_CI.MaoLen)
                                            {
                                                aTrueLen = this[p_index].B2;
                                                ckInfo.A = p_CI.MaoLen - aTrueLen;
                                                ckInfo.B = 0;
                                                ckInfo.Wffs_B = p_CI.MaoWffs;
                                                ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                            }
                                        }
                                        else
                                        {
                                            if ((this[p_index].B3 + this[p_index].B4 - BHC) > p_CI.MaoLen)
                                            {
                                                aTrueLen = this[p_index].B3;
                                                ckInfo.A = p_CI.MaoLen - aTrueLen;
                                                ckInfo.B = 0;
                                                ckInfo.Wffs_B = p_CI.MaoWffs;
                                                ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (p_MaoKind == "多出筋弯锚")
                                    {
                                        int aTrueLen = 0;
                                        if (p_place == "Left")
                                            aTrueLen = this[p_index].B2;
                                        else
                                            aTrueLen = this[p_index].B3;
                                        // A is measured from the near edge: the anchorage length
                                        // less the near width. For example, MaoLen 600 and B2 250
                                        // give A = 350.
                                        ckInfo.A = -aTrueLen + p_CI.MaoLen;
                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString() + "+" + p_CI.MaoWffs;
                                    }
                                    else
                                    {
                                        if (p_MaoKind == "加强锚.下部")
                                        {
                                            // The left end takes span p_index's rule extension and
                                            // the right end that of span p_index+1. The piece has
                                            // only an A, with its text in Wffs_A.
                                            if (p_place == "Left")
                                                ckInfo = GetCakeInfo_StrideNode(p_tagJ, p_index, p_CI);
                                            else
                                                ckInfo = GetCakeInfo_StrideNode(p_tagJ, p_index + 1, p_CI);
                                        }
                                        else
                                        {
                                            if (p_MaoKind == "直锚.上部")
                                            {
                                                int aTrueLen = 0;
                                                if (p_place == "Left")
                                                    aTrueLen = this[p_index].B2;
                                                else
                                                    aTrueLen = this[p_index].B3;
                                                // For a main beam the near width is taken off the
                                                // rule length. For a secondary beam the rule length
                                                // is used whole, and the width appears only in the
                                                // formula text.
                                                if (Kind == "基础主梁")
                                                {
                                                    string WZ = Project.clsPub.GetRulerValue(al, "基础主梁上部筋端部锚固长度", m_Standard, m_SavePath);
                                                    ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ)) - aTrueLen;
                                                    ckInfo.B = 0;
                                                    ckInfo.Wffs_B = WZ;
                                                    ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                }
                                                else
                                                {
                                                    string WZ = Project.clsPub.GetRulerValue(al, "基础次梁上部筋端部锚固长度", m_Standard, m_SavePath);
                                                    ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                                    ckInfo.B = 0;
                                                    ckInfo.Wffs_B = WZ;
                                                    ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                }
                                            }
                                            else
                                            {
                                                if (p_MaoKind == "变截面直锚.上部")
                                                {
                                                    // Same split by Kind as 直锚.上部, but using the change
                                                    // anchorage rules.
                                                    int aTrueLen = 0;
                                                    if (p_place == "Left")
                                                        aTrueLen = this[p_index].B2;
                                                    else
                                                        aTrueLen = this[p_index].B3;
                                                    if (Kind == "基础主梁")
                                                    {
                                                        string WZ = Project.clsPub.GetRulerValue(al, "基础主梁上部筋端部变截面直锚长度", m_Standard, m_SavePath);
                                                        ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ)) - aTrueLen;
                                                        ckInfo.B = 0;
                                                        ckInfo.Wffs_B = WZ;
                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                    }
                                                    else
                                                    {
                                                        string WZ = Project.clsPub.GetRulerValue(al, "基础次梁上部筋端部变截面直锚长度", m_Standard, m_SavePath);
                                                        ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                                        ckInfo.B = 0;
                                                        ckInfo.Wffs_B = WZ;
                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    if (p_MaoKind == "直锚.下部" || p_MaoKind == "变截面直锚.下部")
                                                    {
                                                        int aTrueLen = 0;
                                                        if (p_place == "Left")
                                                            aTrueLen = this[p_index].B2;
                                                        else
                                                            aTrueLen = this[p_index].B3;
                                                        // For example, MaoLen 600 and B3 300 at the right
                                                        // give A = 300, with Wffs_B holding the anchorage
                                                        // text and Wffs_A '-300'.
                                                        ckInfo.A = p_CI.MaoLen - aTrueLen;
                                                        ckInfo.B = 0;
                                                        ckInfo.Wffs_B = p_CI.MaoWffs;
                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                    }
                                                    else
                                                    {
                                                        if (p_MaoKind == "变截面弯锚.上部")
                                                        {
                                                            if (Kind == "基础主梁")
                                                            {
                                                                // This is the top bend into a section change when
                                                                // Kind is 基础主梁.
                                                                int aLen = 0, aTrueLen = 0, given_Len = 0, lastH = 0;
                                                                if (p_place == "Left")
                                                                {
                                                                    aLen = this[p_index].B1;
                                                                    aTrueLen = this[p_index].B2;
                                                                    // The right end reads the step at index+1, because a
                                                                    // step is stored on the span to its right.
                                                                    given_Len = GetChangeJMLen_Top(p_index);
                                                                    // lastH is the height of the span across the node:
                                                                    // the previous span on the left, the next span on
                                                                    // the right.
                                                                    lastH = this[p_index - 1].H;
                                                                }
                                                                else
                                                                {
                                                                    aLen = this[p_index].B4;
                                                                    aTrueLen = this[p_index].B3;
                                                                    given_Len = GetChangeJMLen_Top(p_index + 1);
                                                                    lastH = this[p_index + 1].H;
                                                                }
                                                                // Only the size of the height step matters here; its
                                                                // sign from the getter is dropped.
                                                                if (given_Len < 0) given_Len = -given_Len;
                                                                if (p_tagJ.Loc == 0 || p_tagJ.Loc == 1)
                                                                {
                                                                    ckInfo.A = aLen - BHC;
                                                                    //如果上面马凳长度不够放下,则需要放到24d
                                                                    if ((p_CI.MaoLen) > lastH - BHC)
                                                                    {
                                                                        // For example, lastH 700, a step of 200 and BHC 50
                                                                        // give B = 800, with A over B1 (or B4) less BHC.
                                                                        ckInfo.B = lastH + given_Len - 2 * BHC;
                                                                        ckInfo.Wffs_B = lastH.ToString() + "+" + given_Len.ToString() + "-2*" + BHC.ToString();
                                                                        ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        // For example, a step of 200, BHC 50 and MaoLen 600
                                                                        // give B = 750.
                                                                        ckInfo.B = given_Len - BHC + p_CI.MaoLen;
                                                                        ckInfo.Wffs_B = given_Len.ToString() + "-" + BHC.ToString() + "+" + p_CI.MaoWffs;
                                                                        ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // For Loc 2 and up, the bend is used only when
                                                                    // MaoLen exceeds hC-BHC. It is then a 15d hook;
                                                                    // otherwise the bar anchors straight with A = MaoLen
                                                                    // - the near width.
                                                                    if ((p_CI.MaoLen) > hC - BHC)
                                                                    {
                                                                        ckInfo.A = aLen - BHC;
                                                                        // For example, a diameter of 20 gives B = 300.
                                                                        ckInfo.B = Project.clsPub.ToInt(15 * p_tagJ.Dia);
                                                                        ckInfo.Wffs_A = aLen.ToString() + "-" + BHC.ToString();
                                                                        ckInfo.Wffs_B = "15*" + p_tagJ.Dia.ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        ckInfo.A = p_CI.MaoLen - aTrueLen;
                                                                        ckInfo.B = 0;
                                                                        ckInfo.Wffs_B = "";
                                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString() + "+" + p_CI.MaoWffs;
                                                                    }
                                                                }
                                                            }
                                                            else//基础次梁下的上部筋锚固长度应变截面后的
                                                            {
                                                                int aTrueLen = 0;
                                                                if (p_place == "Left")
                                                                    aTrueLen = this[p_index].B2;
                                                                else
                                                                    aTrueLen = this[p_index].B3;
                                                                // For other Kind values the change rule is taken
                                                                // whole as A, and the inner width appears only in
                                                                // the formula.
                                                                string WZ = Project.clsPub.GetRulerValue(al, "基础次梁上部筋端部变截面直锚长度", m_Standard, m_SavePath);
                                                                ckInfo.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(WZ));
                                                                ckInfo.B = 0;
                                                                ckInfo.Wffs_B = WZ;
                                                                ckInfo.Wffs_A = "-" + aTrueLen.ToString();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (p_MaoKind == "变截面斜锚.下部")
                                                            {
                                                                int aLen = 0, aTrueLen = 0, given_Len = 0, lastH = 0;
                                                                if (p_place == "Left")
                                                                {
                                                                    aLen = this[p_index].B1;
                                                                    aTrueLen = this[p_index].B2;
                                                                    given_Len = GetChangeJMLen_Down(p_index);
                                                                    // The left end reads the step stored on span p_index
                                                                    // and the previous span's height; the right end
                                                                    // reads span p_index+1.
                                                                    lastH = this[p_index - 1].H;
                                                                }
                                                                else
                                                                {
                                                                    aLen = this[p_index].B4;
                                                                    aTrueLen = this[p_index].B3;
                                                                    given_Len = GetChangeJMLen_Down(p_index + 1);
                                                                    lastH = this[p_index + 1].H;
                                                                }
                                                                if (given_Len < 0) given_Len = -given_Len;
                                                                if (p_tagJ.Loc == 0 || p_tagJ.Loc == 2)
                                                                {
                                                                    ckInfo.A = aLen;
                                                                    // The sloped leg is the side of the height step at
                                                                    // 90-ChangeJMAngle, plus the anchorage. Angle is set
                                                                    // so the shape selector picks the angled code.
                                                                    ckInfo.B = Project.clsPub.GetAngelSideLen(given_Len, (90 - ChangeJMAngle)) + p_CI.MaoLen;
                                                                    ckInfo.Wffs_A = aLen.ToString();
                                                                    ckInfo.Wffs_B = Project.clsPub.GetAngelSideLen(given_Len, (90 - ChangeJMAngle)).ToString() + "+" + p_CI.MaoWffs;
                                                                    ckInfo.Angle = ChangeJMAngle;
                                                                }
                                                                else
                                                                {
                                                                    // Deeper-level bars bend only when the anchorage
                                                                    // does not fit in hC-BHC. B is then the part of
                                                                    // MaoLen left over after hC-BHC.
                                                                    if ((p_CI.MaoLen) > hC - BHC)
                                                                    {
                                                                        // For example, MaoLen 700, hC 600 and BHC 50 give B
                                                                        // = 150, while A runs over B1 (or B4) less BHC.
                                                                        ckInfo.A = aLen - BHC;
                                                                        ckInfo.B = p_CI.MaoLen - (hC - BHC);
                                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString() + "+" + p_CI.MaoWffs;
                                                                        ckInfo.Angle = ChangeJMAngle;
                                                                    }
                                                                    else
                                                                    {
                                                                        // When the anchorage fits, A = MaoLen less B2 (or
                                                                        // B3) with no leg. For example, MaoLen 500 and B2
                                                                        // 300 give 200.
                                                                        ckInfo.A = -aTrueLen + p_CI.MaoLen;
                                                                        ckInfo.B = 0;
                                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString() + "+" + p_CI.MaoWffs;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The prefix is 4 characters long. A kind that is
                                                                // exactly "固定弯折" with nothing after it fails the
                                                                // Length > 4 test and falls through, so ckInfo comes
                                                                // back all zero.
                                                                if (p_MaoKind.Length > 4 && p_MaoKind.Substring(0, 4) == "固定弯折")
                                                                {
                                                                    string temp = p_MaoKind.Substring(4);
                                                                    int aTrueLen = 0;
                                                                    if (p_place == "Left")
                                                                        aTrueLen = this[p_index].B1;
                                                                    else
                                                                        aTrueLen = this[p_index].B4;
                                                                    // For example, B1 300 and BHC 50 give A = 250, with
                                                                    // the evaluated text as the hook.
                                                                    ckInfo.A = aTrueLen - BHC;
                                                                    ckInfo.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(temp));
                                                                    ckInfo.Wffs_B = temp;
                                                                    ckInfo.Wffs_A = aTrueLen.ToString() + "-" + BHC.ToString();
                                                                }
                                                                else
                                                                {
                                                                    if (p_MaoKind.Length > 4 && p_MaoKind.Substring(0, 4) == "固定锚固")
                                                                    {
                                                                        string temp = p_MaoKind.Substring(4);
                                                                        // "M" or "m" stands for the anchorage formula from
                                                                        // p_CI. Any other text is treated as an expression
                                                                        // over d, la, hc and BHC.
                                                                        if (temp.ToUpper() == "M")
                                                                        {
                                                                            temp = p_CI.MaoWffs;
                                                                        }
                                                                        // The named parameters in al are substituted before
                                                                        // evaluation, so the expression may use d, la, hc or
                                                                        // BHC.
                                                                        int MaoLen = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(al, temp)));
                                                                        int aTrueLen = 0;
                                                                        if (p_place == "Left")
                                                                            aTrueLen = this[p_index].B2;
                                                                        else
                                                                            aTrueLen = this[p_index].B3;
                                                                        // A is the anchorage length minus the near width (B2
                                                                        // or B3), so A is negative when the anchorage is
                                                                        // shorter than that width.
                                                                        ckInfo.A = MaoLen - aTrueLen;
                                                                        ckInfo.B = 0;
                                                                        // Wffs_A puts the negative near width first and then
                                                                        // the anchorage text, for example '-250+' followed
                                                                        // by the text.
                                                                        ckInfo.Wffs_A = "-" + aTrueLen.ToString() + "+" + temp;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ckInfo;
        }

        #endregion

        public PE.GJ.clsJCollection GetJCollection_Top_LXT(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Makes the top bars of the left overhang. The through count from the four-argument
            // GetSameNum_GuanTong over J_GuanTong_Up is compared with the first span's J_D count,
            // and the larger is subtracted. XT_Left builds the remaining bars using the beam's
            // Kind.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            // The larger of the top through bars and the first span's J_D bars is removed, not
            // their sum.
            int n = GetSameNum_GuanTong(p_tagJ, -1, "B", J_GuanTong_Up);
            int m = Project.clsPub.GetSameJCount(p_tagJ, this[0].J_D);
            // Loc 2 and up do not share with the span's J_D bars.
            if (p_tagJ.Loc >= 2) m = 0;
            int t = Project.clsPub.Max(n, m);
            p_tagJ.Num = p_tagJ.Num - t;
            // With nothing left, the collection is returned empty.
            if (p_tagJ.Num > 0)
            {
                jCol = XT_Left.GetJCollection_Top_DL(p_tagJ, p_CI, Kind);
            }
            return jCol;
        }

        public PE.GJ.clsJCollection GetJCollection_Top_RXT(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Right overhang mirror: it compares with the last span's J_D and hands the remaining
            // bars to XT_Right.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int n = GetSameNum_GuanTong(p_tagJ, -1, "B", J_GuanTong_Up);
            int m = Project.clsPub.GetSameJCount(p_tagJ, this[Count - 1].J_D);
            if (p_tagJ.Loc >= 2) m = 0;
            int t = Project.clsPub.Max(n, m);
            p_tagJ.Num = p_tagJ.Num - t;
            if (p_tagJ.Num > 0)
            {
                jCol = XT_Right.GetJCollection_Top_DL(p_tagJ, p_CI, Kind);
            }
            return jCol;
        }

        #endregion

        #region X、Y向下部贯通筋支座处锚固
        public PE.GJ.clsJCollection GetJCollection_Down_LXT(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Makes the bottom bars at the left overhang from the first span. The largest of the
            // through count and the first span's J_A and J_B overlaps is subtracted. The rest get
            // a GetCakeInfo_Mao_XT end piece, which is passed to XT_Left.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int n = GetSameNum_GuanTong(p_tagJ, -1, "B", J_DownGuanTong);
            int m = Project.clsPub.GetSameJCount_Down(p_tagJ, this[0].J_A);
            int t = Project.clsPub.GetSameJCount_Down(p_tagJ, this[0].J_B);
            // The largest overlap among through, J_A and J_B bars is removed.
            int t1 = Project.clsPub.Max(n, t, m);

            p_tagJ.Num = p_tagJ.Num - t1;
            clsCakeInfo l;
            PE.GJ.clsSingleJ sj;
            if (p_tagJ.Num > 0)
            {
                // The end piece is built only when bars remain, from the first span's widths and
                // height.
                l = GetCakeInfo_Mao_XT(p_tagJ, p_CI, "Left");
                // A given tag length replaces the computed straight anchorage and drops the hook.
                if (p_tagJ.Len > 0)
                {
                    l.Wffs = p_tagJ.Len.ToString();
                    l.A = p_tagJ.Len;
                    l.B = 0;
                }
                // Loc 0 and 1 bend in the overhang; deeper levels use the other layout.
                if (p_tagJ.Loc == 1 || p_tagJ.Loc == 0)
                    sj = XT_Left.GetSingleJ_Down_WZ(p_tagJ, p_CI, l);
                else
                    sj = XT_Left.GetSingleJ_Down_Ortho(p_tagJ, p_CI, l);
                sj.Num = p_tagJ.Num;
                jCol.Add(sj);
            }
            return jCol;
        }

        public PE.GJ.clsJCollection GetJCollection_Down_RXT(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Right mirror: it uses the last span's J_C and J_B, the four-argument count with -2,
            // and XT_Right.
            PE.GJ.clsJCollection jCol = new PE.GJ.clsJCollection();
            int n = GetSameNum_GuanTong(p_tagJ, -2, "B", J_DownGuanTong);
            int m = Project.clsPub.GetSameJCount_Down(p_tagJ, this[Count - 1].J_C);
            int t = Project.clsPub.GetSameJCount_Down(p_tagJ, this[Count - 1].J_B);
            int t1 = Project.clsPub.Max(n, t, m);
            p_tagJ.Num = p_tagJ.Num - t1;
            clsCakeInfo r;
            PE.GJ.clsSingleJ sj;
            if (p_tagJ.Num > 0)
            {
                if (p_tagJ.Num > 0)
                {
                    r = GetCakeInfo_Mao_XT(p_tagJ, p_CI, "Right");
                    if (p_tagJ.Len > 0)
                    {
                        r.Wffs = p_tagJ.Len.ToString();
                        r.A = p_tagJ.Len;
                        r.B = 0;
                    }
                    if (p_tagJ.Loc == 1 || p_tagJ.Loc == 0)
                        sj = XT_Right.GetSingleJ_Down_WZ(p_tagJ, p_CI, r);
                    else
                        sj = XT_Right.GetSingleJ_Down_Ortho(p_tagJ, p_CI, r);
                    sj.Num = p_tagJ.Num;
                    jCol.Add(sj);
                }
            }
            return jCol;
        }
        #endregion

        #region 内部方法

        /// <summary>取当前钢筋跨中伸出的腰筋长度同时固定宽度
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_Index"></param>
        /// <returns></returns>
        public clsCakeInfo GetCakeInfo_StrideNode(PE.GJ.clsTagJ p_tagJ, int p_index, PE.Format.clsCaleInfo p_CI)
        {
            // Evaluates the 基础梁支座负筋外伸 rule for span p_index, with Ln = its L, hc = B1+B2, hb = its
            // height and la = p_CI.MaoLen as a number. The result becomes A and its text Wffs_A,
            // while B and C are left as constructed. The same B1+B2 is used whichever side of the
            // span the node is on.
            clsCakeInfo ckInfo = new clsCakeInfo();
            int aL = this[p_index].L;
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            PE.Para.clsBasePara p;
            p = new PE.Para.clsBasePara();
            p.Name = "Ln";
            p.Value = aL.ToString();
            al.Add(p);
            int lastHC = this[p_index].B1 + this[p_index].B2;
            int lastH = this[p_index].H;
            p = new PE.Para.clsBasePara();
            p.Name = "hc";
            p.Value = lastHC.ToString();
            al.Add(p);

            p = new PE.Para.clsBasePara();
            p.Name = "hb";
            p.Value = lastH.ToString();
            al.Add(p);

            p = new PE.Para.clsBasePara();
            p.Name = "la";
            p.Value = p_CI.MaoLen.ToString();
            al.Add(p);

            string WZ = Project.clsPub.GetRulerValue(al, "基础梁支座负筋外伸", m_Standard, m_SavePath);
            ckInfo.Wffs_A = WZ;
            // Rounded with ROUND, unlike the ToInt used elsewhere.
            ckInfo.A = Project.clsPub.ROUND(Project.clsPub.CalExpression(WZ));
            return ckInfo;
        }

        /// <summary>取当前钢筋跨中伸出的腰筋长度(伸出长度至少为锚固长度)同时固定宽度，
        /// 这里代表支座上侧伸出长度，因为两侧伸出长度不应理论上不会相同
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_Index"></param>
        /// <returns></returns>
        public clsCakeInfo GetCakeInfo_StrideNode(PE.GJ.clsTagJ p_tagJ, int p_index1, int p_index2, PE.Format.clsCaleInfo p_CI)
        {
            clsCakeInfo ckInfo = GetCakeInfo_StrideNode(p_tagJ, p_index1, p_CI);
            clsCakeInfo ckInfo1 = GetCakeInfo_StrideNode(p_tagJ, p_index2, p_CI);
            // The longer extension wins. On a tie the second span's value is returned.
            if (ckInfo.A > ckInfo1.A) return ckInfo;
            return ckInfo1;
        }

        /// <summary>取比当前钢筋大的钢筋条数
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_index">起始跨位置</param>
        /// <param name="p_place">A,C</param>
        /// <returns></returns>
        private int GetSameNum_GuanTong(PE.GJ.clsTagJ p_tagJ, int p_index, string p_place)
        {
            // Counts the bottom through bars matching p_tagJ by parsing J_DownGuanTong on each
            // call. It then zeroes the count when p_index lies inside the through bar's span
            // range.
            PE.Format.clsTag tempTag = new PE.Format.clsTag(J_DownGuanTong);
            PE.GJ.clsTagJ ckTagJ = new PE.GJ.clsTagJ();
            int iCount = 0;
            for (int i = 0; i < tempTag.TagJList.Count; i++)
            {
                // Bars match on grade (case-insensitive), diameter and NoMaoCount. Same Loc, or
                // the same EndLevel minus Loc gap, adds their count.
                if (tempTag.TagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tempTag.TagJList[i].Dia == p_tagJ.Dia && tempTag.TagJList[i].NoMaoCount == p_tagJ.NoMaoCount)
                {
                    if (p_tagJ.Loc == tempTag.TagJList[i].Loc)
                    {
                        iCount += tempTag.TagJList[i].Num;
                    }
                    else
                    {
                        // For example, a tag at Loc 1 with EndLevel 3 matches a through entry at
                        // Loc 0 with EndLevel 2, since both differ by 2.
                        if (p_tagJ.EndLevel - p_tagJ.Loc == tempTag.TagJList[i].EndLevel - tempTag.TagJList[i].Loc)
                        {
                            //这样设计没有钢筋开裂问题
                            iCount += tempTag.TagJList[i].Num;
                        }
                    }
                    // Only the last matching entry's range is used for the zeroing below.
                    ckTagJ = tempTag.TagJList[i];
                }
            }
            // Range_S and Range_E are 1-based. For example, Range_S 2 and Range_E 4 zero the count
            // at indices 1 to 3 for A and B, and at indices 0 to 3 for C.
            if (ckTagJ.Range_S > 0)
            {
                if (p_place == "A" || p_place == "B")
                {
                    // Inside the through bar's own span range the count is 0, so nothing is
                    // deducted there.
                    if (p_index >= ckTagJ.Range_S - 1 && p_index <= ckTagJ.Range_E - 1)
                        iCount = 0;
                }
                else
                {
                    if (p_place == "C")
                    {
                        // For C the range starts one span earlier, because the C node is the left
                        // node of the next span.
                        if (p_index >= ckTagJ.Range_S - 2 && p_index <= ckTagJ.Range_E - 1)
                            iCount = 0;
                    }
                }
            }
            return iCount;
        }

        /// <summary>取比当前钢筋大的钢筋条数
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_index">起始跨位置</param>
        /// <returns></returns>
        private int GetSameNum_GuanTong_Top(PE.GJ.clsTagJ p_tagJ, int p_index)
        {
            // Unlike the bottom version, Loc is not compared.
            PE.Format.clsTag tempTag = new PE.Format.clsTag(J_GuanTong_Up);
            // For the top through count from J_GuanTong_Up, grade, diameter and NoMaoCount must
            // match. The count is zeroed inside the last match's span range.
            PE.GJ.clsTagJ ckTagJ = new PE.GJ.clsTagJ();
            int iCount = 0;
            for (int i = 0; i < tempTag.TagJList.Count; i++)
            {
                if (tempTag.TagJList[i].Rate.ToUpper() == p_tagJ.Rate.ToUpper() && tempTag.TagJList[i].Dia == p_tagJ.Dia && tempTag.TagJList[i].NoMaoCount == p_tagJ.NoMaoCount)
                {
                    iCount += tempTag.TagJList[i].Num;
                    ckTagJ = tempTag.TagJList[i];
                }
            }
            if (ckTagJ.Range_S > 0)
            {
                if (p_index >= ckTagJ.Range_S - 1 && p_index <= ckTagJ.Range_E - 1)
                    iCount = 0;
            }
            return iCount;
        }

        /// <summary>获取变截面上部筋上下钢筋高差
        /// 1代表变高后高，-1代表变高后低
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        private int GetChangeJMLen_Top(int p_index)
        {
            // Span 0 has no left neighbour, so it never reports a step.
            if (p_index == 0) return 0;
            // The step is read from span p_index, the span to the right of the node, and compared
            // with span p_index-1. For example, style 2 with heights 900 and 700 gives 200.
            PE.Ico.clsIco ico = new PE.Ico.clsIco(this[p_index].ChangeJMKind_Str);
            string IcoName = ico.Name;
            //样式一,必须要有，截面内都会给
            int t;
            // An empty name and 梁变截面样式(1) give no top step. Style 2 uses the height difference,
            // style 3 gives -C and style 4 gives +C.
            if (IcoName == "" || IcoName == "梁变截面样式(1)")
            {
                return 0;
            }
            else
            {
                if (IcoName == "梁变截面样式(2)")
                {
                    t = this[p_index].H - this[p_index - 1].H;
                    return t;
                }
                else
                {
                    if (IcoName == "梁变截面样式(3)")
                    {
                        t = Project.clsPub.ToInt(ico.GetParaValue("C"));
                        return -t;
                    }
                    else
                    {
                        if (IcoName == "梁变截面样式(4)")
                        {
                            t = Project.clsPub.ToInt(ico.GetParaValue("C"));
                            return t;
                        }
                        else return 0;
                    }
                }
            }
        }

        /// <summary>获取变截面上部筋上下钢筋高差
        /// 1代表低高后低，-1代表低高后高
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        private int GetChangeJMLen_Down(int p_index)
        {
            if (p_index == 0) return 0;
            // For example, style 3 with C 100, a span height of 700 and a previous height of 900
            // gives 100 + 700 - 900 = -100. The sloped anchorage uses its size, 100.
            PE.Ico.clsIco ico = new PE.Ico.clsIco(this[p_index].ChangeJMKind_Str);
            string IcoName = ico.Name;
            int t;
            // Bottom steps: style 2 gives none, an empty name or style 1 gives the height
            // difference, style 3 gives C plus the difference, and style 4 gives the difference
            // minus C.
            if (IcoName == "梁变截面样式(2)")
            {
                return 0;
            }
            else
            {
                if (IcoName == "" || IcoName == "梁变截面样式(1)")
                {
                    t = this[p_index].H - this[p_index - 1].H;
                    return t;
                }
                else
                {
                    if (IcoName == "梁变截面样式(3)")
                    {
                        t = Project.clsPub.ToInt(ico.GetParaValue("C"));
                        t = t + this[p_index].H - this[p_index - 1].H;
                        return t;
                    }
                    else
                    {
                        if (IcoName == "梁变截面样式(4)")
                        {
                            t = Project.clsPub.ToInt(ico.GetParaValue("C"));
                            // For example, style 4 with heights 900 and 700 and C 50 gives 150.
                            t = this[p_index].H - this[p_index - 1].H - t;
                            return t;
                        }
                        else return 0;
                    }
                }
            }
        }
        #endregion
    }
}
