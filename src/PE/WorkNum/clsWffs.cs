/*
 * Holds three strings, Wffs, Wffs_User and SM, all empty until set.
 */
namespace PE.WorkNum
{
	/// <summary>
	/// Summary description for clsWffs.
	/// </summary>
	public class clsWffs
	{
		private string m_wffs="";
		private string m_wffs_User="";
		private string m_sm="";

		public clsWffs(){}

		/// <summary>
		/// Fills Wffs and SM only; Wffs_User stays empty.
		/// </summary>
		public clsWffs(string p_wffs,string p_sm)
		{
			m_wffs=p_wffs;
			m_sm=p_sm;
		}

		public string Wffs
		{
			set{m_wffs=value;}
			get{return m_wffs;}
		}
		public string Wffs_User
		{
			set{m_wffs_User=value;}
			get{return m_wffs_User;}
		}
		public string SM
		{
			set{m_sm=value;}
			get{return m_sm;}
		}

	}
}
