/*
 * Holds a project's descriptive fields as strings, plus one numeric fixed fee, and converts them
 * to and from a WorkInfo XML element. The XmlElement constructor reads each attribute by name, and
 * GetElement writes them back under the same names. As a result, an element produced by GetElement
 * can be passed to that constructor again. Waste is the only attribute the reader treats as
 * optional; when it is absent, the field keeps its initial value.
 */
using System.Xml;
using Project;
namespace PE.Work
{
	/// <summary>
	/// clsWorkInfo 工程信息
	/// </summary>
	public class clsWorkInfo
	{
		string m_code;							//工程代码
		string m_workName;						//工程名称
		string m_buildUnit;						//建设单位
		string m_designUnit;					//设计单位
		string m_workUnit;						//施工单位
		string m_editUnit;						//编制单位
		string m_editMan;						//编制人
		string m_checkMan;						//审核人名
		string m_editDate;						//编制日期
		/// <summary>
		/// This is stored as a number, unlike the other fields, so it is converted when read from
		/// and written to XML.
		/// </summary>
		double m_fixLen;						//固定费
		string m_struct;						//工程结构
		string m_circsKind;					    //环境条件
		string m_JRate;						    //系数 
		string m_standard;					    //国家标准
		string m_area;							//工程范围
		/// <summary>
		/// This initial value survives when an element has no Waste attribute or when the
		/// parameterless constructor is used.
		/// </summary>
		string m_waste = "无损耗";				//工程损耗

		/// <summary>
		/// 工程损耗
		/// </summary>
		public string Waste
		{
			get{return m_waste;}
			set{m_waste = value;}
		}


		/// <summary>
		/// 工程编码
		/// </summary>
		public string Code
		{
			get{return m_code;}
			set{m_code = value;}
		}
		/// <summary>
		///工程名称
		/// </summary>
		public string WorkName
		{
			get{return m_workName;}
			set{m_workName = value;}
		}
		/// <summary>
		/// 建设单位
		/// </summary>
		public string BuildUnit
		{
			get{return m_buildUnit;}
			set{m_buildUnit = value;}
		}
		/// <summary>
		/// 设计单位
		/// </summary>
		public string DesignUnit
		{
			get{return m_designUnit;}
			set{m_designUnit = value;}
		}
		/// <summary>
		/// 施工单位
		/// </summary>
		public string WorkUnit
		{
			get{return m_workUnit;}
			set{m_workUnit = value;}
		}
		/// <summary>
		/// 编制单位
		/// </summary>
		public string EditUnit
		{
			get{return m_editUnit;}
			set{m_editUnit = value;}
		}
		/// <summary>
		/// 编制人
		/// </summary>
		public string EditMan
		{
			get{return m_editMan;}
			set{m_editMan = value;}
		}
		/// <summary>
		/// 审核人
		/// </summary>
		public string CheckMan
		{
			get{return m_checkMan;}
			set{m_checkMan = value;}
		}
		/// <summary>
		/// 编制日期
		/// </summary>
		public string EditDate
		{
			get{return m_editDate;}
			set{m_editDate = value;}
		}
		/// <summary>
		/// 固定费
		/// </summary>
		public double FixLen
		{
			get{return m_fixLen;}
			set{m_fixLen = value;}
		}
		/// <summary>
		/// 工程结构
		/// </summary>
		public string Struct
		{
			get{return m_struct;}
			set{m_struct = value;}
		}
		/// <summary>
		/// 所属范围
		/// </summary>
		public string Area
		{
			get{return m_area;}
			set{m_area = value;}
		}

		/// <summary>
		/// 补偿系数
		/// </summary>
		public string JRate
		{
			get{return m_JRate;}
			set{m_JRate = value;}
		}
		/// <summary>
		/// 环境条件
		/// </summary>
		public string CircsKind
		{
			get{return m_circsKind;}
			set{m_circsKind = value;}
		}
		/// <summary>
		/// 国家标准
		/// </summary>
		public string Standard 
		{
			get{return m_standard;}
			set{m_standard = value;}
		}
		/// <summary>
		/// The parameterless constructor leaves every string field except Waste null and FixLen at
		/// 0 until the properties are set.
		/// </summary>
		public clsWorkInfo()
		{
		}

		/// <summary>
		/// 从节点构造
		/// </summary>
		/// <param name="ele"></param>
		public clsWorkInfo(System.Xml.XmlElement ele)
		{
			// Every attribute read here except Waste must be present: a missing one makes the
			// indexer return null, and reading InnerText then throws NullReferenceException.
			m_code = ele.Attributes["WorkCode"].InnerText;
			m_workName = ele.Attributes["WorkName"].InnerText;
			m_designUnit = ele.Attributes["DesignUnit"].InnerText;
			m_editUnit = ele.Attributes["EditUnit"].InnerText;
			m_workUnit = ele.Attributes["WorkUnit"].InnerText;
			m_editMan = ele.Attributes["EditMan"].InnerText;
			m_checkMan = ele.Attributes["CheckMan"].InnerText;
			m_editDate = ele.Attributes["EditDate"].InnerText;
			m_struct = ele.Attributes["Struct"].InnerText;
			m_area = ele.Attributes["Area"].InnerText;
			string fix = ele.Attributes["FixLen"].InnerText;
			m_fixLen = clsPub.ToDouble(fix);
			m_JRate = ele.Attributes["JRate"].InnerText;
			m_circsKind = ele.Attributes["CircsKind"].InnerText;
			m_standard = ele.Attributes["Standard"].InnerText;
			//损耗可能没有
			if(ele.Attributes["Waste"]!=null)
				m_waste = ele.Attributes["Waste"].InnerText;
		}

		/// <summary>
		/// 将本身存入xml doc中
		/// </summary>
		/// <param name="doc"></param>
		/// <returns></returns>
		public System.Xml.XmlElement GetElement(System.Xml.XmlDocument doc)
		{
			// The element is only created by doc here and is not attached to any parent, so the
			// caller must append it where it belongs.
			System.Xml.XmlElement ele = doc.CreateElement("WorkInfo");
			//工程编码
			System.Xml.XmlAttribute att = doc.CreateAttribute("WorkCode");
			att.InnerText = m_code;
			ele.Attributes.Append(att);
			//工程名称
			att = doc.CreateAttribute("WorkName");
			att.InnerText = m_workName;
			ele.Attributes.Append(att);
			//设计单位
			att = doc.CreateAttribute("DesignUnit");
			att.InnerText = m_designUnit;
			ele.Attributes.Append(att);
			//编制单位
			att = doc.CreateAttribute("EditUnit");
			att.InnerText = m_editUnit;
			ele.Attributes.Append(att);
			//施工单位
			att = doc.CreateAttribute("WorkUnit");
			att.InnerText = m_workUnit;
			ele.Attributes.Append(att);
			//编制人
			att = doc.CreateAttribute("EditMan");
			att.InnerText = m_editMan;
			ele.Attributes.Append(att);
			//审核人
			att = doc.CreateAttribute("CheckMan");
			att.InnerText = m_checkMan;
			ele.Attributes.Append(att);
			//编制日期
			att = doc.CreateAttribute("EditDate");
			att.InnerText = m_editDate;
			ele.Attributes.Append(att);
			
			//固定费
			att = doc.CreateAttribute("FixLen");
			// double.ToString() uses the current culture, so the text read back by the constructor
			// follows that same format.
			att.InnerText = m_fixLen.ToString();
			ele.Attributes.Append(att);
			//结构
			att = doc.CreateAttribute("Struct");
			att.InnerText = m_struct;
			ele.Attributes.Append(att);
			//范围
			att = doc.CreateAttribute("Area");
			att.InnerText = m_area;
			ele.Attributes.Append(att);
			//补偿系数
			att = doc.CreateAttribute("JRate");
			att.InnerText = m_JRate;
			ele.Attributes.Append(att);
			//环境条件
			att = doc.CreateAttribute("CircsKind");
			att.InnerText = m_circsKind;
			ele.Attributes.Append(att);
			//国家标准
			att = doc.CreateAttribute("Standard");
			att.InnerText = m_standard;
			ele.Attributes.Append(att);
			//工程损耗
			att = doc.CreateAttribute("Waste");
			// Waste is always written here, so elements produced by this method carry it even
			// though the reader allows it to be missing.
			att.InnerText = m_waste;
			ele.Attributes.Append(att);
			return ele;
		}
		/// <summary>
		/// 获得用户输入信息
		/// </summary>
		public void ShowDialog()
		{
		}
		
	}
}
