/*
 * Captures a rectangular block of a C1FlexGrid selection as text in a private DataTable, then
 * hands it back cell by cell by zero-based position. SpanTable must run first to fill the table,
 * and each call discards the previous capture. RowCount, ColCount and GetCellText all read that
 * same table.
 */
using C1.Win.C1FlexGrid;
using System.Data;

namespace Project
{
    /// <summary>
    /// 一般表格的复制（行可能不连续）
    /// </summary>
    public class clsCopyCellInfo
    {
        //欲粘贴的记录集
        private DataTable m_table = new DataTable();

        public clsCopyCellInfo()
        {
        }

        /// <summary>
        /// 读取选中的表格
        /// </summary>
        public void SpanTable(C1.Win.C1FlexGrid.C1FlexGrid p_F)
        {
            // Both rows and columns are cleared, so a new capture never inherits the shape of an
            // earlier one.
            this.m_table.Rows.Clear();
            this.m_table.Columns.Clear();
            int StartRow;
            int EndRow;
            // The selection can be dragged in either direction, so the two corners are ordered;
            // for Row 5 and RowSel 2 the range becomes 2 to 5.
            if (p_F.RowSel > p_F.Row)
            {
                StartRow = p_F.Row;
                EndRow = p_F.RowSel;
            }
            else
            {
                StartRow = p_F.RowSel;
                EndRow = p_F.Row;
            }

            int StartCol;
            int EndCol;
            if (p_F.ColSel > p_F.Col)
            {
                StartCol = p_F.Col;
                EndCol = p_F.ColSel;
            }
            else
            {
                StartCol = p_F.ColSel;
                EndCol = p_F.Col;
            }

            // When the column just right of the selection has zero width, it is pulled into the
            // range too; at most one such column is added.
            if (EndCol < p_F.Cols.Count - 1 && p_F.Cols[EndCol + 1].Width == 0)
            {
                EndCol = EndCol + 1;
            }

            // Table columns are numbered from C1 wherever the selection starts, so grid columns 3
            // to 5 become C1, C2 and C3.
            int j = 0;
            for (int i = StartCol; i <= EndCol; i++)
            {
                j = j + 1;
                this.m_table.Columns.Add("C" + j);
            }

            System.Data.DataRow row;
            int k;
            for (int i = StartRow; i <= EndRow; i++)
            {
                row = this.m_table.NewRow();
                j = 0;
                for (k = StartCol; k <= EndCol; k++)
                {
                    j = j + 1;
                    // Each grid value is turned into text by clsPub.GetStringByObject before it is
                    // stored.
                    row["C" + j] = clsPub.GetStringByObject(p_F[i, k]);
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
            // p_col 0 reads C1, the first captured column; a row or column at or past the captured
            // counts gives an empty string.
            int i = p_col + 1;
            if (p_row < this.RowCount && p_col < this.ColCount)
            {
                return this.m_table.Rows[p_row]["C" + i].ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
