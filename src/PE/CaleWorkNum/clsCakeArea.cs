/*
 * Builds an area formula in metres from millimetre sizes, with an optional rectangular or round
 * deduction.
 */
namespace PE.CaleWorkNum
{
    public class clsCakeArea
    {
        public int L;
        public int W;
        public int K_L;
        public int K_W;
        public int K_Num;
        public clsCakeArea()
        {

        }

        public string GetWffs()
        {
            string v_wffs = "";
            string v_kwffs = "";

            double x, y;
            double width = W / 1000d;
            x = L / 1000d;
            v_wffs = x.ToString() + "*" + width.ToString();
            // A rectangle is deducted only when both sizes are positive, e.g. L 6000, W 300, K_L
            // 1000, K_W 500, K_Num 2 give "6*0.3-1*0.5*2"; K_W alone deducts nothing.
            if (K_L > 0 && K_W > 0)
            {
                x = K_L / 1000d;
                y = K_W / 1000d;
                v_kwffs = "-" + x.ToString() + "*" + y.ToString() + "*" + K_Num.ToString();
            }
            else
            {
                if (K_L > 0)
                {
                    double k = K_L / 2d / 1000d;
                    // The radius is half the length, e.g. 600 mm gives "-3.14*0.3*0.3*n"; with
                    // neither size nothing is deducted.
                    v_kwffs = "-3.14*" + k.ToString() + "*" + k.ToString() + "*" + K_Num.ToString();
                }
            }
            return v_wffs + v_kwffs;
        }
    }
}
