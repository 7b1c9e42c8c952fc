/*
 * Lets the user edit the quantity-calculation settings of one part group in a grid, and returns
 * them as a delimited string. The constructor calls LoadInfo. LoadInfo fills rows from the first
 * group in System\PartsWorkNum.XML whose Name contains the part name, then overlays the rows of
 * the incoming setup string, matching each on code or appending it. Cell edits pass through the
 * grid handlers. btnSure_Click writes every named row back into SetupStr as pipe-separated fields
 * ending in a comma, the same layout that LoadInfo and FillStringToTable parse. Column indexes are
 * held in the m_col_ fields, though a few calls use the numbers 4 and 6 directly.
 */
namespace PE.WorkNum
{
    using Project;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using C1.Win.C1FlexGrid;

    public class frmWorkNumSetup : FormDir.ImeForm
    {
        private Button btnSure;
        private Button btnCancel;
        /// <summary>
        /// Matched as a substring against each group's Name attribute in the XML, not for equality.
        /// </summary>
        private string m_partsName;
        /// <summary>
        /// Row 0 is the header, so data rows start at 1 throughout this class.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private Button btnAllSetNo;
        public string PartsName
        {
            get
            {
                return m_partsName;
            }
            set
            {
                m_partsName = value;
            }
        }
        /// <summary>
        /// Read by LoadInfo as input during construction, and rebuilt by btnSure_Click, so after
        /// the dialog returns OK it holds the edited settings.
        /// </summary>
        public string SetupStr
        {
            get
            {
                return m_setupStr;
            }
            set
            {
                m_setupStr = value;
            }
        }

        public string ShortStr
        {
            get
            {
                return m_shortStr;
            }
        }

        private string m_setupStr = "";
        private string m_shortStr = "";
        /// <summary>
        /// Columns 7 to 10 are hidden at width 0. Column 9 holds the per-row calculation-kind setup
        /// returned by frmCaleKindSetup, and column 10 holds the kind list read from the XML.
        /// </summary>
        private int m_col_code = 1;
        private int m_col_name = 2;
        private int m_col_unit = 3;
        private int m_col_withDE = 4;
        private int m_col_YN = 5;
        private int m_col_caleKind = 6;
        private int m_col_part = 7;
        private int m_col_class = 8;
        private int m_col_caleKindSetupStr_work = 9;
        private int m_col_caleKindSetupStr_sys = 10;
        private Container components = null;

        public frmWorkNumSetup(string p_partsName, string p_setupStr)
        {
            this.InitializeComponent();
            // The column count must be set before LoadInfo so that indexes up to 10 exist when
            // rows are filled.
            this.m_f.Cols.Count = 12;            
            this.m_setupStr = "";
            this.m_shortStr = "";
            this.m_partsName = p_partsName;
            this.m_setupStr = p_setupStr;
            this.LoadInfo();
            this.m_f.Cols[7].Width = 0;
            this.m_f.Cols[8].Width = 0;
            this.m_f.Cols[9].Width = 0;
            this.m_f.Cols[10].Width = 0;
            this.m_f.Cols[1].Style.BackColor = Color.FromArgb(240, 240, 240);
        }
        private void LoadInfo()
        {
            int num = 0;            
            // Shrinking to the header row first discards all previous data rows, so growing back
            // to 31 yields blank rows.
            this.m_f.Rows.Count = 1;
            this.m_f.Rows.Count = 0x1f;
            string fileName = Project.clsPub.Path + @"System\PartsWorkNum.XML";
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlElement documentElement = document.DocumentElement;
            foreach (XmlElement nodeElement in documentElement.ChildNodes)
            {
                string str = nodeElement.Attributes["Name"].InnerText;
                // IndexOf returns 0 for an empty part name, so the first group then matches. The
                // break below means only the first matching group is used.
                int index = nodeElement.Attributes["Name"].InnerText.IndexOf(this.m_partsName, 0);
                if (index >= 0)
                {
                    // Each child element becomes one grid row, numbered from 1.
                    foreach (object obj2 in nodeElement.ChildNodes)
                    {
                        num++;
                        XmlElement element2 = (XmlElement) obj2;
                        this.m_f[num, this.m_col_code] = element2.Attributes["Code"].InnerText;
                        this.m_f[num, this.m_col_name] = element2.Attributes["Name"].InnerText;
                        this.m_f[num, this.m_col_unit] = element2.Attributes["Unit"].InnerText;
                        string str2 = "";
                        string strCaleKindList = "";
                        int num2 = 0;
                        foreach (object obj3 in element2.ChildNodes)
                        {
                            XmlElement element3 = (XmlElement) obj3;
                            if (element3.Attributes["Name"].InnerText == "WithDE")
                            {
                                if (str2 != "")
                                {
                                    // The DE list keeps a leading pipe: DEs "A" then "B" give
                                    // "|A|B". Only the first DE is shown in the cell.
                                    str2 = str2 + "|" + element3.Attributes["DE"].InnerText;
                                }
                                else
                                {
                                    this.m_f[num, this.m_col_withDE] = element3.Attributes["DE"].InnerText;
                                    str2 = "|" + element3.Attributes["DE"].InnerText;
                                }
                            }
                            else if (element3.Attributes["Name"].InnerText == "CaleKind")
                            {
                                // Counts the kinds so that a drop-down is only attached when there
                                // is a real choice.
                                num2++;
                                if (strCaleKindList == "")
                                {
                                    this.m_f[num, this.m_col_caleKind] = element3.Attributes["Kind"].InnerText;
                                }
                                if (strCaleKindList == "")
                                {
                                    strCaleKindList = element3.Attributes["Kind"].InnerText;
                                }
                                else
                                {
                                    strCaleKindList = strCaleKindList + "|" + element3.Attributes["Kind"].InnerText;
                                }
                            }
                        }
                        this.m_f[num, this.m_col_YN] = "是";
                        if (element2.Attributes["Enable"] != null)
                        {
                            if (element2.Attributes["Enable"].InnerText == "N")
                            {
                                this.m_f[num, this.m_col_YN] = "否";
                            }
                        }
                        this.m_f[num, this.m_col_part] = element2.Attributes["Part"].InnerText;
                        this.m_f[num, this.m_col_class] = "1";
                        CellStyle style = this.m_f.Styles.Add("Style1" + num.ToString());
                        style.DataType = typeof(string);
                        // Each row gets its own named style because each row's DE list differs.
                        style.ComboList = str2;
                        CellRange range = this.m_f.GetCellRange(num, 4, num, 4);
                        range.Style = style;
                        this.m_f[num, this.m_col_caleKindSetupStr_sys] = strCaleKindList;
                        // Only more than one kind gets a drop-down list; a single kind stays as
                        // plain text.
                        if (num2 > 1)
                        {
                            style = this.m_f.Styles.Add("Style3" + num.ToString());
                            style.DataType = typeof(string);
                            style.ComboList = strCaleKindList;
                            range = this.m_f.GetCellRange(num, 6, num, 6);
                            range.Style = style;
                        }
                        // A kind list starting with "#" gets the C1FlexGrid "..." ellipsis button
                        // instead, whose click is handled by m_f_CellButtonClick to open
                        // frmCaleKindSetup.
                        if (((strCaleKindList.Length > 0) && (strCaleKindList.Substring(0, 1) == "#")))
                        {
                            style = this.m_f.Styles.Add("Style3" + num.ToString());
                            style.DataType = typeof(string);
                            style.ComboList = "...";
                            range = this.m_f.GetCellRange(num, 6, num, 6);
                            range.Style = style;
                            this.m_f[num, this.m_col_caleKind] = "...";
                        }
                    }
                    break;
                }
            }
            if (this.m_setupStr != "")
            {
                string[] strArray = this.m_setupStr.Split(new char[] { ',' });
                // The last piece is skipped because btnSure_Click ends every row with a comma. For
                // example, "A|x,B|y," splits into "A|x", "B|y" and "", so i runs 0 and 1.
                for (int i = 0; i < (strArray.Length - 1); i++)
                {
                    string[] strArray2 = strArray[i].Split(new char[] { '|' });
                    bool flag = false;
                    // Only rows loaded so far are searched, and the first row with the same code
                    // is overwritten.
                    for (int j = 1; j <= num; j++)
                    {
                        if (Project.clsPub.GetStringByObject(this.m_f[j, this.m_col_code]) == strArray2[0])
                        {
                            flag = true;
                            this.FillStringToTable(j, strArray2);
                            break;
                        }
                    }
                    if (!flag)
                    {
                        num++;
                        // Appended rows can exceed the 31 preset rows, so the grid grows one row
                        // at a time here.
                        if (num >= this.m_f.Rows.Count)
                        {
                            this.m_f.Rows.Count = num + 1;
                        }
                        this.FillStringToTable(num, strArray2);
                    }
                }
            }
            // Resetting the count keeps a fixed block of 31 rows, or every row in use plus 30 blank
            // rows once the items fill that block, so blank rows remain for new items.
            this.m_f.Rows.Count = (num < 0x1e) ? 0x1f : (num + 0x1f);
            CellStyle style2 = this.m_f.Styles.Add("Style4");
            style2.DataType = typeof(string);
            style2.ComboList = "是|否";
            // These column-wide styles are applied after the final row count, so blank rows also
            // get the choice lists.
            CellRange range2 = this.m_f.GetCellRange(1, 5, this.m_f.Rows.Count - 1, 5);
            range2.Style = style2;
            style2 = this.m_f.Styles.Add("Style5");
            style2.DataType = typeof(string);
            style2.ComboList = Project.clsCaleWorkNum.GetMateNameStr();
            range2 = this.m_f.GetCellRange(1, this.m_col_name, this.m_f.Rows.Count - 1, this.m_col_name);
            range2.Style = style2;
            style2 = this.m_f.Styles.Add("Style6");
            style2.DataType = typeof(string);
            style2.ComboList = Project.clsCaleWorkNum.GetMateUnitStr();
            range2 = this.m_f.GetCellRange(1, this.m_col_unit, this.m_f.Rows.Count - 1, this.m_col_unit);
            range2.Style = style2;
        }
        /// <summary>
        /// Expects at least four fields (code, name, unit, DE). Fields 4 to 8 are optional, and
        /// columns without a field keep their current value.
        /// </summary>
        private void FillStringToTable(int p_row, string[] p_str)
        {
            this.m_f[p_row, this.m_col_code] = p_str[0];
            this.m_f[p_row, this.m_col_name] = p_str[1];
            this.m_f[p_row, this.m_col_unit] = p_str[2];
            this.m_f[p_row, this.m_col_withDE] = p_str[3];            
            if (p_str.Length > 4)
            {
                this.m_f[p_row, this.m_col_YN] = p_str[4];
            }
            if (p_str.Length > 5)
            {
                // A kind such as "#abc" is shown as "..."; a lone "#" is stored as it is, because
                // the length must exceed 1.
                if ((p_str[5].Length > 1) && (p_str[5].Substring(0, 1) == "#"))
                {
                    this.m_f[p_row, this.m_col_caleKind] = "...";
                }
                else
                {
                    this.m_f[p_row, this.m_col_caleKind] = p_str[5];
                }
            }
            if (p_str.Length > 6)
            {
                this.m_f[p_row, this.m_col_part] = p_str[6];
            }
            if (p_str.Length > 7)
            {
                this.m_f[p_row, this.m_col_class] = p_str[7];
            }
            if (p_str.Length > 8)
            {
                this.m_f[p_row, this.m_col_caleKindSetupStr_work] = p_str[8];
            }
            
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// btnSure carries DialogResult.OK, so the form closes with OK after btnSure_Click runs.
        /// The grid starts with editing off until m_f_AfterRowColChange decides per cell.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmWorkNumSetup));
            this.btnSure = new Button();
            this.btnCancel = new Button();
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnAllSetNo = new Button();
            this.m_f.BeginInit();
            base.SuspendLayout();
            this.btnSure.DialogResult = DialogResult.OK;
            this.btnSure.Location = new Point(0x1de, 0xd8);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new Size(0x48, 0x18);
            this.btnSure.TabIndex = 2;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new EventHandler(this.btnSure_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x238, 0xd8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x40, 0x18);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.m_f.AllowEditing = false;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.Anchor = AnchorStyles.None;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.m_f.ColumnInfo = manager.GetString("m_f.ColumnInfo");
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.m_f.Location = new Point(0, 2);
            this.m_f.Name = "m_f";
            this.m_f.Rows.Count = 10;
            this.m_f.Rows.DefaultSize = 0x12;
            this.m_f.Rows.MinSize = 0x16;
            this.m_f.ScrollBars = ScrollBars.Vertical;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f.Size = new Size(0x2a1, 0xd0);
            this.m_f.TabIndex = 0x16;
            this.m_f.Click += new EventHandler(this.m_f_Click);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_CellButtonClick);
            this.btnAllSetNo.Location = new Point(0x10, 0xd8);
            this.btnAllSetNo.Name = "btnAllSetNo";
            this.btnAllSetNo.Size = new Size(0x80, 0x18);
            this.btnAllSetNo.TabIndex = 0x17;
            this.btnAllSetNo.Text = "全部设为不计算";
            this.btnAllSetNo.Click += new EventHandler(this.btnAllSetNo_Click);
            base.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(0x2a1, 0xf7);
            base.Controls.Add(this.btnAllSetNo);
            base.Controls.Add(this.m_f);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSure);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmWorkNumSetup";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "工程量计算设置";
            base.Load += new EventHandler(this.frmWorkNumSetup_Load);
            this.m_f.EndInit();
            base.ResumeLayout(false);
        }
        private void frmWorkNumSetup_Load(object sender, EventArgs e)
        {
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            this.m_setupStr = "";
            this.m_shortStr = "";
            // Rows with an empty name are skipped, so blank spare rows add nothing to the string.
            for (int i = 1; i < this.m_f.Rows.Count; i++)
            {
                if (Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_name]) != "")
                {
                    // A blank part copies the row above. When that row had a name, it was already
                    // filled earlier in this loop, so a run of blank parts all take the last part
                    // above them.
                    if ((Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_part]) == "") && (i > 1))
                    {
                        this.m_f[i, this.m_col_part] = Project.clsPub.GetStringByObject(this.m_f[i - 1, this.m_col_part]);
                    }
                    // Field order is code|name|unit|DE|YN|kind|part|class|kind setup, followed by
                    // a comma, matching the indexes FillStringToTable reads.
                    this.m_setupStr = string.Concat(
                        new string[] {
                            this.m_setupStr, Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_code]), "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_name]), "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_unit]), "|", 
                            Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_withDE]), "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_YN]), "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_caleKind]), "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_part]), "|", Project.clsPub.ToInt(this.m_f[i, this.m_col_class]).ToString(), 
                            "|", Project.clsPub.GetStringByObject(this.m_f[i, this.m_col_caleKindSetupStr_work]).ToString(), ","
                         });
                }
            }
        }

        private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // The code cell is locked only on rows whose class is 1, which every row loaded from
            // the XML gets. All other cells stay editable.
            if (((this.m_f.Col == 1) && (this.m_f.Row > 0)) && (Project.clsPub.ToInt(this.m_f[this.m_f.Row, this.m_col_class]) == 1))
            {
                this.m_f.AllowEditing = false;
            }
            else
            {
                this.m_f.AllowEditing = true;
            }
        }

        private void m_f_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Reads the current row rather than e.Row: the XML kind list plus this row's saved
            // kind setup are passed to frmCaleKindSetup.
            string p_caleKindStr = Project.clsPub.GetStringByObject(this.m_f[this.m_f.Row, this.m_col_caleKindSetupStr_sys]);
            string p_SetupStr = Project.clsPub.GetStringByObject(this.m_f[this.m_f.Row, this.m_col_caleKindSetupStr_work]);
            frmCaleKindSetup setup = new frmCaleKindSetup(p_SetupStr, p_caleKindStr);
            DialogResult result = setup.ShowDialog();
            if (result == DialogResult.OK)
            {
                // On OK the cell shows "..." and the returned setup is kept in the hidden column,
                // which btnSure_Click then saves as the ninth field.
                this.m_f[this.m_f.Row, this.m_col_caleKind] = "...";
                this.m_f[this.m_f.Row, this.m_col_caleKindSetupStr_work] = setup.SetupStr;
            }
        }

        private void m_f_Click(object sender, EventArgs e)
        {
        }

        private void btnAllSetNo_Click(object sender, EventArgs e)
        {
            // Covers every row, blank spare rows included, since btnSure_Click ignores rows
            // without a name anyway.
            for (int i = 1; i < this.m_f.Rows.Count; i++)
            {
                this.m_f[i, this.m_col_YN] = "否";
            }
        }
    }
}
