/*
 * Parses text size and cover values into integer fields and derives rebar figures from them: a
 * shape code for a bar with two ends, hook segment lengths, a count of side bars and a one-item
 * tie-bar collection. BH and Size are write-only and fill BH1/BH2 and B/H. GetNum_YaoJ reads
 * BH1/BH2 and GetJCollection_LaJie reads BHC, so those must be set before either call. The two
 * GetCakeInfo methods return clsCakeInfo objects of the kind GetJCode_Up reads for each bar end.
 */
using System;
using System.Collections;
namespace PE.Model_J
{
	/// <summary>
	/// clsL_Base 的摘要说明。
	/// </summary>
	public class clsL_Base
	{

        /// <summary>
        /// Size sets B and H but never L. GetJCode_Up declares a local L that hides this field, so
        /// that method neither reads nor changes it.
        /// </summary>
        public int L = 0;// 基础板总长度
        public int B = 0;// 基础板总宽度
        public int H = 0;// 基础板总高度
        /// <summary>
        /// BH1 and BH2 are filled by the BH setter and read by GetNum_YaoJ as its fallback offset.
        /// </summary>
        public int BH1 = 0;// 第一方向保护层厚度
        public int BH2 = 0;// 第二方向保护层厚度
        public string BH_Str = "";// 第一第二方向保护层厚度公式
        public int Hc = 0;//底板厚度
        public int BL = 0;// 布置间距
        public string BL_Str = "";// 布置间距计算公式
        /// <summary>
        /// BHC is passed as the cover to GetSingleJ_LaJieJin in GetJCollection_LaJie.
        /// </summary>
        public int BHC = 0; //保护层厚度
        public string Kind = "";// 钢筋种类
        public string JKind = "";// 箍筋种类

        /// <summary>
        /// Prefix of the Class given to tie bars; with this default the class becomes "XG".
        /// </summary>
        public string Para_JClass = "X";
        protected string m_Standard = "";
        protected string m_SavePath = "";
        public string Standard { get{return m_Standard;} set{m_Standard=value;}}
        public string SavePath { get{return m_SavePath;} set{m_SavePath=value;}}
        public string BH { set
        {
            bool b = value.IndexOf("(") > 0;
            if (b)
            {
                BH1 = Project.clsPub.ToInt(value);
                BH2 = BH1;
            }

            // The slash split runs for every value and decides the final result: "25/30" gives BH1
            // from "25" and BH2 from "30", while "25" puts the same number into both.
            string[] arrStr = value.Split('/');
            if(arrStr.Length > 1)
            {
                BH1 = Project.clsPub.ToInt(arrStr[0]);
                BH2 = Project.clsPub.ToInt(arrStr[1]);
            }
            else
            {
                BH1 = Project.clsPub.ToInt(arrStr[0]);
                BH2 = BH1;
            }
        }}
        /// <summary>
        /// Write-only. "300*500" sets B from the part before the star and H from the part after it.
        /// Text without a star leaves both unchanged, and any parts after the second are ignored.
        /// </summary>
        public string Size { set
        {						
            string wffs = value;
            string[] arr = wffs.Split('*');
            if(arr.Length > 1)
            {
                B = Project.clsPub.ToInt(arr[0]);
                H = Project.clsPub.ToInt(arr[1]);
            }
        }}
        #region 构造函数
        public clsL_Base()
		{}
        /// <summary>
        /// The parameterless constructor leaves Standard and SavePath as empty strings.
        /// </summary>
        public clsL_Base(string p_Standard,string p_SavePath)
        {
            m_Standard = p_Standard;
            m_SavePath = p_SavePath;
        }
        #endregion

        /// <summary>
        /// Maps the two bar ends into the nine arguments of Project.clsPub.GetJCode and picks the
        /// code it passes along. p_L is the length between the ends. Each clsCakeInfo supplies its
        /// A–E fields according to which end is "悬挑"; ends of any other kind contribute only their
        /// A and B.
        /// </summary>
        public string GetJCode_Up(int p_L,PE.GJ.clsTagJ p_tagJ, string p_leftMaoKind, 
            string p_rightMaoKind, clsCakeInfo p_cakeInfo_Left, clsCakeInfo p_cakeInfo_Right)
        {
            // Every local starts at zero, so any argument a branch does not set reaches GetJCode
            // as 0.
            int L = 0;//总长
            int LX = 0;//左下悬挑
            int RX = 0;//右下悬挑
            int LS = 0;//左上悬挑
            int RS = 0;//右上悬挑
            int L_MaoZD = 0;//左端钩长度
            int R_MaoZD = 0;//右端钩长度
            int M_MaoZD = 0;//中间钩长度
            
            // If M_Code is still empty after the three branches, no case matched; the fallback
            // below depends on that.
            string M_Code = "";//箍筋编码

            if ((p_tagJ.Loc == 0 || p_tagJ.Loc == 1) && p_tagJ.NoMaoCount == 1)//上下筋有两端均是弯钩
            {
                if (p_leftMaoKind == "悬挑" && p_rightMaoKind == "悬挑")//两端均是悬挑
                {
                    // Both ends overhang. Example: p_L = 6000 with A values 300 and 250 gives L =
                    // 6550. Only the left end's E supplies the middle hook length.
                    L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Right.B;
                    LS = p_cakeInfo_Left.C;
                    RS = p_cakeInfo_Right.C;
                    L_MaoZD = p_cakeInfo_Left.D;
                    R_MaoZD = p_cakeInfo_Right.D;
                    M_MaoZD = p_cakeInfo_Left.E;
                    M_Code = "800";
                }
                else if (p_leftMaoKind == "悬挑")//仅左端是悬挑
                {
                    // With one overhanging end, all four overhang values come from that end's B–E.
                    // The other end's B becomes L_MaoZD, and whether it is above zero chooses the
                    // code.
                    L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Left.C;
                    LS = p_cakeInfo_Left.D;
                    RS = p_cakeInfo_Left.E;
                    L_MaoZD = p_cakeInfo_Right.B;
                    M_Code = p_cakeInfo_Right.B > 0 ? "512" : "408";
                }
                else if (p_rightMaoKind == "悬挑")
                {
                    L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Right.B;
                    RX = p_cakeInfo_Right.C;
                    LS = p_cakeInfo_Right.D;
                    RS = p_cakeInfo_Right.E;
                    L_MaoZD = p_cakeInfo_Left.B;
                    M_Code = p_cakeInfo_Left.B > 0 ? "512" : "408";
                }
            }
            else if ((p_tagJ.Loc == 0 || p_tagJ.Loc == 1) && p_tagJ.NoMaoCount == 2)//上下筋有一端是弯钩
            {
                if (p_leftMaoKind == "悬挑" && p_rightMaoKind == "悬挑")
                {
                    // Same mapping as the matching two-overhang case above; only the code differs.
                    L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Right.B;
                    LS = p_cakeInfo_Left.C;
                    RS = p_cakeInfo_Right.C;
                    L_MaoZD = p_cakeInfo_Left.D;
                    R_MaoZD = p_cakeInfo_Right.D;
                    M_MaoZD = p_cakeInfo_Left.E;
                    M_Code = "805";
                }
                else if (p_leftMaoKind == "悬挑")
                {
                    L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Left.C;
                    LS = p_cakeInfo_Left.D;
                    RS = p_cakeInfo_Left.E;
                    L_MaoZD = p_cakeInfo_Right.B;
                    M_Code = p_cakeInfo_Right.B > 0 ? "516" : "412";
                }
				else if(p_rightMaoKind == "悬挑")
				{
					L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Right.B;
                    RX = p_cakeInfo_Right.C;
                    LS = p_cakeInfo_Right.D;
                    RS = p_cakeInfo_Right.E;
                    L_MaoZD = p_cakeInfo_Left.B;
                    M_Code = p_cakeInfo_Left.B > 0 ? "516" : "412";
				}
			}
            else if ((p_tagJ.Loc == 0 || p_tagJ.Loc == 1) && p_tagJ.NoMaoCount == 3)//上下筋均没有弯钩
            {
                if (p_leftMaoKind == "悬挑" && p_rightMaoKind == "悬挑")
                {
                    // Without hooks, the length adds each end's C instead of its A, and the A
                    // values move into LS and RS.
                    L = p_cakeInfo_Left.C + p_L + p_cakeInfo_Right.C;
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Right.B;
                    LS = p_cakeInfo_Left.A;
                    RS = p_cakeInfo_Right.A;
                    M_Code = "440";
                }
                else if (p_leftMaoKind == "悬挑")
                {
                    // Here the summed length goes into RX, and L carries the overhanging end's A.
                    // The right-overhang branch below mirrors this with the ends swapped.
                    RX = p_cakeInfo_Left.C + p_L + p_cakeInfo_Right.A;
                    L = p_cakeInfo_Left.A;
                    LX = p_cakeInfo_Left.B;
                    LS = p_cakeInfo_Right.B;
                    M_Code = p_cakeInfo_Right.B > 0 ? "330" : "230";
                }
                else if (p_rightMaoKind == "悬挑")
                {
                    RX = p_cakeInfo_Right.C + p_L + p_cakeInfo_Left.A;
                    L = p_cakeInfo_Right.A;
                    LX = p_cakeInfo_Right.B;
                    LS = p_cakeInfo_Left.B;
                    M_Code = p_cakeInfo_Left.B > 0 ? "330" : "230";
                }
            }
            // Also reached when Loc is not 0 or 1, or when NoMaoCount is outside 1–3. L is p_L
            // plus both A values, and a positive B on either end selects the code.
            if (M_Code == "")//两端和中间均没有悬挑
            {
				L = p_L + p_cakeInfo_Left.A + p_cakeInfo_Right.A;
                if (p_cakeInfo_Left.B > 0 && p_cakeInfo_Right.B > 0)
                {
                    LX = p_cakeInfo_Left.B;
                    RX = p_cakeInfo_Right.B;
                    M_Code = "210";
                }
                else if (p_cakeInfo_Left.B > 0)
                {
                    LX = p_cakeInfo_Left.B;
                    M_Code = "115";
                }
                else if (p_cakeInfo_Right.B > 0)
                {
                    // A hook on the right end alone is still passed in LX, the same slot a left
                    // hook uses.
                    LX = p_cakeInfo_Right.B;
                    M_Code = "117";
                }
                else
                {
                    M_Code = "000";
                }
            }
            return Project.clsPub.GetJCode(M_Code, L, LX, RX, LS, RS, L_MaoZD, R_MaoZD, M_MaoZD);
        }

        /// <summary>
        /// Fits a hook into the width left after cover. If MaoLen is no more than p_B - p_BHC, it
        /// is kept whole with B = 0. Otherwise A is capped at that width and B takes a straight
        /// segment derived from p_MinWZ.
        /// </summary>
        public clsCakeInfo GetCakeInfo_Mao_CanNotPly(PE.GJ.clsTagJ p_tagJ, 
            PE.Format.clsCaleInfo p_CI, int p_B, int p_BHC, string p_MinWZ)
        {
            clsCakeInfo cakeInfo = new clsCakeInfo();
            if(p_CI.MaoLen <= p_B - p_BHC)//弯钩长度小于等于长边保护层厚度
            {
                cakeInfo.A = p_CI.MaoLen;
                cakeInfo.B = 0;
                cakeInfo.Wffs = p_CI.MaoWffs;
            }
            else
            {
                // p_MinWZ is a formula in d. It gets d set to the bar diameter through
                // GetWffsBySwapPara, is evaluated and is converted to an int. Example: p_B = 400,
                // p_BHC = 25 and MaoLen 500 give A = 375, and Wffs becomes "400-25+" followed by
                // the p_MinWZ text.
                System.Collections.ArrayList paras = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = p_tagJ.Dia.ToString();
                paras.Add(para);
                int intMWZD2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paras,p_MinWZ)));//弯钩直段
                cakeInfo.A = p_B - p_BHC;
                cakeInfo.B = intMWZD2;
                cakeInfo.Wffs = p_B.ToString() + "-" + p_BHC.ToString() + "+" + p_MinWZ;
            }
            return cakeInfo;
        }

        /// <summary>
        /// Same as GetCakeInfo_Mao_CanNotPly, except that a hook which fits is raised to at least
        /// p_B / 2 + 5 × diameter.
        /// </summary>
        public clsCakeInfo GetCakeInfo_Mao_YaoJin_KZL(PE.GJ.clsTagJ p_tagJ,  
            PE.Format.clsCaleInfo p_CI, int p_B, int p_BHC, string p_MinWZ)
        {
            clsCakeInfo cakeInfo = new clsCakeInfo();
            if (p_CI.MaoLen <= p_B - p_BHC)//弯钩长度小于等于长边保护层厚度
            {
                // p_B / 2 is integer division. Example: p_B = 400, Dia = 20, MaoLen = 250. Since
                // 250 < 200 + 100, A becomes 200 plus ROUND(100), and Wffs reads "400/2+5*20".
                if (p_CI.MaoLen < p_B / 2 + 5 * p_tagJ.Dia)
                {
                    cakeInfo.A = p_B / 2 + Project.clsPub.ROUND(5 * p_tagJ.Dia);
                    cakeInfo.B = 0;
                    cakeInfo.Wffs = p_B.ToString() + "/2+5*" + p_tagJ.Dia.ToString();
                }
                else
                {
                    cakeInfo.A = p_CI.MaoLen;
                    cakeInfo.B = 0;
                    cakeInfo.Wffs = p_CI.MaoWffs;
                }
            }
            else
            {
                System.Collections.ArrayList paras = new System.Collections.ArrayList();
                PE.Para.clsBasePara para = new PE.Para.clsBasePara();
                para.Name = "d";
                para.Value = p_tagJ.Dia.ToString();
                paras.Add(para);
                int intMWZD2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(paras, p_MinWZ)));//弯钩直段
                cakeInfo.A = p_B - p_BHC;
                cakeInfo.B = intMWZD2;
                cakeInfo.Wffs = p_B.ToString() + "-" + p_BHC.ToString() + "+" + p_MinWZ;
            }
            return cakeInfo;
        }

        /// <summary>
        /// Counts side bars along height p_H minus an end offset, working in pairs.
        /// </summary>
        public int GetNum_YaoJ(int p_H, PE.GJ.clsTagJ p_tagJ)
        {
            // The offset is the tag's Len. A zero Len falls back to Project.clsPub.Max of BH1 and
            // BH2, so BH must have been set first.
            int Num= p_tagJ.Len;
            if (Num == 0)
                Num = Project.clsPub.Max(BH1, BH2);
            int L_JRZ = p_H - Num;//计算腰筋布置范围长度
            int JMSpace = p_tagJ.JMSpace;//计算腰筋间距
            if (JMSpace <= 0)
                JMSpace = 300;
            int JCount = 0;
            // Integer division drops the remainder, one is subtracted, and the result is doubled.
            // Example: p_H = 1200, offset 50, spacing 0 becomes 300; 1150 / 300 = 3, minus 1 gives
            // 2, doubled gives 4.
            JCount = L_JRZ / JMSpace - 1;
            JCount *= 2;
            return JCount;
        }
        //获取拉筋集合
        public PE.GJ.clsJCollection GetJCollection_LaJie(string p_tagStr_LaJin, string p_tagStr_GuJin, int p_B, int p_Lf, int p_level)
        {
            // Each branch adds exactly one tie bar. Both tag strings are parsed up front. An empty
            // p_tagStr_LaJin builds the bar from the stirrup tag; otherwise it is built from the
            // tie tag.
            PE.GJ.clsJCollection list = new PE.GJ.clsJCollection();
            PE.Format.clsTag tagLaJin = new PE.Format.clsTag(p_tagStr_LaJin);
            PE.Format.clsTag tagGuJin = new PE.Format.clsTag(p_tagStr_GuJin);
            PE.GJ.clsSingleJ singleJ = new PE.GJ.clsSingleJ();
            int level = p_level;
            if (p_tagStr_LaJin == "")//用户没有输入拉筋钢筋信息
            {
                singleJ = Project.clsCaleJ.GetSingleJ_LaJieJin(p_B, this.BHC, tagGuJin.TagJ);//根据当前的箍筋特征值获取拉筋基类信息
                // The spacing for the count is twice the stirrup's FJMSpace, or 400 when that
                // product is zero.
                int Num2 = tagGuJin.TagJ.FJMSpace * 2;
                if (Num2 == 0) Num2 = 400; 
                // The count formula comes from GetNumWffs over length p_Lf. A level above 1 wraps
                // it as "(formula)*level" and level 0 clears it. Level 1 or a negative level
                // leaves it unchanged.
                string strNumWffs = Project.clsPub.GetNumWffs("进位+1", p_Lf.ToString(), Num2);
                if (level > 1) strNumWffs = "(" + strNumWffs + ")*" + level.ToString(); 
                else 
                {
                    if (level == 0) strNumWffs = "";
                }

                singleJ.NumWffs = strNumWffs;
                singleJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(strNumWffs));
                // Class is Para_JClass followed by "G".
                singleJ.Class = this.Para_JClass + "G";
                list.Add(singleJ);
            }
            else
            {
                singleJ = Project.clsCaleJ.GetSingleJ_LaJieJin(p_B, this.BHC, tagLaJin.TagJ);//根据当前的箍筋特征值获取拉筋基类信息
                // The spacing is Project.clsPub.Max of the tie tag's JMSpace and FJMSpace, again
                // with 400 when that is zero.
                int Num2 = Project.clsPub.Max(tagLaJin.TagJ.JMSpace, tagLaJin.TagJ.FJMSpace);
                if (Num2 == 0) Num2 = 400; 
                string strNumWffs = Project.clsPub.GetNumWffs("进位+1", p_Lf.ToString(), Num2);
                // A positive DelNum on the tie tag replaces p_level as the multiplier for the
                // count formula.
                if (tagLaJin.TagJ.DelNum > 0)
                {
                    level = tagLaJin.TagJ.DelNum;
                }
                if (level > 1) strNumWffs = "(" + strNumWffs + ")*" + level.ToString(); 
                else 
                {
                    if (level == 0) strNumWffs = "";
                }

                singleJ.NumWffs = strNumWffs;
                singleJ.Num = Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(strNumWffs));
                singleJ.Class = this.Para_JClass + "G";
                list.Add(singleJ);
            }
            return list;
        }
	}
}
