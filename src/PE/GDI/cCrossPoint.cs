/*
 * Holds a crossing point as a row index, a column index and a kind string. It can be built from,
 * and written back to, a comma-separated "row,col,kind" text. Two points count as equal when their
 * row and column match.
 */
using System;
using Project;
namespace PE.GDI
{
    /// <summary>
    /// 交叉点
    /// </summary>
    public class cCrossPoint
    {
        public cCrossPoint() { }
        /// <summary>
        /// Both indices are parsed through clsPub.ToInt. Any text that does not split into exactly
        /// three comma-separated parts leaves every field at its default. For example, "3,5,X"
        /// gives RowID 3, ColID 5 and Kind "X".
        /// </summary>
        public cCrossPoint(string p_DefineStr)
        {
            string thisString = p_DefineStr;
            string[] names = thisString.Split(new char[] { ',' });
            if (names.Length == 3)
            {
                RowID = clsPub.ToInt(names[0]);
                ColID = clsPub.ToInt(names[1]);
                Kind = names[2];
            }
        }
        private int m_RowID = 0;
        private int m_ColID = 0;
        private string m_Kind = "";
        public cCrossPoint(int p_RowID, int p_ColID)
        {
            m_RowID = p_RowID;
            m_ColID = p_ColID;
        }
        /// <summary>
        /// 所在的交叉线的两两类型(平行&amp;相交)
        /// </summary>
        public string Kind
        {
            set { m_Kind = value; }
            get { return m_Kind; }
        }
        public int RowID
        {
            set { m_RowID = value; }
            get { return m_RowID; }
        }
        public int ColID
        {
            set { m_ColID = value; }
            get { return m_ColID; }
        }
        /// <summary>
        /// Kind is not compared, so "1,2,a" and "1,2,b" match.
        /// </summary>
        public bool Comparing(cCrossPoint p_CrossPoint)
        {
            bool returnValue = false;
            if (RowID == p_CrossPoint.RowID && ColID == p_CrossPoint.ColID)
            {
                returnValue = true;
            }
            return returnValue;
        }
        /// <summary>
        /// Produces the same three-part layout that the string constructor reads.
        /// </summary>
        public override string ToString()
        {
            return RowID + "," + ColID + "," + Kind;
        }
    }
}
