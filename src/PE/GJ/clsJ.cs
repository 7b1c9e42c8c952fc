/*
 * A plain data holder for a rebar's code, name, grade, count and diameter, with clsSingleJ built
 * on top of it.
 */
namespace PE.GJ
{
	/// <summary>
	/// clsJ 的摘要说明。
	/// </summary>
	public class clsJ
	{
		public clsJ()
		{
		}
		#region 字段
		string		m_Code = "";
		int 		m_Num = 0;
		double		m_Dia = 0;
		/// <summary>
		/// The grade starts as "A" until it is set.
		/// </summary>
		string		m_Rate = "A";
		string      m_name = "";
		#endregion 

		#region 属性
		public string Rate
		{
			get{return m_Rate;}
			set{m_Rate=value;}
		}

		public string  Code
		{
			get{return m_Code;}
			set{m_Code=value;}
		}

		public string Name
		{
			get{return m_name;}
			set{m_name=value;}
		}

		public int  Num
		{
			get{return m_Num;}
			set{m_Num=value;}
		}

		public double Dia
		{
			get{return m_Dia;}
			set{m_Dia=value;}
		}
		#endregion 
	}
}
