/*
 * Looks up one process step in the part parameter Ways_ plus the key, which is a '|'-separated
 * list of kind,name,DE entries. It keeps the name and DE of the entry whose kind matches. With
 * several matches the last one wins, and with none both stay empty.
 */
namespace PE.CaleWorkNum
{
	/// <summary>
	/// 工序
	/// </summary>
	public class clsWays
	{
		private string m_name = "";
		private string m_DE = "";

		public clsWays(PE.Parts.clsParts p_parts, string p_WaysKey, int p_WaysKind)
		{
			string l_ways = p_parts.GetParaValue("Ways_" + p_WaysKey);
			int l_count = Project.clsPub.GetSplitCount(l_ways, '|');
			for(int i=0;i<l_count;i++)
			{
				string l_way = Project.clsPub.GetSplitString(l_ways, '|', i);
				int l_kind = Project.clsPub.ToInt(Project.clsPub.GetSplitString(l_way, ',', 0));
				if(l_kind == p_WaysKind)
				{
					m_name = Project.clsPub.GetSplitString(l_way, ',', 1);
					m_DE = Project.clsPub.GetSplitString(l_way, ',', 2);
				}
			}
		}

		public string Name
		{
			get{return m_name;}
		}

		public string DE
		{
			get{return m_DE;}
		}
	}
}
