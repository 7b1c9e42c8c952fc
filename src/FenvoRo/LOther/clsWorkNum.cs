/*
 * Turns the rows of the owning clsLOther's parts table into work-quantity packages for three beam
 * kinds, and picks the builder by the part name. Each builder walks the table rows and creates a
 * clsWorkNumPackage whose material list comes from the "WorkNumSetup" parameter. It fills each
 * material by its Code: concrete ("HNT") gets a volume expression, formwork ("MB") an area
 * expression, and other codes go to Project.clsCaleWorkNum.CaleOtherWorkNum. Quantities are stored
 * as expression text in clsWffs objects. The ring-beam path first resolves the end widths and may
 * split a row into segment cakes, and GetOneWorkNumPackage then adds extra pieces listed in DK and
 * GL_Size, plus a wall-deduction material.
 */
using System;
using System.Collections;
using PE.Ico;
using PE.CaleWorkNum;
using PE.WorkNum;
using PE.Parts;

namespace FenvoRo.LOther
{
    /// <summary>
    /// Keeps no state beyond the clsLOther it was built with; each builder reads the parts table
    /// and parameters through m_LOther.Parts when called, so results follow whatever the table
    /// holds at that moment.
    /// </summary>
    public class clsWorkNum
    {
        /// <summary>
        /// Supplies the parts table, the part parameters, the Work object and the ConcreteTab name
        /// prefix used by every builder.
        /// </summary>
        private clsLOther m_LOther;

        public clsWorkNum(clsLOther p_LOther)
        {
            // Kept by reference; nothing is read from it until a builder runs.
            m_LOther = p_LOther;
        }

        //************************************************************************
        // 作用：获得工程量信息集
        // 参数：无
        // 返回：工程量信息集
        //************************************************************************
        public clsWorkNumPackages GetWorkNumPackages()
        {
            // Exact string matches pick the builder, and the three ring-beam names share one path;
            // a name matching none yields an empty collection, not null.
            if (m_LOther.Parts.Name == "整体圈梁" || m_LOther.Parts.Name == "压顶" || m_LOther.Parts.Name == "圈梁1")
            {
                return GetWorkNumPackages_QL();
            }
            if (m_LOther.Parts.Name == "过梁")
            {
                return GetWorkNumPackages_GL();
            }
            if (m_LOther.Parts.Name == "连梁(连输)")
            {
                return GetWorkNumPackages_LL();
            }
            return new clsWorkNumPackages();
        }

        //************************************************************************
        // 作用：连梁工程量信息集
        // 参数：无
        // 返回：工程量信息集
        //************************************************************************
        public clsWorkNumPackages GetWorkNumPackages_LL()
        {
            // Material template read once, then applied to a fresh package for each qualifying
            // row.
            string l_WorkNumSetup = m_LOther.Parts.GetParaValue("WorkNumSetup");
            clsWorkNumPackages l_ret = new clsWorkNumPackages();

            // Part-level multiplier for every row's count; if the product comes out 0, the count
            // is forced to 1 below.
            int l_SameFloor = Project.clsPub.ToInt(m_LOther.Parts.GetParaValue("SameFloor"));

            for (int i = 0; i < m_LOther.Parts.Table.Rows.Count; i++)
            {
                clsParts parts = m_LOther.Parts;

                // Only rows whose CalcKind converts to 1 produce a package; all other rows are
                // skipped.
                if (Project.clsPub.ToInt(parts.GetOtherParaValue(i, "CalcKind")) == 1)
                {
                    string l_Name = parts.GetOtherParaValue(i, "Name");
                    int l_Num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num")) * l_SameFloor;
                    if (l_Num == 0) l_Num = 1;

                    // L0 is used two ways: evaluated whole as an expression for the full length,
                    // and split on commas for the left, middle, right form.
                    string l_Str_L = parts.GetOtherParaValue(i, "L0");
                    int l_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(l_Str_L));

                    string[] L_Str = l_Str_L.Split(',');
                    int l_L_Left = 0;
                    int l_L_Mid = 0;
                    int l_L_Right = 0;
                    // Only exactly three comma parts are read as left, middle and right; any other
                    // count leaves all three at 0 and keeps the evaluated full length.
                    if (L_Str.Length == 3)
                    {
                        l_L_Left = Project.clsPub.ToInt(L_Str[0]);
                        l_L_Mid = Project.clsPub.ToInt(L_Str[1]);
                        l_L_Right = Project.clsPub.ToInt(L_Str[2]);
                    }

                    int l_B = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B"));
                    int l_H = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "H"));;
                    int l_BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "BH"));;
                    int l_BL = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "BL"));;
                    string l_T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                    string l_T_Template = parts.GetOtherParaValue(i, "T_Template");

                    // Sizes are divided by 1000 before they go into the expressions, and the
                    // concrete height leaves out BH. Example: B=200, H=500, BH=100, L0=3000 gives
                    // 0.2, 0.4 and 3.
                    double l_B_Concrete = (double)(l_B) / 1000;
                    double l_H_Concrete = (double)(l_H - l_BH) / 1000;
                    double l_L_Concrete = (double)(l_L) / 1000;

                    clsWorkNumPackage l_WorkNumPackage = new clsWorkNumPackage();
                    l_WorkNumPackage.AddMatePackage(l_WorkNumSetup);
                    l_WorkNumPackage.PartsName = l_Name;
                    l_WorkNumPackage.PartsNum = l_Num;

                    // Each material in the setup order is filled by its Code; values changed in
                    // one branch stay changed for the later materials of the same row.
                    for (int j = 0; j < l_WorkNumPackage.MateCount; j++)
                    {
                        if (l_WorkNumPackage.GetMatePackage(j).Code == "HNT")
                        {
                            // An edge beam takes the full height H instead of H−BH. This changes
                            // l_H_Concrete for the rest of the row, which is why the formwork
                            // branch recomputes it.
                            if (l_BL == 1) //如果边梁连输,补梁别板厚-->梁高
                            {
                                l_H_Concrete = (double)(l_H) / 1000;
                            }
                            // With the three-part form the middle length is left out of the
                            // volume: "500,2000,500" gives (500+500)/1000 = 1.
                            if (L_Str.Length == 3)  //左+右投影长度调整
                            {
                                l_L_Concrete = (double)(l_L_Left + l_L_Right) / 1000;
                            }

                            // The name becomes ConcreteTab + setup name, then "[边梁]" for an edge
                            // beam, then " 宽" and the integer width, so a width of 200 ends with "
                            // 宽200".
                            l_WorkNumPackage.GetMatePackage(j).Name = m_LOther.ConcreteTab + l_WorkNumPackage.GetMatePackage(j).Name;
                            if (l_BL == 1)
                            {
                                l_WorkNumPackage.GetMatePackage(j).Name = l_WorkNumPackage.GetMatePackage(j).Name + "[边梁]";
                            }
                            l_WorkNumPackage.GetMatePackage(j).Name = l_WorkNumPackage.GetMatePackage(j).Name + " 宽" + l_B.ToString();

                            clsWffs l_Wffs = new clsWffs();    //梁宽*梁高*梁长
                            // With the example sizes this gives "0.2*0.4*3", or "0.2*0.5*3" for an
                            // edge beam.
                            l_Wffs.Wffs = l_B_Concrete.ToString() + "*" + l_H_Concrete.ToString() + "*" + l_L_Concrete.ToString();

                            // T_Concrete is joined as it is when its first character is an
                            // operator, so a leading minus subtracts; otherwise a "+" is put
                            // before it. An empty value adds nothing.
                            if (l_T_Concrete != "")
                            {
                                if (Project.clsCaleWorkNum.IsOperator(l_T_Concrete.Substring(0, 1)))
                                {
                                    l_Wffs.Wffs = l_Wffs.Wffs + l_T_Concrete;  //wffs2-->特殊部分
                                }
                                else
                                {
                                    l_Wffs.Wffs = l_Wffs.Wffs + "+" + l_T_Concrete;  //wffs2-->特殊部分
                                }
                            }
                            l_WorkNumPackage.GetMatePackage(j).AddWffs(l_Wffs);
                        }
                        else if (l_WorkNumPackage.GetMatePackage(j).Code == "MB")
                        {
                            //计算模板面积wffs
                            clsWffs l_Wffs = new clsWffs();
                            // Reset to H−BH, because the concrete branch may already have set it
                            // to the full H for this row.
                            l_H_Concrete = (double)(l_H - l_BH) / 1000;
                            // The girth is the bottom width plus both sides: 0.2 + 0.4*2 = 1.0,
                            // giving "1*3" with the example. An edge beam adds BH once more,
                            // giving 1.1.
                            double l_B_MB = l_B_Concrete + l_H_Concrete * 2;
                            if (l_BL == 1) //边梁
                            {
                                l_B_MB = l_B_MB + (double)(l_BH) / 1000;
                            }
                            l_Wffs.Wffs = l_B_MB.ToString() + "*" + l_L_Concrete.ToString();
                            // For the three-part form the area is rebuilt as both sides times
                            // left+right, plus the bottom times left+right. With the example sizes
                            // and "500,2000,500" this gives "0.8*1+0.2*1".
                            if (L_Str.Length == 3)
                            {
                                l_L_Concrete = (double)(l_L_Left + l_L_Right) / 1000;
                                l_B_MB = l_H_Concrete * 2;
                                if (l_BL == 1) //边梁
                                {
                                    l_B_MB = l_B_MB + (double)(l_BH) / 1000;
                                }
                                l_Wffs.Wffs = l_B_MB.ToString() + "*" + l_L_Concrete.ToString();
                                l_L_Concrete = (double)(l_L_Left + l_L_Right) / 1000;
                                l_Wffs.Wffs = l_Wffs.Wffs + "+" + l_B_Concrete.ToString() + "*" + l_L_Concrete.ToString();
                            }
                            // T_Template follows the same joining rule as T_Concrete.
                            if (l_T_Template != "")
                            {
                                if (Project.clsCaleWorkNum.IsOperator(l_T_Template.Substring(0, 1)))
                                {
                                    l_Wffs.Wffs = l_Wffs.Wffs + l_T_Template;  //wffs2-->特殊部分
                                }
                                else
                                {
                                    l_Wffs.Wffs = l_Wffs.Wffs + "+" + l_T_Template;  //wffs2-->特殊部分
                                }
                            }
                            l_WorkNumPackage.GetMatePackage(j).AddWffs(l_Wffs);
                        }
                        else  //单类型工程量
                        {
                            // Any other material code is worked out by the shared helper from the
                            // package and the material index.
                            Project.clsCaleWorkNum.CaleOtherWorkNum(l_WorkNumPackage, j);
                        }
                    }

                    l_ret.Add(l_WorkNumPackage);
                }
            }

            return l_ret;
        }

        //************************************************************************
        // 作用：过梁工程量信息集
        // 参数：无
        // 返回：工程量信息集
        //************************************************************************
        public clsWorkNumPackages GetWorkNumPackages_GL()
        {
            string l_WorkNumSetup = m_LOther.Parts.GetParaValue("WorkNumSetup");
            clsWorkNumPackages l_ret = new clsWorkNumPackages();

            // Every row produces a package here; unlike the linked-beam builder there is no
            // CalcKind filter.
            for (int i = 0; i < m_LOther.Parts.Table.Rows.Count; i++)
            {
                clsParts parts = m_LOther.Parts;

                string l_Name = parts.GetOtherParaValue(i, "Name");
                string l_Place = parts.GetOtherParaValue(i, "Place");
                // A non-empty Place is appended in parentheses after the name.
                if (l_Place != "") l_Name = l_Name + "(" + l_Place + ")";

                // This is the row count alone, with no part-level multiplier; 0 becomes 1.
                int l_Num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                if (l_Num == 0) l_Num = 1;

                // B1 and B2 become the cake's two outer lengths, L_Out1 and L_Out2.
                int l_B1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B1"));
                int l_B2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B2"));
                // The length text is evaluated as an expression before the integer conversion.
                int l_L0 = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "L0")));

                string l_JMKind_Str = parts.GetOtherParaValue(i, "JMKind_Str");
                // The section string is parsed into a clsIco only to read B and H; the same raw
                // string is also handed to the cake as JMStr.
                clsIco l_JMKind = new clsIco(l_JMKind_Str);
                int l_B = Project.clsPub.ToInt(l_JMKind.GetParaValue("B"));
                int l_H = Project.clsPub.ToInt(l_JMKind.GetParaValue("H"));;

                // Lintel shape with BH and OutGL fixed at 0. Its GetWffs_V and GetWffs_M produce
                // the volume and formwork expressions used below.
                clsCakeGL_WN l_Cake = new clsCakeGL_WN();
                l_Cake.W = l_B;
                l_Cake.H = l_H;
                l_Cake.BH = 0;
                l_Cake.L = l_L0;
                l_Cake.OutGL = 0;
                l_Cake.L_Out1 = l_B1;
                l_Cake.L_Out2 = l_B2;
                l_Cake.JMStr = parts.GetOtherParaValue(i, "JMKind_Str");

                clsWorkNumPackage l_WorkNumPackage = new clsWorkNumPackage();
                l_WorkNumPackage.AddMatePackage(l_WorkNumSetup);
                l_WorkNumPackage.PartsName = l_Name;
                l_WorkNumPackage.PartsNum = l_Num;

                for (int j = 0; j < l_WorkNumPackage.MateCount; j++)
                {
                    if (l_WorkNumPackage.GetMatePackage(j).Code == "HNT")
                    {
                        // The concrete material's name takes the ConcreteTab prefix.
                        l_WorkNumPackage.GetMatePackage(j).Name = m_LOther.ConcreteTab + l_WorkNumPackage.GetMatePackage(j).Name;

                        clsWffs l_Wffs = new clsWffs();
                        l_Wffs.Wffs = l_Cake.GetWffs_V("");
                        l_WorkNumPackage.GetMatePackage(j).AddWffs(l_Wffs);

                        //计算扣墙投影部分
                        string l_KQ_DE = m_LOther.Parts.GetOtherParaValue(i, "K_Q"); //扣墙投影长度,需要减去
                        // When K_Q is set, a separate "KQ" material is added that copies Part, Num
                        // and DEKey from this concrete material. It carries the same volume
                        // negated, so a volume V becomes "-(V)".
                        if (l_KQ_DE != "")
                        {
                            clsMatePackage l_MatePackage = new clsMatePackage();          //咱还得新建一个材料
                            l_MatePackage.Name = "扣墙";                                   //扣墙方量
                            l_MatePackage.Code = "KQ";
                            l_MatePackage.DE = l_KQ_DE;
                            l_MatePackage.Part = l_WorkNumPackage.GetMatePackage(j).Part;
                            l_MatePackage.Num = l_WorkNumPackage.GetMatePackage(j).Num;
                            l_MatePackage.DEKey = l_WorkNumPackage.GetMatePackage(j).DEKey;
                            l_MatePackage.Unit = "立方";

                            clsWffs l_Wffs2 = new clsWffs();
                            l_Wffs2.Wffs = "-(" + l_Wffs.Wffs + ")";
                            l_MatePackage.AddWffs(l_Wffs2);

                            l_WorkNumPackage.AddMatePackage(l_MatePackage);
                        }
                    }
                    else if (l_WorkNumPackage.GetMatePackage(j).Code == "MB")
                    {
                        clsWffs l_Wffs = new clsWffs();
                        // The formwork area comes entirely from the lintel cake.
                        l_Wffs.Wffs = l_Cake.GetWffs_M("");
                        l_WorkNumPackage.GetMatePackage(j).AddWffs(l_Wffs);
                    }
                    else  //单类型工程量
                    {
                        // Other codes go to the shared helper, as in the other builders.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(l_WorkNumPackage, j);
                    }
                }

                l_ret.Add(l_WorkNumPackage);
            }

            return l_ret;
        }

        //************************************************************************
        // 作用：圈梁-整体圈梁-压顶圈梁工程量信息集
        // 参数：无
        // 返回：工程量信息集
        //************************************************************************
        public clsWorkNumPackages GetWorkNumPackages_QL()
        {
            // Part-level count that multiplies every row's own count.
            int l_QL_Num = Project.clsPub.ToInt(m_LOther.Parts.GetParaValue("Num"));
            clsWorkNumPackages l_ret = new clsWorkNumPackages();

            for (int i = 0; i < m_LOther.Parts.Table.Rows.Count; i++)
            {
                clsParts parts = m_LOther.Parts;

                // A fresh cake for each row. For a multi-segment row it only gathers the shared
                // values that are copied into each segment cake.
                clsCakeQL_WN l_Cake = new clsCakeQL_WN(m_LOther);;

                string l_Name = parts.GetOtherParaValue(i, "Name");
                string l_Place = parts.GetOtherParaValue(i, "Place");
                if (l_Place != "") l_Name = l_Name + "(" + l_Place + ")";

                // Row count times the part count; a product of 0 becomes 1.
                int l_Num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num")) * l_QL_Num;
                if (l_Num == 0) l_Num = 1;

                // Evaluated length. l_L is later adjusted for uneven end walls, while l_L_Axis
                // keeps this unadjusted value.
                int l_L = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "L")));
                int l_L_Axis = l_L;

                string l_Code = parts.GetOtherParaValue(i, "Code");
                string l_Kind_Left = parts.GetOtherParaValue(i, "Kind_Left");
                string l_Kind_Right = parts.GetOtherParaValue(i, "Kind_Right");
                string l_Code_Left = parts.GetOtherParaValue(i, "Code_Left");
                string l_Code_Right = parts.GetOtherParaValue(i, "Code_Right");
                string l_Cross_All = parts.GetOtherParaValue(i, "Cross_All");
                string l_T_HNT = parts.GetOtherParaValue(i, "T_HNT");
                string l_T_MB = parts.GetOtherParaValue(i, "T_MB");

                // Rows with an empty Code, or a Code that matches no icon in the parts, produce no
                // package.
                if (l_Code != "")
                {
                    clsIco l_JMCode = Project.clsPub.GetIcoFormPartsByTagValue(parts, l_Code);
                    if (l_JMCode == null) continue;

                    // Each end is described either by an icon code found in the parts or by plain
                    // numbers.
                    clsIco l_JMCode_Left = Project.clsPub.GetIcoFormPartsByTagValue(parts, l_Code_Left);
                    clsIco l_JMCode_Right = Project.clsPub.GetIcoFormPartsByTagValue(parts, l_Code_Right);

                    int l_Left_BC2 = 0;
                    int l_Left_BC1 = 0;
                    int l_Left_BC = 0;
                    int l_Left_B = 0;
                    int l_Left_L = 0;
                    // Without a matching icon, "a/b" gives the two halves directly (BC2=a, BC1=b,
                    // width a+b). A single number is halved with integer division before ROUND, so
                    // both 240 and 241 give halves of 120.
                    if (l_JMCode_Left == null)
                    {
                        string[] LeftStr = l_Code_Left.Split('/');
                        if (LeftStr.Length > 1)
                        {
                            l_Left_BC2 = Project.clsPub.ToInt(LeftStr[0]);
                            l_Left_BC1 = Project.clsPub.ToInt(LeftStr[1]);
                            l_Left_L = l_Left_BC2 + l_Left_BC1;
                        }
                        else
                        {
                            l_Left_L = Project.clsPub.ToInt(l_Code_Left);
                            l_Left_BC2 = Project.clsPub.ROUND(l_Left_L / 2);
                            l_Left_BC1 = l_Left_BC2;
                        }
                    }
                    else
                    {
                        // With an icon, its B is the end width, falling back to B1 when B is 0,
                        // then split evenly.
                        l_Left_L = Project.clsPub.ToInt(l_JMCode_Left.GetParaValue("B"));
                        if (l_Left_L == 0) l_Left_L = Project.clsPub.ToInt(l_JMCode_Left.GetParaValue("B1"));
                        l_Left_BC2 = Project.clsPub.ROUND(l_Left_L / 2);
                        l_Left_BC1 = l_Left_BC2;
                    }
                    // The original half-widths are saved before the averaging and end-kind changes
                    // below, because the segment length corrections need them.
                    l_Left_BC = l_Left_BC2;
                    l_Left_B = l_Left_BC1;

                    int l_Right_BC2 = 0;
                    int l_Right_BC1 = 0;
                    int l_Right_BC = 0;
                    int l_Right_B = 0;
                    int l_Right_L = 0;
                    if (l_JMCode_Right == null)
                    {
                        string[] RightStr = l_Code_Right.Split('/');
                        if (RightStr.Length > 1)
                        {
                            l_Right_BC2 = Project.clsPub.ToInt(RightStr[0]);
                            l_Right_BC1 = Project.clsPub.ToInt(RightStr[1]);
                            l_Right_L = l_Right_BC2 + l_Right_BC1;
                        }
                        else
                        {
                            l_Right_L = Project.clsPub.ToInt(l_Code_Right);
                            l_Right_BC2 = Project.clsPub.ROUND(l_Right_L / 2);
                            l_Right_BC1 = l_Right_BC2;
                        }
                    }
                    else
                    {
                        l_Right_L = Project.clsPub.ToInt(l_JMCode_Right.GetParaValue("B"));
                        if (l_Right_L == 0) l_Right_L = Project.clsPub.ToInt(l_JMCode_Right.GetParaValue("B1"));
                        l_Right_BC2 = Project.clsPub.ROUND(l_Right_L / 2);
                        l_Right_BC1 = l_Right_BC2;
                    }
                    // Right-end originals are saved the same way for the last-segment correction.
                    l_Right_BC = l_Right_BC2;
                    l_Right_B = l_Right_BC1;

                    // Uneven halves are made equal and the length is shifted by the difference.
                    // Left "100/140" with L=3000 gives 3000+100=3100, both halves become 120, and
                    // L ends at 2980.
                    if (l_Left_BC2 != l_Left_BC1)  //左端墙中的距离
                    {
                        l_L = l_L + l_Left_BC2;
                        l_Left_BC2 = Project.clsPub.ToInt((l_Left_BC2 + l_Left_BC1) / 2);
                        l_Left_BC1 = l_Left_BC2;
                        l_L = l_L - l_Left_BC2;
                    }
                    // The right end uses BC1 for the shift: right "140/100" adds 100, averages to
                    // 120, then subtracts 120, a net change of −20.
                    if (l_Right_BC2 != l_Right_BC1)   //右端墙中的距离
                    {
                        l_L = l_L + l_Right_BC1;
                        l_Right_BC2 = Project.clsPub.ToInt((l_Right_BC2 + l_Right_BC1) / 2);
                        l_Right_BC1 = l_Right_BC2;
                        l_L = l_L - l_Right_BC1;
                    }

                    // At an end marked "独立端" the whole end width moves onto one side and the other
                    // side becomes 0: left 120/120 becomes BC2=240, BC1=0.
                    if (l_Kind_Left == "独立端")
                    {
                        l_Left_BC2 = l_Left_BC2 + l_Left_BC1;
                        l_Left_BC1 = 0;
                    }

                    // On the right the width collects in BC1 and BC2 becomes 0, mirroring the
                    // left.
                    if (l_Kind_Right == "独立端")
                    {
                        l_Right_BC1 = l_Right_BC2 + l_Right_BC1;
                        l_Right_BC2 = 0;
                    }

                    // A1 and A2 carry the left end's BC2 and BC1, and A3 and A4 the right end's,
                    // after all the changes above.
                    l_Cake.A1 = l_Left_BC2;
                    l_Cake.A2 = l_Left_BC1;
                    l_Cake.A3 = l_Right_BC2;
                    l_Cake.A4 = l_Right_BC1;
                    l_Cake.JoinKind_Left = l_Kind_Left;
                    l_Cake.JoinKind_Right = l_Kind_Right;
                    // Section width and height come from the body icon's B and H.
                    l_Cake.W = Project.clsPub.ToInt(l_JMCode.GetParaValue("B"));
                    l_Cake.H = Project.clsPub.ToInt(l_JMCode.GetParaValue("H"));
                    l_Cake.JMStr = l_JMCode.ToString();
                    // The end section strings are set only when that end resolved to an icon.
                    if (l_JMCode_Left != null)
                    {
                        l_Cake.JMStr_Left = l_JMCode_Left.ToString();
                    }
                    if (l_JMCode_Right != null)
                    {
                        l_Cake.JMStr_Right = l_JMCode_Right.ToString();
                    }

                    // These row values are whole strings here; in the multi-segment case they are
                    // split on commas, one item per segment.
                    l_Cake.OutQL = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "OutQ"));
                    l_Cake.BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "BH"));
                    l_Cake.DK = parts.GetOtherParaValue(i, "DK");
                    l_Cake.GL_Size = parts.GetOtherParaValue(i, "GL_Size");
                    l_Cake.Cross_HNT = parts.GetOtherParaValue(i, "Cross_HNT");
                    l_Cake.Cross_MB = parts.GetOtherParaValue(i, "Cross_MB");
                    l_Cake.Cross_GZ = l_Cross_All;
                    l_Cake.T_HNT = l_T_HNT;
                    l_Cake.T_MB = l_T_MB;

                    // L holds the adjusted length and L_Axis the raw evaluated one.
                    l_Cake.L = l_L;
                    l_Cake.L_Axis = l_L_Axis;
                    string l_L_Str = parts.GetOtherParaValue(i, "L");
                    string[] L_Str = l_L_Str.Split(',');
                    // A comma in L means several segments, each becoming its own package with its
                    // own cake; a single value gives one package for the whole row.
                    if (L_Str.Length > 1)
                    {
                        string l_BH = parts.GetOtherParaValue(i, "BH");
                        string[] BH = l_BH.Split(',');
                        string[] DK = l_Cake.DK.Split(',');
                        string[] GL_Size = l_Cake.GL_Size.Split(',');
                        string[] Cross_HNT = l_Cake.Cross_HNT.Split(',');
                        string[] Cross_MB = l_Cake.Cross_MB.Split(',');
                        string[] Cross_GZ = l_Cake.Cross_GZ.Split(',');
                        string[] OutQL = parts.GetOtherParaValue(i, "OutQ").Split(',');
                        string[] T_HNT = l_T_HNT.Split(',');
                        string[] T_MB = l_T_MB.Split(',');

                        for (int j = 0; j < L_Str.Length; j++)
                        {
                            clsCakeQL_WN l_ChildCake = new clsCakeQL_WN(m_LOther);
                            l_ChildCake.A1 = l_Cake.A1;
                            l_ChildCake.A2 = l_Cake.A2;
                            l_ChildCake.A3 = l_Cake.A3;
                            l_ChildCake.A4 = l_Cake.A4;
                            l_ChildCake.JoinKind_Left = l_Kind_Left;
                            l_ChildCake.JoinKind_Right = l_Kind_Right;
                            l_ChildCake.W = l_Cake.W;
                            l_ChildCake.H = l_Cake.H;
                            // Each segment's length is evaluated on its own, and its axis length
                            // starts equal to it.
                            l_ChildCake.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(L_Str[j]));
                            l_ChildCake.L_Axis = l_ChildCake.L;

                            l_ChildCake.JMStr = l_JMCode.ToString();
                            if (l_JMCode_Left != null)
                            {
                                l_ChildCake.JMStr_Left = l_JMCode_Left.ToString();
                            }
                            if (l_JMCode_Right != null)
                            {
                                l_ChildCake.JMStr_Right = l_JMCode_Right.ToString();
                            }

                            // Each segment takes the j-th comma item when there is one. OutQ falls
                            // back to the row value and GL_Size to its first item, while the other
                            // fields keep what the new cake starts with.
                            if (j < OutQL.Length)
                            {
                                l_ChildCake.OutQL = Project.clsPub.ToInt(OutQL[j]);
                            }
                            else
                            {
                                l_ChildCake.OutQL = l_Cake.OutQL;
                            }

                            if (j < BH.Length) l_ChildCake.BH = Project.clsPub.ToInt(BH[j]);
                            if (j < DK.Length) l_ChildCake.DK = DK[j];
                            if (j < Cross_HNT.Length) l_ChildCake.Cross_HNT = Cross_HNT[j];
                            if (j < Cross_MB.Length) l_ChildCake.Cross_MB = Cross_MB[j];
                            if (j < Cross_GZ.Length) l_ChildCake.Cross_GZ = Cross_GZ[j];
                            if (j < T_HNT.Length) l_ChildCake.T_HNT = T_HNT[j];
                            if (j < T_MB.Length) l_ChildCake.T_MB = T_MB[j];
                            if (j < GL_Size.Length) l_ChildCake.GL_Size = GL_Size[j]; else l_ChildCake.GL_Size = GL_Size[0];

                            // Only the first segment keeps the left end and only the last keeps
                            // the right; inner joins are marked "对接" with zero end widths.
                            if (j == 0)   //第一段
                            {
                                // The first segment's length is corrected by the original BC2
                                // minus the final left BC2. Left "100/140" gives 100−120 = −20,
                                // and a plain 240 at a "独立端" gives 120−240 = −120.
                                l_ChildCake.L = l_ChildCake.L + l_Left_BC - l_Left_BC2;
                                l_ChildCake.A3 = 0;
                                l_ChildCake.A4 = 0;
                                l_ChildCake.JoinKind_Right = "对接";
                            }
                            else if (j == L_Str.Length - 1)//最后一段
                            {
                                // The last segment uses the original BC1 minus the final right
                                // BC1, mirroring the first-segment rule.
                                l_ChildCake.L = l_ChildCake.L + l_Right_B - l_Right_BC1;
                                l_ChildCake.A1 = 0;
                                l_ChildCake.A2 = 0;
                                l_ChildCake.JoinKind_Left = "对接";
                            }
                            else
                            {
                                l_ChildCake.A1 = 0;
                                l_ChildCake.A2 = 0;
                                l_ChildCake.A3 = 0;
                                l_ChildCake.A4 = 0;
                                l_ChildCake.JoinKind_Left = "对接";
                                l_ChildCake.JoinKind_Right = "对接";
                            }

                            // Every segment package gets the same name and count, and the row
                            // index for its K_Q lookup.
                            clsWorkNumPackage wp = GetOneWorkNumPackage(l_Name, l_Num, l_ChildCake, i);
                            l_ret.Add(wp);
                        }
                    }
                    else
                    {
                        // A single-segment row passes the row cake with its adjusted length.
                        clsWorkNumPackage wp = GetOneWorkNumPackage(l_Name, l_Num, l_Cake, i);
                        l_ret.Add(wp);
                    };
                }
            }

            return l_ret;
        }

        //************************************************************************
        // 作用：获得一个圈梁的工程量信息集
        // 参数：p_name:圈梁名称p_num:圈梁数量Cake:圈梁形状类
        // 返回：工程量信息
        //************************************************************************
        public clsWorkNumPackage GetOneWorkNumPackage(string p_name, int p_num, clsCakeQL_WN p_cakeQL,int p_Row)
        {
            // Work is set on the cake before any of its Get methods are called in this method.
            p_cakeQL.Work = m_LOther.Parts.Work;

            string l_WorkNumSetup = m_LOther.Parts.GetParaValue("WorkNumSetup");
            clsWorkNumPackage l_ret = new clsWorkNumPackage();

            l_ret.AddMatePackage(l_WorkNumSetup);
            l_ret.PartsName = p_name;
            l_ret.PartsNum = p_num;
            // The parameter list is chosen by the part name, and each entry's value is then read
            // from the cake by that entry's Code.
            l_ret.WorkNumPara = new clsWorkNumPara(m_LOther.Parts.Name);
            l_ret.WorkNumPara.PartsNum = p_num;

            for (int i = 0; i < l_ret.WorkNumPara.Count; i++)  //先得到此圈梁的本体参数值
            {
                l_ret.WorkNumPara[i].AddValue(p_cakeQL.GetWorkNumParaValue(l_ret.WorkNumPara[i].Code));
            }
            {
                // Adds an axis-length entry keyed by width and net height H−BH: W=240, H=300,
                // BH=120 gives the code "Lz_240_180" and the name "轴线长度(240*180)".
                clsWorkNumParaUnit l_WorkNumParaUnit = new clsWorkNumParaUnit();
                int l_Z = p_cakeQL.H - p_cakeQL.BH;
                l_WorkNumParaUnit.Code = "Lz_" + p_cakeQL.W.ToString() + "_" + l_Z.ToString();
                l_WorkNumParaUnit.Name = "轴线长度(" + p_cakeQL.W.ToString() + "*" + l_Z.ToString() + ")";
                l_WorkNumParaUnit.Kind = 1;
                l_WorkNumParaUnit.Part = "圈梁";
                l_WorkNumParaUnit.Unit = "米";
                l_WorkNumParaUnit.Value = p_cakeQL.GetL_Axis();
                l_ret.WorkNumPara.Add(l_WorkNumParaUnit);
            }
            // l_ArrList receives one lintel cake per piece. The DK list and the section list are
            // filled in step, so entry i of each describes the same piece.
            ArrayList l_ArrList = new ArrayList();
            ArrayList l_ArrList_DK = new ArrayList();  //保存墙厚(但对于板子来说DK也要当作宽度还要用)
            ArrayList l_ArrList_JMKind_Str = new ArrayList();//保存截面类型
            // DK holds '/'-separated pieces. Each uses the ring beam's GetW()*H section, unless
            // GL_Size is non-empty and has no '(', in which case GL_Size itself is the section.
            if (p_cakeQL.DK != "")
            {
                string[] DK = p_cakeQL.DK.Split('/');
                for (int i = 0; i < DK.Length; i++)
                {
                    l_ArrList_DK.Add(DK[i]);  //墙厚
                    string l_JMKind_Str = p_cakeQL.GetW().ToString() + "*" + p_cakeQL.H.ToString();  //默认
                    if (p_cakeQL.GL_Size != "" && p_cakeQL.GL_Size.IndexOf("(") < 0) //如果是板的话
                    {
                        l_JMKind_Str = p_cakeQL.GL_Size;    //板宽
                    }
                    l_ArrList_JMKind_Str.Add(l_JMKind_Str);
                }
            }
            // A GL_Size item of the form "section(a,b)" adds one piece per comma item inside the
            // parentheses, each paired with that whole item as its section. Items without '(' add
            // nothing here.
            if (p_cakeQL.GL_Size != "")
            {
                string[] GL_Size = p_cakeQL.GL_Size.Split('/');
                for (int i = 0; i < GL_Size.Length; i++)
                {
                    string[] GL_SizeKueN = GL_Size[i].Split('(');
                    if (GL_SizeKueN.Length > 1)
                    {
                        string[] GL_SizeStr = GL_SizeKueN[1].Split(')')[0].Split(',');
                        for (int j = 0; j < GL_SizeStr.Length; j++)
                        {
                            l_ArrList_DK.Add(GL_SizeStr[j]);
                            l_ArrList_JMKind_Str.Add(GL_Size[i]);
                        }
                    }
                }
            }

            // The L_Out part parameter is the default outer length on both sides of every piece.
            int l_L_Out = Project.clsPub.ToInt(m_LOther.Parts.GetParaValue("L_Out")); //板子外墙写在后台表里
            for (int i = 0; i < l_ArrList_DK.Count; i++)  //得到所有数量
            {
                string l_W = (string)l_ArrList_DK[i];  //墙厚
                int l_Num = 1;                         //默认
                // A piece written "240*2" means thickness 240 and count 2; without '*' the count
                // is 1.
                string[] W = l_W.Split('*');
                if (W.Length > 1) l_Num = Project.clsPub.ToInt(W[1]);
                int l_L = Project.clsPub.ToInt(W[0]);
                // When the thickness text does not convert to a number, a clsCakeMC is built from
                // the work's SavePath and that text, and its W is used instead.
                if (l_L == 0)
                {
                    clsCakeMC l_MC = new clsCakeMC(m_LOther.Parts.Work.SavePath, W[0]);
                    l_L = l_MC.W;
                }
                clsCakeGL_WN l_Cake = new clsCakeGL_WN();
                l_Cake.W = p_cakeQL.GetW();
                l_Cake.H = p_cakeQL.H;
                string l_JMKind_Str = (string)l_ArrList_JMKind_Str[i];
                // A "w*h" section overrides the default width and height; otherwise the ring
                // beam's GetW() and H stay.
                string[] JMKind = l_JMKind_Str.Split('*');
                if (JMKind.Length > 1)
                {
                    l_Cake.W = Project.clsPub.ToInt(JMKind[0]);
                    l_Cake.H = Project.clsPub.ToInt(JMKind[1]);
                }//墙宽
                l_Cake.BH = p_cakeQL.BH;   //板厚,现在板子不需要单个板子打底包,所以BH是统一的
                l_Cake.L = l_L;           //墙厚,长度都是这个
                l_Cake.OutGL = p_cakeQL.OutQL;
                l_Cake.Num = l_Num;
                // The ring beam's length without GZ is the cap for the check below.
                int l_L_WithoutGZ = p_cakeQL.GetL_V_WithoutGZ();
                l_Cake.L_Out1 = l_L_Out;//表层面积
                l_Cake.L_Out2 = l_L_Out;//表层面积
                l_Cake.ByH_TY = p_cakeQL.GetByH_TY();

                // A bracketed value sets the first side's outer layer, as in the crossing deduction.
                // When the value has a '-', the part after it sets the second side.
                string l_L_Out_Str = Project.clsPub.GetMidstString("[", "]", W[0]); //写的时候用[],防止数字相乘冲突
                if (l_L_Out_Str != "")
                {
                    string[] L_Out_Str = l_L_Out_Str.Split('-');
                    l_Cake.L_Out1 = Project.clsPub.ToInt(L_Out_Str[0]);  //默认墙厚的时候
                    if (L_Out_Str.Length > 1)
                    {
                        l_Cake.L_Out2 = Project.clsPub.ToInt(L_Out_Str[1]);  //上跟线是另一个表层
                    }
                }

                // The oversized piece becomes a single piece, count 1, with the ring beam's length
                // and no outer lengths.
                if (l_Cake.GetTotalLen() > l_L_WithoutGZ)  //如果当前板子大于圈梁本身,只按圈梁板子算
                {
                    l_Cake.Num = 1;
                    l_Cake.L = l_L_WithoutGZ;  //只用圈梁的板子
                    l_Cake.L_Out1 = 0;
                    l_Cake.L_Out2 = 0;
                }

                l_ArrList.Add(l_Cake);
            }

            // Materials are handled in setup order. A "KQ" added by the HNT branch is visible to
            // later iterations, such as HNT_GL.
            for (int i = 0; i < l_ret.MateCount; i++)
            {
                if (l_ret.GetMatePackage(i).Code == "HNT")
                {
                    l_ret.GetMatePackage(i).Name = m_LOther.ConcreteTab + l_ret.GetMatePackage(i).Name;

                    clsWffs l_Wffs = new clsWffs();
                    l_Wffs.Wffs = p_cakeQL.GetWffs_V("");
                    l_ret.GetMatePackage(i).AddWffs(l_Wffs);

                    //计算扣墙投影部分
                    string l_KQ_DE = m_LOther.Parts.GetOtherParaValue(p_Row, "K_Q"); //扣墙投影长度,需要减去
                    // The row index passed in by the caller selects which K_Q value applies; the
                    // deduction material is built as in the lintel builder.
                    if (l_KQ_DE != "")
                    {
                        clsMatePackage l_MatePackage = new clsMatePackage();          //咱还得新建一个材料
                        l_MatePackage.Name = "扣墙";                                   //扣墙方量
                        l_MatePackage.Code = "KQ";
                        l_MatePackage.DE = l_KQ_DE;
                        l_MatePackage.Part = l_ret.GetMatePackage(i).Part;
                        l_MatePackage.Num = l_ret.GetMatePackage(i).Num;
                        l_MatePackage.DEKey = l_ret.GetMatePackage(i).DEKey;
                        l_MatePackage.Unit = "立方";

                        clsWffs l_Wffs2 = new clsWffs();
                        l_Wffs2.Wffs = "-(" + l_Wffs.Wffs + ")";
                        l_MatePackage.AddWffs(l_Wffs2);

                        l_ret.AddMatePackage(l_MatePackage);
                    }
                }
                else if (l_ret.GetMatePackage(i).Code == "MB")
                {
                    clsWffs l_Wffs = new clsWffs();
                    // The ring beam's own formwork area comes from its cake.
                    l_Wffs.Wffs = p_cakeQL.GetWffs_M("");
                    l_ret.GetMatePackage(i).AddWffs(l_Wffs);
                }
                else if (l_ret.GetMatePackage(i).Code == "HNT_TL")
                {
                    // TL materials use the cake's separate TL expressions; like the other concrete
                    // materials, the concrete one also takes the ConcreteTab prefix.
                    l_ret.GetMatePackage(i).Name = m_LOther.ConcreteTab + l_ret.GetMatePackage(i).Name;

                    clsWffs l_Wffs = new clsWffs();
                    l_Wffs.Wffs = p_cakeQL.GetWffs_V_TL("");
                    l_ret.GetMatePackage(i).AddWffs(l_Wffs);
                }
                else if (l_ret.GetMatePackage(i).Code == "MB_TL")
                {
                    clsWffs l_Wffs = new clsWffs();
                    l_Wffs.Wffs = p_cakeQL.GetWffs_M_TL("");
                    l_ret.GetMatePackage(i).AddWffs(l_Wffs);
                }
                else if (l_ret.GetMatePackage(i).Code == "HNT_GL")
                {
                    l_ret.GetMatePackage(i).Name = m_LOther.ConcreteTab + l_ret.GetMatePackage(i).Name;

                    // Adds each piece's volume and also subtracts it from every "KQ" material
                    // already in the package. A KQ material made by the HNT branch is reached here
                    // only when HNT comes before HNT_GL in the setup order.
                    for (int j = 0; j < l_ArrList.Count; j++)  //得到板子体积
                    {
                        clsCakeGL_WN l_Cake = (clsCakeGL_WN)l_ArrList[j];
                        clsWffs l_Wffs = new clsWffs();
                        l_Wffs.Wffs = l_Cake.GetWffs_V("");
                        l_ret.GetMatePackage(i).AddWffs(l_Wffs);

                        //计算扣墙投影部分
                        for (int k = 0; k < l_ret.MateCount; k++)
                        {
                            if (l_ret.GetMatePackage(k).Code == "KQ")
                            {
                                clsWffs l_Wffs2 = new clsWffs();
                                l_Wffs2.Wffs = "-(" + l_Wffs.Wffs + ")";
                                l_ret.GetMatePackage(k).AddWffs(l_Wffs2);
                            }
                        }
                    }
                }
                else if (l_ret.GetMatePackage(i).Code == "MB_GL")
                {
                    // The formwork areas of the pieces are added with no wall deduction.
                    for (int j = 0; j < l_ArrList.Count; j++)  //得到板子模板面积
                    {
                        clsCakeGL_WN l_Cake = (clsCakeGL_WN)l_ArrList[j];
                        clsWffs l_Wffs = new clsWffs();
                        l_Wffs.Wffs = l_Cake.GetWffs_M("");

                        l_ret.GetMatePackage(i).AddWffs(l_Wffs);
                    }
                }
                else  //单类型工程量
                {
                    // Any remaining code goes to the shared helper.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(l_ret, i);
                }
            }

            return l_ret;
        }
    }
}
