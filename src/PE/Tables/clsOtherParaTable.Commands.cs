/*
 * Grid commands for a part's parameter table. The handlers edit the FlexGrid m_f and keep the part
 * model m_parts in step: rows are added or removed in both, clipboard contents pass through the
 * shared Project.clsPub copy objects, and RefreshRowModel runs on each row a paste changes. Most
 * commands that change rows or cells return early while m_Lock is set. Grid column j maps to
 * parameter m_parts.OtherPara[j-1] and to table column "C"+(j-1). AddRow writes a row ID into the
 * last grid column. SpanTable copies the grid back into m_parts.Table.
 */
using System;
using System.Data;
using System.Drawing; 
using System.Windows.Forms;
using System.IO;
using C1.Win.C1FlexGrid;
using Project;
using PE.Para;

namespace PE.Tables 
{
	/// <summary>
	/// 组件属性表类。
	/// </summary>
	public partial class clsOtherParaTable 
	{
        //将表格数据写入构件表
        public void SpanTable(int p_startRow, int p_endRow)
        {
           if (m_parts == null)
                return;

            if (m_parts.Table.Columns.Count == 0)
                return;

            // The table is rebuilt from scratch on every call, so grid rows outside
            // p_startRow..p_endRow are dropped from it.
            m_parts.Table.Rows.Clear();
            for (int i = p_startRow; i <= p_endRow; i++)
            {
                // The name reads oddly, but isNull becomes true once any cell before the last
                // column has text. Only such rows are added, so blank rows and rows holding just
                // the ID column are skipped.
                bool isNull = false;
                DataRow dr = m_parts.Table.NewRow();
                // Column 0 is skipped. Grid column j is written to table column "C"+(j-1).
                for (int j = 1; j < m_f.Cols.Count; j++)
                {
                    int k = j - 1;
                    string str = Project.clsPub.GetStringByObject(m_f[i, j]);

                    //如果当前行单元格为空时取其下一行单元格的值

                    if (m_parts.Name == "剪力墙" || m_parts.Name == "剪力墙(按轴线输入)" || m_parts.Name == "弧形剪力墙")
                    {
                        // For these wall kinds, columns 2 and 3 are checked together: if either is
                        // blank, the row is treated as continuing an earlier wall.
                        string strs = Project.clsPub.GetStringByObject(m_f[i, 2]);
                        string strz = Project.clsPub.GetStringByObject(m_f[i, 3]);

                        if (strs == "" || strz == "")
                        {
                            clsTablePara obj = (clsTablePara)m_parts.OtherPara[j - 1];
                            // Inheritance only happens for the first row of the range and only for
                            // the listed geometry and reinforcement parameters. Later rows inside
                            // the range keep their blanks.
                            if (str == "" && i == p_startRow && (obj.Name == "C_Start" || obj.Name == "C_End" || obj.Name == "Width" ||
                                obj.Name == "Hl" || obj.Name == "Hc" || obj.Name == "J_Y_Out" || obj.Name == "J_Y_In" ||
                                obj.Name == "J_X_Out" || obj.Name == "J_X_In" || obj.Name == "J_LaJie" || obj.Name == "J_QD" ||
                                obj.Name == "Mao_Left" || obj.Name == "Mao_Right" || obj.Name == "Mao_Top" || obj.Name == "Mao_Top_Str" ||
                                obj.Name == "Size_AL" || obj.Name == "J_Top_AL" || obj.Name == "J_Yao_AL" || obj.Name == "J_Down_AL" ||
                                obj.Name == "J_GuJ_AL" || obj.Name == "J_LaJie_AL"))
                            {
                                // Scans upward to the first data row for the nearest row with both
                                // columns 2 and 3 filled. For example, with start row 5 and Width
                                // blank, if row 4 lacks column 3 but row 3 has both, Width takes
                                // row 3's value. If no such row exists, str stays empty.
                                for (int m = i - 1; m >= m_f.Rows.Fixed; m--)
                                {
                                    strs = Project.clsPub.GetStringByObject(m_f[m, 2]);
                                    strz = Project.clsPub.GetStringByObject(m_f[m, 3]);
                                    if (strs != "" && strz != "")
                                    {
                                        str = Project.clsPub.GetStringByObject(m_f[m, j]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    
                    if (str != "" && j < m_f.Cols.Count - 1)
                    {
                        isNull = true;
                    }
                    dr["C" + k.ToString()] = str;
                }
                if (isNull)
                    m_parts.Table.Rows.Add(dr);
            }
            // The last column is excluded because it has no matching entry in OtherPara. The
            // user's column widths are stored back on each parameter.
            for (int i = 1; i < m_f.Cols.Count-1; i++)
            {
                int j = i - 1;
                clsTablePara obj=(clsTablePara)m_parts.OtherPara[j];
                obj.Width = m_f.Cols[i].Width;
            }
        }

        //属性改变
        private void OnChangeOtherPara(object sender,EventArgs e)
        {
            Refresh();
        }

        //增加新行
        private void OnClick_Add(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            AddRow(m_f.Row);

            // Moves the cursor up one row from wherever it sits after the insert, then gives focus
            // back to the grid for typing.
            m_f.Row = m_f.Row - 1;

            m_f.Focus();
        }


        /// <summary>
        /// 增加行
        /// </summary>
        /// <param name="p_RowIndex">行ID</param>
        public void AddRow(int p_RowIndex)
        {
            // Fixed header rows cannot take an insert. The model index is the grid row minus the
            // fixed rows; for example, with one fixed row, grid row 3 is model row 2.
            if (p_RowIndex < m_f.Rows.Fixed)
                return;

            int index = p_RowIndex - m_f.Rows.Fixed;

            // The ID is read before the model row is added, and it is written into the new grid
            // row's last column.
            int maxRowID = GetMaxRowID();
            //对象增加行
            m_parts.TableAddRow(index);

            //界面插行
            m_f.Rows.Insert(p_RowIndex);
            m_f[p_RowIndex, m_f.Cols.Count - 1] = maxRowID.ToString();//新增行的MaxRowID值

            LoadOrderCode();   
        }
     

        //删除行
        private void OnClick_Del(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            if (m_f.Row >= m_f.Rows.Fixed)
            {
                if(Project.clsPub.GetYesOrNo("是否删除当前行吗！",1))
                {
                    // The model row is removed before the grid row, while m_f.Row still points at
                    // the row being deleted, so both use the same position.
                    int index = m_f.Row-m_f.Rows.Fixed;
                    //对象删除行
                    m_parts.TableDelRow(index);

                    ////界面删除行
                    m_f.Rows.Remove( m_f.Row);

                    LoadOrderCode();
                }

            }
        }
       
        //复制
        private void OnClick_Copy(object sender,EventArgs e)
        {
            // Fills the shared clipboard from the whole grid and then drops its last column, so
            // the per-row ID from AddRow is not carried along.
            Project.clsPub.CopyTableInfo.SpanTable(m_f);

            if (Project.clsPub.CopyTableInfo.Table.Columns.Count > 0)
            {
                Project.clsPub.CopyTableInfo.Table.Columns.Remove(Project.clsPub.CopyTableInfo.Table.
                                            Columns[Project.clsPub.CopyTableInfo.Table.Columns.Count - 1]);
            }

            // Tagging the clipboard with the part name lets the paste handler refuse data that
            // came from a different kind of table.
            Project.clsPub.CopyTableInfo.TableKind = this.Parts.Name;

        }

        //粘帖
        private void OnClick_Past(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            // Pastes only when the cursor is on a data row and the clipboard came from a table of
            // the same part kind.
            if (m_f.Row >= m_f.Rows.Fixed && Project.clsPub.CopyTableInfo.TableKind == this.Parts.Name)
            {
                //得到当前行ID
                int CurrentRowId = m_f.Row;
                // Each clipboard row gets its own inserted row at CurrentRowId, which then
                // advances. For example, with the cursor at row 4 and two copied rows, the rows go
                // in at 4 and 5, keeping their order, and the old row 4 ends up at row 6.
                for (int i = 0; i < Project.clsPub.CopyTableInfo.RowCount; i++)
                {
                    AddRow(CurrentRowId);
                    for (int j = 0; j < Project.clsPub.CopyTableInfo.ColCount; j++)
                    {
                        // Clipboard column j goes to grid column j+1 because grid column 0 holds
                        // no parameter.
                        m_f[CurrentRowId, j+1] = Project.clsPub.CopyTableInfo.GetCellText(i, j);
                    }
                    // Each pasted row is pushed into the model before the next insert shifts the
                    // rows below it.
                    RefreshRowModel(CurrentRowId);
                    CurrentRowId ++;
                }
                LoadOrderCode();
                m_f.Focus();
            }
        }

        //复制单元格
        private void OnClick_CopyCell(object sender,EventArgs e)
        {
            if (m_f.Row < m_f.Rows.Fixed || m_f.Col <= 0)
                return;

            Project.clsPub.CopyCellInfo.SpanTable(m_f);
        }

        //粘帖单元格
        private void OnClick_PastCell(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            if (m_f.Row >= m_f.Rows.Fixed && m_f.Col > 0)
            {
                int r1 = 0;
                int r2 = 0;
                // Orders the selection corners so the loops run top-left to bottom-right whichever
                // way the selection was dragged. For example, Row 7 and RowSel 5 give r1 5 and r2
                // 7.
                if (m_f.RowSel > m_f.Row)
                {
                    r1 = m_f.Row;
                    r2 = m_f.RowSel;
                }
                else
                {
                    r1 = m_f.RowSel;
                    r2 = m_f.Row;
                }

                int c1 = 0;
                int c2 = 0;
                if (m_f.ColSel > m_f.Col)
                {
                    c1 = m_f.Col;
                    c2 = m_f.ColSel;
                }
                else
                {
                    c1 = m_f.ColSel;
                    c2 = m_f.Col;
                }

                // If the column just right of the selection is hidden with zero width, it is
                // pasted too, so a visible column and its hidden companion stay together.
                if (c2 < m_f.Cols.Count - 1)
                {
                    if (m_f.Cols[c2 + 1].Width == 0)
                    {
                        c2++;
                    }
                }
                int n = 0;
                for (int i = r1; i <= r2; i++)
                {
                    int m = 0;
                    for (int j = c1; j <= c2; j++)
                    {
                        // The clipboard is read from its own origin: n counts pasted rows and m
                        // counts pasted columns, both starting at 0.
                        m_f[i, j] = Project.clsPub.CopyCellInfo.GetCellText(n, m);
                        m++;
                    }
                    RefreshRowModel(i);
                    n++;
                }

                m_f.Focus();
            }
        }

        //清空单元格
        private void OnClick_ClearCell(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            if (m_f.Row >= m_f.Rows.Fixed && m_f.Col >= m_f.Cols.Fixed)
            {
                // The loops run from the smaller to the larger of Row/RowSel and Col/ColSel, so a
                // selection extended in any direction is cleared.
                for (int i = Math.Min(m_f.Row, m_f.RowSel); i <= Math.Max(m_f.Row, m_f.RowSel); i++)
                {
                    for (int j = Math.Min(m_f.Col, m_f.ColSel); j <= Math.Max(m_f.Col, m_f.ColSel); j++)
                    {  
                        m_f[i, j] = "";
                        // For model-type and other-table parameters the column to the right holds
                        // linked data. It is cleared too, and the row model is refreshed.
                        clsTablePara obj=(clsTablePara)m_parts.OtherPara[j-1];
                        if (obj.ParaKind == "模型" || obj.ParaKind == "节点模型" || obj.ParaKind == "参考模型" 
                            || obj.ParaKind == Project.ParaKind.工程量调整.ToString() || obj.ParaKind == Project.ParaKind.其他表.ToString())
                        {
                            m_f[i, j+1] = "";
                            m_f.Clear(ClearFlags.Content, i, j);
                            RefreshRowModel(i);
                        }
                    }
                }
            }
        }

        //弹入列输入界面
        private void OnClick_ColInput(object sender,EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            if (m_f.Col > 0)
            {
                // The column's parameter kind decides which input form the dialog shows.
                clsTablePara obj = (clsTablePara)m_parts.OtherPara[m_f.Col-1];

                PE.Form.frmInput f = new PE.Form.frmInput(obj.ParaKind);

                f.StartRow = m_startRow;
                f.EndRow = m_endRow;

                DialogResult dlg = f.ShowDialog();

                if (dlg == DialogResult.OK)
                {
                    string value = f.InputStr;

                    // The row range from the dialog is kept in m_startRow and m_endRow for the
                    // next time the dialog opens.
                    m_startRow = f.StartRow;
                    m_endRow = f.EndRow;

                    for (int i = m_startRow; i <= m_endRow; i++)
                    {
                        if (i > 0 && i < m_f.Rows.Count - 1)
                        {
                            // Dialog rows are 1-based data rows. With one fixed row, dialog row 1
                            // is grid row 1 and row 3 is grid row 3.
                            int Index = m_f.Rows.Fixed + i - 1;
                            m_f[Index, m_f.Col] = value;
                        }
                    }
                }
            }
        }

        //隐藏空列
        private void OnClick_HideNullCol(object sender,EventArgs e)
        {
            //循环列
            for (int i = 1; i < m_f.Cols.Count; i++)
            {
                // A column is hidden only if every data row in it is empty. Header rows are not
                // checked.
                bool isHide=true;
                for (int j = m_f.Rows.Fixed; j < m_f.Rows.Count; j++)
                {
                    if (Project.clsPub.GetStringByObject(m_f[j, i]) != "")
                    {
                        isHide = false;
                        break;
                    }
                }
              
                if (isHide)
                    m_f.Cols[i].Visible = false;
            }

            // Turned off so the last visible column is not stretched to fill the space left by
            // hidden columns.
            m_f.ExtendLastCol = false;
        }

        //显示全部列
        private void OnClick_ShowNullCol(object sender,EventArgs e)
        {
            PE.Sys.clsSystemSetup setup=new PE.Sys.clsSystemSetup();
            for (int i = 1; i < m_f.Cols.Count; i++)
            {
                m_f.Cols[i].Visible = true;
                clsTablePara obj=(clsTablePara)m_parts.OtherPara[i-1];
                // Even when showing all columns, parameters of the quantity class stay hidden
                // while the system setup's CaleWorkNum is 0.
                if (obj.ParaClass == Project.enumParaClass.算量类.ToString() && setup.CaleWorkNum == 0)
                {
                    m_f.Cols[i].Visible = false;
                }
            }

            m_f.ExtendLastCol = true;
        }

        //设置算量列
        private void OnClick_SetMetre(object sender,EventArgs e)
        {
            if (m_f.Col > 0)
            {
                // Registers the column as a quantity column for this part and marks it with a
                // sky-blue background. OnClick_CancelMetre undoes both.
                m_work.AddMetreCol(m_parts.Name, m_f.Col);
                m_f.Cols[m_f.Col].Style.BackColor = Color.SkyBlue;
            }
        }

        //取消算量
        private void OnClick_CancelMetre(object sender,EventArgs e)
        {
            if (m_f.Col > 0)
            {
                m_work.DelMetreCol(m_parts.Name, m_f.Col);
                m_f.Cols[m_f.Col].Style.BackColor = Color.White;
            }
        }

        //列数锁定
        private void OnClick_LockCol(object sender,EventArgs e)
        {
            // Freezes every column up to and including the current one, so it stays visible while
            // scrolling right.
            if (m_f.Col > 0)
                m_f.Cols.Fixed = m_f.Col + 1;
        }

        //取消锁定
        private void OnClick_UnLockCol(object sender,EventArgs e)
        {
            // Returns to freezing just column 0.
            m_f.Cols.Fixed = 1;
        }

        //显示参看关联信息
        private void OnClick_ShowOrHideRefInfo(object sender,EventArgs e)
        {
            // Flips m_showRefInfo between 0 and 1.
            if (m_showRefInfo == 0)
                m_showRefInfo = 1;
            else
                m_showRefInfo = 0;

        }

        //下一行
        private void OnClick_NextRow(object sender,EventArgs e)
        {
            if (m_f.Row < m_f.Rows.Count - 1)
            {
                m_f.Row = m_f.Row + 1;
                // Lands on the first parameter column of the next row, ready for typing.
                m_f.Col = 1;
                m_f.Focus();
            }
        }

        //批量输入
        private void OnClick_BatchFill(object sender, EventArgs e)
        {
            //构件已锁定
            if (m_Lock)
                return;

            BatchFill();
        }
        
        //编辑帮助
        private void OnClick_EditHelp(object sender, EventArgs e)
        {
            PE.DB.clsDataBase SMDataBase=new PE.DB.clsDataBase(Project.clsPub.Path + @"System\Help\SM.mdb");
            clsBasePara paraObj = (clsBasePara)m_parts.OtherPara[m_f.Col - 1];

            // Finds the help record by part name and column parameter name. Single quotes in both
            // values are doubled so they stay inside the SQL string literals.
            DataTable table= SMDataBase.ExeQuery("SELECT * FROM HelpInfo WHERE PartsName='" + ("" + m_parts.Name).Replace("'", "''") + "' AND ColName='" + ("" + paraObj.Name).Replace("'", "''") + "'");

            PE.Form.frmHelpEdit f = new PE.Form.frmHelpEdit();
            if (table.Rows.Count > 0)
            {
                f.HelpInfo = table.Rows[0]["SM"].ToString();
                f.Stipulation = table.Rows[0]["Stipulation"].ToString();
            }
            DialogResult dlg = f.ShowDialog();

            if (dlg == DialogResult.OK)
            {
                // With no existing record a new row is added; otherwise the first match is
                // updated. UpdateTable then writes either change back to the help database.
                if (table.Rows.Count == 0)
                {
                    DataRow drR = table.NewRow();
                
                    drR["PartsName"] = m_parts.Name;
                    drR["ColName"] = paraObj.Name;
                    drR["SM"] = "" + f.HelpInfo;
                    drR["Stipulation"] = "" + f.Stipulation;
                    table.Rows.Add(drR);
                }
                else
                {
                    table.Rows[0]["SM"] = f.HelpInfo;
                    table.Rows[0]["Stipulation"] = f.Stipulation;
                
                }

                SMDataBase.UpdateTable(table);
            }
        }

        private void OnClick_Color(object sender, EventArgs e)
        {
            string ColorStr = clsPub.GetColor();

            // The style is named after the cursor row and then applied to every row in the
            // selection.
            CellStyle cs = m_f.Styles.Add("R" + m_f.Row.ToString());
            cs.ForeColor = Color.Black;
            cs.ForeColor = Color.FromName(ColorStr);


            int r1 = m_f.Row;
            int r2 = m_f.RowSel;


            // Swaps the bounds so a selection dragged upward still runs from top to bottom.
            if (r1>r2)
            {
                int tempRow=r1;
                r1=r2;
                r2=tempRow;
            }

            for (int i = r1; i <= r2; i++)
            {
                m_f.Rows[i].Style = cs;
                // The chosen color name is also stored in the row's Color parameter column, so it
                // is kept with the row's data as well as shown.
                m_f[i, GetGrideColByParaName("Color")] = ColorStr;

            }
        }

        private void OnClick_Find(object sender, EventArgs e)
        {
            PE.Form.frmOtherTableFind f = new PE.Form.frmOtherTableFind(this);
            f.Show();
        }

        public void FindNext(string p_findName)
        {
            // Starts from the cursor cell, or from cell (1,1) when the cursor is in a fixed row or
            // column.
            int r = 1;
            int c = 1;

            if (m_f.Row >= m_f.Rows.Fixed)
            {
                r = m_f.Row;
            }
            if (m_f.Col >= m_f.Cols.Fixed)
            {
                c = m_f.Col;
            }

            string valueStr = Project.clsPub.GetStringByObject(m_f[r, c]);

            // If the start cell already contains the text, the search begins one cell later, so
            // repeated calls move forward. For example, a match in the last column of row 3 moves
            // the start to row 4, column 1.
            if (valueStr.IndexOf(p_findName,0) >= 0)
            {
                c++;

                if (c >= m_f.Cols.Count)
                {
                    r++;
                    c = 1;
                }
        
            }

            // Searches row by row from the start cell to the end of the grid without wrapping
            // around. Only the first row begins at column c; later rows begin at column 1.
            for (int i = r; i < m_f.Rows.Count; i++)
            {
                if (i > r)
                    c = 1;
                for (int j = c; j < m_f.Cols.Count; j++)
                {
                    valueStr = Project.clsPub.GetStringByObject(m_f[i, j]);
                    if (valueStr.IndexOf(p_findName) >= 0)
                    {
                        m_f.Row = i;
                        m_f.Col = j;
                        m_f.Focus();
                        return;
                    }
                }
            }

            // When nothing is found, the cursor stays where it was and focus returns to the grid.
            m_f.Focus();
        }
	}

}
