/*
 * Builds arithmetic formula strings for a circular slab of diameter D and thickness BH, both in
 * millimetres, converting them to metres inside each formula. Concrete volume is circle area times
 * thickness, and formwork area is circle area plus the edge strip. Each has a half variant. An
 * optional extra term from T_Concrete or T_Template is appended to the matching formula. The
 * superhigh methods add formwork only when wall height Hc minus thickness exceeds a given
 * threshold. Fields must be set before any method is called.
 */
using System;
using Project;

//圆形计算
namespace PE.Model_J
{
    public class clsB_Circle
    {
        public int D;//直径
        public int BH; //板厚
        public string T_Concrete; //混凝土附加公式
        public string T_Template;//模板附加公式
        public int Hc;//墙高
        public clsB_Circle()
        {
        }

        #region 砼量公式
        public string GetWffs_V()
        {
            //3.14* 半径  * 半径 * 板厚+T_Concrete
            double Banjing = D / 1000.0 / 2.0;//半径,换为M单位
            string tReturn = "";
            double BH1 = BH / 1000.0;//换为M单位

            // For D=2000 and BH=200 this gives "3.14*1*1*0.2".
            tReturn = "3.14*" + Banjing.ToString() + "*" + Banjing.ToString() + "*" + BH1.ToString();
            // A null or empty T_Concrete skips the extra term.
            if (!string.IsNullOrEmpty(T_Concrete))
            {
                // The emptiness check above keeps Substring safe. A leading operator such as
                // "-0.5" is appended as is, giving "...*0.2-0.5". Any other text gets a "+"
                // joiner.
                if (clsCaleWorkNum.IsOperator(T_Concrete.Substring(0, 1)))
                {
                    tReturn = tReturn + T_Concrete;
                }
                else
                {
                    tReturn = tReturn + "+" + T_Concrete;
                }
            }
            return tReturn; 
        }
        //砼量计量公式(半量)
        public string GetWffs_V_Half()
        {
            //(3.14* 半径  * 半径 * 板厚+T_Concrete)/2
            string tReturn = "(" + GetWffs_V() + ")/2";
            return tReturn;
        }

        #endregion

        #region 模板量公式
        //模板量计量公式
        public string GetWffs_M()
        {
            //3.14* 半径  * 半径+3.14*直径*板厚+T_Template
            double Zhijing = D / 1000.0;//转为M单位
            double Banjing = Zhijing / 2.0;//半径
            double BH = this.BH / 1000.0;//转为M单位
            string tReturn;
            // Circle area plus circumference times thickness, for D=2000 and BH=200:
            // "3.14*1*1+3.14*2*0.2".
            tReturn = "3.14*" + Banjing.ToString() + "*" + Banjing.ToString()
                      + "+3.14*" + Zhijing.ToString() + "*" + BH.ToString();
            if (!string.IsNullOrEmpty(T_Template))
            {
                if (clsCaleWorkNum.IsOperator(T_Template.Substring(0, 1)))
                {
                    tReturn = tReturn + T_Template;
                }
                else
                {
                    tReturn = tReturn + "+" + T_Template;
                }
            }
            return tReturn;
        }
        //模板量计量公式(半量)
        public string GetWffs_M_Half()
        {
            //(3.14* 半径  * 半径+3.14*直径*板厚+T_Template)/2 + 直径*板厚
            double Zhijing = D / 1000.0;//转为M单位
            double BH = this.BH / 1000.0;//转为M单位
            string tReturn;
            // Only the full formula is halved; one diameter-by-thickness strip is then added
            // outside the halving, e.g. "(...)/2+2*0.2".
            tReturn = "(" + GetWffs_M() + ")/2+" + Zhijing.ToString() + "*" + BH.ToString();
            return tReturn;
        }
        #endregion

        #region 模板量超高
        //模板量
        public string GetWffs_M_Superhigh(string p_caleKind)
        {
            string tReturn = "";
            double caleKind = clsPub.ToDouble(p_caleKind);
            // Excess height in metres, e.g. Hc=4000 and BH=200 give 3.8; with a threshold of 3.6,
            // the value passed to JW is 0.2/3.
            double OverWH = (Hc - this.BH) / 1000.0;
            if (OverWH > caleKind)
            {
                int Cishu = clsPub.JW((OverWH - caleKind) / 3.0);
                // The full formwork formula is evaluated and rounded to 3 decimals, so the result
                // reads "number*count". Otherwise the method returns an empty string.
                double V_Area = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M()));
                V_Area = Math.Round(V_Area, 3);
                tReturn = V_Area.ToString() + "*" + Cishu.ToString();
            }
            return tReturn;
        }
        //模板量(半量)
        public string GetWffs_M_Superhigh_Half(string p_caleKind)
        {
            double Zhijing = D / 1000.0;//转为M单位
            double BH = this.BH / 1000.0;//转为M单位
            string tReturn = "";
            double caleKind = clsPub.ToDouble(p_caleKind);
            double OverWH = (Hc - this.BH) / 1000.0;
            if (OverWH > caleKind)
            {
                int Cishu = clsPub.JW((OverWH - caleKind) / 3.0);
                tReturn = GetWffs_M_Half();
                // Unlike the full version, the half formula is kept unevaluated and multiplied by
                // the count as a bracketed expression.
                tReturn = "(" + tReturn + ")*" + Cishu.ToString();
            }
            return tReturn;
        }
        #endregion

    }
}
