/*
 * Turns each row of m_parts.Table into a package in m_JPackages and fills that package with J
 * collections chosen by the section style of the row's ico. For each row, the code adds one
 * package, sets its count and evaluates L. It then matches ico.Name against five style families,
 * copies section sizes from ico into a tydata object (clsTY_A, clsTY_B, clsTY_C or clsTY_D) and
 * calls that object's GetJCollection_* methods. Each matched style gets a base SL set, a left and
 * a right SL set when the shared jNum_A and that side's length are positive, and a set built from
 * the J_FB tag. FillSingleID stamps each collection with a style name, a label, the tag's TagJ and
 * the row's RowID before it is added to the newest package. CaleInfo for each tag comes from
 * Project.clsCaleJ.GetCaleInfo, which uses the class fields m_work, m_BH, m_CoeMao and m_CoeDaJ.
 */
using PE.Format;
using PE.Ico;
using Project;
using PE.GJ;
using PE.Model_J;


namespace FenvoRo.LX
{
    public partial class clsLX
    {

        /// <summary>
        /// Builds packages for every row of m_parts.Table, in order. A row whose ico name matches
        /// none of the style lists still gets a package with its Name and Num, but it gets no
        /// collections, because every Add of a collection happens inside a name branch.
        /// </summary>
        private void CaleJ_TY()
        {
            // jNum_A and Jmao_A are read once from m_parts as a whole, not per row. The same
            // values therefore drive the left and right SL sets of every row. A jNum_A of 0 or
            // below turns those side sets off for all rows, since each side call is guarded by
            // jNum_A > 0.
            int jNum_A = Project.clsPub.ToInt(m_parts.GetParaValue("Num_AngleJ"));
            // Jmao_A is passed only to the side overloads of the third style in each group (A3,
            // B3, C3, D3 and their clsTY_B, clsTY_C and clsTY_D counterparts). Base sets and the
            // other styles never receive it.
            string Jmao_A = m_parts.GetParaValue("Mao_AngleJ");

            // Rows are visited by index, and the same index i is handed to GetOtherParaValue to
            // read each column of that row.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                // lineID is the row's RowID value, not the loop index i. It is passed to every
                // FillSingleID call for this row, so each collection added below carries it.
                int lineID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                string name = m_parts.GetOtherParaValue(i, "Name");
                // A non-empty Place is appended in parentheses. Name "W1" with Place "2F" gives
                // the package name "W1(2F)", while an empty Place gives just "W1".
                string place = m_parts.GetOtherParaValue(i, "Place");

                //组名
                if (place != "")
                {
                    m_JPackages.AddNewPackage(name + "(" + place + ")");
                }
                else
                {
                    m_JPackages.AddNewPackage(name);
                }


                //个数
                int Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                // A count of zero or below is raised to 1. A row whose Num reads as 0 or -2
                // therefore still gets a package count of 1.
                if (Num <= 0) Num = 1;

                // This line and every later Add address index Count - 1, which the code takes to
                // be the package just created by AddNewPackage. Adding another package before this
                // iteration ends would send the remaining collections of this row into the wrong
                // package.
                m_JPackages[m_JPackages.Count - 1].Num = Num;

                //挑檐长
                int L = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "L")));

                //构件
                string name_27_Base = m_parts.GetOtherParaValue(i, "Code");
                // ico is looked up in m_parts by using the row's Code value as a tag value. From
                // here on, ico.Name alone picks the branch. Section sizes and tag strings are read
                // from ico, while L, the side lengths, Num and lineID come from the row.
                PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue(m_parts, name_27_Base);

                //构件
                if (ico.Name == "挑檐截面样式A-1" || ico.Name == "挑檐截面样式A-2" || ico.Name == "挑檐截面样式A-3"
                        || ico.Name == "挑檐截面样式B-1" || ico.Name == "挑檐截面样式B-2" || ico.Name == "挑檐截面样式B-3"
                        || ico.Name == "挑檐截面样式C-1" || ico.Name == "挑檐截面样式C-2" || ico.Name == "挑檐截面样式C-3")
                {
                    // The A, B and C styles share clsTY_A and fill the same fields. They differ in
                    // which GetJCollection_SL_* method builds their SL sets, and the C styles also
                    // build one extra set from the J_SL2 tag.
                    clsTY_A tydata = new clsTY_A();
                    tydata.B1 = Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    tydata.B2 = Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    tydata.B3 = Project.clsPub.ToInt(ico.GetParaValue("B3"));

                    // For these nine styles H_Y is read directly from the ico. The H styles
                    // further down use the same class but compute H_Y instead.
                    tydata.H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                    tydata.H_Y = Project.clsPub.ToInt(ico.GetParaValue("H_Y"));
                    // m_BHC is a class-level value. The same value is copied into the tydata of
                    // every family.
                    tydata.BHC = m_BHC;
                    tydata.L = L;
                    // Kind_Left and Kind_Right keep the raw row text, and L_Left and L_Right hold
                    // its ToInt value. Only the integers gate the side sets below: a side's set is
                    // built only when its integer is above 0.
                    tydata.Kind_Left = m_parts.GetOtherParaValue(i, "L_Left");
                    tydata.Kind_Right = m_parts.GetOtherParaValue(i, "L_Right");
                    tydata.L_Left = Project.clsPub.ToInt(tydata.Kind_Left);
                    tydata.L_Right = Project.clsPub.ToInt(tydata.Kind_Right);

                    // All fields of tydata are assigned before the first GetJCollection call. One
                    // tag and one CaleInfo from J_SL then serve the base set and both side sets,
                    // so the up to three SL sets of a row share TagJ and calculation info.
                    clsTag tag_J_SL = new clsTag(ico.GetParaValue("J_SL"));
                    // Across this method, only the TagJ argument of GetCaleInfo changes between
                    // calls. m_work, m_parts, m_BH, m_CoeMao and m_CoeDaJ are the same fields
                    // every time.
                    clsCaleInfo caleinfo_SL = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL.TagJ, m_BH, m_CoeMao, m_CoeDaJ);


                    // Each style first builds its base set with its own arguments. The side sets
                    // reuse the same method name with jNum_A and a side length added, and that
                    // extra argument pair is what selects the side overload.
                    if (ico.Name == "挑檐截面样式A-1")
                    {
                        // A-1 passes the ico's H_WZ text unchanged to the base call and to both
                        // side calls. A-2 and A-3 pass no H_WZ.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        // Labels end in #1 for the base set, #2 for the left set and #3 for the
                        // right set. Every branch follows this scheme, except that the C styles
                        // put a 1 before the suffix.
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);


                        // Example: with jNum_A 2, L_Left 500 and L_Right 0, only the #2 set is
                        // added. The package then holds three collections in order: #1, #2 and the
                        // FB set.
                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        // The right set repeats the left call with L_Right in place of L_Left.
                        // Both sides can be added for the same row, which gives four collections
                        // in total with the FB set.
                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式A-2")
                    {
                        // A2 takes neither H_WZ nor Jmao_A. Its side overload gets only jNum_A and
                        // the side length.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式A-3")
                    {
                        // A3 builds its base set without Jmao_A. For the side sets, Jmao_A goes
                        // ahead of jNum_A and the side length.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, Jmao_A, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, Jmao_A, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式B-1")
                    {
                        // B-1 has the same shape as A-1: H_WZ goes to the base call and to both
                        // side calls of SL_B1.
                        clsJCollection jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式B-2")
                    {
                        // B-2 mirrors A-2 and uses SL_B2 with no extra text arguments.
                        clsJCollection jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式B-3")
                    {
                        // B3 on clsTY_A takes Jmao_A last, after the side length, while A3 on the
                        // same class takes it first. Keep each call's own order when editing
                        // either one.
                        clsJCollection jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式C-1")
                    {
                        // The C styles begin like A-1, A-2 and A-3 but label their J_SL sets with
                        // a 1 before the suffix. A second set from J_SL2 follows the base set.
                        clsJCollection jcSL = tydata.GetJCollection_SL_C1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋1-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);


                        // J_SL2 gets its own tag and CaleInfo, so the second set can carry a
                        // different TagJ and calculation info from the J_SL sets.
                        clsTag tag_J_SL2 = new clsTag(ico.GetParaValue("J_SL2"));
                        clsCaleInfo caleinfo_SL2 = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL2.TagJ, m_BH, m_CoeMao, m_CoeDaJ);


                        // The J_SL2 set is built once per row with SL_C4 and the ico's L_WZ text,
                        // and C-1, C-2 and C-3 all use the same call. It has no side variants, and
                        // its label carries no # suffix.
                        jcSL = tydata.GetJCollection_SL_C4(tag_J_SL2, caleinfo_SL2, ico.GetParaValue("L_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋2", tag_J_SL2.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);


                        // C side sets use only the J_SL tag. They are added after the J_SL2 set,
                        // so the package order is #1, the J_SL2 set, #2, #3 and then FB.
                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式C-2")
                    {
                        // C-2 uses SL_C2 for its J_SL sets and passes no H_WZ. Its J_SL2 set is
                        // built exactly as in C-1.
                        clsJCollection jcSL = tydata.GetJCollection_SL_C2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋1-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        clsTag tag_J_SL2 =  new clsTag(ico.GetParaValue("J_SL2"));
                        clsCaleInfo caleinfo_SL2 = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL2.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        jcSL = tydata.GetJCollection_SL_C4(tag_J_SL2, caleinfo_SL2, ico.GetParaValue("L_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋2", tag_J_SL2.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式C-3")
                    {
                        // C-3 follows C-2, but its side overload takes Jmao_A last, as B3 does.
                        clsJCollection jcSL = tydata.GetJCollection_SL_C3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋1-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        clsTag tag_J_SL2 =  new clsTag(ico.GetParaValue("J_SL2"));
                        clsCaleInfo caleinfo_SL2 = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL2.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        jcSL = tydata.GetJCollection_SL_C4(tag_J_SL2, caleinfo_SL2, ico.GetParaValue("L_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋2", tag_J_SL2.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_C3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋1-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }


                    // Every A, B and C style ends with one FB collection built from the ico's J_FB
                    // tag. It is added after all SL sets and has no side variants.
                    clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                    clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    // GetJCollection_FBJ receives only the tag and its CaleInfo. Any size or
                    // length it uses has to come from the fields already assigned to tydata above.
                    clsJCollection jcFB = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                    jcFB.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                    m_JPackages[m_JPackages.Count - 1].Add(jcFB);
                }
                else if (ico.Name == "挑檐截面样式H-1" || ico.Name == "挑檐截面样式H-2" || ico.Name == "挑檐截面样式H-3")
                {
                    // The H styles reuse clsTY_A but call its D-named methods. H-1 maps to SL_D1,
                    // H-2 to SL_D2 and H-3 to SL_D3.
                    clsTY_A tydata = new clsTY_A();
                    tydata.B1 = Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    tydata.B2 = Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    tydata.B3 = Project.clsPub.ToInt(ico.GetParaValue("B3"));

                    tydata.H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                    // These styles have no H_Y value of their own, so H_Y is the sum of H_T and
                    // H_B. For example, H_T 300 and H_B 100 give 400. H_B has to be assigned first
                    // because this line reads it.
                    tydata.H_Y = Project.clsPub.ToInt(ico.GetParaValue("H_T")) + tydata.H_B;
                    tydata.BHC = m_BHC;
                    tydata.L = L;
                    tydata.Kind_Left = m_parts.GetOtherParaValue(i, "L_Left");
                    tydata.Kind_Right = m_parts.GetOtherParaValue(i, "L_Right");
                    tydata.L_Left = Project.clsPub.ToInt(tydata.Kind_Left);
                    tydata.L_Right = Project.clsPub.ToInt(tydata.Kind_Right);

                    clsTag tag_J_SL = new clsTag(ico.GetParaValue("J_SL"));
                    clsCaleInfo caleinfo_SL = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    if (ico.Name == "挑檐截面样式H-1")
                    {
                        // H-1 passes H_WZ to the base call and to both side calls of SL_D1, the
                        // same shape as A-1.
                        clsJCollection jcSL = tydata.GetJCollection_SL_D1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_D1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_D1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式H-2")
                    {
                        // H-2 mirrors A-2 with SL_D2 and passes no text arguments.
                        clsJCollection jcSL = tydata.GetJCollection_SL_D2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_D2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_D2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式H-3")
                    {
                        clsJCollection jcSL = tydata.GetJCollection_SL_D3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            // H-3's side overload takes Jmao_A ahead of jNum_A, in the same order
                            // as A3 on this class.
                            jcSL = tydata.GetJCollection_SL_D3(tag_J_SL, caleinfo_SL, Jmao_A, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_D3(tag_J_SL, caleinfo_SL, Jmao_A, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }

                    // As in the A to C group, one FB set follows all SL sets of the H styles.
                    clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                    clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    clsJCollection jcFB = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                    jcFB.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                    m_JPackages[m_JPackages.Count - 1].Add(jcFB);
                }
                else if (ico.Name == "挑檐截面样式D-1" || ico.Name == "挑檐截面样式D-2" || ico.Name == "挑檐截面样式D-3"
                    || ico.Name == "挑檐截面样式E-1" || ico.Name == "挑檐截面样式E-2" || ico.Name == "挑檐截面样式E-3")
                {
                    // The D and E styles use clsTY_B, which adds B4 and splits the height into
                    // H_Y1 and H_Y2. D styles call its A-named methods and E styles its B-named
                    // ones.
                    clsTY_B tydata = new clsTY_B();
                    tydata.B1 = Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    tydata.B2 = Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    tydata.B3 = Project.clsPub.ToInt(ico.GetParaValue("B3"));
                    tydata.B4 = Project.clsPub.ToInt(ico.GetParaValue("B4"));

                    tydata.H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                    tydata.H_Y1 = Project.clsPub.ToInt(ico.GetParaValue("H_Y1"));
                    tydata.H_Y2 = Project.clsPub.ToInt(ico.GetParaValue("H_Y2"));

                    tydata.BHC = m_BHC;

                    tydata.Kind_Left = m_parts.GetOtherParaValue(i, "L_Left");
                    tydata.Kind_Right = m_parts.GetOtherParaValue(i, "L_Right");
                    tydata.L_Left = Project.clsPub.ToInt(tydata.Kind_Left);
                    tydata.L_Right = Project.clsPub.ToInt(tydata.Kind_Right);
                    // L is set here after the side fields rather than before them. It is still
                    // assigned before any GetJCollection call, as in the other families.
                    tydata.L = L;

                    clsTag tag_J_SL = new clsTag(ico.GetParaValue("J_SL"));
                    clsCaleInfo caleinfo_SL = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    if (ico.Name == "挑檐截面样式D-1")
                    {
                        // D-1 passes H_WZ to all three SL_A1 calls, the same shape as A-1 on
                        // clsTY_A.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式D-2")
                    {
                        // D-2 calls SL_A2 with only the tag and CaleInfo for its base set, and
                        // adds jNum_A and a side length for the side sets.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式D-3")
                    {
                        clsJCollection jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            // On clsTY_B the A3 side overload takes Jmao_A last, after the side
                            // length. This is the opposite order from the A-3 call on clsTY_A
                            // above.
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式E-1")
                    {
                        // E-1 calls SL_B1 with H_WZ on all three calls, as B-1 does.
                        clsJCollection jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式E-2")
                    {
                        // E-2 mirrors B-2 on clsTY_B and passes only jNum_A and the side length to
                        // the side calls.
                        clsJCollection jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式E-3")
                    {
                        clsJCollection jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            // E-3's side calls pass Jmao_A last, as B-3 does.
                            jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_B3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }

                    // The D and E group also ends with one FB set from J_FB, added after all SL
                    // sets.
                    clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                    clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    clsJCollection jcFB = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                    jcFB.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                    m_JPackages[m_JPackages.Count - 1].Add(jcFB);
                }
                else if (ico.Name == "挑檐截面样式F-1" || ico.Name == "挑檐截面样式F-2" || ico.Name == "挑檐截面样式F-3"
                    || ico.Name == "挑檐截面样式F-4" || ico.Name == "挑檐截面样式F-5")
                {
                    // The F styles use clsTY_C, which gets only B1, B2 and H_B for size, with no
                    // B3 and no height value. Unlike the other families, each F branch builds its
                    // own FB set, because F-4 and F-5 handle that set differently.
                    clsTY_C tydata = new clsTY_C();
                    tydata.B1 = Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    tydata.B2 = Project.clsPub.ToInt(ico.GetParaValue("B2"));

                    tydata.H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                    tydata.BHC = m_BHC;
                    tydata.L = L;
                    tydata.Kind_Left = m_parts.GetOtherParaValue(i, "L_Left");
                    tydata.Kind_Right = m_parts.GetOtherParaValue(i, "L_Right");
                    tydata.L_Left = Project.clsPub.ToInt(tydata.Kind_Left);
                    tydata.L_Right = Project.clsPub.ToInt(tydata.Kind_Right);

                    clsTag tag_J_SL = new clsTag(ico.GetParaValue("J_SL"));
                    clsCaleInfo caleinfo_SL = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    if (ico.Name == "挑檐截面样式F-1")
                    {
                        // F-1 to F-3 follow the A-1 to A-3 pattern on clsTY_C and end with a plain
                        // FB set.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        // The FB tag and CaleInfo are created inside the branch. jcSL is reused
                        // for the FB collection once the SL sets have been added.
                        clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                        clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        jcSL = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                        jcSL.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                    }
                    else if (ico.Name == "挑檐截面样式F-2")
                    {
                        clsJCollection jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                        clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        jcSL = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                        jcSL.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                    }
                    else if (ico.Name == "挑檐截面样式F-3")
                    {
                        // F-3 builds its base set with SL_A3 alone and brings in Jmao_A only for
                        // its side sets.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            // On clsTY_C the A3 side overload takes Jmao_A last, as on clsTY_B.
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                        clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        jcSL = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                        jcSL.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                    }
                    else if (ico.Name == "挑檐截面样式F-4")
                    {
                        // F-4 and F-5 share SL_A4 with H_WZ for their base and side sets. They
                        // differ only in the final FB step.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                        clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        // After the FB set is built, F-4 doubles the Num of each item. An item
                        // with Num 12 becomes 24. Each item must be a clsJ, or the cast throws
                        // InvalidCastException. The doubling happens before FillSingleID and
                        // before the set is added to the package.
                        jcSL = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);


                        //分布筋
                        for (int jj = 0; jj < jcSL.Count; jj++)
                        {
                            ((clsJ)jcSL[jj]).Num = ((clsJ)jcSL[jj]).Num * 2;
                        }

                        jcSL.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                    }
                    else if (ico.Name == "挑檐截面样式F-5")
                    {
                        // F-5 builds its SL sets exactly as F-4 does. Only its FB step below is
                        // different.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"));
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A4(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                        clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                        // F-5 builds the J_FB set with GetJCollection_FBJ_GuJ instead of
                        // GetJCollection_FBJ. It stamps that set with an empty string in place of
                        // the style name and with its own label, so these entries do not carry
                        // F-5's name.
                        jcSL = tydata.GetJCollection_FBJ_GuJ(tag_J_FB, caleinfo_FB);
                        jcSL.FillSingleID("", "箍筋-#分布筋", tag_J_FB.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                    }
                }
                else if (ico.Name == "挑檐截面样式G-1" || ico.Name == "挑檐截面样式G-2" || ico.Name == "挑檐截面样式G-3")
                {
                    // The G styles use clsTY_D, which takes H_T directly and gets no H_Y.
                    clsTY_D tydata = new clsTY_D();
                    tydata.B1 = Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    tydata.B2 = Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    tydata.B3 = Project.clsPub.ToInt(ico.GetParaValue("B3"));

                    tydata.H_B = Project.clsPub.ToInt(ico.GetParaValue("H_B"));
                    tydata.H_T = Project.clsPub.ToInt(ico.GetParaValue("H_T"));
                    tydata.BHC = m_BHC;
                    tydata.L = L;
                    tydata.Kind_Left = m_parts.GetOtherParaValue(i, "L_Left");
                    tydata.Kind_Right = m_parts.GetOtherParaValue(i, "L_Right");
                    tydata.L_Left = Project.clsPub.ToInt(tydata.Kind_Left);
                    tydata.L_Right = Project.clsPub.ToInt(tydata.Kind_Right);

                    clsTag tag_J_SL = new clsTag(ico.GetParaValue("J_SL"));
                    clsCaleInfo caleinfo_SL = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_SL.TagJ, m_BH, m_CoeMao, m_CoeDaJ);


                    // kind comes from the ico's Kind value and is passed to every SL call of the G
                    // styles, base and side alike. For G-1 it follows H_WZ in the argument list,
                    // and for G-2 and G-3 it follows caleinfo.
                    int kind = Project.clsPub.ToInt(ico.GetParaValue("Kind"));

                    if (ico.Name == "挑檐截面样式G-1")
                    {
                        // G-1 calls SL_A1 with H_WZ and kind for its base set. The side overloads
                        // append jNum_A and a side length after kind.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), kind);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), kind, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A1(tag_J_SL, caleinfo_SL, ico.GetParaValue("H_WZ"), kind, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式G-2")
                    {
                        // G-2 passes kind on all three SL_A2 calls. Its side calls add jNum_A and
                        // a side length after kind.
                        clsJCollection jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, kind);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, kind, jNum_A, tydata.L_Left);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A2(tag_J_SL, caleinfo_SL, kind, jNum_A, tydata.L_Right);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }
                    else if (ico.Name == "挑檐截面样式G-3")
                    {
                        clsJCollection jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, kind);
                        jcSL.FillSingleID(ico.Name, "受力筋-#1", tag_J_SL.TagJ, lineID);
                        m_JPackages[m_JPackages.Count - 1].Add(jcSL);

                        if (jNum_A > 0 && tydata.L_Left > 0)
                        {
                            // G-3's side overload takes kind first and Jmao_A last, after the side
                            // length.
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, kind, jNum_A, tydata.L_Left, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#2", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }

                        if (jNum_A > 0 && tydata.L_Right > 0)
                        {
                            jcSL = tydata.GetJCollection_SL_A3(tag_J_SL, caleinfo_SL, kind, jNum_A, tydata.L_Right, Jmao_A);
                            jcSL.FillSingleID(ico.Name, "受力筋-#3", tag_J_SL.TagJ, lineID);
                            m_JPackages[m_JPackages.Count - 1].Add(jcSL);
                        }
                    }


                    // The G group ends like the A to C, H, and D and E groups, with one FB set
                    // after all SL sets. Only the F group builds this set inside each style
                    // branch.
                    clsTag tag_J_FB = new clsTag(ico.GetParaValue("J_FB"));
                    clsCaleInfo caleinfo_FB = Project.clsCaleJ.GetCaleInfo(m_work, m_parts, tag_J_FB.TagJ, m_BH, m_CoeMao, m_CoeDaJ);

                    clsJCollection jcFB = tydata.GetJCollection_FBJ(tag_J_FB, caleinfo_FB);
                    jcFB.FillSingleID(ico.Name, "分布筋", tag_J_FB.TagJ, lineID);
                    m_JPackages[m_JPackages.Count - 1].Add(jcFB);
                }
            }
        }
    }
}
