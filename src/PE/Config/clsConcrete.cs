/*
 * Builds a '|'-terminated list of concrete grade names from System\Concrete.XML, reading the file
 * again on every ToString call.
 */
using System.IO;
using System.Xml;
using Project;

namespace PE.Config
{
	/// <summary>
	/// 砼标号，读取 System\Concrete.XML：根结点下每行的 Name 为一个标号(如 C30)
	/// </summary>
	public class clsConcrete
	{
		public clsConcrete()
		{
		}

		/// <summary>
		/// 下拉列表：各标号后接'|'，文件不存在时为""
		/// </summary>
		public override string ToString()
		{
			string strRet = "";
			string path = clsPub.Path + "System\\Concrete.XML";
			if (File.Exists(path))
			{
				XmlDocument xml = new XmlDocument();
				xml.XmlResolver = null;
				xml.Load(path);
				foreach (XmlElement var in xml.DocumentElement.ChildNodes)
				{
					// Each child of the root adds its Name followed by '|', so grades C25 and C30
					// give "C25|C30|".
					strRet = strRet + var.Attributes["Name"].InnerText + "|";
				}
			}
			return strRet;
		}
	}
}
