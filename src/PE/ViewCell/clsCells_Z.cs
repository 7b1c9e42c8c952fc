/*
 * Keeps a list of clsCell_Z objects that mark a block of positions on a C1FlexGrid, converts the
 * list to and from a '◆'-joined text stream, and paints each cell's mark and its four border
 * lines. Sides are numbered 1 to 4 (left, top, right, bottom) and read from the cell's MB. A
 * stored 0 means the side is worked out by GetMBState_Auto from which neighbouring positions hold
 * cells. DelCell, SetBorderState and SetQState walk an inclusive rectangle of rows and columns and
 * act only where a cell exists, and every lookup is a linear scan through GetOneCell.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
namespace PE.ViewCell
{
    /// <summary>
    /// 单元格集合对象(用于装置单元格集)
    /// </summary>
    public class clsCells_Z
    {
        /// <summary>
        /// Cells in insertion order; nothing stops two entries from sharing the same row and
        /// column.
        /// </summary>
        private ArrayList m_lst = new ArrayList();

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsCells_Z()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_Str">字符流 诸如：1,2◆1,3</param>
        public clsCells_Z(string p_Str)
        {
            //若字符流不为空 则产生单元格对象并加入集合对象
            if (p_Str != "")
            {
                // Each '◆'-separated item goes whole to clsCell_Z, so "1,2◆1,3" gives two cells;
                // an empty stream gives an empty set, while a null stream passes the check above
                // and throws on Split.
                string[] strs = p_Str.Split('◆');
                for (int i = 0; i < strs.Length; i++)
                {
                    clsCell_Z Cell = new clsCell_Z(strs[i]);
                    Add(Cell);
                }
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        public clsCell_Z this[int index]
        {
            get
            {
                return (clsCell_Z)m_lst[index];
            }
        }

        /// <summary>
        /// 总数
        /// </summary>
        public int Count
        {
            get
            {
                return m_lst.Count;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="p_Cell"></param>
        public void Add(clsCell_Z p_Cell)
        {
            m_lst.Add(p_Cell);
        }

        /// <summary>
        /// 删除指定单元格对象
        /// </summary>
        /// <param name="p_Cell">单元格对象</param>
        public void Remove(clsCell_Z p_Cell)
        {
            m_lst.Remove(p_Cell);
        }

        /// <summary>
        /// 删除指定单元格对象
        /// </summary>
        /// <param name="p_index">序号</param>
        public void Remove(int p_index)
        {
            // Looks the cell up by position first, so an out-of-range index throws before anything
            // is removed; ArrayList.Remove then drops the first entry equal to it.
            m_lst.Remove(this[p_index]);
        }

        /// <summary>
        /// 根据GLX行列号得到单元格
        /// </summary>
        /// <param name="p_Row"></param>
        /// <param name="p_Col"></param>
        /// <returns></returns>
        public clsCell_Z GetOneCell(int p_Row, int p_Col)
        {
            // With several entries at one position the loop keeps overwriting, so the last one in
            // list order is returned; null means no cell there.
            clsCell_Z Cell = null;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Row == p_Row && this[i].Col == p_Col)
                {
                    Cell = this[i];
                }
            }

            return Cell;
        }

        /// <summary>
        /// 转化为字符流
        /// </summary>
        /// <returns>字符流</returns>
        public override string ToString()
        {
            // An empty set yields ""; the check keeps a separator from leading the first item, so
            // cells A and B give "A◆B", the shape the string constructor splits.
            string strS = "";
            for (int i = 0; i < Count; i++)
            {
                if (strS == "")
                    strS = this[i].ToString();
                else
                    strS = strS + "◆" + this[i].ToString();
            }
            return strS;
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="p_Grid"></param>
        /// <param name="p_Graphics"></param>
        public void Draw(C1.Win.C1FlexGrid.C1FlexGrid p_Grid, Graphics p_Graphics)
        {
            // Olive is the normal border, DeepPink the border for MB value 2, light grey the
            // border for -1, and p_White only marks sides that are skipped.
            Graphics graphics = p_Graphics;
            Pen p = new Pen(Color.Olive, 2);
            Pen p_Han = new Pen(Color.FromArgb(200, 200, 200), 2);
            Pen p_K = new Pen(Color.DeepPink, 2);
            Pen p_White = new Pen(Color.LightGoldenrodYellow, 2);
            //画单元格的边框---以下是画边框
            //循环集合
            SolidBrush m_brush = new SolidBrush(Color.Red);
            for (int i = 0; i < Count; i++)
            {
                // Reset per cell but not per side, so an MB value other than -1, 0, 1 or 2 keeps
                // the pen of the previous side, or olive on the first side.
                Pen p_Used = p;
                // Only cells above the first visible row or left of the first visible column are
                // skipped; cells past the bottom or right are still drawn at whatever rectangle
                // GetCellRect gives.
                clsCell_Z cell = this[i];
                //若Cell不在可见区域 则跳过
                if (cell.Row < p_Grid.TopRow || cell.Col < p_Grid.LeftCol) { continue; }
                //画标识
                if (cell.YQ == 1)
                {
                    // YQ 1 puts a bold 9-point "外" in red and YQ -1 a bold 12-point "×"; any other
                    // YQ draws no mark.
                    Font font = new Font("宋体", 9, FontStyle.Bold);
                    SizeF sizeF = graphics.MeasureString("外", font);
                    // Centres the text: for a cell 60 wide at x=100 and text 12 wide, x = 100 + 30
                    // - 6 = 124.
                    graphics.DrawString("外", font, m_brush, p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width / 2 - sizeF.Width / 2, p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height / 2 - sizeF.Height / 2);
                    font.Dispose();
                    font = null;
                }
                else if (cell.YQ == -1)
                {
                    Font font = new Font("宋体", 12, FontStyle.Bold);
                    SizeF sizeF = graphics.MeasureString("×", font);
                    graphics.DrawString("×", font, m_brush, p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width / 2 - sizeF.Width / 2, p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height / 2 - sizeF.Height / 2);
                    font.Dispose();
                    font = null;
                }

                //循环边
                for (int j = 1; j <= 4; j++)
                {
                    //单元格边是关键边 画
                    int k = cell.MB[j];
                    if (k == 1)
                    {
                        p_Used = p;
                    }
                    else if (k == 2)
                    {
                        p_Used = p_K;
                    }
                    else if (k == -1)
                    {
                        p_Used = p_Han;
                    }
                    else if (k == 0)
                    {
                        // A stored 0 defers to the neighbour analysis; its own 0 result, a side
                        // shared with another cell, maps to p_White and is not drawn.
                        k = GetMBState_Auto(cell, j);
                        if (k == 1)
                            p_Used = p;
                        else if (k == -1)
                            p_Used = p_Han;
                        else
                            p_Used = p_White;
                    }



                    if (p_Used != p_White)
                    {
                        //循环边的下标
                        if (j == 1)//左边
                        {
                            // Left and top lines sit one pixel outside the rectangle: for a cell
                            // at (100,50) sized 60×20 the left line runs from (99,49) to (99,69),
                            // and the right line below is at x=160.
                            graphics.DrawLine(p_Used,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height - 1);
                        }
                        else if (j == 2)//上边
                        {
                            graphics.DrawLine(p_Used,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top - 1);
                        }
                        else if (j == 3)//右边
                        {
                            graphics.DrawLine(p_Used,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height - 1);
                        }
                        else if (j == 4)//下边
                        {
                            graphics.DrawLine(p_Used,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Left + p_Grid.GetCellRect(cell.Row, cell.Col).Width - 1,
                                p_Grid.GetCellRect(cell.Row, cell.Col).Top + p_Grid.GetCellRect(cell.Row, cell.Col).Height);
                        }
                    }
                }
            }

            m_brush.Dispose();
            m_brush = null;
        }

        /// <summary>
        /// 得到边状态-自动分析
        /// </summary>
        /// <param name="p_Cell"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public int GetMBState_Auto(clsCell_Z p_Cell, int p_index)
        {
            // Starts at 1, an outer side drawn olive. Each side tests the same pattern turned to
            // face it: -1 when the three positions beyond the side and the two flanking the cell
            // are empty but the position opposite holds a cell; otherwise 0 when the position just
            // beyond the side holds a cell.
            int index = 1;
            if (p_index == 1)
            {
                // Left side example: for cell (5,5) with only (5,6) present, every test here is
                // true, so -1; with (5,4) present instead, the first test fails and the else gives
                // 0.
                if (GetOneCell(p_Cell.Row - 1, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col - 1) == null &&

                    GetOneCell(p_Cell.Row - 1, p_Cell.Col) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col) == null &&

                    GetOneCell(p_Cell.Row, p_Cell.Col + 1) != null)
                {
                    index = -1;
                }
                else
                {
                    if (GetOneCell(p_Cell.Row, p_Cell.Col - 1) != null)
                        index = 0;
                }
            }
            else if (p_index == 2)
            {
                // Top side: row above and both horizontal neighbours empty, cell below present,
                // gives -1.
                if (GetOneCell(p_Cell.Row - 1, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row - 1, p_Cell.Col) == null &&
                    GetOneCell(p_Cell.Row - 1, p_Cell.Col + 1) == null &&

                    GetOneCell(p_Cell.Row, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row, p_Cell.Col + 1) == null &&

                    GetOneCell(p_Cell.Row + 1, p_Cell.Col) != null)
                    {
                        index = -1;
                    }
                else
                {
                    if (GetOneCell(p_Cell.Row - 1, p_Cell.Col) != null)
                        index = 0;
                }
            }
            else if (p_index == 3)
            {
                // Right side mirrors the left, with the left neighbour as the opposite position.
                if (GetOneCell(p_Cell.Row - 1, p_Cell.Col + 1) == null &&
                    GetOneCell(p_Cell.Row, p_Cell.Col + 1) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col + 1) == null &&

                    GetOneCell(p_Cell.Row - 1, p_Cell.Col) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col) == null &&

                    GetOneCell(p_Cell.Row, p_Cell.Col - 1) != null)
                    {
                        index = -1;
                    }
                else
                {
                    if (GetOneCell(p_Cell.Row, p_Cell.Col + 1) != null)
                        index = 0;
                }
            }
            else if (p_index == 4)
            {
                if (GetOneCell(p_Cell.Row + 1, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col) == null &&
                    GetOneCell(p_Cell.Row + 1, p_Cell.Col + 1) == null &&

                    GetOneCell(p_Cell.Row, p_Cell.Col - 1) == null &&
                    GetOneCell(p_Cell.Row, p_Cell.Col + 1) == null &&

                    GetOneCell(p_Cell.Row - 1, p_Cell.Col) != null)
                    {
                        index = -1;
                    }
                else
                {
                    if (GetOneCell(p_Cell.Row + 1, p_Cell.Col) != null)
                        index = 0;
                }
            }

            // Depends only on which positions hold cells, never on MB, so results don't change
            // while MB values are being set; p_index outside 1 to 4 returns 1.
            return index;
        }

        /// <summary>
        /// 得到边状态-含取边设置
        /// </summary>
        /// <param name="p_Cell"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public int GetMBState(clsCell_Z p_Cell, int p_index)
        {
            //返回值初始化为当前内容
            int index = p_Cell.MB[p_index];
            //设置为自动分析
            if (index == 0)
                index = GetMBState_Auto(p_Cell, p_index);

            // 0 can still come back from the auto analysis for a shared side, which Draw leaves
            // undrawn.
            return index;
        }

        /// <summary>
        /// 根据位置删除单元格对象
        /// </summary>
        /// <param name="p_Row1"></param>
        /// <param name="p_Col1"></param>
        /// <param name="p_Row2"></param>
        /// <param name="p_Col2"></param>
        public void DelCell(int p_Row1, int p_Col1, int p_Row2, int p_Col2)
        {
            // If p_Row1 > p_Row2 or p_Col1 > p_Col2 the loops never run and nothing is removed.
            for (int i = p_Row1; i <= p_Row2; i++)
            {
                for (int j = p_Col1; j <= p_Col2; j++)
                {
                    for (int k = 0; k < Count; k++)
                    {
                        clsCell_Z Cell = this[k];
                        if (Cell.Row == i && Cell.Col == j)
                        {
                            this.Remove(Cell);
                            Cell = null;
                            // Removal shifts later entries down one slot, so k steps back to test
                            // the entry that moved in; duplicates at the same position are
                            // therefore all removed.
                            k = k - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置边状态
        /// </summary>
        /// <param name="p_Row1"></param>
        /// <param name="p_Col1"></param>
        /// <param name="p_Row2"></param>
        /// <param name="p_Col2"></param>
        /// <param name="p_State"></param>
        /// <param name="p_borderIndex"></param>
        public void SetBorderState(int p_Row1, int p_Col1, int p_Row2, int p_Col2, int p_State, int p_borderIndex)
        {
            for (int i = p_Row1; i <= p_Row2; i++)
            {
                for (int j = p_Col1; j <= p_Col2; j++)
                {
                    clsCell_Z cell = GetOneCell(i, j);
                    if (cell != null)
                    {
                        // 100 is a command, not a state: it stores the current auto result in MB
                        // so the side no longer follows later neighbour changes; any other value
                        // is stored as given.
                        if (p_State == 100)
                        {
                            cell.MB[p_borderIndex] = GetMBState_Auto(cell, p_borderIndex);
                        }
                        else
                        {
                            cell.MB[p_borderIndex] = p_State;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置区域
        /// </summary>
        /// <param name="p_Row1"></param>
        /// <param name="p_Col1"></param>
        /// <param name="p_Row2"></param>
        /// <param name="p_Col2"></param>
        /// <param name="p_State"></param>
        public void SetQState(int p_Row1, int p_Col1, int p_Row2, int p_Col2, int p_State)
        {
            for (int i = p_Row1; i <= p_Row2; i++)
            {
                for (int j = p_Col1; j <= p_Col2; j++)
                {
                    clsCell_Z cell = GetOneCell(i, j);
                    if (cell != null)
                    {
                        // Draw shows 1 as "外", -1 as "×" and nothing for other values.
                        cell.YQ = p_State;
                    }
                }
            }
        }


        
    }

}
