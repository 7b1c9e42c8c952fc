/*
 * Computes bar packages for four part shapes, choosing the shape by comparing the part's Name with
 * four fixed strings. The constructor loads the part and reads the part-level values that every
 * later step uses: the BHC_J integer, the BH_J text, two coefficients and the bar class.
 * GetGangJPackages runs the matching shape routine. That routine adds one package per row of the
 * part's Table, works out that row's dimensions and fills the package through one of the
 * FillSingleJ helpers. Each helper parses a bar tag, derives a count and a cut length, evaluates a
 * position expression and stores a bar code on a new clsSingleJ. All packages collect in the one
 * m_JPackages field, which is returned once the bar class has been applied.
 */
using System;
namespace FenvoRo.Zhuang
{
    public class clsZhuang_irregular
    {
        #region 成员变量
        /// <summary>
        /// Part record loaded in the constructor; its parameters, its Table rows and its Name drive
        /// every calculation below.
        /// </summary>
        PE.Parts.clsParts m_parts;
        /// <summary>
        /// Passed to GetCaleInfo for each bar and assigned to the part's Work property.
        /// </summary>
        PE.Work.clsWork m_work;
        /// <summary>
        /// Created once per instance and only ever appended to, so each call to GetGangJPackages
        /// adds packages after those of any earlier call.
        /// </summary>
        PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();
        string m_name;
        /// <summary>
        /// Integer read from BHC_J. Every cut length subtracts it twice, and most derived counts
        /// subtract it once or twice from the spread they are counted over.
        /// </summary>
        int m_BHC;
        /// <summary>
        /// Passed with the two coefficients to every GetCaleInfo call, and exposed through
        /// ConcreteTab.
        /// </summary>
        string m_BH;
        /// <summary>
        /// The "1" defaults here and on the next field are replaced in the constructor by whatever
        /// Coe_Mao and Coe_DaJ return.
        /// </summary>
        string m_CoeMao = "1";
        string m_CoeDaJ = "1";
        /// <summary>
        /// Taken from clsPartsKind for the PartsKind parameter. FillSingleJ and FillSingleJ_1 set
        /// it on each bar, and FillJClass applies it to all packages.
        /// </summary>
        string m_JClass;
        #endregion
        #region 成员方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_name">部件名称</param>
        /// <param name="p_icoKind">部件类型</param>
        /// <param name="p_ID">部件完成图的ID</param>
        /// <param name="p_work">柱工作对象</param>
        public clsZhuang_irregular(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            // Assigns a static field, so the project path set here is shared with every other
            // reader of Ruler.clsFunction.PATH. It is set before the part is loaded.
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            m_name = p_name;
            m_work = p_work;
            // The part is looked up by kind, the work's SavePath and the ID; Work is then set on
            // it before any parameter is read.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;
            // BHC_J is read as text and converted with ToInt, and the integer is used in all later
            // length and count formulas.
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_J"));
            m_BH = m_parts.GetParaValue("BH_J");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            // The bar class comes from the PartsKind parameter of the loaded part, not from the
            // p_icoKind argument.
            string partsName = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind kind = new PE.Config.clsPartsKind();
            m_JClass = kind.GetGangJClass(partsName);
        }
        #endregion
        #region 属性
        public PE.Parts.clsParts Parts
        {
            get
            {
                return m_parts;
            }
        }
        /// <summary>
        /// Returns the BH_J text read in the constructor.
        /// </summary>
        public string ConcreteTab
        {
            get
            {
                return m_BH;
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 获得钢筋材料
        /// </summary>
        /// <returns></returns>
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // Exact string comparison on the part's Name. A name matching none of the four adds no
            // packages, but FillJClass still runs and the collection is returned as it stands.
            if (m_parts.Name == "五桩承台")
            {
                CaleChengTai_Five();
            }
            else if (m_parts.Name == "六边形桩承台")
            {
                CaleChengTai_Hexagon();
            }
            else if (m_parts.Name == "八边形桩承台")
            {
                CaleChengTai_Octacyclic();
            }
            else if ( m_parts.Name == "三角形承台")
            {
                CaleChengTai_Triangle();
            }
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            return m_JPackages;
        }

        /// <summary>
        /// 计算五边形桩承台
        /// </summary>
        private void CaleChengTai_Five()
        {
            // The Table rows of the part give one package each. The routine relies on m_JPackages
            // being empty on entry, so that m_JPackages[i] is the package just added for row i.
            for (int i =0 ; i < m_parts.Table.Rows.Count ;i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"RowID"));
                string name = m_parts.GetOtherParaValue(i,"Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"Num"));
                m_JPackages.AddNewPackage(name);
                m_JPackages[i].Num = num;
                // Each dimension cell may hold an expression: CalExpression evaluates it and ToInt
                // turns the result into an integer.
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i,"B")));
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1")));
                string Jstrl = m_parts.GetOtherParaValue(i, "J_L");
                string Jstrl1 = m_parts.GetOtherParaValue(i, "J_L1");
                string Jstrb = m_parts.GetOtherParaValue(i, "J_B");
                string Jstrb1 = m_parts.GetOtherParaValue(i, "J_B1");
                // whetherWZ and WZ_Down are part-level values read again on every row. When
                // whetherWZ is not exactly "是", the position expression stays empty.
                string whetherWZ = m_parts.GetParaValue("whetherWZ");
                string WZ = "";
                if (whetherWZ == "是")
                {
                    WZ = m_parts.GetParaValue("WZ_Down");
                }
                // Four groups per row. L-direction main bars span L and are counted over B1.
                // L-direction distribution bars span B1 and are counted over (L - L1)/2. The
                // B-direction pair does the same with B, L1 and (B - B1)/2. Example: L = 3000 and
                // L1 = 1000 give a strip of 1000; an odd difference is truncated by integer
                // division.
                FillSingleJ(m_JPackages[i], "L方向受力筋", Jstrl,WZ, L, B1, "Down" );
                // Each fill call is followed by FillSingleID with the shape string, a group label
                // and this row's RowID.
                m_JPackages[i].JCollection.FillSingleID("五桩承台", "受力筋-#1", rowID);
                FillSingleJ_1(m_JPackages[i], "L方向分布筋", Jstrl1, WZ, B1, (L - L1)/2 , "Down");
                m_JPackages[i].JCollection.FillSingleID("五桩承台", "分布筋-#1", rowID);
                FillSingleJ(m_JPackages[i], "B方向受力筋", Jstrb, WZ, B, L1, "Down");
                m_JPackages[i].JCollection.FillSingleID("五桩承台", "受力筋-#2", rowID);
                FillSingleJ_1(m_JPackages[i], "B方向分布筋", Jstrb1, WZ, L1, (B - B1) / 2, "Down");
                m_JPackages[i].JCollection.FillSingleID("五桩承台", "分布筋-#2", rowID);
             }
         }
        
        /// <summary>
        /// 计算三角形承台
        /// </summary>
        private void CaleChengTai_Triangle()
        {
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_JPackages.AddNewPackage(name);
                m_JPackages[i].Num = num;
                // The table's L1, L2, L3, B1 and B2 are held in the locals L2 to L6, one name off,
                // and every formula below uses these local names.
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));//纵向1
                int L3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));//纵向2
                int L4 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L3")));//纵向3
                int L5 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1")));//横向1
                int L6 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B2")));//横向2
                string J_Oblique_L = m_parts.GetOtherParaValue(i, "J_Down_L");//左斜向筋
                // k is the width of the left oblique band. Text written as tag-number gives it
                // directly after the dash. Otherwise it is computed from the tag as (Num - 1) *
                // JMSpace + Num * Dia; for example, Num 5, JMSpace 100 and Dia 20 give 4*100 +
                // 5*20 = 500.
                int k = 0;
                int indexNum = J_Oblique_L.IndexOf("-", 0);
                // IndexOf must be above zero, so a dash in the first position counts as no dash.
                // Only the first two pieces of the split are used, and the first replaces the tag
                // text.
                if(indexNum>0)
                {
                    string[] array = J_Oblique_L.Split('-');
                    J_Oblique_L = array[0];
                    k = Project.clsPub.ToInt(array[1]);
                }
                else
                {
                    J_Oblique_L =  m_parts.GetOtherParaValue(i, "J_Down_L");
                    PE.Format.clsTag tag =  new PE.Format.clsTag(J_Oblique_L);
                  k = (int)((tag.TagJ.Num - 1) * tag.TagJ.JMSpace + tag.TagJ.Num * tag.TagJ.Dia);
                }
                
                // Same parsing for the right band: the width goes to q and the tag text to
                // J_Oblique_R.
                string J_Oblique_R = m_parts.GetOtherParaValue(i, "J_Down_R");//右斜向筋
                int q = 0;
                indexNum = J_Oblique_R.IndexOf("-", 0);
                if (indexNum > 0)
                {
                    string[] array = J_Oblique_R.Split('-');
                    J_Oblique_R = array[0];
                    q = Project.clsPub.ToInt(array[1]);
                }
                else
                {
                    J_Oblique_R = m_parts.GetOtherParaValue(i, "J_Down_R");
                    PE.Format.clsTag tag = new PE.Format.clsTag(J_Oblique_R);
                   q = (int)((tag.TagJ.Num - 1) * tag.TagJ.JMSpace + tag.TagJ.Num * tag.TagJ.Dia);
                }
                // Same parsing for the horizontal bars, with the width in p and the tag text in
                // J_Crosswise.
                string J_Crosswise = m_parts.GetOtherParaValue(i,"J_Down");//横向筋
                int p = 0;
                indexNum = J_Crosswise.IndexOf("-", 0);
                if (indexNum > 0)
                {
                    string[] array = J_Crosswise.Split('-');
                    J_Crosswise = array[0];
                    p = Project.clsPub.ToInt(array[1]);
                }
                else
                {
                    J_Crosswise = m_parts.GetOtherParaValue(i,"J_Down");
                   PE.Format.clsTag tag = new PE.Format.clsTag(J_Crosswise);
                    p = (int)((tag.TagJ.Num - 1) * tag.TagJ.JMSpace + tag.TagJ.Num * tag.TagJ.Dia);
                }
                // One distribution tag, used for all five distribution groups at the end of the
                // loop.
                string J_FBJin = m_parts.GetOtherParaValue(i, "J_FBJin");//分布筋
                #region 左斜向筋
                PE.Format.clsTag tagL = new PE.Format.clsTag(J_Oblique_L);//左斜受力筋
                // A1 is the ratio (L5 + L6) / L3, passed on as tanA. sinA1 and cosA1 are that rise
                // and L3 over the hypotenuse sqrt(L3² + (L5 + L6)²). Example: L3 = 1500 and L5 +
                // L6 = 2000 give 2500, sin 0.8 and cos 0.6. The squares are formed in int, so each
                // side must stay below 46341.
                double A1 = (double)(L5 + L6) / (double)L3;
                double sinA1 = (L5 + L6) / System.Math.Sqrt(L3 * L3 + (L5 + L6) * (L5 + L6));
                double cosA1 = L3 / System.Math.Sqrt(L3 * L3 + (L5 + L6) * (L5 + L6));
                // This B1 is a local double (L2 + L6) / L3. It is handed to the right-side bars as
                // their p_tanB1, while the left side receives the right's B2.
                double B1 = (double)(L2 + L6) / (double)L3;
                // X1 is the uncut oblique length: the width 2*L2 + L5 + L6 divided by sinA1. With
                // L2 = 500, L5 + L6 = 2000 and sinA1 = 0.8, it is 3000 / 0.8 = 3750, truncated to
                // int.
                int X1 = (int)((L2 * 2 + L5 + L6) / sinA1);
                // The band width k measured along the slant; it is passed as p_RangeXie.
                int tr1 = (int)(k / sinA1);
                // Clear gap between neighbouring bars of the band: (k - Num*Dia) / (Num - 1). With
                // k from the tag formula, this gives JMSpace back, for example (500 - 100)/4 =
                // 100. The tag needs a Num above 1, since Num - 1 is the divisor.
                int OneRange = (int)((k - tagL.TagJ.Num * tagL.TagJ.Dia) / (tagL.TagJ.Num - 1));
                // L1_cross1 = L2 - L2 / A1, and wiseL1 adds half the slant band width to it. X11 =
                // tr1 - wiseL1 is the end offset; when it is zero or below, the helper gives every
                // bar the full length.
                double L1_cross1 = L2 - L2 / A1;
                double wiseL1 =  k / 2d / sinA1+ L1_cross1;
                int X11 = (int)(tr1 - wiseL1);
                #endregion
                #region 右斜向筋
                // Mirrors the left block using L4, the right band width q and tagR, giving X2,
                // OneRange2, tr2 and X12.
                PE.Format.clsTag tagR = new PE.Format.clsTag(J_Oblique_R);//右斜受力筋
                double A2 = (double)(L5 + L6) / (double)L4;
                double sinA2 = (L5 + L6) / System.Math.Sqrt(L4 * L4 + (L5 + L6) * (L5 + L6));
                double cosA2 = L4 / System.Math.Sqrt(L4 * L4 + (L5 + L6) * (L5 + L6));
                double B2 = (double)(L2 + L6) / (double)L4;
                int X2 = (int)((L2 * 2 + L5 + L6) / sinA2);
                int OneRange2 = (int)((q - tagR.TagJ.Num * tagR.TagJ.Dia) / (tagR.TagJ.Num - 1));
                int tr2 = (int)(q / sinA2);
                double L1_cross2 = L2 - L2 / A2;
                double wiseL2 = q / 2d / sinA2 + L1_cross2;
                int X12 = (int)(tr2 - wiseL2);
                #endregion
                // The same whetherWZ rule as the other shapes; WZ is empty unless whetherWZ is
                // exactly "是".
                string whetherWZ = m_parts.GetParaValue("whetherWZ");
                string WZ = "";
                if (whetherWZ == "是")
                {
                    WZ = m_parts.GetParaValue("WZ_Down");
                }
                // Each oblique group passes its end offset as both p_X3 and p_X4, with its own
                // ratio as tanA and the opposite side's ratio as tanB1.
                FillSingleJ_TriangleXie(m_JPackages[i],"斜向筋L", J_Oblique_L, WZ,  X1, X11, X11, sinA1, cosA1, A1, B2, tr1, OneRange, "Down");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "斜向筋-#1", rowID);
                FillSingleJ_TriangleXie(m_JPackages[i], "斜向筋R", J_Oblique_R, WZ, X2, X12, X12, sinA2, cosA2, A2, B1, tr2, OneRange2, "Down");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "斜向筋-#1", rowID);
                // Horizontal main bars: each tag entry keeps its own Num, with length 2*L2 + L3 +
                // L4 less twice m_BHC.
                FillSingleJ_TriangleHeng(m_JPackages[i], "横向筋", J_Crosswise, WZ, L2, L3, L4, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋", rowID);
                // The five distribution groups all use J_FBJin and pass "0" in place of WZ. The
                // upper group averages 2*L2 and 2*L2 + L3 + L4 over L2 + L6, and the lower is full
                // length over L2 + L5. The three longitudinal groups run from L2 + L5 to 2*L2 + L5
                // + L6 over L3 and L4, and at full length over L2*2.
                FillSingleJ_Heng1(m_JPackages[i], "横向分部筋-上部", J_FBJin, "0", L2 * 2, L2 * 2 + L3 + L4, L2 + L6, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋-#1", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "横向分部筋-下部", J_FBJin, "0", L2 * 2 + L3 + L4, L2 * 2 + L3 + L4, L2 + L5, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋-#2", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向分部筋-左部", J_FBJin, "0", L2 + L5, L2 * 2 + L5 + L6, L3, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋-#1", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向分部筋-中部", J_FBJin, "0", L2 * 2 + L5 + L6, L2 * 2 + L5 + L6, L2 * 2, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋-#2", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向分部筋-右部", J_FBJin, "0", L2 + L5, L2 * 2 + L5 + L6, L4, " Down ");
                m_JPackages[i].JCollection.FillSingleID("三角形承台", "横向筋-#3", rowID);
            }
        }
        /// <summary>
        /// 计算六边形桩承台
        /// </summary>
        private void CaleChengTai_Hexagon()
        {
            for (int i =0 ; i < m_parts.Table.Rows.Count ;i++)
            {
                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"RowID"));
                string name = m_parts.GetOtherParaValue(i,"Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"Num"));
                m_JPackages.AddNewPackage(name);
                m_JPackages[i].Num = num;
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                int L3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L3")));
                int B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B2")));
                int B3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B3")));
                string Jstrh = m_parts.GetOtherParaValue(i, "J_Heng");
                string Jstrz = m_parts.GetOtherParaValue(i, "J_Zong");
                string whetherWZ = m_parts.GetParaValue("whetherWZ");
                string WZ = "";
                if (whetherWZ == "是")
                {
                    WZ = m_parts.GetParaValue("WZ_Down");
                }
                // Horizontal bars average L1 and 2*L2 + L1 and are counted over 2*B2. Example: L1
                // = 2000, L2 = 500 and m_BHC = 50 give (2000 + 3000)/2 - 100 = 2400.
                FillSingleJ_Heng(m_JPackages[i], "横向筋", Jstrh, WZ, L1, 2 * L2 + L1, B2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "横向筋-#1", rowID);
                // The side groups pass 0 and 2*B2, so FillSingleJ_Zong takes its zero-start
                // branch, with length B2 - 2*m_BHC counted over L2. The middle group passes equal
                // ends 2*B2 and is counted over L1. Left and right use identical arguments.
                FillSingleJ_Zong(m_JPackages[i], "纵向筋(左边)", Jstrz, WZ, 0, 2 * B2, L2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#1", rowID);
                FillSingleJ_Zong(m_JPackages[i], "纵向筋(中间)", Jstrz, WZ, 2 * B2, 2 * B2, L1,"Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#2", rowID);
                FillSingleJ_Zong(m_JPackages[i], "纵向筋(右边)", Jstrz, WZ, 0, 2 * B2, L2,"Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#3", rowID);
            }
            
        }

        /// <summary>
        /// 计算八边形桩承台
        /// </summary>
        private void CaleChengTai_Octacyclic()
        {
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {

                int rowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string name = m_parts.GetOtherParaValue(i, "Name");
                int num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                m_JPackages.AddNewPackage(name);
                m_JPackages[i].Num = num;
                int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L1")));
                int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L2")));
                int L3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L3")));
                int B1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B1")));
                int B2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B2")));
                int B3 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B3")));
                string Jstrh = m_parts.GetOtherParaValue(i, "J_Heng");
                string Jstrz = m_parts.GetOtherParaValue(i, "J_Zong");
                string whetherWZ = m_parts.GetParaValue("whetherWZ");
                string WZ = "";
                if (whetherWZ == "是")
                {
                    WZ = m_parts.GetParaValue("WZ_Down");
                }
                // The outer horizontal groups average L1 and L1 + 2*L2 and are counted over B2;
                // the middle group is full length L1 + 2*L2, counted over B1. The longitudinal
                // groups do the same with B1, B1 + 2*B2 and the spreads L2 and L1. All six go
                // through FillSingleJ_Heng1, whose equal-ends branch serves the middle groups.
                FillSingleJ_Heng1(m_JPackages[i], "横向筋1", Jstrh, WZ, L1, L1 + 2 * L2, B2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "横向筋-#1", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "横向筋2", Jstrh, WZ, L1 + 2 * L2, L1 + 2 * L2, B1, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "横向筋-2#", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "横向筋3", Jstrh, WZ, L1, L1 + 2 * L2, B2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "横向筋-#3", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向筋1", Jstrz, WZ, B1,  B1 + 2 * B2, L2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#1", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向筋2", Jstrz, WZ,  B1 + 2 * B2,  B1 + 2 * B2, L1, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#2", rowID);
                FillSingleJ_Heng1(m_JPackages[i], "纵向筋1", Jstrz, WZ,  B1,  B1 + 2 * B2, L2, "Down");
                m_JPackages[i].JCollection.FillSingleID("六边形桩承台", "纵向筋-#1", rowID);
            }
        }
        #region 用于计算筋
        #region 五边形筋计算
        /// <summary>
        /// Adds one bar for each entry in the parsed tag's TagJList, using that entry's Rate, Dia
        /// and Num. p_L is the span the bar runs along, and p_Lf is the extent the bars are spread
        /// over.
        /// </summary>
        private void FillSingleJ(PE.GJ.clsJPackage p_package, string p_JName, string p_J_Str, string p_WZ, int p_L, int p_Lf, string p_place)
        {
            string caleKind = m_parts.GetParaValue("CaleKind");
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);

            for (int j = 0; j < tag.TagJList.Count; j++)
            {
                PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJList[j]);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJList[j].Rate;
                singleJ.Dia = tag.TagJList[j].Dia;
                // A Num above zero in the tag entry is used as is. Otherwise GetJNum counts over
                // p_Lf less twice m_BHC in mode "进位+1".
                if (tag.TagJList[j].Num > 0)
                    singleJ.Num = tag.TagJList[j].Num;
                else
                    singleJ.Num = Project.clsPub.GetJNum("进位+1", p_Lf - 2 * m_BHC, tag.TagJList[j]);
                // Example: p_L = 3000 and m_BHC = 50 give a cut length of 2900.
                int len = p_L - 2 * m_BHC;
                // The entry's diameter is supplied as parameter d. GetWffsBySwapPara substitutes
                // it into p_WZ, CalExpression evaluates the text and ToInt makes the integer Pos.
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                // DaJLen and DaJKind take the JoinWffs and JoinKind that GetCaleInfo returned for
                // this entry.
                singleJ.DaJLen = caleinfo.JoinWffs;
                singleJ.DaJKind = caleinfo.JoinKind;
                singleJ.Class = m_JClass;
                p_package.JCollection.Add(singleJ);
            }
        }
        /// <summary>
        /// Same as FillSingleJ except for the derived count. With no Num in the tag, bars are
        /// counted over p_Lf less one m_BHC in mode "进位" and the result is doubled, since callers
        /// pass one strip width, (L - L1)/2 or (B - B1)/2.
        /// </summary>
        private void FillSingleJ_1(PE.GJ.clsJPackage p_package, string p_JName, string p_J_Str, string p_WZ, int p_L, int p_Lf, string p_place)
        {
            string caleKind = m_parts.GetParaValue("CaleKind");
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);

            for (int j = 0; j < tag.TagJList.Count; j++)
            {
                PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJList[j], m_BH, m_CoeMao, m_CoeDaJ);
                PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJList[j]);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJList[j].Rate;
                singleJ.Dia = tag.TagJList[j].Dia;
                if (tag.TagJList[j].Num > 0)
                    singleJ.Num = tag.TagJList[j].Num;
                else
                    singleJ.Num = 2 *Project.clsPub.GetJNum("进位", p_Lf - m_BHC, tag.TagJList[j]);
                int len = p_L - 2 * m_BHC;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                singleJ.DaJLen = caleinfo.JoinWffs;
                singleJ.DaJKind = caleinfo.JoinKind;
                singleJ.Class = m_JClass;
                p_package.JCollection.Add(singleJ);
            }
        }
        #endregion
        #region 六边形筋计算
        /// <summary>
        /// Builds each bar from tag.TagJ, using its Rate and Dia. Only the count and the d value
        /// read TagJList entry j.
        /// </summary>
        private void FillSingleJ_Zong(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str, string p_WZ, int p_L1, int p_L2,int p_B1, string p_place)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
            for (int j = 0; j < tag.TagJList.Count;j++)
            {
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                // With p_L1 of zero, the count is over p_B1 less m_BHC in mode "进位". Equal ends
                // count over the whole p_B1 in mode "进位+1". Any other pair leaves Num as the
                // constructor set it.
                if (p_L1 == 0)
                {
                    singleJ.Num = Project.clsPub.GetJNum("进位", p_B1 - m_BHC, tag.TagJList[j]);
                }
                else if (p_L1 == p_L2)
                {
                    singleJ.Num = Project.clsPub.GetJNum("进位+1",p_B1,tag.TagJList[j]);
                }

                // Length is the average of the two ends less twice m_BHC. Example: ends 0 and 1200
                // with m_BHC = 50 give 600 - 100 = 500.
                int len = (p_L1 + p_L2) / 2 - 2 * m_BHC;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                p_Package.JCollection.Add(singleJ);
            }
        }

        /// <summary>
        /// Like FillSingleJ_Zong, each bar is built from tag.TagJ, and entry j supplies only the d
        /// value.
        /// </summary>
        private void FillSingleJ_Heng(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str, string p_WZ, int p_L1, int p_L2, int p_B1, string p_place)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
            for (int j = 0; j < tag.TagJList.Count; j++)
            {
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                // The count spread is twice p_B1, less twice m_BHC, counted with mode "进位+1" from
                // tag.TagJ.
                int Num = 2 * p_B1;
                singleJ.Num = Project.clsPub.GetJNum("进位+1", Num - 2 * m_BHC, tag.TagJ);
                // Average length less twice m_BHC, so equal ends give the full span.
                int len = (p_L1 + p_L2) / 2 - 2 * m_BHC;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                p_Package.JCollection.Add(singleJ);
            }
        }

        /// <summary>
        /// Each bar is built from tag.TagJ, and entry j supplies only the d value. p_L1 and p_L2
        /// are the two end lengths of the band, and p_B1 is the extent it is spread over.
        /// </summary>
        private void FillSingleJ_Heng1(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str, string p_WZ, int p_L1, int p_L2, int p_B1, string p_place)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
            for (int j = 0; j < tag.TagJList.Count; j++)
            {
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                // Equal ends are counted over the full p_B1 in mode "进位+1". Unequal ends are
                // counted over p_B1 less m_BHC in mode "进位".
                if (p_L1 == p_L2)
                {
                    singleJ.Num = Project.clsPub.GetJNum("进位+1", p_B1, tag.TagJ);
                }
                else
                    singleJ.Num = Project.clsPub.GetJNum("进位", p_B1-m_BHC, tag.TagJ);
                // Example: ends 1000 and 2000 with m_BHC = 50 give 1500 - 100 = 1400.
                int len = (p_L1 + p_L2) / 2 - 2 * m_BHC;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                p_Package.JCollection.Add(singleJ);
            }
        }
        #endregion
        #region 三角形筋计算
        /// <summary>
        /// Splits the tag's Num bars of one oblique band into full-length bars and bars cut short
        /// at one or both ends. p_X3 and p_X4 are the starting offsets at the two ends, and each
        /// shortened bar steps them down by the pitch p_RangeOne + Dia. p_L is the uncut length.
        /// </summary>
        private void FillSingleJ_TriangleXie(PE.GJ.clsJPackage p_Package, string p_JName,string p_J_Str ,string p_WZ,int p_L, int p_X3,int p_X4, double p_sinA, double p_cosA, double p_tanA, double p_tanB1,int p_RangeXie,int p_RangeOne,string p_place)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
            // Only a positive offset leads to shortened bars; otherwise the last branch adds one
            // entry at full length.
            if (p_X3 > 0)
            {
                int len = 0;
                // q1 is the number of whole pitches that fit in p_X3, plus one. Example: p_X3 =
                // 250, p_RangeOne = 100 and Dia = 20 give 250/120 truncated to 2, so q1 is 3, and
                // the last offset used, 250 - 2*120 = 10, is still non-negative.
                int q1 = (int)(p_X3/ (p_RangeOne+tag.TagJ.Dia))+1;
                // The far end is given the same number of shortened bars as the near end.
                int w1 = q1;
                int q = q1 + w1;
                // When both sets of shortened bars fit in the tag's Num, the rest stay full
                // length. Example: Num 10 and q1 3 give 4 full bars of p_L - 2*m_BHC, then 3 bars
                // cut at one end and 3 cut at the other.
                if (q <= tag.TagJ.Num)
                {
                    singleJ.Name = p_JName;
                    singleJ.Rate = tag.TagJ.Rate;
                    singleJ.Dia = tag.TagJ.Dia;
                    singleJ.Num = tag.TagJ.Num - q1 * 2;
                    len = (p_L - m_BHC * 2);
                    System.Collections.ArrayList list = new System.Collections.ArrayList();
                    PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                    para.Name = "d";
                    para.Value = tag.TagJ.Dia.ToString();
                    list.Add(para);
                    int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                    singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                    p_Package.JCollection.Add(singleJ);
                    // Each near-end bar loses p_X3 / cosA, with p_X3 running 250, 130, 10 in the
                    // example before being lowered by one pitch.
                    if (q1 > 0)
                    {

                        for (int i = 0; i < q1; i++)
                        {
                            singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                            singleJ.Name = p_JName;
                            singleJ.Rate = tag.TagJ.Rate;
                            singleJ.Dia = tag.TagJ.Dia;
                            singleJ.Num = 1;
                            len = (int)(p_L - p_X3 / p_cosA - 2 * m_BHC);
                            p_X3 = p_X3 - (p_RangeOne + (int)singleJ.Dia);
                            para.Name = "d";
                            para.Value = tag.TagJ.Dia.ToString();
                            list.Add(para);
                            Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                            singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                            p_Package.JCollection.Add(singleJ);
                        }
                    }
                    // Each far-end bar loses z1 / sinA, where z1 = p_X4 * tanA / (1 + tanA /
                    // p_tanB1) scales the offset by both edge ratios.
                    if (w1 > 0)
                    {
                        for (int i = 0; i < w1; i++)
                        {
                            singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                            singleJ.Name = p_JName;
                            singleJ.Rate = tag.TagJ.Rate;
                            singleJ.Dia = tag.TagJ.Dia;
                            singleJ.Num = 1;
                            int z1 = (int)(p_X4 * p_tanA / (1 + p_tanA / p_tanB1));
                            len = (int)(p_L - z1 / p_sinA - 2 * m_BHC);
                            p_X4 = p_X4 - (p_RangeOne + (int)singleJ.Dia);
                            para.Name = "d";
                            para.Value = tag.TagJ.Dia.ToString();
                            list.Add(para);
                            Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                            singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                            p_Package.JCollection.Add(singleJ);
                        }
                    }
                }

                else
                {
                    // There are more shortened bars than the tag holds, so x = q1 + w1 - Num bars
                    // are cut at both ends and x1 = q1 - x and x2 = w1 - x at one end only, Num in
                    // total. Example: Num 4 and q1 = w1 = 3 give x = 2, x1 = 1 and x2 = 1. If Num
                    // is below q1, x1 and x2 are negative and their loops add nothing.
                    int Pos = 0;
                    System.Collections.ArrayList list;
                    PE.Para.clsBasePara para;
                    int x =(q1+w1-tag.TagJ.Num);
                    int x1 = q1 - x;
                    int x2 = w1 - x;
                    for (int i = 0; i < x; i++)
                    {
                        singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                        singleJ.Name = p_JName;
                        singleJ.Rate = tag.TagJ.Rate;
                        singleJ.Dia = tag.TagJ.Dia;
                        singleJ.Num = 1;
                        // z1 walks down from p_X3 less x1 pitches while z2 walks up from p_X4 less
                        // x2 + x - 1 pitches. So bar i pairs a smaller near offset with a larger
                        // far offset, and both cuts are taken off its length.
                        int z1 = p_X3 - x1 * (p_RangeOne + (int)singleJ.Dia) - i * (p_RangeOne + (int)singleJ.Dia);
                        int z2 = p_X4 - x2 * (p_RangeOne + (int)singleJ.Dia) - (x - 1) * (p_RangeOne + (int)singleJ.Dia) + i * (p_RangeOne + (int)singleJ.Dia);
                        int xiezi1 = (int)(z2 * p_tanA / (1 + p_tanA / p_tanB1));
                        len = (int)(p_L - z1 / p_cosA - xiezi1 / p_sinA - 2 * m_BHC);
                        list = new System.Collections.ArrayList();
                        para = new PE.Para.clsBasePara();
                        para.Name = "d";
                        para.Value = tag.TagJ.Dia.ToString();
                        list.Add(para);
                        Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                        singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                        p_Package.JCollection.Add(singleJ);
                    }

                    // These loops start from the unreduced p_X3 and p_X4, so the one-end bars take
                    // the largest offsets.
                    if (x1 > 0)
                    {

                        for (int i = 0; i < x1; i++)
                        {
                            singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                            singleJ.Name = p_JName;
                            singleJ.Rate = tag.TagJ.Rate;
                            singleJ.Dia = tag.TagJ.Dia;
                            singleJ.Num = 1;
                            len = (int)(p_L - p_X3 / p_cosA - 2 * m_BHC);
                            p_X3 = p_X3 - (p_RangeOne+(int)singleJ.Dia);
                            list = new System.Collections.ArrayList();
                            para = new PE.Para.clsBasePara();
                            para.Name = "d";
                            para.Value = tag.TagJ.Dia.ToString();
                            list.Add(para);
                            Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                            singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                            p_Package.JCollection.Add(singleJ);
                        }
                    }
                    if (x2 > 0)
                    {
                        for (int i = 0; i < x2; i++)
                        {
                            singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                            singleJ.Name = p_JName;
                            singleJ.Rate = tag.TagJ.Rate;
                            singleJ.Dia = tag.TagJ.Dia;
                            singleJ.Num = 1;
                            int z12 = (int)(p_X4 * p_tanA / (1 + p_tanA / p_tanB1));
                            len = (int)(p_L - z12 / p_sinA - 2 * m_BHC);
                            p_X4 = p_X4 - (p_RangeOne+(int)singleJ.Dia)  ;
                            list = new System.Collections.ArrayList();
                            para = new PE.Para.clsBasePara();
                            para.Name = "d";
                            para.Value = tag.TagJ.Dia.ToString();
                            list.Add(para);
                            Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                            singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                            p_Package.JCollection.Add(singleJ);
                        }
                    }
                }
            }
            else
            {
                // With no positive offset, the whole band is one entry of the tag's Num bars at
                // p_L less twice m_BHC.
                int len = 0;
                int Pos = 0;
                singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJ.Rate;
                singleJ.Dia = tag.TagJ.Dia;
                singleJ.Num = tag.TagJ.Num;
                len = (p_L - m_BHC*2);
                PE.Para.clsBasePara para;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJ.Dia.ToString();
                list.Add(para);
                Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list,p_WZ)));
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate,p_place,len,Pos,Pos);
                p_Package.JCollection.Add(singleJ);
            }
        }

        /// <summary>
        /// Adds one bar per TagJList entry with that entry's Rate, Dia and Num, so nothing is
        /// counted here.
        /// </summary>
        private void FillSingleJ_TriangleHeng(PE.GJ.clsJPackage p_Package, string p_JName, string p_J_Str, string p_WZ, int p_L1, int p_L2,int p_L3, string p_place)
        {
            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_Str);
            PE.Format.clsCaleInfo caleinfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ(tag.TagJ);
            for (int j = 0; j < tag.TagJList.Count; j++)
            {
                singleJ = new PE.GJ.clsSingleJ(tag.TagJList[j]);
                singleJ.Name = p_JName;
                singleJ.Rate = tag.TagJList[j].Rate;
                singleJ.Dia = tag.TagJList[j].Dia;
                singleJ.Num = tag.TagJList[j].Num;
                // With the caller's L2 = 500, L3 = L4 = 1500 and m_BHC = 50, the length is 1000 +
                // 3000 - 100 = 3900.
                int len = (p_L1 * 2 + p_L2 + p_L3) - 2 * m_BHC;
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = tag.TagJList[j].Dia.ToString();
                list.Add(para);
                int Pos = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(list, p_WZ)));//位置
                singleJ.Code = Project.clsCaleJ.GetJCode_VerMao(singleJ.Rate, p_place, len, Pos, Pos);
                p_Package.JCollection.Add(singleJ);
            }
        }
        #endregion
            #endregion
            #endregion
    
    }
}
