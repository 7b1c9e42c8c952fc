/*
 * Holds one part's ID, name and kind, given at construction, plus FloorCode and FullSavePath,
 * which both start empty. clsPartsCollection fills FloorCode from the nearest floor ancestor in a
 * tree.
 */
namespace PE.Work
{
	/// <summary>
	/// clsParts 的摘要说明。
	/// </summary>
	public class clsParts
	{
		private int m_id;
		private string m_name;
		private string m_kind;
		private string m_floorCode ="";//保存构件的楼层编码
		private string m_fullSavePath = "";//保存构件的相对搜索路径，如：_16^_004।HJ2_10^_18^_24^19^21^20^
		public clsParts(int p_id,string p_name ,string p_kind)
		{
			m_id = p_id;
			m_name = p_name;
			m_kind = p_kind;
		}
		public int ID
		{
			set {m_id = value;}
			get{return m_id;}
		}
		public string Name
		{
			set {m_name = value;}
			get{return m_name;}
		}
		public string Kind
		{
			set {m_kind = value;}
			get{return m_kind;}
		}

		public string FloorCode
		{
			set{m_floorCode = value;}
			get{return m_floorCode;}
		}
		public string FullSavePath
		{
			set {m_fullSavePath = value;}
			get{return m_fullSavePath;}
		}
	}
}
