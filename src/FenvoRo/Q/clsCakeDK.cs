namespace FenvoRo.Q
{
    /// <summary>
    /// One opening. Sizes are in millimetres, and a zero B or H makes the opening ignored by the
    /// wall formulas.
    /// </summary>
    public class clsCakeDK
    {
        /// <summary>
        /// 洞口宽mm
        /// </summary>
        public int B;
        /// <summary>
        /// 洞口高mm
        /// </summary>
        public int H;
        /// <summary>
        /// 洞口个数(考虑不同形式的洞口个数),目前来说墙没有合并计算，这个数字总是1
        /// </summary>
        public int Num = 1;
        /// <summary>
        /// 离本墙左边的距离mm
        /// </summary>
        public int Out_X = 0;
        /// <summary>
        /// 离本墙底部的距离mm
        /// </summary>
        public int Out_Y = 0;
        /// <summary>
        /// 定义面积不是用洞口长度*高度，而是按此处定义的数据，如果0则使用洞口的长度高度
        /// </summary>
        public int DefineOut = 0;
        /// <summary>
        /// 用于氧化层计算的 洞高
        /// </summary>
        public int H_LL = 0;

        public clsCakeDK()
        {
        }

        public clsCakeDK Clone()
        {
            clsCakeDK newObj = new clsCakeDK();

            newObj.B = B;
            newObj.H = H;
            newObj.Num = Num;
            newObj.Out_X = Out_X;
            newObj.Out_Y = Out_Y;
            newObj.DefineOut = DefineOut;
            newObj.H_LL = H_LL;

            return newObj;
        }



    }
}
