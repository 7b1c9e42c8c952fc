/*
 * Holds a name, a value and an SM text as strings plus an int Level; the strings start empty and
 * Level starts at 0.
 */
namespace PE.Work
{
	/// <summary>
	/// Summary description for clsBaseValue.
	/// </summary>
	public class clsBaseValue
	{
		#region 变量
		private string m_name="";
		private string m_value="";
		private string m_SM="";
		private int m_level;
		#endregion

		#region 属性
		public string Name
		{
			set{m_name=value;}
			get{return this.m_name;}
		}
		
		public string Value
		{
			set{m_value=value;}
			get{return this.m_value;}
		}

		public string SM
		{
			set{m_SM=value;}
			get{return this.m_SM;}
		}

		public int Level
		{
			set{m_level=value;}
			get{return this.m_level;}
		}

		#endregion
		#region 方法

		//初始化
		public clsBaseValue()
		{
			
		}

		/// <summary>
		/// No constructor sets Level, which changes only through its property; this overload also
		/// leaves SM empty.
		/// </summary>
		public clsBaseValue(string p_name,string p_value)
		{
			m_name=p_name;
			m_value=p_value;
		}

		public clsBaseValue(string p_name,string p_value,string p_SM)
		{
			m_name=p_name;
			m_value=p_value;
			m_SM=p_SM;
		}
		#endregion
	}
}
