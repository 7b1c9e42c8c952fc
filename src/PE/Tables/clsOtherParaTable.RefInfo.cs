/*
 * Drives the pop-up helper lists attached to the editing grid m_f: a reference list in m_f_JInfo,
 * a conversion list in m_f_HSInfo, and auto-filling of name and unit after a code is entered. The
 * ShowRefJInfo, ShowRefOtherInfo and ShowHSInfo methods fill and place a list next to the current
 * cell of m_f. Key handling then calls MoveRefJRow or MoveHSInfoRow, which move the list selection
 * and copy the chosen value into m_f.Editor. The text-changed handlers work the other way, moving
 * the list selection to match what is typed. State is kept in each list's column-0 Name: the last
 * confirmed row for m_f_JInfo and the list kind ("DEHS"/"PBHS") for m_f_HSInfo. A Show method must
 * therefore run before the move and text handlers that read it.
 */
using System;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;
using App;
using PE.Para;
using PE.DE;
using PE.Parts;
using Project;
using C1.Win.C1FlexGrid;




namespace PE.Tables
{
	/// <summary>
	/// 将PE.Other中的相关内容提取,放到这里.
	/// 
	/// </summary>
	public partial class clsOtherParaTable
	{

        #region 定额信息设置管理



        private void FillDEInfo(string p_code, string p_DEKey)        
        {
             
            // Acts only when the parameter at index m_f.Col is named "Name"; otherwise the grid
            // and cursor are untouched.
            if (m_f.Col < this.m_parts.OtherPara.Count && ((clsBasePara)this.m_parts.OtherPara[m_f.Col]).Name == "Name")    //当前编辑列为预算名称
            {
                 
                //如果是消耗量定额,则自动填充名称和单位
                clsDEInfo item = new clsDEInfo(p_code,p_DEKey);
                // An unknown code starting with "QT" or "BC" in any case (e.g. "qt01" with an
                // empty DEName) returns early, so the neighbouring cells keep what the user typed
                // and the cursor stays put; the length check keeps Substring from throwing on
                // one-character codes.
                if(item.DEName == "" && p_code.Length >= 2  && (p_code.Substring(0,2).ToUpper() == "QT" || p_code.Substring(0,2).ToUpper() == "BC")) return;
                // The looked-up name always goes into the cell to the right, even when it is
                // empty.
                m_f[m_f.Row,m_f.Col+1] = item.DEName;
                // If the next parameter is "Unit", the unit is written two columns right and the
                // cursor jumps past both filled cells; otherwise it moves one column, onto the
                // name.
                if(m_f.Col+1 < this.m_parts.OtherPara.Count && ((clsBasePara)this.m_parts.OtherPara[m_f.Col+1]).Name == "Unit")    //下一列为单位
                {
                    m_f[m_f.Row,m_f.Col+2] = item.DEUnit;
                    m_f.Col += 2;
                }
                else
                {
                    m_f.Col += 1;
                }
            }
        }

        private void m_f_KeyPressEdit(object sender, KeyPressEditEventArgs e)
        {


        }
        #endregion

		#region 参考值管理





        //向上/向下移动
        private void MoveRefJRow(string p_way)
        {

            // A negative row (no selection) is treated as row 0 so the list always has a
            // highlighted row before comparing.
            int curRow = m_f_JInfo.Row;
            if (curRow < 0) curRow = 0;
            ToRowRefJInfo(curRow);
            // Column 0's Name holds the row last confirmed with "√"; the Show methods set it to
            // "-1", so right after a list opens this never equals curRow and the first key press
            // takes the current row without moving.
            int hasRow = Project.clsPub.ToInt(m_f_JInfo.Cols[0].Name);
            // A mismatch also happens when the selection was changed outside this method; the
            // current row is then accepted as is instead of stepping from it.
            if (hasRow != curRow)   //参考值表有变化,以当前行为主,重新获取位置
            {
                hasRow = curRow;
            }
            else
            {
	            // Moves one row within bounds; at the first or last row the selection stays. Any
	            // other p_way simply re-selects the current row.
	            if(p_way == "Up")
	            {
	               if (m_f_JInfo.Row > 0)
	               {
	                   ToRowRefJInfo(m_f_JInfo.Row - 1);
	               }
	            }
	            else if(p_way == "Down") 
	            {
	               if (m_f_JInfo.Row < m_f_JInfo.Rows.Count - 1)
	               {
	                   ToRowRefJInfo(m_f_JInfo.Row + 1);
	               }
	            }
				else
				{
					 ToRowRefJInfo(m_f_JInfo.Row);
				}
				hasRow = m_f_JInfo.Row;
            }
            // Saved so the next call can tell whether the user is continuing to step through the
            // list.
            m_f_JInfo.Cols[0].Name = hasRow.ToString();

            string code = Project.clsPub.GetStringByObject(m_f_JInfo[m_f_JInfo.Row, m_f_JInfo.Col]);
            if(code!="")
            {
                // For these two kinds only the text before the first space is put into the editor;
                // e.g. a 建筑做法 entry "外墙 砖混A" built by ShowRefOtherInfo gives "外墙".
                if(((clsBasePara)m_parts.OtherPara[m_f.Col - 1]).ParaKind == Project.ParaKind.含参考值.ToString() ||((clsBasePara)m_parts.OtherPara[m_f.Col - 1]).ParaKind == Project.ParaKind.建筑做法.ToString())
                {
                    for (int i = 0; i < code.Length; i++)
                    {
                        if (code.Substring(i, 1) == " ")
                        {
                            code = code.Substring(0, i);
                            break;
                        }
                    }
                }

	            m_f.Editor.Text = code;
	
	            // The editor is cast to TextBox, so this path assumes a plain text editor; the
	            // caret is placed after the inserted text.
	            TextBox tb = (TextBox)m_f.Editor;
	
	            tb.SelectionStart = code.Length;
            }

            // ToRowRefJInfo put "●" on the row; this replaces it with "√" on the confirmed row,
            // leaving other rows blank.
            m_f_JInfo[hasRow,0] = "√";

        }

        //向上/向下移动
        //工程概况中设置---换算系数值.
        //所有的设置过程中,都不允许出现"单行变为多行,并且当前编辑的单元格隐藏后面的单元格的内容"的效果
        private void MoveHSInfoRow(string p_way)
        {

            int curRow = m_f_HSInfo.Row;
            if (curRow < 0) curRow = 0;

            // The list kind stored by ShowHSInfo decides how the chosen code is merged into the
            // editor text.
            string hsKind = m_f_HSInfo.Cols[0].Name ;
            // Only "Up" and "Down" move the row, one step within bounds; anything else keeps the
            // row and just rewrites the editor from it.
            if(p_way == "Up")
            {
               if (m_f_HSInfo.Row > 0)
               {
                  m_f_HSInfo.Row = m_f_HSInfo.Row - 1 ;
               }
            }
            else if(p_way == "Down") 
            {
               if (m_f_HSInfo.Row < m_f_HSInfo.Rows.Count - 1)
               {
                    m_f_HSInfo.Row = m_f_HSInfo.Row + 1;
               }
            }

            // Editing is started first because the code below writes into m_f.Editor.
            if(m_f.Editor==null)
            {
                  m_f.StartEditing();
            }
            
            string code = Project.clsPub.GetStringByObject(m_f_HSInfo[m_f_HSInfo.Row, 0]);
            if(code!="")
            {
                if (hsKind == "DEHS" )
                {
                    // Row 0 gets a trailing "-"; m_f_TextChanged strips it again before searching,
                    // so the same row stays matched.
                    if (m_f_HSInfo.Row == 0) code += "-";
                    m_f.Editor.Text = code;

                    TextBox tb = (TextBox)m_f.Editor;

                    tb.SelectionStart = code.Length;

                }
                else if (hsKind == "PBHS") 
                {
                     
                    string beforeOneValue = m_f.Editor.Text ;

                    // Keeps the part before the first '.' and replaces everything after it with
                    // the code, then selects the code: "12.3" with code "5" becomes "12.5",
                    // selection start 3, length 1; "12" with no dot also becomes "12.5".
                    string[] strTemp = beforeOneValue.Split('.');
                    
                    m_f.Editor.Text = strTemp[0] + "." + code ;

                    TextBox tb = (TextBox)m_f.Editor;

                    tb.SelectionStart = strTemp[0].Length + 1;
                    tb.SelectionLength = code.Length;
                }
            }
        }



        private void m_f_TextChanged(object sender, EventArgs e)
        {

            // Any exception thrown while reformatting or matching is discarded so typing continues
            // uninterrupted.
            try
            {

            //输入换算系数时,可以直接输入.
            clsTablePara para = (clsTablePara)m_parts.OtherPara[m_f.Col - 1];

            if(para.ParaKind == Project.ParaKind.钢筋信息.ToString())  //实物量信息的计算公式
            {
            	string editString = m_f.Editor.Text;

                if (editString.Length > 1)
                {
                    bool IsEndByCi = false;
                    // Remembered before the text is rewritten because it changes how the caret is
                    // restored below.
                    if (editString.EndsWith("*6")) IsEndByCi = true;
                    string strR = App.clsFunction.GetStringBySwapRate(editString);
                    // A non-empty RefValue means the editor is a ComboBox, otherwise a TextBox;
                    // both branches apply the same caret rule.
                    if (para.RefValue != "")//预算表的特殊定额，光标处理方法不一样
                    {
                        ComboBox cb = (ComboBox)m_f.Editor;
                        int i = cb.SelectionStart;
                        m_f.Editor.Text = strR;
                        // Caret rule: if the rewritten text has the same length the caret stays
                        // where it was, moved back one when the input ended with "*6"; if the
                        // length changed it moves back one.
                        if (strR.Length == editString.Length)//itext和*ritext相同
                        {
                            cb.SelectionStart = i;
                            if (IsEndByCi) cb.SelectionStart = i - 1;
                        }
                        else
                        {
                            cb.SelectionStart = i - 1;
                        }
                    }
                    else
                    {
                        TextBox tb = (TextBox)m_f.Editor;
                        int i = tb.SelectionStart;
                        m_f.Editor.Text = strR;
                        if (strR.Length == editString.Length)//itext和*ritext相同
                        {
                            tb.SelectionStart = i;
                            if (IsEndByCi) tb.SelectionStart = i - 1;
                        }
                        else
                        {
                            tb.SelectionStart = i - 1;
                        }
                    }
                }

            }
            else if(para.ParaKind == Project.ParaKind.定额.ToString())  //定额输入 
            {

            	//	===========================定额输入=====================================================================

                    if (m_f_HSInfo.Visible)
                    {
                        string deKey = m_f.Editor.Text;

                        // The trailing "-" added by MoveHSInfoRow for row 0 is removed so the
                        // typed key can be compared with the codes in column 0.
                        if (m_f_HSInfo.Cols[0].Name == "DEHS")
                        {
                            if (deKey.EndsWith("-")) deKey = deKey.Substring(0, deKey.Length - 1);
                            // Selects the first row whose code equals the text exactly; with no
                            // match the selection is unchanged.
                            for (int i = 0; i < m_f_HSInfo.Rows.Count; i++)
                            {
                                if(Project.clsPub.GetStringByObject(m_f_HSInfo[i,0]) == deKey)
                                {
                                    m_f_HSInfo.Row = i;
                                    break;
                                }
                            }

                        }
                        else if (m_f_HSInfo.Cols[0].Name == "PBHS")
                        {
                            int qty = 0;
                            // The number after the first '.' is compared with the codes: "12.5"
                            // selects the row coded "5"; with no '.' qty stays 0 and the row coded
                            // "0" is sought.
                            string[] sum = deKey.Split('.');
                            if (sum.Length > 1)
                            {
                                qty = Project.clsPub.ToInt(sum[1]);
                            }
                            for (int i = 0; i < m_f_HSInfo.Rows.Count; i++)
                            {
                                if (Project.clsPub.GetStringByObject(m_f_HSInfo[i, 0]) == qty.ToString())
                                {
                                    m_f_HSInfo.Row = i;
                                    break;
                                }
                            }
                        }

                    }
					
			}

            }
            catch
            {
            }
        }


        //自动跳到参考系数和选中
        private void m_f_TextChanged_GJ(object sender, EventArgs e)
        {

            //首先查找当前内容包含在参考系数表中的位置.	
            if (m_f_JInfo.Visible)
            {
                // Only runs while the reference list is shown, and an empty editor leaves the
                // selection alone.
                string deKey = m_f.Editor.Text; 
                if (deKey != "") FitRefJInfo(deKey);
            }
        }
        //
        private void ToRowRefJInfo(int p_row)
        {
            // Out-of-range rows, including any row of an empty list, are ignored without changing
            // anything.
            if (p_row >= 0 && p_row <= m_f_JInfo.Rows.Count - 1)
            {
                // Clears every marker so "●" appears on one row only.
                for (int i = 0; i < m_f_JInfo.Rows.Count; i++)
                {
                    m_f_JInfo[i, 0] = "";
                }
                m_f_JInfo.Row = p_row;
                m_f_JInfo.Col = 1;

                m_f_JInfo[p_row, 0] = "●";
                // Scrolls the list so the selected row is the first visible one.
                m_f_JInfo.TopRow = p_row;
            }
        }
        //直接找到
        private void FitRefJInfo(string p_str)
        {
            // Selects the first row whose text starts with p_str, compared case-sensitively; e.g.
            // "HRB" picks the first "HRB..." entry in the sorted list. With no match the selection
            // is kept.
            for (int i = 0; i < m_f_JInfo.Rows.Count; i++)
            {
                string temp = Project.clsPub.GetStringByObject(m_f_JInfo[i, 1]);
                if (temp.Length >= p_str.Length)
                {
                    if (temp.Substring(0, p_str.Length) == p_str)
                    {
                        ToRowRefJInfo(i);
                        return;
                    }
                }
            }
        }

        //参考值管理
        private void ShowRefJInfo()
        {

            m_f_JInfo.Width = 140;
            m_f_JInfo.Cols.Count = 2;
            m_f_JInfo.Cols[0].Width = 15;
            m_f_JInfo.Cols[1].Width = 100;
            m_f_JInfo.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            m_f_JInfo.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            ArrayList aryDJValueKind = new ArrayList();   //当前输入的定价的分类值列表

            // Collects the distinct non-empty values already entered in every data row under 钢筋信息
            // columns, so the list offers what has been typed before.
            for (int i = m_f.Rows.Fixed; i < m_f.Rows.Count; i++)   //工作表行循环
            {
                for (int j = 1; j < m_f.Cols.Count; j++)           //工作表列循环
                {

                    clsTablePara para = (clsTablePara)m_parts.OtherPara[j - 1];
                    if (para.ParaKind == Project.ParaKind.钢筋信息.ToString())
                    {
                        string tempJK = Project.clsPub.GetStringByObject(m_f[i,j]);
                        if (tempJK != "")
                        {
                            bool hasKind = false;
                            // Linear search on the ArrayList keeps each value once.
                            for (int m = 0; m < aryDJValueKind.Count; m++)
                            {
                                if ((string)aryDJValueKind[m] == tempJK)
                                {
                                    hasKind = true;
                                    break;
                                }
                            }
                            if (!hasKind) aryDJValueKind.Add(tempJK);
                        }
                    }
                }
            }

            // With no values the list is neither rebuilt nor shown, so its old rows stay as they
            // were.
            if (aryDJValueKind.Count > 0)
            {
                m_f_JInfo.Rows.Count = 0;	//清空行
                for (int i = 0; i < aryDJValueKind.Count; i++)
                {
                    m_f_JInfo.Rows.Count += 1;
                    m_f_JInfo[m_f_JInfo.Rows.Count - 1, 1] = (string)aryDJValueKind[i];
                }

                // More than three rows get a fixed height of 56 and scroll; otherwise the height
                // fits the rows, e.g. 2 rows give 2 × (MinSize + 1).
                if (m_f_JInfo.Rows.Count > 3)
                {
                    m_f_JInfo.Height = 56;
                }
                else
                {
                    m_f_JInfo.Height = m_f_JInfo.Rows.Count * (m_f_JInfo.Rows.MinSize + 1);  //最多可以显示3行
                }

                // Sorting by the text column puts entries in ascending order, so FitRefJInfo finds
                // the first match in that order.
                m_f_JInfo.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending,1);    //排序






                Rectangle rect = m_f.GetCellRect(m_f.Row,m_f.Col) ;

                int setTop = 0;

                // Opens below the cell unless it would extend past the grid's bottom, in which
                // case it sits directly above the cell.
                if (rect.Top + rect.Height + m_f_JInfo.Height > m_f.Height)
                {
                    setTop = rect.Top - m_f_JInfo.Height;
                }
                else
                {
                  setTop = rect.Top + rect.Height + 1;
                }



                m_f_JInfo.Left = rect.Left + 1 ;
                m_f_JInfo.Top = setTop ;

                ToRowRefJInfo(0);  //移动到第一行,并选中
                // "-1" ensures the first MoveRefJRow call confirms row 0 instead of stepping past
                // it.
                m_f_JInfo.Cols[0].Name = "-1";
                m_f_JInfo.Visible = true;
            }
           


        }

        //参考值管理,其它
        private void ShowRefOtherInfo()
        {

            m_f_JInfo.Width = 200;
            m_f_JInfo.Cols.Count = 2;
            m_f_JInfo.Cols[0].Width = 15;
            m_f_JInfo.Cols[1].Width = 160;
            m_f_JInfo.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            m_f_JInfo.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            ArrayList aryDJValueKind = new ArrayList();   //当前输入的定价的分类值列表


            //分析参考值
            clsTablePara para = (clsTablePara)m_parts.OtherPara[m_f.Col - 1];

            if (para.ParaKind == Project.ParaKind.含参考值.ToString())
            {
                // Each '|'-separated part becomes one entry, empty parts included: "a||b" gives
                // three rows, the middle one blank.
                string[] sp = para.RefValue.Split('|');
                for (int i = 0; i < sp.Length; i++)
                {
                    aryDJValueKind.Add(sp[i]);
                }

            }
            else if (para.ParaKind == Project.ParaKind.建筑做法.ToString())   //做法描述的转化----分项工程管理中
            {
                // For 建筑做法 RefValue names another parameter, whose value supplies the
                // '|'-separated entries.
                string refValue = m_parts.GetParaValue(para.RefValue);
                if (refValue != "")
                {
                    int splitCount = Project.clsPub.GetSplitCount(refValue, '|');
                    for (int i = 0; i < splitCount; i++)
                    {
                        string strOne = Project.clsPub.GetSplitString(refValue, '|', i); //获取单个做法描述信息
                        // Each entry is split on ',' into three fields and shown as "field0
                        // field1field2"; "外墙,砖混,A" becomes "外墙 砖混A", and the space is where
                        // MoveRefJRow later cuts the text.
                        string strOne1 = Project.clsPub.GetSplitString(strOne, ',', 0);   //部位详细信息
                        string strOneKind = Project.clsPub.GetSplitString(strOne, ',', 1);   //工程类型
                        string strOne2 = Project.clsPub.GetSplitString(strOne, ',', 2);   //子项目

                        // Entries whose three fields are all empty are skipped.
                        if (strOne1 + strOneKind + strOne2 != "")
                        {
                            aryDJValueKind.Add(strOne1 + " " + strOneKind + strOne2);
                        }
                    }
                }

            }
            

            if (aryDJValueKind.Count > 0)
            {
                m_f_JInfo.Rows.Count = 0;	//清空行
                for (int i = 0; i < aryDJValueKind.Count; i++)
                {
                    m_f_JInfo.Rows.Count += 1;
                    m_f_JInfo[m_f_JInfo.Rows.Count - 1, 1] = (string)aryDJValueKind[i];
                }

                if (m_f_JInfo.Rows.Count > 3)
                {
                    m_f_JInfo.Height = 56;
                }
                else
                {
                    m_f_JInfo.Height = m_f_JInfo.Rows.Count * (m_f_JInfo.Rows.MinSize + 1);
                }


                Rectangle rect = m_f.GetCellRect(m_f.Row, m_f.Col);


                int setTop = 0;

                if (rect.Top + rect.Height + m_f_JInfo.Height > m_f.Height)
                {
                    setTop = rect.Top - m_f_JInfo.Height;
                }
                else
                {
                    setTop = rect.Top + rect.Height + 1;
                }

                // If the wider list would run past the grid's right edge less a 20-pixel margin,
                // it is right-aligned to that margin instead of the cell.
                if (rect.Left + m_f_JInfo.Width > m_f.Width - 20)
                {
                    m_f_JInfo.Left = m_f.Width - m_f_JInfo.Width - 20;
                }
                else
                {
                    m_f_JInfo.Left = rect.Left + 1;
                }
                m_f_JInfo.Top = setTop;

                ToRowRefJInfo(0);  //移动到第一行,并选中
                m_f_JInfo.Cols[0].Name = "-1";
                m_f_JInfo.Visible = true;
            }



        }

        #endregion


		#region 换算系数的展现

        private void ShowHSInfo(clsHSInfo p_HSInfo)
        {
            m_f_HSInfo.Cols.Count = 2;
            // Rows are always cleared, so an empty p_HSInfo shows an empty list of height 0.
            m_f_HSInfo.Rows.Count = 0;	//清空行

            // Widths are set only for "DEHS" and "PBHS"; any other kind keeps the previous widths.
            if (p_HSInfo.HSKind == "DEHS")                //显示列
            {
                m_f_HSInfo.Width = 300;
                m_f_HSInfo.Cols[0].Width = 50;
                m_f_HSInfo.Cols[1].Width = 100;
            }
            else if (p_HSInfo.HSKind == "PBHS")
            {
                m_f_HSInfo.Width = 200;
                m_f_HSInfo.Cols[0].Width = 25;
                m_f_HSInfo.Cols[1].Width = 100;
            }
            

            m_f_HSInfo.Cols[0].TextAlign = TextAlignEnum.LeftCenter;
            m_f_HSInfo.Cols[1].TextAlign = TextAlignEnum.LeftCenter;

            for (int i = 0; i < p_HSInfo.Count; i++)
            {
                m_f_HSInfo.Rows.Count += 1;
                int row = m_f_HSInfo.Rows.Count - 1;
                m_f_HSInfo[row, 0] = p_HSInfo[i].Code ;
                m_f_HSInfo[row, 1] = p_HSInfo[i].Name ;
            }

            // Each row is taken as 19 pixels: up to three rows fit exactly (3 rows give 57), four
            // or more get a fixed 80 and scroll.
            if (m_f_HSInfo.Rows.Count < 4)
            {
                m_f_HSInfo.Height = m_f_HSInfo.Rows.Count * 19 ;  //规定每行为19
            }
            else
            {
                m_f_HSInfo.Height = 80;
            }

            Rectangle rect = m_f.GetCellRect(m_f.Row, m_f.Col);

            int top = 0;
            int left = 0; 
            if (rect.Top + rect.Height + m_f_HSInfo.Height > m_f.Height)
            {
                top = rect.Top - m_f_HSInfo.Height;
            }
            else top = rect.Top + rect.Height + 1;
            // Normally the list starts 20 pixels left of the cell's right edge; if the list would
            // then overflow the grid width, it is instead aligned to end at the cell's right edge.
            if (rect.Left + m_f_HSInfo.Width > m_f.Width)
            {
                left = rect.Left + rect.Width - m_f_HSInfo.Width;
            }
            else left = rect.Left + rect.Width - 20 ;
            m_f_HSInfo.Left = left ;
            m_f_HSInfo.Top = top;

            m_f_HSInfo.Visible = true;
            // The kind is stored last; MoveHSInfoRow and m_f_TextChanged read it to choose how
            // codes are merged and matched.
            m_f_HSInfo.Cols[0].Name = p_HSInfo.HSKind; 
        }


		#endregion

	}
}
