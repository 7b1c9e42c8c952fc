/*
 * Keeps the help text for one named part as two lists of clsHelpPara, one for main parameters and
 * one for auxiliary parameters. It reads and writes them as an XML file under System\Help in the
 * project path. The constructor stores the name and loads the file at once. Lookups and
 * add-or-replace calls then work on the lists in memory, and Save writes both lists back,
 * replacing the whole file.
 */
namespace PE.Parts
{
    using System.IO;
	using System.Xml;
    using System.Collections;
    using PE.Para;

    /// <summary>
    /// 构件帮助说明
    /// </summary>
	public class clsPartsHelp
	{
        /// <summary>
        /// 构件帮助说明类
        /// </summary>
        /// <param name="p_name"></param>
		public clsPartsHelp(string p_name)
		{
            // The name must be set before LoadPara runs, because it forms the file name.
            m_name = p_name;
            LoadPara();
		}

        private ArrayList m_mainPara = new ArrayList();                 //主构件参数
        private ArrayList m_otherPara = new ArrayList();                //辅助构件参数
        private string m_name = "";

        /// <summary>
        /// 获得主构件参数帮助说明
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        public clsHelpPara GetMainPara(string p_name)
        {
            // When no entry matches, a new clsHelpPara carrying only the name is returned but not
            // added to the list, so the result is not null.
            clsHelpPara para = new clsHelpPara(p_name);
            for(int i=0;i<m_mainPara.Count;i++)
            {
                clsHelpPara p = (clsHelpPara)m_mainPara[i];
                if(p.Name==p_name)
                {
                    para = p;
                    break;
                }
            }
            return para;
        }

        /// <summary>
        /// 获得辅助构件参数帮助说明
        /// </summary>
        /// <param name="p_name"></param>
        /// <returns></returns>
        public clsHelpPara GetOtherPara(string p_name)
        {
            // Same lookup as GetMainPara, but over the auxiliary list.
            clsHelpPara para = new clsHelpPara(p_name);
            for(int i=0;i<m_otherPara.Count;i++)
            {
                clsHelpPara p = (clsHelpPara)m_otherPara[i];
                if(p.Name==p_name)
                {
                    para = p;
                    break;
                }
            }
            return para;
        }

        /// <summary>
        /// 添加/修改主构件参数帮助说明
        /// </summary>
        /// <param name="p_para"></param>
        public void AddMainPara(clsHelpPara p_para)
        {
            bool b = false;                                             //判断为修改
            // The loop has no break, so every entry with the same name is replaced, not just the
            // first; the new entry is appended only when none matched.
            for(int i=0;i<m_mainPara.Count;i++)
            {
                clsHelpPara p = (clsHelpPara)m_mainPara[i];
                if(p.Name==p_para.Name)                                 //修改
                {
                    m_mainPara[i] = p_para;
                    b = true;
                }
            }
            if(!b)m_mainPara.Add(p_para);
        }

        /// <summary>
        /// 添加/修改辅助构件参数帮助说明
        /// </summary>
        /// <param name="p_para"></param>
        public void AddOtherPara(clsHelpPara p_para)
        {
            // Same as AddMainPara, but for the auxiliary list.
            bool b = false;                                             //判断为修改
            for(int i=0;i<m_otherPara.Count;i++)
            {
                clsHelpPara p = (clsHelpPara)m_otherPara[i];
                if(p.Name==p_para.Name)                                 //修改
                {
                    m_otherPara[i] = p_para;
                    b = true;
                }
            }
            if(!b)m_otherPara.Add(p_para);
        }

        /// <summary>
        /// 载入构件帮助参数
        /// </summary>
        public void LoadPara()
        {
            string s = Project.clsPub.Path + "System\\Help\\" + m_name + ".xml";
            // If the file is missing, both lists stay as they are, which for a new object means
            // empty.
            if(System.IO.File.Exists(s))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(s);
                // Only the MainPara and OtherPara sections are read and other top-level elements
                // are skipped. The root's Name attribute is not compared with m_name.
                foreach(XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XmlElement root = (XmlElement)node;
                    if(root.Name=="MainPara")
                    {
                        foreach(XmlNode childnode in root.ChildNodes)
                        {
                            // Each child must be an element carrying Name, Help and Stipulation
                            // attributes, because each is read without a check. Entries are
                            // appended without looking for duplicates, so calling LoadPara again
                            // adds the file's entries a second time, and the Get methods return
                            // the first of them.
                            XmlElement p = (XmlElement)childnode;
                            clsHelpPara para = new clsHelpPara();
                            para.Name = p.Attributes["Name"].InnerText;
                            para.Help = p.Attributes["Help"].InnerText;
                            para.Stipulation = p.Attributes["Stipulation"].InnerText;
                            m_mainPara.Add(para);
                        }
                    }
                    else if(root.Name=="OtherPara")
                    {
                        foreach(XmlNode childnode in root.ChildNodes)
                        {
                            XmlElement p = (XmlElement)childnode;
                            clsHelpPara para = new clsHelpPara();
                            para.Name = p.Attributes["Name"].InnerText;
                            para.Help = p.Attributes["Help"].InnerText;
                            para.Stipulation = p.Attributes["Stipulation"].InnerText;
                            m_otherPara.Add(para);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存构件参数帮助说明
        /// </summary>
        public void Save()
        {
            string s = Project.clsPub.Path+"System\\Help\\" + m_name + ".xml";
            XmlDocument doc = new XmlDocument();
            XmlElement ele = doc.CreateElement("Parts");

            XmlAttribute att = doc.CreateAttribute("Name");
            att.InnerText = m_name;
            ele.Attributes.Append(att);

            XmlElement mxb;
            // An empty list writes no section at all, so loading the file back also gives an empty
            // list.
            if(m_mainPara.Count>0) 
            {
                mxb = GetParaElement(m_mainPara,doc,"MainPara");        //主构件
                ele.AppendChild(mxb);
            }
            if(m_otherPara.Count>0) 
            {
                mxb = GetParaElement(m_otherPara,doc,"OtherPara");      //辅助构件
                ele.AppendChild(mxb);
            }                        
            doc.AppendChild(ele);
            // Replaces any existing file for this part with the current contents of both lists.
            doc.Save(s);
        }

        /// <summary>
        /// 生成EXML
        /// </summary>
        /// <param name="p_paraList"></param>
        /// <param name="p_doc"></param>
        /// <param name="p_elementName"></param>
        /// <returns></returns>
        private XmlElement GetParaElement(ArrayList p_paraList,XmlDocument p_doc,string p_elementName)
        {
            // Writes one Para element per entry, in list order, with the three attributes that
            // LoadPara reads. The element name Para is not checked when loading.
            XmlElement root = p_doc.CreateElement(p_elementName);
            for(int i=0;i<p_paraList.Count;i++)
            {
                XmlElement ele = p_doc.CreateElement("Para");

                clsHelpPara para = (clsHelpPara)p_paraList[i];
                XmlAttribute att;

                att = p_doc.CreateAttribute("Name");
                att.InnerText = para.Name;
                ele.Attributes.Append(att);
                att = p_doc.CreateAttribute("Help");
                att.InnerText = para.Help;
                ele.Attributes.Append(att);
                att = p_doc.CreateAttribute("Stipulation");
                att.InnerText = para.Stipulation;
                ele.Attributes.Append(att);

                root.AppendChild(ele);
            }
            return root;
        }
    }
}
