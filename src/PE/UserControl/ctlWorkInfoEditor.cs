/*
 * Edits a project's basic information in text boxes and combo boxes, and converts it to and from a
 * PE.Work.clsWorkInfo. The constructor builds the controls, then fills the enum-backed combos and
 * the defaults. Selecting the first drawing-set entry during that setup fires
 * cmbStandard_SelectedIndexChanged, which is what fills the environment-kind combo. LoadWorkInfo
 * copies an info object into the controls, GetWorkInfo builds a new one from their Text values,
 * and EnterInfo checks that the save name is filled. KeyDown handlers move focus on Enter through
 * a fixed chain of fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using PE;
using PE.Config;
using PE.From;

namespace PE.UserControl
{
	/// <summary>
	/// ctlWorkInfoEditor 的摘要说明。
	/// </summary>
	public class ctlWorkInfoEditor : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grp;
		public System.Windows.Forms.TextBox txtWorkUnit;
		public System.Windows.Forms.TextBox txtEditUnit;
		public System.Windows.Forms.TextBox txtDesignUnit;
		public System.Windows.Forms.TextBox txtWorkName;
		public System.Windows.Forms.TextBox txtWorkCode;
		private System.Windows.Forms.Label lblEditUnit;
		private System.Windows.Forms.Label lblWorkUnit;
		private System.Windows.Forms.Label lblDesignUnit;
		private System.Windows.Forms.Label lblWorkName;
		private System.Windows.Forms.Label lblWorkCode;
		public System.Windows.Forms.ComboBox cmbStandard;
		public System.Windows.Forms.ComboBox cmbCircsKind;
		private System.Windows.Forms.Label lblCircsKind;
		public System.Windows.Forms.TextBox txtArea;
		public System.Windows.Forms.ComboBox cmbJRate;
		public System.Windows.Forms.ComboBox cmbStruct;
		public System.Windows.Forms.TextBox txtCheckMan;
		public System.Windows.Forms.TextBox txtEditMan;
		public System.Windows.Forms.TextBox txtEditDate;
		private System.Windows.Forms.Label lblStandard;
		private System.Windows.Forms.Label lblEditDate;
		private System.Windows.Forms.Label lblCheckMan;
		private System.Windows.Forms.Label lblEditMan;
		private System.Windows.Forms.Label lblArea;
		private System.Windows.Forms.Label lblFixLen;
		private System.Windows.Forms.Label lblJRate;
		private System.Windows.Forms.Label lblStruct;
		public System.Windows.Forms.ComboBox cmbWaste;
		private System.Windows.Forms.Button btnView;

		/// <summary>
		/// Builds a new clsWorkInfo on every read, so edits to the returned object do not reach the
		/// controls. Combo values are read as displayed text, which for the enum-filled combos is
		/// the enum member name.
		/// </summary>
		public PE.Work.clsWorkInfo GetWorkInfo
		{
			get
			{
				PE.Work.clsWorkInfo info = new PE.Work.clsWorkInfo();
				info.Code        = txtWorkCode.Text;       
				info.WorkName    = txtWorkName.Text;       
				info.DesignUnit  = txtDesignUnit.Text; 
				info.EditUnit    = txtEditUnit.Text;   
				info.WorkUnit    = txtWorkUnit.Text;   
				info.EditMan     = txtEditMan.Text;    
				info.CheckMan    = txtCheckMan.Text;   
				info.EditDate    = txtEditDate.Text;   
				info.Struct      = cmbStruct.Text;     
				info.Area        = txtArea.Text;       
				info.JRate       = cmbJRate.Text;      
				info.CircsKind   = cmbCircsKind.Text;  
				info.Standard    = cmbStandard.Text;   
				info.Waste       = cmbWaste.Text;      
				return info;
			}
		}

		private System.ComponentModel.Container components = null;

		public ctlWorkInfoEditor()
		{
			InitializeComponent();
			// Must run after InitializeComponent: it fills combos created there and depends on the
			// cmbStandard handler already being attached.
			InitControl();
		}

	

		/// <summary>
		/// 编辑工程基本信息
		/// </summary>
		public void LoadWorkInfo(PE.Work.clsWorkInfo p_workInfo)
		{
			txtWorkCode.Text   = p_workInfo.Code  ;       
			txtWorkName.Text  = p_workInfo.WorkName   ;       
			txtDesignUnit.Text = p_workInfo.DesignUnit;
			txtEditUnit.Text  = p_workInfo.EditUnit  ;    
			txtWorkUnit.Text  = p_workInfo.WorkUnit  ;    
			txtEditMan.Text   = p_workInfo.EditMan   ;    
			txtCheckMan.Text  = p_workInfo.CheckMan  ;    
			txtEditDate.Text  = p_workInfo.EditDate  ;    
			cmbStruct.Text     = p_workInfo.Struct      ;
			txtArea.Text      = p_workInfo.Area        ;
			cmbJRate.Text      = p_workInfo.JRate       ;
			// cmbStandard must be set before cmbCircsKind. A change of standard clears and refills
			// cmbCircsKind and selects its first entry, which would overwrite a kind assigned
			// earlier. On these DropDownList combos, setting Text selects the item with matching
			// text.
			cmbStandard.Text   = p_workInfo.Standard    ;   
			cmbCircsKind.Text  = p_workInfo.CircsKind   ;  
			cmbWaste.Text      = p_workInfo.Waste       ;   
		}

		public void SetWorkCode(string p_code)
		{
			txtWorkCode.Text = p_code;
		}

		/// <summary>
		/// Returns the save name exactly as typed, without the empty check that EnterInfo applies.
		/// </summary>
		public string GetWrokCode()
		{
			return txtWorkCode.Text;
		}

		/// <summary>
		/// Each enum-backed combo receives the boxed enum values, so it lists their names and
		/// starts on the first value.
		/// </summary>
		private void InitControl()
		{
			//抗震等级
			Array theColor = Enum.GetValues( typeof( Project.enumJRate )); 
			for(int i = 0; i < theColor.Length; i++) 
			{ 
				this.cmbJRate.Items.Add(theColor.GetValue(i));       
			} 
			cmbJRate.SelectedIndex = 0;
			//结构类型
			theColor = Enum.GetValues( typeof( Project.enumStruct )); 
			for(int i = 0; i < theColor.Length; i++) 
			{ 
				this.cmbStruct.Items.Add(theColor.GetValue(i));       
			} 
			cmbStruct.SelectedIndex = 0;

			//图集（规范）选择
			theColor = Enum.GetValues( typeof( Project.enumStandard )); 
			for(int i = 0; i < theColor.Length; i++) 
			{ 
				this.cmbStandard.Items.Add(theColor.GetValue(i));       
			} 
			// Setting this index fires cmbStandard_SelectedIndexChanged, which fills cmbCircsKind
			// for the first time.
			cmbStandard.SelectedIndex = 0;
			//写默认值 (the save name is a file name, so the date keeps no '/')
			txtWorkCode.Text = System.DateTime.Now.ToShortDateString().Replace('/', '-') ;
			// Unlike the save name, the edit date keeps the culture's own short-date separators.
			txtEditDate.Text = System.DateTime.Now.ToShortDateString() ;
			
            // Edit unit and editor default to the values from a new clsSystemSetup; LoadWorkInfo
            // replaces them when an existing project is shown.
            PE.Sys.clsSystemSetup theSystemSetup = new PE.Sys.clsSystemSetup();
			txtEditUnit.Text = theSystemSetup.EditUnitName;
			txtEditMan.Text  = theSystemSetup.UserName;

			PE.Config.clsWaste theWaste = new clsWaste();

			string nameStr = theWaste.ToString();

			// The waste options arrive as one '|'-separated string. Split returns at least one
			// entry, so selecting index 0 below stays in range.
			string[] theName = nameStr.Split('|');
			for( int i=0; i< theName.Length; i++)
			{
				cmbWaste.Items.Add(theName[i]);
			}
			cmbWaste.SelectedIndex = 0;

		}



		/// <summary>
		/// 录入信息正确性判断
		/// </summary>
		public bool EnterInfo()
		{
			// Only the save name is required; every other field may be left empty. On failure the
			// user is warned and focus returns to the save-name box.
			if( txtWorkCode.Text == "" )
			{
				Project.clsPub.ShowWarning("工程编号不能为空值!");
				txtWorkCode.Focus();
				return false;
			}
            return true;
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

		#region 组建生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlWorkInfoEditor));
			this.grp = new System.Windows.Forms.GroupBox();
			this.cmbWaste = new System.Windows.Forms.ComboBox();
			this.txtWorkUnit = new System.Windows.Forms.TextBox();
			this.txtEditUnit = new System.Windows.Forms.TextBox();
			this.txtDesignUnit = new System.Windows.Forms.TextBox();
			this.txtWorkName = new System.Windows.Forms.TextBox();
			this.txtWorkCode = new System.Windows.Forms.TextBox();
			this.lblEditUnit = new System.Windows.Forms.Label();
			this.lblWorkUnit = new System.Windows.Forms.Label();
			this.lblDesignUnit = new System.Windows.Forms.Label();
			this.lblWorkName = new System.Windows.Forms.Label();
			this.lblWorkCode = new System.Windows.Forms.Label();
			this.cmbStandard = new System.Windows.Forms.ComboBox();
			this.cmbCircsKind = new System.Windows.Forms.ComboBox();
			this.lblCircsKind = new System.Windows.Forms.Label();
			this.txtArea = new System.Windows.Forms.TextBox();
			this.cmbJRate = new System.Windows.Forms.ComboBox();
			this.cmbStruct = new System.Windows.Forms.ComboBox();
			this.txtCheckMan = new System.Windows.Forms.TextBox();
			this.txtEditMan = new System.Windows.Forms.TextBox();
			this.txtEditDate = new System.Windows.Forms.TextBox();
			this.lblStandard = new System.Windows.Forms.Label();
			this.lblEditDate = new System.Windows.Forms.Label();
			this.lblCheckMan = new System.Windows.Forms.Label();
			this.lblEditMan = new System.Windows.Forms.Label();
			this.lblArea = new System.Windows.Forms.Label();
			this.lblFixLen = new System.Windows.Forms.Label();
			this.lblJRate = new System.Windows.Forms.Label();
			this.lblStruct = new System.Windows.Forms.Label();
			this.btnView = new System.Windows.Forms.Button();
			this.grp.SuspendLayout();
			this.SuspendLayout();
			// 
			// grp
			// 
			this.grp.Controls.Add(this.btnView);
			this.grp.Controls.Add(this.cmbWaste);
			this.grp.Controls.Add(this.txtWorkUnit);
			this.grp.Controls.Add(this.txtEditUnit);
			this.grp.Controls.Add(this.txtDesignUnit);
			this.grp.Controls.Add(this.txtWorkName);
			this.grp.Controls.Add(this.txtWorkCode);
			this.grp.Controls.Add(this.lblEditUnit);
			this.grp.Controls.Add(this.lblWorkUnit);
			this.grp.Controls.Add(this.lblDesignUnit);
			this.grp.Controls.Add(this.lblWorkName);
			this.grp.Controls.Add(this.lblWorkCode);
			this.grp.Controls.Add(this.cmbStandard);
			this.grp.Controls.Add(this.cmbCircsKind);
			this.grp.Controls.Add(this.lblCircsKind);
			this.grp.Controls.Add(this.txtArea);
			this.grp.Controls.Add(this.cmbJRate);
			this.grp.Controls.Add(this.cmbStruct);
			this.grp.Controls.Add(this.txtCheckMan);
			this.grp.Controls.Add(this.txtEditMan);
			this.grp.Controls.Add(this.txtEditDate);
			this.grp.Controls.Add(this.lblStandard);
			this.grp.Controls.Add(this.lblEditDate);
			this.grp.Controls.Add(this.lblCheckMan);
			this.grp.Controls.Add(this.lblEditMan);
			this.grp.Controls.Add(this.lblArea);
			this.grp.Controls.Add(this.lblFixLen);
			this.grp.Controls.Add(this.lblJRate);
			this.grp.Controls.Add(this.lblStruct);
			this.grp.Location = new System.Drawing.Point(8, 8);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(512, 232);
			this.grp.TabIndex = 71;
			this.grp.TabStop = false;
			this.grp.Enter += new System.EventHandler(this.grp_Enter);
			// 
			// cmbWaste
			// 
			this.cmbWaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWaste.Location = new System.Drawing.Point(408, 176);
			this.cmbWaste.Name = "cmbWaste";
			this.cmbWaste.Size = new System.Drawing.Size(96, 20);
			this.cmbWaste.TabIndex = 31;
			this.cmbWaste.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbWaste_KeyDown);
			// 
			// txtWorkUnit
			// 
			this.txtWorkUnit.Location = new System.Drawing.Point(72, 112);
			this.txtWorkUnit.Name = "txtWorkUnit";
			this.txtWorkUnit.Size = new System.Drawing.Size(432, 21);
			this.txtWorkUnit.TabIndex = 5;
			this.txtWorkUnit.Text = "";
			this.txtWorkUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWorkUnit_KeyDown);
			// 
			// txtEditUnit
			// 
			this.txtEditUnit.Location = new System.Drawing.Point(72, 88);
			this.txtEditUnit.Name = "txtEditUnit";
			this.txtEditUnit.Size = new System.Drawing.Size(432, 21);
			this.txtEditUnit.TabIndex = 4;
			this.txtEditUnit.Text = "";
			this.txtEditUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditUnit_KeyDown);
			// 
			// txtDesignUnit
			// 
			this.txtDesignUnit.Location = new System.Drawing.Point(72, 64);
			this.txtDesignUnit.Name = "txtDesignUnit";
			this.txtDesignUnit.Size = new System.Drawing.Size(432, 21);
			this.txtDesignUnit.TabIndex = 3;
			this.txtDesignUnit.Text = "";
			this.txtDesignUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesignUnit_KeyDown);
			// 
			// txtWorkName
			// 
			this.txtWorkName.Location = new System.Drawing.Point(72, 40);
			this.txtWorkName.Name = "txtWorkName";
			this.txtWorkName.Size = new System.Drawing.Size(432, 21);
			this.txtWorkName.TabIndex = 2;
			this.txtWorkName.Text = "";
			this.txtWorkName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWorkName_KeyDown);
			// 
			// txtWorkCode
			// 
			this.txtWorkCode.Location = new System.Drawing.Point(72, 16);
			this.txtWorkCode.Name = "txtWorkCode";
			this.txtWorkCode.Size = new System.Drawing.Size(432, 21);
			this.txtWorkCode.TabIndex = 1;
			this.txtWorkCode.Text = "";
			this.txtWorkCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWorkCode_KeyDown);
			// 
			// lblEditUnit
			// 
			this.lblEditUnit.AutoSize = true;
			this.lblEditUnit.Location = new System.Drawing.Point(8, 91);
			this.lblEditUnit.Name = "lblEditUnit";
			this.lblEditUnit.Size = new System.Drawing.Size(66, 17);
			this.lblEditUnit.TabIndex = 20;
			this.lblEditUnit.Text = "编制单位：";
			this.lblEditUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWorkUnit
			// 
			this.lblWorkUnit.AutoSize = true;
			this.lblWorkUnit.Location = new System.Drawing.Point(8, 115);
			this.lblWorkUnit.Name = "lblWorkUnit";
			this.lblWorkUnit.Size = new System.Drawing.Size(66, 17);
			this.lblWorkUnit.TabIndex = 21;
			this.lblWorkUnit.Text = "施工单位：";
			this.lblWorkUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDesignUnit
			// 
			this.lblDesignUnit.AutoSize = true;
			this.lblDesignUnit.Location = new System.Drawing.Point(8, 67);
			this.lblDesignUnit.Name = "lblDesignUnit";
			this.lblDesignUnit.Size = new System.Drawing.Size(66, 17);
			this.lblDesignUnit.TabIndex = 19;
			this.lblDesignUnit.Text = "设计单位：";
			this.lblDesignUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWorkName
			// 
			this.lblWorkName.AutoSize = true;
			this.lblWorkName.Location = new System.Drawing.Point(8, 43);
			this.lblWorkName.Name = "lblWorkName";
			this.lblWorkName.Size = new System.Drawing.Size(66, 17);
			this.lblWorkName.TabIndex = 18;
			this.lblWorkName.Text = "工程名称：";
			this.lblWorkName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWorkCode
			// 
			this.lblWorkCode.AutoSize = true;
			this.lblWorkCode.ForeColor = System.Drawing.Color.Red;
			this.lblWorkCode.Location = new System.Drawing.Point(8, 19);
			this.lblWorkCode.Name = "lblWorkCode";
			this.lblWorkCode.Size = new System.Drawing.Size(66, 17);
			this.lblWorkCode.TabIndex = 17;
			this.lblWorkCode.Text = "存盘名称：";
			this.lblWorkCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbStandard
			// 
			this.cmbStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStandard.Location = new System.Drawing.Point(408, 200);
			this.cmbStandard.Name = "cmbStandard";
			this.cmbStandard.Size = new System.Drawing.Size(96, 20);
			this.cmbStandard.TabIndex = 14;
			this.cmbStandard.SelectedIndexChanged += new System.EventHandler(this.cmbStandard_SelectedIndexChanged);
			// 
			// cmbCircsKind
			// 
			this.cmbCircsKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCircsKind.DropDownWidth = 130;
			this.cmbCircsKind.Location = new System.Drawing.Point(240, 200);
			this.cmbCircsKind.Name = "cmbCircsKind";
			this.cmbCircsKind.Size = new System.Drawing.Size(96, 20);
			this.cmbCircsKind.TabIndex = 13;
			this.cmbCircsKind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbCircsKind_KeyDown);
			// 
			// lblCircsKind
			// 
			this.lblCircsKind.AutoSize = true;
			this.lblCircsKind.Location = new System.Drawing.Point(176, 203);
			this.lblCircsKind.Name = "lblCircsKind";
			this.lblCircsKind.Size = new System.Drawing.Size(66, 17);
			this.lblCircsKind.TabIndex = 29;
			this.lblCircsKind.Text = "环境类型：";
			this.lblCircsKind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtArea
			// 
			this.txtArea.Location = new System.Drawing.Point(240, 176);
			this.txtArea.Name = "txtArea";
			this.txtArea.Size = new System.Drawing.Size(96, 21);
			this.txtArea.TabIndex = 10;
			this.txtArea.Text = "";
			this.txtArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);
			this.txtArea.TextChanged += new System.EventHandler(this.txtArea_TextChanged);
			// 
			// cmbJRate
			// 
			this.cmbJRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJRate.Location = new System.Drawing.Point(72, 200);
			this.cmbJRate.Name = "cmbJRate";
			this.cmbJRate.Size = new System.Drawing.Size(83, 20);
			this.cmbJRate.TabIndex = 12;
			this.cmbJRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbJRate_KeyDown);
			// 
			// cmbStruct
			// 
			this.cmbStruct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStruct.Location = new System.Drawing.Point(72, 176);
			this.cmbStruct.Name = "cmbStruct";
			this.cmbStruct.Size = new System.Drawing.Size(98, 20);
			this.cmbStruct.TabIndex = 9;
			this.cmbStruct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbStruct_KeyDown);
			// 
			// txtCheckMan
			// 
			this.txtCheckMan.Location = new System.Drawing.Point(240, 152);
			this.txtCheckMan.Name = "txtCheckMan";
			this.txtCheckMan.Size = new System.Drawing.Size(96, 21);
			this.txtCheckMan.TabIndex = 7;
			this.txtCheckMan.Text = "";
			this.txtCheckMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCheckMan_KeyDown);
			// 
			// txtEditMan
			// 
			this.txtEditMan.Location = new System.Drawing.Point(72, 152);
			this.txtEditMan.Name = "txtEditMan";
			this.txtEditMan.Size = new System.Drawing.Size(98, 21);
			this.txtEditMan.TabIndex = 6;
			this.txtEditMan.Text = "";
			this.txtEditMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditMan_KeyDown);
			// 
			// txtEditDate
			// 
			this.txtEditDate.Location = new System.Drawing.Point(408, 152);
			this.txtEditDate.Name = "txtEditDate";
			this.txtEditDate.Size = new System.Drawing.Size(96, 21);
			this.txtEditDate.TabIndex = 8;
			this.txtEditDate.Text = "";
			this.txtEditDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditDate_KeyDown);
			// 
			// lblStandard
			// 
			this.lblStandard.AutoSize = true;
			this.lblStandard.Location = new System.Drawing.Point(344, 203);
			this.lblStandard.Name = "lblStandard";
			this.lblStandard.Size = new System.Drawing.Size(66, 17);
			this.lblStandard.TabIndex = 30;
			this.lblStandard.Text = "采用图集：";
			this.lblStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEditDate
			// 
			this.lblEditDate.AutoSize = true;
			this.lblEditDate.Location = new System.Drawing.Point(344, 155);
			this.lblEditDate.Name = "lblEditDate";
			this.lblEditDate.Size = new System.Drawing.Size(66, 17);
			this.lblEditDate.TabIndex = 24;
			this.lblEditDate.Text = "编制日期：";
			this.lblEditDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCheckMan
			// 
			this.lblCheckMan.AutoSize = true;
			this.lblCheckMan.Location = new System.Drawing.Point(176, 155);
			this.lblCheckMan.Name = "lblCheckMan";
			this.lblCheckMan.Size = new System.Drawing.Size(66, 17);
			this.lblCheckMan.TabIndex = 23;
			this.lblCheckMan.Text = "审 核 人：";
			this.lblCheckMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEditMan
			// 
			this.lblEditMan.AutoSize = true;
			this.lblEditMan.Location = new System.Drawing.Point(8, 155);
			this.lblEditMan.Name = "lblEditMan";
			this.lblEditMan.Size = new System.Drawing.Size(66, 17);
			this.lblEditMan.TabIndex = 22;
			this.lblEditMan.Text = "编 制 人：";
			this.lblEditMan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblArea
			// 
			this.lblArea.AutoSize = true;
			this.lblArea.Location = new System.Drawing.Point(176, 179);
			this.lblArea.Name = "lblArea";
			this.lblArea.Size = new System.Drawing.Size(66, 17);
			this.lblArea.TabIndex = 26;
			this.lblArea.Text = "建筑面积：";
			this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFixLen
			// 
			this.lblFixLen.AutoSize = true;
			this.lblFixLen.Location = new System.Drawing.Point(344, 179);
			this.lblFixLen.Name = "lblFixLen";
			this.lblFixLen.Size = new System.Drawing.Size(66, 17);
			this.lblFixLen.TabIndex = 27;
			this.lblFixLen.Text = "钢筋损耗：";
			this.lblFixLen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblJRate
			// 
			this.lblJRate.AutoSize = true;
			this.lblJRate.Location = new System.Drawing.Point(8, 203);
			this.lblJRate.Name = "lblJRate";
			this.lblJRate.Size = new System.Drawing.Size(66, 17);
			this.lblJRate.TabIndex = 28;
			this.lblJRate.Text = "抗震等级：";
			this.lblJRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblStruct
			// 
			this.lblStruct.AutoSize = true;
			this.lblStruct.Location = new System.Drawing.Point(8, 179);
			this.lblStruct.Name = "lblStruct";
			this.lblStruct.Size = new System.Drawing.Size(66, 17);
			this.lblStruct.TabIndex = 25;
			this.lblStruct.Text = "结构类型：";
			this.lblStruct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnView
			// 
			this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
			this.btnView.Location = new System.Drawing.Point(156, 200);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(13, 20);
			this.btnView.TabIndex = 32;
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// ctlWorkInfoEditor
			// 
			this.Controls.Add(this.grp);
			this.Name = "ctlWorkInfoEditor";
			this.Size = new System.Drawing.Size(528, 248);
			this.Load += new System.EventHandler(this.ctlWorkInfoEditor_Load);
			this.grp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void grp_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// 采用图集更改时更新环境类别
		/// </summary>
		private void cmbStandard_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing first keeps the previous standard's kinds from mixing with the new list.
			cmbCircsKind.Items.Clear();

			Array theColor;
			// The 00G101 drawing set uses the enumCircs kinds; any other choice uses enum03Circs.
			if( cmbStandard.Text == Project.enumStandard.图集00G101.ToString() )
				theColor = Enum.GetValues( typeof( Project.enumCircs )); 
			else
				theColor = Enum.GetValues( typeof( Project.enum03Circs )); 
			for(int i = 0; i < theColor.Length; i++) 
			{ 
				this.cmbCircsKind.Items.Add(theColor.GetValue(i));       
			} 
			cmbCircsKind.SelectedIndex = 0;
		}

		/// <summary>
		/// Enter moves focus along WorkCode, WorkName, DesignUnit, EditUnit, WorkUnit, EditMan,
		/// CheckMan, EditDate, Struct, Area, Waste, JRate, CircsKind, Standard. cmbStandard has no
		/// KeyDown handler, so the chain stops there.
		/// </summary>
		private void txtWorkCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtWorkName.Focus();
		}

		private void txtWorkName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtDesignUnit.Focus();		
		}

		private void txtDesignUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtEditUnit.Focus();		
		}

		private void txtEditUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtWorkUnit.Focus();			
		}

		private void txtWorkUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtEditMan.Focus();						
		}

		private void txtEditMan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtCheckMan.Focus();									
		}

		private void txtCheckMan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtEditDate.Focus();													
		}

		private void txtEditDate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				cmbStruct.Focus();															
		}

		private void cmbStruct_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				txtArea.Focus();																			
		}

		/// <summary>
		/// After the area box the chain goes right to cmbWaste on the same row, then back to
		/// cmbJRate on the row below.
		/// </summary>
		private void txtArea_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				cmbWaste.Focus();
		}


		private void cmbCircsKind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				cmbStandard.Focus();																																	
		}

		/// <summary>
		/// From the seismic grade the chain moves across the bottom row to the environment kind and
		/// then the drawing set.
		/// </summary>
		private void cmbJRate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				cmbCircsKind.Focus();																																	
		}

		private void ctlWorkInfoEditor_Load(object sender, System.EventArgs e)
		{
		
		}

		private void txtArea_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void cmbWaste_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == System.Windows.Forms.Keys.Return )
				cmbJRate.Focus();																																	
		}

		/// <summary>
		/// Shows frmView modally; the call blocks until that form closes, and nothing is read back
		/// from it.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			PE.From.frmView frmview = new frmView();
			frmview.ShowDialog();
		}
	}
}
