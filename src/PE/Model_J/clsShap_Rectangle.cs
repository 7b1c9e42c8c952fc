/*
 * Turns a rectangle's side lengths A and B, its cover BHC and a multiplier Num into bar
 * collections, plus a size string. GetJCollection_X and GetJCollection_Y run the same steps with
 * the two sides swapped. Each takes a base bar from clsJ_Base.GetSingleJ and sets its count,
 * either from the tag or from the clear span across the other side and the tag's spacing. It then
 * scales that count by Num when Num is positive and picks the bar's code from the clear length
 * along its own side.
 */
using System.Windows.Forms;


namespace PE.Model_J
{
    #region 支持矩形
    public class clsShap_Rectangle
    {
        public int A = 0;
        public int B = 0;
        public int H = 0;
        /// <summary>
        /// BHC is taken off both ends of a side, so A=1200 with BHC=50 gives a clear length of
        /// 1100.
        /// </summary>
        public int BHC = 0;
        /// <summary>
        /// When above zero, multiplies the bar count set in both collection methods; zero or below
        /// leaves the count as computed.
        /// </summary>
        public int Num = 0;
        public clsShap_Rectangle()
        {

        }
        /// <summary>
        /// 得到横向钢筋集合
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_X(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            PE.GJ.clsJCollection arrReturn = new PE.GJ.clsJCollection();
            PE.Model_J.clsJ_Base jb = new clsJ_Base();
            PE.GJ.clsSingleJ g1 = jb.GetSingleJ(p_tagJ, p_CI);
            //按参数计算条数
            if (p_tagJ.Num > 0)
            {
                g1.Num = p_tagJ.Num;
            }
            else
            {
                g1.Num = Project.clsPub.GetJNum("进位+1", B - 2 * BHC, p_tagJ.JMSpace);
            }
            //判断直接条数
            if (Num > 0)
            {
                g1.Num = g1.Num * Num;
            }
            //计算实际尺寸
            int intRealLen = A - 2 * BHC;

            // The code template depends only on whether GetJRate maps the bar's Rate to 1.
            if (App.clsFunction.GetJRate(g1.Rate) == 1)
            {
                g1.Code = Project.clsPub.GetJCode("001", intRealLen);

            }
            else
            {
                g1.Code = Project.clsPub.GetJCode("000", intRealLen);
            }
            g1.Name = "横向筋";
            arrReturn.Add(g1);
            return arrReturn;
        }

        /// <summary>
        /// 得到纵向钢筋集合
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_Y(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            PE.GJ.clsJCollection arrReturn = new PE.GJ.clsJCollection();
            PE.Model_J.clsJ_Base jb = new clsJ_Base();
            PE.GJ.clsSingleJ g1 = jb.GetSingleJ(p_tagJ, p_CI);
            //按参数计算条数
            if (p_tagJ.Num > 0)
            {
                g1.Num = p_tagJ.Num;
            }
            else
            {
                // Mirrors GetJCollection_X: here the count runs across A and the code uses the
                // clear length along B.
                g1.Num = Project.clsPub.GetJNum("进位+1", A - 2 * BHC, p_tagJ.JMSpace);
            }
            //判断直接条数
            if (Num > 0)
            {
                g1.Num = g1.Num * Num;
            }
            //计算实际尺寸
            int intRealLen = B - 2 * BHC;

            if (App.clsFunction.GetJRate(g1.Rate) == 1)
            {
                g1.Code = Project.clsPub.GetJCode("001", intRealLen);
            }
            else
            {
                g1.Code = Project.clsPub.GetJCode("000", intRealLen);
            }
            g1.Name = "纵向筋";
            arrReturn.Add(g1);
            return arrReturn;
        }

        public string GetWffs_V()
        {
            double w = this.A / 1000.0;
            double l = this.B / 1000.0;
            double h = this.H / 1000.0;
            // Each part uses double.ToString, so the decimal separator follows the current
            // culture; A=1200, B=1000, H=500 give "1.2*1*0.5".
            string strReturn = w.ToString() + "*" + l.ToString() + "*" + h.ToString();
            return strReturn;
        }
    }
    #endregion
}
