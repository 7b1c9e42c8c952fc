namespace PE.CaleWorkNum
{
    /// <summary>
    /// 单元的体积算法类
    /// </summary>
    public class clsCakeVolume
    {
        /// <summary>
        /// 长
        /// </summary>
        public int L;
        /// <summary>
        /// 宽
        /// </summary>
        public int W;
        /// <summary>
        /// 高
        /// </summary>
        public int H;
        /// <summary>
        /// 抠体长
        /// </summary>
        public int K_L;
        /// <summary>
        /// 抠体宽
        /// </summary>
        public int K_W;
        /// <summary>
        /// 抠体高
        /// </summary>
        public int K_H;
        /// <summary>
        /// 抠体数量
        /// </summary>
        public int K_Num;
        public clsCakeVolume() { }

        /// <summary>
        /// 求算式
        /// </summary>
        /// <returns></returns>
        public string GetWffs()
        {
            string wffs = "";
            string k_Wffs = "";
            double d_Len = 0;

            double d_W = W / 1000.0;
            double d_H = H / 1000.0;

            d_Len = L / 1000.0;

            wffs = d_Len + "*" + d_W + "*" + d_H;
            if ((K_L > 0 && K_W > 0 && K_H > 0))
            {
                //抠体
                double k_Len = K_L / 1000.0;
                double k_W = K_W / 1000.0;
                double k_H = K_H / 1000.0;
                // K_Num is not checked, so a zero count still appends the term, which then
                // multiplies to 0.
                k_Wffs = "-" + k_Len + "*" + k_W + "*" + k_H + "*" + K_Num;
            }
            return wffs + k_Wffs;
        }
    }
}
