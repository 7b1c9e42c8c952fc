/*
 * Builds quantity packages for five-pile, hexagonal or octagonal, and triangular pile caps from
 * the rows of the cap's Parts table. GetWorkNumPackages chooses a calculator by exact part name
 * and returns an empty collection for any other name. Each calculator reads WorkNumSetup once. For
 * every row it creates a package, computes the cap's sizes plus a version widened by L_DC with
 * height H_DC, and fills the HNT, HNT_D, MB and MB_D codes. Every other code goes to
 * CaleOtherWorkNum. The triangular calculator writes its expressions directly instead of using a
 * model object.
 */
using System;

namespace FenvoRo.Zhuang
{
    /// <summary>
    /// 异型桩承台计算类
    /// </summary>
    public class clsWorkNum_irregular
    {
        /// <summary>
        /// The cap whose Parts table and ConcreteTab every calculation reads; nothing else is kept
        /// between calls.
        /// </summary>
        clsZhuang_irregular m_Z;
        public clsWorkNum_irregular(clsZhuang_irregular p_Z)
        {
            m_Z = p_Z;
        }
        /// <summary>
        /// 获取计算工程量的数据
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {

            if (m_Z.Parts.Name == "五桩承台")
            {
                return GetWorkNumPackages_WuZhuangCT();
            }
            else if (m_Z.Parts.Name == "八边形桩承台" || m_Z.Parts.Name == "六边形桩承台")
            {
                // Hexagonal and octagonal caps share one calculator and differ only in the row
                // values they supply.
                return GetWorkNumPackages_Hexagon();
            }
            else if (m_Z.Parts.Name == "三角形承台")
            {
                return GetWorkNumPackages_Triangle();
            }
            else
            {
                // Any other name returns an empty collection rather than failing.
                PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
                return WNPs;
            }
        }
        /// <summary>
        /// 五桩承台工程量计算
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_WuZhuangCT()
        {
            PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
            // Read once and shared by every row's package, so all rows get the same material
            // packages.
            string setupstr = m_Z.Parts.GetParaValue("WorkNumSetup");
            for (int i_type = 0; i_type < m_Z.Parts.Table.Rows.Count; i_type++)
            {
                PE.Parts.clsParts Parts = m_Z.Parts;
                PE.WorkNum.clsWorkNumPackage WNP = new PE.WorkNum.clsWorkNumPackage();
                WNP.AddMatePackage(setupstr);
                WNP.PartsName = Parts.GetOtherParaValue(i_type, "Name");
                WNP.PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "Num"));
                PE.CaleWorkNum.clsModel_4 M4 = new PE.CaleWorkNum.clsModel_4();
                // M4 is the full L by B outline, while M4_1 and M4_2 split it into an L by B1 part
                // and an L1 by (B-B1) part; the split parts give the concrete expression and the
                // full outline the MB expression.
                PE.CaleWorkNum.clsModel_4 M4_1 = new PE.CaleWorkNum.clsModel_4();
                PE.CaleWorkNum.clsModel_4 M4_2 = new PE.CaleWorkNum.clsModel_4();
                //尺寸
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L")));
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L1")));
                int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B")));
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B1")));
                int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H")));

                M4.X = L;
                M4.Y = B;
                M4.H = H;
                M4_1.X = L;
                M4_1.Y = B1;
                M4_1.H = H;
                M4_2.X = L1;
                // B must not be smaller than B1, otherwise this part gets a negative Y; e.g.
                // L=3000, L1=1500, B=2500, B1=1800 gives parts of 3000 by 1800 and 1500 by 700.
                M4_2.Y = B - B1;
                M4_2.H = H;
                PE.CaleWorkNum.clsModel_4 M4_3 = new PE.CaleWorkNum.clsModel_4();
                PE.CaleWorkNum.clsModel_4 M4_4 = new PE.CaleWorkNum.clsModel_4();
                PE.CaleWorkNum.clsModel_4 M4_5 = new PE.CaleWorkNum.clsModel_4();
                // The widened models add L_DC on both sides and all take H_DC as height, read
                // without CalExpression; with L_DC=100 the example gives M4_3 as 3200 by 2700 and
                // M4_4 as 3200 by 2000.
                int L_DC = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "L_DC"));
                M4_3.X = M4.X + L_DC * 2;
                M4_3.Y = M4.Y + L_DC * 2;
                M4_3.H = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));
                M4_4.X = M4_1.X + L_DC * 2;
                M4_4.Y = M4_1.Y + L_DC * 2;
                M4_4.H = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));
                M4_5.X = M4_2.X + L_DC * 2;
                // Only X of the second part is widened, so in the example M4_5 becomes 1700 by
                // 700.
                M4_5.Y = M4_2.Y;
                M4_5.H = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));
                //获取工程量输出格式
                string T_Concrete = Parts.GetOtherParaValue(i_type, "T_Concrete");
                string T_Template = Parts.GetOtherParaValue(i_type, "T_Template");

                for (int i_mate = 0; i_mate < WNP.MateCount; i_mate++)
                {
                    if (WNP.GetMatePackage(i_mate).Code == "HNT")
                    {
                        WNP.GetMatePackage(i_mate).Name = m_Z.ConcreteTab + WNP.GetMatePackage(i_mate).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The two part expressions are joined with a plus sign, so the entry sums
                        // both parts before any T_Concrete format is applied.
                        Wffs.Wffs = M4_1.GetWffs_V() + "+" + M4_2.GetWffs_V();
                        if (T_Concrete != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Concrete);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "HNT_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The widened concrete entry sums the widened parts M4_4 and M4_5 in the
                        // same way.
                        Wffs.Wffs = M4_4.GetWffs_V() + "+" + M4_5.GetWffs_V();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Formwork is taken from the whole outline M4, not from the two concrete
                        // parts.
                        Wffs.Wffs = M4.GetWffs_M();
                        if (T_Template != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Template);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M4_3.GetWffs_M();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WNP, i_mate);
                    }
                }
                WNPs.Add(WNP);
            }
            return WNPs;
        }
        /// <summary>
        /// 六边形和八边形异型桩承台工程量计算
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Hexagon()
        {
            PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
            // Same per-row flow as the five-pile calculator, using clsModel_8 for the cap and its
            // widened copy.
            string setupstr = m_Z.Parts.GetParaValue("WorkNumSetup");
            for (int i_type = 0; i_type < m_Z.Parts.Table.Rows.Count; i_type++)
            {
                PE.Parts.clsParts Parts = m_Z.Parts;
                PE.WorkNum.clsWorkNumPackage WNP = new PE.WorkNum.clsWorkNumPackage();
                WNP.AddMatePackage(setupstr);
                WNP.PartsName = Parts.GetOtherParaValue(i_type, "Name");
                WNP.PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "Num"));
                PE.CaleWorkNum.clsModel_8 M8 = new PE.CaleWorkNum.clsModel_8();
                //尺寸
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L2")));
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B1")));
                int B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B2")));
                string Size = Parts.GetOtherParaValue(i_type, "Size");
                // Size must hold width and height separated by '*', e.g. "600*800" gives CunW=600
                // and CunH=800; without a '*' the lookup of index 1 throws.
                string[] CunSps = Size.Split('*');
                int CunW = Project.clsPub.ToInt(CunSps[0]);
                int CunH = Project.clsPub.ToInt(CunSps[1]);
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H1")));
                int H2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H2")));

                // Slanted lengths from a horizontal run and H1, rounded to three places; the inner
                // products use integer arithmetic, so (L1-CunH)/2 drops any half. For L1=2000,
                // L2=500, B1=1000, B2=400, Size 600*800, H1=300:
                // H1_1=sqrt(1100*1100+300*300)=1140.175 and H1_2=sqrt(1200*1200/4+300*300)=670.82.
                double H1_1 = Math.Round(Math.Sqrt((double)((L2 + (L1 - CunH) / 2) * (L2 + (L1 - CunH) / 2) + H1 * H1)), 3);
                double H1_2 = Math.Round(Math.Sqrt((double)((B2 * 2 + B1 - CunW) * (B2 * 2 + B1 - CunW) / 4 + H1 * H1)), 3);

                M8.X5 = M8.X1 = L1;
                // The four X edges set here are the truncated hypotenuse of B2 and L2, 640 in the
                // example, while X1 and X5 take L1 and X3 and X7 take B1.
                M8.X8 = M8.X6 = M8.X4 = M8.X2 = (int)Math.Sqrt((double)(B2 * B2 + L2 * L2));
                M8.X3 = M8.X7 = B1;
                M8.Y1 = CunH;
                M8.Y2 = CunW;

                // Z1, Z2, Z5 and Z6 pair (L1-CunH) with H1_2, and Z3, Z4, Z7 and Z8 pair (B1-CunW)
                // with H1_1; the squared run is divided by 4 as an integer, and the example gives
                // about 900 and 1157 before truncation.
                M8.Z6 = M8.Z5 = M8.Z2 = M8.Z1 = (int)Math.Sqrt((L1 - CunH) * (L1 - CunH) / 4 + H1_2 * H1_2);
                M8.Z8 = M8.Z7 = M8.Z4 = M8.Z3 = (int)Math.Sqrt((B1 - CunW) * (B1 - CunW) / 4 + H1_1 * H1_1);

                M8.H1 = H1;
                M8.H2 = H2;

                // Overall sizes are L=L1+2*L2 and B=B1+2*B2, 3000 and 1800 in the example, with L2
                // and B2 stored as L1 and B1.
                M8.L = L2 * 2 + L1;
                M8.L1 = L2;
                M8.B = B1 + B2 * 2;
                M8.B1 = B2;

                PE.CaleWorkNum.clsModel_8 M8_1 = new PE.CaleWorkNum.clsModel_8();
                int L_DC = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "L_DC"));
                M8_1.X5 = M8_1.X1 = M8.X1 + L_DC * 2;
                M8_1.X8 = M8_1.X6 = M8_1.X4 = M8_1.X2 = M8.X2 + L_DC * 2;
                // A zero X3 stays zero instead of becoming 2*L_DC; otherwise X3 and X7 grow by
                // 2*L_DC like the other X edges.
                if (M8.X3 == 0) M8_1.X3 = M8_1.X7 = M8.X3;
                else M8_1.X3 = M8_1.X7 = M8.X3 + L_DC * 2;
                M8_1.H2 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));
                // The widened model sets H1 to 0 and puts its whole height, H_DC, in H2.
                M8_1.H1 = 0;
                M8_1.B = M8.B + L_DC * 2;
                M8_1.L = M8.L + L_DC * 2;
                // L and B grow by 2*L_DC, while the widened model's L1 and B1 grow by one L_DC.
                M8_1.L1 = M8.L1 + L_DC;
                M8_1.B1 = M8.B1 + L_DC;

                //获取工程量输出格式
                string T_Concrete = Parts.GetOtherParaValue(i_type, "T_Concrete");
                string T_Template = Parts.GetOtherParaValue(i_type, "T_Template");

                // Same code dispatch as the other calculators, with M8 and M8_1.
                for (int i_mate = 0; i_mate < WNP.MateCount; i_mate++)
                {
                    if (WNP.GetMatePackage(i_mate).Code == "HNT")
                    {
                        WNP.GetMatePackage(i_mate).Name = m_Z.ConcreteTab + WNP.GetMatePackage(i_mate).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M8.GetWffs_V();
                        if (T_Concrete != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Concrete);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "HNT_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M8_1.GetWffs_V();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M8.GetWffs_M();
                        if (T_Template != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Template);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M8_1.GetWffs_M();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WNP, i_mate);
                    }
                }
                WNPs.Add(WNP);
            }
            return WNPs;
        }
        /// <summary>
        /// 三角形异型桩承台工程量计算
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Triangle()
        {
            PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
            string setupstr = m_Z.Parts.GetParaValue("WorkNumSetup");
            for (int i_type = 0; i_type < m_Z.Parts.Table.Rows.Count; i_type++)
            {
                PE.Parts.clsParts Parts = m_Z.Parts;
                PE.WorkNum.clsWorkNumPackage WNP = new PE.WorkNum.clsWorkNumPackage();
                WNP.AddMatePackage(setupstr);
                WNP.PartsName = Parts.GetOtherParaValue(i_type, "Name");
                WNP.PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "Num"));
                //尺寸
                double L1 = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L1"))) / 1000);//长
                // Each size is evaluated, converted to double and divided by 1000 before being
                // written into the expressions, so 500 becomes 0.5.
                double L2 = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L2"))) / 1000);//宽 1
                double L3 = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L3"))) / 1000);//宽 2
                double B2 = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B2"))) / 1000);//长 1
                double B1 = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B1"))) / 1000);//长 2
                double H = (Project.clsPub.ToDouble(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H"))) / 1000);//高

                // T1 and T2 are the parallel sides of a trapezoid of depth D2, and T2 with D1 the
                // sides of a rectangle; the concrete expression is (T1+T2)*D2/2*H plus T2*D1*H.
                double T1 = 2.000 * L1;
                double T2 = 2.000 * L1 + L2 + L3;
                double D1 = B1 + L1;
                double D2 = L1 + B2;

                // Slanted side lengths from L2 or L3 and L1+B2, rounded to three places; with the
                // example below each is sqrt(0.25*0.25+1*1), which rounds to 1.031.
                double H1_1 = Math.Round(Math.Sqrt(L2 * L2 + (L1 + B2) * (L1 + B2)), 3);
                double H1_2 = Math.Round(Math.Sqrt(L3 * L3 + (L1 + B2) * (L1 + B2)), 3);

                // H_DC and L_DC are divided by 1000 but not evaluated with CalExpression.
                double DC = (Project.clsPub.ToDouble(Parts.GetOtherParaValue(i_type, "H_DC")) / 1000);
                double LC = (Project.clsPub.ToDouble(Parts.GetOtherParaValue(i_type, "L_DC")) / 1000);

                double DC_L1 = 2.000 * L1 + 2.000 * LC;
                double DC_T2 = 2.000 * L1 + L2 + L3 + 2.000 * LC;
                double DC_D1 = B1 + L1 + 2.000 * LC;
                // Only DC_L1, DC_T2 and DC_D1 grow by 2*LC; the depth DC_D2 and both slanted
                // lengths are reused unchanged.
                double DC_D2 = L1 + B2;
                double DC_H1_1 = H1_1;
                double DC_H1_2 = H1_2;

                //获取工程量输出格式
                string T_Concrete = Parts.GetOtherParaValue(i_type, "T_Concrete");
                string T_Template = Parts.GetOtherParaValue(i_type, "T_Template");

                for (int i_mate = 0; i_mate < WNP.MateCount; i_mate++)
                {
                    if (WNP.GetMatePackage(i_mate).Code == "HNT")
                    {
                        WNP.GetMatePackage(i_mate).Name = m_Z.ConcreteTab + WNP.GetMatePackage(i_mate).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The numbers are written into a text expression: L1=500, L2=250, L3=250,
                        // B2=500, B1=500, H=1000 give T1=1, T2=1.5, D1=1, D2=1 and the text
                        // (1+1.5)*1/2*1+1.5*1*1, which evaluates to 2.75.
                        Wffs.Wffs = "(" + T1 + "+" + T2 + ")*" + D2 + "/2*" + H + "+" + T2 + "*" + D1 + "*" + H;
                        if (T_Concrete != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Concrete);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "HNT_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Same formula with the widened lengths and DC as height.
                        Wffs.Wffs = "(" + DC_L1 + "+" + DC_T2 + ")*" + DC_D2 + "/2*" + DC + "+" + DC_T2 + "*" + DC_D1 + "*" + DC;
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // MB adds D1 twice, both slanted lengths, T1 and T2, then multiplies by H;
                        // the example gives (1*2+1.031+1+1.031+1.5)*1.
                        Wffs.Wffs = "(" + D1 + "*2+" + H1_1 + "+" + T1 + "+" + H1_2 + "+" + T2 + ")*" + H;
                        if (T_Template != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Template);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Same sum with widened lengths and DC as height, using DC_L1 where MB
                        // uses T1.
                        Wffs.Wffs = "(" + DC_D1 + "*2+" + DC_H1_1 + "+" + DC_L1 + "+" + DC_H1_2 + "+" + DC_T2 + ")*" + DC;
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else
                    {
                        // Codes other than the four above are passed with their index to
                        // CaleOtherWorkNum.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WNP, i_mate);
                    }
                }
                WNPs.Add(WNP);
            }
            return WNPs;
        }
    }
}
