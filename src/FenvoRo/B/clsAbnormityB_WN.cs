/*
 * Builds quantity-takeoff packages for a single irregular slab part. The constructor loads the
 * part's stored parameters and caches its name, H and BH_B values. GetWorkNumPackages then picks
 * one of four builders by the part's shape name. Each builder copies the dimensions into a
 * shape-specific single-member object, fills every quantity parameter from that object, and
 * attaches a formula string to each material: volume for HNT, formwork for MB, and an optional
 * formwork formula for MBCG. Any other material code goes to a shared calculator. Each builder
 * returns a collection that holds exactly one package.
 */
namespace FenvoRo.B
{
    //这是每种单构件的构形类
    //M_ 开头的针对构形库里的编辑框来的，A_开头针对其中常数变量来的，然后是构件自己的变量
    public class clsAbnormityB_WN
    {
        /// <summary>
        /// Work context that supplies the save path used to load the part and the floor-height
        /// lookup used by every builder.
        /// </summary>
        PE.Work.clsWork m_work;
        /// <summary>
        /// Name given by the caller. It becomes the package's PartsName and the name attached to
        /// every formula. It is separate from m_parts.Name, which is what the shape dispatch
        /// compares.
        /// </summary>
        string m_name;
        /// <summary>
        /// Count parsed from the part's Num parameter when this object is built.
        /// </summary>
        int m_num;
        /// <summary>
        /// Parsed H parameter, copied unchanged into M_H of whichever single-member object a
        /// builder creates.
        /// </summary>
        int m_H;
        /// <summary>
        /// Raw BH_B parameter text, kept as a string because it is only prepended to HNT material
        /// names.
        /// </summary>
        string m_BH;
        /// <summary>
        /// Loaded part that every parameter read and the shape dispatch go through.
        /// </summary>
        PE.Parts.clsParts m_parts;
        /// <summary>
        /// Id passed to the constructor, also used to load the part.
        /// </summary>
        int m_ID = 0;

        /// <summary>
        /// p_work is dereferenced for SavePath, so it must be non-null. The part is created from
        /// the icon kind, save path and id before any parameter is read from it.
        /// </summary>
        public clsAbnormityB_WN(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            m_name = p_name;

            m_ID = p_ZID;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            // The part gets the work reference here, before the GetParaValue reads that follow.
            m_parts.Work = m_work;
            m_num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            m_H = Project.clsPub.ToInt(m_parts.GetParaValue("H"));

            m_BH = m_parts.GetParaValue("BH_B");
        }

        /// <summary>
        /// 获取所有的数值整合包对象
        /// 一个非标板类型是单个独立板件，相同构形的独立板件可能对应多个跨
        /// 所以这里的数值整合包可能存在跨在这个构件内分布，比如 这个板的 A 跟 B都是现浇，但是B属于第二跨，A属于第三跨，这个板只用计算一次，另一个通过数量内分的方式来处理
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
        {
            // Dispatch uses exact string equality on the part's own name. Both numbered variants
            // of the triangle and trapezoid shapes share one builder.
            if (m_parts.Name == "三角形板1" || m_parts.Name == "三角形板2")
            {
                return GetWorkNumPackages_trigona();
            }
            if (m_parts.Name == "梯形板1" || m_parts.Name == "梯形板2")
            {
                return GetWorkNumPackages_echelo();
            }
            if (m_parts.Name == "L形板")
            {
                return GetWorkNumPackages_L();
            }
            if (m_parts.Name == "T形板")
            {
                return GetWorkNumPackages_T();
            }



            // A shape name not matched above yields an empty collection, so the part contributes
            // no quantities at all.
            return new PE.WorkNum.clsWorkNumPackages();
        }

        /// <summary>
        /// Triangle-shaped builder. It uses X1–X4, Y1–Y2 and the combined X and Y dimensions.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_trigona()
        {
            // The outer collection is what callers receive. Only the single package built below is
            // ever added to it.
            PE.WorkNum.clsWorkNumPackages workNumPackagess = new PE.WorkNum.clsWorkNumPackages();
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();

            // The WorkNumSetup text decides which material packages this package holds. MateCount
            // and the material loop below depend on it.
            string workNumSetup = m_parts.GetParaValue("WorkNumSetup");
            workNumPackage.AddMatePackage(workNumSetup);
            workNumPackage.PartsName = m_name;
            // Num is read again here rather than taken from m_num. The same value goes to both
            // PartsNum and WorkNumPara.PartsNum.
            int num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            workNumPackage.PartsNum = num;

            #region 单构件对象
            clsSingleB_trigona single = new clsSingleB_trigona();
            // The numbered dimensions go straight through ToInt. X and Y, by contrast, pass
            // through CalExpression before ToInt.
            single.M_X1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X1"));
            single.M_X2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X2"));
            single.M_X3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X3"));
            single.M_X4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X4"));
            single.M_X = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X")));
            single.M_Y1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y1"));
            single.M_Y2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y2"));
            single.M_Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y")));
            single.M_H = m_H;
            // The floor height looked up from the work by the part's floor code is only the
            // default value.
            single.M_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode()); //层高
            int k_Hc = Project.clsPub.ToInt(m_parts.GetParaValue("Hc"));//层高参数
            // A positive Hc parameter overrides the floor height. For example, a floor height of
            // 3000 with Hc "2800" gives M_Hc = 2800. An Hc that converts to 0 or less keeps the
            // value of 3000.
            if (k_Hc > 0) //如果参数内包含了层高，则用参数内的层高先算
            {
                single.M_Hc = k_Hc;//层高
            }

            // BKind stays a raw string and is handed to the single object as is.
            single.M_BKind = m_parts.GetParaValue("BKind");
            #endregion

            // The parameter set is created from the shape name, so the codes it contains depend on
            // which shape this is.
            workNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_parts.Name);
            workNumPackage.WorkNumPara.PartsNum = num;//数量
            for (int i = 0; i < workNumPackage.WorkNumPara.Count; i++)//把单构件对象值 给每一个参数都赋上值
            {
                // Each parameter gets one value appended, which the single object computes for
                // that parameter's code.
                workNumPackage.WorkNumPara[i].AddValue(single.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
            }

            // Each material is handled once, by its Code. Every code other than HNT, MB and MBCG
            // falls through to the shared calculator.
            for (int i = 0; i < workNumPackage.MateCount; i++)//达到有几个材料，就需要计算几次，不一定都是HNT0跟MB0，还可能又钢筋网
            {
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    // The material's own name is changed in place. For example, BH_B "B1" and name
                    // "C30" give "B1C30". Only HNT materials get this prefix.
                    workNumPackage.GetMatePackage(i).Name = m_BH + workNumPackage.GetMatePackage(i).Name;//在砼量这个材料下面的材料名前面加上编号
                    // The volume formula comes back as a string built from the dimensions set
                    // above, and it is stored under m_name.
                    string wffs = single.GetWffs_V();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB")
                {
                    // MB materials receive the formwork formula from the same single object, also
                    // under m_name.
                    string wffs = single.GetWffs_M();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    // The MBCG formula depends on the material's CaleKind. An empty result means
                    // no formula is attached, so that material is left with none.
                    string wffs = single.GetWffs_M_Superhigh(workNumPackage.GetMatePackage(i).CaleKind);//公式化，用字符串的方式拼接
                    if (wffs != "")
                    {
                        string name = m_name;//这个名字就是单个构件的构形名字
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                        workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                    }

                }
                else
                {
                    // The shared calculator receives the whole package and the material index
                    // rather than a single material.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i); //除了混凝土和模板以外的材料计算放到这
                }

            }

            // Exactly one package is added, so the returned collection has a count of one.
            workNumPackagess.Add(workNumPackage);

            return workNumPackagess;

        }

        /// <summary>
        /// Trapezoid-shaped builder. It follows the same steps as the triangle builder but adds Y3,
        /// Y4 and an X_Up dimension.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_echelo()
        {
            PE.WorkNum.clsWorkNumPackages workNumPackagess = new PE.WorkNum.clsWorkNumPackages();
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();

            string workNumSetup = m_parts.GetParaValue("WorkNumSetup");
            workNumPackage.AddMatePackage(workNumSetup);
            workNumPackage.PartsName = m_name;
            int num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            workNumPackage.PartsNum = num;

            #region 单构件对象
            clsSingleB_echelo single = new clsSingleB_echelo();
            single.M_X1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X1"));
            single.M_X2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X2"));
            single.M_X3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X3"));
            single.M_X4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("X4"));
            single.M_X = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X")));
            // X_Up, X and Y are evaluated with CalExpression before ToInt. The numbered X and Y
            // values are plain conversions.
            single.M_X_Up = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X_Up")));
            single.M_Y1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y1"));
            single.M_Y2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y2"));
            single.M_Y3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y3"));
            single.M_Y4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("Y4"));
            single.M_Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y")));
            single.M_H = m_H;
            // Same floor-height rule as the other builders: a positive Hc parameter replaces this
            // looked-up value.
            single.M_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode()); //层高
            int k_Hc = Project.clsPub.ToInt(m_parts.GetParaValue("Hc"));//层高参数
            if (k_Hc > 0) //如果参数内包含了层高，则用参数内的层高先算
            {
                single.M_Hc = k_Hc;//层高
            }

            single.M_BKind = m_parts.GetParaValue("BKind");
            #endregion

            // The parameter set comes from the trapezoid shape name, so its codes must be ones
            // clsSingleB_echelo can answer.
            workNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_parts.Name);
            workNumPackage.WorkNumPara.PartsNum = num;//数量
            for (int i = 0; i < workNumPackage.WorkNumPara.Count; i++)//把单构件对象值 给每一个参数都赋上值
            {
                workNumPackage.WorkNumPara[i].AddValue(single.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
            }

            for (int i = 0; i < workNumPackage.MateCount; i++)//达到有几个材料，就需要计算几次，不一定都是HNT0跟MB0，还可能又钢筋网
            {
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    // The HNT name prefix is applied to the material object itself each time this
                    // runs.
                    workNumPackage.GetMatePackage(i).Name = m_BH + workNumPackage.GetMatePackage(i).Name;//在砼量这个材料下面的材料名前面加上编号
                    string wffs = single.GetWffs_V();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB")
                {
                    string wffs = single.GetWffs_M();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    // MBCG gets a formula only when the trapezoid object returns non-empty text
                    // for the material's CaleKind.
                    string wffs = single.GetWffs_M_Superhigh(workNumPackage.GetMatePackage(i).CaleKind);//公式化，用字符串的方式拼接
                    if (wffs != "")
                    {
                        string name = m_name;//这个名字就是单个构件的构形名字
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                        workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                    }

                }
                else
                {
                    // Materials other than concrete and formwork are calculated by the shared
                    // routine from the package's data.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i); //除了混凝土和模板以外的材料计算放到这
                }

            }

            // As in the other builders, the returned collection wraps one package.
            workNumPackagess.Add(workNumPackage);

            return workNumPackagess;

        }

        /// <summary>
        /// L-shaped builder. Edge dimensions A1–A6 and B1–B6 are converted directly, while X1, X2,
        /// Y1 and Y2 go through CalExpression.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_L()
        {
            PE.WorkNum.clsWorkNumPackages workNumPackagess = new PE.WorkNum.clsWorkNumPackages();
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();

            string workNumSetup = m_parts.GetParaValue("WorkNumSetup");
            workNumPackage.AddMatePackage(workNumSetup);
            workNumPackage.PartsName = m_name;
            int num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            workNumPackage.PartsNum = num;

            #region 单构件对象

            clsSingleB_L single = new clsSingleB_L();
            // The A and B edge values are plain ToInt conversions of the icon parameters.
            single.M_A1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A1"));
            single.M_A2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A2"));
            single.M_A3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A3"));
            single.M_A4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A4"));
            single.M_A5 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A5"));
            single.M_A6 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A6"));

            single.M_B1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B1"));
            single.M_B2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B2"));
            single.M_B3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B3"));
            single.M_B4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B4"));
            single.M_B5 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B5"));
            single.M_B6 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B6"));

            // In this shape the numbered X and Y values are the evaluated ones, unlike the
            // triangle and trapezoid builders, where only unnumbered X, Y and X_Up are evaluated.
            single.M_X1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X1")));
            single.M_X2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X2")));

            single.M_Y1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y1")));
            single.M_Y2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y2")));

            single.M_H = m_H;
            single.M_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode()); //层高
            int k_Hc = Project.clsPub.ToInt(m_parts.GetParaValue("Hc"));//层高参数
            if (k_Hc > 0) //如果参数内包含了层高，则用参数内的层高先算
            {
                single.M_Hc = k_Hc;//层高
            }
            // BKind is read last, after the floor height has been settled.
            single.M_BKind = m_parts.GetParaValue("BKind");
            #endregion

            // The parameter codes for the L shape are created from m_parts.Name, which the
            // dispatch guarantees is "L形板" here.
            workNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_parts.Name);
            workNumPackage.WorkNumPara.PartsNum = num;//数量
            for (int i = 0; i < workNumPackage.WorkNumPara.Count; i++)//把单构件对象值 给每一个参数都赋上值
            {
                workNumPackage.WorkNumPara[i].AddValue(single.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
            }

            for (int i = 0; i < workNumPackage.MateCount; i++)//达到有几个材料，就需要计算几次，不一定都是HNT0跟MB0，还可能又钢筋网
            {
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    // BH_B is prepended here as well, so HNT names carry the part's code.
                    workNumPackage.GetMatePackage(i).Name = m_BH + workNumPackage.GetMatePackage(i).Name;//在砼量这个材料下面的材料名前面加上编号
                    string wffs = single.GetWffs_V();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB")
                {
                    string wffs = single.GetWffs_M();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    // When the L-shaped object returns empty text, the MBCG material is left
                    // without a formula.
                    string wffs = single.GetWffs_M_Superhigh(workNumPackage.GetMatePackage(i).CaleKind);//公式化，用字符串的方式拼接
                    if (wffs != "")
                    {
                        string name = m_name;//这个名字就是单个构件的构形名字
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                        workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                    }

                }
                else
                {
                    // Every remaining material code is delegated by index.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i); //除了混凝土和模板以外的材料计算放到这
                }

            }

            // A single package is wrapped and returned.
            workNumPackagess.Add(workNumPackage);

            return workNumPackagess;

        }

        /// <summary>
        /// T-shaped builder. It uses A1–A8 and B1–B6 converted directly, and X1–X3, Y1 and Y2
        /// evaluated through CalExpression.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_T()
        {
            PE.WorkNum.clsWorkNumPackages workNumPackagess = new PE.WorkNum.clsWorkNumPackages();
            PE.WorkNum.clsWorkNumPackage workNumPackage = new PE.WorkNum.clsWorkNumPackage();

            string workNumSetup = m_parts.GetParaValue("WorkNumSetup");
            workNumPackage.AddMatePackage(workNumSetup);
            workNumPackage.PartsName = m_name;
            int num = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
            workNumPackage.PartsNum = num;

            #region 单构件对象
            clsSingleB_T single = new clsSingleB_T();
            // The T shape has eight A edges, two more than the L shape, but the same six B edges.
            single.M_A1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A1"));
            single.M_A2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A2"));
            single.M_A3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A3"));
            single.M_A4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A4"));
            single.M_A5 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A5"));
            single.M_A6 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A6"));
            single.M_A7 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A7"));
            single.M_A8 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("A8"));

            single.M_B1 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B1"));
            single.M_B2 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B2"));
            single.M_B3 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B3"));
            single.M_B4 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B4"));
            single.M_B5 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B5"));
            single.M_B6 = Project.clsPub.ToInt(m_parts.GetIcoParaValue("B6"));

            // Three X values and two Y values are evaluated with CalExpression before conversion.
            single.M_X1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X1")));
            single.M_X2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X2")));
            single.M_X3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("X3")));
            single.M_Y1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y1")));
            single.M_Y2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("Y2")));
            single.M_H = m_H;
            // The floor height by floor code is used unless the Hc parameter converts to a
            // positive number.
            single.M_Hc = m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode()); //层高
            int k_Hc = Project.clsPub.ToInt(m_parts.GetParaValue("Hc"));//层高参数
            if (k_Hc > 0) //如果参数内包含了层高，则用参数内的层高先算
            {
                single.M_Hc = k_Hc;//层高
            }
            single.M_BKind = m_parts.GetParaValue("BKind");
            #endregion

            // The parameter set comes from the T shape name, and every code in it is filled from
            // clsSingleB_T.
            workNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_parts.Name);
            workNumPackage.WorkNumPara.PartsNum = num;//数量
            for (int i = 0; i < workNumPackage.WorkNumPara.Count; i++)//把单构件对象值 给每一个参数都赋上值
            {
                workNumPackage.WorkNumPara[i].AddValue(single.GetWorkNumParaValue(workNumPackage.WorkNumPara[i].Code));
            }

            for (int i = 0; i < workNumPackage.MateCount; i++)//达到有几个材料，就需要计算几次，不一定都是HNT0跟MB0，还可能又钢筋网
            {
                if (workNumPackage.GetMatePackage(i).Code == "HNT")
                {
                    // Prepends BH_B to the concrete material's name, as in the other builders.
                    workNumPackage.GetMatePackage(i).Name = m_BH + workNumPackage.GetMatePackage(i).Name;//在砼量这个材料下面的材料名前面加上编号
                    string wffs = single.GetWffs_V();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MB")
                {
                    string wffs = single.GetWffs_M();//公式化，用字符串的方式拼接
                    string name = m_name;//这个名字就是单个构件的构形名字
                    PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                    workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                }
                else if (workNumPackage.GetMatePackage(i).Code == "MBCG")
                {
                    // The optional MBCG formula depends on CaleKind and is skipped when it is
                    // empty.
                    string wffs = single.GetWffs_M_Superhigh(workNumPackage.GetMatePackage(i).CaleKind);//公式化，用字符串的方式拼接
                    if (wffs != "")
                    {
                        string name = m_name;//这个名字就是单个构件的构形名字
                        PE.WorkNum.clsWffs mWffs = new PE.WorkNum.clsWffs(wffs, name);
                        workNumPackage.GetMatePackage(i).AddWffs(mWffs);
                    }

                }
                else
                {
                    // Materials that are not HNT, MB or MBCG are handed to the shared calculator
                    // with this package and index.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(workNumPackage, i); //除了混凝土和模板以外的材料计算放到这
                }

            }

            // One package is added, so the returned collection holds exactly one entry.
            workNumPackagess.Add(workNumPackage);

            return workNumPackagess;

        }
    }
}
