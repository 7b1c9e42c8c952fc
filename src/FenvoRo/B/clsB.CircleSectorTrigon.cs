/*
 * For each row of m_parts.Table, this code builds one plate member and fills it from two sources:
 * sheet-wide settings read once with GetParaValue, and the row's own cells read with
 * GetOtherParaValue. There are three builders: clsB_HalfCircle, clsB_Arc and clsB_Trigon. Each
 * builder first adds a package named m_name, then adds every result to m_JPackages[0]. For each
 * bar group the steps are always the same: parse a clsTag from a cell string, get a clsCaleInfo
 * from GetCaleInfo(tag.TagJ), and ask the member for a clsJCollection. That collection is stamped
 * with FillSingleID using the row's RowID and a group label, then added. A MD item is added as
 * well when the row's J_MD cell is not empty.
 */
using System;
using PE;
using PE.Parts;
using PE.GJ;
using PE.Model_J;
using PE.Format;

namespace FenvoRo.B
{
    public partial class clsB
    {
        /// <summary>
        /// For each row, builds a clsB_HalfCircle and emits two DiJin groups and two FuJin groups.
        /// It also emits two FenBuJin groups, but only when both Kind_X and Kind_Y are 0 or 1, plus
        /// an optional MD item. The kind strings chosen for FuJin are reused later as the end kinds
        /// of the FenBuJin calls.
        /// </summary>
        private void CaleSingleB_FG_Circle()
        {
            // These settings come from the sheet, not from a row, so each row's member gets the
            // same values.
            string DJCaleKind = m_parts.GetParaValue("DJCaleKind");
            string Mao_DiJin = m_parts.GetParaValue("Mao_DiJin");
            string FuJMaoInLKind = m_parts.GetParaValue("FuJMaoInLKind");
            string VerLen_FJ = m_parts.GetParaValue("VerLen_FJ");
            string Mao_FuJin = m_parts.GetParaValue("Mao_FuJin");
            string DaJ_FenBuJin = m_parts.GetParaValue("DaJ_FenBuJin");
            string NumCaleKind_FBJ = m_parts.GetParaValue("NumCaleKind_FBJ");
            string FBJCaleKind = m_parts.GetParaValue("FBJCaleKind");
            // H is only a fallback: it is used for a row whose own "H" cell converts to 0.
            int H = Project.clsPub.ToInt(m_parts.GetParaValue("H"));
            int BHC_B = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            // JB_DEF is the sheet-wide FenBuJin tag string, used when a row's J_FB cell is empty.
            string JB_DEF = m_parts.GetParaValue("J_FB");

            // All later adds go to package index 0, so the package added here must end up at that
            // index.
            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = m_num;

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                // nRowID is passed to every FillSingleID and SetID call for this row, so each
                // emitted item can be traced back to its source row.
                int nRowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                clsB_HalfCircle member = new clsB_HalfCircle();
                member.Para_CaleKind_DiJin = DJCaleKind;
                member.Para_CaleKind_FuJin_OutSide = FuJMaoInLKind;
                member.Para_CaleKind_FuJin_WZ = VerLen_FJ;
                member.Para_MinMao_DiJin = Mao_DiJin;
                member.Para_MinVerLen_FuJin = Mao_FuJin;
                member.Para_DaJie_FenBuJin = DaJ_FenBuJin;
                member.Para_CaleNumKinde_FenBuJin = NumCaleKind_FBJ;
                member.Para_CaleKind_FenBuJin = FBJCaleKind;
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // The names cross here: row cells A1–A4 feed member B1–B4, and row cells B1–B4
                // feed member H1–H4. The Sector builder keeps the same crossing, so keep both
                // builders in step when changing either one.
                member.B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A1"));
                member.B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A2"));
                member.B3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A3"));
                member.B4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A4"));
                member.H1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                member.H2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                member.H3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B3"));
                member.H4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B4"));
                // Only X, Y1 and Y2 go through CalExpression before ToInt, so these cells may hold
                // expressions; the other dimension cells must already be plain numbers.
                member.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "X")));
                member.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Y1")));
                member.OutY = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Y2")));
                member.BH = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H"));
                // A row thickness of 0 falls back to the sheet H. For example, a row "H" of 0 with
                // a sheet H of 120 gives BH = 120.
                if (member.BH == 0) member.BH = H;
                // J_X and J_Y feed the two DiJin groups, and J_F_X and J_F_Y feed the two FuJin
                // groups. JFX and JFY are also read again by the MD step below.
                string JDIRX = m_parts.GetOtherParaValue(i, "J_X");
                string JDIRY = m_parts.GetOtherParaValue(i, "J_Y");
                string JFX = m_parts.GetOtherParaValue(i, "J_F_X");
                string JFY = m_parts.GetOtherParaValue(i, "J_F_Y");

                member.Num = Num;
                // The member takes BHC_B from the sheet, while the MD step later uses the m_BHC
                // field instead.
                member.BHC = BHC_B;

                clsTag tag;
                clsCaleInfo caleinfo;
                clsJCollection JCollection;

                tag = new clsTag(JDIRX);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = new clsJCollection();
                JCollection = member.GetJCollection_DiJin_X(tag, caleinfo);
                // "#1" marks the X-direction group and "#2" the Y-direction group; the same
                // numbering is used for FuJin and FenBuJin.
                JCollection.FillSingleID("单板分割", "底筋-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JDIRY);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = member.GetJCollection_DiJin_Y(tag, caleinfo);
                JCollection.FillSingleID("单板分割", "底筋-#2", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFX);
                caleinfo = GetCaleInfo(tag.TagJ);
                string LeftKindX = "";
                string RightKindX = "";
                // Kind_X selects both the left end-kind string and which overload is called. Kinds
                // 0 and 1 pass TagL_X, with a fixed right kind "1-0". Kinds 2–4 pass no length,
                // with right kind "1-1". For example, Kind_X = 1 gives ("1-0", "1-0", TagL_X, …)
                // and Kind_X = 3 gives ("1-0", "1-1", tag, caleinfo). Any value outside 0–4 leaves
                // LeftKindX as "" and still takes the second overload.
                int Kind_X = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_X"));
                int TagL_X = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "TagL_X"));
                if (Kind_X == 0 || Kind_X == 1)
                {
                    if (Kind_X == 0)
                        LeftKindX = "1-1";
                    else
                        LeftKindX = "1-0";
                    JCollection = member.GetJCollection_FuJin_X(LeftKindX, "1-0", TagL_X, tag, caleinfo);
                }
                else
                {
                    if (Kind_X == 2)
                        LeftKindX = "1-1";
                    else if (Kind_X == 3)
                        LeftKindX = "1-0";
                    else if (Kind_X == 4)
                        LeftKindX = "0-0";
                    JCollection = member.GetJCollection_FuJin_X(LeftKindX, "1-1", tag, caleinfo);
                }
                JCollection.FillSingleID("单板分割", "负筋-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFY);
                caleinfo = GetCaleInfo(tag.TagJ);
                // Despite its name, RightKindX holds the Y-direction kind chosen from Kind_Y.
                // Kinds 0 and 1 pass TagL_Y with a fixed second kind "0-0", while kinds 2–4 use
                // "1-0" and no length. For example, Kind_Y = 0 gives ("1-1", "0-0", TagL_Y, …).
                int Kind_Y = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_Y"));
                int TagL_Y = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "TagL_Y"));
                if (Kind_Y == 0 || Kind_Y == 1)
                {
                    if (Kind_Y == 0)
                        RightKindX = "1-1";
                    else if (Kind_Y == 1)
                        RightKindX = "1-0";
                    JCollection = member.GetJCollection_FuJin_Y(RightKindX, "0-0", TagL_Y, tag, caleinfo);
                }
                else
                {
                    if (Kind_Y == 2)
                        RightKindX = "1-1";
                    else if (Kind_Y == 3)
                        RightKindX = "1-0";
                    else if (Kind_Y == 4)
                        RightKindX = "0-0";
                    JCollection = member.GetJCollection_FuJin_Y(RightKindX, "1-0", tag, caleinfo);
                }
                JCollection.FillSingleID("单板分割", "负筋-#2", nRowID);
                m_JPackages[0].Add(JCollection);

                // A non-empty row J_FB overrides the sheet default for this row only.
                string JFB = m_parts.GetOtherParaValue(i, "J_FB");
                if (JFB == "")
                    JFB = JB_DEF;
                tag = new clsTag(JFB);
                caleinfo = GetCaleInfo(tag.TagJ);

                // This condition and the one at the next block are the same, so the two FenBuJin
                // groups are either both emitted or both skipped. They run only when Kind_X and
                // Kind_Y are each 0 or 1, which is exactly when LeftKindX and RightKindX were set
                // in the length-taking branches above.
                if ((Kind_X == 0 || Kind_X == 1) && (Kind_Y == 0 || Kind_Y == 1))
                {
                    // The first length is the inner arc plus twice OutY. For example, an arc of
                    // 3000 and an OutY of 200 give 3400. The X kind and TagL_X come first, then
                    // the Y kind and TagL_Y are passed twice.
                    JCollection = member.GetJCollection_FenBuJin(
                        member.GetArc_In() + member.OutY * 2, member.H4,
                        member.H3, member.H3, member.H4, member.H4, member.H3,
                        LeftKindX,
                        TagL_X,
                        tag, caleinfo,
                        RightKindX,
                        TagL_Y, RightKindX,
                        TagL_Y);
                    // Appending FBJCaleKind to the label means the FenBuJin labels change with the
                    // sheet's FBJCaleKind setting.
                    JCollection.FillSingleID("单板分割",
                        "分布筋" + FBJCaleKind + "-#1",
                        nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                if ((Kind_Y == 0 || Kind_Y == 1) && (Kind_X == 0 || Kind_X == 1))
                {
                    // This second call mirrors the first. It uses member.L and B1–B4 as
                    // dimensions, puts the Y kind and TagL_Y first, and passes the X kind and
                    // TagL_X twice.
                    JCollection = member.GetJCollection_FenBuJin(
                        member.L, member.B1, member.B2, member.B3, member.B4,
                        member.H4, member.H3, RightKindX,
                        TagL_Y, tag, caleinfo,
                        LeftKindX,
                        TagL_X, LeftKindX,
                        TagL_X);
                    JCollection.FillSingleID("单板分割",
                        "分布筋" + FBJCaleKind + "-#2",
                        nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                // The MD item is built only when the row has its own J_MD cell; there is no sheet
                // default for it.
                string JMD_DEF = m_parts.GetOtherParaValue(i, "J_MD");
                if (JMD_DEF != "")
                {
                    // An MD_Num of 0 is treated as 1, so the count below is not zeroed by a blank
                    // setting.
                    int MD_Num = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Num"));
                    if (MD_Num == 0) MD_Num = 1;
                    int Dia;
                    // The upper bar diameter for the MD item comes from the tag string that
                    // GetNotNullString picks out of the two FuJin strings, rounded by ROUND.
                    string UpJ = Project.clsPub.GetNotNullString(JFX, JFY);
                    clsTag MDTag = new clsTag(UpJ);
                    Dia = Project.clsPub.ROUND(MDTag.TagJ.Dia);
                    // The count is Num × MD_Num × area, with the area converted by ToInt before
                    // multiplying. For example, Num 2, MD_Num 3 and an area that ToInt turns into
                    // 4 give num = 24.
                    int num = Num * MD_Num * Project.clsPub.ToInt(member.GetArea());
                    clsMD md = new clsMD();
                    md.Para_BH = member.BH;
                    md.Para_BHC = m_BHC;
                    md.Para_Kind = m_parts.GetParaValue("MD_Kind");
                    md.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    md.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    md.Para_UpDia = Dia;
                    md.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));
                    clsSingleJ singlej = md.GetSingleJ(JMD_DEF, num);
                    // The MD item gets an empty clsTagJ and is added directly to the package's
                    // JCollection rather than through Add.
                    singlej.SetID("单板分割", "马凳筋", new clsTagJ(), nRowID);
                    m_JPackages[0].JCollection.Add(singlej);
                }
            }
        }

        /// <summary>
        /// Works like the Circle builder but uses clsB_Arc, with a different Kind mapping for
        /// FuJin. A FuJin cell here may hold two tags joined by '+'. In that case the first tag
        /// becomes an arc group and the second a straight group, and the FenBuJin group is always
        /// emitted.
        /// </summary>
        private void CaleSingleB_FG_Sector()
        {
            string DJCaleKind = m_parts.GetParaValue("DJCaleKind");
            string Mao_DiJin = m_parts.GetParaValue("Mao_DiJin");
            string FuJMaoInLKind = m_parts.GetParaValue("FuJMaoInLKind");
            string VerLen_FJ = m_parts.GetParaValue("VerLen_FJ");
            string Mao_FuJin = m_parts.GetParaValue("Mao_FuJin");
            string DaJ_FenBuJin = m_parts.GetParaValue("DaJ_FenBuJin");
            string NumCaleKind_FBJ = m_parts.GetParaValue("NumCaleKind_FBJ");
            string FBJCaleKind = m_parts.GetParaValue("FBJCaleKind");
            int H = Project.clsPub.ToInt(m_parts.GetParaValue("H"));
            int BHC_B = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            string JB_DEF = m_parts.GetParaValue("J_FB");

            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = m_num;

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int nRowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                // Row values are read into locals first, then copied onto the member below, with
                // the same A→B and B→H name crossing as in the Circle builder.
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                int A1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A1"));
                int A2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A2"));
                int A3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A3"));
                int A4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A4"));
                int B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                int B3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B3"));
                int B4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B4"));
                // Here the length comes from X1, not X as in the Circle builder, and X2/Y2 supply
                // OutX/OutY; R is read as a plain number.
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "X1")));
                int H1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Y1")));
                string JDIRX = m_parts.GetOtherParaValue(i, "J_X");
                string JDIRY = m_parts.GetOtherParaValue(i, "J_Y");
                string JFX = m_parts.GetOtherParaValue(i, "J_F_X");
                string JFY = m_parts.GetOtherParaValue(i, "J_F_Y");

                clsB_Arc member = new clsB_Arc();
                member.R = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "R"));
                member.OutX = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "X2")));
                member.OutY = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Y2")));
                member.Para_CaleKind_DiJin = DJCaleKind;
                member.Para_CaleKind_FuJin_OutSide = FuJMaoInLKind;
                member.Para_CaleKind_FuJin_WZ = VerLen_FJ;
                member.Para_MinMao_DiJin = Mao_DiJin;
                member.Para_MinVerLen_FuJin = Mao_FuJin;
                member.Para_DaJie_FenBuJin = DaJ_FenBuJin;
                member.Para_CaleNumKinde_FenBuJin = NumCaleKind_FBJ;
                member.Para_CaleKind_FenBuJin = FBJCaleKind;
                member.Num = Num;
                member.BHC = BHC_B;
                member.B1 = A1;
                member.B2 = A2;
                member.B3 = A3;
                member.B4 = A4;
                member.H1 = B1;
                member.H2 = B2;
                member.H3 = B3;
                member.H4 = B4;
                member.L = L;
                member.H = H1;
                // Row "H" overrides the sheet thickness unless it converts to 0.
                member.BH = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H"));
                if (member.BH == 0) member.BH = H;

                clsTag tag;
                clsCaleInfo caleinfo;
                clsJCollection JCollection;

                tag = new clsTag(JDIRX);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = new clsJCollection();
                JCollection = member.GetJCollection_DiJin_X(tag, caleinfo);
                JCollection.FillSingleID("单板分割", "底筋-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JDIRY);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = member.GetJCollection_DiJin_Y(tag, caleinfo);
                JCollection.FillSingleID("单板分割", "底筋-#2", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFX);
                caleinfo = GetCaleInfo(tag.TagJ);
                // Kind_X maps 0 → "1-1", 1 → "0-1" and 2 → "0-0". Any other value leaves KindX as
                // "", and that empty string is what gets passed on unless a JMRamus check below
                // replaces it.
                string KindX = "";
                string KindY = "";
                int Kind_X = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_X"));
                if (Kind_X == 0)
                    KindX = "1-1";
                else if (Kind_X == 1)
                    KindX = "0-1";
                else if (Kind_X == 2)
                    KindX = "0-0";

                // A two-tag FuJin cell is split on '+', so the two parts must be joined by that
                // character. The first part goes to the arc overload, labelled "-#11", and the
                // second to the straight X overload, labelled "-#12".
                if (tag.TagJList.Count == 2)
                {
                    tag = new clsTag(JFX.Split('+')[0]);
                    caleinfo = GetCaleInfo(tag.TagJ);
                    // A JMRamus of -1 forces "0-1" and -2 forces "0-0"; any other value keeps the
                    // current KindX.
                    if (tag.TagJ.JMRamus == -1)
                    {
                        KindX = "0-1";
                    }
                    else if (tag.TagJ.JMRamus == -2)
                    {
                        KindX = "0-0";
                    }
                    JCollection =
                        member.GetJCollection_FuJin_Arc(KindX, "0-0", tag.TagJ.Len,
                        tag, caleinfo);
                    JCollection.FillSingleID("单板分割", "负筋-#11", nRowID);
                    m_JPackages[0].Add(JCollection);

                    tag = new clsTag(JFX.Split('+')[1]);
                    caleinfo = GetCaleInfo(tag.TagJ);
                    // KindX carries over from the first part. For example, with Kind_X 0 and a
                    // first part with JMRamus -1, KindX becomes "0-1". A second part whose JMRamus
                    // is neither -1 nor -2 then keeps "0-1", not "1-1".
                    if (tag.TagJ.JMRamus == -1)
                    {
                        KindX = "0-1";
                    }
                    else if (tag.TagJ.JMRamus == -2)
                    {
                        KindX = "0-0";
                    }
                    JCollection =
                        member.GetJCollection_FuJin_X(KindX, "0-0", tag.TagJ.Len,
                        tag, caleinfo);
                    JCollection.FillSingleID("单板分割", "负筋-#12", nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                else
                {
                    // For a single tag, a positive length in the tag selects the overload that
                    // takes that length. Otherwise the member works out the length itself. Both
                    // paths use the "-#1" label.
                    if (tag.TagJ.Len > 0)
                    {
                        JCollection =
                            member.GetJCollection_FuJin_X(KindX, "0-0", tag.TagJ.Len,
                            tag, caleinfo);
                        JCollection.FillSingleID("单板分割", "负筋-#1", nRowID);
                        m_JPackages[0].Add(JCollection);
                    }
                    else
                    {
                        JCollection =
                            member.GetJCollection_FuJin_X(KindX, "0-0",
                            tag, caleinfo);
                        JCollection.FillSingleID("单板分割", "负筋-#1", nRowID);
                        m_JPackages[0].Add(JCollection);
                    }
                }

                tag = new clsTag(JFY);
                caleinfo = GetCaleInfo(tag.TagJ);
                // Kind_Y uses the same mapping as Kind_X, and the Y side goes through the same
                // one-tag or two-tag split with labels "-#21"/"-#22" or "-#2".
                int Kind_Y = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_Y"));
                if (Kind_Y == 0)
                    KindY = "1-1";
                else if (Kind_Y == 1)
                    KindY = "0-1";
                else if (Kind_Y == 2)
                    KindY = "0-0";
                if (tag.TagJList.Count == 2)
                {
                    tag = new clsTag(JFY.Split('+')[0]);
                    caleinfo = GetCaleInfo(tag.TagJ);
                    if (tag.TagJ.JMRamus == -1)
                    {
                        KindY = "0-1";
                    }
                    else if (tag.TagJ.JMRamus == -2)
                    {
                        KindY = "0-0";
                    }
                    JCollection =
                        member.GetJCollection_FuJin_Arc(KindY, "0-0", tag.TagJ.Len,
                        tag, caleinfo);
                    JCollection.FillSingleID("单板分割", "负筋-#21", nRowID);
                    m_JPackages[0].Add(JCollection);

                    tag = new clsTag(JFY.Split('+')[1]);
                    caleinfo = GetCaleInfo(tag.TagJ);
                    // As on the X side, KindY set for the first part carries into the second
                    // unless JMRamus overrides it.
                    if (tag.TagJ.JMRamus == -1)
                    {
                        KindY = "0-1";
                    }
                    else if (tag.TagJ.JMRamus == -2)
                    {
                        KindY = "0-0";
                    }
                    JCollection =
                        member.GetJCollection_FuJin_Y(KindY, "0-0", tag.TagJ.Len,
                        tag, caleinfo);
                    JCollection.FillSingleID("单板分割", "负筋-#22", nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                else
                {
                    if (tag.TagJ.Len > 0)
                    {
                        JCollection =
                            member.GetJCollection_FuJin_Y(KindY, "0-0", tag.TagJ.Len,
                            tag, caleinfo);
                        JCollection.FillSingleID("单板分割", "负筋-#2", nRowID);
                        m_JPackages[0].Add(JCollection);
                    }
                    else
                    {
                        JCollection =
                            member.GetJCollection_FuJin_Y(KindY, "0-0",
                            tag, caleinfo);
                        JCollection.FillSingleID("单板分割", "负筋-#2", nRowID);
                        m_JPackages[0].Add(JCollection);
                    }
                }

                string JFB = m_parts.GetOtherParaValue(i, "J_FB");
                if (JFB == "")
                    JFB = JB_DEF;
                tag = new clsTag(JFB);
                caleinfo = GetCaleInfo(tag.TagJ);

                // Unlike the Circle builder, the FenBuJin group here has no Kind condition. It
                // receives the raw Kind numbers and full FuJin strings, including any '+' pair.
                JCollection = member.GetJCollection_FenBuJin(
                    Kind_X,
                    JFX,
                    Kind_Y,
                    JFY,
                    tag, caleinfo);
                JCollection.FillSingleID("单板分割", "分布筋" + FBJCaleKind + "-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                string JMD_DEF = m_parts.GetOtherParaValue(i, "J_MD");
                if (JMD_DEF != "")
                {
                    int MD_Num = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Num"));
                    if (MD_Num == 0) MD_Num = 1;
                    int Dia = 0;
                    // Diameter and count follow the same rule as in the Circle builder: the upper
                    // bar is taken from JFX/JFY, and num = Num × MD_Num × area after ToInt.
                    string UpJ = Project.clsPub.GetNotNullString(JFX, JFY);
                    clsTag MDTag = new clsTag(UpJ);
                    Dia = Project.clsPub.ROUND(MDTag.TagJ.Dia);
                    int num = Num * MD_Num * Project.clsPub.ToInt(member.GetArea());
                    clsMD md = new clsMD();
                    md.Para_BH = member.BH;
                    md.Para_BHC = m_BHC;
                    md.Para_Kind = m_parts.GetParaValue("MD_Kind");
                    md.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    md.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    md.Para_UpDia = Dia;
                    md.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));
                    clsSingleJ singlej = md.GetSingleJ(JMD_DEF, num);
                    singlej.SetID("单板分割", "马凳筋", new clsTagJ(), nRowID);
                    m_JPackages[0].JCollection.Add(singlej);
                }
            }
        }

        /// <summary>
        /// For each row, builds a clsB_Trigon with two DiJin groups and three FuJin groups (one Y,
        /// one left X, one right X). It adds up to three FenBuJin groups whose presence depends on
        /// which FuJin lengths are positive, plus an optional MD item. Only two sheet settings are
        /// passed to the member here.
        /// </summary>
        private void CaleSingleB_FG_Trigon()
        {
            string VerLen_FJ = m_parts.GetParaValue("VerLen_FJ");
            string NumCaleKind_FBJ = m_parts.GetParaValue("NumCaleKind_FBJ");
            int H = Project.clsPub.ToInt(m_parts.GetParaValue("H"));
            int BHC_B = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_B"));
            string JB_DEF = m_parts.GetParaValue("J_FB");

            m_JPackages.AddNewPackage(m_name);
            m_JPackages[0].Num = m_num;

            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                int nRowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
                clsB_Trigon member = new clsB_Trigon();
                member.Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                member.A1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A1"));
                member.A2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A2"));
                // A, B and H go through CalExpression, so these cells may hold expressions, while
                // A1, A2 and the lengths must be plain numbers.
                member.A = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A")));
                member.B = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                member.H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "H")));
                // Cells J_1–J_5 hold tag strings, M_1/M_2 extra strings for DiJin, and L_3–L_5 and
                // Kind_3–Kind_5 the length and kind for each FuJin group. Index 3 is the Y group,
                // 4 the left X group and 5 the right X group.
                string JDIRX = m_parts.GetOtherParaValue(i, "J_1");
                string MDIRX = m_parts.GetOtherParaValue(i, "M_1");
                string JDIRY = m_parts.GetOtherParaValue(i, "J_2");
                string MDIRY = m_parts.GetOtherParaValue(i, "M_2");
                string JFYIN = m_parts.GetOtherParaValue(i, "J_3");
                string JFXLEFT = m_parts.GetOtherParaValue(i, "J_4");
                string JFXRIGHT = m_parts.GetOtherParaValue(i, "J_5");
                int TagLFY = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_3"));
                int TagLFXLEFT = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_4"));
                int TagLFXRIGHT = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "L_5"));
                int KindFY = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_3"));
                int KindFXLEFT = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_4"));
                int KindFXRIGHT = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Kind_5"));

                member.Para_CaleKind_FuJin_WZ = VerLen_FJ;
                member.Para_CaleNumKinde_FenBuJin = NumCaleKind_FBJ;
                member.BHC = BHC_B;
                // Here the row's thickness is read from "BH", because the row's "H" cell already
                // feeds member.H as a dimension. A BH of 0 still falls back to the sheet H.
                member.BH = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "BH"));
                if (member.BH == 0) member.BH = H;

                clsTag tag;
                clsCaleInfo caleinfo;
                clsJCollection JCollection;

                tag = new clsTag(JDIRX);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = new clsJCollection();
                // The DiJin calls also receive the row's M_1 and M_2 strings, which the Circle and
                // Sector builders do not use.
                JCollection = member.GetJCollection_DiJin_X(tag, caleinfo, MDIRX);
                JCollection.FillSingleID("单板分割", "底筋-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JDIRY);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = member.GetJCollection_DiJin_Y(tag, caleinfo, MDIRY);
                JCollection.FillSingleID("单板分割", "底筋-#2", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFYIN);
                caleinfo = GetCaleInfo(tag.TagJ);
                // Each FuJin call passes its raw Kind number and length straight to the member;
                // unlike the other two builders, no kind string is built here.
                JCollection = member.GetJCollection_FuJin_Y(tag, caleinfo, KindFY, TagLFY);
                JCollection.FillSingleID("单板分割", "负筋-#1", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFXLEFT);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = member.GetJCollection_FuJin_X_Left(tag, caleinfo, KindFXLEFT, TagLFXLEFT);
                JCollection.FillSingleID("单板分割", "负筋-#2", nRowID);
                m_JPackages[0].Add(JCollection);

                tag = new clsTag(JFXRIGHT);
                caleinfo = GetCaleInfo(tag.TagJ);
                JCollection = member.GetJCollection_FuJin_X_Right(tag, caleinfo, KindFXRIGHT, TagLFXRIGHT);
                JCollection.FillSingleID("单板分割", "负筋-#3", nRowID);
                m_JPackages[0].Add(JCollection);

                // FenBuJin always uses the sheet-wide J_FB tag; this builder does not read a
                // row-level J_FB override.
                tag = new clsTag(JB_DEF);
                caleinfo = GetCaleInfo(tag.TagJ);
                // Each FenBuJin group depends on the FuJin lengths it joins. X needs all three
                // lengths positive, Y_Left needs L_4 and L_3, and Y_Right needs L_5 and L_3. For
                // example, L_3 = 800, L_4 = 600 and L_5 = 0 emit only "分布筋-#2".
                if (TagLFY > 0 && TagLFXLEFT > 0 && TagLFXRIGHT > 0)
                {
                    JCollection = member.GetJCollection_FenBuJin_X(tag, caleinfo, TagLFY);
                    JCollection.FillSingleID("单板分割", "分布筋-#1", nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                if (TagLFXLEFT > 0 && TagLFY > 0)
                {
                    JCollection = member.GetJCollection_FenBuJin_Y_Left
                        (tag, caleinfo, TagLFXLEFT);
                    JCollection.FillSingleID("单板分割", "分布筋-#2", nRowID);
                    m_JPackages[0].Add(JCollection);
                }
                if (TagLFXRIGHT > 0 && TagLFY > 0)
                {
                    JCollection = member.GetJCollection_FenBuJin_Y_Right
                        (tag, caleinfo, TagLFXRIGHT);
                    JCollection.FillSingleID("单板分割", "分布筋-#3", nRowID);
                    m_JPackages[0].Add(JCollection);
                }

                string JMD_DEF = m_parts.GetOtherParaValue(i, "J_MD");
                if (JMD_DEF != "")
                {
                    int MD_Num = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Num"));
                    if (MD_Num == 0) MD_Num = 1;
                    int Dia = 0;
                    // Unlike the other builders, the MD diameter here is picked from J_2 (the Y
                    // DiJin tag) and J_3 (the Y FuJin tag).
                    string UpJ = Project.clsPub.GetNotNullString(JDIRY, JFYIN);
                    clsTag MDTag = new clsTag(UpJ);
                    Dia = Project.clsPub.ROUND(MDTag.TagJ.Dia);
                    // The count uses member.Num, which was set from the row's "Num" cell at the
                    // top of the loop.
                    int num = member.Num * MD_Num * Project.clsPub.ToInt(member.GetArea());
                    clsMD md = new clsMD();
                    md.Para_BH = member.BH;
                    md.Para_BHC = m_BHC;
                    md.Para_Kind = m_parts.GetParaValue("MD_Kind");
                    md.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    md.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    md.Para_UpDia = Dia;
                    md.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));
                    clsSingleJ singlej = md.GetSingleJ(JMD_DEF, num);
                    singlej.SetID("单板分割", "马凳筋", new clsTagJ(), nRowID);
                    m_JPackages[0].JCollection.Add(singlej);
                }
            }
        }
    }
}
