/*
 * Builds quantity packages for rectangular and isosceles three-pile caps from the rows of the
 * cap's Parts table. GetWorkNumPackages picks one of two calculators by the part's Name, and any
 * other name yields an empty collection. Each calculator reads the shared WorkNumSetup string
 * once. For every table row it then creates a package, fills it with material packages from that
 * string, and builds a geometry model of the cap plus a second model widened by L_DC with height
 * H_DC. Each material code then chooses which model and which expression method supply its entry.
 */
using System;

namespace FenvoRo.Zhuang
{
    /// <summary>
    /// Wraps one clsZhuang and keeps no other state, so every call recomputes from the cap's
    /// current Parts table.
    /// </summary>
    public class clsWorkNum
    {
        clsZhuang m_Z;
        public clsWorkNum(clsZhuang p_Z)
        {
            m_Z = p_Z;
        }
        /// <summary>
        /// 获取计算工程量的数据
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {

            // Exact string match on the part name; the rectangular variants A, B and C share one
            // calculator and differ only in the row values they supply.
            if (m_Z.Parts.Name == "矩形桩承台A" || m_Z.Parts.Name == "矩形桩承台B" || m_Z.Parts.Name == "矩形桩承台C")
            {
                return GetWorkNumPackages_CT();
            }
            else if (m_Z.Parts.Name == "等腰三桩承台")
            {
                return GetWorkNumPackages_DengYaoCT();
            }
            else
            {
                // An unrecognised part name is not an error: the caller gets a collection with
                // nothing added.
                PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
                return WNPs;
            }
        }
        /// <summary>
        /// 四桩承台工程量计算
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_CT()
        {
            PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
            // Read once per call and given to every row's package, so all rows receive the same
            // set of material packages.
            string setupstr = m_Z.Parts.GetParaValue("WorkNumSetup");
            // Each row of the Parts table is one cap type and becomes one package; a table with no
            // rows gives an empty collection.
            for (int i_type = 0; i_type < m_Z.Parts.Table.Rows.Count; i_type++)
            {
                PE.Parts.clsParts Parts = m_Z.Parts;
                PE.WorkNum.clsWorkNumPackage WNP = new PE.WorkNum.clsWorkNumPackage();
                // Must run before the material loop below, which walks WNP.MateCount and
                // dispatches on each material package's Code.
                WNP.AddMatePackage(setupstr);
                WNP.PartsName = Parts.GetOtherParaValue(i_type, "Name");
                // Num goes through ToInt without CalExpression, so it must hold a plain number
                // rather than an expression.
                WNP.PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "Num"));
                // M4 is the cap itself: L1, L2 and H1 are first evaluated by CalExpression, so a
                // cell may hold an expression, and then converted with ToInt.
                PE.CaleWorkNum.clsModel_4 M4 = new PE.CaleWorkNum.clsModel_4();
                //尺寸
                M4.X = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L1")));
                M4.Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L2")));
                M4.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H1")));
                //获取工程量输出格式
                string T_Concrete = Parts.GetOtherParaValue(i_type, "T_Concrete");
                string T_Template = Parts.GetOtherParaValue(i_type, "T_Template");
                PE.CaleWorkNum.clsModel_4 M4_1 = new PE.CaleWorkNum.clsModel_4();
                // L_DC is added on both sides of each plan size, e.g. L1=1000, L2=800, L_DC=100
                // gives M4_1 as 1200 by 1000; its height is H_DC alone, and neither value passes
                // through CalExpression.
                int L_DC = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "L_DC"));
                M4_1.X = M4.X + L_DC * 2;
                M4_1.Y = M4.Y + L_DC * 2;
                M4_1.H = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));

                // HNT and MB take their expression from M4, HNT_D and MB_D from the widened M4_1,
                // and every other code is handed to CaleOtherWorkNum with the package and index.
                for (int i_mate = 0; i_mate < WNP.MateCount; i_mate++)
                {
                    if (WNP.GetMatePackage(i_mate).Code == "HNT")
                    {
                        // Prefixes the material name with the cap's ConcreteTab; the package is
                        // new for this row, so the prefix is added once per package.
                        WNP.GetMatePackage(i_mate).Name = m_Z.ConcreteTab + WNP.GetMatePackage(i_mate).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M4.GetWffs_V();
                        // An empty T_Concrete keeps the plain GetWffs_V expression, otherwise
                        // GetWffs_WithT rewrites it; HNT and MB are the only codes given this
                        // step, MB with T_Template.
                        if (T_Concrete != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Concrete);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "HNT_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M4_1.GetWffs_V();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M4.GetWffs_M();
                        if (T_Template != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Template);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M4_1.GetWffs_M();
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
        /// 等腰三桩承台工程量计算
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DengYaoCT()
        {
            PE.WorkNum.clsWorkNumPackages WNPs = new PE.WorkNum.clsWorkNumPackages();
            // Same per-row flow as GetWorkNumPackages_CT; only the geometry model and its derived
            // sizes differ.
            string setupstr = m_Z.Parts.GetParaValue("WorkNumSetup");
            for (int i_type = 0; i_type < m_Z.Parts.Table.Rows.Count; i_type++)
            {
                PE.Parts.clsParts Parts = m_Z.Parts;
                PE.WorkNum.clsWorkNumPackage WNP = new PE.WorkNum.clsWorkNumPackage();
                WNP.AddMatePackage(setupstr);
                WNP.PartsName = Parts.GetOtherParaValue(i_type, "Name");
                WNP.PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "Num"));
                PE.CaleWorkNum.clsModel_6 M6 = new PE.CaleWorkNum.clsModel_6();
                //尺寸
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "L2")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "H1")));
                // L1, L2 and B1 feed the derived sizes below; L1 and L2 must be nonzero, since the
                // top-face ratio divides by L1 and later steps divide by that ratio.
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i_type, "B1")));
                //横坐标：
                //顶面
                double Ytan_CollarTop = (double)(2 * L2) / (double)L1;
                //桩与横坐标夹角的cos值
                double CosA_pile1 = (double)(L2 / System.Math.Sqrt((double)(L2 * L2 + L1 * L1 / 4)));
                //顶面1到三角顶点的距离
                double Len_OP1_TriangleVertex_Top = (System.Math.Sqrt(Ytan_CollarTop * Ytan_CollarTop + 1) - 1) / Ytan_CollarTop;
                //桩与竖坐标夹角的cos值
                double CosB_pile1 = L1 / System.Math.Sqrt((double)(4 * L2 * L2 + L1 * L1)); ;
                //顶：横尺寸1(横尺寸1指的是承台横坐标长１的长度)
                int X1 = (int)(2 * B1 * Len_OP1_TriangleVertex_Top);
                //顶：横尺寸2
                int X2 = (int)(L1 + 2 * B1 * Len_OP1_TriangleVertex_Top);
                //顶：斜尺寸(短直角边为1的长度)
                int Z1 = (int)(Len_OP1_TriangleVertex_Top * B1 + B1 / Ytan_CollarTop);
                //顶：竖尺寸2
                int Y2 = (int)(Z1 * CosA_pile1);
                //顶：横尺寸3
                int X3 = X2 + (int)(2 * Z1 * CosB_pile1);
                //顶：竖尺寸1
                int Y1 = 2 * B1 + L2 - Y2;
                //高
                int H = H1;
                //开始赋值
                M6.X1 = X1;
                // Trace of the derived sizes for L1=2000, L2=1000, B1=500: Ytan_CollarTop=1, both
                // cosines about 0.7071, Len_OP1_TriangleVertex_Top about 0.4142, so X1=414,
                // X2=2414, Z1=707, Y2=499, X3=2414+999=3413 and Y1=1000+1000-499=1501; each int
                // cast truncates.
                M6.X2 = X2;
                M6.X3 = X3;
                M6.Y1 = Y1;
                M6.Y2 = Y2;
                M6.Z1 = Z1;
                M6.H = H;
                PE.CaleWorkNum.clsModel_6 M6_1 = new PE.CaleWorkNum.clsModel_6();

                // The X sizes and Z1 grow by 2*L_DC but Y1 and Y2 by one L_DC; with L_DC=100 the
                // trace above gives X3=3613, Y1=1601 and Z1=907.
                int L_DC = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "L_DC"));
                M6_1.X1 = M6.X1 + L_DC * 2;
                M6_1.X2 = M6.X2 + L_DC * 2;
                M6_1.X3 = M6.X3 + L_DC * 2;
                M6_1.Y1 = M6.Y1 + L_DC;
                M6_1.Y2 = M6.Y2 + L_DC;
                M6_1.Z1 = M6.Z1 + L_DC * 2;
                // The widened model's height is H_DC alone, read without CalExpression, not H1.
                M6_1.H = Project.clsPub.ToInt(Parts.GetOtherParaValue(i_type, "H_DC"));
                //获取工程量输出格式
                string T_Concrete = Parts.GetOtherParaValue(i_type, "T_Concrete");
                string T_Template = Parts.GetOtherParaValue(i_type, "T_Template");

                // Same code dispatch as in GetWorkNumPackages_CT, with M6 and M6_1 in place of M4
                // and M4_1.
                for (int i_mate = 0; i_mate < WNP.MateCount; i_mate++)
                {
                    if (WNP.GetMatePackage(i_mate).Code == "HNT")
                    {
                        WNP.GetMatePackage(i_mate).Name = m_Z.ConcreteTab + WNP.GetMatePackage(i_mate).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M6.GetWffs_V();
                        if (T_Concrete != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Concrete);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "HNT_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M6_1.GetWffs_V();
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M6.GetWffs_M();
                        if (T_Template != "") Wffs.Wffs = Project.clsCaleWorkNum.GetWffs_WithT(Wffs.Wffs, T_Template);
                        WNP.GetMatePackage(i_mate).AddWffs(Wffs);
                    }
                    else if (WNP.GetMatePackage(i_mate).Code == "MB_D")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = M6_1.GetWffs_M();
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
    }
}
