/*
 * Holds one waste table, loaded at construction from System\<name>.xml, and looks up its Waste1
 * and Waste2 values by rate and diameter. The elements are cached in m_list, so lookups do not
 * read the file again. ToString instead reads WasteIndex.xml, the list of table names that
 * frmWaste edits and saves. A missing table file falls back to the no-waste file. If that file is
 * also missing, the list stays empty and every lookup returns "1".
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using App;
using Project;

namespace PE.Config
{
	public class clsWaste
	{
		/// <summary>
		/// Root elements of the loaded table in file order. The lookups stop at the first match, so
		/// row order decides precedence.
		/// </summary>
		private ArrayList m_list = new ArrayList();

		/// <summary>
		/// Leaves m_list empty, so both lookups return "1".
		/// </summary>
		public clsWaste()
		{

		}

		public clsWaste(string p_fileName)
		{
			string path = clsPub.Path+"System\\"+p_fileName+".xml";
				
			if(!File.Exists(path)) path = clsPub.Path+"System\\无损耗.xml";
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					m_list.Add(ele);
				}				
			}
		}

		#region GetWaste1 现浇
		/// <summary>
		/// Scans rows in order. A row with an empty Dia matches on rate alone for any diameter,
		/// while a row with a Dia also needs that exact diameter string. The rate test checks
		/// whether GetOldRate(p_rate) occurs anywhere inside the row's Rate text. Example: if
		/// GetOldRate gives "X", the rows (Rate "X,Y", Dia "") then (Rate "X", Dia "12") both fit
		/// dia "12", but the first row wins. If nothing matches, the method returns "1".
		/// </summary>
		public string GetWaste1(string p_rate,string p_dia)
		{
			string waste = "1";
			int i = 0;
			while(i<m_list.Count)
			{	
				XmlElement ele = (XmlElement)m_list[i];
				string rate = ele.Attributes["Rate"].InnerText;					
				string dia = ele.Attributes["Dia"].InnerText;
					
				if(dia=="")
				{
					if(rate.IndexOf(clsFunction.GetOldRate(p_rate),0)>=0)
					{
						waste = ele.Attributes["Waste1"].InnerText;break;
					}						
				}
				else
				{
					if(rate.IndexOf(clsFunction.GetOldRate(p_rate),0)>=0 && dia == p_dia)
					{
						waste = ele.Attributes["Waste1"].InnerText;break;
					}						
				}
				i=i+1;
			}	
		
			return waste;
		}
		#endregion 

		#region GetWaste2 预制
		/// <summary>
		/// Matches exactly as GetWaste1 does but returns the Waste2 attribute.
		/// </summary>
		public string GetWaste2(string p_rate,string p_dia)
		{
			string waste = "1";
			int i = 0;
			while(i<m_list.Count)
			{	
				XmlElement ele = (XmlElement)m_list[i];
				string rate = ele.Attributes["Rate"].InnerText;					
				string dia = ele.Attributes["Dia"].InnerText;
					
				if(dia=="")
				{
					if(rate.IndexOf(clsFunction.GetOldRate(p_rate),0)>=0)
					{
						waste = ele.Attributes["Waste2"].InnerText;break;
					}						
				}
				else
				{
					if(rate.IndexOf(clsFunction.GetOldRate(p_rate),0)>=0 && dia == p_dia)
					{
						waste = ele.Attributes["Waste2"].InnerText;break;
					}						
				}
				i=i+1;
			}	

			return waste;
		}
		#endregion 

		#region 损耗设置的名称
		/// <summary>
		/// Puts "|" only between names, so three entries give "N1|N2|N3".
		/// </summary>
		public override string ToString()
		{
			string allName = "";
			string path = clsPub.Path+"System\\WasteIndex.xml";
			
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					if(allName != "")
						allName += "|"+ele.Attributes["Name"].InnerText;
					else
						allName = ele.Attributes["Name"].InnerText;					
				}				
			}
			return allName;
		}
		#endregion
	}
}
