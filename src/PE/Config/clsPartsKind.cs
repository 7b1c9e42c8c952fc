/*
 * Reads PartsKind.XML in the System folder, whose root children carry Name, Class and Kind
 * attributes. ToString lists every Name. GetGangJClass maps a part name to its Class, and
 * GetGangJKind maps the first character of a class string to a Kind. Each method loads the file
 * again per call. When the file or a match is missing, they fall back to "X", or to an empty list
 * for ToString.
 */
using System;
using System.IO;
using System.Xml;
using App;
using Project;


namespace PE.Config
{
	public class clsPartsKind
	{
		
		public clsPartsKind()
		{

		}

		#region ToString
		/// <summary>
		/// Each name is followed by "|", so two entries give "N1|N2|", with a trailing separator
		/// unlike clsWaste.ToString.
		/// </summary>
		public override string ToString()
		{
			string name = "";
			string path = clsPub.Path+"System\\PartsKind.XML";
				
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					name = name + ele.Attributes["Name"].InnerText + "|";
				}				
			}
			return name;
		}
		#endregion

		#region GetGangJClass 返回构件等级
		/// <summary>
		/// Returns the Class of the first element whose Name matches exactly, so later duplicates
		/// are never reached.
		/// </summary>
		public string GetGangJClass(string p_partsName)
		{
			string type = "X";
			string path = clsPub.Path+"System\\PartsKind.XML";			
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					if(ele.Attributes["Name"].InnerText == p_partsName)
					{
						return ele.Attributes["Class"].InnerText;
					}
				}				
			}
			return type;
		}
		#endregion

		#region GetGangJKind 返回等级类型
		/// <summary>
		/// Only the first character of p_class is compared, so "B2" looks up Class "B". An empty
		/// p_class throws from Substring before the file is touched.
		/// </summary>
		public string GetGangJKind(string p_class)
		{			
			string type = "X";

			string class1 = p_class.Substring(0,1);
			string path = clsPub.Path+"System\\PartsKind.XML";			
			if(File.Exists(path))
			{
				XmlDocument m_XmlDoc = new XmlDocument();
				m_XmlDoc.XmlResolver = null;
				m_XmlDoc.Load(path);
				XmlElement RootNode = m_XmlDoc.DocumentElement;
				foreach(Object item in RootNode.ChildNodes)
				{
					XmlElement ele = (XmlElement)item;
					if(ele.Attributes["Class"].InnerText == class1)
					{
						return ele.Attributes["Kind"].InnerText;
					}
				}				
			}
			return type;
		}
		#endregion


	}
}
