/*
 * Turns an Ico parameter string and a set of integer dimensions into values and
 * arithmetic-expression text. clsCakeXL parses the string through PE.Ico.clsIco into string and
 * integer fields. clsCakeXBL_WN holds dimensions that callers assign directly, divides them by
 * 1000 and joins them into products such as "W*H*Len". The two classes share no state.
 */
using App;
using PE;
using PE.Ico;
using Project;

namespace FenvoRo.L
{
    public class clsCakeXL
    {
        public int W;
        public clsCakeXL(string p_icoStr)
        {
            // Field initializers run before this body, so the values that Load reads replace the
            // defaults.
            this.Load(p_icoStr);
        }
        public clsCakeXL()
        {

        }
        /// <summary>
        ///  读取Ico串
        /// </summary>
        public void Load(string p_icoStr)
        {
            PE.Ico.clsIco iGs = new PE.Ico.clsIco(p_icoStr);
            this.J_B = iGs.GetParaValue("J_B");
            this.J_D = iGs.GetParaValue("J_D");
            this.J_Yao = iGs.GetParaValue("J_Yao");
            this.J_Gu = iGs.GetParaValue("J_Gu");
            // L may arrive as an expression; CalExpression evaluates it before it is converted to
            // int.
            this.L = clsPub.ToInt(clsPub.CalExpression(iGs.GetParaValue("L")));
            this.H0 = clsPub.ToInt(iGs.GetParaValue("H0"));
            this.H = clsPub.ToInt(iGs.GetParaValue("H"));
            // W is read from the "B0" key. Load sets neither B nor B0, so both stay 0 after
            // loading.
            this.W = clsPub.ToInt(iGs.GetParaValue("B0"));
            this.L_More = iGs.GetParaValue("L_More");
            this.BH = iGs.GetParaValue("BH");//保护层
        }

        public string J_B = "";
        public string J_D = "";
        public string J_Yao = "";
        public string J_Gu = "";

        public string BH = "";//保护层
        public int L = 0;
        public int B = 0;
        public int H = 0;
        public int H0 = 0;
        public int B0 = 0;
        public string L_More = "";
    }

    public class clsCakeXBL_WN
    {
        public clsCakeXBL_WN()
        {

        }
        /// <summary>
        ///端支座长度
        /// </summary>
        public int L1;
        /// <summary>
        /// 中间跨长度
        /// </summary>
        public int L2;
        /// <summary>
        /// 梯梁宽度
        /// </summary>
        public int B1;
        /// <summary>
        /// 板厚
        /// </summary>
        public int B2;
        /// <summary>
        /// 平台宽度
        /// </summary>
        public int W;
        /// <summary>
        /// 端支座梯梁高度
        /// </summary>
        public int H1;
        /// <summary>
        /// 中间跨梯梁高度
        /// </summary>
        public int H2;
        public int BH = 0;
        public int BH1 = 0;//左保护层
        public int BH2 = 0;//右保护层

        public int Hc = 0;//井高  
        //0-坡屋面 1-平屋面
        public int BL = 0;//板类型

        public string GetWffs_V_L(string p_caleKind)
        {
            // The right-hand cover falls back to the shared BH whenever BH2 is 0.
            int caleBH = this.BH2;
            if (caleBH == 0) caleBH = this.BH;
            string wffiexpression = "";
            double _W, _H, _Len;
            _Len = (this.L2 - this.B2) / 1000.0;
            _W = this.W / 1000.0;
            // The average uses integer division before the subtraction. For example, H1=500,
            // H2=301 and cover 25 give 400-25=375, then 0.375.
            _H = (this.H1 + this.H2) / 2 - caleBH;
            _H /= 1000.0;
            // The doubles are concatenated using default ToString formatting, so the decimal
            // separator follows the current culture.
            wffiexpression = _W + "*" + _H + "*" + _Len;
            return wffiexpression;
        }
        public string GetWffs_V_QL(string p_caleKind)
        {
            // The left-hand cover falls back to BH when BH1 is 0. Only H1 sets the height, with no
            // averaging.
            int caleBH = this.BH1;
            if (caleBH == 0) caleBH = this.BH;
            string wffiexpression = "";
            double _W, _H, _Len;
            _Len = (this.L1 - this.B1) / 1000.0;
            _W = this.W / 1000.0;
            _H = this.H1 - caleBH;
            _H /= 1000.0;
            wffiexpression = _W + "*" + _H + "*" + _Len;

            return wffiexpression;
        }
        public string GetWffs_M_L(string p_caleKind)
        {
            int caleBH = this.BH2;
            if (caleBH == 0) caleBH = this.BH;
            string wffiexpression = "";
            double _W, _H, _Len;
            _Len = (this.L2 - this.B2) / 1000.0;
            _W = this.W / 1000.0;

            ///前面高度计算
            _H = (this.H1 + this.H2) / 2 - caleBH;
            _H = _H / 1000.0;

            ///后面计算
            double _H2 = _H;
            if (BL == 1)
            {
                // For BL 1, the back height is the same average without the cover subtracted. For
                // example, H1=H2=400 with BH 25 gives 0.375 in front and 0.4 at the back.
                _H2 = (this.H1 + this.H2) / 2 / 1000.0;
            }
            ///前面后面一样的情况
            if (_H == _H2)
            {
                // With equal heights, both sides are folded into a factor of 2. This also happens
                // when BL is 1 and the cover is 0.
                wffiexpression = "(" + _W + "+2*" + _H + ")*" + _Len;
            }
            else//后面比前面高，平屋面情况
            {
                // The two heights differ, so each is listed separately next to the width.
                wffiexpression = "(" + _W + "+" + _H + "+" + _H2 + ")*" + _Len;
            }
            return wffiexpression;
        }

        public string GetWffs_M_QL(string p_caleKind)
        {
            int caleBH = this.BH1;
            if (caleBH == 0) caleBH = this.BH;
            string wffiexpression = "";
            double _W, _H, _Len;
            // The length adds B2 to L1, while GetWffs_V_QL subtracts B1.
            _Len = (this.L1 + this.B2) / 1000.0;
            _W = this.W / 1000.0;
            _H = this.H1 - caleBH;
            _H = _H / 1000.0;

            // For BL 1, one side uses the full H1 with no cover subtracted, and the other side
            // uses H1 minus the cover.
            if (BL == 1)//平屋面
            {
                double _H3 = this.H1 / 1000.0;
                wffiexpression = "(" + _H + "+" + _H3 + ")*" + _Len;
            }
            else
            {
                wffiexpression = "2*" + _H + "*" + _Len;
            }
            return wffiexpression;
        }
        public string GetWffs_JSJ(string p_caleKind)
        {
            string wffiexpression = "";
            // This height subtracts only BH2, with no fallback to BH.
            double _Height = (this.Hc - this.BH2) / 1000.0;
            double _Len = (this.L2 - this.B2) / 1000.0;
            // An empty string is returned when either the height or the length is zero or
            // negative.
            if (_Height > 0 && _Len > 0)
            {
                wffiexpression = _Len + "*" + _Height;
            }
            return wffiexpression;
        }
    }
}
