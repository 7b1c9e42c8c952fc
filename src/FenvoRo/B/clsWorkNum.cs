/*
 * Builds quantity-calculation package collections for the slab part held in m_B, choosing one of
 * six builders by the exact part name. Each builder walks the part's table row by row and turns
 * every row it keeps into one package, whose count is m_B.Num times the row's Num. Material
 * entries in a package are filled by code: HNT and MB get formula strings, MBCG gets one only when
 * its height rule yields text, and any other code goes to Project.clsCaleWorkNum.CaleOtherWorkNum.
 * Most builders load the row into a shape model that produces the formula text and parameter
 * values, while the two-slope roof builder computes its formulas inline from slope factors. The
 * part, its count, floor heights and the concrete label are all read through m_B, which the
 * constructor stores and every method uses.
 */
using System;


namespace FenvoRo.B
{
    /// <summary>
    /// Holds no state besides m_B, so each call re-reads the part and rebuilds a fresh collection;
    /// results from earlier calls are never reused.
    /// </summary>
    public class clsWorkNum
    {
        /// <summary>
        /// Source of Parts, Num, Work and ConcreteTab for every builder; it is only read here,
        /// never replaced after construction.
        /// </summary>
        private clsB m_B;
        /// <summary>
        /// Keeps the reference as given, so later changes to that object's part table or count show
        /// up in the next GetWorkNumPackages call.
        /// </summary>
        public clsWorkNum(clsB p_B)
        {
            m_B = p_B;
        }

        /// <summary>
        /// 获得楼板工程量计算包集合
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // Names are compared exactly, one after another, and the first match wins; a name with
            // extra spaces or different brackets matches none of them.
            if (m_B.Parts.Name == "整体楼板(单板分割法计算)")
                return GetWorkNumPackages_Table();

            if (m_B.Parts.Name == "整体楼板(弓形板)")
                return GetWorkNumPackages_HalfCircle();

            if (m_B.Parts.Name == "整体楼板(扇形板)")
                return GetWorkNumPackages_Arc();

            if (m_B.Parts.Name == "坡屋面板(三角形板)")
                return GetWorkNumPackages_Trigon();

            if (m_B.Parts.Name == "坡屋面板(梯形板)")
                return GetWorkNumPackages_Echelon();

            if (m_B.Parts.Name == "坡屋面板(两面坡样式2)")
                return GetWorkNumPackages_Slope2();

            // An unrecognised part name yields an empty collection rather than null, so callers
            // can iterate the result without a check.
            return new PE.WorkNum.clsWorkNumPackages();
        }

        /// <summary>
        /// 整体楼板(单板分割法计算)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Table()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            // All reads below go through this alias: part-level values come from GetParaValue and
            // per-row values from GetOtherParaValue with the row index.
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            int parts_H = Project.clsPub.ToInt(parts.GetParaValue("H"));

            // This part-level setting goes to AddMatePackage on every package, deciding which
            // material entries the package holds; the row-level WorkNumSetup read later only
            // decides whether the row is skipped and feeds the formula text.
            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置

            // One package per table row; a table with no rows returns an empty collection.
            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 单梯板尺寸数据
                // Row values are loaded into this model, whose GetWffs_* and GetWorkNumParaValue
                // methods turn them into formula strings and parameter values.
                clsCakeB_WN tableSize = new clsCakeB_WN();
                tableSize.A1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A1"));
                tableSize.A2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A2"));
                tableSize.A3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A3"));
                tableSize.A4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A4"));
                tableSize.B1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B1"));
                tableSize.B2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B2"));
                tableSize.B3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B3"));
                tableSize.B4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B4"));
                tableSize.H = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "H"));
                // A row thickness of 0, including text that ToInt turns into 0, falls back to the
                // part-level H read before the loop, so a row only needs H when it differs from
                // the whole part.
                if (tableSize.H == 0)   //板厚
                    tableSize.H = parts_H;

                // X and Y pass through CalExpression before ToInt, unlike A1 to B4 and H which go
                // straight to ToInt; both also drive the skip test below.
                tableSize.X = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "A")));
                tableSize.Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "B")));
                #endregion

                #region 模板及混凝土材质规格
                // The T_ values are stored on the model so its formula methods can use them; they
                // are taken as read, with no check.
                tableSize.T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                tableSize.T_Template = parts.GetOtherParaValue(i, "T_Template");

                // These override the material package's DE only when non-empty, so a blank row
                // cell keeps whatever AddMatePackage put there.
                string DE_Concrete = parts.GetOtherParaValue(i, "DE_Concrete"); //混凝土规格
                string DE_Template = parts.GetOtherParaValue(i, "DE_Template"); //模板规格

                // A positive row Hc is used as is; 0 or a negative value falls back to the floor
                // height that m_B.Work gives for the part's floor code.
                int tableHc = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Hc"));     //构件楼层高(支模高)
                if (tableHc > 0)
                {
                    tableSize.Hc = tableHc;
                }
                else
                {
                    tableSize.Hc = m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
                }
                #endregion


                
                // A setting of "0", or a row whose X and Y both come out 0, skips the row: nothing
                // is added to the collection, so the result can hold fewer packages than the table
                // has rows.
                string table_tableSetup = parts.GetOtherParaValue(i, "WorkNumSetup");

                //如果计算方式为不计算，则进入下一个循环
                if (table_tableSetup == "0" || (tableSize.X == 0 && tableSize.Y == 0))
                    continue;


                // The row setting is stored on the model as well as passed to GetWffs_V below, so
                // both the parameter values and the concrete formula see it.
                tableSize.Kind_Cale = table_tableSetup;

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;

                // The parameter list is built from the part name, and each entry asks the model
                // for its value by its own Code; entries the model does not know get whatever
                // GetWorkNumParaValue returns for an unknown code.
                for (int j = 0; j < package.WorkNumPara.Count; j++)
                {
                    //工程量参数赋值
                    package.WorkNumPara[j].AddValue(tableSize.GetWorkNumParaValue(package.WorkNumPara[j].Code));
                }

                #region 计算结果统计
                // This area entry is appended after the fill loop, so it takes its value from
                // GetSz directly instead of from GetWorkNumParaValue.
                PE.WorkNum.clsWorkNumParaUnit workNumUnit = new PE.WorkNum.clsWorkNumParaUnit();
                // The code carries the thickness so areas of different thicknesses stay apart:
                // with H = 120 the code is "Sz_120" and the name ends in "120)".
                workNumUnit.Code = "Sz_" + tableSize.H.ToString();
                workNumUnit.Name = "轴包面积(板厚" + tableSize.H.ToString() + ")";
                workNumUnit.Kind = 1;
                workNumUnit.Part = "板";
                workNumUnit.Unit = "平方";
                workNumUnit.Value = tableSize.GetSz();
                package.WorkNumPara.Add(workNumUnit);
                #endregion

                // Each material package is handled by its Code; the branches are exclusive, so a
                // package gets at most one formula here.
                for (int j = 0; j < package.MateCount; j++)
                {
                    // For concrete, the name is prefixed with m_B.ConcreteTab and suffixed with
                    // the thickness, so packages of different thickness get distinct names.
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝材料计算
                    {
                        if (DE_Concrete != "")
                            package.GetMatePackage(j).DE = DE_Concrete;
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name + " 板厚" + tableSize.H.ToString();
                        // The row setting chooses how the model builds the concrete formula, so
                        // the same dimensions can give different volume text per row setting.
                        string wffs = tableSize.GetWffs_V(table_tableSetup);
                        string memo = "";
                        // Every formula in this file is wrapped with an empty memo; only the
                        // formula text carries the quantity.
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB") //模板材料计算
                    {
                        if (DE_Template != "")
                            package.GetMatePackage(j).DE = DE_Template;
                        // The template formula is built with an empty argument, unlike the
                        // concrete one which receives the row setting.
                        string wffs = tableSize.GetWffs_M("");
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        // CaleKind from the material package is handed to the model's
                        // GetWffs_M_Superhigh; in the two-slope builder the same value is parsed
                        // as a height threshold.
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // An empty result means no entry for this row, so the MBCG package can end
                        // up with no formula.
                        string wffs = tableSize.GetWffs_M_Superhigh(caleKind, "");
                        if (wffs != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        // Codes other than HNT, MB and MBCG are delegated with the package and
                        // index, so that helper works on the same package instance.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Only rows that passed the skip test reach this point.
                packages.Add(package);
            }

            // Packages keep table order, minus skipped rows.
            return packages;
        }


        /// <summary>
        /// 整体楼板(弓形板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_HalfCircle()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            // Same flow as the floor-slab builder, but with the segment-shaped model and without
            // per-row DE overrides or the extra area entry.
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            int parts_H = Project.clsPub.ToInt(parts.GetParaValue("H"));

            // Part-level setting for AddMatePackage; the row-level one read later decides skipping
            // only.
            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置

            // One package per table row, except rows whose setting is "0".
            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 弓形板数据
                // The model's field names differ from the row keys: row A1 to A4 feed model B1 to
                // B4, and row B1 to B4 feed model H1 to H4.
                PE.Model_J.clsB_HalfCircle halfCircle = new PE.Model_J.clsB_HalfCircle();
                //梯形边
                halfCircle.B1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A1"));
                halfCircle.B2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A2"));
                halfCircle.B3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A3"));
                halfCircle.B4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A4"));

                //自梯高
                halfCircle.H1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B1"));
                // Plain ToInt, so these cells must hold numbers; text that ToInt cannot read
                // becomes whatever ToInt returns for it.
                halfCircle.H2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B2"));
                halfCircle.H3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B3"));
                halfCircle.H4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B4"));
                // Row H becomes the model's BH, while the model's own H is taken from row Y1
                // below.
                halfCircle.BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "H"));

                // A row thickness of 0 falls back to the part-level H.
                if (halfCircle.BH == 0)
                    halfCircle.BH = parts_H;

                //轴心位置距离内边
                halfCircle.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "X")));
                // X, Y1 and Y2 pass through CalExpression before ToInt, so only these three cells
                // go through it in this builder.
                halfCircle.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "Y1")));
                halfCircle.OutY = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "Y2")));
                #endregion

                // A positive row Hc wins; otherwise the floor height for the part's floor code is
                // used.
                int halfCircle_Hc = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Hc"));
                if (halfCircle_Hc > 0)
                {
                    halfCircle.Hc = halfCircle_Hc;
                }
                else
                {
                    halfCircle.Hc = m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
                }

                // Only a setting of exactly "0" skips the row; unlike the floor-slab builder, zero
                // dimensions do not.
                string halfCircle_Setup = parts.GetOtherParaValue(i, "WorkNumSetup");

                //如果计算方式为不计算，则进入下一个循环
                if (halfCircle_Setup == "0")
                    continue;

                #region 模板及混凝土材质规格
                // T_Concrete and T_Template are set only for rows that were not skipped, just
                // before the formulas are built.
                halfCircle.T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                halfCircle.T_Template = parts.GetOtherParaValue(i, "T_Template");
                #endregion

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;

                // Each parameter entry gets its value from the model by code.
                for (int j = 0; j < package.WorkNumPara.Count; j++)
                {
                    //工程量参数赋值
                    package.WorkNumPara[j].AddValue(halfCircle.GetWorkNumParaValue(package.WorkNumPara[j].Code));
                }

                // Concrete name gets only the ConcreteTab prefix here, with no thickness suffix,
                // and GetWffs_V takes no argument.
                for (int j = 0; j < package.MateCount; j++)
                {
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝土
                    {
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name;
                        // The model's formula uses the dimensions and T_Concrete loaded above.
                        string wffs = halfCircle.GetWffs_V();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB")
                    {
                        string wffs = halfCircle.GetWffs_M();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // As in the other builders, an empty string adds nothing.
                        string wffs = halfCircle.GetWffs_M_Superhigh(caleKind);
                        if (wffs != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        // Other material codes are left to the shared helper.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Package is kept only for rows not skipped above.
                packages.Add(package);
            }



            // Table order is kept, minus skipped rows.
            return packages;
        }


        /// <summary>
        /// 整体楼板(扇形板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Arc()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            int parts_H = Project.clsPub.ToInt(parts.GetParaValue("H"));

            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置

            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 扇形板数据
                // Sector-shaped model; the row keys map as in the segment builder, plus a radius
                // and an outer X.
                PE.Model_J.clsB_Arc arc = new PE.Model_J.clsB_Arc();
                //梯形边
                arc.B1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A1"));
                // Row A2 to A4 feed model B2 to B4, shifted in name as for the segment model.
                arc.B2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A2"));
                arc.B3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A3"));
                arc.B4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A4"));

                //自梯高
                arc.H1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B1"));
                // Row B2 to B4 feed model H2 to H4.
                arc.H2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B2"));
                arc.H3 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B3"));
                arc.H4 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B4"));
                arc.BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "H"));

                if (arc.BH == 0)
                    arc.BH = parts_H;

                //轴心位置距离内边
                arc.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "X1")));
                arc.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "Y1")));
                // R goes straight to ToInt, while X1, Y1, X2 and Y2 pass through CalExpression
                // first.
                arc.R = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "R"));
                // OutX and OutY come from X2 and Y2, the second pair after the L and H read from
                // X1 and Y1.
                arc.OutX = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "X2")));
                arc.OutY = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "Y2")));
                #endregion

                // A positive row Hc wins; 0 or negative uses the floor height.
                int arc_Hc = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Hc"));
                if (arc_Hc > 0)
                {
                    arc.Hc = arc_Hc;
                }
                else
                {
                    arc.Hc = m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
                }


                // Exactly "0" skips the row; any other text, including empty, keeps it.
                string arc_Setup = parts.GetOtherParaValue(i, "WorkNumSetup");

                //如果计算方式为不计算，则进入下一个循环
                if (arc_Setup == "0")
                    continue;

                #region 模板及混凝土材质规格
                // Texts stored for the model's formula methods.
                arc.T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                arc.T_Template = parts.GetOtherParaValue(i, "T_Template");
                #endregion

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;

                // Parameter values are taken from the sector model by code.
                for (int j = 0; j < package.WorkNumPara.Count; j++)
                {
                    //工程量参数赋值
                    package.WorkNumPara[j].AddValue(arc.GetWorkNumParaValue(package.WorkNumPara[j].Code));
                }

                // Same dispatch by material code as in the other shape builders.
                for (int j = 0; j < package.MateCount; j++)
                {
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝土
                    {
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name;
                        // The sector model builds the concrete formula from its own fields, with
                        // no extra argument.
                        string wffs = arc.GetWffs_V();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB")
                    {
                        string wffs = arc.GetWffs_M();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // An empty string from the model adds no MBCG entry.
                        string wffs = arc.GetWffs_M_Superhigh(caleKind);
                        if (wffs != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Package is kept only for rows not skipped above.
                packages.Add(package);
            }

            // Table order is kept, minus skipped rows.
            return packages;
        }


        /// <summary>
        /// 坡屋面板(三角形板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Trigon()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            int parts_H = Project.clsPub.ToInt(parts.GetParaValue("H"));

            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置

            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 三角板形板数据
                // Triangular roof model; here the row key BH, not H, holds the thickness, because
                // H is a dimension taken through CalExpression.
                PE.Model_J.clsB_Trigon trigon = new PE.Model_J.clsB_Trigon();
                trigon.A1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A1"));
                trigon.A2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A2"));
                // A, B and H pass through CalExpression before ToInt; A1, A2 and BH are plain
                // ToInt.
                trigon.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "A")));
                trigon.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "B")));
                trigon.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "H")));
                // BH is plain ToInt; a blank or non-numeric cell leads to the fallback below if it
                // comes out 0.
                trigon.BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "BH"));

                // A thickness of 0 falls back to the part-level H.
                if (trigon.BH == 0)
                    trigon.BH = parts_H;
                #endregion

                // A positive row Hc wins; otherwise the floor height for the part's floor code is
                // used.
                int trigon_Hc = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Hc"));
                if (trigon_Hc > 0)
                {
                    trigon.Hc = trigon_Hc;
                }
                else
                {
                    trigon.Hc = m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
                }

                // Exactly "0" skips the row.
                string trigon_Setup = parts.GetOtherParaValue(i, "WorkNumSetup");

                //如果计算方式为不计算，则进入下一个循环
                if (trigon_Setup == "0")
                    continue;

                #region 模板及混凝土材质规格
                // Texts stored for the model's formula methods.
                trigon.T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                trigon.T_Template = parts.GetOtherParaValue(i, "T_Template");
                #endregion

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;

                // Each parameter entry is filled from the triangle model by its code.
                for (int j = 0; j < package.WorkNumPara.Count; j++)
                {
                    //工程量参数赋值
                    package.WorkNumPara[j].AddValue(trigon.GetWorkNumParaValue(package.WorkNumPara[j].Code));
                }

                // Same material dispatch as the other shape builders.
                for (int j = 0; j < package.MateCount; j++)
                {
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝土
                    {
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name;
                        // Concrete volume text comes entirely from the triangle model.
                        string wffs = trigon.GetWffs_V();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB")
                    {
                        string wffs = trigon.GetWffs_M();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // The MBCG entry is added only when the model returns non-empty text.
                        string wffs = trigon.GetWffs_M_Superhigh(caleKind);
                        if (wffs != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Package is kept only for rows not skipped above.
                packages.Add(package);
            }

            // Table order is kept, minus skipped rows.
            return packages;
        }

        /// <summary>
        /// 坡屋面板(两面坡样式2)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Slope2()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            // Unlike the other builders, this one uses no shape model and no row-level skip: every
            // row becomes a package, all values are doubles divided by 1000 (a stored 120 becomes
            // 0.12), and the formula strings are assembled here. The parameter list gets only
            // PartsNum, with no values filled from a model.
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            double parts_H = Project.clsPub.ToDouble(parts.GetParaValue("H")) / 1000;

            // Part-level setting for AddMatePackage; no row-level setting is read in this builder.
            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置

            // Every row yields a package, since nothing here skips a row.
            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 两面坡数据

                // The thicknesses A1 to A4 pair with the two horizontal runs below: A1 and A4
                // extend the runs in the slope factors, while A2 and A3 are taken off them in the
                // slope lengths.
                double m_A1 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "A1")) / 1000;       //左侧上口厚度
                double m_A2 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "A2")) / 1000;       //左侧下口厚度
                double m_A3 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "A3")) / 1000;       //右侧上口厚度
                double m_A4 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "A4")) / 1000;       //右侧下口厚度

                double m_L1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "L1"))) / 1000;      //左水平距离(上均分线)
                double m_L2 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "L2"))) / 1000;      //右水平距离(下均分线)

                // B2 and B3 are subtracted from the vertical height B to give the net height m_V
                // below.
                double m_B2 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "B2")) / 1000;       //长边侧厚度
                double m_B3 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "B3")) / 1000;       //短边侧厚度
                // B passes through CalExpression; with B = 3000, B2 = 120 and B3 = 100 the net
                // height m_V becomes 3.0 − 0.12 − 0.1 = 2.78.
                double m_BV = Project.clsPub.ToDouble(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "B"))) / 1000;        //垂直高

                double m_H1 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "H1")) / 1000;       //坡度高度(长边)
                double m_H2 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "H2")) / 1000;       //坡度高度(短边)
                // H3 is divided by each slope tangent below to get horizontal runs from it.
                double m_H3 = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "H3")) / 1000;       //屋脊高度、水平卧梁高度、水平边墩子高度

                // m_V multiplies every concrete and template term, so a zero or negative net
                // height gives zero or negative quantities.
                double m_V = m_BV - m_B2 - m_B3;       //垂直板净高
                // HD is the thickness used in every slope formula below; 0 falls back to the
                // part-level H, already divided by 1000.
                double m_HD = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "HD")) / 1000;  //悬挑高
                if (m_HD == 0)
                {
                    m_HD = parts_H;   //悬挑高
                }

                // Only exactly 0 falls back to the floor height; a negative row Hc is used as is,
                // unlike the shape builders which fall back on anything not above 0.
                double parts_Hc = Project.clsPub.ToDouble(parts.GetOtherParaValue(i, "Hc")) / 1000;     //楼层高
                if (parts_Hc == 0)
                {
                    // The floor height is scaled by 1000 as well, so it matches HD in the height
                    // difference used for MBCG.
                    parts_Hc = Project.clsPub.ToDouble(m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode())) / 1000;     //楼层高(构件高度未设置时)
                }
                #endregion

                #region 斜坡长度系数计算
                // K1, K2 and K3 are the tangent, sine and cosine of the left slope with rise H1
                // over run L1 + A1; with H1 = 3 and L1 + A1 = 4 they are 0.75, 0.6 and 0.8. A run
                // of 0 makes the double division give infinity or NaN instead of throwing, and
                // that text ends up in the formulas.
                double K1 = m_H1 / (m_L1 + m_A1);
                double K2 = m_H1 / Math.Sqrt(m_H1 * m_H1 + (m_L1 + m_A1) * (m_L1 + m_A1));
                double K3 = (m_L1 + m_A1) / Math.Sqrt(m_H1 * m_H1 + (m_L1 + m_A1) * (m_L1 + m_A1));

                // K4, K5 and K6 do the same for the right slope, with rise H2 over run L2 + A4.
                double K4 = m_H2 / (m_L2 + m_A4);
                double K5 = m_H2 / Math.Sqrt(m_H2 * m_H2 + (m_L2 + m_A4) * (m_L2 + m_A4));
                double K6 = (m_L2 + m_A4) / Math.Sqrt(m_H2 * m_H2 + (m_L2 + m_A4) * (m_L2 + m_A4));

                // Sums, for both slopes, the run for height H3 (H3 over the tangent) minus HD over
                // the sine. With both slopes at 3 over 4, H3 = 1.5 and HD = 0.12, each side gives
                // 2 − 0.2 = 1.8, so K_Width = 3.6.
                double K_Width = Math.Round(m_H3 / K1 - m_HD / K2 + m_H3 / K4 - m_HD / K5, 3);
                // Left run from the previous line times the tangent: 1.8 × 0.75 = 1.35 in that
                // example; K_Width and K_Width1 form the triangle used for K_Sz.
                double K_Width1 = Math.Round((m_H3 / K1 - m_HD / K2) * K1, 3);
                // The left horizontal run less A2, divided by the cosine, turns into a length
                // along the slope; K_Length_long does the same on the right with A3 and K6.
                double K_Length = Math.Round((m_L1 - m_A2) / K3, 3);
                double K_Length_long = Math.Round((m_L2 - m_A3) / K6, 3);
                double K_Length1 = Math.Round(K_Length - (m_H3 / K1 - m_HD / K2) / K3, 3);
                double K_Length_short = Math.Round(K_Length_long - (m_H3 / K4 - m_HD / K5) / K6, 3);
                // Half of width times height: 3.6 × 1.35 / 2 = 2.43 in the running example. Every
                // K value is rounded to 3 places before it becomes formula text.
                double K_Sz = Math.Round(K_Width * K_Width1 / 2, 3);
                #endregion

                // Both texts are appended raw at the end of their formulas, so whatever they hold
                // continues the expression.
                string T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                string T_Template = parts.GetOtherParaValue(i, "T_Template");

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;


                // Dispatch on material code, but the formulas are concatenated here from the K
                // values, HD and m_V.
                for (int j = 0; j < package.MateCount; j++)
                {
                    // Only the ConcreteTab prefix is added to the concrete name; no thickness
                    // suffix.
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝材料计算
                    {
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name;
                        // Volume text is (slope length left + slope length right) × HD × m_V +
                        // K_Sz × m_V, then T_Concrete; numbers are written by default
                        // double-to-string conversion, so K_Sz = 2.43 appears as "2.43".
                        string wffs = "(" + K_Length + "+" + K_Length_long + ")*" + m_HD + "*" + m_V + "+" + K_Sz + "*" + m_V + T_Concrete;
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB") //模板材料计算
                    {
                        // Template area text is (shortened left length + shortened right length +
                        // K_Width) × m_V, then T_Template.
                        string wffs = "(" + K_Length1 + "+" + K_Length_short + "+" + K_Width + ")*" + m_V + T_Template;
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        // CaleKind is parsed as a number and used as the height threshold below.
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // Same expression as the template one but without T_Template; it is
                        // evaluated below rather than stored as text.
                        string wffs = "(" + K_Length1 + "+" + K_Length_short + "+" + K_Width + ")*" + m_V;
                        string wffsMemo = "";

                        double v = Project.clsPub.ToDouble(caleKind);
                        // Height difference is floor height minus HD, both in the divided-by-1000
                        // scale; with Hc 4500 and HD 120 it is 4.5 − 0.12 = 4.38.
                        double wgd = (double)(parts_Hc - m_HD);

                        // At or below the threshold wffsMemo stays empty and no MBCG entry is
                        // added.
                        if (wgd > v)
                        {
                            // The excess over the threshold divided by 3 goes to JW; with 4.38 and
                            // a threshold of 3.6 the argument is 0.26.
                            int num = Project.clsPub.JW((wgd - v) / 3);
                            // The entry stores the evaluated number, rounded to 3 places, times
                            // the count, e.g. "9.286*1", instead of the raw expression.
                            double wffsValue = Project.clsPub.ToDouble(Project.clsPub.CalExpression(wffs));
                            wffsValue = Math.Round(wffsValue, 3);
                            wffsMemo = wffsValue.ToString() + "*" + num.ToString();
                        }

                        // No text means no MBCG entry for this row.
                        if (wffsMemo != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffsMemo, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        // Other material codes are delegated to the shared helper with this
                        // package and index.
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Every row reaches here, since this builder skips none.
                packages.Add(package);
            }

            // The collection holds one package per table row, in table order.
            return packages;
        }


        /// <summary>
        /// 坡屋面板(梯形板)
        /// </summary>
        /// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Echelon()
        {
            //初始化工程量计算包集合
            PE.WorkNum.clsWorkNumPackages packages = new PE.WorkNum.clsWorkNumPackages();
            // Trapezoidal roof model; flow matches the triangle builder, with an extra dimension C
            // and a B2 edge value.
            PE.Parts.clsParts parts = this.m_B.Parts;

            //部件参数
            int parts_H = Project.clsPub.ToInt(parts.GetParaValue("H"));

            // Part-level setting for AddMatePackage; the row-level one below decides skipping
            // only.
            string setup = parts.GetParaValue("WorkNumSetup");           //计算设置


            // One package per row, except rows whose setting is "0".
            for (int i = 0; i < parts.Table.Rows.Count; i++)
            {
                //初始化工程量计算包
                PE.WorkNum.clsWorkNumPackage package = new PE.WorkNum.clsWorkNumPackage();
                package.AddMatePackage(setup);

                //单板名称
                string Pname = parts.GetOtherParaValue(i, "Name");
                package.PartsName = Pname;

                //板数量
                int table_num = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Num"));
                package.PartsNum = m_B.Num * table_num;

                #region 梯形板数据
                // Model fields take the row keys of the same name.
                PE.Model_J.clsB_Echelon echelon = new PE.Model_J.clsB_Echelon();
                echelon.A1 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A1"));
                echelon.A2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "A2"));
                echelon.B2 = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "B2"));
                // A, B, C and H pass through CalExpression before ToInt; A1, A2, B2 and BH are
                // plain ToInt.
                echelon.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "A")));
                echelon.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "B")));
                echelon.C = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "C")));
                echelon.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(parts.GetOtherParaValue(i, "H")));
                // BH carries the thickness because H is a dimension here.
                echelon.BH = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "BH"));

                // A thickness of 0 falls back to the part-level H.
                if (echelon.BH == 0)
                    echelon.BH = parts_H;
                #endregion

                // A positive row Hc wins; 0 or negative uses the floor height for the part's floor
                // code.
                int echelon_Hc = Project.clsPub.ToInt(parts.GetOtherParaValue(i, "Hc"));
                if (echelon_Hc > 0)
                {
                    echelon.Hc = echelon_Hc;
                }
                else
                {
                    echelon.Hc = m_B.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
                }

                // Exactly "0" skips the row.
                string echelon_Setup = parts.GetOtherParaValue(i, "WorkNumSetup");

                //如果计算方式为不计算，则进入下一个循环
                if (echelon_Setup == "0")
                    continue;

                #region 模板及混凝土材质规格
                // Texts stored for the model's formula methods, set only on kept rows.
                echelon.T_Concrete = parts.GetOtherParaValue(i, "T_Concrete");
                echelon.T_Template = parts.GetOtherParaValue(i, "T_Template");
                #endregion

                //初始化工程量参数
                package.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_B.Parts.Name);
                package.WorkNumPara.PartsNum = m_B.Num * table_num;


                // Each parameter entry is filled from the trapezoid model by its code.
                for (int j = 0; j < package.WorkNumPara.Count; j++)
                {
                    //工程量参数赋值
                    package.WorkNumPara[j].AddValue(echelon.GetWorkNumParaValue(package.WorkNumPara[j].Code));
                }

                // Same material dispatch as the other shape builders.
                for (int j = 0; j < package.MateCount; j++)
                {
                    if (package.GetMatePackage(j).Code == "HNT") //现浇混凝材料计算
                    {
                        package.GetMatePackage(j).Name = m_B.ConcreteTab + package.GetMatePackage(j).Name;
                        // Concrete volume text comes entirely from the trapezoid model.
                        string wffs = echelon.GetWffs_V();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB") //模板材料计算
                    {
                        string wffs = echelon.GetWffs_M();
                        string memo = "";
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                        package.GetMatePackage(j).AddWffs(mWffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MBCG")
                    {
                        string caleKind = package.GetMatePackage(j).CaleKind;

                        // An empty result adds no MBCG entry.
                        string wffs = echelon.GetWffs_M_Superhigh(caleKind);
                        if (wffs != "")
                        {
                            string memo = "";
                            PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, memo);
                            package.GetMatePackage(j).AddWffs(mWffs);
                        }
                    }
                    else
                    {
                        Project.clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                // Package is kept only for rows not skipped above.
                packages.Add(package);
            }

            // Table order is kept, minus skipped rows.
            return packages;
        }
    }
}
