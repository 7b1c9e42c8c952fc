/*
 * Presents a C1FlexGrid as a steel-bar schedule. The grid can be filled from bar packages, from an
 * XML row file, or from a semicolon-separated string, and it is edited in one of several
 * table-kind modes fixed at construction. InitializeComponent ends by calling Refresh, which lays
 * out 32 columns and clears the rows, and every loader calls Refresh or sets the row count before
 * it writes cells by the fixed column indexes below. CaleSingleJ recomputes each bar row from work
 * parameters, rule tables and per-bar adjustments kept in the project's JT.mdb, and the AfterEdit
 * handler recalculates and saves after each change. Data leaves through GetJPackages,
 * GetJCollection, ToString and Save, and GroupJ regroups a loaded schedule by grade and diameter
 * with subtotal rows. The grid, the in-cell sketch editor, the code search list and the small
 * helper button all act on the grid's current Row and Col, which the event handlers read to decide
 * what to do.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using System.Threading;
using C1.Win.C1FlexGrid;
using PE.DrawUnit;
using PE.Component;
using PE.Config;
using Project;
using PE;

namespace PE.Tables
{
	/// <summary>
	/// The class is not itself a control. Callers host the grid through Table and size and place it
	/// through the Width, Height, Left and Top setters.
	/// </summary>
	public class clsSingleJTable
	{
        /// <summary>
        /// m_f is the grid created in InitializeComponent. Every value in this class is read and
        /// written as m_f[row, col], row 0 holds the column captions, and column 0 is the tree
        /// column.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;

        /// <summary>
        /// Each column index below is a fixed position in the 32-column layout that RefreshF sets
        /// up. Indexes run from 1 to 30, column 0 is the tree column, and column 31 is the last
        /// one, which is kept at zero width. The component name, kind and count columns are filled
        /// only in input mode, and GetPartsKindString walks up them to find the component that a
        /// bar row belongs to.
        /// </summary>
        private int m_col_partsName = 1;
        private int m_col_partsKind = 2;
        private int m_col_partsNum = 3;

        /// <summary>
        /// Name, count, grade and diameter are the core bar fields. Count is the per-component
        /// number, while m_col_totalNum holds the total that the weight is based on.
        /// </summary>
        private int m_col_name = 4;
        private int m_col_num = 5;
        private int m_col_rate = 6;
        private int m_col_dia = 7;

        /// <summary>
        /// The JCode column holds the code typed by the user and the image column holds the
        /// rendered sketch. The wffs column holds the displayed length expression, and the DaJ and
        /// DaJLen columns hold the lap term and the lap length expression that CaleSingleJ adds to
        /// it.
        /// </summary>
        private int m_col_JCode = 8;
        private int m_col_img = 9;
        private int m_col_wffs = 10;
        private int m_col_DaJ = 11;
        private int m_col_DaJLen = 12;

        /// <summary>
        /// The len, totalNum and weight columns are the results written by LoadJ(int, …) and
        /// CaleSingleJ. m_col_DaJKind holds the joint kind that feeds Doc2.
        /// </summary>
        private int m_col_len = 13;
        private int m_col_totalNum = 14;
        private int m_col_weight = 15;
        private int m_col_DaJKind = 16;

        /// <summary>
        /// The rowKind column marks header and subtotal rows with "SM" and bar rows with "J". The
        /// class column carries a "G" suffix for stirrups. NumModel and LenModel keep the ico
        /// strings of the models picked in KeyDownEdit, and NumWffs holds the count expression
        /// shown by the helper button.
        /// </summary>
        private int m_col_class = 17;
        private int m_col_rowKind = 18;
        private int m_col_Doc1 = 19;
        private int m_col_Doc2 = 20;
        private int m_col_icoCode = 21;
        private int m_col_IsGuJin = 22;
        private int m_col_NumModel = 23;
        private int m_col_LenModel = 24;
        private int m_col_NumWffs = 25;

        /// <summary>
        /// TLen and TRealLen hold the user's budget and real-length adjustments, which are
        /// persisted in JT.mdb by bar ID. RealLen holds the real cut length that CaleSingleJ
        /// derives from TRealLen when ShowRealLen is on.
        /// </summary>
        private int m_col_TNum = 26;
        private int m_col_TLen = 27;
        private int m_col_TRealLen = 28;
        private int m_col_RealLen = 29;

        /// <summary>
        /// The ID column holds the bar's ID from its package. It keys the JT.mdb adjustment rows
        /// and the WffsInfo notes, and CheckSameID checks it for duplicates.
        /// </summary>
        private int m_col_ID = 30;
        
        /// <summary>
        /// This is the XML path used by the parameterless Save. While it is empty, Save(string)
        /// writes no file but still calls SaveToDB.
        /// </summary>
        private string m_fileName = "";
        /// <summary>
        /// This class itself never changes the value. It is only stored and returned through
        /// HaveLoad.
        /// </summary>
        private int m_haveLoad = 0;

        /// <summary>
        /// m_icoCell is the single in-cell sketch editor. It is created when the image column gets
        /// focus, and RefreshCurRowIco reads its ICO, so it stays null until the image cell has
        /// been entered once.
        /// </summary>
        private PE.Component.clsIcoCell m_icoCell;

        /// <summary>
        /// m_GangJ supplies the density per diameter and grade that CaleSingleJ multiplies into the
        /// weight.
        /// </summary>
        private PE.Config.clsGangJ m_GangJ = new PE.Config.clsGangJ();

        /// <summary>
        /// m_copyInfo holds the text of columns 1 to Cols.Count-1 of the last copied row. Each
        /// CopyRow replaces it, and PastRow writes it back in the same order.
        /// </summary>
        private ArrayList m_copyInfo = new ArrayList();

        /// <summary>
        /// m_kind is fixed by the constructor. It decides which columns Refresh shows, whether
        /// ToString and Save produce output, and whether edit-mode rules apply in the event
        /// handlers.
        /// </summary>
        private Project.enumSingleJTableKind m_kind;

        /// <summary>
        /// m_singleJList is the code search list, added as a child control of the grid. ChangeEdit
        /// filters and positions it, KeyDownEdit drives its selection with the arrow keys, and its
        /// EnterCode event lands in EnterSingleJCode.
        /// </summary>
        private clsSelectSingleJTable m_singleJList = new clsSelectSingleJTable();
        /// <summary>
        /// The work object supplies SavePath, work parameters and the standard. LoadJ(int, …),
        /// GetCaleInfo and the adjustment edits use it directly, so it must be set before those
        /// run, while CaleSingleJ skips its work-parameter steps when it is null.
        /// </summary>
        private PE.Work.clsWork m_work;
        /// <summary>
        /// When a component is attached, its class and cover values override the kind-string lookup
        /// for every row.
        /// </summary>
        private PE.Parts.clsParts m_parts;

        /// <summary>
        /// m_sysSetup is recreated by every Refresh. Its MXBStyle ("A" full sketch, "B" gif
        /// thumbnail, "C" no image) selects how sketches are drawn, and ShowRealLen turns the
        /// real-length columns and calculation on or off.
        /// </summary>
        private PE.Sys.clsSystemSetup m_sysSetup = new PE.Sys.clsSystemSetup();

        /// <summary>
        /// The flag is read only inside Refresh, so setting it affects the layout from the next
        /// Refresh on.
        /// </summary>
        private bool m_ObligedShowSmallIco = false;

        /// <summary>
        /// m_HalfJPackages and m_HalfRow are both filled by LoadJ(clsJPackages). m_HalfRow is the
        /// grid row where the first package of the second half starts, and LoadHalfJPackages writes
        /// that half from there.
        /// </summary>
        private PE.GJ.clsJPackages m_HalfJPackages = new PE.GJ.clsJPackages();
        private int m_HalfRow = 0;

        private Thread m_thread = null;

		/// <summary>
		/// InitializeComponent already ends with Refresh. For the kinds 添加辅筋模式 and 自定义箍筋, the grid
		/// therefore starts with 50 blank rows, and the other kinds start with only the header row.
		/// </summary>
		public clsSingleJTable(Project.enumSingleJTableKind p_kind)
		{
			m_kind = p_kind;
            InitializeComponent();
		}

        /// <summary>
        /// Refresh runs a second time here before the string is parsed. LoadJ(string) writes from
        /// row 1 without adding rows, so the string must not have more entries than the rows
        /// Refresh left, which is 50 for 添加辅筋模式 and 自定义箍筋.
        /// </summary>
        public clsSingleJTable(string p_str, Project.enumSingleJTableKind p_kind)
        {
            m_kind = p_kind;
            InitializeComponent();
            this.Refresh();
            if (p_str == "") return;
            LoadJ(p_str);

        }

        /// <summary>
        /// The size and position properties only forward values to the grid. They have no getters,
        /// so callers read geometry through Table.
        /// </summary>
        public int Width
        {
            set
            {
                m_f.Width = value;
            }
        }

        public int Height
        {
            set
            {
                m_f.Height = value;
            }
        }

        public int Left
        {
            set
            {
                m_f.Left = value;
            }
        }

        public int Top
        {
            set
            {
                m_f.Top = value;
            }
        }

        /// <summary>
        /// Table returns the grid as a plain Control so that a form can add it to its Controls and
        /// dock or place it.
        /// </summary>
        public Control Table
        {
            get
            {
                return m_f;
            }
        }

        /// <summary>
        /// Rows counts the header row too, so an empty schedule reports 1.
        /// </summary>
        public int Rows
        {
            get
            {
                return m_f.Rows.Count;
            }
        }

        /// <summary>
        /// The Col_ properties expose the fixed column indexes, so callers that read Table's cells
        /// use the same layout as this class.
        /// </summary>
        public int Col_Name
        {
            get
            {
                return m_col_name;
            }
        }

        public int Col_Num
        {
            get
            {
                return m_col_num;
            }
        }

        public int Col_Rate
        {
            get
            {
                return m_col_rate;
            }
        }

        public int Col_Dia
        {
            get
            {
                return m_col_dia;
            }
        }

        public int Col_Wffs
        {
            get
            {
                return m_col_wffs;
            }
        }

        public int Col_DaJ
        {
            get
            {
                return m_col_DaJ;
            }
        }

        public int Col_Len
        {
            get
            {
                return m_col_len;
            }
        }

        public int Col_TotalNum
        {
            get
            {
                return m_col_totalNum;
            }
        }

        public int Col_Weight
        {
            get
            {
                return m_col_weight;
            }
        }

        public int Col_IcoString
        {
            get
            {
                return m_col_icoCode;
            }
        }

        public int Col_RowKind
        {
            get
            {
                return m_col_rowKind;
            }
        }


        public int HaveLoad
        {
            get
            {
                return m_haveLoad;
            }
            set
            {
                m_haveLoad = value;
            }
        }

        /// <summary>
        /// The value is stored only. Refresh applies it by downgrading style "A" to "B".
        /// </summary>
        public bool ObligedShowSmallIco
        {
            set
            {
                m_ObligedShowSmallIco = value;
            }
        }

        public Thread Thread
        {
            get
            {
                return m_thread;
            }
        }

        /// <summary>
        /// PreCols lists the columns a preview of the computed schedule prints, in print order. The
        /// image column is left out for style "C", where Refresh hides it, and MXBStyle is the
        /// value from the last Refresh.
        /// </summary>
        public PE.Preview.clsPreCols PreCols
        {
            get
            {
                PE.Preview.clsPreCols cols = new PE.Preview.clsPreCols();
                cols.Add(m_col_name);
                cols.Add(m_col_num);
                cols.Add(m_col_rate);
                cols.Add(m_col_dia);
                if (m_sysSetup.MXBStyle != "C")
                    cols.Add(m_col_img);
                cols.Add(m_col_wffs);
                cols.Add(m_col_DaJ);
                cols.Add(m_col_len);
                cols.Add(m_col_totalNum);
                cols.Add(m_col_weight);
                return cols;
            }
        }

        /// <summary>
        /// PreCols_Input is the preview list for input tables. It starts with the three component
        /// columns and ends with the joint kind column instead of the result columns.
        /// </summary>
        public PE.Preview.clsPreCols PreCols_Input
        {
            get
            {
                PE.Preview.clsPreCols cols = new PE.Preview.clsPreCols();
                cols.Add(m_col_partsName);
                cols.Add(m_col_partsKind);
                cols.Add(m_col_partsNum);
                cols.Add(m_col_name);
                cols.Add(m_col_num);
                cols.Add(m_col_rate);
                cols.Add(m_col_dia);
                if(m_sysSetup.MXBStyle!="C")
                    cols.Add(m_col_img);
                cols.Add(m_col_wffs);
                cols.Add(m_col_DaJKind);
                return cols;
            }
        }

        public PE.Work.clsWork Work
        {
            get
            {
                return m_work;
            }
            set
            {
                m_work = value;
            }
        }

        public PE.Parts.clsParts Parts
        {
            get
            {
                return m_parts;
            }
            set
            {
                m_parts = value;
            }
        }

        /// <summary>
        /// LoadJByFile sets this name as well, so after loading a file the parameterless Save
        /// writes back to that file.
        /// </summary>
        public string SaveFileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        /// <summary>
        /// Only rows marked "J" are read, which are the bar rows written by LoadJ(int, …). Header
        /// rows, GroupJ headings and subtotal rows carry "SM" and are skipped. Num is taken from
        /// totalNum, not from the per-component count. For example, Doc1 "a" and Doc2 "X,X" give
        /// Doc "a,X,X", while a single non-empty part is used as it is.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection
        {
            get
            {
                PE.GJ.clsJCollection JCollection = new PE.GJ.clsJCollection();
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                    if (Project.clsPub.GetStringByObject(m_f[i, m_col_rowKind]) == "J")
                    {
                        PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ();
                        singleJ.Rate = Project.clsPub.GetStringByObject(m_f[i, m_col_rate]);
                        singleJ.Dia = Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[i, m_col_dia]));
                        singleJ.Num = Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[i, m_col_totalNum]));
                        singleJ.Class = Project.clsPub.GetStringByObject(m_f[i, m_col_class]);
                        singleJ.Weight = Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[i, m_col_weight]));
                        string doc1 = Project.clsPub.GetStringByObject(m_f[i, m_col_Doc1]);
                        string doc2 = Project.clsPub.GetStringByObject(m_f[i, m_col_Doc2]);
                        if (doc1 != "" && doc2 != "")
                            singleJ.Doc = doc1 + "," + doc2;
                        else
                            singleJ.Doc = doc1 + doc2;
                        JCollection.Add(singleJ);
                    }
                }
                return JCollection;
            }
        }

        /// <summary>
        /// The rows are read from row 1 downward for as long as JCode is filled. The first row with
        /// an empty JCode ends the collection, so rows below a gap are not returned. Unlike
        /// GetJCollection, Num here is the per-component count, and Name and Code are included but
        /// weight and Doc are not.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_Edit
        {
            get
            {
                PE.GJ.clsJCollection JCollection = new PE.GJ.clsJCollection();
                for (int i = 1; i < m_f.Rows.Count; i++)
                {

                    if(Project.clsPub.GetStringByObject(m_f[i,m_col_JCode])!="")
                    {
                        PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ();
                        singleJ.Name = Project.clsPub.GetStringByObject(m_f[i, m_col_name]);
                        singleJ.Rate = Project.clsPub.GetStringByObject(m_f[i, m_col_rate]);
                        singleJ.Dia = Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[i, m_col_dia]));
                        singleJ.Num = Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[i, m_col_num]));
                        singleJ.Code = Project.clsPub.GetStringByObject(m_f[i, m_col_icoCode]);
                        singleJ.Class = Project.clsPub.GetStringByObject(m_f[i, m_col_class]);
                        JCollection.Add(singleJ);
                    }
                    else
                        break;
                }
                return JCollection;
            }
        }

        /// <summary>
        /// 清空所有行
        /// </summary>
        public void ClearRows()
        {
            // The header row survives, and the columns, widths and styles set by RefreshF stay as
            // they are.
            m_f.Rows.Count = 1;
        }

        public void LoadJ(string p_info)
        {
            if (p_info == "") return;
            // The format is rows separated by ";" and fields separated by spaces: num, rate, dia,
            // ico code, and then optionally JCode, name, joint kind and the stirrup flag. This
            // matches ToString's output. A row with fewer than four fields throws, and rows are
            // written from row 1 without growing the grid.
            string[] infos = p_info.Split(';');
            // Grid row j always equals the entry index plus one, so entry 0 lands on row 1.
            int j = 0;
            for (int i = 0; i < infos.Length; i++)
            {
                j++;
                string[] jInfo = infos[i].Split(' ');
                m_f[j, m_col_num] = jInfo[0];
                m_f[j, m_col_rate] = jInfo[1];
                m_f[j, m_col_dia] = jInfo[2];
                m_f[j, m_col_icoCode] = jInfo[3];
                if (jInfo.Length > 4)
                    m_f[j, m_col_JCode] = jInfo[4];
                if (jInfo.Length > 5)
                    m_f[j, m_col_name] = jInfo[5];
                if (jInfo.Length > 6)
                    m_f[j, m_col_DaJKind] = jInfo[6];
                // With a stirrup flag present, the class is rebuilt from GetJClass for this row.
                // It gets "G" appended when the flag is "1", the same rule that AfterEdit and
                // GetJPackages apply.
                if (jInfo.Length > 7)
                {
                    m_f[j, m_col_IsGuJin] = jInfo[7];
                    string jClass = this.GetJClass(j);
                    if (jInfo[7] == "1")
                       m_f[j, m_col_class] = jClass + "G";
                    else
                       m_f[j, m_col_class] = jClass;
                }
                

                // The row height is the sketch height plus 6 pixels of padding. The rendered
                // sketch is always used here, whatever MXBStyle is, unlike FillJImg.
                PE.Ico.clsIco ico = new PE.Ico.clsIco(jInfo[3]);
                m_f.Rows[j].Height = ico.Height+6;
                           
                m_f.SetCellImage(j, m_col_img, ico.Img);
                ico = null;
            }
            // The combo styles are applied per row range, so they have to be reapplied once the
            // rows hold data.
            RefreshComboList();          
        }

        public void LoadJ(PE.GJ.clsJPackages p_JPackages)
        {
            // Refresh already resets the grid to the header row. ClearRows repeats that, so the
            // row count below starts from an empty grid either way.
            this.Refresh();
            this.ClearRows();

            // A new collection is made on each call, so packages from an earlier load never carry
            // over into LoadHalfJPackages.
            m_HalfJPackages = new PE.GJ.clsJPackages();

            // Packages from the midpoint on are collected in m_HalfJPackages, and m_HalfRow
            // records the grid row where the first of them would start. LoadHalfJPackages can then
            // fill only that second half into the already-sized grid.
            int halfCount = p_JPackages.Count / 2;
             
            // tempRowCount counts one header row per non-empty package plus each bar that passes
            // the filter. For example, with 3 packages, halfCount is 1. If package 0 has two valid
            // bars, it takes rows 1 to 3, and at i=1 m_HalfRow becomes 4. m_HalfRow is set on
            // reaching index halfCount even when that package is empty. With no packages it keeps
            // its previous value.
            int tempRowCount = 0;
            for (int i = 0; i < p_JPackages.Count; i++)
            {
                if (i == halfCount)
                {
                    m_HalfRow = tempRowCount+1;
                }

                if (p_JPackages[i].JCollection != null && p_JPackages[i].JCollection.Count > 0)
                {
                    
                    ++tempRowCount;
                    for (int j = 0; j < p_JPackages[i].JCollection.Count; j++)
                    {
                        // Rows are counted with the same filter LoadJ(int, …) uses (Dia > 0 and
                        // Num != 0). If the two disagree, the grid is sized wrongly and writes run
                        // past the last row.
                        if (p_JPackages[i].JCollection[j].Dia > 0 && p_JPackages[i].JCollection[j].Num != 0)
                        {
                            ++tempRowCount;
                        }
                    }

                    // Only non-empty packages from the midpoint on are kept, so each one matches a
                    // header row that the count above reserved.
                    if (i >= halfCount)
                    {
                        m_HalfJPackages.Add(p_JPackages[i]);
                    }
                }
            }

            // The grid is sized once up front. The overload below writes cells by index and never
            // grows the grid.
            m_f.Rows.Count = tempRowCount + 1;

            // The full list is written from row 1. The half split recorded above is used only by
            // LoadHalfJPackages.
            LoadJ(1, p_JPackages);
        }

        public void LoadJ(int p_startRow, PE.GJ.clsJPackages p_JPackages)
        {

            // JT.mdb holds the per-bar budget and cutting length adjustments keyed by bar ID. The
            // file is only read here; m_f_AfterEdit creates it on the first adjustment edit.
            string DBFileName = this.Work.SavePath + "JT.mdb";
            // Checking the file once up front keeps every bar row from touching a missing
            // database.
            bool isExistDB = false;
            if (File.Exists(DBFileName) == false)
            {
                isExistDB = false;
            }
            else
            {
                isExistDB = true;
            }

            // The database object is created even when the file does not exist, but it is only
            // queried and closed when isExistDB is true.
            PE.DB.clsDataBase db = new PE.DB.clsDataBase(DBFileName);

            // Bar 2 tracks packages and bar 1 tracks bars inside the current package. The Refresh
            // calls repaint the form during this synchronous loop.
            PE.Form.frmLoadStatus frmLS = new PE.Form.frmLoadStatus();
            frmLS.SetSM("", "");
            frmLS.SetMaxValue2(p_JPackages.Count);
            frmLS.Show();
            frmLS.Refresh();

            // k is pre-incremented before each write, so the first header lands on p_startRow.
            int k = p_startRow - 1;
            int jPackagesCount = p_JPackages.Count;
            for (int i = 0; i < jPackagesCount; i++)
            {
                frmLS.SetSM2("装载构件钢筋：" + p_JPackages[i].Name);
                frmLS.SetValue2(i);
                frmLS.Refresh();

                // Null or empty packages get no header row. This is the same test the row count in
                // LoadJ(clsJPackages) uses, so k stays inside the sized grid.
                if (p_JPackages[i].JCollection != null && p_JPackages[i].JCollection.Count > 0)
                {
                    k++;
                    // The header row carries the component name, the component count in the count
                    // column, the marker "SM" and the component kind in the class column. GroupJ
                    // later reads the kind back as the group key.
                    m_f[k, m_col_name] = p_JPackages[i].Name;
                    m_f[k, m_col_num] = p_JPackages[i].Num;
                    m_f[k, m_col_rowKind] = "SM";
                    m_f[k, m_col_class] = p_JPackages[i].PartsKind;
                    // The component header is tree level 0 and its bars are level 1, so the tree
                    // column can collapse each component.
                    m_f.Rows[k].IsNode = true;
                    m_f.Rows[k].Node.Level = 0;

                    frmLS.SetMaxValue1(p_JPackages[i].JCollection.Count);
                    frmLS.SetSM1("装载钢筋明细...");
                        
                       
                    for (int j = 0; j < p_JPackages[i].JCollection.Count; j++)
                    {
                        frmLS.SetValue1(j);
                        frmLS.Refresh();

                        PE.GJ.clsSingleJ singleJ = p_JPackages[i].JCollection[j];
                        // Bars with a non-positive diameter or a zero count take no row.
                        if (singleJ.Dia > 0 && singleJ.Num != 0)
                        {
                            k++;
                            m_f[k, m_col_name] = singleJ.Name;
                            m_f[k, m_col_num] = singleJ.Num.ToString();
                            // The grade is stored upper-cased, and it is the form that GroupJ and
                            // CaleSingleJ read back.
                            m_f[k, m_col_rate] = singleJ.Rate.ToUpper();
                            m_f[k, m_col_dia] = singleJ.Dia.ToString();
                            // The image cell's text is emptied. The picture itself is attached
                            // later by FillJImg, and only for rows below 5000.
                            m_f[k, m_col_img] = "";
                            m_f[k, m_col_DaJ] = singleJ.DaJWffs;
                            m_f[k, m_col_DaJLen] = singleJ.DaJLen;
                            m_f[k, m_col_len] = singleJ.Len;
                            m_f[k, m_col_icoCode] = singleJ.Code;
                            m_f[k, m_col_rowKind] = "J";
                            m_f[k, m_col_class] = singleJ.Class;
                            m_f[k, m_col_wffs] = singleJ.Wffs;
                            m_f[k, m_col_totalNum] = singleJ.TotalNum;
                            m_f[k, m_col_DaJKind] = singleJ.DaJKind;
                            // The weight is shown rounded to two decimals, so 37.0249 is displayed
                            // as "37.02". CaleSingleJ overwrites it when a stored adjustment
                            // exists.
                            m_f[k, m_col_weight] = String.Format("{0:0.00}", System.Math.Round(singleJ.Weight, 2));
                            m_f[k, m_col_NumWffs] = singleJ.NumWffs;
                            m_f[k, m_col_ID] = singleJ.ID;

                            // Only rows with an ID can have stored adjustments. The ID goes into
                            // the query with single quotes doubled.
                            if (isExistDB == true && singleJ.ID != "")
                            {
                                DataTable tb = db.ExeQuery("SELECT * FROM SingleJ WHERE JID='" + singleJ.ID.Replace("'", "''") + "'");

                                if (tb.Rows.Count > 0)
                                {
                                    m_f[k, m_col_TLen] = Project.clsPub.GetStringByObject(tb.Rows[0]["TLen"]);
                                    m_f[k, m_col_TRealLen] = Project.clsPub.GetStringByObject(tb.Rows[0]["TRealLen"]);
                                    // The length and weight are recalculated only when a stored
                                    // adjustment exists. Otherwise the values loaded from the
                                    // package are kept as they are.
                                    this.CaleSingleJ(k);
                                }
                            }

                            // Sketch images are rendered only for the first 5000 rows, which
                            // bounds load time on very large schedules. Rows beyond that have no
                            // image.
                            if (k < 5000)
                            {
                                PE.Ico.clsIco ico = new PE.Ico.clsIco(singleJ.Code);
                                FillJImg(k, ico);
                                ico = null;
                            }

                            // Bar rows are level-1 nodes, so each collapses under the level-0
                            // header written before it.
                            m_f.Rows[k].IsNode = true;
                            m_f.Rows[k].Node.Level = 1;
                        }
                    }
                }
            }

            // The database is closed only when it was opened for queries above.
            if (isExistDB == true)
            {
                db.Close();
            }

            // The progress form is closed and disposed here, so each load shows a fresh one.
            frmLS.Close();
            frmLS.Dispose();
        }

        /// <summary>
        /// The second-half packages are written from m_HalfRow into a grid that LoadJ(clsJPackages)
        /// has already sized. The same filters apply, so the rows land exactly where the full load
        /// put them. It relies on a prior LoadJ(clsJPackages) call to set both fields.
        /// </summary>
        private void LoadHalfJPackages()
        {
            LoadJ(m_HalfRow, m_HalfJPackages);
        }

        public void GroupJ()
        {
            // Index n of this table is the n-th letter, so position 0 is "A" and position 25 is
            // "Z". Both grade and diameter sort keys are built from it.
            string[] NameIndex = {"A","B","C","D","E","F","G","H","I","J",
                                     "K","L","M","N","O","P","Q","R","S","T",
                                     "U","V","W","X","Y","Z"
                                 };

            // Three scratch columns are appended after the last column to hold the sort keys. They
            // are removed again at the end of the method, so columns col_order+1..+3 exist only
            // inside this method.
            int col_order = m_f.Cols.Count - 1;
            // col_order is the last existing column, 31 after RefreshF, so the scratch keys sit in
            // columns 32 to 34.
            m_f.Cols.Count += 3;
            string curName = "";
            string curGroup = "";
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                // The tree structure is cleared first, because rows are about to be reordered and
                // header rows removed.
                m_f.Rows[i].IsNode = false;

                string rowKind = Project.clsPub.GetStringByObject(m_f[i, m_col_rowKind]);
                if(rowKind=="SM")
                {
                    // curGroup and curName carry from each header row to every bar row below it,
                    // until the next header.
                    curGroup = Project.clsPub.GetStringByObject(m_f[i, m_col_class]);
                    curName = Project.clsPub.GetStringByObject(m_f[i, m_col_name]);
                    m_f[i, col_order + 1] = "0";
                }
                else if(rowKind=="J")
                {
                    // Bar names become "component/bar", because header rows are removed after
                    // sorting and the component name would otherwise be lost.
                    m_f[i,m_col_name]=curName+"/"+Project.clsPub.GetStringByObject(m_f[i,m_col_name]);

                    // The diameter is rounded to an integer and used as an index into NameIndex.
                    // Diameters 0–25 map to one letter, 26–51 map to "Z" plus a letter, and 52 and
                    // up all share the key strPre+"0". For example, grade index 1 with diameter 12
                    // gives key "B"+"M" = "BM".
                    int curDia = Project.clsPub.ROUND(Project.clsPub.GetStringByObject(m_f[i, m_col_dia]));
                    string strPre = "";
                    // GetJRate's result indexes NameIndex directly, so it must lie in 0–25. Any
                    // other value throws IndexOutOfRangeException.
                    int rateIndex = App.clsFunction.GetJRate(Project.clsPub.GetStringByObject(m_f[i, m_col_rate]));
                    strPre =NameIndex[rateIndex];

                    if (curDia < 26)
                        m_f[i, col_order + 1] = strPre + NameIndex[curDia];
                    else if(curDia<52)
                        m_f[i, col_order +1] = strPre + "Z" + NameIndex[curDia-26];
                    else
                        m_f[i, col_order + 1] = strPre + "0";

                    // Sort key 2 is class, then the "component/bar" name, then the component name.
                    // Key 3 keeps the class alone for the subtotal pass.
                    m_f[i, col_order + 2] = curGroup + Project.clsPub.GetStringByObject(m_f[i, m_col_name]) + curName;
                    m_f[i, col_order + 3] = curGroup;
                    
                }
            }
            // Sort key 1 orders rows by grade letter then diameter letter, and header rows carry
            // "0" so they sort ahead of every bar row. Sort key 2 then orders bars of the same
            // grade and diameter by class, bar name and component name.
            m_f.Sort(SortFlags.Ascending, col_order + 1, col_order + 2);

            // After sorting, every component header row ("0" key) is at the top. This loop strips
            // them until it reaches the first bar row, leaving only bar rows.
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                // The loop stops at the first row whose key is not "0". The sort puts all the "0"
                // rows first, so this removes exactly the header rows.
                if (Project.clsPub.GetStringByObject(m_f[i, col_order + 1]) == "0")
                {
                    m_f.Rows.Remove(i);
                    i--;
                }
                else
                    break;
            }

            // This loop walks bottom-up so that inserting a heading row at i does not shift rows
            // that have not been visited yet. Each run of equal rounded diameters gets a heading
            // named by grade+diameter, taken from the row below it.
            for (int i = m_f.Rows.Count - 1; i > 0; i--)
            {
                // For example, sorted rows with diameters 10, 10 and 12 get a heading inserted
                // above the first 12 row. The heading's name is the grade and diameter text of the
                // row now below it, such as "B12".
                int curDia = Project.clsPub.ROUND(Project.clsPub.GetStringByObject(m_f[i, m_col_dia]));
                int preDia = Project.clsPub.ROUND(Project.clsPub.GetStringByObject(m_f[i - 1, m_col_dia]));
                if (curDia != preDia)
                {
                    m_f.Rows.Insert(i);
                    // After Insert(i), the row that was at i has moved to i+1, which is why the
                    // heading text is read from i+1.
                    m_f[i, m_col_name] = Project.clsPub.GetStringByObject(m_f[i+1, m_col_rate]) +  Project.clsPub.GetStringByObject(m_f[i+1, m_col_dia]);
                    m_f[i, m_col_rowKind] = "SM";
                }
            }

            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                int curDia = Project.clsPub.ROUND(Project.clsPub.GetStringByObject(m_f[i, m_col_dia]));
                // The last row compares against diameter 0 and an empty class, so the final run
                // always closes with a subtotal.
                int nextDia = i + 1 < m_f.Rows.Count ? Project.clsPub.ROUND(Project.clsPub.GetStringByObject(m_f[i + 1, m_col_dia])) : 0;
                string  curClass = Project.clsPub.GetStringByObject(m_f[i,col_order + 3]);
                string nextClass = i + 1 < m_f.Rows.Count ? Project.clsPub.GetStringByObject(m_f[i + 1, col_order + 3]) : "";
                // A subtotal row goes after the last row of each diameter/class run. Heading rows
                // inserted above have no diameter, so curDia is 0 and no subtotal is placed after
                // them.
                if ((curDia != nextDia || curClass != nextClass) && curDia > 0)
                {
                    // Past the last row there is nothing to insert before, so the subtotal row is
                    // appended instead.
                    if (i + 1 == m_f.Rows.Count)
                        m_f.Rows.Add();
                    else
                        m_f.Rows.Insert(i + 1);
                    m_f[i + 1, m_col_wffs] = "      小计";
                    m_f[i + 1, m_col_rowKind] = "SM";
                    double weight = 0;
                    // The subtotal sums weights upward while the class scratch column matches. The
                    // sum crosses diameter headings of the same class, whose weight reads as 0, so
                    // it stops only at a class change or at row 0.
                    for (int index = i; index > 0; index--)
                    {
                        string curClassS = Project.clsPub.GetStringByObject(m_f[index, col_order + 3]);
                        if (curClass == curClassS)
                        {
                            weight += Project.clsPub.ToDouble(m_f[index, m_col_weight]);
                        }
                        else
                            break;
                    }
                    // The subtotal is written with two decimals, in the same format as the bar
                    // weights.
                    m_f[i + 1, m_col_weight] = String.Format("{0:0.00}", System.Math.Round(weight, 2)); 
                    // This step skips the subtotal row just inserted, so it is not compared with
                    // the next row.
                    i++;
                }
            }

            // The scratch columns must be dropped after the subtotal pass, because that pass still
            // reads col_order+3.
            m_f.Cols.Count -= 3;
            
        }

        /// <summary>
        /// This recomputes one bar row: the formula with hook lengths, the lap count, the cut
        /// length and the weight. It also computes the real cut length when ShowRealLen is on. The
        /// row's dia, rate, class, wffs and totalNum cells must already be filled.
        /// </summary>
        public void CaleSingleJ(int p_row)
        {
            // The sketch is rebuilt from the row's ico code, and its parameter list is the one
            // used for every substitution below.
            string icoString = Project.clsPub.GetStringByObject(m_f[p_row, m_col_icoCode]);
            PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
            PE.Para.clsBasePara para = new PE.Para.clsBasePara();
            // The parameter "d" takes the diameter cell's text, so expressions written in terms of
            // d resolve to this row's bar.
            para.Name = "d";
            para.Value = Project.clsPub.GetStringByObject(m_f[p_row, m_col_dia]);
            ico.ParaList.Add(para);
            // The formula starts from the current cell text, so earlier edits or model formulas
            // are kept as the base.
            string wffs = Project.clsPub.GetStringByObject(m_f[p_row, m_col_wffs]);
            // The formula cell has "d" replaced by the diameter for display. The local wffs keeps
            // the unsubstituted text so the other parameters can still be swapped in below.
            m_f[p_row, m_col_wffs] = Project.clsPub.GetWffsBySwapPara(ico.ParaList, wffs);

            // TLen is the budget adjustment loaded from JT.mdb or typed in edit mode. An empty
            // cell leaves the formula unchanged.
            string TLen = Project.clsPub.GetStringByObject(m_f[p_row, m_col_TLen]);
            if (TLen != "")
            {
                // A budget adjustment that starts with an operator is appended to the formula, for
                // example "+100" turns "L" into "L+100". Any other text replaces the formula
                // entirely.
                if (Project.clsCaleWorkNum.IsOperator(TLen.Substring(0, 1)) == true)
                {
                    wffs += TLen;
                }
                else
                {
                    wffs = TLen;
                }
            }

            // Without a work object, no hook parameters are added and the lap term is not
            // recounted. The length then uses only d and whatever the DaJ cell already holds.
            if (this.m_work != null)
            {
                string Class = Project.clsPub.GetStringByObject(m_f[p_row, m_col_class]);
                // A class whose second character is "G" marks a stirrup; GetJClass's result with
                // "G" appended is how stirrups are tagged elsewhere in this class.
                if (Class.Length > 1 && Class.Substring(1, 1) == "G")
                {
                    double dia = Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[p_row, m_col_dia]));
                    // L_PingZ is read as an integer from the work parameters, and a missing value
                    // gives whatever ToInt returns for it.
                    int pingzRadius = Project.clsPub.ToInt(this.m_work.GetWorkParaValue("L_PingZ"));
                    // When ten diameters are shorter than the L_PingZ work parameter, the 135°
                    // hook term "WG135*d" in the displayed formula is rewritten to
                    // "(1.9*d+L_PingZ)". For example, d=8 and L_PingZ=100 gives "(1.9*d+100)".
                    // Only the display cell changes here; the local wffs used for length is not
                    // touched. Otherwise the stirrup hook factors come from the "_2" parameters.
                    if (10.0 * dia < pingzRadius)
                    {
                        string str1 = "(1.9*d+" + pingzRadius.ToString() + ")";
                        string wffsGuJin = Project.clsPub.GetStringByObject(m_f[p_row, m_col_wffs]);
                        m_f[p_row, m_col_wffs] = Project.clsPub.GetStringBySwapString(wffsGuJin, "WG135*d", str1);
                    }
                    else
                    {
                        // The "_2" work parameters give the hook factors used for stirrup rows
                        // when the L_PingZ rewrite does not apply.
                        para = new PE.Para.clsBasePara();
                        para.Name = "WG180";
                        para.Value = this.m_work.GetWorkParaValue("WG180_2");
                        ico.ParaList.Add(para);

                        para = new PE.Para.clsBasePara();
                        para.Name = "WG135";
                        para.Value = this.m_work.GetWorkParaValue("WG135_2");
                        ico.ParaList.Add(para);
                    }
                }
                else
                {
                    // Rows whose class has no "G" as its second character take the "_1" hook
                    // factors.
                    para = new PE.Para.clsBasePara();
                    para.Name = "WG180";
                    para.Value = this.m_work.GetWorkParaValue("WG180_1");
                    ico.ParaList.Add(para);

                    para = new PE.Para.clsBasePara();
                    para.Name = "WG135";
                    para.Value = this.m_work.GetWorkParaValue("WG135_1");
                    ico.ParaList.Add(para);
                }

                //计算搭接
                int DaJCount = 0;
                //计算搭接控制直径
                int DiaF = Project.clsPub.ToInt(this.m_work.GetWorkParaValue("Dia_F"));
                //计算搭接控制长度.DaJOverLen1
                int DaJOverLen1 = Project.clsPub.ToInt(this.m_work.GetWorkParaValue("FixLen1"));
                //计算搭接控制长度.DaJOverLen2
                int DaJOverLen2 = Project.clsPub.ToInt(this.m_work.GetWorkParaValue("FixLen2"));
                //先计算出不带搭接情况下的表达式、长度
                string wffsBeforCale = Project.clsPub.GetWffsBySwapPara(ico.ParaList, wffs);
                // The lap count is based on the length without laps, so adding laps does not
                // change the number of laps.
                string wffsBeforMaoOri = Project.clsPub.CalExpression(wffsBeforCale);
                // The length without laps is truncated to an integer before counting laps.
                int cLenBeforCale = Project.clsPub.ToInt(wffsBeforMaoOri);

                // The diameter is taken as an integer here, for comparison with the Dia_F and
                // rule-table thresholds.
                int diaCurtRate = Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[p_row, m_col_dia]));

                int DiaNoDaJ = Project.clsPub.ToInt(Project.clsPub.GetRulerValue("一级钢直径小于多少不计算搭接", this.m_work.WorkInfo.Standard, m_work.SavePath));
                // Grade 1 bars thinner than the rule-table threshold never get laps. For other
                // bars, the lap spacing comes from FixLen2 below the Dia_F diameter and from
                // FixLen1 at or above it.
                if (App.clsFunction.GetJRate(Project.clsPub.GetStringByObject(m_f[p_row, m_col_rate])) == 1 && diaCurtRate < DiaNoDaJ)
                {
                    DaJCount = 0;
                }
                else
                {
                    // Bars thinner than Dia_F use the FixLen2 spacing and the others use FixLen1.
                    // For example, with Dia_F 22, a 20 mm bar counts laps against FixLen2.
                    if (diaCurtRate < DiaF)
                        DaJCount = Project.clsPub.DaJCount(cLenBeforCale, DaJOverLen2);
                    else
                        DaJCount = Project.clsPub.DaJCount(cLenBeforCale, DaJOverLen1);
                }

                // The lap cell is written only when there is a lap length. If DaJCount is 0, the
                // lap cell is cleared so no lap is added to the length below.
                if (DaJCount > 0 && Project.clsPub.GetStringByObject(m_f[p_row, m_col_DaJLen]) != "")
                {
                    // The lap term is the count times the DaJLen expression. For example, 2 laps
                    // with DaJLen "35*d" give "2*35*d", which is substituted and evaluated with
                    // the rest of the formula. When there are laps but DaJLen is empty, the DaJ
                    // cell is left as it was.
                    m_f[p_row, m_col_DaJ] = DaJCount.ToString() + "*" + m_f[p_row, m_col_DaJLen].ToString();
                }
                else if (DaJCount == 0)
                {
                    m_f[p_row, m_col_DaJ] = "";
                }

                // tempStr is built in the loop below and written to Doc2, replacing any earlier
                // value.
                string tempStr = "";
                // Doc2 lists the joint kind once per lap, comma-separated. For example, 2 laps of
                // a joint kind X gives "X,X". GetJCollection combines this into the bar's Doc
                // text.
                for (int i = 1; i <= DaJCount; i++)
                {
                    if (i > 1)
                    {
                        tempStr = tempStr + "," + Project.clsPub.GetStringByObject(m_f[p_row, m_col_DaJKind]);
                    }
                    else
                    {
                        tempStr = Project.clsPub.GetStringByObject(m_f[p_row, m_col_DaJKind]);
                    }
                }
                m_f[p_row, m_col_Doc2] = tempStr;
            }


            // The DaJ cell is added to the formula whether it was just written or came from
            // loading. For example, "L" with "2*35*d" becomes "L+2*35*d".
            string dajLen = Project.clsPub.GetStringByObject(m_f[p_row, m_col_DaJ]);
            if (dajLen != "")
                wffs = wffs + "+" + dajLen;

            //最终计算
            string wffsCal = Project.clsPub.GetWffsBySwapPara(ico.ParaList, wffs);
            string wffsMaoOri = Project.clsPub.CalExpressionWithFun(wffsCal);
            // The cut length is stored as an integer in millimetres, which is the same value the
            // weight below multiplies.
            m_f[p_row, m_col_len] = Project.clsPub.ToInt(wffsMaoOri);
            string rowStr = Project.clsPub.GetStringByObject(m_f[p_row, m_col_dia]);
            string rate = Project.clsPub.GetStringByObject(m_f[p_row, m_col_rate]);

            // The density is looked up by the diameter and grade text of the row.
            double v1 = m_GangJ.Density(rowStr, rate);

            // Weight = total count × cut length (mm) × density / 1000. For example, 10 pieces ×
            // 6000 mm × 0.617 / 1000 gives 37.02. This assumes density is per metre. Only totalNum
            // is used here, not num.
            m_f[p_row, m_col_weight] = System.Math.Round(Project.clsPub.ToInt(m_f[p_row, m_col_totalNum]) * Project.clsPub.ToInt(wffsMaoOri) * v1 / 1000, 2);

            // The real cut length starts from the displayed formula cell, which already has d
            // substituted and the stirrup hook rewrite applied, and not from the budget formula.
            // It is computed only when a real-length adjustment is present.
            if (m_sysSetup.ShowRealLen == 1)
            {
                wffs = Project.clsPub.GetStringByObject(m_f[p_row, m_col_wffs]);
                string TRealLen = Project.clsPub.GetStringByObject(m_f[p_row, m_col_TRealLen]);
                // With ShowRealLen on but no TRealLen value, the RealLen cell is left as it was.
                if (TRealLen != "")
                {
                    if (Project.clsCaleWorkNum.IsOperator(TRealLen.Substring(0, 1)) == true)
                    {
                        wffs += TRealLen;
                    }
                    else
                    {
                        wffs = TRealLen;
                    }

                    // The same lap term as in the budget length is added to the real length.
                    if (dajLen != "")
                        wffs = wffs + "+" + dajLen;

                    wffsCal = Project.clsPub.GetWffsBySwapPara(ico.ParaList, wffs);
                    wffsMaoOri = Project.clsPub.CalExpressionWithFun(wffsCal);
                    m_f[p_row, m_col_RealLen] = Project.clsPub.ToInt(wffsMaoOri);
                }
            }
        }

        /// <summary>
        /// Builds the grid with its events, tree column and four named combo styles, and embeds the
        /// code search list as a child control. It then adds the context menu with insert, delete,
        /// copy and paste rows on Ctrl+A, Ctrl+D, Ctrl+Shift+C and Ctrl+Shift+V. The 14-pixel
        /// helper button is added hidden, with its image loaded from the System\Ico folder under
        /// clsPub.Path. In C1FlexGrid, the ComboList value "..." gives the component kind cells an
        /// ellipsis button, which raises CellButtonClick. The method ends with Refresh, so the
        /// column layout exists once the constructor returns.
        /// </summary>
        private void InitializeComponent()
        {
            #region 使用控件

            m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.m_f.BackColor = System.Drawing.SystemColors.Window;
            this.m_f.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(0, 0);
            this.m_f.Name = "m_f";
            this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            this.m_f.KeyPress += new KeyPressEventHandler(this.m_f_KeyPress);
            this.m_f.KeyDownEdit += new KeyEditEventHandler(this.m_f_KeyDownEdit);
            this.m_f.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_CellButtonClick);
            this.m_f.ChangeEdit += new EventHandler(this.m_f_ChangeEdit);
            this.m_f.AfterScroll += new RangeEventHandler(this.m_f_AfterScroll);

            this.m_f.Tree.Column = 0;
            this.m_f.Tree.Style = TreeStyleFlags.Symbols;

            C1.Win.C1FlexGrid.CellStyle clsType = this.m_f.Styles.Add("Class");
            clsType.DataType = typeof(String);
            PE.Config.clsGangJClass GangJClasss = new PE.Config.clsGangJClass();
            clsType.ComboList = GangJClasss.ToString();

            C1.Win.C1FlexGrid.CellStyle csPartsKind = this.m_f.Styles.Add("PartsKind");
            csPartsKind.DataType = typeof(String);
            csPartsKind.ComboList = "...";

            C1.Win.C1FlexGrid.CellStyle csJoinKind = this.m_f.Styles.Add("JoinKind");
            csJoinKind.DataType = typeof(String);
            PE.Config.clsWeldingKind weldingKind = new PE.Config.clsWeldingKind();
            csJoinKind.ComboList = "绑扎|" + weldingKind.ToString();

            C1.Win.C1FlexGrid.CellStyle csGangJSM = this.m_f.Styles.Add("GangJSM");
            csGangJSM.DataType = typeof(String);

            PE.Config.clsGangJSM GangJSM = new PE.Config.clsGangJSM();
            csGangJSM.ComboList = GangJSM.ToString();

            this.m_f.KeyActionEnter = KeyActionEnum.MoveAcross;
            #endregion

            #region 加入单筋筛选

            m_singleJList.EnterCode += new PE.Tables.EventHandlerEnterCode(this.EnterSingleJCode);
            this.m_f.Controls.Add(m_singleJList.Table);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            #endregion

            #region 右键菜单

            MenuItem iAdd = new MenuItem();
            iAdd.Text = "插行";
            iAdd.Shortcut = Shortcut.CtrlA;
            iAdd.Click += new System.EventHandler(this.OnClick_Add);
            MenuItem iDel = new MenuItem();
            iDel.Text = "删行";
            iDel.Shortcut = Shortcut.CtrlD;
            iDel.Click += new System.EventHandler(this.OnClick_Del);
            MenuItem iseparator = new MenuItem();
            iseparator.Text = "-";
            MenuItem iCopy = new MenuItem();
            iCopy.Text = "复制行";
            iCopy.Shortcut = Shortcut.CtrlShiftC;
            iCopy.Click += new System.EventHandler(this.OnClick_Copy);
            MenuItem iPast = new MenuItem();
            iPast.Text = "粘贴行";
            iPast.Shortcut = Shortcut.CtrlShiftV;
            iPast.Click += new System.EventHandler(this.OnClick_Past);

            ContextMenu theMenu = new ContextMenu();
            theMenu.MenuItems.AddRange(new MenuItem[] { iAdd, iDel, iseparator, iCopy, iPast });
            m_f.ContextMenu = theMenu;

            #endregion

            m_button = new Button();
            m_button.Text = "";
            m_button.FlatStyle = FlatStyle.Popup;
            m_button.Width = 14;
            m_button.Height = 14;
            
            m_button.Image = new System.Drawing.Bitmap((Project.clsPub.Path + "System\\Ico\\kind.ico").Replace('\\','/'));
            m_f.Controls.Add(m_button);
            m_button.Visible = false;
            m_button.Click += new EventHandler(MoreButton_Click);

            m_singleJList.Hide();
            this.Refresh();                       
           
        }

        /// <summary>
        /// Resets the grid to its fixed layout of 32 columns and a header row only, so every data
        /// row is dropped. It also sets column widths, captions and alignment. Refresh calls it on
        /// every refresh.
        /// </summary>
        private void RefreshF()
        {
            #region 风格
            m_f.ExtendLastCol = true;
            m_f.Cols.Fixed = 1;
            m_f.Styles.Fixed.Border.Style = BorderStyleEnum.Flat;
            m_f.Styles.Fixed.Border.Direction = BorderDirEnum.Both;        
            m_f.Left = 0;
            m_f.Top = 0;
            m_f.Visible = true;
            m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            // Thirty-two columns cover indexes 0 to 30 plus the trailing column 31, which is given
            // zero width further down.
            m_f.Cols.Count = 32;
            // Setting the row count to 1 drops every data row. This is why each loader calls
            // Refresh before it fills the grid.
            m_f.Rows.Count = 1;
            m_f.Rows.MinSize = 22;
            m_f.Cols.MinSize = 0;
            m_f.Rows[0].Height = 20;
            m_f.Cols[0].Width = 20;
            #endregion

            #region 尺寸
            m_f.Cols[m_col_partsName].Width = 60;
            m_f.Cols[m_col_partsKind].Width = 80;
            m_f.Cols[m_col_partsNum].Width = 30;

            m_f.Cols[m_col_name].Width = 80;
            m_f.Cols[m_col_num].Width = 30;
            
            m_f.Cols[m_col_rate].Width = 30;
            m_f.Cols[m_col_dia].Width = 30;

            m_f.Cols[m_col_JCode].Width = 60;

                       
            m_f.Cols[m_col_img].Width = 110;
            m_f.Cols[m_col_wffs].Width = 180;
            m_f.Cols[m_col_totalNum].Width = 40;
            m_f.Cols[m_col_DaJ].Width = 50;
            m_f.Cols[m_col_DaJLen].Width = 60;
            m_f.Cols[m_col_DaJKind].Width = 50;
            m_f.Cols[m_col_len].Width = 40;
            m_f.Cols[m_col_weight].Width = 50;
            m_f.Cols[m_col_class].Width = 50;
            m_f.Cols[m_col_IsGuJin].Width = 50;
            // Zero-width columns are effectively hidden but still hold data. The count expression,
            // the adjustment columns and the ID are read from them even when unseen.
            m_f.Cols[m_col_NumWffs].Width = 0;

            m_f.Cols[m_col_TNum].Width = 0;
            m_f.Cols[m_col_TLen].Width = 100;
            m_f.Cols[m_col_TRealLen].Width = 0;
            m_f.Cols[m_col_RealLen].Width = 0;

            m_f.Cols[m_col_ID].Width = 0;
            m_f.Cols[m_col_ID].Visible = false;

            m_f.Cols[m_f.Cols.Count - 1].Width = 0;

            m_f[0, m_col_partsName] = "构件名称";
            m_f[0, m_col_partsKind] = "类型";
            m_f[0, m_col_partsNum] = "数量";

            m_f[0, m_col_name] = "钢筋说明";
            m_f[0, m_col_num] = "根数";
            m_f[0, m_col_rate] = "等级";
            m_f[0, m_col_dia] = "直径";
            m_f[0, m_col_JCode] = "钢筋编号";
            m_f[0, m_col_img] = "下料图";
            m_f[0, m_col_wffs] = "计算式";
            m_f[0, m_col_DaJ] = "搭接";
            m_f[0, m_col_DaJLen] = "搭接长度";
            m_f[0, m_col_len] = "单筋长";
            m_f[0, m_col_totalNum] = "总根数";
            m_f[0, m_col_weight] = "重量(kg)";


            m_f[0, m_col_class] = "分类";
            m_f[0, m_col_rowKind] = "类型";

            m_f[0, m_col_DaJKind] = "搭接方式";
            m_f[0, m_col_icoCode] = "图元字符";
            m_f[0, m_col_IsGuJin] = "是否箍筋";

            m_f[0, m_col_TNum] = "根数调整";
            m_f[0, m_col_TLen] = "『预算长度调整』";
            m_f[0, m_col_TRealLen] = "『下料长度调整』";
            m_f[0, m_col_RealLen] = "『下料长度』";
            #endregion

            // Only the fixed header row is centred here. The data alignment of each column is set
            // in the lines that follow.
            for (int i = 0; i < m_f.Cols.Count; i++)
            {
                m_f.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
            }
            m_f.Cols[m_col_partsName].TextAlign = TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_partsKind].TextAlign = TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_partsNum].TextAlign = TextAlignEnum.RightCenter;
            m_f.Cols[m_col_name].TextAlign = TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_num].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_rate].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_dia].TextAlign = TextAlignEnum.CenterCenter;            
            m_f.Cols[m_col_JCode].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_img].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_wffs].TextAlign = TextAlignEnum.LeftCenter;
            m_f.Cols[m_col_DaJ].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_DaJLen].TextAlign = TextAlignEnum.RightCenter;
            m_f.Cols[m_col_len].TextAlign = TextAlignEnum.RightCenter;
            m_f.Cols[m_col_totalNum].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_weight].TextAlign = TextAlignEnum.RightCenter;

            m_f.Cols[m_col_DaJKind].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_class].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_IsGuJin].TextAlign = TextAlignEnum.CenterCenter;

            m_f.Cols[m_col_TNum].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_TLen].TextAlign = TextAlignEnum.CenterCenter;
            m_f.Cols[m_col_TRealLen].TextAlign = TextAlignEnum.RightCenter;
            m_f.Cols[m_col_RealLen].TextAlign = TextAlignEnum.RightCenter;
        }

        /// <summary>
        /// This handler is wired to the sketch editor's EnterParaVar event in
        /// m_f_AfterRowColChange, so a parameter entry in the cell sketch is written back to the
        /// row.
        /// </summary>
        public void OnEntreParaVar(object sender,EventArgs e)
        {
            RefreshCurRowIco();
        }

        /// <summary>
        /// This has the same effect as OnEntreParaVar, for callers that report a parameter name and
        /// value.
        /// </summary>
        private void OnParaVarChanged(string name, string paraValue)
        {
            RefreshCurRowIco();
        }

        /// <summary>
        /// 刷新当前行的图元字符、说明、计算式
        /// </summary>
        public void RefreshCurRowIco()
        {
            // The editor's current ico string replaces the row's ico code. m_icoCell must have
            // been created by an earlier visit to the image cell.
            m_f[m_f.Row, m_col_icoCode] = m_icoCell.ICO.ToString();

            m_f.SetCellImage(m_f.Row, m_col_img, m_icoCell.ICO.Img);

            // The formula is rebuilt from the fresh sketch, which discards any formula typed into
            // the row before.
            string icoString = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_icoCode]);
            PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);

            m_f[m_f.Row, m_col_wffs] = ico.Wffs;

            // The change is saved right away. Save writes XML only in input and 辅筋 modes, but it
            // always updates the project store.
            this.Save();
        }

        public void Refresh()
        {
            // The system setup is read again on each refresh, so style or real-length changes take
            // effect without rebuilding the table.
            m_sysSetup = new PE.Sys.clsSystemSetup();
            // In forced small-icon mode, full-sketch style "A" is downgraded to the gif thumbnail
            // style "B". Any other style is left as set.
            if (m_ObligedShowSmallIco && m_sysSetup.MXBStyle == "A")
            {
                m_sysSetup.MXBStyle = "B";
            }

            // RefreshF clears all rows, so any data in the grid is gone after Refresh. Loaders
            // fill the grid only after calling it.
            RefreshF();
            m_f.Cols[m_col_NumModel].Visible = false;
            m_f.Cols[m_col_LenModel].Visible = false;
            // Each table kind shows its own set of columns. The Doc2 column is reused for lap
            // joint kinds in output, so it is hidden in every mode.
            if (m_kind == Project.enumSingleJTableKind.选择单筋模式)
            {   
                
                m_f.Cols[m_col_partsName].Visible = false;
                m_f.Cols[m_col_partsKind].Visible = false;
                m_f.Cols[m_col_partsNum].Visible = false;

                m_f.Cols[m_col_JCode].Visible = false;
                m_f.Cols[m_col_name].Visible = false;

                m_f.Cols[m_col_wffs].Visible = false;
                m_f.Cols[m_col_DaJ].Visible = false;
                m_f.Cols[m_col_len].Visible = false;
                m_f.Cols[m_col_totalNum].Visible = false;
                m_f.Cols[m_col_weight].Visible = false;
                m_f.Cols[m_col_class].Visible = false;
                
                m_f.Cols[m_col_DaJLen].Visible = false;
                m_f.Cols[m_col_DaJKind].Visible = false;

                m_f.Cols[m_col_rowKind].Visible = false;

                m_f.Cols[m_col_Doc1].Visible = false;
                m_f.Cols[m_col_Doc2].Visible = false;  //改输出表格的搭接方式利用了m_col_Doc2这一列，在这里需要隐藏.

                m_f.Cols[m_col_icoCode].Visible = false;
                m_f.Cols[m_col_IsGuJin].Visible = false;
                m_f.Cols[m_col_TLen].Visible = false;

                m_f.Cols[m_f.Cols.Count - 1].Visible = false;
            }
            else if(m_kind==Project.enumSingleJTableKind.编辑单筋模式)
            {   
                // Edit mode shows the computed schedule: name, count, grade, diameter, formula,
                // lap term, cut length, total count, weight and the TLen column. The component and
                // input-only columns are hidden.
                m_f.Cols[m_col_name].Visible = true;
                m_f.Cols[m_col_wffs].Visible = true;
                m_f.Cols[m_col_DaJ].Visible = true;
                m_f.Cols[m_col_len].Visible = true;
                m_f.Cols[m_col_totalNum].Visible = true;
                m_f.Cols[m_col_weight].Visible = true;

                m_f.Cols[m_col_class].Visible = false;

                m_f.Cols[m_col_partsName].Visible = false;
                m_f.Cols[m_col_partsKind].Visible = false;
                m_f.Cols[m_col_partsNum].Visible = false;
                m_f.Cols[m_col_JCode].Visible = false;

                m_f.Cols[m_col_DaJLen].Visible = false;
                m_f.Cols[m_col_DaJKind].Visible = false;
                m_f.Cols[m_col_rowKind].Visible = false;

                m_f.Cols[m_col_Doc1].Visible = false;
                m_f.Cols[m_col_Doc2].Visible = false;  //改输出表格的搭接方式利用了m_col_Doc2这一列，在这里需要隐藏.

                
                m_f.Cols[m_col_icoCode].Visible = false;
                m_f.Cols[m_col_IsGuJin].Visible = false;

                // Style "B" thumbnails need a narrow 50-pixel column. Style "C" drops the image
                // and widens the name column instead, and any other style uses the 110-pixel full
                // sketch.
                if (m_sysSetup.MXBStyle == "B")
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 50;
                }
                else if (m_sysSetup.MXBStyle == "C")
                {
                    m_f.Cols[m_col_name].Width = 110;
                    m_f.Cols[m_col_img].Visible = false;
                }
                else
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 110;
                }

                // The real-length columns are shown by width alone. Their Visible flag is not
                // changed here.
                if (m_sysSetup.ShowRealLen == 1)
                {
                    m_f.Cols[m_col_TRealLen].Width = 100;
                    m_f.Cols[m_col_RealLen].Width = 70;
                }
                else
                {
                    m_f.Cols[m_col_TRealLen].Width = 0;
                    m_f.Cols[m_col_RealLen].Width = 0;
                }

                // The edit view is read-only by default. m_f_AfterRowColChange enables editing
                // only on the two adjustment columns.
                m_f.AllowEditing = false;
            }
            else if (m_kind == Project.enumSingleJTableKind.输入单筋模式)
            {                                
                // Input mode shows the component columns, the code, name, formula, joint kind and
                // stirrup flag. It leaves the header row only, because LoadJByFile adds rows
                // itself.
                m_f.Cols[m_col_partsName].Visible = true;
                m_f.Cols[m_col_partsKind].Visible = true;
                m_f.Cols[m_col_partsNum].Visible = true;

                m_f.Cols[m_col_name].Visible = true;
                m_f.Cols[m_col_JCode].Visible = true;

                m_f.Cols[m_col_wffs].Visible = true;
                m_f.Cols[m_col_DaJKind].Visible = true;

                m_f.Cols[m_col_class].Visible = false;
                m_f.Cols[m_col_DaJ].Visible = false;
                m_f.Cols[m_col_len].Visible = false;
                m_f.Cols[m_col_totalNum].Visible = false;
                m_f.Cols[m_col_weight].Visible = false;

                m_f.Cols[m_col_DaJLen].Visible = false;

                m_f.Cols[m_col_rowKind].Visible = false;

                m_f.Cols[m_col_Doc1].Visible = false;
                m_f.Cols[m_col_Doc2].Visible = false;  //改输出表格的搭接方式利用了m_col_Doc2这一列，在这里需要隐藏.

                m_f.Cols[m_col_icoCode].Visible = false;
                m_f.Cols[m_col_IsGuJin].Visible = true;

                if (m_sysSetup.MXBStyle == "B")
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 50;
                }
                else if (m_sysSetup.MXBStyle == "C")
                {
                    m_f.Cols[m_col_img].Visible = false;
                }
                else
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 110;
                }

                m_f.Cols[m_col_TLen].Visible = false;
            }
            else if (m_kind == Project.enumSingleJTableKind.添加辅筋模式)
            {                
                // The 辅筋 mode has the same columns as input mode without the component columns, so
                // every row takes its class from GetJClass's fallback or from an attached
                // component.
                m_f.Cols[m_col_partsName].Visible = false;
                m_f.Cols[m_col_partsKind].Visible = false;
                m_f.Cols[m_col_partsNum].Visible = false;

                m_f.Cols[m_col_name].Visible = true;
                m_f.Cols[m_col_JCode].Visible = true;

                m_f.Cols[m_col_wffs].Visible = true;
                m_f.Cols[m_col_DaJKind].Visible = true;

                m_f.Cols[m_col_class].Visible = false;
                m_f.Cols[m_col_DaJ].Visible = false;
                m_f.Cols[m_col_len].Visible = false;
                m_f.Cols[m_col_totalNum].Visible = false;
                m_f.Cols[m_col_weight].Visible = false;

                m_f.Cols[m_col_DaJLen].Visible = false;

                m_f.Cols[m_col_rowKind].Visible = false;

                m_f.Cols[m_col_Doc1].Visible = false;
                m_f.Cols[m_col_Doc2].Visible = false;  //改输出表格的搭接方式利用了m_col_Doc2这一列，在这里需要隐藏.

                m_f.Cols[m_col_icoCode].Visible = false;
                m_f.Cols[m_col_IsGuJin].Visible = true;

                if (m_sysSetup.MXBStyle == "B")
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 50;
                }
                else if (m_sysSetup.MXBStyle == "C")
                {
                    m_f.Cols[m_col_img].Visible = false;
                }
                else
                {
                    m_f.Cols[m_col_img].Visible = true;
                    m_f.Cols[m_col_img].Width = 110;
                }

                m_f.Cols[m_col_TLen].Visible = false;

                // The row count is reset to 1 and then set to 51, which clears every row and
                // leaves 50 blank input rows.
                m_f.Rows.Count = 1;
                m_f.Rows.Count = 51;
            }
            else if (m_kind == Project.enumSingleJTableKind.自定义箍筋)
            {
               
                // Custom stirrup mode shows only the code, count, grade, diameter and a full-size
                // image column. This matches the five fields that ToString writes for this kind.
                m_f.Cols[m_col_partsName].Visible = false;
                m_f.Cols[m_col_partsKind].Visible = false;
                m_f.Cols[m_col_partsNum].Visible = false;

                m_f.Cols[m_col_name].Visible = false;
                m_f.Cols[m_col_JCode].Visible = true;

                m_f.Cols[m_col_wffs].Visible = false;
                m_f.Cols[m_col_DaJKind].Visible = false;

                m_f.Cols[m_col_class].Visible = false;
                m_f.Cols[m_col_DaJ].Visible = false;
                m_f.Cols[m_col_len].Visible = false;
                m_f.Cols[m_col_totalNum].Visible = false;
                m_f.Cols[m_col_weight].Visible = false;

                m_f.Cols[m_col_DaJLen].Visible = false;

                m_f.Cols[m_col_rowKind].Visible = false;

                m_f.Cols[m_col_Doc1].Visible = false;
                m_f.Cols[m_col_Doc2].Visible = false;  //改输出表格的搭接方式利用了m_col_Doc2这一列，在这里需要隐藏.

                m_f.Cols[m_col_icoCode].Visible = false;
                m_f.Cols[m_col_IsGuJin].Visible = false;

                m_f.Cols[m_col_img].Visible = true;
                m_f.Cols[m_col_img].Width = 110;

                m_f.Rows.Count = 1;
                m_f.Rows.Count = 51;

                m_f.Cols[m_col_TLen].Visible = false;
            }


        }

        /// <summary>
        /// Applies the four named combo styles to rows 1 through the last row. Rows added
        /// afterwards have no combo until this runs again. With only the header row, no style is
        /// applied.
        /// </summary>
        private void RefreshComboList()
        {

            if (m_f.Rows.Count > 1)
            {
                C1.Win.C1FlexGrid.CellRange rgClassMirror = m_f.GetCellRange(1, m_col_class, m_f.Rows.Count - 1, m_col_class);
                rgClassMirror.Style = m_f.Styles["Class"];

                C1.Win.C1FlexGrid.CellRange rgClassMirror2 = m_f.GetCellRange(1, m_col_partsKind, m_f.Rows.Count - 1, m_col_partsKind);
                rgClassMirror2.Style = m_f.Styles["PartsKind"];

                C1.Win.C1FlexGrid.CellRange rgClassMirror3 = m_f.GetCellRange(1, m_col_DaJKind, m_f.Rows.Count - 1, m_col_DaJKind);
                rgClassMirror3.Style = m_f.Styles["JoinKind"];

                C1.Win.C1FlexGrid.CellRange rgClassMirror4 = m_f.GetCellRange(1, m_col_name, m_f.Rows.Count - 1, m_col_name);
                rgClassMirror4.Style = m_f.Styles["GangJSM"];
            }
        }

        /// <summary>
        /// 添加一行
        /// </summary>
        public void AddRow(string icoString)
        {
            m_f.Rows.Count = m_f.Rows.Count + 1;
            int curRow = m_f.Rows.Count - 1;

            m_f[curRow, m_col_num] = "1";
            m_f[curRow, m_col_rate] = "A";
            m_f[curRow, m_col_dia] = "10";

            m_f[curRow, m_col_icoCode] = icoString;

            PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
            m_f.Rows[curRow].Height = ico.Height + 6;
                      
            m_f.SetCellImage(m_f.Rows.Count - 1, m_col_img, ico.Img);
            ico = null;
        }

        /// <summary>
        /// Rebuilds an input table from an XML file of Row elements written by Save(string).
        /// Refresh and the row count of 1 clear the grid first, and the file name is kept so the
        /// parameterless Save writes back to it.
        /// </summary>
        public void LoadJByFile(string p_fileName)
        {           
            Refresh();
            m_f.Rows.Count = 1;
            m_fileName = p_fileName;

            if (File.Exists(p_fileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(p_fileName);

                XmlElement root = doc.DocumentElement;

                int i = 0;
                // Each child element of the root becomes one grid row. The thirteen attributes
                // from PartsName to IcoCode must be present on every element, while IsGuJin,
                // NumModel and LenModel are optional.
                foreach (XmlNode node in root.ChildNodes)
                {                    
                    m_f.Rows.Count += 1;
                    i++;
                    XmlElement el = (XmlElement)node;
                    m_f[i, m_col_partsName] = el.Attributes["PartsName"].InnerText;
                    m_f[i, m_col_partsKind] = el.Attributes["PartsKind"].InnerText;
                    m_f[i, m_col_partsNum] = el.Attributes["PartsNum"].InnerText;

                    m_f[i, m_col_name] = el.Attributes["Name"].InnerText;
                    m_f[i, m_col_num] = el.Attributes["Num"].InnerText;
                    m_f[i, m_col_rate] = el.Attributes["Rate"].InnerText;
                    m_f[i, m_col_dia] = el.Attributes["Dia"].InnerText;
                    m_f[i, m_col_JCode] = el.Attributes["JCode"].InnerText;
                    m_f[i, m_col_wffs] = el.Attributes["Wffs"].InnerText;
                    m_f[i, m_col_DaJKind] = el.Attributes["DaJKind"].InnerText;
                    // The class is taken from the file as it was stored. Save writes GetJClass's
                    // result, not the class cell.
                    m_f[i, m_col_class] = el.Attributes["Class"].InnerText;                    
                    m_f[i, m_col_DaJLen] = el.Attributes["DaJLen"].InnerText;
                    m_f[i, m_col_icoCode] = el.Attributes["IcoCode"].InnerText;
                    if(el.Attributes["IsGuJin"]!=null)
                        m_f[i, m_col_IsGuJin] = el.Attributes["IsGuJin"].InnerText;
                    if (el.Attributes["NumModel"] != null)
                        m_f[i, m_col_NumModel] = el.Attributes["NumModel"].InnerText;
                    if (el.Attributes["LenModel"] != null)
                        m_f[i, m_col_LenModel] = el.Attributes["LenModel"].InnerText;

                    // The image follows MXBStyle, so style "C" rows keep their default height and
                    // get no picture.
                    FillJImg(i);                    
                }
                // Fifty blank rows are added after the loaded ones so the user has room to type.
                m_f.Rows.Count += 50;
            }
            else
            {
                // A missing file gives an empty table with 50 blank rows.
                m_f.Rows.Count = 1;
                m_f.Rows.Count = 51;
            }

            this.RefreshComboList();

        }

        /// <summary>
        /// Attaches the row's sketch according to MXBStyle. Style "A" renders the ico from the
        /// row's code. Style "B" loads the gif named after ico.Name from System\ProjectIco\SingleJ
        /// under clsPub.Path, and adds 3 pixels instead of 6 to the row height. With style "C", or
        /// with no matching gif, the row gets no image and keeps its height.
        /// </summary>
        private void FillJImg(int p_row)
        {
            if (m_sysSetup.MXBStyle == "A")
            {
                string icoString = Project.clsPub.GetStringByObject(m_f[p_row, m_col_icoCode]);
                PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
                m_f.SetCellImage(p_row, m_col_img, ico.Img);
                m_f.Rows[p_row].Height = ico.Height + 6;
                ico = null;
            }
            else if (m_sysSetup.MXBStyle == "B")
            {
                string icoString = Project.clsPub.GetStringByObject(m_f[p_row, m_col_icoCode]);
                PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
                string imgFileName = Project.clsPub.Path + "System\\ProjectIco\\SingleJ\\" + ico.Name + ".gif";
                if (File.Exists(imgFileName))
                {
                    System.Drawing.Image img = new Bitmap(imgFileName.Replace('\\','/'));
                    m_f.SetCellImage(p_row, m_col_img, img);
                    m_f.Rows[p_row].Height = img.Height+3;
                    img = null;
                }
                ico = null;
            }
        }

        /// <summary>
        /// Works like FillJImg(int), but it uses an ico the caller has already built, which saves
        /// parsing the code again in bulk loads.
        /// </summary>
        private void FillJImg(int p_row, PE.Ico.clsIco p_ico)
        {
            if (m_sysSetup.MXBStyle == "A")
            {
                m_f.SetCellImage(p_row, m_col_img, p_ico.Img);
                this.SetRowHeight(p_row, p_ico.Height + 6);
            }
            else if (m_sysSetup.MXBStyle == "B")
            {
                string imgFileName = Project.clsPub.Path + "System\\ProjectIco\\SingleJ\\" + p_ico.Name + ".gif";
                if (File.Exists(imgFileName))
                {
                    System.Drawing.Image img = new Bitmap(imgFileName.Replace('\\','/'));
                    m_f.SetCellImage(p_row, m_col_img, img);
                    this.SetRowHeight(p_row, img.Height + 3);
                    img = null;
                }
            }
        }

        private void SetRowHeight(int p_row,int p_height)
        {
            m_f.Rows[p_row].Height = p_height;
        }

        /// <summary>
        /// Turns an input table back into packages, with one package per named component row and
        /// its bars. Rows above the first named row belong to no package and are skipped. For
        /// example, with row 1 named A, rows 2 and 3 unnamed, row 4 named B and row 5 blank, A gets
        /// rows 1 to 3, B gets row 4, and reading stops at 5.
        /// </summary>
        public PE.GJ.clsJPackages GetJPackages()
        {
            string name = "";
            PE.GJ.clsJPackages jPackages = new PE.GJ.clsJPackages();
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                // The first row with no rate, diameter or count ends the table, and nothing below
                // it is read.
                if (Project.clsPub.GetStringByObject(m_f[i, m_col_rate]) == "" && Project.clsPub.GetStringByObject(m_f[i, m_col_dia]) == "" && Project.clsPub.GetStringByObject(m_f[i, m_col_num]) == "")
                    break;

                // A row with a component name starts a package. The following rows belong to it
                // until the next named row or a blank row, and i jumps there through i = j - 1.
                if (Project.clsPub.GetStringByObject(m_f[i, m_col_partsName]) != "")
                {
                    name = Project.clsPub.GetStringByObject(m_f[i, m_col_partsName]);
                    // The component count comes from the count cell of the named row, and it is 0
                    // when that cell is empty or not numeric.
                    int num = Project.clsPub.ToInt(m_f[i, m_col_partsNum]);

                    PE.GJ.clsJPackage jPackage = new PE.GJ.clsJPackage(name, num);
                    // The class is worked out once from the named row and shared by every bar in
                    // the package. Only the "G" suffix differs per row.
                    string partsKind = this.GetJClass(i);
                    for (int j = i; j < m_f.Rows.Count; j++)
                    {
                        if (Project.clsPub.GetStringByObject(m_f[j, m_col_rate]) == "" && Project.clsPub.GetStringByObject(m_f[j, m_col_dia]) == "" && Project.clsPub.GetStringByObject(m_f[j, m_col_num]) == "")
                            break;
                        if (j > i && Project.clsPub.GetStringByObject(m_f[j, m_col_partsName]) != "")
                        {
                            // Setting i to j-1 makes the outer loop's i++ land exactly on the next
                            // named row.
                            i = j - 1;
                            break;
                        }

                        PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ();
                        singleJ.Code = Project.clsPub.GetStringByObject(m_f[j, m_col_icoCode]);
                        singleJ.Rate = Project.clsPub.GetStringByObject(m_f[j, m_col_rate]);
                        singleJ.Dia = Project.clsPub.ToDouble(m_f[j, m_col_dia]);
                        singleJ.Num = Project.clsPub.ToInt(m_f[j, m_col_num]);
                        singleJ.Name = Project.clsPub.GetStringByObject(m_f[j, m_col_name]);
                        singleJ.Wffs = Project.clsPub.GetStringByObject(m_f[j, m_col_wffs]);
                        // An empty joint kind defaults to "绑扎" (tied lap). Its lap length comes
                        // from the component's rule or override formula, while welded kinds take a
                        // fixed length from the welding configuration.
                        if (Project.clsPub.GetStringByObject(m_f[j, m_col_DaJKind]) == "")
                        {
                            singleJ.DaJKind = "绑扎";
                        }
                        else
                            singleJ.DaJKind = Project.clsPub.GetStringByObject(m_f[j, m_col_DaJKind]);
                        if (singleJ.DaJKind == "绑扎")
                        {
                            PE.Format.clsCaleInfo cInfo = this.GetCaleInfo(j);
                            // PATH is a static setting of Ruler.clsFunction. It is set before the
                            // rule lookups in GetCaleInfo, which sets it as well.
                            Ruler.clsFunction.PATH = Project.clsPub.Path;
                            singleJ.DaJLen = cInfo.JoinWffs;
                        }
                        else
                        {
                            PE.Config.clsWeldingKind weldingKind = new PE.Config.clsWeldingKind();
                            singleJ.DaJLen = weldingKind.GetWeldingLen(singleJ.DaJKind);
                        }

                        // A stirrup flag above zero adds "G" to the package class, the same rule
                        // used by LoadJ(string) and AfterEdit.
                        if (Project.clsPub.ToInt(m_f[j, m_col_IsGuJin]) > 0)
                            singleJ.Class = partsKind + "G";
                        else
                            singleJ.Class = partsKind;
                        // Every bar produced here gets State 1.
                        singleJ.State = 1;
                        jPackage.JCollection.Add(singleJ);
                    }
                    jPackages.Add(jPackage);
                }
            }            
            return jPackages;
        }

        /// <summary>
        /// The output follows the field order that LoadJ(string) parses. The custom-stirrup kind
        /// writes five fields, so reloading sets JCode but not name, joint kind or stirrup flag.
        /// Fields are joined with spaces and rows with ";", so no field may contain either
        /// character if the string is to reload correctly.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            // Only the custom-stirrup and auxiliary-bar modes serialize rows. Other kinds return
            // "". Serializing stops at the first row without an ico code.
            if (m_kind == Project.enumSingleJTableKind.自定义箍筋)
            {
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                    if (Project.clsPub.GetStringByObject(m_f[i, m_col_icoCode]) != "")
                    {
                        if (str != "")
                            str += ";";
                        str += m_f[i, m_col_num] + " " + m_f[i, m_col_rate] + " " + m_f[i, m_col_dia] + " " + m_f[i, m_col_icoCode] + " " + m_f[i, m_col_JCode];
                    }
                    else
                        break;
                }
            }
            else if (m_kind == Project.enumSingleJTableKind.添加辅筋模式)
            {
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                    if (Project.clsPub.GetStringByObject(m_f[i, m_col_icoCode]) != "")
                    {
                        if (str != "")
                            str += ";";
                        str += m_f[i, m_col_num] + " " + m_f[i, m_col_rate] + " " + m_f[i, m_col_dia] + " " + m_f[i, m_col_icoCode] + " " + m_f[i, m_col_JCode] + " " + m_f[i, m_col_name] 
                            + " " + m_f[i, m_col_DaJKind] + " "+m_f[i, m_col_IsGuJin];
                    }
                    else
                        break;
                }
            }
                        
            return str;
        }

        #region 鼠标键盘事件处理

        /// <summary>
        /// This runs on every cursor move. It controls edit permission in edit mode, the helper
        /// button, the in-cell sketch editor and the code search list.
        /// </summary>
        private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (this.m_kind == Project.enumSingleJTableKind.编辑单筋模式)
            {
                if (m_f.Col == m_col_TLen || m_f.Col == m_col_TRealLen)
                {
                    m_f.AllowEditing = true;
                }
                else
                {
                    m_f.AllowEditing = false;
                }
            }
            // The helper button is hidden on each move and shown again below only for the count
            // and formula cells in edit mode.
            m_button.Visible = false;

            if (m_f.Col == m_col_img && m_f.Row > 0)
            {
                // Outside edit mode, the in-cell sketch editor opens only in full-sketch style
                // "A".
                if (m_kind != Project.enumSingleJTableKind.编辑单筋模式 && m_sysSetup.MXBStyle != "A")
                    return;
                
               string icoString = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_icoCode]);
               
                // Only one ico editor is kept. The previous one is removed and disposed before a
                // new one is created for the current cell.
                if (m_icoCell != null)
                {
                    if (this.m_f.Controls.Contains(m_icoCell.Cell) == true)
                    {
                        m_f.Controls.Remove(m_icoCell.Cell);
                        m_icoCell.Cell.Dispose();
                    }
                }

                // The editor gets the row's ico code and is placed over the cell rectangle, inset
                // by 1 pixel on the left and top and shrunk by 3 pixels in each size.
                m_icoCell=new PE.Component.clsIcoCell(icoString);                
                m_f.Controls.Add(m_icoCell.Cell);
                Point startPoint = new Point(0,0);
                m_icoCell.ICO.ViewCell.StartP = startPoint;

                m_icoCell.State = Project.IcoState.输入;
                // Parameter entries in the editor reach RefreshCurRowIco through this event, and
                // that writes the sketch back to the row and saves.
                m_icoCell.EnterParaVar += new EventHandler(this.OnEntreParaVar);

                Rectangle r = m_f.GetCellRect(m_f.Row, m_f.Col);
                m_icoCell.Move(r.Left + 1, r.Top + 1, r.Width - 3, r.Height - 3);
                m_icoCell.Visible = true;
            }
            else if (m_f.Col == m_col_num || m_f.Col == m_col_wffs)
            {
                if (m_kind == Project.enumSingleJTableKind.编辑单筋模式)
                {
                    Rectangle r = m_f.GetCellRect(m_f.Row, m_f.Col);
                    m_button.Left = r.Left + r.Width - m_button.Width;
                    m_button.Top = r.Top  + r.Height - m_button.Height;
                    m_button.Visible = true;
                }
                
            }
            else
            {
                // Moving to any other column only hides the editor. It stays a child of the grid
                // until the image cell is entered again.
                if (m_icoCell != null)
                {
                    m_icoCell.Visible = false;
                }
            }
                
                       
            // The code search list is hidden on every move, so it never stays open for a cell the
            // cursor has left.
            m_singleJList.Hide();
        }

        private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (m_f.Col == m_col_class)
            {
                string cls=Project.clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col]);
                // A class picked from the combo keeps only the text before the first "-". For
                // example, "AB-text" becomes "AB", and text without a "-" is left alone.
                string[] strs= cls.Split('-');
                if (strs.Length > 1)
                {
                    m_f[m_f.Row, m_f.Col] = strs[0];
                }
            }
            else if(m_f.Col==m_col_rate)
            {
                // A numeric grade entry is treated as a code and converted to its grade letter
                // before normalisation.
                int curRate=Project.clsPub.ToInt(m_f[m_f.Row,m_col_rate]);
                // A value above zero is read as a grade code and replaced by its grade letter.
                // Both typed letters and converted codes are then normalised by GetWithRate.
                if(curRate>0)
                {
                    clsGangJRate GangJRate = new clsGangJRate();
                    m_f[m_f.Row, m_col_rate] = GangJRate.GetRateByCode(curRate);
                }
                m_f[m_f.Row, m_col_rate] = App.clsFunction.GetWithRate(Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_rate]));
            }
            else if (m_f.Col == m_col_IsGuJin)
            {
                // When the stirrup flag changes, the class is recomputed from the row's component,
                // with "X" when none is found. The formula is reset to the sketch's formula, which
                // discards any typed formula.
                string jClass = this.GetJClass(m_f.Row);
                if (jClass == "") jClass = "X";
                if (Project.clsPub.ToInt(m_f[m_f.Row, m_f.Col]) > 0)
                    m_f[m_f.Row, m_col_class] = jClass + "G";
                else
                    m_f[m_f.Row, m_col_class] = jClass;

                string icoString = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_icoCode]);
                if (icoString != "")
                {
                    PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
                    m_f[m_f.Row, m_col_wffs] = ico.Wffs;
                }
            }
            else if (m_f.Col == m_col_TLen || m_f.Col == m_col_TRealLen)
            {
                // Length adjustments are saved by bar ID in the project's JT.mdb. The file is
                // copied from the system template on the first save, and the project store is then
                // updated through SaveToDB.
                string ID = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_ID]);
                // Rows without an ID, which are any rows not loaded from packages, keep their
                // adjustment only in the grid.
                if (ID != "")
                {
                    string fileName = this.Work.SavePath + "JT.mdb";
                    if (File.Exists(fileName) == false)
                    {
                        File.Copy(Project.clsPub.Path + "System\\JT.mdb", fileName);
                    }
                    PE.DB.clsDataBase db = new PE.DB.clsDataBase(fileName);
                    DataTable tb = db.ExeQuery("SELECT * FROM SingleJ WHERE JID='" + ID.Replace("'", "''") + "'");

                    if (tb.Rows.Count > 0)
                    {
                        tb.Rows[0]["TLen"] = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_TLen]);
                        tb.Rows[0]["TRealLen"] = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_TRealLen]);
                    }
                    else
                    {
                        DataRow dr = tb.NewRow();
                        dr["JID"] = ID;
                        dr["TLen"] = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_TLen]);
                        dr["TRealLen"] = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_TRealLen]);
                        tb.Rows.Add(dr);
                    }
                    db.UpdateTable(tb);
                    db.Close();

                    // After the local JT.mdb is updated, it is handed to the work's SaveToDB under
                    // the name "JT.mdb".
                    this.Work.SaveToDB("JT.mdb");
                }
            }

            // Component and subtotal rows ("SM") are not recalculated. Every edit then saves the
            // table.
            if (Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_rowKind]) != "SM")
                this.CaleSingleJ(m_f.Row);
            this.Save();
        }

        private void m_f_KeyPress(object sender, KeyPressEventArgs e)
        {            
         
        }

        /// <summary>
        /// CellButtonClick 事件处理
        /// </summary>
        private void m_f_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the component kind column has a cell button. The dialog starts from the current
            // value, and on OK the new kind is saved and the cursor moves one column right.
            if (m_f.Col == m_col_partsKind)
            {
                //取得按钮上的值
                String strVal = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_partsKind]);
                PE.Form.frmPartsKindEditor frm = new PE.Form.frmPartsKindEditor(strVal);
                DialogResult rst = frm.ShowDialog();

                if (rst == DialogResult.OK)
                {
                    m_f[m_f.Row, m_col_partsKind] = frm.Kind;
                    this.Save();
                    m_f.Col += 1;
                }
            }
        }

        /// <summary>
        ///  KeyDownEdit 事件处理
        /// </summary>
        private void m_f_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            // Return confirms a code. The value comes from the selected entry of the search list
            // when the list is open, and otherwise from the typed text.
            if (m_f.Col == m_col_JCode && m_f.Editor.Text != "")
            {
                if (e.KeyCode == Keys.Return)
                {
                    string tempCode = Project.clsPub.GetStringByObject((m_f.Editor).Text);

                    if (m_singleJList.Table.Visible == true)
                        tempCode = m_singleJList.GetCurCode();

                    string icoString = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_icoCode]);
                    // An existing ico string is kept when its name equals the code, so parameters
                    // already set on the sketch survive. Otherwise the code itself becomes the new
                    // ico string.
                    if (icoString == "")
                    {
                        icoString = tempCode;
                    }
                    else
                    {
                        PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
                        if (tempCode != ico.Name)
                        {
                            icoString = tempCode;
                        }
                    }

                    m_singleJList.Hide();
                    if (icoString != "")
                    {
                        PE.Ico.clsIco ico = new PE.Ico.clsIco(icoString);
                        (m_f.Editor).Text = ico.Name;
                        // InputSingleJ opens the bar dialog for the ico string and writes the
                        // result to the current row only when the user confirms.
                        this.InputSingleJ(icoString);
                    }
                }
                else if (e.KeyCode == Keys.Down && m_singleJList.Table.Visible == true)
                {
                    // The arrow keys move the selection in the open search list, and Handled stops
                    // the grid editor from also acting on them.
                    e.Handled = true;
                    m_singleJList.MoveNextRow();
                }
                else if (e.KeyCode == Keys.Up && m_singleJList.Table.Visible == true)
                {
                    e.Handled = true;
                    m_singleJList.MoveUpRow();
                }
                else if (e.KeyCode == Keys.Left && m_singleJList.Table.Visible == true)
                {
                    e.Handled = true;
                    m_singleJList.MoveLeftCol();
                }
                else if (e.KeyCode == Keys.Right && m_singleJList.Table.Visible == true)
                {
                    e.Handled = true;
                    m_singleJList.MoveRightCol();
                }
            }
            else if (m_f.Col == m_col_num)
            {
                // Custom stirrup tables have no count model, so the key is left to the grid.
                if (m_kind == Project.enumSingleJTableKind.自定义箍筋)
                {
                    return;
                }

                // Return in an empty count cell opens the count-model picker. The count it
                // produces goes into the editor text, so the grid commits it like a typed value,
                // and the chosen model is kept in NumModel for the next visit.
                if((m_f.Editor).Text=="" && e.KeyCode == Keys.Return)
                {
                    //选择模型
                    string curModel=Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_NumModel]);
                    string icoString=Project.clsPub.GetChildIcoString("根数模型");
                    PE.Form.frmSelectModel frmSM = new PE.Form.frmSelectModel(icoString, curModel);
                    DialogResult rst = frmSM.ShowDialog();
                    if (rst == DialogResult.OK)
                    {
                        string returnIcoString=frmSM.IcoString;
                        (m_f.Editor).Text = Project.clsPub.GetNumByNumModel(returnIcoString).ToString();
                        m_f[m_f.Row, m_col_NumModel] = returnIcoString;                        
                    }
                }
            }
            else if (m_f.Col == m_col_JCode)
            {
                if (m_kind == Project.enumSingleJTableKind.自定义箍筋)
                {
                    return;
                }

                // This branch is reached only with an empty editor, because the earlier JCode
                // branch handles non-empty text. Return then opens the length-model picker,
                // starting from the model last stored in LenModel.
                if ((m_f.Editor).Text == "" && e.KeyCode == Keys.Return)
                {
                    //选择模型
                    string icoString = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_LenModel]);
                    string directoryPath = Project.clsPub.GetChildIcoString("单筋长度模型");

                    PE.Form.frmSelectModel frmSM = new PE.Form.frmSelectModel(directoryPath, icoString);
                    DialogResult rst = frmSM.ShowDialog();
                    if (rst == DialogResult.OK)
                    {
                        icoString = frmSM.IcoString;
                        m_f[m_f.Row, m_col_LenModel] = icoString;


                        string Class = GetJClass(m_f.Row);
                        // GetBHC's integer for the row, together with the grade, diameter and the
                        // anchorage formula and length from GetCaleInfo, goes into GetSingleJ to
                        // build the bar from the model.
                        int BH = this.GetBHC(m_f.Row);
                        string bText = Project.clsPub.GetStringByObject((object)m_f[m_f.Row, m_col_rate]);
                        double dia = Project.clsPub.ToDouble(m_f[m_f.Row, m_col_dia]);
                        PE.Format.clsCaleInfo cInfo = this.GetCaleInfo(m_f.Row);

                        PE.GJ.clsSingleJ singleJ = Project.clsModel.GetSingleJ(icoString,
                                                                                    BH,
                                                                                    dia,
                                                                                    bText,
                                                                                    cInfo.MaoWffs,
                                                                                    cInfo.MaoLen);

                        PE.Ico.clsIco ico = new PE.Ico.clsIco(singleJ.Code);
                        // The formula becomes the model's formula plus the hook term of the
                        // model's sketch, as built by GetSingJWffs.
                        m_f[m_f.Row, m_col_wffs] = this.GetSingJWffs(singleJ.Wffs, ico.Wffs);

                        // The ChangeEdit handler is detached while the editor text is set, so the
                        // code search list does not pop up for this text.
                        m_f.ChangeEdit -= new EventHandler(this.m_f_ChangeEdit);
                        (m_f.Editor).Text = ico.Name;
                        m_f.ChangeEdit += new EventHandler(this.m_f_ChangeEdit);
                        m_f[m_f.Row, m_col_icoCode] = singleJ.Code;
                        m_f.Rows[m_f.Row].Height = ico.Height + 6;
                        m_f.SetCellImage(m_f.Row, m_col_img, ico.Img);
                        // The model decides whether the row is a stirrup. The stirrup flag and the
                        // "G" class suffix are set or cleared together.
                        if (Project.clsModel.IsGuJ(icoString) == 1)
                        {
                            m_f[m_f.Row, m_col_IsGuJin] = "1";
                            m_f[m_f.Row, m_col_class] = GetJClass(m_f.Row) + "G";
                        }
                        else
                        {
                            m_f[m_f.Row, m_col_IsGuJin] = "";
                            m_f[m_f.Row, m_col_class] = GetJClass(m_f.Row);
                        }
                        // After the dialog closes, the cursor moves to the next row's
                        // component-count column, ready for the next entry.
                        if (m_f.Row < m_f.Rows.Count - 1)
                        {
                            m_f.Row++;
                            m_f.Col = m_col_partsNum;
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// The button is placed from the cell rectangle. A vertical scroll moves the cell away from
        /// it, so the button is hidden when the top row changes.
        /// </summary>
        private void m_f_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (e.NewRange.r1 != e.OldRange.r1)
                m_button.Visible = false;
        }

        /// <summary>
        /// Computes the anchorage (Mao) and lap (DaJ) expressions and their lengths in mm for one
        /// row. For each, a per-grade override from the component kind string is used first, and
        /// otherwise the rule tables are used with the Coe_Mao and Coe_DaJ coefficients. Only "d"
        /// is substituted before evaluation, so "35*d" at diameter 20 gives 700. The work object
        /// must be set.
        /// </summary>
        private PE.Format.clsCaleInfo GetCaleInfo(int p_row)
        {
            PE.Format.clsCaleInfo cInfo = new PE.Format.clsCaleInfo();
            // The text value from GetBH and the integer from GetBHC both come from the attached
            // component or from the row's component kind string.
            string BHText = this.GetBH(p_row);
            int BH = this.GetBHC(p_row);
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            string bText = Project.clsPub.GetStringByObject((object)m_f[p_row, m_col_rate]);
            double dia = Project.clsPub.ToDouble((object)m_f[p_row, m_col_dia]);
            ArrayList paraList = new ArrayList();
            PE.Para.clsBasePara para = new PE.Para.clsBasePara();
            para.Name = "d";
            para.Value = dia.ToString();
            paraList.Add(para);

            string Coe_Mao = this.m_work.GetWorkParaValue("Coe_Mao");
            string Coe_DaJ = this.m_work.GetWorkParaValue("Coe_DaJ");

            string DuanWffs = this.GetMaoWffs(p_row, bText);

            // An override formula in the component kind string takes priority. Only when it is
            // empty is the anchorage length taken from the rule tables.
            if (DuanWffs == "")
            {
                DuanWffs = Ruler.clsFunction.MaoGuLen(this.m_work.WorkInfo.JRate, BHText, bText, dia, this.m_work.WorkInfo.Standard,
                                            this.m_work.SavePath, Coe_Mao);
            } 

            int LenMaoV1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paraList, DuanWffs)));
            
            cInfo.MaoWffs = DuanWffs;
            cInfo.MaoLen = LenMaoV1;

            //搭接                
            string DaJWffs = this.GetDaJWffs(p_row, bText);
            if (DaJWffs == "")
            {
                DaJWffs = Ruler.clsFunction.DaJLen(this.m_work.WorkInfo.JRate, BHText, bText, dia, this.m_work.WorkInfo.Standard,
                                                this.m_work.SavePath, Coe_Mao, Coe_DaJ);
            }

            int LenDuaJV1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paraList, DaJWffs)));
            
            cInfo.JoinWffs = DaJWffs;
            cInfo.JoinLen = LenDuaJV1;

            return cInfo;
        }

        /// <summary>
        /// Opens the bar dialog for a code modally. Only a dialog closed with "Sure" writes the
        /// code and ico to the current row.
        /// </summary>
        private void InputSingleJ(string p_code)
        {
            PE.GJ.frmEditSingleJ frmESJ = new PE.GJ.frmEditSingleJ(p_code);
            frmESJ.ShowDialog();
            if (frmESJ.FormUnloadState == "Sure")
            {
                m_f[m_f.Row, m_col_JCode] = p_code;
                m_f[m_f.Row, m_col_icoCode] = frmESJ.IcoCode;

                PE.Ico.clsIco ico = new PE.Ico.clsIco(frmESJ.IcoCode);
                // The formula is replaced only where the formula column is visible, so tables that
                // hide it keep their old formula cell.
                if(m_f.Cols[m_col_wffs].Visible==true)
                    m_f[m_f.Row, m_col_wffs] = ico.Wffs;
                this.FillJImg(m_f.Row, ico);
                // The row is recalculated right away with the new sketch and formula.
                this.CaleSingleJ(m_f.Row);

                // After a confirmed code, the cursor moves to the next row's component count
                // column, ready for the next entry. The last row is left where it is.
                if (m_f.Row < m_f.Rows.Count - 1)
                {
                    m_f.Row++;
                    m_f.Col = m_col_partsNum;
                    m_f.Focus();
                }
            }
        }

        private void m_f_ChangeEdit(object sender, System.EventArgs e)
        {
            if (m_f.Col == m_col_JCode && m_f.Editor.Text != "")
            {
                // Each keystroke in a non-empty code cell filters the search list by the text
                // typed so far.
                string strInput = m_f.Editor.Text;
                m_singleJList.LoadSingleJ(strInput);
                int rowHeight = m_f.Rows[m_f.Row].Height;
                // A row with no height of its own falls back to the grid's minimum row height,
                // which is 22 pixels after RefreshF.
                if (rowHeight <= 0)
                {
                    rowHeight = m_f.Rows.MinSize;
                }
                Rectangle r = m_f.GetCellRect(m_f.Row, m_f.Col);
                int curTopY = r.Top;

                // The code list opens below the cell when it fits and above the cell otherwise.
                if (curTopY + rowHeight + m_singleJList.Table.Height <= m_f.Height)
                    m_singleJList.Move(r.Left, curTopY + rowHeight);
                else
                    m_singleJList.Move(r.Left, curTopY - m_singleJList.Table.Height);
                m_singleJList.Show();
            }
            else if (m_f.Col == m_col_JCode && m_f.Editor.Text == "")
            {
                m_singleJList.Hide();
            }
        }

        /// <summary>
        /// Prepares an input table for one component. It makes sure there are at least 50 data
        /// rows, clears the component columns of every row, and puts the component on row 1, so
        /// GetPartsKindString and GetJPackages assign all following bars to it. Nothing is saved.
        /// </summary>
        public void LoadDefaultParts(string p_name, string p_kind, int p_num)
        {
            if (m_f.Rows.Count < 51)
            {
                m_f.Rows.Count = 51;
            }

            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                m_f[i, m_col_partsName] = "";
                m_f[i, m_col_partsKind] = "";
                m_f[i, m_col_partsNum] = "";
            }

            m_f[1, m_col_partsName] = p_name;
            m_f[1, m_col_partsKind] = p_kind;
            m_f[1, m_col_partsNum] = p_num.ToString();
        }

        public void Save(string p_fileName)
        {
            // Only input and 辅筋 tables are written as XML. Other kinds skip straight to the
            // project store update.
            if (m_kind == Project.enumSingleJTableKind.输入单筋模式 || m_kind == Project.enumSingleJTableKind.添加辅筋模式)
            {
                if (p_fileName != "")
                {
                    XmlDocument doc = new XmlDocument();
                    // The root is "JTable" with one "Row" element per row. Its attributes are the
                    // ones LoadJByFile reads, plus NumModel and LenModel.
                    XmlElement root = doc.CreateElement("JTable");
                    for (int i = 1; i < m_f.Rows.Count; i++)
                    {
                        // Saving stops at the first row with no count, grade or diameter, so rows
                        // below a blank row are not saved.
                        if ( Project.clsPub.GetStringByObject(m_f[i, m_col_num]) == "" &&  
                             Project.clsPub.GetStringByObject(m_f[i, m_col_rate]) == "" &&  
                             Project.clsPub.GetStringByObject(m_f[i, m_col_dia]) == "")
                            break;
                        

                        XmlElement el = doc.CreateElement("Row");

                        XmlAttribute atPartsName = doc.CreateAttribute("PartsName");
                        atPartsName.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_partsName]);
                        el.Attributes.Append(atPartsName);

                        XmlAttribute atPartsKind = doc.CreateAttribute("PartsKind");
                        atPartsKind.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_partsKind]);
                        el.Attributes.Append(atPartsKind);

                        XmlAttribute atPartsNum = doc.CreateAttribute("PartsNum");
                        atPartsNum.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_partsNum]);
                        el.Attributes.Append(atPartsNum);

                        XmlAttribute atName = doc.CreateAttribute("Name");
                        atName.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_name]);
                        el.Attributes.Append(atName);

                        XmlAttribute atNum = doc.CreateAttribute("Num");
                        atNum.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_num]);
                        el.Attributes.Append(atNum);

                        XmlAttribute atRate = doc.CreateAttribute("Rate");
                        atRate.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_rate]);
                        el.Attributes.Append(atRate);

                        XmlAttribute atDia = doc.CreateAttribute("Dia");
                        atDia.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_dia]);
                        el.Attributes.Append(atDia);

                        XmlAttribute atJCode = doc.CreateAttribute("JCode");
                        atJCode.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_JCode]);
                        el.Attributes.Append(atJCode);

                        XmlAttribute atWffs = doc.CreateAttribute("Wffs");
                        atWffs.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_wffs]);
                        el.Attributes.Append(atWffs);

                        XmlAttribute atDaJKind = doc.CreateAttribute("DaJKind");
                        atDaJKind.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_DaJKind]);
                        el.Attributes.Append(atDaJKind);

                        XmlAttribute atClass = doc.CreateAttribute("Class");
                        // The class is written as GetJClass's result for the row, not the class
                        // cell, so it follows the row's current component.
                        atClass.InnerText = this.GetJClass(i);
                        el.Attributes.Append(atClass);

                        XmlAttribute atDaJLen = doc.CreateAttribute("DaJLen");
                        atDaJLen.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_DaJLen]);
                        el.Attributes.Append(atDaJLen);

                        XmlAttribute atIcoCode = doc.CreateAttribute("IcoCode");
                        atIcoCode.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_icoCode]);
                        el.Attributes.Append(atIcoCode);

                        XmlAttribute atIsGuJin = doc.CreateAttribute("IsGuJin");
                        atIsGuJin.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_IsGuJin]);
                        el.Attributes.Append(atIsGuJin);

                        XmlAttribute atNumModel = doc.CreateAttribute("NumModel");
                        atNumModel.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_NumModel]);
                        el.Attributes.Append(atNumModel);

                        XmlAttribute atLenModel = doc.CreateAttribute("LenModel");
                        atLenModel.InnerText = Project.clsPub.GetStringByObject(m_f[i, m_col_LenModel]);
                        el.Attributes.Append(atLenModel);

                        root.AppendChild(el);
                    }
                    doc.AppendChild(root); 
                    // The file is overwritten as a whole with the rows up to the first blank row.
                    doc.Save(p_fileName);
                }
            }

            if (m_work != null)
            {
                // The project store is updated in every mode, even when no file was written.
                m_work.SaveToDB(Path.GetFileName(p_fileName));
            }
            
        }

        /// <summary>
        /// Loads a computed schedule from one saved file. clsGJ reads its packages, and
        /// LoadJ(clsJPackages) sizes and fills the grid and clears it again first.
        /// </summary>
        public void LoadTable(string p_fileName)
        {
            m_f.Rows.Count = 1;

            PE.Stats.clsGJ fGJ = new PE.Stats.clsGJ(m_work);
            fGJ.Load(p_fileName);
            this.LoadJ(fGJ.JPackages);
        }

        /// <summary>
        /// Merges the saved bar files of every component in the collection into one package list,
        /// then loads it once, so the grid is sized and filled in a single pass. Each file is
        /// SingleJ_&lt;ID&gt;.xml in the work's save path. The progress form is updated and closed
        /// even when it was never shown.
        /// </summary>
        public void LoadTable(PE.Work.clsPartsCollection p_ps,PE.Work.clsWork p_work,bool p_showProgress)
        {
            #region 装载数据
            m_f.Rows.Count = 1;

            Project.frmLoadState frmLS = new Project.frmLoadState();
            if (p_showProgress == true)
            {
                frmLS.Caption = "装载钢筋明细...";
                frmLS.ItemCount = p_ps.Count;
                frmLS.Show();
                frmLS.Refresh();
            }

            PE.GJ.clsJPackages jPackages = new PE.GJ.clsJPackages();
            for (int i = 0; i < p_ps.Count; i++)
            {
                frmLS.ItemValue = i + 1;
                PE.Stats.clsGJ fGJ = new PE.Stats.clsGJ(m_work);
                fGJ.Load(p_work.SavePath + "\\SingleJ_" + p_ps[i].ID.ToString() + ".xml");

                for (int j = 0; j < fGJ.JPackages.Count; j++)
                {
                    jPackages.Add(fGJ.JPackages[j]);
                }
            }

            this.LoadJ(jPackages);
            #endregion
            frmLS.Close();
            frmLS.Dispose();
        }

        /// <summary>
        /// The file is the one set through SaveFileName or LoadJByFile. With no file name, only the
        /// project store update runs.
        /// </summary>
        public void Save()
        {
            this.Save(m_fileName);
        }

        /// <summary>
        /// A blank row is inserted above the current one as a level-0 node. The combo styles are
        /// reapplied so the new row has its drop-downs, and the table is saved. Nothing happens
        /// when the cursor is on the header.
        /// </summary>
        public void AddRow()
        {
            if (m_f.Row > 0)
            {
                m_f.Rows.Insert(m_f.Row);
                m_f.Rows[m_f.Row].IsNode = true;
                m_f.Rows[m_f.Row].Node.Level = 0;
                this.RefreshComboList();
                this.Save();
            }
        }

        /// <summary>
        /// The current row is deleted only after the user confirms the prompt, and the table is
        /// then saved. The header row cannot be deleted.
        /// </summary>
        public void DelRow()
        {
            if (m_f.Row > 0)
            {
                if (Project.clsPub.GetYesOrNo("是否删除当前行！", 1) == true)
                {
                    m_f.Rows.Remove(m_f.Row);
                    this.Save();
                }
            }
        }

        /// <summary>
        /// Only text is copied. Images are not, so PastRow rebuilds the picture from the pasted ico
        /// code.
        /// </summary>
        public void CopyRow()
        {
            if (m_f.Row > 0)
            {
                m_copyInfo.Clear();
                for (int i = 1; i < m_f.Cols.Count; i++)
                {
                    m_copyInfo.Add(Project.clsPub.GetStringByObject(m_f[m_f.Row, i]));
                }
            }
        }
        /// <summary>
        /// The stored values are written over the current row from column 1 on, then the image is
        /// rebuilt and the table saved. With nothing copied, the row is left unchanged but still
        /// refreshed and saved.
        /// </summary>
        public void PastRow()
        {
            if (m_f.Row > 0)
            {                
                for (int i = 0; i < m_copyInfo.Count; i++)
                {
                    // Copied values start at column 1, so index i maps to column i+1. Pasting
                    // overwrites the whole row, including ID and row-kind cells.
                    m_f[m_f.Row, i + 1] = (string)m_copyInfo[i];
                }
                FillJImg(m_f.Row);
                this.Save();
            }
        }

        #endregion

        /// <summary>
        /// This is raised by the search list when a code is picked there. The code is written to
        /// the current row and the bar dialog opens for it, as a Return in the code cell would do.
        /// </summary>
        public void EnterSingleJCode(string p_code)
        {

            m_singleJList.Hide();
            m_f[m_f.Row, m_col_JCode] = p_code;
            this.InputSingleJ(p_code);
            m_singleJList.Hide();
        }

        #region 右键菜单事件处理
        private void OnClick_Add(object sender, System.EventArgs e)
        {
            this.AddRow();
        }

        private void OnClick_Del(object sender, System.EventArgs e)
        {
            this.DelRow();
        }

        private void OnClick_Copy(object sender, System.EventArgs e)
        {
            this.CopyRow();
        }

        private void OnClick_Past(object sender, System.EventArgs e)
        {
            this.PastRow();
        }
        #endregion

        /// <summary>
        /// An attached component supplies the class. Otherwise the class comes from the kind string
        /// of the nearest named component row above.
        /// </summary>
        private string GetJClass(int p_row)
        {
            string jClass;
            if (m_parts != null)
            {
                jClass = m_parts.GetJClass();
            }
            else
            {
                jClass = GetJClassByPartsKind(this.GetPartsKindString(p_row));
            }
            return jClass;
        }

        private string GetBH(int p_row)
        {
            // These fallback defaults differ from the kind-string defaults ("C20" and 15) used
            // when the kind string has no such field.
            string BH = "C30";
            if (m_parts != null)
            {
                BH = m_parts.GetBH();
            }
            else
            {
                BH = GetBHByPartsKind(this.GetPartsKindString(p_row));
            }
            return BH;
        }

        /// <summary>
        /// The source is chosen the same way as in GetBH. The value returned is the integer third
        /// field of the kind string, or the attached component's GetBHC.
        /// </summary>
        private int GetBHC(int p_row)
        {
            int BH = 25;
            if (m_parts != null)
            {
                BH = m_parts.GetBHC();
            }
            else
            {
                BH = GetBHCByPartsKind(this.GetPartsKindString(p_row));
            }
            return BH;
        }

        /// <summary>
        /// For example, the kind string "K,C30,25,a1,b1" gives "a1" for a grade-1 bar and "" for
        /// grade 2, because it has too few fields.
        /// </summary>
        private string GetMaoWffs(int p_row,string p_rate)
        {
            string wffs = "";
            string partsKind = this.GetPartsKindString(p_row);
            string[] strs = partsKind.Split(',');
            // The kind string is comma-separated: kind, concrete grade, cover, and then
            // anchorage/lap override pairs for grades 1, 2 and 3 at indexes 3/4, 5/6 and 7/8.
            if (App.clsFunction.GetJRate(p_rate) == 1 && strs.Length > 3)
            {
                wffs = strs[3];
            }
            else if (App.clsFunction.GetJRate(p_rate) == 2 && strs.Length >5)
            {
                wffs = strs[5];
            }
            else if (App.clsFunction.GetJRate(p_rate) == 3 && strs.Length > 7)
            {
                wffs = strs[7];
            }
            return wffs;
        }

        /// <summary>
        /// GetDaJWffs reads the second field of each grade pair (4, 6 or 8). For example,
        /// "K,C30,25,a1,b1" gives "b1" for grade 1, and an empty result lets GetCaleInfo fall back
        /// to the rule tables.
        /// </summary>
        private string GetDaJWffs(int p_row, string p_rate)
        {
            string wffs = "";
            string partsKind = this.GetPartsKindString(p_row);
            string[] strs = partsKind.Split(',');
            if (App.clsFunction.GetJRate(p_rate) == 1 && strs.Length > 4)
            {
                wffs = strs[4];
            }
            else if (App.clsFunction.GetJRate(p_rate) == 2 && strs.Length > 6)
            {
                wffs = strs[6];
            }
            else if (App.clsFunction.GetJRate(p_rate) == 3 && strs.Length > 8)
            {
                wffs = strs[8];
            }
            return wffs;
        }

        /// <summary>
        /// This walks up to the nearest row that has both a component name and a kind. It returns
        /// "" if there is none.
        /// </summary>
        private string GetPartsKindString(int p_row)
        {
            string partsName = "";
            string partsKind = "";
            // The loop stops at row 1. When no row has both a name and a kind, the result is
            // whatever row 1's kind cell holds.
            for (int i = p_row; i > 0; i--)
            {
                partsName = Project.clsPub.GetStringByObject(m_f[i, m_col_partsName]);
                partsKind = Project.clsPub.GetStringByObject(m_f[i, m_col_partsKind]);
                if (partsName != "" && partsKind != "")
                {
                    break;
                }
            }
            return partsKind;
        }

        /// <summary>
        /// String.Split always returns at least one element, so the first field is always passed to
        /// GetGangJClass, even for an empty kind string.
        /// </summary>
        private string GetJClassByPartsKind(string p_partsKind)
        {
            string[] strs = p_partsKind.Split(',');
            if (strs.Length > 0)
            {
                clsPartsKind partsKind = new clsPartsKind();
                return partsKind.GetGangJClass(strs[0]);
            }
            else
                return "X";
        }

        /// <summary>
        /// The second comma field is the concrete grade text, and "C20" is returned when the kind
        /// string has fewer than two fields.
        /// </summary>
        private string GetBHByPartsKind(string p_partsKind)
        {
            string[] strs = p_partsKind.Split(',');
            if (strs.Length > 1)
            {
                return strs[1];
            }
            else
                return "C20";
        }

        /// <summary>
        /// The third comma field is parsed as an integer, and 15 is returned when the kind string
        /// has fewer than three fields.
        /// </summary>
        private int GetBHCByPartsKind(string p_partsKind)
        {
            string[] strs = p_partsKind.Split(',');
            if (strs.Length > 2)
            {
                return Project.clsPub.ToInt(strs[2]);
            }
            else
                return 15;
        }

        /// <summary>
        /// The model formula gets the hook term of the sketch formula appended, and the doubled
        /// hooks are checked first so "2*WG180" is not matched as a single "WG180". For example,
        /// "L" with a sketch using "2*WG135" gives "L+2*WG135*d".
        /// </summary>
        private string GetSingJWffs(string p_wffs1, string p_wffs2)
        {
            string str = "";
            // With no model formula, the sketch's own formula is used unchanged.
            if (p_wffs1 == "")
                str = p_wffs2;
            else
            {
                if (p_wffs2.IndexOf("2*WG180") >= 0)
                    str = p_wffs1 + "+2*WG180*d";
                else if (p_wffs2.IndexOf("2*WG135") >= 0)
                    str = p_wffs1 + "+2*WG135*d";
                else if (p_wffs2.IndexOf("WG180") >= 0)
                    str = p_wffs1 + "+WG180*d";
                else if (p_wffs2.IndexOf("WG135") >= 0)
                    str = p_wffs1 + "+WG135*d";
                else
                    str = p_wffs1;
            }

            return str;
        }

        public void Focus()
        {
            m_f.Focus();
        }

        /// <summary>
        /// This has the same effect as ClearRows. Only the header row stays.
        /// </summary>
        public void ReMoveAllRows()
        {
            m_f.Rows.Count = 1;
        }

        /// <summary>
        /// The helper button is created in InitializeComponent and shown by m_f_AfterRowColChange
        /// in the corner of a count or formula cell in edit mode.
        /// </summary>
        private Button m_button;

        /// <summary>
        /// On the count column, the button shows the stored count expression in a dialog and writes
        /// nothing back. On the formula column, it opens the note view for the row's formula and
        /// ID. Focus returns to the grid afterwards.
        /// </summary>
        private void MoreButton_Click(object sender, EventArgs e)
        {
            
            if (m_f.Col == m_col_num)
            {
                PE.Form.frmShowWffs frmSW = new PE.Form.frmShowWffs();
                frmSW.Wffs = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_NumWffs]);
                frmSW.ShowDialog();
            }
            else if (m_f.Col == m_col_wffs)
            {
                ShowWffsInfo(Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_wffs]),
                             Project.clsPub.GetStringByObject(m_f[m_f.Row, m_col_ID]));
            }
           
            m_f.Focus();
        }

        /// <summary>
        /// Formula notes are stored per short bar ID as "◎"-separated variants. A variant is
        /// matched to the formula when its sequence of operators and brackets equals the formula's.
        /// For example, "a+b*(c)" has the signature "+*()".
        /// </summary>
        private void ShowWffsInfo(string p_wffs,string p_ID)
        {
            // The trailing "+" gives the last term of the formula its own operator, so a note tag
            // for it can be matched.
            string wffs = p_wffs + "+";
            string wffsInfo = "";
            string ico = "";
            int rowIndex = 0;
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ();
            singleJ.ID = p_ID;
            // Notes are keyed by the bar's short ID from clsSingleJ.GetShortID, not by the full
            // ID.
            string ShortID = singleJ.GetShortID();
            // The notes live in WffsInfo.mdb in the System folder under clsPub.Path, shared across
            // projects.
            PE.DB.clsDataBase db = new PE.DB.clsDataBase(Project.clsPub.Path + "System\\WffsInfo.mdb");
            DataTable tb = db.ExeQuery("SELECT * FROM Wffs WHERE Name='" + ShortID.Replace("'", "''") + "'");
            if (tb.Rows.Count > 0)
            {
                if (tb.Rows[0]["WffsInfo"] != null)
                {
                    wffsInfo = Project.clsPub.GetStringByObject(tb.Rows[0]["WffsInfo"]);
                }
                if (tb.Rows[0]["Ico"] != null)
                {
                    ico = Project.clsPub.GetStringByObject(tb.Rows[0]["Ico"]);
                }
            }

            // The signature keeps only the characters that IsOperator accepts and round brackets,
            // in order.
            string calRow = "";
            for (int i = 0; i < p_wffs.Length; i++)
            {
                if (Project.clsCaleWorkNum.IsOperator(p_wffs.Substring(i, 1)) == true || p_wffs.Substring(i, 1) == "(" || p_wffs.Substring(i, 1) == ")")
                {
                    calRow += p_wffs.Substring(i, 1);
                }
            }

            string[] wffsInfos = wffsInfo.Split('◎');
            string curWffsInfo = "";
            string curCalRow = "";
            // The first variant with the same signature is used. When none matches, rowIndex stays
            // 0 and curWffsInfo stays empty.
            for (int i = 0; i < wffsInfos.Length; i++)
            {
                curCalRow = "";
                for (int j = 0; j < wffsInfos[i].Length; j++)
                {
                    if (Project.clsCaleWorkNum.IsOperator(wffsInfos[i].Substring(j, 1)) == true || wffsInfos[i].Substring(j, 1) == "(" || wffsInfos[i].Substring(j, 1) == ")")
                    {
                        curCalRow += wffsInfos[i].Substring(j, 1);
                    }
                }
                if (curCalRow == calRow)
                {
                    curWffsInfo = wffsInfos[i];
                    rowIndex = i;
                    break;
                }
            }

            string withIco = "";
            // The icon field holds "◎"-separated "index|text" entries. An entry is taken when the
            // ToInt value of the whole entry equals the variant index found above.
            string[] strs = ico.Split('◎');
            for(int i=0;i<strs.Length;i++)
            {
                string curStr=strs[i];
                if (curStr != "")
                {
                    if (Project.clsPub.ToInt(curStr) == rowIndex)
                    {
                        string[] strs1 = curStr.Split('|');
                        if (strs1.Length > 1)
                        {
                            withIco = strs1[1];
                            break;
                        }
                    }
                }
            }
            
            // The trailing "+" gives the last term an operator to hang its note on. It is stripped
            // again before display.
            curWffsInfo = curWffsInfo + "+";
            int LSRule = 0;
            // The operators of the formula and of the note are counted in step. Tags are copied
            // only at positions where the n-th operator in both is the same character. For
            // example, if IsOperator accepts "+" but not the square brackets, formula "a+b" with
            // note "a[x]+b" is displayed as "a[x]+b".
            for (int i = 0; i < wffs.Length; i++)
            {
                string curChar = wffs.Substring(i, 1);
                if (Project.clsCaleWorkNum.IsOperator(curChar) == true ||curChar=="(" || curChar == ")")
                {
                    LSRule++;
                    int LSRuleWffsInfo = 0;
                    for (int j = 0; j < curWffsInfo.Length; j++)
                    {
                        string curCharWffsInfo = curWffsInfo.Substring(j, 1);
                        if (Project.clsCaleWorkNum.IsOperator(curCharWffsInfo) == true || curCharWffsInfo == "(" || curCharWffsInfo == ")")
                        {
                            LSRuleWffsInfo++;
                            // When the n-th operator in the formula meets the n-th operator in the
                            // note and they are the same, any "[…]" tag just before it in the note
                            // is copied in front of the formula's operator.
                            if (curChar == curCharWffsInfo && LSRule == LSRuleWffsInfo)
                            {
                                string DaJInfo = "";
                                int LSCount = 0;
                                if (j > 1 && curWffsInfo.Substring(j - 1, 1) == "]")
                                {
                                    for (int w = j - 1; w >= 0; w--)
                                    {
                                        if (curWffsInfo.Substring(w, 1) == "[")
                                        {
                                            LSCount = 1;
                                            DaJInfo = curWffsInfo.Substring(w, j - w);
                                            break;
                                        }
                                    }
                                    if (LSCount == 0 && j > 1)
                                    {
                                        DaJInfo = curWffsInfo.Substring(0, j);
                                    }

                                    if (DaJInfo.Length > 2 && DaJInfo.Substring(0, 1) == "[" && DaJInfo.EndsWith("]"))
                                    {
                                        wffs = wffs.Substring(0, i) + DaJInfo + wffs.Substring(i);
                                        // The index skips past the inserted tag, so the same
                                        // operator is not processed twice.
                                        i += DaJInfo.Length;

                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            // This removes the "+" that was added at the start.
            wffs = wffs.Substring(0, wffs.Length - 1);
            PE.Form.frmShowWffs frmSW = new PE.Form.frmShowWffs();
            frmSW.Wffs = wffs;
            frmSW.WithIco = withIco;
            frmSW.ShowDialog();
            // EditState 1 means the user saved an edited note. Its signature either replaces the
            // variant with the same signature, or is appended as a new variant whose index becomes
            // rowIndex.
            if (frmSW.EditState == 1)
            {
                string newWffsInfo=frmSW.Wffs;
                if (newWffsInfo == "") return;
                calRow="";
                for (int i = 0; i < newWffsInfo.Length; i++)
                {
                    if (Project.clsCaleWorkNum.IsOperator(newWffsInfo.Substring(i, 1)) == true || newWffsInfo.Substring(i, 1) == "(" || newWffsInfo.Substring(i, 1) == ")")
                    {
                        calRow += newWffsInfo.Substring(i, 1);
                    }
                }

                int existState = 0;
                for (int i = 0; i < wffsInfos.Length; i++)
                {
                    curCalRow = "";
                    for (int j = 0; j < wffsInfos[i].Length; j++)
                    {
                        if (Project.clsCaleWorkNum.IsOperator(wffsInfos[i].Substring(j, 1)) == true || wffsInfos[i].Substring(j, 1) == "(" || wffsInfos[i].Substring(j, 1) == ")")
                        {
                            curCalRow += wffsInfos[i].Substring(j, 1);
                        }
                    }
                    if (curCalRow == calRow)
                    {
                        existState = 1;
                        wffsInfos[i] = newWffsInfo; 
                        rowIndex = i;
                        break;
                    }
                }

                if (existState == 0)
                {
                    if (wffsInfo == "")
                    {
                        wffsInfo = newWffsInfo;
                        rowIndex = 0;
                    }
                    else
                    {
                        rowIndex = wffsInfos.Length;
                        wffsInfo = wffsInfo + "◎" + newWffsInfo;
                    }
                }
                else
                {
                    // After an in-place update, the variants are joined back with "◎" in their
                    // original order.
                    wffsInfo = "";
                    for (int i = 0; i < wffsInfos.Length; i++)
                    {
                        if (i == 0)
                            wffsInfo = wffsInfos[i];
                        else
                            wffsInfo = wffsInfo + "◎" + wffsInfos[i];
                    }
                }

                existState = 0;
                // The icon entry for rowIndex is rewritten as "index|text", or a new entry is
                // appended when none has that index.
                for (int i = 0; i < strs.Length; i++)
                {
                    if (Project.clsPub.ToInt(strs[i]) == rowIndex)
                    {
                        existState = 1;
                        strs[i] = rowIndex.ToString() + "|" + frmSW.WithIco;
                        break;
                    }
                }

                string withIco1 = frmSW.WithIco;

                if (existState == 0)
                {
                    if (ico == "")
                    {
                        ico = rowIndex.ToString() + "|" + withIco1;
                    }
                    else
                    {
                        ico = ico + "◎" + rowIndex.ToString() + "|" + withIco1;
                    }
                }
                else
                {
                    ico = "";
                    for (int i = 0; i < strs.Length; i++)
                    {
                        if (i == 0)
                            ico = strs[i];
                        else
                            ico = ico + "◎" + strs[i];
                    }
                }

                // Notes are not stored for an empty short ID or one starting with "-".
                if (ShortID == "" || (ShortID.Length > 1 && ShortID.Substring(0, 1) == "-"))
                {
                    return;
                }
               
                // The note row for the short ID is updated, or inserted when none exists.
                // UpdateTable then writes the table back to WffsInfo.mdb.
                if (tb.Rows.Count > 0)
                {
                    tb.Rows[0]["WffsInfo"] = wffsInfo;
                    tb.Rows[0]["Ico"] = ico;
                }
                else
                {
                    DataRow dr = tb.NewRow();
                    dr["Name"] = ShortID;
                    dr["WffsInfo"] = wffsInfo;
                    dr["Ico"] = ico;
                    tb.Rows.Add(dr);
                }
                db.UpdateTable(tb);
            }
        }

        /// <summary>
        /// This warns about two rows that share a non-empty bar ID.
        /// </summary>
        public void CheckSameID()
        {
            for (int i = 1; i < m_f.Rows.Count; i++)
            {
                string curID = Project.clsPub.GetStringByObject(m_f[i, m_col_ID]);
                // The last grid row is never compared as the second of a pair. The first duplicate
                // found is reported with both row numbers, and the cursor moves to the first of
                // them.
                for (int j = i + 1; j < m_f.Rows.Count-1; j++)
                {
                    string tempID = Project.clsPub.GetStringByObject(m_f[j, m_col_ID]);
                    if (tempID == curID && curID!="")
                    {
                        // The warning shows the first row's name followed by both row numbers as
                        // "i-j".
                        Project.clsPub.ShowWarning(Project.clsPub.GetStringByObject(m_f[i, m_col_name]) + ":  " + i.ToString() + "-" + j.ToString());
                        m_f.Row = i;
                        m_f.Focus();
                        return;
                    }
                }
            }
        }
    }
}
