/*
 * Turns a column component's saved rows into per-floor quantity formulas. The constructor loads
 * the part through clsParts, expands each row into one clsCakeQZ per floor it spans, and keeps
 * them in m_lst. GetWorkNumPackages later walks the material packages named by the part's
 * WorkNumSetup value and asks every stored cake for the formula matching each material code. The
 * cakes are built once, so the rows and floors read at construction are what every later call
 * reports.
 */
using System.Collections;
using PE.Floor;
using PE.Work;
using Project;
using PE.CaleWorkNum.QZ;

namespace PE.CaleWorkNum.QZ
{
    public class clsQZ
    {
        //名称
        private string m_name;

        //编号
        private int m_ID = 0;

        //顶层对象
        private PE.Work.clsWork m_work;

        //构件
        private PE.Parts.clsParts m_parts;

        //柱编号
        private string m_BH;

        //数量
        private int m_num = 0;

        /// <summary>
        /// One clsCakeQZ per row and floor, in row order and then floor order; filled only by the
        /// constructor and read by each code branch of GetWorkNumPackages.
        /// </summary>
        private System.Collections.ArrayList m_lst = new System.Collections.ArrayList();

        /// <summary>
        /// 构造函数：
        /// </summary>
        /// <param name="p_name"></param>
        /// <param name="p_ico"></param>
        /// <param name="p_intID"></param>
        public clsQZ(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;
            // Every value below comes from this part: part-level values through GetParaValue, and
            // per-row values through GetOtherParaValue with the row index.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            m_parts.Work = m_work;
            m_BH = m_parts.GetParaValue("BH_Z");
            m_num = clsPub.ToInt(m_parts.GetParaValue("Num"));
            for (int k = 0; k < m_parts.Table.Rows.Count; k++)
            {
                string v_c_start = m_parts.GetOtherParaValue(k, "C_Start");
                string v_c_end = m_parts.GetOtherParaValue(k, "C_End");
                // The row's floor range is first resolved against the work's floor list; the list
                // returned here is also the one the fallback below appends to.
                System.Collections.ArrayList v_lstCal = m_work.Floors.GetFloorListByString(v_c_start, v_c_end);
                // When the work knows no matching floors but both ends are given, floors are
                // numbered from the start integer to the end integer, e.g. "3" and "5" give floors
                // 3, 4 and 5. A start above the end gives none, and a row missing either end
                // yields no cakes at all.
                if (v_lstCal.Count == 0 && v_c_start != "" && v_c_end != "")
                {
                    PE.Floor.clsFloors v_floors = new PE.Floor.clsFloors();
                    int v_C_Start = clsPub.ToInt(v_c_start);
                    int v_C_End = clsPub.ToInt(v_c_end);
                    for (int k1 = v_C_Start; k1 <= v_C_End; k1++)
                    {
                        PE.Floor.clsSingleFloor v_singleFloor = new PE.Floor.clsSingleFloor(v_floors);
                        v_singleFloor.Name = k1.ToString();
                        v_singleFloor.SameCount = 1;
                        v_singleFloor.CurCode = k1.ToString();
                        // These generated floors have height 0, so their cakes get Hc 0 unless the
                        // row supplies its own Hc.
                        v_singleFloor.FloorHeight = 0;
                        v_lstCal.Add(v_singleFloor);
                    }
                }
                string v_Name = m_parts.GetOtherParaValue(k, "Name");
                int v_Num = clsPub.ToInt(m_parts.GetOtherParaValue(k, "Num"));
                // A missing, zero or negative row count is treated as 1.
                if (v_Num <= 0)
                    v_Num = 1;
                for (int k1 = 0; k1 < v_lstCal.Count; k1++)
                {
                    PE.Floor.clsSingleFloor v_floor = (PE.Floor.clsSingleFloor)v_lstCal[k1];
                    PE.CaleWorkNum.QZ.clsCakeQZ v_cake = new clsCakeQZ();
                    string v_Hl = m_parts.GetOtherParaValue(k, "Hl");
					
                    v_cake.M_Num = v_Num;
                    v_cake.M_Hl = clsPub.ToInt(v_Hl);
                    // The floor height is scaled by 1000 and cast to int, e.g. a height of 3
                    // becomes 3000; a positive row Hc replaces it for every floor of that row.
                    v_cake.M_Hc = (int)(v_floor.FloorHeight * 1000);
                    string v_Hc = m_parts.GetOtherParaValue(k, "Hc");
                    if (clsPub.ToInt(v_Hc) > 0)
                        v_cake.M_Hc = clsPub.ToInt(v_Hc);
                    v_cake.M_JM_Area = m_parts.GetOtherParaValue(k, "JM_Area");
                    v_cake.M_JM_Area_Out = m_parts.GetOtherParaValue(k, "JM_Area_Out");
                    v_cake.M_JM_Len = m_parts.GetOtherParaValue(k, "JM_Len");
                    v_cake.M_JM_Len_JSJ = m_parts.GetOtherParaValue(k, "JM_Len_JSJ");
                    v_cake.M_JM_Len_JSJ_Out = m_parts.GetOtherParaValue(k, "JM_Len_JSJ_Out");
                    v_cake.M_T_Concrete = m_parts.GetOtherParaValue(k, "T_Concrete");
                    v_cake.M_T_Template = m_parts.GetOtherParaValue(k, "T_Template");
                    // The label joins the row name with the floor code, e.g. name KZ1 on floor 3
                    // gives "KZ1第3层", so each formula can be traced back to its row and floor.
                    v_cake.M_SM = v_Name + "第" + v_floor.CurCode + "层";
                    m_lst.Add(v_cake);
                }
            }
        }

        //获取工程量
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // A single package is built for the whole component, named and counted from the part,
            // and returned as the only entry of the collection.
            PE.WorkNum.clsWorkNumPackages v_packages = new PE.WorkNum.clsWorkNumPackages();
            PE.WorkNum.clsWorkNumPackage v_package = new PE.WorkNum.clsWorkNumPackage();
            PE.WorkNum.clsMatePackage v_mate = new PE.WorkNum.clsMatePackage();
            v_package.PartsName = m_name;
            v_package.PartsNum = m_num;
            string v_WorkNumSetup = m_parts.GetParaValue("WorkNumSetup");
            // The material list comes from the part's WorkNumSetup text; each material's Code
            // picks a branch below, and its CaleKind is passed on to the cake.
            v_package.AddMatePackage(v_WorkNumSetup);
			
            for (int k = 0; k < v_package.MateCount; k++)
            {
                // In each handled branch every cake adds one formula labelled with its M_SM,
                // giving one line per row and floor.
                if (v_package.GetMatePackage(k).Code == "HNT")
                {
                    // Only the HNT and HNT_Out branches put m_BH in front of the material name.
                    v_package.GetMatePackage(k).Name = m_BH + v_package.GetMatePackage(k).Name;
                    for (int k1 = 0; k1 < m_lst.Count; k1++)
                    {
                        PE.CaleWorkNum.QZ.clsCakeQZ v_cake = (PE.CaleWorkNum.QZ.clsCakeQZ)m_lst[k1];
                        string v_caleKind = v_package.GetMatePackage(k).CaleKind;
                        string v_wffs = "";
                        v_wffs = v_cake.GetWffs_V(v_caleKind);
                        string v_SM = v_cake.M_SM;
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
                        v_package.GetMatePackage(k).AddWffs(v_Wffs);
                    }
                    v_mate = v_package.GetMatePackage(k);
                    v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
                }
                else if (v_package.GetMatePackage(k).Code == "HNT_Out")
                {
                    v_package.GetMatePackage(k).Name = m_BH + v_package.GetMatePackage(k).Name;
                    for (int k1 = 0; k1 < m_lst.Count; k1++)
                    {
                        PE.CaleWorkNum.QZ.clsCakeQZ v_cake = (PE.CaleWorkNum.QZ.clsCakeQZ)m_lst[k1];
                        string v_caleKind = v_package.GetMatePackage(k).CaleKind;
                        string v_wffs = "";
                        v_wffs = v_cake.GetWffs_V_Out(v_caleKind);
                        string v_SM = v_cake.M_SM;
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
                        v_package.GetMatePackage(k).AddWffs(v_Wffs);
                    }
                    v_mate = v_package.GetMatePackage(k);
                    v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
                }
                else if (v_package.GetMatePackage(k).Code == "MB")
                {
                    for (int k1 = 0; k1 < m_lst.Count; k1++)
                    {
                        PE.CaleWorkNum.QZ.clsCakeQZ v_cake = (PE.CaleWorkNum.QZ.clsCakeQZ)m_lst[k1];
                        string v_caleKind = v_package.GetMatePackage(k).CaleKind;
                        string v_wffs = "";
                        v_wffs = v_cake.GetWffs_M(v_caleKind);
                        string v_SM = v_cake.M_SM;
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
                        v_package.GetMatePackage(k).AddWffs(v_Wffs);
                    }
                    v_mate = v_package.GetMatePackage(k);
                    v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
                }
				else if (v_package.GetMatePackage(k).Code == "MBCG")
				{
					for (int k1 = 0; k1 < m_lst.Count; k1++)
					{
						clsCakeQZ v_cake = (clsCakeQZ)m_lst[k1];
						string v_caleKind = v_package.GetMatePackage(k).CaleKind;
						string v_wffs = "";
						// This branch also passes the CaleKind of the material coded MB in the
						// same package. A cake that returns an empty formula adds nothing here,
						// whereas the other branches add every result.
						v_wffs = v_cake.GetWffs_M_Surperhigh(v_caleKind, v_package.GetMateCaleKind("MB"));
                        if (v_wffs != "")
                        {
							string v_SM = v_cake.M_SM;
							PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
							v_package.GetMatePackage(k).AddWffs(v_Wffs);
                        }
					}
					v_mate = v_package.GetMatePackage(k);
					v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
				}
                else if (v_package.GetMatePackage(k).Code == "JSJ")
                {
                    for (int k1 = 0; k1 < m_lst.Count; k1++)
                    {
                        PE.CaleWorkNum.QZ.clsCakeQZ v_cake = (PE.CaleWorkNum.QZ.clsCakeQZ)m_lst[k1];
                        string v_caleKind = v_package.GetMatePackage(k).CaleKind;
                        string v_wffs = "";
                        v_wffs = v_cake.GetWffs_Staging(v_caleKind);
                        string v_SM = v_cake.M_SM;
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
                        v_package.GetMatePackage(k).AddWffs(v_Wffs);
                    }
                    v_mate = v_package.GetMatePackage(k);
                    v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
                }
                else if (v_package.GetMatePackage(k).Code == "JSJ_Out")
                {
                    for (int k1 = 0; k1 < m_lst.Count; k1++)
                    {
                        PE.CaleWorkNum.QZ.clsCakeQZ v_cake = (PE.CaleWorkNum.QZ.clsCakeQZ)m_lst[k1];
                        string v_caleKind = v_package.GetMatePackage(k).CaleKind;
                        string v_wffs = "";
                        v_wffs = v_cake.GetWffs_Staging_Out(v_caleKind);
                        string v_SM = v_cake.M_SM;
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_wffs, v_SM);
                        v_package.GetMatePackage(k).AddWffs(v_Wffs);
                    }
                    v_mate = v_package.GetMatePackage(k);
                    v_mate = Project.clsCaleWorkNum.GetMatePackageByGroup(v_mate);
                }
                else
                {
					// Any other code goes to clsCaleWorkNum.CaleOtherWorkNum with the package and
					// index, without the cakes collected here.
					Project.clsCaleWorkNum.CaleOtherWorkNum(v_package, k);
				}
            }

            // Only this one package is added, whatever the number of materials.
            v_packages.Add(v_package);
            return v_packages;
        }
    }
}
