/*
 * Maps rate values to names and numeric codes using the Rate, Name and Code attributes of the
 * root's child elements in System\GangJRate.XML under clsPub.Path. Each method reloads the file on
 * every call and keeps no state, so call order does not matter, and a missing file yields an empty
 * string.
 */
using System;
using System.IO;
using System.Xml;
using Project;

namespace PE.Config
{
	/// <summary>
	/// 钢筋类别费率
	/// </summary>
	public class clsGangJRate
	{
		public string Name(string p_rate)
		{
			string m_fileName=clsPub.Path+"System\\GangJRate.XML";
			//如果存在，读取文件 中的计算式与工程量表达式
			if (File.Exists(m_fileName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(m_fileName);
				XmlElement root=doc.DocumentElement;
				foreach (Object o in root.ChildNodes)
				{
					XmlElement xe=(XmlElement)o;
					// The argument is upper-cased and passed through GetOldRate before comparing,
					// and the first matching element's Name is returned.
					if (xe.Attributes["Rate"].InnerText==App.clsFunction.GetOldRate(p_rate.ToUpper()))
						return xe.Attributes["Name"].InnerText;
				}
			}
			return "";
		}

		public clsGangJRate()
		{

		}

		public string GetRateByCode(int p_code)
		{
			string m_Rate="";
			string m_fileName=clsPub.Path+"System\\GangJRate.XML";
			//如果存在，读取文件 中的计算式与工程量表达式
			if (File.Exists(m_fileName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(m_fileName);
				XmlElement root=doc.DocumentElement;
				foreach (Object o in root.ChildNodes)
				{
					XmlElement catch_o=(XmlElement)o;
					// The loop does not stop at a match, so if several elements share a code the
					// last one's Rate is returned.
					if (catch_o.Attributes["Code"].InnerText==p_code.ToString())
						m_Rate=catch_o.Attributes["Rate"].InnerText;
				}
			}
			return m_Rate;
		}
		
		/// <summary>
		/// 输出所有费率
		/// </summary>
		public override string ToString()
		{
            string m_Rate = "";
            string m_fileName = clsPub.Path + "System\\GangJRate.XML";
            //如果存在，读取文件 中的计算式与工程量表达式
            if (File.Exists(m_fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(m_fileName);
                XmlElement root = doc.DocumentElement;
                foreach (Object o in root.ChildNodes)
                {
                    XmlElement catch_o = (XmlElement)o;
                    // Each rate gets a leading bar, so rates A and B give "|A|B".
                    m_Rate += "|" + catch_o.Attributes["Rate"].InnerText;
                }
            }
            return m_Rate;
        }
    }
}
