/*
 * Holds one code pair read from the XML file, with a Kind that decides whether single-value
 * lookups use it.
 */
namespace App
{
    public class clsRate
    {
        private string m_oldRate = "";
        public string OldRate
        {
            set { m_oldRate = value; }
            get { return m_oldRate; }
        }
        private string m_withRate = "";
        public string WithRate
        {
            set { m_withRate = value; }
            get { return m_withRate; }
        }

        /// <summary>
        /// Only entries with Kind 1 are used by GetOldRate and GetWithRate.
        /// </summary>
        private int m_kind = 0;
        public int Kind
        {
            set { m_kind = value; }
            get { return m_kind; }
        }

        public clsRate() { }

        /// <summary>
        /// Leaves Kind at 0, so pairs made here take part only in string rewriting.
        /// </summary>
        public clsRate(string p_oldRate, string p_withRate)
        {
            m_oldRate = p_oldRate;
            m_withRate = p_withRate;
        }
    }
}
