/*
 * Runs the new-work wizard, with m_step selecting which editor RefreshCell shows. Step 1 chooses
 * between creating and opening. Step 2 either lists saved works or sample works, or edits work
 * information. Steps 3 and 4 edit floors and parameters. Next and back change m_step and redraw.
 * The form then closes with its outcome in properties read afterwards: OpenWork says whether to
 * proceed, OpenWorkFileName is set when an existing file is chosen, and WorkInfo, Floors, ParaList
 * and ZipSavePath are set when a new work is finished.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Security;
namespace PE.Work
{
	/// <summary>
	/// frmNewWork 的摘要说明。
	/// </summary>
	public class frmNewWork : PE.FormDir.ImeForm
	{
		/// <summary>
		/// Ranges from 1 to 4 in RefreshCell. The value 5 exists only inside btnDown_Click as the
		/// finish signal, before it closes the form or falls back to 2.
		/// </summary>
		private int m_step = 1;
		/// <summary>
		/// Stays false on cancel. It becomes true only just before Close when there is a file to
		/// open or a finished new work.
		/// </summary>
		private bool m_openWork = false;
		private clsWorkInfo m_workInfo;
		private PE.Floor.clsFloors m_floors;
		private System.Collections.ArrayList m_paraList;
		private string m_ZipSavePath = "";
		private string m_OpenWorkFileName = "";

		public bool OpenWork
		{
			get{return m_openWork;}
		}
		public string OpenWorkFileName
		{
			get{return m_OpenWorkFileName;}
		}
		public clsWorkInfo WorkInfo
		{
			get{return m_workInfo;}
		}
		public PE.Floor.clsFloors Floors
		{
			get{return m_floors;}
		}
		public System.Collections.ArrayList ParaList
		{
			get{return m_paraList;}
		}
		public string ZipSavePath
		{
			get{return m_ZipSavePath;}
		}

        public string ProjectName
        {
            get
            {
                return this.ctlCreateOrOpenWork.ProjectName;
            }
        }
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pel;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private PE.UserControl.ctlWorkInfoEditor ctlWork;
		private PE.UserControl.ctlFloorEditor ctlFloorEditor;
		private PE.UserControl.ctlWorkParaEditor ctlWorkParaEditor;
		private System.Windows.Forms.OpenFileDialog openFile;
		private PE.UserControl.ctlCreateOrOpenWork ctlCreateOrOpenWork;
		private System.Windows.Forms.GroupBox grp;
		private PE.UserControl.ctlOpenWork ctlOpenWork;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNewWork()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// Hides every editor, then shows the one for the current step and sets its banner image,
		/// back-button state and next-button caption. Image paths are built from the application
		/// path with backslashes turned into forward slashes.
		/// </summary>
		public void RefreshCell()
		{
			ctlOpenWork.Visible = false;
			ctlWork.Visible = false;
			ctlFloorEditor.Visible = false;
			ctlWorkParaEditor.Visible = false;
			ctlCreateOrOpenWork.Visible = false;
			if(m_step==1)
			{
				this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_1.gif").Replace('\\','/'));
				ctlCreateOrOpenWork.Visible = true;
				this.btnUp.Enabled = false;
				this.btnDown.Text = "下一步";
			}
			else if(m_step == 2)
			{
				// Opening a saved work and opening a sample differ only in the folder listed. Both
				// make step 2 the last step, so the next button reads as finish.
				if(ctlCreateOrOpenWork.OpenWork == true)
				{
					this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_2_1.gif").Replace('\\','/'));
					ctlOpenWork.Visible = true;
					ctlOpenWork.Path = Project.clsPub.Path + "工程\\";
                    if (ctlCreateOrOpenWork.ProjectName != "")
                    {
                        ctlOpenWork.DefaultProjectName = ctlCreateOrOpenWork.ProjectName;
                    }
					ctlOpenWork.LoadWork();
					this.btnUp.Enabled = true;
					this.btnDown.Text = "完成";
				}
				else if(ctlCreateOrOpenWork.OpenSample == true)
				{
					this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_2_1.gif").Replace('\\','/'));
					ctlOpenWork.Visible = true;
					ctlOpenWork.Path = Project.clsPub.Path + "案例工程\\";
                    if (ctlCreateOrOpenWork.ProjectName != "")
                    {
                        ctlOpenWork.DefaultProjectName = ctlCreateOrOpenWork.ProjectName;
                    }
					ctlOpenWork.LoadWork();
					this.btnUp.Enabled = true;
					this.btnDown.Text = "完成";

				}
				else
				{
					this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_2.gif").Replace('\\','/'));
					ctlWork.Visible = true;
					this.btnUp.Enabled = true;
					this.btnDown.Text = "下一步";
				}
			}
			else if(m_step == 3)
			{
				this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_3.gif").Replace('\\','/'));
				ctlFloorEditor.Visible = true;
				this.btnUp.Enabled = true;
				this.btnDown.Text = "下一步";
			}
			else if(m_step == 4)
			{
				this.pel.BackgroundImage = new Bitmap((Project.clsPub.Path + "System\\Ico\\Wizard_4.gif").Replace('\\','/'));
				// The parameter editor depends on the environment kind chosen in step 2, so it is
				// copied over and refreshed each time step 4 is entered.
				ctlWorkParaEditor.CircsKind = this.ctlWork.cmbCircsKind.Text;
				ctlWorkParaEditor.RefreshValue();
				ctlWorkParaEditor.Visible = true;
				this.btnUp.Enabled = true;
				this.btnDown.Text = "完成";
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewWork));
			this.btnCancel = new System.Windows.Forms.Button();
			this.pel = new System.Windows.Forms.Panel();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.grp = new System.Windows.Forms.GroupBox();
            this.ctlWork = new PE.UserControl.ctlWorkInfoEditor();
            this.ctlOpenWork = new PE.UserControl.ctlOpenWork();
            this.ctlCreateOrOpenWork = new PE.UserControl.ctlCreateOrOpenWork();
            this.ctlFloorEditor = new PE.UserControl.ctlFloorEditor();
            this.ctlWorkParaEditor = new PE.UserControl.ctlWorkParaEditor();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(432, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 22);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pel
			// 
			this.pel.BackColor = System.Drawing.Color.White;
			this.pel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pel.BackgroundImage")));
			this.pel.Location = new System.Drawing.Point(0, 0);
			this.pel.Name = "pel";
			this.pel.Size = new System.Drawing.Size(560, 47);
			this.pel.TabIndex = 19;
			// 
			// btnUp
			// 
			this.btnUp.Location = new System.Drawing.Point(272, 304);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(72, 22);
			this.btnUp.TabIndex = 20;
			this.btnUp.Text = "上一步";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(352, 304);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(72, 22);
			this.btnDown.TabIndex = 21;
			this.btnDown.Text = "下一步";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// grp
			// 
			this.grp.Location = new System.Drawing.Point(0, 288);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(600, 8);
			this.grp.TabIndex = 17;
			this.grp.TabStop = false;
			// 
			// ctlWork
			// 
			this.ctlWork.Location = new System.Drawing.Point(7, 48);
			this.ctlWork.Name = "ctlWork";
			this.ctlWork.Size = new System.Drawing.Size(530, 240);
			this.ctlWork.TabIndex = 18;
			// 
			// ctlOpenWork
			// 
			this.ctlOpenWork.Location = new System.Drawing.Point(0, 48);
			this.ctlOpenWork.Name = "ctlOpenWork";
			this.ctlOpenWork.Size = new System.Drawing.Size(544, 240);
			this.ctlOpenWork.TabIndex = 27;
			// 
			// ctlCreateOrOpenWork
			// 
			this.ctlCreateOrOpenWork.BackColor = System.Drawing.Color.White;
			this.ctlCreateOrOpenWork.Location = new System.Drawing.Point(0, 48);
			this.ctlCreateOrOpenWork.Name = "ctlCreateOrOpenWork";
			this.ctlCreateOrOpenWork.Size = new System.Drawing.Size(544, 240);
			this.ctlCreateOrOpenWork.TabIndex = 26;
			// 
			// ctlFloorEditor
			// 
			this.ctlFloorEditor.Location = new System.Drawing.Point(0, 40);
			this.ctlFloorEditor.Name = "ctlFloorEditor";
			this.ctlFloorEditor.Size = new System.Drawing.Size(536, 248);
			this.ctlFloorEditor.TabIndex = 22;
			this.ctlFloorEditor.Load += new System.EventHandler(this.ctlFloorEditor_Load);
			// 
			// ctlWorkParaEditor
			// 
			this.ctlWorkParaEditor.CircsKind = "室内正常环境";
			this.ctlWorkParaEditor.Location = new System.Drawing.Point(8, 48);
			this.ctlWorkParaEditor.Name = "ctlWorkParaEditor";
			this.ctlWorkParaEditor.Size = new System.Drawing.Size(520, 240);
			this.ctlWorkParaEditor.TabIndex = 23;
			this.ctlWorkParaEditor.Work = null;
			// 
			// frmNewWork
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(544, 333);
			this.Controls.Add(this.pel);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.ctlWork);
			this.Controls.Add(this.grp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.ctlOpenWork);
			this.Controls.Add(this.ctlCreateOrOpenWork);
			this.Controls.Add(this.ctlFloorEditor);
			this.Controls.Add(this.ctlWorkParaEditor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewWork";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新建工程";
			this.Load += new System.EventHandler(this.frmNewWork_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handlers are attached here rather than in InitializeComponent. The project list loads
		/// before the first RefreshCell shows step 1.
		/// </summary>
		private void frmNewWork_Load(object sender, System.EventArgs e)
		{
			this.ctlOpenWork.OpenBrowWork +=new EventHandler(ctlOpenWork_OpenBrowWork);
			this.ctlOpenWork.DoubleClick +=new EventHandler(ctlOpenWork_DoubleClick);
			this.ctlCreateOrOpenWork.SelectRefWork +=new EventHandler(ctlCreateOrOpenWork_SelectRefWork);
			this.ctlCreateOrOpenWork.LoadPrject();
			this.RefreshCell();
		}

		/// <summary>
		/// The event passes the chosen file path as sender. The dialog closes only when that file
		/// exists.
		/// </summary>
		private void ctlOpenWork_OpenBrowWork(object sender, EventArgs e)
		{
			string strfilename = (string)sender;
			if(System.IO.File.Exists(strfilename))
			{
				m_OpenWorkFileName = strfilename;
				m_openWork = true;
				Close();
			}
		}


		private void ctlOpenWork_DoubleClick(object sender, System.EventArgs e)
		{
			string strfilename = ctlOpenWork.OpenWorkFileName;
			if(System.IO.File.Exists(strfilename))
			{
				m_OpenWorkFileName = ctlOpenWork.OpenWorkFileName;
				m_openWork = true;
				Close();
			}
		}

		/// <summary>
		/// Opens the chosen reference work, fills all three editors from it, and gives the copy a
		/// code with a suffix so it differs from the original. It then advances one step, from 1 to
		/// 2.
		/// </summary>
		private void ctlCreateOrOpenWork_SelectRefWork(object sender, EventArgs e)
		{
			string strfilename = (string)sender;
			clsWork work = new clsWork();
			work.Open(strfilename);
			ctlWork.LoadWorkInfo(work.WorkInfo);
			ctlWork.SetWorkCode(ctlWork.GetWrokCode() + " 复制");
			ctlWorkParaEditor.Work = work;
			ctlWorkParaEditor.RefreshValue();
			ctlFloorEditor.LoadFloors(work.Floors);
			m_step ++;
			this.RefreshCell();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// DialogResult is already Cancel on this button, and the flag is cleared as well so
			// callers checking OpenWork ignore any earlier state.
			m_openWork = false;
			this.Close();
		}

		/// <summary>
		/// m_step is raised and redrawn first, then checked. In the open path, step 3 means finish:
		/// the form closes if the selected file exists, otherwise it returns to step 2. In the
		/// create path, step 5 means finish.
		/// </summary>
		private void btnDown_Click(object sender, System.EventArgs e)
		{
			m_step ++;
			this.RefreshCell();
			if((m_step==3)&&(ctlCreateOrOpenWork.OpenWork||ctlCreateOrOpenWork.OpenSample))
			{
				string filename = ctlOpenWork.OpenWorkFileName;
				if(System.IO.File.Exists(filename))
				{
					m_OpenWorkFileName = ctlOpenWork.OpenWorkFileName;
					m_openWork = true;
					Close();
				}
				else
				{
					m_step = 2;
					this.RefreshCell();
				}
			}
			else if(m_step == 5)
			{
				// Failed validation of the work information sends the user back to the step that
				// edits it.
				if(!this.ctlWork.EnterInfo())
				{
					m_step = 2;
					RefreshCell();
					return;
				}
				m_workInfo = this.ctlWork.GetWorkInfo;
				// The target file is SavePath, then a ProjectName folder when one is chosen, then
				// the code plus ".LBGJ5". For example, project "P" and code "W1" give SavePath +
				// "P\W1.LBGJ5", and ZipSavePath becomes SavePath + "P\".
				string strLBGJ5FullFileName = Project.clsPub.SavePath + m_workInfo.Code + ".LBGJ5";
				m_ZipSavePath = Project.clsPub.SavePath;

				//判断是否将工程保存到工程名文件下
				if(ctlCreateOrOpenWork.ProjectName!="")
				{
					strLBGJ5FullFileName = Project.clsPub.SavePath + ctlCreateOrOpenWork.ProjectName + 
						"\\" + m_workInfo.Code + ".LBGJ5";
					m_ZipSavePath = Project.clsPub.SavePath + ctlCreateOrOpenWork.ProjectName + "\\";
				}

				// An existing file with the same name blocks creation and returns to step 2 so the
				// code can be renamed.
				if(System.IO.File.Exists(strLBGJ5FullFileName))
				{
					Project.clsPub.ShowWarning("工程已经存在，请重新命名！");
					m_step = 2;
					RefreshCell();
					return;
				}
				// Floors and parameters are read only at finish, so edits made after going back
				// are kept.
				this.m_floors = this.ctlFloorEditor.GetFloors;
				this.m_paraList = ctlWorkParaEditor.GetParaList;
				m_openWork = true;
				this.Close();
			}
		}

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// Clamps at step 1 so repeated back clicks cannot leave the valid range.
			m_step --;
			if(m_step <= 0)
				m_step = 1;
			this.RefreshCell();
		}

		private void ctlFloorEditor_Load(object sender, System.EventArgs e)
		{
		
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
	}
}
