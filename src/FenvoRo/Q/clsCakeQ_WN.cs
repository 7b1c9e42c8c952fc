/*
 * Turns a wall's stored dimensions, held as integer millimetres and divided by 1000, into text
 * formulas in metres joined with "*", "+" and "-": concrete volume, formwork area on both faces,
 * extra formwork above a height threshold in 3 m bands, staging parameters and single-face
 * formwork. Every method starts from the length GetL0 derives from L, the end support widths and
 * the AZ cross length. Opening lists in DK and DK_M are parsed by clsCakeDKs using the shared
 * m_work. The five-argument GetWffs_M builds the face areas, and the other formwork methods call
 * it with their own heights and sides. The caller sets the public fields first, and no result is
 * cached between calls.
 */
using System;
using System.Windows.Forms;

using Project;

namespace FenvoRo.Q
{
    public class clsCakeQ_WN
    {
        /// <summary>
        /// Base length in mm; GetL0 adds the support widths to it before converting to metres.
        /// </summary>
        public int L;
        /// <summary>
        /// Divided by 1000, it is the first factor of every concrete term in GetWffs_V and the
        /// depth used for opening-border formwork; B_AL is compared against it.
        /// </summary>
        public int W;
        /// <summary>
        /// Full height in mm; Hl is subtracted from it wherever a reduced height is wanted.
        /// </summary>
        public int Hc;
        public int Hl;
        /// <summary>
        /// Passed to clsCaleWorkNum.GetCrossLen only when CalcAZ is "否".
        /// </summary>
        public string AZ = "";
        /// <summary>
        /// DK and DK_M are opening specs parsed by clsCakeDKs; in formwork, DK_M openings are
        /// clipped to the inside height and bordered on three sides instead of four.
        /// </summary>
        public string DK = "";
        public string DK_M = "";

        /// <summary>
        /// Each T_ string is appended to a formula; a leading "-" is kept, otherwise "+" is put in
        /// front.
        /// </summary>
        public string T_Concrete = "";
        /// <summary>
        /// Split on spaces: the first token is used by GetWffs_M(string), the second by
        /// GetWffs_M_Superhigh.
        /// </summary>
        public string T_Template = "";
        /// <summary>
        /// Split on '/': the first part is taken off doubLayLen_M and the second off
        /// doubLayLen_M_In in the five-argument GetWffs_M.
        /// </summary>
        public string T_CrossLen = "";

        /// <summary>
        /// Only the exact value "否" triggers the cross-length deduction in GetL0; any other text
        /// leaves L0 unchanged.
        /// </summary>
        public string CalcAZ = "是";

        /// <summary>
        /// GetWffs_Staging returns "" when this is 1 and GetWffs_Staging_Out returns "" when it is
        /// 0.
        /// </summary>
        public int OutQ = 0;//0--普通墙 1--悬挑墙

        /// <summary>
        /// The extra beam terms apply only when B_AL exceeds W, so the default 0 never triggers
        /// them for a non-negative W.
        /// </summary>
        public int B_AL = 0;//0--不存在
        public int H_AL = 0;//0--不存在

        /// <summary>
        /// GetL0 adds half of B1 for 1 and all of B1 for 2; 3 or any other value adds nothing.
        /// </summary>
        public int DocKind_Left = 0;//墙端支座情况(属性值定义 1-墙中 2-墙边 3-无支承)
        public int DocKind_Right = 0;//墙端支座情况(属性值定义 1-墙中 2-墙边 3-无支承)

        /// <summary>
        /// Halving uses integer division, so an odd width loses half a millimetre: B1 = 301 with
        /// DocKind_Left = 1 adds 150.
        /// </summary>
        public int B1 = 0;
        public int B2 = 0;

        /// <summary>
        /// Passed to each clsCakeDKs built from DK or DK_M.
        /// </summary>
        private PE.Work.clsWork m_work = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        public clsCakeQ_WN(PE.Work.clsWork p_work)
        {
            this.m_work = p_work;
        }

        /// <summary>
        /// Builds the concrete formula W*L0*H, then adds the beam term, subtracts openings and
        /// appends T_Concrete. Example: W = 200, L = 3000 with no supports, Hc = 2900, Hl = 100,
        /// OutQ = 0 and "净高" give "0.2*3*2.8".
        /// </summary>
        public string GetWffs_V(string p_caleKind)
        {
            string strWffs = "";

            double doubL0;
            double doubH = 0;
            double doubW = (double)W / 1000;

            doubL0 = GetL0();

            // For a cantilevered wall, "净高", "层高" and "内墙净高外墙层高" all use Hc; only "内墙净高外墙净高"
            // subtracts Hl, and any other text leaves the height at 0.
            if (OutQ == 1)
            {
                if (p_caleKind == "净高") doubH = (double)Hc / 1000;
                else
                    if (p_caleKind == "层高") doubH = (double)Hc / 1000;
                    else
                        if (p_caleKind == "内墙净高外墙层高") doubH = (double)Hc / 1000;
                        else
                            if (p_caleKind == "内墙净高外墙净高") doubH = ((double)Hc - (double)Hl) / 1000;
            }
            else
            {
                // For an ordinary wall only "层高" keeps the full Hc; every other kind, including
                // unknown text, uses Hc - Hl.
                if (p_caleKind == "层高") doubH = (double)Hc / 1000;
                else
                    doubH = ((double)Hc - (double)Hl) / 1000;
            }

            // When B_AL is wider than W, this replaces whichever height was chosen above with Hc -
            // H_AL. It must run before the first term is built, and the block below adds
            // B_AL*H_AL*L0 for the removed part.
            if (B_AL > W)
            {
                doubH = ((double)Hc - H_AL) /1000;
            }

            strWffs = doubW.ToString() + "*" + doubL0.ToString() + "*" + doubH.ToString();

            if (B_AL > W)
            {
                double doubA_L = (double)B_AL / 1000;
                double doubA_H = (double)H_AL / 1000;

                strWffs += "+" + doubA_L.ToString() + "*" + doubA_H.ToString() + "*" + doubL0.ToString();
            }

            // Both opening lists are merged so they are deducted identically. Openings with a zero
            // B or H are skipped, and Num is appended as a multiplier only when it is above 1.
            // Example: W = 0.2 and an opening of 900 x 2100 with Num = 2 append "-0.2*0.9*2.1*2".
            if (DK != "" || DK_M != "")
            {
                clsCakeDKs dks1 = new clsCakeDKs(DK,m_work);
                clsCakeDKs dks2 = new clsCakeDKs(DK_M,m_work);
                clsCakeDKs dmp_dks = new clsCakeDKs();
                

                for (int i = 0; i < dks1.Count; i++)
                {
                    dmp_dks.Add(dks1[i]);
                }
                for (int i = 0; i < dks2.Count; i++)
                {
                    dmp_dks.Add(dks2[i]);
                }

                

                for (int i = 0; i < dmp_dks.Count; i++)
                {
                    if (dmp_dks[i].B > 0 && dmp_dks[i].H > 0)
                    {
                        double doubB = (double)dmp_dks[i].B / 1000;
                        double doubDKH = (double)dmp_dks[i].H / 1000;

                        if (dmp_dks[i].Num > 1)
                            strWffs += "-" + doubW.ToString() + "*" + doubB.ToString() + "*" + doubDKH.ToString()
                                + "*" + dmp_dks[i].Num.ToString();
                        else
                            strWffs += "-" + doubW.ToString() + "*" + doubB.ToString() + "*" + doubDKH.ToString();
                    }
                }


            }

            // Only the first character is tested, so a string starting with "-" is appended as a
            // subtraction.
            if (T_Concrete != "")
            {
                if (T_Concrete.Substring(0, 1) == "-")
                    strWffs += T_Concrete;
                else
                    strWffs += "+" + T_Concrete;
            }

            return strWffs;
        }

        /// <summary>
        /// Picks the face heights and delegates with side "All" and borders on. A cantilevered wall
        /// passes Hc as the outside height and Hc - Hl as the inside height, while an ordinary wall
        /// passes Hc - Hl for both. p_caleKind is forwarded, but the heights here do not depend on
        /// it.
        /// </summary>
        public string GetWffs_M(string p_caleKind)
        {
            string strWffs = ""; 

            if (OutQ == 1)
            {
                double doubLayH;
                double doubLayH_In;
                doubLayH = (double)Hc / 1000;
                doubLayH_In = ((double)Hc - (double)Hl) / 1000;

                strWffs = GetWffs_M(p_caleKind, doubLayH, doubLayH_In, "All",true);

            }
            else
            {
                double doubLayH;
                doubLayH = ((double)Hc - (double)Hl) / 1000;

                strWffs = GetWffs_M(p_caleKind, doubLayH, doubLayH, "All", true);
            }
            if (T_Template != "")
            {
                // Only the first space-separated token is used here; the second is left to
                // GetWffs_M_Superhigh.
                string[] strT = T_Template.Split(' ');

                if (strT[0].Substring(0, 1) == "-")
                    strWffs += strT[0];
                else
                    strWffs += "+" + strT[0];
            }

            return strWffs;
        }

        /// <summary>
        /// Builds formwork area for the faces chosen by p_Side ("All", "Out" or "In"), then adds
        /// the beam-bottom term and subtracts openings, adding their border area when p_withBorder
        /// is true. Any other p_Side leaves the base terms empty, but opening terms are still
        /// appended.
        /// </summary>
        public string GetWffs_M(string p_caleKind, double p_H_Out, double p_H_In, string p_Side,bool p_withBorder)
        {
            string strWffs = "";

            double doubL0 = GetL0();

            double doubHeiH_M = (double)W / 1000;
            double doubLayLen_M = doubL0;
            double doubLayLen_M_In = doubL0;

            if (T_CrossLen != "")
            {
                string[] argStr = T_CrossLen.Split('/');
                doubLayLen_M -= clsPub.ToDouble(clsPub.CalExpression(argStr[0])) / 1000;

                if (argStr.Length > 1)
                {
                    doubLayLen_M_In -= clsPub.ToDouble(clsPub.CalExpression(argStr[1])) / 1000;
                }
            }

            // When both heights and both lengths match, "All" collapses into one term doubled: L0
            // = 3 and height 2.8 give "3*2.8*2". Otherwise each face gets its own product.
            if (p_H_Out == p_H_In)
            {
                if (doubLayLen_M == doubLayLen_M_In)
                {
                    if (p_Side == "All")
                    {
                        strWffs = doubLayLen_M.ToString() +
                                    "*" + p_H_In.ToString() + "*2";
                    }
                    else if (p_Side == "Out" || p_Side == "In")
                    {
                        strWffs = doubLayLen_M.ToString() +
                                    "*" + p_H_In.ToString();
                    }
                }
                else
                {
                    // With equal heights but different lengths, "All" sums both faces, pairing
                    // doubLayLen_M with p_H_In and doubLayLen_M_In with p_H_Out. "Out" and "In"
                    // each keep only their own pair.
                    if (p_Side == "All")
                    {
                        strWffs = doubLayLen_M.ToString() +
                                    "*" + p_H_In.ToString() + "+" + doubLayLen_M_In.ToString() +
                                    "*" + p_H_Out.ToString();
                    }
                    else if (p_Side == "Out")
                    {
                        strWffs = doubLayLen_M_In.ToString() +
                                    "*" + p_H_Out.ToString();
                    }
                    else if (p_Side == "In")
                    {
                        strWffs = doubLayLen_M.ToString() +
                                    "*" + p_H_In.ToString();
                    }
                }
            }
            else
            {
                // With different heights, the faces are built from the same two length–height
                // pairs, with the outside term first.
                if (p_Side == "All")
                {
                    strWffs = doubLayLen_M_In.ToString() +
                                "*" + p_H_Out.ToString() + "+" + doubLayLen_M.ToString() +
                                "*" + p_H_In.ToString();
                }
                else if (p_Side == "Out")
                {
                    strWffs = doubLayLen_M_In.ToString() +
                                "*" + p_H_Out.ToString();
                }
                else if (p_Side == "In")
                {
                    strWffs = doubLayLen_M.ToString() +
                                "*" + p_H_In.ToString();
                }
            }

            // Added for every side. Example: B_AL = 400, W = 200 and L0 = 3 append "+0.2*3 @边框梁底",
            // with the tag text kept inside the formula.
            if (B_AL > W)
            {
                double doubA_Hei = (double)(B_AL - W) / 1000;

                strWffs += "+" + doubA_Hei.ToString() + "*" +
                              doubL0.ToString() + " @边框梁底";
               
            }

            // A DK opening is deducted from each face, doubled for "All". For "All" or "In" with
            // borders on, its full perimeter 2(B+H) times W is added. Example: 0.9 x 2.1 with W =
            // 0.2 appends "-0.9*2.1*2+6*0.2".
            if (DK != "")
            {
                clsCakeDKs dks1 = new clsCakeDKs(DK, m_work);
                for (int i = 0; i < dks1.Count; i++)
                {
                    if (dks1[i].B > 0 && dks1[i].H > 0)
                    {
                        double doubB = (double)dks1[i].B / 1000;
                        double doubH = (double)dks1[i].H / 1000;

                        if (dks1[i].Num > 1)
                        {
                            if (p_Side == "All")
                            {
                                strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                    + "*2*" + dks1[i].Num.ToString();
                            }
                            else
                            {
                                strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                    + "*" + dks1[i].Num.ToString();
                            }

                            if (p_Side == "All" || p_Side == "In")
                            {
                                if (p_withBorder)
                                {
                                    double doubLL = (doubB + doubH) * 2;

                                    strWffs += "+" + doubLL.ToString()
                                                + "*" + doubHeiH_M.ToString()
                                                + "*"
                                                + dks1[i].Num.ToString();
                                }
                            }
                        }
                        else
                        {
                            if (p_Side == "All")
                            {
                                strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                    + "*2";
                            }
                            else
                            {
                                strWffs += "-" + doubB.ToString() + "*" + doubH.ToString();
                            }

                            if (p_Side == "All" || p_Side == "In")
                            {
                                if (p_withBorder)
                                {
                                    double doubLL = (doubB + doubH) * 2;

                                    strWffs += "+" + doubLL.ToString()
                                            + "*" + doubHeiH_M.ToString();
                                }
                            }
                        }
                    }
                }
            }

            if (DK_M != "")
            {
                clsCakeDKs dks1 = new clsCakeDKs(DK_M, m_work);
                for (int i = 0; i < dks1.Count; i++)
                {
                    if (dks1[i].B > 0 && dks1[i].H > 0)
                    {
                        double doubB = (double)dks1[i].B / 1000;
                        double doubH = (double)dks1[i].H / 1000;

                        // A DK_M opening no taller than p_H_In is deducted at full size, and its
                        // border counts B + 2H, three sides. Example: 0.9 x 2.1 with W = 0.2 under
                        // "All" appends "-0.9*2.1*2+5.1*0.2".
                        if (doubH <= p_H_In)
                        {
                            if (dks1[i].Num > 1)
                            {
                                if (p_Side == "All")
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*2*" + dks1[i].Num.ToString();
                                }
                                else
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*" + dks1[i].Num.ToString();
                                }
                                if (p_Side == "All" || p_Side == "In")
                                {
                                    if (p_withBorder)
                                    {
                                        double doubLL = doubB + doubH * 2;

                                        strWffs += "+" + doubLL.ToString()
                                                    + "*" + doubHeiH_M.ToString()
                                                    + "*"
                                                    + dks1[i].Num.ToString();
                                    }

                                }
                            }
                            else
                            {
                                if (p_Side == "All")
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*2";
                                }
                                else
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString();
                                }

                                if (p_Side == "All" || p_Side == "In")
                                {
                                    if (p_withBorder)
                                    {
                                        double doubLL = doubB + doubH * 2;

                                        strWffs += "+" + doubLL.ToString()
                                                   + "*" + doubHeiH_M.ToString();
                                    }

                                }
                            }

                        }
                        else
                        {
                            // A DK_M opening taller than p_H_In is cut to that height, and its
                            // border counts only the two sides, 2H. Example: 0.9 x 3.0 with p_H_In
                            // = 2.8 appends "-0.9*2.8*2+5.6*0.2" under "All".
                            doubH = p_H_In;
                            if (dks1[i].Num > 1)
                            {
                                if (p_Side == "All")
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*2*" + dks1[i].Num.ToString();
                                }
                                else
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*" + dks1[i].Num.ToString();
                                }

                                if (p_Side == "All" || p_Side == "In")
                                {
                                    if (p_withBorder)
                                    {
                                        double doubLL = doubH * 2;

                                        strWffs += "+" + doubLL.ToString()
                                                    + "*" + doubHeiH_M.ToString()
                                                    + "*"
                                                    + dks1[i].Num.ToString();
                                    }

                                }
                            }
                            else
                            {
                                if (p_Side == "All")
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString()
                                        + "*2";
                                }
                                else
                                {
                                    strWffs += "-" + doubB.ToString() + "*" + doubH.ToString();
                                }

                                if (p_Side == "All" || p_Side == "In")
                                {
                                    if (p_withBorder)
                                    {
                                        double doubLL = doubH * 2;


                                        strWffs += "+" + doubLL.ToString()
                                                + "*" + doubHeiH_M.ToString();
                                    }

                                }
                            }

                            
                        }
                    }
                }
            }

            return strWffs;
        }


        /// <summary>
        /// 计算支座膜板和梁板之后的模板，规则是剔除悬挑梁、墙，剩下的按照不悬挑计算
        /// </summary>
        public string GetWffs_M_Superhigh(string p_caleKind,string p_caleKind_MB)
        {
            // Computes formwork above the threshold height given in p_caleKind, in 3 m bands. Each
            // band's area is the evaluated both-faces formula up to the band top minus the same
            // formula up to the band bottom. p_caleKind_MB is only forwarded to GetWffs_M.
            string strWffs = "";

            // p_caleKind is read as a number in metres, not as a kind name.
            double doubHeiH = clsPub.ToDouble(p_caleKind);
            double doubHeiH_Cake = (double)Hc / 1000;

            // Nothing is banded unless Hc is above the threshold; otherwise only the T_Template
            // extra can be returned.
            if (doubHeiH_Cake > doubHeiH)
            {
                // The number of bands comes from clsPub.JW applied to the excess height divided by
                // 3.
                int intCount = clsPub.JW((doubHeiH_Cake-doubHeiH)/3);//每3米一个段落切分

                for (int i = 1; i <= intCount; i++)
                {
                    string dmpWffs = "";

                    if (i < intCount)
                    {
                        double doubT = 3;
                        double doubT_IN=3;

                        // A band is 3 m thick unless Hc - Hl falls below its top, in which case it
                        // is cut to the remaining height, rounded to 3 places and floored at 0.
                        if ((doubHeiH_Cake - (double)Hl / 1000) < doubHeiH + i * 3)
                            doubT = Math.Round(doubHeiH_Cake - (double)Hl / 1000 - doubHeiH - (i - 1) * 3, 3);


                        if (doubT < 0) doubT = 0;

                        doubT_IN = doubT;
                        // For a cantilevered wall the outside height keeps the full 3 m band,
                        // because its height is not reduced by Hl.
                        if (OutQ == 1) doubT_IN = 3;
                        if (doubT > 0 || doubT_IN > 0)
                        {
                            double doubH_In = doubT + (i - 1) * 3 + doubHeiH;
                            double doubH_Out = doubT_IN + (i - 1) * 3 + doubHeiH;

                            double doubM = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M(p_caleKind_MB,doubH_In,doubH_Out,"All",true)));

                            double doubM_Layer = doubHeiH + (i - 1) * 3;
                            double doubM_Layer_ = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M(p_caleKind_MB,doubM_Layer,doubM_Layer,"All",true)));

                            // Subtracting the area up to the band bottom leaves only this band's
                            // area, rounded to 3 places.
                            doubM = Math.Round(doubM - doubM_Layer_, 3);
                            dmpWffs = doubM.ToString();
                        }
                        
                    }
                    else//最后一个，裁剪到剩余部分
                    {
                        // The last band takes whatever is left. Example, if there is one band:
                        // threshold 3.6, Hc = 6000, Hl = 100 and L0 = 3 with no openings give
                        // doubT = 2.3 and 3*5.9*2 - 3*3.6*2 = 13.8.
                        double doubT = Math.Round(doubHeiH_Cake - (i - 1) * 3 - doubHeiH - (double)Hl / 1000, 3);

                        if (doubT < 0) doubT = 0;

                        double doubT_IN = doubT;
                        if (OutQ == 1)
                        {
                            // A cantilevered wall's outside face is measured to Hc without
                            // removing Hl.
                            doubT_IN = Math.Round(doubHeiH_Cake - (i - 1) * 3 - doubHeiH, 3);
                        }

                        if (doubT > 0 || doubT_IN > 0)
                        {

                            double doubH_In = doubT + (i - 1) * 3 + doubHeiH;
                            double doubH_Out = doubT_IN + (i - 1) * 3 + doubHeiH;

                            double doubM = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M(p_caleKind_MB,doubH_Out,doubH_In,"All",true)));

                            double doubM_Layer = doubHeiH + (i - 1) * 3;
                            double doubM_Layer_ = clsPub.ToDouble(clsPub.CalExpression(GetWffs_M(p_caleKind_MB,doubM_Layer,doubM_Layer,"All",true)));

                            doubM = Math.Round(doubM - doubM_Layer_, 3);
                            dmpWffs = doubM.ToString();
                        }
                        else
                        {
                            dmpWffs = "";
                        }

                    }


                    // Every band after the first is multiplied by its band index, so band 2's area
                    // 13.8 becomes "13.8*2".
                    if (i > 1 && dmpWffs != "")
                    {
                        dmpWffs += "*" + i.ToString();
                    }
                    // Empty band results are skipped, so the formula never starts with "+" or has
                    // a doubled "+" between bands.
                    if (dmpWffs != "")
                    {
                        if (strWffs == "") strWffs = dmpWffs;
                        else
                            strWffs += "+" + dmpWffs;
                    }

                }

            }


            if (T_Template != "")
            {
                string[] npStr = T_Template.Split(' ');

                string strOther="";

                // The second space-separated token is optional; without it nothing is appended.
                if (npStr.Length > 1) strOther = npStr[1];

                if (strOther != "")
                {
                    if (strOther.Substring(0, 1) == "-")
                        strWffs += strOther;
                    else
                        strWffs += "+" + strOther;
                }

            }


            return strWffs;
        }

        /// <summary>
        /// Only ordinary walls get a result. L0, Hc and H0 in metres are packed as named parameters
        /// and passed with p_caleKind to clsPub.GetWffsBySwapPara. Example: L = 3000, Hc = 2900 and
        /// Hl = 100 give "3", "2.9" and "2.8".
        /// </summary>
        public string GetWffs_Staging(string p_caleKind)
        {
            string strWffs = "";

            if (OutQ == 1)
            {
                return "";
            }

            double doubL0;
            double doubH0;
            double doubHc;

            doubHc = Hc;
            doubL0 = GetL0();

            doubHc /= 1000;
            doubH0 = (double)Hc / 1000 - (double)Hl / 1000;

            System.Collections.ArrayList dmpArrPara = new System.Collections.ArrayList();
            PE.Para.clsBasePara dmpPara = new PE.Para.clsBasePara();

            dmpPara = new PE.Para.clsBasePara();
            dmpPara.Name = "L0";
            dmpPara.Value = doubL0.ToString();
            dmpArrPara.Add(dmpPara);

            dmpPara = new PE.Para.clsBasePara();
            dmpPara.Name = "Hc";
            dmpPara.Value = doubHc.ToString();
            dmpArrPara.Add(dmpPara);

            dmpPara = new PE.Para.clsBasePara();
            dmpPara

                .Name = "H0";
            dmpPara.Value = doubH0.ToString();
            dmpArrPara.Add(dmpPara);

            strWffs = Project.clsPub.GetWffsBySwapPara(dmpArrPara, p_caleKind);

            return strWffs;
        }

        /// <summary>
        /// Mirrors GetWffs_Staging for walls whose OutQ is not 0, passing the same L0, Hc and H0
        /// parameters to clsPub.GetWffsBySwapPara.
        /// </summary>
        public string GetWffs_Staging_Out(string p_caleKind)
        {
            string strWffs = "";

            if (OutQ == 0)
            {
                return "";
            }

            double doubL0;
            double doubH0;
            double doubHc;

            doubHc = Hc;
            doubL0 = GetL0();

            doubHc /= 1000;
            doubH0 = (double)Hc / 1000 - (double)Hl / 1000;

            System.Collections.ArrayList dmpArrPara = new System.Collections.ArrayList();
            PE.Para.clsBasePara dmpPara = new PE.Para.clsBasePara();

            dmpPara = new PE.Para.clsBasePara();
            dmpPara.Name = "L0";
            dmpPara.Value = doubL0.ToString();
            dmpArrPara.Add(dmpPara);

            dmpPara = new PE.Para.clsBasePara();
            dmpPara.Name = "Hc";
            dmpPara.Value = doubHc.ToString();
            dmpArrPara.Add(dmpPara);

            dmpPara = new PE.Para.clsBasePara();
            dmpPara.Name = "H0";
            dmpPara.Value = doubH0.ToString();
            dmpArrPara.Add(dmpPara);

            strWffs = Project.clsPub.GetWffsBySwapPara(dmpArrPara, p_caleKind);

            return strWffs;
        }

        /// <summary>
        /// Only cantilevered walls get a result: outside-face formwork with no opening borders.
        /// When B_AL exceeds W, both heights become Hc - H_AL, which replaces the Hc and Hc - Hl
        /// pair.
        /// </summary>
        public string GetWffs_MH_Out(string p_caleKind)
        {
            string strWffs = "";


            if (OutQ == 1)
            {
                double doubLayH;
                double doubLayH_In;
                doubLayH = (double)Hc / 1000;
                doubLayH_In = ((double)Hc - (double)Hl) / 1000;
                if (B_AL > W)
                {
                    doubLayH = ((double)Hc - H_AL) / 1000;
                    doubLayH_In = ((double)Hc - H_AL) / 1000;
                }

                strWffs = GetWffs_M(p_caleKind, doubLayH, doubLayH_In,"Out",false);
            }

            

            return strWffs;
        }

        /// <summary>
        /// Returns inside-face formwork without opening borders, using Hc - H_AL for both heights
        /// when B_AL exceeds W.
        /// </summary>
        public string GetWffs_MH_In(string p_caleKind)
        {
            string strWffs = "";

            if (OutQ == 1)
            {
                double doubLayH;
                double doubLayH_In;
                doubLayH = (double)Hc / 1000;
                doubLayH_In = ((double)Hc - (double)Hl) / 1000;
                if (B_AL > W)
                {
                    doubLayH = ((double)Hc - H_AL) / 1000;
                    doubLayH_In = ((double)Hc - H_AL) / 1000;
                }

                strWffs = GetWffs_M(p_caleKind, doubLayH, doubLayH_In, "In",false);
            }
            else
            {
                // An ordinary wall uses the same height for both faces. The single-face result is
                // then passed to clsCaleWorkNum.GetWffs_WithSameNum with 2.
                double doubLayH_In;
                doubLayH_In = ((double)Hc - (double)Hl) / 1000;
                if (B_AL > W)
                {
                    doubLayH_In = ((double)Hc - H_AL) / 1000;
                }

                strWffs = GetWffs_M(p_caleKind, doubLayH_In, doubLayH_In, "In",false);
                strWffs=Project.clsCaleWorkNum.GetWffs_WithSameNum(strWffs,2);
                
            }

            return strWffs;
        }

        /// <summary>
        /// Adds the end support widths to L according to each DocKind, converts to metres and, when
        /// CalcAZ is "否", subtracts GetCrossLen(AZ) from the metre value. Example: L = 3000,
        /// DocKind_Left = 1 with B1 = 300 and DocKind_Right = 2 with B2 = 200 give 3350 mm, so
        /// 3.35.
        /// </summary>
        private double GetL0()
        {
            int argL = L;
            if (DocKind_Left == 1) argL += B1 / 2;
            else
                if (DocKind_Left == 2) argL += B1;

            if (DocKind_Right == 1) argL += B2 / 2;
            else
                if (DocKind_Right == 2) argL += B2;

            double doubL0 = (double)argL / 1000;
            if (CalcAZ == "否")
            {
                doubL0 -= Project.clsCaleWorkNum.GetCrossLen(AZ);
            }

            return doubL0;
        }


    }
}
