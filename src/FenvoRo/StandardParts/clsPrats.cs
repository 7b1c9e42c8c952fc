/*
 * Loads a stored part by kind, save path and ID, reads its count, number and kind, and turns its
 * table parameters into two outputs. GetGangJPackages converts steel-list tables into a bar
 * package whose bar classes start with the class letter mapped from the part kind.
 * GetWorkNumPackages builds one workload package per workload table and computes the other
 * workload for each of its materials. Both methods read the part and the fields that the
 * constructor loads.
 */
namespace FenvoRo.StandardParts
{
    public class clsPrats
    {
        //公共属性（与构件通用的信息）
        private string m_name;
        private int m_num;
        private int m_BHC;
        private string m_BH;
        private PE.Work.clsWork m_work;

        private int m_ID = 0;    // 零件ID
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// The constructor replaces this with the class letter mapped from the part's PartsKind
        /// value.
        /// </summary>
        private string m_JClass = "X";
        /// <summary>
        /// Kept across calls, so each call to GetGangJPackages appends another package to this same
        /// collection.
        /// </summary>
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        public clsPrats
                (string p_name, string p_icoKind,int p_ZID, PE.Work.clsWork p_work)
        {
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            m_parts.Work = m_work;
            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_T"));
            m_BH = m_parts.GetParaValue("BH");

            string typeName = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind partsKind = new PE.Config.clsPartsKind();
            m_JClass = partsKind.GetGangJClass(typeName);
        }

        public PE.GJ.clsJPackages GetGangJPackages()
        {
            m_JPackages.AddNewPackage(this.m_name);
            // Count - 1 addresses the package just added, and the steel tables below fill that
            // same package.
            m_JPackages[m_JPackages.Count - 1].Num = m_num;

            //加入主材料
            for (int i = 0; i < m_parts.MainPara.Count; i++)
            {
                PE.Para.clsTablePara mpara = (PE.Para.clsTablePara)m_parts.MainPara[i];
                if (mpara.ParaKind == Project.ParaKind.钢材表.ToString())
                {
                    // The steel list is kept in the text form of the bar table in 添加辅筋模式
                    // (rows split by ';', fields by ' '); that mode gives the table its input rows.
                    PE.Tables.clsSingleJTable table =
                        new PE.Tables.clsSingleJTable(mpara.Value, Project.enumSingleJTableKind.添加辅筋模式);

                    PE.GJ.clsJCollection parts = table.GetJCollection_Edit;

                    //赋予零件类型
                    for (int j = 0; j < parts.Count; j++)
                    {
                        // The first character of the class is replaced: with class letter B, "A12"
                        // becomes "B12", while a one-character or empty class becomes just "B".
                        if (parts[j].Class.Length > 1)
                            parts[j].Class = m_JClass + parts[j].Class.Substring(1);
                        else
                            parts[j].Class = m_JClass;
                    }
                    m_JPackages[m_JPackages.Count - 1].JCollection = parts;
                }
            }
            return m_JPackages;
        }



        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // Unlike the bar packages, this collection is built fresh on each call, so repeated
            // calls do not accumulate.
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            for (int i = 0; i < m_parts.MainPara.Count; i++)
            {
                PE.Para.clsTablePara mpara = (PE.Para.clsTablePara)m_parts.MainPara[i];
                if (mpara.ParaKind == Project.ParaKind.构件工作量表.ToString())
                {
                    PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                    package.AddMatePackage(mpara.Value);

                    package.PartsName = this.m_name;
                    package.PartsNum = this.m_num;

                    for (int j = 0; j < package.MateCount; j++)
                    {
                        // Runs once for each material index in the package just filled from the
                        // table text.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }

                    packages.Add(package);
                }
            }
            return packages;
        }
    }
}
