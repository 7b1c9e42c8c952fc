/*
 * Batch-input dialog that asks for a text and a start and end row. Enter moves focus from the text
 * to the start row, then the end row, then OK, and Escape closes the form. On OK the values are
 * stored for the caller, and the text is added to the shared Project.clsPub.InputInfoArray history
 * if it is not already there. That history fills the text combo the next time the dialog opens.
 * When m_paraKind names 钢筋信息, typed text is rewritten by GetStringBySwapRate as it changes.
 */
namespace PE.Form
{
	/// <summary>
	/// frmInput 的摘要说明。
	/// </summary>
	public class frmInput : PE.FormDir.ImeForm
	{
        private System.Windows.Forms.GroupBox grp;
        private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.ComboBox cboStart;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.ComboBox cboStr;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cboEnd;
        /// <summary>
        /// Zero means no preset; the load handler fills the start combo only for values above zero.
        /// </summary>
        private int m_startRow = 0;
        public int StartRow
        {
            get
            {
                return m_startRow;
            }
            set
            {
                m_startRow = value;
            }
        }
        private int m_endRow = 0;
        public int EndRow
        {
            get
            {
                return m_endRow;
            }
            set
            {
                m_endRow = value;
            }
        }
        private string m_inputStr = "";
        public string InputStr
        {
            get
            {
                return m_inputStr;
            }
        }

        /// <summary>
        /// Compared with the name of Project.ParaKind.钢筋信息 to decide whether text is rewritten.
        /// </summary>
        private string m_paraKind = "";
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmInput(string p_paraKind)
		{
            m_paraKind = p_paraKind;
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
            this.grp = new System.Windows.Forms.GroupBox();
            this.cboEnd = new System.Windows.Forms.ComboBox();
            this.lbl2 = new System.Windows.Forms.Label();
            this.cboStart = new System.Windows.Forms.ComboBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.cboStr = new System.Windows.Forms.ComboBox();
            this.lbl = new System.Windows.Forms.Label();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp
            // 
            this.grp.Controls.Add(this.cboEnd);
            this.grp.Controls.Add(this.lbl2);
            this.grp.Controls.Add(this.cboStart);
            this.grp.Controls.Add(this.lbl1);
            this.grp.Controls.Add(this.cboStr);
            this.grp.Controls.Add(this.lbl);
            this.grp.Location = new System.Drawing.Point(8, 8);
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size(320, 88);
            this.grp.TabIndex = 1;
            this.grp.TabStop = false;
            // 
            // cboEnd
            // 
            this.cboEnd.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
            this.cboEnd.Location = new System.Drawing.Point(248, 52);
            this.cboEnd.Name = "cboEnd";
            this.cboEnd.Size = new System.Drawing.Size(56, 20);
            this.cboEnd.TabIndex = 7;
            this.cboEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboEnd_KeyDown);
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(200, 56);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(56, 16);
            this.lbl2.TabIndex = 6;
            this.lbl2.Text = "结束行：";
            // 
            // cboStart
            // 
            this.cboStart.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
            this.cboStart.Location = new System.Drawing.Point(128, 53);
            this.cboStart.Name = "cboStart";
            this.cboStart.Size = new System.Drawing.Size(56, 20);
            this.cboStart.TabIndex = 5;
            this.cboStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboStart_KeyDown);
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(80, 57);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(56, 16);
            this.lbl1.TabIndex = 4;
            this.lbl1.Text = "开始行：";
            // 
            // cboStr
            // 
            this.cboStr.Location = new System.Drawing.Point(80, 24);
            this.cboStr.Name = "cboStr";
            this.cboStr.Size = new System.Drawing.Size(226, 20);
            this.cboStr.TabIndex = 3;
            this.cboStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboStr_KeyDown);
            this.cboStr.TextChanged += new System.EventHandler(this.cboStr_TextChanged);
            this.cboStr.SelectedIndexChanged += new System.EventHandler(this.cboStr_SelectedIndexChanged);
            // 
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(16, 27);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(72, 16);
            this.lbl.TabIndex = 2;
            this.lbl.Text = "输入内容：";
            // 
            // btnSure
            // 
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSure.Location = new System.Drawing.Point(164, 104);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(72, 24);
            this.btnSure.TabIndex = 8;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(240, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            // 
            // frmInput
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(338, 143);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.grp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量输入";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInput_KeyDown);
            this.Load += new System.EventHandler(this.frmInput_Load);
            this.grp.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Each Enter press moves focus one field on, ending on OK so a further Enter can confirm.
        /// </summary>
        private void cboStr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                cboStart.Focus();
        }

        private void cboStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                cboEnd.Focus();
        }

        private void cboEnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                btnSure.Focus();
        }

        private void frmInput_Load(object sender, System.EventArgs e)
        {
            if (m_startRow > 0)
                cboStart.Text = m_startRow.ToString();
            if (m_endRow > 0)
                cboEnd.Text = m_endRow.ToString();

            // History entries are added in stored order, so the oldest text comes first in the
            // list.
            for (int i = 0; i < Project.clsPub.InputInfoArray.Count; i++)
            {
                cboStr.Items.Add(Project.clsPub.InputInfoArray[i]);
            }

            cboStr.Focus();
        }

        private void btnSure_Click(object sender, System.EventArgs e)
        {
            m_inputStr = cboStr.Text;
            // Both rows are read from the combo text, so values typed outside the 1 to 20 list are
            // also taken.
            m_startRow = Project.clsPub.ToInt(cboStart.Text);
            m_endRow = Project.clsPub.ToInt(cboEnd.Text);

            // 重复则不保存
            bool isHave = false;
            // Exact string comparison; the loop runs through the whole list even after a match,
            // and an empty text is stored too if not yet present.
            for (int i = 0; i < Project.clsPub.InputInfoArray.Count; i++)
            {
                if (Project.clsPub.InputInfoArray[i].ToString() == m_inputStr)
                    isHave = true;
            }
            if (!isHave)
                Project.clsPub.InputInfoArray.Add(m_inputStr);
        }

        private void cboStr_TextChanged(object sender, System.EventArgs e)
        {
            if (m_paraKind == Project.ParaKind.钢筋信息.ToString())
            {
                string str = cboStr.Text;
                string newStr = App.clsFunction.GetStringBySwapRate(str);
                // Setting Text raises TextChanged again, so writing only when the text changed
                // stops the repeat once the rewrite gives the same string.
                if (newStr != str)
                {
                    cboStr.Text = newStr;
                    // Puts the caret at the end of the rewritten text so typing goes on after it.
                    cboStr.SelectionStart = newStr.Length;
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler whichever control has focus.
        /// </summary>
        private void frmInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        private void cboStr_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
	}
}
