/*
 * Dialog that shows a rule table from a work string and a system string in an editable grid, one
 * drop-down list per column, with an optional image named in the system string. OK writes the
 * cells back to the table and keeps its SetupStr; Cancel leaves SetupStr empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PE.WorkNum
{
	/// <summary>
	/// 计算规则设置
	/// </summary>
	public class frmCaleKindSetup : PE.FormDir.ImeForm
	{

		/// <summary>
		/// 表格
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private Button btnCancel;
        private Button btnSure;
		private string m_setupStr = "";
        //对应厂商定制的计算规则数据类
        private clsCaleKindTable m_caleKindTable;
        private PictureBox m_pic;

		public string SetupStr
		{
			get
			{
				return m_setupStr;
			}
		}


		private System.ComponentModel.Container components = null;

		public frmCaleKindSetup(string p_caleKindSetupStr_work,
								string p_caleKindSetupStr_sys)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// The designer turns editing off; it is switched on here so rules can be changed.
			m_f.AllowEditing = true;

			LoadInfo(p_caleKindSetupStr_work, p_caleKindSetupStr_sys);

            // The third '@' item, when present, is an image file name under the System\Ico folder.
            string[] x = p_caleKindSetupStr_sys.Split('@');
            if (x.Length > 2)
                m_pic.Image = new Bitmap((Project.clsPub.Path + "System\\Ico\\" + x[2]).Replace('\\','/'));
		}


		/// <summary>
		/// 加载计算规则数据
		/// </summary>
		private void LoadInfo(	string p_caleKindSetupStr_work,
								string p_caleKindSetupStr_sys)
		{
			m_f.Rows.Count = 1;
			m_f.Rows.Count = 1;

            m_caleKindTable = new clsCaleKindTable(p_caleKindSetupStr_work, p_caleKindSetupStr_sys);

            for (int i = 0; i < m_caleKindTable.ColCount; i++)
            {
                // Header goes in row 0; table column i maps to grid column i+1.
                m_f.Cols.Count = m_f.Cols.Count + 1;
                int k = m_f.Cols.Count - 1;
                m_f.Cols[k].Width = 100;
                m_f[0, k] = m_caleKindTable.GetHeadName(i);

                m_f.Cols[k].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                m_f.Cols[k].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            }

            // Extra trailing column that btnSure_Click stops before.
            m_f.Cols.Count = m_f.Cols.Count + 1;
            for (int i = 0; i < m_caleKindTable.RowCount; i++)
            {
                m_f.Rows.Count = m_f.Rows.Count + 1;
                int nRow = m_f.Rows.Count - 1;

                for (int j = 0; j < m_caleKindTable.ColCount; j++)
                {
                    m_f[nRow, j + 1] = m_caleKindTable.GetCellText(i, j);
                }
            }

            for (int i = 0; i < m_caleKindTable.ColCount; i++)
            {
                int t = i + 1;
                // Applied after all rows exist, since the range ends at the current last row.
                C1.Win.C1FlexGrid.CellStyle cs = m_f.Styles.Add("Style" + i.ToString());
                cs.DataType = typeof(string);
                cs.ComboList = m_caleKindTable.GetRefValue(i);

                C1.Win.C1FlexGrid.CellRange cr = m_f.GetCellRange(1, t, m_f.Rows.Count - 1, t);
                cr.Style = cs;
            }
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.m_pic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            this.SuspendLayout();
            // 
            // m_f
            // 
            this.m_f.AllowEditing = false;
            this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.m_f.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_f.BackColor = System.Drawing.SystemColors.Window;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.m_f.ColumnInfo = "1,1,0,0,0,75,Columns:0{Width:20;TextAlign:CenterCenter;TextAlignFixed:CenterCente" +
                "r;}\t";
            this.m_f.ExtendLastCol = true;
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(3, 0);
            this.m_f.Name = "m_f";
            this.m_f.Rows.Count = 1;
            this.m_f.Rows.MinSize = 20;
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f.Size = new System.Drawing.Size(562, 208);
            this.m_f.TabIndex = 23;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(496, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消";
            // 
            // btnSure
            // 
            this.btnSure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSure.Location = new System.Drawing.Point(416, 240);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(72, 24);
            this.btnSure.TabIndex = 24;
            this.btnSure.Text = "确定";
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // m_pic
            // 
            this.m_pic.Location = new System.Drawing.Point(16, 216);
            this.m_pic.Name = "m_pic";
            this.m_pic.Size = new System.Drawing.Size(216, 80);
            this.m_pic.TabIndex = 26;
            this.m_pic.TabStop = false;
            // 
            // frmCaleKindSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(570, 303);
            this.Controls.Add(this.m_pic);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.m_f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCaleKindSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "计算规则设置";
            this.Load += new System.EventHandler(this.frmCaleKindSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void frmCaleKindSetup_Load(object sender, System.EventArgs e)
		{
		}

		private void btnSure_Click(object sender, System.EventArgs e)
		{
			//计算规则处理
			for(int i=1; i<m_f.Rows.Count; i++)
			{
				// Same +1 offsets as LoadInfo, skipping column 0 and the trailing extra column.
				for(int j=1; j<m_f.Cols.Count-1; j++)
				{
                    m_caleKindTable.SetCellText(i - 1, j - 1, Project.clsPub.GetStringByObject(m_f[i, j]));
				}
			}

            //计算规则返回值
            m_setupStr = m_caleKindTable.SetupStr;
		}
	}
}
