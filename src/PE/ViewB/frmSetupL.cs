/*
 * Shows a fixed dialog for a beam's settings, with a live preview: two side widths (B1, B2), a
 * bottom-reinforcement kind, two lengths (L1, L2) and a steel string. The caller sets the public
 * properties and the write-only RefSize, RefJ and Orention before showing it, and the Load handler
 * copies them into the combos and radio buttons. Each B or L combo change and each radio change
 * writes its field and calls P.Refresh, whose Paint handler redraws through Draw from those same
 * fields. OK re-reads every combo into the fields, so the caller should read the properties after
 * the dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Project;
using PE.DrawUnit;
using PE.UserControl;
using PE.FormDir;

namespace PE.ViewB {
	/// <summary>
	/// frmSetupL 的摘要说明。
	/// </summary>
	public class frmSetupL : ImeForm {
		/// <summary>
		/// Preview surface. Its Paint handler is the only caller of Draw, and its size fixes the
		/// drawing frame.
		/// </summary>
		private System.Windows.Forms.PictureBox P;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cboB2;
		private System.Windows.Forms.ComboBox cboB1;
		private System.Windows.Forms.Label l1;
		private System.Windows.Forms.Label l2;
		private System.Windows.Forms.GroupBox li2;
		private System.Windows.Forms.GroupBox grp;
		private System.Windows.Forms.RadioButton rdoNull;
		private System.Windows.Forms.RadioButton rdoTwoSide;
		private System.Windows.Forms.RadioButton rdoOneSide;
		private System.Windows.Forms.ComboBox cboL1;
		private System.Windows.Forms.ComboBox cboL2;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label lbl5;
		/// <summary>
		/// Steel combo built in code rather than by the designer, so its placement inside grp and
		/// its KeyDown wiring live in the constructor.
		/// </summary>
		private clsCboGJ cboJ;
		/// <summary>
		/// Working values shared by the change handlers, Draw and the public properties, which read
		/// and write them directly with no copy.
		/// </summary>
		private int m_B1=0;
		private int m_B2=0;
		private string m_J="";
		private string m_JKind="";
		private int m_L1=0;
		private int m_L2=0;
		private string m_RefSize="";
		private string m_RefJ="";
		/// <summary>
		/// The first character picks the drawing axis in Draw, and the full value picks the
		/// one-side kind in rdoOneSide_CheckedChanged.
		/// </summary>
		private string m_orention="X_Top";
		/// <summary>
		/// Divisor from size to preview pixels, also handed to the reinforcement drawer. It has no
		/// setter, so it stays 10.
		/// </summary>
		private int m_scale=10;
		public int B1{ get { return m_B1; } set { m_B1=value;}}
		public int B2{ get { return m_B2; } set { m_B2=value;}}
		public string J{ get { return m_J; } set { m_J=value;}}
		public string JKind{ get { return m_JKind; } set { m_JKind=value;}}
		public int L1{ get { return m_L1; } set { m_L1=value;}}
		public int L2{ get { return m_L2; } set { m_L2=value;}}
		/// <summary>
		/// RefSize and RefJ are read only in the Load handler, so they must be set before the form
		/// is shown to affect the lists.
		/// </summary>
		public string RefSize { set{ m_RefSize=value; } }
		public string RefJ { set{ m_RefJ=value; } }
		public string Orention { set{ m_orention=value;} }

		private System.ComponentModel.Container components = null;

		public frmSetupL() {
			InitializeComponent();
			cboJ=new clsCboGJ();
			// Added after InitializeComponent so that grp already exists. The offsets are relative
			// to grp, next to lbl5.
			grp.Controls.Add(cboJ);
			cboJ.Visible=true;
			cboJ.Left=40;
			cboJ.Top=101;
			cboJ.KeyDown+=new KeyEventHandler(cboJ_KeyDown);
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent() {
			this.P = new System.Windows.Forms.PictureBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cboB2 = new System.Windows.Forms.ComboBox();
			this.cboB1 = new System.Windows.Forms.ComboBox();
			this.l1 = new System.Windows.Forms.Label();
			this.l2 = new System.Windows.Forms.Label();
			this.li2 = new System.Windows.Forms.GroupBox();
			this.grp = new System.Windows.Forms.GroupBox();
			this.lbl4 = new System.Windows.Forms.Label();
			this.lbl3 = new System.Windows.Forms.Label();
			this.cboL2 = new System.Windows.Forms.ComboBox();
			this.cboL1 = new System.Windows.Forms.ComboBox();
			this.rdoOneSide = new System.Windows.Forms.RadioButton();
			this.rdoTwoSide = new System.Windows.Forms.RadioButton();
			this.rdoNull = new System.Windows.Forms.RadioButton();
			this.lbl5 = new System.Windows.Forms.Label();
			this.grp.SuspendLayout();
			this.SuspendLayout();
			// 
			// P
			// 
			this.P.Location = new System.Drawing.Point(8, 8);
			this.P.Name = "P";
			this.P.Size = new System.Drawing.Size(312, 240);
			this.P.TabIndex = 0;
			this.P.TabStop = false;
			this.P.Paint += new System.Windows.Forms.PaintEventHandler(this.P_Paint);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(352, 208);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 8;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(440, 208);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消";
			// 
			// cboB2
			// 
			this.cboB2.Location = new System.Drawing.Point(452, 14);
			this.cboB2.Name = "cboB2";
			this.cboB2.Size = new System.Drawing.Size(72, 20);
			this.cboB2.TabIndex = 1;
			this.cboB2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboB2_KeyDown);
			this.cboB2.TextChanged += new System.EventHandler(this.cboB2_TextChanged);
			this.cboB2.SelectedIndexChanged += new System.EventHandler(this.cboB2_SelectedIndexChanged);
			// 
			// cboB1
			// 
			this.cboB1.Location = new System.Drawing.Point(356, 14);
			this.cboB1.Name = "cboB1";
			this.cboB1.Size = new System.Drawing.Size(72, 20);
			this.cboB1.TabIndex = 0;
			this.cboB1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboB1_KeyDown);
			this.cboB1.TextChanged += new System.EventHandler(this.cboB1_TextChanged);
			this.cboB1.SelectedIndexChanged += new System.EventHandler(this.cboB1_SelectedIndexChanged);
			// 
			// l1
			// 
			this.l1.Location = new System.Drawing.Point(336, 18);
			this.l1.Name = "l1";
			this.l1.Size = new System.Drawing.Size(20, 16);
			this.l1.TabIndex = 8;
			this.l1.Text = "B1";
			// 
			// l2
			// 
			this.l2.Location = new System.Drawing.Point(434, 18);
			this.l2.Name = "l2";
			this.l2.Size = new System.Drawing.Size(17, 16);
			this.l2.TabIndex = 9;
			this.l2.Text = "B2";
			// 
			// li2
			// 
			this.li2.Location = new System.Drawing.Point(320, -8);
			this.li2.Name = "li2";
			this.li2.Size = new System.Drawing.Size(2, 280);
			this.li2.TabIndex = 11;
			this.li2.TabStop = false;
			// 
			// grp
			// 
			this.grp.Controls.Add(this.lbl5);
			this.grp.Controls.Add(this.lbl4);
			this.grp.Controls.Add(this.lbl3);
			this.grp.Controls.Add(this.cboL2);
			this.grp.Controls.Add(this.cboL1);
			this.grp.Controls.Add(this.rdoOneSide);
			this.grp.Controls.Add(this.rdoTwoSide);
			this.grp.Controls.Add(this.rdoNull);
			this.grp.Location = new System.Drawing.Point(336, 42);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(186, 142);
			this.grp.TabIndex = 12;
			this.grp.TabStop = false;
			this.grp.Text = "梁底筋样式";
			// 
			// lbl4
			// 
			this.lbl4.Location = new System.Drawing.Point(90, 74);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(18, 16);
			this.lbl4.TabIndex = 11;
			this.lbl4.Text = "L2";
			// 
			// lbl3
			// 
			this.lbl3.Location = new System.Drawing.Point(89, 51);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(18, 16);
			this.lbl3.TabIndex = 10;
			this.lbl3.Text = "L1";
			// 
			// cboL2
			// 
			this.cboL2.Items.AddRange(new object[] {
														"300",
														"500",
														"750",
														"800",
														"1000",
														"1200"});
			this.cboL2.Location = new System.Drawing.Point(109, 70);
			this.cboL2.Name = "cboL2";
			this.cboL2.Size = new System.Drawing.Size(68, 20);
			this.cboL2.TabIndex = 6;
			this.cboL2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboL2_KeyDown);
			this.cboL2.TextChanged += new System.EventHandler(this.cboL2_TextChanged);
			this.cboL2.SelectedIndexChanged += new System.EventHandler(this.cboL2_SelectedIndexChanged);
			// 
			// cboL1
			// 
			this.cboL1.Items.AddRange(new object[] {
													   "300",
													   "500",
													   "750",
													   "800",
													   "1000",
													   "1200"});
			this.cboL1.Location = new System.Drawing.Point(109, 46);
			this.cboL1.Name = "cboL1";
			this.cboL1.Size = new System.Drawing.Size(68, 20);
			this.cboL1.TabIndex = 5;
			this.cboL1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboL1_KeyDown);
			this.cboL1.TextChanged += new System.EventHandler(this.cboL1_TextChanged);
			this.cboL1.SelectedIndexChanged += new System.EventHandler(this.cboL1_SelectedIndexChanged);
			// 
			// rdoOneSide
			// 
			this.rdoOneSide.Location = new System.Drawing.Point(8, 64);
			this.rdoOneSide.Name = "rdoOneSide";
			this.rdoOneSide.Size = new System.Drawing.Size(72, 24);
			this.rdoOneSide.TabIndex = 4;
			this.rdoOneSide.Text = "一侧底筋";
			this.rdoOneSide.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoOneSide_KeyDown);
			this.rdoOneSide.CheckedChanged += new System.EventHandler(this.rdoOneSide_CheckedChanged);
			// 
			// rdoTwoSide
			// 
			this.rdoTwoSide.Location = new System.Drawing.Point(8, 40);
			this.rdoTwoSide.Name = "rdoTwoSide";
			this.rdoTwoSide.Size = new System.Drawing.Size(72, 24);
			this.rdoTwoSide.TabIndex = 3;
			this.rdoTwoSide.Text = "两侧底筋";
			this.rdoTwoSide.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoTwoSide_KeyDown);
			this.rdoTwoSide.CheckedChanged += new System.EventHandler(this.rdoTwoSide_CheckedChanged);
			// 
			// rdoNull
			// 
			this.rdoNull.Location = new System.Drawing.Point(8, 16);
			this.rdoNull.Name = "rdoNull";
			this.rdoNull.Size = new System.Drawing.Size(64, 24);
			this.rdoNull.TabIndex = 2;
			this.rdoNull.Text = "无底筋";
			this.rdoNull.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rdoNull_KeyDown);
			this.rdoNull.CheckedChanged += new System.EventHandler(this.rdoNull_CheckedChanged);
			// 
			// lbl5
			// 
			this.lbl5.Location = new System.Drawing.Point(8, 104);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(32, 16);
			this.lbl5.TabIndex = 12;
			this.lbl5.Text = "钢筋";
			// 
			// frmSetupL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(538, 255);
			this.Controls.Add(this.grp);
			this.Controls.Add(this.li2);
			this.Controls.Add(this.l2);
			this.Controls.Add(this.l1);
			this.Controls.Add(this.cboB1);
			this.Controls.Add(this.cboB2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.P);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "基梁设置";
			this.Load += new System.EventHandler(this.frmSetupL_Left_Load);
			this.grp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Runs after the creator has set the public properties. Setting each combo's Text fires
		/// its TextChanged handler, which re-parses the value into the field and repaints the
		/// preview.
		/// </summary>
		private void frmSetupL_Left_Load(object sender, System.EventArgs e) {
			cboB1.Text=m_B1.ToString();
			cboB2.Text=m_B2.ToString();
			// The fixed sizes are always offered after any reference sizes. A value already in the
			// list is skipped, so "200,100" gives 200, 100, 120, 150, 250, 300.
			if (m_RefSize=="") m_RefSize="100,120,150,200,250,300";
			else m_RefSize+=",100,120,150,200,250,300";
			string[] tArySize=m_RefSize.Split(',');
			for (int i=0;i<tArySize.Length;i++) {
				// Only cboB1 is checked for duplicates. The two lists stay identical because every
				// add goes to both.
				if (!cboB1.Items.Contains(tArySize[i])) {
					cboB1.Items.Add(tArySize[i]);
					cboB2.Items.Add(tArySize[i]);
				}
			}
			// Without this guard, splitting an empty string would add one empty item. Unlike the
			// sizes, these entries are not checked for duplicates.
			if (m_RefJ!="") {
				string[] tAryJ=m_RefJ.Split(',');
				for (int i=0;i<tAryJ.Length;i++) {
					cboJ.Items.Add(tAryJ[i]);
				}
			}
			// Checking a radio button fires its CheckedChanged handler, which overwrites m_JKind.
			// A loaded one-side kind is therefore re-derived from the orientation. Only a suffixed
			// value such as "OneSide_Up" (longer than 7 characters) selects the one-side button
			// here.
			if (m_JKind=="TwoSide") rdoTwoSide.Checked=true;
			else if (m_JKind.Length>7 && m_JKind.Substring(0,7)=="OneSide") rdoOneSide.Checked=true;
			else rdoNull.Checked=true;
			cboL1.Text=m_L1.ToString();
			cboL2.Text=m_L2.ToString();
			// cboJ has no TextChanged handler, so m_J keeps the caller's value until OK is
			// clicked.
			cboJ.Text=m_J;
		}
		/// <summary>
		/// Preview drawing. The frame is inset 10 px, and the beam axis runs through its centre.
		/// Side widths are divided by m_scale with integer division. For example, in the 312×240
		/// box the centre is (156,120), and B1=250 at scale 10 draws a line 25 px from the axis.
		/// </summary>
		private void Draw(System.Drawing.Graphics p_Grahics) {
			System.Drawing.Graphics tGrahics=p_Grahics;
			Pen tLightPen=new System.Drawing.Pen(Color.Red,2);
			Pen tLightPen2=new System.Drawing.Pen(Color.Gray,1f);
			tLightPen2.DashStyle=System.Drawing.Drawing2D.DashStyle.DashDot;
			Pen tBlackPen=new System.Drawing.Pen(Color.Black,1f);
			Brush tBlackForcolor=new System.Drawing.SolidBrush(Color.Black);
			System.Drawing.Font tFont=new System.Drawing.Font("宋体",9f);
			int x1=10;
			int y1=10;
			// x2 and y2 are the frame's width and height (10 px inset on each side), and x3,y3 is
			// its far corner. A 312×240 box gives a 292×220 frame ending at (302,230).
			int x2=P.Width-20;
			int y2=P.Height-20;
			int x3=x1+x2;
			int y3=y1+y2;
			int tW=m_L1;	int tH=m_L2;
			// The reinforcement drawer gets the same sizes and scale. Its orientation, steel text
			// and kind are set inside each branch before it draws at the frame centre.
			clsJLBlowJ tJ=new clsJLBlowJ();
			tJ.B1=B1;
			tJ.B2=B2;
			tJ.L1=m_L1;
			tJ.L2=m_L2;
			tJ.Scale=m_scale;
			tJ.J=m_J;
			// Only the first character of the orientation is tested. An orientation other than X…
			// or Y… draws only the frame, and an empty orientation makes Substring throw.
			if (m_orention.Substring(0,1)=="X") {//塑料模面向前时,以X轴向前放置.画断面是X为轴,Y向上,
				tGrahics.DrawLine(tLightPen2,x1,y1+y2/2,x3,y1+y2/2);
				string tTextB1="B1="+B1.ToString();
				string tTextB2="B2="+B2.ToString();
				// A zero width draws no side line, but its label is still drawn on the axis.
				if (m_B1!=0) {	tGrahics.DrawLine(tBlackPen,x1,y1+y2/2-m_B1/m_scale,x3,y1+y2/2-m_B1/m_scale);}
				if (m_B2!=0) {	tGrahics.DrawLine(tBlackPen,x1,y1+y2/2+m_B2/m_scale,x3,y1+y2/2+m_B2/m_scale);	}
				SizeF tSize=tGrahics.MeasureString(tTextB1,tFont);
				// The B1 label sits 1 px above its line, lifted by the measured text height, while
				// the B2 label starts 1 px below its line. With B1=250, the line is at y=95 and
				// the label's bottom edge is at 94.
				tGrahics.DrawString(tTextB1,tFont,tBlackForcolor,x1+1,y1+y2/2-B1/m_scale-1-tSize.Height);
				tGrahics.DrawString(tTextB2,tFont,tBlackForcolor,x1+1,y1+y2/2+B2/m_scale+1);
				clsRuler tYLine=new clsRuler();
				tJ.Orention="Y";
				tJ.J=m_J;
				tJ.JKind=m_JKind;
				// The reinforcement preview is drawn along the axis perpendicular to the section
				// axis, hence "Y" in the X branch.
				tJ.Draw(tGrahics,(int)(x1+x2/2),(int)(y1+y2/2));
			} else if (m_orention.Substring(0,1)=="Y") {//塑料模面向右侧时,平面方向以Y轴方向,X轴向右.画断面是X为轴,Y向上
				// Here the axis is vertical, with B1 to the left and B2 to the right.
				tGrahics.DrawLine(tLightPen2,x1+x2/2,y1,x1+x2/2,y3);
				string tTextB1="B1="+B1.ToString();
				string tTextB2="B2="+B2.ToString();

				if (m_B1!=0) {	tGrahics.DrawLine(tBlackPen,x1+x2/2-m_B1/m_scale,y1,x1+x2/2-m_B1/m_scale,y3);}
				if (m_B2!=0) {	tGrahics.DrawLine(tBlackPen,x1+x2/2+m_B2/m_scale,y1,x1+x2/2+m_B2/m_scale,y3);	}
				SizeF tSize=tGrahics.MeasureString(tTextB1,tFont);
				// The B1 label is shifted left by its measured width so it ends at its line. Both
				// labels sit at y=20, 10 px below the frame top.
				tGrahics.DrawString(tTextB1,tFont,tBlackForcolor,x1+x2/2-m_B1/m_scale-tSize.Width,(int)(y1+10));
				tGrahics.DrawString(tTextB2,tFont,tBlackForcolor,x1+x2/2+m_B2/m_scale,(int)(y1+10));
				tJ.Orention="X";
				tJ.J=m_J;
				tJ.JKind=m_JKind;
				tJ.Draw(tGrahics,(int)(x1+x2/2),(int)(y1+y2/2));
			}
			// The frame is drawn last, so it lies over the lines and labels.
			tGrahics.DrawRectangle(tLightPen2,x1,y1,x2,y2);
			
			tLightPen.Dispose();
			tLightPen2.Dispose();
			tLightPen=null;
			tLightPen2=null;
		}
		private void P_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// P.Refresh in the handlers repaints at once, so every edit is redrawn through here.
			Draw(e.Graphics);
		}

		private void cboB1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Uses the same parse as cboB1_TextChanged. A list pick changes the Text too, so both
			// handlers may run for one pick.
			m_B1=clsPub.ToInt(cboB1.Text);
			P.Refresh();
		}

		private void cboB2_SelectedIndexChanged(object sender, System.EventArgs e) {
			m_B2=clsPub.ToInt(cboB2.Text);
			P.Refresh();
		}

		private void rdoNull_CheckedChanged(object sender, System.EventArgs e) {
			// Each radio handler sets only the kind string and redraws. Draw hands that string to
			// the reinforcement drawer.
			m_JKind="Null";
			P.Refresh();
		}

		private void rdoTwoSide_CheckedChanged(object sender, System.EventArgs e) {
			m_JKind="TwoSide";
			P.Refresh();
		}

		/// <summary>
		/// The one-side kind names the side opposite the orientation. X_Top gives OneSide_Blow and
		/// Y_Left gives OneSide_Right. Any other orientation keeps the bare "OneSide".
		/// </summary>
		private void rdoOneSide_CheckedChanged(object sender, System.EventArgs e) {
			m_JKind="OneSide";
			if (m_orention=="X_Top") m_JKind="OneSide_Blow";
			else if (m_orention=="X_Blow") m_JKind="OneSide_Up";
			else if (m_orention=="Y_Left") m_JKind="OneSide_Right";
			else if (m_orention=="Y_Right") m_JKind="OneSide_Left";
			P.Refresh();
		}

		private void cboL1_SelectedIndexChanged(object sender, System.EventArgs e) {
			m_L1=clsPub.ToInt(cboL1.Text);
			P.Refresh();
		}

		private void cboL2_SelectedIndexChanged(object sender, System.EventArgs e) {
			m_L2=clsPub.ToInt(cboL2.Text);
			P.Refresh();
		}

		/// <summary>
		/// Typed text is tracked as well as list picks, so the preview follows every keystroke.
		/// </summary>
		private void cboL1_TextChanged(object sender, System.EventArgs e) {
			m_L1=clsPub.ToInt(cboL1.Text);
			P.Refresh();
		}

		private void cboL2_TextChanged(object sender, System.EventArgs e) {
			m_L2=clsPub.ToInt(cboL2.Text);
			P.Refresh();
		}

		private void cboB1_TextChanged(object sender, System.EventArgs e) {
			m_B1=clsPub.ToInt(cboB1.Text);
			P.Refresh();
		}

		private void cboB2_TextChanged(object sender, System.EventArgs e) {
			m_B2=clsPub.ToInt(cboB2.Text);
			P.Refresh();
		}

		/// <summary>
		/// Return moves focus through the fields in entry order: B1, B2, the checked radio, L1, L2,
		/// the steel combo, then OK.
		/// </summary>
		private void cboB1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) cboB2.Focus();
		}

		private void cboB2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) {
				// Focus goes to whichever kind is currently checked, not to a fixed button.
				if (rdoTwoSide.Checked) rdoTwoSide.Focus();
				else if (rdoOneSide.Checked) rdoOneSide.Focus();
				else rdoNull.Focus();
			}
		}

		private void rdoNull_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) cboL1.Focus();
		}

		private void rdoTwoSide_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) cboL1.Focus();
		}

		private void rdoOneSide_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) cboL1.Focus();
		}

		private void cboL1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) cboL2.Focus();
		}

		private void cboL2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// The steel combo comes after L2, and its own Return handler moves on to OK.
			if (e.KeyCode==Keys.Return) cboJ.Focus();
		}

		private void cboJ_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode==Keys.Return) btnSure.Focus();
		}

		/// <summary>
		/// The steel grade is read only here. The sizes are re-read so the properties match the
		/// final text when OK closes the dialog.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e) {
			// The steel text is taken as typed, without parsing. The sizes go through
			// clsPub.ToInt, like the change handlers.
			m_J=cboJ.Text;
			m_B1=clsPub.ToInt(cboB1.Text);
			m_B2=clsPub.ToInt(cboB2.Text);
			m_L1=clsPub.ToInt(cboL1.Text);
			m_L2=clsPub.ToInt(cboL2.Text);
		}
	}
}
