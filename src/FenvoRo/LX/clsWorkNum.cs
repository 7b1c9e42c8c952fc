/*
 * Builds quantity work packages for several kinds of structural part. The public entry picks a
 * generator by the part's Name, and each generator walks every row of the part's table and returns
 * one package per row. Row values are read with GetOtherParaValue and mostly divided by 1000 to
 * match the file's "mm-->m" convention. Each new package is filled with material entries from the
 * part-level WorkNumSetup value, and each entry is then matched on its Code: known codes get a
 * quantity expression string built here or by a geometry helper, and codes without a branch go to
 * clsCaleWorkNum.CaleOtherWorkNum. In the 地沟 and 砖池 generators the HT entry reuses the excavation
 * expression stored by the TSF entry, so TSF must come earlier in the entry order.
 */
using System;

namespace FenvoRo.LX
{
    /// <summary>
    /// Holds no state of its own beyond the clsLX reference, so every generator re-reads the
    /// current Parts table and returns a fresh package collection on each call.
    /// </summary>
    public class clsWorkNum
    {
        /// <summary>
        /// Source of the Parts object, which holds the row table and part-level parameters, and of
        /// ConcreteTab, which is prefixed to concrete entry names. All generators read through this
        /// one reference, so changes to m_LX.Parts between calls change the results.
        /// </summary>
        private clsLX m_LX;

        /// <summary>
        /// Stores the reference as given with no null check, so a null p_LX only fails later, when
        /// a generator first dereferences m_LX.Parts.
        /// </summary>
        public clsWorkNum(clsLX p_LX)
        {
            this.m_LX = p_LX;
        }

        /// <summary>
        /// Dispatches on the exact string in m_LX.Parts.Name. A name that matches none of the
        /// listed strings, including a differently spelled or padded one, yields an empty package
        /// collection rather than an error.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // String equality is ordinal and case-sensitive, so the names must match character for
            // character. Both "雨蓬(一)" and "雨蓬(二)" share the one generator.
            if (m_LX.Parts.Name == "栏板") return GetWorkNumPackages_LB();
            else if (m_LX.Parts.Name == "挑檐") return GetWorkNumPackages_TY();
            else if (m_LX.Parts.Name == "砼盖板") return GetWorkNumPackages_GB();
            else if (m_LX.Parts.Name == "地沟") return GetWorkNumPackages_DG();
            else if (m_LX.Parts.Name == "砖池") return GetWorkNumPackages_ZC();
            else if (m_LX.Parts.Name == "台阶") return GetWorkNumPackages_SideStep();
            else if (m_LX.Parts.Name == "雨蓬(一)" || m_LX.Parts.Name=="雨蓬(二)") return GetWorkNumPackages_YP();
            else return new PE.WorkNum.clsWorkNumPackages();
        }

        /// <summary>
        /// 生成工作量包(栏板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_LB()
        {
            // Read once per call and passed to AddMatePackage for every row, so all rows of one
            // part get the same set of material entries.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            // One package is produced per table row, in row order. With no rows, the returned
            // collection is empty.
            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                string PartsName = Parts.GetOtherParaValue(i, "Name");
                string Place = Parts.GetOtherParaValue(i, "Place");
                // An empty Place leaves the name unchanged. Otherwise it is appended in
                // parentheses, e.g. Name "LB1" with Place "east" becomes "LB1(east)".
                if (Place != "") PartsName = PartsName + "(" + Place + ")";

                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                // A missing, non-numeric or zero Num is treated as a count of one, so every
                // package carries at least one unit.
                if (PartsNum == 0) PartsNum = 1;

                //读取数据
                int B1 = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "B1"));
                int B2 = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "B2"));
                // L alone goes through CalExpression before ToInt, so the row may hold an
                // arithmetic expression for the length. The other dimensions must be plain
                // numbers.
                int L = Project.clsPub.ToInt( Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "L")));
                int H1 = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H1"));
                int H2 =Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H2"));
                int H3 = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H3"));
                //mm-->m
                double B1_m = B1 / 1000.0d;
                double B2_m = B2 / 1000.0d;
                double H1_m = H1 / 1000.0d;
                double H2_m = H2 / 1000.0d;
                double H3_m = H3 / 1000.0d;
                // The metre values are concatenated straight into expression strings below, so
                // their default string form, for example 0.2 or 3, is what appears in the output.
                double L_m = L / 1000.0d;

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                // Populates the package's material entries from the setup text. MateCount and
                // GetMatePackage(j) only have content after this call, so the loop below must
                // follow it.
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                // Each entry gets exactly one branch. Codes handled here get a newly built
                // expression, and all other codes are left to CaleOtherWorkNum.
                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT_LB")
                    {
                        // Concrete entries get ConcreteTab in front of their own name. Because the
                        // name is rebuilt from a fresh package each row, the prefix is applied
                        // once per package.
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Volume as width by height by length. For example, B1=200, H2=500 and
                        // L=3000 give "0.2*0.5*3".
                        Wffs.Wffs = B1_m + "*" + H2_m + "*" + L_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB")
                    {
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            // Formwork counts both faces of the H2 height over the length. For
                            // example, H2=500 and L=3000 give Wffs_M=1 and the expression "1*3".
                            double Wffs_M =H2_m * 2;
                            Wffs.Wffs =Wffs_M+ "*" + L_m;
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HNT_FS")
                    { 
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Uses the combined width B1+B2 over height H1. For example, B1=200,
                        // B2=300, H1=100 and L=3000 give "0.5*0.1*3".
                        double Wffs_M=B1_m + B2_m;
                        Wffs.Wffs = Wffs_M + "*" + H1_m + "*" + L_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //工程量计算处理
                    else
                    {
                        // Receives the whole package plus the index, so the entry is computed
                        // outside this class using whatever the package already holds.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage,j);
                    }             
                }

                // The package is added only after all its entries have been processed, so callers
                // see finished packages.
                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(挑檐)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_TY()
        {
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                //读取数据
                string PartsName = Parts.GetOtherParaValue(i, "Name");
                string Place = Parts.GetOtherParaValue(i, "Place");
                if (Place != "") PartsName = PartsName + "(" + Place + ")";
                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;
                // The length may be an expression, as in the other generators. It is passed
                // unscaled into the section model, which receives raw integers.
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_LX.Parts.GetOtherParaValue(i, "L")));
                string Code = m_LX.Parts.GetOtherParaValue(i, "Code");
                // The row's Code selects a section graphic from the part, and that graphic's Name
                // decides which section model is built and which of its parameters are read.
                PE.Ico.clsIco Ico = Project.clsPub.GetIcoFormPartsByTagValue(m_LX.Parts, Code);

                // These four strings start empty. If the graphic's Name matches none of the listed
                // section styles, they stay empty and the matching entries below receive empty
                // expressions.
                string Wffs_YP_V = "";
                string Wffs_YP_M = "";
                string Wffs_LB_V = "";
                string Wffs_LB_M = "";

                // Styles A, B and C, each in variants 1 to 3, share the clsTY_A model, which reads
                // H_Y directly from the graphic.
                if (Ico.Name == "挑檐截面样式A-1" || Ico.Name == "挑檐截面样式A-2" || Ico.Name == "挑檐截面样式A-3"
                    || Ico.Name == "挑檐截面样式B-1" || Ico.Name == "挑檐截面样式B-2" || Ico.Name == "挑檐截面样式B-3" 
                    || Ico.Name == "挑檐截面样式C-1" || Ico.Name == "挑檐截面样式C-2" || Ico.Name == "挑檐截面样式C-3")
                {
                    // Width, height and length values stay in raw integer units here. The model's
                    // GetWffs_V and GetWffs_M produce the expression strings, so any unit scaling
                    // happens inside the model.
                    PE.Model_J.clsTY_A TY_A = new PE.Model_J.clsTY_A();
                    TY_A.B1 = Project.clsPub.ToInt( Ico.GetParaValue("B1"));
                    TY_A.B2 = Project.clsPub.ToInt( Ico.GetParaValue("B2"));
                    TY_A.B3 =Project.clsPub.ToInt(  Ico.GetParaValue("B3"));
                    TY_A.H_B =Project.clsPub.ToInt( Ico.GetParaValue("H_B"));
                    TY_A.H_Y = Project.clsPub.ToInt( Ico.GetParaValue("H_Y"));
                    TY_A.L = L;
                    // L_Left and L_Right are read twice: once converted with ToInt for the numeric
                    // fields and once as raw strings for the Kind fields.
                    TY_A.L_Left = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Left"));
                    TY_A.L_Right =  Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Right"));
                    TY_A.Kind_Left = m_LX.Parts.GetOtherParaValue(i, "L_Left");
                    TY_A.Kind_Right = m_LX.Parts.GetOtherParaValue(i, "L_Right");
                    //体积计算
                    Wffs_YP_V = TY_A.GetWffs_V("TY");
                    //模板单元计算
                    Wffs_YP_M = TY_A.GetWffs_M("TY");
                    //体积计算
                    Wffs_LB_V = TY_A.GetWffs_V("LB");
                    //模板单元计算
                    Wffs_LB_M = TY_A.GetWffs_M("LB");
                }
                else if (Ico.Name == "挑檐截面样式H-1" || Ico.Name == "挑檐截面样式H-2" || Ico.Name == "挑檐截面样式H-3")
                {
                    // The H styles reuse clsTY_A but need a derived H_Y, computed below.
                    PE.Model_J.clsTY_A TY_A = new PE.Model_J.clsTY_A();
                    TY_A.B1 = Project.clsPub.ToInt( Ico.GetParaValue("B1"));
                    TY_A.B2 =  Project.clsPub.ToInt(Ico.GetParaValue("B2"));
                    TY_A.B3 = Project.clsPub.ToInt(Ico.GetParaValue("B3"));
                    TY_A.H_B = Project.clsPub.ToInt(Ico.GetParaValue("H_B"));
                    // H_Y is derived rather than read. For example, H_T=300 and H_B=100 give
                    // H_Y=400.
                    TY_A.H_Y = Project.clsPub.ToInt(Ico.GetParaValue("H_T"))+ TY_A.H_B;
                    TY_A.L = L;
                    TY_A.L_Left = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Left"));
                    TY_A.L_Right = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Right"));
                    TY_A.Kind_Left = m_LX.Parts.GetOtherParaValue(i, "L_Left");
                    TY_A.Kind_Right = m_LX.Parts.GetOtherParaValue(i, "L_Right");
                    //体积计算
                    Wffs_YP_V = TY_A.GetWffs_V("TY");
                    //模板单元计算
                    Wffs_YP_M = TY_A.GetWffs_M("TY");
                    //体积计算
                    Wffs_LB_V = TY_A.GetWffs_V("LB");
                    //模板单元计算
                    Wffs_LB_M = TY_A.GetWffs_M("LB");
                }
                else if (Ico.Name == "挑檐截面样式D-1" || Ico.Name == "挑檐截面样式D-2" || Ico.Name == "挑檐截面样式D-3" || 
                         Ico.Name == "挑檐截面样式E-1" || Ico.Name == "挑檐截面样式E-2" || Ico.Name == "挑檐截面样式E-3")
                {
                    // The D and E styles use clsTY_B, which takes a fourth width B4 and two
                    // heights, H_Y1 and H_Y2, in place of a single H_Y.
                    PE.Model_J.clsTY_B TY_B = new PE.Model_J.clsTY_B();
                    TY_B.B1 = Project.clsPub.ToInt(Ico.GetParaValue("B1"));
                    TY_B.B2 =  Project.clsPub.ToInt(Ico.GetParaValue("B2"));
                    TY_B.B3 = Project.clsPub.ToInt(Ico.GetParaValue("B3"));
                    TY_B.B4 = Project.clsPub.ToInt(Ico.GetParaValue("B4"));
                    TY_B.H_B = Project.clsPub.ToInt(Ico.GetParaValue("H_B"));
                    TY_B.H_Y1 = Project.clsPub.ToInt(Ico.GetParaValue("H_Y1"));
                    TY_B.H_Y2 = Project.clsPub.ToInt(Ico.GetParaValue("H_Y2"));
                    TY_B.L = L;
                    TY_B.L_Left = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Left"));
                    TY_B.L_Right = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Right"));
                    TY_B.Kind_Left = m_LX.Parts.GetOtherParaValue(i, "L_Left");
                    TY_B.Kind_Right = m_LX.Parts.GetOtherParaValue(i, "L_Right");
                    //体积计算
                    Wffs_YP_V = TY_B.GetWffs_V("TY");
                    //模板单元计算
                    Wffs_YP_M = TY_B.GetWffs_M("TY");
                    //体积计算
                    Wffs_LB_V = TY_B.GetWffs_V("LB");
                    //模板单元计算
                    Wffs_LB_M = TY_B.GetWffs_M("LB");
                }
                else if (Ico.Name == "挑檐截面样式F-1" || Ico.Name == "挑檐截面样式F-2" || Ico.Name == "挑檐截面样式F-3" 
                    || Ico.Name == "挑檐截面样式F-4" || Ico.Name == "挑檐截面样式F-5")
                {
                    // The F styles, variants 1 to 5, use clsTY_C, which takes only B1, B2 and H_B
                    // as section values.
                    PE.Model_J.clsTY_C TY_C = new PE.Model_J.clsTY_C();
                    TY_C.B1 = Project.clsPub.ToInt(Ico.GetParaValue("B1"));
                    TY_C.B2 = Project.clsPub.ToInt(Ico.GetParaValue("B2"));
                    TY_C.H_B = Project.clsPub.ToInt(Ico.GetParaValue("H_B"));
                    TY_C.L = L;
                    TY_C.L_Left = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Left"));
                    TY_C.L_Right = Project.clsPub.ToInt(this.m_LX.Parts.GetOtherParaValue(i, "L_Right"));
                    TY_C.Kind_Left = m_LX.Parts.GetOtherParaValue(i, "L_Left");
                    TY_C.Kind_Right = m_LX.Parts.GetOtherParaValue(i, "L_Right");
                    //体积计算
                    Wffs_YP_V = TY_C.GetWffs_V("TY");
                    //模板单元计算
                    Wffs_YP_M = TY_C.GetWffs_M("TY");
                    //体积计算
                    Wffs_LB_V = TY_C.GetWffs_V("LB");
                    //模板单元计算
                    Wffs_LB_M = TY_C.GetWffs_M("LB");
                }
                else if (Ico.Name == "挑檐截面样式G-1" || Ico.Name == "挑檐截面样式G-2"|| Ico.Name=="挑檐截面样式G-3")
                {
                    // The G styles use clsTY_D, which takes H_T directly instead of the H_Y read
                    // by clsTY_A.
                    PE.Model_J.clsTY_D TY_D = new PE.Model_J.clsTY_D();
                    TY_D.B1 =Project.clsPub.ToInt(  Ico.GetParaValue("B1"));
                    TY_D.B2 = Project.clsPub.ToInt( Ico.GetParaValue("B2"));
                    TY_D.B3 = Project.clsPub.ToInt( Ico.GetParaValue("B3"));
                    TY_D.H_B = Project.clsPub.ToInt( Ico.GetParaValue("H_B"));
                    TY_D.H_T =  Project.clsPub.ToInt(Ico.GetParaValue("H_T"));
                    TY_D.L = L;
                    TY_D.L_Left =Project.clsPub.ToInt(  this.m_LX.Parts.GetOtherParaValue(i, "L_Left"));
                    TY_D.L_Right = Project.clsPub.ToInt( this.m_LX.Parts.GetOtherParaValue(i, "L_Right"));
                    TY_D.Kind_Left = m_LX.Parts.GetOtherParaValue(i, "L_Left");
                    TY_D.Kind_Right = m_LX.Parts.GetOtherParaValue(i, "L_Right");
                    //体积计算
                    Wffs_YP_V = TY_D.GetWffs_V("TY");
                    //模板单元计算
                    Wffs_YP_M = TY_D.GetWffs_M("TY");
                    //体积计算
                    Wffs_LB_V = TY_D.GetWffs_V("LB");
                    //模板单元计算
                    Wffs_LB_M = TY_D.GetWffs_M("LB");
                }

                // Package construction follows the same order as the other generators: fill
                // entries from WorkNumSetup, then set the name and count.
                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    // Disabled entries are skipped entirely. They get no expression and are not
                    // passed to CaleOtherWorkNum.
                    if (!WorkNumPackage.GetMatePackage(j).Enable) continue;


                    // Codes map to the four precomputed strings: HNT and MB take the "TY" volume
                    // and formwork, while HNT_LB and MB_LB take the "LB" ones.
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT")
                    {
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The same precomputed string object is assigned to the entry here, so no
                        // geometry is recomputed per entry.
                        Wffs.Wffs = Wffs_YP_V;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Wffs_YP_M;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HNT_LB")
                    {
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Wffs_LB_V;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB_LB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Wffs_LB_M;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //工程量计算处理
                    else
                    {
                        // Any other enabled code is computed by the shared calculator, which can
                        // read entries already filled earlier in this package.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, j);
                    }
                }

                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(盖板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_GB()
        {
            // Uses a single rectangular model per row, so this is the simplest generator: only HNT
            // gets an expression here.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                // Unlike the 栏板 and 雨蓬 generators, no Place suffix is added to the name.
                string PartsName = Parts.GetOtherParaValue(i, "Name");
                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;
                // A, B and H may all be expressions, each evaluated by CalExpression and truncated
                // to int by ToInt.
                int A = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "A")));
                int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "B")));
                int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "H")));

                // The model receives raw integers, and GetWffs_V builds the volume expression from
                // A, B and H.
                PE.Model_J.clsShap_Rectangle Shap_Rectangle = new PE.Model_J.clsShap_Rectangle();
                Shap_Rectangle.A = A;
                Shap_Rectangle.B = B;
                Shap_Rectangle.H = H;

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT")
                    {
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The HNT entry is the only code with its own branch. All other entries
                        // are sent to CaleOtherWorkNum.
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //工程量计算处理
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, j);
                    }
                }

                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(地沟)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_DG()
        {
            // The section graphic chosen by the row's Code supplies most dimensions. The row
            // supplies only the length L, a deduction L_GB_Del and the earthwork values.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                //读取数据
                string PartsName = Parts.GetOtherParaValue(i, "Name");
                // Later branches compare Ico.Name against "地沟截面-1" to "-4", and each comparison
                // selects which parts of the section contribute.
                PE.Ico.clsIco Ico = Project.clsPub.GetIcoFormPartsByTagValue(Parts, Parts.GetOtherParaValue(i, "Code"));
                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "L")));
                // Subtracted from L only for the cover slab length in HNT_GB, so the slab can be
                // shorter than the trench.
                int L_GB_Del = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "L_GB_Del"))); 

                // These section values are read once per row and shared by every branch below.
                int A = Project.clsPub.ToInt(Ico.GetParaValue("A"));
                int A1 = Project.clsPub.ToInt(Ico.GetParaValue("A1"));
                int A2 = Project.clsPub.ToInt(Ico.GetParaValue("A2"));
                int W_QL1 = Project.clsPub.ToInt(Ico.GetParaValue("W_QL1"));
                int W_QL2 = Project.clsPub.ToInt(Ico.GetParaValue("W_QL2"));
                int H_B = Project.clsPub.ToInt(Ico.GetParaValue("H_B"));
                int H = Project.clsPub.ToInt(Ico.GetParaValue("H"));
                int H_D = Project.clsPub.ToInt(Ico.GetParaValue("H_D"));
                int H_QL = Project.clsPub.ToInt(Ico.GetParaValue("H_QL"));
                int D_Out1 = Project.clsPub.ToInt(Ico.GetParaValue("D_Out1"));
                int D_Out2 = Project.clsPub.ToInt(Ico.GetParaValue("D_Out2"));

                // A single rectangle object is reused by several branches. Each branch sets A, B
                // and H before calling GetWffs_V, so no values carry over between entries.
                PE.Model_J.clsShap_Rectangle Shap_Rectangle = new PE.Model_J.clsShap_Rectangle();

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                //用于计算土石方计算式
                string Wffs_TSF = "";

                // Wffs_TSF, declared just above, starts empty for each row and is only filled when
                // the TSF entry is processed. HT reads it, so the entry order from WorkNumSetup
                // matters.
                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    //插座体积
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT_DC")
                    {
                        // In sections -1 and -2 the base spans the full outer width including both
                        // walls and both overhangs. For example, A=600, A1=240, A2=240, D_Out1=100
                        // and D_Out2=100 give 1280. Other sections use A alone.
                        if (Ico.Name == "地沟截面-1" || Ico.Name == "地沟截面-2")
                        {
                            Shap_Rectangle.A = A + A1 + A2 + D_Out1 + D_Out2;
                        }
                        else
                        {
                            Shap_Rectangle.A = A;
                        }
                        // The base runs the full trench length L at thickness H_D.
                        Shap_Rectangle.B = L;
                        Shap_Rectangle.H = H_D;

                        WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //模板面积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB_DC")
                    {
                        // Only sections -1 and -2 add a formwork expression. For other sections
                        // the MB_DC entry gets no expression and is not passed to
                        // CaleOtherWorkNum.
                        if (Ico.Name == "地沟截面-1" || Ico.Name == "地沟截面-2")
                        {
                            double A_m = L / 1000.0d;
                            double H_m = H_D / 1000.0d;
                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            // Two side faces of height H_D along the length. For example, L=6000
                            // and H_D=150 give "6*2*0.15".
                            Wffs.Wffs = A_m + "*2*" + H_m;
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                    }
                    //圈梁混凝土体积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HNT_QL")
                    {
                        double V1 = 0;
                        double V2 = 0;
                        double L_m = L / 1000.0d;

                        // Sections -1 and -3 take only the beam cross-section over each wall.
                        // Sections -2 and -4 also add a slab strip H_B thick and W_QL1 or W_QL2
                        // wide.
                        if (Ico.Name == "地沟截面-1" || Ico.Name == "地沟截面-3")
                        {
                            V1 = H_QL / 1000.0d * A1 / 1000.0d;
                            V2 = H_QL / 1000.0d * A2 / 1000.0d;
                        }
                        else
                        {
                            V1 = H_QL / 1000.0d * A1 / 1000.0d + H_B / 1000.0d * W_QL1 / 1000.0d;
                            V2 = H_QL / 1000.0d * A2 / 1000.0d + H_B / 1000.0d * W_QL2 / 1000.0d;
                        }

                        // The part-level BH_L value is prefixed to this entry's name, unlike
                        // HNT_DC, which keeps its name.
                        WorkNumPackage.GetMatePackage(j).Name = Parts.GetParaValue("BH_L") + WorkNumPackage.GetMatePackage(j).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Two expressions are added, one per side wall, each being the side's
                        // cross-section area times the length in metres.
                        Wffs.Wffs = V1 + "*" + L_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = V2 + "*" + L_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //圈梁模板面积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB_QL")
                    {
                        double V1 = 0;
                        double L_m = L / 1000.0d;

                        // The formwork height is H_QL alone in sections -1 and -3, and includes
                        // the slab thickness H_B otherwise.
                        if (Ico.Name == "地沟截面-1" || Ico.Name == "地沟截面-3")
                        {
                            V1 = H_QL / 1000.0d;
                        }
                        else
                        {
                            V1 = (H_QL + H_B) / 1000.0d;
                        }
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Four faces of that height over the length. For example, H_QL=200,
                        // H_B=100 in section -2 and L=6000 give "0.3*4*6".
                        Wffs.Wffs = V1 + "*4*" + L_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //墙身砌体
                    else if (WorkNumPackage.GetMatePackage(j).Code == "ZJ")
                    {
                        int H_ZJ = H;
                        // In sections -3 and -4 the wall height also takes in the base thickness
                        // H_D.
                        if (Ico.Name == "地沟截面-3" || Ico.Name == "地沟截面-4")
                        {
                            H_ZJ = H + H_D;
                        }

                        // The rectangle is set up first for wall A1 and then for wall A2, and each
                        // wall adds its own expression. All three properties are reset because the
                        // object is shared.
                        Shap_Rectangle.A = A1;
                        Shap_Rectangle.B = L;
                        Shap_Rectangle.H = H_ZJ;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);

                        Shap_Rectangle.A = A2;
                        Shap_Rectangle.B = L;
                        Shap_Rectangle.H = H_ZJ;
                        Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //盖板混凝土体积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HNT_GB")
                    {
                        Shap_Rectangle.A = Project.clsPub.ToInt(Ico.GetParaValue("A_GB"));
                        // For example, L=6000 and L_GB_Del=500 give a slab length of 5500, with
                        // A_GB read from the graphic as the slab width.
                        Shap_Rectangle.B = L - L_GB_Del;
                        Shap_Rectangle.H=H_B;
                        
                        // The part-level BH_B value is prefixed to the slab concrete entry's name.
                        WorkNumPackage.GetMatePackage(j).Name = Parts.GetParaValue("BH_B") + WorkNumPackage.GetMatePackage(j).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //墙体
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MH")
                    {
                        int A_MH = 0;
                        // B_MH is the plastered height of one wall. It includes the slab thickness
                        // H_B in sections -2 and -4.
                        int B_MH = H + H_QL;


                        if (Ico.Name == "地沟截面-2" || Ico.Name == "地沟截面-4")
                        {
                            B_MH = H + H_QL + H_B;
                        }

                        // CaleKind "全抹" covers both wall tops, the inside width A and both wall
                        // faces. For example, A1=A2=240, A=600, H=800 and H_QL=200 give B_MH=1000
                        // and A_MH=3080, so the expression is "3.08*" followed by L in metres.
                        if (WorkNumPackage.GetMatePackage(j).CaleKind == "全抹")
                        {
                            A_MH = A1 + A2 + A + B_MH * 2;
                        }
                        else if (WorkNumPackage.GetMatePackage(j).CaleKind == "侧面+顶面")
                        {
                            // "侧面+顶面" leaves out A. Any other CaleKind leaves A_MH at 0, so the
                            // expression becomes "0*" followed by the length.
                            A_MH = A1 + A2 + B_MH * 2;
                        }

                        double A_m = A_MH / 1000.0d;
                        double B_m = L / 1000.0d;

                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = A_m + "*" + B_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //土石方体积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "TSF")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                      
                        // Excavation is delegated to a pit model. K and Add are passed as the
                        // row's raw strings, and GetWffs_V returns the expression.
                        PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                        TSF_Pits.K = Parts.GetOtherParaValue(i, "T_K") ;
                        TSF_Pits.Add = Parts.GetOtherParaValue(i, "T_Add");
                        TSF_Pits.Add2 = 0;
                        TSF_Pits.Add4 = 0;
                        // L1 is the full outer width including overhangs, and L2 is the trench
                        // length, both in metres.
                        TSF_Pits.L1 = (A + A1 + A2 + D_Out1 + D_Out2) / 1000.0d;
                        TSF_Pits.L2 = L / 1000.0d;
                        TSF_Pits.H = Project.clsPub.ToDouble(  Parts.GetOtherParaValue(i, "T_H"));
                        //挖方数量会受 插座 底面积影响
                        TSF_Pits.H_DC = H_D / 1000.0d;

                        Wffs.Wffs = TSF_Pits.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        // The excavation expression is kept for HT. If TSF is disabled in the
                        // setup or comes after HT, HT sees an empty string.
                        Wffs_TSF = Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HT")
                    {
                        // HT is the excavated volume minus the volume the trench occupies, written
                        // as "V1-V2".
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();

                        //挖方数量
                        double V1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_TSF));
                        // V1 is the numeric value of the TSF expression, evaluated by
                        // CalExpression and rounded to 4 decimals.
                        V1 = Math.Round(V1, 4);

                        double H_T = Project.clsPub.ToDouble( Parts.GetOtherParaValue(i, "T_H"));
                        double V2 = 0;

                        // In sections -1 and -2 the base slab occupies the full outer width over
                        // H_D. The remaining depth H_T - H_D counts only the width A + A1 + A2.
                        if (Ico.Name == "地沟截面-1" || Ico.Name == "地沟截面-2")
                        {
                            H_T = H_T - H_D / 1000.0d;
                            V2 = (A + A1 + A2 + D_Out1 + D_Out2) / 1000.0d * H_D / 1000.0d * L / 1000.0d
                               + (A + A1 + A2) / 1000.0d * H_T * L / 1000.0d;
                        }
                        else
                        {
                            // Other sections count the width A + A1 + A2 over the whole depth T_H.
                            V2 = (A + A1 + A2) / 1000.0d * H_T * L / 1000.0d;
                        }

                        V2 = Math.Round(V2, 4);

                        // When no TSF expression was stored, Wffs.Wffs is left unset and the entry
                        // is still added.
                        if (Wffs_TSF != "")
                        {
                            Wffs.Wffs = V1 + "-" + V2;
                        }
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, j);
                    }
                }

                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(砖池)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_ZC()
        {
            // Handles round and rectangular pits from the same row. Y equal to 0, which includes a
            // missing or non-numeric Y, selects the round formulas throughout.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                //读取数据
                string PartsName = Parts.GetOtherParaValue(i, "Name");
                // The graphic is looked up but none of its values are read. All dimensions come
                // from the row.
                PE.Ico.clsIco Ico = Project.clsPub.GetIcoFormPartsByTagValue(Parts, Parts.GetOtherParaValue(i, "Code"));
                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;
                // X and Y may be expressions. QH, H, H_DC, H_B and D_Out must be plain numbers.
                int X = Project.clsPub.ToInt(  Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "X")));
                int Y = Project.clsPub.ToInt(  Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "Y")));
                int QH = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "QH"));
                int H = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H"));
                int H_DC = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H_DC"));
                int H_B = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "H_B"));
                int D_Out = Project.clsPub.ToInt( Parts.GetOtherParaValue(i, "D_Out"));
                // A single rectangle object is shared by the HNT_DC, ZJ and HNT_GB branches, and
                // each branch sets A, B and H before use.
                PE.Model_J.clsShap_Rectangle Shap_Rectangle = new PE.Model_J.clsShap_Rectangle();

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;


                //用于计算土石方计算式
                string Wffs_TSF = "";

                // Entries are processed in WorkNumSetup order. As in 地沟, HT depends on TSF having
                // already run for this row.
                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    //插座体积
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT_DC")
                    {
                        if (Y == 0)
                        {
                            PE.Model_J.clsB_Circle B_Circle = new PE.Model_J.clsB_Circle();
                            // The base diameter adds both wall thicknesses and both overhangs to
                            // X. For example, X=1000, QH=240 and D_Out=100 give D=1680.
                            B_Circle.D = X + QH + QH + D_Out +D_Out;
                            B_Circle.BH = H_DC;
                            B_Circle.T_Concrete = "";
                            B_Circle.T_Template = "";

                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = B_Circle.GetWffs_V();
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                        else
                        {
                            // The rectangular base uses the same outer size on both axes. For
                            // example, X=1000, Y=800, QH=240 and D_Out=100 give 1680 by 1480.
                            Shap_Rectangle.A = X + QH * 2 + D_Out * 2;
                            Shap_Rectangle.B = Y + QH * 2 + D_Out * 2;
                            Shap_Rectangle.H = H_DC;

                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }

                    }
                    //模板面积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB_DC")
                    {
                        if (Y == 0)
                        {
                            // Circumference with 3.14, rounded to 3 decimals in metres. For
                            // example, D=1680 gives 5275.2/1000 = 5.2752, which rounds to 5.275.
                            double A = Math.Round((X + QH * 2 + D_Out * 2) * 3.14 / 1000.0d, 3);
                            double B =   H_DC / 1000.0d;
                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = A + "*" + B;
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                        else
                        {
                            // Outer perimeter in metres. For example, 1680 by 1480 gives
                            // (1680+1480)*2/1000 = 6.32.
                            double A = ((X + QH * 2 + D_Out * 2) + (Y + QH * 2 + D_Out * 2)) * 2 / 1000.0d;
                            double B =   H_DC / 1000.0d;
                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = A + "*" + B;
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                    }
                    //砖池内砌体
                    else if (WorkNumPackage.GetMatePackage(j).Code == "ZJ")
                    {
                        // The wall is modelled as a flat strip: centre-line length by thickness QH
                        // by height H.
                        if (Y == 0)
                        {
                            // Centre-line circumference rounded to whole units. For example,
                            // X=1000 and QH=240 give 1240*3.14 = 3893.6, which rounds to 3894.
                            Shap_Rectangle.A = (int)Math.Round((X + QH) * 3.14);
                        }
                        else
                        {
                            // Centre-line perimeter. For example, X=1000, Y=800 and QH=240 give
                            // (1240+1040)*2 = 4560.
                            Shap_Rectangle.A = ((X + QH) + (Y + QH)) * 2;
                        }
                        Shap_Rectangle.B = QH;
                        Shap_Rectangle.H = H;

                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //盖板混凝土体积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HNT_GB")
                    {
                        // The cover size comes from the row's own GB_X and GB_Y, which can be
                        // expressions. It is independent of X and Y, and GB_Y=0 selects a round
                        // cover.
                        int GB_X = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "GB_X")));
                        int GB_Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(Parts.GetOtherParaValue(i, "GB_Y")));

                        if (GB_Y == 0)
                        {
                            PE.Model_J.clsB_Circle B_Circle = new PE.Model_J.clsB_Circle();
                            B_Circle.D = GB_X;
                            B_Circle.BH = H_B;
                            B_Circle.T_Concrete = "";
                            B_Circle.T_Template = "";

                            WorkNumPackage.GetMatePackage(j).Name = WorkNumPackage.GetMatePackage(j).Name ;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = B_Circle.GetWffs_V();
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                        else
                        {
                            Shap_Rectangle.A = GB_X;
                            Shap_Rectangle.B =  GB_Y;
                            Shap_Rectangle.H = H_B;

                            
                            // Only the rectangular cover gets the part-level BH_B prefix on its
                            // entry name.
                            WorkNumPackage.GetMatePackage(j).Name = Parts.GetParaValue("BH_B") + WorkNumPackage.GetMatePackage(j).Name;
                            PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                            Wffs.Wffs = Shap_Rectangle.GetWffs_V();
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                    }
                    //砖池内墙体
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MH")
                    {
                        // A1 and A2 stay 0 unless CaleKind contains the matching text, so each
                        // face is included only when named.
                        int A1 = 0;
                        int A2 = 0;

                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();

                        if (Y == 0)
                        {
                            // CaleKind is searched for substrings, so one value such as
                            // "外侧面+内侧面+顶面" can switch on several faces at once.
                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("外侧面") >= 0)
                            {
                                A1 = (int)Math.Round((X + QH * 2) * 3.14);
                            }
                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("内侧面") >= 0)
                            {
                                // The inner circumference uses X alone. For example, X=1000 gives
                                // 3140.
                                A2 = (int)Math.Round(X * 3.14);
                            }

                            double B_m = H / 1000.0d;
                            double A_m = (A1 + A2) / 1000.0d;
                            Wffs.Wffs =  B_m + "*" + A_m;
                            // Side faces go into the expression first, as height times total
                            // circumference in metres. The top face is then appended as a
                            // "+3.14*..." term.
                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("顶面") >= 0)
                            {
                                // The top term uses the centre-line diameter, rounded to 2
                                // decimals in metres, times the thickness. For example, X=1000 and
                                // QH=240 give "3.14*1.24*0.24".
                                double A_Top = Math.Round((X + QH) / 1000.0d, 2);
                                double B_Top = QH / 1000.0d;
                                if (Wffs.Wffs == "")
                                {
                                    Wffs.Wffs = "3.14*" + A_Top + "*" + B_Top;
                                }
                                else
                                {
                                    Wffs.Wffs = Wffs.Wffs + "+3.14*" + A_Top + "*" + B_Top;
                                }
                            }
                        }
                        else
                        {
                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("外侧面") >= 0)
                            {
                                // Outer perimeter. For example, X=1000, Y=800 and QH=240 give
                                // (1480+1280)*2 = 5520.
                                A1 = (X + QH * 2 + Y + QH * 2) * 2;
                            }
                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("内侧面") >= 0)
                            {
                                // Inner perimeter. For example, X=1000 and Y=800 give 3600.
                                A2 = (X + Y) * 2;
                            }

                            double B_m = H / 1000.0d;
                            double A_m = (A1 + A2) / 1000.0d;
                            Wffs.Wffs = B_m + "*" + A_m;

                            if (WorkNumPackage.GetMatePackage(j).CaleKind.IndexOf("顶面") >= 0)
                            {
                                double A_Top = (X + QH) / 1000.0d;
                                double B_Top = (Y + QH) / 1000.0d;
                                // The top is taken as the centre-line perimeter times the wall
                                // thickness. For example, 1.24 and 1.04 give 4.56, which is
                                // multiplied by 0.24.
                                double A_Top_m = A_Top * 2 + B_Top * 2;
                                double B_Top_m = QH / 1000.0d;

                                if (Wffs.Wffs == "")
                                {
                                    Wffs.Wffs = A_Top_m + "*" + B_Top_m;
                                }
                                else
                                {
                                    Wffs.Wffs = Wffs.Wffs + "+" + A_Top_m + "*" + B_Top_m;
                                }
                            }
                        }

                        // The whole plaster expression, sides plus any top, goes into a single
                        // Wffs entry.
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //土石方体积
                    else if (WorkNumPackage.GetMatePackage(j).Code == "TSF")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();

                        // For a round pit L2 is 0, and L1 is the outer diameter including
                        // overhangs. A rectangular pit passes both outer sizes.
                        if (Y == 0)
                        {
                            PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                            TSF_Pits.K = Parts.GetOtherParaValue(i, "T_K"); ;
                            TSF_Pits.Add = Parts.GetOtherParaValue(i, "T_Add"); 
                            TSF_Pits.L1 = (X + QH + QH + D_Out +D_Out) / 1000.0d;
                            TSF_Pits.L2 = 0;
                            // As in 地沟, T_H is converted without division by 1000.
                            TSF_Pits.H = Project.clsPub.ToDouble( Parts.GetOtherParaValue(i, "T_H"));
                            TSF_Pits.H_DC = H_DC / 1000.0d;

                            Wffs.Wffs = TSF_Pits.GetWffs_V();

                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                        }
                        else
                        {
                            PE.CaleWorkNum.clsTSF_Pits TSF_Pits = new PE.CaleWorkNum.clsTSF_Pits();
                            TSF_Pits.K = Parts.GetOtherParaValue(i, "T_K"); ;
                            TSF_Pits.Add = Parts.GetOtherParaValue(i, "T_Add");
                            TSF_Pits.L1 = (X + QH + QH + D_Out + D_Out) / 1000.0d;
                            TSF_Pits.L2 = (Y + QH+ QH + D_Out + D_Out) / 1000.0d;
                            TSF_Pits.H = Project.clsPub.ToDouble( Parts.GetOtherParaValue(i, "T_H"));
                            TSF_Pits.H_DC = H_DC / 1000.0d;

                            Wffs.Wffs = TSF_Pits.GetWffs_V();
                            WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);


                        }
                        // Stored after either branch so that HT can evaluate it later in the same
                        // row.
                        Wffs_TSF = Wffs.Wffs;
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "HT")
                    {
                        // HT is the excavated volume minus the volume of the pit body and its
                        // base, expressed as "V1-V2".
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();

                        //挖方数量
                        double V1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Wffs_TSF));
                        V1 = Math.Round(V1, 4);

                        // Body height in metres: wall height plus cover thickness.
                        double A = (H + H_B)/1000.0d;          
                        double V2 = 0;

                        if (Y == 0)
                        {
                            // A1 is the outer wall radius and B1 the base radius including
                            // overhangs, both in metres.
                            double A1 = (X + QH+ QH) / 2.0d /1000.0d;
                            double B1 = (X + QH + QH + D_Out + D_Out) / 2.0d / 1000.0d;
                            // The body cylinder is added to the base cylinder, both using 3.14,
                            // and the sum is rounded to 4 decimals.
                            V2 = 3.14 * A1 * A1 * A;
                            V2 =V2+ 3.14 * B1 * B1 * H_DC/1000.0d;
                            V2 = Math.Round(V2, 4);
                        }
                        else
                        {
                            // The body box over the outer wall size is added to the base box over
                            // the size including overhangs.
                            V2 = (X + QH + QH) / 1000.0d * A * (Y + QH + QH) / 1000.0d;
                            V2 = V2 + (X + QH + QH + D_Out + D_Out) / 1000.0d * (Y + QH + QH +D_Out+D_Out) / 1000.0d * H_DC / 1000.0d;
                            V2 = Math.Round(V2, 4);
                        }

                        // When no TSF expression was stored, the HT entry is added with Wffs.Wffs
                        // left unset.
                        if (Wffs_TSF != "")
                        {
                            Wffs.Wffs = V1 + "-" + V2;
                        }
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage,j);
                    }
                }

                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(侧站台-台阶)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_SideStep()
        {
            // Geometry is delegated entirely to clsSideStep. This method only moves row values
            // into it and routes three codes to its outputs.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                //读取数据
                string PartsName = Parts.GetOtherParaValue(i, "Name");
                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;

                // One model per row. It receives A and B as integers and the step settings as raw
                // strings.
                PE.CaleWorkNum.clsSideStep SideStep = new PE.CaleWorkNum.clsSideStep();
               
                // A and B may be expressions. They are evaluated by CalExpression and truncated to
                // int.
                int A = Project.clsPub.ToInt(Project.clsPub.CalExpression( Parts.GetOtherParaValue(i, "A")));
                int B = Project.clsPub.ToInt(Project.clsPub.CalExpression( Parts.GetOtherParaValue(i, "B")));
                SideStep.A = A;
                SideStep.B = B;

                // These values are passed through unconverted, so their format is whatever
                // clsSideStep parses.
                SideStep.Step_Left = Parts.GetOtherParaValue(i, "Step_Left");
                SideStep.Step_Right = Parts.GetOtherParaValue(i, "Step_Right");
                SideStep.Step_Blow = Parts.GetOtherParaValue(i, "Step_Blow");
                SideStep.Step_Height = Parts.GetOtherParaValue(i, "Step_Height");
                SideStep.T_V = Parts.GetOtherParaValue(i, "T_V");
                SideStep.T_MC = Parts.GetOtherParaValue(i, "T_MC"); 

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    if (WorkNumPackage.GetMatePackage(j).Code == "V")
                    {
                        // The part-level BH_QT value is prefixed to the volume entry's name.
                        WorkNumPackage.GetMatePackage(j).Name = Parts.GetParaValue("BH_QT") + WorkNumPackage.GetMatePackage(j).Name;
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = SideStep.GetWffs_V();
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);               
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MC")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The "All" and "Side" keys request two different area expressions from
                        // the same model, used for the MC and MB entries respectively.
                        Wffs.Wffs = SideStep.GetWffs_MC("All");
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        Wffs.Wffs = SideStep.GetWffs_MC("Side");
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else
                    {
                        // Any code other than V, MC and MB goes to the shared calculator.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage, j);
                    }
                }

                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }

        /// <summary>
        /// 生成工作量包(雨蓬)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_YP()
        {
            // Rows here use the plain-number readers for every dimension, with no CalExpression,
            // so expressions in the row would not be evaluated.
            string WorkNumSetup = m_LX.Parts.GetParaValue("WorkNumSetup");

            PE.WorkNum.clsWorkNumPackages WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();

            for (int i = 0; i < this.m_LX.Parts.Table.Rows.Count; i++)
            {
                PE.Parts.clsParts Parts = this.m_LX.Parts;

                string PartsName = Parts.GetOtherParaValue(i, "Name");
                string Place = Parts.GetOtherParaValue(i, "Place");
                // The name suffix works the same way as in the 栏板 generator.
                if (Place != "") PartsName = PartsName + "(" + Place + ")";

                int PartsNum = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "Num"));
                if (PartsNum == 0) PartsNum = 1;

                //读取数据
                int B1 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "B1"));
                int B2 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "B2"));
                // The three lengths L0, L1 and L2 are always summed below, so any one of them may
                // be 0.
                int L0 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "L0"));
                int L1 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "L1"));
                int L2 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "L2"));
                int H1 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "H1"));
                int H2 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "H2"));
                int H3 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "H3"));
                int B3 = Project.clsPub.ToInt(Parts.GetOtherParaValue(i, "B3"));
                //mm-->m
                double B1_m = B1 / 1000.0d;
                double B2_m = B2 / 1000.0d;
                double B3_m = B3 / 1000.0d;
                double H1_m = H1 / 1000.0d;
                double H2_m = H2 / 1000.0d;
                double H3_m = H3 / 1000.0d;
                double L0_m = L0 / 1000.0d;
                double L1_m = L1 / 1000.0d;
                // As in the 栏板 generator, these metre values are written into the expressions in
                // their default string form.
                double L2_m = L2 / 1000.0d;

                PE.WorkNum.clsWorkNumPackage WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
                WorkNumPackage.AddMatePackage(WorkNumSetup);
                WorkNumPackage.PartsName = PartsName;
                WorkNumPackage.PartsNum = PartsNum;

                for (int j = 0; j < WorkNumPackage.MateCount; j++)
                {
                    if (WorkNumPackage.GetMatePackage(j).Code == "HNT")
                    {
                        WorkNumPackage.GetMatePackage(j).Name = this.m_LX.ConcreteTab + WorkNumPackage.GetMatePackage(j).Name; 
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // The first term is B2 times the total length A.
                        double A = L0_m + L1_m + L2_m;
                        Wffs.Wffs = B2_m + "*" + A;
                        // A is then widened by 2*B2 and narrowed by 2*B3. For example,
                        // L0+L1+L2=3000, B2=B3=100 and H2=200 give "0.1*3+3*0.2".
                        A=A + B2_m * 2 - 2 * B3_m;
                        // The second term is appended with "+" to the same string, so both terms
                        // end up in one Wffs entry.
                        Wffs.Wffs = Wffs.Wffs + "+" + A + "*" + H2_m;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    else if (WorkNumPackage.GetMatePackage(j).Code == "MB")
                    {
                        PE.WorkNum.clsWffs Wffs = new PE.WorkNum.clsWffs();
                        // Formwork uses the same B2 by total-length term as the first concrete
                        // term, without the H2 part.
                        double v = L0_m + L1_m + L2_m;
                        Wffs.Wffs = B2_m + "*" + v;
                        WorkNumPackage.GetMatePackage(j).AddWffs(Wffs);
                    }
                    //工程量计算处理
                    else
                    {
                        // Codes other than HNT and MB are computed by the shared calculator from
                        // this package and index.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(WorkNumPackage,j);
                    }
                }
                // As in every generator, the package is added after all its entries are processed,
                // in row order.
                WorkNumPackages.Add(WorkNumPackage);
            }

            return WorkNumPackages;
        }
    }
}
