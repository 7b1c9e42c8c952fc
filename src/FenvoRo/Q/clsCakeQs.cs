/*
 * Holds an ordered list of clsCakeQ items and turns them into clsSingleJ bar models with lengths
 * in millimetres. Index 0 is treated as the bottom item and the last index as the top, which
 * affects the bottom and top ends of the bars. The collection-level fields (BHC, Para_Lc,
 * Para_JClass, Para_BlowDefine, Para_BHC_J, Para_Standard, Para_SavePath, Para_NumCaleKind) are
 * read by every builder, and Add copies BHC and Para_JClass onto each item. Each builder adds up a
 * numeric length from end pieces and builds a matching formula string (Wffs) alongside it, then
 * picks a code through Project.clsPub.GetJCode. The SetQValue_/AddQValue_ methods write the same
 * value into every item, so they must run after all items are added.
 */
using System;
using System.Collections;
using PE.Para;
using PE.Format;
using PE.GJ;
using PE.Model_J;
using PE.Ico;

namespace FenvoRo.Q
{
    /// <summary>
    /// 钢筋计算Q边
    /// </summary>
    public class clsCakeQs
    {
        /// <summary>
        /// Shared work context, passed to every clsCakeDKs parsed from an item's DK or DK_M string
        /// and to the instance made by Clone.
        /// </summary>
        private PE.Work.clsWork m_work;

        /// <summary>
        /// 小对象名称
        /// </summary>
        public string Name = "";

        /// <summary>
        /// 钢筋保护层厚度(单位:mm)
        /// </summary>
        public int BHC = 0;

        /// <summary>
        /// 墙顶部插筋超出顶层楼板顶的长度(Ｌｃ)，单位mm
        /// </summary>
        public int Para_Lc = 0;
        
        /// <summary>
        /// 钢筋等级
        /// </summary>
        public string Para_JClass = "X";
        /// <summary>
        /// 底定义
        /// </summary>
        public string Para_BlowDefine = "";
        /// <summary>
        /// 底层钢筋保护层
        /// </summary>
        public int Para_BHC_J = 0;
        /// <summary>
        /// 当前标准
        /// </summary>
        public string Para_Standard = "";
        /// <summary>
        /// 规则路径
        /// </summary>
        public string Para_SavePath = "";
        /// <summary>
        /// 钢筋条数计算进位规则
        /// </summary>
        public string Para_NumCaleKind = "进位+1";
        /// <summary>
        /// 计算水平交错
        /// </summary>
        public string Para_CalcAZ = "是";

        /// <summary>
        /// 倍数
        /// </summary>
        public int Num = 1;
        #region 类聚集
        /// <summary>
        /// Items in bottom-to-top order; IsBlowFloor, IsTopFloor and GetCakeInfo_Blow rely on this
        /// position, so insertion order matters.
        /// </summary>
        private ArrayList lst = new ArrayList();

        /// <summary>
        /// The list starts empty, so Count is 0 and every indexed call fails until Add has been
        /// called.
        /// </summary>
        public clsCakeQs(PE.Work.clsWork p_work)
        {
            m_work = p_work;
        }

        #region 外部调用属性
        /// <summary>
        /// 剪力墙Q边
        /// </summary>
        /// <param name="p_index">Q边索引</param>
        /// <returns>1# 剪力墙</returns>
        public clsCakeQ this[int p_index]
        {
            get
            {
                // ArrayList throws ArgumentOutOfRangeException for an index outside 0..Count-1;
                // the cast holds because Add only accepts clsCakeQ.
                return (clsCakeQ)(lst[p_index]);
            }
        }
        /// <summary>
        /// Q边数量
        /// </summary>
        public int Count
        {
            get
            {
                // Number of items added so far; the broadcast methods loop 0..Count-1.
                return lst.Count;
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// 判断是否为顶层
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public bool IsTopFloor(int p_index)
        {
            // With a single item, index 0 is both top and bottom; with an empty list no index
            // matches because Count-1 is -1.
            if (p_index == lst.Count - 1) return true;
            else return false;
        }
        /// <summary>
        /// 判断是否为底层
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public bool IsBlowFloor(int p_index)
        {
            // Only checks for zero and does not look at Count, so it returns true for index 0 even
            // when the list is empty.
            if (p_index == 0) return true;
            else return false;
        }
        /// <summary>
        /// 增加墙体Q边
        /// </summary>
        /// <param name="p_CakeQ">墙体Q边</param>
        public void Add(clsCakeQ p_CakeQ)
        {
            // Overwrites the item's own BHC and Para_JClass with the values the collection holds
            // right now. Set these fields before adding, because later changes are not pushed to
            // items already in the list. GetCakeInfo_Top's "DK" branch reads the item's copied
            // BHC, not the collection field.
            p_CakeQ.BHC = this.BHC;
            p_CakeQ.Para_JClass = this.Para_JClass;
            // Appending makes this item the new top, so IsTopFloor for the previous last index
            // turns false.
            lst.Add(p_CakeQ);
        }
        #endregion
        #endregion
        #region 竖向主筋
        /// <summary>
        /// 获得竖向主筋单体模型(洞口下边筋)
        /// </summary>
        /// <param name="p_H">洞口所在的楼层高</param>
        /// <param name="p_CakeInfo_Blow">基础高度范围,H_JiChu(基础高度),A(基础尺寸属性),B(基础尺寸数值),C(基础插筋长度)</param>
        /// <param name="p_index">当前楼层指针</param>
        /// <param name="p_MaoKind">竖向主筋顶部样式</param>
        /// <param name="p_tagJ">钢筋标签</param>
        /// <param name="p_CI">计算信息</param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Y(int p_H, PE.Model_J.clsCakeInfo p_CakeInfo_Blow, int p_index, string p_MaoKind, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, bool p_withJoin)
        {
            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);

            // The bottom end is supplied by the caller, while the top end is chosen from
            // p_MaoKind; both return an A (straight change) and B (bend) in the same clsCakeInfo
            // shape.
            PE.Model_J.clsCakeInfo p_COne = p_CakeInfo_Blow;
            PE.Model_J.clsCakeInfo p_CTwo = GetCakeInfo_Top(p_index, p_MaoKind, p_tagJ, p_CI);



            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ, p_CI);
            p_Ret.Name = "竖向主筋";
            p_Ret.Class = this.Para_JClass;
            // Straight length is the height plus both end adjustments. Example: p_H 3000, Para_Lc
            // 500, JoinLen 600 on an upper item with top kind "Z": bottom A = -500, top A =
            // 500+600 = 1100, so V = 3600.
            int V = p_H + p_COne.A + p_CTwo.A;
            int U = p_COne.B;
            int W = p_CTwo.B;
            // Each end's Wffs carries its own leading sign ("+", "-" or empty), so they are joined
            // to the height with no separator, e.g. "3000-500+500+" followed by JoinWffs.
            p_Ret.Wffs = p_H.ToString() + p_COne.Wffs + p_CTwo.Wffs;
            
            // Lap information is attached only when the caller asks for it; the length already
            // holds JoinLen whenever the top piece added it.
            if (p_withJoin) p_Ret.AddDoc(p_CI.JoinKind);
            // In GetCakeInfo_Top only 剪力墙顶部样式8 with a positive WZ value sets C, so only that style
            // reaches the three-value codes; the bottom bend U is then not passed on.
            if (p_CTwo.C > 0)
            {
                // The code pair is picked by whether App.clsFunction.GetJRate returns 1 for the
                // model's Rate; the same test is repeated in every builder below.
                if (App.clsFunction.GetJRate(p_Ret.Rate) == 1)
                {
                    p_Ret.Code = Project.clsPub.GetJCode("205", V, p_CTwo.B, p_CTwo.C);
                }
                else
                {
                    p_Ret.Code = Project.clsPub.GetJCode("203", V, p_CTwo.B, p_CTwo.C);
                }
            }
            else
            {
                // Without a top C the code comes from GetJCode_VerMao with direction "Down", the
                // straight length and both end bends U (bottom) and W (top).
                p_Ret.Code = Project.clsCaleJ.GetJCode_VerMao(p_Ret.Rate, "Down", V, U, W);
            }
            return p_Ret;
        }
        /// <summary>
        /// 获得剪力墙竖向主筋钢筋结构模型(洞口下边筋)
        /// </summary>
        /// <param name="p_index"></param>
        /// <param name="p_MaoKind"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Y(int p_index, string p_MaoKind, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, bool p_withJoin)
        {
            // Convenience overload: the bottom end comes from GetCakeInfo_Blow, so only index 0
            // can get a base-specific bottom.
            PE.Model_J.clsCakeInfo CakeInfo_Blow = GetCakeInfo_Blow(p_index, p_tagJ, p_CI);
            // Uses the item's Hc as the height; the other overload lets a caller pass a different
            // height.
            return GetSingleJ_Y(this[p_index].Hc, CakeInfo_Blow, p_index, p_MaoKind, p_tagJ, p_CI, p_withJoin);
        }

        #endregion
        #region 水平主筋
        /// <summary>
        /// 获得剪力墙水平主筋钢筋结构模型
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_X(string p_MaoKind_Left, string p_MaoKind_Right, int p_index, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Convenience overload that uses the item's full L0 as the straight run.
            return GetSingleJ_X(this[p_index].L0, p_MaoKind_Left, p_MaoKind_Right, p_index, p_tagJ, p_CI);
        }
        public PE.GJ.clsSingleJ GetSingleJ_X(int p_L, string p_MaoKind_Left, string p_MaoKind_Right, int p_index, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // B1 and B2 are the item's left and right end values and decide, together with the end
            // kinds, whether BHC is cut off each end.
            int p_B1 = this[p_index].B1;
            int p_B2 = this[p_index].B2;
            int p_A = 0;
            int p_One = 0;
            int p_Two = 0;
            int p_L0 = p_L;


            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);

            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ, p_CI);
            p_Ret.Num = p_tagJ.Num;
            p_Ret.Name = "水平主筋";
            p_Ret.Class = this.Para_JClass;

            string p_Wffs_L0 = "";
            p_Wffs_L0 = p_L0.ToString();


            // BHC is removed from the left end when the kind is "DK", or when B1 <= 0 and the kind
            // is neither "Mao" nor "DK". With B1 > 0 (or kind "Mao") the end keeps full length
            // because GetWZInfo supplies the end piece. Example: L 5000, BHC 15, B1 0, left kind
            // "Z": p_L0 4985, Wffs "5000-15".
            if (p_B1 <= 0 && p_MaoKind_Left != "Mao" && p_MaoKind_Left != "DK")
            {
                p_L0 -= BHC;
                p_Wffs_L0 += "-" + BHC.ToString();
            }
            else
            {
                if (p_MaoKind_Left == "DK")
                {
                    p_L0 -= BHC;
                    p_Wffs_L0 += "-" + BHC.ToString();
                }

            }

            // Same rule for the right end using B2; when both ends cut, p_L0 drops by 2*BHC.
            if (p_B2 <= 0 && p_MaoKind_Right != "Mao" && p_MaoKind_Right != "DK")
            {
                p_L0 -= BHC;
                p_Wffs_L0 += "-" + BHC.ToString();
            }
            else
            {
                if (p_MaoKind_Right == "DK")
                {
                    p_L0 -= BHC;
                    p_Wffs_L0 += "-" + BHC.ToString();
                }
            }
            // Each end is converted to a straight extension A and a bend B; kinds GetWZInfo does
            // not recognise give a default clsWZInfo.
            clsWZInfo p_obj1 = this.GetWZInfo(p_MaoKind_Left, this[p_index].B1, this[p_index].Width, p_tagJ, p_CI);
            clsWZInfo p_obj2 = this.GetWZInfo(p_MaoKind_Right, this[p_index].B2, this[p_index].Width, p_tagJ, p_CI);

            // Both ends bent. Example: L0 5000, B1 = B2 = 300, BHC 15, both "NormalMao_In", MaoLen
            // 600: each end A 285, B 315, so A = 5570 with bends 315 and 315.
            if (p_obj1.B > 0 && p_obj2.B > 0)
            {
                p_A = p_L0 + p_obj1.A + p_obj2.A;
                p_One = p_obj1.B;
                p_Two = p_obj2.B;
                p_Ret.Wffs = p_obj1.Wffs + "+" + p_Wffs_L0 + "+" + p_obj2.Wffs;
                // Way is set only for the NormalMao, WZ, 01LongMao and 03LongMao kinds; the code
                // depends on whether both bends point the same way.
                if (p_obj1.Way == p_obj2.Way)
                {
                    if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("250", p_A, p_One, p_Two);
                    else p_Ret.Code = Project.clsPub.GetJCode("210", p_A, p_One, p_Two);
                }
                else
                {
                    if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("222", p_A, p_One, p_Two);
                    else p_Ret.Code = Project.clsPub.GetJCode("220", p_A, p_One, p_Two);
                }
            }
            else
            {
                // Only the left end has a bend; the right end's A still adds to the straight
                // length even though it has no bend.
                if (p_obj1.B > 0)
                {
                    p_A = p_L0 + p_obj1.A + p_obj2.A;
                    p_One = p_obj1.B;
                    p_Ret.Wffs = p_obj1.Wffs + "+" + p_Wffs_L0 + "+" + p_obj2.Wffs;
                    if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("102", p_A, p_One);
                    else p_Ret.Code = Project.clsPub.GetJCode("100", p_A, p_One);
                }
                else if (p_obj2.B > 0)
                {
                    p_A = p_L0 + p_obj1.A + p_obj2.A;
                    p_One = p_obj2.B;
                    p_Ret.Wffs = p_obj1.Wffs + "+" + p_Wffs_L0 + "+" + p_obj2.Wffs;
                    if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("119", p_A, p_One);
                    else p_Ret.Code = Project.clsPub.GetJCode("116", p_A, p_One);
                }
                else
                {
                    // No bend at either end: a straight bar whose length still includes both end A
                    // values (negative for "Z").
                    p_A = p_L0 + p_obj1.A + p_obj2.A;
                    p_Ret.Wffs = p_obj1.Wffs + "+" + p_Wffs_L0 + "+" + p_obj2.Wffs;
                    if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("001", p_A);
                    else p_Ret.Code = Project.clsPub.GetJCode("000", p_A);
                }
            }
            return p_Ret;
        }
        #endregion
        #region 拉结筋

        /// <summary>
        /// 获得拉筋钢筋结构模型
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_LaJie(int p_index)
        {
            // The tie bar's grade and spacing come from the item's J_LaJie text, not from a
            // caller-supplied tag, and the model is built without a clsCaleInfo.
            PE.Format.clsTag p_Tag = new clsTag(this[p_index].J_LaJie);
            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_Tag.TagJ);
            p_Ret.Rate = p_Tag.TagJ.Rate;
            p_Ret.Dia = p_Tag.TagJ.Dia;
            p_Ret.Name = "拉筋";
            p_Ret.Class = this.Para_JClass;
            // Count is the grid of ties over the wall face minus the ties inside openings; see
            // GetNum_LaJieJ.
            p_Ret.Num = GetNum_LaJieJ(p_index, p_Tag.TagJ);
            // Length comes from the item's Width and BHC through GetLen_rectangleGuJ; the code
            // string is written directly instead of through GetJCode.
            int p_A = Project.clsPub.GetLen_rectangleGuJ(this[p_index].Width, BHC, p_Tag.TagJ);
            p_Ret.Code = "002|A=" + p_A.ToString();
            return p_Ret;
        }
        /// <summary>
        /// 获取剪力墙拉结筋条数
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        private int GetNum_LaJieJ(int p_index, PE.GJ.clsTagJ p_tagJ)
        {
            // Vertical run is the item height minus the larger of Hl and H_AL. Example: Hc 3000,
            // Hl 400, H_AL 0 gives 2600.
            int num_y = this[p_index].Hc - Project.clsPub.Max(this[p_index].Hl, this[p_index].H_AL);
            int ret = 0;
            int p_One = GetNum_Y(p_index, p_tagJ);
            // Count up the height, using the run minus 100 and the tag's JMSpace under
            // Para_NumCaleKind.
            int p_Two = Project.clsPub.GetJNum(this.Para_NumCaleKind, num_y - 100, p_tagJ.JMSpace);
            // Horizontal count (GetNum_Y) times vertical count gives the full grid before
            // openings.
            ret = p_One * p_Two;
            // Only DK openings are subtracted here; DK_M entries are not used in this count.
            if (this[p_index].DK != "")
            {
                clsCakeDKs p_DK = new clsCakeDKs(this[p_index].DK, this.m_work);
                for (int I = 0; I < p_DK.Count; I++)
                {
                    // Each opening removes the grid over its B by H area under the rule 取整,
                    // multiplied by the opening's Num. No lower bound is applied to the total.
                    p_One = Project.clsPub.GetJNum("取整", p_DK[I].B, p_tagJ.JMSpace);
                    p_Two = Project.clsPub.GetJNum("取整", p_DK[I].H, p_tagJ.JMSpace);
                    ret -= p_One * p_Two * p_DK[I].Num;
                }
            }
            return ret;
        }

        #endregion
        #region 内部计算指标

        /// <summary>
        /// 获得剪力墙垂直筋条数
        /// </summary>
        /// <param name="p_index"></param>
        /// <param name="p_tagJ">钢筋标签</param>
        /// <returns></returns>
        private int GetNum_Y(int p_index, PE.GJ.clsTagJ p_tagJ)
        {
            // Horizontal spread count for bars along L0; uses Para_NumCaleKind.
            string p_NumKind = Para_NumCaleKind;
            int p_Num = 0;
            if (this[p_index].AZ != "")
            {
                // With AZ entries, their total length from GetCrossLen is taken off L0 and the
                // count from GetCrossNodeCount is added back.
                p_Num = Project.clsPub.GetJNum(p_NumKind, this[p_index].L0 - Project.clsCaleJ.GetCrossLen(this[p_index].AZ), p_tagJ.JMSpace) + Project.clsCaleJ.GetCrossNodeCount(this[p_index].AZ);
            }
            else
            {
                // Without AZ entries a fixed 100 is taken off L0 before counting.
                p_Num = Project.clsPub.GetJNum(p_NumKind, this[p_index].L0 - 100, p_tagJ.JMSpace);
            }
            return p_Num;
        }
        /// <summary>
        /// 获得剪力墙水平筋条数(剪力墙墙身)
        /// </summary>
        /// <param name="p_index"></param>
        /// <param name="p_tagJ">钢筋标签</param>
        /// <returns></returns>
        private int GetNum_X_NotDK(int p_index, PE.GJ.clsTagJ p_tagJ)
        {
            string p_NumKind = Para_NumCaleKind;
            int p_Num = 0;
            int p_Ver = 0;
            // The bottom item always starts 50 up from its base; upper items start from where the
            // item below ended.
            if (p_index == 0)
            {
                p_Ver = this[p_index].Hc - 50;
                if (this[p_index].H_AL > 0)
                {
                    // With H_AL > 0 the run also stops H_AL plus 50 short of the top. Example: Hc
                    // 3000, H_AL 400: 2950 - 400 - 50 = 2500.
                    p_Ver = p_Ver - this[p_index].H_AL - 50;
                }
                else
                {
                    // Without H_AL the run loses half a spacing at the top instead. Example:
                    // spacing 200: 2950 - 100 = 2850.
                    p_Ver -= p_tagJ.JMSpace / 2;
                }
            }
            else
            {
                // The start offset on an upper item depends on the item below: 50 if that one has
                // H_AL, otherwise half a spacing.
                if (this[p_index - 1].H_AL > 0)
                {
                    p_Ver = this[p_index].Hc - 50;
                }
                else
                {
                    p_Ver = this[p_index].Hc - (p_tagJ.JMSpace / 2);
                }
                if (this[p_index].H_AL > 0)
                {
                    p_Ver = p_Ver - this[p_index].H_AL - 50;
                }
                else
                {
                    p_Ver -= p_tagJ.JMSpace / 2;
                }
            }

            // The run is turned into a bar count by GetJNum under Para_NumCaleKind.
            p_Num = Project.clsPub.GetJNum(p_NumKind, p_Ver, p_tagJ.JMSpace);
            return p_Num;
        }
        #endregion
        #region 暴边、暗柱
        /// <summary>
        /// 暴边、端柱、翼墙、转角墙处钢筋模型
        /// </summary>
        /// <param name="p_index"></param>
        /// <param name="p_B"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_BaoBian(int p_index, int p_B, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            int p_A = 0;
            int p_One = 0;
            // p_B is the depth of the edge member, used only for the two bent legs.
            int p_Two = p_B;
            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ, p_CI);
            p_Ret.Name = "水平主筋(端部)";
            p_Ret.Class = this.Para_JClass;
            // L = 墙厚-2*保护层厚度 +2*（墙厚度-保护层厚度+搭接长系数）
            p_A = this[p_index].Width - 2 * BHC;
            // Straight part spans the wall thickness inside cover; each leg runs into the edge
            // member less cover plus the lap length. Example: Width 200, BHC 15, p_B 300, JoinLen
            // 500: A 170, legs 785.
            p_One = p_Two - BHC + p_CI.JoinLen;
            // Wffs shows the legs as "+2*(...)" while the code gets one leg value, so the two must
            // be kept in step by hand if the formula changes.
            p_Ret.Wffs = this[p_index].Width.ToString() + "-2*" + BHC.ToString() + "+2*(" + p_Two.ToString() + "-" + BHC.ToString() + "+" + p_CI.JoinWffs + ")";
            if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("263", p_A, p_One);
            else p_Ret.Code = Project.clsPub.GetJCode("261", p_A, p_One);
            return p_Ret;

        }
        #endregion

        #region 底部位置
        /// <summary>
        /// 算剪力墙钢筋信息
        /// </summary>
        /// <param name="p_MaoKind"></param>
        /// <param name="p_B"></param>
        /// <param name="p_Width"></param>
        /// <returns></returns>
        private PE.GJ.clsWZInfo GetWZInfo(string p_MaoKind, int p_B, int p_Width, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Parameter list giving "d" the bar diameter, used when GetRulerValue evaluates the
            // minimum-bend rule.
            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);

            clsWZInfo ret = new clsWZInfo();
            // Anchor length MaoLen is placed straight into the end member first (up to p_B - BHC),
            // and only the part that does not fit is bent.
            if (p_MaoKind == "NormalMao_In" || p_MaoKind == "NormalMao_Out")
            {
                // Example: MaoLen 600, p_B 300, BHC 15: A 285, B 315. With MaoLen 400, B would be
                // 115 and is raised to the rule minimum when that is larger.
                if (p_CI.MaoLen > p_B - BHC)
                {
                    string p_B_lw = Project.clsPub.GetRulerValue(lst, "剪力墙水平筋最小弯折长度", Para_Standard, Para_SavePath);
                    int p_B_lw_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_B_lw));
                    ret.B = p_CI.MaoLen - (p_B - BHC);
                    ret.A = p_B - BHC;
                    ret.Wffs = p_CI.MaoWffs;
                    if (ret.B < p_B_lw_int)
                    {
                        ret.B = p_B_lw_int;
                        // When the bend is raised to the minimum, Wffs switches to the rule
                        // expression plus the straight depth, since MaoWffs no longer matches.
                        ret.Wffs = p_B_lw + "+" + p_B.ToString() + "-" + BHC.ToString();
                    }
                }
                else
                {
                    // The whole anchor fits straight; B 0 makes GetSingleJ_X treat this end as
                    // unbent.
                    ret.B = 0;
                    ret.A = p_CI.MaoLen;
                    ret.Wffs = p_CI.MaoWffs;
                }
                if (p_MaoKind == "NormalMao_In") ret.Way = "In";
                else ret.Way = "Out";

            }
            else if (p_MaoKind == "Z")
            {
                // Negative A shortens the straight length by p_B with no bend, e.g. p_B 300 takes
                // 300 off.
                ret.A = -p_B;
                ret.Wffs = "(-" + p_B.ToString() + ")";
            }
            else if (p_MaoKind == "WZ_In" || p_MaoKind == "WZ_Out")
            {
                string p_B_lw = Project.clsPub.GetRulerValue(lst, "剪力墙水平筋最小弯折长度", Para_Standard, Para_SavePath);
                int p_B_lw_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_B_lw));
                // WZ kinds always get the minimum-bend rule value as their bend; p_B only decides
                // whether a straight piece p_B - BHC comes before it.
                if (p_B <= 0)
                {
                    ret.B = p_B_lw_int;
                    ret.A = 0;
                    ret.Wffs = p_B_lw;
                }
                else
                {
                    ret.B = p_B_lw_int;
                    ret.A = p_B - BHC;
                    ret.Wffs = p_B_lw + "+" + p_B.ToString() + "-" + BHC.ToString();
                }
                if (p_MaoKind == "WZ_In") ret.Way = "In";
                else ret.Way = "Out";
            }
            else if (p_MaoKind == "DK")
            {
                // The bend spans the wall thickness inside cover on both faces, e.g. Width 200,
                // BHC 15 gives 170; GetSingleJ_X also cuts BHC at a "DK" end.
                ret.B = p_Width - 2 * BHC;
                ret.A = 0;
                ret.Wffs = p_Width.ToString() + "-2*" + BHC.ToString();
            }
            else if (p_MaoKind == "01LongMao_In" || p_MaoKind == "01LongMao_Out")
            {
                // The bend is 1.3 times MaoLen minus the straight depth, truncated by the int
                // cast. Example: MaoLen 600, p_B 300, BHC 15: 780 - 285 = 495. If 1.3*MaoLen does
                // not exceed p_B - BHC, B is not positive and GetSingleJ_X treats the end as
                // unbent.
                ret.B = (int)(1.3 * p_CI.MaoLen - (p_B - BHC));
                ret.A = p_B - BHC;
                ret.Wffs = "1.3*" + p_CI.MaoWffs;
                if (p_MaoKind == "01LongMao_In") ret.Way = "In";
                else ret.Way = "Out";
            }
            else if (p_MaoKind == "03LongMao1")
            {
                //L=（B-保护层厚度）+1.2*15d  B-保护层厚度+样式长度
                ret.B = (int)(p_B - BHC + 1.2 * p_CI.MaoLen);
                // The bend value above holds p_B - BHC plus 1.2*MaoLen, and the straight A adds
                // p_B - BHC again, which Wffs lists twice. Example: p_B 300, BHC 15, MaoLen 600: B
                // 1005, A 285.
                ret.A = p_B - BHC;
                ret.Wffs = p_B.ToString() + "-" + BHC.ToString() + "+" + p_B.ToString() + "-" + BHC.ToString() + "+1.2*" + p_CI.MaoWffs;
                ret.Way = "In";
            }
            else if (p_MaoKind == "03LongMao2")
            {
                // Adds a fixed 500 and a second 1.2*MaoLen to the 03LongMao1 bend. Example: p_B
                // 300, BHC 15, MaoLen 600: 285 + 720 + 500 + 720 = 2225.
                ret.B = (int)(p_B - BHC + 1.2 * p_CI.MaoLen + 500 + 1.2 * p_CI.MaoLen);
                ret.A = p_B - BHC;
                ret.Wffs = p_B.ToString() + "-" + BHC.ToString() + "+" + p_B.ToString() + "-" + BHC.ToString() + "+1.2*" + p_CI.MaoWffs + "+500+1.2*" + p_CI.MaoWffs;
                ret.Way = "In";
            }
            else if (p_MaoKind.Length > 4 && p_MaoKind.Substring(0, 4) == "Wffs")
            {
                // Text after the "Wffs" prefix is evaluated as an expression for a straight
                // extension with no bend; "d" is not substituted here. The Length > 4 test sends a
                // bare "Wffs" to the default result.
                ret.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_MaoKind.Substring(4)));
                ret.B = 0;
                ret.Wffs = "(" + p_MaoKind.Substring(4) + ")";
            }
            else if (p_MaoKind == "Mao")
            {
                // Full anchor length taken straight; GetSingleJ_X does not cut BHC from a "Mao"
                // end.
                ret.B = 0;
                ret.A = p_CI.MaoLen;
                ret.Wffs = p_CI.MaoWffs;
            }
            // Kinds not listed above return the default clsWZInfo.
            return ret;
        }
        #endregion

        #region 竖向主筋顶部
        /// <summary>
        /// 墙顶部
        /// </summary>
        /// <param name="p_index">Q边索引</param>
        /// <returns>钢筋结构模型</returns>
        private PE.Model_J.clsCakeInfo GetCakeInfo_Top(int p_index, string p_MaoKind, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            PE.Model_J.clsCakeInfo p_Ret = new clsCakeInfo();
            if (p_MaoKind == "Z")
            {
                // Kind "Z" extends the bar past the top by Para_Lc plus the lap length, with no
                // bend; Wffs leaves out Para_Lc when it is 0 or less.
                p_Ret.A = Para_Lc + p_CI.JoinLen;
                p_Ret.B = 0;
                if (Para_Lc > 0)
                {
                    p_Ret.Wffs = "+" + Para_Lc.ToString() + "+" + p_CI.JoinWffs;
                }
                else
                {
                    p_Ret.Wffs = "+" + p_CI.JoinWffs;
                }
            }
            else if (p_MaoKind == "LongMao")
            {
                // Straight part stops BHC short of the top; the bend is what MaoLen leaves after
                // the height Hl less cover. Example: MaoLen 600, Hl 400, BHC 15: B 215.
                p_Ret.A = -BHC;
                p_Ret.B = p_CI.MaoLen - (this[p_index].Hl - BHC);
                p_Ret.Wffs = "-" + this[p_index].Hl.ToString() + "+" + p_CI.MaoWffs;
            }
            else if (p_MaoKind == "ShortMao")
            {
                p_Ret.A = -BHC;
                // The bend spans the wall thickness inside cover, with no MaoLen involved.
                p_Ret.B = this[p_index].Width - 2 * BHC;
                p_Ret.Wffs =  "-" + BHC.ToString() + "+" + p_Ret.B.ToString();
            }
            else if (p_MaoKind == "MaoInL")
            {
                // The bar stops H_AL below the top and bends the rest of MaoLen; a negative
                // remainder is clamped to 0, which makes the top unbent.
                p_Ret.A = -this[p_index].H_AL;
                p_Ret.B = p_CI.MaoLen - (this[p_index].H_AL - BHC);
                if (p_Ret.B < 0) p_Ret.B = 0;
                p_Ret.Wffs = "-" + this[p_index].H_AL.ToString() + "+" + p_CI.MaoWffs;
            }
            else if (p_MaoKind == "DK")
            {
                // Uses the item's own BHC (copied by Add) rather than the collection's current
                // field.
                p_Ret.A = -this[p_index].BHC;
                p_Ret.B = this[p_index].Width - 2 * this[p_index].BHC;

                p_Ret.Wffs = "-" + this[p_index].BHC.ToString() + "+" + this[p_index].Width.ToString() + "-2*" + this[p_index].BHC.ToString();

            }
            else
            {
                // Any other kind is read as a clsIco definition, and its Name picks a behaviour;
                // built-in kind names are matched first, so the recursive calls below always end.
                PE.Ico.clsIco p_Ico = new clsIco(p_MaoKind);

                if (p_Ico.Name == "剪力墙顶部样式2" || p_Ico.Name == "剪力墙顶部样式3")
                {
                    ArrayList lst = new ArrayList();
                    PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
                    p_Para.Name = "d";
                    p_Para.Value = p_tagJ.Dia.ToString();
                    lst.Add(p_Para);


                    // M1 and M2 are parameter texts with "d" replaced by the diameter and then
                    // evaluated.
                    int p_M1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, p_Ico.GetParaValue("M1"))));
                    int p_M2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, p_Ico.GetParaValue("M2"))));
                    PE.GJ.clsSingleJ v_obj = new clsSingleJ(p_tagJ,p_CI);

                    // The raw text "0" for M1 means a straight cut of BHC with no bend, whatever
                    // M2 holds.
                    if (p_Ico.GetParaValue("M1") == "0")
                    {
                        p_Ret.A = -BHC;
                        p_Ret.Wffs = "-" + BHC.ToString();
                    }
                    else
                    {
                        // With neither a positive M1 nor a positive M2, the result is the
                        // "LongMao" top.
                        if (p_M1 <= 0 && p_M2 <= 0)
                        {
                            return GetCakeInfo_Top(p_index, "LongMao", p_tagJ,p_CI);
                        }

                        // A positive M1 wins over M2 and becomes the bend directly.
                        if (p_M1 > 0)
                        {
                            p_Ret.A = -BHC;
                            p_Ret.B = p_M1;
                            p_Ret.Wffs = "-" + BHC.ToString() + "+" + p_M1;
                        }

                        else if (p_M2 > 0)
                        {
                            p_Ret.A = -BHC;
                            // With only M2 positive the bend spans Width less one cover plus M2,
                            // e.g. Width 200, BHC 15, M2 150 gives 335.
                            p_Ret.B = this[p_index].Width - BHC + p_M2;
                            p_Ret.Wffs = "-" + BHC.ToString() + "+" + this[p_index].Width.ToString() + "-" + BHC.ToString() + "+" + p_M2;

                        }
                    }
                }
                else if (p_Ico.Name == "剪力墙顶部样式1")
                {
                    // 剪力墙顶部样式1 gives the same top as "LongMao".
                    return GetCakeInfo_Top(p_index, "LongMao", p_tagJ,p_CI);
                }
                else if (p_Ico.Name == "剪力墙顶部样式4" || p_Ico.Name == "剪力墙顶部样式5")
                {
                    return GetCakeInfo_Top(p_index, "LongMao", p_tagJ,p_CI);
                }
                else if (p_Ico.Name == "剪力墙顶部样式6")
                {
                    // 剪力墙顶部样式6 gives the same top as "Z", so the bar runs past the top by Para_Lc
                    // plus the lap.
                    return GetCakeInfo_Top(p_index, "Z", p_tagJ, p_CI);
                }
                else if (p_Ico.Name == "剪力墙顶部样式7")
                {
                    return GetCakeInfo_Top(p_index, "MaoInL", p_tagJ, p_CI);
                }
                else if (p_Ico.Name == "剪力墙顶部样式8")
                {
                    // Bend across the thickness as in "ShortMao", plus a second value C from the
                    // evaluated WZ text.
                    p_Ret.A = -BHC;
                    p_Ret.B = this[p_index].Width - 2 * BHC;
                    string v_WZ = p_Ico.GetParaValue("WZ");
                    ArrayList lst = new ArrayList();
                    PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
                    p_Para.Name = "d";
                    p_Para.Value = p_tagJ.Dia.ToString();
                    lst.Add(p_Para);
                    int v_WZ_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, v_WZ)));
                    // A positive C sends GetSingleJ_Y to the three-value codes; C <= 0 keeps the
                    // VerMao path.
                    p_Ret.C = v_WZ_int;
                    if (v_WZ_int > 0)
                    {
                        p_Ret.Wffs = "-" + BHC.ToString() + "+" + p_Ret.B.ToString() + "+" + v_WZ_int;
                    }
                    else
                        p_Ret.Wffs = "-" + BHC.ToString() + "+" + p_Ret.B.ToString();

                    return p_Ret;
                }
            }

            // An unmatched clsIco name returns the clsCakeInfo as constructed, with no end
            // adjustment set here.
            return p_Ret;
        }
        #endregion
        #region 底部

        /// <summary>
        /// Bottom end of a vertical bar; only index 0 can take the base definition from
        /// Para_BlowDefine.
        /// </summary>
        public PE.Model_J.clsCakeInfo GetCakeInfo_Blow(int p_index, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            PE.Model_J.clsCakeInfo p_Ret = new clsCakeInfo();
            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);

            if (p_index == 0)
            {
                PE.Ico.clsIco v_obj = new clsIco(Para_BlowDefine);
                // 剪力墙底部样式2 extends the bar down into the base by H_JiChu less Para_BHC_J and bends
                // it by the evaluated WZ. Example: H_JiChu 1000, Para_BHC_J 40: A 960.
                if (v_obj.Name == "剪力墙底部样式2")
                {
                    int v_JiChu = Project.clsPub.ToInt(v_obj.GetParaValue("H_JiChu"));
                    int v_BHC = Project.clsPub.ToInt(Para_BHC_J);
                    string v_WZ = v_obj.GetParaValue("WZ");
                    int v_WZ_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, v_WZ)));
                    p_Ret.A = v_JiChu - v_BHC;
                    p_Ret.B = v_WZ_int;
                    // Wffs keeps the raw WZ text (with "d" unreplaced), while B holds its
                    // evaluated value.
                    p_Ret.Wffs = "+" + v_JiChu.ToString() + "-" + v_BHC.ToString() + "+" + v_WZ;
                }
                else
                {
                    // Any other bottom style starts the bar Para_Lc above the base, which cancels
                    // the Para_Lc that a "Z" top adds.
                    p_Ret.A = -this.Para_Lc;
                    p_Ret.B = 0;
                    if (Para_Lc > 0) p_Ret.Wffs = "-" + this.Para_Lc.ToString();
                    else p_Ret.Wffs = "";
                }
            }
            else
            {
                // Upper items always start Para_Lc up, so with a "Z" top the bar length is p_H
                // plus the lap length.
                p_Ret.A = -this.Para_Lc;
                p_Ret.B = 0;
                if (Para_Lc > 0) p_Ret.Wffs = "-" + this.Para_Lc.ToString();
                else p_Ret.Wffs = "";
            }
            return p_Ret;
        }
        #endregion
        #region 洞口
        public PE.GJ.clsJCollection GetJCollection_DK(int p_index)
        {
            PE.GJ.clsJCollection p_lst = new clsJCollection();

            // Returns an empty collection when the item has neither DK nor DK_M openings.
            if (this[p_index].DK != "" || this[p_index].DK_M != "")
            {
                clsCakeDKs DK = new clsCakeDKs(this[p_index].DK, m_work);
                clsCakeDKs DK_M = new clsCakeDKs(this[p_index].DK_M, m_work);
                // Both opening lists are merged into one so deductions and additions treat DK and
                // DK_M entries alike, DK entries first.
                clsCakeDKs AllDK = new clsCakeDKs();
                for (int I = 0; I < DK.Count; I++)
                {
                    AllDK.Add(DK[I]);
                }
                for (int I = 0; I < DK_M.Count; I++)
                {
                    AllDK.Add(DK_M[I]);
                }
                // All deductions come before all additions in the result, four per opening:
                // horizontal outer and inner, then vertical outer and inner.
                for (int I = 0; I < AllDK.Count; I++)
                {
                    // Horizontal bars lose length B over a count taken from height H.
                    PE.GJ.clsSingleJ p_Model = GetSingleJ_Del(AllDK[I].B, AllDK[I].H, this[p_index].J_X_Out, AllDK[I].Num, "扣洞口筋(水平外)");
                    p_lst.Add(p_Model);
                    p_Model = GetSingleJ_Del(AllDK[I].B, AllDK[I].H, this[p_index].J_X_In, AllDK[I].Num, "扣洞口筋(水平内)");
                    p_lst.Add(p_Model);
                    // Vertical bars lose length H plus H_LL over a count taken from width B.
                    p_Model = GetSingleJ_Del(AllDK[I].H + AllDK[I].H_LL, AllDK[I].B, this[p_index].J_Y_Out, AllDK[I].Num, "扣洞口筋(竖向外)");
                    p_lst.Add(p_Model);
                    p_Model = GetSingleJ_Del(AllDK[I].H + AllDK[I].H_LL, AllDK[I].B, this[p_index].J_Y_In, AllDK[I].Num, "扣洞口筋(竖向内)");
                    p_lst.Add(p_Model);
                }
                for (int I = 0; I < AllDK.Count; I++)
                {
                    // Edge additions span the wall thickness; horizontal ones are counted over H,
                    // vertical ones over B.
                    PE.GJ.clsSingleJ p_Model = GetSingleJ_Add(this[p_index].Width, AllDK[I].H, this[p_index].J_X_Out, AllDK[I].Num, "洞边加筋(水平外)");
                    p_lst.Add(p_Model);
                    p_Model = GetSingleJ_Add(this[p_index].Width, AllDK[I].H, this[p_index].J_X_In, AllDK[I].Num, "洞边加筋(水平内)");
                    p_lst.Add(p_Model);
                    p_Model = GetSingleJ_Add(this[p_index].Width, AllDK[I].B, this[p_index].J_Y_Out, AllDK[I].Num, "洞边加筋(竖向外)");
                    p_lst.Add(p_Model);
                    p_Model = GetSingleJ_Add(this[p_index].Width, AllDK[I].B, this[p_index].J_Y_In, AllDK[I].Num, "洞边加筋(竖向内)");
                    p_lst.Add(p_Model);

                }

            }
            return p_lst;
        }
        public PE.GJ.clsSingleJ GetSingleJ_Del(int p_L, int p_Lf, string p_J, int p_Num, string p_Name)
        {
            int p_A = 0;
            PE.Format.clsTag p_Tag = new clsTag(p_J);
            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_Tag.TagJ);
            p_Ret.Rate = p_Tag.TagJ.Rate;
            p_Ret.Dia = p_Tag.TagJ.Dia;
            p_Ret.Name = p_Name;
            // Count is the removed span divided by the tag's spacing under the rule 取整, then times
            // the opening's Num.
            p_Ret.Num = Project.clsPub.GetJNum("取整", p_Lf, p_Tag.TagJ.JMSpace);
            p_Ret.Num = p_Ret.Num * p_Num;
            p_Ret.Class = this.Para_JClass;
            // Negative length so the model takes steel away, 100 longer than the span. Example:
            // p_L 1000 gives A = -1100.
            p_A = -p_L - 100;
            p_Ret.Code = "000|A=" + p_A.ToString();
            return p_Ret;

        }
        public PE.GJ.clsSingleJ GetSingleJ_Add(int p_Width, int p_Lf, string p_J, int p_Num, string p_Name)
        {
            int p_A = 0;
            PE.Format.clsTag p_Tag = new clsTag(p_J);
            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_Tag.TagJ);
            p_Ret.Rate = p_Tag.TagJ.Rate;
            p_Ret.Dia = p_Tag.TagJ.Dia;
            p_Ret.Name = p_Name;
            p_Ret.Num = Project.clsPub.GetJNum("取整", p_Lf, p_Tag.TagJ.JMSpace);
            // Additions are doubled before the opening Num multiplier, giving two bars per counted
            // position.
            p_Ret.Num = p_Ret.Num * 2 * p_Num;
            p_Ret.Class = this.Para_JClass;
            // Length spans the wall inside cover on both faces, e.g. p_Width 200, BHC 15 gives
            // 170.
            p_A = p_Width - 2 * BHC;
            p_Ret.Code = "000|A=" + p_A.ToString();
            return p_Ret;

        }
        #endregion
        #region 汇总信息
        /// <summary>
        /// 获得剪力墙基础插筋钢筋结构模型
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_JiChu(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            int p_A = 0;
            int p_B = 0;
            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);
            int p_LC = Para_Lc;
            // Reads H_JiChu and WZ from Para_BlowDefine without checking the clsIco name, unlike
            // GetCakeInfo_Blow.
            PE.Ico.clsIco v_obj = new clsIco(Para_BlowDefine);
            int v_JiChu = Project.clsPub.ToInt(v_obj.GetParaValue("H_JiChu"));

            string v_WZ = v_obj.GetParaValue("WZ");
            int v_WZ_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, v_WZ)));
            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ, p_CI);
            p_Ret.Name = "基础插筋";
            p_Ret.Class = this.Para_JClass;
            // Length runs from the base cover up through Para_Lc plus the lap. Example: H_JiChu
            // 1000, Para_BHC_J 40, Para_Lc 500, JoinLen 600: 2060, with bend WZ.
            p_A = v_JiChu - Para_BHC_J + p_LC + p_CI.JoinLen;
            p_B = v_WZ_int;
            // Wffs starts with the raw WZ text, so the bend leads the formula even though it is
            // the code's second value.
            p_Ret.Wffs = v_WZ + "+" + v_JiChu.ToString() + "-" + Para_BHC_J.ToString() + "+" + p_LC.ToString() + "+" + p_CI.JoinWffs;

            if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("102", p_A, p_B);
            else p_Ret.Code = Project.clsPub.GetJCode("100", p_A, p_B);

            return p_Ret;
        }
        /// <summary>
        /// 获得剪力墙插筋钢筋结构模型
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_ChaJ(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            int p_A = 0;
            int p_LC = Para_Lc;

            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);
            // "la" is set to MaoWffs text, so the rule expression can be written in terms of la
            // and d.
            p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "la";
            p_Para.Value = p_CI.MaoWffs;
            lst.Add(p_Para);


            // The anchor expression is looked up by rule name for Para_Standard and Para_SavePath,
            // then la and d are substituted and evaluated.
            string p_La = Project.clsPub.GetRulerValue(lst, "剪力墙插筋锚固长度", Para_Standard, Para_SavePath);
            int p_La_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(lst, p_La)));

            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ,p_CI);
            p_Ret.Name = "插筋";
            p_Ret.Class = this.Para_JClass;

            // Length is the anchor plus Para_Lc plus the lap. Example: anchor 600, Para_Lc 500,
            // JoinLen 600: 1700.
            p_A = p_La_int + p_LC + p_CI.JoinLen;
            if (p_LC > 0)
            {
                // Wffs shows the rule text before substitution; Para_Lc is left out when it is 0
                // or less.
                p_Ret.Wffs = p_La + "+" + p_LC.ToString() + "+" + p_CI.JoinWffs;
            }
            else
            {
                p_Ret.Wffs = p_La + "+" + p_CI.JoinWffs;
            }
            if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("001", p_A);
            else p_Ret.Code = Project.clsPub.GetJCode("000", p_A);
            return p_Ret;
        }
        /// <summary>
        /// 获得剪力墙插筋钢筋结构模型
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_ChaJ_UserDefine(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI,string p_MaoStr)
        {
            int p_A = 0;
            int p_LC = Para_Lc;

            ArrayList lst = new ArrayList();
            PE.Para.clsBasePara p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "d";
            p_Para.Value = p_tagJ.Dia.ToString();
            lst.Add(p_Para);
            p_Para = new PE.Para.clsBasePara();
            p_Para.Name = "la";
            p_Para.Value = p_CI.MaoWffs;
            lst.Add(p_Para);


            // Same as GetSingleJ_ChaJ except that p_MaoStr replaces the rule lookup; it may use la
            // and d.
            string p_La = Project.clsPub.GetWffsBySwapPara(lst, p_MaoStr);
            int p_La_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(p_La));

            PE.GJ.clsSingleJ p_Ret = new clsSingleJ(p_tagJ, p_CI);
            p_Ret.Name = "插筋";
            p_Ret.Class = this.Para_JClass;

            p_A = p_La_int + p_LC + p_CI.JoinLen;
            if (p_LC > 0)
            {
                // Here Wffs shows the expression after substitution, unlike GetSingleJ_ChaJ.
                p_Ret.Wffs = p_La + "+" + p_LC.ToString() + "+" + p_CI.JoinWffs;
            }
            else
            {
                p_Ret.Wffs = p_La + "+" + p_CI.JoinWffs;
            }
            if (App.clsFunction.GetJRate(p_Ret.Rate) == 1) p_Ret.Code = Project.clsPub.GetJCode("001", p_A);
            else p_Ret.Code = Project.clsPub.GetJCode("000", p_A);
            return p_Ret;
        }
        #endregion
        #region 克隆
        /// <summary>
        /// 原始数据对象克隆(深度克隆)
        /// </summary>
        /// <returns>Q边集对象</returns>
        public clsCakeQs Clone()
        {
            clsCakeQs p_Ret = new clsCakeQs(this.m_work);
            // The copied BHC and Para_JClass must be set before the loop, because Add stamps them
            // onto every cloned item.
            p_Ret.BHC = this.BHC;
            p_Ret.Para_Lc = this.Para_Lc;
            p_Ret.Para_JClass = this.Para_JClass;
            p_Ret.Para_BlowDefine = this.Para_BlowDefine;
            p_Ret.Para_BHC_J = this.Para_BHC_J;
            p_Ret.Para_Standard = this.Para_Standard;
            p_Ret.Para_SavePath = this.Para_SavePath;
            p_Ret.Para_NumCaleKind = this.Para_NumCaleKind;
            p_Ret.Num = this.Num;
            for (int v_I = 0; v_I < this.Count; v_I++)
            {
                // Each item is copied by its own Clone and then goes through Add, so its BHC and
                // Para_JClass become the copy's values.
                p_Ret.Add(this[v_I].Clone());
            }
            return p_Ret;
        }

        #endregion
        #region 计算用到的方法
        /// <summary>
        /// Writes the same left end value to every item; no effect on an empty collection.
        /// </summary>
        public void SetQValue_B1(int p_B1)
        {
            for (int v_I = 0; v_I < this.Count; v_I++)
            {
                this[v_I].B1 = p_B1;
            }
        }
        /// <summary>
        /// Writes the same right end value to every item.
        /// </summary>
        public void SetQValue_B2(int p_B2)
        {
            for (int v_I = 0; v_I < this.Count; v_I++)
            {
                this[v_I].B2 = p_B2;
            }
        }
        /// <summary>
        /// Replaces L0 on every item; run before the AddQValue_AZ/DK methods, since they shift
        /// offsets by the L0 present at call time.
        /// </summary>
        public void SetQValue_L0(int p_L0)
        {
            for (int v_I = 0; v_I < this.Count; v_I++)
            {
                this[v_I].L0 = p_L0;
            }
        }
        /// <summary>
        /// Adds p_l to each item's L0; a negative p_l shortens every item.
        /// </summary>
        public void AddQValue_L0(int p_l)
        {
            for (int v_I = 0; v_I < this.Count; v_I++)
            {
                this[v_I].L0 += p_l;
            }
        }
        /// <summary>
        /// 增加错位属性
        /// </summary>
        /// <param name="p_AZ"></param>
        public void AddQValue_AZ(string p_AZ)
        {
            // Empty input leaves every item unchanged.
            if (p_AZ == "") return;
            // Entries are separated by "/". An entry may carry "(offset)"; each floor gets the
            // offset increased by that floor's L0.
            string[] str = p_AZ.Split('/');
            for (int I = 0; I < str.Length; I++)
            {
                string v_AZ = str[I];
                string L_Szb = v_AZ;
                string[] p_Str = L_Szb.Split('(');
                int L_Szbshi = 0;
                // Only the text before the first "(" is kept as the entry name; an entry with no
                // "(" is appended unchanged to every item.
                if (p_Str.Length > 1)
                {
                    v_AZ = p_Str[0];
                    L_Szbshi = Project.clsPub.ToInt(p_Str[1]);
                }
                for (int v_I = 0; v_I < Count; v_I++)
                {
                    if (p_Str.Length > 1)
                    {
                        // The rebuilt entry holds only the name and the shifted number, so
                        // anything after ")" is not kept. Example: "X(300)" on an item with L0
                        // 2000 becomes "X(2300)", if ToInt reads 300.
                        v_AZ = p_Str[0] + "(" + (L_Szbshi + this[v_I].L0).ToString() + ")";
                    }
                    // Entries are appended in input order, joined by "/" to any AZ already on the
                    // item.
                    if (this[v_I].AZ != "")
                    {
                        this[v_I].AZ = this[v_I].AZ + "/" + v_AZ;
                    }
                    else
                    {
                        this[v_I].AZ = v_AZ;
                    }
                }
            }
        }

        /// <summary>
        /// 增加洞口属性
        /// </summary>
        /// <param name="p_DK"></param>
        public void AddQValue_DK_M(string p_DK)
        {
            // Same scheme as AddQValue_AZ, but for the DK_M opening string.
            if (p_DK == "") return;
            string[] str = p_DK.Split('/');
            for (int I = 0; I < str.Length; I++)
            {
                string v_DK = str[I];
                string L_Szb = v_DK;
                string[] p_Str = L_Szb.Split('(');
                int L_Szbshi = 0;
                string v_Tail = "";
                if (p_Str.Length > 1)
                {
                    v_DK = p_Str[0];
                    L_Szbshi = Project.clsPub.ToInt(p_Str[1]);
                    // Text after ")", such as a count "*2", is kept.
                    if (p_Str[1].IndexOf(')') >= 0) v_Tail = p_Str[1].Substring(p_Str[1].IndexOf(')') + 1);
                }
                for (int v_I = 0; v_I < Count; v_I++)
                {
                    if (p_Str.Length > 1)
                    {
                        // Example: "X(300)*2" on an item with L0 2000 becomes "X(2300)*2", if
                        // ToInt reads 300.
                        v_DK = p_Str[0] + "(" + (L_Szbshi + this[v_I].L0).ToString() + ")" + v_Tail;
                    }
                    // Appends with "/" so earlier DK_M entries, including those from earlier
                    // calls, are kept.
                    if (this[v_I].DK_M != "")
                    {
                        this[v_I].DK_M = this[v_I].DK_M + "/" + v_DK;
                    }
                    else
                    {
                        this[v_I].DK_M = v_DK;
                    }
                }
            }
        }

        /// <summary>
        /// 增加洞口属性
        /// </summary>
        /// <param name="p_DK"></param>
        public void AddQValue_DK_C(string p_DK)
        {
            // Same as AddQValue_DK_M, but for DK and with a second value after a comma.
            if (p_DK == "") return;
            string[] str = p_DK.Split('/');
            for (int I = 0; I < str.Length; I++)
            {
                string v_DK = str[I];
                string L_Szb = v_DK;
                string[] p_Str = L_Szb.Split('(');
                int L_Szbshi = 0;
                int v_Num = 0;
                string v_Tail = "";
                if (p_Str.Length > 1)
                {
                    v_DK = p_Str[0];
                    L_Szbshi = Project.clsPub.ToInt(p_Str[1]);
                    if (p_Str[1].IndexOf(')') >= 0) v_Tail = p_Str[1].Substring(p_Str[1].IndexOf(')') + 1);
                    // The second value is whatever ToInt gives for the text after the first comma
                    // of the whole entry; 0 when there is no comma.
                    string[] p_Str1 = str[I].Split(',');
                    if (p_Str1.Length > 1) v_Num = Project.clsPub.ToInt(p_Str1[1]);
                }
                for (int v_I = 0; v_I < Count; v_I++)
                {
                    if (p_Str.Length > 1)
                    {
                        // The rebuilt entry always carries ",num", even when the input had no
                        // comma. Example: "X(300,2)" on an item with L0 2000 becomes "X(2300,2)"
                        // if ToInt reads 300 and 2.
                        v_DK = p_Str[0] + "(" + (L_Szbshi + this[v_I].L0).ToString() + "," + v_Num.ToString() + ")" + v_Tail;
                    }
                    if (this[v_I].DK != "")
                    {
                        // DK text built here is what GetNum_LaJieJ and GetJCollection_DK later
                        // parse through clsCakeDKs.
                        this[v_I].DK = this[v_I].DK + "/" + v_DK;
                    }
                    else
                    {
                        this[v_I].DK = v_DK;
                    }
                }
            }
        }


        #endregion
    }
}
