/*
 * Turns slab reinforcement specifications into bar entries (clsSingleJ) and adds them to bar
 * packages. Every method parses a tag string into PE.Format.clsTag and then, for each bar spec in
 * it, copies rate, diameter and joint data from GetCaleInfo, works out the length, the Wffs text
 * and a shape code, and sets a count. A count is either the spec's fixed Num times p_num, or a
 * spacing formula that clsPub evaluates. Settings come from shared class state: m_parts
 * (VerLen_FJ, Mao_DiJin, MD_Angle, MD_DelLen, J_MD_Blow), cover m_BHC, m_JClass and NumCalcKind.
 * AddJ_MD_Span writes to the last package in m_JPackages, so callers must add that package first.
 */
using System;
using System.Collections;
using App;
using PE;
using Project;
namespace FenvoRo.B
{
    public partial class clsB
    {
        //BA_马凳筋
        private void AddJ_MD_Span(int p_X0, int p_Y0, int p_H, int p_Dia_Up, string p_J_MD)
        {
            // The 马凳筋 spec comes from p_J_MD, while the spec for the supports comes from the
            // J_MD_Blow parameter; both are parsed as clsTag. The angle read here is used only by
            // clsMD below.
            int para_Angle = clsPub.ToInt(this.m_parts.GetParaValue("MD_Angle"));
            PE.Format.clsTag tag_MD = new PE.Format.clsTag(p_J_MD);
            string para_Blow = this.m_parts.GetParaValue("J_MD_Blow");
            PE.Format.clsTag tag_Blow = new PE.Format.clsTag(para_Blow);

            PE.Format.clsCaleInfo calInfo_MD = GetCaleInfo(tag_MD.TagJ);
            PE.Format.clsCaleInfo calInfo_Blow = GetCaleInfo(tag_Blow.TagJ);


            ///计算马凳的根数
            ArrayList jList = new ArrayList();//0-长边根数，1-短边根数
            // jList holds one count per slot, and the slot index later picks the length: slots 0
            // and 2 use p_Y0, slots 1 and 3 use p_X0. A tag with several specs adds one slot per
            // spec in order, so a two-spec tag fills only slots 0 and 1.
            if (tag_MD.TagJList.Count > 1)
            {//加枚钢筋
                for (int i = 0; i < tag_MD.TagJList.Count; i++)
                {
                    jList.Add(((PE.GJ.clsJ)tag_MD.TagJList[i]).Num);
                }
            }
            else
            {
                if (tag_MD.TagJ.JMSpace == 0)//直筋                
                {
                    int num_MD = ((PE.GJ.clsJ)tag_MD.TagJ).Num;
                    // A fixed count of zero is raised to one, so a straight spec with no number
                    // still gives one bar in each of the four slots.
                    if (num_MD == 0) num_MD = 1;
                    jList.Add(num_MD); jList.Add(num_MD); jList.Add(num_MD); jList.Add(num_MD);
                }
                else
                {
                    if (tag_MD.TagJ.JMSpace > 0)
                    {
                        // With a spacing, only one slot is nonzero. JMRamus 2 puts GetJNum of
                        // (p_Y0 - 100) over the spacing in slot 1; any other JMRamus puts the
                        // count from (p_X0 - 100) in slot 0. A negative spacing adds no slots, so
                        // no 马凳筋 bars and no supports are produced.
                        if (tag_MD.TagJ.JMRamus == 2)//单筋
                        {
                            jList.Add(0); jList.Add(clsPub.GetJNum(NumCalcKind, (p_Y0 - 100), tag_MD.TagJ.JMSpace)); jList.Add(0); jList.Add(0);
                        }
                        else//双筋
                        {
                            jList.Add(clsPub.GetJNum(NumCalcKind, (p_X0 - 100), tag_MD.TagJ.JMSpace)); jList.Add(0); jList.Add(0); jList.Add(0);
                        }
                    }
                }

            }

            //马凳的总长度
            int len_Blow = 0;
            // MD_DelLen is taken off both ends. Example: p_Y0 3000 and MD_DelLen 50 give L = 2900
            // for slots 0 and 2.
            int dl_MD = clsPub.ToInt(m_parts.GetParaValue("MD_DelLen"));
            for (int i = 0; i < jList.Count; i++)
            {
                PE.GJ.clsSingleJ sJ = new PE.GJ.clsSingleJ(tag_MD.TagJ, calInfo_MD);

                int L = 0;
                if (i == 0 || i == 2)
                {
                    L = p_Y0 - 2 * dl_MD;
                }
                else
                {
                    L = p_X0 - 2 * dl_MD;
                }

                // A slot whose trimmed length is zero or negative adds neither a bar nor anything
                // to the support total.
                if (L > 0)
                {
                    sJ.Num = clsPub.ToInt(jList[i]);
                    sJ.Code = clsPub.GetJCode("000", L);
                    sJ.Name = "马凳筋";

                    // Appends to the last package in m_JPackages. An empty list would throw here.
                    m_JPackages[m_JPackages.Count - 1].JCollection.Add(sJ);

                    // len_Blow adds up supports over all slots. A fixed support Num counts that
                    // many per bar; otherwise GetJNum derives a per-bar count from L and the
                    // support spacing. Example: Num 0, GetJNum 10 for L 2900, sJ.Num 4 adds 40.
                    if (tag_Blow.TagJ.Num > 0)
                    {
                        len_Blow = len_Blow + tag_Blow.TagJ.Num * sJ.Num;
                    }
                    else
                    {
                        len_Blow = len_Blow + clsPub.GetJNum(NumCalcKind, L, tag_Blow.TagJ.JMSpace) * sJ.Num;
                    }
                }
            }

            // clsMD gets slab thickness, cover, top bar diameter, angle and the kind "顶部夹角", with
            // both length parameters empty. GetSingleJ turns the support spec and len_Blow into
            // one entry, added after the 马凳筋 bars.
            PE.Model_J.clsMD md = new PE.Model_J.clsMD();
            md.Para_L1 = "";//长边筋筋
            md.Para_L2 = "";//长边筋筋
            md.Para_BH = p_H;//板厚
            md.Para_BHC = m_BHC;//保护厚度
            md.Para_Kind = "顶部夹角";//马凳类型1）高差类型2）夹角类型
            md.Para_UpDia = p_Dia_Up;//上筋直径
            md.Para_Angle = para_Angle;//上筋和马凳筋夹角，水平方向为0度。
            PE.GJ.clsSingleJ singleJ_MDSpan = md.GetSingleJ(para_Blow, len_Blow);
            singleJ_MDSpan.Name = "马凳筋支撑";
            m_JPackages[m_JPackages.Count - 1].JCollection.Add(singleJ_MDSpan);
        }
        //b_底筋
        public void AddSingleJ_DiJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                    string p_lenKind, int p_num, string p_tagStr, int p_L, string p_Lf,
                                    int p_moreLen1, int p_moreLen2,
                                    int p_A1, int p_A2, int p_A3,int p_A4)
        {
            //计算长度
            if (p_moreLen1 == 0 && p_moreLen2 == 0)
            {
                // When both extra lengths are zero, only p_L changes by p_lenKind before handing
                // off to the seven-argument overload. "1" adds p_A1 and p_A4, "2" keeps p_L, and
                // "3" subtracts p_A2 and p_A3; any other kind adds nothing. Example: kind "1", p_L
                // 3000, A1 150, A4 150 gives 3300.
                if (p_lenKind == "1")//跨内长
                {
                    int L = p_L + p_A1 + p_A4;
                    this.AddSingleJ_DiJin(p_JPackage, p_JName,p_lenKind, p_num, p_tagStr, L, p_Lf);
                }
                else if (p_lenKind == "2")
                {
                    int L = p_L;
                    this.AddSingleJ_DiJin(p_JPackage, p_JName, p_lenKind, p_num, p_tagStr, L, p_Lf);
                }
                else if (p_lenKind == "3")
                {
                    int L = p_L - p_A2 - p_A3;
                    this.AddSingleJ_DiJin(p_JPackage, p_JName, p_lenKind, p_num, p_tagStr, L, p_Lf);

                }
            }
            else
            {
                // When either extra length is nonzero, each spec in the tag is built here as its
                // own entry, not through the overload.
                PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
                for (int i = 0; i < tag.TagJList.Count; i++)
                {
                    PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(tag.TagJList[i]);
                    PE.Format.clsCaleInfo tempC = GetCaleInfo(tag.TagJList[i]);

                    tempJ.Rate = tag.TagJList[i].Rate;
                    tempJ.Dia = tag.TagJList[i].Dia;
                    tempJ.DaJKind = tempC.JoinKind;
                    tempJ.DaJLen = tempC.JoinWffs;
                    tempJ.Name = p_JName;

                    //计算长度
                    if (p_moreLen1 > 0 && p_moreLen2 > 0)
                    {
                        int L = p_L + p_A1 + p_A4;
                        tempJ.Len = L + p_moreLen1 + p_moreLen2;
                        tempJ.Wffs = L.ToString() + "+" + p_moreLen1.ToString() + "+" + p_moreLen2.ToString();
                    }
                    else if (p_lenKind == "1")//跨内长
                    {
                        // Kind "1" with one positive extra takes the cover off once and adds A,
                        // the value clsPub.Max gives for the two extras. With A 200 and m_BHC 15,
                        // L 3300 yields Len 3485 and Wffs "3300-15+200".
                        int L = p_L + p_A1 + p_A4;
                        int A = clsPub.Max(p_moreLen1, p_moreLen2);
                        tempJ.Wffs = L.ToString() + "-" + this.m_BHC.ToString() + "+" + A.ToString();
                        tempJ.Len = L - m_BHC + A;
                    }
                    else if (p_lenKind == "2")
                    {
                        // Kind "2" picks the side by p_moreLen1 > 0. Side 1 adds p_A1 and
                        // p_moreLen1; otherwise p_A4 and p_moreLen2 are added.
                        if (p_moreLen1 > 0)
                        {
                            tempJ.Wffs = p_L.ToString() + "+" + p_A1.ToString() + "+" + p_moreLen1.ToString();
                            tempJ.Len = p_L + p_A1 + p_moreLen1;
                        }
                        else
                        {
                            tempJ.Wffs = p_L.ToString() + "+" + p_A4.ToString() + "+" + p_moreLen2.ToString();
                            tempJ.Len = p_L + p_A4 + p_moreLen2;
                        }
                    }
                    else if (p_lenKind == "3")
                    {
                        // Kind "3" reads the Mao_DiJin formula and swaps d for this spec's
                        // diameter via GetWffsBySwapPara. CalExpression then evaluates it to
                        // Len_Mao, while Wffs keeps the raw formula text. The A value of the
                        // opposite end is subtracted: p_A3 for side 1, p_A2 otherwise.
                        ArrayList swapList = new ArrayList();
                        PE.Para.clsBasePara temP = new PE.Para.clsBasePara();
                        temP.Name = "d";
                        temP.Value = tag.TagJList[i].Dia.ToString();
                        swapList.Add(temP);
                        string Wffs_Mao = this.m_parts.GetParaValue("Mao_DiJin");
                        int Len_Mao = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(swapList, Wffs_Mao)));

                        if (p_moreLen1 > 0)
                        {
                            tempJ.Wffs = p_L.ToString() + "+" + p_A1.ToString() + "+" + p_moreLen1.ToString() + "-" + p_A3.ToString() + "+" + Wffs_Mao;
                            tempJ.Len = p_L + p_A1 + p_moreLen1 - p_A3 + Len_Mao;
                        }
                        else
                        {
                            tempJ.Wffs = p_L.ToString() + "+" + p_A4.ToString() + "+" + p_moreLen2.ToString() + "-" + p_A2.ToString() + "+" + Wffs_Mao;
                            tempJ.Len = p_L + p_A4 + p_moreLen2 - p_A2 + Len_Mao;
                        }
                    }//底筋的计算


                    // A fixed Num multiplies p_num, and NumWffs records the product. Otherwise
                    // GetNumWffs builds a formula from p_Lf and the spacing, wraps it as "(F)*3"
                    // when p_num is 3, and CalExpressionWithFun evaluates it.
                    if (tag.TagJList[i].Num > 0)
                    {
                        tempJ.Num = p_num * tag.TagJList[i].Num;
                        tempJ.NumWffs = tempJ.Num.ToString();
                    }
                    else
                    {
                        tempJ.NumWffs = clsPub.GetNumWffs(NumCalcKind, p_Lf, tag.TagJList[i].JMSpace);

                        if (p_num != 1)
                        {
                            tempJ.NumWffs = "(" + tempJ.NumWffs + ")*" + p_num.ToString();
                        }
                        tempJ.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(tempJ.NumWffs));
                    }
                    //计算钢筋角度
                    if (App.clsFunction.GetJRate(tempJ.Rate) == 1)
                        tempJ.Code = "001|A=" + tempJ.Len.ToString();
                    else
                        tempJ.Code = "000|A=" + tempJ.Len.ToString();

                    // The code prefix was picked above from GetJRate of the rate, with Len as A.
                    // The entry goes into p_JPackage, not m_JPackages.
                    tempJ.Class = m_JClass;
                    p_JPackage.JCollection.Add(tempJ);

                }
            }
        }
        //bb_负筋、
        public void AddSingleJ_FuJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                                     int p_num, string p_tagStr, int p_L0, int p_L1, string p_Lf, int p_H,string p_docCaleKind)
        {
            // p_Lf may carry a count adjustment after '|'. "3000|2" gives Lf "3000" and numFs
            // "+2"; "3000|-1" keeps "-1"; "3000|" leaves numFs empty. Without exactly one '|', Lf
            // stays the whole string.
            string Lf = p_Lf;

            string[] Lfs = Lf.Split(new char[] { '|' });
            string numFs = "";
            if (Lfs.Length == 2)
            {
                Lf = Lfs[0];
                if (Lfs[1] != "" )//存在根数公式
                {
                    if (Lfs[1].Substring(0, 1) == "+" || Lfs[1].Substring(0, 1) == "-")
                    {
                        numFs = Lfs[1];
                    }
                    else
                    {
                        numFs = "+" + Lfs[1];
                    }
                }
            }
            //负筋的上边筋长度
            string fj_YLen = m_parts.GetParaValue("VerLen_FJ");
            // These values are declared outside the loop and reassigned for each spec.
            int L = 0;
            int len_Up = 0;//计算的上边直筋 L0+L1-保护层 宽度
            int len_Down = 0;// 计算的下边直筋 L1
            //负筋的配筋
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                ArrayList swapList = new ArrayList();
                PE.Para.clsBasePara temP = new PE.Para.clsBasePara();
                temP.Name = "d";
                temP.Value = tag.TagJList[i].Dia.ToString();
                swapList.Add(temP);

                PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(tag.TagJList[i]);
                PE.Format.clsCaleInfo tempC = GetCaleInfo(tag.TagJList[i]);

                tempJ.Rate = tag.TagJList[i].Rate;
                tempJ.Dia = tag.TagJList[i].Dia;
                tempJ.DaJKind = tempC.JoinKind;
                tempJ.DaJLen = tempC.JoinWffs;
                tempJ.Name = p_JName;
                //计算长度
                len_Up = p_L1 + p_L0 - m_BHC;
                // len_Up is p_L1 + p_L0 - m_BHC for every spec. VerLen_FJ "板厚-保护层" sets the C leg
                // to p_H - m_BHC, "无弯折" gives a straight code from len_Up alone, and any other
                // value uses p_H - 2*m_BHC. Example: p_L0 1000, p_L1 200, p_H 120, m_BHC 15 give A
                // 1185 and C 105.
                if (fj_YLen == "板厚-保护层")
                {
                    len_Down = p_H - m_BHC;

                    // B is whatever GetMaoLenInL returns for this spec, p_L0, p_H and
                    // p_docCaleKind.
                    L = GetMaoLenInL(tag.TagJList[i], p_L0, p_H ,p_docCaleKind);
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + L.ToString() +
                                             ",C=" + len_Down.ToString();
                }
                else if (fj_YLen == "无弯折")
                {
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, len_Up);
                }
                else //净高-2*保护层
                {
                    len_Down = p_H - 2 * m_BHC;
                    L = GetMaoLenInL(tag.TagJList[i], p_L0, p_H, p_docCaleKind);
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + L.ToString() +
                                             ",C=" + len_Down.ToString();
                }

                //计算根数
                if (tag.TagJList[i].Num > 0)
                {
                    // A fixed count multiplies p_num. In the spacing case, numFs is appended
                    // before wrapping, so formula F with "+2" and p_num 3 becomes "(F+2)*3".
                    tempJ.Num = p_num * tag.TagJList[i].Num;
                }
                else
                {
                    tempJ.NumWffs = clsPub.GetNumWffs(NumCalcKind, Lf, tag.TagJList[i].JMSpace) + numFs;

                    if (p_num != 1)
                    {
                        tempJ.NumWffs = "(" + tempJ.NumWffs + ")*" + p_num.ToString();
                    }
                    tempJ.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(tempJ.NumWffs));
                }

                // Class comes from m_JClass, and the entry is added to the caller's package.
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }

        }
        //bc_负筋1
        public void AddSingleJ_FuJin1(PE.GJ.clsJPackage p_JPackage, string p_JName,
                              int p_num, string p_tagStr, int p_L0, int p_L, string p_Lf, int p_H,string p_docCaleKind)
        {
            // Same '|' split as the other overloads: the text after the bar goes into numFs and is
            // appended to the spacing count formula.
            string Lf = p_Lf;
            string[] Lfs = Lf.Split(new char[] { '|' });
            string numFs = "";
            if (Lfs.Length == 2)
            {
                Lf = Lfs[0];
                if (Lfs[1] != "")//存在根数公式
                {
                    if (Lfs[1].Substring(0, 1) == "+" || Lfs[1].Substring(0, 1) == "-")
                    {
                        numFs = Lfs[1];
                    }
                    else
                    {
                        numFs = "+" + Lfs[1];
                    }
                }
            }

            string fj_YLen = m_parts.GetParaValue("VerLen_FJ");
            int L1 = 0;
            int len_Up = 0;//计算的上边直筋 L0+L1-保护层 宽度
            int len_Down = 0;// L2 的长度
            //负筋的配筋
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                ArrayList swapList = new ArrayList();
                PE.Para.clsBasePara temP = new PE.Para.clsBasePara();
                temP.Name = "d";
                temP.Value = tag.TagJList[i].Dia.ToString();
                swapList.Add(temP);

                PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(tag.TagJList[i]);
                PE.Format.clsCaleInfo tempC = GetCaleInfo(tag.TagJList[i]);

                tempJ.Rate = tag.TagJList[i].Rate;
                tempJ.Dia = tag.TagJList[i].Dia;
                tempJ.DaJKind = tempC.JoinKind;
                tempJ.DaJLen = tempC.JoinWffs;
                tempJ.Name = p_JName;
                //计算长度
                len_Up = p_L;
                if (fj_YLen == "板厚-保护层")
                {
                    len_Down = p_H - m_BHC;

                    L1 = GetMaoLenInL(tag.TagJList[i], p_L0, p_H, p_docCaleKind);
                    // When GetMaoLenInL returns zero or less, the bar gets the two-value "117"
                    // code with A and B in place of the three-value "210" code.
                    if (L1 > 0)
                    {
                        tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + L1.ToString() +
                                             ",C=" + len_Down.ToString();

                    }
                    else
                    {
                        tempJ.Code = "117|A=" + len_Up.ToString() + ",B=" + len_Down.ToString();
                    }

                }
                else if (fj_YLen == "无弯折")
                {
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, len_Up);
                }
                else//净高-2*保护层
                {
                    len_Down = p_H - 2 * m_BHC;

                    // Same choice as the other bent branch, but the vertical leg loses two covers
                    // instead of one.
                    L1 = GetMaoLenInL(tag.TagJList[i], p_L0, p_H, p_docCaleKind);
                    if (L1 > 0)
                    {
                        tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + L1.ToString() +
                                             ",C=" + len_Down.ToString();
                    }
                    else
                    {
                        tempJ.Code = "117|A=" + len_Up.ToString() + ",B=" + len_Down.ToString();
                    }
                }

                // Len adds the three parts. Example: p_L 1200, L1 0, len_Down 105 give 1305.
                tempJ.Len = len_Up + L1 + len_Down;

                //计算根数
                if (tag.TagJList[i].Num > 0)
                {
                    // Counting follows the same two routes as the other overloads, with numFs
                    // joined to the spacing formula.
                    tempJ.Num = p_num * tag.TagJList[i].Num;
                }
                else
                {
                    tempJ.NumWffs = clsPub.GetNumWffs(NumCalcKind, Lf, tag.TagJList[i].JMSpace) + numFs;

                    if (p_num != 1)
                    {
                        tempJ.NumWffs = "(" + tempJ.NumWffs + ")*" + p_num.ToString();
                    }
                    tempJ.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(tempJ.NumWffs));
                }

                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }

        }
        //bd_负筋2
        public void AddSingleJ_FuJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                              int p_num, string p_tagStr, int p_L0, int p_L1, int p_L2, string p_Lf, int p_H1, int p_H2)
        {
            // The count adjustment after '|' is split off just as in the other overloads.
            string Lf = p_Lf;
            string[] Lfs = Lf.Split(new char[] { '|' });
            string numFs = "";
            if (Lfs.Length == 2)
            {
                Lf = Lfs[0];
                if (Lfs[1] != "")//存在根数公式
                {
                    if (Lfs[1].Substring(0, 1) == "+" || Lfs[1].Substring(0, 1) == "-")
                    {
                        numFs = Lfs[1];
                    }
                    else
                    {
                        numFs = "+" + Lfs[1];
                    }
                }
            }
            //负筋的上边筋长度
            string fj_YLen = m_parts.GetParaValue("VerLen_FJ");
            int L = 0;
            int len_Up;//计算的上边直筋 L0+L1-保护层 宽度
            int len_Down;// 计算的下边直筋 L1
            //负筋的配筋
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(tag.TagJList[i]);
                PE.Format.clsCaleInfo tempC = GetCaleInfo(tag.TagJList[i]);

                tempJ.Rate = tag.TagJList[i].Rate;
                tempJ.Dia = tag.TagJList[i].Dia;
                tempJ.DaJKind = tempC.JoinKind;
                tempJ.DaJLen = tempC.JoinWffs;
                tempJ.Name = p_JName;
                //计算长度
                if (fj_YLen == "板厚-保护层")
                {
                    // The horizontal run is p_L1 + p_L0 + p_L2. Legs B and C come from the two
                    // heights with one cover each, and no GetMaoLenInL call is made. Example: 200,
                    // 1000, 200, H1 120, H2 150, m_BHC 15 give A 1400, B 105, C 135 and Len 1640.
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L0.ToString() + "+" + p_L2.ToString() +
                        "+" + p_H1.ToString() + "-" + m_BHC.ToString() +
                        "+" + p_H2.ToString() + "-" + m_BHC.ToString();
                    len_Up = p_L0 + p_L1 + p_L2;
                    len_Down = p_H1 - m_BHC;
                    L = p_H2 - m_BHC;

                    tempJ.Len = len_Up + len_Down + L;
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + len_Down.ToString() +
                                             ",C=" + L.ToString();
                }
                else if (fj_YLen == "无弯折")
                {
                    // With no bends, only the three horizontal parts count, and the code comes
                    // from GetJCode_Orth.
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L0.ToString() + "+" + p_L2.ToString();

                    len_Up = p_L0 + p_L1 + p_L2;

                    tempJ.Len = len_Up;

                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, len_Up);
                }
                else
                {
                    // Any other VerLen_FJ value takes two covers off each leg. Wffs writes this as
                    // "-2*15" after each height.
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L0.ToString() + "+" + p_L2.ToString() +
                        "+" + p_H1.ToString() + "-2*" + m_BHC.ToString() +
                        "+" + p_H2.ToString() + "-2*" + m_BHC.ToString();
                    len_Up = p_L0 + p_L1 + p_L2;
                    len_Down = p_H1 - 2 * m_BHC;
                    L = p_H2 - 2 * m_BHC;

                    tempJ.Len = len_Up + len_Down + L;
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + len_Down.ToString() +
                                             ",C=" + L.ToString();
                }

                //计算根数
                if (tag.TagJList[i].Num > 0)
                {
                    // A fixed count records the product in NumWffs too, so both routes leave a
                    // count formula on the entry.
                    tempJ.Num = p_num * tag.TagJList[i].Num;
                    tempJ.NumWffs = tempJ.Num.ToString();
                }
                else
                {
                    tempJ.NumWffs = clsPub.GetNumWffs(NumCalcKind, Lf, tag.TagJList[i].JMSpace) + numFs;

                    if (p_num != 1)
                    {
                        tempJ.NumWffs = "(" + tempJ.NumWffs + ")*" + p_num.ToString();
                    }
                    tempJ.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(tempJ.NumWffs));
                }

                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }

        }
        //be_负筋3
        public void AddSingleJ_FuJin(PE.GJ.clsJPackage p_JPackage, string p_JName,
                              int p_num, string p_tagStr, int p_L1, int p_L2, string p_Lf, int p_H1, int p_H2)
        {
            // This overload differs from the first AddSingleJ_FuJin only by its last parameter
            // type: an int p_H2 in place of a string p_docCaleKind.
            string Lf = p_Lf;
            string[] Lfs = Lf.Split(new char[] { '|' });
            string numFs = "";
            if (Lfs.Length == 2)
            {
                Lf = Lfs[0];
                if (Lfs[1] != "")//存在根数公式
                {
                    if (Lfs[1].Substring(0, 1) == "+" || Lfs[1].Substring(0, 1) == "-")
                    {
                        numFs = Lfs[1];
                    }
                    else
                    {
                        numFs = "+" + Lfs[1];
                    }
                }
            }
            //负筋的上边筋长度
            string fj_YLen = m_parts.GetParaValue("VerLen_FJ");
            int L = 0;
            int len_Up;//计算的上边直筋 L0+L1-保护层 宽度
            int len_Down;// 计算的下边直筋 L1
            //负筋的配筋
            PE.Format.clsTag tag = new PE.Format.clsTag(p_tagStr);
            for (int i = 0; i < tag.TagJList.Count; i++)
            {
                PE.GJ.clsSingleJ tempJ = new PE.GJ.clsSingleJ(tag.TagJList[i]);
                PE.Format.clsCaleInfo tempC = GetCaleInfo(tag.TagJList[i]);

                tempJ.Rate = tag.TagJList[i].Rate;
                tempJ.Dia = tag.TagJList[i].Dia;
                tempJ.DaJKind = tempC.JoinKind;
                tempJ.DaJLen = tempC.JoinWffs;
                tempJ.Name = p_JName;
                //计算长度
                if (fj_YLen == "板厚-保护层")
                {
                    // Same as the ten-argument version without p_L0. Example: p_L1 800, p_L2 600,
                    // H1 120, H2 150, m_BHC 15 give A 1400, B 105, C 135 and Len 1640.
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L2.ToString() +
                                                   "+" + p_H1.ToString() + "-" + m_BHC.ToString() +
                                                   "+" + p_H2.ToString() + "-" + m_BHC.ToString();
                    len_Up = p_L1 + p_L2;
                    len_Down = p_H1 - m_BHC;
                    L = p_H2 - m_BHC;

                    tempJ.Len = len_Up + len_Down + L;
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + len_Down.ToString() +
                                             ",C=" + L.ToString();
                }
                else if (fj_YLen == "无弯折")
                {
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L2.ToString();
                    len_Up = p_L1 + p_L2;

                    tempJ.Len = len_Up;

                    // With no bends, Len is only p_L1 + p_L2, and GetJCode_Orth makes the code
                    // from the rate.
                    tempJ.Code = clsCaleJ.GetJCode_Orth(tempJ.Rate, len_Up);
                }
                else
                {
                    tempJ.Wffs = p_L1.ToString() + "+" + p_L2.ToString() +
                                 "+" + p_H1.ToString() + "-2*" + m_BHC.ToString() +
                                 "+" + p_H2.ToString() + "-2*" + m_BHC.ToString();
                    // Two covers come off each leg. The same sample values give B 90 and C 120.
                    len_Up = p_L1 + p_L2;
                    len_Down = p_H1 - 2 * m_BHC;
                    L = p_H2 - 2 * m_BHC;

                    tempJ.Len = len_Up + len_Down + L;
                    tempJ.Code = "210|A=" + len_Up.ToString() + ",B=" + len_Down.ToString() +
                                             ",C=" + L.ToString();

                }

                //计算根数
                if (tag.TagJList[i].Num > 0)
                {
                    // The product of p_num and the spec's Num becomes both Num and NumWffs.
                    tempJ.Num = p_num * tag.TagJList[i].Num;
                    tempJ.NumWffs = tempJ.Num.ToString();
                }
                else
                {
                    tempJ.NumWffs = clsPub.GetNumWffs(NumCalcKind, Lf, tag.TagJList[i].JMSpace) + numFs;

                    if (p_num != 1)
                    {
                        tempJ.NumWffs = "(" + tempJ.NumWffs + ")*" + p_num.ToString();
                    }
                    tempJ.Num = clsPub.ToInt(clsPub.CalExpressionWithFun(tempJ.NumWffs));
                }

                // Each spec gets its own entry in p_JPackage, in tag order.
                tempJ.Class = m_JClass;
                p_JPackage.JCollection.Add(tempJ);
            }
        }
    }
}
