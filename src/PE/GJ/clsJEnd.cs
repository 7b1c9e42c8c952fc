/*
 * Plain holder for five integers, A to E, each starting at zero, and a string Wffs that stays null
 * until it is set. No property checks or converts what it is given.
 */
namespace PE.GJ
{
    public class clsJEnd
    {
        private int m_A=0;
        private int m_B=0;
        private int m_C=0;
        private int m_D=0;
        private int m_E=0;
        private string m_wffs ;

        public clsJEnd()
        {
        }

        public string Wffs
        {
            get { return m_wffs; }
            set { m_wffs = value; }
        }
        public int A
        {
            get { return m_A ;}
            set { m_A = value;}
        }
        public int B
        {
            get { return m_B ;}
            set { m_B = value;}
        }
        public int C
        {
            get { return m_C;}
            set { m_C = value;}
        }
        public int D
        {
            get { return m_D;}
            set { m_D = value;}
        }
        public int E
        {
            get { return m_E;}
            set { m_E = value;}
        }
    }
}
