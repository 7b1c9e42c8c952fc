/*
 * Lets the user choose between starting a new work, opening an existing one or opening a sample,
 * with optional project folders under the "工程" subfolder of Project.clsPub.Path. The host reads
 * the choice through NewWork, OpenWork, OpenSample and ProjectName. The host must call LoadPrject
 * to fill the project grid. Edits, adds and deletes in the grid create, rename or remove the
 * matching folders. Double-clicking a project's icon opens a work picker, and the chosen work is
 * reported through SelectRefWork.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.UserControl
{
	public class ctlCreateOrOpenWork : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton rdoOpen;
		private System.Windows.Forms.RadioButton rdoNew;
		private System.Windows.Forms.Panel pel;
        /// <summary>
        /// Project grid: column 0, at zero width, holds the folder name as it exists on disk,
        /// column 1 holds an icon, and column 2 holds the name shown and edited. AfterEdit compares
        /// columns 0 and 2 to choose between create and rename.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.CheckBox chkProject;
        private string m_RefWorkName = "";

        /// <summary>
        /// Raised after a work is picked in the double-click dialog, with the picked work name
        /// passed as the sender instead of this control.
        /// </summary>
        public event EventHandler SelectRefWork;     
        public bool NewWork
        {
            get { if (rdoNew.Checked) return true; else return false; }
        }

		public bool OpenWork
		{
			get{if(rdoOpen.Checked)return true;else return false;}
		}

        public bool OpenSample
        {
            get { if (rdoOpenSample.Checked)return true; else return false; }
        }

        /// <summary>
        /// Empty unless project mode is ticked and the grid has a current row; otherwise column 2
        /// of that row.
        /// </summary>
        public string ProjectName
        {
            get 
            {
                if (chkProject.Checked && m_f.Row >= 0 )
                    return Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
                else
                    return "";
            
            }
        }

		public string RefWorkName
		{
			get{return m_RefWorkName;}
		}
	
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton rdoOpenSample;

		public ctlCreateOrOpenWork()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlCreateOrOpenWork));
            this.rdoOpen = new System.Windows.Forms.RadioButton();
            this.rdoNew = new System.Windows.Forms.RadioButton();
            this.pel = new System.Windows.Forms.Panel();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chkProject = new System.Windows.Forms.CheckBox();
            this.rdoOpenSample = new System.Windows.Forms.RadioButton();
            this.pel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.SuspendLayout();
            // 
            // rdoOpen
            // 
            this.rdoOpen.BackColor = System.Drawing.Color.White;
            this.rdoOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoOpen.ForeColor = System.Drawing.Color.Black;
            this.rdoOpen.Image = ((System.Drawing.Image)(resources.GetObject("rdoOpen.Image")));
            this.rdoOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rdoOpen.Location = new System.Drawing.Point(16, 55);
            this.rdoOpen.Name = "rdoOpen";
            this.rdoOpen.Size = new System.Drawing.Size(104, 32);
            this.rdoOpen.TabIndex = 6;
            this.rdoOpen.Text = "打开工程";
            this.rdoOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdoNew
            // 
            this.rdoNew.BackColor = System.Drawing.Color.White;
            this.rdoNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoNew.Image = ((System.Drawing.Image)(resources.GetObject("rdoNew.Image")));
            this.rdoNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rdoNew.Location = new System.Drawing.Point(14, 0);
            this.rdoNew.Name = "rdoNew";
            this.rdoNew.Size = new System.Drawing.Size(106, 32);
            this.rdoNew.TabIndex = 5;
            this.rdoNew.Text = "新建工程";
            this.rdoNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pel
            // 
            this.pel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pel.BackgroundImage")));
            this.pel.Controls.Add(this.btnDel);
            this.pel.Controls.Add(this.btnAdd);
            this.pel.Controls.Add(this.m_f);
            this.pel.Location = new System.Drawing.Point(126, 24);
            this.pel.Name = "pel";
            this.pel.Size = new System.Drawing.Size(360, 194);
            this.pel.TabIndex = 18;
            this.pel.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDel.Location = new System.Drawing.Point(255, 167);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(80, 22);
            this.btnDel.TabIndex = 20;
            this.btnDel.Text = "删除项目";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAdd.Location = new System.Drawing.Point(168, 167);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 22);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "添加项目";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // m_f
            // 
            this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_f.BackColor = System.Drawing.Color.White;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.m_f.ColumnInfo = "1,0,0,0,0,90,Columns:";
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.Location = new System.Drawing.Point(8, 8);
            this.m_f.Name = "m_f";
            this.m_f.Rows.Fixed = 0;
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f.Size = new System.Drawing.Size(344, 154);
            this.m_f.TabIndex = 18;
            this.m_f.Click += new System.EventHandler(this.m_f_Click);
            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterScroll);
            this.m_f.DoubleClick += new System.EventHandler(this.m_f_DoubleClick);
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            // 
            // chkProject
            // 
            this.chkProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkProject.Location = new System.Drawing.Point(136, 6);
            this.chkProject.Name = "chkProject";
            this.chkProject.Size = new System.Drawing.Size(344, 18);
            this.chkProject.TabIndex = 19;
            this.chkProject.Text = "采用项目管理模式";
            this.chkProject.CheckedChanged += new System.EventHandler(this.chkProject_CheckedChanged);
            // 
            // rdoOpenSample
            // 
            this.rdoOpenSample.BackColor = System.Drawing.Color.White;
            this.rdoOpenSample.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoOpenSample.ForeColor = System.Drawing.Color.Black;
            this.rdoOpenSample.Image = ((System.Drawing.Image)(resources.GetObject("rdoOpenSample.Image")));
            this.rdoOpenSample.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rdoOpenSample.Location = new System.Drawing.Point(16, 111);
            this.rdoOpenSample.Name = "rdoOpenSample";
            this.rdoOpenSample.Size = new System.Drawing.Size(189, 32);
            this.rdoOpenSample.TabIndex = 20;
            this.rdoOpenSample.Text = "打开案例(用于软件学习)";
            this.rdoOpenSample.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlCreateOrOpenWork
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkProject);
            this.Controls.Add(this.pel);
            this.Controls.Add(this.rdoOpen);
            this.Controls.Add(this.rdoNew);
            this.Controls.Add(this.rdoOpenSample);
            this.Name = "ctlCreateOrOpenWork";
            this.Size = new System.Drawing.Size(504, 232);
            this.Load += new System.EventHandler(this.ctlCreateOrOpenWork_Load);
            this.pel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void ctlCreateOrOpenWork_Load(object sender, System.EventArgs e)
        {
            rdoNew.Checked = true;
        


        }

        /// <summary>
        /// Sets up three columns and adds one row per project folder. Rows are written from 0
        /// upward through j, so skipped folders leave no gaps. The "工程" folder is created first if
        /// missing, so GetDirectories has a folder to list.
        /// </summary>
        public void LoadPrject()
        {

            m_f.Cols.Count = 3;
            m_f.Cols[0].Width = 0;
            m_f.Cols[1].Width = 25;
            m_f.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            m_f.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            m_f.AllowEditing = false;

            string path = Project.clsPub.Path + "工程\\" ;
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);
            string[] arr = System.IO.Directory.GetDirectories(path);
            string d = "";
            int j = 0;
            for (int i = 0; i < arr.Length; i++)
            {
                string s = arr[i];
                // Scans back for the last \ or / and keeps what follows, e.g. "...\工程\ProjA" gives
                // "ProjA"; index 0 is never tested.
                int j2 = s.Length - 1;
                while (j2 > 0)
                {
                    if (s.Substring(j2, 1) == "\\" || s.Substring(j2, 1) == "/")
                    {
                        s = s.Substring(j2 + 1);
                        break;
                    }
                    j2--;
                }
                
                //去掉临时项目的处理
                if (s.Length > 4 && (s.Substring(0, 4).ToUpper() == "TEMP" || s.Substring(0, 4).ToUpper() == "DATA"))
                    continue; 

                // Names longer than four characters that start with TEMP or DATA in any case were
                // skipped above, so "Data_X" is left out while "DATA" alone stays. The same name
                // goes to column 2 for display and column 0 as the on-disk reference.
                m_f[j, 2] = s;
                m_f[j, 0] = s;
                System.Drawing.Image img = new Bitmap((Project.clsPub.Path + "System\\Ico\\Project.bmp").Replace('\\','/'));
                m_f.SetCellImage(j, 1, img);

                j++;
            }

            
        }

        /// <summary>
        /// An empty column 0 marks a row added by btnAdd, so its folder is created and column 0
        /// records it. A changed name renames the folder instead, e.g. column 0 "A" and column 2
        /// "B" move 工程\A to 工程\B. If the target exists, the edit is cancelled and column 2 is
        /// reset. After a create, sOldName is still empty, so the rename branch below is skipped.
        /// </summary>
        private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string path = Project.clsPub.Path + "工程\\";
            string sNewName = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
            string sOldName = Project.clsPub.GetStringByObject(m_f[m_f.Row, 0]);
            if (sOldName == "")
            {
                if (System.IO.Directory.Exists(path + sNewName + "\\"))
                {
                    Project.clsPub.ShowWarning("输入的项目名称已经存在");
                    e.Cancel = true;
                    m_f[m_f.Row, 2] = sOldName;
                }
                else
                {
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path + sNewName + "\\");
                    dir.Create();
                    m_f[m_f.Row, 0] = sNewName;
                }
            }



            if (sNewName != sOldName && sOldName != "")
            {
                if (System.IO.Directory.Exists(path + sNewName + "\\"))
                {
                    Project.clsPub.ShowWarning("修改的项目名称已经存在");
                    e.Cancel = true;
                    m_f[m_f.Row, 2] = sOldName;
                }
                else
                {
                    System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(path + sOldName);
                    dir.MoveTo(path + sNewName);
                    m_f[m_f.Row, 0] = sNewName;
                }

            }


        

        }
        /// <summary>
        /// Inserts a blank row at the current row; its empty column 0 later makes AfterEdit create
        /// a folder. Does nothing without a current row.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (m_f.Row >= 0)
            {

                m_f.Rows.Insert(m_f.Row);

                m_f.Focus();
            }
        }

        /// <summary>
        /// A row with no name has no folder and is just dropped. Otherwise the folder is deleted
        /// only when it holds no files at its top level; if it does, a warning is shown and the row
        /// stays.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            if (m_f.Row < 0)
                return;
            string sProjectName = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
            if (sProjectName == "")
            {
                m_f.Rows.Remove(m_f.Row);
                m_f.Focus();
                return;
            }
            string[] fs = System.IO.Directory.GetFiles(Project.clsPub.Path + "工程\\" + sProjectName + "\\");
            if (fs.Length > 0)
            {
                Project.clsPub.ShowWarning("项目下包含工程文件，不能删除！");
                m_f.Focus();
                return;
            }
            
            System.IO.Directory.Delete(Project.clsPub.Path + "工程\\" + sProjectName + "\\");
            m_f.Rows.Remove(m_f.Row);
            m_f.Focus();
        }

        private void m_f_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            

        }

        /// <summary>
        /// Only column 2 is editable, so the folder-name and icon columns can't be typed into.
        /// </summary>
        private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (m_f.Col == 2)
                m_f.AllowEditing = true;
            else
                m_f.AllowEditing = false;
        }

        private void m_f_Click(object sender, System.EventArgs e)
        {
         
        }

        /// <summary>
        /// Acts only on the icon column. Opens the work picker modally, preset to this row's
        /// project, and raises SelectRefWork with the chosen name if a work was opened. The current
        /// column then returns to 2.
        /// </summary>
        private void m_f_DoubleClick(object sender, System.EventArgs e)
        {
            if (m_f.Col == 1)
            {
                PE.Work.frmOpenWork frm = new PE.Work.frmOpenWork();
                frm.DefaultProjectName = Project.clsPub.GetStringByObject(m_f[m_f.Row, 2]);
                frm.ShowDialog();
                if (frm.OpenWork == true)
                {
                    string sFileName = frm.OpenWorkName;
                    if (SelectRefWork != null) SelectRefWork.Invoke(sFileName, e);
                }
                m_f.Col = 2;

 
            }

        }

        private void chkProject_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkProject.Checked)
                pel.Visible = true;
            else
                pel.Visible = false;
 
        }


	}
}
