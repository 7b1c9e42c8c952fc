/*
 * Builds the quantity packages for one stored part table. The constructor opens the part data for
 * the given icon kind, save path and ID. GetWorkNumPackages then passes each row whose DE column
 * is filled to clsCakeWffs and collects one package per such row.
 */
namespace PE.CaleWorkNum.Wffs
{
	/// <summary>
	/// 图表类
	/// </summary>
	public class clsWffs
	{
		private string m_name;
		private int m_ID;
		private PE.Work.clsWork m_work;
		private PE.Parts.clsParts m_parts;
		private string m_icoKind;

		public clsWffs(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
		{
			m_name = p_name;
			m_ID = p_ID;
			m_work = p_work;
			m_icoKind = p_icoKind;
			m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
		}

		/// <summary>
		/// 获取工程量计算器
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
			PE.WorkNum.clsWorkNumPackages l_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
				string l_de = m_parts.GetOtherParaValue(i, "DE");
				if(l_de != "")
				{
					clsCakeWffs l_clsCakeWffs = new clsCakeWffs(m_work, m_parts, i);			
					l_WorkNumPackages.Add(l_clsCakeWffs.WorkNumPackage);
				}
			}
			return l_WorkNumPackages;
		}

	}
}
