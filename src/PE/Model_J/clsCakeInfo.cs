/*
 * Holds a set of plain values as a mutable data object: four strings and seven integers, each
 * exposed through a public property that reads and writes its own private field with no checks or
 * side effects. Nothing here computes or validates; any meaning or range for the values comes from
 * the code that fills and reads them.
 */
namespace PE.Model_J
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so a new instance starts with every string
    /// empty and every integer zero until a caller sets them.
    /// </summary>
    public class clsCakeInfo
    {
        #region Public Variables

        /// <summary>
        /// The setter stores whatever it is given, including null, so this and the other string
        /// properties can return null after assignment even though they start empty.
        /// </summary>
        public string Wffs
        {
            get
            {
                return m_wffs;
            }
            set
            {
                m_wffs = value;
            }
        }

        public string Wffs_A
        {
            get
            {
                return m_wffs_A;
            }
            set
            {
                m_wffs_A = value;
            }
        }
        
        public string Wffs_B
        {
            get
            {
                return m_wffs_B;
            }
            set
            {
                m_wffs_B = value;
            }
        }
        
        public string Wffs_C
        {
            get
            {
                return m_wffs_C;
            }
            set
            {
                m_wffs_C = value;
            }
        }
        
        public int A
        {
            get
            {
                return m_A;
            }
            set
            {
                m_A = value;
            }
        }
        
        public int B
        {
            get
            {
                return m_B;
            }
            set
            {
                m_B = value;
            }
        }
        
        public int C
        {
            get
            {
                return m_C;
            }
            set
            {
                m_C = value;
            }
        }

        public int D
        {
            get
            {
                return m_D;
            }
            set
            {
                m_D = value;
            }
        }

        public int E
        {
            get
            {
                return m_E;
            }
            set
            {
                m_E = value;
            }
        }
        
        /// <summary>
        /// Angle is a plain int with no unit conversion or wrapping; a value such as 400 or -30 is
        /// stored and returned unchanged.
        /// </summary>
        public int Angle
        {
            get
            {
                return m_Angle;
            }
            set
            {
                m_Angle = value;
            }
        }

        public int Kind
        {
            get
            {
                return m_Kind;
            }
            set
            {
                m_Kind = value;
            }
        }
        #endregion

        #region Myy Variables

        /// <summary>
        /// The string fields start as empty strings rather than null, so reads before any
        /// assignment return empty text.
        /// </summary>
        private string m_wffs = "";
        private string m_wffs_A = "";
        private string m_wffs_B = "";
        private string m_wffs_C = "";
        /// <summary>
        /// Setting these to zero matches the default an int field would get anyway.
        /// </summary>
        private int m_A = 0;
        private int m_B = 0;
        private int m_C = 0;
        private int m_D = 0;
        private int m_E = 0;

        private int m_Angle = 0;
        /// <summary>
        /// Kind is stored as a bare int; no set of allowed values is enforced here.
        /// </summary>
        private int m_Kind = 0;
        #endregion

    }

}
