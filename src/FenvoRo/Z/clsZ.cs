/*
 * Expands one column or wall-limb part into per-floor clsCakeZ_Rectangle objects and turns them
 * into rebar packages. The constructor reads the part-wide parameters and then calls FillZs, which
 * appends one floor object for each floor of every table row. So m_Zs runs across the rows in row
 * order, and its last element is treated as the top floor. GetGangJPackages then walks those
 * floors up to CaleToFloor and adds one package per floor, with longitudinal bars from AddJ_ZJ and
 * hoops from AddJ_GuJ. A floor's bar lengths read the next floor's non-connection length and joint
 * kind, so floors above the calculated range still shape the results.
 */
using System;
using System.Collections;

using PE.Floor;

namespace FenvoRo.Z
{
    /// <summary>
    /// 柱、墙肢的钢筋计算：表格每行(C_Start 至 C_End)按楼层展开为 clsCakeZ_Rectangle，
    /// 逐层计算纵筋(含基础插筋)与箍筋，每层一个钢筋包
    /// </summary>
    public class clsZ
    {
        //工程对象
        private PE.Work.clsWork m_work;

        //构件对象
        private PE.Parts.clsParts m_parts;
        public PE.Parts.clsParts Parts
        {
            get { return m_parts; }
        }

        //名称
        private string m_name = "";
        public string Name
        {
            get { return m_name; }
        }

        //数量
        private int m_num = 1;
        public int Num
        {
            get { return m_num; }
        }

        //逐层的柱
        private clsCakeZs m_Zs = new clsCakeZs();
        /// <summary>
        /// The floor objects in the order FillZs added them; their indices are the p_index that
        /// every bar and hoop method uses.
        /// </summary>
        public clsCakeZs Zs
        {
            get { return m_Zs; }
        }

        //构件的自动编号
        private int m_ID = 0;

        //保护层
        private int m_BHC = 0;

        //砼标号
        private string m_BH = "";

        //锚固系数
        private string m_CoeMao = "1";

        //搭接系数
        private string m_CoeDaJ = "1";

        //构件所属级别
        private string m_JClass = "X";

        //箍筋根数计算方式
        private string m_NumCalcKind = "进位";

        //柱位置：中柱、b边柱、h边柱、角柱
        private string m_Place = "";

        //是否计算钢筋
        private string m_ZKind = "";

        //基础插筋样式
        private PE.Ico.clsIco m_BlowIco;

        //配筋结果数据对象
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        /// <summary>
        /// FillZs runs last because each floor object copies m_BHC, m_JClass and m_BH, which must
        /// already be set.
        /// </summary>
        public clsZ(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            m_parts.Work = m_work;

            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_Z"));
            m_BH = m_parts.GetParaValue("BH_Z");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            m_Place = m_parts.GetParaValue("Place");
            m_ZKind = m_parts.GetParaValue("ZKind");
            // The Kind parameter selects the starter-bar style; HaveChaJ, GetSingleJ_ChaJ and
            // AddJ_GuJ read its name and its H1, HJ, BHC, WZ and N values.
            m_BlowIco = new PE.Ico.clsIco(m_parts.GetParaValue("Kind"));

            string l_s_PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind l_PartsKind = new PE.Config.clsPartsKind();
            m_JClass = l_PartsKind.GetGangJClass(l_s_PartsKind);
            // This count mode is used as given for the dense zones, and with "+1" appended for the
            // middle zone or a single zone in GetNumWffs_GuJ.
            m_NumCalcKind = p_work.GetWorkParaValue("柱箍筋根数计算方式");

            FillZs();
        }

        #region 逐层数据
        //表格每行按楼层展开：C_Start 至 C_End 的每层一个柱对象，层高取楼层高度(行中 Hc 大于0时取 Hc)
        private void FillZs()
        {
            // Stored on the collection so GetGangJPackages can find the last floor to calculate;
            // floors past it still stay in m_Zs.
            m_Zs.Para_CaleToFloor = m_parts.GetParaValue("CaleToFloor");
            for (int l_r = 0; l_r < m_parts.Table.Rows.Count; l_r++)
            {
                string l_C_Start = m_parts.GetOtherParaValue(l_r, "C_Start");
                string l_C_End = m_parts.GetOtherParaValue(l_r, "C_End");
                // A row that is missing either bound adds no floors.
                if (l_C_Start == "" || l_C_End == "") continue;

                ArrayList l_ar = m_work.Floors.GetFloorListByString(l_C_Start, l_C_End);
                //工程中没有这些楼层时按层号构造虚拟楼层(层高为0，需在行中给出 Hc)
                if (l_ar.Count == 0)
                {
                    clsFloors l_s_floors = new clsFloors();
                    // Floor codes are taken as integers here; when the start is above the end, the
                    // loop adds nothing and the row contributes no floors.
                    for (int l_j = Project.clsPub.ToInt(l_C_Start); l_j <= Project.clsPub.ToInt(l_C_End); l_j++)
                    {
                        clsSingleFloor l_sf = new clsSingleFloor(l_s_floors);
                        l_sf.Name = l_j.ToString();
                        l_sf.SameCount = 1;
                        l_sf.CurCode = l_j.ToString();
                        l_sf.FloorHeight = 0.0;
                        l_ar.Add(l_sf);
                    }
                }

                for (int l_j = 0; l_j < l_ar.Count; l_j++)
                {
                    clsSingleFloor l_sf = (clsSingleFloor)l_ar[l_j];
                    clsCakeZ_Rectangle l_Z = new clsCakeZ_Rectangle();
                    l_Z.Name = m_name + "[第" + l_sf.CurCode + "层]";
                    l_Z.FloorCode = l_sf.CurCode;
                    l_Z.BHC = m_BHC;
                    l_Z.Para_JClass = m_JClass;
                    l_Z.SetConcreteTab(m_BH);
                    // The row's own ConcreteTab is applied after the part-wide grade m_BH, so it
                    // is the last one set.
                    l_Z.SetConcreteTab(m_parts.GetOtherParaValue(l_r, "ConcreteTab"));

                    l_Z.BStr = m_parts.GetOtherParaValue(l_r, "B");
                    l_Z.HStr = m_parts.GetOtherParaValue(l_r, "H");
                    l_Z.B = Project.clsPub.ToInt(l_Z.BStr);
                    l_Z.H = Project.clsPub.ToInt(l_Z.HStr);
                    l_Z.D = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "D"));
                    l_Z.B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B1"));
                    l_Z.B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "B2"));
                    l_Z.H1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "H1"));
                    l_Z.H2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "H2"));

                    // The floor height is scaled by 1000 to the millimetres used elsewhere and the
                    // cast truncates; for example, 3.6 gives 3600.
                    l_Z.Hc = (int)(l_sf.FloorHeight * 1000);
                    int l_Hc = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(l_r, "Hc")));
                    // A row Hc that evaluates to 0 or less keeps the floor height, so a virtual
                    // floor keeps a height of 0 unless the row gives Hc.
                    if (l_Hc > 0) l_Z.Hc = l_Hc;
                    l_Z.Hl = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "Hl"));
                    l_Z.BH = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "BH"));
                    l_Z.H_Blow = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "H_Blow"));

                    l_Z.J_J = m_parts.GetOtherParaValue(l_r, "J_J");
                    l_Z.J_B = m_parts.GetOtherParaValue(l_r, "J_B");
                    l_Z.J_H = m_parts.GetOtherParaValue(l_r, "J_H");
                    l_Z.J_D = m_parts.GetOtherParaValue(l_r, "J_D");
                    l_Z.J_GuJ = m_parts.GetOtherParaValue(l_r, "J_GuJ");
                    l_Z.Kind_GuJ = m_parts.GetOtherParaValue(l_r, "Kind_GuJ");
                    l_Z.Define_GuJ = m_parts.GetOtherParaValue(l_r, "Define_GuJ");
                    //搭接方式：空为绑扎
                    string l_DaJKind = m_parts.GetOtherParaValue(l_r, "DaJKind");
                    if (l_DaJKind != "") l_Z.SetDaJKind(l_DaJKind);

                    l_Z.T_Concrete = m_parts.GetOtherParaValue(l_r, "T_Concrete");
                    l_Z.T_Template = m_parts.GetOtherParaValue(l_r, "T_Template");
                    l_Z.T_CrossLen = m_parts.GetOtherParaValue(l_r, "T_CrossLen");
                    l_Z.T_JSJLen_In = m_parts.GetOtherParaValue(l_r, "T_JSJLen_In");
                    l_Z.T_JSJLen_Out = m_parts.GetOtherParaValue(l_r, "T_JSJLen_Out");

                    //异型柱、墙肢截面
                    l_Z.JM = m_parts.GetOtherParaValue(l_r, "JM");
                    l_Z.JM_Area = m_parts.GetOtherParaValue(l_r, "JM_Area");
                    l_Z.JM_Area_Out = m_parts.GetOtherParaValue(l_r, "JM_Area_Out");
                    l_Z.JM_Len = m_parts.GetOtherParaValue(l_r, "JM_Len");
                    l_Z.JM_Len_JSJ = m_parts.GetOtherParaValue(l_r, "JM_Len_JSJ");
                    l_Z.JM_Len_JSJ_Out = m_parts.GetOtherParaValue(l_r, "JM_Len_JSJ_Out");

                    //构造柱形状
                    l_Z.Style_Str = m_parts.GetOtherParaValue(l_r, "Style_Str");
                    l_Z.Style_Code = m_parts.GetOtherParaValue(l_r, "Style");

                    // Floors of later rows follow those of earlier rows, so the top floor is the
                    // last floor of the last row that has both bounds.
                    m_Zs.Add(l_Z);
                }
            }
        }
        #endregion

        #region 钢筋计算
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // With ZKind "否" no floor is calculated, but FillJClass still runs and the list is
            // returned without new packages.
            if (m_ZKind != "否")
            {
                //计算到的楼层：CaleToFloor 以上的楼层只用来决定其下一层纵筋的伸出与连接
                int l_last = m_Zs.Count - 1;
                for (int l_j = 0; l_j < m_Zs.Count; l_j++)
                {
                    if (m_Zs[l_j].FloorCode == m_Zs.Para_CaleToFloor)
                    {
                        // Only the first matching floor counts; when no floor code matches, every
                        // floor is calculated.
                        l_last = l_j;
                        break;
                    }
                }

                //外侧纵筋：b边柱、h边柱各有2根角筋在外侧，角柱有3根
                int l_outJ = 0;
                if (m_Place == "b边柱" || m_Place == "h边柱") l_outJ = 2;
                else if (m_Place == "角柱") l_outJ = 3;
                int l_outB = 0;
                // int.MaxValue makes every bar of the first B-side group an outer bar on the top
                // floor, because AddJ_ZJ takes the smaller of this value and each spec's count.
                if (m_Place == "b边柱" || m_Place == "角柱") l_outB = int.MaxValue;
                int l_outH = 0;
                if (m_Place == "h边柱" || m_Place == "角柱") l_outH = int.MaxValue;

                for (int l_j = 0; l_j <= l_last; l_j++)
                {
                    clsCakeZ_Rectangle l_Z = m_Zs[l_j];
                    // The new package is the last one in the list, so it is read back at index
                    // Count-1.
                    m_JPackages.AddNewPackage(l_Z.Name);
                    PE.GJ.clsJPackage l_pack = m_JPackages[m_JPackages.Count - 1];
                    l_pack.Num = m_num;
                    l_pack.FloorCode = l_Z.FloorCode;

                    //纵筋
                    AddJ_ZJ(l_pack, l_j, l_Z.J_J, "角筋", l_outJ);
                    AddJ_ZJ(l_pack, l_j, l_Z.J_B, "B边筋1", l_outB);
                    // The second group on each side never has outer bars, because p_outNum 0 gives
                    // none.
                    AddJ_ZJ(l_pack, l_j, l_Z.J_B, "B边筋2", 0);
                    AddJ_ZJ(l_pack, l_j, l_Z.J_H, "H边筋1", l_outH);
                    AddJ_ZJ(l_pack, l_j, l_Z.J_H, "H边筋2", 0);
                    AddJ_ZJ(l_pack, l_j, l_Z.J_D, "纵筋", 0);

                    //箍筋
                    AddJ_GuJ(l_pack, l_j);
                }
            }
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }

        //一组纵筋：顶层时 p_outNum 根按外侧纵筋锚固，其余按中柱锚固；底层另加基础插筋
        private void AddJ_ZJ(PE.GJ.clsJPackage p_pack, int p_index, string p_J, string p_name, int p_outNum)
        {
            // One mark may list several bar specs, and each spec gives its own entries.
            PE.Format.clsTag l_tag = new PE.Format.clsTag(p_J);
            for (int l_i = 0; l_i < l_tag.TagJList.Count; l_i++)
            {
                PE.GJ.clsTagJ l_tagJ = l_tag.TagJList[l_i];
                PE.Format.clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tagJ, m_Zs[p_index].ConcreteTab, m_CoeMao, m_CoeDaJ);
                int l_out = 0;
                // Outer bars exist only on the last floor of m_Zs. p_outNum is a local copy that
                // is used up across the specs in order: with 3 outer bars and two specs of 2 bars,
                // the first spec gives 2 outer bars and the second gives 1 outer and 1 ordinary
                // bar.
                if (p_index == m_Zs.Count - 1) l_out = Project.clsPub.Min(l_tagJ.Num, p_outNum);
                p_outNum -= l_out;

                PE.GJ.clsSingleJ l_sj;
                // An entry is added only for a nonzero count, so a spec whose bars are all outer
                // gives no ordinary entry.
                if (l_tagJ.Num > l_out)
                {
                    l_sj = GetSingleJ_ZJ(p_index, l_tagJ, l_CI, false);
                    l_sj.Name = p_name;
                    l_sj.Num = l_tagJ.Num - l_out;
                    l_sj.SetID("柱", p_name, l_tagJ, p_index);
                    p_pack.Add(l_sj);
                }
                if (l_out > 0)
                {
                    l_sj = GetSingleJ_ZJ(p_index, l_tagJ, l_CI, true);
                    l_sj.Name = p_name + "(外侧)";
                    l_sj.Num = l_out;
                    l_sj.SetID("柱", p_name + "(外侧)", l_tagJ, p_index);
                    p_pack.Add(l_sj);
                }
                // Starter bars match the whole spec count on the first floor, outer bars included.
                if (p_index == 0 && HaveChaJ())
                {
                    l_sj = GetSingleJ_ChaJ(l_tagJ, l_CI);
                    l_sj.Num = l_tagJ.Num;
                    l_sj.SetID("柱", "基础插筋-" + p_name, l_tagJ, p_index);
                    p_pack.Add(l_sj);
                }
            }
        }

        //第 p_index 层的一根纵筋：自本层非连接区起，伸到上层非连接区再加连接长度；顶层伸到柱顶锚固
        private PE.GJ.clsSingleJ GetSingleJ_ZJ(int p_index, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, bool p_out)
        {
            clsCakeZ_Rectangle l_Z = m_Zs[p_index];
            // The bar starts above this floor's non-connection zone, so the zone is subtracted
            // from Hc.
            int l_Lnc = GetLen_FJM(p_index);
            int l_A = 0;
            int l_C = 0;
            string l_wffs = l_Z.Hc.ToString();
            if (l_Lnc > 0) l_wffs += "-" + l_Lnc.ToString();
            PE.GJ.clsSingleJ l_sj;

            if (p_index < m_Zs.Count - 1)
            {
                int l_Lnc_Up = GetLen_FJM(p_index + 1);
                // The joint sits on the floor above, so that floor's DaJKind decides whether a lap
                // or a weld length is used.
                PE.Format.clsCaleInfo l_join = GetJoinInfo(p_index + 1, p_tagJ, p_CI);
                l_sj = new PE.GJ.clsSingleJ(p_tagJ, l_join);
                l_sj.AddDoc(l_join.JoinKind);
                // Example: Hc 3000, Lnc 500, an upper Lnc of 500 and a join length of 0 give A =
                // 3000 and Wffs "3000-500+500".
                l_A = l_Z.Hc - l_Lnc + l_Lnc_Up + l_join.JoinLen;
                if (l_Lnc_Up > 0) l_wffs += "+" + l_Lnc_Up.ToString();
                if (l_join.JoinWffs != "") l_wffs += "+" + l_join.JoinWffs;
            }
            else
            {
                l_sj = new PE.GJ.clsSingleJ(p_tagJ, p_CI);
                // On the top floor the bar stops at cover below the column top.
                l_A = l_Z.Hc - l_Lnc - m_BHC;
                if (p_out)
                {
                    //外侧纵筋：自梁底起锚入梁、板内 1.5 倍锚固长度
                    l_C = Project.clsPub.ROUND(1.5 * p_CI.MaoLen) - (l_Z.Hl - m_BHC);
                }
                // A already stops at cover, so C = 1.5*MaoLen - (Hl - BHC) makes the total Hc -
                // Lnc - Hl + 1.5*MaoLen. For example, MaoLen 800, Hl 600 and BHC 25 give C 625. A
                // result of 0 or less, and every inner bar, falls to the straight or 12d case
                // below.
                if (l_C > 0)
                {
                    l_wffs += "-" + l_Z.Hl.ToString() + "+1.5*(" + p_CI.MaoWffs + ")";
                }
                else
                {
                    l_C = 0;
                    l_wffs += "-" + m_BHC.ToString();
                    //梁高不足锚固长度时伸至柱顶弯折 12d
                    if (l_Z.Hl - m_BHC < p_CI.MaoLen)
                    {
                        // Example: d 25 gives a 300 bend; when Hl - BHC is at least MaoLen, the
                        // bar stays straight with C 0.
                        l_C = (int)(12 * p_tagJ.Dia);
                        l_wffs += "+12*d";
                    }
                }
            }
            l_sj.Class = m_JClass;
            l_sj.Wffs = l_wffs;
            // l_A goes in as the length and l_C as the last argument; the middle argument is 0
            // here, while GetSingleJ_ChaJ fills it with the foundation bend.
            l_sj.Code = Project.clsCaleJ.GetJCode_VerMao(l_sj.Rate, "Down", l_A, 0, l_C);
            return l_sj;
        }

        //基础插筋：按基础插筋样式(Kind)伸入基础至保护层并弯折 WZ，向上伸出首层非连接区再加连接长度
        private PE.GJ.clsSingleJ GetSingleJ_ChaJ(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            ArrayList l_lst = new ArrayList();
            PE.Para.clsBasePara l_para = new PE.Para.clsBasePara();
            l_para.Name = "d";
            // d is substituted into the WZ formula so that a bend written in terms of d evaluates
            // to millimetres for this bar.
            l_para.Value = p_tagJ.Dia.ToString();
            l_lst.Add(l_para);

            int l_H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_BlowIco.GetParaValue("H1")));
            int l_HJ = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_BlowIco.GetParaValue("HJ")));
            int l_BHC = Project.clsPub.ToInt(m_BlowIco.GetParaValue("BHC"));
            string l_WZ = m_BlowIco.GetParaValue("WZ");
            int l_WZ_int = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_lst, l_WZ)));
            // Floor 0's zone is Hn/3 here, since this method is called only when HaveChaJ holds.
            int l_Lnc = GetLen_FJM(0);
            // The joint lies on the first floor, so that floor's joint kind is used.
            PE.Format.clsCaleInfo l_join = GetJoinInfo(0, p_tagJ, p_CI);

            PE.GJ.clsSingleJ l_sj = new PE.GJ.clsSingleJ(p_tagJ, l_join);
            l_sj.Name = "基础插筋";
            l_sj.Class = m_JClass;
            l_sj.AddDoc(l_join.JoinKind);
            // Example: H1 600, HJ 400, BHC 40, Lnc 800 and a join length of 0 give A = 1760.
            int l_A = l_H1 + l_HJ - l_BHC + l_Lnc + l_join.JoinLen;
            l_sj.Wffs = (l_H1 + l_HJ).ToString() + "-" + l_BHC.ToString() + "+" + l_Lnc.ToString();
            // A bend that evaluates to 0 or less is left out of the formula and passed as 0.
            if (l_WZ_int > 0) l_sj.Wffs += "+" + l_WZ;
            else l_WZ_int = 0;
            if (l_join.JoinWffs != "") l_sj.Wffs += "+" + l_join.JoinWffs;
            l_sj.Code = Project.clsCaleJ.GetJCode_VerMao(l_sj.Rate, "Down", l_A, l_WZ_int, 0);
            return l_sj;
        }

        //是否有基础插筋
        private bool HaveChaJ()
        {
            // Any other style name means no starter bars, which also sets floor 0's non-connection
            // zone to 0 and drops the foundation hoops.
            return m_BlowIco.Name == "基础插筋类型1" || m_BlowIco.Name == "基础插筋类型2" || m_BlowIco.Name == "基础插筋类型3";
        }

        //第 p_index 层底部纵筋非连接区长度：首层(有基础插筋时)为 Hn/3，其余层为 max(Hn/6, hc, 500)
        private int GetLen_FJM(int p_index)
        {
            clsCakeZ_Rectangle l_Z = m_Zs[p_index];
            // Hn is the clear height below the beam; the integer division rounds the third down,
            // so Hn 2500 gives 833.
            int l_Hn = l_Z.Hc - l_Z.Hl;
            if (p_index == 0)
            {
                if (HaveChaJ()) return l_Hn / 3;
                return 0;
            }
            return Ruler.clsFunction.GetZJMLen(l_Hn, GetLen_Hc(l_Z));
        }

        //柱截面长边(圆柱为直径)
        private int GetLen_Hc(clsCakeZ_Rectangle p_Z)
        {
            // A diameter takes priority over B and H.
            if (p_Z.D > 0) return p_Z.D;
            return Project.clsPub.Max(p_Z.B, p_Z.H);
        }

        //连接信息：位于第 p_index 层的接头，按该层的搭接方式(绑扎取搭接长度，其它取焊接、机械连接长度)
        private PE.Format.clsCaleInfo GetJoinInfo(int p_index, PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // Only the three Join fields are filled; nothing else from p_CI is carried over.
            PE.Format.clsCaleInfo l_CI = new PE.Format.clsCaleInfo();
            l_CI.JoinKind = m_Zs[p_index].DaJKind;
            // Any kind other than "绑扎" is looked up as a weld or mechanical length formula, and
            // that formula is evaluated with d set to the bar diameter.
            if (l_CI.JoinKind == "绑扎")
            {
                l_CI.JoinWffs = p_CI.DaJWffs;
                l_CI.JoinLen = p_CI.DaJLen;
            }
            else
            {
                ArrayList l_lst = new ArrayList();
                PE.Para.clsBasePara l_para = new PE.Para.clsBasePara();
                l_para.Name = "d";
                l_para.Value = p_tagJ.Dia.ToString();
                l_lst.Add(l_para);
                PE.Config.clsWeldingKind l_WK = new PE.Config.clsWeldingKind();
                l_CI.JoinWffs = l_WK.GetWeldingLen(l_CI.JoinKind);
                l_CI.JoinLen = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(l_lst, l_CI.JoinWffs)));
            }
            return l_CI;
        }

        //第 p_index 层的箍筋；底层另加基础内箍筋
        private void AddJ_GuJ(PE.GJ.clsJPackage p_pack, int p_index)
        {
            clsCakeZ_Rectangle l_Z = m_Zs[p_index];
            // Only the first spec of the hoop mark is used.
            PE.GJ.clsTagJ l_tagJ = new PE.Format.clsTag(l_Z.J_GuJ).TagJ;
            PE.Format.clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tagJ, l_Z.ConcreteTab, m_CoeMao, m_CoeDaJ);
            string l_numWffs = GetNumWffs_GuJ(p_index, l_tagJ);
            // An empty count formula skips both this floor's hoops and its foundation hoops.
            if (l_numWffs == "") return;

            PE.GJ.clsJCollection l_jc;
            // A section definition JM takes priority over the floor object's own hoop set.
            if (l_Z.JM != "")
                l_jc = GetJCollection_GuJ_JM(l_Z, l_numWffs, l_tagJ);
            else
                l_jc = l_Z.GetJCollection_GuJ(l_numWffs, l_tagJ, l_CI);
            l_jc.FillSingleID("柱", "箍筋", l_tagJ, p_index);
            p_pack.Add(l_jc);

            //基础内箍筋：不少于 N 道封闭箍筋(非复合箍)
            int l_N = Project.clsPub.ToInt(m_BlowIco.GetParaValue("N"));
            if (p_index == 0 && HaveChaJ() && l_N > 0)
            {
                l_jc = new PE.GJ.clsJCollection();
                // Round and JM sections reuse the general hoop set with N as the count; a
                // rectangle gets a single hoop counted N times.
                if (l_Z.D > 0 || l_Z.JM != "")
                {
                    l_jc = l_Z.GetJCollection_GuJ(l_N.ToString(), l_tagJ, l_CI);
                }
                else
                {
                    PE.GJ.clsSingleJ l_sj = l_Z.GetSingGuJ(l_tagJ);
                    l_sj.Num = l_N;
                    l_sj.NumWffs = l_N.ToString();
                    l_jc.Add(l_sj);
                }
                l_jc.FillSingleName("箍筋(基础内)");
                l_jc.FillSingleID("柱", "箍筋-@基础内", l_tagJ, p_index);
                p_pack.Add(l_jc);
            }
        }

        //箍筋根数计算式：底部加密区(首层 Hn/3，其余 max(Hn/6,hc,500))、顶部加密区(max(Hn/6,hc,500)+梁高)、中间非加密区；
        //标注给出根数时按根数，给出 -L,L2 时 L 为顶部、L2 为底部加密长度
        private string GetNumWffs_GuJ(int p_index, PE.GJ.clsTagJ p_tagJ)
        {
            clsCakeZ_Rectangle l_Z = m_Zs[p_index];
            // A count given in the mark overrides all of the zone arithmetic.
            if (p_tagJ.Num > 0) return p_tagJ.Num.ToString();

            int l_Hn = l_Z.Hc - l_Z.Hl;
            int l_Blow = Ruler.clsFunction.GetZJMLen(l_Hn, GetLen_Hc(l_Z));
            // Floor 0 uses Hn/3 whether or not starter bars exist, unlike GetLen_FJM.
            if (p_index == 0) l_Blow = l_Hn / 3;
            int l_Top = Ruler.clsFunction.GetZJMLen(l_Hn, GetLen_Hc(l_Z)) + l_Z.Hl;
            if (p_tagJ.Len > 0) l_Top = p_tagJ.Len;
            if (p_tagJ.NextLen > 0) l_Blow = p_tagJ.NextLen;
            // The zone lengths are written back to the floor object, both as numbers and as text,
            // as a side effect of counting.
            l_Z.Para_Len_JM_Top = l_Top;
            l_Z.Para_Len_JM_Blow = l_Blow;
            l_Z.Len_JM_Top = l_Top.ToString();
            l_Z.Len_JM_Blow = l_Blow.ToString();

            int l_Mid = l_Z.Hc - l_Top - l_Blow;
            // When the spacings are equal, or the dense zones fill the whole height, one count
            // over Hc-100 replaces the three zones.
            if (p_tagJ.JMSpace == p_tagJ.FJMSpace || l_Mid <= 0)
            {
                return Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", l_Z.Hc.ToString() + "-100", p_tagJ.JMSpace);
            }
            // Example: Hc 3000, Hl 600 and a zone length of 500 give Blow 500, Top 1100 and Mid
            // 1400; the dense zones are counted over 450 and 1050, and the middle over 1400 at the
            // sparse spacing.
            string l_s = Project.clsPub.GetNumWffs(m_NumCalcKind, l_Blow.ToString() + "-50", p_tagJ.JMSpace);
            string l_s1 = Project.clsPub.GetNumWffs(m_NumCalcKind, l_Top.ToString() + "-50", p_tagJ.JMSpace);
            // A plus sign is added only between non-empty parts.
            if (l_s != "" && l_s1 != "") l_s += "+";
            l_s += l_s1;
            l_s1 = Project.clsPub.GetNumWffs(m_NumCalcKind + "+1", l_Mid.ToString(), p_tagJ.FJMSpace);
            if (l_s != "" && l_s1 != "") l_s += "+";
            l_s += l_s1;
            return l_s;
        }

        //异型柱、墙肢：按截面(JM)中定义的箍筋、拉筋，每项为 类型,宽,高,数量,总间隔数,间隔内数[,标注]
        private PE.GJ.clsJCollection GetJCollection_GuJ_JM(clsCakeZ_Rectangle p_Z, string p_numWffs, PE.GJ.clsTagJ p_tagJ)
        {
            PE.GJ.clsJCollection l_jc = new PE.GJ.clsJCollection();
            // The count formula is evaluated once and multiplied into each item.
            int l_num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            string l_info = new PE.ViewCell.clsSection(p_Z.JM).GetJInfo();
            // A section without bar info yields an empty collection.
            if (l_info == "") return l_jc;
            // The first spec of J_D gives the longitudinal bar diameter used to size the inner
            // hoops.
            double l_dia = new PE.Format.clsTag(p_Z.J_D).TagJ.Dia;

            string[] l_items = l_info.Split('◆');
            for (int l_i = 0; l_i < l_items.Length; l_i++)
            {
                string[] l_s = l_items[l_i].Split(',');
                // Items with fewer than six fields are skipped.
                if (l_s.Length < 6) continue;
                int l_W = Project.clsPub.ToInt(l_s[1]);
                int l_H = Project.clsPub.ToInt(l_s[2]);
                int l_n = Project.clsPub.ToInt(l_s[3]);
                int l_N_ZJ = Project.clsPub.ToInt(l_s[4]);
                int l_N_In = Project.clsPub.ToInt(l_s[5]);
                // A count below 1 is treated as 1.
                if (l_n < 1) l_n = 1;
                PE.GJ.clsTagJ l_tagJ = p_tagJ;
                // An eighth field, when present and not empty, replaces the hoop spec for this
                // item.
                if (l_s.Length > 7 && l_s[7] != "") l_tagJ = new PE.Format.clsTag(l_s[7]).TagJ;

                PE.GJ.clsSingleJ l_sj;
                // A tie bar along X spans the item width; one along Y spans its height.
                if (l_s[0] == "LaJin_X")
                {
                    l_sj = Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(l_W, m_BHC, l_tagJ);
                }
                else if (l_s[0] == "LaJin_Y")
                {
                    l_sj = Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(l_H, m_BHC, l_tagJ);
                }
                else
                {
                    //内箍只包住 间隔内数/总间隔数 的纵筋间距
                    if (l_s[0] == "GuJin_In_X" && l_N_ZJ > 0)
                        l_W = (int)((l_W - 2 * m_BHC - l_dia) / l_N_ZJ * l_N_In + l_dia) + 2 * m_BHC;
                    else if (l_s[0] == "GuJin_In_Y" && l_N_ZJ > 0)
                        l_H = (int)((l_H - 2 * m_BHC - l_dia) / l_N_ZJ * l_N_In + l_dia) + 2 * m_BHC;
                    // Example for an inner hoop: W 600, BHC 20, dia 20, three spaces with one
                    // inside give (600-40-20)/3*1+20 = 200, plus 40, so 240. The division runs in
                    // double because dia is a double.
                    l_sj = p_Z.GetSingGuJ(l_W, l_H, l_tagJ);
                }
                // Section hoops take the member class with a "G" suffix.
                l_sj.Class = m_JClass + "G";
                l_sj.Num = l_num * l_n;
                // The count formula keeps the multiplier outside brackets, so it reads as
                // (count)*n.
                if (l_n > 1) l_sj.NumWffs = "(" + p_numWffs + ")*" + l_n.ToString();
                else l_sj.NumWffs = p_numWffs;
                l_jc.Add(l_sj);
            }
            return l_jc;
        }
        #endregion
    }
}
