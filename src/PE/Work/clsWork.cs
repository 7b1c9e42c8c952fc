/*
 * Keeps one open project in a temp folder of XML files (SavePath) and mirrors each saved file as a
 * Name/Data row in the File table of a per-project database (SaveWorkFullName, code plus
 * ".LBGJ5"). Opening goes through CreateTempFile, which either writes the File rows of a ".LBGJ5"
 * database into the temp folder or unzips another archive, copies its files in and stores them;
 * Work.XML and GJIndex.XML are then parsed into fields. Editing methods change the tree or the
 * part files, then call SaveWorkInfo, SaveTree or SaveToDB so the database follows the disk. Part
 * data files are named after m_partsID, a counter that AddLeaf raises and Work.XML persists.
 * m_DBWork must be open (CreateDBWork or CreateTempFile) before any SaveToDB, and m_tree only
 * exists once New or Open with a form has built the editor.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1FlexGrid;

namespace PE.Work
{
    /// <summary>
    /// clsWork 的摘要说明。
    /// </summary>
    public class clsWork
    {
        /// <summary>
        /// Project parameters as PE.Para.clsBasePara name/value pairs, filled from the "Para"
        /// element of Work.XML and written back by SaveWorkInfo; GetWorkParaValue searches this
        /// list before the system defaults.
        /// </summary>
        private System.Collections.ArrayList m_paraList = new ArrayList();
        private clsWorkInfo        m_workInfo;
        private PE.Floor.clsFloors m_floors;
        private PE.Component.clsTree m_tree;
        /// <summary>
        /// Project code: it names the temp folder (D plus code), the database file (code plus
        /// ".LBGJ5"), the zip written by SaveZipFile and the editor caption; OpenTemp and
        /// CreateTempFile derive it from a folder or file name.
        /// </summary>
        private string m_code;
        /// <summary>
        /// Set only by New and Open with a form; Open(string) leaves it as it was, so members that
        /// go through WorkEditor need one of those first.
        /// </summary>
        private frmWorkEditor m_workEditor;
        /// <summary>
        /// Leaf remembered by CopyNode and read by PastNode.
        /// </summary>
        private System.Windows.Forms.TreeNode m_copyNode; 
        private frmWorkInfo m_BaseParaForm;
        /// <summary>
        /// Highest part number handed out so far; AddLeaf increments it before use, so a new
        /// project's first part gets 1, and SaveWorkInfo stores it as the PartsID attribute of the
        /// Work.XML root.
        /// </summary>
        private int m_partsID = 0;
        private string m_savePath          = "";//工程临时文件存放路径
        private string m_ZipFileSavePath = "";  //工程保存路径
        private string m_saveWorkFillName  =""; //工程文件名 
        /// <summary>
        /// Database on the project file; SaveToDB writes rows to its File table and CreateTempFile
        /// reads them back.
        /// </summary>
        private PE.DB.clsDataBase m_DBWork;
        private clsBaseValueCollection m_baseValues = new clsBaseValueCollection();
        /// <summary>
        /// Only one of m_activeF and m_activeText is non-null after a setter runs, because each
        /// setter clears the other; FillTextToEditor writes to whichever is set.
        /// </summary>
        private C1FlexGrid m_activeF = null;
        private TextBox m_activeText = null;
        /// <summary>
        /// Last input of the frmInputL dialog, kept so the next AddLeaf_KL call opens the dialog
        /// pre-filled through SetInfo.
        /// </summary>
        private PE.InfoCake.clsInfo_KL m_Info_L = new PE.InfoCake.clsInfo_KL();
        private  string m_CopyWorkNumSetupInfo = "" ;

        //用于构件操作时的文件夹返回问题的刷新
        private ArrayList m_GJIndex = new ArrayList();

        private PE.Parts.clsParts m_ActiveParts = null;
        /// <summary>
        /// clsHandParts entries, at most one per name as kept by AddMetreCol, each holding its own
        /// column state.
        /// </summary>
        private ArrayList m_ActivePartsLst = new ArrayList();

        /// <summary>
        /// Both events are raised by SaveZipFile, before and after the zip is written.
        /// </summary>
        public event EventHandlerBeforeSave OnBeforeSave;
        public event EventHandlerAfterSave OnAfterSave;
        

        #region Attribute

        public string Code
        {
            get{return m_code;}
            set{m_code = value;}
        }

        public PE.Parts.clsParts ActiveParts
        {
            get{return m_ActiveParts;}
            set{m_ActiveParts = value;}
        }

        public string SavePath      //原名 m_path
        {
            get
            {
                // On first use the folder is Temp\D<code>\ under clsPub.Path; if that exists,
                // D<code>_1\, D<code>_2\ and so on are tried until one is free, so with D7\ and
                // D7_1\ present the result is D7_2\. The choice is cached in m_savePath, so Code
                // must be set before the first read or the folder name is just "D".
                if(m_savePath == "")
                {
                    string savePath = Project.clsPub.Path + "Temp\\D" + m_code;
                    string s        = savePath + "\\" ;

                    int i = 0;
                    while(System.IO.Directory.Exists(s))
                    {
                        i++;
                        s = savePath + "_" + i.ToString() + "\\";
                    }
                    // If more than ten numbered folders already exist, the suffix drops back by
                    // ten only when that folder is free; a folder that exists (another session's)
                    // is never reused, so with D5 through D5_12 present the name stays D5_13\.
                    if (i > 10 && !System.IO.Directory.Exists(savePath + "_" + (i - 10).ToString() + "\\"))
                    {
                        i = i - 10;
                        s = savePath + "_" + i.ToString() + "\\";
                    }
                    m_savePath = s;
                }
                // The folder is recreated on every read if it was removed, so callers can append a
                // file name and write straight away.
                if (!System.IO.Directory.Exists(m_savePath))
                {
                    System.IO.Directory.CreateDirectory(m_savePath);
                }
                
                return m_savePath;
            }
            set{m_savePath = value;}
        }

        public string ZipFileSavePath
        {
            get
            {
                // Falls back to the global save path and always ends with a backslash, so Code
                // plus an extension can be appended directly.
                if(m_ZipFileSavePath == "") m_ZipFileSavePath = Project.clsPub.SavePath;
                if (!m_ZipFileSavePath.EndsWith("\\")) m_ZipFileSavePath += "\\";   
                return m_ZipFileSavePath;
            }
            set{m_ZipFileSavePath = value;}
        }

        public string  SaveWorkFullName    //原名 WorkFileName
        {
            get
            {
                // Built once from ZipFileSavePath and Code, then cached: with ZipFileSavePath
                // "C:\Work\" and Code "A1" it is "C:\Work\A1.LBGJ5", and later changes to either
                // property no longer affect it.
                if(m_saveWorkFillName == "")
                {
                    string s =  ZipFileSavePath;
                    m_saveWorkFillName = s +Code + ".LBGJ5" ;
                }
                return m_saveWorkFillName;
            }
        }

        public PE.Work.clsWorkInfo  WorkInfo
        {
            get{return m_workInfo;}
            set 
            {
                m_workInfo = value;
            }
        }

        public PE.Floor.clsFloors Floors
        {
            get{return m_floors;}
            set{m_floors = value;}
        }
        
        public PE.Component.clsTree Tree
        {
            get{return m_tree;}
        }

        public System.Collections.ArrayList ParaList
        {
            get{return m_paraList;}
            set{m_paraList = value;}
        }

        public clsBaseValueCollection BaseValueCollection
        {
            get{return m_baseValues;}
            set{m_baseValues = value;}
        }

        /// <summary>
        /// List of clsGJRecord rows; SetupGJInfo replaces it and SaveGJIndex writes it to
        /// GJIndex.XML, which LoadGJIndex reads back.
        /// </summary>
        public System.Collections.ArrayList GJIndex
        {
            get{return m_GJIndex;}
            set{m_GJIndex = value;}
        }
        //#region 节点零件对象序号属性
        public int PartsID
        {
            get
            {
                // Part number of the selected tree node, parsed from the second tag field;
                // PastNode shows the tag laid out as node kind, first field, second field
                // separated by "|". This is not the m_partsID counter.
                string s = m_tree.GetNodeTagString2();
                return Project.clsPub.ToInt(s);
            }
        }
        //#endregion

        //#region 节点零件名称属性
        public string PartsName
        {
            get
            {
                // First tag field of the selected node, the field PastNode fills with the source
                // part's kind.
                return m_tree.GetNodeTagString1();
            }
        }
        //#endregion
        //#region 工程编辑窗口属性
        public frmWorkEditor WorkEditor
        {
            get{return m_workEditor;}
        }
        //#endregion

        //#region 激活编辑器属性
        public C1FlexGrid ActiveF
        {
            get{return m_activeF;}
            set 
            {
                // Clearing the text box makes the grid the only target for FillTextToEditor.
                m_activeF = value;
                m_activeText = null;
            }
        }

        public TextBox ActiveText
        {
            get{return m_activeText;}
            set 
            {
                // Clearing the grid makes the text box the only target for FillTextToEditor.
                m_activeText = value;
                m_activeF = null;
            }
        }
        //#endregion

        //#region 获取工程基本参数窗口属性BaseParaForm
        public frmWorkInfo BaseParaForm
        {
            get
            {
                return m_BaseParaForm;
            }
        }
        //#endregion

        public string CopyWorkNumSetupInfo
        {
            set{m_CopyWorkNumSetupInfo = value;}
            get{return m_CopyWorkNumSetupInfo;}
        }

        #endregion

        #region //构造函数

        public clsWork()
        {
        }
        #endregion

        //#region 工程设置窗体WorkSetup
        public void WorkSetup()
        {
            // The dialog's three editors are loaded from the current work info, floors and this
            // object's parameters; only on OK are those three replaced by the dialog's results,
            // after which the tree is rebuilt from the floor list and both the tree and Work.XML
            // are written and stored.
            frmWorkSetup frm = new frmWorkSetup();
            frm.ctlWorkInfoEditor.LoadWorkInfo(m_workInfo);
            frm.ctlFloorEditor.LoadFloors(m_floors);
            frm.ctlWorkParaEditor.Work = this;
            frm.ctlWorkParaEditor.RefreshValue();
            DialogResult r = frm.ShowDialog();
            if(r == DialogResult.OK)
            {
                m_workInfo = frm.ctlWorkInfoEditor.GetWorkInfo;
                ParaList   = frm.ctlWorkParaEditor.GetParaList;
                m_floors   = frm.ctlFloorEditor.GetFloors;

                //根据楼层表和树生成
                m_tree.RefreshByFloors(m_floors);

                SaveTree();
                SaveWorkInfo();
            }
        }

        //#region 工程参数设置窗体BaseParaFormShow
        public void ShowBaseParaDialog()
        {
            // Shown modeless; each call creates a new form and the field then refers only to the
            // newest one.
            m_BaseParaForm = new frmWorkInfo(this);
            m_BaseParaForm.Show();
        }
        //#endregion

        //#region 构件归集信息
        public void SetupGJInfo()
        {
            // The dialog edits the current GJIndex list; on OK its list replaces the field and is
            // written to GJIndex.XML and the database.
            PE.Work.frmGJInfo frm = new frmGJInfo(m_GJIndex);
            DialogResult r = frm.ShowDialog();
            if(r == DialogResult.OK)
            {
                m_GJIndex = frm.GJIndex;
                SaveGJIndex();
            }
        }
        //#endregion

        //#region 新建工程New
        public void New(System.Windows.Forms.Form Mdifrm) 
        {
            // Needs Code and Floors set beforehand. The editor is built first because the tree
            // comes from it, and CreateDBWork runs before the saves because SaveToDB writes
            // through m_DBWork.
            frmWorkEditor frmW = new frmWorkEditor(this,Mdifrm);
            frmW.Text = "工程:" + m_code;
            frmW.Show();
            m_workEditor = frmW;
            m_tree = frmW.Tree;

            // One child directory per floor under the root, tagged "floor|<name>"; DelNode refuses
            // to delete nodes whose first tag field is "floor".
            for(int i=0;i<m_floors.Count;i++)
            {
                m_tree.AddChildDir(m_floors[i].ToString(),"floor|"+m_floors[i].Name, m_tree.Nodes[0]);
            }

            CreateDBWork();
            SaveWorkInfo();
            SaveTree();
        }
        //#endregion

        /// <summary>
        /// 打开临时文件夹
        /// </summary>
        /// <param name="p_DirName"></param>
        /// <param name="Mdifrm"></param>
        public void OpenTemp(string p_DirName, System.Windows.Forms.Form Mdifrm)
        {
            //解析工程代码
            string[] ss = p_DirName.Split(new char[]{'\\','/'});
            // The last folder name gives the code (the path may use either separator). A leading "D" is stripped because SavePath
            // names temp folders "D" + code. For example, ...\Temp\D2041 gives code 2041.
            Code = ss[ss.Length-1];
            if (Code.Substring(0,1) == "D")
            {
                Code = Code.Substring(1);
            }
            // CreateDBWork relies on Code set just above, since SaveWorkFullName is built from it.
            CreateDBWork();
            //复制文件到临时文件夹
            string[] files = System.IO.Directory.GetFiles(p_DirName);
            for (int i=0;i<files.Length ;i++)
            {
                string p = System.IO.Path.GetFileName(files[i]);
                // Each file goes into the temp folder chosen by SavePath and is stored as a
                // database row under its bare file name.
                System.IO.File.Copy(files[i],SavePath + p);
                SaveToDB(p);
            }

            // SaveWorkFullName now exists, so Open takes the ".LBGJ5" branch of CreateTempFile and
            // writes the stored rows back into the same temp folder, replacing the copies made
            // above.
            Open(SaveWorkFullName,Mdifrm);
        }

        /// <summary>
        /// 打开已存在工程
        /// </summary>
        /// <param name="p_path">工程保存路径</param>
        /// <param name="Mdifrm">主窗口句柄</param>
        public void Open(string p_path ,System.Windows.Forms.Form Mdifrm)
        {
            // After this the temp folder must hold Work.XML; XmlDocument.Load throws if it does
            // not.
            CreateTempFile(p_path);

            string filePath = SavePath + "Work.XML";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(filePath);
            XmlElement rootElement = xmldoc.DocumentElement;

            // The root must carry a PartsID attribute; it restores the counter that names new part
            // files.
            string str = rootElement.Attributes["PartsID"].InnerText.ToString();
            m_partsID = Project.clsPub.ToInt(str);

            // Children are matched by element name; names other than the four handled here are
            // ignored, and an absent element leaves its field as it was.
            foreach (XmlElement xmlelement in rootElement.ChildNodes)
            {
                if(xmlelement.Name == "WorkInfo")
                {
                    m_workInfo = new PE.Work.clsWorkInfo(xmlelement);
                } 
                else if(xmlelement.Name == "Floors")
                {
                    m_floors = new PE.Floor.clsFloors(xmlelement) ;
                }
                else if(xmlelement.Name == "Para")
                {
                    foreach (XmlElement tablepara in xmlelement.ChildNodes)
                    {
                        PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                        para.Name = tablepara.Attributes["Name"].InnerText;
                        para.Value = tablepara.Attributes["Value"].InnerText;
                        m_paraList.Add(para);
                    }
                }
                else if(xmlelement.Name == "BaseValue")
                {
                    m_baseValues = new clsBaseValueCollection(xmlelement) ;
                }
            }

           // The code taken from the file name overrides whatever code the stored work info held.
           m_workInfo.Code = m_code;

           PE.Work.frmWorkEditor frmW = new frmWorkEditor(this,Mdifrm);
           frmW.Text = "工程:" + m_code;
           frmW.Show();
           m_workEditor = frmW;
           // m_tree exists only from here on, so tree operations cannot run before this point.
           m_tree = frmW.Tree;

            //--LoadGJIndex
            LoadGJIndex();
            
        }

        /// <summary>
        /// 打开已存在工程
        /// </summary>
        /// <param name="p_path">工程保存路径</param>
        public void Open(string p_path)
        {
            // Loads the project data without building an editor, so m_tree and m_workEditor are
            // not set by this overload.
            CreateTempFile(p_path);
            LoadWork();
        }
        
        private void LoadWork()
        {
            // Same parsing as Open with a form: PartsID counter, then WorkInfo, Floors, Para and
            // BaseValue children by name, then GJIndex.XML.
            string filePath = SavePath + "Work.XML";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(filePath);
            XmlElement rootElement = xmldoc.DocumentElement;

            string str = rootElement.Attributes["PartsID"].InnerText.ToString();
            m_partsID = Project.clsPub.ToInt(str);

            foreach (XmlElement xmlelement in rootElement.ChildNodes)
            {
                if(xmlelement.Name == "WorkInfo")
                {
                    m_workInfo = new PE.Work.clsWorkInfo(xmlelement);
                } 
                else if(xmlelement.Name == "Floors")
                {
                    m_floors = new PE.Floor.clsFloors(xmlelement) ;
                }
                else if(xmlelement.Name == "Para")
                {
                    foreach (XmlElement tablepara in xmlelement.ChildNodes)
                    {
                        PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                        para.Name = tablepara.Attributes["Name"].InnerText;
                        para.Value = tablepara.Attributes["Value"].InnerText;
                        m_paraList.Add(para);
                    }
                }
                else if(xmlelement.Name == "BaseValue")
                {
                    m_baseValues = new clsBaseValueCollection(xmlelement) ;
                }
            }

            //--LoadGJIndex
            LoadGJIndex();
        }

        private void LoadGJIndex()
        {
            ArrayList ary=new ArrayList();
            string filePath = this.SavePath + "GJIndex.XML";
            // A missing GJIndex.XML leaves the current GJIndex list in place; otherwise the list
            // is replaced as a whole.
            if(System.IO.File.Exists(filePath))
            {
                XmlDocument xmldoc = new XmlDocument();               
                xmldoc.Load(filePath);
                XmlElement rootElement = xmldoc.DocumentElement;
                foreach (XmlElement xmlelement in rootElement.ChildNodes)
                {
                    clsGJRecord r=new clsGJRecord();
                    // Each child needs Code, GJ, SM and State attributes; element names (Row0,
                    // Row1, ...) are not checked when reading.
                    r.Code = xmlelement.Attributes["Code"].InnerText;
                    r.GJ = xmlelement.Attributes["GJ"].InnerText;
                    r.SM = xmlelement.Attributes["SM"].InnerText;
                    r.State = Project.clsPub.ToInt(xmlelement.Attributes["State"].InnerText);
                    ary.Add(r);                
                }
                this.GJIndex = ary;
            }

        }

        private void CreateTempFile(string p_path)
        {
            // A path that does not exist does nothing, and the caller then reads whatever Work.XML
            // is already in the temp folder.
            if(System.IO.File.Exists(p_path))
            {
                this.Code           = System.IO.Path.GetFileNameWithoutExtension(p_path);
                this.ZipFileSavePath =System.IO.Path.GetDirectoryName(p_path);
                // The extension test is case-insensitive; a ".LBGJ5" file is itself the project
                // database, any other extension is handled as a zip archive.
                if(System.IO.Path.GetExtension(p_path).ToUpper() == ".LBGJ5")
                {
                    //为了激活进度条
                   
                    PE.Form.frmLoadStatus frm = new PE.Form.frmLoadStatus();
                    // Code and ZipFileSavePath are taken from the same path just above, so this
                    // database is the file SaveWorkFullName also points to unless that name was
                    // cached before.
                    m_DBWork = new PE.DB.clsDataBase(p_path);
                    DataTable p_Table = m_DBWork.GetTable("File");

                    frm.SetSM("","正在装载工程："+System.IO.Path.GetFileNameWithoutExtension(p_path));
                    // The progress bar runs from 0 to the row count and is repainted on each row,
                    // because the loop keeps the UI thread busy.
                    frm.SetMaxValue2(p_Table.Rows.Count);       
                    frm.Show();
                    for (int i=0;i<p_Table.Rows.Count;i++)
                    {
                        frm.SetValue2(i);
                        frm.Refresh();
                        string folder   = SavePath;
                        string fileName = folder + p_Table.Rows[i]["Name"].ToString();
                        // Rows whose Name resolves outside the temp folder, for example
                        // "..\x.xml", are skipped and not written.
                        if (!IsInsideFolder(folder, fileName)) continue;
                        // The Data column must hold a byte array; any other value makes this cast
                        // throw.
                        byte[] data     = (byte[])p_Table.Rows[i]["Data"];
                        SaveBinaryFile(fileName, data);
                    }
                    frm.Close();
                    frm = null;
                           
                } 
                else 
                {
                    // Archive branch: CreateDBWork creates the code's ".LBGJ5" database beside the
                    // archive from the template if it is not there yet.
                    CreateDBWork();

                    // The archive is unzipped into Data_<code>\ beside it, but only when that
                    // folder does not exist; an existing folder is used with the files it already
                    // holds.
                    string tempFileFath=ZipFileSavePath + "Data_" + this.Code+"\\";

                    if(!System.IO.Directory.Exists(tempFileFath))
                    {
                        System.IO.Directory.CreateDirectory(tempFileFath);
                        Project.clsPub.UnZipFile(p_path,tempFileFath);
                    }

                    //复制文件到临时文件夹
                    string[] files = System.IO.Directory.GetFiles(tempFileFath);
                    for (int i=0;i<files.Length ;i++)
                    {
                        string fileName = System.IO.Path.GetFileName(files[i]);
                        // Copied without overwrite, then stored as a row so the database holds
                        // every file of the archive.
                        System.IO.File.Copy(files[i],SavePath + fileName);
                        SaveToDB(fileName);
                    }

                    //清除临时文件夹中的文件
                    System.IO.Directory.Delete(tempFileFath,true);
                    // The archive itself is removed, as is the unzip folder just before, so the
                    // project afterwards lives in the ".LBGJ5" database and the temp folder.
                    System.IO.File.Delete(p_path);
                }
            }
        }

        /// <summary>
        /// Used by CreateTempFile to keep stored file names inside the temp folder.
        /// </summary>
        private static bool IsInsideFolder(string p_folder, string p_fileName)
        {
            // Both paths are normalised to full form, and the folder gets a trailing separator.
            // Without it, "C:\T" would also match "C:\T2\a.xml".
            string folder = System.IO.Path.GetFullPath(p_folder);
            if (!folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) folder += System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(p_fileName);
            // Comparison ignores case, as Windows paths do; for folder "C:\T\" and name
            // "C:\T\..\x" the full path is "C:\x", which does not start with "C:\T\", so the
            // result is false.
            return full.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
        }

        //#region 保存工程信息表及构件存取表
        public void SaveWorkInfo()
        {
            // Work.XML layout: root "Work" with the PartsID counter, then the work info and floor
            // elements, a "Para" element of parameters and the base values; Open and LoadWork read
            // these children back by name.
            string fileName = SavePath + "Work.XML";
            XmlDocument xmldoc = new XmlDocument();
            XmlElement rootElement = xmldoc.CreateElement("Work");

            XmlAttribute pa = xmldoc.CreateAttribute("PartsID");
            pa.InnerText = m_partsID.ToString();
            rootElement.Attributes.Append(pa);

            XmlElement eleWorkInfo = m_workInfo.GetElement(xmldoc);
            rootElement.AppendChild(eleWorkInfo);
            XmlElement eleFloors = m_floors.GetElement(xmldoc);
            rootElement.AppendChild(eleFloors);
            //保存工程参数
            XmlElement eleWorkPara = xmldoc.CreateElement("Para");
            for(int i=0;i<m_paraList.Count;i++)
            {
                PE.Para.clsBasePara para = (PE.Para.clsBasePara)m_paraList[i];
                // Children are numbered Para0, Para1, ... but readers ignore the names and take
                // only the Name and Value attributes.
                XmlElement xmlelement = xmldoc.CreateElement("Para"+i.ToString());
                
                XmlAttribute xa = xmldoc.CreateAttribute("Name");
                xa.InnerText = para.Name;
                xmlelement.Attributes.Append(xa);

                XmlAttribute xa1 = xmldoc.CreateAttribute("Value");
                xa1.InnerText = para.Value;
                xmlelement.Attributes.Append(xa1);

                eleWorkPara.AppendChild(xmlelement);
            }
            rootElement.AppendChild(eleWorkPara);

            XmlElement eleBaseValue = m_baseValues.GetElement(xmldoc);
            rootElement.AppendChild(eleBaseValue);

            xmldoc.AppendChild(rootElement);
            // The file is written first because SaveToDB reads it back from disk to store it.
            xmldoc.Save(fileName);
            SaveToDB("Work.XML");
        }
        //#endregion
        //--SaveGJIndex
        public void SaveGJIndex()
        {
            // Writes one Row<i> element per record with Code, GJ, SM and State attributes, the
            // layout LoadGJIndex expects, then stores the file.
            string filePath = this.SavePath + "GJIndex.XML";
            XmlDocument xmlResult = new XmlDocument();
            XmlElement rootElement = xmlResult.CreateElement("GJIndex");
            for(int i=0;i<this.GJIndex.Count;i++)
            {
                clsGJRecord r=(clsGJRecord)this.GJIndex[i];
                XmlElement nodeElement = xmlResult.CreateElement("Row"+i.ToString());
                XmlAttribute xna = xmlResult.CreateAttribute("Code");
                xna.InnerText = r.Code;
                nodeElement.Attributes.Append(xna);
                XmlAttribute xna2 = xmlResult.CreateAttribute("GJ");
                xna2.InnerText = r.GJ;
                nodeElement.Attributes.Append(xna2);
                XmlAttribute xna3 = xmlResult.CreateAttribute("SM");
                xna3.InnerText = r.SM;
                nodeElement.Attributes.Append(xna3);       
                XmlAttribute xna4 = xmlResult.CreateAttribute("State");
                xna4.InnerText = r.State.ToString();
                nodeElement.Attributes.Append(xna4);       
                rootElement.AppendChild(nodeElement);
            }
            xmlResult.AppendChild(rootElement);
            xmlResult.Save(filePath);
            SaveToDB("GJIndex.XML");
        }

        //#region 保存树
        public void SaveTree()
        {
            // The tree writes worktree.xml, which is then stored as a row.
            m_tree.Save(SavePath + "worktree.xml");
            SaveToDB("worktree.xml");
        }
        //#endregion 

        //#region 保存当前工程
        public bool SaveZipFile()
        {
            if(OnBeforeSave != null )
                OnBeforeSave();

            // The editor's active part is flushed to the temp folder first, so the zip holds
            // current data.
            WorkEditor.SaveActiveParts();
            // Zips the whole temp folder to code plus ".LBGJ" in the save folder; CreateTempFile
            // reads such a non-".LBGJ5" file back as an archive.
            bool zipped = Project.clsPub.ZipFile(SavePath,ZipFileSavePath + Code + ".LBGJ");

            // OnAfterSave is raised whether or not the zip succeeded; the caller gets the zip
            // result.
            if(OnAfterSave != null )
                OnAfterSave();
            return zipped;
        }
        //#endregion

        //#region 创建工程数据库
        public void CreateDBWork()
        {
            // The template System\Work.mdb is copied only when the project database is missing, so
            // an existing database keeps its rows.
            string fileName = SaveWorkFullName;
            if (!System.IO.File.Exists(fileName))
            {
                System.IO.File.Copy(Project.clsPub.Path + "System\\Work.mdb",fileName,true);
            }
            m_DBWork = new PE.DB.clsDataBase(fileName);
        }
        //#endregion

        //#region 关闭工程
        public void CloseWork()
        {
            // After this, SaveToDB needs a new CreateDBWork, which CompactDatabase does.
            m_DBWork.Close();
        }
        //#endregion

        //#region 保存到数据库
        public void SaveToDB(string p_FileName)
        {
            // Missing files are skipped without error.
            if (!System.IO.File.Exists(SavePath + p_FileName)) 
            {
                return ;
            }
            // The whole file is read into memory in one call.
            System.IO.FileStream fs        = new System.IO.FileStream(SavePath + p_FileName,System.IO.FileMode.Open);
            System.IO.BinaryReader reader  = new System.IO.BinaryReader(fs);        
            byte[] bytes                   = reader.ReadBytes((int)fs.Length);
            fs.Close();


            // Empty files are not stored, so the previous row for that name, if any, keeps its old
            // data.
            if (bytes.Length == 0) return ;


            DataTable p_Table;
            // Rows are keyed by the bare file name; single quotes are doubled, so "O'k.xml" is
            // queried as 'O''k.xml'.
            p_Table = m_DBWork.ExeQuery("SELECT * FROM File WHERE Name='"+p_FileName.Replace("'","''")+"'");
            // No row yet adds a new one; otherwise the first matching row's Data is replaced.
            // UpdateTable then writes the change.
            if(p_Table.Rows.Count == 0)
            {
                DataRow p_Row = p_Table.NewRow();
                p_Row["Name"] = p_FileName;
                p_Row["Data"] = bytes;

                p_Table.Rows.Add(p_Row) ;
            } else {
                p_Table.Rows[0]["Data"] = bytes;

            }
            m_DBWork.UpdateTable(p_Table);
        }
        //#endregion

        /// <summary>
        /// 从数据表删除
        /// </summary>
        public void DeleteFromDB()
        {

        }

        //#region 保存到文件夹
        public void SaveBinaryFile(string p_FileName, byte[] p_bytes)
        {
            // FileMode.Create truncates an existing file, so the bytes replace the old content.
            System.IO.FileStream fs        = new System.IO.FileStream(p_FileName,System.IO.FileMode.Create);              
            fs.Write(p_bytes,0,p_bytes.Length);     
            fs.Close();
        }
        //#endregion

        //#region 另存为
        public void SaveAs()
        {
            // Saves a copy of the project database under a name chosen by the user; the temp
            // folder and the open project are unchanged.
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "蓝博钢筋文件(*.LBGJ5)|*.LBGJ5";
            dlg.DefaultExt=".LBGJ5";
            dlg.FileName = "复制 " + this.Code;
            DialogResult r = dlg.ShowDialog();
            if(r == DialogResult.OK)
            {
                // The active part is flushed before the database file is copied.
                this.WorkEditor.SaveActiveParts();
                string s = dlg.FileName;
                // The extension is appended when missing, checked case-insensitively.
                if(!s.ToUpper().EndsWith(".LBGJ5")) s+=".LBGJ5";
                // The copy overwrites an existing target file.
                System.IO.File.Copy(SaveWorkFullName, s,true);
            }
        }
        //#endregion
        //#region 添加目录
        public void AddDir()
        {
            // New directories take the fixed text "新目录", which AutoLoadParts looks up when placing
            // parts with no floor.
            m_tree.AddDir("新目录");

            SaveTree();
        }
        /// <summary>
        /// 添加子目录
        /// </summary>
        public void AddChildDir()
        {
            // Adds a child directory with the same fixed text under the selected node, then saves
            // the tree.
            m_tree.AddChildDir("新目录");

            SaveTree();
        }
        public void AddLeaf_KL()
        {
            // The dialog opens with the previous input; Cancel leaves both the counter and the
            // tree untouched.
            PE.Form.frmInputL frm = new PE.Form.frmInputL();
            
            frm.SetInfo(m_Info_L);
            DialogResult r =  frm.ShowDialog();
			if(r == DialogResult.OK)
			{
				// The counter is raised first so the new node's tag and its part files share the
				// new number, e.g. counter 8 gives tag "框架梁|9".
				m_partsID ++;
				string s = "框架梁|"  + m_partsID.ToString();
				m_Info_L = frm.GetInfo();
				// Node text is the two name parts joined with no separator.
				m_tree.AddLeaf(m_Info_L.Para_Name1 + m_Info_L.Para_Name2,s);

				// Each value is put into the main parameter table at a fixed position given as the
				// second argument.
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_Kind,2);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_Num,3);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_B.ToString(),6);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_H.ToString(),7);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_Up,8);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_Down,9);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_Yao,10);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_Gu,11);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_Ramus.ToString(),12);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_JiaLi,13);
				WorkEditor.MainParaTable.SetValue(m_Info_L.Para_J_LaJie,14);

				// Filled only when the count is positive. With a count of 3, the length value goes
				// to index 2 over 1 to 3, then each i writes its own number i+1 at index 1 over
				// i+1 to i+1, giving 1, 2, 3.
				if(m_Info_L.Para_KCount>0)
				{
					WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_KLen.ToString(),2,1,m_Info_L.Para_KCount);
					for(int i=0;i<m_Info_L.Para_KCount;i++)
					{
						WorkEditor.OtherParaTable.BatchFill((i+1).ToString(),1,i+1,i+1);
					}
					// B1 and B2 go to indexes 4 and 5 over the whole range, and to 6 and 7 only at
					// the last position.
					if(m_Info_L.Para_B1>0 || m_Info_L.Para_B2>0)
					{
						WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_B1.ToString(),4,1,m_Info_L.Para_KCount);
						WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_B2.ToString(),5,1,m_Info_L.Para_KCount);
						WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_B1.ToString(),6,m_Info_L.Para_KCount,m_Info_L.Para_KCount);
						WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_B2.ToString(),7,m_Info_L.Para_KCount,m_Info_L.Para_KCount);
					}
					if(m_Info_L.Para_BH>0)
					{
						WorkEditor.OtherParaTable.BatchFill(m_Info_L.Para_BH.ToString(),25,1,m_Info_L.Para_KCount);
					}
				}
				// Work.XML is saved so the raised counter persists, then the tree with the new
				// node.
				WorkEditor.OtherParaTable.Focus();
				SaveWorkInfo();
				SaveTree();
			}
        }
        //增加构件
        public void AddLeaf(string p_name , string p_kind)
        {
            // An empty name becomes "构件".
            if(p_name == "") p_name = "构件";
            m_partsID ++;
            // When UserPower is "TryOut" and the counter is above 10, a warning is shown and no
            // node is added.
            if(m_partsID>10 && Project.clsPub.UserPower=="TryOut")
            {
                Project.clsPub.ShowWarning("演示版下只能添加10个构件！");
                return;
            }
            // The node tag is the kind plus "|" plus the new number, e.g. kind "柱" and number 12
            // give "柱|12"; the part's data file is then 12.xml in the temp folder.
            p_kind = p_kind + "|"  + m_partsID.ToString();
            m_tree.AddLeaf(p_name,p_kind);

            //增加xml
            SaveToDB(m_partsID.ToString()+".xml");
            SaveWorkInfo();
            SaveTree();
        }

        public void ResumeLeaf(string p_name, string p_kind)
        {

            // Re-adds a node with the given tag as is; no new number is drawn, so the node refers
            // to the part files already named by that tag.
            m_tree.AddLeaf(p_name,p_kind);

            SaveWorkInfo();
            SaveTree();

        }

        public void AddLeaf(string p_tag)
        {
            // Display name defaults to "构件" when System\PartsName.XML is missing or has no entry
            // for the tag.
            string s = "构件";
            string fileName = Project.clsPub.Path + "System\\PartsName.XML";
            if(System.IO.File.Exists(fileName))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(fileName);
                XmlElement rootElement = xmldoc.DocumentElement;
                foreach (XmlElement xmlelement in rootElement.ChildNodes)
                {
                    // The loop does not stop at a match, so with several entries for one tag the
                    // last one wins.
                    if(xmlelement.Attributes["Tag"].InnerText == p_tag)
                    {
                        s = xmlelement.Attributes["Name"].InnerText;
                    }
                }
            }
            // The tag is passed as the kind, so the node tag becomes tag plus "|" plus the new
            // number.
            AddLeaf(s,p_tag);
        }

        public void AddLeaf()
        {
            // The dialog opens with "柱"; OnAddParts is wired so parts can be added while the
            // dialog is still open.
            PE.Form.frmSelectParts frm = new PE.Form.frmSelectParts("柱");
            //挂接
            frm.OnAddParts += new Form.frmSelectParts.EventHandlerAddParts(OnAddParts);
            
            // On OK the part chosen last is added too; an empty part name adds nothing.
            DialogResult r =  frm.ShowDialog();
            if(r == DialogResult.OK)
            {
                string partsName = frm.PartsName;
                string partsTreeNodeText = frm.PartsText;
                if(partsName != "") AddLeaf(partsTreeNodeText, partsName);
            }
        }

        /// <summary>
		/// 挂接添加构件方法，为使用快捷键F2通过参数传值
		/// </summary>
		/// <param name="p_partsName"></param>
		public void OnAddParts(string p_partsName, string p_treeNodeText)
		{
			// Same empty-name rule as AddLeaf(): nothing is added when the part name is empty.
			if(p_partsName != "") AddLeaf(p_treeNodeText, p_partsName);
		}

        public void SwapGJRate()  //钢筋替换
        {
            // Replaces one rebar rate by another in the parts of the selected node; both dialog
            // values are converted by GetWithRate, and an empty or identical pair returns with
            // nothing changed.
            PE.Form.frmSwapGJRate frm = new PE.Form.frmSwapGJRate();
            DialogResult r = frm.ShowDialog();
            if(r == DialogResult.OK)
            {
                string rateStr1,rateStr2;
                rateStr1 = App.clsFunction.GetWithRate(frm.GetRate1());
                rateStr2 = App.clsFunction.GetWithRate(frm.GetRate2());

                // Example: if both convert to the same string, the replace would change nothing,
                // so the method stops here.
                if(rateStr1=="" || rateStr2=="" || rateStr1==rateStr2)
                {
                    return;
                }
                
                //先存当前节点
                if(m_tree.GetNodeKind()=="Leaf")
                {
                    // The active part is written to disk first so the files read below hold its
                    // current data.
                    this.WorkEditor.SaveActiveParts();
                }

                //每个构件的钢筋信息及分类
                clsPartsCollection partsCollection = GetPartsCollection();
                // The collection is built from the selected node only, through
                // GetPartsCollection().
                for(int i=0;i<partsCollection.Count;i++)
                {
                    //单筋的xml文件±单独更改
                    if(partsCollection[i].Kind=="单筋输入")
                    {
                        // Parts of kind "单筋输入" are plain XML: every child's Rate attribute is
                        // rewritten, and the file is saved and stored even when nothing matched.
                        System.Xml.XmlDocument XmlDoc = new XmlDocument();
                        XmlDoc.Load(this.SavePath + partsCollection[i].ID.ToString() + ".xml");
                        XmlElement r1=XmlDoc.DocumentElement;
                        foreach (XmlElement xmlelement in r1.ChildNodes)
                        {
                            string gjRate=xmlelement.Attributes["Rate"].InnerText;
                            // A plain substring replace: every occurrence of the first rate string
                            // in the value is replaced, including inside longer text.
                            if(gjRate.IndexOf(rateStr1)>=0)
                            {
                                gjRate=gjRate.Replace(rateStr1,rateStr2);
                                xmlelement.Attributes["Rate"].InnerText=gjRate;
                            }
                        }
                        XmlDoc.Save(this.SavePath + partsCollection[i].ID.ToString() + ".xml");
                        SaveToDB(partsCollection[i].ID.ToString() + ".xml");
                        continue;
                    }

                    // Other kinds are loaded through clsParts, and both its table cells and its
                    // main parameter values are scanned.
                    PE.Parts.clsParts p=new PE.Parts.clsParts(this.SavePath,partsCollection[i].ID);
                    p.Work = this;
                    bool isHave = false;
                    for(int j=0;j<p.Table.Rows.Count;j++)
                    {
                        for(int k=0;k<p.Table.Columns.Count;k++)
                        {
                            // Columns are read by the names C0 to C(n-1), where n is the column
                            // count.
                            string tmpStr = p.Table.Rows[j]["C"+k.ToString()].ToString();
                            if(tmpStr.IndexOf(rateStr1)>=0)
                            {
                                isHave = true;
                                tmpStr=tmpStr.Replace(rateStr1,rateStr2);
                                p.Table.Rows[j]["C" + k.ToString()]=tmpStr;
                            }
                        }
                    }
                    
                    for(int j=0;j<p.MainPara.Count;j++)
                    {
                        Para.clsTablePara cake= (Para.clsTablePara)p.MainPara[j];
                        string tmpStr = cake.Value;
                        if(tmpStr.IndexOf(rateStr1)>=0)
                        {
                            isHave = true;
                            tmpStr=tmpStr.Replace(rateStr1,rateStr2);
                            cake.Value=tmpStr;
                        }
                    }
                    // Only parts where a value changed are saved and stored.
                    if(isHave)
                    {
                        p.SaveCake();
                        SaveToDB(p.ID.ToString()+".xml");
                    }
                }

                // The editor is refreshed so the selected leaf shows the rewritten files.
                if(m_tree.GetNodeKind()=="Leaf")
                {
                    WorkEditor.RefreshNode();
                }

            }
        }
        
        //#region 拆分构件
	    public void SpanLeaf()
        {
            // Node text, kind (first tag field) and part number (second field) are read before the
            // leaf check, so a node must be selected.
            string s = m_tree.SelectedNode.Text;
            string i = m_tree.GetNodeTagString1();
            string j = m_tree.GetNodeTagString2();
			if(m_tree.GetNodeKind() == "Leaf")
			{
                PE.Form.frmInputPartsName frm = new PE.Form.frmInputPartsName();
                frm.PartsName = s;
                DialogResult r = frm.ShowDialog();
                if(r == DialogResult.OK)
                {
                    s = frm.PartsName;
                    //拆分元素
                    WorkEditor.SaveActiveParts();
                    // Splitting duplicates the selected leaf: its <j>.xml is copied to the number
                    // AddLeaf is about to assign. Only that file is copied; J_ and other per-part
                    // files are not.
                    if(System.IO.File.Exists(SavePath + j + ".xml"))
                    {
                        // k is m_partsID + 1, the same number AddLeaf's increment will produce; a
                        // stale file of that name is deleted first because File.Copy does not
                        // overwrite here.
                        int k = m_partsID + 1;
                        if(System.IO.File.Exists(SavePath + k.ToString() + ".xml"))
                        {
                            System.IO.File.Delete(SavePath + k.ToString() + ".xml");
                        }

                        System.IO.File.Copy(SavePath + j + ".xml", SavePath + k.ToString() + ".xml");
                    }
                    // AddLeaf reuses the source kind; with the copy already in place its SaveToDB
                    // stores the file under the new number.
                    AddLeaf(s, i);
                    SaveTree();

                }

			}

        }
        //#endregion

        /// <summary>
        /// 调出工程垃圾桶
        /// </summary>
        public void CallDustbin()
        {
            // Opens the deleted-items view on Tree_Del.xml in the temp folder.
            frmDustbin frm = new frmDustbin(this.SavePath + "Tree_Del.xml",this);
            frm.Show();
            
        }

        /// <summary>
        /// 将删除节点添加到数据库的树
        /// </summary>
        /// <param name="p_node"></param>
        public void AddNodeToDelTree(System.Windows.Forms.TreeNode p_node)
        {
            // Tree_Del.xml is loaded, the node and its leaves are added, then it is saved and
            // stored as a row.
            PE.Component.clsTree p_tree = new PE.Component.clsTree(this.SavePath + "Tree_Del.xml",false);
            AddNodeToDelTree(p_node , p_tree);            
            p_tree.Save(this.SavePath + "Tree_Del.xml");
            SaveToDB("Tree_Del.xml");
        }


        /// <summary>
        /// 将删除节点添加到数据库的树
        /// </summary>
        /// <param name="p_node"></param>
        public void AddNodeToDelTree(System.Windows.Forms.TreeNode p_node , PE.Component.clsTree p_tree)
        {
            // Depth-first: only leaves with kind "Leaf" are recorded, so a directory with no
            // leaves leaves no trace.
            if (p_node.Nodes.Count > 0)
            {
                for (int j = 0; j < p_node.Nodes.Count; j++)
                {
                    AddNodeToDelTree(p_node.Nodes[j] , p_tree);
                }
            }
            else
            {
                //添加叶子
                if (m_tree.GetNodeKind(p_node) == "Leaf")
                {
                    // The stored tag is the first, second and third tag fields joined by "|"; the
                    // full path keeps the folder position.
                    string p_name = m_tree.GetNodeTagString1(p_node) + "|" + m_tree.GetNodeTagString2(p_node) + "|" + m_tree.GetNodeTagString3(p_node);
                    string p_fullPath = p_node.FullPath;
                    AddLeafToDelTree(p_fullPath,p_name,p_tree);
                }
            }
        }
        
        /// <summary>
        /// 创建并定位到存贮栈中
        /// </summary>
        /// <param name="p_DirName"></param>
        /// <param name="p_tree"></param>
        public void AddDirToDelTree(string p_DirName,PE.Component.clsTree p_tree)
        {
            System.Windows.Forms.TreeNode tmpTN;    
            // An empty deleted tree gets a root node "工程项目" tagged "Project" first.
            if (p_tree.Nodes.Count == 0)
            {
                tmpTN = new System.Windows.Forms.TreeNode();
                tmpTN.Text = "工程项目";
                tmpTN.Tag = "Project";
                p_tree.Nodes.Add(tmpTN);
            }
            // The root is selected so directories added below start under it.
            p_tree.SelectedNode = p_tree.Nodes[0];
            
            // For "A\B\C" with none present, the loop checks "A", then "A\B", then "A\B\C", adding
            // each missing part under the node found for the previous one.
            tmpTN = p_tree.GetNodeByFullName(p_DirName);
            if(tmpTN == null)
            {
                //通过目录逐级解析 没有创建,有首节点
                string[] ss = p_DirName.Split(new char[]{'\\'});
                string DirStr = "";
                System.Windows.Forms.TreeNode tmpTN2 = new System.Windows.Forms.TreeNode();
                for (int i=0;i<ss.Length;i++)
                {
                    if (i > 0)
                    {
                        DirStr = DirStr + "\\" + ss[i];
                        // Each missing segment is added as a child of the node found for the
                        // prefix before it.
                        if (p_tree.GetNodeByFullName(DirStr) == null)
                        {
                            p_tree.SelectedNode = tmpTN2;
                            p_tree.AddChildDir(ss[i]);
                        }
                        tmpTN2 = p_tree.GetNodeByFullName(DirStr);
                    }
                    else
                    {                        
                        DirStr = ss[i];
                        if(p_tree.GetNodeByFullName(DirStr) == null)
                        {
                            p_tree.AddChildDir(ss[i]);
                        }
                        tmpTN2 = p_tree.GetNodeByFullName(DirStr);
                    }
                }
            }            
        }

        /// <summary>
        /// 添加构件到垃圾树
        /// </summary>
        /// <param name="p_fullPath"></param>
        /// <param name="p_tag"></param>
        /// <param name="p_tree"></param>
        public void AddLeafToDelTree(string p_fullPath , string p_tag ,PE.Component.clsTree p_tree)
        {
            //截取构件名
            string[] ss = p_fullPath.Split(new char[]{'\\'});
            // Paths with a single part (the root itself) add nothing.
            if (ss.Length > 1)
            {
                string str = ss[ss.Length-1];
                string str2 = "";
                // The first part (the root's text) and the last part (the leaf's text) are left
                // out: "Root\A\B\Leaf" gives folder "A\B" and leaf "Leaf".
                for (int i=1 ;i < (ss.Length - 1);i++)
                {
                    if (str2 == "") str2 = ss[i];
                    else str2 = str2 + "\\" + ss[i];
                }
                // The folder chain is created if needed, then selected so the leaf lands inside
                // it.
                AddDirToDelTree(str2 , p_tree);
                System.Windows.Forms.TreeNode tmpTN = p_tree.GetNodeByFullName(str2);
                p_tree.SelectedNode = tmpTN;
                p_tree.AddLeaf(str , p_tag);
            }
        }
        
        //#region 删除节点
        public void DelNode()
        {
            // The root has no parent and is never deleted.
            System.Windows.Forms.TreeNode tn = Tree.SelectedNode.Parent;
            if (tn == null)
            {
                Project.clsPub.ShowWarning("工程项目目录不能删除！");
                return;
            }
            string s = Tree.GetNodeKind(Tree.SelectedNode);
            string initFloorTag=Tree.GetNodeTagString1(Tree.SelectedNode);
            // Floor directories created by New carry "floor" as their first tag field and are
            // refused here.
            if ( initFloorTag=="floor")
            {
                Project.clsPub.ShowWarning("楼层目录不能删除！");
                return;
            }
            if(s == "Leaf")
            {
                //添加一个产生垃圾目录的判断器
                bool tmp = Tree.IsDelNode();
                // Only when IsDelNode returns true is the node first copied into the deleted tree
                // and then removed; the part files stay in the temp folder.
                if(tmp)
                {
                    this.AddNodeToDelTree(Tree.SelectedNode);

                    Tree.DelNode();
                }
			}
			else if(s == "Dir")
			{
                //添加一个产生垃圾目录的判断器
                bool tmp = Tree.IsDelNode();
                if(tmp)
                {
                    this.AddNodeToDelTree(Tree.SelectedNode);

                    Tree.DelNode();
                }
			}
            // The tree is saved even when nothing was deleted.
            SaveTree();
        }
        //#endregion
        public void DelNodeFile(System.Windows.Forms.TreeNode p_node)
        {
            // Only the children of p_node are visited, so this is meant for directories; each
            // leaf's files go through DelNodeFile(string).
            for (int i=0;i<p_node.Nodes.Count ;i++)
            {
                string s = Tree.GetNodeKind(p_node.Nodes[i]);
                if(s == "Leaf")
                {
                    string partsID = Tree.GetNodeTagString2(p_node.Nodes[i]);
                    DelNodeFile(partsID);
                }
                else if(s == "Dir")
                {
                    DelNodeFile(p_node.Nodes[i]);
                }
            }
        }

        public void DelNodeFile(string p_partsID)
        {
            // Deletes each of the part's eight per-part files that exists; rows in the database
            // File table are not touched.
            if(System.IO.File.Exists(this.SavePath + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "J_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "J_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "SingleJ_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "SingleJ_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "SumJ_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "SumJ_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "MC_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "MC_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "DJ_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "DJ_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "WorkNumList_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "WorkNumList_" + p_partsID + ".xml");
            if(System.IO.File.Exists(this.SavePath + "WorkNumPara_" + p_partsID + ".xml")) System.IO.File.Delete(this.SavePath + "WorkNumPara_" + p_partsID + ".xml");
        }


        //#region 复制节点
        public void CopyNode()
        {
            // Only a leaf is remembered; nothing is copied until PastNode.
            if(m_tree.GetNodeKind() == "Leaf") m_copyNode = m_tree.SelectedNode;
        }
        //#endregion

        //#region 粘贴节点
        public void PastNode()
        {
			if(m_tree.GetNodeKind() == "Leaf") 
			{
				// s is the source part number, s1 the target's; both resolve to <number>.xml in
				// the temp folder.
				string s = m_tree.GetNodeTagString2(m_copyNode);
				string s1 = m_tree.GetNodeTagString2();
				string srcFile = SavePath + s + ".xml";
				string dstFile = SavePath + s1 + ".xml";
                // Confirmation is asked only when the target already has a data file; a "no" stops
                // before anything changes.
                if(System.IO.File.Exists(dstFile))
                {
                    if(!Project.clsPub.GetYesOrNo("粘贴构件[ " + m_copyNode.Text + " ],当前输入的数据将被覆盖!是否继续？"))
                    {
                        return ;
                    }
                }
                // The target takes the source's node kind and first tag field but keeps its own
                // number, so it keeps its own file names.
                m_tree.SelectedNode.Tag = m_tree.GetNodeKind(m_copyNode) + "|" + m_tree.GetNodeTagString1(m_copyNode) + "|" +  m_tree.GetNodeTagString2(m_tree.SelectedNode);
                m_tree.SelectedNode.ImageIndex = m_copyNode.ImageIndex;
                m_tree.SelectedNode.SelectedImageIndex = m_copyNode.SelectedImageIndex;
				if(System.IO.File.Exists(srcFile))
				{
                    // <s>.xml and, if present, J_<s>.xml overwrite the target's files and are
                    // stored; any exception in this block is caught and ignored.
                    try
                    {
                        System.IO.File.Copy(srcFile,dstFile,true);
                        SaveToDB(s1+".xml");
                        srcFile = SavePath + "J_" + s + ".xml";
					    dstFile = SavePath + "J_" + s1 + ".xml";
                        if(System.IO.File.Exists(srcFile))
                        {
                            System.IO.File.Copy(srcFile,dstFile,true);
                            SaveToDB("J_"+s1+".xml");
                        }
                        WorkEditor.RefreshParts(m_tree.GetNodeTagString1());
                    }
                    catch
                    {
                    }

				}
			}
        }
        //#endregion


        //#region 获取工程参数值
        public string  GetWorkParaValue(string p_name)
        {
            // The project's own list wins; the system file is read only when no entry has that
            // name.
            for(int i=0;i<m_paraList.Count;i++)
            {
                PE.Para.clsBasePara para = (PE.Para.clsBasePara)m_paraList[i];
                if(para.Name == p_name)
                {
                    return para.Value;
                }
            }

            // System\WorkPara.XML must exist, since Load throws otherwise; its entries match on
            // the Para attribute.
            string fileName = Project.clsPub.Path + "System\\WorkPara.XML";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(fileName);
            XmlElement rootElement = xmldoc.DocumentElement;

            foreach (XmlElement xmlelement in rootElement.ChildNodes)
            {
                if(xmlelement.Attributes["Para"].InnerText == p_name)
                {
                    return xmlelement.Attributes["Value"].InnerText ;
                }
            }
            // Neither source has the name, so the result is the empty string.
            return "";


        }
        //#endregion

        //#region 设置云网格及辅助线表
        public void SetupMao()
        {
            // The editor writes into the temp folder; on OK both standard variants are stored, and
            // SaveToDB skips whichever file is missing.
            PE.Config.frmEditMao frm = new PE.Config.frmEditMao(this.SavePath,this.WorkInfo.Standard.ToString());
            DialogResult r =  frm.ShowDialog();
            if(r==DialogResult.OK)
            {
                //保存到钢筋库xml
                SaveToDB("Mao00G101.xml");
                SaveToDB("Mao03G101.xml");
            }
    
        }
        //#endregion

        //#region 设置结果标尺信息
        public void SetupRuler()
        {
            // Same pattern as SetupMao, for the ruler files.
            PE.Config.frmEditRuler frm = new PE.Config.frmEditRuler(this.SavePath,this.WorkInfo.Standard);
            DialogResult r =  frm.ShowDialog();
            if(r==DialogResult.OK)
            {
                //保存到钢筋库xml
                SaveToDB("Ruler00G101.xml");
                SaveToDB("Ruler03G101.xml");
            }
        }
        //#endregion

        /// <summary>
        /// 获得当前工程所有构件
        /// </summary>
        /// <returns></returns>
        public clsPartsCollection GetAllPartsCollection()
        {
            // Empty when no tree exists yet.
            clsPartsCollection parts=new clsPartsCollection();
            if (m_tree != null)
            {
                // Adds each top-level node of the underlying tree control.
                for (int i=0;i<m_tree.Tree.Nodes.Count;i++)
                {
                    parts.Add(m_tree.Tree.Nodes[i]);
                }
            }
            return parts;
        }
        
        //#region 获得当前节点所包含的构件
        public clsPartsCollection GetPartsCollection()
        {
            // Holds only the selected node; empty when no tree exists.
            clsPartsCollection parts=new clsPartsCollection();
            if (m_tree != null) parts.Add(m_tree.SelectedNode);
            return parts;
        }
        //#endregion

        //#region 获得当前节点指定构件
        public clsPartsCollection GetPartsCollection(string p_kind)
        {
            clsPartsCollection parts=new clsPartsCollection();
            // Leaves of the given kind as returned by the tree.
            System.Collections.ArrayList ary = m_tree.GetLeafNodeArray(p_kind);
            for (int i=0;i<ary.Count;i++) 
            {
                parts.Add((System.Windows.Forms.TreeNode)ary[i]);
            }
            return parts;
        }
        //#endregion

        //#region 调用构件
        public void CallParts()
        {
            // Imports parts chosen in the dialog; their source files are read from temp1\ under
            // clsPub.Path.
            PE.Form.frmCallParts frm = new PE.Form.frmCallParts();
            frm.CallPath = SavePath;
            DialogResult r = frm.ShowDialog();
            if(r == DialogResult.OK)
            {
                // Tree selection handling is detached while nodes are added and reattached at the
                // end.
                m_workEditor.DelTreeSelectEvent();
                clsPartsCollection ary = frm.PartsCollection;
                for(int i=0;i<ary.Count;i++)
                {
                    // AddLeaf assigns a new number in m_partsID; the old number only names the
                    // source files, e.g. old 7 with counter 20 copies temp1\7.xml to 21.xml.
                    AddLeaf(ary[i].Name, ary[i].Kind);
                    string str1 = Project.clsPub.Path + "temp1\\" + ary[i].ID.ToString() + ".xml";
                    string str2 = SavePath + m_partsID.ToString() + ".xml";
                    if(System.IO.File.Exists(str1))
                    {
                        System.IO.File.Copy(str1,str2,true);

                        // For kinds other than "单筋输入" the copied file is reloaded, given the
                        // parent directory tag of the selected node and saved back.
                        if(ary[i].Kind!="单筋输入")
                        {
                            PE.Parts.clsParts p = new PE.Parts.clsParts(ary[i].Kind,SavePath,m_partsID);
                            p.ParentDirTag = this.m_workEditor.GetParentDirTag(m_workEditor.Tree.SelectedNode);
                            p.SaveCake(str2);
                            
                        }
                        // Stored after the copy, because AddLeaf's own SaveToDB ran before the
                        // file existed.
                        SaveToDB(m_partsID.ToString() + ".xml");
                    }
                    // The J_ file is copied and stored the same way when present.
                    str1 = Project.clsPub.Path + "temp1\\J_" + ary[i].ID.ToString() + ".xml";
                    str2 = SavePath + "J_" + m_partsID.ToString() + ".xml";
                    if(System.IO.File.Exists(str1))
                    {
                        System.IO.File.Copy(str1,str2,true);
                        
                        SaveToDB("J_" + m_partsID.ToString() + ".xml");
                    }

                }
                m_workEditor.RefreshNode();
                WorkEditor.AddTreeSelectEvent();
            }

        }
        //#endregion

        //#region 输入数据到活动输入框
        public void FillTextToEditor(string p_text)
        {
            // Empty text is ignored; the grid's current cell takes precedence over the text box.
            if(p_text != "")
            {
                if(ActiveF != null) ActiveF[ActiveF.Row,ActiveF.Col] = p_text;
                else
                {
                    if(ActiveText != null) ActiveText.Text = p_text;
                }
            }
        }
        //#endregion


        //#region 根据楼层编码获取本层高
        /// <summary>
        /// 根据楼层编码获取本层高
        /// </summary>
        /// <param name="p_code"></param>
        /// <returns></returns>
        public int GetFloorHeightByFloorCode(string p_code)
        {
            // An unknown floor code gives 0.
            int h = 0;
            Floor.clsSingleFloor f = Floors[p_code];
            if( f != null)
            {
                // Height times 1000 converted to int, e.g. 3.3 gives 3300.
                h = Project.clsPub.ToInt(f.FloorHeight * 1000);
            }
            return h;
        }
        //#endregion

        /// <summary>
        /// 导出定额文件，并调用引用程序
        /// </summary>
        public void SaveDEFile()
        {
            // Delegates to the summary table of the editor.
            WorkEditor.WorkNumSumTable.SaveDEFile(this);
        }

        public void SaveDEFileAndCallApplication()
        {
            // Tab 5 exports from the summary table, tab 4 from the list table; on any other tab a
            // warning is shown and nothing is exported.
            if(WorkEditor.SelectTabIndex==5)
            {
                WorkEditor.WorkNumSumTable.SaveDEAndCallApplication(this);
            }
            else if(WorkEditor.SelectTabIndex==4)
            {
                WorkEditor.WorkNumListTable.SaveDEAndCallApplication(this);
            }
            else
            {
                Project.clsPub.ShowWarning("只有在[工程量明细]或[工程量汇总]页面下才能导出定额!");
                return;
            }

        }

        //自动装载，自动确定文件夹和统计位置
        public void AutoLoadParts()
        {
            // Rebuilds tree leaves from part files numbered 1 to 149 in the temp folder; tree
            // selection handling is detached for the loop.
            WorkEditor.DelTreeSelectEvent();

            for(int i=1;i<150;i++)
            {
                //先增加构件
                //读取构件参数 获取层 无层的话加到新目录
                string fileName = SavePath + i.ToString() + ".xml";
                // The flag is never set to true, so every number goes through the block.
                bool isAddLeaf = false;
                if(!isAddLeaf)
                {//程序顺利 能读到类型 构件名称 归集信息
                    string partsName = "未知构件";
                    //调用搜索归集信息类
                    string partsFile = SavePath + "WorkNumList_" + i.ToString() + ".xml";
                    // The name is the Name attribute of the last child of the first node in
                    // WorkNumList_<i>.xml; otherwise it stays "未知构件".
                    if(System.IO.File.Exists(partsFile))
                    {
                        System.Xml.XmlDocument XmlDoc1 = new XmlDocument();
                        XmlDoc1.Load(partsFile);
                        if(XmlDoc1.ChildNodes.Count > 0)
                        {
                            XmlElement r1=(XmlElement)XmlDoc1.ChildNodes[0];
                            foreach (XmlElement xmlelement in r1.ChildNodes)
                            {
                                partsName = xmlelement.Attributes["Name"].InnerText;
                            }
                        }
                    }
                    // Without <i>.xml the kind stays "框架柱" and the name becomes "临时构件".
                    string floorCode="";
                    string partsKind="框架柱";
                    if(System.IO.File.Exists(fileName))
                    {
                        try
                        {
                            // A file clsParts cannot load is treated as kind "单筋输入" with no floor.
                            PE.Parts.clsParts parts = new PE.Parts.clsParts(SavePath,i);
                            partsKind = parts.Name;
                            floorCode = parts.GetFloorCode();
                        }
                        catch
                        {
                            //返回，添加叶目录 继续添加下一个构建
                            partsKind = "单筋输入";
                            floorCode = "";
                        }
                        
                    }
                    else
                    {
                        partsName = "临时构件";
                        floorCode = "";
                    }
                    //获取节点类型
                    if(floorCode != "")
                    {
                        // Parts with a floor go under the node whose text is "楼层[ " plus the code
                        // plus " ]".
                        WorkEditor.Tree.LocatedNodeByText("楼层[ "+floorCode+" ]");
                        AddLeaf(partsName,partsKind);
                    }
                    else
                    {
                        // Parts without a floor go under the node with text "新目录".
                        WorkEditor.Tree.LocatedNodeByText("新目录");
                        AddLeaf(partsName,partsKind);
                    }                    
                }
            }

            // AddLeaf numbers each node from m_partsID rather than from i, so node numbers match
            // file numbers only when the counter starts at 0.
            WorkEditor.AddTreeSelectEvent();
        }

        /// <summary>
        /// 得到工程参数的工程量值
        /// </summary>
        /// <param name="p_value"></param>
        public double GetBaseValueNum(string p_name ,string p_value)
        {
            // The prefix of p_value selects the source; any other prefix returns 0.
            double dou=0;
            if(p_value.Substring(0,2)=="@[")
            {
                // p_name splits on '_': the first two parts form the value name, the third names
                // the source, and later parts are ignored.
                string[] ss=p_name.Split('_');
                string boxName="";
                if(ss.Length>2)
                {
                    boxName=ss[2];
                    boxName=Project.clsPub.GetStringBySwapString(boxName,"―","-");
                    boxName=Project.clsPub.GetStringBySwapString(boxName,"<","[");
                    boxName=Project.clsPub.GetStringBySwapString(boxName,">","]");
                }
                // After swapping "―" to "-", "<" to "[" and ">" to "]", the third part is a tree
                // full name: "a_b_X<1>" looks up node "X[1]" and value "a_b".
                if(boxName != "")
                {
                    string p_strName=ss[0]+"_"+ss[1];
                    clsPartsCollection ary=new clsPartsCollection();
                    // The found node is turned into parts, each part's WorkNumPara_<id>.xml is
                    // merged into p, and the value is read from the merged result.
                    ary.Add(Tree.GetNodeByFullName(boxName));
                    WorkNum.clsWorkNumPara p=new WorkNum.clsWorkNumPara();
                    
                    for(int i=0;i<ary.Count;i++)
                    {
                        WorkNum.clsWorkNumPara p2 = new WorkNum.clsWorkNumPara();
                        p2.LoadBySaveFile(this.SavePath + "WorkNumPara_"+ary[i].ID.ToString()+".xml");
                        p.Merging(p2);
                    }
                    dou=p.GetValue(p_strName);
                }
            }
            else if(p_value.Substring(0,2)=="@(")
            {
                // With "@(" the third part is used as is, naming the file WorkNumPara_<third
                // part>.xml directly.
                string[] ss=p_name.Split('_');
                string boxName="";
                if(ss.Length>2) boxName=ss[2];
                if(boxName != "")
                {
                    string p_strName=ss[0]+"_"+ss[1];
                    WorkNum.clsWorkNumPara p=new WorkNum.clsWorkNumPara();
                    p.LoadBySaveFile(this.SavePath + "WorkNumPara_"+boxName+".xml");

                    dou=p.GetValue(p_strName);
                }
            }
            // 0 when p_name has fewer than three parts.
            return dou;
        }

        //添加使用钢筋列
        public void AddMetreCol(string p_Name , int p_Col)
        {
            // Adds the column to the entry with this name; the entry is created when none exists.
            for(int i=0;i<m_ActivePartsLst.Count;i++)
            {
                clsHandParts p = (clsHandParts)m_ActivePartsLst[i];
                if(p.Name == p_Name)
                {
                    p.AddCol_Metre(p_Col);
                    return;
                }
            }
            clsHandParts p0 = new clsHandParts();
            p0.Name = p_Name;
            p0.AddCol_Metre(p_Col);
            m_ActivePartsLst.Add(p0);
        }

        //删除使用钢筋列
        public void DelMetreCol(string p_Name , int p_Col)
        {
            // A name with no entry is ignored.
            for(int i=0;i<m_ActivePartsLst.Count;i++)
            {
                clsHandParts p = (clsHandParts)m_ActivePartsLst[i];
                if(p.Name == p_Name)
                {
                    p.DelCol_Metre(p_Col);
                    return;
                }
            }
        }

        //返回对象是否有使用钢筋
        public bool GetState_HaveMetreCol(string p_Name , int p_Col)
        {
            // False when no entry has this name.
            bool p_State=false;
            for(int i=0;i<m_ActivePartsLst.Count;i++)
            {
                clsHandParts p = (clsHandParts)m_ActivePartsLst[i];
                if(p.Name == p_Name)
                {
                    p_State= p.GetState_IsMetre(p_Col);
                    break;
                }
            }
            return p_State;
        }

        /// <summary>
        /// 压缩工程
        /// </summary>
        public void CompactDatabase()
        {
            // The database is closed for the compaction and reopened afterwards, so m_DBWork is
            // usable again.
            CloseWork();
            CompactDatabase(this.SaveWorkFullName);
            CreateDBWork();
        }

        ///<summary>
        ///压缩工程,将当前数据文件压缩为为静态数据
        ///</summary>
        public void CompactDatabase(string p_fileName)
        {
            // A missing file is left alone.
            if (System.IO.File.Exists(p_fileName))
            {
                //以下为压缩的方法
                string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source=" +  p_fileName + ";";
                // The compacted copy goes to Temp\000.mdb, which is deleted first because JRO
                // compaction fails when the target file exists.
                string tempFileName = Project.clsPub.Path+"Temp\\000.mdb";
                string tempCompactName = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                    "Data Source="+tempFileName+";";
                if(System.IO.File.Exists(tempFileName))
                {
                    System.IO.File.Delete(tempFileName);
                }
                // JRO compacts the source database into the temporary file.
                JRO.JetEngine JRT = new JRO.JetEngineClass();
                JRT.CompactDatabase(connectionString, tempCompactName );

                // Replace the original database with the compacted one.
                System.IO.File.Delete(p_fileName);
                // The compacted file takes the original's name and place.
                System.IO.File.Move(tempFileName,p_fileName);
                //以上为压缩方法
            }
        }
    }
}
