/*
 * Rebuilds the C1FlexGrid m_f from m_parts: Refresh derives the header rows from comma-separated
 * captions, adds one column per OtherPara entry after the row-label column 0, and picks each
 * column's combo list by ParaKind. It then copies m_parts.Table into the grid and calls
 * RefreshRowModel for each data row and LoadOrderCode for the column 0 labels. Next it loads the J
 * table from an XML file, applies colours, hides the extra columns of a 更多列 parameter and fills
 * empty row IDs. OtherPara[i] always sits in grid column i+1, an offset every helper here relies
 * on. m_f_HSInfo_Click writes a value picked in m_f_HSInfo into the current cell and calls
 * FillDEInfo.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using Project;

namespace PE.Tables
{
    public partial class clsOtherParaTable
    {        
        /// <summary>
        /// Needs m_parts to be set. With no parameters it hides tabBox and returns before any grid
        /// change.
        /// </summary>
        public void Refresh()
        {            
            int iColForJ = 0, iColCountForJ = 0;
            PE.Sys.clsSystemSetup systemSetup = new PE.Sys.clsSystemSetup();
            m_f.AllowMerging = AllowMergingEnum.FixedOnly;//只合并标题行
            // The header has at least one fixed row and grows to the largest number of caption
            // parts; captions "A" and "B,C,D" give three fixed rows.
            int iFixed = 1;
            if (m_parts.OtherPara.Count==0)
            {
                tabBox.Visible = false;
                return;
            }
            else             
                tabBox.Visible=true;

            for (int i = 0; i < m_parts.OtherPara.Count; i++)
            {
                PE.Para.clsTablePara para = (PE.Para.clsTablePara)m_parts.OtherPara[i];
                 string[] str=para.Caption.Split(',');               
                if (str.Length>iFixed)
                iFixed=str.Length;               

            }
            m_f.Rows.Fixed = iFixed;
            // Cutting back to column 0 drops the parameter columns from any earlier refresh before
            // they are added again; column 0 holds the row label written by LoadOrderCode.
            m_f.Cols.Count = 1;//表格列数
            m_f.Cols[0].Width = 40;            
            m_f.Cols[0].TextAlign = TextAlignEnum.CenterCenter;

            for (int i = 0; i < m_parts.OtherPara.Count; i++)
            {
                m_f.Cols.Count = m_f.Cols.Count + 1;
                int iCol = m_f.Cols.Count - 1;
                m_f.Cols[iCol].AllowMerging = true;
                PE.Para.clsTablePara para = (PE.Para.clsTablePara)m_parts.OtherPara[i];
                string[] str = para.Caption.Split(',');//反应多行标题   

                for (int ii = 0; ii < m_f.Rows.Fixed; ii++)
                {
                    m_f.Rows[ii].AllowMerging = true;//每行都允许合并
                    // A caption with fewer parts than the header has rows repeats its last part.
                    // In a three-row header "B" fills B, B, B, and because header merging is on
                    // those equal cells show as one tall cell.
                    if (ii < str.Length)
                        m_f[ii, iCol] = str[ii].ToString();
                    else
                        m_f[ii, iCol] = str[str.Length-1];
                }
             
                // Align is matched against fixed text; any other value leaves the column's
                // alignment as it was.
                if (para.Align == "居左")
                {
                    m_f.Cols[iCol].TextAlignFixed = TextAlignEnum.CenterCenter;
                    m_f.Cols[iCol].TextAlign = TextAlignEnum.LeftCenter;
                }
                else if (para.Align == "居右")
                {
                    m_f.Cols[iCol].TextAlignFixed = TextAlignEnum.CenterCenter;
                    m_f.Cols[iCol].TextAlign = TextAlignEnum.RightCenter;
                }
                else if (para.Align == "居中")
                {
                    m_f.Cols[iCol].TextAlignFixed = TextAlignEnum.CenterCenter;
                    m_f.Cols[iCol].TextAlign = TextAlignEnum.CenterCenter;
                }
                m_f.Cols[iCol].Width = para.Width;
                m_f.Cols[iCol].Name=para.Name;

                // The combo list is chosen by ParaKind. In C1FlexGrid "..." gives an ellipsis
                // button and "" gives no list. Any kind not listed falls back to para.RefValue, so
                // RefValue must be in "a|b|c" form for those columns.
                CellStyle style = m_f.Styles.Add("Style" + iCol.ToString());
                style.DataType = typeof(string);
                // With Work null a 楼层 parameter matches no later branch and ends up using
                // RefValue.
                if (para.ParaKind == ParaKind.楼层.ToString()
                    &&m_parts.Work!=null)
                    style.ComboList = m_parts.Work.Floors.ToString();
                else if (para.ParaKind == ParaKind.焊接方式.ToString())//焊接方式
                {
                    PE.Config.clsWeldingKind weldKind = new PE.Config.clsWeldingKind();
                    style.ComboList = weldKind.ToString();
                }
                else if (para.ParaKind == ParaKind.搭接方式.ToString())//搭接方式
                {
                    PE.Config.clsWeldingKind weldKind = new PE.Config.clsWeldingKind();
                    // The 搭接方式 list is 绑扎 in front of the welding kinds, joined with the
                    // combo-list separator "|".
                    style.ComboList = "绑扎|" + weldKind.ToString();
                }
                else if (para.ParaKind == ParaKind.砼标号.ToString())//混凝土强度                                
                {
                    PE.Config.clsConcrete concKind = new PE.Config.clsConcrete();
                    style.ComboList = concKind.ToString();                    
                }
                else if (para.ParaKind == ParaKind.单位.ToString())                
                    style.ComboList = Project.clsCaleWorkNum.GetMateUnitStr();
                
                else if (para.ParaKind == ParaKind.图元.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.柱箍筋图元.ToString())
                    style.ComboList = "";                
                else if (para.ParaKind == ParaKind.模型.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.参考模型.ToString())
                    style.ComboList = "";
                else if (para.ParaKind == ParaKind.工程量调整.ToString())
                    style.ComboList = "";                
                else if (para.ParaKind == ParaKind.节点模型.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.表格.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.异型柱截面.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.表格制图.ToString())
                    style.ComboList = "...";
                else if (para.ParaKind == ParaKind.含参考值.ToString())
                    style.ComboList = "";                
                else if (para.ParaKind == ParaKind.其他表.ToString())
                    style.ComboList = "";                
                else if (para.ParaKind == ParaKind.建筑做法.ToString())
                    style.ComboList = "";
                else if (para.ParaKind == ParaKind.计算结果设置.ToString())
                    style.ComboList = "";                
                else if (para.ParaKind == ParaKind.更多列.ToString())
                {
                    // Records the grid column of the 更多列 parameter and, from RefValue, how many
                    // following columns are hidden later. With i=3 and RefValue "2", columns 5 and
                    // 6 get width 0. If several such parameters exist, the last one counts.
                    iColForJ = i+1;
                    iColCountForJ = Project.clsPub.ToInt(para.RefValue);
                    style.ComboList = "";
                }
                else style.ComboList = para.RefValue;
                // When the system setup has CaleWorkNum 0, every 算量类 column is hidden.
                if (systemSetup.CaleWorkNum == 0 && para.ParaClass == Project.enumParaClass.算量类.ToString())
                {                    
                    m_f.Cols[iCol].Visible = false;
                }                                         
            }

            // The last grid column is hidden; the ID loop at the end of Refresh writes row IDs
            // into it.
            m_f.Cols[m_f.Cols.Count-1].Visible = false;
            // Leaves 30 blank rows below the header. When the data does not fit, the row count
            // becomes data rows plus 10. With 2 fixed rows and 35 data rows the grid has 45 rows,
            // 43 for data.
            m_f.Rows.Count = iFixed+30;
            for(int i = iFixed; i < m_f.Rows.Count;i++)
            {
                m_f.Rows[i].Height = m_rowHeight;
            }
                            
            m_f.AllowDragging = AllowDraggingEnum.None;//表格不可拖动
            m_f.ScrollBars = ScrollBars.Both;
            if (m_parts.Table.Rows.Count > m_f.Rows.Count - m_f.Rows.Fixed)
            {
                m_f.Rows.Count = m_parts.Table.Rows.Count + 10;
            }            
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int CurRow = m_f.Rows.Fixed + i;
                for (int j = 0; j < m_parts.Table.Columns.Count; j++)
                {
                    int CurCol = j + 1;
                    
                    // Table column "C"+j goes into grid column j+1, so data column j lines up with
                    // OtherPara[j].
                    m_f[CurRow, CurCol] = m_parts.Table.Rows[i]["C" + j.ToString()];
                }
                // Runs once the whole row is filled, because the model and section columns read
                // the cell to their right.
                RefreshRowModel(CurRow);
            }                
            
            // Runs after the data load because the labels depend on the code column and on which
            // rows are blank.
            LoadOrderCode();//编码             

            //计算式           
            string strFilePathJ;
            if (m_parts != null&&m_parts.Work!=null)
            {
                // The J file sits in the work's SavePath and is named "J_" + part ID + ".xml".
                // Without Work the J table is hidden.
                strFilePathJ = m_parts.Work.SavePath + "J_" + m_parts.ID + ".xml";
                m_JTable.Parts = m_parts;
                m_JTable.SaveFileName = strFilePathJ;
                m_JTable.Work = m_parts.Work;
                m_JTable.LoadJByFile(strFilePathJ);                
            }
            else
            {
                m_JTable.Table.Visible = false;
            }

            //系数列            
            if(m_icoCell!=null)
                m_icoCell.Visible = false;
            
            // Colours come after all columns and rows exist; RefreshForeColor reads each row's
            // "Color" column.
            RefreshBackColor();
            RefreshForeColor();//列颜色
            //隐藏列
            if (iColCountForJ > 0)
            {
                // Hides the columns after the 更多列 column by setting their width to 0. This happens
                // after colouring, so their styles are kept.
                for (int i_hide = iColForJ + 1; i_hide <= iColForJ+iColCountForJ; i_hide++)
                {
                    m_f.Cols[i_hide].Width = 0;
                }
            }
            // The colour menu is offered only for 计算式 parts, the same case where RefreshForeColor
            // colours rows.
            if (this.Parts.Name == "计算式")
            {
                mnu_Color.Visible = true;
            }
            else
            {
                mnu_Color.Visible = false;
            }
            
            //UID和ID赋值
            int iMaxRowID = m_parts.MaxRowID;
            // Every row whose ID cell converts to 0 gets the next number after MaxRowID, blank
            // rows included. With MaxRowID 12, two rows without IDs get 13 and 14.
            for (int i = m_f.Rows.Fixed; i < m_f.Rows.Count; i++)
            {
                if (Project.clsPub.ToInt(m_f[i, m_f.Cols.Count - 1]) == 0)//ID
                {
                    iMaxRowID++;
                    m_f[i, m_f.Cols.Count-1] = iMaxRowID.ToString();
                }

            }

        }        
        
        /// <summary>
        /// Background by grid column i+1: 带底色列A and 算量类 get RGB 240,240,240 and 带底色列B gets
        /// 250,240,240. The GetState_HaveMetreCol check comes last, so its SkyBlue overrides those
        /// colours.
        /// </summary>
        private void RefreshBackColor()
        {
            for (int i = 0; i < m_parts.OtherPara.Count; i++)
            {
                PE.Para.clsTablePara para = (PE.Para.clsTablePara)m_parts.OtherPara[i];
                if (para.ParaKind == Project.ParaKind.带底色列A.ToString())
                {
                    m_f.Cols[i+1].Style.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                }
                else if (para.ParaKind == Project.ParaKind.带底色列B.ToString())
                {
                    m_f.Cols[i+1].Style.BackColor = System.Drawing.Color.FromArgb(250, 240, 240);
                }
                else if (para.ParaClass == Project.enumParaClass.算量类.ToString())
                {
                    m_f.Cols[i+1].Style.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                }
                if (m_work.GetState_HaveMetreCol(m_parts.Name, i + 1))
                {
                    m_f.Cols[i+1].Style.BackColor = System.Drawing.Color.SkyBlue;
                }
            }
        }

        private void RefreshForeColor()//文字颜色
        {
            // For 计算式 parts each row from 1 onward gets its own style "R"+i. Its fore colour is
            // taken by name from the Color column, or is black when that cell is empty.
            if (this.Parts.Name == "计算式")
            {
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                        string str_Color = Project.clsPub.GetStringByObject(m_f[i, GetGrideColByParaName("Color")]);
                        if (str_Color != "")
                        {
                            CellStyle style = m_f.Styles.Add("R" + i.ToString());
                            style.ForeColor = System.Drawing.Color.FromName(str_Color);
                            m_f.Rows[i].Style = style;
                        }
                        else
                        {
                            CellStyle style = m_f.Styles.Add("R" + i.ToString());
                            style.ForeColor = System.Drawing.Color.Black;
                            m_f.Rows[i].Style = style;
                        }
                }
            }
            else
            {
                // Other parts only reset rows that already have a style to black text.
                for (int i = 1; i < m_f.Rows.Count; i++)
                {
                    if ((m_f.Rows[i]).Style != null)
                    {

                        (m_f.Rows[i]).Style.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
        }        

        /// <summary>
        /// For model kinds the model text is in the cell right of the parameter's column, and the
        /// parameter's column shows the result. The result is filled only while that display cell
        /// is empty, so values already there stay.
        /// </summary>
        private void RefreshRowModel(int p_row)
        {
            for (int i = 0; i < m_parts.OtherPara.Count; i++)
            {

                PE.Para.clsTablePara para = (PE.Para.clsTablePara)m_parts.OtherPara[i];
                if (para.ParaKind == "模型" || para.ParaKind == "参考模型" || para.ParaKind == "节点模型")
                {
                    //模型独有程序                     
                    string strModel = Project.clsPub.GetStringByObject(m_f[p_row, i + 2]);
                    if (strModel != "" && Project.clsPub.GetStringByObject(m_f[p_row, i + 1]) == "")
                    {
                        
                        PE.Ico.clsIco Ico = new PE.Ico.clsIco(strModel);
                        // An icon with a TagValue shows that text. Otherwise its image is shown,
                        // and the row height becomes icon height + 3 but never below m_rowHeight.
                        // An icon 20 high with m_rowHeight 24 gives 24. The column widens to fit
                        // the icon.
                        if (Ico.TagValue != "")
                        {
                            m_f[p_row, i + 1] = Ico.TagValue;
                        }
                        else
                        {
                            Ico.ShowSmallIco = true;
                            m_f.SetCellImage(p_row, i + 1, Ico.Img);

                            m_f.Rows[p_row].Height = Ico.Height + 3;
                            if (m_f.Rows[p_row].Height < m_rowHeight)
                                m_f.Rows[p_row].Height = m_rowHeight;

                            if (Ico.Width > m_f.Cols[i + 1].Width)
                                m_f.Cols[i + 1].Width = Ico.Width;
                        }
                    }
                    else
                    {
                        if (m_f.Rows[p_row].Height < m_rowHeight)
                            m_f.Rows[p_row].Height = m_rowHeight;
                    }
                }
                else if (para.ParaKind == "异型柱截面")
                {
                    // A 异型柱截面 column works the same way: XML in the cell to the right, drawn
                    // section image in the parameter's column.
                    string strXML = Project.clsPub.GetStringByObject(m_f[p_row, i + 2]);
                    if (strXML != "")
                    {
                        PE.ViewCell.clsSection section = new PE.ViewCell.clsSection(strXML);
                        m_f.SetCellImage(p_row, i + 1, section.Img);
                    }
                }
                
            }
        }

        /// <summary>
        /// Writes row labels into column 0 and clears it in the header rows. It uses the first 构件编号
        /// or 可调式编号 parameter: a row with a code shows that code and restarts the counter, and
        /// blank codes count up from 1. Codes KL1, "", "", KL2, "" give KL1, 1, 2, KL2, 1. Without
        /// such a parameter rows are numbered 1, 2, 3 in order.
        /// </summary>
        void LoadOrderCode()//构件编号
        {
            if (m_parts == null) return;
            int iNum = 0;

            for (int i = 0; i < m_f.Rows.Fixed; i++)
            {
                m_f[i, 0] = "";
            }
            int iC = -1;
            for (int i = 0; i < m_parts.OtherPara.Count; i++)
            {
                PE.Para.clsTablePara para = (PE.Para.clsTablePara)m_parts.OtherPara[i];
                if (para.ParaKind == ParaKind.构件编号.ToString()
                    || para.ParaKind == ParaKind.可调式编号.ToString()
                    )
                {
                    iC = i;                
                    break;
                }
            }
            if (iC >= 0)
            {
                for (int i = m_f.Rows.Fixed; i < m_f.Rows.Count; i++)
                {
                    string strOC = Project.clsPub.GetStringByObject(m_f[i, iC + 1]);
                    if (strOC != "")
                    {                        
                        iNum = 0;
                        m_f[i, 0] = strOC;
                        
                    }
                    else
                    {
                        iNum++;
                        m_f[i, 0] = iNum.ToString();
                    }

                }
            }
            else
            {
                for (int i = m_f.Rows.Fixed; i < m_f.Rows.Count; i++)
                {
                        iNum ++;
                        m_f[i, 0] = iNum.ToString();
                    
                }
            }
            
            //合计行不可能小于标题行        
            int iCur = m_f.Rows.Fixed;
            if (m_f.Row > m_f.Rows.Fixed)
            {
                iCur = m_f.Row;
            }
            // The first row whose cells from column 1 up to the ID column are all empty gets its
            // label wrapped in 『』. Only one row is marked, and the hidden ID column is not
            // checked.
            for (int i = iCur; i < m_f.Rows.Count; i++)
            {
                string str = "";
                for (int j = 1; j < m_f.Cols.Count - 1; j++)
                {
                    str = Project.clsPub.GetStringByObject(m_f[i, j]);
                    if (str != "")break;
                }
                if (str == "")
                {
                    m_f[i, 0] = "『" + m_f[i, 0] + "』";//合计行显示出来
                    break;
                }
                
            }

        }

        /// <summary>
        /// The action depends on the name of the side grid's column 0. For DEHS the picked value
        /// replaces the current cell. For PBHS the part of the current cell before its first "." is
        /// kept and the pick is added after a dot: "5-12.3" with pick "7" becomes "5-12.7", and
        /// "5-12" becomes "5-12.7" too. Both cases then look up the DEKind key, call FillDEInfo and
        /// return focus to m_f.
        /// </summary>
        private void m_f_HSInfo_Click(object sender, EventArgs e)
        {
            if (m_f_HSInfo.Cols[0].Name == "DEHS")
            {
                string str = Project.clsPub.GetStringByObject(m_f_HSInfo[m_f_HSInfo.Row, 0]);
                m_f[m_f.Row, m_f.Col] = str;

                PE.Config.clsDEIndex objDEindex = new PE.Config.clsDEIndex();
                string DEkind = objDEindex.GetDEKey(m_parts.GetParaValue("DEKind"));

                FillDEInfo(str, DEkind);
                m_f.Focus();
            }
            else if (m_f_HSInfo.Cols[0].Name == "PBHS")
            {
                string str = Project.clsPub.GetStringByObject(m_f[m_f.Row, m_f.Col]);
                string str_ShuFang = Project.clsPub.GetStringByObject(m_f_HSInfo[m_f_HSInfo.Row, 0]);
                string[] str_Temp = (str.Split('.')) ;
                str = str_Temp[0] + "." + str_ShuFang;
                m_f[m_f.Row, m_f.Col] = str;

                PE.Config.clsDEIndex objDEindex = new PE.Config.clsDEIndex();
                string DEkind = objDEindex.GetDEKey(m_parts.GetParaValue("DEKind"));

                FillDEInfo(str, DEkind);
                m_f.Focus();
            }
        }

    }
}
