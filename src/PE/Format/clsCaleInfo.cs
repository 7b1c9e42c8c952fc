namespace PE.Format
{
	/// <summary>
	/// clsCaleInfo 的摘要说明。
	/// </summary>
	public class clsCaleInfo
	{
        /// <summary>
        /// 量“毛长”表达式
        /// </summary>
        public string MaoWffs = "";
        /// <summary>
        /// 毛长（系统）
        /// </summary>
        public int MaoLen = 0;

        public string DaJWffs = "";

        public int DaJLen = 0;

        /// <summary>
        /// 外包混合土模板：用来定义是外包混合土计算还是外包模板计算
        /// </summary>
        public string HJWffs = ""; //用来定义是外包混合土计算还是外包模板计算
		/// <summary>
		/// 用来判断外包混合土是否定义了外包角
		/// </summary>
        public string HJKind = "";	//用来判断外包混合土是否定义了外包角
		
		
		/// <summary>
		/// 混凝土的长
		/// </summary>
        public int HJLen = 0;

        public string JoinKind = ""; //是否加入

        public string JoinWffs = ""; //加入项

        public int JoinLen = 0; //加入长度

		/// <summary>
		/// Every field starts as an empty string or zero, so a new instance never holds null text
		/// and callers can compare against "" directly.
		/// </summary>
		public clsCaleInfo()
		{

		}
	}
}
