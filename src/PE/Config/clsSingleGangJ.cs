/*
 * Holds one spec entry as strings: kind, diameter, density and waste. clsGangJ fills Kind, Dia and
 * Density while reading its XML.
 */
namespace PE.Config
{
	/// <summary>
	/// 单个钢筋规格
	/// </summary>
	public class clsSingleGangJ
	{
		string m_kind;
		string m_Dia;
		string m_density;
		string m_waste;

		public string Kind
		{
			get{return m_kind;}
			set{m_kind=value;}
		}
		public string Dia
		{
			get{return m_Dia;}
			set{m_Dia=value;}
		}
		public string Density
		{
			get{return m_density;}
			set{m_density=value;}
		}
		public string Waste
		{
			get{return m_waste;}
			set{m_waste=value;}
		}
        public clsSingleGangJ()
		{
		}

		
        
		 
	}

}
