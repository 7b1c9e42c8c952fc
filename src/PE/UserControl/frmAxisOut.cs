/*
 * A modal dialog for the settings of a parallel axis line. The caller sets the properties before
 * showing it, and frmAxisOut_Load copies them into the controls. When OK is clicked, btnSure_Click
 * copies the controls back into the fields, and the caller reads them through the same properties.
 * Cancel skips that copy, so the fields keep the values the caller set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.UserControl
{
	/// <summary>
	/// frmAxisOut 的摘要说明。
	/// </summary>
	public class frmAxisOut : System.Windows.Forms.Form
	{
		#region "属性"
		private string m_tag="";
		private int m_size=0;
		private bool m_chkValue1=true;
		private bool m_chkValue2=true;
		private bool m_IsAidedAxis=true;
		private string m_orention="X";
		/// <summary>
		/// Hides Form.Tag with a string that holds the axis code chosen in cboCode after OK; Load
		/// does not put it back into cboCode.
		/// </summary>
		public new string Tag
		{
			get
			{
				return  m_tag;
			}
			set
			{
				m_tag=value;
			}
		}
		/// <summary>
		/// Hides Form.Size, so code that reads Size through this class gets the offset value, not
		/// the window's dimensions.
		/// </summary>
		public new int Size
		{
			get
			{
				return m_size;
			}
			set
			{
				m_size=value ;
			}
		}

		public string Orention
		{
			get
			{
				return m_orention;
			}
			set
			{
				m_orention=value;
			}
		}



		public bool ChkValue1
		{
			get
			{
				return m_chkValue1;
			}
			set
			{
				m_chkValue1=value;
			}
		}

		public bool ChkValue2
		{
			get
			{
				return m_chkValue2;
			}
			set
			{
				m_chkValue2=value;
			}
		}

		public bool IsAidedAxis
		{
			get
			{
				return m_IsAidedAxis;
			}
			set
			{
				m_IsAidedAxis=value ;
			}
		}
		#endregion
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.ComboBox cboCode;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.ComboBox cboSize;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chk1;
		private System.Windows.Forms.CheckBox chk2;
		private System.Windows.Forms.GroupBox grp;
		private System.Windows.Forms.RadioButton rdoMain;
		private System.Windows.Forms.GroupBox grpLie;
		private System.Windows.Forms.RadioButton rdoAided;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAxisOut()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl1 = new System.Windows.Forms.Label();
			this.cboCode = new System.Windows.Forms.ComboBox();
			this.lbl2 = new System.Windows.Forms.Label();
			this.cboSize = new System.Windows.Forms.ComboBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chk1 = new System.Windows.Forms.CheckBox();
			this.chk2 = new System.Windows.Forms.CheckBox();
			this.grp = new System.Windows.Forms.GroupBox();
			this.rdoMain = new System.Windows.Forms.RadioButton();
			this.rdoAided = new System.Windows.Forms.RadioButton();
			this.grpLie = new System.Windows.Forms.GroupBox();
			this.grp.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl1
			// 
			this.lbl1.Location = new System.Drawing.Point(35, 17);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(48, 16);
			this.lbl1.TabIndex = 0;
			this.lbl1.Text = "轴编号";
			// 
			// cboCode
			// 
			this.cboCode.Items.AddRange(new object[] {
														 "1/1",
														 "1/2",
														 "1/3",
														 "1/4",
														 "1/5",
														 "1/6",
														 "1/7",
														 "1/8",
														 "1/9",
														 "1/10",
														 "1/A",
														 "1/B",
														 "1/C",
														 "1/D",
														 "1/E",
														 "1/F",
														 "1/G",
														 "1/H",
														 "1/I",
														 "1/J",
														 "1/K",
														 "1/L",
														 "1/M",
														 "1/N",
														 "1/O",
														 "1/P",
														 "1/Q",
														 "1/R",
														 "1/S",
														 "1/T"});
			this.cboCode.Location = new System.Drawing.Point(75, 10);
			this.cboCode.Name = "cboCode";
			this.cboCode.Size = new System.Drawing.Size(121, 20);
			this.cboCode.TabIndex = 1;
			// 
			// lbl2
			// 
			this.lbl2.Location = new System.Drawing.Point(25, 36);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(56, 16);
			this.lbl2.TabIndex = 2;
			this.lbl2.Text = "偏移尺寸";
			// 
			// cboSize
			// 
			this.cboSize.Items.AddRange(new object[] {
														 "100",
														 "200",
														 "300",
														 "400",
														 "500",
														 "600",
														 "700",
														 "800",
														 "900",
														 "1000",
														 "1100",
														 "1200",
														 "2000"});
			this.cboSize.Location = new System.Drawing.Point(75, 33);
			this.cboSize.Name = "cboSize";
			this.cboSize.Size = new System.Drawing.Size(121, 20);
			this.cboSize.TabIndex = 3;
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(270, 82);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(88, 24);
			this.btnSure.TabIndex = 4;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(270, 114);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消";
			// 
			// chk1
			// 
			this.chk1.Location = new System.Drawing.Point(76, 102);
			this.chk1.Name = "chk1";
			this.chk1.Size = new System.Drawing.Size(120, 24);
			this.chk1.TabIndex = 6;
			this.chk1.Text = "左侧显示轴编号";
			// 
			// chk2
			// 
			this.chk2.Location = new System.Drawing.Point(76, 120);
			this.chk2.Name = "chk2";
			this.chk2.Size = new System.Drawing.Size(120, 24);
			this.chk2.TabIndex = 7;
			this.chk2.Text = "右侧显示轴编号";
			// 
			// grp
			// 
			this.grp.Controls.Add(this.rdoAided);
			this.grp.Controls.Add(this.rdoMain);
			this.grp.Location = new System.Drawing.Point(75, 57);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(121, 42);
			this.grp.TabIndex = 8;
			this.grp.TabStop = false;
			// 
			// rdoMain
			// 
			this.rdoMain.Location = new System.Drawing.Point(8, 16);
			this.rdoMain.Name = "rdoMain";
			this.rdoMain.Size = new System.Drawing.Size(48, 20);
			this.rdoMain.TabIndex = 0;
			this.rdoMain.Text = "主轴";
			// 
			// rdoAided
			// 
			this.rdoAided.Location = new System.Drawing.Point(64, 16);
			this.rdoAided.Name = "rdoAided";
			this.rdoAided.Size = new System.Drawing.Size(48, 20);
			this.rdoAided.TabIndex = 1;
			this.rdoAided.Text = "辅轴";
			// 
			// grpLie
			// 
			this.grpLie.Location = new System.Drawing.Point(236, -14);
			this.grpLie.Name = "grpLie";
			this.grpLie.Size = new System.Drawing.Size(2, 254);
			this.grpLie.TabIndex = 9;
			this.grpLie.TabStop = false;
			// 
			// frmAxisOut
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(386, 159);
			this.Controls.Add(this.grpLie);
			this.Controls.Add(this.grp);
			this.Controls.Add(this.chk2);
			this.Controls.Add(this.chk1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.cboSize);
			this.Controls.Add(this.lbl2);
			this.Controls.Add(this.cboCode);
			this.Controls.Add(this.lbl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAxisOut";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "平行轴线";
			this.Load += new System.EventHandler(this.frmAxisOut_Load);
			this.grp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			m_tag=cboCode.Text;
			// cboSize can be edited, so the text may be typed rather than picked from the list; it
			// is converted with Project.clsPub.ToInt.
			m_size=Project.clsPub .ToInt (cboSize.Text);
			m_chkValue1=chk1.Checked;
			m_chkValue2=chk2.Checked;
			// Only rdoAided is read, so IsAidedAxis is false whenever the main-axis button is
			// chosen.
			m_IsAidedAxis=rdoAided.Checked;
		}

		private void frmAxisOut_Load(object sender, System.EventArgs e)
		{
			if(m_IsAidedAxis)
			{
				rdoAided .Checked =true;
			}
			else
			{
				rdoMain .Checked =true;
			}

			// The check is exact and case-sensitive, so any value other than "X", such as "x" or
			// "Y", gets the top/bottom captions.
			if(m_orention=="X")
			{
				chk1.Text="左侧显示轴编号";
				chk2.Text="右侧显示轴编号";
			}
			else
			{
				chk1.Text="顶部显示轴编号";
				chk2.Text="底部显示轴编号";
			}
			chk1.Checked =m_chkValue1;
			chk2.Checked =m_chkValue2;

		}


	}
}
