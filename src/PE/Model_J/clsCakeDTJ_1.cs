/*
 * Computes bars and quantity expressions for a single pile cap. The fields describe plan size with
 * cantilever and reserved parts, several heights, cover, and formula strings. GetJD turns them
 * into a fresh clsCakeJD on every call: the full length is X plus both cantilevers, and the
 * reserved part is the slope. The lower rows, side bars and the "_D" expressions are delegated to
 * that object. The upper-row bars are computed here, either bent by the Para_WZ_Blow expression or
 * straight with anchorage. The volume and formwork expressions take clsCakeJD's result and add H_K
 * terms and user-appended expressions.
 */
using System;
using System.Collections;
using Project;
using App;
using PE.GJ;
namespace PE.Model_J
{
    /// <summary>
    /// 单体桩承台
    /// </summary>
    public class clsCakeDTJ_1
    {
        #region 属性
        /// <summary>
        /// 长度
        /// </summary>
        public int X = 0;
        /// <summary>
        /// 悬臂
        /// </summary>
        public int X1 = 0;
        /// <summary>
        /// 预留悬臂
        /// </summary>
        public int X2 = 0;
        public int Y = 0;
        public int Y1 = 0;
        public int Y2 = 0;
        /// <summary>
        /// 基础高度
        /// </summary>
        public int H_J = 0;
        /// <summary>
        /// 承台厚度
        /// </summary>
        public int H_B = 0;
        /// <summary>
        /// 天顶高
        /// </summary>
        public int H_D = 0;
        /// <summary>
        /// Sets the height range for the extra bar counts of the upper rows and enters the bend
        /// height. It is also compared with H_B for the volume deduction and used as the formwork
        /// height.
        /// </summary>
        public int H_K = 0;
        /// <summary>
        /// 底筋保护层厚度
        /// </summary>
        public int BHC = 0;
        /// <summary>
        /// 基础函数
        /// </summary>
        public string Para_JClass = "X";
        /// <summary>
        /// 下排位置,默认在上排下面
        /// </summary>
        public string Para_WZ_Blow = "";
        /// <summary>
        /// 上排位置,默认在下排上面
        /// </summary>
        public string Para_WZ_Up = "";
        /// <summary>
        /// 横侧面筋位置
        /// </summary>
        public string Para_WZ_Side = "";
        /// <summary>
        /// 砼工程量附加表达式
        /// </summary>
        public string T_Concrete = "";
        /// <summary>
        /// 模板工程量附加表达式
        /// </summary>
        public string T_Template = "";
        #endregion
        #region 方法
        /// <summary>
        /// X下排
        /// </summary>
        public clsSingleJ GetSingleJ_X_Blow(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            // Lower rows come wholly from a clsCakeJD built from the current field values.
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_X(p_tagJ, p_CI);
        }
        /// <summary>
        /// Y下排
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Blow(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Y(p_tagJ, p_CI);
        }
        /// <summary>
        /// X上排
        /// </summary>
        public clsSingleJ GetSingleJ_X_Up(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            int len = 0;
            int len1 = 0;
            int len2 = 0;
            clsSingleJ j = new clsSingleJ(p_tagJ, p_CI);
            // The count is the bars across Y + 2·BHC in the "进位+1" mode, plus twice the bars over
            // H_K − BHC in the "进位-1" mode, all at the tag spacing.
            int num = clsPub.GetJNum("进位+1", this.Y + (2 * this.BHC), p_tagJ.JMSpace);
            num += clsPub.GetJNum("进位-1", this.H_K - this.BHC, p_tagJ.JMSpace) * 2;
            j.Num = num;
            j.Name = "横向筋";
            // A non-empty Para_WZ_Blow gives a bent bar. Its main length is X + 2·X1 plus twice (h
            // / tan(atan(H_J/X2)) − BHC), which equals h·X2/H_J − BHC per side. For example, H_B
            // 500, H_J 300, H_K 100 and BHC 40 give h 660; with X2 600 that is 1280 per side. With
            // X 2000 and X1 300, the length is 5160. Both end legs come from GetLen_WZ_Blow.
            if (this.Para_WZ_Blow != "")
            {
                int h = H_B + H_J - H_K - BHC;
                double atan = Math.Atan((double)H_J / (double)this.X2);
                len = this.X + (this.X1 * 2) +
                    clsPub.ROUND(h / Math.Tan(atan) - BHC) * 2;
                len1 = GetLen_WZ_Blow(p_tagJ, p_CI);
                len2 = len1;
                if (clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = clsPub.GetJCode("207", len, len1, len2);
                else
                    j.Code = clsPub.GetJCode("206", len, len1, len2);
            }
            else
            {
                // With no expression, the bar is straight: X plus one anchorage p_CI.MaoLen per
                // end. For example, X 2000 and MaoLen 420 give 2840.
                len = this.X + p_CI.MaoLen * 2;
                j.Wffs = this.X.ToString() + "+2*" + p_CI.MaoWffs;
                if (clsFunction.GetJRate(j.Rate) == 1)
                {
                    j.Code = clsPub.GetJCode("001", len);
                }
                else
                {
                    j.Code = clsPub.GetJCode("000", len);
                }
            }
            return j;
        }
        /// <summary>
        /// Y上排
        /// </summary>
        public clsSingleJ GetSingleJ_Y_Up(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            int len = 0;
            int len1 = 0;
            int len2 = 0;
            clsSingleJ j = new clsSingleJ(p_tagJ, p_CI);
            // Mirrors GetSingleJ_X_Up with the axes swapped. The count runs across X + 2·BHC, and
            // the length runs along Y with the Y1 cantilevers and the Y2 slope.
            int num = clsPub.GetJNum("进位+1", this.X + (2 * this.BHC), p_tagJ.JMSpace);
            j.Num = num + clsPub.GetJNum("进位-1", this.H_K - this.BHC, p_tagJ.JMSpace) * 2;
            j.Name = "纵向筋";
            if (this.Para_WZ_Blow != "")
            {
                int h = H_B + H_J - H_K - BHC;
                double atan = Math.Atan((double)H_J / (double)this.Y2);
                len = this.Y + (this.Y1 * 2) +
                    clsPub.ROUND(h / Math.Tan(atan) - BHC) * 2;
                len1 = GetLen_WZ_Blow(p_tagJ, p_CI);
                len2 = len1;
                if (clsFunction.GetJRate(j.Rate) == 1)
                    j.Code = clsPub.GetJCode("207", len, len1, len2);
                else
                    j.Code = clsPub.GetJCode("206", len, len1, len2);
            }
            else
            {
                len = this.Y + p_CI.MaoLen * 2;
                j.Wffs = this.Y.ToString() + "+2*" + p_CI.MaoWffs;
                if (clsFunction.GetJRate(j.Rate) == 1)
                {
                    j.Code = clsPub.GetJCode("001", len);
                }
                else
                {
                    j.Code = clsPub.GetJCode("000", len);
                }
            }
            return j;
        }
        /// <summary>
        /// 横向侧面筋
        /// </summary>
        public clsSingleJ GetSingleJ_Side_1(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            // Each of the four side-bar methods delegates to its own freshly built clsCakeJD.
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_1(p_tagJ, p_CI);
        }
        /// <summary>
        /// Y面筋
        /// </summary>
        public clsSingleJ GetSingleJ_Side_2(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_2(p_tagJ, p_CI);
        }
        /// <summary>
        /// X面筋
        /// </summary>
        public clsSingleJ GetSingleJ_Side_3(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_3(p_tagJ, p_CI);
        }
        public clsSingleJ GetSingleJ_Side_4(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            clsCakeJD jd = GetJD();
            return jd.GetSingleJ_Side_4(p_tagJ, p_CI);
        }
        private clsCakeJD GetJD()
        {
            // The clsCakeJD gets the full length X + 2·X1 as its X and the reserved X2 as both its
            // X1 and X2; Y is handled the same way. H_K, Para_WZ_Blow and the T_ expressions are
            // not copied, so this class applies their effects itself.
            clsCakeJD jd = new clsCakeJD();
            jd.X = X + X1 * 2;
            jd.X1 = X2;
            jd.X2 = X2;

            jd.Y = Y + Y1 * 2;
            jd.Y1 = Y2;
            jd.Y2 = Y2;

            jd.H_B = H_B;
            jd.H_J = H_J;
            jd.H_D = H_D;
            jd.BHC = BHC;
            jd.Para_JClass = Para_JClass;
            jd.Para_WZ_Up = Para_WZ_Up;
            jd.Para_WZ_Side = Para_WZ_Side;
            return jd;
        }
        /// <summary>
        /// 下排筋弯曲长度
        /// </summary>
        public int GetLen_WZ_Blow(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            // With no expression, the leg is H_J − BHC + MaoLen. For example, H_J 300, BHC 40 and
            // MaoLen 420 give 680. Otherwise the expression is evaluated with "d" set to the bar
            // diameter and "la" set to MaoLen.
            if (Para_WZ_Blow == "")
            {
                return H_J - BHC + p_CI.MaoLen;
            }
            ArrayList ary = new ArrayList();
            Para.clsBasePara p = new Para.clsBasePara();
            p.Name = "d";
            p.Value = p_tagJ.Dia.ToString();
            ary.Add(p);
            p = new Para.clsBasePara();
            p.Name = "la";
            p.Value = p_CI.MaoLen.ToString();
            ary.Add(p);
            int len = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ary, Para_WZ_Blow)));
            return len;
        }
        /// <summary>
        /// 上排筋弯曲长度
        /// </summary>
        public int GetLen_WZ_Up(clsTagJ p_tagJ, Format.clsCaleInfo p_CI)
        {
            // Uses the same "d" and "la" substitution for Para_WZ_Up, but there is no fallback
            // branch for an empty expression.
            ArrayList ary = new ArrayList();
            Para.clsBasePara p = new Para.clsBasePara();
            p.Name = "d";
            p.Value = p_tagJ.Dia.ToString();
            ary.Add(p);
            p = new Para.clsBasePara();
            p.Name = "la";
            p.Value = p_CI.MaoLen.ToString();
            ary.Add(p);
            int len = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ary, Para_WZ_Up)));
            return len;
        }
        /// <summary>
        /// 天顶高混凝土工程量计算表达式
        /// </summary>
        public string GetWffs_V()
        {
            clsCakeJD jd = GetJD();
            string wffs = jd.GetWffs_V();
            // When H_K exceeds H_B, the term X·Y·(H_K − H_B) is subtracted, with each value
            // divided by 1000. For example, X 2000, Y 1500, H_K 600 and H_B 500 append
            // "-2*1.5*0.1".
            if (H_K > H_B)
            {
                double h = (H_K - H_B) / 1000.0;
                double x = X / 1000.0;
                double y = Y / 1000.0;
                wffs += "-" + x.ToString() + "*" + y.ToString() + "*" + h.ToString();
            }
            if (T_Concrete != "")
            {
                // A user expression that starts with an operator is appended as written; otherwise
                // "+" is inserted first. Substring here is reached only for a non-empty string.
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                {
                    wffs += T_Concrete;
                }
                else
                {
                    wffs += "+" + T_Concrete;
                }
            }
            return wffs;
        }
        /// <summary>
        /// 天顶高模板工程量计算表达式
        /// </summary>
        public string GetWffs_MB()
        {
            clsCakeJD jd = GetJD();
            string s = jd.GetWffs_MB();
            // Adds (X + Y)·2·H_K, with each value divided by 1000. A joining "+" is used only when
            // clsCakeJD returned text, so this step adds no leading "+".
            if (H_K > 0)
            {
                double h = H_K / 1000.0;
                double x = X / 1000.0;
                double y = Y / 1000.0;
                if (s != "")
                {
                    s += "+(" + x.ToString() + "+" + y.ToString() + ")*2*" + h.ToString();
                }
                else
                {
                    s = "(" + x.ToString() + "+" + y.ToString() + ")*2*" + h.ToString();
                }
            }
            if (T_Template != "")
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                {
                    s += T_Template;
                }
                else
                {
                    s += "+" + T_Template;
                }
            }
            return s;
        }
        public string GetWffs_V_D()
        {
            // The "_D" expressions come straight from clsCakeJD, with no H_K term and no user
            // expression added.
            clsCakeJD jd = GetJD();
            return jd.GetWffs_V_D();
        }
        public string GetWffs_MB_D()
        {
            clsCakeJD jd = GetJD();
            return jd.GetWffs_MB_D();
        }
        #endregion
    }
}
