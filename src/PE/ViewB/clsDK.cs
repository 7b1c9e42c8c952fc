/*
 * Holds one icon placed at a corner of a grid cell, read from and written back to a '◆'-separated
 * record of kind, row, column, two offsets and an icon string. Setting the icon string re-reads
 * the icon's size and four extension values through clsIco. GetX and GetY then combine the corner
 * kind, the offsets and that size into a position on a cCells grid.
 */
using System;
using System.Windows.Forms;
using Project;

namespace PE.ViewB
{
    /// <summary>
    /// clsDK
    /// </summary>
    public class clsDK
    {
        /// <summary>
        /// Row and Col pick the cell and Kind picks the corner; OutX and OutY are offsets measured
        /// inward from that corner.
        /// </summary>
        public int Row = 0;
        public int Col = 0;
        public string Kind="";
        public int OutX=0;
        public int OutY = 0;
        /// <summary>
        /// The fields below have no setters; Refresh refills them whenever IcoStr is assigned.
        /// </summary>
        private string m_IcoStr = "";
        private int m_Width = 0;
        private int m_Height = 0;
        private int m_Extend1 = 0;
        private int m_Extend2 = 0;
        private int m_Extend3 = 0;
        private int m_Extend4 = 0;

        public clsDK()
        {

        }

        /// <summary>
        /// At least six fields are needed, or the object keeps its defaults. Fields past the sixth
        /// are dropped, so an icon string that itself contains '◆' is cut short.
        /// </summary>
        public clsDK(string p_Str)
        {
            string m_Str = p_Str;
            string[] m_Arr;
            m_Arr = m_Str.Split(new Char[] { '◆' });
            if (m_Arr.Length > 5)
            {
                Kind = m_Arr[0];
                Row = clsPub.ToInt(m_Arr[1]);
                Col = clsPub.ToInt(m_Arr[2]);
                OutX = clsPub.ToInt(m_Arr[3]);
                OutY = clsPub.ToInt(m_Arr[4]);
                IcoStr = m_Arr[5];
                Refresh();
            }
        }



        /// <summary>
        /// 获取大小信息
        /// </summary>
        private void Refresh()
        {
        
            // Width and Height come from the icon parameters X and Y. For the two names tested
            // below, each extension is the sum of a pair: X1+X2, Y1+Y2, X3+X4, Y3+Y4. For any
            // other icon they are X1, Y1, X2, Y2 taken singly.
            PE.Ico.clsIco m_Ico = new PE.Ico.clsIco(IcoStr);
            m_Width = clsPub.ToInt(m_Ico.GetParaValue("X"));
            m_Height = clsPub.ToInt(m_Ico.GetParaValue("Y"));

            if (m_Ico.Name == "筏板-电梯井1" || m_Ico.Name == "筏板-电梯井2")
            {
                m_Extend1 = clsPub.ToInt(m_Ico.GetParaValue("X1")) + clsPub.ToInt(m_Ico.GetParaValue("X2"));
                m_Extend2 = clsPub.ToInt(m_Ico.GetParaValue("Y1")) + clsPub.ToInt(m_Ico.GetParaValue("Y2"));
                m_Extend3 = clsPub.ToInt(m_Ico.GetParaValue("X3")) + clsPub.ToInt(m_Ico.GetParaValue("X4"));
                m_Extend4 = clsPub.ToInt(m_Ico.GetParaValue("Y3")) + clsPub.ToInt(m_Ico.GetParaValue("Y4"));
            }
            else
            {
                m_Extend1 = clsPub.ToInt(m_Ico.GetParaValue("X1"));
                m_Extend2 = clsPub.ToInt(m_Ico.GetParaValue("Y1"));
                m_Extend3 = clsPub.ToInt(m_Ico.GetParaValue("X2"));
                m_Extend4 = clsPub.ToInt(m_Ico.GetParaValue("Y2"));
            }

        }





        public string IcoStr
        {
            get {
                return m_IcoStr;
            }
            set {
                // Refresh runs on every assignment, so Width, Height and Extend1 to Extend4 always
                // follow the last icon string.
                m_IcoStr = value;
                Refresh();
            }
        }

        public int Width
        {
            get {
                return m_Width;
            }
        }

        public int Height
        {
            get {
                return m_Height;
            }
        }

        public int Extend1
        {
            get
            {
                return m_Extend1;
            }
        }

        public int Extend2
        {
            get
            {
                return m_Extend2;
            }
        }

        public int Extend3
        {
            get
            {
                return m_Extend3;
            }
        }

        public int Extend4
        {
            get
            {
                return m_Extend4;
            }
        }



        /// <summary>
        /// Left kinds measure from the column's left edge; Right kinds measure back from its right
        /// edge and subtract the icon width. Example: Right_Top with column left 100, width 400,
        /// OutX 20 and Width 50 gives 100+400-20-50 = 430. Any other Kind returns 0.
        /// </summary>
        public int GetX(PE.GDI.cCells p_Cells)
        {
            int m_Result = 0;
            if (Kind == "Left_Top")
            {
                m_Result = p_Cells.GetCellLeft(Col) + OutX;
            }
            else if (Kind == "Right_Top")
            {
                m_Result = p_Cells.GetCellLeft(Col) + p_Cells.GetColWidth(Col) - OutX - Width;
            }
            else if (Kind == "Left_Blow")
            {
                m_Result = p_Cells.GetCellLeft(Col) + OutX;
            }
            else if (Kind == "Right_Blow")
            {
                m_Result = p_Cells.GetCellLeft(Col) + p_Cells.GetColWidth(Col) - OutX - Width;
            }
            return m_Result;
        }

        /// <summary>
        /// Top kinds measure down from the row top. The Blow kinds measure up from the row bottom
        /// and subtract OutY and Height. Any other Kind returns 0.
        /// </summary>
        public int GetY(PE.GDI.cCells p_Cells)
        {
            int m_Result = 0;
            if (Kind == "Left_Top")
            {
                m_Result = p_Cells.GetCellTop(Row) + OutY;
            }
            else if (Kind == "Right_Top")
            {
                m_Result = p_Cells.GetCellTop(Row) + OutY;
            }
            else if (Kind == "Left_Blow")
            {
                m_Result = p_Cells.GetCellTop(Row) + p_Cells.GetRowHeight(Row) - OutY - Height;
            }
            else if (Kind == "Right_Blow")
            {
                m_Result = p_Cells.GetCellTop(Row) + p_Cells.GetRowHeight(Row) - OutY - Height;
            }
            return m_Result;
        }


        public override string ToString()
        {

            // Uses the same field order the string constructor reads, so the result parses back.
            string m_OutStr = Kind + "◆" + Row.ToString() + "◆" + Col.ToString() + "◆" + OutX.ToString() + "◆" + OutY.ToString() + "◆" + IcoStr;
            return m_OutStr;

        }

    }
}
