/*
 * Produces wall area quantities for a component, one package per row, each preceded by any package
 * clsCakeWffs builds for a row that carries a DE. The part-level Hc, Hl and SameFloor values act
 * as defaults and as a multiplier for every row.
 */
using PE.Floor;
using PE.Work;
using Project;
using PE.CaleWorkNum.Wffs;

namespace PE.CaleWorkNum
{
    public class clsQT96
    {
        //名称
        private string m_name;
        //编号
        private int m_ID;
        //顶层对象
        private PE.Work.clsWork m_work;
        //构件
        private PE.Parts.clsParts m_parts;
        //构件类型
        private string m_icoKind;



        /// <summary>
        /// 构造函数
        /// </summary>
        public clsQT96()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_ico"></param>
        /// <param name="p_intID"></param>
        public clsQT96(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            m_name = p_name;
            m_ID = p_ID;
            m_work = p_work;
            m_icoKind = p_icoKind;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
        }

        //获取工程量
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            PE.WorkNum.clsWorkNumPackages v_packages = new PE.WorkNum.clsWorkNumPackages();
            int v_Hc = clsPub.ToInt(m_parts.GetParaValue("Hc"));
            int v_Hl = clsPub.ToInt(m_parts.GetParaValue("Hl"));
            int v_SameFloor = clsPub.ToInt(m_parts.GetParaValue("SameFloor"));
			string v_DEKey = clsCaleWorkNum.GetDEKey(m_parts.GetParaValue("DEKind"));
            string v_DE = "";
            string v_Name = "";
            // A row with a DE sets the quota and name carried forward to the following rows that
            // leave DE empty; rows before the first such row use empty values.
            for (int k = 0; k < m_parts.Table.Rows.Count; k++)
            {
                string v_de_child = m_parts.GetOtherParaValue(k, "DE");
                if (v_de_child != "")
                {
                    v_DE=v_de_child;
                    v_Name = m_parts.GetOtherParaValue(k, "Name");
                    clsCakeWffs v_cake = new clsCakeWffs(m_work, m_parts, k);
					v_packages.Add(v_cake.WorkNumPackage);
                }
                int v_Num = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Num"));
                int v_Hc_Cal = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Hc"));
                int v_Hl_Cal = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Hl"));
                string v_DK = m_parts.GetOtherParaValue(k, "DK");
                // A zero row height falls back to the part value, so a row cannot set Hc or Hl to
                // 0 over a non-zero part value.
                if (v_Hc_Cal == 0) v_Hc_Cal = v_Hc;
                if (v_Hl_Cal == 0) v_Hl_Cal = v_Hl;
                // L is evaluated with clsPub.CalExpressionWithFun and converted to an integer in
                // mm.
                int v_L = clsPub.ToInt(clsPub.CalExpressionWithFun(m_parts.GetOtherParaValue(k, "L")));

                PE.WorkNum.clsWorkNumPackage v_package = new PE.WorkNum.clsWorkNumPackage();
                v_package.PartsName = v_DE;
                // The row count is multiplied by the number of same floors.
                v_package.PartsNum = v_Num * v_SameFloor;
				PE.WorkNum.clsMatePackage v_mate = new PE.WorkNum.clsMatePackage();
                v_mate.Name = v_Name;
                v_mate.Unit = "平方";
                v_mate.Num=1;
                v_mate.DE = v_DE;
                v_mate.DEKey = v_DEKey;
				v_mate.Part = "墙体";

                double v_x = v_L / 1000d;
                // The area is length times (Hc − Hl), converted from mm to m, e.g. L 4500, Hc
                // 3000, Hl 600 give "4.5*2.4"; a DK reference appends a subtraction of the opening
                // area from clsDK.
                double v_y = (v_Hc_Cal - v_Hl_Cal) / 1000d;
                string v_wffs = v_x.ToString() + "*" + v_y.ToString();
                if (v_DK != "")
                {
                    clsDK v_dk = new clsDK(m_work);
                    v_wffs = v_wffs + "-" + v_dk.GetDKArea(v_DK);
                }
                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, m_parts.GetOtherParaValue(k, "SM"));
                v_mate.AddWffs(v_Wffs);
                v_package.AddMatePackage(v_mate);
                v_packages.Add(v_package);
            }
            return v_packages;
        }
    }
}
