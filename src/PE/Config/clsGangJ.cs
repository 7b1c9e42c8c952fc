/*
 * Loads a table of diameter and density entries, grouped by kind, from the program's
 * System\GangJ.XML and answers density lookups from it. The constructor reads the file once into
 * m_list. Density and ToString only scan that list. Waste reads a separate file on each call.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace PE.Config
{
	/// <summary>
	/// 钢筋规格信息
	/// </summary>
	public class clsGangJ
	{
		/// <summary>
		/// Holds clsSingleGangJ items in file order, and stays empty when the XML file does not
		/// exist.
		/// </summary>
		ArrayList m_list = new ArrayList();
		public clsGangJ()
		{
			string l_fileName = Project.clsPub.Path + "System\\GangJ.XML";
			if(System.IO.File.Exists(l_fileName))
			{
				System.Xml.XmlDocument l_doc = new System.Xml.XmlDocument();
				l_doc.XmlResolver = null;
				l_doc.Load(l_fileName);
				System.Xml.XmlElement l_root = l_doc.DocumentElement;
				

				// Each child of the root is a group carrying a Kind attribute, and each of its
				// children carries Dia and Density attributes. Both levels must be elements with
				// these attributes, or the cast or attribute access throws.
				foreach(object l_item1 in l_root.ChildNodes)
				{
					System.Xml.XmlElement l_itemEle = (System.Xml.XmlElement) l_item1;
                	foreach(object l_item2 in l_itemEle.ChildNodes)
					{
						System.Xml.XmlElement l_eleAtt = (System.Xml.XmlElement) l_item2;
						clsSingleGangJ l_gangJ = new clsSingleGangJ();
						// Every entry takes the Kind of its parent group, so all diameters in one
						// group share the same kind string.
						l_gangJ.Kind = l_itemEle.Attributes["Kind"].InnerText;
						l_gangJ.Dia =  l_eleAtt.Attributes["Dia"].InnerText;
						l_gangJ.Density = l_eleAtt.Attributes["Density"].InnerText;
						
						m_list.Add(l_gangJ);
					}
					
				}
			}
	
		}
		public override string ToString()
		{
			string l_temp="";
			for(int l_i=0;l_i<m_list.Count;l_i++)
			{
				clsSingleGangJ l_gangJ = (clsSingleGangJ)m_list[l_i];
				// Only entries whose Kind is exactly "A,B,C" are listed, each preceded by "|", so
				// diameters 6 and 8 give "|6|8".
				if(l_gangJ.Kind=="A,B,C")
				{
					l_temp = l_temp + "|" +  l_gangJ.Dia;
				}
			}
			return l_temp;
		}
		/// <summary>
		/// Same lookup with the rate fixed to "A".
		/// </summary>
		public double Density(string p_Dia)
		{
			return Density(p_Dia,"A");
		}
		public double Density(string p_Dia,string p_Rate)
		{
			double l_density = 0;
			for(int l_i=0;l_i<m_list.Count;l_i++)
			{
			 	clsSingleGangJ l_gangJ = (clsSingleGangJ)m_list[l_i];
				// Kind is matched as a substring, so a group of kind "A,B,C" serves any rate whose
				// GetOldRate result is A, B or C. The first matching entry wins, and no match
				// returns 0.
				if((l_gangJ.Dia==p_Dia)&&(l_gangJ.Kind.IndexOf(App.clsFunction.GetOldRate(p_Rate),0) >=0))
				{
					l_density = Project.clsPub.ToDouble(l_gangJ.Density);
					break;
				}
			}
			return l_density;
		}
		public double Waste(string p_Dia,string p_Rate,string p_fileName,string m_kind)
		{
			double l_waste = 0;
			clsWaste l_wasteObj = new clsWaste(p_fileName);
			// Kind "X" reads GetWaste1, and any other kind, including null, reads GetWaste2.
			if(m_kind=="X")
				l_waste = Project.clsPub.ToDouble(l_wasteObj.GetWaste1(p_Rate,p_Dia));
			else
				l_waste = Project.clsPub.ToDouble(l_wasteObj.GetWaste2(p_Rate,p_Dia));

			return l_waste;
		
		}

	}
}
