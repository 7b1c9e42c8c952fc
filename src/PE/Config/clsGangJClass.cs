/*
 * Reads System\GangJClass.XML on every call, either to look up the name for one class code or to
 * build a '|'-terminated list of "code-name" entries. Nothing is cached, so edits to the file show
 * on the next call.
 */
using System;
using System.IO;
using System.Xml;
using Project;

namespace PE.Config
{
	/// <summary>
	/// 钢筋类别（构件分类），读取 System\GangJClass.XML：根结点下每行有 Class(代码) 与 Name(名称)
	/// </summary>
	public class clsGangJClass
	{
		public clsGangJClass()
		{
		}

		/// <summary>
		/// 按类别代码取名称，找不到或文件不存在时返回""
		/// </summary>
		public string Name(string p_class)
		{
			string m_fileName=clsPub.Path+"System\\GangJClass.XML";
			if (File.Exists(m_fileName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(m_fileName);
				XmlElement root=doc.DocumentElement;
				foreach (Object o in root.ChildNodes)
				{
					XmlElement xe=(XmlElement)o;
					// The code is compared exactly, including case and spaces, and if a code
					// appears twice the first row wins.
					if (xe.Attributes["Class"].InnerText==p_class)
						return xe.Attributes["Name"].InnerText;
				}
			}
			return "";
		}

		/// <summary>
		/// 下拉列表："代码-名称"以'|'分隔，选定后表格只保留'-'前的代码
		/// </summary>
		public override string ToString()
		{
			string m_class="";
			string m_fileName=clsPub.Path+"System\\GangJClass.XML";
			if (File.Exists(m_fileName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(m_fileName);
				XmlElement root=doc.DocumentElement;
				foreach (Object o in root.ChildNodes)
				{
					XmlElement xe=(XmlElement)o;
					// A row with Class A and Name B adds "A-B|", and rows appear in file order.
					m_class+=xe.Attributes["Class"].InnerText+"-"+xe.Attributes["Name"].InnerText+"|";
				}
			}
			return m_class;
		}
	}
}
