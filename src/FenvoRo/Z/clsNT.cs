/*
 * Expands each row of a part's parameter table into reinforcement packages and work-quantity
 * packages for the member its IDs label 牛腿 (corbel). The constructor must run first. It sets the
 * shared Ruler.clsFunction.PATH, loads the clsParts for the given ID, and reads the cover, name
 * prefix, coefficients and steel class that both builders reuse. GetGangJPackages creates per row
 * main bars from the J_Z tag, plus one full-size stirrup group and single stirrups whose widths
 * shrink over H2 from the J_Gu tag. GetWorkNumPackages writes concrete-volume and formwork-area
 * formula strings from the same row dimensions and hands every other quantity item to
 * clsCaleWorkNum.
 */
using System;
using PE;
using System.Media;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using PE.WorkNum;
using PE.Work;
using PE.GJ;
using App;
using Project;
using Ruler;
using PE.Format;
//特殊构件专用
namespace FenvoRo.Z
{
    //牛腿
    public class clsNT
    {
        /// <summary>
        /// State loaded once in the constructor and shared by both package builders.
        /// </summary>
        private PE.Work.clsWork m_work = null;
        private int m_ID;//该类的ID、注意不是工作区构件的ID
        /// <summary>
        /// Cover read from BHC_Z and subtracted from every bar and stirrup dimension.
        /// </summary>
        private int m_BHC = 0;
        private string m_BH = "0";
        private PE.Parts.clsParts m_parts = null;
        private string m_name = "";
        /// <summary>
        /// These defaults are always replaced in the constructor by Coe_Mao, Coe_DaJ and the class
        /// derived from PartsKind.
        /// </summary>
        private string m_CoeMao = "1";
        private string m_CoeDaJ = "1";
        private string m_JClass = "X";
        public clsNT(string p_name, string p_icoKind, int p_ZID, PE.Work.clsWork p_work)
        {
            // Sets a static path on Ruler.clsFunction, so every later user of that class sees this
            // value.
            Ruler.clsFunction.PATH = Project.clsPub.Path;
            m_name = p_name;
            m_ID = p_ZID;
            m_work = p_work;
            m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
            m_parts.Work = m_work;
            // Part-level settings read once; per-row values are read later with GetOtherParaValue.
            m_BHC = Project.clsPub.ToInt(m_parts.GetParaValue("BHC_Z"));
            m_BH = m_parts.GetParaValue("BH_Z");
            m_CoeMao = m_parts.GetParaValue("Coe_Mao");
            m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");
            string str_PartsKind = m_parts.GetParaValue("PartsKind");
            PE.Config.clsPartsKind m_kind = new PE.Config.clsPartsKind();
            // The steel class from the parts kind is reused for stirrup classes and for the final
            // FillJClass pass.
            m_JClass = m_kind.GetGangJClass(str_PartsKind);

        }
        public clsJPackages GetGangJPackages()
        {
            clsJPackages packages = new clsJPackages();
            // One package per table row, named from the Name column with Num from the Num column.
            // Every bar of the row goes into the last package in the collection.
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                //得到每个包的基本信息
                int AtWorkRowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));

                string packName = m_parts.GetOtherParaValue(i, "Name");
                int packFormatCode = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));

                packages.AddNewPackage(packName);

                packages[packages.Count - 1].Num = packFormatCode;

                // B, B1 and B2 add up to the full width. H1 is a straight height, and H2 is the
                // height over which the B1 and B2 parts are scaled down for stirrups. A is the
                // second stirrup dimension.
                int B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int B = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B"));
                int B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                int H1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H1"));
                int H2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H2"));
                int A = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A"));
               
                //计算主筋（纵筋）
                string str_J_Z = m_parts.GetOtherParaValue(i, "J_Z");
                clsTag tag_Z = new clsTag(str_J_Z);
                for (int j = 0; j < tag_Z.TagJList.Count; j++)
                {
                    // Each bar spec in J_Z gets its own calculation info and at most one bar.
                    clsCaleInfo m_CI_Z = clsCaleJ.GetCaleInfo(m_work, m_parts, tag_Z.TagJList[j], m_BH,m_CoeMao,m_CoeDaJ);
                    // With both side widths present, the bar spans the full width less two covers,
                    // has two H1 legs less cover, and has two diagonals over B1 and H2 plus
                    // anchorage. Example: B=400, B1=B2=300, H1=500, H2=400, BHC=25 give len_K=950,
                    // len_S=475 and a diagonal of 500, with formula "1000-2*25+2*(500-25)+2*(500+"
                    // followed by the anchorage text.
                    if (B1 > 0 && B2 > 0)
                    {
                        int len_K = B1 + B2 + B - 2 * m_BHC;
                        int len_S = H1 - m_BHC;
                        int len_B1 = Project.clsPub.ROUND(Math.Sqrt((double)(B1 * B1 + H2 * H2)));
                        int len_Z = len_B1 + m_CI_Z.MaoLen;
                        clsSingleJ j_Z = new clsSingleJ(tag_Z.TagJList[j], m_CI_Z);
                        j_Z.Wffs = (B1 + B2 + B).ToString() + "-2*" + m_BHC.ToString() + "+2*(" + H1.ToString() + "-" + m_BHC.ToString() + ")+2*(" + len_B1.ToString() + "+" + m_CI_Z.MaoWffs + ")";
                        // The shape code depends only on whether GetJRate(Rate) is 1.
                        if (App.clsFunction.GetJRate(j_Z.Rate) == 1)
                        {
                            j_Z.Code = Project.clsPub.GetJCode("439", len_K, len_S, len_Z);
                        }
                        else
                        {
                            j_Z.Code = Project.clsPub.GetJCode("438", len_K, len_S, len_Z);
                        }
                        j_Z.Name = "受力筋";
                        j_Z.SetID("牛腿", "受力筋", tag_Z.TagJList[j], AtWorkRowID);
                        packages[packages.Count - 1 ].Add(j_Z);
                    }
                    else if (B1 > 0 || B2 > 0)
                    {
                        //B1 和 B2 
                        if (B1 > 0 || B2 > 0)
                        {
                            // Exactly one side width is positive here. The bar has one diagonal
                            // over the larger width with anchorage, one H1 leg, and a leg of H1+H2
                            // less cover passed as len_A1. A row where neither width is positive
                            // gets no main bar.
                            int len_K = B1 + B2 + B - 2 * m_BHC;
                            int len_S = H1 - m_BHC;
                            int len_Bc = Project.clsPub.Max(B1, B2);
                            int len_B1 = Project.clsPub.ROUND(Math.Sqrt((double)(len_Bc * len_Bc + H2 * H2)));
                            int len_Z = len_B1 + m_CI_Z.MaoLen;
                            int len_A1 = H1 + H2 - m_BHC;
                            clsSingleJ j_Z = new clsSingleJ(tag_Z.TagJList[j], m_CI_Z);
                            j_Z.Wffs = "(" + (B1 + B2 + B).ToString() + "-2*" + m_BHC.ToString() + "+" + H1.ToString() + "-" + m_BHC.ToString() + ")+(" + len_B1.ToString() + "+" + m_CI_Z.MaoWffs + ")+" + H1.ToString() + "+" + H2.ToString() + "-" + m_BHC.ToString();
                            if (App.clsFunction.GetJRate(j_Z.Rate) == 1)
                            {
                                j_Z.Code = Project.clsPub.GetJCode("318", len_K, len_S, len_Z, len_A1);
                            }
                            else
                            {
                                j_Z.Code = Project.clsPub.GetJCode("316", len_K, len_S, len_Z, len_A1);
                            }
                            j_Z.Name = "受力筋";
                            j_Z.SetID("牛腿", "受力筋", tag_Z.TagJList[j], AtWorkRowID);
                            packages[packages.Count - 1].Add(j_Z);

                        }
                    }
                }
                //计算主筋、至此结束
                
                //计算箍筋
                string str_J_Gu = m_parts.GetOtherParaValue(i, "J_Gu");
                clsTag tag_Gu = new clsTag(str_J_Gu);
                // Stirrups use only the single TagJ spec of J_Gu, not its list.
                clsCaleInfo m_CI_Gu = clsCaleJ.GetCaleInfo(m_work, m_parts, tag_Gu.TagJ, m_BH,m_CoeMao,m_CoeDaJ);

                //计算大箍个数
                int guNum = Project.clsPub.GetJNum("进位", H1 - m_BHC, tag_Gu.TagJ.JMSpace);
                // Full-size stirrups cover H1 less cover at the spec spacing. Their count comes
                // from GetJNum, and they form a single entry with that count and ID suffix 0.
                clsSingleJ j_Gu = new clsSingleJ(tag_Gu.TagJ, m_CI_Gu); j_Gu.Name = "箍筋";
                int com_guLen = 0;
                int com_guHeight = 0;

                // Stirrup dimensions come from GetLen_rectangleGuJ for the full width B+B1+B2 and
                // for A, each with cover and bar diameter.
                com_guLen = Project.clsPub.GetLen_rectangleGuJ(B + B1 + B2, m_BHC, tag_Gu.TagJ.Dia);
                com_guHeight = Project.clsPub.GetLen_rectangleGuJ(A, m_BHC, tag_Gu.TagJ.Dia);

                j_Gu.Code = Project.clsPub.GetJCode("300", com_guLen,com_guHeight);
                j_Gu.Num = guNum;
                j_Gu.Class = m_JClass + "G";
                j_Gu.SetID("", "箍筋-#" + "0", tag_Gu.TagJ, AtWorkRowID);
                packages[packages.Count - 1].Add(j_Gu);

                //箍筋间距;
                int distance = tag_Gu.TagJ.JMSpace - (H1 - m_BHC - (guNum - 1) * tag_Gu.TagJ.JMSpace);
                int num_LG = Project.clsPub.GetJNum("进位+1", H2, tag_Gu.TagJ.JMSpace);//计算类间箍总个数

                int H1_1=0;//记录类间箍距大箍距离
                // Candidates beyond H2 are skipped without ending the loop. The H2 != 0 test keeps
                // the width scaling below from dividing by zero.
                for (int j = 1; j <= num_LG; j++)
                {
                    H1_1 = distance + (j - 1) * tag_Gu.TagJ.JMSpace;
                    if (H1_1 <= H2 && H2 != 0)
                    {
                        // Side widths shrink linearly to zero at H2. The products are divided in
                        // integers before ROUND, so fractions are already dropped. Example:
                        // B1=300, H2=400, H1_1=25 gives 300*375/400 = 281.
                        int len_B1_GuL = Project.clsPub.ROUND((double)(B1 * (H2 - H1_1) / H2));
                        int len_B2_GuL = Project.clsPub.ROUND((double)(B2 * (H2 - H1_1) / H2));
                        j_Gu = new clsSingleJ(tag_Gu.TagJ, m_CI_Gu);
                        j_Gu.Name = "箍筋";
                        com_guLen = Project.clsPub.GetLen_rectangleGuJ(B + len_B1_GuL + len_B2_GuL, m_BHC, tag_Gu.TagJ.Dia);
                        com_guHeight = Project.clsPub.GetLen_rectangleGuJ(A, m_BHC, tag_Gu.TagJ.Dia);

                        j_Gu.Code = Project.clsPub.GetJCode("300", com_guLen, com_guHeight);
                        // Each reduced stirrup has its own size, so it is a separate entry with
                        // count 1 and ID suffix j.
                        j_Gu.Num = 1;
                        j_Gu.Class = m_JClass + "G";
                        j_Gu.SetID("", "箍筋-#" + j.ToString(), tag_Gu.TagJ, AtWorkRowID);
                        packages[packages.Count - 1].Add(j_Gu);
                    }

                }
                //end计算箍筋

            }

            // The steel class is applied once to all packages after every row is built.
            Project.clsPub.FillJClass(packages, m_JClass);
            return packages;
        }

        public clsWorkNumPackages GetWorkNumPackages()
        {
            clsWorkNumPackages m_packages = new clsWorkNumPackages();
            // The quantity setup is read once and attached to every row's package.
            string l_WorkNum = m_parts.GetParaValue("WorkNumSetup");
            for (int i = 0; i < m_parts.Table.Rows.Count; i++)
            {
                clsWorkNumPackage package = new clsWorkNumPackage();
                //每个构件的数量
                package.PartsName = m_parts.GetOtherParaValue(i, "Name");
                package.PartsNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
                package.AddMatePackage(l_WorkNum);//将工作量表中的ID集合关联到package中

                //循环展开每个构件工作量
                //需要的局部变量
                int l_B1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B1"));
                int l_B2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B2"));
                int l_B = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "B"));
                int l_H1 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H1"));
                int l_H2 = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "H2"));
                int l_A = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "A"));
                // l_b holds B1, l_b1 holds B2, l_h holds A, and l_h1 and l_h2 hold H1 and H2; all
                // are divided by 1000 before use.
                double l_b = (double)l_B1 / 1000;
                double l_b1 = (double)l_B2 / 1000;
                double l_b2 = (double)l_B / 1000;
                double l_h = (double)l_A / 1000;
                double l_h1 = (double)l_H1 / 1000;
                double l_h2 = (double)l_H2 / 1000;
                double l_h2_h = l_h1 + l_h2;
                //依次展开工作量
                for (int j = 0; j < package.MateCount; j++)
                {
                    // Items with code "HNT" get the BH_Z prefix on their name and a volume
                    // formula. Each positive side adds H1·A·b for the straight block plus H2·A·b/2
                    // for the sloped wedge. Example: B1=300, A=400, H1=500, H2=400 give
                    // "0.5*0.4*0.3+0.4*0.4*0.3/2".
                    if (package.GetMatePackage(j).Code == "HNT")
                    {
                        package.GetMatePackage(j).Name = m_parts.GetParaValue("BH_Z") + package.GetMatePackage(j).Name;
                        //牛腿的砼工程量
                        string wffsstr = "";
                        if (l_b > 0)
                        {
                            wffsstr += (l_h1.ToString() + "*" + l_h.ToString() + "*" + l_b.ToString() + "+" + l_h2.ToString() + "*" + l_h.ToString() + "*" + l_b.ToString() + "/2");
                        }
                        if (l_b1 > 0)
                        {
                            // The empty test only decides whether a "+" joins the second side to
                            // the first.
                            if (wffsstr == "")
                            {
                                wffsstr += (l_h1.ToString() + "*" + l_h.ToString() + "*" + l_b1.ToString() + "+" + l_h2.ToString() + "*" + l_h.ToString() + "*" + l_b1.ToString() + "/2");
                            }
                            else
                            {
                                wffsstr += ("+" + l_h1.ToString() + "*" + l_h.ToString() + "*" + l_b1.ToString() + "+" + l_h2.ToString() + "*" + l_h.ToString() + "*" + l_b1.ToString() + "/2");
                            }
                        }
                        string multiSt = "";
                        string guWorkNumStr = m_parts.GetOtherParaValue(i, "T_Concrete");
                        // The row's T_Concrete text is appended directly when it begins with an
                        // operator, and after "+" otherwise. With no positive side width, the
                        // formula is this text alone.
                        if (guWorkNumStr != "")
                        {
                            if (clsCaleWorkNum.IsOperator(guWorkNumStr.Substring(0, 1)))
                                wffsstr += guWorkNumStr;
                            else
                                wffsstr = wffsstr + "+" + guWorkNumStr;
                        }
                        clsWffs wffs = new clsWffs(wffsstr, multiSt);
                        package.GetMatePackage(j).AddWffs(wffs);
                    }
                    else if (package.GetMatePackage(j).Code == "MB")
                    {
                        // Items with code "MB" get an area per positive side: the sloped length
                        // rounded to 2 places plus H1, times A, plus two trapezoids with parallel
                        // sides H1+H2 and H1 over width b. Example: B1=300, A=400, H1=500, H2=400
                        // give sqrt(0.09+0.16)+0.5=1, so "1*0.4+(0.9+0.5)*0.3".
                        string wffsstr = "";
                        if (l_b > 0)
                        {

                            double smallLen = Math.Round(Math.Sqrt(l_b * l_b + l_h2 * l_h2), 2) + l_h1;
                            wffsstr = smallLen.ToString() + "*" + l_h.ToString() + "+(" + (l_h2 + l_h1) + "+" + l_h1.ToString() + ")*" + l_b.ToString();

                        }
                        if (l_b1 > 0)
                        {

                            double smallLen = Math.Round(Math.Sqrt(l_b1 * l_b1 + l_h2 * l_h2), 2) + l_h1;
                            if (wffsstr == "")
                            {
                                wffsstr = smallLen.ToString() + "*" + l_h.ToString() + "+(" + (l_h2 + l_h1) + "+" + l_h1.ToString() + ")*" + l_b1.ToString();
                            }
                            else
                            {
                                wffsstr = wffsstr + "+" + smallLen.ToString() + "*" + l_h.ToString() + "+(" + (l_h2 + l_h1) + "+" + l_h1.ToString() + ")*" + l_b1.ToString();
                            }

                        }
                        string multiSt = "";
                        // Extra text from the row's T_Template column, joined the same way as
                        // T_Concrete above.
                        string guWorkNumStr = m_parts.GetOtherParaValue(i, "T_Template");
                        if (guWorkNumStr != "")
                        {
                            if (clsCaleWorkNum.IsOperator(guWorkNumStr.Substring(0, 1)))
                                wffsstr += guWorkNumStr;
                            else
                                wffsstr = wffsstr + "+" + guWorkNumStr;
                        }
                        clsWffs wffs = new clsWffs(wffsstr, multiSt);
                        package.GetMatePackage(j).AddWffs(wffs);

                    }
                    else
                    {
                        // Any other item code is expanded by clsCaleWorkNum.CaleOtherWorkNum using
                        // the package and item index.
                        clsCaleWorkNum.CaleOtherWorkNum(package, j);
                    }
                }

                m_packages.Add(package);
            }
            return m_packages;
        }
    }

}
