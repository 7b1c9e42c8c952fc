/*
 * Holds multiple-conversion data for a quota entry. The constructor ignores its arguments, so
 * every instance reports BaseNum 0, NumScale 0 and empty strings, and nothing can change them
 * because all properties are read-only.
 */
namespace PE.DE
{
	/// <summary>
	/// 倍数换算（如 75605*1.1）：BaseNum 基数，NumScale 步距，WithDE 附加定额。
	/// 数据属于计价程序的定额库，本程序不带该库，故 BaseNum 为0（无倍数换算）
	/// </summary>
	public class clsBSHS
	{
		private int m_baseNum = 0;
		private double m_numScale = 0;
		private string m_DEName = "";
		private string m_title = "";
		private string m_withDE = "";

		public clsBSHS(string p_DECode, string p_DEKey)
		{
		}

		public int BaseNum
		{
			get{return m_baseNum;}
		}
		public double NumScale
		{
			get{return m_numScale;}
		}
		public string DEName
		{
			get{return m_DEName;}
		}
		public string Title
		{
			get{return m_title;}
		}
		public string WithDE
		{
			get{return m_withDE;}
		}
	}
}
