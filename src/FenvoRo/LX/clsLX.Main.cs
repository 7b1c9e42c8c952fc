/*
 * Works out rebar for miscellaneous structural members. The constructor points Ruler.clsFunction
 * at the project path, builds the parts object from the icon kind, the work's save path and the
 * ID, and reads the cover, the table name, two coefficients and the bar class from that object.
 * GetGangJPackages then picks one calculation routine by the part's name to fill the shared
 * package collection, applies the bar class and returns that collection.
 */
using System;

namespace FenvoRo.LX
{
    /// <summary>
    /// 零星构件钢筋计算
    /// </summary>
    public partial class clsLX
    {
        public clsLX(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            m_name = p_name;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;

            // Each kind names its cover and concrete grade after its member (BHC_B/BH_B,
            // BHC_Q/BH_Q, BHC_Z/BH_Z, BHC_L/BH_L); the first BHC_ and BH_ main parameters are taken.
            m_BHC = m_parts.GetBHC(); // 保护层
            m_BH = m_parts.GetBH(); // 配筋表
            m_CoeMao = m_parts.GetParaValue("Coe_Mao"); // 钩长系数
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ"); // 搭接系数

            string _PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind PartsKind = new PE.Config.clsPartsKind();
            // The bar class comes from the PartsKind parameter looked up through clsPartsKind; it
            // is applied only at the end of GetGangJPackages.
            m_JClass = PartsKind.GetGangJClass(_PartsKind);
        }

        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// part类
        /// </summary>
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }

        private PE.Work.clsWork m_work;
        private string m_name;

        /// <summary>
        /// 保护层
        /// </summary>
        private int m_BHC;
        private string m_BH;
        /// <summary>
        /// 配筋表名称
        /// </summary>
        public string ConcreteTab
        {
            get { return m_BH; }
        }
        private string m_JClass;

        /// <summary>
        /// These "1" defaults are replaced in the constructor by whatever GetParaValue returns, so
        /// they never survive construction.
        /// </summary>
        private string m_CoeMao = "1";
        private string m_CoeDaJ = "1";
        /// <summary>
        /// Created once per instance, so every call to GetGangJPackages returns this same object.
        /// </summary>
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        // 获取钢筋信息（算法集合）
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // Kinds without a routine here (空调机板, 外墙砼线脚, 雨蓬, 天沟板, 女儿墙, 栏板, 台阶) give no
            // bars.
            if (m_parts.Name == "水箱顶板或底板")
            {
                CaleSXB(); // 水箱板
            }
            else if (m_parts.Name == "水箱侧墙或隔墙")
            {
                CaleSXQ(); // 水箱墙
            }
            else if (m_parts.Name == "拉接筋")
            {
                CaleJ_LJJ();
            }
            else if (m_parts.Name == "洞口加筋")
            {
                CaleJ_DKJJ();
            }
            else if (m_parts.Name == "剪力墙洞口补强筋")
            {
                CaleJ_DKBJ();
            }
            else if (m_parts.Name == "剪力墙洞口补强暗梁")
            {
                CaleJ_DKAL();
            }
            else if (m_parts.Name == "马凳筋")
            {
                CaleJ_MD();
            }
            else if (m_parts.Name == "挑檐")
            {
                CaleJ_TY();
            }
            else if (m_parts.Name == "砼盖板")
            {
                CaleJ_GB();
            }
            else if (m_parts.Name == "地沟")
            {
                CaleJ_DG();
            }
            else if (m_parts.Name == "砖池")
            {
                CaleJ_ZC();
            }
            // Runs after every branch, including for names that match no routine, so the bar class
            // is applied on each call.
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }
    }
}
