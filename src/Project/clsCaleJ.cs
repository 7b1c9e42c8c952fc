/*
 * Static helpers that build clsSingleJ bar records from integer dimensions, a clsTagJ or clsTag,
 * and a clsCaleInfo. Each builder fills Num, Rate, Dia, the join fields, a Wffs text and a Code
 * string of the form "shape|A=..,B=..,C=..". Hook and anchor formulas are strings in which a
 * parameter named d is bound to the bar diameter. Each formula is then passed through
 * clsPub.GetWffsBySwapPara, CalExpression and an integer conversion. GetCaleInfo fills the
 * clsCaleInfo fields that the builders read (MaoLen, MaoWffs, JoinKind, JoinWffs). The collection
 * builders loop over clsTag.TagJList and call the single-bar builders, and GetGroupGJ later merges
 * neighbouring identical packages.
 */
using System;
using System.Collections;
using PE;
using PE.GJ;
using PE.Format;
using PE.Para;
using PE.Work;
using PE.Parts;
using PE.Config;
using App;
using Ruler;

namespace Project
{
    /// <summary>
    /// Holds no fields and every member is public static, so results depend only on the arguments
    /// passed in; no call leaves state behind for a later one.
    /// </summary>
    public  class clsCaleJ
    {

        #region 各种箍筋

        /// <summary>
        /// 获取拉筋钢筋信息(一根或者拉根)
        /// </summary>
        /// <param name="p_B">拉筋的边长</param>
        /// <param name="p_BHC">保护层的大小</param>
        /// <param name="p_tagJ">钢筋的属性信息,包括钢筋直径,钢等级</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_LaJieJin(int p_B, int p_BHC, clsTagJ p_tagJ)
        {
            // The length A comes wholly from clsPub.GetLen_rectangleGuJ for side p_B and p_BHC.
            // Code is shape 001 here whatever the rate, and Num and the join fields are not
            // assigned by this method.
            int A = clsPub.GetLen_rectangleGuJ(p_B, p_BHC, p_tagJ);
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "拉筋";
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            // Unlike most builders below, there is no GetJRate test here, so a bar of any rate
            // gets 001.
            SingleJ.Code = "001|A=" + A.ToString();

            return SingleJ;
        }

        public static clsSingleJ GetSingleJ_LaJieJin_PullGuJin(int p_B, int p_BHC, clsTagJ p_tagJ)
        {
            // Same record as GetSingleJ_LaJieJin except that A gains twice the diameter, truncated
            // by the int cast: a Dia of 6.5 adds 13 and a Dia of 8 adds 16.
            int A = clsPub.GetLen_rectangleGuJ(p_B, p_BHC, p_tagJ) + (int)(p_tagJ.Dia * 2);
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "拉筋";
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.Code = "001|A=" + A.ToString();

            return SingleJ;
        }


        /// <summary>
        /// 箍筋带有不同的弯钩形状的筋
        /// </summary>
        /// <param name="p_VerMao">弯钩</param> 
        /// <param name="p_BHC">保护层</param>
        /// <param name="p_B1">估箍的宽</param>
        /// <param name="p_B2">圈梁的高</param>
        /// <param name="p_L">不同的长度 </param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ_JL(string p_VerMao, int p_BHC, int p_B1, int p_B2, int p_L, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Builds one bar whose straight part is p_B1 - p_BHC + p_L; Num comes straight from
            // p_tagJ with no spacing count, and the hook decides between a two-segment and a
            // straight code.
            int A = 0;
            int B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            // DaJKind takes p_CI.JoinKind and DaJLen takes p_CI.JoinWffs, not JoinLen or DaJLen;
            // every builder in this class copies the same pair.
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;

            // The hook formula p_VerMao is evaluated with d set to p_tagJ.Dia; MaoVerLen is the
            // integer result, and only its sign picks the branch below.
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            // Worked case: a hook that evaluates to 150 with p_B1 = 300, p_BHC = 25 and p_L = 2000
            // gives A = 2275, B = 150 and Code "100|A=2275,B=150" when p_Place is "Left".
            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao)));

            if (MaoVerLen > 0)
            {
                // With a positive hook the formula lists the hook, and the code picks 100 for the
                // left end and 116 otherwise. With no hook, A is the same sum without the hook.
                SingleJ.Wffs = p_VerMao + "+" + p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_L.ToString();
                A = p_B1 + p_L - p_BHC;
                B = MaoVerLen;
                if (p_Place == "Left")
                    SingleJ.Code = "100|A=" + A.ToString() + ",B=" + B.ToString();
                else
                    SingleJ.Code = "116|A=" + A.ToString() + ",B=" + B.ToString();
            }
            else
            {
                SingleJ.Wffs = p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_L.ToString();
                // As in the hooked branch, A matches the Wffs text.
                A = p_B1 + p_L - p_BHC;
                // The unhooked shape depends only on the rate: 001 when App.clsFunction.GetJRate
                // returns 1, otherwise 000. The same test recurs throughout this class.
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A.ToString();
                else
                    SingleJ.Code = "000|A=" + A.ToString();
            }

            return SingleJ;
        }


        /// <summary>
        /// 箍筋带有不同的弯钩形状的筋
        /// </summary>
        /// <param name="p_VerMao">弯钩</param>
        /// <param name="p_BHC">保护层</param>
        /// <param name="p_B1">估箍的宽</param>
        /// <param name="p_L">不同的长度 </param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ_JL(string p_VerMao, int p_BHC, int p_B1, int p_B4, int p_L, int p_L1, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Same as the eight-argument overload except that p_L1 is added to both Wffs and A;
            // the hook test and the 100/116 choice by p_Place are unchanged.
            int A = 0;
            int B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID,p_VerMao)));

            if (MaoVerLen > 0)
            {
                SingleJ.Wffs = p_VerMao + "+" + p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_L.ToString()
                    + "+" + p_L1.ToString();
                // Example: p_B1 = 300, p_BHC = 25, p_L = 2000 and p_L1 = 400 give A = 2675, with
                // p_BHC taken off once.
                A = p_B1 + p_L - p_BHC + p_L1;
                B = MaoVerLen;

                if (p_Place == "Left")
                    SingleJ.Code = "100|A=" + A.ToString() + ",B=" + B.ToString();
                else
                    SingleJ.Code = "116|A=" + A.ToString() + ",B=" + B.ToString();
            }
            else
            {
                SingleJ.Wffs = p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_L.ToString() + "+" + p_L1.ToString();
                A = p_B1 + p_L - p_BHC + p_L1;

                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A.ToString();
                else
                    SingleJ.Code = "000|A=" + A.ToString();

            }

            return SingleJ;
        }
        

        /// <summary>
        /// 箍筋1,2,3边长针对的函数
        /// </summary>
        /// <param name="p_L1">边长的尺寸1</param>
        /// <param name="p_L2">边长的尺寸2</param>
        /// <param name="p_tagJ">当前钢筋属性</param>
        /// <param name="p_CI">计算规则</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ_JL(int p_L1, int p_L2, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Plain two-part straight bar with no hook or p_BHC: 600 and 900 give Wffs "600+900"
            // and A = 1500, coded 001 or 000 by rate.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_L1.ToString() + "+" + p_L2.ToString();
            A = p_L1 + p_L2;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;
        }

        /// <summary>
        /// 箍筋1,2,3边长针对的函数
        /// </summary>
        /// <param name="p_L1">边长的尺寸1</param>
        /// <param name="p_L2">边长的尺寸2</param>
        /// <param name="p_tagJ">当前钢筋属性</param>
        /// <param name="p_CI">计算规则</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ_JL(int p_L, int p_L1, int p_L2, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Three-part form of the straight builder above; A is p_L + p_L1 + p_L2 and Wffs lists
            // them in the same order.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_L.ToString() + "+" + p_L1.ToString() + "+" + p_L2.ToString();
            A = p_L + p_L1 + p_L2;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;
        }

        /// <summary>
        /// 箍筋直线型
        /// </summary>
        /// <param name="p_L">箍筋的长</param>
        /// <param name="p_tagJ">当前钢筋属性</param>
        /// <param name="p_CI">计算规则</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_Ortho(int p_L, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Straight bar of length p_L; Wffs and A both carry p_L unchanged, and Num is copied
            // from p_tagJ without any spacing count.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_L.ToString();
            A = p_L;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;

        }

        /// <summary>
        /// 箍筋直线型
        /// </summary>
        /// <param name="p_L">箍筋的长</param>
        /// <param name="p_tag">当前钢筋属性</param>
        /// <param name="p_CI">计算规则</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_Ortho(int p_L , int p_Lf , string p_caleNumKind , 
            clsTag p_tag , clsCaleInfo p_CI)
        {
            // A positive TagJ.Num is taken as given and leaves NumWffs untouched. Otherwise
            // GetJNum derives the count from p_caleNumKind over length p_Lf, and NumWffs records
            // the matching count formula built from p_Lf and JMSpace.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tag.TagJ);
            if (p_tag.TagJ.Num > 0)
            {
                SingleJ.Num = p_tag.TagJ.Num; 
            }
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf, p_tag.TagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString() , p_tag.TagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tag.TagJ.Rate;
            SingleJ.Dia = p_tag.TagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_L.ToString();
            A = p_L;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;

        }

        /// <summary>
        /// 箍筋直线型
        /// </summary>
        /// <param name="p_wffs">箍筋的长</param>
        /// <param name="p_L">箍筋的长</param>
        /// <param name="p_tag">当前钢筋属性</param>
        /// <param name="p_CI">计算规则</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_Ortho(string p_wffs,int p_L , int p_Lf , string p_caleNumKind ,
            clsTag p_tag, clsCaleInfo p_CI)
        {
            // Same count logic as the previous overload, but Wffs is the caller's p_wffs while A
            // is p_L. The two come from separate arguments, and nothing here ties them together.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tag.TagJ);
            if (p_tag.TagJ.Num > 0)
                SingleJ.Num = p_tag.TagJ.Num; 
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf, p_tag.TagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tag.TagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tag.TagJ.Rate;
            SingleJ.Dia = p_tag.TagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_wffs;
            A = p_L;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;

        }

        /// <summary>
        /// 箍筋直线型,带有弯钩,这个专门针对构造柱的
        /// </summary>
        /// <param name="p_L"></param>
        /// <param name="p_Mao">弯钩</param>
        /// <param name="p_tag"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_Ortho(int p_L, int p_Lf, string p_Mao, string p_caleNumKind, 
            clsTag p_tag, clsCaleInfo p_CI)
        {
            // Straight bar plus one hook for the given p_Mao formula. For p_L = 2400 and a hook
            // that evaluates to 75, A = 2475 after clsPub.ROUND of the evaluated hook.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tag.TagJ);
           
            if (p_tag.TagJ.Num > 0)
                SingleJ.Num = p_tag.TagJ.Num; 
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf, p_tag.TagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tag.TagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tag.TagJ.Rate;
            SingleJ.Dia = p_tag.TagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_L.ToString();
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara("d");
            basepara.Value = p_tag.TagJ.Dia.ToString();
            ID.Add(basepara);
            // Mao is the text GetWffsBySwapPara returns for p_Mao. The final Wffs uses that text
            // rather than p_Mao itself, so the Wffs written before it is replaced.
            string Mao = clsPub.GetWffsBySwapPara(ID, p_Mao);

            A = p_L + clsPub.ROUND(clsPub.CalExpression(Mao));

            SingleJ.Wffs = p_L.ToString() + "+" + Mao;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;
        }

        /// <summary>
        /// 箍筋B边下封闭的封闭的箍筋计算函数
        /// </summary>
        /// <param name="p_L">箍筋大边长的长度</param>
        /// <param name="p_Lf"></param>
        /// <param name="p_caleNumKind"> 间距的种类("Normal" , "进位" , "四舍五入" , "进位" + 1 " ,四舍五入+1")</param>
        /// <param name="p_H">箍筋的宽度尺寸</param>
        /// <param name="p_tag">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns> 

        public static clsJCollection GetJCollection_B_FJ(string p_L, int p_Lf,int p_H,
          string p_caleNumKind, clsTag p_tag,  clsCaleInfo p_CI)
        {
            // Produces one clsSingleJ per entry of p_tag.TagJList, in list order. p_L may hold
            // several lengths joined by '+', and entry lm takes the lm-th piece. Entries past the
            // last piece fall back to clsPub.ToInt of the whole p_L string. For example,
            // "1200+900" with two entries uses 1200 for the first and 900 for the second.
            clsJCollection jCollec = new clsJCollection();
            int lm = 0;
            for (; lm < p_tag.TagJList.Count; lm++)
            {
                int lf = p_Lf;
                // A positive Len on the entry replaces p_Lf as the length its bars are counted
                // over; zero or negative keeps p_Lf.
                if (p_tag.TagJList[lm].Len > 0)
                {
                    lf = p_tag.TagJList[lm].Len;
                }
                string[] single = p_L.Split(new char[] { '+' });
                int l = clsPub.ToInt(p_L);
                if (lm < single.Length)
                {
                    l = clsPub.ToInt(single[lm]);

                }

                // p_H is shared by every entry, while length, counting length and tag vary per
                // entry.
                clsSingleJ singleJ = GetSingleJ_B_FJ(l, lf, p_H,  p_caleNumKind, p_tag.TagJList[lm], p_CI);


                jCollec.Add(singleJ);
            }
            return jCollec;
        }

       

        public static clsJCollection GetJCollection_B_FJ(string p_L,string p_L_out , string p_L_in,  int p_Lf, int p_H, 
            string p_caleNumKind, clsTag p_tag, clsCaleInfo p_CI)
        {
            // Three '+'-separated lists are split in step, and entry lm takes the lm-th piece of
            // p_L, p_L_out and p_L_in. Each list falls back independently to ToInt of its whole
            // string when it is shorter. The eight-argument GetSingleJ_B_FJ then decides which of
            // the three lengths is used.
            clsJCollection jCollec = new clsJCollection();
            int lm = 0;
            for (; lm < p_tag.TagJList.Count; lm++)
            {
                int lf = p_Lf;
                if (p_tag.TagJList[lm].Len > 0)
                {
                    lf = p_tag.TagJList[lm].Len;
                }
                string[] single = p_L.Split(new char[] { '+' });
                string[] single_out = p_L_out.Split(new char[] { '+' });
                string[] single_in = p_L_in.Split(new char[] { '+' });

                int l = clsPub.ToInt(p_L);
                int l_out = clsPub.ToInt(p_L_out);
                int l_in = clsPub.ToInt(p_L_in);

                if (lm < single.Length)
                {
                    l = clsPub.ToInt(single[lm]);
                }
                if (lm < single_out.Length)
                {
                    l_out = clsPub.ToInt(single_out[lm]);
                }
                if (lm < single_in.Length)
                {
                    l_in = clsPub.ToInt(single_in[lm]);
                }

                clsSingleJ singleJ =
                    GetSingleJ_B_FJ(l,  l_out, l_in, lf, p_H, p_caleNumKind, p_tag.TagJList[lm], p_CI);
                jCollec.Add(singleJ);
            }
            return jCollec;
        }

        /// <summary>
        /// 箍筋B边下封闭的封闭的箍筋计算函数
        /// </summary>
        /// <param name="p_L">箍筋大边长的长度</param>
        /// <param name="p_Lf"></param>
        /// <param name="p_H">箍筋的宽度尺寸</param>
        /// <param name="p_caleNumKind"> 间距的种类("Normal" , "进位" , "四舍五入" , "进位" + 1 " ,四舍五入+1")</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns> 
        public static clsSingleJ GetSingleJ_B_FJ(int p_L, int p_Lf,
              int p_H, string p_caleNumKind, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Record named 负筋 with A = p_L and both B and C set to p_H in shape 210, whatever the
            // rate and even when p_H is zero. Num follows the usual rule: a positive p_tagJ.Num
            // wins, otherwise GetJNum counts over p_Lf.
            int A = 0;
            int B = p_H;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "负筋";
            if (p_tagJ.Num > 0)
                SingleJ.Num = p_tagJ.Num;
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf , p_tagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind =p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            A = p_L;

            SingleJ.Code = clsPub.GetJCode("210" , A , B , B);

            return SingleJ;
        }


        public static clsSingleJ GetSingleJ_B_FJ(int p_L, int p_L_out, int p_L_in, int p_Lf, 
            int p_H, string p_caleNumKind, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // The length source is chosen in priority order. A positive p_L wins; failing that,
            // p_L_out + p_L_in is used when p_L_out is positive. Otherwise a bar is built from
            // p_L_in alone, or the record is kept with Num = 0. With p_L = 0, p_L_out = 800 and
            // p_L_in = 300, A = 1100.
            int A = 0;
            int B = p_H;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "负筋";

            if (p_tagJ.Num > 0)
                SingleJ.Num = p_tagJ.Num;
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf , p_tagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen =p_CI.JoinWffs ;

            if (p_L > 0)
            {
                A = p_L;  
                // A positive p_H gives shape 210 with p_H as both B and C. Zero or less goes
                // through GetJCode_Orth, which writes a straight 001 or 000 code.
                if (B > 0)
                    SingleJ.Code = clsPub.GetJCode("210", A, B, B);
                else
                {
                    SingleJ.Code = GetJCode_Orth(SingleJ.Rate, A);
                }                    
            }
            else
            {
                if (p_L_out > 0)
                {
                    A = p_L_out + p_L_in;

                    if (B > 0)
                        SingleJ.Code = clsPub.GetJCode("210", A, B, B);
                    else
                    {
                        SingleJ.Code = GetJCode_Orth(SingleJ.Rate, A);
                    }
                }
                else
                {
                    // This path returns a new record from GetSingleJ_B_FJ_Half, which recomputes
                    // Num and NumWffs the same way, so the SingleJ built above is dropped.
                    if (p_L_in > 0)
                        return GetSingleJ_B_FJ_Half(p_L_in, p_Lf, p_H, p_caleNumKind, p_tagJ, p_CI);
                    else
                        SingleJ.Num = 0;
                }
            }
            

            return SingleJ;
        }



        /// <summary>
        /// 直接拿 4-11 25 函数来做
        /// </summary>
        /// <param name="p_L"></param>
        /// <param name="p_Lf"></param>
        /// <param name="p_H"></param>
        /// <param name="p_caleNumKind"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public static  clsSingleJ GetSingleJ_B_FJ_Half(int p_L, int p_Lf,
              int p_H, string p_caleNumKind, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Same count and join handling as GetSingleJ_B_FJ, but a positive p_H gives shape 265
            // carrying only A and B, instead of 210 with the leg repeated.
            int A = 0;
            int B = p_H;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "负筋";

            if (p_tagJ.Num > 0)
                SingleJ.Num = p_tagJ.Num;
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf, p_tagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tagJ.JMSpace);
            }
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            A = p_L;

            if (B > 0)
                SingleJ.Code = clsPub.GetJCode("265", A, B);
            else
            {
                SingleJ.Code = GetJCode_Orth(SingleJ.Rate, A);           
            }

            return SingleJ;
        }
      

        /// <summary>
        /// 箍筋左边带钩右边封闭的箍筋计算函数
        /// </summary>
        /// <param name="p_A1">箍筋右边边长对应的值</param>
        /// <param name="p_A2">箍筋左边边长对应的值</param>
        /// <param name="p_L">箍筋大边长的长度</param>
        /// <param name="p_H">箍筋的宽度尺寸</param>
        /// <param name="p_Lf"></param>
        /// <param name="p_BHC">保护层的大小</param>
        /// <param name="p_caleNumKind"> 间距的种类("Normal" , "进位" , "四舍五入" , "进位" + 1 " ,四舍五入+1")</param>
        /// <param name="p_tag">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>  
        public static clsSingleJ GetSingleJ_LeftMao_RightZ(int p_A1, int p_A2, int p_L, int p_H,int p_Lf, int p_BHC,
            string p_caleNumKind, clsTag p_tag, clsCaleInfo p_CI)
        {
            // The branch compares p_CI.MaoLen with p_A1 + p_A2 - p_BHC. Take p_L = 2000, p_A1 =
            // 200, p_A2 = 100, p_BHC = 25 and p_H = 300, so that sum is 275. A MaoLen of 500
            // exceeds it, giving A = 2000 + 200 - 50 = 2150, B = 225 and C = 300, coded 211 or 210
            // by rate.
            int A = 0, B = 0, C = 0;
            ///注：此时箍筋的类型为不带弯钩但是带有135度弯
            clsSingleJ SingleJ = new clsSingleJ(p_tag.TagJ);
            if (p_tag.TagJ.Num > 0)
                SingleJ.Num = p_tag.TagJ.Num; 
            else
            {
                SingleJ.Num = clsPub.GetJNum(p_caleNumKind, p_Lf, p_tag.TagJ);
                SingleJ.NumWffs = clsPub.GetNumWffs(p_caleNumKind, p_Lf.ToString(), p_tag.TagJ.JMSpace);
            }
            
            SingleJ.Rate = p_tag.TagJ.Rate;
            SingleJ.Dia = p_tag.TagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;

            if (p_CI.MaoLen > p_A1 + p_A2 - p_BHC)
            {
                A = p_L + p_A1 - 2 * p_BHC;
                B = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                C = p_H;
                SingleJ.Wffs = p_L.ToString() + "-" + p_A2.ToString() + "+" + p_CI.MaoWffs + "-" 
                    + p_BHC.ToString() + "+" + p_H.ToString();
                // A zero or negative p_H drops the third segment, so the code falls back to 101 or
                // 100 carrying only A and B.
                if (C > 0)
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("211", A, B, C);
                    else
                        SingleJ.Code = clsPub.GetJCode("210", A, B, C);
                }
                else
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("101", A, B);
                    else
                        SingleJ.Code = clsPub.GetJCode("100", A, B); 
                }


            }
            else
            {
                // When MaoLen does not exceed p_A1 + p_A2 - p_BHC, e.g. 250 against 275, the bar
                // has one leg: A = 2000 - 100 + 250 - 25 = 2125 and B = p_H = 300. Both branches
                // write the same Wffs text.
                A = p_L - p_A2 + p_CI.MaoLen - p_BHC;
                B = p_H;
                SingleJ.Wffs = p_L.ToString() + "-" + p_A2.ToString() + "+" + p_CI.MaoWffs 
                    + "-" + p_BHC.ToString() + "+" + p_H.ToString();
                if (B > 0)
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("101", A, B);
                    else
                        SingleJ.Code = clsPub.GetJCode("100", A, B);
                }
                else
                {
                    // With no positive p_H the bar is straight, coded by GetJCode_Orth.
                    SingleJ.Code = GetJCode_Orth(SingleJ.Rate, A);
                }
            }
            return SingleJ;
        }

        /// <summary>
        /// 箍筋左边带钩右边没有惯例,但包含保护层信息的箍筋计算函数
        /// </summary>
        /// <param name="p_A">箍筋左边边长对应的值</param>
        /// <param name="p_BHC">保护层的大小</param>
        /// <param name="p_L">箍筋大边长的长度</param>
        /// <param name="p_tag">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>  
        public static clsSingleJ GetSingleJ_LeftMao_RightDelBHC(int p_A, int p_L, int p_BHC, clsTag p_tag, clsCaleInfo p_CI)
        {
            // Only the left end is tested, and Num is copied from the tag with no spacing count.
            // If MaoLen exceeds p_A - p_BHC, the bar takes a leg B = MaoLen - (p_A - p_BHC) and A
            // = p_L + p_A - 2*p_BHC, codes 102 or 100. Otherwise it stays straight with A = p_L +
            // MaoLen. For example, p_A = 300, p_BHC = 25 and MaoLen = 500 give B = 225 and A = p_L
            // + 250.
            int A = 0, B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tag.TagJ);
            SingleJ.Num = p_tag.TagJ.Num;
            SingleJ.Rate = p_tag.TagJ.Rate;
            SingleJ.Dia = p_tag.TagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            if (p_CI.MaoLen > p_A - p_BHC)
            {
                A = p_L + p_A - 2 * p_BHC;
                B = p_CI.MaoLen - (p_A - p_BHC);
                SingleJ.Wffs = p_L.ToString() + "+" + p_CI.MaoWffs;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = clsPub.GetJCode("102", A, B);
                else
                    SingleJ.Code = clsPub.GetJCode("100", A, B);
            }
            else
            {
                // Here the full MaoLen is added straight to p_L, coded 001 or 000; Wffs is the
                // same text in both branches.
                A = p_L + p_CI.MaoLen;
                SingleJ.Wffs = p_L.ToString() + "+" + p_CI.MaoWffs;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = clsPub.GetJCode("001", A);
                else
                    SingleJ.Code = clsPub.GetJCode("000", A);
            }
            return SingleJ;
        }

        #endregion


        #region 各种箍筋所需要的常用的信息属性

        /// <summary>
        /// 获取左右节点的钢筋总长
        /// 比如3轴8Φ8
        /// </summary>
        /// <param name="p_Cross">横跨信息</param>
        /// <returns></returns>
        public static int GetCrossLen(string p_Cross)
        {
            // Delegates with an outward length of 50 per end, so each counted bar adds 100 beyond
            // its own value.
            return GetCrossLen(p_Cross, 50);
        }

        /// <summary>
        /// 获取总钢筋的长度..
        /// 需要考虑间距与直径情况的计算( 9@200/100 或者是 8@200)
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <param name="p_OutLen">外延值</param>
        /// <returns></returns>
        public static int GetCrossLen(string p_Cross, int p_OutLen)
        {
            string[] arr;
            int sum, i;
            string m;
            int n;
            string[] nGTag;
            int dia;
            int retVal;

            // An empty string returns 0 at once. Otherwise p_Cross is read as '/'-separated parts,
            // each either a value or value*count.
            if (p_Cross == "")
                return 0;

            arr = p_Cross.Split('/');
            sum = 0;
            for (i = 0; i < arr.Length; i++)
            {
                m = arr[i];
                n = 1;

                nGTag = arr[i].Split('*');
                // Only a part with exactly one '*' reads a count. A part with none, or with two or
                // more, counts once, and in the latter case m stays the whole part.
                if (nGTag.Length == 2)
                {
                    m = nGTag[0];
                    n = clsPub.ToInt(nGTag[1]);
                }

                dia = clsPub.ToInt(m);
                // If the first character passes clsCaleWorkNum.IsTagSign, it is skipped and the
                // value is read from the rest. The length check keeps Substring from throwing on
                // an empty part.
                if (m.Length > 0 && clsCaleWorkNum.IsTagSign(m.Substring(0, 1)))
                {
                    dia = clsPub.ToInt(m.Substring(1));
                }

                retVal = dia + p_OutLen * 2;

                // With the default 50, "8*3/10" reads as 8 counted 3 times and 10 once: (8 + 100)
                // * 3 + (10 + 100) * 1 = 434.
                sum += retVal * n;
            }
            return sum;

        }

        /// <summary>
        /// Parses p_Cross exactly like GetCrossLen but adds no outward length, so "8*3/10" sums to
        /// 8 * 3 + 10 = 34; an empty string gives 0.
        /// </summary>
        public static int GetCrossLen0(string p_Cross)
        {
            string[] arr;
            int sum, i;
            string m;
            int n;
            string[] nGTag;
            int dia;
            int retVal;

            if (p_Cross == "")
                return 0;

            arr = p_Cross.Split('/');
            sum = 0;
            for (i = 0; i < arr.Length; i++)
            {
                m = arr[i];
                n = 1;

                nGTag = arr[i].Split('*');
                if (nGTag.Length == 2)
                {
                    m = nGTag[0];
                    n = clsPub.ToInt(nGTag[1]);
                }

                dia = clsPub.ToInt(m);
                if (m.Length > 0 && clsCaleWorkNum.IsTagSign(m.Substring(0, 1)))
                {
                    dia = clsPub.ToInt(m.Substring(1));
                }

                retVal = dia ;

                sum += retVal * n;
            }
            return sum;

        }


        /// <summary>
        /// 横跨后面的所有*(间距的个数了) 需要计算间距
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public static int GetCrossNodeCount(string p_Cross)
        {
            // Counts bars only: each '/'-part adds its count after a single '*', or 1 when there
            // is none. So "8*3/10" gives 4 and "" gives 0. A part with two '*' also adds 1,
            // because Split then yields three pieces.
            int retVal = 0;
            if (p_Cross == "")
                retVal = 0;
            else
            {
                string[] arr = p_Cross.Split('/');
                for (int i = 0; i < arr.Length; i++)
                {
                    int m = 1;
                    string[] nGTag = arr[i].Split('*');
                    if (nGTag.Length == 2)
                    {
                        m = clsPub.ToInt(nGTag[1]);
                    }
                    retVal += m;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 获取圈梁受力筋的单根长度
        /// </summary>
        /// <param name="p_tagJ">钢筋信息</param>
        /// <param name="p_Mao">贯通筋可以没有弯钩</param>
        /// <param name="p_L1">外边的距离</param>
        /// <param name="p_L2">内侧的距离</param>
        /// <param name="p_CI">计算规则类</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJQLMoreJ(clsTagJ p_tagJ, string p_Mao, int p_L1, int p_L2, clsCaleInfo p_CI)
        {
            // Each of p_L1 and p_L2 is multiplied by 1.414, the two are summed, and the int cast
            // truncates the result: 100 and 100 give 282.8, stored as 282. A positive p_tagJ.Len
            // later replaces this value outright.
            int retVal = (int)(p_L1 * 1.414 + p_L2 * 1.414);
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_Mao)));

            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "圈梁转角加强筋";
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.DaJKind=p_CI.JoinKind;
            SingleJ.DaJLen =p_CI.JoinWffs ;
            int A, B, C;
            if (p_tagJ.Len > 0)
                retVal = p_tagJ.Len;
            A = retVal;
            // The one evaluated hook is used at both ends, so B equals C and Wffs repeats p_Mao
            // twice. The code is 207 or 206 by rate, with no separate case for a zero hook.
            B = MaoVerLen;
            C = MaoVerLen;
            SingleJ.Wffs = retVal.ToString() + "+" + p_Mao + "+" + p_Mao;
            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "207|A=" + A + ",B=" + B + ",C=" + C;
            else
                SingleJ.Code = "206|A=" + A + ",B=" + B + ",C=" + C;
            return SingleJ;
        }

        /// <summary>
        /// 贯通筋的数量获取
        /// </summary>
        /// <param name="p_L"></param>
        /// <param name="p_L_JM_Down"></param>
        /// <param name="p_L_JM_Up"></param>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public static int GetGuJNum(int p_L, int p_L_JM_Down, int p_L_JM_Up, clsTagJ p_tagJ)
        {
            // With equal JMSpace and FJMSpace, the whole run is counted in one go with mode 进位+1
            // after taking 50 off each end, so p_L = 3000 counts over 2900. Otherwise the two end
            // zones are counted with mode 进位 at JMSpace over each zone length less 50, and the
            // results are added.
            int retVal = 0;
            if (p_tagJ.JMSpace == p_tagJ.FJMSpace)
            {
                retVal = clsPub.GetJNum("进位+1", p_L - 50 - 50, p_tagJ);//注意做到第1排和最后1排都是从+50的位置开始排起的,
                //由于是往外延伸50进行取整,那么肯定不会导致分段

            }
            else
            {
                //两边的加上中间的部分
                int JNum_Up = clsPub.GetJNum("进位", p_L_JM_Up - 50, p_tagJ.JMSpace);
                int JNum_Down = clsPub.GetJNum("进位", p_L_JM_Down - 50, p_tagJ.JMSpace);

                // The middle length is p_L minus both zone lengths, counted with 进位+1 at FJMSpace;
                // for p_L = 3000 with zones of 500 each it is 2000.
                int FJNum_midlle = clsPub.GetJNum("进位+1", p_L - p_L_JM_Down - p_L_JM_Up, p_tagJ.FJMSpace);
                retVal = JNum_Up + JNum_Down + FJNum_midlle;

            }
            return retVal;
        }
        #endregion

        #region 左右带弯钩信息
        /// <summary>
        /// 两边都带有偏锚固钩的计算函数,如过长度不够的修剪还有长度够的长度计算问题
        /// </summary>
        /// <param name="p_VerMao">弯钩的信息</param>
        /// <param name="p_BHC">保护层的信息</param>
        /// <param name="p_B1">左边的钢筋长</param>
        /// <param name="p_B2">右边的长</param>
        /// <param name="p_L">其他的长度</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ(string p_VerMao, int p_BHC, int p_B1, int p_B2, int p_L, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Like GetSingleJLMoreJ_JL but both p_B1 and p_B2 enter the sum, so A = p_B1 + p_B2 +
            // p_L - p_BHC. Hooked codes are 115 for "Left" and 117 otherwise. For example, 300 +
            // 200 + 1500 - 25 gives A = 1975. The rate matters only when the hook evaluates to
            // zero or less.
            int A = 0;
            int B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen =p_CI.JoinWffs ;

            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID,p_VerMao)));

            if (MaoVerLen > 0)
            {
                SingleJ.Wffs = p_VerMao + "+" + p_B1.ToString() + "+" + p_B2.ToString() + "-" + p_BHC.ToString()
                    + "+" + p_L.ToString();
                A = p_B1 + p_B2 + p_L - p_BHC;
                B = MaoVerLen;


                if (p_Place == "Left")
                    SingleJ.Code = "115|A=" + A.ToString() + ",B=" + B.ToString();
                else
                    SingleJ.Code = "117|A=" + A.ToString() + ",B=" + B.ToString();
            }
            else
            {
                SingleJ.Wffs = p_B1.ToString() + "+" + p_B2.ToString() + "-" + p_BHC.ToString() +
                    "+" + p_L.ToString();
                A = p_B1 + p_B2 + p_L - p_BHC;

                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A.ToString();
                else
                    SingleJ.Code = "000|A=" + A.ToString();
            }

            return SingleJ;
        }


        /// <summary>
        /// 左右是标准锚固钩的箍筋,左右对应的长度都较长的箍筋类型 (这个转角上部墙钢需要用到的函数)
        /// </summary>
        /// <param name="p_BHC"></param>
        /// <param name="p_B1"></param>
        /// <param name="p_B2"></param>
        /// <param name="p_L"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_Place"></param>
        /// <returns></returns>
        /// 
        public static clsSingleJ GetSingleJLMoreJ(int p_BHC, int p_B1, int p_B2, int p_L, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // The anchor length here is p_CI.MaoLen, not a formula argument. If p_B1 + p_B2 -
            // p_BHC exceeds MaoLen, the bar is straight with A = p_L + MaoLen; otherwise the
            // shortfall becomes the leg. For example, p_B1 = 200, p_B2 = 150 and p_BHC = 25 give
            // 325. With MaoLen 500, B = 175 and A = p_L + 325.
            int A = 0;
            int B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;

            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

          

            // Wffs is set once for both branches as p_L plus MaoWffs.
            SingleJ.Wffs = p_L.ToString() + "+" + p_CI.MaoWffs;

            if (p_B1 + p_B2 - p_BHC > p_CI.MaoLen)
            {
                A = p_L + p_CI.MaoLen;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A.ToString();
                else
                    SingleJ.Code = "000|A=" + A.ToString(); 

            }
            else
            {
                // Equality with MaoLen also lands here, giving a leg B of 0 under code 115 or 117
                // chosen by p_Place.
                A = p_B1 + p_B2 + p_L - p_BHC;
                B = p_CI.MaoLen - (p_B1 + p_B2 - p_BHC);
                if (p_Place == "Left")
                    SingleJ.Code = "115|A=" + A.ToString() + ",B=" + B.ToString();
                else
                    SingleJ.Code = "117|A=" + A.ToString() + ",B=" + B.ToString();
            }
            return SingleJ;
        }

        /// <summary>
        /// 两边都带有偏锚固钩的计算函数,如过长度不够的修剪还有长度够的长度计算问题
        /// </summary>
        /// <param name="p_VerMao">弯钩的信息</param>
        /// <param name="p_BHC">保护层的信息</param>
        /// <param name="p_B1">左边的钢筋长</param>
        /// <param name="p_L">其他的长度</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ(string p_VerMao, int p_BHC, int p_B1, int p_B4, int p_L, int p_L1, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Five-length form of the string-hook builder: A = p_B1 + p_B4 + p_L - p_BHC + p_L1,
            // with p_BHC taken off once. Hooked codes are 115 or 117 by p_Place, and straight
            // codes are 001 or 000 by rate. For example, 300 + 200 + 1500 - 25 + 400 = 2375.
            int A = 0;
            int B = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;

            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao)));

            if (MaoVerLen > 0)
            {
                SingleJ.Wffs = p_VerMao + "+" + p_B1.ToString() + "-" + p_BHC.ToString() + "+" + p_L.ToString()
                    + "+" + p_B4.ToString() + "+" + p_L1.ToString();
                A = p_B1 + p_B4 + p_L - p_BHC + p_L1;
                B = MaoVerLen;


                if (p_Place == "Left")
                    SingleJ.Code = "115|A=" + A.ToString() + ",B=" + B.ToString();
                else
                    SingleJ.Code = "117|A=" + A.ToString() + ",B=" + B.ToString();
            }
            else
            {
                SingleJ.Wffs = p_B1.ToString() + "-" + p_BHC.ToString() +
                    "+" + p_L.ToString() + "+" + p_B4.ToString() + "+" + p_L1.ToString();
                A = p_B1 + p_B4 + p_L - p_BHC + p_L1;

                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A.ToString();
                else
                    SingleJ.Code = "000|A=" + A.ToString();
            }

            return SingleJ;
        }

        /// <summary>
        /// 获取两边带的是偏锚固钩的计算函数
        /// </summary>
        /// <param name="p_B2"></param>
        /// <param name="p_B3"></param>
        /// <param name="p_L1"></param>
        /// <param name="p_L2"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ(int p_B2, int p_B3, int p_L1, int p_L2, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Sum of four lengths with no hook or p_BHC: A = p_B2 + p_B3 + p_L1 + p_L2, and Wffs
            // lists them in the same order.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_B2.ToString() + "+" + p_B3.ToString() + "+" + p_L1.ToString() + "+" + p_L2.ToString(); ;
            A = p_B2 + p_B3 + p_L1 + p_L2;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;
        }

        /// <summary>
        /// 木直墙的长度计算与交接信息的计算方法(无偏锚固)
        /// </summary>
        /// <param name="p_B1"></param>
        /// <param name="p_B4"></param>
        /// <param name="p_L"></param>
        /// <param name="p_L1"></param>
        /// <param name="p_L2"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJLMoreJ(int p_B1, int p_B4, int p_L, int p_L1, int p_L2, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Straight sum of five lengths; Wffs lists p_B1, p_L, p_B4, p_L1 and p_L2, matching A.
            int A = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            SingleJ.Wffs = p_B1.ToString() + "+" + p_L.ToString() + "+" + p_B4.ToString() + "+" + p_L1.ToString() + "+" + p_L2.ToString(); ;
            A = p_B1 + p_L + p_B4 + p_L1 + p_L2;

            if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                SingleJ.Code = "001|A=" + A.ToString();
            else
                SingleJ.Code = "000|A=" + A.ToString();
            return SingleJ;
        }

        
        #endregion






        #region 带有弯钩信息

        /// <summary>
        /// 计算角筋墙筋或者是斜向的直线一端的钢筋信息
        /// </summary>
        /// <param name="p_VerMao">梯形连接钩的信息</param>
        /// <param name="p_BHC">保护层的信息</param>
        /// <param name="p_L">角筋的长度或者是斜角筋的长度</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>
        /// 
        public static clsSingleJ GetSingleJWithVerMao(string p_VerMao, int p_BHC, int p_L, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            ///A1,A2的表示,详见画图00级别的构造柱配筋形状04QF307-1-5
            int A = 0, B = 0, C = 0;
            // Bar of length p_L less p_BHC at both ends, with end hooks. p_VerMao is either one
            // formula for both ends or two separated by '/', each evaluated with d set to the
            // diameter.
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            // "a/b" gives wLen1 from a and wLen2 from b; without a '/', both ends take the same
            // value.
            string[] arr = p_VerMao.Split('/');
            int wLen1 = 0,wLen2 = 0;
            if (arr.Length > 1)
            {
                wLen1 = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, arr[0])));
                wLen2 = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, arr[1])));
            }
            else
            {
                wLen1 = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, arr[0])));
                wLen2 = wLen1;
            }
            

             
            // Only the first hook decides the shape. A positive wLen1 yields a three-segment code
            // (250 or 210 for "Up", 202 or 200 otherwise) even if wLen2 is zero. For p_L = 3000,
            // p_BHC = 25 and hooks 150 and 120, A = 2950, B = 150 and C = 120.
            if (wLen1 > 0)
            {
                // Wffs shows the evaluated hook numbers, not the formula text.
                SingleJ.Wffs = p_L.ToString() + "-2*" + p_BHC.ToString() + "+" + wLen1.ToString() + 
                    "+" + wLen2.ToString(); 
                A = p_L - 2 * p_BHC;
                B = wLen1;
                C = wLen2;

                if (p_Place == "Up")
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("250", A, B, C);
                    else
                        SingleJ.Code = clsPub.GetJCode("210", A, B, C);
                }
                else
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("202", A, B, C);
                    else
                        SingleJ.Code = clsPub.GetJCode("200", A, B, C);
                }


            }
            else
            {
                // A non-positive first hook gives a straight bar of p_L - 2*p_BHC, coded 001 or
                // 000.
                SingleJ.Wffs = p_L.ToString() + "-2*" + p_BHC.ToString();
                A = p_L - 2 * p_BHC;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = clsPub.GetJCode("001", A);
                else
                    SingleJ.Code = clsPub.GetJCode("000", A);
            }

            return SingleJ;
        }





        /// <summary>
        /// 计算角筋墙筋或者是斜向的直线一端的钢筋信息
        /// </summary>
        /// <param name="p_VerMao">梯形连接钩的信息</param>
        /// <param name="p_BHC">保护层的信息</param>
        /// <param name="p_L">角筋的长度或者是斜角筋的长度</param>
        /// <param name="p_A1">连接间距的上部筋的信息.</param>
        /// <param name="p_A2">连接间距的上部筋的信息.</param>
        /// <param name="p_A3">连接间距的第2排的连接长度.</param>
        /// <param name="p_A4">连接间距的第2排的连接长度.</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>

        public static clsSingleJ GetSingleJWithVerMao(string p_VerMao, int p_BHC, int p_L, int p_A1, int p_A2, int p_A3, int p_A4, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            ///A1,A2的表示,详见画图00级别的构造柱配筋形状04QF307-1-5
            int A = 0, B = 0, C = 0;
            // The left end uses p_A1 and p_A2, the right end p_A3 and p_A4. Each end adds one Wffs
            // fragment and adjusts A. A starts from the left end's result, so the left block must
            // run before the right one. GetJCode_VerMao then picks the code from which of B and C
            // came out positive.
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID,p_VerMao)));
            string wffs1 = "";
            string wffs2 = "";
            int temp;


            // Both left values zero: A loses p_BHC and the evaluated hook becomes B.
            if (p_A1 + p_A2 == 0)
            {
                wffs1 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                B = MaoVerLen;
                A = p_L - p_BHC;
            }
            else
            {
                // temp is the part of MaoLen not covered by p_A1 + p_A2 - p_BHC, floored at 0. If
                // the hook exceeds it, the hook is kept and A gains p_A1 - p_BHC; otherwise the
                // remainder of MaoLen becomes B.
                temp = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                if (temp < 0)
                    temp = 0;

                if (MaoVerLen > temp)
                {
                    wffs1 = "+" + p_A1.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    B = MaoVerLen;
                    A = p_L + p_A1 - p_BHC;
                }
                else
                {
                    if (p_A2 == 0)
                    {
                        wffs1 = "+" + p_CI.MaoWffs;
                    }
                    else
                    {
                        wffs1 = "-" + p_A2.ToString() + "+" + p_CI.MaoWffs;

                    }
                    // Worked case: MaoLen 600, p_A1 = 300, p_A2 = 100, p_BHC = 25 and a hook of
                    // 150. Then temp = 225 and the hook is not larger, so B = 225 and A = p_L +
                    // 275.
                    B = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                    // B is not positive only when the straight length already covers MaoLen, which
                    // also requires a non-positive hook to get past the test above. A then takes
                    // MaoLen in full.
                    if (B > 0)
                        A = p_L + p_A1 - p_BHC;
                    else
                        A = p_L + p_CI.MaoLen;
                }
            }

            // The right end mirrors the left: the length added to A is p_A4, while the value shown
            // before MaoWffs is p_A3. Continuing the example with both right values zero, C = 150
            // and A ends at p_L + 250.
            if (p_A3 + p_A4 == 0)
            {
                wffs2 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                C = MaoVerLen;
                A -= p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                if (temp < 0)
                    temp = 0;
                if (MaoVerLen > temp)
                {
                    wffs2 = "+" + p_A4.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    C = MaoVerLen;
                    A = A + p_A4 - p_BHC;
                }
                else
                {
                    if (p_A3 == 0)
                    {
                        wffs2 = "+" + p_CI.MaoWffs;
                    }
                    else
                    {
                        wffs2 = "-" + p_A3.ToString() + "+" + p_CI.MaoWffs;

                    }
                    C = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                    if (C > 0)
                        A = A + p_A4 - p_BHC;
                    else
                        A += p_CI.MaoLen;
                }
            }

            // Wffs joins p_L and the two fragments directly; each fragment carries its own leading
            // sign.
            SingleJ.Wffs = p_L.ToString() + wffs1 + wffs2;

            SingleJ.Code = GetJCode_VerMao(SingleJ.Rate, p_Place, A, B, C);

            return SingleJ;
        }
        /// <summary>
        /// 计算角筋墙筋或者是斜向的直线一端的钢筋信息
        /// </summary>
        /// <param name="p_BHC">保护层的信息</param>
        /// <param name="p_L">角筋的长度或者是斜角筋的长度</param>
        /// <param name="p_A1">连接间距的上部筋的信息.</param>
        /// <param name="p_A2">连接间距的上部筋的信息.</param>
        /// <param name="p_A3">连接间距的第2排的连接长度.</param>
        /// <param name="p_A4">连接间距的第2排的连接长度.</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>
        /// 
        public static clsSingleJ GetSingleJWithVerMao(string p_VerMao_Left,string p_VerMao_Right ,int p_BHC, int p_L, int p_A1, int p_A2, int p_A3, int p_A4, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            ///A1,A2的表示,详见画图00级别的构造柱配筋形状04QF307-1-5
            int A = 0, B = 0, C = 0;
            // Same end logic as the single-formula overload, but the left end evaluates
            // p_VerMao_Left for B and the right end p_VerMao_Right for C. The fallback fragment
            // always writes -p_A2 or -p_A3, even when that value is 0.
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            int MaoVlaen_left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao_Left)));
            int MaoVlaen_right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao_Right)));
            string wffs1 = "";
            string wffs2 = "";
            int temp;


            if (p_A1 + p_A2 == 0)
            {
                wffs1 = "-" + p_BHC.ToString() + "+" + p_VerMao_Left;
                B = MaoVlaen_left;
                A = p_L - p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                if (temp < 0)
                    temp = 0;

                if (MaoVlaen_left > temp)
                {
                    wffs1 = "+" + p_A1.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao_Left;
                    B = MaoVlaen_left;
                    A = p_L + p_A1 - p_BHC;
                }
                else
                {
                    wffs1 = "-" + p_A2.ToString() + "+" + p_CI.MaoWffs;

                    B = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                    if (B > 0)
                        A = p_L + p_A1 - p_BHC;
                    else
                        A = p_L + p_CI.MaoLen;
                }
            }

            if (p_A3 + p_A4 == 0)
            {
                wffs2 = "-" + p_BHC.ToString() + "+" + p_VerMao_Right;
                C = MaoVlaen_right;
                A -= p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                if (temp < 0)
                    temp = 0;
                if (MaoVlaen_right > temp)
                {
                    wffs2 = "+" + p_A4.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao_Right;
                    C = MaoVlaen_right;
                    A = A + p_A4 - p_BHC;
                }
                else
                {
                    wffs2 = "-" + p_A3.ToString() + "+" + p_CI.MaoWffs;

                    C = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                    if (C > 0)
                        A = A + p_A4 - p_BHC;
                    else
                        A += p_CI.MaoLen;
                }
            }

            SingleJ.Wffs = p_L.ToString() + wffs1 + wffs2;

            SingleJ.Code = GetJCode_VerMao(SingleJ.Rate, p_Place, A, B, C);

            return SingleJ;
        }


        /// <summary>
        /// 上部钢筋&下部钢筋布置一排的时候的钢筋(两端弯钩相同)
        /// </summary>
        /// <param name="p_VerMao"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_L"></param>
        /// <param name="p_A_Left"></param>
        /// <param name="p_A_Right"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_Place"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJWithVerMao(string p_VerMao, int p_BHC, int p_L, int p_A_Left, int p_A_Right, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Single-value form of the end logic. Each side compares its hook with MaoLen - (side
            // value - p_BHC), floored at 0. A side value of exactly 0 gives a hooked end that
            // loses p_BHC. Example: p_L = 4000, p_BHC = 25, MaoLen = 500, hook 150 and p_A_Left =
            // 300 give temp = 225, so B = 225 and A = 4275.
            int A = 0, B = 0, C = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao)));
            string wffs1 = "";
            string wffs2 = "";
            int temp;


            if (p_A_Left == 0)
            {
                wffs1 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                B = MaoVerLen;
                A = p_L - p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A_Left - p_BHC);
                if (temp < 0)
                    temp = 0;

                if (MaoVerLen > temp)
                {
                    wffs1 = "+" + p_A_Left.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    B = MaoVerLen;
                    A = p_L + p_A_Left - p_BHC;
                }
                else
                {
                    // The fallback fragment shows only MaoWffs, without p_A_Left.
                    wffs1 = "+" + p_CI.MaoWffs;

                    B = p_CI.MaoLen - (p_A_Left - p_BHC);
                    if (B > 0)
                        A = p_L + p_A_Left - p_BHC;
                    else
                        A = p_L + p_CI.MaoLen;
                }
            }

            // With p_A_Right = 0 in the example above, C = 150 and A ends at 4250.
            if (p_A_Right == 0)
            {
                wffs2 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                C = MaoVerLen;
                A -= p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A_Right - p_BHC);
                if (temp < 0)
                    temp = 0;
                if (MaoVerLen > temp)
                {
                    wffs2 = "+" + p_A_Right.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    C = MaoVerLen;
                    A = A + p_A_Right - p_BHC;
                }
                else
                {
                    wffs2 = "+" + p_CI.MaoWffs;

                    C = p_CI.MaoLen - (p_A_Right - p_BHC);
                    if (C > 0)
                        A = A + p_A_Right - p_BHC;
                    else
                        A += p_CI.MaoLen;
                }
            }

            SingleJ.Wffs = p_L.ToString() + wffs1 + wffs2;

            SingleJ.Code = GetJCode_VerMao(SingleJ.Rate, p_Place, A, B, C);

            return SingleJ;
        }


        /// <summary>
        /// 上部钢筋&下部钢筋布置一排的时候的下部钢筋
        /// </summary>
        /// <param name="p_VerMao_Left"></param>
        /// <param name="p_VerMao_Right"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_L"></param>
        /// <param name="p_A_Left"></param>
        /// <param name="p_A_Right"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_Place"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJWithVerMao(string p_VerMao_Left, string p_VerMao_Right, int p_BHC, int p_L,  int p_A_Left, int p_A_Right, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            ///A1,A2的表示,详见画图00级别的构造柱配筋形状04QF307-1-5
            int A = 0, B = 0, C = 0;
            // Identical to the previous overload except that the left end evaluates p_VerMao_Left
            // and the right end p_VerMao_Right, so B and C can differ.
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            int MaoVlaen_left = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao_Left)));
            int MaoVlaen_right = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao_Right)));
            string wffs1 = "";
            string wffs2 = "";
            int temp;


            if (p_A_Left == 0)
            {
                wffs1 = "-" + p_BHC.ToString() + "+" + p_VerMao_Left;
                B = MaoVlaen_left;
                A = p_L - p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A_Left - p_BHC);
                if (temp < 0)
                    temp = 0;

                if (MaoVlaen_left > temp)
                {
                    wffs1 = "+" + p_A_Left.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao_Left;
                    B = MaoVlaen_left;
                    A = p_L + p_A_Left - p_BHC;
                }
                else
                {
                    wffs1 = "+" + p_CI.MaoWffs;

                    B = p_CI.MaoLen - (p_A_Left - p_BHC);
                    if (B > 0)
                        A = p_L + p_A_Left - p_BHC;
                    else
                        A = p_L + p_CI.MaoLen;
                }
            }

            if (p_A_Right == 0)
            {
                wffs2 = "-" + p_BHC.ToString() + "+" + p_VerMao_Right;
                C = MaoVlaen_right;
                A -= p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A_Right - p_BHC);
                if (temp < 0)
                    temp = 0;
                if (MaoVlaen_right > temp)
                {
                    wffs2 = "+" + p_A_Right.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao_Right;
                    C = MaoVlaen_right;
                    A = A + p_A_Right - p_BHC;
                }
                else
                {
                    wffs2 = "+" + p_CI.MaoWffs;

                    C = p_CI.MaoLen - (p_A_Right - p_BHC);
                    if (C > 0)
                        A = A + p_A_Right - p_BHC;
                    else
                        A += p_CI.MaoLen;
                }
            }

            SingleJ.Wffs = p_L.ToString() + wffs1 + wffs2;

            SingleJ.Code = GetJCode_VerMao(SingleJ.Rate, p_Place, A, B, C);

            return SingleJ;
        }

        /// <summary>
        /// 获取箍筋直线部分的计算式子
        /// </summary>
        /// <param name="p_rate">钢筋的级别</param>
        /// <param name="p_A">钢筋的长度</param>
        /// <returns></returns>
        public static string GetJCode_Orth(string p_rate,int p_A)
        {
            // Straight-code helper shared by several builders: 001 with A when GetJRate returns 1,
            // otherwise 000.
            string retVal = "";
            if (App.clsFunction.GetJRate(p_rate) == 1)
                retVal = clsPub.GetJCode("001", p_A);
            else
                retVal = clsPub.GetJCode("000", p_A);

            return retVal;

        }

        /// <summary>
        /// 带有弯钩箍筋的线计算式子.
        /// </summary>
        /// <param name="p_rate">带有弯钩的箍筋</param>
        /// <param name="p_place">弯钩所在的地方,上/下</param>
        /// <param name="p_A">直线段的总长</param>
        /// <param name="p_B">下侧的弯钩长度</param>
        /// <param name="p_C">上侧的弯钩长度</param>
        /// <returns></returns>
        public static string GetJCode_VerMao(string p_rate, string p_place, int p_A, int p_B, int p_C)
        {
            // First code of each pair applies when GetJRate returns 1, the second otherwise. For
            // "Up": both legs 250/210, B only 118/115, C only 120/117, neither 001/000. Any other
            // place: both legs 202/200, B only 102/100, C only 119/116, neither 001/000. A
            // single-leg code carries only the positive leg.
            string retVal = "";


            // The place match is exact and case-sensitive, so any value other than "Up" takes the
            // second table.
            if (p_place == "Up")
            {
                if (p_B > 0 && p_C > 0)
                {
                    if (App.clsFunction.GetJRate(p_rate) == 1)
                        retVal = clsPub.GetJCode("250", p_A, p_B, p_C);
                    else
                        retVal = clsPub.GetJCode("210", p_A, p_B, p_C);

                }
                else
                {
                    if (p_B > 0)
                    {
                        if (App.clsFunction.GetJRate(p_rate) == 1)
                            retVal = clsPub.GetJCode("118", p_A, p_B);
                        else
                            retVal = clsPub.GetJCode("115", p_A, p_B);
                    }
                    else
                    {
                        if (p_C > 0)
                        {
                            if (App.clsFunction.GetJRate(p_rate) == 1)
                                retVal = clsPub.GetJCode("120", p_A, p_C);
                            else
                                retVal = clsPub.GetJCode("117", p_A, p_C);
                        }
                        else
                        {
                            if (App.clsFunction.GetJRate(p_rate) == 1)
                                retVal = (clsPub.GetJCode("001", p_A));
                            else
                                retVal = (clsPub.GetJCode("000", p_A));
                        }
                    }

                }
            }
            else
            {
                if (p_B > 0 && p_C > 0)
                {
                    if (App.clsFunction.GetJRate(p_rate) == 1)
                        retVal = clsPub.GetJCode("202", p_A, p_B, p_C);
                    else
                        retVal = clsPub.GetJCode("200", p_A, p_B, p_C);
                }
                else
                {
                    if (p_B > 0)
                    {
                        if (App.clsFunction.GetJRate(p_rate) == 1)
                            retVal = clsPub.GetJCode("102", p_A, p_B);
                        else
                            retVal = clsPub.GetJCode("100", p_A, p_B);
                    }
                    else
                    {
                        if (p_C > 0)
                        {
                            if (App.clsFunction.GetJRate(p_rate) == 1)
                                retVal = clsPub.GetJCode("119", p_A, p_C);
                            else
                                retVal = clsPub.GetJCode("116", p_A, p_C);
                        }
                        else
                        {
                            if (App.clsFunction.GetJRate(p_rate) == 1)
                                retVal = clsPub.GetJCode("001", p_A);
                            else
                                retVal = clsPub.GetJCode("000", p_A);
                        }
                    }

                }
            }
            return retVal;
        }



        /// <summary>
        /// 计算带有角度多肢箍筋钢筋信息
        /// </summary>
        /// <param name="p_VerMao">弯钩的信息</param>
        /// <param name="p_BHC">保护层</param>
        /// <param name="p_L">总长的尺寸(角筋之间的距离</param>
        /// <param name="p_H"></param>
        /// <param name="p_Angle">被拉伸的角度</param>
        /// <param name="p_PlyCount">总共的肢数</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>

        public static clsSingleJ GetSingleJWithVerMaoAndAnglePly(string p_VerMao, int p_BHC, int p_L, int p_H, int p_Angle, int p_PlyCount, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // The angled part is written as text: factor 0.41 for p_Angle 45, or 0.575 for 60,
            // times (p_H - 2*p_BHC). It is multiplied by p_PlyCount when that exceeds 1. For p_H =
            // 500, p_BHC = 25, 45 and two plies, the text is "+2*0.41*(500-2*25)", i.e. 369. With
            // p_L = 3000 that makes A = 2950 + 369 = 3319.
            int A = 0;
            int B = 0;
            int C = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen = p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao)));
            string wffs = "";
            if (p_Angle == 45)
            {
                wffs = "0.41*(" + p_H.ToString() + "-2*" + p_BHC.ToString() + ")";
            }
            else
            {
                if (p_Angle == 60)
                {
                    wffs = "0.575*(" + p_H.ToString() + "-2*" + p_BHC.ToString() + ")";
                }
            }
            if (p_PlyCount > 1)
                wffs = "+" + p_PlyCount + "*" + wffs;
            else
                wffs = "+" + wffs;

            if (MaoVerLen > 0)
            {
                SingleJ.Wffs = p_L.ToString() + "-2*" + p_BHC.ToString() + wffs +
                    "+2*" + p_VerMao;
                // The leading '+' is stripped with Substring(1) before evaluation, and the result
                // is rounded by clsPub.ROUND. The hooks appear in Wffs as "+2*" plus p_VerMao, but
                // in the code only as B and C.
                A = p_L - 2 * p_BHC + clsPub.ROUND(clsPub.CalExpression(wffs.Substring(1)));
                B = MaoVerLen;
                C = MaoVerLen;

                if (p_Place == "Up")
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("250", A, B, C);
                    else
                        SingleJ.Code = clsPub.GetJCode("210", A, B, C);
                }
                else
                {
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = clsPub.GetJCode("202", A, B, C);
                    else
                        SingleJ.Code = clsPub.GetJCode("200", A, B, C);
                }
            }
            else
            {
                SingleJ.Wffs = p_L.ToString() + "-2*" + p_BHC.ToString() + wffs;
                // Without a positive hook, the angled length still enters A, and the code is 001
                // or 000 by rate.
                A = p_L - 2 * p_BHC + clsPub.ROUND(clsPub.CalExpression(wffs.Substring(1)));
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = clsPub.GetJCode("001", A);
                else
                    SingleJ.Code = clsPub.GetJCode("000", A);
            }

            return SingleJ;
        }




        /// <summary>
        /// 计算带有角度多肢箍筋钢筋信息
        /// </summary>
        /// <param name="p_VerMao">弯钩的信息</param>
        /// <param name="p_BHC">保护层</param>
        /// <param name="p_L">总长的尺寸(角筋之间的距离</param>
        /// <param name="p_H"></param>
        /// <param name="p_Angle">被拉伸的角度</param>
        /// <param name="p_PlyCount">总共的肢数</param>
        /// <param name="p_tagJ">钢筋属性</param>
        /// <param name="p_CI">连接方式的信息</param>
        /// <returns></returns>

        public static clsSingleJ GetSingleJWithVerMaoAndAnglePly(string p_VerMao, int p_BHC, int p_L, int p_H, int p_Angle, int p_PlyCount,
            int p_A1, int p_A2, int p_A3,int p_A4, clsTagJ p_tagJ, clsCaleInfo p_CI, string p_Place)
        {
            // Combines the p_A1..p_A4 end logic of GetSingleJWithVerMao with the angled term. The
            // ends are resolved first, then the evaluated angled length is added to A, and
            // GetJCode_VerMao picks the code.
            int A = 0, B = 0, C = 0;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.DaJKind = p_CI.JoinKind;
            SingleJ.DaJLen =p_CI.JoinWffs;
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            int MaoVerLen = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_VerMao)));

            string wffs1 = "";
            string wffs2 = "";
            int temp;


            if (p_A1 + p_A2 == 0)
            {
                wffs1 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                B = MaoVerLen;
                A = p_L - p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                if (temp < 0)
                    temp = 0;

                if (MaoVerLen > temp)
                {
                    wffs1 = "+" + p_A1.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    B = MaoVerLen;
                    A = p_L + p_A1 - p_BHC;
                }
                else
                {
                    wffs1 = "-" + p_A2.ToString() + "+" + p_CI.MaoWffs;

                    B = p_CI.MaoLen - (p_A1 + p_A2 - p_BHC);
                    if (B > 0)
                        A = p_L + p_A1 - p_BHC;
                    else
                        A = p_L + p_CI.MaoLen;
                }
            }

            if (p_A3 + p_A4 == 0)
            {
                wffs2 = "-" + p_BHC.ToString() + "+" + p_VerMao;
                C = MaoVerLen;
                A -= p_BHC;
            }
            else
            {
                temp = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                if (temp < 0)
                    temp = 0;
                if (MaoVerLen > temp)
                {
                    wffs2 = "+" + p_A4.ToString() + "-" + p_BHC.ToString() + "+" + p_VerMao;
                    C = MaoVerLen;
                    A = A + p_A4 - p_BHC;
                }
                else
                {
                    wffs2 = "-" + p_A3.ToString() + "+" + p_CI.MaoWffs;

                    C = p_CI.MaoLen - (p_A3 + p_A4 - p_BHC);
                    if (C > 0)
                        A = A + p_A4 - p_BHC;
                    else
                        A += p_CI.MaoLen;
                }
            }

            string wffs = "";
            if (p_Angle == 45)
            {
                wffs = "0.41*(" + p_H.ToString() + "-2*" + p_BHC.ToString() + ")";
            }
            else
            {
                if (p_Angle == 60)
                {
                    wffs = "0.575*(" + p_H.ToString() + "-2*" + p_BHC.ToString() + ")";
                }
            }
            if (p_PlyCount > 1)
                wffs = "+" + p_PlyCount + "*" + wffs;
            else
                wffs = "+" + wffs;            
            
            // Wffs order is p_L, angled term, left fragment, right fragment, while A is built ends
            // first; the sum is the same.
            SingleJ.Wffs = p_L.ToString() + wffs + wffs1 + wffs2;

            A += clsPub.ROUND(clsPub.CalExpression(wffs.Substring(1)));

            SingleJ.Code = GetJCode_VerMao(SingleJ.Rate, p_Place, A, B, C);

            return SingleJ;
        }



        #endregion

        #region 带有倒圆角的钢筋计算.
        /// <summary>
        /// 计算圈梁受力筋(不带有弯钩的情况)
        /// </summary>
        /// <param name="p_tagJ">当前钢筋属性</param>
        /// <param name="p_BHC">保护层侧信息</param>
        /// <param name="p_A1">左边竖直方向的尺寸1</param>
        /// <param name="p_A2">左边竖直方向的尺寸2</param>
        /// <param name="p_A3">右边竖直方向的尺寸1</param>
        /// <param name="p_A4">右边竖直方向的尺寸2</param>
        /// <param name="p_L">线性距离</param>
        /// <param name="p_LeftKind"></param>
        /// <param name="p_RightKind"></param>
        /// <param name="p_CI">计算规则</param>
        /// <param name="p_WZ"></param>
        /// <param name="p_CrossGL">横跨的信息</param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_QL(clsTagJ p_tagJ, int p_BHC, int p_A1, int p_A2, int p_A3, int p_A4, int p_L,
    string p_LeftKind, string p_RightKind, clsCaleInfo p_CI, string p_WZ, string p_CrossGL)
        {
            // Each end gets a clsJEnd holding an extra length A, a leg B and its Wffs text, chosen
            // by the end kind. w is the middle length, reduced by p_A2 or p_A3 when that end goes
            // through GetJMaoInfo. The code depends on which ends have a positive leg.
            clsCaleInfo gCI = p_CI;
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ);
            SingleJ.Name = "圈梁纵筋";
            SingleJ.Num = p_tagJ.Num;
            SingleJ.Dia = p_tagJ.Dia;
            SingleJ.Rate = p_tagJ.Rate;
            SingleJ.DaJKind = gCI.JoinKind;
            SingleJ.DaJLen = gCI.JoinWffs ;

            clsJEnd End = new clsJEnd();
            clsJEnd End2 = new clsJEnd();
            int w = p_L;
            int A, B, C,D;
            // 直锚固 adds MaoLen with no leg, and a kind starting with 对接 adds nothing. 外边减保护层 and
            // 独立端 both add p_A1 - p_BHC. Any other kind anchors through GetJMaoInfo over p_A1 +
            // p_A2 with leg formula p_WZ.
            if (p_LeftKind == "直锚固")
            {
                End.A = gCI.MaoLen;
                End.B = 0;
                End.Wffs = gCI.MaoWffs;
                w = p_L;
            }
            else
            {
                // The length check keeps Substring from throwing on a kind shorter than two
                // characters.
                if (p_LeftKind.Length >= 2 && p_LeftKind.Substring(0, 2) == "对接")            ///相对位置对接
                {
                    End.A = 0;
                    End.B = 0;
                    End.Wffs = "";
                    w = p_L;
                }
                else if (p_LeftKind == "外边减保护层")
                {
                    End.A = p_A1 - p_BHC;
                    End.B = 0;
                    End.Wffs = p_A1.ToString() + "-" + p_BHC.ToString();
                    w = p_L;
                }
                else if (p_LeftKind == "独立端")
                {
                    End.A = p_A1 - p_BHC;
                    End.B = 0;
                    End.Wffs = p_A1.ToString() + "-" + p_BHC.ToString();
                    w = p_L;
                }
                else
                {
                    // End.A already holds p_A1 + p_A2 - p_BHC, so w drops p_A2. With p_L = 5000,
                    // p_A1 = 240, p_A2 = 60 and p_BHC = 25, w = 4940 and End.A = 275, a total of
                    // p_L + p_A1 - p_BHC.
                    End = GetJMaoInfo(p_A1 + p_A2, p_BHC, gCI, p_tagJ, p_WZ);
                    w = p_L - p_A2;
                }

            }
            // The right end mirrors the left, using p_A4 for the straight kinds and p_A3 + p_A4
            // for anchoring, with p_A3 taken off w.
            if (p_RightKind == "直锚固")
            {
                End2.A = gCI.MaoLen;
                End2.B = 0;
                End2.Wffs = gCI.MaoWffs;
            }
            else
            {
                if (p_RightKind.Length >= 2 && p_RightKind.Substring(0, 2) == "对接")            ///相对位置对接
                {
                    End2.A = 0;
                    End2.B = 0;
                    End2.Wffs = "";
                }
                else if (p_RightKind == "外边减保护层")
                {
                    End2.A = p_A4 - p_BHC;
                    End2.B = 0;
                    End2.Wffs = p_A4.ToString() + "-" + p_BHC.ToString();
                }
                else if (p_RightKind == "独立端")
                {
                    End2.A = p_A4 - p_BHC;
                    End2.B = 0;
                    End2.Wffs = p_A4.ToString() + "-" + p_BHC.ToString();
                }
                else
                {
                    End2 = GetJMaoInfo(p_A3 + p_A4, p_BHC, gCI, p_tagJ, p_WZ);
                    w = w - p_A3;
                }

            }
            A = 0;
            B = 0;
            C = 0;

            // A non-empty p_CrossGL reduces w by GetLen_CrossGL and adds MaoLen once for each of
            // twice the crossing bar count. A crossing length of 1600 from 2 bars changes w by
            // -1600 + 4 * MaoLen.
            if (p_CrossGL != "")
            {
                int topnum, topdia;
                topnum = GetSumNum_CrossGL(p_CrossGL);
                topdia = GetLen_CrossGL(p_CrossGL);
                topnum *= 2;
                SingleJ.Wffs = w.ToString() + "-" + topdia.ToString() + "+" + gCI.MaoWffs +
                    "*" + topnum.ToString();
                w = w - topdia + gCI.MaoLen * topnum;
            }
            else
                SingleJ.Wffs = w.ToString();
            // An end whose Wffs is empty, as with 对接, adds no fragment to the text.
            if (End.Wffs != "")
                SingleJ.Wffs = SingleJ.Wffs + "+" + End.Wffs;
            if (End2.Wffs != "")
                SingleJ.Wffs = SingleJ.Wffs + "+" + End2.Wffs;
            ///优先级是 左边右边 左边上部
            if (End.B > 0 && End2.B > 0)
            {
                // Both legs positive gives shape 262 or 210, with the left leg as B and the right
                // as C. A is w + End.A + End2.A in all four cases; only the code and the legs
                // change.
                A = w + End.A + End2.A;
                B = End.B;
                D = End2.B;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "262|A=" + A + ",B=" + B + ",C=" + D;
                else
                    SingleJ.Code = "210|A=" + A + ",B=" + B + ",C=" + D;
                /// 左边右边转角
            }
            else
            {
                if (End.B > 0)
                {
                    A = w + End.A + End2.A;
                    B = End.B;
                    if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                        SingleJ.Code = "118|A=" + A + ",B=" + B;
                    else
                        SingleJ.Code = "115|A=" + A + ",B=" + B;      
                    /// 左边上部墙筋
                }
                else
                {
                    if (End2.B > 0)
                    {
                        A = w + End.A + End2.A;
                        // Right leg only: it is written under the label B in the code string, with
                        // codes 120 or 117.
                        C = End2.B;
                        if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                            SingleJ.Code = "120|A=" + A + ",B=" + C;
                        else
                            SingleJ.Code = "117|A=" + A + ",B=" + C;
                        /// 右边上部墙筋
                    }
                    else
                    {
                        A = w + End.A + End2.A;
                        if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                            SingleJ.Code = "001|A=" + A;
                        else
                            SingleJ.Code = "000|A=" + A;
                        /// /非上部墙筋
                    }
                }
            }
            return SingleJ;
        }


        /// <summary>
        /// 获取横跨横跨穿过的钢筋的长度
        /// </summary>
        /// <param name="p_CrossGL"></param>
        /// <returns></returns>
        public static int GetLen_CrossGL(string p_CrossGL)
        {
            // Each '/'-part contributes (value before '*' + lenL + lenR) times its count. Either
            // end uses 250 when the bracket text gives nothing, so a part 300 with count 2 and
            // empty bracket text adds (300 + 250 + 250) * 2 = 1600.
            int retVal = 0;
            string[] arr = p_CrossGL.Split('/');
            for (int i = 0; i < arr.Length; i++)
            {
                int m = 1;
                string[] lTag = arr[i].Split('*');
                if (lTag.Length > 1)
                    m = clsPub.ToInt(lTag[1]);
                string mao = clsPub.GetMidstString("[", "]", arr[i]);
                int lenL = 250, lenR = 250;
                // With bracket text present, lenL is ToInt of the whole bracket text. lenR is
                // ToInt of the piece after a '-' when there is one; otherwise it stays 250.
                if (mao != "")
                {
                    lenL = clsPub.ToInt(mao);
                    string[] tag = mao.Split('-');
                    if (tag.Length > 1)
                    {
                        lenR = clsPub.ToInt(tag[1]);
                    }
                }

                int len = clsPub.ToInt(lTag[0]) + lenL + lenR;
                retVal += len * m;               
            }
            return retVal;
        }


        /// <summary>
        /// 获取横跨穿过钢筋的总数
        /// </summary>
        /// <param name="p_CrossGL"></param>
        /// <returns></returns>
        public static int GetSumNum_CrossGL(string p_CrossGL)
        {
            // Total crossing bar count: 1 per part, or the piece after the first '*'. Unlike
            // GetCrossNodeCount, a part with two '*' still reads its count.
            int retVal = 0;
            string[] arr = p_CrossGL.Split('/');
            for (int i = 0; i < arr.Length; i++)
            {
                int m = 1;
                string[] lTag = arr[i].Split('*');
                if (lTag.Length > 1)
                    m = clsPub.ToInt(lTag[1]);
                retVal += m;
            }
            return retVal;
        }
        /// <summary>
        /// 建筑的圈梁纵向钢筋左右两端都没有横跨的信息
        /// </summary>
        /// <param name="p_w"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_WZ"></param>
        /// <returns></returns>
        public static clsJEnd GetJMaoInfo(int p_w, int p_BHC, clsCaleInfo p_CI, clsTagJ p_tagJ, string p_WZ)
        {
            // Decides how a bar end anchors over support width p_w. End.A is p_w - p_BHC, and wei
            // is what MaoLen still needs beyond that. If wei is below the evaluated p_WZ, the leg
            // is p_WZ; otherwise the leg is wei and Wffs is MaoWffs. For p_w = 300, p_BHC = 25 and
            // MaoLen = 500, wei = 225, and a p_WZ of 150 keeps B = 225.
            clsJEnd End = new clsJEnd();
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);
            string wffs = p_WZ;
            int lenVal = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, wffs)));
            int wei = p_CI.MaoLen - (p_w - p_BHC);
            // With MaoLen 400 the same end gives wei = 125 and B = 150. A negative wei, from a
            // support longer than MaoLen, also takes this branch.
            if (wei < lenVal)
            {
                End.A = p_w - p_BHC;
                End.B = lenVal;
                End.Wffs = p_w.ToString() + "-" + p_BHC.ToString() + "+" + wffs;
            }
            else
            {
                End.A = p_w - p_BHC;
                End.B = p_CI.MaoLen - (p_w - p_BHC);
                End.Wffs = p_CI.MaoWffs;
            }
            return End;
        }

        #endregion

        #region 其他的处理

        /// <summary>
        /// 分组合并
        /// </summary>
        /// <param name="p_JPackages"></param>
        /// <returns></returns>
        public static clsJPackages GetGroupGJ(clsJPackages p_JPackages)
        {
            // Merges runs of neighbouring packages whose collections match element by element on
            // Code, Rate, Dia, Num and Wffs. The earlier package absorbs the later one's Num, gets
            // "..." appended, and the later one is removed. The list is changed in place and also
            // returned.
            for (int i = 1; i < p_JPackages.Count; i++)
            {

                if (p_JPackages[i].JCollection.Count == p_JPackages[i - 1].JCollection.Count)
                {
                    clsJCollection jCollec1 = p_JPackages[i - 1].JCollection;
                    clsJCollection jCollec2 = p_JPackages[i].JCollection;
                    // ok starts false, so equal-sized empty collections never merge, and the first
                    // mismatch stops the comparison.
                    bool ok = false;
                    for (int j = 0; j < jCollec1.Count; j++)
                    {
                        if (jCollec1[j].Code == jCollec2[j].Code && jCollec1[j].Rate == jCollec2[j].Rate
                            && jCollec1[j].Dia == jCollec2[j].Dia && jCollec1[j].Num == jCollec2[j].Num
                            && jCollec1[j].Wffs == jCollec2[j].Wffs)
                        {
                            ok = true;
                        }
                        else
                        {
                            ok = false;
                            break;
                        }
                    }
                    if (ok)
                    {
                        // The EndsWith check keeps repeated merges from stacking several "..."
                        // suffixes.
                        if (!p_JPackages[i - 1].Name.EndsWith("..."))
                        {
                            p_JPackages[i - 1].Name = p_JPackages[i - 1].Name + "...";
                        }
                        p_JPackages[i - 1].Num = p_JPackages[i - 1].Num + p_JPackages[i].Num;
                        p_JPackages.ReMove(i);
                        // Stepping i back compares the merged package with the next one, so three
                        // identical neighbours collapse into one with Num summed.
                        i--;
                    }
                }

            }

            return p_JPackages;

        }






        /// <summary>
        /// 获取某条钢筋的单位制信息集合,（Q表示的圈梁的计算规则）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_BHC"></param>
        /// <param name="p_W1"></param>
        /// <param name="p_L"></param>
        /// <param name="p_W2"></param>
        /// <param name="p_QH"></param>
        /// <param name="p_Kind_Left"></param>
        /// <param name="p_Kind_Right"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_WZ_Left"></param>
        /// <param name="p_WZ_Right"></param>
        /// <param name="p_Num"></param>
        /// <returns></returns>
        public static clsSingleJ GetSingleJ_Q_ByDocKind(clsTagJ p_tagJ, int p_BHC, int p_W1, int p_L, int p_W2, int p_QH, string p_Kind_Left, string p_Kind_Right,
            clsCaleInfo p_CI, string p_WZ_Left, string p_WZ_Right, int p_Num)
        {
            // Each end is set by its kind string. Mao anchors through GetJMaoInfo with an empty
            // leg formula, and MaoAndWZ does the same with p_WZ_Left or p_WZ_Right. NormalWZ adds
            // p_W - p_BHC and a leg of p_QH - 2*p_BHC. MinWZ adds p_W - p_BHC and a leg evaluated
            // from the WZ formula. Any other kind leaves that end a new clsJEnd.
            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            clsCaleInfo gCI = p_CI;
            // This constructor also takes p_CI, Rate and Dia are not assigned here, and Num comes
            // from p_Num rather than p_tagJ.
            clsSingleJ SingleJ = new clsSingleJ(p_tagJ, p_CI);
            SingleJ.Name = "";
            SingleJ.Num = p_Num;
            clsJEnd End = new clsJEnd();
            clsJEnd End2 = new clsJEnd();
            if (p_Kind_Left == "Mao")
            {
                End = GetJMaoInfo(p_W1, p_BHC, gCI, p_tagJ, "");
            }
            else if (p_Kind_Left == "MaoAndWZ")
            {
                End = GetJMaoInfo(p_W1, p_BHC, gCI, p_tagJ, p_WZ_Left);
            }
            else if (p_Kind_Left == "NormalWZ")
            {
                End.A = p_W1 - p_BHC;
                // NormalWZ example: p_QH = 240 and p_BHC = 25 give a leg of 190.
                End.B = p_QH - 2 * p_BHC;
                End.Wffs = p_W1.ToString() + "-" + p_BHC.ToString() + "+" + p_QH.ToString()
                    + "-2*" + p_BHC.ToString();
            }
            else if (p_Kind_Left == "MinWZ")
            {
                End.A = p_W1 - p_BHC;
                int lenVal = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_WZ_Left)));
                End.B = lenVal;
                End.Wffs = p_W1.ToString() + "-" + p_BHC.ToString() + "+" + p_WZ_Left;
            }
            if (p_Kind_Right == "Mao")
            {
                End2 = GetJMaoInfo(p_W2, p_BHC, gCI, p_tagJ, "");
            }
            else if (p_Kind_Right == "MaoAndWZ")
            {
                End2 = GetJMaoInfo(p_W2, p_BHC, gCI, p_tagJ, p_WZ_Right);
            }
            else if (p_Kind_Right == "NormalWZ")
            {
                End2.A = p_W2 - p_BHC;
                End2.B = p_QH - 2 * p_BHC;
                End2.Wffs = p_W2.ToString() + "-" + p_BHC.ToString() + "+" + p_QH.ToString()
                    + "-2*" + p_BHC.ToString();
            }
            else if (p_Kind_Right == "MinWZ")
            {
                End2.A = p_W2 - p_BHC;
                int lenVal = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(ID, p_WZ_Right)));
                End2.B = lenVal;
                End2.Wffs = p_W2.ToString() + "-" + p_BHC.ToString() + "+" + p_WZ_Right;
            }
            int A = 0, B = 0, C = 0;
            SingleJ.Wffs = p_L.ToString();
            if (End.Wffs != "")
                SingleJ.Wffs = SingleJ.Wffs + "+" + End.Wffs;
            if (End2.Wffs != "")
                SingleJ.Wffs = SingleJ.Wffs + "+" + End2.Wffs;

            ///优先级是 左边右边 左边上部
            if (End.B > 0 && End2.B > 0)
            {
                // Same four-way choice as GetSingleJ_QL, but A is based on p_L with no crossing
                // adjustment. Two legs give 262/210, left only 118/115, right only 120/117 with
                // the leg labelled B, and none 001/000.
                A = p_L + End.A + End2.A;
                B = End.B;
                C = End2.B;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "262|A=" + A + ",B=" + B + ",C=" + C;
                else
                    SingleJ.Code = "210|A=" + A + ",B=" + B + ",C=" + C;
                /// 左边右边转角
            }
            else if (End.B > 0)
            {
                A = p_L + End.A + End2.A;
                B = End.B;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "118|A=" + A + ",B=" + B;                
                else
                    SingleJ.Code = "115|A=" + A + ",B=" + B;           
                /// 左边上部
            }
            else if (End2.B > 0)
            {
                A = p_L + End.A + End2.A;
                C = End2.B;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "120|A=" + A + ",B=" + C;                
                else
                    SingleJ.Code = "117|A=" + A + ",B=" + C;
                /// 右边上部
            }
            else
            {
                A = p_L + End.A + End2.A;
                if (App.clsFunction.GetJRate(SingleJ.Rate) == 1)
                    SingleJ.Code = "001|A=" + A;
                else
                    SingleJ.Code = "000|A=" + A;
                /// / 非上部
            }
            return SingleJ;
        }


        public static clsCaleInfo GetCaleInfo(clsWork p_work, PE.Parts.clsParts p_parts, clsTagJ p_tagJ, string p_BH,string p_CoeMao,string p_CoeDaJ)
        {
            // Shortcut that passes the work's own WorkInfo.JRate as p_JRate.
            return GetCaleInfo(p_work, p_parts, p_tagJ, p_work.WorkInfo.JRate, p_BH,p_CoeMao ,p_CoeDaJ);
        }

        /// <summary>
        /// 计算连接方式的信息及其长度
        /// </summary>
        /// <param name="p_work">建筑</param>
        /// <param name="p_parts">构件</param>
        /// <param name="p_tagJ">当前钢筋</param>
        /// <param name="p_BH">建筑附件</param>
        /// <param name="p_CoeMao">对ini弯钩中的系数缩放比</param>
        /// <param name="p_CoeDaJ">对钢筋中搭接接头长度缩放比</param>
        /// <returns></returns>
        public static clsCaleInfo GetCaleInfo(clsWork p_work, PE.Parts.clsParts p_parts, clsTagJ p_tagJ, string p_JRate, string p_BH,string p_CoeMao,string p_CoeDaJ)
        {
            // An empty or non-numeric Dia_HJ gives zero here, which turns the check below off.
            int Dia_HJ = clsPub.ToInt(p_parts.GetParaValue("Dia_HJ"));
            // The join kind defaults to 绑扎 when the part has no JoinKind_Default.
            string JoinKind = p_parts.GetParaValue("JoinKind_Default");            //钢筋的默认连接方式
            if (JoinKind == "")
            {
                JoinKind = "绑扎";
            }
            string HJKind = p_parts.GetParaValue("HJKind");
            int Dia_HJ_Next = clsPub.ToInt(p_parts.GetParaValue("Dia_HJ_Next"));     //焊接钢筋的组
            string HJKind_Next = p_parts.GetParaValue("HJKind_Next");
            clsCaleInfo CI = new clsCaleInfo();

            ArrayList ID = new ArrayList();
            clsBasePara basepara = new clsBasePara();
            basepara.Name = "d";
            basepara.Value = p_tagJ.Dia.ToString();
            ID.Add(basepara);

            // The anchor formula is looked up in the part's Mao1, Mao2 or Mao3, chosen by the
            // GetJRate result. It falls back to the work-wide value of the same name, then to
            // Ruler.clsFunction.MaoGuLen with p_CoeMao. A rate outside 1 to 3 goes straight to
            // MaoGuLen.
            int Rate = App.clsFunction.GetJRate(p_tagJ.Rate);
            string wffs = "";
            if (Rate == 1)
            {
                wffs = p_parts.GetParaValue("Mao1");
                if (wffs=="")
                {
                    wffs = p_work.GetWorkParaValue("Mao1");
                }
            }
            else if (Rate == 2)
            {
                wffs = p_parts.GetParaValue("Mao2");
                if (wffs == "")
                {
                    wffs = p_work.GetWorkParaValue("Mao2");
                }
            }
            else if (Rate==3)
            {
                wffs = p_parts.GetParaValue("Mao3");
                if (wffs=="")
                {
                    wffs = p_work.GetWorkParaValue("Mao3");
                }
            }
            if (wffs=="")
                wffs = Ruler.clsFunction.MaoGuLen(p_JRate, p_BH, p_tagJ.Rate, p_tagJ.Dia,
                    p_work.WorkInfo.Standard, p_work.SavePath,p_CoeMao );

            // MaoWffs keeps the formula as looked up, while MaoLen is its value with d bound to
            // the diameter, read by ToInt.
            string wffs1 = clsPub.GetWffsBySwapPara(ID, wffs);
            string tempLen = clsPub.CalExpression(wffs1);

            int Len = clsPub.ToInt(tempLen);
            CI.MaoWffs = wffs;
            CI.MaoLen = Len;

            // The lap formula follows the same three-step lookup with DaJ1 to DaJ3.
            // Ruler.clsFunction.DaJLen receives both p_CoeMao and p_CoeDaJ.
            string wffs_Dai = "";
            if (Rate == 1)
            {
                wffs_Dai = p_parts.GetParaValue("DaJ1");
                if (wffs_Dai == "")
                {
                    wffs_Dai = p_work.GetWorkParaValue("DaJ1");
                }
            }
            else if (Rate == 2)
            {
                wffs_Dai = p_parts.GetParaValue("DaJ2");
                if(wffs_Dai=="")
                {
                    wffs_Dai = p_work.GetWorkParaValue("DaJ2");
                }
            }
            else if (Rate == 3)
            {
                wffs_Dai = p_parts.GetParaValue("DaJ3");
                if (wffs_Dai == "")
                {
                    wffs_Dai = p_work.GetWorkParaValue("DaJ3");
                }
            }
            if(wffs_Dai=="")
                wffs_Dai = Ruler.clsFunction.DaJLen(p_JRate, p_BH, p_tagJ.Rate, p_tagJ.Dia, p_work.WorkInfo.Standard, p_work.SavePath,p_CoeMao,p_CoeDaJ);
            string wffs_Dai1 = clsPub.GetWffsBySwapPara(ID, wffs_Dai);

            string tempLen1 = clsPub.CalExpression(wffs_Dai1);
            // The lap length is converted with clsPub.ROUND, unlike the anchor and welding
            // lengths, which use ToInt.
            int Len1 = clsPub.ROUND(tempLen1);
            CI.DaJWffs = wffs_Dai;
            CI.DaJLen = Len1;

            // HJWffs and HJLen start from HJKind's welding formula. The join fields then come from
            // the lap when the default kind is 绑扎. Otherwise they come from the default kind's own
            // welding formula, which also overwrites HJWffs and HJLen.
            clsWeldingKind cWK = new clsWeldingKind();
            string wffs_hj = cWK.GetWeldingLen(HJKind);
            string wffs_hj1 = clsPub.GetWffsBySwapPara(ID, wffs_hj);
            string tempLen2 = clsPub.CalExpression(wffs_hj1);
            int Len2 = clsPub.ToInt(tempLen2);
            CI.HJWffs = wffs_hj;
            CI.HJLen = Len2;

            if (JoinKind == "绑扎")
            {
                CI.JoinKind = "绑扎";
                CI.JoinWffs = wffs_Dai;
                CI.JoinLen = Len1;
            }
            else
            {
                //根据直径和连接方式确定计算接头的计算长度
                clsWeldingKind cWK2 = new clsWeldingKind();
                string wffs_hj_2 = cWK2.GetWeldingLen(JoinKind);
                string wffs_hj1_2 = clsPub.GetWffsBySwapPara(ID, wffs_hj_2);
                string tempLen2_2 = clsPub.CalExpression(wffs_hj1_2);
                int Len2_2 = clsPub.ToInt(tempLen2_2);
                CI.HJWffs = wffs_hj_2;
                CI.HJLen = Len2_2;

                CI.JoinKind = JoinKind;
                CI.JoinWffs = wffs_hj_2;
                CI.JoinLen = Len2_2;

            }

            // Diameter thresholds override the join kind chosen above: bars thicker than Dia_HJ
            // use HJKind when Dia_HJ is positive, and bars thicker than a positive Dia_HJ_Next
            // then use HJKind_Next, so the later check wins.
            if (Dia_HJ > 0 && p_tagJ.Dia > Dia_HJ)    //默认情况 钢筋的连接方式(制定部分的直径可以采用焊接)
            {
                CI.JoinKind = HJKind;
                CI.JoinWffs = wffs_hj;
                CI.JoinLen = Len2;
            }


            // The second threshold evaluates HJKind_Next's welding formula and writes both the
            // join fields and HJWffs/HJLen. With Dia_HJ = 20 and Dia_HJ_Next = 25, a 22 bar joins
            // by HJKind, a 28 bar by HJKind_Next, and an 18 bar keeps the default kind.
            if (Dia_HJ_Next>0  && p_tagJ.Dia>Dia_HJ_Next)
            {

                clsWeldingKind cWK_next = new clsWeldingKind();
                string wffs_hj_next = cWK_next.GetWeldingLen(HJKind_Next);
                string wffs_hj1_next = clsPub.GetWffsBySwapPara(ID, wffs_hj_next);
                string tempLen2_next = clsPub.CalExpression(wffs_hj1_next);
                int Len2_next = clsPub.ToInt(tempLen2_next);
                CI.HJWffs = wffs_hj_next;
                CI.HJLen = Len2_next;

                CI.JoinKind = HJKind_Next;
                CI.JoinWffs = wffs_hj_next;
                CI.JoinLen = Len2_next;
            }
            return CI;
        }




        /// <summary>
        /// 获取字符串 有减保护层信息
        /// </summary>
        /// <param name="p_L">总长</param>
        /// <param name="p_A1">搭接左间距值</param>
        /// <param name="p_A2">搭接右间距值</param>
        /// <returns></returns>
        public static string GetLf_String(int p_L, int p_A1, int p_A2)
        {
            // Returns unevaluated text rather than a number, with a fixed 100 at the end: 3000,
            // 200 and 150 give "3000-200-150-100".
            string retVal;
            retVal = p_L.ToString() + "-" + p_A1.ToString() + "-" + p_A2.ToString()
                + "-100";

            return retVal;
        }
        #endregion


    }
}
