/*
 * Implements a fixed-size setup dialog around three editor user controls whose fields are public,
 * so the opener can reach them. The designer code places the editors directly on the form. The
 * Load handler then builds a Crownwood Magic TabControl at run time and moves each editor into its
 * own page: project info, floors, then parameters. The OK and Cancel buttons set the dialog
 * result, and Escape closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Project;
using PE.Config;

namespace PE.Work
{
	/// <summary>
	/// frmWorkSetup 工程设置
	/// </summary>
	public class frmWorkSetup : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// These editors are public so the code that opens the dialog can read and fill them.
		/// </summary>
		public PE.UserControl.ctlWorkParaEditor ctlWorkParaEditor;
		public PE.UserControl.ctlWorkInfoEditor ctlWorkInfoEditor;
		public PE.UserControl.ctlFloorEditor ctlFloorEditor;
		private Crownwood.Magic.Controls.TabControl tabKind;
		private Crownwood.Magic.Controls.TabPage tabKind_WorkInfo;
		private Crownwood.Magic.Controls.TabPage tabKind_Floor;
		private Crownwood.Magic.Controls.TabPage tabKind_Para;
		private System.Windows.Forms.GroupBox grp;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The tab pages do not exist yet at this point; they are created in the Load handler.
		/// </summary>
		public frmWorkSetup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose, not during
			// finalization.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkSetup));
			this.ctlWorkParaEditor = new PE.UserControl.ctlWorkParaEditor();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ctlWorkInfoEditor = new PE.UserControl.ctlWorkInfoEditor();
			this.ctlFloorEditor = new PE.UserControl.ctlFloorEditor();
			this.grp = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// ctlWorkParaEditor
			// 
			this.ctlWorkParaEditor.CircsKind = "室内正常环境";
			this.ctlWorkParaEditor.Location = new System.Drawing.Point(8, 8);
			this.ctlWorkParaEditor.Name = "ctlWorkParaEditor";
			this.ctlWorkParaEditor.Size = new System.Drawing.Size(528, 248);
			this.ctlWorkParaEditor.TabIndex = 0;
			this.ctlWorkParaEditor.Work = null;
			this.ctlWorkParaEditor.Load += new System.EventHandler(this.ctlWorkParaEditor_Load);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(360, 288);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(72, 22);
			this.btnSure.TabIndex = 1;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(440, 288);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 22);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			// 
			// ctlWorkInfoEditor
			// 
			this.ctlWorkInfoEditor.Location = new System.Drawing.Point(40, 8);
			this.ctlWorkInfoEditor.Name = "ctlWorkInfoEditor";
			this.ctlWorkInfoEditor.Size = new System.Drawing.Size(520, 256);
			this.ctlWorkInfoEditor.TabIndex = 3;
			// 
			// ctlFloorEditor
			// 
			this.ctlFloorEditor.Location = new System.Drawing.Point(8, 0);
			this.ctlFloorEditor.Name = "ctlFloorEditor";
			this.ctlFloorEditor.Size = new System.Drawing.Size(472, 248);
			this.ctlFloorEditor.TabIndex = 4;
			// 
			// grp
			// 
			this.grp.Location = new System.Drawing.Point(0, 272);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(576, 8);
			this.grp.TabIndex = 5;
			this.grp.TabStop = false;
			// 
			// frmWorkSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(538, 319);
			this.Controls.Add(this.ctlWorkParaEditor);
			this.Controls.Add(this.ctlWorkInfoEditor);
			this.Controls.Add(this.grp);
			this.Controls.Add(this.ctlFloorEditor);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "工程设置";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWorkSetup_KeyDown);
			this.Load += new System.EventHandler(this.frmWorkParaEditor_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void frmWorkParaEditor_Load(object sender, System.EventArgs e)
		{
			// The tab control and its pages are created at run time rather than in the designer,
			// so they exist only after Load has run.
			tabKind = new Crownwood.Magic.Controls.TabControl();
			tabKind_WorkInfo = new Crownwood.Magic.Controls.TabPage();
			tabKind_Floor = new Crownwood.Magic.Controls.TabPage();
			tabKind_Para = new Crownwood.Magic.Controls.TabPage();

			tabKind.SuspendLayout();
			//
            //tabKind
            //
			tabKind.IDEPixelArea = true;
			tabKind.Location = new System.Drawing.Point(0, 0);
			tabKind.Width=this.Width;
			// This leaves room for the buttons below the tabs. For example, a form 350 pixels tall
			// gives 350 − 22 − 10 = 318.
			tabKind.Height=this.Height-btnSure.Height-10;
			tabKind.Name = "tabKind";
			tabKind.PositionTop = true;
			tabKind.SelectedIndex = 0;
			tabKind.SelectedTab = tabKind_WorkInfo;
			tabKind.TabIndex = 0;
			// Page order here sets tab order: project info first, then floors, then parameters.
			tabKind.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {tabKind_WorkInfo, tabKind_Floor , tabKind_Para});
			
			//
			//tabKind_WorkInfo
			//
			tabKind_WorkInfo.Location = new System.Drawing.Point(0, 25);
			tabKind_WorkInfo.Name = "tabKind_WorkInfo";
			// Each page is sized to the whole tab control rather than to its editor.
			tabKind_WorkInfo.Size = new System.Drawing.Size(tabKind.Width, tabKind.Height);
			tabKind_WorkInfo.TabIndex = 1;
			tabKind_WorkInfo.Title = "工程信息";
			// A control has one parent, so adding the editor to the page takes it off the form.
			tabKind_WorkInfo.Controls.Add(this.ctlWorkInfoEditor);
			// The editor is reset to the page's corner because the designer placed it at an offset
			// on the form.
			this.ctlWorkInfoEditor.Location = new System.Drawing.Point(0, 0);
			//
			//tabKind_Floor
			//
			tabKind_Floor.Location = new System.Drawing.Point(0, 25);
			tabKind_Floor.Name = "tabKind_Floor";
			tabKind_Floor.Selected = false;
			tabKind_Floor.Size = new System.Drawing.Size(tabKind.Width, tabKind.Height);
			tabKind_Floor.TabIndex = 2;
			tabKind_Floor.Title = "楼层信息";
			tabKind_Floor.Controls.Add(this.ctlFloorEditor);
			this.ctlFloorEditor.Location = new System.Drawing.Point(0, 0);

			//
			//tabKind_Para
			//
			tabKind_Para.Location = new System.Drawing.Point(0, 25);
			tabKind_Para.Name = "tabKind_Para";
			tabKind_Para.Selected = false;
			tabKind_Para.Size = new System.Drawing.Size(tabKind.Width, tabKind.Height);
			tabKind_Para.TabIndex = 3;
			tabKind_Para.Title = "参数设定";
			tabKind_Para.Controls.Add(this.ctlWorkParaEditor);
			this.ctlWorkParaEditor.Location = new System.Drawing.Point(0, 0);
			
			tabKind.ResumeLayout(false);
			// The tab control joins the form only after all three pages are filled.
			Controls.Add(this.tabKind);



		}

		private void frmWorkSetup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape reaches this handler even when an editor has focus.
			// Closing a modal dialog this way reports Cancel.
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
				this.Close();
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
		}

		private void ctlWorkParaEditor_Load(object sender, System.EventArgs e)
		{
			
		}
	}
}
