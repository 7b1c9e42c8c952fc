/*
 * A dialog that collects a beam's annotation values and passes them in and out through one info
 * object. SetInfo loads an existing object's values into the controls, OK copies the controls back
 * into the form's own object, and GetInfo returns that object. Return moves focus down the tab
 * order. Entering a text box selects all of its text. Several rebar boxes rewrite their text as it
 * is typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Project;
using App;
using PE.InfoCake;
using PE.FormDir;

namespace PE.Form
{
	public class frmInputL : ImeForm
	{
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.GroupBox grp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.ComboBox cboKind;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label lbl7;
		private System.Windows.Forms.Label lbl9;
		private System.Windows.Forms.Label lbl10;
		private System.Windows.Forms.Label lbl11;
		private System.Windows.Forms.Label lbl12;
		private System.Windows.Forms.Label lbl13;
		private System.Windows.Forms.Label lbl8;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtKCount;
		private System.Windows.Forms.TextBox txtSize;
		private System.Windows.Forms.TextBox txtJ_Up;
		private System.Windows.Forms.TextBox txtJ_Down;
		private System.Windows.Forms.TextBox txtJ_Gu;
		private System.Windows.Forms.TextBox txtJ_Yao;
		private System.Windows.Forms.TextBox txtJ_LaJie;
		private System.Windows.Forms.TextBox txtJ_JiaLi;
		private System.Windows.Forms.TextBox txtKLen;
		private System.Windows.Forms.TextBox txtRamus;
		private System.Windows.Forms.TextBox txtNodeLen;
		private System.Windows.Forms.ComboBox cboJ_Yao_Kind;
		private System.Windows.Forms.ComboBox cboName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtNum;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBH;

		/// <summary>
		/// The single object that btnSure_Click fills and GetInfo returns; if OK is never pressed,
		/// GetInfo hands back this fresh object unchanged.
		/// </summary>
		private InfoCake.clsInfo_KL m_Info=new InfoCake.clsInfo_KL();

		private System.ComponentModel.Container components = null;

		public frmInputL()
		{
			InitializeComponent();

			// Preselect the first item of each combo. cboKind and cboJ_Yao_Kind are DropDownList
			// combos, so their Text has to match an item; cboName also accepts free text.
			cboName.Text=cboName.Items[0].ToString();
			cboKind.Text=cboKind.Items[0].ToString();
			cboJ_Yao_Kind.Text=cboJ_Yao_Kind.Items[0].ToString();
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
			this.lbl1 = new System.Windows.Forms.Label();
			this.grp = new System.Windows.Forms.GroupBox();
			this.txtBH = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNum = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboName = new System.Windows.Forms.ComboBox();
			this.cboJ_Yao_Kind = new System.Windows.Forms.ComboBox();
			this.txtNodeLen = new System.Windows.Forms.TextBox();
			this.txtRamus = new System.Windows.Forms.TextBox();
			this.txtKLen = new System.Windows.Forms.TextBox();
			this.txtJ_JiaLi = new System.Windows.Forms.TextBox();
			this.txtJ_LaJie = new System.Windows.Forms.TextBox();
			this.txtJ_Yao = new System.Windows.Forms.TextBox();
			this.txtJ_Gu = new System.Windows.Forms.TextBox();
			this.txtJ_Down = new System.Windows.Forms.TextBox();
			this.txtJ_Up = new System.Windows.Forms.TextBox();
			this.lbl8 = new System.Windows.Forms.Label();
			this.lbl13 = new System.Windows.Forms.Label();
			this.lbl12 = new System.Windows.Forms.Label();
			this.lbl11 = new System.Windows.Forms.Label();
			this.lbl10 = new System.Windows.Forms.Label();
			this.lbl9 = new System.Windows.Forms.Label();
			this.lbl7 = new System.Windows.Forms.Label();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lbl5 = new System.Windows.Forms.Label();
			this.txtSize = new System.Windows.Forms.TextBox();
			this.lbl4 = new System.Windows.Forms.Label();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lbl3 = new System.Windows.Forms.Label();
			this.txtKCount = new System.Windows.Forms.TextBox();
			this.lbl2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnSure = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grp.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl1
			// 
			this.lbl1.Location = new System.Drawing.Point(2, 29);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(120, 16);
			this.lbl1.TabIndex = 20;
			this.lbl1.Text = "名称";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grp
			// 
			this.grp.Controls.Add(this.txtBH);
			this.grp.Controls.Add(this.label2);
			this.grp.Controls.Add(this.txtNum);
			this.grp.Controls.Add(this.label1);
			this.grp.Controls.Add(this.cboName);
			this.grp.Controls.Add(this.cboJ_Yao_Kind);
			this.grp.Controls.Add(this.txtNodeLen);
			this.grp.Controls.Add(this.txtRamus);
			this.grp.Controls.Add(this.txtKLen);
			this.grp.Controls.Add(this.txtJ_JiaLi);
			this.grp.Controls.Add(this.txtJ_LaJie);
			this.grp.Controls.Add(this.txtJ_Yao);
			this.grp.Controls.Add(this.txtJ_Gu);
			this.grp.Controls.Add(this.txtJ_Down);
			this.grp.Controls.Add(this.txtJ_Up);
			this.grp.Controls.Add(this.lbl8);
			this.grp.Controls.Add(this.lbl13);
			this.grp.Controls.Add(this.lbl12);
			this.grp.Controls.Add(this.lbl11);
			this.grp.Controls.Add(this.lbl10);
			this.grp.Controls.Add(this.lbl9);
			this.grp.Controls.Add(this.lbl7);
			this.grp.Controls.Add(this.lbl6);
			this.grp.Controls.Add(this.lbl5);
			this.grp.Controls.Add(this.txtSize);
			this.grp.Controls.Add(this.lbl4);
			this.grp.Controls.Add(this.cboKind);
			this.grp.Controls.Add(this.lbl3);
			this.grp.Controls.Add(this.txtKCount);
			this.grp.Controls.Add(this.lbl2);
			this.grp.Controls.Add(this.txtName);
			this.grp.Controls.Add(this.lbl1);
			this.grp.Location = new System.Drawing.Point(7, 2);
			this.grp.Name = "grp";
			this.grp.Size = new System.Drawing.Size(377, 302);
			this.grp.TabIndex = 0;
			this.grp.TabStop = false;
			this.grp.Enter += new System.EventHandler(this.grp_Enter);
			// 
			// txtBH
			// 
			this.txtBH.Location = new System.Drawing.Point(126, 266);
			this.txtBH.Name = "txtBH";
			this.txtBH.Size = new System.Drawing.Size(215, 21);
			this.txtBH.TabIndex = 16;
			this.txtBH.Text = "";
			this.txtBH.KeyDown+=new KeyEventHandler(txtBH_KeyDown);
			this.txtBH.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 270);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(114, 16);
			this.label2.TabIndex = 34;
			this.label2.Text = "默认板厚";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNum
			// 
			this.txtNum.Location = new System.Drawing.Point(309, 24);
			this.txtNum.Name = "txtNum";
			this.txtNum.Size = new System.Drawing.Size(32, 21);
			this.txtNum.TabIndex = 3;
			this.txtNum.Text = "";
			this.txtNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(280, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 33;
			this.label1.Text = "数量";
			// 
			// cboName
			// 
			this.cboName.Items.AddRange(new object[] {
														 "KL",
														 "LL"});
			this.cboName.Location = new System.Drawing.Point(125, 24);
			this.cboName.Name = "cboName";
			this.cboName.Size = new System.Drawing.Size(64, 20);
			this.cboName.TabIndex = 0;
			this.cboName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// cboJ_Yao_Kind
			// 
			this.cboJ_Yao_Kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboJ_Yao_Kind.Items.AddRange(new object[] {
															   "G",
															   "N"});
			this.cboJ_Yao_Kind.Location = new System.Drawing.Point(126, 134);
			this.cboJ_Yao_Kind.Name = "cboJ_Yao_Kind";
			this.cboJ_Yao_Kind.Size = new System.Drawing.Size(46, 20);
			this.cboJ_Yao_Kind.TabIndex = 8;
			this.cboJ_Yao_Kind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// txtNodeLen
			// 
			this.txtNodeLen.Location = new System.Drawing.Point(126, 243);
			this.txtNodeLen.Name = "txtNodeLen";
			this.txtNodeLen.Size = new System.Drawing.Size(215, 21);
			this.txtNodeLen.TabIndex = 15;
			this.txtNodeLen.Text = "";
			this.txtNodeLen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtNodeLen.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtRamus
			// 
			this.txtRamus.Location = new System.Drawing.Point(309, 155);
			this.txtRamus.Name = "txtRamus";
			this.txtRamus.Size = new System.Drawing.Size(32, 21);
			this.txtRamus.TabIndex = 11;
			this.txtRamus.Text = "2";
			this.txtRamus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtRamus.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtKLen
			// 
			this.txtKLen.Location = new System.Drawing.Point(126, 221);
			this.txtKLen.Name = "txtKLen";
			this.txtKLen.Size = new System.Drawing.Size(215, 21);
			this.txtKLen.TabIndex = 14;
			this.txtKLen.Text = "";
			this.txtKLen.TextChanged += new System.EventHandler(this.txtKLen_TextChanged);
			this.txtKLen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtKLen.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_JiaLi
			// 
			this.txtJ_JiaLi.Location = new System.Drawing.Point(126, 199);
			this.txtJ_JiaLi.Name = "txtJ_JiaLi";
			this.txtJ_JiaLi.Size = new System.Drawing.Size(215, 21);
			this.txtJ_JiaLi.TabIndex = 13;
			this.txtJ_JiaLi.Text = "";
			this.txtJ_JiaLi.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_JiaLi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_JiaLi.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_LaJie
			// 
			this.txtJ_LaJie.Location = new System.Drawing.Point(126, 177);
			this.txtJ_LaJie.Name = "txtJ_LaJie";
			this.txtJ_LaJie.Size = new System.Drawing.Size(215, 21);
			this.txtJ_LaJie.TabIndex = 12;
			this.txtJ_LaJie.Text = "";
			this.txtJ_LaJie.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_LaJie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_LaJie.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_Yao
			// 
			this.txtJ_Yao.Location = new System.Drawing.Point(173, 133);
			this.txtJ_Yao.Name = "txtJ_Yao";
			this.txtJ_Yao.Size = new System.Drawing.Size(168, 21);
			this.txtJ_Yao.TabIndex = 9;
			this.txtJ_Yao.Text = "";
			this.txtJ_Yao.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_Yao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_Yao.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_Gu
			// 
			this.txtJ_Gu.Location = new System.Drawing.Point(126, 155);
			this.txtJ_Gu.Name = "txtJ_Gu";
			this.txtJ_Gu.Size = new System.Drawing.Size(151, 21);
			this.txtJ_Gu.TabIndex = 10;
			this.txtJ_Gu.Text = "";
			this.txtJ_Gu.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_Gu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_Gu.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_Down
			// 
			this.txtJ_Down.Location = new System.Drawing.Point(126, 111);
			this.txtJ_Down.Name = "txtJ_Down";
			this.txtJ_Down.Size = new System.Drawing.Size(215, 21);
			this.txtJ_Down.TabIndex = 7;
			this.txtJ_Down.Text = "";
			this.txtJ_Down.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_Down.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_Down.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// txtJ_Up
			// 
			this.txtJ_Up.Location = new System.Drawing.Point(126, 89);
			this.txtJ_Up.Name = "txtJ_Up";
			this.txtJ_Up.Size = new System.Drawing.Size(215, 21);
			this.txtJ_Up.TabIndex = 6;
			this.txtJ_Up.Text = "";
			this.txtJ_Up.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.txtJ_Up.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtJ_Up.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// lbl8
			// 
			this.lbl8.Location = new System.Drawing.Point(277, 160);
			this.lbl8.Name = "lbl8";
			this.lbl8.Size = new System.Drawing.Size(32, 16);
			this.lbl8.TabIndex = 27;
			this.lbl8.Text = "支数";
			// 
			// lbl13
			// 
			this.lbl13.Location = new System.Drawing.Point(7, 247);
			this.lbl13.Name = "lbl13";
			this.lbl13.Size = new System.Drawing.Size(115, 16);
			this.lbl13.TabIndex = 32;
			this.lbl13.Text = "默认支座";
			this.lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl12
			// 
			this.lbl12.Location = new System.Drawing.Point(8, 225);
			this.lbl12.Name = "lbl12";
			this.lbl12.Size = new System.Drawing.Size(114, 16);
			this.lbl12.TabIndex = 31;
			this.lbl12.Text = "默认跨长";
			this.lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl11
			// 
			this.lbl11.Location = new System.Drawing.Point(8, 202);
			this.lbl11.Name = "lbl11";
			this.lbl11.Size = new System.Drawing.Size(114, 16);
			this.lbl11.TabIndex = 30;
			this.lbl11.Text = "架立筋 A12";
			this.lbl11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl10
			// 
			this.lbl10.Location = new System.Drawing.Point(8, 180);
			this.lbl10.Name = "lbl10";
			this.lbl10.Size = new System.Drawing.Size(114, 16);
			this.lbl10.TabIndex = 29;
			this.lbl10.Text = "拉筋 A8@400";
			this.lbl10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl9
			// 
			this.lbl9.Location = new System.Drawing.Point(2, 137);
			this.lbl9.Name = "lbl9";
			this.lbl9.Size = new System.Drawing.Size(120, 16);
			this.lbl9.TabIndex = 28;
			this.lbl9.Text = "腰筋 G/N4B12";
			this.lbl9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl7
			// 
			this.lbl7.Location = new System.Drawing.Point(2, 159);
			this.lbl7.Name = "lbl7";
			this.lbl7.Size = new System.Drawing.Size(120, 16);
			this.lbl7.TabIndex = 26;
			this.lbl7.Text = "箍筋 A8@100/200";
			this.lbl7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl6
			// 
			this.lbl6.Location = new System.Drawing.Point(2, 115);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(120, 16);
			this.lbl6.TabIndex = 25;
			this.lbl6.Text = "下部筋 2B18";
			this.lbl6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl5
			// 
			this.lbl5.Location = new System.Drawing.Point(2, 94);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(120, 16);
			this.lbl5.TabIndex = 24;
			this.lbl5.Text = "上部贯通筋 2B20";
			this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSize
			// 
			this.txtSize.Location = new System.Drawing.Point(126, 67);
			this.txtSize.Name = "txtSize";
			this.txtSize.Size = new System.Drawing.Size(215, 21);
			this.txtSize.TabIndex = 5;
			this.txtSize.Text = "";
			this.txtSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtSize.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// lbl4
			// 
			this.lbl4.Location = new System.Drawing.Point(2, 70);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(120, 16);
			this.lbl4.TabIndex = 23;
			this.lbl4.Text = "截面尺寸 300*600";
			this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboKind
			// 
			this.cboKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboKind.Items.AddRange(new object[] {
														 "框架梁",
														 "非框架梁",
														 "屋面框架梁",
														 "框支梁"});
			this.cboKind.Location = new System.Drawing.Point(126, 46);
			this.cboKind.Name = "cboKind";
			this.cboKind.Size = new System.Drawing.Size(215, 20);
			this.cboKind.TabIndex = 4;
			this.cboKind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// lbl3
			// 
			this.lbl3.Location = new System.Drawing.Point(2, 52);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(120, 16);
			this.lbl3.TabIndex = 22;
			this.lbl3.Text = "类型";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtKCount
			// 
			this.txtKCount.Location = new System.Drawing.Point(249, 24);
			this.txtKCount.Name = "txtKCount";
			this.txtKCount.Size = new System.Drawing.Size(28, 21);
			this.txtKCount.TabIndex = 2;
			this.txtKCount.Text = "";
			this.txtKCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtKCount.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// lbl2
			// 
			this.lbl2.Location = new System.Drawing.Point(223, 29);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(32, 13);
			this.lbl2.TabIndex = 21;
			this.lbl2.Text = "跨数";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(189, 24);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(32, 21);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.txtName.Enter += new System.EventHandler(this.Control_Enter);
			// 
			// btnSure
			// 
			this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSure.Location = new System.Drawing.Point(392, 232);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(80, 24);
			this.btnSure.TabIndex = 17;
			this.btnSure.Text = "确定";
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "取消";
			// 
			// frmInputL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(490, 311);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.grp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInputL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "梁集中标注";
			this.Load += new System.EventHandler(this.frmInputL_Load);
			this.grp.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		private void grp_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void frmInputL_Load(object sender, System.EventArgs e)
		{			
			// Focus the group first so that the name combo receives the caret when the form opens.
			grp.Focus();
			cboName.Focus();
		}

		/// <summary>
		/// The button's DialogResult is OK, so a ShowDialog caller gets OK after these values are
		/// copied into m_Info.
		/// </summary>
		private void btnSure_Click(object sender, System.EventArgs e)
		{
			m_Info.Para_Name1=cboName.Text;			
			m_Info.Para_Name2=txtName.Text;
			m_Info.Para_Num=txtNum.Text;
			m_Info.Para_KCount = clsPub.ToInt(txtKCount.Text);
			m_Info.Para_Kind = cboKind.Text;
			m_Info.Size=txtSize.Text;
			m_Info.Para_J_Up=txtJ_Up.Text;
			m_Info.Para_J_Down=txtJ_Down.Text;
			m_Info.Para_J_Gu=txtJ_Gu.Text;
			m_Info.Para_Ramus = clsPub.ToInt(txtRamus.Text);
			// The G/N prefix and the box text are stored as one string, which SetInfo splits
			// again.
			m_Info.Para_J_Yao=cboJ_Yao_Kind.Text+txtJ_Yao.Text;
			m_Info.Para_J_LaJie=txtJ_LaJie.Text;
			m_Info.Para_J_JiaLi=txtJ_JiaLi.Text;
			m_Info.Para_KLen=clsPub.ToInt(txtKLen.Text);
			m_Info.NodeLen=txtNodeLen.Text;

			m_Info.Para_BH=clsPub.ToInt(txtBH.Text);

			Close();			
		}

		/// <summary>
		/// 获取梁集中标注信息类
		/// </summary>
		public InfoCake.clsInfo_KL GetInfo()
		{
			return m_Info;
		}

		/// <summary>
		/// 设置梁集中标注信息
		/// </summary>
		public void SetInfo(InfoCake.clsInfo_KL p_Info)
		{
			// Empty strings and non-positive numbers leave the control's current value, so the
			// constructor's selections and txtRamus's default "2" survive.
			if (p_Info.Para_Name1!="") cboName.Text=p_Info.Para_Name1;			
			txtName.Text=p_Info.Para_Name2;

			if (p_Info.Para_Kind!="")
			{
				cboKind.Text=p_Info.Para_Kind;
			}

			txtSize.Text=p_Info.Para_Size;
			txtJ_Up.Text=p_Info.Para_J_Up;
			txtJ_Down.Text=p_Info.Para_J_Down;
			txtJ_Gu.Text=p_Info.Para_J_Gu;
			if (p_Info.Para_Ramus>0)
			{
				txtRamus.Text=p_Info.Para_Ramus.ToString();
			}

			if (p_Info.Para_J_Yao!="")
			{
				// The first letter is upper-cased before the check. For example, "n4B12" sets the
				// combo to "N" and the box to "4B12", while "4B12" goes whole into the box.
				if (p_Info.Para_J_Yao.Substring(0,1).ToUpper()=="G" || p_Info.Para_J_Yao.Substring(0,1).ToUpper()=="N")
				{
					cboJ_Yao_Kind.Text=p_Info.Para_J_Yao.Substring(0,1).ToUpper();
					txtJ_Yao.Text=p_Info.Para_J_Yao.Substring(1);
				}
				else
				{	
					txtJ_Yao.Text=p_Info.Para_J_Yao;
				}
			}

			txtJ_LaJie.Text=p_Info.Para_J_LaJie;
			txtJ_JiaLi.Text=p_Info.Para_J_JiaLi;
			
			if (p_Info.Para_KLen>0)
			{
				txtKLen.Text=p_Info.Para_KLen.ToString();
			}

			if (p_Info.Para_B1>0)
			{
				txtNodeLen.Text=p_Info.Para_B1.ToString();
			}	
	
			if (p_Info.Para_BH>0)
			{
				txtBH.Text=p_Info.Para_BH.ToString();
			}	
		}

		private void OnTextChanged(object sender, System.EventArgs e)
		{
			TextBox txt=(TextBox)sender;
			string strText=txt.Text;
			// Assigning txt.Text below raises TextChanged again, and that nested call leaves the
			// text alone only when the helper returns its input unchanged.
			string strResult=clsFunction.GetStringBySwapRate(strText);
			if(strResult!=strText)
			{				
				// Assigning Text moves the caret, so its position is saved first. The position is
				// stepped back one when the length changed or the old text ended in "*6"; for
				// example, 5 becomes 4.
				int nInsertLoaction=txt.SelectionStart;
				txt.Text=strResult;
				if (strResult.Length!=strText.Length)
				{
					nInsertLoaction--;
				}
				else if(strText.EndsWith("*6"))
				{
					nInsertLoaction--;
				}

				// A position of zero or less is not applied, so the caret stays where the Text
				// assignment left it.
				if (nInsertLoaction>0)
					txt.SelectionStart=nInsertLoaction;
			}		
		}

		private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// Return moves focus to the next control in tab order.
				this.GetNextControl((Control)sender, true).Focus();
			}
		}

		private void txtKLen_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void Control_Enter(object sender, System.EventArgs e)
		{
			// The cast holds because this handler is attached only to text boxes. Selecting the
			// whole text lets typing replace the old value.
			TextBox txtbox=(TextBox)(sender);
			txtbox.SelectionStart=0;
			txtbox.SelectionLength=txtbox.Text.Length;
		}


		private void txtBH_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// On this last field, Return goes to the OK button instead of the next control.
			if(e.KeyCode == Keys.Return)
				btnSure.Focus();
		}
	}
}
