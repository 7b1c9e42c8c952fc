/*
 * Computes rebar records for a slab-type base from plate geometry and formula-selection strings
 * that the caller sets as public fields. Each public call reads those fields fresh. It copies the
 * relevant ones into a new helper calculator (clsJ_DiJin or clsJ_FuJin) and returns that helper's
 * bar, so fields must be set before any call. The distribution-bar path first derives a count span
 * from the top-bar kind and offsets. It then takes a base bar from the tag, picks its length
 * through GetLen_FenBuJin or its lap-adjusted variant according to Para_CaleKind_FenBuJin, and
 * sets a shape code by rate. Protected helpers solve circle chord geometry from a radius.
 */
using System;

using App;
using PE.GJ;
using PE.Format;
using PE.Para;
using Project;
namespace PE.Model_J
{
    /// <summary>
    /// 板类基础钢筋计算接口
    /// </summary>
    public class clsB
    {
        #region 属性
        /// <summary>
        /// 左边天顶高
        /// </summary>
        public int B1 = 0;
        /// <summary>
        /// 上天顶高
        /// </summary>
        public int B2 = 0;
        /// <summary>
        /// 右边天顶高
        /// </summary>
        public int B3 = 0;
        /// <summary>
        /// 下边天顶高
        /// </summary>
        public int B4 = 0;
        /// <summary>
        /// 筏板长度
        /// </summary>
        public int L = 0;
        public int H1 = 0;
        public int H2 = 0;
        public int H3 = 0;
        public int H4 = 0;
        public int H = 0;
        /// <summary>
        /// Handed to clsJ_FuJin as Para_BH.
        /// </summary>
        public int BH = 0;
        /// <summary>
        /// Handed to both helper calculators as Para_BHC. It is also added to the count span and
        /// subtracted per hooked side in GetLen_FenBuJin.
        /// </summary>
        public int BHC = 0;
        /// <summary>
        /// 数量
        /// </summary>
        public int Num = 0;
        /// <summary>
        /// 筏板底筋计算公式
        /// </summary>
        public string Para_CaleKind_DiJin = "";
        /// <summary>
        /// 负筋分布筋计算公式:外侧
        /// </summary>
        public string Para_CaleKind_FuJin_OutSide = "";
        /// <summary>
        /// 负筋分布筋计算公式:中跨
        /// </summary>
        public string Para_CaleKind_FuJin_WZ = "";
        /// <summary>
        /// 筏板负筋最小直弯段
        /// </summary>
        public string Para_MinVerLen_FuJin = "";
        /// <summary>
        /// 底筋最小b
        /// </summary>
        public string Para_MinMao_DiJin = "";
        /// <summary>
        /// 负筋分布筋长度计算方式
        /// </summary>
        public string Para_CaleKind_FenBuJin = "";
        /// <summary>
        /// 直段分布筋的搭接长度是否考虑钢筋直径
        /// </summary>
        public string Para_DaJie_FenBuJin = "";
        /// <summary>
        /// 负筋分布筋根数计算方式
        /// </summary>
        public string Para_CaleNumKinde_FenBuJin = "";
        #endregion

        #region 方法

        #region 受保护的

        /// <summary>
        /// 取得基本钢筋
        /// </summary>
        protected clsSingleJ GetSingleJ(clsTag p_tag, clsCaleInfo p_CI)
        {
            // Builds the bar from the tag's bar definition through a fresh clsJ_Base.
            // GetJCollection_FenBuJin then overwrites the name, count and code.
            clsJ_Base jBase = new clsJ_Base();
            clsSingleJ j = jBase.GetSingleJ(p_tag.TagJ,p_CI);
            return j;
        }
        /// <summary>
        /// 根据R和l的一半(chord),得到d
        /// </summary>
        protected int GetLen_Chord(int p_R, int p_L_OutDoc)
        {
            // Returns the full chord, twice sqrt(R² − L²) rounded. For example, R 500 and L 300
            // give sqrt(160000) = 400, so the result is 800. The squares are taken in double so
            // large values do not overflow int. If L exceeds R, Math.Sqrt gives NaN.
            double r = (double)p_R * p_R;
            double l = (double)p_L_OutDoc * p_L_OutDoc;
            double ch = r - l;
            int d = clsPub.ROUND(Math.Sqrt(ch));
            return d*2;
        }
        /// <summary>
        /// 到L和chord：根据R和d求L
        /// </summary>
        protected int GetLen_OutDoc(int p_R, int p_L_Chord)
        {
            // Works the reverse way from a chord. The chord is halved with integer division first,
            // so an odd chord loses half a unit. For example, R 500 and chord 800 give 400, then
            // sqrt(250000 − 160000) = 300.
            int chord = p_L_Chord / 2;
            double r = (double)p_R * p_R;
            double c = (double)chord * chord;
            double l = r - c;
            int p_L_OutDoc = clsPub.ROUND(Math.Sqrt(l));
            return p_L_OutDoc;
        }
        /// <summary>
        /// 用到d和L计算h，一般依据的是d
        /// </summary>
        protected int GetLen_OutR(int p_R, int p_L, int p_H)
        {
            // The products are taken in double before Sqrt.
            int d = clsPub.ROUND(Math.Sqrt((double)p_R * p_R - (double)p_L * p_L));
            // Finds the offset d of the chord with half-length L, pushes it out by p_H, and
            // returns the half-chord at that new offset. For example, R 500, L 300 and H 50 give d
            // 400 and d1 450, then sqrt(250000 − 202500) ≈ 218.
            int d1 = d + p_H;
            int d2 = clsPub.ROUND(Math.Sqrt((double)p_R * p_R - (double)d1 * d1));
            return d2;
        }
        /// <summary>
        /// 用到d和L计算h，一般依据的是d
        /// </summary>
        protected int GetLen_OutH(int p_R, int p_H, int p_W)
        {
            // h1 is the offset at half-width W. Subtracting R − H leaves the height above the
            // chord that lies H inside the arc. For example, R 500, H 100 and W 200 give h1 =
            // sqrt(210000) ≈ 458, so the result is 458 − 400 = 58. W 0 returns H itself.
            int h1 = clsPub.ROUND(Math.Sqrt((double)p_R * p_R - (double)p_W * p_W));
            int h2 = h1 - (p_R - p_H);
            return h2;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 取得单个
        /// </summary>
        public clsSingleJ GetSingleJ_DiJin(int p_L, int p_B1, int p_B2, int p_B3, int p_B4, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Only BHC and the two bottom-bar formula strings reach clsJ_DiJin. The geometry comes
            // from the arguments, not from the fields.
            clsJ_DiJin j = new clsJ_DiJin();
            j.Para_BHC = BHC;

            j.Para_MinMao_DiJin = Para_MinMao_DiJin;
            j.Para_CaleKind_DiJin = Para_CaleKind_DiJin;
            return j.GetSingleJ(p_L,p_B1,p_B2,p_B3,p_B4,p_tagJ,p_CI);
        }
        /// <summary>
        /// 取得直段负筋
        /// </summary>
        /// <param name="p_FuJinKind">负筋形式 "1,1","1,2","1,3"等,参照clsJFuJin</param>
        /// <param name="p_OutDoc">左右两边是否很节点外边齐</param>
        /// <param name="p_L">负筋所分配得空间,一般是总空间-偏距，准确性由调用者负责</param>
        public clsSingleJ GetSingleJ_FuJin(string p_FuJinKind, string p_OutDoc, int p_L, int p_B1, int p_B2, int p_B3, int p_B4, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Copies BHC, BH and the three top-bar formula settings into a new clsJ_FuJin on each
            // call, so a field changed later affects only later calls.
            clsJ_FuJin jFuJin = new clsJ_FuJin();
            jFuJin.Para_BHC = BHC;
            jFuJin.Para_BH = BH;
            jFuJin.Para_CaleKind_FuJin_OutSide = Para_CaleKind_FuJin_OutSide;
            jFuJin.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;
            jFuJin.Para_MinVerLen_FuJin = Para_MinVerLen_FuJin;
            clsSingleJ j = jFuJin.GetSingleJ(p_FuJinKind, p_OutDoc, p_L, p_B1, p_B2, p_B3, p_B4, p_tagJ, p_CI);
            return j;
        }
        /// <summary>
        /// 取得单个
        /// </summary>
        /// <param name="p_TagLen">负筋长度,一般是总长度-偏距</param>
        public clsSingleJ GetSingleJ_FuJin(string p_FuJinKind, string p_OutDoc, int p_TagLen, int p_B1, int p_B2, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Uses the same setup as the overload above but passes a bar length and only two side
            // heights, so the shorter clsJ_FuJin overload is used.
            clsJ_FuJin jFuJin = new clsJ_FuJin();
            jFuJin.Para_BHC = BHC;
            jFuJin.Para_BH = BH;
            jFuJin.Para_CaleKind_FuJin_OutSide = Para_CaleKind_FuJin_OutSide;
            jFuJin.Para_CaleKind_FuJin_WZ = Para_CaleKind_FuJin_WZ;
            jFuJin.Para_MinVerLen_FuJin = Para_MinVerLen_FuJin;
            clsSingleJ j = jFuJin.GetSingleJ(p_FuJinKind, p_OutDoc, p_TagLen, p_B1, p_B2, p_tagJ, p_CI);
            return j;
        }
        /// <summary>
        /// 二次分配后的负筋空间，取得中间的分布筋
        /// </summary>
        /// <param name="p_L">负筋可以分配得空间</param>
        /// <param name="p_W1">端边偏距线</param>
        /// <param name="p_W2">端边偏距线</param>
        /// <param name="p_FuJinKind_Cur">当前的拆分后的负筋形式,负筋类型检查分布筋的个数(清空的地方不检查)</param>
        public clsJCollection GetJCollection_FenBuJin(int p_L, int p_B1, int p_B2, int p_B3, int p_B4, int p_W1, int p_W2, string p_FuJinKind_Cur, int p_TagLen_Cur, clsTag p_tag, clsCaleInfo p_CI, string p_FuJinKind_Left, int p_TagLen_Left, string p_FuJinKind_Right, int p_TagLen_Right)
        {
            clsJCollection j = new clsJCollection();
            int len = 0;
            // The first character of the current kind picks the count span. A kind starting with
            // '1' uses tag length + BHC − W1 − W2 − 50; any other kind uses tag length − W2 − 50.
            // For example, "1,2" with TagLen 1500, BHC 40, W1 100 and W2 100 gives 1290. An empty
            // kind string makes Substring throw.
            if (p_FuJinKind_Cur.Substring(0, 1) == "1")//"1,1","1,2","1,3","1,4"的左边双钩
            {
                len = p_TagLen_Cur + BHC - p_W1 - p_W2 - 50;
            }
            else
            {
                len = p_TagLen_Cur - p_W2 - 50;
            }
            // The count mode comes from Para_CaleNumKinde_FenBuJin, and the spacing comes from the
            // tag's bar definition.
            int num = clsPub.GetJNum(Para_CaleNumKinde_FenBuJin, len, p_tag.TagJ.JMSpace);
            

            clsSingleJ sj = GetSingleJ(p_tag,p_CI);
            sj.Name = "负筋分布筋";
            // The per-member count is scaled by Num for identical members.
            sj.Num = num*Num;
            int len_Cal = 0;
            // In the "扣减尺寸" mode, the coded length includes the lap on both ends. Wffs records the
            // bare length followed by "+2*" and the lap expression. Other modes use the bare
            // length and leave Wffs as GetSingleJ set it.
            if (Para_CaleKind_FenBuJin == "扣减尺寸")
            {
                //考虑搭接长度(度量单位)
                len_Cal = GetLen_FenBuJin_WithDaJie(p_L, p_B1, p_B2, p_B3, p_B4, p_tag, p_FuJinKind_Left, p_TagLen_Left, p_FuJinKind_Right, p_TagLen_Right);
                int rr = GetLen_FenBuJin(p_L, p_B1, p_B2, p_B3, p_B4, p_tag, p_FuJinKind_Left, p_TagLen_Left, p_FuJinKind_Right, p_TagLen_Right);
                sj.Wffs = rr.ToString() + "+2*" + this.Para_DaJie_FenBuJin;
            }
            else
            {
                len_Cal = GetLen_FenBuJin(p_L, p_B1, p_B2, p_B3, p_B4, p_tag, p_FuJinKind_Left, p_TagLen_Left, p_FuJinKind_Right, p_TagLen_Right);
            }

            
            // The same len_Cal becomes the single segment. Only the code string changes with the
            // rate that clsFunction.GetJRate reports.
            if (clsFunction.GetJRate(sj.Rate) == 1)
            {
                sj.Code = clsPub.GetJCode("001", len_Cal);
            }
            else
            {
                sj.Code = clsPub.GetJCode("000", len_Cal);
            }
            j.Add(sj);
            return j;
        }
        /// <summary>
        /// 取得负筋分布筋计算长度
        /// </summary>
        protected int GetLen_FenBuJin(int p_L, int p_B1, int p_B2, int p_B3, int p_B4, clsTag p_tag,string p_FuJinKind_Left, int p_TagLen_Left, string p_FuJinKind_Right, int p_TagLen_Right)
        {
            int len = 0;
            // In the "扣减尺寸" mode, each side's top-bar length is removed from p_L. A side whose
            // kind starts with '1' also gains its height minus cover: B1 on the left, B4 on the
            // right. For example, L 6000, B1 200, BHC 40, left "1,1" at 1500 and right "2,1" at
            // 1200 give 4660, then 3460. Any other mode returns L − B2 − B3 and never reads the
            // kinds.
            if (Para_CaleKind_FenBuJin == "扣减尺寸")
            {
                if (p_FuJinKind_Left.Substring(0, 1) == "1")//"1,1","1,2","1,3","1,4"的左边双钩
                {
                    len = p_L + p_B1 - BHC - p_TagLen_Left;
                }
                else
                {
                    len = p_L - p_TagLen_Left;
                }

                if (p_FuJinKind_Right.Substring(0, 1) == "1")//"1,1","1,2","1,3","1,4"的右边双钩
                {
                    len = len + p_B4 - BHC - p_TagLen_Right;
                }
                else
                {
                    len -= p_TagLen_Right;
                }
            }
            else
            {
                len = p_L - p_B2 - p_B3;
            }
            return len;
        }
        /// <summary>
        /// 取得负筋分布筋计算长度
        /// </summary>
        protected int GetLen_FenBuJin_WithDaJie(int p_L, int p_B1, int p_B2, int p_B3, int p_B4, clsTag p_tag, string p_FuJinKind_Left, int p_TagLen_Left, string p_FuJinKind_Right, int p_TagLen_Right)
        {
            // The bar diameter is passed as parameter "d" with Para_DaJie_FenBuJin to
            // GetWffsBySwapPara, and the result is evaluated and converted to int. That lap is
            // then added once per end, so a lap of 420 adds 840.
            int l = GetLen_FenBuJin(p_L, p_B1, p_B2, p_B3, p_B4, p_tag, p_FuJinKind_Left, p_TagLen_Left, p_FuJinKind_Right, p_TagLen_Right);
            System.Collections.ArrayList ary = new System.Collections.ArrayList();
            clsBasePara p = new clsBasePara();
            p.Name = "d";
            p.Value = p_tag.TagJ.Dia.ToString();
            ary.Add(p);
            int chang = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ary, Para_DaJie_FenBuJin)));
            return l + chang * 2;
        }
        #endregion
        #endregion
    }
}
