/*
 * Two dialogs: one edits a formula text with an optional image pane, and one edits a list of
 * calculation items with two on/off flags each. For frmShowWffs, the caller sets Wffs and WithIco
 * before showing it. Load copies the text into the text box and adds a hidden browser control that
 * later shows the image. OK copies the text back into Wffs and the check box into EditState.
 * frmSetupCalcResult parses a "|"-separated definition into grid rows, where double-clicking
 * toggles the marks, and OK rebuilds DefineStr and DefineSM from the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.Form
{
	public class frmShowWffs : PE.FormDir.ImeForm
	{
		/// <summary>
		/// Formula text passed in by the caller; Load copies it into txt, and btnSure_Click
		/// overwrites it with the edited text.
		/// </summary>
		string m_wffs = "";
		public string Wffs {
			get{return m_wffs;}
			set{m_wffs = value;}
		}

		/// <summary>
		/// File name of an image in System\Help\Ico under Project.clsPub.Path; empty means no
		/// image.
		/// </summary>
		string m_WithIco="";
		public string WithIco {
			get{return m_WithIco;}
			set{m_WithIco = value;}
		}
		/// <summary>
		/// 1 if the save box was checked when OK was pressed, otherwise 0; Load resets it to 0.
		/// </summary>
		public int EditState
		{
			get{return m_EditState;}
			set{m_EditState = value;}
		}

		/// <summary>
		/// Added to Controls only in Load, where it is laid over the text box and kept hidden until
		/// the image pane is toggled on.
		/// </summary>
		AxSHDocVw.AxWebBrowser m_WebBrow = new AxSHDocVw.AxWebBrowser();
		private System.Windows.Forms.RichTextBox txt;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnCallIco;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.CheckBox chkEditState;
		private System.ComponentModel.Container components = null;

		public frmShowWffs()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShowWffs));
			this.txt = new System.Windows.Forms.RichTextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnCallIco = new System.Windows.Forms.Button();
			this.chkEditState = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// txt
			// 
			this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txt.BackColor = System.Drawing.Color.PapayaWhip;
			this.txt.Location = new System.Drawing.Point(0, 0);
			this.txt.Name = "txt";
			this.txt.Size = new System.Drawing.Size(576, 232);
			this.txt.TabIndex = 0;
			this.txt.Text = "";
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSure.Location = new System.Drawing.Point(456, 240);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(88, 24);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnHelp.Location = new System.Drawing.Point(56, 240);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(26, 24);
			this.btnHelp.TabIndex = 8;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnDel
			// 
			this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnDel.Location = new System.Drawing.Point(120, 240);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(26, 24);
			this.btnDel.TabIndex = 9;
			this.btnDel.Visible = false;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnCallIco
			// 
			this.btnCallIco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCallIco.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCallIco.Image = ((System.Drawing.Image)(resources.GetObject("btnCallIco.Image")));
			this.btnCallIco.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnCallIco.Location = new System.Drawing.Point(88, 240);
			this.btnCallIco.Name = "btnCallIco";
			this.btnCallIco.Size = new System.Drawing.Size(26, 24);
			this.btnCallIco.TabIndex = 10;
			this.btnCallIco.Click += new System.EventHandler(this.btnCallIco_Click);
			// 
			// chkEditState
			// 
			this.chkEditState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkEditState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkEditState.Location = new System.Drawing.Point(8, 240);
			this.chkEditState.Name = "chkEditState";
			this.chkEditState.Size = new System.Drawing.Size(48, 24);
			this.chkEditState.TabIndex = 11;
			this.chkEditState.Text = "保存";
			// 
			// frmShowWffs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(576, 277);
			this.Controls.Add(this.chkEditState);
			this.Controls.Add(this.btnCallIco);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.txt);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmShowWffs";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "公式[ROUND()-四舍五入] [ INT()-取整]";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmShowWffs_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both values are stored before closing so the caller can read them after the dialog
		/// returns.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			if(chkEditState.Checked)
				m_EditState = 1;
			else
				m_EditState = 0;
			Wffs = txt.Text;
			Close();
		}
		private int m_EditState = 0;

		private void frmShowWffs_Load(object sender, System.EventArgs e)
		{
			
			// The browser takes exactly the rectangle of txt and stays hidden, so the form first
			// looks like a plain text editor.
			this.Controls.Add(m_WebBrow); 
			m_WebBrow.Left=0; 
			m_WebBrow.Top=0; 
			m_WebBrow.Height=txt.Height; 
			m_WebBrow.Width=txt.Width; 
			m_WebBrow.Visible=false ; 
			m_WebBrow.Anchor= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |AnchorStyles.Right;
			txt.Text = m_wffs;
			m_EditState = 0;
			// The pick-image and remove-image buttons appear only while the image pane is open;
			// ShowOrHideIcoView switches them.
			btnCallIco.Visible = false;

			LoadIco();
			// At this point the browser is hidden, so the toggle always opens the pane when an
			// image is already set.
			if(m_WithIco != "")
			{
				ShowOrHideIcoView();
			}
		}

		/// <summary>
		/// First navigates to a fixed default image, then, if WithIco names a file that exists in
		/// the image folder, navigates to that file instead; a missing file leaves the default
		/// shown. Navigate's optional arguments are passed by ref as objects: 0 for the flags,
		/// empty strings for the rest.
		/// </summary>
		private void LoadIco()
		{
			object nul = 0;
			string str ="";
			object objNull = str;
			m_WebBrow.Navigate(Project.clsPub.Path   +   @"System\Help\Ico\空.gif",ref nul, ref objNull, ref objNull, ref objNull) ; 
			if(m_WithIco != "")
			{
				if(System.IO.File.Exists(Project.clsPub.Path + @"System\Help\Ico\" + m_WithIco))
				{
					m_WebBrow.Navigate(Project.clsPub.Path   +   @"System\Help\Ico\" + m_WithIco,ref nul, ref objNull, ref objNull, ref objNull) ; 
				}
			}

		}

		private void P_Help_Click(object sender, System.EventArgs e)
		{	
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			ShowOrHideIcoView();
		}

		/// <summary>
		/// Opening shrinks txt to 60 px and places the browser just below it, with a height of the
		/// form height minus that minus 70 for the button row; for a form 300 px high the browser
		/// gets 170 px. Dropping Bottom from txt's anchor keeps it 60 px tall on resize, so the
		/// browser takes the growth. Closing gives txt the full height again.
		/// </summary>
		private void ShowOrHideIcoView()
		{
			if (!m_WebBrow.Visible)
			{
				txt.Height = 60;
				m_WebBrow.Visible=true;
				m_WebBrow.Top = txt.Top + txt.Height;
				m_WebBrow.Height = this.Height -txt.Height -70;
				btnCallIco.Visible = true;
				btnDel.Visible = true;
				txt.Anchor = AnchorStyles.Top  | AnchorStyles.Left |AnchorStyles.Right;
			}
			else
			{
				m_WebBrow.Visible=false;
				txt.Height = this.Height - 70;
				btnCallIco.Visible = false;
				btnDel.Visible = false;
				txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |AnchorStyles.Right;
			}
		}

		/// <summary>
		/// Only the file name is kept, so LoadIco looks for it in the image folder; a file chosen
		/// elsewhere shows the default image.
		/// </summary>
		private void btnCallIco_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			openFileDialog1.FileName=Project.clsPub.Path + @"System\Help\Ico\*.*";
			openFileDialog1.Filter = "图象文件(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
			System.Windows.Forms.DialogResult r = openFileDialog1.ShowDialog();		
			if( r == System.Windows.Forms.DialogResult.OK)
			{
				string filename = System.IO.Path.GetFileName(openFileDialog1.FileName);
				m_WithIco = filename;
				LoadIco();
			}
		}

		/// <summary>
		/// With WithIco empty, LoadIco shows only the default image, and the caller reads back an
		/// empty WithIco.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			m_WithIco = "";
			LoadIco();
		}

	}

	public class frmSetupCalcResult : System.Windows.Forms.Form
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;

		/// <summary>
		/// Items separated by '|', each "name,flag,flag", where a flag of 1 shows √ and anything
		/// else shows ×.
		/// </summary>
		string m_DefineStr = "";
		/// <summary>
		/// Lists only items whose flags are not both 1, each written as the name followed directly
		/// by its two marks.
		/// </summary>
		string m_DefineSM = "";

		public string DefineStr
		{
			get{return m_DefineStr;}
		}
		public string DefineSM
		{
			get{return m_DefineSM;}
		}

		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public frmSetupCalcResult(string p_DefineStr)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			m_DefineStr = p_DefineStr;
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.SuspendLayout();
			// 
			// m_f
			// 
			this.m_f.AllowEditing = false;
			this.m_f.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_f.BackColor = System.Drawing.Color.White;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Flat;
			this.m_f.ColumnInfo = "10,1,0,0,0,90,Columns:2{Caption:\"名称\";}\t";
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.Rows.MinSize = 20;
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
			this.m_f.Size = new System.Drawing.Size(424, 232);
			this.m_f.TabIndex = 17;
			this.m_f.DoubleClick += new System.EventHandler(this.m_f_DoubleClick);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(232, 240);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 24);
			this.btnSure.TabIndex = 18;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(312, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "取消";
			// 
			// frmSetupCalcResult
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(426, 287);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.m_f);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupCalcResult";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "计算内容设置";
			this.Load += new System.EventHandler(this.frmSetupCalcResult_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSetupCalcResult_Load(object sender, System.EventArgs e)
		{
			// An empty definition still yields one empty item, so the grid gets one row with a
			// blank name and two √ marks.
			string[] strs = m_DefineStr.Split('|');
			m_f.Rows.Count = 1;
			m_f.Cols.Count = 4;
			m_f.Cols[0].Width=30;
			m_f.Cols[1].Width=190;
			m_f.Cols[2].Width=100;
			m_f.Cols[3].Width=100;

			m_f[0,1] = "计算项";
			m_f[0,2] ="是否算钢筋";
			m_f[0,3] = "是否算量";

			m_f.Cols[1].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[2].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[3].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

			m_f.Cols[1].TextAlign =  C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
			m_f.Cols[2].TextAlign =  C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[3].TextAlign =  C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

			for (int i=0;i<strs.Length ;i++)
			{
				string[] sts = strs[i].Split(',');
				m_f.Rows.Count = m_f.Rows.Count+ 1;
				m_f[m_f.Rows.Count -1,1] = sts[0];
				// Missing flags default to 1: "A" shows √ √, and "A,0" shows × then √.
				int XS=1;
				if(sts.Length >1) XS = Project.clsPub.ToInt(sts[1]);
				if(XS == 1)
					m_f[m_f.Rows.Count -1,2] = "√";
				else
					m_f[m_f.Rows.Count -1,2] = "×";

				XS=1;
				if(sts.Length >2) XS = Project.clsPub.ToInt(sts[2]);
				if(XS == 1)
					m_f[m_f.Rows.Count -1,3] = "√";
				else
					m_f[m_f.Rows.Count -1,3] = "×";
			}

		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			string ps = "";
			string ps2 = "";
			// Row 0 is the header. Rows "A √ √" and "B × √" give DefineStr "A,1,1|B,0,1" and
			// DefineSM "B×√".
			for(int i=1;i<m_f.Rows.Count;i++)
			{
				string aa = Project.clsPub.GetStringByObject(m_f[i,1]);
				string bb =Project.clsPub.GetStringByObject(m_f[i,2]);
				string cc = Project.clsPub.GetStringByObject(m_f[i,3]);
				int XS = 0;
				int XS2= 0;
				if(bb == "√")XS = 1;
				if(cc == "√")XS2 = 1;
				if(ps == "")
					ps =  aa + "," + XS.ToString() + "," + XS2.ToString();
				else
					ps = ps + "|" + aa + "," + XS.ToString() + "," + XS2.ToString();

				if(!(XS ==1 && XS2 ==1))
				{
					if(ps2 =="")
						ps2 = aa + bb + cc;
					else
						ps2 = ps2 + "|" + aa + bb + cc ;
				}
			}
			m_DefineStr = ps;
			m_DefineSM = ps2;
		}

		private void m_f_DoubleClick(object sender, System.EventArgs e)
		{
			// Only the two flag columns of data rows toggle; any value other than √ becomes √.
			if(m_f.Col <=1 || m_f.Row <=0)return;
			string  bb =Project.clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col]);
			if (bb == "√")
				m_f[m_f.Row,m_f.Col] = "×";
			else
				m_f[m_f.Row,m_f.Col] = "√";
		}
	}
}
