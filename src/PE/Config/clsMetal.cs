/*
 * Reads Metal.XML in the System folder under clsPub.Path. Its root children are material entries
 * with a Name attribute, and each holds spec elements that carry Name and Density. GetStr_Size
 * lists the spec names of one entry, and GetDensity returns one spec's Density as a double. Each
 * call loads the file again from disk. When the file is absent, they return an empty string and 0.
 */
using System;
using System.IO;
using System.Xml;
using App;
using Project;

namespace PE.Config
{
	public class clsMetal
	{
		public clsMetal()
		{

		}

		#region 获取规格型号
		/// <summary>
		/// Every root entry whose Name equals p_name adds to the result. With several specs, each
		/// name is followed by "|", so two specs give "A|B|". With exactly one spec, the bare name
		/// is assigned with no separator.
		/// </summary>
		public string GetStr_Size(string p_name)
		{			
			string path = clsPub.Path+"System\\Metal.XML";
			string allName="";
						
			#region 读取材料定额规格值
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					if(ele.Attributes["Name"].InnerText == p_name)
					{
						if(ele.ChildNodes.Count>1)
						{
							foreach(Object item2 in ele.ChildNodes)
							{
								XmlElement ele2 = (XmlElement)item2;
								allName = allName + ele2.Attributes["Name"].InnerText + "|";
							}							
						}
						else
						{
							allName = ele.ChildNodes[0].Attributes["Name"].InnerText;
						}
					}
				}				
			}
			#endregion
			return allName;
		}
		#endregion

		#region 获取密度
		/// <summary>
		/// p_Spec is compared only when the entry has more than one child. A single spec's Density
		/// is returned whatever p_Spec is. If several elements match, the last one read wins, and
		/// no match leaves 0.
		/// </summary>
		public double GetDensity(string p_Version,string p_Spec)
		{
			string path = clsPub.Path+"System\\Metal.XML";
			double density = 0;

			#region 读取材料定额规格值
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					if(ele.Attributes["Name"].InnerText == p_Version)
					{
						if(ele.ChildNodes.Count>1)
						{
							foreach(Object item2 in ele.ChildNodes)
							{
								XmlElement ele2 = (XmlElement)item2;
								if(ele2.Attributes["Name"].InnerText == p_Spec)
								{
									density = clsPub.ToDouble(ele2.Attributes["Density"].InnerText);
								}
							}		
						}
						else
						{
							density = clsPub.ToDouble(ele.ChildNodes[0].Attributes["Density"].InnerText);
						}
					}
				}				
			}
			#endregion
			return density;
		}
		#endregion
	}
}
