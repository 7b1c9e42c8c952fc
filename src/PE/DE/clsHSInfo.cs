/*
 * Holds a conversion kind and a list of code/name items. The constructor stores only HSKind, so
 * Count is 0 and DefaultCode is "".
 */
using System.Collections;

namespace PE.DE
{
	/// <summary>
	/// 定额换算信息：HSKind 为 "DEHS"(定额换算) 或 "PBHS"(配比换算)，各项为 换算号(Code)+说明(Name)。
	/// 换算数据属于计价程序的定额库，本程序不带该库，故列表为空
	/// </summary>
	public class clsHSInfo
	{
		private ArrayList m_list = new ArrayList();
		private string m_HSKind = "";
		private string m_defaultCode = "";

		public clsHSInfo(string p_HSKind, string p_DECode, string p_DEKey)
		{
			m_HSKind = p_HSKind;
		}

		public int Count
		{
			get{return m_list.Count;}
		}
		public string HSKind
		{
			get{return m_HSKind;}
		}
		/// <summary>
		/// 默认换算号
		/// </summary>
		public string DefaultCode
		{
			get{return m_defaultCode;}
		}
		public clsHSItem this[int p_index]
		{
			// The list is never filled, so any index throws ArgumentOutOfRangeException from
			// ArrayList.
			get{return (clsHSItem)m_list[p_index];}
		}
	}

	/// <summary>
	/// 一条换算信息
	/// </summary>
	public class clsHSItem
	{
		public string Code = "";
		public string Name = "";
	}
}
