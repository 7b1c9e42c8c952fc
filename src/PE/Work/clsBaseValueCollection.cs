/*
 * Keeps an ordered list of clsBaseValue entries, each with a name, value, SM text and level. The
 * list is read from the child elements of an XmlElement and written back out as "A" elements.
 * Lookups by name scan in order and return the first match. GetValue evaluates an entry's Value
 * expression and adds the values of the unnamed entries that directly follow it, rounding the sum
 * to three decimals.
 */
using System;
using System.Collections;
using System.Xml;
using Project;  
namespace  PE.Work  
{
	/// <summary>
	/// clsBaseValueCollection 的摘要说明。
	/// </summary>
	public class clsBaseValueCollection
    {

        //构造函数
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
		public clsBaseValueCollection()
		{
		}
		
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ele"></param>
		public clsBaseValueCollection(XmlElement ele)
		{
			m_lst.Clear(); 
			// Every child node must be an element carrying Name, Value and Level attributes. A
			// text or comment node makes the cast throw, and a missing attribute throws
			// NullReferenceException. SM alone is optional and defaults to "".
			foreach(object obj in ele.ChildNodes)				
			{
				XmlElement el = (XmlElement)obj;	
				string name=el.Attributes["Name"].InnerText.ToString();
				string val=el.Attributes["Value"].InnerText.ToString();	
                string sm = "";
                if (el.Attributes["SM"] != null) sm = el.Attributes["SM"].InnerText.ToString();
				int level=clsPub.ToInt(el.Attributes["Level"].InnerText.ToString());			
				Add(name,val,sm,level);	
			}	
	
		}
		#endregion

        /// <summary>
        /// The field initializer runs before any constructor body, so the list exists when the XML
        /// constructor calls Add.
        /// </summary>
        private ArrayList m_lst = new ArrayList();

        //属性
        #region 属性
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get
            {
                return m_lst.Count;
            }

        }

        /// <summary>
        /// 索引
        /// </summary>
        public clsBaseValue this[int p_index]
        {
            get
            {
                return (clsBaseValue)m_lst[p_index];
            }
        }
        
        /// <summary>
        /// 索引
        /// </summary>
        public clsBaseValue this[string p_name]
        {
            get
            {
                // The name match is exact and case-sensitive, and returns null when no entry has
                // that name. Add allows duplicate names, and in that case the earliest entry wins.
                for (int i = 0; i < m_lst.Count; i++)
                {
                    clsBaseValue bv = (clsBaseValue)m_lst[i];
                    if (bv.Name == p_name) return bv;
                }
                return null;
            }
        }
        #endregion
        
        //方法
        #region 方法
        #region New
        #region Add


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="p_value"></param>
        public void Add(clsBaseValue p_value)
        {
            m_lst.Add(p_value);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_value"></param>
        public void Add(string p_name, string p_value,int p_level)
        {
            // Same as the four-argument Add with an empty SM.
            Add(p_name, p_value, "", p_level);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_value"></param>
        public void Add(string p_name, string p_value,string p_SM,int p_level)
        {
            clsBaseValue bv = new clsBaseValue();
            bv.Name = p_name;
            bv.Value = p_value;
            bv.SM = p_SM;
            bv.Level = p_level;
            Add(bv);
        }
        #endregion
        #endregion
        /// <summary>
        /// 判断是否已有相同的定义
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        public bool HaveSame(string p_name)
        {
            // Gives the same answer as testing the string indexer for non-null.
            bool rel = false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name == p_name)
                {
                    rel = true;
                    break;
                }
            }
            return rel;
        }

        /// <summary>
        /// 生成XML
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public XmlElement GetElement( XmlDocument doc)
        {
            XmlElement xmlBase;
			
            //生成系数表
            xmlBase=doc.CreateElement("BaseValue");
            // The attribute names match those the XmlElement constructor reads, so passing the
            // returned element back to it rebuilds the list. The caller must append the returned
            // "BaseValue" element to the document.
            for(int i=0;i<Count;i++)
            {
                XmlElement s=doc.CreateElement("A");
                XmlAttribute a1= doc.CreateAttribute("Name");
                a1.InnerText=this[i].Name;
                s.Attributes.Append(a1);
                XmlAttribute a2=doc.CreateAttribute("Value");
                a2.InnerText=this[i].Value;
                s.Attributes.Append(a2);
                XmlAttribute a3=doc.CreateAttribute("Level");
                a3.InnerText=this[i].Level.ToString();
                s.Attributes.Append(a3);
                // SM is always written, even when empty, so reading it back gives "" rather than a
                // missing attribute.
                XmlAttribute a4=doc.CreateAttribute("SM");
                a4.InnerText=this[i].SM;
                s.Attributes.Append(a4);
                xmlBase.AppendChild(s);
            }
            return xmlBase;
        }

        /// <summary>
        /// 计算表达式的值
        /// </summary>
        public double GetValue(int p_index)
        {

            // Unnamed entries after p_index count as continuation lines. For entries ("a","2"),
            // ("","3"), ("","1.5"), ("b","4") whose expressions evaluate to those numbers,
            // GetValue(0) adds 2+3+1.5 = 6.5 and stops at "b".
            double value = clsPub.ToDouble(clsPub.CalExpression(this[p_index].Value));
            for (int i = p_index + 1; i < Count; i++)
            {
                if (this[i].Name == "") value += clsPub.ToDouble(clsPub.CalExpression(this[i].Value));
                else break;
            }
            // Math.Round with no mode rounds midpoints to even.
            return Math.Round(value, 3);
        }

        #endregion
	} 
} 
