/*
 * Models one section as a grid, parsed from one '◇'-separated string: a clsTable of column widths
 * and row heights, a set of occupied cells, a list of typed ranges, and per-cell text holding beam
 * heights. Each calculation walks the occupied cells, takes their size from the table, and checks
 * the four neighbours through GetCrossCellState or the cell text. It then builds an expression of
 * length-or-area times height terms joined by '+'. Hc and BH should be set before the height-based
 * methods run, because heights are derived from Hc and missing beam heights fall back to BH.
 */
using System;
using System.Windows.Forms;
using Project;

namespace PE.ViewCell
{
    /// <summary>
    /// clsSection 的摘要说明。
    /// </summary>
    public class clsSection
    {
        //存放单元类型
        private clsCellJs m_CellJs = new clsCellJs();
        //存放单元信息
        private clsCells_Z m_Cells = new clsCells_Z();
        //构件表
        private clsTable m_Table = new clsTable();
        //单元文字信息
        private clsCellStrs m_CellStrs = new clsCellStrs();
        //层高
        private int m_Hc = 0;
        public int Hc
        {
            get { return m_Hc; }
            set { m_Hc = value; }
        }
        //梁高
        private int m_BH = 0;
        public int BH
        {
            get { return m_BH; }
            set { m_BH = value; }
        }

        public clsSection()
        {

        }

        public clsSection(string p_Str)
        {

            string[] m_StrArr;
            string m_Str1, m_Str2;

            // An empty string leaves every part as the empty object created by the field
            // initialisers.
            if (p_Str == "") return;

            m_StrArr = p_Str.Split(new char[] { '◇' });

            m_Str1 = "";
            m_Str2 = "";

            if (m_StrArr.Length > 0)
            {
                m_Str1 = m_StrArr[0];
            }
            if (m_StrArr.Length > 1)
            {
                m_Str2 = m_StrArr[1];
            }
            // The table is always built, from empty strings if its two parts are absent. The other
            // parts replace their defaults only when present, in the fixed order: cells, typed
            // ranges, cell text.
            m_Table = new clsTable(m_Str1, m_Str2);
            if (m_StrArr.Length > 2)
            {
                m_Cells = new clsCells_Z(m_StrArr[2]);
            }
            if (m_StrArr.Length > 3)
            {
                m_CellJs = new clsCellJs(m_StrArr[3]);
            }
            if (m_StrArr.Length > 4)
            {
                m_CellStrs = new clsCellStrs(m_StrArr[4]);
            }
        }

        /// <summary>
        /// 得到数据串
        /// </summary>
        /// <returns></returns>
        public string GetJInfo()
        {
            // Each typed range yields one comma record: kind, total width of its columns, total
            // height of its rows, Num, Num_ZJ, Num_In, a two-flag field, then TagStr when it is
            // not empty. Records are joined by '◆'.
            string m_Str = "";
            for (int i = 0; i < m_CellJs.Count; i++)
            {
                int m_CWidth = m_Table.GetWidth(m_CellJs[i].Col1, m_CellJs[i].Col2);
                int m_CHeight = m_Table.GetHeight(m_CellJs[i].Row1, m_CellJs[i].Row2);

                string m_ItemJInfo = m_CellJs[i].Kind + "," + m_CWidth.ToString() + "," + m_CHeight.ToString() + "," + m_CellJs[i].Num.ToString() + "," + m_CellJs[i].Num_ZJ.ToString()+","+m_CellJs[i].Num_In.ToString();

                int m_JiaJianZhi1 = 0;
                int m_JiaJianZhi2 = 0;

                // For the X kind the left neighbour of the first column and the right neighbour of
                // the last column are tested; for the Y kind the neighbour above the first row and
                // the neighbour below the last row are tested, both in the first column.
                if (m_CellJs[i].Kind == "GuJin_In_X")
                {
                    m_JiaJianZhi1 = GetCrossCellState(m_CellJs[i].Row1, m_CellJs[i].Col1, 1);
                    m_JiaJianZhi2 = GetCrossCellState(m_CellJs[i].Row1, m_CellJs[i].Col2, 3);
                }
                else if (m_CellJs[i].Kind == "GuJin_In_Y")
                {
                    m_JiaJianZhi1 = GetCrossCellState(m_CellJs[i].Row1, m_CellJs[i].Col1, 2);
                    m_JiaJianZhi2 = GetCrossCellState(m_CellJs[i].Row2, m_CellJs[i].Col1, 4);
                }

                // The flags are concatenated with no separator, so this field is two digits.
                // Example: a cell left of a GuJin_In_X range and none right of it gives "10".
                // Kinds other than the two tested always give "00".
                m_ItemJInfo = m_ItemJInfo + "," + m_JiaJianZhi1.ToString() + m_JiaJianZhi2.ToString();

                if (m_CellJs[i].TagStr != "")
                {
                    m_ItemJInfo = m_ItemJInfo + "," + m_CellJs[i].TagStr;
                }

                if (m_Str == "") m_Str = m_ItemJInfo; else m_Str = m_Str + "◆" + m_ItemJInfo;
            }

            return m_Str;
        }
        /// <summary>
        /// 轮廓图
        /// </summary>
        public System.Drawing.Image Img
        {
            get
            {
                // Each read draws a new 50-by-50 bitmap. Coordinates are divided by 50, so a cell
                // smaller than 50 units comes out with zero width or height.
                System.Drawing.Image m_Image = new System.Drawing.Bitmap(50, 50);
                System.Drawing.Graphics m_Gpc = System.Drawing.Graphics.FromImage(m_Image);
                m_Gpc.Clear(System.Drawing.Color.White);
                System.Drawing.SolidBrush m_Sb = new System.Drawing.SolidBrush(System.Drawing.Color.Olive);
                for (int i = 0; i < m_Cells.Count; i++)
                {
                    // Adding 50 before dividing by 50 shifts every cell one pixel to the right.
                    int m_X = m_Table.GetRectLeft(m_Cells[i].Col) + 50;
                    int m_Y = m_Table.GetRectTop(m_Cells[i].Row);
                    int m_Width = m_Table.GetWidth(m_Cells[i].Col);
                    int m_Height = m_Table.GetHeight(m_Cells[i].Row);
                    m_Gpc.FillRectangle(m_Sb, m_X / 50, m_Y / 50, m_Width / 50, m_Height / 50);
                }
                m_Sb.Dispose();
                m_Sb = null;
                return m_Image;
            }
        }

        /// <summary>
        /// 计算平均梁高
        /// </summary>
        /// <param name="p_Cell"></param>
        /// <returns></returns>
        public int GetAverageBH(clsCell_Z p_Cell)
        {
            // Starts from BH and replaces it only when at least one neighbour text is usable.
            int m_Result = BH;
            string m_Str1 = m_CellStrs.GetOneCellString(p_Cell.Row, p_Cell.Col - 1);
            string m_Str2 = m_CellStrs.GetOneCellString(p_Cell.Row - 1, p_Cell.Col);
            string m_Str3 = m_CellStrs.GetOneCellString(p_Cell.Row, p_Cell.Col + 1);
            string m_Str4 = m_CellStrs.GetOneCellString(p_Cell.Row + 1, p_Cell.Col);
            // Text starting with '-' is blanked, so that side counts as having no beam height.
            if (m_Str1 != "" && m_Str1.Substring(0, 1) == "-") m_Str1 = "";
            if (m_Str2 != "" && m_Str2.Substring(0, 1) == "-") m_Str2 = "";
            if (m_Str3 != "" && m_Str3.Substring(0, 1) == "-") m_Str3 = "";
            if (m_Str4 != "" && m_Str4.Substring(0, 1) == "-") m_Str4 = "";
            if (m_Str1 != "" && m_Str2 != "" && m_Str3 != "" && m_Str4 != "")
            {
                // Integer division truncates, so 500, 500, 500 and 501 average to 500.
                m_Result = (clsPub.ToInt(m_Str1) + clsPub.ToInt(m_Str2) + clsPub.ToInt(m_Str3) + clsPub.ToInt(m_Str4)) / 4;
            }
            else
            {
                // A full left-right pair is tried before a full top-bottom pair. Example: left
                // "600", top "500", bottom "700" gives (500+700)/2 = 600, and the left text is not
                // used.
                if (m_Str1 != "" && m_Str3 != "")
                {
                    m_Result = (clsPub.ToInt(m_Str1) + clsPub.ToInt(m_Str3)) / 2;
                }
                else if (m_Str2 != "" && m_Str4 != "")
                {
                    m_Result = (clsPub.ToInt(m_Str2) + clsPub.ToInt(m_Str4)) / 2;
                }
                else if (m_Str1 != "" || m_Str3 != "")
                {
                    if (m_Str1 == "") m_Str1 = m_Result.ToString();
                    if (m_Str3 == "") m_Str3 = m_Result.ToString();
                    m_Result = (clsPub.ToInt(m_Str1) + clsPub.ToInt(m_Str3)) / 2;
                }
                else if (m_Str2 != "" || m_Str4 != "")
                {
                    if (m_Str2 == "") m_Str2 = m_Result.ToString();
                    if (m_Str4 == "") m_Str4 = m_Result.ToString();
                    m_Result = (clsPub.ToInt(m_Str2) + clsPub.ToInt(m_Str4)) / 2;
                }
            }
            return m_Result;
        }


        /// <summary>
        /// 得到一侧梁高
        /// </summary>
        /// <param name="p_Cell"></param>
        /// <returns></returns>
        public int GetBH_Side(clsCell_Z p_Cell,int p_SideIndex)
        {
            //如果第一个参数为1表示左侧
            //如果第一个参数为2表示上侧
            //如果第一个参数为3表示右侧
            //如果第一个参数为4表示下侧
            int m_BH = 0;
            string m_Str = "";
            if (p_SideIndex == 1)
            {
                m_Str = m_CellStrs.GetOneCellString(p_Cell.Row, p_Cell.Col - 1);
            }
            else if (p_SideIndex == 2)
            {
                m_Str = m_CellStrs.GetOneCellString(p_Cell.Row - 1, p_Cell.Col);
            }
            else if (p_SideIndex == 3)
            {
                m_Str = m_CellStrs.GetOneCellString(p_Cell.Row, p_Cell.Col + 1);
            }
            else if (p_SideIndex == 4)
            {
                m_Str = m_CellStrs.GetOneCellString(p_Cell.Row + 1, p_Cell.Col);
            }

            // Text with a '*' after its first character yields the part after the first '*', so
            // "200*500" gives 500. A leading '*' is not split.
            if (m_Str.IndexOf("*") > 0)
            {
                string[] m_Para = m_Str.Split(new char[] { '*' });
                m_BH = clsPub.ToInt(m_Para[1]);
            }
            else
            {
                m_BH = clsPub.ToInt(m_Str);
            }
            // A parsed height of 0 falls back to the section's BH.
            if (m_BH == 0)
            {
                m_BH = BH;
            }

            return m_BH;
        }

        /// <summary>
        /// 得到模板的外框计算提交L*H
        /// </summary>
        /// <param name="p_YQ">标志</param>
        /// <param name="p_CalcKind">计算规则（"净高"或"层高"）</param>
        /// <returns></returns>
        public string GetWffs_V(int p_YQ,string p_CalcKind)
        {
            // Only cells whose YQ equals p_YQ count. Each adds a width*height term to the group
            // that has its height. If p_CalcKind is neither listed value, the height stays 0 and
            // all matched cells share a height-0 group.
            string m_Wffs = "";
            //用来最终块的计量单位
            clsCalcUnits m_CalcUnits = new clsCalcUnits();
            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;
                int m_H = 0;
                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ == p_YQ)
                {
                    //计算高度
                    if (p_CalcKind == "净高")
                        m_H = Hc - GetAverageBH(m_Cells[i]);
                    else if (p_CalcKind == "层高")
                    {
                        m_H = Hc;
                    }

                    //判断是否已经有计算单位
                    bool m_Have = false;
                    int j = 0;
                    // Groups are matched on the height text. A match passes the cell's term to
                    // that group's LinkPara1WithWffs instead of creating a new unit.
                    for (j = 0; j < m_CalcUnits.Count; j++)
                    {
                        if (m_CalcUnits[j].Para2 == m_H.ToString())
                        {
                            m_CalcUnits[j].LinkPara1WithWffs(m_width.ToString() + "*" + m_height.ToString());
                            m_Have = true;
                            break;
                        }
                    }
                    if (!m_Have)
                    {
                        clsCalcUnit m_NewCalcUnit = new clsCalcUnit();
                        m_NewCalcUnit.Para1 = m_width.ToString() + "*" + m_height.ToString();
                        m_NewCalcUnit.Para2 = m_H.ToString();
                        m_CalcUnits.Add(m_NewCalcUnit);
                    }
                }
            }

            //生成计算式子
            for (int i = 0; i < m_CalcUnits.Count; i++)
            {
                // Para1 is evaluated as an expression and divided by 1,000,000; the height is
                // divided by 1,000. Example: one cell 2000*1500 at height 3000 gives "3*3".
                double m_Area = clsPub.ToDouble(clsPub.CalExpression(m_CalcUnits[i].Para1)) / 1000000;
                double m_H = clsPub.ToDouble(m_CalcUnits[i].Para2) / 1000;
                if (m_Wffs == "") m_Wffs = m_Area.ToString() + "*" + m_H.ToString(); else m_Wffs = m_Wffs + "+" + m_Area.ToString() + "*" + m_H.ToString();
            }

            return m_Wffs;
        }


        /// <summary>
        /// 得到墙面积
        /// </summary>
        /// <returns></returns>
        public string GetWffs_M()
        {

            // Examines all four sides of every cell whose YQ is not -1. This collects, in one set
            // of height groups, both the state-1 sides of GetWffs_MH_In and the state-2 sides of
            // GetWffs_MH_Out.
            string m_Wffs = "";
            //用来最终块的计量单位
            clsCalcUnits m_CalcUnits = new clsCalcUnits();

            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;
                int m_H = 0;
                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ != -1)
                {
                    //计算模板状态
                    for (int j = 1; j <= 4; j++)
                    {
                        int m_MBState = m_Cells[i].MB[j];
                        // A side state of 0 is resolved by GetMBState_Auto. State 1 uses Hc minus
                        // that side's beam height, state 2 uses the full Hc, and any other state
                        // skips the side.
                        if (m_MBState == 0) m_MBState = m_Cells.GetMBState_Auto(m_Cells[i], j);
                        if (m_MBState == 1)
                        {
                            m_H = Hc - GetBH_Side(m_Cells[i], j);
                        }
                        else if (m_MBState == 2)
                        {
                            m_H = Hc;
                        }
                        else
                        {
                            continue;
                        }

                        //判断是否已经有计算单位
                        bool m_Have = false;
                        string m_Para1=""; 
                        // Left and right sides (1 and 3) run along the row height; top and bottom
                        // sides (2 and 4) run along the column width.
                        if(j==1||j==3)m_Para1=m_height.ToString();
                        else if(j==2||j==4)m_Para1=m_width.ToString();

                        int k = 0;
                        for (k = 0; k < m_CalcUnits.Count; k++)
                        {
                            if (m_CalcUnits[k].Para2 == m_H.ToString())
                            {
                                m_CalcUnits[k].LinkPara1WithWffs(m_Para1);
                                m_Have = true;
                                break;
                            }
                        }
                        if (!m_Have)
                        {
                            clsCalcUnit m_NewCalcUnit = new clsCalcUnit();
                            m_NewCalcUnit.Para1 = m_Para1;
                            m_NewCalcUnit.Para2 = m_H.ToString();
                            m_CalcUnits.Add(m_NewCalcUnit);
                        }
                    }
                }

            }

            //生成计算式子
            for (int i = 0; i < m_CalcUnits.Count; i++)
            {
                // The divisor is 1,000 rather than 1,000,000 because Para1 holds side lengths, not
                // areas. Example: Hc 3000 and a state-2 left side on a row 1500 high give "1.5*3".
                double m_Area = clsPub.ToDouble(clsPub.CalExpression(m_CalcUnits[i].Para1)) / 1000;
                double m_H = clsPub.ToDouble(m_CalcUnits[i].Para2) / 1000;
                if (m_Wffs == "") m_Wffs = m_Area.ToString() + "*" + m_H.ToString(); else m_Wffs = m_Wffs + "+" + m_Area.ToString() + "*" + m_H.ToString();
            }

            return m_Wffs;

            
        }

        /// <summary>
        /// 得到超高费
        /// </summary>
        /// <param name="p_caleKind"></param>
        /// <returns></returns>
        public string GetWffs_M_Surperhigh(string p_caleKind)
        {
            string m_Wffs = "";

            double m_Agre = clsPub.ToDouble(p_caleKind);
            double m_hc = Hc / 1000.0;
            double m_snh = BH /1000.0;
            string Wffs_M = this.GetWffs_M();
            string[] m_MArr;
            // Each term of GetWffs_M is split into its length and height, and the height is cut
            // into bands of 3 starting at the threshold.
            m_MArr = Wffs_M.Split(new Char[] { '+' });
            for (int i = 0; i < m_MArr.Length; i++)
            {
                if (m_hc > m_Agre)
                {
                    string[] m_MA;
                    m_MA = m_MArr[i].Split(new Char[] { '*' });
                    if (m_MA.Length > 1)
                    {
                        string m_Bcd = m_MA[0];
                        double m_h = clsPub.ToDouble(m_MA[1]);
                        // The band count comes from the excess of Hc/1000 over the threshold,
                        // divided by 3.
                        int m_Len = clsPub.JW((m_hc - m_Agre) / 3);
                        for (int j = 1; j <= m_Len; j++)
                        {
                            string m_ItemWffs = "";
                            if (j < m_Len)
                            {
                                double m_extend = (double)3;
                                // A non-final band is a full 3 unless the term's height ends
                                // inside it; then only the part above the band's start is kept.
                                // Example: threshold 3.6 and term "1.5*4.2" give a first band of
                                // 4.2-3.6 = 0.6, so "1.5*0.6".
                                if (m_h < m_Agre + j * 3)
                                {
                                    m_extend = System.Math.Round(m_h - m_Agre - (j - 1) * 3, 3);
                                }
                                if (m_extend > 0)
                                {
                                    m_ItemWffs = m_Bcd + "*" + m_extend.ToString();
                                }
                            }
                            else
                            {
                                // The final band takes whatever height remains above its start. A
                                // zero or negative remainder adds nothing: a second band in the
                                // example above would be 4.2-3-3.6 = -2.4 and is skipped.
                                double m_extend = System.Math.Round(m_h - (j - 1) * 3 - m_Agre, 3);
                                if (m_extend > 0)
                                {
                                    m_ItemWffs = m_Bcd + "*" + m_extend.ToString();
                                }
                            }
                            // Bands after the first carry their band number as an extra factor,
                            // such as "1.5*3*2" for a full second band.
                            if (j > 1 && m_ItemWffs != "")
                            {
                                m_ItemWffs = m_ItemWffs + "*" + j.ToString();
                            }
                            if (m_ItemWffs != "")
                            {
                                if (m_Wffs == "") m_Wffs = m_ItemWffs; else m_Wffs = m_Wffs + "+" + m_ItemWffs;
                            }
                        }
                    }
                }
            }

            return m_Wffs;
        }

        
        /// <summary>
        /// 得到混凝土工程量
        /// </summary>
        /// <param name="p_caleKind"></param>
        /// <returns></returns>
        public string GetWffs_JSJ(string p_caleKind)
        {
            // Skips cells with YQ of -1 or 1. Every other cell adds one length, chosen from which
            // of its four neighbours are occupied.
            string m_Wffs = "";
            int m_LengthCount = 0;

            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;

                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ == -1 || m_Cells[i].YQ == 1) continue;

                int m_L = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 1);
                int m_T = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 2);
                int m_R = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 3);
                int m_B = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 4);

                // With no neighbours or with all four, the cell adds the larger of width and
                // height. With one neighbour, it adds width if that neighbour is left or right,
                // otherwise height.
                if (m_L + m_T + m_R + m_B == 0)
                {
                    m_LengthCount = m_LengthCount + clsPub.Max(m_width, m_height);
                }
                else if (m_L + m_T + m_R + m_B == 1)
                {
                    if (m_L == 1 || m_R == 1) m_LengthCount = m_LengthCount + m_width; else m_LengthCount = m_LengthCount + m_height;
                }
                else if (m_L + m_T + m_R + m_B == 2)
                {
                    // A straight pair adds along its direction, so a cell 1000 wide and 200 high
                    // with left and right neighbours adds 1000. A corner pair adds the mean of
                    // width and height.
                    if (m_L + m_R == 2) m_LengthCount = m_LengthCount + m_width;
                    else if (m_T + m_B == 2) m_LengthCount = m_LengthCount + m_height;
                    else m_LengthCount = m_LengthCount + (m_width + m_height) / 2;
                }
                else if (m_L + m_T + m_R + m_B == 3)
                {
                    // With three neighbours, the cell adds height when the left or right one is
                    // missing, otherwise width.
                    if (m_L == 0 || m_R == 0) m_LengthCount = m_LengthCount + m_height; else m_LengthCount = m_LengthCount + m_width;
                }
                else if (m_L + m_T + m_R + m_B == 4)
                {
                    m_LengthCount = m_LengthCount + clsPub.Max(m_width, m_height);
                }
            }

            // The summed length and the height are both divided by 1,000. The height is Hc minus
            // BH, or Hc alone when p_caleKind is "层高". An empty string is returned when either
            // value is not positive.
            double m_Length = m_LengthCount / 1000.0;
            double m_H = (Hc - BH) / 1000.0;
            if (p_caleKind == "层高") m_H = Hc / 1000.0;

            if (m_Length > 0 && m_H > 0)
            {
                m_Wffs = m_Length.ToString() + "*" + m_H.ToString();
            }
            return m_Wffs;

        }

        /// <summary>
        /// 得到外面墙的混凝土工程量
        /// </summary>
        /// <param name="p_caleKind"></param>
        /// <returns></returns>
        public string GetWffs_JSJ_Out(string p_caleKind)
        {
            // Uses the same length rules as GetWffs_JSJ, but over cells whose YQ is neither -1 nor
            // 0, so it includes the YQ-1 cells that GetWffs_JSJ skips.
            string m_Wffs = "";
            int m_LengthCount = 0;

            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;

                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ == -1 || m_Cells[i].YQ == 0) continue;

                int m_L = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 1);
                int m_T = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 2);
                int m_R = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 3);
                int m_B = GetCrossCellState(m_Cells[i].Row, m_Cells[i].Col, 4);

                if (m_L + m_T + m_R + m_B == 0)
                {
                    m_LengthCount = m_LengthCount + clsPub.Max(m_width, m_height);
                }
                else if (m_L + m_T + m_R + m_B == 1)
                {
                    if (m_L == 1 || m_R == 1) m_LengthCount = m_LengthCount + m_width; else m_LengthCount = m_LengthCount + m_height;
                }
                else if (m_L + m_T + m_R + m_B == 2)
                {
                    if (m_L + m_R == 2) m_LengthCount = m_LengthCount + m_width;
                    else if (m_T + m_B == 2) m_LengthCount = m_LengthCount + m_height;
                    else m_LengthCount = m_LengthCount + (m_width + m_height) / 2;
                }
                else if (m_L + m_T + m_R + m_B == 3)
                {
                    if (m_L == 0 || m_R == 0) m_LengthCount = m_LengthCount + m_height; else m_LengthCount = m_LengthCount + m_width;
                }
                else if (m_L + m_T + m_R + m_B == 4)
                {
                    m_LengthCount = m_LengthCount + clsPub.Max(m_width, m_height);
                }
            }

            double m_Length = m_LengthCount / 1000.0;
            double m_H = (Hc - BH) / 1000.0;
            if (p_caleKind == "层高") m_H = Hc / 1000.0;

            if (m_Length > 0 && m_H > 0)
            {
                m_Wffs = m_Length.ToString() + "*" + m_H.ToString();
            }
            return m_Wffs;
        }

        /// <summary>
        /// 获取交叉单元坐标
        /// </summary>
        /// <param name="p_Row"></param>
        /// <param name="p_Col"></param>
        /// <param name="p_Index"></param>
        /// <returns></returns>
        public clsCell_Z GetCrossCell(int p_Row, int p_Col, int p_Index)
        {
            // Indexes 1 to 4 look one grid step left, up, right and down. Any other index returns
            // null without a lookup.
            clsCell_Z m_Result = null;
            if (p_Index == 1)
            {
                m_Result = m_Cells.GetOneCell(p_Row, p_Col - 1);
            }
            else if (p_Index == 2)
            {
                m_Result = m_Cells.GetOneCell(p_Row - 1, p_Col);
            }
            else if (p_Index == 3)
            {
                m_Result = m_Cells.GetOneCell(p_Row, p_Col + 1);
            }
            else if (p_Index == 4)
            {
                m_Result = m_Cells.GetOneCell(p_Row + 1, p_Col);
            }
            return m_Result;
        }
        /// <summary>
        /// 得到交叉单元状态
        /// </summary>
        /// <param name="p_Row"></param>
        /// <param name="p_Col"></param>
        /// <param name="p_Index"></param>
        /// <returns></returns>
        public int GetCrossCellState(int p_Row, int p_Col, int p_Index)
        {
            // Does the same lookup as GetCrossCell and reduces it to 1 for a non-null cell, 0
            // otherwise. GetJInfo and both GetWffs_JSJ methods add these flags together.
            int m_Result = 0;
            clsCell_Z m_Cell = null;
            if (p_Index == 1)
            {
                m_Cell = m_Cells.GetOneCell(p_Row, p_Col - 1);
            }
            else if (p_Index == 2)
            {
                m_Cell = m_Cells.GetOneCell(p_Row - 1, p_Col);
            }
            else if (p_Index == 3)
            {
                m_Cell = m_Cells.GetOneCell(p_Row, p_Col + 1);
            }
            else if (p_Index == 4)
            {
                m_Cell = m_Cells.GetOneCell(p_Row + 1, p_Col);
            }

            if (m_Cell != null) m_Result = 1;
            return m_Result;
        }

        /// <summary>
        /// 得到模板的外框计算提交L*H
        /// </summary>
        /// <returns></returns>
        public string GetWffs_MH_Out()
        {
            // Keeps only sides whose state, after GetMBState_Auto fills a 0, is 2, each at the
            // full Hc. Every kept side has the same height, so all lengths fall into one group and
            // the result has at most one term, such as "4.5*3".
            string m_Wffs = "";
            //用来最终块的计量单位
            clsCalcUnits m_CalcUnits = new clsCalcUnits();

            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;
                int m_H = 0;
                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ == -1) continue;

                //计算模板状态
                for (int j = 1; j <= 4; j++)
                {
                    int m_MBState = m_Cells[i].MB[j];
                    if (m_MBState == 0) m_MBState = m_Cells.GetMBState_Auto(m_Cells[i], j);
                    if (m_MBState == 1)
                    {
                        continue;
                    }
                    else if (m_MBState == 2)
                    {
                        m_H = Hc;
                    }
                    else
                    {
                        continue;
                    }

                    //判断是否已经有计算单位
                    bool m_Have = false;
                    string m_Para1 = "";
                    if (j == 1 || j == 3) m_Para1 = m_height.ToString();
                    else if (j == 2 || j == 4) m_Para1 = m_width.ToString();

                    int k = 0;
                    for (k = 0; k < m_CalcUnits.Count; k++)
                    {
                        if (m_CalcUnits[k].Para2 == m_H.ToString())
                        {
                            m_CalcUnits[k].LinkPara1WithWffs(m_Para1);
                            m_Have = true;
                            break;
                        }
                    }
                    if (!m_Have)
                    {
                        clsCalcUnit m_NewCalcUnit = new clsCalcUnit();
                        m_NewCalcUnit.Para1 = m_Para1;
                        m_NewCalcUnit.Para2 = m_H.ToString();
                        m_CalcUnits.Add(m_NewCalcUnit);
                    }
                }
            }

            //生成计算式子
            for (int i = 0; i < m_CalcUnits.Count; i++)
            {
                double m_Area = clsPub.ToDouble(clsPub.CalExpression(m_CalcUnits[i].Para1)) / 1000;
                double m_H = clsPub.ToDouble(m_CalcUnits[i].Para2) / 1000;
                if (m_Wffs == "") m_Wffs = m_Area.ToString() + "*" + m_H.ToString(); else m_Wffs = m_Wffs + "+" + m_Area.ToString() + "*" + m_H.ToString();
            }

            return m_Wffs;

        }

        /// <summary>
        /// 得到模板的内框计算提交L*H
        /// </summary>
        /// <returns></returns>
        public string GetWffs_MH_In()
        {
            // Keeps only sides in state 1, each at Hc minus that side's beam height from
            // GetBH_Side. Sides with different beam heights form separate groups and therefore
            // separate terms.
            string m_Wffs = "";
            //用来最终块的计量单位
            clsCalcUnits m_CalcUnits = new clsCalcUnits();

            //提取数据
            for (int i = 0; i < m_Cells.Count; i++)
            {
                int m_width = 0;
                int m_height = 0;
                int m_H = 0;
                m_width = m_Table.GetWidth(m_Cells[i].Col);
                m_height = m_Table.GetHeight(m_Cells[i].Row);

                //筛选标志
                if (m_Cells[i].YQ == -1) continue;

                //计算模板状态
                for (int j = 1; j <= 4; j++)
                {
                    int m_MBState = m_Cells[i].MB[j];
                    if (m_MBState == 0) m_MBState = m_Cells.GetMBState_Auto(m_Cells[i], j);
                    if (m_MBState == 1)
                    {
                        m_H = Hc - GetBH_Side(m_Cells[i], j);
                    }
                    else if (m_MBState == 2)
                    {
                        continue;
                    }
                    else
                    {
                        continue;
                    }

                    //判断是否已经有计算单位
                    bool m_Have = false;
                    string m_Para1 = "";
                    if (j == 1 || j == 3) m_Para1 = m_height.ToString();
                    else if (j == 2 || j == 4) m_Para1 = m_width.ToString();

                    int k = 0;
                    for (k = 0; k < m_CalcUnits.Count; k++)
                    {
                        if (m_CalcUnits[k].Para2 == m_H.ToString())
                        {
                            m_CalcUnits[k].LinkPara1WithWffs(m_Para1);
                            m_Have = true;
                            break;
                        }
                    }
                    if (!m_Have)
                    {
                        clsCalcUnit m_NewCalcUnit = new clsCalcUnit();
                        m_NewCalcUnit.Para1 = m_Para1;
                        m_NewCalcUnit.Para2 = m_H.ToString();
                        m_CalcUnits.Add(m_NewCalcUnit);
                    }
                }
            }

            //生成计算式子
            for (int i = 0; i < m_CalcUnits.Count; i++)
            {
                double m_Area = clsPub.ToDouble(clsPub.CalExpression(m_CalcUnits[i].Para1)) / 1000;
                double m_H = clsPub.ToDouble(m_CalcUnits[i].Para2) / 1000;
                if (m_Wffs == "") m_Wffs = m_Area.ToString() + "*" + m_H.ToString(); else m_Wffs = m_Wffs + "+" + m_Area.ToString() + "*" + m_H.ToString();
            }

            return m_Wffs;

        }

    }
}
