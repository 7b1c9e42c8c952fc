/*
 * A fixed-size dialog for editing system settings held by clsSystemSetup. On load, the controls
 * are filled from a new clsSystemSetup. On OK, the control values are copied into another new
 * clsSystemSetup and Save is called. Style letters A/B/C, "Standard"/"DoubleCol" and the
 * summary-kind strings are exchanged in both directions, so the load and save sides must use the
 * same literals. Both buttons carry a DialogResult, which closes the form when it is shown
 * modally.
 */
using System; 
namespace PE.Sys 
{
	/// <summary> 
	/// frmSystemSetup 的摘要说明。
	/// </summary>
	public class frmSystemSetup : PE.FormDir.ImeForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtEditUnitName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton MXB_A;
		private System.Windows.Forms.RadioButton MXB_B;
		private System.Windows.Forms.RadioButton MXB_C;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtA;
		private System.Windows.Forms.TextBox txtB;
		private System.Windows.Forms.TextBox txtC;
		private System.Windows.Forms.TextBox txtL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton MXBPrint_C;
		private System.Windows.Forms.RadioButton MXBPrint_B;
		private System.Windows.Forms.RadioButton MXBPrint_A;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox txtSaveTime;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox chkNetLock;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.RadioButton rdoMXBPrintKind_DoubleCol;
		private System.Windows.Forms.RadioButton rdoMXBPrintKind_Standard;
		private System.Windows.Forms.CheckBox chkCaleWorkNum;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton rdoSumKind_1;
		private System.Windows.Forms.RadioButton rdoSumKind_2;
		private System.Windows.Forms.RadioButton rdoSumKind_3;
		private System.Windows.Forms.TextBox txtChart;
		private System.Windows.Forms.CheckBox chkAutoZipWork;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox chkRealLen;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmSystemSetup()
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtEditUnitName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MXBPrint_C = new System.Windows.Forms.RadioButton();
            this.MXBPrint_B = new System.Windows.Forms.RadioButton();
            this.MXBPrint_A = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MXB_C = new System.Windows.Forms.RadioButton();
            this.MXB_B = new System.Windows.Forms.RadioButton();
            this.MXB_A = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtL = new System.Windows.Forms.TextBox();
            this.txtC = new System.Windows.Forms.TextBox();
            this.txtB = new System.Windows.Forms.TextBox();
            this.txtA = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkAutoZipWork = new System.Windows.Forms.CheckBox();
            this.chkCaleWorkNum = new System.Windows.Forms.CheckBox();
            this.chkNetLock = new System.Windows.Forms.CheckBox();
            this.txtSaveTime = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rdoMXBPrintKind_DoubleCol = new System.Windows.Forms.RadioButton();
            this.rdoMXBPrintKind_Standard = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtChart = new System.Windows.Forms.TextBox();
            this.rdoSumKind_3 = new System.Windows.Forms.RadioButton();
            this.rdoSumKind_2 = new System.Windows.Forms.RadioButton();
            this.rdoSumKind_1 = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkRealLen = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名称:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "单    位:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(72, 8);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(560, 21);
            this.txtUserName.TabIndex = 2;
            this.txtUserName.Text = "";
            // 
            // txtEditUnitName
            // 
            this.txtEditUnitName.Location = new System.Drawing.Point(72, 32);
            this.txtEditUnitName.Name = "txtEditUnitName";
            this.txtEditUnitName.Size = new System.Drawing.Size(560, 21);
            this.txtEditUnitName.TabIndex = 3;
            this.txtEditUnitName.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.MXB_C);
            this.groupBox1.Controls.Add(this.MXB_B);
            this.groupBox1.Controls.Add(this.MXB_A);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(8, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 112);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "钢筋明细表";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MXBPrint_C);
            this.panel1.Controls.Add(this.MXBPrint_B);
            this.panel1.Controls.Add(this.MXBPrint_A);
            this.panel1.Location = new System.Drawing.Point(136, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 64);
            this.panel1.TabIndex = 9;
            // 
            // MXBPrint_C
            // 
            this.MXBPrint_C.Location = new System.Drawing.Point(8, 38);
            this.MXBPrint_C.Name = "MXBPrint_C";
            this.MXBPrint_C.Size = new System.Drawing.Size(80, 24);
            this.MXBPrint_C.TabIndex = 10;
            this.MXBPrint_C.Text = "无图样";
            // 
            // MXBPrint_B
            // 
            this.MXBPrint_B.Location = new System.Drawing.Point(8, 21);
            this.MXBPrint_B.Name = "MXBPrint_B";
            this.MXBPrint_B.Size = new System.Drawing.Size(88, 19);
            this.MXBPrint_B.TabIndex = 9;
            this.MXBPrint_B.Text = "小图样";
            // 
            // MXBPrint_A
            // 
            this.MXBPrint_A.Location = new System.Drawing.Point(8, 3);
            this.MXBPrint_A.Name = "MXBPrint_A";
            this.MXBPrint_A.Size = new System.Drawing.Size(88, 21);
            this.MXBPrint_A.TabIndex = 8;
            this.MXBPrint_A.Text = "大图样";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(127, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(2, 96);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(132, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "单筋样图的打印方式";
            // 
            // MXB_C
            // 
            this.MXB_C.Location = new System.Drawing.Point(40, 76);
            this.MXB_C.Name = "MXB_C";
            this.MXB_C.Size = new System.Drawing.Size(80, 24);
            this.MXB_C.TabIndex = 3;
            this.MXB_C.Text = "无图样";
            // 
            // MXB_B
            // 
            this.MXB_B.Location = new System.Drawing.Point(40, 59);
            this.MXB_B.Name = "MXB_B";
            this.MXB_B.Size = new System.Drawing.Size(88, 21);
            this.MXB_B.TabIndex = 2;
            this.MXB_B.Text = "小图样";
            // 
            // MXB_A
            // 
            this.MXB_A.Location = new System.Drawing.Point(40, 40);
            this.MXB_A.Name = "MXB_A";
            this.MXB_A.Size = new System.Drawing.Size(88, 24);
            this.MXB_A.TabIndex = 1;
            this.MXB_A.Text = "大图样";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "单筋样图的显示方式";
            // 
            // btnSure
            // 
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSure.Location = new System.Drawing.Point(440, 272);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(96, 24);
            this.btnSure.TabIndex = 5;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(440, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtL);
            this.groupBox3.Controls.Add(this.txtC);
            this.groupBox3.Controls.Add(this.txtB);
            this.groupBox3.Controls.Add(this.txtA);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Location = new System.Drawing.Point(272, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(152, 112);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "钢筋代号";
            // 
            // txtL
            // 
            this.txtL.Location = new System.Drawing.Point(62, 82);
            this.txtL.Name = "txtL";
            this.txtL.Size = new System.Drawing.Size(72, 21);
            this.txtL.TabIndex = 7;
            this.txtL.Text = "";
            // 
            // txtC
            // 
            this.txtC.Location = new System.Drawing.Point(62, 60);
            this.txtC.Name = "txtC";
            this.txtC.Size = new System.Drawing.Size(72, 21);
            this.txtC.TabIndex = 6;
            this.txtC.Text = "";
            // 
            // txtB
            // 
            this.txtB.Location = new System.Drawing.Point(62, 38);
            this.txtB.Name = "txtB";
            this.txtB.Size = new System.Drawing.Size(72, 21);
            this.txtB.TabIndex = 5;
            this.txtB.Text = "";
            // 
            // txtA
            // 
            this.txtA.Location = new System.Drawing.Point(62, 17);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(72, 21);
            this.txtA.TabIndex = 4;
            this.txtA.Text = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 3;
            this.label8.Text = "冷轧扭";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "三级钢";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "二级钢";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "一级钢";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkAutoZipWork);
            this.groupBox4.Controls.Add(this.chkCaleWorkNum);
            this.groupBox4.Controls.Add(this.chkNetLock);
            this.groupBox4.Controls.Add(this.txtSaveTime);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new System.Drawing.Point(272, 184);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(360, 72);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "编辑";
            // 
            // chkAutoZipWork
            // 
            this.chkAutoZipWork.Location = new System.Drawing.Point(16, 40);
            this.chkAutoZipWork.Name = "chkAutoZipWork";
            this.chkAutoZipWork.Size = new System.Drawing.Size(232, 24);
            this.chkAutoZipWork.TabIndex = 14;
            this.chkAutoZipWork.Text = "关闭工程时自动压缩工程";
            // 
            // chkCaleWorkNum
            // 
            this.chkCaleWorkNum.Location = new System.Drawing.Point(264, 8);
            this.chkCaleWorkNum.Name = "chkCaleWorkNum";
            this.chkCaleWorkNum.Size = new System.Drawing.Size(80, 23);
            this.chkCaleWorkNum.TabIndex = 13;
            this.chkCaleWorkNum.Text = "自动算量";
            // 
            // chkNetLock
            // 
            this.chkNetLock.Location = new System.Drawing.Point(264, 32);
            this.chkNetLock.Name = "chkNetLock";
            this.chkNetLock.Size = new System.Drawing.Size(88, 20);
            this.chkNetLock.TabIndex = 12;
            this.chkNetLock.Text = "检测网络锁";
            // 
            // txtSaveTime
            // 
            this.txtSaveTime.Location = new System.Drawing.Point(120, 16);
            this.txtSaveTime.Name = "txtSaveTime";
            this.txtSaveTime.Size = new System.Drawing.Size(40, 21);
            this.txtSaveTime.TabIndex = 11;
            this.txtSaveTime.Text = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 20);
            this.label9.TabIndex = 10;
            this.label9.Text = "自动存盘间隔时间：         秒     ";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rdoMXBPrintKind_DoubleCol);
            this.groupBox5.Controls.Add(this.rdoMXBPrintKind_Standard);
            this.groupBox5.Location = new System.Drawing.Point(8, 184);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(256, 72);
            this.groupBox5.TabIndex = 12;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "钢筋明细表打印方式";
            // 
            // rdoMXBPrintKind_DoubleCol
            // 
            this.rdoMXBPrintKind_DoubleCol.Location = new System.Drawing.Point(104, 16);
            this.rdoMXBPrintKind_DoubleCol.Name = "rdoMXBPrintKind_DoubleCol";
            this.rdoMXBPrintKind_DoubleCol.Size = new System.Drawing.Size(120, 24);
            this.rdoMXBPrintKind_DoubleCol.TabIndex = 1;
            this.rdoMXBPrintKind_DoubleCol.Text = "双列打印(省纸)";
            // 
            // rdoMXBPrintKind_Standard
            // 
            this.rdoMXBPrintKind_Standard.Location = new System.Drawing.Point(16, 16);
            this.rdoMXBPrintKind_Standard.Name = "rdoMXBPrintKind_Standard";
            this.rdoMXBPrintKind_Standard.Size = new System.Drawing.Size(96, 24);
            this.rdoMXBPrintKind_Standard.TabIndex = 0;
            this.rdoMXBPrintKind_Standard.Text = "标准";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtChart);
            this.groupBox6.Controls.Add(this.rdoSumKind_3);
            this.groupBox6.Controls.Add(this.rdoSumKind_2);
            this.groupBox6.Controls.Add(this.rdoSumKind_1);
            this.groupBox6.Location = new System.Drawing.Point(432, 64);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 112);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "工程量汇总方式";
            // 
            // txtChart
            // 
            this.txtChart.Location = new System.Drawing.Point(128, 72);
            this.txtChart.Name = "txtChart";
            this.txtChart.Size = new System.Drawing.Size(64, 21);
            this.txtChart.TabIndex = 3;
            this.txtChart.Text = "";
            // 
            // rdoSumKind_3
            // 
            this.rdoSumKind_3.Location = new System.Drawing.Point(16, 72);
            this.rdoSumKind_3.Name = "rdoSumKind_3";
            this.rdoSumKind_3.Size = new System.Drawing.Size(128, 24);
            this.rdoSumKind_3.TabIndex = 2;
            this.rdoSumKind_3.Text = "指定章不合并 章:";
            // 
            // rdoSumKind_2
            // 
            this.rdoSumKind_2.Location = new System.Drawing.Point(16, 48);
            this.rdoSumKind_2.Name = "rdoSumKind_2";
            this.rdoSumKind_2.Size = new System.Drawing.Size(136, 24);
            this.rdoSumKind_2.TabIndex = 1;
            this.rdoSumKind_2.Text = "相同项不合并";
            // 
            // rdoSumKind_1
            // 
            this.rdoSumKind_1.Location = new System.Drawing.Point(16, 24);
            this.rdoSumKind_1.Name = "rdoSumKind_1";
            this.rdoSumKind_1.Size = new System.Drawing.Size(136, 24);
            this.rdoSumKind_1.TabIndex = 0;
            this.rdoSumKind_1.Text = "相同项合并";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkRealLen);
            this.groupBox7.Location = new System.Drawing.Point(8, 264);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(256, 72);
            this.groupBox7.TabIndex = 14;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "钢筋下料";
            // 
            // chkRealLen
            // 
            this.chkRealLen.Location = new System.Drawing.Point(16, 24);
            this.chkRealLen.Name = "chkRealLen";
            this.chkRealLen.Size = new System.Drawing.Size(208, 24);
            this.chkRealLen.TabIndex = 0;
            this.chkRealLen.Text = "明细表显示下料长度";
            // 
            // frmSystemSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(642, 343);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtEditUnitName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSystemSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.frmSystemSetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unrecognised style codes fall back to option A. For example, an MXBStyle of "" or "D"
		/// checks MXB_A, so one display radio and one print radio are always selected after load.
		/// </summary>
		private void frmSystemSetup_Load(object sender, System.EventArgs e)
		{
			clsSystemSetup objSet = new clsSystemSetup();

			this.txtUserName.Text = objSet.UserName;
			this.txtEditUnitName.Text = objSet.EditUnitName;
			if(objSet.MXBStyle == "A")
			{
				this.MXB_A.Checked = true;
			}
			else if(objSet.MXBStyle == "B")
			{
				this.MXB_B.Checked = true;
			}
			else if(objSet.MXBStyle == "C")
			{
				this.MXB_C.Checked = true;
			}
			else
			{
				this.MXB_A.Checked = true;
			}
			if(objSet.MXBPrintStyle == "A")
			{
				this.MXBPrint_A.Checked = true;
			}
			else if(objSet.MXBPrintStyle == "B")
			{
				this.MXBPrint_B.Checked = true;
			}
			else if(objSet.MXBPrintStyle == "C")
			{
				this.MXBPrint_C.Checked = true;
			}
			else
			{
				this.MXBPrint_A.Checked = true;
			}
			this.txtA.Text = objSet.WithStr_A;
			this.txtB.Text = objSet.WithStr_B;
			this.txtC.Text = objSet.WithStr_C;
			this.txtL.Text = objSet.WithStr_L;
			this.txtSaveTime.Text = objSet.SaveTime.ToString();

			// Flags are stored as integers: only 1 checks a box, and 0 or any other value leaves
			// it unchecked.
			if(objSet.CheckNetLock == 1)
			{
				this.chkNetLock.Checked = true;
			}
			else
			{
				this.chkNetLock.Checked = false;
			}

			if(objSet.CaleWorkNum == 1)
			{
				this.chkCaleWorkNum.Checked = true;
			}
			else
			{
				this.chkCaleWorkNum.Checked = false;
			}

			//钢筋明细表打印方式
			if(objSet.MXBPrintKind == "Standard")
			{
				this.rdoMXBPrintKind_Standard.Checked = true;
			}
			else
			{
				this.rdoMXBPrintKind_DoubleCol.Checked = true;
			}

			//工程量汇总方式
			if(objSet.WorkNumSumKind == "相同项合并")
			{
				this.rdoSumKind_1.Checked = true;
			}
			else if(objSet.WorkNumSumKind == "相同项不合并")
			{
				this.rdoSumKind_2.Checked = true;
			}
			else if(objSet.WorkNumSumKind == "指定章不合并")
			{
				this.rdoSumKind_3.Checked = true;
			}

			//指定章不合并时的指定章
			this.txtChart.Text = objSet.DefineChart;

			//关闭工程时自动压缩工程文件
			if(objSet.AutoZipWork == 1)
			{
				this.chkAutoZipWork.Checked = true;
			}
			else
			{
				this.chkAutoZipWork.Checked = false;
			}

            //明细表下料长度
           
            if(objSet.ShowRealLen == 1)
            {
                this.chkRealLen.Checked = true;
            }
            else
            {
                this.chkRealLen.Checked = false;
            }

		}

		/// <summary>
		/// A fresh settings object is filled instead of the one read on load. Any property skipped
		/// below keeps whatever a new clsSystemSetup starts with when Save runs.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			clsSystemSetup objSet = new clsSystemSetup();

			objSet.UserName = this.txtUserName.Text;
			objSet.EditUnitName = this.txtEditUnitName.Text;
			if(this.MXB_A.Checked == true)
			{
				objSet.MXBStyle = "A";
			}
			else if(this.MXB_B.Checked == true)
			{
				objSet.MXBStyle = "B";
			}
			else if(this.MXB_C.Checked == true)
			{
				objSet.MXBStyle = "C";
			}

			// The print radios sit in panel1, a different container from the MXB_* radios in
			// groupBox1. WinForms therefore treats them as two independent exclusive groups, one
			// choice each.
			if(this.MXBPrint_A.Checked == true)
			{
				objSet.MXBPrintStyle = "A";
			}
			else if(this.MXBPrint_B.Checked == true)
			{
				objSet.MXBPrintStyle = "B";
			}
			else if(this.MXBPrint_C.Checked == true)
			{
				objSet.MXBPrintStyle = "C";
			}

			// Blank code boxes are skipped, so clearing one keeps the existing value instead of
			// saving an empty string.
			if(this.txtA.Text != "")
			{
				objSet.WithStr_A = this.txtA.Text;
			}
			if(this.txtB.Text != "")
			{
				objSet.WithStr_B = this.txtB.Text;
			}
			if(this.txtC.Text != "")
			{
				objSet.WithStr_C = this.txtC.Text;
			}
			if(this.txtL.Text != "")
			{
				objSet.WithStr_L = this.txtL.Text;
			}
			// Only a positive interval is stored. Entries that convert to 0 or a negative number
			// leave SaveTime as the new object holds it.
			if(Project.clsPub.ToInt(this.txtSaveTime.Text) > 0)
			{
				objSet.SaveTime = Project.clsPub.ToInt(this.txtSaveTime.Text);
			}

			if(this.chkNetLock.Checked == true)
			{
				objSet.CheckNetLock = 1;
			}
			else
			{
				objSet.CheckNetLock = 0;
			}

			if(this.chkCaleWorkNum.Checked == true)
			{
				objSet.CaleWorkNum = 1;
			}
			else
			{
				objSet.CaleWorkNum = 0;
			}

			//钢筋明细表打印方式
			if(this.rdoMXBPrintKind_Standard.Checked == true)
			{
				objSet.MXBPrintKind = "Standard";
			}
			else
			{
				objSet.MXBPrintKind = "DoubleCol";
			}

			//工程量汇总方式
			if(this.rdoSumKind_1.Checked == true)
			{
				objSet.WorkNumSumKind = "相同项合并";
			}
			else if(this.rdoSumKind_2.Checked == true)
			{
				objSet.WorkNumSumKind = "相同项不合并";
			}
			else if(this.rdoSumKind_3.Checked == true)
			{
				objSet.WorkNumSumKind = "指定章不合并";
			}

			//指定章不合并时的指定章
			objSet.DefineChart = this.txtChart.Text;

			//明细表下料长度

            if(this.chkRealLen.Checked)
            {
                objSet.ShowRealLen = 1;
            }
            else
            {
                objSet.ShowRealLen = 0;
            }
         

			// Nothing is persisted until this call, so closing by any other route discards the
			// edits.
			objSet.Save();
		}

		/// <summary>
		/// The handler is empty; the button's DialogResult of Cancel is what closes the dialog
		/// without saving.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
