/*
 * Loads a list of entries from the System\DEIndex.XML file under clsPub.Path when the object is
 * built, one clsDEUnit per child of the root. Two lookups then run over that list: a Name gives a
 * DEKey, and a DEKey gives a Code. Each lookup scans in file order, and the first match wins. If
 * nothing matches, or the file is absent and the list is empty, the lookups return the fixed
 * defaults "EC" and 2.
 */
using System.Xml;
namespace PE.Config
{
	/// <summary>
	/// clsDEIndex 消耗量编码索引
	/// </summary>
	public class clsDEIndex
	{
		private System.Collections.ArrayList m_lst = new System.Collections.ArrayList();
		public clsDEIndex()
		{
			string path = Project.clsPub.Path + @"System\DEIndex.XML";
			if(System.IO.File.Exists(path))
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				// With no resolver, external resources that the XML refers to are not fetched
				// while loading.
				doc.XmlResolver = null;
				doc.Load(path);
				System.Xml.XmlElement root = doc.DocumentElement;
				foreach(object item in root.ChildNodes)
				{
					// Every child of the root must be an element carrying Name, DEKey and Code,
					// because the cast and the attribute reads assume it.
					System.Xml.XmlElement ele = (System.Xml.XmlElement)item;
					string name = ele.Attributes["Name"].InnerText;
					string key = ele.Attributes["DEKey"].InnerText;
					int code = Project.clsPub.ToInt(ele.Attributes["Code"].InnerText);
					clsDEUnit de = new clsDEUnit(name,key,code);
					m_lst.Add(de);
				}
			}
			
		}

		public override string ToString()
		{
			string ret = "";
			for(int i=0;i<m_lst.Count;i++)
			{
				clsDEUnit de = (clsDEUnit)m_lst[i];
				// Each name is followed by a separator, so names A and B give "A|B|", and an empty
				// list gives "".
				ret += de.Name + "|";
			}
			return ret;
		}

		/// <summary>
		/// 获得指定计算规则的编号,如果没有,则采用通常的编号
		/// </summary>
		/// <param name="p_name"></param>
		/// <returns></returns>
		public string GetDEKey(string p_name)
		{
			string ret = "EC";
			for(int i=0;i<m_lst.Count;i++)
			{
				clsDEUnit de = (clsDEUnit)m_lst[i];
				if(de.Name==p_name)
				{
					ret = de.DEKey;
					break;
				}
			}
			return ret;
		}
		
		public int GetDECode(string p_DEKey)
		{
			int ret = 2;
			for(int i=0;i<m_lst.Count;i++)
			{
				clsDEUnit de = (clsDEUnit)m_lst[i];
				if(de.DEKey == p_DEKey)
				{
					ret = de.Code;
					break;
				}
			}
			return ret;
		}
	}
}
