/*
 * Computes the reinforcement list for one single slab row. It reads the row's sizes, edge values,
 * bar specs and side kinds from m_parts at p_index, along with global settings. It then appends,
 * in order, bottom bars, negative bars for each side with their distribution bars, face bars,
 * chair bars and temperature bars to the last entry of m_JPackages. Each append is followed by
 * FillSingleID with the row's RowID and a fixed tag, so the items can be traced back to this row.
 * Side deductions computed midway set the distribution-bar lengths and, through copies taken
 * before they are adjusted, the temperature-bar lengths.
 */
using System.Windows.Forms;


using PE.GJ;
using PE.Ico;
using PE.Model_J;


namespace FenvoRo.B
{
    public partial class clsB
    {

        //单面板计算     
        private void CaleSingleB_FG_Table(int p_index, string p_code, int p_H)
        {

            //化为字符串读取
            string mp_DJCaleKind = m_parts.GetParaValue("DJCaleKind");
            string mp_FBJCaleKind = m_parts.GetParaValue("FBJCaleKind");
            // The name of the clsIco built from the global "LenKind" value is passed to every
            // GetDelLen_FJ and GetL0_FJ call below.
            string mp_Dia_Name = new clsIco(m_parts.GetParaValue("LenKind")).Name;

            // RowID is read per row and passed to every FillSingleID call and to the chair-bar
            // SetID, tying each generated item to this row.
            int mp_RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "RowID"));

            //系数
            double mp_Coe_X = Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_X"));
            // Global scale factors for the two spans; they are applied to A and B only, not to the
            // per-side lengths L_Left and so on.
            double mp_Coe_Y = Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_Y"));

            //底筋
            int mp_Ka1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "A1"));
            // From the side pairings used below, Ka1/Ka2 belong to the left edge and Ka4/Ka3 to
            // the right edge.
            int mp_Ka2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "A2"));
            int mp_Ka3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "A3"));
            int mp_Ka4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "A4"));

            // Likewise, Kb1/Kb2 belong to the up edge and Kb4/Kb3 to the down edge.
            int mp_Kb1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B1"));
            int mp_Kb2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B2"));
            int mp_Kb3 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B3"));
            int mp_Kb4 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "B4"));

            // A and B may be expressions, so they are evaluated by CalExpression before the
            // integer conversion.
            int mp_X = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "A")));
            int mp_Y = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "B")));

            //调整尺寸
            mp_X = Project.clsPub.ROUND(mp_X * mp_Coe_X);
            mp_Y = Project.clsPub.ROUND(mp_Y * mp_Coe_Y);





            //负筋
            int mp_X1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "L_Left")));
            int mp_Y1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "L_Up")));
            int mp_X2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "L_Right")));
            int mp_Y2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "L_Down")));


            // Bar spec strings for each side and for the two bottom directions. An empty string
            // means no bar is generated for that side or direction.
            string mp_Jin_X1 = m_parts.GetOtherParaValue(p_index, "J_Left");
            string mp_Jin_Y1 = m_parts.GetOtherParaValue(p_index, "J_Up");
            string mp_Jin_X2 = m_parts.GetOtherParaValue(p_index, "J_Right");
            string mp_Jin_Y2 = m_parts.GetOtherParaValue(p_index, "J_Down");
            string mp_Jin_X = m_parts.GetOtherParaValue(p_index, "J_X");
            string mp_Jin_Y = m_parts.GetOtherParaValue(p_index, "J_Y");

            // Side kind codes. Values 0 and 1 produce side negative bars with distribution bars.
            // Values 2, 3 and 4 route the side's bar into the face-bar blocks further down.
            int mp_Kind_X1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "Kind_Left"));
            int mp_Kind_Y1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "Kind_Up"));
            int mp_Kind_X2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "Kind_Right"));
            int mp_Kind_Y2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index, "Kind_Down"));

            // A positive value replaces the layout string of that side's negative bar. A negative
            // value is appended to it as a signed term.
            int mp_FBCM_Len_X1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "FBC_Left")));
            int mp_FBCM_Len_Y1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "FBC_Up")));
            int mp_FBCM_Len_X2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "FBC_Right")));
            int mp_FBCM_Len_Y2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index, "FBC_Down")));

            string mp_HSCode_X = (string)m_parts.GetOtherParaValue(p_index, "Code_X");
            string mp_HSCode_Y = (string)m_parts.GetOtherParaValue(p_index, "Code_Y");
            string mp_HSCode_X1 = (string)m_parts.GetOtherParaValue(p_index, "Code_Left");
            string mp_HSCode_X2 = (string)m_parts.GetOtherParaValue(p_index, "Code_Right");
            string mp_HSCode_Y1 = (string)m_parts.GetOtherParaValue(p_index, "Code_Up");
            string mp_HSCode_Y2 = (string)m_parts.GetOtherParaValue(p_index, "Code_Down");


            // Read as four one-character flags by position: 0 is left, 1 is up, 2 is right, 3 is
            // down. It is only consulted when its length is exactly 4.
            string mp_WorkNumSetup = m_parts.GetOtherParaValue(p_index, "WorkNumSetup");




            //负筋信息
            string mp_Jin_Fu = "";
            string mp_Jin_Fu_Y = "";
            int mp_Fu_Kind = 0;
            int mp_Fu_Span = 0;
            string mp_Fu_Dir = "";
            string mp_FuJin_Dir = "";
            // Left is checked before right, so when both horizontal sides have kind 2 to 4, the
            // right side's spec, kind and direction win.
            if ((mp_Kind_X1 == 2 || mp_Kind_X1 == 3 || mp_Kind_X1 == 4))
            {
                mp_Jin_Fu = m_parts.GetOtherParaValue(p_index, "J_Left");
                mp_Fu_Kind = mp_Kind_X1;
                mp_Fu_Dir = "Left";
            }
            // The vertical sides follow the same rule: down overrides up. mp_Fu_Span holds the
            // vertical kind code, not a span length.
            if ((mp_Kind_Y1 == 2 || mp_Kind_Y1 == 3 || mp_Kind_Y1 == 4))
            {
                mp_Jin_Fu_Y = m_parts.GetOtherParaValue(p_index, "J_Up");
                mp_Fu_Span = mp_Kind_Y1;
                mp_FuJin_Dir = "Up";
            }
            if ((mp_Kind_X2 == 2 || mp_Kind_X2 == 3 || mp_Kind_X2 == 4))
            {
                mp_Jin_Fu = m_parts.GetOtherParaValue(p_index, "J_Right");
                mp_Fu_Kind = mp_Kind_X2;
                mp_Fu_Dir = "Right";
            }
            if ((mp_Kind_Y2 == 2 || mp_Kind_Y2 == 3 || mp_Kind_Y2 == 4))
            {
                mp_Jin_Fu_Y = m_parts.GetOtherParaValue(p_index, "J_Down");
                mp_Fu_Span = mp_Kind_Y2;
                mp_FuJin_Dir = "Down";
            }
            // A row-level distribution-bar spec takes precedence. An empty value falls back to the
            // global "J_FB" setting.
            string mp_Jin_FenBu = m_parts.GetOtherParaValue(p_index, "J_FB"); if (mp_Jin_FenBu == "") mp_Jin_FenBu = m_parts.GetParaValue("J_FB");




            //单板












            //底筋

            int mp_Len_DiJin = 0;





            //负筋和分布筋****************************************************************

            //构件值
            int mp_Fu_Str = 0;
            // mp_Fu_Str starts at 0 and is overwritten by each negative-bar and face-bar block
            // before that block's distribution-bar call uses it.
            int mp_Gong_Num = 0;
            string mp_JinFenBu_Num = "2";

            // Maps the bottom-bar method to the code string passed to AddSingleJ_DiJin. An
            // unlisted value keeps the default "2", the same code as "轴线长" or empty.
            if (mp_DJCaleKind == "轴线长" || mp_DJCaleKind == "")
                mp_JinFenBu_Num = "2";
            else if (mp_DJCaleKind == "外边减保护层")
                mp_JinFenBu_Num = "1";
            else if (mp_DJCaleKind == "净跨长加锚固")
                mp_JinFenBu_Num = "3";
            else if (mp_DJCaleKind == "压梁三分之二")
                mp_JinFenBu_Num = "4";

            // Both values stay constant in this method and are passed unchanged to every Add call:
            // an empty name prefix and a multiplier of 1.
            string mp_Preffix = "";
            int mp_Num_Times = 1;
            //底筋

            //底筋X

            if (mp_Jin_X != "")
            {
                // The X bottom bar runs the scaled X span. Its layout string is built across the Y
                // span using the up/down inner edge values Kb2 and Kb3.
                mp_Len_DiJin = mp_X;
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_Y, mp_Kb2, mp_Kb3);
                // All Add calls target the last package in m_JPackages, so the caller must have
                // added one first; an empty collection would make the index -1.
                AddSingleJ_DiJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向底筋" + mp_HSCode_X, mp_JinFenBu_Num,
                    mp_Num_Times, mp_Jin_X, mp_Len_DiJin, mp_gs, mp_Ka1, mp_Ka2, mp_Ka3, mp_Ka4);
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "底筋-#1", mp_RowID);
            }

       
            //底筋Y
            if (mp_Jin_Y != "")
            {
                // The Y bottom bar mirrors the X case: its length is Y, and it is laid out across
                // X with Ka2 and Ka3.
                mp_Len_DiJin = mp_Y;
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_X, mp_Ka2, mp_Ka3);
                AddSingleJ_DiJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向底筋" + mp_HSCode_Y, mp_JinFenBu_Num,
                    mp_Num_Times, mp_Jin_Y, mp_Len_DiJin, mp_gs, mp_Kb1, mp_Kb2, mp_Kb3, mp_Kb4);
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "底筋-#2", mp_RowID);


            }

            //处理三方底筋
            int mp_rX1 = GetDelLen_FJ(mp_X1, mp_Ka1, mp_Ka2, mp_Kind_X1, mp_Dia_Name);
            int mp_rY1 = GetDelLen_FJ(mp_Y1, mp_Kb1, mp_Kb2, mp_Kind_Y1, mp_Dia_Name);

            int mp_rX2 = GetDelLen_FJ(mp_X2, mp_Ka4, mp_Ka3, mp_Kind_X2, mp_Dia_Name);
            int mp_rY2 = GetDelLen_FJ(mp_Y2, mp_Kb4, mp_Kb3, mp_Kind_Y2, mp_Dia_Name);


            //底筋扣除值
            int mp_rX11 = mp_rX1;
            int mp_rY11 = mp_rY1;
            int mp_rX21 = mp_rX2;
            int mp_rY21 = mp_rY2;


            // With "负筋分布长", sides of kind 0 or 1 deduct just their inner edge value instead of the
            // GetDelLen_FJ result.
            if (mp_FBJCaleKind == "负筋分布长")
            {

                if (mp_Kind_X1 == 0 || mp_Kind_X1 == 1)
                    mp_rX1 = mp_Ka2;
                if (mp_Kind_X2 == 0 || mp_Kind_X2 == 1)
                    mp_rX2 = mp_Ka3;
                if (mp_Kind_Y1 == 0 || mp_Kind_Y1 == 1)
                    mp_rY1 = mp_Kb2;
                if (mp_Kind_Y2 == 0 || mp_Kind_Y2 == 1)
                    mp_rY2 = mp_Kb3;

            }
            else if (mp_FBJCaleKind == "轴线长")
            {
                // With "轴线长", no side deduction applies, so the distribution bars span the full
                // scaled X or Y.
                mp_rX1 = 0;
                mp_rY1 = 0;
                mp_rX2 = 0;
                mp_rY2 = 0;


            }

            // A side with neither a bar spec nor a length entry deducts a full span plus both
            // edges. This makes the perpendicular remainder at most zero, so no distribution bars
            // are generated there. For example, X = 3000 with Ka1 = Ka4 = 100 gives rX1 = 3200,
            // and X - 3200 - rX2 is at most -200.
            if (mp_Jin_X1 == "" && m_parts.GetOtherParaValue(p_index, "L_Left") == "")
            {
                mp_rX1 = mp_X + mp_Ka1 + mp_Ka4;
            }
            if (mp_Jin_Y1 == "" && m_parts.GetOtherParaValue(p_index, "L_Up") == "")
            {

                mp_rY1 = mp_Y + mp_Kb1 + mp_Kb4;
            }
            if (mp_Jin_X2 == "" && m_parts.GetOtherParaValue(p_index, "L_Right") == "")
            {
                mp_rX2 = mp_X + mp_Ka1 + mp_Ka4;
            }
            if (mp_Jin_Y2 == "" && m_parts.GetOtherParaValue(p_index, "L_Down") == "")
            {
                mp_rY2 = mp_Y + mp_Kb1 + mp_Kb4;
            }

            //不出现负数
            if (mp_rX1 < 0)
                mp_rX1 = 0;
            if (mp_rY1 < 0)
                mp_rY1 = 0;
            if (mp_rX2 < 0)
                mp_rX2 = 0;
            if (mp_rY2 < 0)
                mp_rY2 = 0;



            //负筋X1
            if (mp_Jin_X1 != "")
            {
                // Layout string for the left negative bars, spread along the Y span between the up
                // and down inner edges.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_Y, mp_Kb2, mp_Kb3);

                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_X1);
                //1(mp_FBCM_Len_X1>0) 增大2.4    
                if (mp_FBCM_Len_X1 > 0)
                {
                    mp_gs = mp_FBCM_Len_X1.ToString() + "-100";

                }
                else if (mp_FBCM_Len_X1 < 0)
                {
                    mp_gs = mp_gs + mp_FBCM_Len_X1.ToString();
                }

                //1(mp_FBCM_Len_X1>0) 增大2.5 end

                PE.Format.clsTag mp_tag_F = new PE.Format.clsTag(mp_Jin_X1);
                if (mp_Fu_Str > 0 && mp_tag_F.TagJ.JMRamus > 50)
                {
                    int mp_lenjz = 0;
                    string mp_mao = "";

                    if (mp_Kind_X1 == 0)
                    {
                        mp_Gong_Num = GetL0_FJ(mp_X1, mp_tag_F.TagJ.JMRamus / 2, mp_tag_F.TagJ.JMRamus / 2, mp_Kind_X1, mp_Dia_Name);
                        AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋(其他)", mp_Num_Times, mp_Jin_X1, mp_tag_F.TagJ.NoMaoCount,
                            mp_Gong_Num, mp_gs, p_H, mp_mao);
                        mp_lenjz = mp_Gong_Num + m_BHC - mp_tag_F.TagJ.JMRamus - 50;
                    }
                    else if (mp_Kind_X1 == 1)
                    {
                        mp_Gong_Num = mp_X1;
                        AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋(其他)", mp_Num_Times, mp_Jin_X1, mp_tag_F.TagJ.NoMaoCount,
                            mp_Gong_Num, mp_gs, p_H, mp_mao);
                        mp_lenjz = mp_Gong_Num - mp_tag_F.TagJ.JMRamus - 100;
                    }
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "负筋-#1", mp_RowID);


                    //生成分布筋
                    int mp_cdfbj = mp_Fu_Str;
				    AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1],  mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu, 
                        mp_cdfbj, mp_lenjz.ToString());
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#1", mp_RowID);

                }
                else
                {


                    //1(mp_FBCM_Len_X1>0) 增大2.4 
                    if (mp_Kind_X1 == 0)
                    {
                        // The "Mao" flag is passed to AddSingleJ_FuJin1 when the first
                        // WorkNumSetup character (left) is "1".
                        string mp_mao = "";
                        if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(0, 1) == "1")
                        {
                            mp_mao = "Mao";
                        }
                        // For kind 0, the bar length comes from GetL0_FJ, and Ka1 + Ka2 is passed
                        // as the deducted edge width.
                        mp_Gong_Num = GetL0_FJ(mp_X1, mp_Ka1, mp_Ka2, mp_Kind_X1, mp_Dia_Name);
                        AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向负筋(左)" + mp_HSCode_X1, mp_Num_Times, mp_Jin_X1, mp_Ka1 + mp_Ka2,
                            mp_Gong_Num, mp_gs, p_H, mp_mao);
                        // This is the strip width for the distribution bars. For example, Gong =
                        // 1200, m_BHC = 15, Ka1 = 100 and Ka2 = 150 give 1200 + 15 - 250 - 50 =
                        // 915.
                        mp_Fu_Str = mp_Gong_Num + m_BHC - mp_Ka1 - mp_Ka2 - 50;
                    }
                    else if (mp_Kind_X1 == 1)
                    {
                        // Kind 1 uses the half negative bar with the "Left" side tag, and its
                        // strip width drops only the inner edge Ka2 and 50.
                        mp_Gong_Num = GetL0_FJ(mp_X1, mp_Ka1, mp_Ka2, mp_Kind_X1, mp_Dia_Name);
                        AddSingleJ_HalfFuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向负筋(左)" + mp_HSCode_X1, mp_Num_Times, mp_Jin_X1,
                            mp_Gong_Num, mp_gs, p_H, "Left");
                        mp_Fu_Str = mp_Gong_Num - mp_Ka2 - 50;
                    }
                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "负筋-#1", mp_RowID);

                    // Distribution bars are added only for kinds 0 and 1, and only when the Y span
                    // left after both vertical deductions is positive.
                    if (mp_Kind_X1 == 0 || mp_Kind_X1 == 1)
                    {
                        //分布筋
                        if (mp_Y - mp_rY1 - mp_rY2 > 0)
                        {
                            // "扣减尺寸" selects the WithDaJ variant, which takes the strip width as
                            // an integer. Every other method passes it as a string.
                            if (mp_FBJCaleKind == "扣减尺寸")
                                AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                    mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str);
                            else
                                AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                    mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str.ToString());

                        }
                    }

                    m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#1", mp_RowID);

                }
            }


            //负筋X2
            if (mp_Jin_X2 != "")
            {
                // The right side mirrors the left. The edge order is Ka4 then Ka3, and the
                // WorkNumSetup flag is the third character.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_Y, mp_Kb2, mp_Kb3);
                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_X2);
                //1 增大2.4    
                if (mp_FBCM_Len_X2 > 0)
                {
                    mp_gs = mp_FBCM_Len_X2.ToString() + "-100";
                }
                else if (mp_FBCM_Len_X2 < 0)
                {
                    mp_gs = mp_gs + mp_FBCM_Len_X2.ToString();
                }

                //1 增大2.5 end

                if (mp_Kind_X2 == 0)
                {
                    string mp_mao = "";
                    if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(2, 1) == "1")
                    {
                        mp_mao = "Mao";
                    }
                    mp_Gong_Num = GetL0_FJ(mp_X2, mp_Ka4, mp_Ka3, mp_Kind_X2, mp_Dia_Name);
                    AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向负筋(右)" + mp_HSCode_X2, mp_Num_Times, mp_Jin_X2,
                        mp_Ka3 + mp_Ka4, mp_Gong_Num, mp_gs, p_H, mp_mao);
                    // Kind 0 strip width for the right side: bar length plus m_BHC, minus Ka3 and
                    // Ka4, minus 50.
                    mp_Fu_Str = mp_Gong_Num + m_BHC - mp_Ka3 - mp_Ka4 - 50;
                }
                else if (mp_Kind_X2 == 1)
                {

                    mp_Gong_Num = GetL0_FJ(mp_X2, mp_Ka4, mp_Ka3, mp_Kind_X2, mp_Dia_Name);
                    AddSingleJ_HalfFuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向负筋(右)" + mp_HSCode_X2, mp_Num_Times, mp_Jin_X2,
                        mp_Gong_Num, mp_gs, p_H, "Right");
                    // Kind 1 strip width for the right side: bar length minus inner edge Ka3 minus
                    // 50.
                    mp_Fu_Str = mp_Gong_Num - mp_Ka3 - 50;
                }
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "负筋-#3", mp_RowID);


                // The right side's distribution bars use the same Y remainder as the left side's,
                // so both appear or neither does.
                if (mp_Kind_X2 == 0 || mp_Kind_X2 == 1)
                {
                    //分布筋
                    if (mp_Y - mp_rY1 - mp_rY2 > 0)
                    {
                        if (mp_FBJCaleKind == "扣减尺寸")
                            AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu, 
                                mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str);
                        else
                            AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str.ToString());

                    }
                }

                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#3", mp_RowID);






            }


            //负筋Y1
            if (mp_Jin_Y1 != "")
            {
                // Vertical sides swap the axes. The layout string runs along X with Ka2 and Ka3,
                // and the distribution remainder is X minus the horizontal deductions.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_X, mp_Ka2, mp_Ka3);

                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_Y1);
                //1 增大2.4    
                if (mp_FBCM_Len_Y1 > 0)
                {
                    mp_gs = mp_FBCM_Len_Y1.ToString() + "-100";
                }
                else if (mp_FBCM_Len_Y1 < 0)
                {
                    mp_gs = mp_gs + mp_FBCM_Len_Y1.ToString();
                }

                //1 增大2.5 end

                if (mp_Kind_Y1 == 0)
                {
                    string mp_mao = "";
                    // The up side reads the second WorkNumSetup character to set the "Mao" flag.
                    if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(1, 1) == "1")
                    {
                        mp_mao = "Mao";
                    }
                    mp_Gong_Num = GetL0_FJ(mp_Y1, mp_Kb1, mp_Kb2, mp_Kind_Y1, mp_Dia_Name);
                    AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向负筋(上)" + mp_HSCode_Y1, mp_Num_Times, mp_Jin_Y1,
                        mp_Kb1 + mp_Kb2, mp_Gong_Num, mp_gs, p_H, mp_mao);
                    // Kind 0 strip width for the up side: bar length plus m_BHC, minus Kb1 and
                    // Kb2, minus 50.
                    mp_Fu_Str = mp_Gong_Num + m_BHC - mp_Kb1 - mp_Kb2 - 50;
                }
                else if (mp_Kind_Y1 == 1)
                {
                    mp_Gong_Num = GetL0_FJ(mp_Y1, mp_Kb1, mp_Kb2, mp_Kind_Y1, mp_Dia_Name);
                    AddSingleJ_HalfFuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向负筋(上)" + mp_HSCode_Y1, mp_Num_Times, mp_Jin_Y1,
                         mp_Gong_Num, mp_gs, p_H, "Up");
                    mp_Fu_Str = mp_Gong_Num - mp_Kb2 - 50;
                }
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "负筋-#2", mp_RowID);


                // The X remainder here is positive only when both horizontal sides had a spec or
                // length entry, or were clamped to small deductions.
                if (mp_Kind_Y1 == 0 || mp_Kind_Y1 == 1)
                {
                    //分布筋
                    if (mp_X - mp_rX1 - mp_rX2 > 0)
                    {
                        if (mp_FBJCaleKind == "扣减尺寸")
                            AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu, 
                                mp_X - mp_rX1 - mp_rX2, mp_Fu_Str);
                        else
                            AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                mp_X - mp_rX1 - mp_rX2, mp_Fu_Str.ToString());

                    }
                }
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#2", mp_RowID);



            }

            //负筋Y2
            if (mp_Jin_Y2 != "")
            {
                // The down side mirrors the up side, using the edge order Kb4 then Kb3 and the
                // fourth WorkNumSetup character.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_X, mp_Ka2, mp_Ka3);


                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_Y2);
                //1 增大2.4    
                if (mp_FBCM_Len_Y2 > 0)
                {
                    mp_gs = mp_FBCM_Len_Y2.ToString() + "-100";
                }
                else if (mp_FBCM_Len_Y2 < 0)
                {
                    mp_gs = mp_gs + mp_FBCM_Len_Y2.ToString();
                }
                //1 增大2.5 end


                if (mp_Kind_Y2 == 0)
                {
                    string mp_mao = "";
                    if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(3, 1) == "1")
                    {
                        mp_mao = "Mao";
                    }
                    mp_Gong_Num = GetL0_FJ(mp_Y2, mp_Kb4, mp_Kb3, mp_Kind_Y2, mp_Dia_Name);
                    AddSingleJ_FuJin1(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向负筋(下)" + mp_HSCode_Y2, mp_Num_Times, mp_Jin_Y2,
                        mp_Kb3 + mp_Kb4, mp_Gong_Num, mp_gs, p_H, mp_mao);
                    // Kind 0 strip width for the down side: bar length plus m_BHC, minus Kb3 and
                    // Kb4, minus 50.
                    mp_Fu_Str = mp_Gong_Num + m_BHC - mp_Kb3 - mp_Kb4 - 50;
                }
                else if (mp_Kind_Y2 == 1)
                {
                    mp_Gong_Num = GetL0_FJ(mp_Y2, mp_Kb4, mp_Kb3, mp_Kind_Y2, mp_Dia_Name);
                    AddSingleJ_HalfFuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向负筋(下)" + mp_HSCode_Y2, mp_Num_Times, mp_Jin_Y2,
                        mp_Gong_Num, mp_gs, p_H, "Down");
                    mp_Fu_Str = mp_Gong_Num - mp_Kb3 - 50;
                }
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "负筋-#4", mp_RowID);



                // Kinds 2 to 4 on this side get no distribution bars here; they are handled by the
                // face-bar block.
                if (mp_Kind_Y2 == 0 || mp_Kind_Y2 == 1)
                {
                    //分布筋
                    if (mp_X - mp_rX1 - mp_rX2 > 0)
                    {
                        if (mp_FBJCaleKind == "扣减尺寸")
                            AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                mp_X - mp_rX1 - mp_rX2, mp_Fu_Str);
                        else
                            AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "负筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                                mp_X - mp_rX1 - mp_rX2, mp_Fu_Str.ToString());

                    }
                }
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#4", mp_RowID);
            }

            //面筋**********

            //面筋X1

            if (mp_Jin_Fu != "")
            {
                // The horizontal face bar uses the spec chosen earlier from a left or right side
                // of kind 2 to 4.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_Y, mp_Kb2, mp_Kb3);
                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_Fu);

                //1 增大2.4    
                if (mp_FBCM_Len_X1 > 0 || mp_FBCM_Len_X2 > 0)
                {
                    mp_gs = Project.clsPub.Max(mp_FBCM_Len_X1, mp_FBCM_Len_X2).ToString();
                }

                //1 增大2.5 end


                mp_Len_DiJin = mp_X;

                // A zero X span falls back to A from the nearest earlier row with a non-empty
                // Name. The search runs only when p_code is empty, because the if statement
                // governs the whole loop.
                if (mp_Len_DiJin == 0)
                {
                    if (p_code == "")

                        for (int i = p_index - 1; i >= 0; i--)
                        {
                            if (m_parts.GetOtherParaValue(i, "Name") != "")
                            {
                                mp_Len_DiJin = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "A")));
                                break;
                            }
                        }
                }

                // Kind 2 passes all four horizontal edges. "TwoMao" is set when both the left and
                // right flags are "1", and "OneMao" when only one of them is.
                if (mp_Fu_Kind == 2)
                {
                    //物料
                    string mp_mao = "";
                    if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(0, 1) == "1" && mp_WorkNumSetup.Substring(2, 1) == "1")
                        mp_mao = "TwoMao";
                    else if (mp_WorkNumSetup.Length == 4 && (mp_WorkNumSetup.Substring(0, 1) == "1" || mp_WorkNumSetup.Substring(2, 1) == "1"))
                        mp_mao = "OneMao";
                    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向面筋", mp_Num_Times, mp_Jin_Fu, mp_Len_DiJin,
                        mp_gs, mp_Ka1,mp_Ka2,mp_Ka3,mp_Ka4, p_H,mp_mao);



                }

                else if (mp_Fu_Kind == 3)
                {
                    // Kind 3 anchors one side only, using the left edges and left flag or the
                    // right edges and right flag according to the recorded direction.
                    if (mp_Fu_Dir == "Left")
                    {
                        string mp_mao = "";
                        if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(0, 1) == "1")
                            mp_mao = "Mao";
                        AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向面筋", mp_Num_Times, mp_Jin_Fu, mp_Len_DiJin,
                            mp_gs, mp_Ka1,mp_Ka2, p_H,mp_mao);
                    }
                    else
                    {
                        string mp_mao = "";
                        if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(2, 1) == "1")
                            mp_mao = "Mao";
					    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向面筋", mp_Num_Times, mp_Jin_Fu, mp_Len_DiJin,
                            mp_gs, mp_Ka4,mp_Ka3, p_H,mp_mao);
                    }

                }
                else if (mp_Fu_Kind == 4)
                {
                    // Kind 4 calls the overload without edge values or flags.
                    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "横向面筋", mp_Num_Times, mp_Jin_Fu, mp_Len_DiJin,
                   mp_gs);

                }

                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "面筋-#1", mp_RowID);




                //面筋分布筋
                if (mp_Y - mp_rY1 - mp_rY2 > 0)
                {


                    // The face-bar strip width is X minus both inner horizontal edges minus 100.
                    // For example, X = 3600 with Ka2 = Ka3 = 150 gives 3200.
                    mp_Fu_Str = mp_X - mp_Ka2 - mp_Ka3 - 100;

                    if (mp_FBJCaleKind == "扣减尺寸")
                        AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "面筋分布筋", mp_Num_Times, mp_Jin_FenBu, 
                            mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str);
                    else
                        AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "面筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                           mp_Y - mp_rY1 - mp_rY2, mp_Fu_Str.ToString());

                }

                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#5", mp_RowID);
            }


            //面筋Y1

            if (mp_Jin_Fu_Y != "")
            {
                // The vertical face bar mirrors the horizontal one, using Y as its length, the Kb
                // edges, and B from an earlier row as the fallback.
                string mp_gs = Project.clsCaleJ.GetLf_String(mp_X, mp_Ka2, mp_Ka3);

                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Jin_Fu_Y);

                //1 增大2.4    
                if (mp_FBCM_Len_Y1 > 0 || mp_FBCM_Len_Y2 > 0)
                {
                    mp_gs = Project.clsPub.Max(mp_FBCM_Len_Y1, mp_FBCM_Len_Y2).ToString();
                }

                //1 增大2.5 end


                mp_Len_DiJin = mp_Y;

                if (mp_Len_DiJin == 0)
                {
                    if (p_code == "")
                        for (int i = p_index - 1; i >= 0; i--)
                        {
                            if (m_parts.GetOtherParaValue(i, "Name") != "")
                            {
                                mp_Len_DiJin = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "B")));
                                break;
                            }
                        }
                }


                // For vertical kind 2, "TwoMao" requires both the up and down flags (characters 1
                // and 3), and "OneMao" requires either one.
                if (mp_Fu_Span == 2)
                {
                    //物料
                    string mp_mao = "";
                    if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(1, 1) == "1" && mp_WorkNumSetup.Substring(3, 1) == "1")
                        mp_mao = "TwoMao";
                    else if (mp_WorkNumSetup.Length == 4 && (mp_WorkNumSetup.Substring(1, 1) == "1" || mp_WorkNumSetup.Substring(3, 1) == "1"))
                        mp_mao = "OneMao";
				    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向面筋", mp_Num_Times, mp_Jin_Fu_Y, mp_Len_DiJin,
                        mp_gs, mp_Kb1,mp_Kb2,mp_Kb3,mp_Kb4, p_H,mp_mao);


                }

                else if (mp_Fu_Span == 3)
                {
                    if (mp_FuJin_Dir == "Up")
                    {
                        string mp_mao = "";
                        if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(1, 1) == "1")
                            mp_mao = "Mao";
					    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向面筋", mp_Num_Times, mp_Jin_Fu_Y, mp_Len_DiJin,
                            mp_gs, mp_Kb1,mp_Kb2, p_H,mp_mao);
                    }
                    else
                    {
                        string mp_mao = "";
                        if (mp_WorkNumSetup.Length == 4 && mp_WorkNumSetup.Substring(3, 1) == "1")
                            mp_mao = "Mao";
                        AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向面筋", mp_Num_Times, mp_Jin_Fu_Y, mp_Len_DiJin,
                            mp_gs, mp_Kb4,mp_Kb3, p_H,mp_mao);
                    }
                }
                else if (mp_Fu_Span == 4)
                {
                    AddSingleJ_HalfMianJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "纵向面筋", mp_Num_Times, mp_Jin_Fu_Y, mp_Len_DiJin,
                        mp_gs);

                }

                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "面筋-#2", mp_RowID);


                //面筋分布筋
                if (mp_X - mp_rX1 - mp_rX2 > 0)
                {

                    // The vertical face distribution strip is Y minus both inner vertical edges
                    // minus 100.
                    mp_Fu_Str = mp_Y - mp_Kb3 - mp_Kb2 - 100;

                    if (mp_FBJCaleKind == "扣减尺寸")
                        AddSingleJ_FenBuJin_WithDaJ(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "面筋分布筋", mp_Num_Times, mp_Jin_FenBu, 
                            mp_X - mp_rX1 - mp_rX2, mp_Fu_Str);
                    else
                        AddSingleJ_FenBuJin(m_JPackages[m_JPackages.Count - 1], mp_Preffix + "面筋分布筋", mp_Num_Times, mp_Jin_FenBu,
                            mp_X - mp_rX1 - mp_rX2, mp_Fu_Str.ToString());

                }



                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "分布筋" + mp_FBJCaleKind + "-#6", mp_RowID);


            }

            //马凳筋
            string mp_MD_Code = m_parts.GetOtherParaValue(p_index, "J_MD");
            // Chair bars are generated only when the row has a J_MD spec.
            if (mp_MD_Code != "")
            {

                double mp_MD_Num = Project.clsPub.ToDouble(m_parts.GetParaValue("MD_Num"));
                // A zero or unparsable global count is treated as 1 so the chair-bar number below
                // is not forced to zero.
                if (mp_MD_Num == 0)
                    mp_MD_Num = 1;

                int mp_Dia_UpDown = 0;//马凳筋上下网筋直径
                // The mesh diameter is taken from the tag built from the string GetNotNullString
                // picks among the negative-bar and face-bar specs. Its TagJ is cast to clsJ, and
                // the diameter is rounded to an integer.
                string mp_Tag = Project.clsPub.GetNotNullString(mp_Jin_X1, mp_Jin_Y1, mp_Jin_X2, mp_Jin_Y2,
                   mp_Jin_Fu, mp_Jin_Fu_Y);
                PE.Format.clsTag mp_tag = new PE.Format.clsTag(mp_Tag);
                mp_Dia_UpDown = Project.clsPub.ROUND(((PE.GJ.clsJ)mp_tag.TagJ).Dia);

                string mp_MD_kind = m_parts.GetParaValue("MD_Kind");

                // The "通长" kind adds continuous chair bars over the clear area, with each span
                // reduced by its two inner edges.
                if (mp_MD_kind == "通长")
                {

                    {

                        
                        AddJ_MD_Span( mp_X - mp_Ka2 - mp_Ka3, 
                             mp_Y - mp_Kb2 - mp_Kb3,
                              p_H, mp_Dia_UpDown, mp_MD_Code);
                        m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "通长马凳筋", mp_RowID);


                    }

                }
                else
                {
                    // Any other kind builds a single item through clsMD, configured with slab
                    // height, cover, the leg length settings and the angle.
                    clsMD cMD = new clsMD();

                    cMD.Para_BH = p_H;
                    cMD.Para_BHC = m_BHC;
                    cMD.Para_Kind = mp_MD_kind;
                    cMD.Para_L1 = m_parts.GetParaValue("L1_MaDengJ");
                    cMD.Para_L2 = m_parts.GetParaValue("L2_MaDengJ");
                    cMD.Para_UpDia = mp_Dia_UpDown;
                    cMD.Para_Angle = Project.clsPub.ToInt(m_parts.GetParaValue("MD_Angle"));
                    // The count is the multiplier times MD_Num times ToInt of the area in square
                    // metres. For example, X = 3600 and Y = 4200 give 15.12 before that
                    // conversion.
                    int mp_MD_Number = Project.clsPub.ROUND(mp_Num_Times * mp_MD_Num * Project.clsPub.ToInt((mp_X / 1000.0) * (mp_Y / 1000.0)));
                    clsSingleJ cSJ = cMD.GetSingleJ(mp_MD_Code, mp_MD_Number);
                    // This item is tagged through SetID on the single bar and then added directly,
                    // instead of through FillSingleID on the collection.
                    cSJ.SetID("单板分割", "马凳筋", new clsTagJ(), mp_RowID);
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(cSJ);
                }
            }



            //温度筋
            string mp_WenDu_Code = m_parts.GetOtherParaValue(p_index, "J_WenDu");
            // Temperature bars are generated only when the row has a J_WenDu spec.
            if (mp_WenDu_Code != "")
            {


                // The default lengths use the raw deductions copied before the overrides, so
                // missing sides and the calculation method do not affect them.
                int mp_X_Value = mp_Y - mp_rY11 - mp_rY21;
                int mp_Y_Value = mp_X - mp_rX11 - mp_rX21;

                int mp_LenDir = 0;
                int mp_XYDir = 0;
                // When a horizontal side has kind 2 or more, the X-direction value switches to the
                // clear span minus 100, and LenDir marks the switch.
                if (mp_Kind_X1 >= 2 || mp_Kind_X2 >= 2)
                {
                    mp_Y_Value = mp_X - mp_Ka2 - mp_Ka3 - 100;
                    mp_LenDir = 1;
                }
                // When a vertical side has kind 2 or more, the Y-direction value switches in the
                // same way, and XYDir marks the switch.
                if (mp_Kind_Y1 >= 2 || mp_Kind_Y2 >= 2)
                {
                    mp_X_Value = mp_Y - mp_Kb2 - mp_Kb3 - 100;
                    mp_XYDir = 1;
                }


                // The Y value is passed before the X value, and the two direction flags tell
                // AddSingleJ_WenDu which lengths were switched.
                AddSingleJ_WenDu(m_JPackages[m_JPackages.Count - 1], mp_Num_Times, mp_WenDu_Code,mp_Y_Value, mp_X_Value,mp_LenDir, mp_XYDir);
                m_JPackages[m_JPackages.Count - 1].JCollection.FillSingleID("单板分割", "温度筋", mp_RowID);
            }




        }





    }




}
