/*
 * Builds the rebar take-off for a wall part made of four frame edges (left, right, bottom, top),
 * reading dimensions and rebar notation strings from the part's parameters and from per-edge style
 * definitions. The constructor loads the part and its settings: cover, anchorage and large-section
 * coefficients, rebar kind and grade. GetGangJPackages then walks each table row, asks the edge
 * builders for one bar collection per edge, and gathers them into packages. Each edge builder
 * parses notation strings into tags and hands every tag to the shared horizontal, vertical,
 * stirrup and tie builders here, which work out counts and pass shape and length to the project's
 * calculation routines. GetDocKind_J turns digits of a tag's value into the end-kind strings (such
 * as "Mao" or "NormalWZ") those routines take. The constructor must run first, since every builder
 * reads fields it sets.
 */
using System.Windows.Forms;


namespace FenvoRo.Q
{
    /// <summary>
    /// Holds one part's settings between the constructor and the builders. The builders are public
    /// and each reads m_parts and m_work, so they can be called on their own, but only
    /// GetGangJPackages keeps its result in a field.
    /// </summary>
    public class clsQ_RF
    {
        #region 字段
        /// <summary>
        /// Work context passed in. Its SavePath locates the part, its WorkInfo.JRate supplies the
        /// default rebar kind, and it is forwarded to every GetCaleInfo call.
        /// </summary>
        private PE.Work.clsWork m_work;
        private string m_name;
        
        //保护层厚度
        private int m_BHC;
        //保护层布置情况
        private string m_BH;

        //部品
        private PE.Parts.clsParts m_parts;
        /// <summary>
        /// Part identifier handed to clsParts together with the icon kind and save path to load the
        /// part's data.
        /// </summary>
        private int m_ID = 0;

        //锚固折算系数
        private string m_CoeMao = "1";
        //大截面钢筋调整系数
        private string m_CoeDaJ = "1";

        //构件钢筋级别
        private string m_JClass = "X";

        //钢筋配置类型
        private string m_JKind = "";

        //钢筋集
        private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();
        #endregion

        #region 构造函数
        public clsQ_RF(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
        {
            // Sets a static path on Ruler.clsFunction from the project path before any part data
            // is loaded, so the value is shared by every instance and by any later code that reads
            // it.
            Ruler.clsFunction.PATH = Project.clsPub.Path;

            m_name = p_name;
            m_ID = p_ID;
            m_work = p_work;
            // All parameter reads below and in the builders go through this object, so it must be
            // created before them.
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
            m_parts.Work = m_work;
            // Cover thickness parsed with ToInt. It is subtracted throughout from counting lengths
            // (for example H - m_BHC - 50) and passed to every length routine.
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_Q"));
            m_BH = m_parts.GetParaValue("BH_Q");
            // These two coefficients replace the "1" defaults with whatever the part holds, even
            // an empty string, and travel as strings into every GetCaleInfo call.
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            m_JKind = m_parts.GetParaValue("JKind");
            // When the part gives no rebar kind, the work's JRate is used instead, so m_JKind ends
            // up empty only if both are empty.
            if (m_JKind == "") m_JKind = m_work.WorkInfo.JRate;
            //构件级别
            string partsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind configPartsKind = new PE.Config.clsPartsKind();
            // The grade comes from the part-kind config. It later fills the package classes and,
            // with "G" appended, becomes the class of stirrups and middle bars.
            m_JClass = configPartsKind.GetGangJClass(partsKind);
        }
        #endregion

        #region 各方面方法    
        //获取钢筋集(独立构件模式)
        public PE.GJ.clsJPackages GetGangJPackages()
        {
            // Each row of the part's table becomes one package. RowID, Name and Num come from that
            // row, and the four edge styles plus Size_B and Size_H feed the edge builders.
            // Packages are added to the m_JPackages field, so calling this again appends the rows
            // a second time to the same returned object.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int id = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                string packageName = m_parts.GetOtherParaValue(i, "Name");
                int packageNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));

                PE.GJ.clsJPackage package = new PE.GJ.clsJPackage(packageName, packageNum);
                int size_B = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Size_B"));
                int size_H = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Size_H"));
                
                string p_Kind_Left = m_parts.GetOtherParaValue(i, "Kind_Left_Str");
                string p_Kind_Right = m_parts.GetOtherParaValue(i, "Kind_Right_Str");
                string p_Kind_Blow = m_parts.GetOtherParaValue(i, "Kind_Blow_Str");
                string p_Kind_Top = m_parts.GetOtherParaValue(i, "Kind_Top_Str");
				
				//人防墙边框
                //左边框
                PE.GJ.clsSingleJ jAll = new PE.GJ.clsSingleJ();
                // Left and right edges share GetJCollection_Side_LR. Each passes its own style
                // with the bottom and top styles, so that the vertical bars can span the full
                // height including both slabs.
                PE.GJ.clsJCollection jCollection = GetJCollection_Side_LR(p_Kind_Left, p_Kind_Blow, p_Kind_Top, size_B, size_H);
                for (int j = 0; j < jCollection.Count; j++)
                {
                    // The edge label is prefixed to the name before SetID, so the ID text carries
                    // the label twice. With j = 0 and name "水平筋(外侧)" it becomes
                    // "左边框左边框-水平筋(外侧)-#0". The counter j restarts for each edge, so IDs on
                    // different edges differ only through the label.
                    jCollection[j].Name = "左边框-" + jCollection[j].Name;
                    jCollection[j].SetID("人防墙", "左边框" + jCollection[j].Name + "-#" + j.ToString(), new PE.GJ.clsTagJ(), id);
                }
                package.Add(jCollection);

                //右边框
                jCollection = GetJCollection_Side_LR(p_Kind_Right, p_Kind_Blow, p_Kind_Top, size_B, size_H);
                for (int j = 0; j < jCollection.Count; j++)
                {
                    jCollection[j].Name = "右边框-" + jCollection[j].Name;
                    jCollection[j].SetID("人防墙", "右边框" + jCollection[j].Name + "-#" + j.ToString(), new PE.GJ.clsTagJ(), id);
                }
                package.Add(jCollection);

                //下边框
                jCollection = GetJCollection_Side_Blow(p_Kind_Blow, p_Kind_Left, p_Kind_Right, size_B, size_H);
                // The bottom and top builders take the left and right styles, whose end lengths
                // and style-8 substitutions set the horizontal span and end widths.
                for (int j = 0; j < jCollection.Count; j++)
                {
                    jCollection[j].Name = "下边框-" + jCollection[j].Name;
                    jCollection[j].SetID("人防墙", "下边框" + jCollection[j].Name + "-#" + j.ToString(), new PE.GJ.clsTagJ(), id);
                }
                package.Add(jCollection);

                //上边框
                jCollection = GetJCollection_Side_Top(p_Kind_Top, p_Kind_Left, p_Kind_Right, size_B, size_H);
                for (int j = 0; j < jCollection.Count; j++)
                {
                    jCollection[j].Name = "上边框-" + jCollection[j].Name;
                    jCollection[j].SetID("人防墙", "上边框" + jCollection[j].Name + "-#" + j.ToString(), new PE.GJ.clsTagJ(), id);
                }
                package.Add(jCollection);

                m_JPackages.Add(package);
            }
            //填充级别
            Project.clsPub.FillJClass(m_JPackages, m_JClass);
            // FillJClass runs over every package collected so far, including those from earlier
            // calls, using the grade read in the constructor.
            return m_JPackages;
        }

        //获取文档样式
        public string GetDocKind_J(PE.GJ.clsTagJ p_tagJ, string p_Style_J, string p_place)
        {
            string docKind = "";
            int p_Num = 0;
            // With a spacing set, the digits are taken from DelNum, otherwise from Len, so one
            // number can encode the kind at both ends of a bar.
            if (p_tagJ.JMSpace > 0) p_Num = p_tagJ.DelNum;
            else p_Num = p_tagJ.Len;
            // For "Left", a value above 10 keeps its first digit and a value up to 10 is used
            // whole. For any other place, a value above 10 keeps its second digit and anything up
            // to 10 becomes 0. Example: 24 gives 2 on the left and 4 on the right; 3 gives 3 on
            // the left and 0 on the right.
            if (p_place == "Left")
            {
                if (p_Num > 10)
                {
                    string str = p_Num.ToString();
                    p_Num = Project.clsPub.ToInt(str.Substring(0, 1));
                }
            }
            else
            {
                if (p_Num > 10)
                {
                    string str = p_Num.ToString();
                    p_Num = Project.clsPub.ToInt(str.Substring(1, 1));
                }
                else p_Num = 0;
            }
            // The digit is mapped per style. A digit with no entry (such as 3 under "Side_DK", or
            // 10 kept whole) or an unknown style leaves the empty string. Example: 24 under
            // "Side_Doc" yields "MaoAndWZ" for the left end and "MinWZ" for the right.
            if (p_Style_J == "Side_Doc")
            {
                if (p_Num == 0 || p_Num == 1) docKind = "Mao";
                else if (p_Num == 2) docKind = "MaoAndWZ";
                else if (p_Num == 3) docKind = "NormalWZ";
                else if (p_Num == 4) docKind = "MinWZ";
            }
            else if (p_Style_J == "Side_DK")
            {
                if (p_Num == 0 || p_Num == 1) docKind = "NormalWZ";
                else if (p_Num == 2) docKind = "MinWZ";
            }
            else if (p_Style_J == "Side_Blow")
            {
                // Under "Side_Blow" the mapping is the reverse of "Side_DK": 0 or 1 gives "MinWZ"
                // and 2 gives "NormalWZ".
                if (p_Num == 0 || p_Num == 1) docKind = "MinWZ";
                else if (p_Num == 2) docKind = "NormalWZ";
            }

            return docKind;
        }

        /// <summary>
        /// 获取钢筋集(人防墙左右侧边框)
        /// </summary>
        /// <param name="p_Kind_X">墙侧边框样式</param>
        /// <param name="p_Kind_Blow">墙底板样式</param>
        /// <param name="p_Kind_Top">墙顶板样式</param>
        /// <param name="p_Size_B">墙体宽度</param>
        /// <param name="p_Size_H">墙体高度</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_Side_LR(string p_Kind_X, string p_Kind_Blow, string p_Kind_Top, int p_Size_B, int p_Size_H)
        {
            //竖向墙体配置方案
            string WZ_X_Doc = m_parts.GetParaValue("WZ_X_Doc");
            //人防板钢筋集
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            // The edge's own style gives the widths and bar notations. The bottom and top styles
            // are read only to add their heights to the vertical run H.
            PE.Ico.clsIco ico_Left = new PE.Ico.clsIco(p_Kind_X);
            PE.Ico.clsIco ico_Blow = new PE.Ico.clsIco(p_Kind_Blow);
            PE.Ico.clsIco ico_Top = new PE.Ico.clsIco(p_Kind_Top);

            #region 人防板侧边钢筋
            // L is read from the style's "W" value and W1 from its "L" value. Their sum is the
            // edge width used as stirrup height and tie span below.
            int L = Project.clsPub.ToInt(ico_Left.GetParaValue("W"));
            int W1 = Project.clsPub.ToInt(ico_Left.GetParaValue("L"));
            int QH = Project.clsPub.ToInt(ico_Left.GetParaValue("QH"));

            #region 人防板侧边外侧水平钢筋
            string J_X_Out = ico_Left.GetParaValue("J_X_Out");
            PE.Format.clsTag tag = new PE.Format.clsTag(J_X_Out);
            // Each tag in the notation is one bar type. A tag with a positive Num uses that count;
            // otherwise the count comes from GetJNum over p_Size_H - 100 at the tag's spacing in
            // "进位+1" mode.
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_H - 100, tagJ_i.JMSpace);
                // Both ends of these bars are decoded from the same tag: the left end under
                // "Side_Doc" and the right end under "Side_DK".
                string Doc_Left = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, L, W1, 0, QH, Doc_Left, Doc_DK, caleInfo_i, WZ_X_Doc, WZ_X_Doc, num);
                jd.Name = "水平筋(外侧)";
                jCollection.Add(jd);
            }
            #endregion

            #region 人防板侧边内侧水平钢筋
            // Inner horizontal bars follow exactly the same steps as the outer ones; only the name
            // differs.
            string J_X_In = ico_Left.GetParaValue("J_X_In");
            tag = new PE.Format.clsTag(J_X_In);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_H - 100, tagJ_i.JMSpace);
                string Doc_Left = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, L, W1, 0, QH, Doc_Left, Doc_DK, caleInfo_i, WZ_X_Doc, WZ_X_Doc, num);
                jd.Name = "水平筋(内侧)";
                jCollection.Add(jd);
            }
            #endregion

            #region 箍筋内侧水平钢筋
            string J_X = ico_Left.GetParaValue("J_X");
            string J_Y_Side2 = ico_Left.GetParaValue("J_Y_Side2");
            // The first two stirrup sets span QH by W1 + L, and QH by W1 + L + L_Out. Both take
            // J_Y_Side2 as the companion notation, whose first tag gives the count and diameter
            // used to size inner stirrups.
            jCollection.Add(GetJCollection_GuJin_Z("水平筋", J_X, J_Y_Side2, QH, W1 + L, p_Size_H - 100));

            int QH_Out = Project.clsPub.ToInt(ico_Left.GetParaValue("QH_Out"));
            int L_Out = Project.clsPub.ToInt(ico_Left.GetParaValue("L_Out"));

            string J_X1 = ico_Left.GetParaValue("J_X1");
            jCollection.Add(GetJCollection_GuJin_Z("水平筋", J_X1, J_Y_Side2, QH, W1 + L + L_Out, p_Size_H - 100));

            string J_X2 = ico_Left.GetParaValue("J_X2");
            string J_Y = ico_Left.GetParaValue("J_Y");
            string p_Str = J_Y_Side2;
            // The third set falls back to J_Y when J_Y_Side2 is empty or a single space, so its
            // companion is taken from a non-blank notation. This set spans QH + QH_Out by W1 + L.
            if (p_Str == "" || p_Str == " ") p_Str = J_Y;
            jCollection.Add(GetJCollection_GuJin_Z("水平筋", J_X2, p_Str, QH + QH_Out, W1 + L, p_Size_H - 100));
            #endregion

            #region 人防板侧边竖直钢筋
            string WZ_Y_Blow = m_parts.GetParaValue("WZ_Y_Blow");
            string WZ_Y_Top = m_parts.GetParaValue("WZ_Y_Top");

            // H is the full vertical run: the bottom style's H_J and HQ_Blow, the top style's
            // HQ_Top, H_L, HQ_Top1 and HQ_Top2, plus the wall height. Example: wall 3000, H_J 300,
            // HQ_Blow 200, HQ_Top 250 and the rest 0 give 3750.
            int H = Project.clsPub.ToInt(ico_Blow.GetParaValue("H_J")) + Project.clsPub.ToInt(ico_Blow.GetParaValue("HQ_Blow")) + Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top")) + Project.clsPub.ToInt(ico_Top.GetParaValue("H_L")) + Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top1")) + Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top2")) + p_Size_H;
            int B = Project.clsPub.ToInt(ico_Top.GetParaValue("H_B"));

            //侧边外侧竖向钢筋人防侧墙
            string J_Y_Out = ico_Left.GetParaValue("J_Y_Out");
            // Outer, inner and plain vertical bars use the overload that takes the edge style, so
            // tags without Num get their count from the style-dependent length and mode helpers.
            jCollection.Add(GetJCollection_Y("纵向筋(外侧)", J_Y_Out, H, B, p_Kind_X, QH, WZ_Y_Blow, WZ_Y_Top));
            //侧边内侧竖向钢筋人防侧墙
            string J_Y_In = ico_Left.GetParaValue("J_Y_In");
            jCollection.Add(GetJCollection_Y("纵向筋(内侧)", J_Y_In, H, B, p_Kind_X, QH, WZ_Y_Blow, WZ_Y_Top));

            jCollection.Add(GetJCollection_Y("纵向筋", J_Y, H, B, p_Kind_X, QH, WZ_Y_Blow, WZ_Y_Top));

            string J_Y_Side1 = ico_Left.GetParaValue("J_Y_Side1");
            // End and opening-side vertical bars use the overload without the style, so their
            // count is the tag's Num as written, with no spacing-based calculation.
            jCollection.Add(GetJCollection_Y("纵向筋(端部)", J_Y_Side1, H, B, QH, WZ_Y_Blow, WZ_Y_Top));

            jCollection.Add(GetJCollection_Y("纵向筋(洞边)", J_Y_Side2, H, B, QH, WZ_Y_Blow, WZ_Y_Top));
            #endregion

            #region 左右侧边部分纵向拉筋
            string J_LaJie = ico_Left.GetParaValue("J_LaJie");
            tag = new PE.Format.clsTag(J_LaJie);
            // The main ties are added even when J_LaJie is empty. Their first count runs along the
            // style-dependent length and mode; the second runs along H - m_BHC - 50 in "进位" mode.
            jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, GetLf_J_Y_LeftOrRight(p_Kind_X), H - m_BHC - 50, GetNumCalcKind_J_Y_LeftOrRight(p_Kind_X), "进位"));

            string J_LaJie_X = ico_Left.GetParaValue("J_LaJie_X");
            // Each extra tie set is added only when its notation is non-empty. It is counted
            // across the given span in "进位+1" mode and up H - m_BHC - 50 in "进位" mode, and the tie
            // length comes from the first size passed.
            if (J_LaJie_X != "")
            {
                tag = new PE.Format.clsTag(J_LaJie_X);
                // For J_LaJie_X the tie length is based on L + W1, and its count runs across QH +
                // QH_Out less both covers.
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, L + W1, QH + QH_Out - 2 * m_BHC, H - m_BHC - 50, "进位+1", "进位"));
            }
            string J_LaJie_X1 = ico_Left.GetParaValue("J_LaJie_X1");
            if (J_LaJie_X1 != "")
            {
                tag = new PE.Format.clsTag(J_LaJie_X1);
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, L + W1 + L_Out, QH + QH_Out - 2 * m_BHC, H - m_BHC - 50, "进位+1", "进位"));
            }
            string J_LaJie_Y = ico_Left.GetParaValue("J_LaJie_Y");
            if (J_LaJie_Y != "")
            {
                tag = new PE.Format.clsTag(J_LaJie_Y);
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH + QH_Out, L + W1 - 2 * m_BHC, H - m_BHC - 50, "进位+1", "进位"));
            }
            string J_LaJie_Y1 = ico_Left.GetParaValue("J_LaJie_Y1");
            if (J_LaJie_Y1 != "")
            {
                tag = new PE.Format.clsTag(J_LaJie_Y1);
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, L + W1 - 2 * m_BHC, H - m_BHC - 50, "进位+1", "进位"));
            }
            #endregion
            #endregion

            #region 人防墙侧边的立柱钢筋                       

            // As with the end bars, column vertical bar counts come straight from each tag's Num.
            string J_Y_Z_Out = ico_Left.GetParaValue("J_Y_Z_Out");
            jCollection.Add(GetJCollection_Y("纵向筋(立柱)", J_Y_Z_Out, H, B, QH, WZ_Y_Blow, WZ_Y_Top));

            string J_Y_Z_In = ico_Left.GetParaValue("J_Y_Z_In");
            jCollection.Add(GetJCollection_Y("纵向筋(立柱)", J_Y_Z_In, H, B, QH, WZ_Y_Blow, WZ_Y_Top));

            string J_GuJin_Z = ico_Left.GetParaValue("J_GuJin_Z");
            int B_Z = Project.clsPub.ToInt(ico_Left.GetParaValue("B_Z"));
            // Column stirrups measure B_Z by QH + QH_Out and are counted along H + B - 2 * m_BHC,
            // with the outer column bar notation as companion. Example: H 3750, B 200 and cover 25
            // give 3900.
            int QH_Z = QH + Project.clsPub.ToInt(ico_Left.GetParaValue("QH_Out"));
            int Lf_Z = H + B - 2 * m_BHC;
            jCollection.Add(GetJCollection_GuJin_Z("立柱箍筋", J_GuJin_Z, J_Y_Z_Out, B_Z, QH_Z, Lf_Z));
            #endregion

            return jCollection;
        }

        /// <summary>
        /// 获取钢筋集(人防墙侧边框底板)
        /// </summary>
        /// <param name="p_Kind_Blow">墙侧边框样式</param>
        /// <param name="p_Kind_Left">墙左端部分配筋样式</param>
        /// <param name="p_Kind_Right">墙右端部分配筋样式</param>
        /// <param name="p_Size_B">墙体宽度</param>
        /// <param name="p_Size_H">墙体高度</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_Side_Blow(string p_Kind_Blow, string p_Kind_Left, string p_Kind_Right, int p_Size_B, int p_Size_H)
        {
            //竖向墙体配置方案
            string WZ_X_Doc = m_parts.GetParaValue("WZ_X_Doc");
            //竖直钢筋底部配置方案
            string WZ_Y_Blow = m_parts.GetParaValue("WZ_Y_Blow");
            //竖直钢筋顶部配置方案
            string WZ_Y_Top = m_parts.GetParaValue("WZ_Y_Top");
            //是否有内底板
            string InJ = m_parts.GetParaValue("InJ");

            //人防板钢筋集
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            // The bottom style supplies heights and bar notations. The left and right styles
            // supply the end widths and the end lengths added to the wall width.
            PE.Ico.clsIco ico_Blow = new PE.Ico.clsIco(p_Kind_Blow);
            PE.Ico.clsIco ico_Left = new PE.Ico.clsIco(p_Kind_Left);
            PE.Ico.clsIco ico_Right = new PE.Ico.clsIco(p_Kind_Right);

            //获取宽度+侧边框尺寸
            int L = Project.clsPub.ToInt(ico_Left.GetParaValue("W"));
            // The style-8 substitution below changes only the end widths passed to the horizontal
            // bar builders. The span B still adds H and H_R, which are read from "L" unchanged.
            int H = Project.clsPub.ToInt(ico_Left.GetParaValue("L"));
            //人防门区段的距离特殊配置
            if (ico_Left.Name == "人防墙-左端样式8")
            {
                //这里因为要考虑门部分的占位情况，需要设计2个参数：B_Z和B
                //这里要减去人防门的宽度，以立柱计算的为准
                L = Project.clsPub.ToInt(ico_Left.GetParaValue("B_Z"));
            }
            int QH = Project.clsPub.ToInt(ico_Left.GetParaValue("QH"));
            int QH_Out = Project.clsPub.ToInt(ico_Left.GetParaValue("QH_Out"));

            int L_R = Project.clsPub.ToInt(ico_Right.GetParaValue("W"));
            int H_R = Project.clsPub.ToInt(ico_Right.GetParaValue("L"));
            //人防门区段的距离特殊配置
            if (ico_Right.Name == "人防墙-右端样式8")
            {
                //这里因为要考虑门部分的占位情况，需要设计2个参数：B_Z和B
                //这里要减去人防门的宽度，以立柱计算的为准
                L_R = Project.clsPub.ToInt(ico_Right.GetParaValue("B_Z"));
            }

            //获取底板尺寸
            int HQ_Blow = Project.clsPub.ToInt(ico_Blow.GetParaValue("HQ_Blow"));//包侧高度
            int HQ_Blow_Small = Project.clsPub.ToInt(ico_Blow.GetParaValue("HQ_Blow_Small"));//底部小包侧高度
            int H_J = Project.clsPub.ToInt(ico_Blow.GetParaValue("H_J"));
            // B is the horizontal run: both end lengths plus the wall width. Example: ends 400 and
            // 400 with a wall of 6000 give 6800.
            int B = H + H_R + p_Size_B;
            int Lf = 0;
            string casleKind = "";
            // With an inner bottom slab ("是"), horizontal bars are counted over HQ_Blow + H_J - 50
            // - m_BHC in "进位" mode; any other value counts over HQ_Blow - 100 in "进位+1" mode.
            // Example: HQ_Blow 300, H_J 250 and cover 25 give 475 with the slab and 200 without.
            if (InJ == "是")
            {
                Lf = HQ_Blow + H_J - 50 - m_BHC;
                casleKind = "进位";
            }
            else
            {
                Lf = HQ_Blow - 100;
                casleKind = "进位+1";
            }


            string J_X_Out = ico_Blow.GetParaValue("J_X_Out");
            // Outer, inner and middle horizontal bars share B, the end widths, Lf and the mode.
            // Both of their ends are decoded under "Side_Doc".
            jCollection.Add(GetJCollection_X("水平筋(外侧)", J_X_Out, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));

            string J_X_In = ico_Blow.GetParaValue("J_X_In");
            jCollection.Add(GetJCollection_X("水平筋(内侧)", J_X_In, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));

            string J_X_Mod = ico_Blow.GetParaValue("J_X_Mod");
            jCollection.Add(GetJCollection_X("水平筋(中间)", J_X_Mod, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));

            string J_Side1 = ico_Blow.GetParaValue("J_Side1");
            // Base and opening-side bars use the overload without Lf, so only a tag's own Num sets
            // their count.
            jCollection.Add(GetJCollection_X("水平筋(基底)", J_Side1, B, L, L_R, QH, WZ_X_Doc));

            string J_Side2 = ico_Blow.GetParaValue("J_Side2");
            jCollection.Add(GetJCollection_X("水平筋(洞侧)", J_Side2, B, L, L_R, QH, WZ_X_Doc));

            string J_Side3 = ico_Blow.GetParaValue("J_Side3");
            jCollection.Add(GetJCollection_X("水平筋(洞侧)", J_Side3, B, L, L_R, QH, WZ_X_Doc));

            string J_Y_Out = ico_Blow.GetParaValue("J_Y_Out");
            PE.Format.clsTag tag = new PE.Format.clsTag(J_Y_Out);
            // Vertical bars here are counted along p_Size_B - 100 in "进位+1" mode when the tag has
            // no Num. The bottom end is decoded under "Side_Blow" and the other end under
            // "Side_DK".
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_B - 100, tagJ_i.JMSpace);
                string Doc_Blow = GetDocKind_J(tagJ_i, "Side_Blow", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                //竖直筋配筋都在一排
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, HQ_Blow + H_J, 0, QH, Doc_Blow, Doc_DK, caleInfo_i, WZ_Y_Blow, WZ_X_Doc, num);
                jd.Name = "纵向筋(外侧)";
                jCollection.Add(jd);
            }
            string J_Y_In = ico_Blow.GetParaValue("J_Y_In");
            tag = new PE.Format.clsTag(J_Y_In);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_B - 100, tagJ_i.JMSpace);
                string Doc_Blow = GetDocKind_J(tagJ_i, "Side_Blow", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                //竖直筋配筋都在一排
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, HQ_Blow + H_J, 0, QH, Doc_Blow, Doc_DK, caleInfo_i, WZ_Y_Blow, WZ_X_Doc, num);
                jd.Name = "纵向筋(内侧)";
                jCollection.Add(jd);
            }

            string J_Y = ico_Blow.GetParaValue("J_Y");
            // Vertical stirrups come from GetJCollection_GuJin_L. The second set is taller by
            // HQ_Blow_Small and pairs with J_Side3; the third is wider by the bottom style's
            // QH_Out.
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y, J_Side2, QH, HQ_Blow + H_J, p_Size_B - 100));
            string J_Y1 = ico_Blow.GetParaValue("J_Y1");
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y1, J_Side3, QH, HQ_Blow + HQ_Blow_Small + H_J, p_Size_B - 100));
            string J_Y2 = ico_Blow.GetParaValue("J_Y2");
            int QH_Out_Blow = Project.clsPub.ToInt(ico_Blow.GetParaValue("QH_Out"));
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y2, J_Side2, QH + QH_Out_Blow, HQ_Blow + H_J, p_Size_B - 100));

            string J_LaJie = ico_Blow.GetParaValue("J_LaJie");
            tag = new PE.Format.clsTag(J_LaJie);
            // Bottom ties are based on QH and counted over Lf in "进位-1" mode and along p_Size_B -
            // 100 in "进位+1" mode, whatever InJ holds.
            jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, Lf, p_Size_B - 100, "进位-1", "进位+1"));

            return jCollection;
        }

        /// <summary>
        /// 获取钢筋集(人防墙侧边框顶板)
        /// </summary>
        /// <param name="p_Kind_Top">墙侧边框样式</param>
        /// <param name="p_Kind_Left">墙左端部分配筋样式</param>
        /// <param name="p_Kind_Right">墙右端部分配筋样式</param>
        /// <param name="p_Size_B">墙体宽度</param>
        /// <param name="p_Size_H">墙体高度</param>
        /// <returns></returns>
        public PE.GJ.clsJCollection GetJCollection_Side_Top(string p_Kind_Top, string p_Kind_Left, string p_Kind_Right, int p_Size_B, int p_Size_H)
        {
            //竖向墙体配置方案
            string WZ_X_Doc = m_parts.GetParaValue("WZ_X_Doc");
            //竖直钢筋底部配置方案
            string WZ_Y_Blow = m_parts.GetParaValue("WZ_Y_Blow");
            //竖直钢筋顶部配置方案
            string WZ_Y_Top = m_parts.GetParaValue("WZ_Y_Top");
            //是否有内顶板
            string InB = m_parts.GetParaValue("InB");

            //人防板钢筋集
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Ico.clsIco ico_Top = new PE.Ico.clsIco(p_Kind_Top);
            PE.Ico.clsIco ico_Left = new PE.Ico.clsIco(p_Kind_Left);
            PE.Ico.clsIco ico_Right = new PE.Ico.clsIco(p_Kind_Right);

            //获取宽度+侧边框尺寸
            int L = Project.clsPub.ToInt(ico_Left.GetParaValue("W"));
            int H = Project.clsPub.ToInt(ico_Left.GetParaValue("L"));
            //人防门区段的距离特殊配置
            if (ico_Left.Name == "人防墙-左端样式8")
            {
                //这里因为要考虑门部分的占位情况，需要设计2个参数：B_Z和B
                //这里要减去人防门的宽度，以立柱计算的为准
                L = Project.clsPub.ToInt(ico_Left.GetParaValue("B_Z"));
            }
            // QH comes from the left style, as in the bottom builder. The QH_Out used later for
            // beam stirrups is read from the top style instead.
            int QH = Project.clsPub.ToInt(ico_Left.GetParaValue("QH"));
            int L_R = Project.clsPub.ToInt(ico_Right.GetParaValue("W"));
            //人防门区段的距离特殊配置
            if (ico_Right.Name == "人防墙-右端样式8")
            {
                //这里因为要考虑门部分的占位情况，需要设计2个参数：B_Z和B
                //这里要减去人防门的宽度，以立柱计算的为准
                L_R = Project.clsPub.ToInt(ico_Right.GetParaValue("B_Z"));
            }
            int H_R = Project.clsPub.ToInt(ico_Right.GetParaValue("L"));

            //直接获取顶板外尺寸
            int HQ_Top = Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top"));
            int HQ_Top1 = Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top1"));
            int HQ_Top2 = Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top2"));
            int HQ_Top_Small = Project.clsPub.ToInt(ico_Top.GetParaValue("HQ_Top_Small"));
            int B_J = Project.clsPub.ToInt(ico_Top.GetParaValue("H_B"));
            int H_L = Project.clsPub.ToInt(ico_Top.GetParaValue("H_L"));
            //顶部距离墙体顶边多少mm
            int Size_H_Z = HQ_Top + HQ_Top1 + HQ_Top2 + H_L;
            int B = H + H_R + p_Size_B;
            int Lf = 0;
            string casleKind = "";
            // Four cases set the counting length. Inner top slab with a beam (H_L > 0): HQ_Top1 +
            // B_J - 50 - m_BHC in "进位". Inner slab without a beam: HQ_Top + B_J - 2 * m_BHC in
            // "进位-1". No inner slab with a beam: HQ_Top1 - 100 in "进位+1". Otherwise: HQ_Top - 50 -
            // m_BHC in "进位". Example: no inner slab, H_L 0, HQ_Top 400 and cover 25 give 325.
            if (InB == "是")
            {
                if (H_L > 0)
                {
                    Lf = HQ_Top1 + B_J - 50 - m_BHC;
                    casleKind = "进位";
                }
                else
                {
                    Lf = HQ_Top + B_J - 2 * m_BHC;
                    casleKind = "进位-1";
                }
            }
            else
            {
                if (H_L > 0)
                {
                    Lf = HQ_Top1 - 100;
                    casleKind = "进位+1";
                }
                else
                {
                    Lf = HQ_Top - 50 - m_BHC;
                    casleKind = "进位";
                }
            }

            //水平钢筋配置
            string J_X_Out = ico_Top.GetParaValue("J_X_Out");
            jCollection.Add(GetJCollection_X("水平筋(外侧)", J_X_Out, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));
            string J_X_In = ico_Top.GetParaValue("J_X_In");
            jCollection.Add(GetJCollection_X("水平筋(内侧)", J_X_In, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));
            string J_X_Mod = ico_Top.GetParaValue("J_X_Mod");
            jCollection.Add(GetJCollection_X("水平筋(中间)", J_X_Mod, B, L, L_R, QH, WZ_X_Doc, Lf, casleKind));

            // When HQ_Top2 is positive, the same three horizontal notations are added a second
            // time, counted over HQ_Top2 - 50 - m_BHC in "进位" mode. Those bars then appear twice
            // in the collection with separate counts.
            if (HQ_Top2 > 0)
            {
                jCollection.Add(GetJCollection_X("水平筋(外侧)", J_X_Out, B, L, L_R, QH, WZ_X_Doc, HQ_Top2 - 50 - m_BHC, "进位"));
                jCollection.Add(GetJCollection_X("水平筋(内侧)", J_X_In, B, L, L_R, QH, WZ_X_Doc, HQ_Top2 - 50 - m_BHC, "进位"));
                jCollection.Add(GetJCollection_X("水平筋(中间)", J_X_Mod, B, L, L_R, QH, WZ_X_Doc, HQ_Top2 - 50 - m_BHC, "进位"));
            }

            string J_Side1 = ico_Top.GetParaValue("J_Side1");
            jCollection.Add(GetJCollection_X("水平筋(顶)", J_Side1, B, L, L_R, QH, WZ_X_Doc));

            string J_Side2 = ico_Top.GetParaValue("J_Side2");
            jCollection.Add(GetJCollection_X("水平筋(洞侧)", J_Side2, B, L, L_R, QH, WZ_X_Doc));

            string J_Side3 = ico_Top.GetParaValue("J_Side3");
            jCollection.Add(GetJCollection_X("水平筋(洞侧)", J_Side3, B, L, L_R, QH, WZ_X_Doc));

            string J_L_Left = ico_Top.GetParaValue("J_L_Left");
            // Beam bars on both sides use the count-from-Num overload, with the same span and end
            // widths as the other horizontals.
            jCollection.Add(GetJCollection_X("卧梁筋", J_L_Left, B, L, L_R, QH, WZ_X_Doc));

            string J_L_Right = ico_Top.GetParaValue("J_L_Right");
            jCollection.Add(GetJCollection_X("卧梁筋", J_L_Right, B, L, L_R, QH, WZ_X_Doc));

            string J_L_GuJin = ico_Top.GetParaValue("J_L_GuJin");
            int QH_Out = Project.clsPub.ToInt(ico_Top.GetParaValue("QH_Out"));
            // Beam stirrups take H_L as width and QH + QH_Out as height. They are counted along H
            // + H_R + p_Size_B - 100, which equals B - 100.
            jCollection.Add(GetJCollection_GuJin_L("卧梁箍筋", J_L_GuJin, J_L_Left, H_L, QH + QH_Out, H + H_R + p_Size_B - 100));

            string J_Y_Out = ico_Top.GetParaValue("J_Y_Out");
            PE.Format.clsTag tag = new PE.Format.clsTag(J_Y_Out);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_B - 100, tagJ_i.JMSpace);
                string Doc_Top = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                // The end kinds go in the other order here: the "Side_DK" kind is passed first and
                // the "Side_Doc" kind second, paired with WZ_X_Doc and WZ_Y_Top respectively.
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, Size_H_Z, B_J, QH, Doc_DK, Doc_Top, caleInfo_i, WZ_X_Doc, WZ_Y_Top, num);
                jd.Name = "纵向筋(外侧)";
                jCollection.Add(jd);
            }

            string J_Y_In = ico_Top.GetParaValue("J_Y_In");
            tag = new PE.Format.clsTag(J_Y_In);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_B - 100, tagJ_i.JMSpace);
                string Doc_Top = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_DK = GetDocKind_J(tagJ_i, "Side_DK", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, Size_H_Z, B_J, QH, Doc_DK, Doc_Top, caleInfo_i, WZ_X_Doc, WZ_Y_Top, num);
                jd.Name = "纵向筋(内侧)";
                jCollection.Add(jd);
            }

            string J_Y_Mod = ico_Top.GetParaValue("J_Y_Mod");
            tag = new PE.Format.clsTag(J_Y_Mod);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum("进位+1", p_Size_B - 100, tagJ_i.JMSpace);
                // Middle vertical bars do not use GetSingleJ_Q_ByDocKind. They get shape code
                // "001" with a length from GetLen_rectangleGuJ over Size_H_Z + B_J, and the grade
                // with "G" appended.
                PE.GJ.clsSingleJ jd = new PE.GJ.clsSingleJ(tagJ_i, caleInfo_i);
                jd.Num = num;
                int Len_M = Project.clsPub.GetLen_rectangleGuJ(Size_H_Z + B_J, m_BHC, tagJ_i.Dia);
                jd.Code = Project.clsPub.GetJCode("001", Len_M);
                jd.Class = m_JClass + "G";
                jd.Name = "纵向筋(中间)";
                jCollection.Add(jd);
            }

            string J_Y = ico_Top.GetParaValue("J_Y");
            // Vertical stirrups mirror the bottom builder with Size_H_Z + B_J as height. The
            // second set adds HQ_Top_Small; the third widens by the top style's QH_Out.
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y, J_Side2, QH, Size_H_Z + B_J, p_Size_B - 100));
            string J_Y1 = ico_Top.GetParaValue("J_Y1");
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y1, J_Side3, QH, Size_H_Z + HQ_Top_Small + B_J, p_Size_B - 100));
            string J_Y2 = ico_Top.GetParaValue("J_Y2");
            int QH_Out_Top = Project.clsPub.ToInt(ico_Top.GetParaValue("QH_Out"));
            jCollection.Add(GetJCollection_GuJin_L("纵向箍筋", J_Y2, J_Side2, QH + QH_Out_Top, Size_H_Z + B_J, p_Size_B - 100));

            string J_LaJie = ico_Top.GetParaValue("J_LaJie");
            tag = new PE.Format.clsTag(J_LaJie);
            // With HQ_Top2 present, two tie sets are added, one over Lf and one over HQ_Top2 - 50
            // - m_BHC, both in "进位+1" mode across. Otherwise a single set over Lf in "进位" mode is
            // added.
            if (HQ_Top2 > 0)
            {
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, Lf, p_Size_B - 100, "进位+1", "进位+1"));
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, HQ_Top2 - 50 - m_BHC, p_Size_B - 100, "进位+1", "进位+1"));
            }
            else
            {
                jCollection.Add(GetSingleJ_LaJie(tag.TagJ, QH, Lf, p_Size_B - 100, "进位", "进位+1"));
            }

            return jCollection;
        }
        /// <summary>
        /// Builds horizontal bars whose count is the tag's Num as written, with no spacing-based
        /// fallback. p_W1, p_L and p_W2 go to the calculation in that order, and the same scheme
        /// p_WZ is used for both ends.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_X(string p_name, string p_J, int p_L, int p_W1, int p_W2, int p_QH, string p_WZ)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                string Doc_Left = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_Right = GetDocKind_J(tagJ_i, "Side_Doc", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, p_W1, p_L, p_W2, p_QH, Doc_Left, Doc_Right, caleInfo_i, p_WZ, p_WZ, tagJ_i.Num);
                jd.Name = p_name;
                // Num is assigned again after the calculation so that each bar carries the tag's
                // count.
                jd.Num = tagJ_i.Num;
                jCollection.Add(jd);
            }

            return jCollection;
        }
        /// <summary>
        /// Same as the short overload, except that a tag without a positive Num is counted by
        /// GetJNum over p_Lf in the mode the caller chose. The bottom and top builders pick that
        /// length and mode from their slab and beam options.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_X(string p_name, string p_J, int p_L, int p_W1, int p_W2, int p_QH, string p_WZ, int p_Lf, string p_NumCaleKind)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                string Doc_Left = GetDocKind_J(tagJ_i, "Side_Doc", "Left");
                string Doc_Right = GetDocKind_J(tagJ_i, "Side_Doc", "Right");
                int num = 0;
                if (tagJ_i.Num > 0) num = tagJ_i.Num;
                else num = Project.clsPub.GetJNum(p_NumCaleKind, p_Lf, tagJ_i.JMSpace);
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, p_W1, p_L, p_W2, p_QH, Doc_Left, Doc_Right, caleInfo_i, p_WZ, p_WZ, num);
                jd.Name = p_name;
                jd.Num = num;
                jCollection.Add(jd);
            }

            return jCollection;
        }
        /// <summary>
        /// Builds vertical bars with the count taken from the tag alone. The bottom end is decoded
        /// under "Side_Blow" from the first digit and the top end under "Side_Doc" from the second,
        /// with end schemes p_WZ_Blow and p_WZ_Top.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_Y(string p_name, string p_J, int p_H, int p_BH, int p_QH, string p_WZ_Blow, string p_WZ_Top)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = tagJ_i.Num;
                string Doc_Blow = GetDocKind_J(tagJ_i, "Side_Blow", "Left");
                string Doc_Top = GetDocKind_J(tagJ_i, "Side_Doc", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, p_H, p_BH, p_QH, Doc_Blow, Doc_Top, caleInfo_i, p_WZ_Blow, p_WZ_Top, num);
                jd.Num = num;
                jd.Name = p_name;
                jCollection.Add(jd);
            }
            return jCollection;
        }
        /// <summary>
        /// Like the shorter overload, but a tag without a positive Num is counted from the edge
        /// style via GetNumCalcKind_J_Y_LeftOrRight and GetLf_J_Y_LeftOrRight. Both helpers re-read
        /// the style for each such tag and depend only on p_icoStr and the part's InDoc.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_Y(string p_name, string p_J, int p_H, int p_BH, string p_icoStr, int p_QH, string p_WZ_Blow, string p_WZ_Top)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int num = 0;
                if (tagJ_i.Num > 0)
                {
                    num = tagJ_i.Num;
                }
                else
                {
                    num = Project.clsPub.GetJNum(GetNumCalcKind_J_Y_LeftOrRight(p_icoStr), GetLf_J_Y_LeftOrRight(p_icoStr), tagJ_i.JMSpace);
                }
                string Doc_Blow = GetDocKind_J(tagJ_i, "Side_Blow", "Left");
                string Doc_Top = GetDocKind_J(tagJ_i, "Side_Doc", "Right");
                PE.GJ.clsSingleJ jd = Project.clsCaleJ.GetSingleJ_Q_ByDocKind(tagJ_i, m_BHC, 0, p_H, p_BH, p_QH, Doc_Blow, Doc_Top, caleInfo_i, p_WZ_Blow, p_WZ_Top, num);
                jd.Num = num;
                jd.Name = p_name;
                jCollection.Add(jd);
            }
            return jCollection;
        }
        /// <summary>
        /// Returns the length over which an edge's vertical bars and main ties are counted, chosen
        /// by the style name and the part's InDoc value.
        /// </summary>
        public int GetLf_J_Y_LeftOrRight(string p_icoStr)
        {
            int Lf = 0;
            PE.Ico.clsIco ico = new PE.Ico.clsIco(p_icoStr);
            int L = Project.clsPub.ToInt(ico.GetParaValue("L"));
            int W = Project.clsPub.ToInt(ico.GetParaValue("W"));
            int B_Z = Project.clsPub.ToInt(ico.GetParaValue("B_Z"));
            string inDoc = m_parts.GetParaValue("InDoc");

            //非门部分竖向钢筋的长度确定
            if (ico.Name == "人防墙-左端样式5" || ico.Name == "人防墙-右端样式5")
            {
                //平水板包侧部分
                int QH = Project.clsPub.ToInt(ico.GetParaValue("QH"));
                // Style 5 uses the full perimeter of the end block. Example: L 400, W 200 and QH
                // 250 give 600 * 2 + 500 = 1700.
                Lf = (L + W) * 2 + QH * 2;
            }
            else if (ico.Name == "人防墙-左端样式6" || ico.Name == "人防墙-右端样式6")
            {
                //平水板包侧部分带凸出部分
                int QH = Project.clsPub.ToInt(ico.GetParaValue("QH"));
                int QH_Out = Project.clsPub.ToInt(ico.GetParaValue("QH_Out"));
                // Style 6 adds QH_Out to QH in the same perimeter. Example: QH_Out 100 with the
                // values above gives 1900.
                Lf = (L + W) * 2 + (QH + QH_Out) * 2;
            }
            else
            {
                //内顶板、内底板布置钢筋
                if (inDoc == "是")
                {
                    //左右2端无包侧部分，和现浇墙体的连接方式相同，略有区别
                    if (B_Z > 0)
                    {
                        // With InDoc "是", the length is L + W less two covers, and also less B_Z
                        // when B_Z is positive. Without it, only L counts, less 100 and B_Z, or
                        // less 50 and one cover. Example: L 400, W 200, cover 25 and B_Z 0 give
                        // 550 with InDoc and 325 without.
                        Lf = L - B_Z + W - 2 * m_BHC;
                    }
                    else
                    {
                        Lf = L + W - 2 * m_BHC;
                    }
                }
                else
                {
                    //都有包侧部分
                    if (B_Z > 0)
                    {
                        Lf = L - 100 - B_Z;
                    }
                    else
                    {
                        Lf = L - 50 - m_BHC;
                    }
                }
            }

            return Lf;
        }
        /// <summary>
        /// Picks the GetJNum mode that goes with GetLf_J_Y_LeftOrRight. Style 5 uses "进位"; style 6
        /// has no case here and follows the InDoc rules. With InDoc "是", a blank J_Side1 (empty or
        /// one space) gives "进位", or "进位+1" when B_Z is positive; a set J_Side1 gives "进位-1", or
        /// "进位" with B_Z. Without InDoc the result is "进位", or "进位+1" with B_Z.
        /// </summary>
        public string GetNumCalcKind_J_Y_LeftOrRight(string p_icoStr)
        {
            PE.Ico.clsIco ico = new PE.Ico.clsIco(p_icoStr);
            int B_Z = Project.clsPub.ToInt(ico.GetParaValue("B_Z"));
            string J_Side1 = ico.GetParaValue("J_Side1");
            string zyNum = "";
            string inDoc = m_parts.GetParaValue("InDoc");

            //非门部分竖向钢筋的数量确定
            if (ico.Name == "人防墙-左端样式5" || ico.Name == "人防墙-右端样式5")
            {
                zyNum = "进位";
            }
            else
            {
                //内顶板、内底板布置钢筋
                if (inDoc == "是")
                {
                    //左右2端无包侧部分，和现浇墙体的连接方式相同
                    if (J_Side1 == "" || J_Side1 == " ")
                    {
                        //内底板，有包侧部分无横向钢筋
                        zyNum = "进位";
                        if (B_Z > 0)
                        {
                            zyNum = "进位+1";
                        }
                    }
                    else
                    {
                        //内底板，有包侧部分有横向钢筋
                        zyNum = "进位-1";
                        if (B_Z > 0)
                        {
                            zyNum = "进位";
                        }
                    }
                }
                else
                {
                    //都有包侧部分
                    zyNum = "进位";
                    if (B_Z > 0)
                    {
                        zyNum = "进位+1";
                    }
                }
            }

            return zyNum;
        }
        /// <summary>
        /// Builds rectangular stirrups of shape code "300" sized p_B by p_H, plus inner stirrups
        /// for tags whose JMRamus is 4 or more. Only the first tag of the companion p_J_Z is read,
        /// for its Num and Dia, and only to size the inner stirrups.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_GuJin_Z(string p_Name, string p_J_GuJin, string p_J_Z, int p_B, int p_H, int p_Lf)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag_Z = new PE.Format.clsTag(p_J_Z);
            int DiaNum = tag_Z.TagJ.Num;
            double Dia = tag_Z.TagJ.Dia;

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_GuJin);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int Ramus = tagJ_i.JMRamus;
                int Lf_GuJ = Project.clsPub.GetLen_rectangleGuJ(p_B, m_BHC, tagJ_i.Dia);
                int Lf_GuJ2 = Project.clsPub.GetLen_rectangleGuJ(p_H, m_BHC, tagJ_i.Dia);
                PE.GJ.clsSingleJ jd = new PE.GJ.clsSingleJ(tagJ_i, caleInfo_i);
                // Outer stirrups use the tag's Num when it is positive; otherwise GetJNum over
                // p_Lf in "进位+1" mode.
                if (tagJ_i.Num > 0) jd.Num = tagJ_i.Num;
                else jd.Num = Project.clsPub.GetJNum("进位+1", p_Lf, tagJ_i.JMSpace);
                jd.Name = p_Name;
                jd.Code = Project.clsPub.GetJCode("300", Lf_GuJ, Lf_GuJ2);
                jd.Class = m_JClass + "G";
                jCollection.Add(jd);

                // Ramus / 2 is integer division, so JMRamus 4 or 5 gives 2 and adds one inner
                // stirrup per outer position, and 6 gives 3 and adds two. The inner width comes
                // from GetB_GuJ_Inset, while the height reuses Lf_GuJ2.
                int GuJ_Inset = Ramus / 2;
                if (GuJ_Inset > 1)
                {
                    Lf_GuJ = Project.clsPub.GetB_GuJ_Inset(p_B, m_BHC, Ramus, DiaNum, Dia, tagJ_i.Dia);
                    jd = new PE.GJ.clsSingleJ(tagJ_i, caleInfo_i);
                    jd.Name = p_Name + "(内)";
                    jd.Num = (tagJ_i.Num > 0 ? tagJ_i.Num : Project.clsPub.GetJNum("进位+1", p_Lf, tagJ_i.JMSpace)) * (GuJ_Inset - 1);
                    jd.Code = Project.clsPub.GetJCode("300", Lf_GuJ, Lf_GuJ2);
                    jd.Class = m_JClass + "G";
                    jCollection.Add(jd);
                }
            }

            return jCollection;
        }

        /// <summary>
        /// Unlike GetJCollection_GuJin_Z, each tag makes a single stirrup entry. Its width comes
        /// from GetB_GuJ with the companion's count and diameter, and its count is GetJNum over
        /// p_Lf in "进位+1" mode times JMRamus / 2; the tag's own Num is not used. Example: 20
        /// positions with JMRamus 4 give 40; JMRamus below 2 gives 0.
        /// </summary>
        public PE.GJ.clsJCollection GetJCollection_GuJin_L(string p_Name, string p_J_GuJin, string p_J_Z, int p_B, int p_H, int p_Lf)
        {
            PE.GJ.clsJCollection jCollection = new PE.GJ.clsJCollection();

            PE.Format.clsTag tag_Z = new PE.Format.clsTag(p_J_Z);
            int DiaNum = tag_Z.TagJ.Num;
            double Dia = tag_Z.TagJ.Dia;

            PE.Format.clsTag tag = new PE.Format.clsTag(p_J_GuJin);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsTagJ tagJ_i = tag.TagJList[i];
                PE.Format.clsCaleInfo caleInfo_i = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tagJ_i, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
                int Ramus = tagJ_i.JMRamus;
                int Lf_GuJ = Project.clsPub.GetB_GuJ(p_B, m_BHC, Ramus, DiaNum, Dia, tagJ_i.Dia);
                int Lf_GuJ2 = Project.clsPub.GetLen_rectangleGuJ(p_H, m_BHC, tagJ_i.Dia);

                int GuJ_Inset = Ramus / 2;
                PE.GJ.clsSingleJ jd = new PE.GJ.clsSingleJ(tagJ_i, caleInfo_i);
                jd.Num = Project.clsPub.GetJNum("进位+1", p_Lf, tagJ_i.JMSpace) * GuJ_Inset;
                jd.Name = p_Name;
                jd.Code = Project.clsPub.GetJCode("300", Lf_GuJ, Lf_GuJ2);
                jd.Class = m_JClass + "G";
                jCollection.Add(jd);
            }

            return jCollection;
        }

        /// <summary>
        /// Builds one tie entry of shape code "002" whose length comes from GetLen_rectangleGuJ
        /// over p_QH. Its count is the product of a count along p_Lf1 in the first mode and a count
        /// along p_Lf2 in the second mode.
        /// </summary>
        public PE.GJ.clsSingleJ GetSingleJ_LaJie(PE.GJ.clsTagJ p_tagJ, int p_QH, int p_Lf1, int p_Lf2, string p_NumCalcKind1, string p_NumCalcKind2)
        {
            int Num1 = Project.clsPub.GetJNum(p_NumCalcKind1, p_Lf1, p_tagJ.JMSpace);
            int Num2 = Project.clsPub.GetJNum(p_NumCalcKind2, p_Lf2, p_tagJ.JMSpace);
            // A positive tag Num replaces only the first count; the second is always computed. A
            // positive DelNum then multiplies the total. Example: Num 5 and 20 along the second
            // length give 100, and DelNum 2 makes it 200.
            if (p_tagJ.Num > 0)
            {
                Num1 = p_tagJ.Num;
            }
            int SingleJ_Num = Num1 * Num2;
            if (p_tagJ.DelNum > 0)
            {
                SingleJ_Num *= p_tagJ.DelNum;
            }
            PE.Format.clsCaleInfo caleInfo = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ, m_JKind, m_BH, m_CoeMao, m_CoeDaJ);
            PE.GJ.clsSingleJ jd = new PE.GJ.clsSingleJ(p_tagJ,caleInfo);
            jd.Num = SingleJ_Num;
            jd.Name = "拉筋";
            int Len_Z = Project.clsPub.GetLen_rectangleGuJ(p_QH, m_BHC, p_tagJ.Dia);
            jd.Code = Project.clsPub.GetJCode("002", Len_Z);

            return jd;
        }
        #endregion
    }
}
