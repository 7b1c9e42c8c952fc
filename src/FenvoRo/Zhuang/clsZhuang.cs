/*
 * Builds the reinforcing-bar list for one pile-cap part. The constructor loads the part's
 * parameters into fields: cover, two coefficients and the bar class. GetGangJPackages then picks a
 * calculator by the part's Name. Each calculator walks the part's table rows, adds one package per
 * row to the shared m_JPackages collection, and derives lengths from the row's dimensions. It
 * passes the row's bar tag strings to the FillSingleJ* helpers, which parse each tag with clsTag,
 * work out count and shape code, and append clsSingleJ entries to the package. After each helper
 * call the calculator calls FillSingleID with the row's RowID, and GetGangJPackages finishes by
 * applying the bar class to the whole collection.
 */
using System;
using System.Collections;

namespace FenvoRo.Zhuang
{
    /// <summary>
    /// Holds one part's parameters and the package collection that the bar calculators fill; the
    /// constructor must run first because every calculator reads m_parts, m_BHC and m_JClass.
    /// </summary>
    public class clsZhuang
    {
        /// <summary>
        /// Created in the constructor from the icon kind, the work's SavePath and the ID; every
        /// parameter, row value and the Name used for dispatch come from it.
        /// </summary>
        PE.Parts.clsParts m_parts = null;
        PE.Work.clsWork m_work = null;
        /// <summary>
        /// Created once per object and only appended to, so the packages accumulate in the order
        /// the rows are processed.
        /// </summary>
        PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();

        string m_name;
        /// <summary>
        /// Cover value from parameter BHC_J; helpers subtract 2 * m_BHC from a span to get the
        /// inner length, e.g. 3000 - 2 * 50 = 2900.
        /// </summary>
        int m_BHC = 0;
        string m_BH = "";
        /// <summary>
        /// Stays "1" unless the constructor's read of Coe_Mao replaces it; passed as-is to every
        /// GetCaleInfo call along with m_CoeDaJ and m_BH.
        /// </summary>
        string m_CoeMao = "1";
        string m_CoeDaJ = "1";
        /// <summary>
        /// Bar class looked up from the PartsKind parameter; plain bars use it directly, while
        /// stirrups and ties use it with "G" appended.
        /// </summary>
        string m_JClass = "";

        #region 构造函数
        public clsZhuang(string p_name, string p_icoKind, int p_ID,PE.Work.clsWork p_work)
        {
            // PATH is static, so constructing any clsZhuang sets it for every user of
            // Ruler.clsFunction; it is assigned before the parts object is created.
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            this.m_name = p_name;
            this.m_work = p_work;
            this.m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            // The parts object is given the same work instance that the calculators later pass to
            // GetCaleInfo.
            m_parts.Work = m_work;
            // ToInt converts the text parameter so the cover can take part in integer length
            // arithmetic.
            this.m_BHC = Project.clsPub.ToInt(this.m_parts.GetParaValue("BHC_J"));
            this.m_BH = this.m_parts.GetParaValue("BH_J");
            this.m_CoeMao = this.m_parts.GetParaValue("Coe_Mao");
            this.m_CoeDaJ = this.m_parts.GetParaValue("Coe_DaJ");

            string partsKind = this.m_parts.GetParaValue("PartsKind");

            PE.Config.clsPartsKind UserPartsKind = new PE.Config.clsPartsKind();
            this.m_JClass = UserPartsKind.GetGangJClass(partsKind);
        }
        #endregion 构造函数

        #region property

        public PE.Parts.clsParts Parts
        {
            get { return this.m_parts; }
        }

        /// <summary>
        /// Returns the BH_J parameter text, the same value passed to GetCaleInfo for every bar.
        /// </summary>
        public string ConcreteTab
        {
            get { return m_BH; }
        }
        #endregion property

        #region 钢筋计算

        /// <summary>
        /// Runs the calculator that matches the part's Name exactly; any other name adds no
        /// packages, and the collection is still returned after FillJClass. The calculators index
        /// m_JPackages[i] right after AddNewPackage, which matches the new package only while the
        /// collection held no packages before the loop.
        /// </summary>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            if (m_parts.Name == "矩形桩承台A")
            {
                CaleChengTai_A();
            }
            else if (m_parts.Name == "矩形桩承台B")
            {
                CaleChengTai_B();
            }
            else if (m_parts.Name == "矩形桩承台C")
            {
                CaleChengTai_C();
            }
            else if (m_parts.Name == "等腰三桩承台")
            {
                CaleDengYaoChengTai();
            }

            // Runs after the chosen calculator so the class is applied to every package that
            // calculator added.
            Project.clsPub.FillJClass(this.m_JPackages, this.m_JClass);

            return (this.m_JPackages);
        }

        /// <summary>
        /// 钢筋计算
        /// </summary>
        private void CaleChengTai_A()
        {
            // One package per table row; the row's Num is the package count, separate from the bar
            // counts computed below.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                this.m_JPackages.AddNewPackage(name);
                this.m_JPackages[i].Num = num;

                // L1 and L2 may be expressions and are evaluated to integers before use as the
                // cap's two plan spans.
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));

                string J1_Up = m_parts.GetOtherParaValue(i, "J1_Up");
                string J2_Up = m_parts.GetOtherParaValue(i, "J2_Up");
                string WZ_Up = m_parts.GetOtherParaValue(i, "WZ_Up");

                string J1_Down = m_parts.GetOtherParaValue(i, "J1_Down");
                string J2_Down = m_parts.GetOtherParaValue(i, "J2_Down");
                string WZ_Down = m_parts.GetOtherParaValue(i, "WZ_Down");

                //上部横向筋
                FillSingleJ(m_JPackages[i], "上部横向筋", J1_Up, WZ_Up, L1, L2, "Up");
                // Each bar group is followed by FillSingleID with the row's RowID and that group's
                // label, so the label order mirrors the FillSingleJ calls.
                this.m_JPackages[i].JCollection.FillSingleID("承台A","上部筋-#1", rowID);
                //上部纵向筋
                FillSingleJ(m_JPackages[i], "上部纵向筋", J2_Up, WZ_Up, L2, L1, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("承台A", "上部筋-#2", rowID);
                //下部横向筋
                FillSingleJ(m_JPackages[i], "下部横向筋", J1_Down, WZ_Down, L1, L2, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("承台A", "下部筋-#1", rowID);
                //下部纵向筋
                FillSingleJ(m_JPackages[i], "下部纵向筋", J2_Down, WZ_Down, L2, L1, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("承台A", "下部筋-#2", rowID);
            }
        }

        /// <summary>
        /// 钢筋计算
        /// </summary>
        private void CaleChengTai_B()
        {
            // Same row loop as CaleChengTai_A, but with one tag each for top, middle and bottom
            // bars running along L1 and spread over L2, plus stirrups and ties that use the height
            // H1.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                this.m_JPackages.AddNewPackage(name);
                this.m_JPackages[i].Num = num;

                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));

                string J_Up = m_parts.GetOtherParaValue(i, "J_Up");
                string WZ_Up = m_parts.GetOtherParaValue(i, "WZ_Up");
                string J_Mod = m_parts.GetOtherParaValue(i, "J_Mod");
                string J_Down = m_parts.GetOtherParaValue(i, "J_Down");
                string WZ_Down = m_parts.GetOtherParaValue(i, "WZ_Down");
                string J_Gu = m_parts.GetOtherParaValue(i, "J_Gu");
                string J_LaJie = m_parts.GetOtherParaValue(i, "J_LaJie");

                //上部筋
                FillSingleJ(m_JPackages[i], "上部筋", J_Up, WZ_Up, L1, L2, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("承台B", "上部筋", rowID);
                //中部筋
                FillSingleJ(m_JPackages[i], "中部筋", J_Mod, "0", L1, L2, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("承台B", "中部筋", rowID);
                //下部筋
                FillSingleJ(m_JPackages[i], "下部筋", J_Down, WZ_Down, L1, L2, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("承台B", "下部筋", rowID);
                //箍筋
                FillSingleJ_Gu(m_JPackages[i], "箍筋", J_Up, J_Gu, L2, H1, L1);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋", rowID);
                //拉筋
                PE.Format.clsTag _tag = new PE.Format.clsTag(J_Mod);
                // Tie level count is half the total of the middle-bar tag's counts; integer
                // division already truncates, e.g. counts 3 and 2 give 5, then 2.
                int total = 0;
                for (int j = 0; j < _tag.TagJList.Count; j++)
                    total = total + ((PE.GJ.clsJ)_tag.TagJList[j]).Num;

                total = Project.clsPub.ToInt(total / 2);
                // total is multiplied by the computed tie count only when the tie tag gives no
                // count of its own.
                FillSingleJ_LaJie(m_JPackages[i], "拉筋", J_LaJie, total, L2, L1);
                this.m_JPackages[i].JCollection.FillSingleID("", "拉筋", rowID);
            }
        }

        /// <summary>
        /// 钢筋计算
        /// </summary>
        private void CaleChengTai_C()
        {
            // Cube-shaped cage: three stirrup sets, each with its cross-section taken from two of
            // L1, L2 and H1 and distributed along the third.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                this.m_JPackages.AddNewPackage(name);
                this.m_JPackages[i].Num = num;

                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));

                string J_X = m_parts.GetOtherParaValue(i, "J_X");
                string J_Y = m_parts.GetOtherParaValue(i, "J_Y");
                string J_Z = m_parts.GetOtherParaValue(i, "J_Z");

                //箍筋
                FillSingleJ_Gu(m_JPackages[i], "X向箍筋", J_Y, J_X, L2, H1, L1);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋-#1", rowID);
                FillSingleJ_Gu(m_JPackages[i], "Y向箍筋", J_X, J_Y, L1, H1, L2);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋-#2", rowID);
                FillSingleJ_Gu(m_JPackages[i], "Z向箍筋", J_X, J_Z, L1, L2, H1);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋-#3", rowID);
            }
        }

        /// <summary>
        /// Isosceles three-pile cap: L1 is the base and L2 the height of the triangle, and B1 and
        /// H1 are the strip width and the cap depth.
        /// </summary>
        private void CaleDengYaoChengTai()
        {
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                this.m_JPackages.AddNewPackage(name);
                this.m_JPackages[i].Num = num;

                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                // A zero L2 is replaced by the height of an equilateral triangle with side L1,
                // e.g. L1 = 2000 gives sqrt(4000000 - 1000000) = 1732.
                if (L2 == 0)
                {
                    L2 = (int)Math.Sqrt(L1 * L1 - (L1 / 2) * (L1 / 2));
                }
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H1")));
                string J_Up_L = m_parts.GetOtherParaValue(i, "J_Up_L");
                string J_Down_L = m_parts.GetOtherParaValue(i, "J_Down_L");
                string J_Up_R = m_parts.GetOtherParaValue(i, "J_Up_R");
                string J_Down_R = m_parts.GetOtherParaValue(i, "J_Down_R");
                string J_Up = m_parts.GetOtherParaValue(i, "J_Up");
                string J_Down = m_parts.GetOtherParaValue(i, "J_Down");
                string J_Gu = m_parts.GetOtherParaValue(i, "J_Gu");
                string J_FBJin = m_parts.GetOtherParaValue(i, "J_FBJin");

                ///////////////////////WZ///////////////////////////
                string whetherWZ = this.m_parts.GetParaValue("whetherWZ");
                string WZ_Up = "";
                string WZ_Down = "";
                if (whetherWZ == "是")
                {
                    WZ_Up = this.m_parts.GetParaValue("WZ_Up");
                    WZ_Down = this.m_parts.GetParaValue("WZ_Down");
                }

                // tanAlpha is the tangent of the base angle, height over half-base; cosAngle is
                // height over side length; tanTh = (sec - 1) / tan is the tangent of half that
                // angle. With L1 = 2000 and L2 = 1732: tanAlpha is about 1.732, cosAngle about
                // 0.866, tanTh about 0.577.
                double tanAlpha = (double)(2 * L2) / L1;
                double cosAngle = L2 / Math.Sqrt((double)(L2 * L2 + L1 * L1 / 4));
                double tanTh = (Math.Sqrt(tanAlpha * tanAlpha + 1) - 1) / (double)tanAlpha;
                //计算斜向筋计算长度
                int JLen1 = (int)(4 * B1 * tanTh * cosAngle);
                //计算箍筋长度
                int JLenG = (int)((2 * (B1 * tanTh + B1 / tanAlpha)) * cosAngle);
                int JLen3 = (int)(2 * B1 * tanTh);
                int JLen4 = (int)(B1 * tanTh + B1 / tanAlpha);
                // JLen5 is the side length, about 2000 in the example. LI1 adds B1 * (tanTh + 1 /
                // tanAlpha), about 577, giving about 2576. LI2 = L1 + 2 * B1 * tanTh, about 2577.
                // LI3 and LI4 add 100 / tanAlpha, about 58.
                int JLen5 = (int)Math.Sqrt(L2 * L2 + L1 * L1 / 4);
                int LI1 = (int)(JLen5 + B1 * tanTh + B1 / tanAlpha);
                int LI2 = (int)(L1 + 2 * B1 * tanTh);
                int LI3 = (int)(LI1 + 100 / tanAlpha);
                int LI4 = (int)(LI2 + 100 / tanAlpha);

                //斜向筋L上排
                FillSingleJ_DengYao(m_JPackages[i], "斜向筋L-上排", J_Up_L, WZ_Up, L1, L2, LI3, JLen1, H1, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩承台", "斜向筋L#1", rowID);
                //斜向筋L下排
                FillSingleJ_DengYao(m_JPackages[i], "斜向筋L-下排", J_Down_L, WZ_Down, L1, L2, LI3, JLen1, H1, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩平台", "斜向筋L#2", rowID);
                //箍筋L
                FillSingleJ_Gu(m_JPackages[i], "箍筋L", J_Down_L, J_Gu, JLen1, H1, LI1);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋#1", rowID);
                //斜向筋R上排
                FillSingleJ_DengYao(m_JPackages[i], "斜向筋R-上排", J_Up_R, WZ_Up, L1, L2, LI3, JLen1, H1, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩承台", "斜向筋R#1", rowID);
                //斜向筋R下排
                FillSingleJ_DengYao(m_JPackages[i], "斜向筋R-下排", J_Down_R, WZ_Down, L1, L2, LI3, JLen1, H1, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩承台", "斜向筋R#2", rowID);
                //箍筋R
                FillSingleJ_Gu(m_JPackages[i], "箍筋R", J_Down_R, J_Gu, JLen1, H1, LI1);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋#2", rowID);
                //横向筋上排
                FillSingleJ_DengYao(m_JPackages[i], "横向筋-上排", J_Up, WZ_Up, L1, L2, LI4, JLenG, H1, "Up");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩承台", "横向筋#1", rowID);
                //横向筋下排
                FillSingleJ_DengYao(m_JPackages[i], "横向筋-下排", J_Down, WZ_Down, L1, L2, LI4, JLenG, H1, "Down");
                this.m_JPackages[i].JCollection.FillSingleID("等腰三桩承台", "横向筋#2", rowID);
                //箍筋
                FillSingleJ_Gu(m_JPackages[i], "箍筋", J_Down, J_Gu, JLenG, H1, LI2);
                this.m_JPackages[i].JCollection.FillSingleID("", "箍筋#3", rowID);
                //纵向分布筋1
                FillSingleJ_FenBuZ1(m_JPackages[i], "纵向分布筋1", J_FBJin, L1, L2, B1);
                this.m_JPackages[i].JCollection.FillSingleID("", "纵向分布筋1", rowID);
                //纵向分布筋2
                FillSingleJ_FenBuZ2(m_JPackages[i], "纵向分布筋2", J_FBJin, L1, L2, B1, LI2);
                this.m_JPackages[i].JCollection.FillSingleID("", "纵向分布筋2", rowID);
                //纵向分布筋3
                FillSingleJ_FenBuZ3(m_JPackages[i], "纵向分布筋3", J_FBJin, L1, L2, B1);
                this.m_JPackages[i].JCollection.FillSingleID("", "纵向分布筋3", rowID);
                //横向分布筋1
                FillSingleJ_FenBuH1(m_JPackages[i], "横向分布筋1", J_FBJin, L1, L2, B1, LI2);
                this.m_JPackages[i].JCollection.FillSingleID("", "横向分布筋1", rowID);
                //横向分布筋2
                FillSingleJ_FenBuH2(m_JPackages[i], "横向分布筋2", J_FBJin, L1, L2, B1, LI2);
                this.m_JPackages[i].JCollection.FillSingleID("", "横向分布筋2", rowID);
            }
        }
        #endregion 钢筋计算

        #region 钢筋填写
        /// <summary>
        /// Straight-bar helper: p_L is the span along the bar and p_Lf the span over which the bars
        /// are spread; one entry is added per bar spec in the tag.
        /// </summary>
        private void FillSingleJ(PE.GJ.clsJPackage p_package, string p_JName, string p_J_Str,string p_WZ, int p_L, int p_Lf, string p_place)
        {
            string caleKind = m_parts.GetParaValue("CaleKind");

            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            for (int i = 0; i < _Tag.TagJList.Count; i++)
            {
                // Join length and join kind for this spec come from GetCaleInfo and are copied
                // onto the bar below.
                PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJList[i], this.m_BH, this.m_CoeMao, this.m_CoeDaJ);

                PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJList[i]);
                _singleJ.Name = p_JName;
                _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJList[i]).Rate;
                _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJList[i]).Dia;

                // An explicit count in the tag wins; otherwise GetJNum works out the count from
                // the cover-reduced spread span and the tag, using the part's CaleKind mode.
                if (((PE.GJ.clsJ)_Tag.TagJList[i]).Num > 0)
                    _singleJ.Num = ((PE.GJ.clsJ)_Tag.TagJList[i]).Num;
                else
                    _singleJ.Num = Project.clsPub.GetJNum(caleKind, p_Lf - 2 * this.m_BHC, _Tag.TagJList[i]);

                //计算配筋长度

                int _JLen = p_L - 2 * this.m_BHC;

                // The hook formula p_WZ is evaluated by GetWffsBySwapPara with parameter d set to
                // this spec's diameter, and the same value is used for both ends.
                ArrayList _Paras = new ArrayList();
                PE.Para.clsBasePara _para = new PE.Para.clsBasePara();
                _para.Name = "d";
                _para.Value = ((PE.GJ.clsJ)_Tag.TagJList[i]).Dia.ToString();
                _Paras.Add(_para);
                int _BaoHu = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(_Paras, p_WZ)));

                // FillJCode receives the cover-reduced length, the hook value for both ends, and
                // p_place ("Up" or "Down") so it can build the shape code.
                Project.clsPub.FillJCode(_singleJ, _JLen, _BaoHu, _BaoHu, p_place);
                _singleJ.DaJLen = _CaleInfo.JoinWffs;
                _singleJ.DaJKind = _CaleInfo.JoinKind;
                _singleJ.Class = this.m_JClass;
                p_package.JCollection.Add(_singleJ);
            }
        }

        /// <summary>
        /// Slanted-bar helper: bars are spread over p_Lf and emitted as pairs whose length grows
        /// from p_L. Each pair is one clsSingleJ entry of count 2, and the last entry has count 1
        /// when the total is odd.
        /// </summary>
        private void FillSingleJ_DengYao(PE.GJ.clsJPackage p_package, string p_JName, string p_J_Str, string p_WZ, int p_L1, int p_L2, int p_L, int p_Lf, int p_H, string p_place)
        {
            string caleKind = m_parts.GetParaValue("CaleKind");

            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            for (int i = 0; i < _Tag.TagJList.Count; i++)
            {
                PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJList[i], this.m_BH, this.m_CoeMao, this.m_CoeDaJ);

                PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJList[i], _CaleInfo);

                int _MSpace;

                // With a given count the spacing is (p_Lf - 100) / (count - 1), e.g. (1000 - 100)
                // / (7 - 1) = 150. Otherwise the count comes from GetJNum over p_Lf - 100 and the
                // spacing is the tag's JMSpace.
                if (((PE.GJ.clsJ)_Tag.TagJList[i]).Num > 0)
                {
                    ((PE.GJ.clsJ)_singleJ).Num = ((PE.GJ.clsJ)_Tag.TagJList[i]).Num;
                    _MSpace = (p_Lf - 100) / (((PE.GJ.clsJ)_singleJ).Num - 1);
                }
                else
                {
                    ((PE.GJ.clsJ)_singleJ).Num = Project.clsPub.GetJNum(caleKind, p_Lf - 100, _Tag.TagJList[i]);
                    _MSpace = _Tag.TagJList[i].JMSpace;
                }

                // The number of entries is the count halved and rounded up, e.g. 7 gives 4 and 6
                // gives 3; the entry created above only carries the count and is replaced in the
                // loop.
                int Num = 0;
                int _Total = ((PE.GJ.clsJ)_singleJ).Num;
                if (((PE.GJ.clsJ)_singleJ).Num % 2 == 0)
                    Num = ((PE.GJ.clsJ)_singleJ).Num / 2;
                else
                    Num = (((PE.GJ.clsJ)_singleJ).Num + 1) / 2;

                for (int j = 0; j < Num; j++)
                {
                    _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJList[i], _CaleInfo);
                    _singleJ.Name = p_JName;
                    _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJList[i]).Rate;
                    _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJList[i]).Dia;
                    double Angle = (double)(2 * p_L2) / p_L1;
                    // Each further pair is longer by 2 * spacing / Angle; with spacing 150 and
                    // Angle 1.732 that is about 173 per step. The inner length then removes cover
                    // at both ends.
                    int MOut = (int)(p_L + ((double)2 * j) * _MSpace / Angle);
                    int MIn = MOut - 2 * this.m_BHC;

                    //计算配筋长度
                    ArrayList _Paras = new ArrayList();
                    PE.Para.clsBasePara _para = new PE.Para.clsBasePara();
                    _para.Name = "d";
                    _para.Value = ((PE.GJ.clsJ)_Tag.TagJList[i]).Dia.ToString();
                    _Paras.Add(_para);
                    _para = new PE.Para.clsBasePara();
                    _para.Name = "H";
                    _para.Value = p_H.ToString();
                    _Paras.Add(_para);
                    _para = new PE.Para.clsBasePara();
                    _para.Name = "BHC";
                    _para.Value = this.m_BHC.ToString();
                    _Paras.Add(_para);
                    int _BaoHu = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(_Paras, p_WZ)));

                    ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_VerMao(((PE.GJ.clsJ)_singleJ).Rate, p_place, MIn, _BaoHu, _BaoHu);

                    // Splits the total into entries: 7 gives 2, 2, 2, 1 and 6 gives 2, 2, 2, so
                    // the counts always add back to the total.
                    if (_Total % 2 == 1)
                    {
                        if (j == (Num - 1))
                            ((PE.GJ.clsJ)_singleJ).Num = 1;
                        else
                            ((PE.GJ.clsJ)_singleJ).Num = 2;
                    }
                    else
                    {
                        ((PE.GJ.clsJ)_singleJ).Num = 2;
                    }
                    _singleJ.Class = this.m_JClass;
                    p_package.JCollection.Add(_singleJ);
                }
            }
        }

        /// <summary>
        /// Stirrup helper: p_J_Str is the stirrup tag and p_ZJ the main-bar tag used to place inner
        /// hoops. p_B by p_H is the section and p_Lf the distribution length. Only the tag's first
        /// spec, TagJ, is used.
        /// </summary>
        private void FillSingleJ_Gu(PE.GJ.clsJPackage p_package, string p_JName, string p_ZJ, string p_J_Str, int p_B, int p_H, int p_Lf)
        {
            //计算箍筋长度

            string caleKind = m_parts.GetParaValue("CaleKind");

            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ, _CaleInfo);
            _singleJ.Name = p_JName;
            _singleJ.Class = this.m_JClass + "G";

            int _Num = 0;
            // Count order: the tag's own count; otherwise the count over p_Lf, replaced by the
            // count over the tag's Len when that is positive. p_Lf is not reduced by cover here.
            if (_Tag.TagJ.Num > 0)
                _Num = _Tag.TagJ.Num;
            else
            {
                _Num = Project.clsPub.GetJNum(caleKind, p_Lf, _Tag.TagJ);
                if (_Tag.TagJ.Len > 0)
                {
                    _Num = Project.clsPub.GetJNum(caleKind, _Tag.TagJ.Len, _Tag.TagJ);
                }
            }

            ((PE.GJ.clsJ)_singleJ).Num = _Num;


            // With more than two legs, the outer hoop is added first, followed by one entry
            // holding the inner hoops.
            if (_Tag.TagJ.JMRamus > 2)
            {
                int _Len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, this.m_BHC, ((PE.GJ.clsJ)_Tag.TagJ).Dia);
                int _Len2 = Project.clsPub.GetLen_rectangleGuJ(p_H, this.m_BHC, ((PE.GJ.clsJ)_Tag.TagJ).Dia);

                ((PE.GJ.clsJ)_singleJ).Code = Project.clsPub.GetJCode("300", _Len1, _Len2);
                p_package.JCollection.Add(_singleJ);
                PE.Format.clsTag _TagZj = new PE.Format.clsTag(p_ZJ);
                int Num = 0;
                double _Dia = 0;

                // The main-bar count is derived from the main tag's spacing across the
                // cover-reduced width when a spacing is given; otherwise the counts of all specs
                // are summed and the largest diameter is kept.
                if (_TagZj.TagJ.JMSpace > 0)
                {
                    Num = Project.clsPub.GetJNum("进位+1", p_B - this.m_BHC * 2, _TagZj.TagJ.JMSpace);
                    _Dia = ((PE.GJ.clsJ)_TagZj.TagJ).Dia;
                }
                else
                {
                    for (int i = 0; i < _TagZj.TagJList.Count; i++)
                    {
                        Num = Num + ((PE.GJ.clsJ)_TagZj.TagJList[i]).Num;
                        if (((PE.GJ.clsJ)_TagZj.TagJList[i]).Dia > _Dia)
                            _Dia = ((PE.GJ.clsJ)_TagZj.TagJList[i]).Dia;
                    }
                }

                // Inner hoops per set: 4 legs give (4 - 2) / 2 = 1, 6 give 2, and an odd 5 gives 1
                // by integer division; their count is that number times the outer hoop count.
                int JLenL = (_Tag.TagJ.JMRamus - 2) / 2;

                _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ, _CaleInfo);
                _singleJ.Name = p_JName + "(内)";
                _singleJ.Class = this.m_JClass + "G";
                ((PE.GJ.clsJ)_singleJ).Num = _Num * JLenL;
                // Only the width is recomputed for the inner hoop; the height _Len2 of the outer
                // hoop is reused.
                _Len1 = Project.clsPub.GetB_GuJ_Inset(p_B, this.m_BHC, _Tag.TagJ.JMRamus, Num, _Dia, ((PE.GJ.clsJ)_Tag.TagJ).Dia);
                ((PE.GJ.clsJ)_singleJ).Code = Project.clsPub.GetJCode("300", _Len1, _Len2);
                p_package.JCollection.Add(_singleJ);
            }
            else
            {
                int _Len1 = Project.clsPub.GetLen_rectangleGuJ(p_B, this.m_BHC, ((PE.GJ.clsJ)_Tag.TagJ).Dia);
                int _Len2 = Project.clsPub.GetLen_rectangleGuJ(p_H, this.m_BHC, ((PE.GJ.clsJ)_Tag.TagJ).Dia);

                ((PE.GJ.clsJ)_singleJ).Code = Project.clsPub.GetJCode("300", _Len1, _Len2);
                p_package.JCollection.Add(_singleJ);
            }
        }

        /// <summary>
        /// Distribution bars near the slanted edges. coth45 is half the base over the side length,
        /// i.e. the cosine of the base angle (0.5 for an equilateral cap). Angle equals tanAlpha
        /// from the caller.
        /// </summary>
        private void FillSingleJ_FenBuZ1(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str,
            int p_L1, int p_L2, int p_B1)
        {
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            //计算筋的长度
            double Angle = ((double)2 * p_L2) / p_L1;
            double cosAngle = p_L2 / Math.Sqrt((double)p_L2 * p_L2 + p_L1 * p_L1 / 4);
            double tanTh = (Math.Sqrt(Angle * Angle + 1) - 1) / (double)Angle;
            double coth45 = p_L1 / Math.Sqrt((double)4 * p_L2 * p_L2 + p_L1 * p_L1);
            // With B1 = 500 in the equilateral example: H1 is about 577, JLenL = 577 * 0.5 = 288,
            // and JLen is about 999. Len is half of JLen minus cover at both ends, about 449 with
            // a cover of 50.
            double _H1 = p_B1 * tanTh + p_B1 / Angle;
            int H1 = (int)_H1;
            int JLenL = (int)(H1 * coth45);
            int JLen = (int)(2 * H1 * coth45 * Angle);
            int Num = Project.clsPub.GetJNum("进位", JLenL - this.m_BHC, _Tag.TagJ);
            ((PE.GJ.clsJ)_singleJ).Num = 2 * Num;
            int Len = (JLen - 2 * this.m_BHC) / 2;
            ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_Orth(((PE.GJ.clsJ)_singleJ).Rate, Len);
            p_Package.JCollection.Add(_singleJ);
        }

        private void FillSingleJ_FenBuZ2(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str,
            int p_L1, int p_L2, int p_B1, int p_LenH_Out)
        {
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            //计算筋的长度
            double Angle = ((double)2 * p_L2) / p_L1;
            double cosAngle = p_L2 / Math.Sqrt((double)p_L2 * p_L2 + p_L1 * p_L1 / 4);
            double tanTh = (Math.Sqrt(Angle * Angle + 1) - 1) / (double)Angle;
            double coth45 = p_L1 / Math.Sqrt((double)4 * p_L2 * p_L2 + p_L1 * p_L1);
            // p_LenH_Out is LI2, so JLenH = (LI2 - 2 * B1 * tanTh) / 2 is half the base; e.g.
            // (2577 - 577) / 2 = 1000 for L1 = 2000.
            int H1 = (int)(2 * p_B1 * tanTh);
            int _H1 = (int)(p_B1 * tanTh + p_B1 / Angle);
            int JLenL = (int)(2 * _H1 * coth45 * Angle);
            int LenH = 2 * p_B1 + p_L2;
            int JLenH = (p_LenH_Out - H1) / 2;
            // The bar length is the mean of JLenL and LenH with cover removed at each end of both,
            // hence 4 * m_BHC before halving.
            int Len = (JLenL + LenH - 4 * this.m_BHC) / 2;
            int Num = Project.clsPub.GetJNum("进位", JLenH, _Tag.TagJ);
            ((PE.GJ.clsJ)_singleJ).Num = 2 * Num;
            ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_Orth(((PE.GJ.clsJ)_singleJ).Rate, Len);
            p_Package.JCollection.Add(_singleJ);
        }

        private void FillSingleJ_FenBuZ3(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str,
            int p_L1, int p_L2, int p_B1)
        {
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            //计算筋的长度
            double Angle = ((double)2 * p_L2) / p_L1;
            double cosAngle = p_L2 / Math.Sqrt((double)p_L2 * p_L2 + p_L1 * p_L1 / 4);
            double tanTh = (Math.Sqrt(Angle * Angle + 1) - 1) / (double)Angle;
            double coth45 = p_L1 / Math.Sqrt((double)4 * p_L2 * p_L2 + p_L1 * p_L2);
            // Bars run across the full 2 * B1 + L2 less cover at both ends, and are counted with
            // the "进位+1" mode over 2 * B1 * tanTh without doubling.
            int H1 = (int)(2 * p_B1 * tanTh);
            int LenH = 2 * p_B1 + p_L2;
            int Len = LenH - 2 * this.m_BHC;
            int Num = Project.clsPub.GetJNum("进位+1", H1, _Tag.TagJ);
            ((PE.GJ.clsJ)_singleJ).Num = Num;
            ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_Orth(((PE.GJ.clsJ)_singleJ).Rate, Len);
            p_Package.JCollection.Add(_singleJ);
        }

        private void FillSingleJ_FenBuH1(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str,
            int p_L1, int p_L2, int p_B1, int p_LenH_Out)
        {
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            //计算筋的长度
            double Angle = ((double)2 * p_L2) / p_L1;
            double cosAngle = p_L2 / Math.Sqrt((double)p_L2 * p_L2 + p_L1 * p_L1 / 4);
            double tanTh = (Math.Sqrt(Angle * Angle + 1) - 1) / (double)Angle;
            double coth45 = p_L1 / Math.Sqrt((double)4 * p_L2 * p_L2 + p_L1 * p_L1);
            int _H1 = (int)(p_B1 * tanTh + p_B1 / Angle);
            // _H2 is the span over which these bars are counted: 2 * B1 + L2 less the slanted
            // strip width projected by cosAngle.
            int _H2 = (int)(2 * p_B1 + p_L2 - _H1 * cosAngle);
            int liner = (int)(2 * p_B1 * tanTh);
            int _Liner = p_LenH_Out + (int)(2 * _H1 * coth45);
            // Len averages the short length liner and the long length _Liner (LI2 plus 2 * _H1 *
            // coth45), taking cover off both ends of each.
            int Len = (liner + _Liner - 4 * this.m_BHC) / 2;
            int Num = Project.clsPub.GetJNum("进位+1", _H2, _Tag.TagJ);
            ((PE.GJ.clsJ)_singleJ).Num = Num;
            ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_Orth(((PE.GJ.clsJ)_singleJ).Rate, Len);
            p_Package.JCollection.Add(_singleJ);
        }

        private void FillSingleJ_FenBuH2(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str,
            int p_L1, int p_L2, int p_B1, int p_LenH_Out)
        {
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            //计算筋的长度
            double Angle = ((double)2 * p_L2) / p_L1;
            double cosAngle = p_L2 / Math.Sqrt((double)p_L2 * p_L2 + p_L1 * p_L1 / 4);
            double tanTh = (Math.Sqrt(Angle * Angle + 1) - 1) / (double)Angle;
            double coth45 = p_L1 / Math.Sqrt((double)4 * p_L2 * p_L2 + p_L1 * p_L1);
            int _H1 = (int)(p_B1 * tanTh + p_B1 / Angle);
            // Count span is _H1 projected by cosAngle, reduced by one cover, and counted with the
            // "进位" mode.
            int JLenL = (int)(_H1 * cosAngle);
            int _JLenL = p_LenH_Out;
            int JLenH = p_LenH_Out + (int)(2 * _H1 * coth45);
            // Averages p_LenH_Out with p_LenH_Out + 2 * _H1 * coth45, so the result equals
            // p_LenH_Out + _H1 * coth45 - 2 * m_BHC, truncated.
            int Len = (_JLenL + JLenH - 4 * this.m_BHC) / 2;
            int Num = Project.clsPub.GetJNum("进位", JLenL - this.m_BHC, _Tag.TagJ);
            ((PE.GJ.clsJ)_singleJ).Num = Num;
            ((PE.GJ.clsJ)_singleJ).Code = Project.clsCaleJ.GetJCode_Orth(((PE.GJ.clsJ)_singleJ).Rate, Len);
            p_Package.JCollection.Add(_singleJ);
        }

        /// <summary>
        /// Tie helper: p_Level multiplies the count per level, p_B is the span the tie wraps, and
        /// p_Lf the distribution length. It uses the tag's first spec and the "001" shape code.
        /// </summary>
        private void FillSingleJ_LaJie(PE.GJ.clsJPackage p_package, string p_JName, string p_J_Str, int p_Level, int p_B, int p_Lf)
        {
            string caleKind = m_parts.GetParaValue("CaleKind");
            PE.Format.clsTag _Tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo _CaleInfo = Project.clsCaleJ.GetCaleInfo(this.m_work, m_parts, _Tag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
            PE.GJ.clsSingleJ _singleJ = new PE.GJ.clsSingleJ(_Tag.TagJ);
            _singleJ.Name = p_JName;
            _singleJ.Rate = ((PE.GJ.clsJ)_Tag.TagJ).Rate;
            _singleJ.Dia = ((PE.GJ.clsJ)_Tag.TagJ).Dia;
            _singleJ.DaJLen = _CaleInfo.JoinWffs;
            _singleJ.DaJKind = _CaleInfo.JoinKind;
            _singleJ.Class = this.m_JClass + "G";

            // An explicit count in the tag is taken as the total and p_Level is then ignored;
            // otherwise the count over p_Lf less cover at both ends is multiplied by p_Level.
            if (((PE.GJ.clsJ)_Tag.TagJ).Num > 0)
                ((PE.GJ.clsJ)_singleJ).Num = ((PE.GJ.clsJ)_Tag.TagJ).Num;
            else
            {
                int _Num = Project.clsPub.GetJNum(caleKind, p_Lf - 2 * this.m_BHC, _Tag.TagJ);
                ((PE.GJ.clsJ)_singleJ).Num = p_Level * _Num;
            }

            // The tie length uses the same rectangle-stirrup length routine as the hoops, applied
            // to one side p_B only.
            int _Len = Project.clsPub.GetLen_rectangleGuJ(p_B, this.m_BHC, ((PE.GJ.clsJ)_Tag.TagJ).Dia);

            ((PE.GJ.clsJ)_singleJ).Code = Project.clsPub.GetJCode("001", _Len);

            p_package.JCollection.Add(_singleJ);
        }
        #endregion 钢筋填写

    }
}
