/*
 * Computes the bars of plate stairs: each row of the parts table is one flight, whose sizes go
 * into a clsTB, and each bar group of the row is built by the clsTB method named after the group's
 * style. The constructor reads the part-wide values (count, cover, concrete grade, anchorage and
 * lap coefficients, bar class, count rounding, standard) that the helpers use later. GetStyle
 * picks a group's style, AddJ builds the group and returns that style, and GetGangJPackages uses
 * the returned style to size the distribution layer that AddJ_FenBu lays under the group.
 */
using System;
using System.Collections;

namespace FenvoRo.T
{
    /// <summary>
    /// 板式楼梯的钢筋计算：表格每行为一跑梯段(踏步级数、踏步宽高、梯板宽厚、两端支座与平板)，
    /// 各组钢筋按构件种类取其计算样式(PE.Model_J.clsTB 的 GetJCollection_ 方法名)，
    /// 图集03G101 的工程取其 03 系列样式；综合楼梯每组钢筋的样式由行中选择。每跑一个钢筋包
    /// </summary>
    public class clsT
    {
        //工程对象
        private PE.Work.clsWork m_work;

        //构件对象
        private PE.Parts.clsParts m_parts;

        //名称
        private string m_name = "";

        //数量
        private int m_num = 1;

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

        //钢筋根数计算方式
        private string m_NumCalcKind = "进位";

        //图集03G101
        private bool m_03 = false;

        //配筋结果数据对象
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        //各种楼梯的钢筋组及其样式。组：Down 梯板下部筋，UpL 低端上部筋，UpR 高端上部筋，Up 上部通长筋，
        //UpB1 低端平板上部筋，DownB2 高端平板下部筋，LaJ 拉筋。
        //AT 只有踏步段；BT 低端有平板(B1)；CT 高端有平板(B2)；DT 两端有平板；挑楼梯上部筋通长
        private static readonly string[,] m_KindStyles = {
            {"AT-1", "Down:DA,UpL:FXA,UpR:FSA"},                        //两端支承于梯梁
            {"AT-2", "Down:DA,Up:FA"},                                  //上部筋通长，两端弯下
            {"AT-3", "Down:DE,UpL:FXA,UpR:FSA"},                        //下部筋两端弯起
            {"AT-4", "Down:DA,Up:FA,LaJ:LaJie"},                        //双层通长，加拉筋
            {"AT-5", "Down:DA,UpL:FXB,UpR:FSA"},                        //低端为中间支座(平台板)
            {"BT-1", "Down:DB,UpB1:FXE,UpL:FXB,UpR:FSA"},
            {"BT-2", "Down:DF,UpB1:FXC,UpL:FXB,UpR:FSA"},               //下部筋两端弯起
            {"BT-3", "Down:DB,UpB1:FXE,UpL:FXD,UpR:FSA"},               //低端上部筋伸至支座
            {"BT-4", "Down:DB,UpB1:FXE,Up:FB"},                         //上部筋自折处通长
            {"CT-1", "Down:DC,DownB2:FSD,UpL:FXA,UpR:FSC"},
            {"CT-2", "Down:DC,DownB2:FSD,UpL:FXA,UpR:FSB"},             //高端为中间支座
            {"CT-3", "Down:DC,DownB2:FSD,UpL:FXB,UpR:FSC"},             //低端为中间支座
            {"CT-4", "Down:DC,DownB2:FSD,Up:FSE"},                      //上部筋通长
            {"DT-1", "Down:DD,UpB1:FXE,UpL:FXB,UpR:FSC,DownB2:FSD"},
            {"DT-2", "Down:DD,UpB1:FXE,Up:FSE,DownB2:FSD"},             //上部筋通长
            {"挑楼梯", "Down:DA,Up:FA,LaJ:LaJie"}
        };

        public clsT(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            m_name = p_name;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;

            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_T"));
            m_BH = m_parts.GetParaValue("BH_T");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");

            string l_s_PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind l_PartsKind = new PE.Config.clsPartsKind();
            m_JClass = l_PartsKind.GetGangJClass(l_s_PartsKind);
            m_NumCalcKind = p_work.GetWorkParaValue("板筋根数计算方式");
            // True only when the work's standard string equals the enum name 图集03G101; GetStyle
            // then switches listed styles to their 03 series.
            m_03 = p_work.WorkInfo.Standard == Project.enumStandard.图集03G101.ToString();
        }

        #region 钢筋计算
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            for (int l_r = 0; l_r < m_parts.Table.Rows.Count; l_r++)
            {
                PE.Model_J.clsTB l_tb = GetTB(l_r);
                // A flight with no steps (Count empty, zero or negative) gets no package, so
                // package positions can fall behind row numbers.
                if (l_tb.Count <= 0) continue;

                // The flight suffix is added only for multi-row tables and uses the row number, so
                // if row 2 is skipped, rows 1 and 3 give 第1跑 and 第3跑.
                if (m_parts.Table.Rows.Count > 1)
                    m_JPackages.AddNewPackage(m_name + "(第" + (l_r + 1).ToString() + "跑)");
                else
                    m_JPackages.AddNewPackage(m_name);
                // The new package is taken as the last one, not by l_r, because skipped rows break
                // the match between row and package index.
                PE.GJ.clsJPackage l_pack = m_JPackages[m_JPackages.Count - 1];
                l_pack.Num = m_num;

                int l_L0 = l_tb.GetLen_L0();
                // These C1 and C2 only size the distribution layers under the end top bars; AddJ
                // reads them again for the bars themselves.
                int l_C1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "C1"));
                int l_C2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(l_r, "C2"));

                //受力筋，每组另配一层分布筋：下部筋沿全长(含平板)，通长筋沿踏步段与高端平板，两端上部筋沿其伸出长度(03 系列为 L0/4，
                //伸至低端支座的 FXD 加低端平板，过高端平板的 FSC 加高端平板)，低端平板上部筋沿低端平板
                string l_style = AddJ(l_pack, l_tb, l_r, "Down", "下部筋");
                // Each distribution layer is added only when AddJ returned a style, that is, the
                // group belongs to the style and the row has a usable mark.
                if (l_style != "") AddJ_FenBu(l_pack, l_tb, l_r, "下部筋", l_L0, l_tb.B1 + l_tb.B2);
                // DownB2 here and LaJ below get no distribution layer.
                AddJ(l_pack, l_tb, l_r, "DownB2", "高端平板下部筋");
                l_style = AddJ(l_pack, l_tb, l_r, "Up", "上部通长筋");
                if (l_style != "") AddJ_FenBu(l_pack, l_tb, l_r, "上部通长筋", l_L0, l_tb.B2);
                l_style = AddJ(l_pack, l_tb, l_r, "UpL", "低端上部筋");
                // For example, 03FXA with L0 = 3000 gives 750 along the slope and no flat part;
                // BT-3 outside 03 keeps FXD and gives C1 plus B1. The exact "FXD" test holds
                // because GetStyle never produces 03FXD.
                if (l_style != "") AddJ_FenBu(l_pack, l_tb, l_r, "低端上部筋", l_style.StartsWith("03") ? l_L0 / 4 : l_C1, l_style == "FXD" ? l_tb.B1 : 0);
                l_style = AddJ(l_pack, l_tb, l_r, "UpR", "高端上部筋");
                // EndsWith matches both FSC and 03FSC; for CT-1 this gives C2 plus B2 normally,
                // and L0/4 plus B2 under 03.
                if (l_style != "") AddJ_FenBu(l_pack, l_tb, l_r, "高端上部筋", l_style.StartsWith("03") ? l_L0 / 4 : l_C2, l_style.EndsWith("FSC") ? l_tb.B2 : 0);
                l_style = AddJ(l_pack, l_tb, l_r, "UpB1", "低端平板上部筋");
                if (l_style != "") AddJ_FenBu(l_pack, l_tb, l_r, "低端平板上部筋", 0, l_tb.B1);
                AddJ(l_pack, l_tb, l_r, "LaJ", "拉筋");
            }
            // The bar class is applied once, after every flight, across all packages.
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }

        //一跑梯段的尺寸
        private PE.Model_J.clsTB GetTB(int p_row)
        {
            PE.Model_J.clsTB l_tb = new PE.Model_J.clsTB();
            l_tb.Count = GetInt(p_row, "Count");
            l_tb.B = GetInt(p_row, "B");
            l_tb.H = GetInt(p_row, "H");
            l_tb.W = GetInt(p_row, "W");
            l_tb.BH = GetInt(p_row, "BH");
            l_tb.A1 = GetInt(p_row, "A1");
            l_tb.A2 = GetInt(p_row, "A2");
            l_tb.B1 = GetInt(p_row, "B1");
            l_tb.B2 = GetInt(p_row, "B2");
            l_tb.H1 = GetInt(p_row, "H1");
            l_tb.H2 = GetInt(p_row, "H2");
            l_tb.BH_Top = GetInt(p_row, "BH_Top");
            l_tb.BH_Bottom = GetInt(p_row, "BH_Bottom");
            l_tb.BHC = m_BHC;
            //相同梯段数：空为1
            l_tb.Num = GetInt(p_row, "SameNum");
            // Zero and negative counts both become 1.
            if (l_tb.Num <= 0) l_tb.Num = 1;
            l_tb.Para_NumCaleKind = m_NumCalcKind;
            return l_tb;
        }

        private int GetInt(int p_row, string p_paraName)
        {
            // Each size is evaluated with CalExpression, so a cell may hold an expression, and the
            // result is converted by ToInt.
            return Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_row, p_paraName)));
        }

        //一组钢筋(J_组名)：按其样式计算，返回所用样式(没有该组或未填钢筋时为空)
        private string AddJ(PE.GJ.clsJPackage p_pack, PE.Model_J.clsTB p_tb, int p_row, string p_group, string p_name)
        {
            string l_style = GetStyle(p_row, p_group);
            if (l_style == "") return "";
            PE.Format.clsTag l_tag = new PE.Format.clsTag(m_parts.GetOtherParaValue(p_row, "J_" + p_group));
            // A mark that yields no bars drops the group the same way a missing style does, so no
            // distribution layer follows either.
            if (l_tag.TagJList.Count == 0) return "";
            PE.Format.clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

            // Unlike GetInt, C1 and C2 are converted directly with ToInt, without evaluating an
            // expression.
            int l_C1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "C1"));
            int l_C2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "C2"));
            string l_WZ = m_parts.GetOtherParaValue(p_row, "WZ");
            string l_Mao = m_parts.GetOtherParaValue(p_row, "Mao");
            PE.GJ.clsJCollection l_jc;
            // Each style calls the clsTB method of the same name, passing only the extra row
            // values that style takes (C1, C2, WZ or Mao). An unrecognised style reaches default
            // and returns "", so a mistyped Kind_ cell in 综合楼梯 drops the group and its
            // distribution layer without any message.
            switch (l_style)
            {
                case "FA": l_jc = p_tb.GetJCollection_FA(l_tag, l_CI); break;
                case "FB": l_jc = p_tb.GetJCollection_FB(l_tag, l_CI); break;
                case "FXA": l_jc = p_tb.GetJCollection_FXA(l_tag, l_CI, l_C1, l_WZ); break;
                case "FSA": l_jc = p_tb.GetJCollection_FSA(l_tag, l_CI, l_C2, l_WZ); break;
                case "FXB": l_jc = p_tb.GetJCollection_FXB(l_tag, l_CI, l_C1, l_Mao); break;
                case "FXC": l_jc = p_tb.GetJCollection_FXC(l_tag, l_CI, l_Mao, l_WZ); break;
                case "FXD": l_jc = p_tb.GetJCollection_FXD(l_tag, l_CI, l_C1); break;
                case "FXE": l_jc = p_tb.GetJCollection_FXE(l_tag, l_CI); break;
                case "FSB": l_jc = p_tb.GetJCollection_FSB(l_tag, l_CI, l_C2, l_Mao); break;
                case "FSC": l_jc = p_tb.GetJCollection_FSC(l_tag, l_CI, l_C2, l_WZ); break;
                case "FSD": l_jc = p_tb.GetJCollection_FSD(l_tag, l_CI, l_Mao); break;
                case "FSE": l_jc = p_tb.GetJCollection_FSE(l_tag, l_CI, l_WZ, l_Mao); break;
                case "DA": l_jc = p_tb.GetJCollection_DA(l_tag, l_CI); break;
                case "DB": l_jc = p_tb.GetJCollection_DB(l_tag, l_CI); break;
                case "DC": l_jc = p_tb.GetJCollection_DC(l_tag, l_CI, l_Mao); break;
                case "DD": l_jc = p_tb.GetJCollection_DD(l_tag, l_CI, l_Mao); break;
                case "DE": l_jc = p_tb.GetJCollection_DE(l_tag, l_CI); break;
                case "DF": l_jc = p_tb.GetJCollection_DF(l_tag, l_CI); break;
                case "LaJie": l_jc = p_tb.GetJCollection_LaJie(l_tag, l_CI); break;
                case "03DA": l_jc = p_tb.GetJCollection_03DA(l_tag, l_CI); break;
                case "03DB": l_jc = p_tb.GetJCollection_03DB(l_tag, l_CI); break;
                case "03DC": l_jc = p_tb.GetJCollection_03DC(l_tag, l_CI); break;
                case "03DD": l_jc = p_tb.GetJCollection_03DD(l_tag, l_CI); break;
                case "03FXA": l_jc = p_tb.GetJCollection_03FXA(l_tag, l_CI); break;
                case "03FXB": l_jc = p_tb.GetJCollection_03FXB(l_tag, l_CI); break;
                case "03FXC": l_jc = p_tb.GetJCollection_03FXC(l_tag, l_CI); break;
                case "03FSA": l_jc = p_tb.GetJCollection_03FSA(l_tag, l_CI); break;
                case "03FSC": l_jc = p_tb.GetJCollection_03FSC(l_tag, l_CI); break;
                case "03FSD": l_jc = p_tb.GetJCollection_03FSD(l_tag, l_CI); break;
                default: return "";
            }
            // Every bar of the group is labelled with "楼梯", the group name, the mark and this
            // row's RowID.
            l_jc.FillSingleID("楼梯", p_name, l_tag.TagJ, Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "RowID")));
            p_pack.Add(l_jc);
            return l_style;
        }

        //一层分布筋(J_FB)：沿梯板斜向 p_Lf1(水平投影，负值为沿板长度)加平板 p_Lf2 布置
        private void AddJ_FenBu(PE.GJ.clsJPackage p_pack, PE.Model_J.clsTB p_tb, int p_row, string p_name, int p_Lf1, int p_Lf2)
        {
            // All distribution layers of a row use the same J_FB mark, whichever group they lie
            // under.
            PE.Format.clsTag l_tag = new PE.Format.clsTag(m_parts.GetOtherParaValue(p_row, "J_FB"));
            if (l_tag.TagJList.Count == 0) return;
            PE.Format.clsCaleInfo l_CI = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, l_tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsJCollection l_jc;
            // A positive flat length selects the two-length overload; zero or less uses the
            // one-length form.
            if (p_Lf2 > 0)
                l_jc = p_tb.GetJCollection_FenBuJin(l_tag, l_CI, p_Lf1, p_Lf2);
            else
                l_jc = p_tb.GetJCollection_FenBuJin(l_tag, l_CI, p_Lf1);
            // The layer is named after its main group, for example 分布筋(下部筋).
            l_jc.FillSingleID("楼梯", "分布筋(" + p_name + ")", l_tag.TagJ, Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_row, "RowID")));
            p_pack.Add(l_jc);
        }

        //一组钢筋的样式：综合楼梯取行中的选择(拉筋只有一种)；其它按种类，图集03G101 的工程取 03 系列(有者)
        private string GetStyle(int p_row, string p_group)
        {
            if (m_parts.Name == "综合楼梯")
            {
                // For 综合楼梯 the tie group always uses LaJie, whatever the row holds; other groups
                // take the style written in the row's Kind_ cell as is, so a 03-series name chosen
                // there also makes GetGangJPackages use L0/4.
                if (p_group == "LaJ") return "LaJie";
                return m_parts.GetOtherParaValue(p_row, "Kind_" + p_group);
            }
            // Lookup by exact part name; a name absent from the table falls through to "", so
            // every group is skipped and the flight keeps an empty package.
            for (int l_i = 0; l_i < m_KindStyles.GetLength(0); l_i++)
            {
                if (m_KindStyles[l_i, 0] != m_parts.Name) continue;
                foreach (string l_s in m_KindStyles[l_i, 1].Split(','))
                {
                    string[] l_gs = l_s.Split(':');
                    if (l_gs[0] != p_group) continue;
                    // Outside 03G101 the listed style is used unchanged.
                    if (!m_03) return l_gs[1];
                    switch (l_gs[1])
                    {
                        case "DA": case "DB": case "DC": case "DD":
                        case "FXA": case "FXB": case "FSA": case "FSC": case "FSD":
                            return "03" + l_gs[1];
                        // For example, BT-1's UpB1 FXE becomes 03FXC under 03G101. FXD, FSB, FSE,
                        // FA, FB, DE, DF and LaJie have no 03 form and stay as listed.
                        case "FXC": case "FXE":
                            return "03FXC";
                        default:
                            return l_gs[1];
                    }
                }
            }
            return "";
        }
        #endregion
    }
}
