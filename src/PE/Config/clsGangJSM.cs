/*
 * Reads System\GangJSM.XML under the program path and returns the Name attribute of each child of
 * the root element. Each name is preceded by "|", so names A and B give "|A|B"; a missing file
 * gives "".
 */
using System;

namespace PE.Config
{
	/// <summary>
	/// clsGangJSM 的摘要说明。
	/// </summary>
	public class clsGangJSM
	{
		public clsGangJSM()
		{
		}

		public override string ToString()
		{
			string r = "";

			string fn = Project.clsPub.Path + "System\\GangJSM.XML";
			if( System.IO.File.Exists( fn ) == true )
			{
				System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
				// With no resolver, no external resources such as a DTD are fetched while loading.
				xml.XmlResolver = null;
				xml.Load( fn );
				
				System.Xml.XmlElement root = xml.DocumentElement;
				foreach( Object n in root.ChildNodes )
				{
					System.Xml.XmlElement jsmNode = (System.Xml.XmlElement)n;
					r = r + "|" + jsmNode.Attributes[ "Name" ].InnerText;
				}
			}

			return r;
		}
	}
}
