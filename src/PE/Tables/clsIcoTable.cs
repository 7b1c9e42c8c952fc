/*
 * Shows one icon part's properties as name and value rows in a FlexGrid and writes edits back to
 * that part. A caller sets Ico, calls Refresh to fill rows 1 to 7 from it, and places the Table
 * control on a form. Moving to a value cell turns on editing there and attaches a drop-down list
 * to the two kind rows. After any edit, every value cell is read back into the part, not just the
 * edited one.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ruler;

namespace PE.Tables
{
	/// <summary>
	/// Property grid for an icon element.
	/// </summary>
    public class clsIcoTable
    {
		#region 定义变量

		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
        private PE.Parts.clsPartsIco m_ico;

		#endregion

        #region 属性

		public System.Windows.Forms.Control Table
		{
			get
			{
				return m_f;
			}
		}
		public PE.Parts.clsPartsIco Ico
		{
            set
            {
                m_ico = value;
            }
		}
    
		#endregion

		#region 初始化

		public clsIcoTable()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
            this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
            // 
            // m_f
            // 
            this.m_f.BackColor = System.Drawing.SystemColors.Window;
            this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.m_f.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.m_f.Location = new System.Drawing.Point(10, 10);
            this.m_f.Name = "m_f";
            this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_f.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.m_f.Size = new System.Drawing.Size(192, 64);
            this.m_f.AllowSorting = AllowSortingEnum.None;

            this.m_f.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.m_f_AfterRowColChange);
            this.m_f.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.m_f_AfterEdit);
            
            ((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();

            this.m_f.Cols.Count = 3;
            this.m_f.Rows.Count = 10;

            this.m_f.Cols[0].Width = 12;

            this.m_f.Cols[1].Width = 80;
            this.m_f.Cols[2].Width = 80;
            

            this.m_f.Cols[1].Caption = "属性名称";
            this.m_f.Cols[2].Caption = "值";
            this.m_f.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            this.m_f.Cols[2].TextAlign = TextAlignEnum.LeftCenter;

            this.m_f.ExtendLastCol = true;

            //------------------
            //自定义风格
            //------------------
            CellStyle sty;
            sty = this.m_f.Styles.Add("IcoKind");
            sty.DataType = typeof(string);
            sty.ComboList = "独立图元|表格图元";

            sty = this.m_f.Styles.Add("ShowKind");
            sty.DataType = typeof(string);
            sty.ComboList = "标准图元|小图元";
        }


        #endregion

        #region 方法

        /// <summary>
        /// Ico must be set first, because each row reads from m_ico without a null check.
        /// </summary>
        public void Refresh()
        {
            // Shrinking to the header row drops the old rows, so growing back to 12 gives empty
            // rows, and rows 8 to 11 stay blank.
            this.m_f.Rows.Count = 1;
            this.m_f.Rows.Count = 12;
            
            this.m_f[1, 1] = "参考图元";
            this.m_f[1, 2] = this.m_ico.RefIco;

            this.m_f[2, 1] = "条件";
            this.m_f[2, 2] = m_ico.Condition;

            this.m_f[3, 1] = "X坐标";
            this.m_f[3, 2] = this.m_ico.ViewCell.StartP.X.ToString();

            this.m_f[4, 1] = "Y坐标";
            this.m_f[4, 2] = this.m_ico.ViewCell.StartP.Y.ToString();

            this.m_f[5, 1] = "类型";
            this.m_f[5, 2] = this.m_ico.IcoKind;

            this.m_f[6, 1] = "关键字";
            this.m_f[6, 2] = this.m_ico.IcoKey;

            this.m_f[7, 1] = "显示类型";
            this.m_f[7, 2] = this.m_ico.ShowKind;
        }

        #endregion

        #region 事件

        private void m_f_AfterRowColChange(object sender, RangeEventArgs e)
        {
            //设置文本框类型 
            if (this.m_f.Row>0 && this.m_f.Col == 2)
            {
                m_f.AllowEditing = true;
                // The combo style is chosen by the label text in column 1, so it follows the names
                // written by Refresh rather than a row number.
                if(Project.clsPub.GetStringByObject(this.m_f[this.m_f.Row, 1])=="类型")
                {
                    C1.Win.C1FlexGrid.CellRange rg = this.m_f.GetCellRange(this.m_f.Row, 2, this.m_f.Row, 2);
                    rg.Style = this.m_f.Styles["IcoKind"];
                }
                else if (Project.clsPub.GetStringByObject(this.m_f[this.m_f.Row, 1]) == "显示类型")
                {
                    C1.Win.C1FlexGrid.CellRange rg = this.m_f.GetCellRange(this.m_f.Row, 2, this.m_f.Row, 2);
                    rg.Style = this.m_f.Styles["ShowKind"];
                }
            }
            else m_f.AllowEditing = false;
        }

        private void m_f_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Edits made before Ico is set change only the grid.
            if (this.m_ico != null)
            {
                string str = "";
                str = Project.clsPub.GetStringByObject(this.m_f[1, 2]);
                this.m_ico.RefIco = str;

                str = Project.clsPub.GetStringByObject(this.m_f[2, 2]);
                this.m_ico.Condition = str;

                string sx = Project.clsPub.GetStringByObject(this.m_f[3, 2]);
                string sy = Project.clsPub.GetStringByObject(this.m_f[4, 2]);
                // X and Y are rebuilt together, so an edit to any row also rewrites StartP.
                System.Drawing.Point p = new Point(Project.clsPub.ToInt(sx), Project.clsPub.ToInt(sy));
                this.m_ico.ViewCell.StartP = p;

                this.m_ico.IcoKind = Project.clsPub.GetStringByObject(this.m_f[5, 2]);
                this.m_ico.IcoKey = Project.clsPub.GetStringByObject(this.m_f[6, 2]);
                this.m_ico.ShowKind = Project.clsPub.GetStringByObject(this.m_f[7, 2]);
            }
        }

        #endregion
    }
}
