/*
 * Loads printing page setup from System\PrintSetup.XML under Project.clsPub.Path and writes it
 * back. The constructor reads each child of the root as a Name/Value pair. It overrides the field
 * defaults (margins 20, 20, 10, 10, paper A4, orientation Z) only for names it recognises, and
 * keeps every default when the file is absent. Save rebuilds the whole document from the current
 * properties and overwrites the file. Reading and writing agree only on the Name strings.
 */
using System.Xml;
using System.IO;

namespace PE.Sys
{
	/// <summary>
	/// clsPrintSetup 的摘要说明。
	/// </summary>
	public class clsPrintSetup
	{
        //页面跟左面距离(mm)
        private int m_marginLeft = 20;
        //页面跟右面距离(mm)
        private int m_marginRight = 20;
        //页面跟上面距离(mm)
        private int m_marginTop = 10;
        //页面跟下面距离(mm)
        private int m_marginBottom = 10;
        //图纸尺寸
        private string m_paperKind = "A4";
        //出图方向 Z、H
        private string m_orention = "Z";

		public clsPrintSetup()
		{
			string xml_file = Project.clsPub.Path + "System\\PrintSetup.XML";
			if(File.Exists(xml_file))
			{
				//读取XML文件存档
				XmlDocument doc=new System.Xml.XmlDocument();//创建类XmlDocument的一个实例，即创建一个XML文档
				// With no resolver, Load does not fetch external resources, such as a DTD, that
				// the file refers to.
				doc.XmlResolver = null;
				doc.Load(xml_file);//加载XML文档
				XmlElement root=doc.DocumentElement;//取得XML文档的根结点
				foreach(object obj in root.ChildNodes)//遍历所有子结点
				{
					// Each child must be an element with Name and Value attributes. A comment or
					// text node fails this cast, and a missing attribute fails the InnerText
					// access.
					XmlElement e = (XmlElement)obj;
					// Names are matched exactly and case-sensitively. Unknown names are skipped,
					// and when a name repeats, the later element wins.
					if(e.Attributes["Name"].InnerText == "PaperKind")
					{
						PaperKind = e.Attributes["Value"].InnerText;
					}
					else if (e.Attributes["Name"].InnerText == "MarginLeft")
					{
						// Margin text is converted through Project.clsPub.ToInt before it is
						// stored.
						MarginLeft = (int)(Project.clsPub.ToInt(e.Attributes["Value"].InnerText));
					}
					else if(e.Attributes["Name"].InnerText == "MarginRight")
					{
						MarginRight =(int)(Project.clsPub.ToInt(e.Attributes["Value"].InnerText));
					}
					else if(e.Attributes["Name"].InnerText == "MarginTop")
					{
						MarginTop = (int)(Project.clsPub.ToInt(e.Attributes["Value"].InnerText));
					}
					else if(e.Attributes["Name"].InnerText == "MarginBottom")
					{
						MarginBottom = (int)(Project.clsPub.ToInt(e.Attributes["Value"].InnerText));
					}
					else if(e.Attributes["Name"].InnerText == "Orention")
					{
						Orention = e.Attributes["Value"].InnerText;
					}
				}
			}
		}
		public int MarginLeft
		{
			set{m_marginLeft = value;}
			get{return m_marginLeft;}
		}
		public int MarginRight
		{
			set{m_marginRight = value;}
			get{return m_marginRight;}
		}
		public int MarginTop
		{
			set{m_marginTop = value;}
			get{return m_marginTop;}
		}
		public int MarginBottom
		{
			set{m_marginBottom = value;}
			get{return m_marginBottom;}
		}
		public string PaperKind		//  Letter、LedgerA4、A3、A2、A1、A0Legal
		{
			set{m_paperKind = value;}
			get{return m_paperKind;}
		}
		public string Orention		//  Z 纵向，H为横向
		{
			set{m_orention = value;}
			get{return m_orention;}
		}
		/// <summary>
		/// Writes six elements under a Setup root, one per property, each carrying a Name and a
		/// Value attribute, and replaces any existing file at the path.
		/// </summary>
		public void Save()
		{
		
			string xml_file = Project.clsPub.Path + "System\\PrintSetup.XML";
			XmlDocument doc=new System.Xml.XmlDocument();//创建类XmlDocument的一个实例，即创建一个XML文档

			XmlElement root=doc.CreateElement("Setup");//创建一个根结点（一级），此时该XML文档还不存在，需要将这个根结点加入到XML文档中去

			//Setup结点
			XmlElement elemA =doc.CreateElement("A");//创建一个二级结点
			XmlAttribute attrA=doc.CreateAttribute("Name");//创建一个属性
			attrA.InnerText="PaperKind";//属性赋值
			elemA.Attributes.Append(attrA);//结点A 追加属性attrA
			XmlAttribute attrA1=doc.CreateAttribute("Value");
			attrA1.InnerText=PaperKind;
			elemA.Attributes.Append(attrA1);
			root.AppendChild(elemA);//为根结点添加子结点A

			//Setup结点
			XmlElement elemB =doc.CreateElement("B");//创建一个二级结点
			XmlAttribute attrB=doc.CreateAttribute("Name");//创建一个属性
			attrB.InnerText="MarginLeft";//属性赋值
			elemB.Attributes.Append(attrB);//结点B 追加属性attrB
			XmlAttribute attrB1=doc.CreateAttribute("Value");
			attrB1.InnerText=MarginLeft.ToString();
			elemB.Attributes.Append(attrB1);
			root.AppendChild(elemB);//为根结点添加子结点B

			//Setup结点
			XmlElement elemC =doc.CreateElement("C");//创建一个二级结点
			XmlAttribute attrC=doc.CreateAttribute("Name");//创建一个属性
			attrC.InnerText="MarginRight";//属性赋值
			elemC.Attributes.Append(attrC);//结点C 追加属性attrC
			XmlAttribute attrC1=doc.CreateAttribute("Value");
			attrC1.InnerText=MarginRight.ToString();
			elemC.Attributes.Append(attrC1);
			root.AppendChild(elemC);//为根结点添加子结点C

			//Setup结点
			XmlElement elemD =doc.CreateElement("B");//创建一个二级结点
			XmlAttribute attrD=doc.CreateAttribute("Name");//创建一个属性
			attrD.InnerText="MarginTop";//属性赋值
			elemD.Attributes.Append(attrD);//结点B 追加属性attrD
			XmlAttribute attrD1=doc.CreateAttribute("Value");
			attrD1.InnerText=MarginTop.ToString();
			elemD.Attributes.Append(attrD1);
			root.AppendChild(elemD);//为根结点添加子结点B

			//Setup结点
			XmlElement elemE =doc.CreateElement("C");//创建一个二级结点
			XmlAttribute attrE=doc.CreateAttribute("Name");//创建一个属性
			attrE.InnerText="MarginBottom";//属性赋值
			elemE.Attributes.Append(attrE);//结点C 追加属性attrE
			XmlAttribute attrE1=doc.CreateAttribute("Value");
			attrE1.InnerText=MarginBottom.ToString();
			elemE.Attributes.Append(attrE1);
			root.AppendChild(elemE);//为根结点添加子结点C

			//Setup结点
			XmlElement elemF =doc.CreateElement("C");//创建一个二级结点
			XmlAttribute attrF=doc.CreateAttribute("Name");//创建一个属性
			attrF.InnerText="Orention";//属性赋值
			elemF.Attributes.Append(attrF);//结点C 追加属性attrF
			XmlAttribute attrF1=doc.CreateAttribute("Value");
			attrF1.InnerText=Orention;
			elemF.Attributes.Append(attrF1);
			root.AppendChild(elemF);//为根结点添加子结点C

			doc.AppendChild(root);//将根结点加入XML文档中。在这之前，该XML文档还不存在，在这之后，该XML文档已经创建

			// Nothing here creates the System folder; if the folder is missing, Save throws.
			doc.Save(xml_file);//保存XML storage.XML 文档，如果在这个文档中存在，则保存到这个文档中，如果该XML文档在以前不存在，则创建并保存在这个名为xml_file的XML文档中

		}
	}
}
