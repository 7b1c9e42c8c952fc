/*
 * Handles keyboard, mouse and focus events for the parameter grid m_f and fills or computes its
 * cells. Grid column i (from 1) always pairs with m_parts.OtherPara[i - 1], so columns are looked
 * up through the part's parameter list by name or kind. Key presses pick combo items, toggle
 * column groups and prefill codes; double-clicking a header collapses or restores a run of extra
 * columns. Other methods insert rows from a method or a single DE entry, fill ranges, and
 * WorkOutOneRowWffs evaluates the formulas of a row group into its Result and Sum columns.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using PE.Component;
using PE.Parts;
using PE.Sys;
using Project;

using PE.Para;

namespace PE.Tables {
    public partial class clsOtherParaTable {

        /// <summary>
        /// Backing delegate for MoveFirstCol; m_f_KeyDown raises it when Left is pressed while the
        /// cursor is already in column 1, so a listener can take focus out of the grid.
        /// </summary>
        private EventHandler al;
        public event EventHandler MoveFirstCol {

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                al += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]

            remove {
                al -= value;
            }
        }

        private void m_f_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {


            if (m_f.Editor != null) {
                // The grid reuses its TextBox and its ComboBox editor: each gets the TextChanged
                // handlers once (taken off first, so that no edit adds another copy).
                m_f.Editor.TextChanged -= new EventHandler(m_f_TextChanged);
                m_f.Editor.TextChanged -= new EventHandler(m_f_TextChanged_GJ);
                m_f.Editor.TextChanged += new EventHandler(m_f_TextChanged);
                m_f.Editor.TextChanged += new EventHandler(m_f_TextChanged_GJ);
            }

            // Column 0 is the grid's row header, so the parameter for column m_f.Col is at index
            // Col - 1.
            clsTablePara p_TP = (clsTablePara)m_parts.OtherPara[m_f.Col - 1];
            // Rebar-info columns open the reference panel only when m_showRefInfo is 1, and a
            // non-empty cell text is then passed to FitRefJInfo so the panel starts from the
            // current value.
            if (p_TP.ParaKind == Project.ParaKind.钢筋信息.ToString() && m_showRefInfo == 1) {
                ShowRefJInfo();

                string v_excelRefJInfoString = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col]);
                if (v_excelRefJInfoString != "") FitRefJInfo(v_excelRefJInfoString);
            } else

                if (p_TP.ParaKind == Project.ParaKind.含参考值.ToString() || p_TP.ParaKind == Project.ParaKind.建筑做法.ToString()) {
                    ShowRefOtherInfo();
                }


        }

        private void m_f_KeyDown(object sender, KeyEventArgs e) {
            // Left in column 1 cannot move further, so it is reported through MoveFirstCol
            // instead.
            if (m_f.Col == 1 && e.KeyCode == Keys.Left && al != null) al(sender, new System.EventArgs());
            clsBasePara bp = (clsBasePara)m_parts.OtherPara[m_f.Col - 1];

            C1.Win.C1FlexGrid.CellRange cr = m_f.GetCellRange(m_f.Row, m_f.Col, m_f.Row, m_f.Col);
            int v_intCode = -1;
            // Digit shortcuts apply only to Kind_Left/Kind_Right cells whose ComboList has items
            // separated by "|" and does not start with "|"; the empty check comes first so
            // Substring(0, 1) always has a character to read.
            if (cr.Style != null && cr.Style.ComboList != "" && cr.Style.ComboList.Substring(0, 1) != "|" && cr.Style.ComboList.IndexOf("|") > 0
                && (bp.Name == "Kind_Left" || bp.Name == "Kind_Right")) {
                int v_vkKeyCode = e.KeyValue;

                // 0x31–0x39 are the main-row keys 1–9 and 0x61–0x69 are NumPad1–NumPad9, both
                // mapped to item indexes 0–8; with ComboList "A|B|C", pressing 2 gives index 1 and
                // writes "B" into the editor.
                if (v_vkKeyCode >= 0x31 && v_vkKeyCode <= 0x39)
                    v_intCode = v_vkKeyCode - 0x31;
                else if (v_vkKeyCode >= 0x61 && v_vkKeyCode <= 0x69)
                    v_intCode = v_vkKeyCode - 0x61;

                if (v_intCode >= 0) {
                    String v_strComList = cr.Style.ComboList;
                    string[] v_strCombos = v_strComList.Split(new char[] { '|' });

                    if (v_intCode < v_strCombos.Length) {
                        m_f.StartEditing();
                        if (m_f.Editor != null) m_f.Editor.Text = v_strCombos[v_intCode];
                    }
                    // The key is consumed even when the digit is past the last item, so it never
                    // reaches the grid as typed text.
                    e.Handled = true;
                }
            }

            // Ctrl+Z is used here to show or hide columns 3–10, not to undo.
            if (e.Control && e.KeyCode == Keys.Z) {

                HideOrShowCol_L();
            }
            // For this part, Return in column 1 opens the editor and, when it is empty, proposes
            // the setup's BCode prefix plus the next number from GetBCode, selecting only the
            // number so typing replaces it while keeping the prefix.
            if (m_parts.Name == "整体楼板(单板分割法计算)" && m_f.Col == 1 && e.KeyCode == Keys.Return) {
                m_f.StartEditing();
                if (m_f.Editor.Text == "") {
                    clsInputSetup p_s = new clsInputSetup();
                    TextBox tb = (TextBox)m_f.Editor;
                    string p_a = this.GetBCode(m_f.Row).ToString();
                    tb.Text = p_s.BCode + p_a;
                    tb.SelectionStart = p_s.BCode.Length;
                    tb.SelectionLength = p_a.Length;
                }
            }
        }

        private void m_f_MouseDown(object sender, MouseEventArgs e) {
        }


        /// <summary>
        /// 根据上方行的编号生成部位码
        /// </summary>
        private int GetBCode(int p_row) {
            // Walks upward from the row above p_row through the data rows and stops at the first
            // row whose column-1 text has a suffix that clsPub.ToInt reads as positive; the
            // shortest offset is tried first, so the longest such suffix is taken. Rows with text
            // but no positive suffix are skipped. The result is that number plus 1, or 1 when
            // nothing is found, so a row above holding a code ending in 12 gives 13.
            int v_res = 0;
            for (int i = p_row - 1; i >= m_f.Rows.Fixed; i--) {
                string v_Left = clsPub.GetStringByObject(m_f[i, 1]);
                if (v_Left != "") {
                    for (int c = 0; c < v_Left.Length; c++) {
                        if (clsPub.ToInt(v_Left.Substring(c)) > 0) {
                            v_res = clsPub.ToInt(v_Left.Substring(c));
                            break;
                        }
                    }
                }
                if (v_res > 0) {
                    break;
                }
            }
            
            return v_res + 1;
        }

        private void HideOrShowCol_L() {
            if (m_parts.Name == "平法梁(多梁连输)") {
                // Column 3 visibility decides the direction, so columns 3–10 are always hidden or
                // shown together.
                if (m_f.Cols[3].Visible) {
                    for (int i = 3; i <= 10; i++) {
                        m_f.Cols[i].Visible = false; ;
                    }
                } else {
                    for (int i = 3; i <= 10; i++) {
                        m_f.Cols[i].Visible = true; ;
                    }
                }
            }
        }


        private void m_f_KeyUp(object sender, KeyEventArgs e) {
        }




        private void m_f_DoubleClick(object sender, EventArgs e) {
            // Only double-clicks on a fixed (header) row over a data column are handled.
            if (m_f.MouseRow < m_f.Rows.Fixed && m_f.MouseCol > 0) {
                clsTablePara bp = (clsTablePara)m_parts.OtherPara[m_f.MouseCol - 1];
                if (bp.ParaKind == Project.ParaKind.更多列.ToString()) {
                    // RefValue holds how many columns right after the clicked one belong to this
                    // "more columns" group.
                    int v_extendCount = clsPub.ToInt(bp.RefValue);
                    int v_c = m_f.MouseCol + 1;
                    int v_sumWith = 0;
                    for (int i = v_c; i < v_c + v_extendCount; i++) {
                        v_sumWith += m_f.Cols[i].Width;
                    }
                    clsParts p_parts = m_parts;
                    // Widths are restored from the saved copy of the part (SavePath + ID + ".xml")
                    // when that file exists, otherwise from the part in memory.
                    string v_fileName = m_parts.Work.SavePath + m_parts.ID.ToString() + ".xml";
                    if (System.IO.File.Exists(v_fileName)) {
                        p_parts = new clsParts(v_fileName);
                    }
                    // A total width of 0 means the group is collapsed, so this double-click
                    // expands it using each parameter's stored width; widths of 0 or less are
                    // skipped and those columns stay hidden. Otherwise every column in the group
                    // is set to width 0, so repeated double-clicks toggle the group.
                    if (v_sumWith == 0) {
                        for (int i = v_c; i < v_c + v_extendCount; i++) {
                            bp = (clsTablePara)p_parts.OtherPara[i - 1];
                            if (bp.Width > 0) m_f.Cols[i].Width = bp.Width;

                        }
                    } else {
                        for (int i = v_c; i < v_c + v_extendCount; i++) {
                            m_f.Cols[i].Width = 0;
                        }
                    }
                }
            }
        }



        private int GetGrideColByParaName(string p_paraName) {
            // Returns the first grid column whose parameter has this name, or 1 when no parameter
            // matches, so callers get column 1 rather than an error for an unknown name.
            int v_rs = 1;
            for (int i = 1; i < m_f.Cols.Count; i++) {
                clsBasePara p_cbp = (clsBasePara)m_parts.OtherPara[i - 1];
                if (p_cbp.Name == p_paraName) {
                    v_rs = i;
                    break;
                }
            }
            return v_rs;
        }

        /// <summary>
        /// Copies the named parameter's cell from p_callRow into p_curRow as a string; when no
        /// parameter has that name nothing is written.
        /// </summary>
        private void CallGrideCellValue(int p_curRow, int p_callRow, string p_paraName) {
            for (int i = 1; i < m_f.Cols.Count; i++) {
                clsBasePara p_cbp = (clsBasePara)m_parts.OtherPara[i - 1];
                if (p_cbp.Name == p_paraName) {
                    m_f[p_curRow, i] = Project.clsPub.GetStringByObject(m_f[p_callRow, i]);
                    return;
                }
            }
        }


        private void CallGrideCellValue(int p_curRow, int p_callRow, int p_col) {
            m_f[p_curRow, p_col] = Project.clsPub.GetStringByObject(m_f[p_callRow, p_col]);
        }


        private void IcoEndParaEnter(object sender, EventArgs e) {
            // The chosen ICO value goes into the column right of the current one, the row model is
            // refreshed, and the cursor moves to the first later column with a width above 0; with
            // none, the column stays unchanged.
            m_f[m_f.Row, m_f.Col + 1] = m_icoCell.ICO.ToString();
            RefreshRowModel(m_f.Row);
            m_icoCell.Visible = false;
            int v_col = m_f.Col + 1;
            for (int i = v_col; i < m_f.Cols.Count; i++) {
                if (m_f.Cols[i].Width > 0) {
                    m_f.Col = i;
                    m_f.Focus();
                    break;
                }
            }
        }



        

        private void m_f_Enter(object sender, EventArgs e) {
            if (m_f.Row > 0 && m_f.Col > 0) {
                C1.Win.C1FlexGrid.CellRange v_cellRange = m_f.GetCellRange(m_f.Row, m_f.Col, m_f.Row, m_f.Col);
                // Entering the grid reapplies the style named "Style" plus the column number to
                // the current cell, and the grid is recorded as the work's active grid.
                v_cellRange.Style = m_f.Styles["Style" + m_f.Col.ToString()];
            }
            if (this.Parts != null && this.Parts.Work != null) this.Parts.Work.ActiveF = m_f;
        }

        public void Focus() {
            // Clamps the cursor into the data area, column 1 and the first non-fixed row, before
            // focusing.
            if (m_f.Col < 1) m_f.Col = 1;
            if (m_f.Row < m_f.Rows.Fixed) m_f.Row = m_f.Rows.Fixed;
            m_f.Focus();
        }

        private void tabBox_Enter(object sender, EventArgs e) {
            if (tabBox.SelectedTab == tabpage1) {
                Focus();
            } else {
                m_JTable.Focus();
            }
        }

        public void EndEdit() {
            if (m_f.Editor != null) {
                // Moving the cursor one column, right unless already in the last column and then
                // left, takes it off the cell being edited; with a single data column nothing
                // moves.
                if (m_f.Col < m_f.Cols.Count - 1)
                    m_f.Col = m_f.Col + 1;
                else if (m_f.Col > 1) m_f.Col = m_f.Col - 1;
            }
        }


        /// <summary>
        /// 选中统一的部分，统一输入新值
        /// </summary>
        private void BatchFill() {
            if (m_f.Row > 0 && m_f.Col > 0) {
                int v_startRow = 0, v_endRow = 0, v_startCol = 0, v_endCol = 0;
                // Orders the selection corners so the loops run from the smaller to the larger
                // index whichever way the range was dragged.
                if (m_f.RowSel > m_f.Row) {
                    v_startRow = m_f.Row;
                    v_endRow = m_f.RowSel;
                } else {
                    v_startRow = m_f.RowSel;
                    v_endRow = m_f.Row;
                }

                if (m_f.ColSel > m_f.Col) {
                    v_startCol = m_f.Col;
                    v_endCol = m_f.ColSel;
                } else {
                    v_startCol = m_f.ColSel;
                    v_endCol = m_f.Col;
                }
                // The current cell's text is copied to every cell of the selected rectangle, the
                // current cell included.
                string v_curText = clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col]);
                for (int j = v_startCol; j <= v_endCol; j++) {
                    for (int i = v_startRow; i <= v_endRow; i++) {
                        m_f[i, j] = v_curText;
                    }
                }
            }

        }
        /// <summary>
        /// 选中统一的部分，统一输入新值
        /// </summary>
        public void BatchFill(string p_text, int p_col, int p_startRow, int p_endRow) {
            if (p_col > 0 && p_col < m_f.Cols.Count) {
                if (p_text != "") {
                    for (int i = p_startRow; i <= p_endRow; i++) {
                        // p_startRow and p_endRow count data rows from 1, so with Rows.Fixed = 1
                        // rows 1–3 map to grid rows 1–3. The loop stops at the end of the grid,
                        // and only empty cells are filled.
                        int v_rs = m_f.Rows.Fixed + i - 1;
                        if (v_rs >= m_f.Rows.Count) break;
                        if (clsPub.GetStringByObject(m_f[v_rs, p_col]) == "") m_f[v_rs, p_col] = p_text;

                    }
                }
            }
        }

        /// <summary>
        /// 注入定额
        /// </summary>
        public void FillMethod(PE.WorkNum.clsMethod p_M) {
            if (m_parts.Name == "计算式" && m_f.Row > 0) {
                // Each unit is inserted at v_c and v_c then advances, so the units keep their
                // order starting at the current row, and the row that was current ends up below
                // them. LoadOrderCode runs after the inserts.
                int v_c = m_f.Row;

                for (int i = 0; i < p_M.Count; i++) {
                    m_f.Rows.Insert(v_c);
                    m_f[v_c, 1] = p_M.GetMethodUnit(i).DE;
                    m_f[v_c, 2] = p_M.GetMethodUnit(i).Name;
                    m_f[v_c, 3] = p_M.GetMethodUnit(i).Unit;
                    v_c++;
                }
                LoadOrderCode();
            }
        }


        /// <summary>
        /// Inserts a single DE code, name and unit above the current row, only in a "计算式" part,
        /// then calls LoadOrderCode.
        /// </summary>
        public void FillOneDE(string p_DECode, string p_DEName, string p_DEUnit) {
            if (m_parts.Name == "计算式" && m_f.Row > 0) {
                int v_c = m_f.Row;
                m_f.Rows.Insert(v_c);
                m_f[v_c, 1] = p_DECode;
                m_f[v_c, 2] = p_DEName;
                m_f[v_c, 3] = p_DEUnit;
                LoadOrderCode();
            }
        }

        public int GetMaxRowID() {
            int v_max = 0;
            for (int i = m_f.Rows.Fixed; i < m_f.Rows.Count; i++) {
                // The last grid column holds a numeric row ID; the result is one past the largest,
                // or 1 for a grid with no data rows.
                int v_c = clsPub.ToInt(m_f[i, m_f.Cols.Count - 1]);
                if (v_c > v_max) v_max = v_c;
            }
            return v_max + 1;
        }

        private void WorkOutOneRowWffs(int p_Row) {
            int v_CodeCol = GetGrideColByParaName("DE");
            int v_NameCol = GetGrideColByParaName("Name");
            int v_SumCol = GetGrideColByParaName("Sum");
            int v_WffsCol = GetGrideColByParaName("Wffs");
            int v_ResultCol = GetGrideColByParaName("Result");
            int v_SMCol = GetGrideColByParaName("SM");


            int v_startRow = p_Row;
            string v_DECode = "";
            // The group starts at the nearest row at or above p_Row with a DE code; if none has
            // one, p_Row itself is used.
            for (int i = p_Row; i > 0; i--) {
                v_DECode = clsPub.GetStringByObject(m_f[i, v_CodeCol]);
                if (v_DECode != "") {
                    v_startRow = i;
                    break;
                }
            }
            ArrayList v_arrayList = new ArrayList();
            if (m_work != null) {
                for (int i = 0; i < m_work.BaseValueCollection.Count; i++) {
                    if (m_work.BaseValueCollection[i].Name != "") {
                        clsBasePara v_BasePara = new clsBasePara();
                        v_BasePara.Name = m_work.BaseValueCollection[i].Name;

                        string v_tempValue = m_work.BaseValueCollection[i].Value;
                        double v_tdvalue = 0;
                        // Base values starting with "@" (and longer than that) are resolved
                        // through GetBaseValueNum; the rest are read as numbers by position.
                        if (v_tempValue.Length > 1 && v_tempValue.Substring(0, 1) == "@") {
                            v_tdvalue = m_work.GetBaseValueNum(v_BasePara.Name, v_tempValue);
                        } else
                            v_tdvalue = m_work.BaseValueCollection.GetValue(i);
                       
                        v_BasePara.Value = v_tdvalue.ToString();
                        v_BasePara.SM = m_work.BaseValueCollection[i].SM;

                        v_arrayList.Add(v_BasePara);
                    }
                }
            }
            double v_sum = 0;
            for (int i = v_startRow; i < m_f.Rows.Count; i++) {
                string v_name = clsPub.GetStringByObject(m_f[i, v_CodeCol]) + clsPub.GetStringByObject(m_f[i, v_NameCol]);
                // The group runs from its start row down to, but not including, the next row that
                // has a code or a name.
                if (i > v_startRow && v_name != "") break;
                string v_wffs = clsPub.GetStringByObject(m_f[i, v_WffsCol]);
                // Full-width parentheses become ASCII and "d(" becomes "D(", so references and
                // expressions parse the same however they were typed.
                v_wffs = clsPub.GetStringBySwapString(v_wffs, "（", "(");
                v_wffs = clsPub.GetStringBySwapString(v_wffs, "）", ")");
                v_wffs = clsPub.GetStringBySwapString(v_wffs, "d(", "D(");
                // A row of the form name=expression defines a parameter. Its value is evaluated
                // and added to the list, so only later rows of the group can use it, and the row's
                // own formula is then cleared.
                if (v_wffs.IndexOf("=") >= 0) {
                    string[] v_wffss = v_wffs.Split('=');
                    string v_BP = v_wffss[0].Trim();
                    string v_BV = v_wffss[1].Trim();
                    if (v_BP.Length > 0 && v_BV.Length > 0) {
                        clsBasePara v_BasePara = new clsBasePara();
                        v_BasePara.Name = v_BP;
                        v_BasePara.Value = clsPub.ToDouble(clsPub.CalExpression(v_BV)).ToString();
                        v_BasePara.SM = clsPub.GetStringByObject(m_f[i, v_SMCol]);
                        v_arrayList.Add(v_BasePara);
                    }
                    v_wffs = "";
                }
                // Each D(code) is replaced with the Result text of the nearest row above the group
                // whose column 1 equals code, or with an empty string when none does. The loop
                // stops if a replacement leaves the formula unchanged, so it cannot spin on the
                // same reference.
                while (v_wffs.IndexOf("D(") >= 0) {
                    string v_Code = clsCaleWorkNum.GetCallPara(v_wffs.IndexOf("D("), v_wffs);
                    string v_tempStr = "";
                    for (int j = v_startRow - 1; j > 0; j--) {
                        string v_D = clsPub.GetStringByObject(m_f[j, 1]);
                        if (v_D == v_Code) {
                            v_tempStr = clsPub.GetStringByObject(m_f[j, v_ResultCol]);
                            break;
                        }
                    }
                    string v_prevWffs = v_wffs;
                    v_wffs = clsPub.GetStringBySwapString(v_wffs, "D(" + v_Code + ")", v_tempStr);
                    if (v_wffs == v_prevWffs) break;
                }
                // After parameter names are substituted, the expression is evaluated; nonzero
                // results are rounded to 3 places into Result, and zero leaves Result blank.
                v_wffs = clsPub.GetWffsBySwapPara(v_arrayList, v_wffs);
                double t = clsPub.ToDouble(clsPub.CalExpressionWithFun(v_wffs));
                v_sum += t;
                if (t != 0) {
                    m_f[i, v_ResultCol] = System.Math.Round(t, 3);
                } else {
                    m_f[i, v_ResultCol] = "";
                }
                // Sum is cleared on every row and the group total is then written only on the
                // start row; with row results 10 and 3 the start row shows 13.
                m_f[i, v_SumCol] = "";
            }
            if (v_sum != 0) {
                m_f[v_startRow, v_SumCol] = System.Math.Round(v_sum, 3);
            }
        }
    }
}
