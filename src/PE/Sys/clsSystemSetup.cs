/*
 * Holds application settings with built-in defaults, loads overrides from System\SystemSetup.XML
 * in the project path when that file exists, and writes every setting back to it. The constructor
 * reads each child element of the root by its Name attribute and passes the Value attribute to the
 * matching property, converting numbers through clsPub.ToInt. Save builds a new Setup document
 * with one element per setting. GetRateWithStr picks one of the four grade symbols to label a bar
 * grade.
 */
namespace PE.Sys
{
    using System.Xml;

    /// <summary>
    /// 系统设置
    /// </summary>
    public class clsSystemSetup
    {
        /// <summary>
        /// 编辑单位名称
        /// </summary>
        public string EditUnitName
        {
            // Starts empty; saved under the Name key 单位 in element B.
            get
            {
                return m_editUnitName;
            }
            set
            {
                m_editUnitName = value;
            }
        }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            // Starts empty; saved under the key 用户名称 in element A, the first element Save writes.
            get
            {
                return m_userName;
            }
            set
            {
                m_userName = value;
            }
        }

        /// <summary>
        /// 钢筋图样样式:备选值  A; A4
        /// </summary>
        public string MXBStyle
        {
            get
            {
                // An empty value reads back as A, so clearing it in the file or through the setter
                // restores the default. Null is returned as null, because only the empty string is
                // checked.
                if (m_MXBStyle == "")
                    return "A";
                return m_MXBStyle;
            }
            set
            {
                m_MXBStyle = value;
            }
        }

        /// <summary>
        /// 钢筋图样打印样式:备选值  A; A4
        /// </summary>
        public string MXBPrintStyle
        {
            get
            {
                // Same empty-to-A rule as MXBStyle; saved under the key 钢筋图样打印样式 in element D.
                if (m_MXBPrintStyle == "")
                    return "A";
                return m_MXBPrintStyle;
            }
            set
            {
                m_MXBPrintStyle = value;
            }
        }

        /// <summary>
        /// 钢筋图样打印方式:备选值  Standard; FreeForm
        /// </summary>
        public string MXBPrintKind
        {
            get
            {
                // Defaults to Standard. The constructor writes the loaded value straight into the
                // field, which has the same effect as this plain setter.
                return m_MXBPrintKind;
            }
            set
            {
                m_MXBPrintKind = value;
            }
        }

        /// <summary>
        /// 1级钢筋符号:缺省为 Ⅰ
        /// </summary>
        public string WithStr_A
        {
            get
            {
                // Returned by GetRateWithStr when GetJRate gives 1. It is saved under the key A in
                // element E, so the element name and the key differ.
                return m_withStr_A;
            }
            set
            {
                m_withStr_A = value;
            }
        }

        /// <summary>
        /// 2级钢筋符号:缺省为 Ⅱ
        /// </summary>
        public string WithStr_B
        {
            get
            {
                // Used for grade 2 and stored under key B, which Save puts in element F.
                return m_withStr_B;
            }
            set
            {
                m_withStr_B = value;
            }
        }

        /// <summary>
        /// 3级钢筋符号:缺省为 Ⅲ
        /// </summary>
        public string WithStr_C
        {
            get
            {
                // Used for grade 3 and stored under key C in element G.
                return m_withStr_C;
            }
            set
            {
                m_withStr_C = value;
            }
        }

        /// <summary>
        /// L级钢筋符号:缺省为 L
        /// </summary>
        public string WithStr_L
        {
            get
            {
                // Used for grade 4 and stored under key L in element H. The element named L in the
                // file holds MXBPrintKind instead, which causes no clash because loading matches
                // on the Name attribute only.
                return m_withStr_L;
            }
            set
            {
                m_withStr_L = value;
            }
        }

        /// <summary>
        /// 自动保存间隔
        /// </summary>
        public int SaveTime
        {
            get
            {
                // Defaults to 60. No unit or range is enforced, and the loaded text goes through
                // clsPub.ToInt.
                return m_saveTime;
            }
            set
            {
                m_saveTime = value;
            }
        }

        /// <summary>
        /// 检查网络锁
        /// </summary>
        public int CheckNetLock
        {
            get
            {
                // Defaults to 0 and is stored as its decimal text in element J.
                return m_checkNetLock;
            }
            set
            {
                m_checkNetLock = value;
            }
        }

        /// <summary>
        /// 构件量统计方式 矩阵 0;1
        /// </summary>
        public int CaleWorkNum
        {
            get
            {
                // Defaults to 1 and is stored in element K.
                return m_caleWorkNum;
            }
            set
            {
                m_caleWorkNum = value;
            }
        }

        /// <summary>
        /// 输出量统计相同项合并方式
        /// </summary>
        public string WorkNumSumKind
        {
            get
            {
                // Defaults to 相同项合并 and is stored as text in element M.
                return m_WorkNumSumKind;
            }
            set
            {
                m_WorkNumSumKind = value;
            }
        }

        /// <summary>
        /// 钢筋图形构件特征
        /// </summary>
        public string DefineChart
        {
            get
            {
                // Defaults to the text 9; it is kept as a string and never parsed here.
                return m_DefineChart;
            }
            set
            {
                m_DefineChart = value;
            }
        }

        /// <summary>
        /// 是否自动压缩网络工作文件
        /// </summary>
        public int AutoZipWork
        {
            get
            {
                // Defaults to 0 and is read back through clsPub.ToInt, like the other integer
                // settings.
                return m_AutoZipWork;
            }
            set
            {
                m_AutoZipWork = value;
            }
        }

        /// <summary>
        /// Pre中实际端距的显示
        /// </summary>
        public int ShowRealLen
        {
            get
            {
                // Defaults to 0 and is stored in element P, the last one Save writes.
                return m_showRealLen;
            }
            set
            {
                m_showRealLen = value;
            }
        }

        /// <summary>
        /// These initial values are the defaults. The constructor overwrites only those whose keys
        /// appear in the file.
        /// </summary>
        private string m_editUnitName = "";
        private string m_userName = "";
        private string m_MXBStyle = "A";
        private string m_MXBPrintStyle = "A";
        private string m_withStr_A = "Ⅰ";
        private string m_withStr_B = "Ⅱ";
        private string m_withStr_C = "Ⅲ";
        private string m_withStr_L = "L";
        private int m_checkNetLock = 0;
        private int m_saveTime = 60;
        private int m_caleWorkNum = 1;
        private string m_WorkNumSumKind = "相同项合并";
        private string m_MXBPrintKind = "Standard";
        private string m_DefineChart = "9";
        private int m_showRealLen = 0;
        private int m_AutoZipWork = 0;

        public clsSystemSetup()
        {
            string s = Project.clsPub.Path+"System\\SystemSetup.XML";
            // Without the file, every setting keeps its default, and nothing is written until Save
            // is called.
            if(System.IO.File.Exists(s))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(s);

                XmlElement root = doc.DocumentElement;
                foreach(XmlNode node in root.ChildNodes)
                {
                    // Every child must be an element with Name and Value attributes, because both
                    // are read without a check. Keys are compared exactly, an unknown key is
                    // skipped, and when a key repeats, the last element wins. Example: an element
                    // with Name SaveTime and Value 120 sets SaveTime to 120, whatever the element
                    // itself is called.
                    XmlElement ele= (XmlElement)node;
                    if(ele.Attributes["Name"].InnerText=="用户名称") {UserName = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="单位") {EditUnitName = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="钢筋图样样式") {MXBStyle = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="钢筋图样打印样式") {MXBPrintStyle = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="A") {WithStr_A = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="B") {WithStr_B = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="C") {WithStr_C = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="L") {WithStr_L = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="SaveTime") {SaveTime = Project.clsPub.ToInt(ele.Attributes["Value"].InnerText);}
                    else if(ele.Attributes["Name"].InnerText=="CheckNetLock") {CheckNetLock = Project.clsPub.ToInt(ele.Attributes["Value"].InnerText);}
                    else if(ele.Attributes["Name"].InnerText=="CaleWorkNum") {CaleWorkNum = Project.clsPub.ToInt(ele.Attributes["Value"].InnerText);}
                    else if(ele.Attributes["Name"].InnerText=="MXBPrintKind") {m_MXBPrintKind = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="WorkNumSumKind") {WorkNumSumKind = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="DefineChart") {DefineChart = ele.Attributes["Value"].InnerText;}
                    else if(ele.Attributes["Name"].InnerText=="AutoZipWork") {AutoZipWork = Project.clsPub.ToInt(ele.Attributes["Value"].InnerText);}
                    else if(ele.Attributes["Name"].InnerText=="ShowRealLen") {ShowRealLen = Project.clsPub.ToInt(ele.Attributes["Value"].InnerText);}
                }
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Uses the same path as the constructor; the file is replaced entirely.
            string s = Project.clsPub.Path+"System\\SystemSetup.XML";

            XmlDocument doc = new XmlDocument();
            // The element names A to P only set the order of the entries. Each setting is
            // identified by its Name attribute, which must match the strings the constructor
            // compares against.
            XmlElement root = doc.CreateElement("Setup");

            XmlElement nodeA = doc.CreateElement("A");
            XmlAttribute attA = doc.CreateAttribute("Name");
            attA.InnerText = "用户名称";
            nodeA.Attributes.Append(attA);
            XmlAttribute attA2 = doc.CreateAttribute("Value");
            attA2.InnerText = UserName;
            nodeA.Attributes.Append(attA2);
            root.AppendChild(nodeA);

            XmlElement nodeB = doc.CreateElement("B");
            XmlAttribute attB = doc.CreateAttribute("Name");
            attB.InnerText = "单位";
            nodeB.Attributes.Append(attB);
            XmlAttribute attB2 = doc.CreateAttribute("Value");
            attB2.InnerText = EditUnitName;
            nodeB.Attributes.Append(attB2);
            root.AppendChild(nodeB);

            XmlElement nodeC = doc.CreateElement("C");
            XmlAttribute attC = doc.CreateAttribute("Name");
            attC.InnerText = "钢筋图样样式";
            nodeC.Attributes.Append(attC);
            XmlAttribute attC2 = doc.CreateAttribute("Value");
            attC2.InnerText = MXBStyle;
            nodeC.Attributes.Append(attC2);
            root.AppendChild(nodeC);

            XmlElement nodeD = doc.CreateElement("D");
            XmlAttribute attD = doc.CreateAttribute("Name");
            attD.InnerText = "钢筋图样打印样式";
            nodeD.Attributes.Append(attD);
            XmlAttribute attD2 = doc.CreateAttribute("Value");
            attD2.InnerText = MXBPrintStyle;
            nodeD.Attributes.Append(attD2);
            root.AppendChild(nodeD);

            XmlElement nodeE = doc.CreateElement("E");
            XmlAttribute attE = doc.CreateAttribute("Name");
            attE.InnerText = "A";
            nodeE.Attributes.Append(attE);
            XmlAttribute attE2 = doc.CreateAttribute("Value");
            attE2.InnerText = WithStr_A;
            nodeE.Attributes.Append(attE2);
            root.AppendChild(nodeE);

            XmlElement nodeF = doc.CreateElement("F");
            XmlAttribute attF = doc.CreateAttribute("Name");
            attF.InnerText = "B";
            nodeF.Attributes.Append(attF);
            XmlAttribute attF2 = doc.CreateAttribute("Value");
            attF2.InnerText = WithStr_B;
            nodeF.Attributes.Append(attF2);
            root.AppendChild(nodeF);

            XmlElement nodeG = doc.CreateElement("G");
            XmlAttribute attG = doc.CreateAttribute("Name");
            attG.InnerText = "C";
            nodeG.Attributes.Append(attG);
            XmlAttribute attG2 = doc.CreateAttribute("Value");
            attG2.InnerText = WithStr_C;
            nodeG.Attributes.Append(attG2);
            root.AppendChild(nodeG);

            XmlElement nodeH = doc.CreateElement("H");
            XmlAttribute attH = doc.CreateAttribute("Name");
            attH.InnerText = "L";
            nodeH.Attributes.Append(attH);
            XmlAttribute attH2 = doc.CreateAttribute("Value");
            attH2.InnerText = WithStr_L;
            nodeH.Attributes.Append(attH2);
            root.AppendChild(nodeH);

            XmlElement nodeI = doc.CreateElement("I");
            XmlAttribute attI = doc.CreateAttribute("Name");
            attI.InnerText = "SaveTime";
            nodeI.Attributes.Append(attI);
            XmlAttribute attI2 = doc.CreateAttribute("Value");
            // Integers are written with ToString and read back through clsPub.ToInt when the
            // constructor loads them.
            attI2.InnerText = SaveTime.ToString();
            nodeI.Attributes.Append(attI2);
            root.AppendChild(nodeI);

            XmlElement nodeJ = doc.CreateElement("J");
            XmlAttribute attJ = doc.CreateAttribute("Name");
            attJ.InnerText = "CheckNetLock";
            nodeJ.Attributes.Append(attJ);
            XmlAttribute attJ2 = doc.CreateAttribute("Value");
            attJ2.InnerText = CheckNetLock.ToString();
            nodeJ.Attributes.Append(attJ2);
            root.AppendChild(nodeJ);

            XmlElement nodeK = doc.CreateElement("K");
            XmlAttribute attK = doc.CreateAttribute("Name");
            attK.InnerText = "CaleWorkNum";
            nodeK.Attributes.Append(attK);
            XmlAttribute attK2 = doc.CreateAttribute("Value");
            attK2.InnerText = CaleWorkNum.ToString();
            nodeK.Attributes.Append(attK2);
            root.AppendChild(nodeK);

            XmlElement nodeL = doc.CreateElement("L");
            XmlAttribute attL = doc.CreateAttribute("Name");
            attL.InnerText = "MXBPrintKind";
            nodeL.Attributes.Append(attL);
            XmlAttribute attL2 = doc.CreateAttribute("Value");
            attL2.InnerText = MXBPrintKind;
            nodeL.Attributes.Append(attL2);
            root.AppendChild(nodeL);

            XmlElement nodeM = doc.CreateElement("M");
            XmlAttribute attM = doc.CreateAttribute("Name");
            attM.InnerText = "WorkNumSumKind";
            nodeM.Attributes.Append(attM);
            XmlAttribute attM2 = doc.CreateAttribute("Value");
            attM2.InnerText = WorkNumSumKind;
            nodeM.Attributes.Append(attM2);
            root.AppendChild(nodeM);

            XmlElement nodeN = doc.CreateElement("N");
            XmlAttribute attN = doc.CreateAttribute("Name");
            attN.InnerText = "DefineChart";
            nodeN.Attributes.Append(attN);
            XmlAttribute attN2 = doc.CreateAttribute("Value");
            attN2.InnerText = DefineChart;
            nodeN.Attributes.Append(attN2);
            root.AppendChild(nodeN);

            XmlElement nodeO = doc.CreateElement("O");
            XmlAttribute attO = doc.CreateAttribute("Name");
            attO.InnerText = "AutoZipWork";
            nodeO.Attributes.Append(attO);
            XmlAttribute attO2 = doc.CreateAttribute("Value");
            attO2.InnerText = AutoZipWork.ToString();
            nodeO.Attributes.Append(attO2);
            root.AppendChild(nodeO);

            XmlElement nodeP = doc.CreateElement("P");
            XmlAttribute attP = doc.CreateAttribute("Name");
            attP.InnerText = "ShowRealLen";
            nodeP.Attributes.Append(attP);
            XmlAttribute attP2 = doc.CreateAttribute("Value");
            attP2.InnerText = ShowRealLen.ToString();
            nodeP.Attributes.Append(attP2);
            root.AppendChild(nodeP);

            // The root is attached only after all sixteen settings have been appended, and all of
            // them are written, even those that still hold their defaults.
            doc.AppendChild(root);
            doc.Save(s);
        }

        /// <summary>
        /// 根据钢筋用类型，取得钢筋显示用字符
        /// </summary>
        /// <param name="p_rate"></param>
        /// <returns></returns>
        public string GetRateWithStr(string p_rate)
        {
            // GetJRate is called again, with the same argument, for each comparison. Grades 1 to 4
            // map to the A, B, C and L symbols, and any other result gives an empty string.
            // Example: a rate for which GetJRate returns 2 yields the current WithStr_B.
            if(App.clsFunction.GetJRate(p_rate)==1)return m_withStr_A;
            if(App.clsFunction.GetJRate(p_rate)==2)return m_withStr_B;
            if(App.clsFunction.GetJRate(p_rate)==3)return m_withStr_C;
            if(App.clsFunction.GetJRate(p_rate)==4)return m_withStr_L;
            return "";
        }
    }
}
