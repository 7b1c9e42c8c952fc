/*
 * Holds a parameter's name along with two free-text strings, its help text and its usage rule.
 * Every field starts as an empty string, so a getter returns null only after a caller assigns
 * null.
 */
namespace PE.Para
{
    public class clsHelpPara
    {
        private string m_help = "";
        private string m_stipulation = "";
        private string m_name = "";
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>
        /// 用途
        /// </summary>
        public string Help
        {
            get { return m_help; }
            set { m_help = value; }
        }
        /// <summary>
        /// 使用规定
        /// </summary>
        public string Stipulation
        {
            get { return m_stipulation; }
            set { m_stipulation = value; }
        }
        public clsHelpPara()
        {
        }
        /// <summary>
        /// Sets only the name; Help and Stipulation keep their empty defaults.
        /// </summary>
        public clsHelpPara(string p_name)
        {
            m_name = p_name;
        }
    }
}
