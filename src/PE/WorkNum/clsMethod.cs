/*
 * clsMethod keeps an ordered list of clsMethodUnit records (name, unit, DE, SM) and stores them in
 * the XML file m_path + m_name + ".xml". The two-argument constructor loads that file at once, and
 * Save writes the whole list back, rebuilding the document from scratch. clsMethodUnit only holds
 * four strings set through its constructor or properties.
 */
using System.Collections;
using System.Xml;
using System.IO;
namespace PE.WorkNum
{
    /// <summary>
    /// 货币对应的方法
    /// </summary>
    public class clsMethod
    {
        private string m_name = "";
        private string m_path = "";
        #region 属性

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }


        /// <summary>
        /// 路径
        /// </summary>
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return m_lst.Count; }
        }

        #endregion


        private ArrayList m_lst = new ArrayList();

  

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsMethod(){}

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsMethod(string p_path, string p_name) 
        {
            // Path and name must be set before Load, which builds the file name by plain
            // concatenation. The path therefore needs its own trailing separator: "data/" and "m1"
            // give "data/m1.xml".
            m_path = p_path;
            m_name = p_name;
            Load();
        }

        #region new
        #region AddMU


        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="p_mu"></param>
        public void AddMethodUnit(clsMethodUnit p_MU)
        {
            // No duplicate check is made, and the list keeps insertion order.
            m_lst.Add(p_MU);
        }


        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_Unit"></param>
        /// <param name="p_DE"></param>
        /// <param name="p_SM"></param>		
        public void AddMethodUnit(string p_name, string p_Unit, string p_DE,string p_SM)
        {
            clsMethodUnit mu = new clsMethodUnit(p_name, p_Unit, p_DE, p_SM);
            AddMethodUnit(mu);
        }
        #endregion
        #endregion

        #region Load
        /// <summary>
        /// 加载XML
        /// </summary>
        public void Load()
        {
            // A missing file leaves the list as it was without error. Load appends rather than
            // clearing, so calling it twice doubles the entries.
            string path =m_path +m_name + ".xml";
            if (File.Exists(path))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);

                XmlElement xmlMethod = doc.DocumentElement;
                // Child element names are ignored, so the numbered names Save writes do not matter
                // when reading, and file order becomes list order. Each child must be an element
                // with Name, Unit, DE and SM attributes, or a NullReferenceException or cast error
                // follows.
                foreach (object obj in xmlMethod.ChildNodes)
                {
                    XmlElement ele = (XmlElement)obj;
                    string mName = ele.Attributes["Name"].InnerText;
                    string unit = ele.Attributes["Unit"].InnerText;
                    string de = ele.Attributes["DE"].InnerText;
                    string sm = ele.Attributes["SM"].InnerText;
                    clsMethodUnit mu = new clsMethodUnit(mName, unit, de, sm);
                    m_lst.Add(mu);

                }
            }
        }
        #endregion

        /// <summary>
        /// 获得MethodUnit
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsMethodUnit GetMethodUnit(int p_index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the ArrayList.
            return (clsMethodUnit)m_lst[p_index];
        }

        #region Save
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            string fullFileName = m_path + m_name + ".xml";
            Save(fullFileName);
            
        }


        /// <summary>
        /// 保存
        /// </summary>
        public void Save(string p_fullFileName)
        {
            string path = p_fullFileName;
            // A new document is built, so the file's previous content is replaced entirely. An
            // empty list writes only an empty "Method" root.
            XmlDocument doc = new XmlDocument();

            XmlElement xmlMethod = doc.CreateElement("Method");

            for (int i = 0; i < Count; i++)
            {
                clsMethodUnit mu = (clsMethodUnit)m_lst[i];
                // Children are named by position (Method0, Method1, …), and Load does not rely on
                // those names.
                XmlElement xmlMU = doc.CreateElement("Method"+i.ToString());
                XmlAttribute attrName = doc.CreateAttribute("Name");
                attrName.InnerText = mu.Name;
                xmlMU.Attributes.Append(attrName);


                XmlAttribute attrUnit = doc.CreateAttribute("Unit");
                attrUnit.InnerText = mu.Unit;
                xmlMU.Attributes.Append(attrUnit);


                XmlAttribute attrDE = doc.CreateAttribute("DE");
                attrDE.InnerText = mu.DE;
                xmlMU.Attributes.Append(attrDE);

                XmlAttribute attrSM = doc.CreateAttribute("SM");
                attrSM.InnerText = mu.SM;
                xmlMU.Attributes.Append(attrSM);

                xmlMethod.AppendChild(xmlMU);
            }
            doc.AppendChild(xmlMethod);

            doc.Save(path);
        }
        #endregion
    }


    /// <summary>
    /// 方法单元,包括名称、单位、单价、说明
    /// </summary>
    public class clsMethodUnit
    {
        /// <summary>
        /// All four fields start as "", so a unit made with the empty constructor still writes
        /// empty attributes.
        /// </summary>
        private string m_name = "";
        private string m_Unit = "";
        private string m_DE = "";
        private string m_SM = "";

        #region 属性
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public string DE
        {
            get { return m_DE; }
            set { m_DE = value; }
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string SM
        {
            get { return m_SM; }
            set { m_SM = value; }
        }
        #endregion

        #region new

        /// <summary>
        /// 构造
        /// </summary>
        public clsMethodUnit(){}

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_Unit"></param>
        /// <param name="p_DE"></param>
        /// <param name="p_SM"></param>
        public clsMethodUnit(string p_name, string p_Unit, string p_DE,string p_SM)
        {
            // Values are stored as given, with no checks, and DE stays a string even though the
            // type describes it as a unit price.
            m_name = p_name;
            m_Unit = p_Unit;
            m_DE = p_DE;
            m_SM = p_SM;
        }
        #endregion
    }

}
