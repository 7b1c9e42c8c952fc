/*
 * Copies whole rows of a C1FlexGrid selection as text into a DataTable that callers can also read
 * or replace through Table, with a free-form TableKind tag stored alongside. SpanTable clears and
 * refills whichever table Table currently holds. RowCount, ColCount and GetCellText then read that
 * table by zero-based position. Every grid column from index 1 onward is captured, so table column
 * Cn always holds grid column n.
 */
using C1.Win.C1FlexGrid;
using System.Data;

namespace Project
{
    /// <summary>
    /// 普通表格的复制对象
    /// 行列均为连续，可以使用DataTalbe
    /// </summary>
    public class clsCopyTableInfo
    {
        //欲粘贴的记录集
        private DataTable m_table = new DataTable();

        /// <summary>
        /// This class only stores and returns this value; it never reads it itself.
        /// </summary>
        private string m_tableKind = "";

        public clsCopyTableInfo()
        {
        }

        /// <summary>
        /// 欲粘贴表格的类型(文件类型用FilePick)
        /// </summary>
        public string TableKind
        {
            get
            {
                return m_tableKind;
            }
            set
            {
                m_tableKind = value;
            }
        }

        /// <summary>
        /// 映射的DataTable
        /// </summary>
        public System.Data.DataTable Table
        {
            get
            {
                return this.m_table;
            }
            set
            {
                // After a table is assigned here, the next SpanTable clears and rebuilds that same
                // object rather than a new one.
                this.m_table = value;
            }
        }

        /// <summary>
        /// 读取选中的表格（整行选择）
        /// </summary>
        public void SpanTable(C1.Win.C1FlexGrid.C1FlexGrid p_F)
        {
            this.m_table.Rows.Clear();
            this.m_table.Columns.Clear();

            //建立数据表
            int i;
            // The loop starts at 1, so grid column 0 is never captured; a grid with 6 columns
            // yields C1 to C5.
            for (i = 1; i < p_F.Cols.Count; i++)
            {
                this.m_table.Columns.Add("C" + i.ToString());
            }
            int m;
            int n;
            // The selection corners are ordered so rows are always copied top to bottom, whichever
            // way the selection was dragged.
            if (p_F.RowSel > p_F.Row)
            {
                m = p_F.Row;
                n = p_F.RowSel;
            }
            else
            {
                m = p_F.RowSel;
                n = p_F.Row;
            }

            System.Data.DataRow row;
            for (i = m; i <= n; i++)
            {
                row = this.m_table.NewRow();
                for (int j = 1; j < p_F.Cols.Count; j++)
                {
                    row["C" + j.ToString()] = clsPub.GetStringByObject(p_F[i, j]);
                }
                this.m_table.Rows.Add(row);
            }
        }

        /// <summary>
        /// 获取行数
        /// </summary>
        public int RowCount
        {
            get
            {
                return this.m_table.Rows.Count;
            }
        }

        /// <summary>
        /// 获取列数
        /// </summary>
        public int ColCount
        {
            get
            {
                return this.m_table.Columns.Count;
            }
        }

        /// <summary>
        /// 根据提供的坐标，获取相应的单元格文本（以0开始）
        /// </summary>
        /// <param name="p_row"></param>
        /// <param name="p_col"></param>
        /// <returns></returns>
        public string GetCellText(int p_row, int p_col)
        {
            if (p_row < this.RowCount && p_col < this.ColCount)
            {
                // p_col 0 reads C1, which holds grid column 1; a row or column at or past the
                // captured counts gives an empty string.
                int i = p_col + 1;
                return this.m_table.Rows[p_row]["C" + i.ToString()].ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
