/*
 * Holds integers in the order they were added, read back by zero-based position.
 */
using System.Collections;

namespace PE.Preview
{
    public class clsPreCols
    {
        private ArrayList m_lst = new ArrayList();

        public int Count
        {
            get
            {
                return m_lst.Count;
            }
        }

        public int this[int p_index]
        {
            get
            {
                // Unboxes the stored value; an index outside 0 to Count minus 1 makes ArrayList
                // throw ArgumentOutOfRangeException.
                return (int)m_lst[p_index];
            }
        }

        public clsPreCols() { }

        public void Add(int p_col)
        {
            m_lst.Add(p_col);
        }
    }
}
