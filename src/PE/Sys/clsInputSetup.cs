/*
 * Keeps four input settings as strings. The constructor loads them from System\InputSetup.XML
 * under clsPub.Path, and Save writes them back. Loading matches each child element of the root by
 * its Name attribute and takes its Value attribute. Save rebuilds the whole file as elements A to
 * D in a Setup root. Without the file, the defaults stay: the Normal member name of InputKind for
 * both kinds, and empty strings for the rest.
 */
using System.Xml;
namespace PE.Sys {
	/// <summary>
	/// clsInputSetup 的摘要说明。
	/// </summary>
	public class clsInputSetup {
		private string m_inputKind_B=InputKind.Normal.ToString();
		public string InputKind_B { get { return m_inputKind_B; } set { m_inputKind_B=value; } }
		private string m_inputKind_QT=InputKind.Normal.ToString();
		public string InputKind_QT { get { return m_inputKind_QT; } set { m_inputKind_QT=value; } }
		private string m_PlaceChar="";
		public string PlaceChar { get { return m_PlaceChar; } set { m_PlaceChar=value; } }
		private string m_BCode="";
		public string BCode { get { return m_BCode; } set { m_BCode=value; } }
		public clsInputSetup() {
			string tFileName=Project.clsPub.Path+"System\\InputSetup.XML";
			if (System.IO.File.Exists(tFileName)) {
				XmlDocument tXDoc=new XmlDocument();
				// A null resolver keeps the loader from fetching external resources such as DTDs.
				tXDoc.XmlResolver=null;
				tXDoc.Load(tFileName);
				XmlElement tXNode=tXDoc.DocumentElement;
				// Each child is cast to XmlElement and must carry Name and Value attributes, so a
				// comment node or a missing attribute throws here instead of being skipped.
				foreach(object tObj in tXNode.ChildNodes) {
					XmlElement tXEle=(XmlElement)tObj;
					// Tag names are not checked. Unknown Name values are ignored, and a repeated
					// one overwrites the earlier value.
					if (tXEle.Attributes["Name"].InnerText=="整体楼板输入方式") {
						this.InputKind_B=tXEle.Attributes["Value"].InnerText;
					} else if (tXEle.Attributes["Name"].InnerText=="砌筑墙体表输入方式") {
						this.InputKind_QT=tXEle.Attributes["Value"].InnerText;
					} else if (tXEle.Attributes["Name"].InnerText=="PlaceChar") {
						this.PlaceChar=tXEle.Attributes["Value"].InnerText;
					} else if (tXEle.Attributes["Name"].InnerText=="BCode") {
						this.BCode=tXEle.Attributes["Value"].InnerText;
					} 					
				}
			}
		}
		public void Save() {
			string tFileName=Project.clsPub.Path+"System\\InputSetup.XML";
			// Builds a fresh document, so anything else in the old file is lost on save.
			XmlDocument tXDoc=new XmlDocument();
			XmlElement tXRoot=tXDoc.CreateElement("Setup");
			XmlElement tXEleA=tXDoc.CreateElement("A");
			XmlAttribute tXAttrA=tXDoc.CreateAttribute("Name");
			tXAttrA.InnerText="整体楼板输入方式";	tXEleA.Attributes.Append(tXAttrA);	
			XmlAttribute tXAttrA2=tXDoc.CreateAttribute("Value");
			tXAttrA2.InnerText=this.InputKind_B;	tXEleA.Attributes.Append(tXAttrA2);
			tXRoot.AppendChild(tXEleA);
			
			XmlElement tXEleB=tXDoc.CreateElement("B");
			XmlAttribute tXAttrB=tXDoc.CreateAttribute("Name");
			tXAttrB.InnerText="砌筑墙体表输入方式";	tXEleB.Attributes.Append(tXAttrB);	
			XmlAttribute tXAttrB2=tXDoc.CreateAttribute("Value");
			tXAttrB2.InnerText=this.InputKind_QT;	tXEleB.Attributes.Append(tXAttrB2);
			tXRoot.AppendChild(tXEleB);

			XmlElement tXEleC=tXDoc.CreateElement("C");
			XmlAttribute tXAttr=tXDoc.CreateAttribute("Name");
			tXAttr.InnerText="PlaceChar";	tXEleC.Attributes.Append(tXAttr);	
			XmlAttribute tXAttr2=tXDoc.CreateAttribute("Value");
			tXAttr2.InnerText=this.PlaceChar;	tXEleC.Attributes.Append(tXAttr2);
			tXRoot.AppendChild(tXEleC);

			XmlElement tXEleD=tXDoc.CreateElement("D");
			XmlAttribute tXAttrD=tXDoc.CreateAttribute("Name");
			tXAttrD.InnerText="BCode";	tXEleD.Attributes.Append(tXAttrD);	
			XmlAttribute tXAttrD2=tXDoc.CreateAttribute("Value");
			tXAttrD2.InnerText=this.BCode;	tXEleD.Attributes.Append(tXAttrD2);
			tXRoot.AppendChild(tXEleD);

			tXDoc.AppendChild(tXRoot);

			tXDoc.Save(tFileName);
		}
	}
}
