/*
 * Builds the rebar lists and the quantity formula strings for a beam described by the inherited L,
 * B and H, the widths B1 to B4, the haunch size C1*C2 and a set of rebar description strings. The
 * public stirrup methods parse J_GuJin into tags and work out count expressions for the haunch,
 * densified and ordinary zones. Each zone then goes to the private helper or the integer overload
 * of GetJCollection_GuJ_DL, which turns one count into tie bars, outer stirrups and inner stirrups
 * with shape codes. When a pattern is used, SetPlyStr must run after L is known, and
 * GetJCollection_GuJ then defers to the pattern variant. The GetWffs_ methods read the same fields
 * to produce concrete and formwork expressions as text.
 */
using System;
using System.Collections;
using PE.Format;
using PE.Para;
using PE.GJ;
using PE.Ico;

namespace PE.Model_J
{
    /// <summary>
    /// 表示创建钢筋所需的连梁类。
    /// </summary>
    public class clsCakeL:clsL_Base
    {
        /// <summary>
        /// 梁编号（例如：60页5-2#）。
        /// </summary>
        public string Code="";
        /// <summary>
        /// B1 with B2, and B3 with B4, are summed as the left and right support zones by the node,
        /// in-support stirrup and in-support tie-bar methods. B2 and B3 alone are taken off L to
        /// get L0, and B1 or B4 is added when a side is measured '至外边'.
        /// </summary>
        public int B1=0; //左墙宽度
        public int B2=0; //左梁长度
        public int B3=0; //右梁长度
        public int B4=0; //右墙宽度
        /// <summary>
        /// C1 and C2 must both be positive to send GetJCollection_GuJ down the haunch path, while
        /// the _DL methods test only C1. Haunch stirrups use the height H+C2/2, and C2 is halved as
        /// an integer, so C2=151 adds 75.
        /// </summary>
        public int C1=0; //加腋宽度
        public int C2=0; //加腋高度
        /// <summary>
        /// Parsed by clsIco, whose Name selects the section-type branches in the stirrup,
        /// extra-bar, concrete and formwork methods. An empty string skips those branches in
        /// GetJCollect_OtherJM, GetWffs_V and GetWffs_M.
        /// </summary>
        public string JMKind_Str=""; //截面类型字符串
        public int Elavation=0;
        public string J_A="";
        public string J_B="";
        public string J_C="";
        /// <summary>
        /// J_D is read by GetNum_DownJ, GetDia_DownJ, the top-bar counterparts and GetLen_JM_Ply.
        /// When the text contains a comma, the bar counters parse only the part before the first
        /// comma.
        /// </summary>
        public string J_D="";
        public string J_Yao=""; //腰筋描述
        public string J_LaJie=""; //拉筋描述
        public string J_GuJin=""; //箍筋描述
        public string J_GuJin_F=""; //加密区附加箍筋描述
        public string J_JiaLi=""; //加力钢筋描述
        public string J_DiaoJin=""; //吊筋描述
        public string J_JiaYe=""; //下料加腋描述
        public string J_UpGuanTong=""; //支座上部贯通筋描述
        /// <summary>
        /// When this is not empty, GetLen_JM returns its evaluated value as the densified length
        /// and skips the seismic-grade and '框支梁' rules. GetJCollection_GuJ_DL also reads it first
        /// in the single-tag case.
        /// </summary>
        public string Len_GuJ=""; //箍筋长度
        /// <summary>
        /// A positive value is returned as it is by GetNum_DownJ, instead of counting the bars
        /// parsed from J_D.
        /// </summary>
        public int Num_DownJ=0; //支座下部纵筋根数
        public int DefineRow=0;//自定义行号
        public string Para_WorkNumCaleKind="";//工程量计算方式默认值
        public string T_Concrete="";//混凝土字符串
        public string T_Template="";//模板字符串
        /// <summary>
        /// An expression in which the names L0 and L are substituted before evaluation; L0 receives
        /// L0+L_Extend rather than plain L0. It is only used together with a positive Space_MoreJM.
        /// </summary>
        public string Len_MoreJM=""; //其它区域加密表达式
        public int Space_MoreJM=0; //其它区域加密间距
        /// <summary>
        /// Slash-separated length expressions. GetCrossLen_L_V sums only the parts that do not
        /// start with '-', while GetCrossLen_L_M sums every part after dropping a leading '-'. With
        /// '300/-200', the concrete deduction evaluates '300' only, and the formwork deduction
        /// evaluates both '300' and '200'.
        /// </summary>
        public string CrossL=""; //锐角长度
        public int DocKind_Left=0; //计算板宽度方式（左支座）
        public int DocKind_Right=0; //计算板宽度方式（右支座）
        /// <summary>
        /// Added to L0 only for the stirrup spans of GetJCollection_GuJ and its pattern variant;
        /// the _DL methods and the quantity formulas use L0 alone.
        /// </summary>
        public int L_Extend=0; //长度延长值
        /// <summary>
        /// Count_DaJie, Len_DaJie and MinSpace_GuJ act together. The split applies when the first
        /// two are positive, MinSpace_GuJ is below the FJMSpace of J_GuJin, and Kind is not '非框架梁'.
        /// Count_DaJie*Len_DaJie is then taken out of the span text and counted separately at
        /// MinSpace_GuJ.
        /// </summary>
        public int Count_DaJie=0; //大洞口面数
        public int Len_DaJie=0; //大洞口竖向高度
        public int MinSpace_GuJ=100; //洞口区箍筋最小间距
        /// <summary>
        /// A non-empty value reroutes GetJCollection_GuJ to GetJCollection_GuJ_Ply. Set it through
        /// SetPlyStr so that L_Left_Ply, L_Right_Ply and L are updated along with it.
        /// </summary>
        public string Ply_Str=""; //图案字符串

        /// <summary>
        /// 设置连梁加腋尺寸字符串（宽*高）。
        /// </summary>
        public string Y 
        {
            set 
            {
                string s=value;
                // Write-only: text such as '300*150' sets C1=300 and C2=150. Text without '*'
                // leaves both unchanged, and any parts after the second are ignored.
                string[] s0=s.Split('*');
                if(s0.Length>1)
                {
                    C1=Project.clsPub.ToInt(s0[0]);
                    C2=Project.clsPub.ToInt(s0[1]);
                }
            
            }
        }

        /// <summary>
        /// Recomputed on every read from L, B2 and B3, so it follows any change to L, including the
        /// one SetPlyStr makes. L=6000 with B2=B3=200 gives 5600.
        /// </summary>
        public int L0 //获得净长度
        {
            get {return L-B2-B3;} 
        }
        /// <summary>
        /// Filled by SetPlyStr and read by GetJCollection_GuJ_Ply, which splits the ordinary
        /// stirrup zone into a left part and a right part.
        /// </summary>
        public int L_Left_Ply=0; //左支座的宽度 跨度大的一边（图案专用）
        public int L_Right_Ply=0; //右支座的宽度 跨度小的一边（图案专用）
        /// <summary>
        /// The rule name handed to GetNumWffs and GetJNum. Callers build variants by appending '+1'
        /// or '-1', giving strings such as '进位+1'.
        /// </summary>
        public string NumCalcKind="进位"; //计算输出时的各钢筋根数的计算方式
        public int Is_WM=0; //指明计算是否忽略模板（0-不忽略，1-忽略）

        public string ChangeJMKind_Str;
        /// <summary>
        /// 是否计算（缺省为是）
        /// </summary>
        public int Cale_JS=0;

        #region 其他梁
        public string DE_Concrete = "";//其他梁混凝土
        public string DE_Template = "";//其他梁模板
        #endregion
	
        #region 构造函数
        /// <summary>
        /// Both constructors leave every field of this class at its declared default. The second
        /// passes the standard and the save path to the base, and Clone and GetJCollection_DiaoJin
        /// later read them back as m_Standard and m_SavePath.
        /// </summary>
        public clsCakeL():base()
        {
        }
        public clsCakeL(string p_Standard,string p_SavePath):base(p_Standard,p_SavePath)
        {
        }
        #endregion

        #region 工程量相关函数
        /// <summary>
        /// 设置图案（会自动计算宽度）。
        /// </summary>
        /// <param name="p_PlyStr">图案字符串</param>
        public void SetPlyStr(string p_PlyStr)
        {
            Ply_Str=p_PlyStr;
            // For an empty pattern or a non-positive L, nothing beyond storing the string happens,
            // so L must already hold the span before this call.
            if(!(p_PlyStr==""||L<=0))
            {
                // The order matters here. For '折梁1' the left width is derived from the right
                // width, and both widths read L0 while L still holds the original span.
                L_Left_Ply=GetL_Left_WithPly();
                L_Right_Ply=GetL_Right_WithPly();
                // L is replaced by the two slanted lengths plus B2 and B3, so afterwards L0 equals
                // L_Left_Ply+L_Right_Ply, and a second call would start from this new L. Example
                // for '折梁2' with L=6000, B2=B3=200, parameter H=300 and parameter L1=600: left is
                // 500, right is ROUND(sqrt(300²+5200²))=5209, and the new L is 6109.
                L=L_Left_Ply+L_Right_Ply+B2+B3;
            }
        }
        /// <summary>
        /// 获得箍筋钢筋集合
        /// </summary>
        /// <param name="p_H">梁高</param>
        /// <param name="p_numWffs">根数表达式</param>
        /// <param name="p_ramus">肢数</param>
        /// <param name="p_tagJ">箍筋单标对象</param>
        /// <param name="p_In">是否保留内箍筋（1：保留，0：不保留）</param>
        /// <returns></returns>
        private GJ.clsJCollection GetJCollection_GuJ(int p_H,string p_numWffs,int p_ramus,GJ.clsTagJ p_tagJ,string p_sm,int p_In)
        {
            // Turns one zone's count expression into rebar entries. The count text is evaluated
            // once into num, and each entry keeps both the number and the text, in NumWffs. The
            // section-type name from JMKind_Str picks the outer shape. Every branch first peels
            // off one tie bar when the leg count is odd, then adds the outer stirrup and, where
            // the branch allows it, inner stirrups.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            int b=0;
            int l1=0;
            int l2=0;
            int l3=0;
            int l4=0;
            int ramus=p_ramus;
            // p_numWffs may contain functions, so it goes through CalExpressionWithFun; the same
            // text is stored unevaluated in NumWffs.
            int num=Project.clsPub.ToInt(Project.clsPub.CalExpressionWithFun(p_numWffs));
            GJ.clsSingleJ singleJ;
            PE.Ico.clsIco ico=new PE.Ico.clsIco(this.JMKind_Str);
            //根据截面类型计算箍筋长度
            if(ico.Name=="KL截面类型5")
            {//定制矩形梁
                int b1=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                int h1=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                // An odd leg count means one leg is a single tie bar. The tie bar is emitted with
                // the same count and removed from ramus, so 5 legs become one tie bar plus 4 legs
                // of closed stirrups.
                if(ramus%2==1) //拉筋
                {
                    ramus--;
                    b=p_H-2*this.BHC;
                    singleJ=Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(p_H,this.BHC,p_tagJ);
                    singleJ.Num=num;
                    singleJ.NumWffs=p_numWffs;
                    singleJ.Name="拉筋 "+p_sm;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
                // For 'KL截面类型5', the outer shape code gets four values. b comes from the H2
                // parameter, and the three lengths come from B+B2, p_H and B, each passed through
                // GetLen_rectangleGuJ.
                b=h1-2*this.BHC;
                l1=Project.clsPub.GetLen_rectangleGuJ(this.B+b1,this.BHC,p_tagJ);
                l2=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                l3=Project.clsPub.GetLen_rectangleGuJ(this.B,this.BHC,p_tagJ);
                singleJ=new GJ.clsSingleJ(p_tagJ); //外箍
                if(p_sm!="")singleJ.Name="外箍筋("+p_sm+")";
                else singleJ.Name="外箍筋";
                singleJ.Rate=p_tagJ.Rate;
                singleJ.Dia=p_tagJ.Dia;
                singleJ.Num=num;
                singleJ.NumWffs=p_numWffs;
                singleJ.Code=Project.clsPub.GetJCode("423",b,l1,l2,l3);
                singleJ.Class=this.Para_JClass+"G";
                retJC.Add(singleJ);
                // Inner stirrups appear only from 4 remaining legs up. Each inner stirrup adds two
                // legs beyond the outer pair, so (ramus-2)/2 gives 1 for 4 legs and 2 for 6, and
                // both the count and its text are multiplied by that number.
                if(ramus>3) //内箍筋
                {
                    int ramusNum=Convert.ToInt32((ramus-2)/2);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    if(p_sm!="") singleJ.Name="内箍筋("+p_sm+")";
                    else singleJ.Name="内箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Num=num*ramusNum;
                    singleJ.NumWffs="("+p_numWffs+")*"+ramusNum.ToString();
                    // The inner width depends on the bottom bars: their count and largest diameter
                    // come from J_D, or the count comes from Num_DownJ when it is set.
                    b=Project.clsPub.GetB_GuJ_Inset(this.B,this.BHC,ramus,this.GetNum_DownJ(),this.GetDia_DownJ(),p_tagJ.Dia);
                    l1=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
            }
            else if(ico.Name=="KL截面类型(梯形1)")
            {//定制梯形梁1
                // 'KL截面类型(梯形1)' reads the B_Up parameter; the tie bar follows the same odd-leg
                // rule as above.
                int b_up=Project.clsPub.ToInt(ico.GetParaValue("B_Up"));
                if(ramus%2==1) //拉筋
                {
                    ramus--;
                    b=p_H-2*BHC;
                    singleJ=Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(p_H,BHC,p_tagJ);
                    singleJ.Num=num;
                    singleJ.NumWffs=p_numWffs;
                    singleJ.Name="拉筋 "+p_sm;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
                l1=Project.clsPub.GetLen_rectangleGuJ(p_H,BHC,p_tagJ);
                l2=Project.clsPub.GetLen_rectangleGuJ(b_up,BHC,p_tagJ);
                l3=Project.clsPub.GetLen_rectangleGuJ(B,BHC,p_tagJ);
                // l4 is the slanted side: the hypotenuse of l1 and of the difference between the
                // two width lengths. For example, l1=400 and l3-l2=300 give 500.
                l4=Project.clsPub.ROUND(Math.Sqrt(l1*l1+(l3-l2)*(l3-l2)));
                singleJ=new GJ.clsSingleJ(p_tagJ);
                singleJ.Name="箍筋";
                singleJ.Rate=p_tagJ.Rate;
                singleJ.Dia=p_tagJ.Dia;
                singleJ.Num=num;
                singleJ.NumWffs=p_numWffs;
                singleJ.Code=Project.clsPub.GetJCode("460",l2,l1,l3,l4);
                singleJ.Class=this.Para_JClass+"G";
                retJC.Add(singleJ);

                if(ramus>3) //内箍筋
                {
                    int ramusNum=Convert.ToInt32((ramus-2)/2);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    singleJ.Name="箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Num=num*ramusNum;
                    singleJ.NumWffs="("+p_numWffs+")*"+ramusNum.ToString();
                    // Inner stirrups of this section type are sized from B_Up rather than from B.
                    b=Project.clsPub.GetB_GuJ_Inset(b_up,BHC,ramus,this.GetNum_DownJ(),this.GetDia_DownJ(),p_tagJ.Dia);
                    l1=Project.clsPub.GetLen_rectangleGuJ(p_H,BHC,p_tagJ);
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
            }
            else if(ico.Name=="KL截面类型(梯形2)")
            {//定制梯形梁2
                int h_right=Project.clsPub.ToInt(ico.GetParaValue("H_Right"));
                // Both operands are int, so the average height is truncated before ROUND: 600 and
                // 401 give 500. This mean height h2 is used for the tie bar and the inner
                // stirrups, while the outer stirrup uses both end heights.
                int h2=Project.clsPub.ROUND((p_H+h_right)/2);
                if(ramus%2==1) //拉筋
                {
                    ramus--;
                    b=h2-2*this.BHC;
                    singleJ=Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(h2,this.BHC,p_tagJ);
                    singleJ.Num=num;
                    singleJ.NumWffs=p_numWffs;
                    singleJ.Name="拉筋 "+p_sm;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
                l1=Project.clsPub.GetLen_rectangleGuJ(p_H,BHC,p_tagJ);
                l2=Project.clsPub.GetLen_rectangleGuJ(h_right,BHC,p_tagJ);
                l3=Project.clsPub.GetLen_rectangleGuJ(B,BHC,p_tagJ);
                // The slanted side is taken from the width length and the difference between the
                // two height lengths, mirroring the first trapezoid type with height and width
                // swapped.
                l4=Project.clsPub.ROUND(Math.Sqrt(l3*l3+(l1-l2)*(l1-l2)));
                singleJ=new GJ.clsSingleJ(p_tagJ);
                singleJ.Name="箍筋";
                singleJ.Rate=p_tagJ.Rate;
                singleJ.Dia=p_tagJ.Dia;
                singleJ.Num=num;
                singleJ.NumWffs=p_numWffs;
                singleJ.Code=Project.clsPub.GetJCode("460",l2,l3,l1,l4);
                singleJ.Class=this.Para_JClass+"G";
                retJC.Add(singleJ);

                if(ramus>3) //内箍筋
                {
                    int ramusNum=Convert.ToInt32((ramus-2)/2);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    singleJ.Name="箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Num=num*ramusNum;
                    singleJ.NumWffs="("+p_numWffs+")*"+ramusNum.ToString();
                    b=Project.clsPub.GetB_GuJ_Inset(this.B,this.BHC,ramus,this.GetNum_DownJ(),this.GetDia_DownJ(),p_tagJ.Dia);
                    l1=Project.clsPub.GetLen_rectangleGuJ(h2,BHC,p_tagJ);
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
            }
            else
            {//常规矩形钢筋
                // Ordinary rectangular section. This is the only branch that honours p_In.
                if(ramus%2==1) //拉筋
                {
                    ramus--;
                    singleJ=Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(p_H,this.BHC,p_tagJ);
                    if(p_sm!="")singleJ.Name="拉筋("+p_sm+")";
                    else singleJ.Name="拉筋";
                    singleJ.Num=num;
                    singleJ.NumWffs=p_numWffs;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
                // With p_In==1, one outer stirrup spans the full width and the inner stirrups are
                // sized by GetB_GuJ_Inset. With any other value, all legs are drawn as equal
                // stirrups whose width comes from GetB_GuJ.
                if(p_In==1) //需要内箍筋
                {
                    b=Project.clsPub.GetLen_rectangleGuJ(this.B,this.BHC,p_tagJ); //外箍
                    l1=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    if(p_sm!="")singleJ.Name="箍筋("+p_sm+")";
                    else singleJ.Name="箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Num=num;
                    singleJ.NumWffs=p_numWffs;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);

                    int ramusNum=Convert.ToInt32((ramus-2)/2);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    if(p_sm!="")singleJ.Name="内箍筋("+p_sm+")";
                    else singleJ.Name="内箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Num=num*ramusNum;
                    singleJ.NumWffs="("+p_numWffs+")*"+ramusNum.ToString();
                    b=Project.clsPub.GetB_GuJ_Inset(this.B,this.BHC,ramus,this.GetNum_DownJ(),this.GetDia_DownJ(),p_tagJ.Dia);
                    l1=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);
                }
                else
                { //不需要内箍筋
                    // Without inner stirrups, ramus/2 identical stirrups share the legs. 4 legs
                    // give 2 stirrups per position and NumWffs becomes '(expr)*2', while 2 legs
                    // keep the plain expression.
                    b=Project.clsPub.GetB_GuJ(this.B,this.BHC,ramus,this.GetNum_DownJ(),this.GetDia_DownJ(),p_tagJ.Dia);
                    l1=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                    int ramusNum=Convert.ToInt32(ramus/2);
                    singleJ=new GJ.clsSingleJ(p_tagJ);
                    if(p_sm!="")singleJ.Name="箍筋("+p_sm+")";
                    else singleJ.Name="箍筋";
                    singleJ.Rate=p_tagJ.Rate;
                    singleJ.Dia=p_tagJ.Dia;
                    singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                    singleJ.Num=num*ramusNum;
                    if(ramusNum>1)singleJ.NumWffs="("+p_numWffs+")*"+ramusNum.ToString();
                    else singleJ.NumWffs=p_numWffs;
                    singleJ.Class=this.Para_JClass+"G";
                    retJC.Add(singleJ);                            
                }
            }
            // Entries are added in the order tie bar, outer, inner. The public callers add several
            // of these collections into one result.
            return retJC;
        }
        /// <summary>
        /// 获得箍筋钢筋集合（有图案时按图案计算）。
        /// </summary>
        /// <param name="p_NumCaleKind_JM">箍筋根数计算方式（进位或四舍五入）</param>
        /// <param name="p_NumCaleKind_FJM">非加密区箍筋根数计算方式（除法计算或按单根10分格式计算）</param>
        /// <param name="p_In">是否保留内箍筋</param>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_GuJ(string p_NumCaleKind_JM,string p_NumCaleKind_FJM,int p_In)
        {
            // Builds all stirrups of the span from J_GuJin as count expressions per zone, then
            // adds the extra stirrups of J_GuJin_F. A pattern in Ply_Str hands the whole job,
            // including p_In, to GetJCollection_GuJ_Ply, which takes neither of the two count-rule
            // arguments.
            if(Ply_Str!="") return GetJCollection_GuJ_Ply(p_In);
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ();
            PE.Format.clsTag guJ=new PE.Format.clsTag(J_GuJin); //箍筋格式串
            // m is the densified length at each end and l is the stirrup span, L0+L_Extend; the
            // branches below compare m*2 with l.
            int m=GetLen_JM();
            int l=this.L0+this.L_Extend;
            string wffs="";
            string spaceWffs="";
            int spaceForJM=0; //用于求总间隔数
            int numJM=0; //双侧加密区的总间距
            int space=0;
            int ramus=0;
            int H0=0;

            // The haunch path needs both C1 and C2 positive. It uses NumCalcKind for every count,
            // not the two rule arguments.
            if(this.C1>0&&this.C2>0) //加腋
            {
                space=guJ.TagJ.JMSpace;
                // Zero spacings fall back to 100 for densified zones on this path and to 200 for
                // ordinary zones. The no-haunch whole-span case below falls back to 200 instead.
                if(space==0)space=100;
                spaceWffs=this.C1.ToString()+"-50";
                // Haunch stirrups start 50 in from the support and cover C1-50 at each end, hence
                // the '*2'. With C1=600 and spacing 100, if GetJNum returns 6 intervals, numJM is
                // 650: the length already used at one end.
                wffs="("+Project.clsPub.GetNumWffs(NumCalcKind,spaceWffs,space)+")*2";
                spaceForJM=Project.clsPub.GetJNum(NumCalcKind,this.C1-50,space);
                numJM=spaceForJM*space+50;
                ramus=guJ.TagJ.JMRamus;
                // The larger of the two leg counts is used for every zone on this path.
                if(ramus<guJ.TagJ.FJMRamus)ramus=guJ.TagJ.FJMRamus;
                // Haunch stirrups are sized for the mean height H+C2/2, with C2 halved as an
                // integer.
                H0=H+this.C2/2;
                retJC.Add(this.GetJCollection_GuJ(H0,wffs,ramus,guJ.TagJ,"加腋区",p_In)); //加腋区
                // When two densified lengths exceed the span, everything left between the haunches
                // is counted at the densified spacing over l-numJM*2, with one stirrup added by
                // the '+1' rule.
                if(m*2>l) //全部加密
                {
                    spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                    wffs=Project.clsPub.GetNumWffs(NumCalcKind+"+1",spaceWffs,space);
                    retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"",p_In)); //非加腋区
                }
                else
                {
                    spaceWffs=m.ToString()+"-"+numJM.ToString();
                    wffs="("+Project.clsPub.GetNumWffs(NumCalcKind,spaceWffs,space)+")*2";
                    // numJM grows by the whole intervals that fit in m-numJM, so the ordinary zone
                    // starts where the last densified stirrup sits. For example, numJM 650, m
                    // 1000, spacing 100 and 3 intervals give 950, and the ordinary part becomes
                    // l-950*2 at FJMSpace.
                    spaceForJM=Project.clsPub.GetJNum(NumCalcKind,m-numJM,space);
                    numJM=numJM+spaceForJM*space;
                    spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                    space=guJ.TagJ.FJMSpace;
                    if(space==0)space=200;
                    // The densified and ordinary counts are joined into one expression, so both
                    // zones share one entry set with the same legs.
                    wffs=wffs+"+"+Project.clsPub.GetNumWffs(NumCalcKind+"+1",spaceWffs,space);
                    retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"",p_In)); //非加腋区
                }
            }
            else //无加腋
            {
                ramus=guJ.TagJ.JMRamus;
                if(ramus<guJ.TagJ.FJMRamus){ramus=guJ.TagJ.FJMRamus;}
                // No haunch. Equal spacings, or two densified lengths that reach l, make the whole
                // span one zone over l-100 at JMSpace.
                if(guJ.TagJ.FJMSpace==guJ.TagJ.JMSpace||m*2>=l) //全部算加密
                {
                    space=guJ.TagJ.JMSpace;
                    if(space==0)space=200;
                    spaceWffs=l.ToString()+"-100";
                    wffs=Project.clsPub.GetNumWffs(NumCalcKind+"+1",spaceWffs,space);
                    // Large-opening case: with Count_DaJie=2 and Len_DaJie=400, 800 is cut from
                    // the span text and counted separately at MinSpace_GuJ, using NumCalcKind.
                    if(this.Count_DaJie>0&&this.Len_DaJie>0&&this.MinSpace_GuJ<guJ.TagJ.FJMSpace&&this.Kind!="非框架梁")
                    {
                        int num_surplus=Count_DaJie*Len_DaJie;
                        spaceWffs=spaceWffs+"-"+num_surplus.ToString();
                        wffs=Project.clsPub.GetNumWffs(NumCalcKind+"+1",spaceWffs,space)+
                            "+"+Project.clsPub.GetNumWffs(NumCalcKind,num_surplus.ToString(),this.MinSpace_GuJ);
                    }
                    retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"",p_In)); 
                }
                else //算非加密
                {
                    // ramus equals FJMRamus when FJMRamus is not below JMRamus. In that case the
                    // densified, extra and ordinary zones share one entry set; otherwise, further
                    // down, they are emitted separately so each zone keeps its own legs.
                    if(ramus==guJ.TagJ.FJMRamus)
                    {
                        space=guJ.TagJ.JMSpace;
                        if(space==0)space=100;
                        spaceWffs=m.ToString()+"-50";
                        wffs=Project.clsPub.GetNumWffs(p_NumCaleKind_JM,spaceWffs,space);
                        wffs="("+wffs+")*2";
                        // Uses the same 50 offset and the same numJM tracking as the haunch path,
                        // but counts with p_NumCaleKind_JM.
                        spaceForJM=Project.clsPub.GetJNum(p_NumCaleKind_JM,m-50,space);
                        numJM=spaceForJM*space+50;
                        if(Len_MoreJM!=""&&Space_MoreJM>0)
                        {
                            // l, which includes L_Extend, is substituted for L0 and the current L
                            // for L in Len_MoreJM; the result is then evaluated and rounded.
                            ArrayList al=new ArrayList();
                            PE.Para.clsBasePara tmpP=new PE.Para.clsBasePara();
                            tmpP.Name="L0";
                            tmpP.Value=l.ToString();
                            al.Add(tmpP);
                            tmpP=new PE.Para.clsBasePara();
                            tmpP.Name="L";
                            tmpP.Value=L.ToString();
                            al.Add(tmpP);
                            int m_more=Project.clsPub.ROUND(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(al,Len_MoreJM))); //其它区域加密长度
                            // The extra zone is taken only if it reaches past numJM by at least
                            // one Space_MoreJM. For example, numJM 850, m_more 1500 and
                            // Space_MoreJM 150 qualify, and numJM then grows by the whole
                            // intervals of 150 that fit in 650.
                            if(m_more>numJM&&m_more-numJM>=Space_MoreJM)
                            {
                                int m_Difference=m_more-numJM; //加密区与非加密区的长度差
                                wffs=wffs+"+("+Project.clsPub.GetNumWffs(p_NumCaleKind_JM,m_more.ToString()+"-"+numJM.ToString(),this.Space_MoreJM)+")*2";
                                spaceForJM=Project.clsPub.GetJNum(p_NumCaleKind_JM,m_Difference,Space_MoreJM); //按加密区间距求总箍筋个数
                                numJM=numJM+spaceForJM*Space_MoreJM;
                                spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                                space=guJ.TagJ.FJMSpace;
                                if(space==0)space=200;
                                wffs=wffs+"+"+Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs,space);
                            }
                            else
                            {
                                // When m_more is too short, the extra zone is dropped and the
                                // ordinary zone follows directly, with the large-opening split
                                // applied as above.
                                spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                                space=guJ.TagJ.FJMSpace;
                                if(space==0)space=200;
                                string wffs_tmp=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs,space);
                                if(this.Count_DaJie>0&&this.Len_DaJie>0&&this.MinSpace_GuJ<guJ.TagJ.FJMSpace&&this.Kind!="非框架梁")
                                {
                                    int num_surplus=Count_DaJie*Len_DaJie;
                                    wffs_tmp=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs+"-"+num_surplus.ToString(),space)+
                                        "+"+Project.clsPub.GetNumWffs(NumCalcKind,num_surplus.ToString(),this.MinSpace_GuJ);
                                }
                                wffs=wffs+"+"+wffs_tmp;
                            }
                        }
                        else
                        {
                            spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                            space=guJ.TagJ.FJMSpace;
                            if(space==0)space=200;
                            string wffs_tmp=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs,space);
                            if(this.Count_DaJie>0&&this.Len_DaJie>0&&this.MinSpace_GuJ<guJ.TagJ.FJMSpace&&this.Kind!="非框架梁")
                            {
                                int num_surplus=Count_DaJie*Len_DaJie;
                                wffs_tmp=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs+"-"+num_surplus.ToString(),space)+
                                    "+"+Project.clsPub.GetNumWffs(NumCalcKind,num_surplus.ToString(),this.MinSpace_GuJ);
                            }
                            wffs=wffs+"+"+wffs_tmp;
                        }
                        // A single call covers all zones of this case, so the entries carry no
                        // zone label.
                        retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"",p_In)); //加密区

                    }
                    else
                    {
                        // The leg counts differ, so ramus holds JMRamus for the densified zones,
                        // and the ordinary zone switches to FJMRamus further down.
                        space=guJ.TagJ.JMSpace;
                        if(space==0)space=100;
                        spaceWffs=m.ToString()+"-50";
                        wffs=Project.clsPub.GetNumWffs(p_NumCaleKind_JM,spaceWffs,space);
                        wffs="("+wffs+")*2";
                        spaceForJM=Project.clsPub.GetJNum(p_NumCaleKind_JM,m-50,space);
                        numJM=spaceForJM*space+50;

                        // spaceWffs is prepared here so the ordinary zone below can reuse it; it
                        // is replaced only if the extra zone is taken.
                        spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                        if(Len_MoreJM!=""&&Space_MoreJM>0)
                        {
                            ArrayList al=new ArrayList();
                            PE.Para.clsBasePara tmpP=new PE.Para.clsBasePara();
                            tmpP.Name="L0";
                            tmpP.Value=l.ToString();
                            al.Add(tmpP);
                            tmpP=new PE.Para.clsBasePara();
                            tmpP.Name="L";
                            tmpP.Value=L.ToString();
                            al.Add(tmpP);
                            int m_more=Project.clsPub.ROUND(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(al,Len_MoreJM))); //其它区域加密长度
                            if(m_more>numJM&&m_more-numJM>=Space_MoreJM)
                            {
                                wffs=wffs+"+("+Project.clsPub.GetNumWffs(p_NumCaleKind_JM,m_more.ToString()+"-"+numJM.ToString(),this.Space_MoreJM)+")*2";
                                spaceForJM=Project.clsPub.GetJNum(p_NumCaleKind_JM,m_more-numJM,Space_MoreJM); //按加密区间距求总箍筋个数
                                numJM=numJM+spaceForJM*Space_MoreJM;
                                spaceWffs=l.ToString()+"-"+numJM.ToString()+"*2";
                            }
                        }
                        // Densified entries are added before the ordinary ones, and spaceWffs must
                        // stay unchanged between the two calls.
                        retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"加密区",p_In)); //加密区

                        space=guJ.TagJ.FJMSpace;
                        if(space==0)space=200;
                        wffs=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs,space); //非加密区箍筋格式串
                        // The large-opening split applies to the ordinary zone whether or not the
                        // extra zone was used.
                        if(this.Count_DaJie>0&&this.Len_DaJie>0&&this.MinSpace_GuJ<guJ.TagJ.FJMSpace&&this.Kind!="非框架梁")
                        {
                            int num_surplus=Count_DaJie*Len_DaJie;
                            wffs=Project.clsPub.GetNumWffs(p_NumCaleKind_FJM,spaceWffs+"-"+num_surplus.ToString(),space)+
                                "+"+Project.clsPub.GetNumWffs(NumCalcKind,num_surplus.ToString(),this.MinSpace_GuJ);
                        }
                        ramus=guJ.TagJ.FJMRamus;
                        retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"非加密区",p_In)); //非加密区                    
                    }
                }
            }
            //添加附加箍筋
            if(J_GuJin_F!="")
            {
                guJ=new PE.Format.clsTag(J_GuJin); //基本箍筋串
                PE.Format.clsTag guJ_F=new PE.Format.clsTag(J_GuJin_F); //附加箍筋格式串
                // If parsing J_GuJin_F yields diameter 0, the string is read as a plain count and
                // drawn with the base stirrup's FJMRamus legs. Otherwise every tag in it becomes a
                // separate group, with its own count and NoMaoCount legs, raised to at least 2.
                if(guJ_F.TagJ.Dia==0) //为数字类型
                {
                    int num=Project.clsPub.ToInt(J_GuJin_F);
                    ramus=guJ.TagJ.FJMRamus;
                    retJC.Add(this.GetJCollection_GuJ(H,num.ToString(),ramus,guJ.TagJ,"附加箍筋",p_In));
                }
                else
                {
                    for(int i=0;i<guJ_F.TagJList.Count;i++)
                    {
                        int num=guJ_F.TagJList[i].Num;
                        ramus=guJ_F.TagJList[i].NoMaoCount;
                        if(ramus<2)ramus=2;
                        retJC.Add(this.GetJCollection_GuJ(H,num.ToString(),ramus,guJ_F.TagJList[i],"附加箍筋",p_In));
                    }
                }
            }
            return retJC;
        }
        /// <summary>
        /// 获得箍筋钢筋集合（带图案专用）
        /// </summary>
        /// <param name="p_In"></param>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_GuJ_Ply(int p_In)
        {
            // Pattern variant. The bend region gets densified stirrups from the pattern's own J_Gu
            // tag. Then the remaining lengths on each slanted side, L_Left_Ply and L_Right_Ply,
            // are filled by the zones of J_GuJin.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ();
            PE.Format.clsTag guJ=new PE.Format.clsTag(J_GuJin); //箍筋格式串
            int m=GetLen_JM();
            int l=this.L0+this.L_Extend;
            string wffs="";
            PE.Ico.clsIco ico=new PE.Ico.clsIco(this.Ply_Str);
            // jm_len, derived from the pattern angles and its WZ parameter, is the densified
            // length at the bend.
            int jm_len=this.GetLen_JM_Ply();
            PE.Format.clsTag guJin=new PE.Format.clsTag(ico.GetParaValue("J_Gu"));
            wffs=Project.clsPub.GetNumWffs(this.NumCalcKind+"+1",jm_len.ToString(),guJin.TagJ.JMSpace);
            wffs=Project.clsPub.GetNumWffs_WithSameNum(wffs,2);
            retJC.Add(this.GetJCollection_GuJ(H,wffs,guJin.TagJ.JMRamus,guJin.TagJ,"",p_In));
            // jm_len is turned from the requested length into the length actually covered. With
            // spacing 100 and a GetJNum result of 9, it becomes 800.
            jm_len=(Project.clsPub.GetJNum(this.NumCalcKind+"+1",jm_len,guJin.TagJ.JMSpace)-1)*guJin.TagJ.JMSpace;

            //非加密区
            int ramus=guJ.TagJ.JMRamus;
            if(ramus<guJ.TagJ.FJMRamus){ramus=guJ.TagJ.FJMRamus;}
            // Uses the same split test as the plain method, but each side's length is its slanted
            // length minus 50 and minus the bend part, and it is counted with NumCalcKind rather
            // than '+1'.
            if(guJ.TagJ.FJMSpace==guJ.TagJ.JMSpace||m*2>=l)
            {
                int num_Space=guJ.TagJ.JMSpace;
                if(num_Space==0)num_Space=200;
                string strLen_L=(this.L_Left_Ply).ToString()+"-50-"+jm_len.ToString();
                string strLen_R=(this.L_Right_Ply).ToString()+"-50-"+jm_len.ToString();
                wffs=Project.clsPub.GetNumWffs(this.NumCalcKind,strLen_L,num_Space)+"+"+Project.clsPub.GetNumWffs(this.NumCalcKind,strLen_R,num_Space);
                retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"",p_In));
            }
            else
            {
                int num_Space=guJ.TagJ.JMSpace;
                if(num_Space==0)num_Space=100;
                string spaceLen=m.ToString()+"-50";
                wffs=Project.clsPub.GetNumWffs(this.NumCalcKind+"+1",spaceLen,num_Space);
                wffs="("+wffs+")*2";
                retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"加密区",p_In));
                // numJM is the covered densified length at one support: (count-1) spacings plus
                // 50. For example, 11 stirrups at 100 give 1050.
                int jm_num=Project.clsPub.GetJNum(this.NumCalcKind+"+1",m-50,num_Space);
                int numJM=(jm_num-1)*num_Space+50;
                // Each side then keeps its slanted length minus numJM and minus jm_len for the
                // ordinary zone.
                string strLen_L=this.L_Left_Ply.ToString()+"-"+numJM.ToString()+"-"+jm_len.ToString();
                string strLen_R=this.L_Right_Ply.ToString()+"-"+numJM.ToString()+"-"+jm_len.ToString();
                num_Space=guJ.TagJ.FJMSpace;
                if(num_Space==0)num_Space=200;
                wffs=Project.clsPub.GetNumWffs(this.NumCalcKind,strLen_L,num_Space)+"+"+Project.clsPub.GetNumWffs(this.NumCalcKind,strLen_R,num_Space);
                retJC.Add(this.GetJCollection_GuJ(H,wffs,ramus,guJ.TagJ,"非加密区",p_In)); //非加密区  

            }
            // Extra stirrups are handled exactly as in GetJCollection_GuJ.
            if(J_GuJin_F!="")
            {
                guJ=new PE.Format.clsTag(J_GuJin); //基本箍筋串
                PE.Format.clsTag guJ_F=new PE.Format.clsTag(J_GuJin_F); //附加箍筋格式串
                if(guJ_F.TagJ.Dia==0) //为数字类型
                {
                    int num=Project.clsPub.ToInt(J_GuJin_F);
                    ramus=guJ.TagJ.FJMRamus;
                    retJC.Add(this.GetJCollection_GuJ(H,num.ToString(),ramus,guJ.TagJ,"附加箍筋",p_In));
                }
                else
                {
                    for(int i=0;i<guJ_F.TagJList.Count;i++)
                    {
                        int num=guJ_F.TagJList[i].Num;
                        ramus=guJ_F.TagJList[i].NoMaoCount;
                        if(ramus<2)ramus=2;
                        retJC.Add(this.GetJCollection_GuJ(H,num.ToString(),ramus,guJ_F.TagJList[i],"附加箍筋",p_In));
                    }
                }
            }
            return retJC;
       
        }
        /// <summary>
        /// 获得箍筋钢筋集合（钢连专用）
        /// </summary>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_GuJ_DL()
        {
            // Zones come from the tag fields Num, Len and NextLen rather than from GetLen_JM, and
            // the counts are plain integers. Each zone is passed to the integer overload of
            // GetJCollection_GuJ_DL. L2 accumulates the length used by the densified zones at both
            // ends, so the last, ordinary zone receives what remains of L0.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ();
            PE.Format.clsTag guJ=new PE.Format.clsTag(J_GuJin); //箍筋串
            int l=this.L0;
            int L2=0; //箍筋区间段长度（适合于钢连用）
            int ramus=0;
            // Several tags describe successive zones from each support toward the middle. The loop
            // handles tag i according to whether it carries Num or Len.
            if(guJ.TagJList.Count>1) //如果为两个及以上的箍筋描述
            {
                int xs=guJ.TagJList[guJ.TagJList.Count-1].FJMRamus;
                for(int i=0;i<guJ.TagJList.Count;i++)
                {
                    ramus=guJ.TagJList[i].JMRamus;
                    if(ramus<xs) xs=ramus;
                    // A tag with Num gives a fixed count per end, which is doubled for the two
                    // ends.
                    if(guJ.TagJList[i].Num>0)
                    {
                        if(i==0&&this.C1>0)
                        {
                            int num_1=guJ.TagJList[i].Num;
                            int num_sub=0;
                            // num_sub finds how many of these stirrups fall within the haunch. The
                            // search stops at the first j whose position (j-1)*JMSpace+50 passes
                            // C1. With JMSpace 100 and C1 300, j=4 gives 350, so num_sub is 3: 6
                            // haunch stirrups and (Num-3)*2 ordinary ones. If no position passes
                            // C1, num_sub stays 0.
                            for(int j=1;j<guJ.TagJList[i].Num;j++)
                            {
                                if((j-1)*guJ.TagJList[i].JMSpace+50>this.C1)
                                {
                                    num_sub=j-1;
                                    break;
                                }
                            }
                            // Haunch stirrups use H+C2/2, where the integer half of C2 is added
                            // before ROUND.
                            retJC.Add(this.GetJCollection_GuJ_DL(Project.clsPub.ROUND(this.H+this.C2/2),num_sub*2,ramus,guJ.TagJList[i],"加腋区"));
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,(guJ.TagJList[i].Num-num_sub)*2,ramus,guJ.TagJList[i],"加密区"));
                        }
                        else
                        {
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,guJ.TagJList[i].Num*2,ramus,guJ.TagJList[i],"加密区"));
                        }
                        // The zone length per end is (Num-1)*JMSpace, counted twice into L2.
                        L2=L2+(guJ.TagJList[i].Num-1)*guJ.TagJList[i].JMSpace*2;
                    }
                    else //非加密区
                    {
                        // A tag with Len gives a zone length instead of a count.
                        if(guJ.TagJList[i].Len>0)
                        {
                            if(i==0&&this.C1>0)
                            {
                                int num_1=Project.clsPub.GetJNum(NumCalcKind,this.C1,guJ.TagJList[i]);
                                retJC.Add(this.GetJCollection_GuJ_DL(Project.clsPub.ROUND(this.H+this.C2/2),num_1*2,ramus,guJ.TagJList[i],"加腋区"));
                                int num_2=Project.clsPub.GetJNum(NumCalcKind,guJ.TagJList[i].Len-this.C1,guJ.TagJList[i]);
                                retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_2*2,ramus,guJ.TagJList[i],"加密区"));
                                L2=L2+(guJ.TagJList[i].Len-50)*2;
                            }
                            else
                            {
                                string formula="";
                                int num_3=0;
                                // Only the first zone is measured from 50 in and counted with the
                                // '+1' rule. Later zones use their full Len with NumCalcKind.
                                if(i>0)
                                {
                                    formula=NumCalcKind;
                                    num_3=Project.clsPub.GetJNum(formula,guJ.TagJList[i].Len,guJ.TagJList[i]);
                                    L2=L2+guJ.TagJList[i].Len*2;
                                }
                                else
                                {
                                    formula=NumCalcKind+"+1";
                                    num_3=Project.clsPub.GetJNum(formula,guJ.TagJList[i].Len-50,guJ.TagJList[i]);
                                    L2=L2+(guJ.TagJList[i].Len-50)*2;
                                }
                                retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_3,ramus,guJ.TagJList[i],"加密区"));
                            }
                        }
                        else //最后的非加密区（肯定只有1个）
                        {
                            // The tag with neither Num nor Len is used only if it is the last one.
                            // It receives L0-L2-100, counted with NumCalcKind+'-1'.
                            if(i==guJ.TagJList.Count-1)
                            {
                                int num_4=Project.clsPub.GetJNum(NumCalcKind+"-1",this.L0-L2-100,guJ.TagJList[i]);
                                retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_4,ramus,guJ.TagJList[i],"非加密区"));
                            }
                        }
                    }
                }
            }
            else //只有一个箍筋格式串
            {
                // Single tag: an evaluated Len_GuJ wins; otherwise the tag's own Len is the
                // densified length per end.
                int m=Project.clsPub.ToInt(Project.clsPub.CalExpression(Len_GuJ)); //通常没有 
                if(m==0)m=guJ.TagJ.Len;
                if(guJ.TagJ.Num>0) //只有加密区
                {
                    ramus=guJ.TagJ.JMRamus;
                    if(ramus<guJ.TagJ.FJMRamus) ramus=guJ.TagJ.FJMRamus; 
                    // L2 covers both densified ends plus 100. Num 6 at spacing 100 gives
                    // 5*100*2+100=1100, which leaves L0-1100 for GetJNum_FJM.
                    L2=(guJ.TagJ.Num-1)*guJ.TagJ.JMSpace*2+100;
                    if(this.C1>0)
                    {
                        int num_1=guJ.TagJ.Num;
                        int num_sub=0;
                        for(int j=1;j<guJ.TagJ.Num;j++)
                        {
                            if((j-1)*guJ.TagJ.JMSpace+50>this.C1)
                            {
                                num_sub=j-1;
                                break;
                            }
                        }
                        retJC.Add(this.GetJCollection_GuJ_DL(Project.clsPub.ROUND(this.H+this.C2/2),num_sub*2,ramus,guJ.TagJ,"加腋区"));
                        retJC.Add(this.GetJCollection_GuJ_DL(this.H,(guJ.TagJ.Num-num_sub)*2,ramus,guJ.TagJ,"加密区"));
                    }
                    else
                    {
                        retJC.Add(this.GetJCollection_GuJ_DL(this.H,guJ.TagJ.Num*2,ramus,guJ.TagJ,"加密区"));
                    }
                    ramus=guJ.TagJ.FJMRamus;
                    int num=Project.clsPub.GetJNum_FJM(NumCalcKind+"-1",this.L0-L2,guJ.TagJ);
                    retJC.Add(this.GetJCollection_GuJ_DL(this.H,num,ramus,guJ.TagJ,"非加密区"));
                }
                else
                {
                    // m>0: a densified zone of m at one end and of NextLen (or m again) at the
                    // other, with the ordinary zone L0-m-NextLen between them.
                    if(m>0) //不通
                    {
                        int num_node=m;
                        int num_other=num_node; //其它节点值
                        if(guJ.TagJ.NextLen>0) num_other=guJ.TagJ.NextLen;
                        ramus=guJ.TagJ.JMRamus;
                        if(ramus<guJ.TagJ.FJMRamus) ramus=guJ.TagJ.FJMRamus;
                        if(this.C1>0)
                        {
                            int num_1=Project.clsPub.GetJNum(NumCalcKind,this.C1-50,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(Project.clsPub.ROUND(this.H+this.C2/2),num_1*2,ramus,guJ.TagJ,"加腋区"));
                            // With a haunch, each end's densified zone has its C1 part counted at
                            // the haunch height, and the rest of the zone after C1 counted at H.
                            int num_2=Project.clsPub.GetJNum(NumCalcKind,num_node-this.C1,guJ.TagJ);
                            int num_3=Project.clsPub.GetJNum(NumCalcKind,num_other-this.C1,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_2+num_3,ramus,guJ.TagJ,"加密区"));
                        }
                        else
                        {
                            int num_2=Project.clsPub.GetJNum(NumCalcKind+"+1",num_node-50,guJ.TagJ);
                            int num_3=Project.clsPub.GetJNum(NumCalcKind+"+1",num_other-50,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_2+num_3,ramus,guJ.TagJ,"加密区"));
                        }
                        ramus=guJ.TagJ.FJMRamus;
                        int num=Project.clsPub.GetJNum_FJM(NumCalcKind+"-1",this.L0-num_node-num_other,guJ.TagJ);
                        retJC.Add(this.GetJCollection_GuJ_DL(this.H,num,ramus,guJ.TagJ,"非加密区"));
                    }
                    else //通
                    {
                        ramus=guJ.TagJ.JMRamus;
                        if(ramus<guJ.TagJ.FJMRamus) ramus=guJ.TagJ.FJMRamus;
                        if(this.C1>0)
                        {
                            int num_1=Project.clsPub.GetJNum(NumCalcKind+"+1",this.C1-50,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(Project.clsPub.ROUND(this.H+this.C2/2),num_1*2,ramus,guJ.TagJ,"加腋区"));
                            int num_2=Project.clsPub.GetJNum(NumCalcKind+"-1",this.L0-this.C1,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_2,ramus,guJ.TagJ,""));
                        }
                        else
                        {
                            int num_2=Project.clsPub.GetJNum(NumCalcKind+"+1",this.L0-100,guJ.TagJ);
                            retJC.Add(this.GetJCollection_GuJ_DL(this.H,num_2,ramus,guJ.TagJ,""));
                        }
                    }
                }
            }
            //添加附加箍筋
            if(J_GuJin_F!="")
            {
                guJ=new PE.Format.clsTag(J_GuJin); //基本箍筋串
                PE.Format.clsTag guJ_F=new PE.Format.clsTag(J_GuJin_F); //附加箍筋格式串
                if(guJ_F.TagJ.Dia==0) //为数字类型
                {
                    int num=Project.clsPub.ToInt(J_GuJin_F);
                    // Plain-count extra stirrups here take clsPub.Max of JMRamus and FJMRamus as
                    // their legs.
                    ramus=Project.clsPub.Max(guJ.TagJ.JMRamus,guJ.TagJ.FJMRamus);
                    retJC.Add(this.GetJCollection_GuJ_DL(this.H,num,ramus,guJ.TagJ,"附加箍筋"));
                }
                else
                {
                    for(int i=0;i<guJ_F.TagJList.Count;i++)
                    {
                        int num=guJ_F.TagJList[i].Num;
                        ramus=guJ_F.TagJList[i].NoMaoCount;
                        if(ramus<2)ramus=2;
                        retJC.Add(this.GetJCollection_GuJ_DL(this.H,num,ramus,guJ_F.TagJList[i],"附加箍筋"));
                    }
                }
            }
            return retJC;
        }
        /// <summary>
        /// 获得箍筋钢筋集合（钢连专用）
        /// </summary>
        /// <param name="p_H"></param>
        /// <param name="p_num"></param>
        /// <param name="p_ramus"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_sm"></param>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_GuJ_DL(int p_H,int p_num,int p_ramus,GJ.clsTagJ p_tagJ,string p_sm)
        {
            // Integer-count counterpart of the private helper, for a rectangular section only. It
            // emits an optional tie bar, one outer stirrup of width B and height p_H, and, from 4
            // legs up, (ramus-2)/2 inner stirrups. Unlike the private helper, it sets no NumWffs
            // and sizes the inner stirrups from the top bars.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            int b=0;
            int l1=0;
            int ramus=p_ramus;
            GJ.clsSingleJ singleJ;
            if(ramus%2==1) //拉筋
            {
                ramus--;
                singleJ=Project.clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(p_H,this.BHC,p_tagJ);
                if(p_sm!="")singleJ.Name="拉筋("+p_sm+")";
                else singleJ.Name="拉筋";
                singleJ.Num=p_num;
                singleJ.Class=this.Para_JClass+"G";
                retJC.Add(singleJ);
            }
            b=Project.clsPub.GetLen_rectangleGuJ(B,BHC,p_tagJ);
            l1=Project.clsPub.GetLen_rectangleGuJ(p_H,BHC,p_tagJ);
            singleJ=new GJ.clsSingleJ(p_tagJ); 
            if(p_sm!="")singleJ.Name="外箍筋("+p_sm+")";
            else singleJ.Name="外箍筋";
            singleJ.Rate=p_tagJ.Rate;
            singleJ.Dia=p_tagJ.Dia;
            singleJ.Num=p_num;
            singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
            singleJ.Class=this.Para_JClass+"G";
            retJC.Add(singleJ);
            if(ramus>3) //内箍筋
            {
                int ramusNum=Convert.ToInt32((ramus-2)/2);
                singleJ=new GJ.clsSingleJ(p_tagJ);
                if(p_sm!="")singleJ.Name="内箍筋("+p_sm+")";
                else singleJ.Name="内箍筋";
                singleJ.Rate=p_tagJ.Rate;
                singleJ.Dia=p_tagJ.Dia;
                singleJ.Num=p_num*ramusNum;
                // The top bars are read from J_D, or from J_UpGuanTong when J_D is empty.
                b=Project.clsPub.GetB_GuJ_Inset(B,this.BHC,ramus,this.GetNum_TopJ(),this.GetDia_TopJ(),p_tagJ.Dia);
                l1=Project.clsPub.GetLen_rectangleGuJ(p_H,this.BHC,p_tagJ);
                singleJ.Code=Project.clsPub.GetJCode("300",b,l1);
                singleJ.Class=this.Para_JClass+"G";
                retJC.Add(singleJ);
            }         
            return retJC;
        }
        /// <summary>
        /// 获得箍筋钢筋集合（钢梁用于腋下支座内的箍筋）
        /// </summary>
        /// <param name="p_place"></param>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_GuJ_InB(string p_place)
        {
            // Stirrups inside the support on the given side. 'Left' uses B1+B2-100 and any other
            // value uses B3+B4-100; for example, B1=300 and B2=400 give 600. These stirrups are
            // sized for the full haunch height H+C2, not the half used in the span.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            PE.Format.clsTag guJ=new PE.Format.clsTag(this.J_GuJin); //箍筋串
            int num_b=0;
            if(p_place=="Left")
            {
                num_b=B1+B2-100;
            }
            else
            {
                num_b=B3+B4-100;
            }
            if(guJ.TagJList.Count>1)
            {
                // With several tags, the spacing comes from the first tag, and the legs are the
                // larger of the first and last tags' JMRamus.
                int ramus=guJ.TagJList[0].JMRamus;
                if(ramus<guJ.TagJList[guJ.TagJList.Count-1].JMRamus)
                {
                    ramus=guJ.TagJList[guJ.TagJList.Count-1].JMRamus;
                }
                int num=Project.clsPub.GetJNum(NumCalcKind+"+1",num_b,guJ.TagJList[0].JMSpace);
                retJC.Add(this.GetJCollection_GuJ_DL(H+C2,num,ramus,guJ.TagJList[0],"支座内"));
            }
            else
            {
                // A single tag uses its own JMRamus, even if its FJMRamus is larger.
                int ramus=guJ.TagJ.JMRamus;
                int num=Project.clsPub.GetJNum(NumCalcKind+"+1",num_b,guJ.TagJ.JMSpace);
                retJC.Add(this.GetJCollection_GuJ_DL(H+C2,num,ramus,guJ.TagJ,"支座内"));
            }
            return retJC;
        }
        /// <summary>
        /// 获取拉筋集合（钢梁用于腋下支座内）。
        /// </summary>
        /// <param name="p_place"></param>
        /// <param name="p_J_Yao"></param>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_LaJin_InB(string p_place,string p_J_Yao)
        {
            // Tie bars inside a support, over the same length as GetJCollection_GuJ_InB.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            PE.Format.clsTag laJie=new PE.Format.clsTag(this.J_LaJie); //拉筋串
            int num_b=0;
            if(p_place=="Left")
            {
                num_b=B1+B2-100;
            }
            else
            {
                num_b=B3+B4-100;
            }
            int num=Project.clsPub.GetJNum(NumCalcKind+"+1",num_b,laJie.TagJ.JMSpace);
            PE.Format.clsTag yao=new PE.Format.clsTag(p_J_Yao);
            int num_shang=0;
            // Half the total waist-bar count in p_J_Yao, in integer division, is the number of tie
            // rows. 4+4 bars give 4; a single bar gives 0, which returns an empty collection.
            for(int i=0;i<yao.TagJList.Count;i++)
            {
                num_shang=num_shang+yao.TagJList[i].Num;
            }
            num_shang=num_shang/2;
            if(num_shang>0)
            {
                // The base-class GetJCollection_LaJie builds the set for width B over num_b, and
                // every entry is then renamed.
                retJC=this.GetJCollection_LaJie(J_LaJie,J_GuJin,this.B,num_b,num_shang); //拉筋集
                retJC.FillSingleName("拉筋(支座内)");
            }
            return retJC;
        }
        /// <summary>
        /// 获得吊筋集合
        /// </summary>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollection_DiaoJin()
        {
            // One hanger entry per tag of J_DiaoJin, each using that tag's NoMaoCount; an empty
            // description returns an empty collection. Unlike the stirrup entries, the class here
            // carries no 'G' suffix.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ singleJ=new GJ.clsSingleJ();
            PE.Format.clsTag diaoJin;
            if(J_DiaoJin!="")
            {
                diaoJin=new PE.Format.clsTag(J_DiaoJin);
                for(int i=0;i<diaoJin.TagJList.Count;i++)
                {
                    int ramus=diaoJin.TagJList[i].NoMaoCount;
                    singleJ=Project.clsPub.GetDiaoJ(ramus,H,BHC,diaoJin.TagJList[i],m_Standard,m_SavePath);
                    singleJ.Class=Para_JClass;
                    retJC.Add(singleJ);
                }
            }
            return retJC;
        }

        /// <summary>
        /// 获得支座加强筋钢筋集合（KL用，输入左右两个长度）
        /// </summary>
        /// <param name="p_tagJ">tagJ对象</param>
        /// <param name="p_CI"></param>
        /// <param name="p_WZ">位置长度</param>
        /// <param name="p_Len">插入长度</param>
        /// <param name="p_place">位置</param>
        /// <returns>钢筋集合</returns>
        public GJ.clsJCollection GetJCollection_Node(GJ.clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI,string p_WZ,string p_Len,string p_place)
        {
            // Support strengthening bar for one end. WZ may contain 'd', which is replaced by the
            // bar diameter before evaluation. Its value is the leg at the left end, or it is moved
            // to the right-end slot for 'Right'.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            ArrayList al_PX=new ArrayList(); //用于位置表达式的替换
            PE.Para.clsBasePara bP=new clsBasePara();
            bP.Name="d";
            bP.Value=p_tagJ.Dia.ToString();
            al_PX.Add(bP);
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ(p_tagJ);
            tmpSingleJ.Rate=p_tagJ.Rate;
            tmpSingleJ.Dia=p_tagJ.Dia;
            tmpSingleJ.Num=p_tagJ.Num;
            tmpSingleJ.DaJLen=p_CI.JoinWffs;
            tmpSingleJ.DaJKind=p_CI.JoinKind;
            int b=0;

            // The straight part runs through the support zone B1+B2 (B3+B4 on the right), less
            // BHC, plus the evaluated p_Len. For example, 500 with BHC 25 and p_Len 600 gives len
            // 1075.
            b=B1+B2;
            if(p_place=="Right")
            {
                b=B3+B4;
            }
            int len=b-BHC+Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len));
            int ll=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(al_PX,p_WZ)));
            int ll2=0;
            if(p_place=="Right")
            {
                tmpSingleJ.Name="右支座加强筋";
                ll2=ll;
                ll=0;
            }
            else
            {
                tmpSingleJ.Name="左支座加强筋";
            }
            // Wffs records the formula as text, with WZ and p_Len unevaluated, while Code holds
            // the evaluated numbers.
            tmpSingleJ.Wffs=p_WZ+"+"+b.ToString()+"-"+BHC.ToString()+"+"+p_Len;
            tmpSingleJ.Code=Project.clsCaleJ.GetJCode_VerMao(tmpSingleJ.Rate,"Down",len,ll,ll2);
            retJC.Add(tmpSingleJ);
            return retJC;
        }
        /// <summary>
        /// 获得跨支座加强筋钢筋集合（KL用）
        /// </summary>
        /// <param name="p_tagJ">tagJ对象</param>
        /// <param name="p_CI"></param>
        /// <param name="p_Len1">位置长度1</param>
        /// <param name="p_Len2">位置长度2</param>
        /// <returns>钢筋集合</returns>
        public GJ.clsJCollection GetJCollection_StrideNode(GJ.clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI,string p_Len1,string p_Len2)
        {
            // Bar crossing the right support: B3+B4 plus both evaluated lengths, for example
            // 500+800+800=2100, as one straight bar. GetJRate of the grade chooses between the two
            // straight-bar codes.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ(p_tagJ);
            tmpSingleJ.Name="跨支座加强筋";
            tmpSingleJ.Rate=p_tagJ.Rate;
            tmpSingleJ.Dia=p_tagJ.Dia;
            tmpSingleJ.Num=p_tagJ.Num;
            tmpSingleJ.DaJLen=p_CI.JoinWffs;
            tmpSingleJ.DaJKind=p_CI.JoinKind;
            int b=B3+B4;
            int len=b+Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len1))+Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len2));
            tmpSingleJ.Wffs=b.ToString()+"+"+p_Len1+"+"+p_Len2;
            if(App.clsFunction.GetJRate(tmpSingleJ.Rate)==1)tmpSingleJ.Code=Project.clsPub.GetJCode("001",len);
            else tmpSingleJ.Code=Project.clsPub.GetJCode("000",len);
            retJC.Add(tmpSingleJ);
            return retJC;
        
        }

        /// <summary>
        /// 获得支座加强筋钢筋集合（钢梁用，输入左右两个长度）
        /// </summary>
        /// <param name="p_tagJ">tagJ对象</param>
        /// <param name="p_CI"></param>
        /// <param name="p_WZ">位置长度</param>
        /// <param name="p_Len">插入长度</param>
        /// <param name="p_place">位置</param>
        /// <returns>钢筋集合</returns>
        public GJ.clsJCollection GetJCollection_Node_DL(GJ.clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI,string p_WZ,string p_Len,string p_place)
        {
            // Same as GetJCollection_Node, except that the support part is only B1 or B4 instead
            // of B1+B2 or B3+B4.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            ArrayList al_PX=new ArrayList(); //用于位置表达式的替换
            PE.Para.clsBasePara bP=new clsBasePara();
            bP.Name="d";
            bP.Value=p_tagJ.Dia.ToString();
            al_PX.Add(bP);
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ(p_tagJ);
            tmpSingleJ.Rate=p_tagJ.Rate;
            tmpSingleJ.Dia=p_tagJ.Dia;
            tmpSingleJ.Num=p_tagJ.Num;
            tmpSingleJ.DaJLen=p_CI.JoinWffs;
            tmpSingleJ.DaJKind=p_CI.JoinKind;
            int b=B1;

            if(p_place=="Right")
            {
                b=B4;
            }
            int len=b-BHC+Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len));
            int ll=Project.clsPub.ToInt(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(al_PX,p_WZ)));
            int ll2=0;
            if(p_place=="Right")
            {
                tmpSingleJ.Name="右支座加强筋";
                ll2=ll;
                ll=0;
            }
            else
            {
                tmpSingleJ.Name="左支座加强筋";
            }
            tmpSingleJ.Wffs=p_WZ+"+"+b.ToString()+"-"+BHC.ToString()+"+"+p_Len;
            tmpSingleJ.Code=Project.clsCaleJ.GetJCode_VerMao(tmpSingleJ.Rate,"Down",len,ll,ll2);
            retJC.Add(tmpSingleJ);
            return retJC;
        }
        /// <summary>
        /// 获得跨支座加强筋钢筋集合（钢梁用）
        /// </summary>
        /// <param name="p_tagJ">tagJ对象</param>
        /// <param name="p_CI"></param>
        /// <param name="p_Len1">位置长度1</param>
        /// <param name="p_Len2">位置长度2</param>
        /// <returns>钢筋集合</returns>
        public GJ.clsJCollection GetJCollection_StrideNode_DL(GJ.clsTagJ p_tagJ,PE.Format.clsCaleInfo p_CI,string p_Len1,string p_Len2)
        {
            // Unlike GetJCollection_StrideNode, no support width is added here; the bar is just
            // p_Len1+p_Len2.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            GJ.clsSingleJ tmpSingleJ=new GJ.clsSingleJ(p_tagJ);
            tmpSingleJ.Name="跨支座加强筋";
            tmpSingleJ.Rate=p_tagJ.Rate;
            tmpSingleJ.Dia=p_tagJ.Dia;
            tmpSingleJ.Num=p_tagJ.Num;
            tmpSingleJ.DaJLen=p_CI.JoinWffs;
            tmpSingleJ.DaJKind=p_CI.JoinKind;
            int len=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len1))+Project.clsPub.ToInt(Project.clsPub.CalExpression(p_Len2));
            tmpSingleJ.Wffs=p_Len1+"+"+p_Len2;
            if(App.clsFunction.GetJRate(tmpSingleJ.Rate)==1)tmpSingleJ.Code=Project.clsPub.GetJCode("001",len);
            else tmpSingleJ.Code=Project.clsPub.GetJCode("000",len);
            retJC.Add(tmpSingleJ);
            return retJC;       
        }
    
        /// <summary>
        /// 获得其它钢筋集合
        /// </summary>
        /// <returns></returns>
        public GJ.clsJCollection GetJCollect_OtherJM()
        {
            // Extra bars of special sections, all driven by parameters of JMKind_Str. It adds
            // full-length bars from J_Yao, then links from J_Gu, and for 'KL截面类型3-2' two more link
            // sets from J_Gu1 and J_Gu2. An empty JMKind_Str returns an empty collection.
            GJ.clsJCollection retJC=new GJ.clsJCollection();
            if(JMKind_Str!="")
            {
                PE.Ico.clsIco ico=new PE.Ico.clsIco(this.JMKind_Str);
                string s=ico.GetParaValue("J_Yao");
                if(ico.Name=="KL截面类型3-2") //特殊异形梁3-2
                {
                    // For 3-2, the two waist strings are joined with '+' and parsed as one
                    // description.
                    s=ico.GetParaValue("J_Yao1")+"+"+ico.GetParaValue("J_Yao2");
                }
                if(s!="") //画腰筋全长钢筋（只考虑全长跨度，不扣除支座宽度）
                {
                    PE.Format.clsTag yao=new PE.Format.clsTag(s);
                    for(int i=0;i<yao.TagJList.Count;i++)
                    {
                        GJ.clsSingleJ singleJ=new GJ.clsSingleJ(yao.TagJList[i]);
                        // These bars run the whole of L, supports included. The five listed types
                        // label them 构造腰筋, and any other type labels them 翼缘纵筋.
                        if(ico.Name=="KL截面类型2"||ico.Name=="KL截面类型2-1" || ico.Name=="KL截面类型3" ||ico.Name=="KL截面类型3-1"||ico.Name=="KL截面类型3-2")  //特殊异形梁2,1 ，3
                            singleJ.Name="构造腰筋";
                        else
                            singleJ.Name="翼缘纵筋";
                        singleJ.Dia=yao.TagJList[i].Dia;
                        singleJ.Rate=yao.TagJList[i].Rate;
                        singleJ.Num=yao.TagJList[i].Num;
                        singleJ.Class=this.Para_JClass;
                        if(App.clsFunction.GetJRate(singleJ.Rate)==1)singleJ.Code="001|A="+this.L.ToString();
                        else singleJ.Code="000|A="+this.L.ToString();
                        retJC.Add(singleJ);
                    }
                }
                //处理构造筋（扣除支座宽度）
                s=ico.GetParaValue("J_Gu");
                if(s!="")
                {
                    int b1;
                    int b2;
                    int h1;
                    int h2;
                    int L;
                    b1=0;b2=0;h1=0;h2=0;
                    b1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    b2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    h1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    h2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    // Links are spread over L-B2-B3-100, for example 6000-200-200-100=5500. The
                    // value is held in a local L that hides this.L for the rest of the block.
                    L=this.L-this.B2-this.B3-100;
                    PE.Format.clsTag gou=new PE.Format.clsTag(s);
                    GJ.clsSingleJ singleJ=new GJ.clsSingleJ(gou.TagJ);
                    singleJ.Dia=gou.TagJ.Dia;
                    singleJ.Rate=gou.TagJ.Rate;
                    singleJ.Class=Para_JClass;
                    singleJ.Num=Project.clsPub.GetJNum(NumCalcKind+"+1",L,gou.TagJ.JMSpace);
                    int a;int b;int c;
                    // Only types 2, 2-1, 3, 3-1 and 4 add a J_Gu entry; for any other name, the
                    // parsed link is not added.
                    if(ico.Name=="KL截面类型2") //异形2
                    {
                        singleJ.Name="花篮筋";
                        a=0;b=0;
                        a=B+b1+b2-2*BHC;
                        // The hook legs of type 2 are ten times the diameter, truncated to int, so
                        // Dia 8 gives 80. Type 2-1 below uses the same hook for its second value.
                        b=(int)(10*gou.TagJ.Dia);c=b;
                        singleJ.Code="260|A="+a.ToString()+",B="+b.ToString()+",C="+c.ToString();
                        retJC.Add(singleJ);
                    }
                    else if(ico.Name=="KL截面类型2-1") //异形2-1
                    {
                        singleJ.Name="花篮筋";
                        a=0;b=0;
                        a=B+b1+b2-2*BHC;
                        b=(int)(10*gou.TagJ.Dia);
                        singleJ.Code="123|A="+a.ToString()+",B="+b.ToString();
                        retJC.Add(singleJ);
                    }
                    else if(ico.Name=="KL截面类型3") //异形3
                    {
                        singleJ.Name="花篮筋";
                        a=0;b=0;
                        a=B+b1+b2-2*BHC;
                        b=h2-2*BHC;c=b;
                        singleJ.Code="210|A="+a.ToString()+",B="+b.ToString()+",C="+c.ToString();
                        retJC.Add(singleJ);
                    }
                    else if(ico.Name=="KL截面类型3-1") //异形3-1
                    {
                        singleJ.Name="花篮筋";
                        a=0;b=0;
                        a=B+b1+b2-2*BHC;
                        b=h2-2*BHC;
                        singleJ.Code="101|A="+a.ToString()+",B="+b.ToString();
                        retJC.Add(singleJ);
                    }
                    else if(ico.Name=="KL截面类型4") //异形4
                    {
                        singleJ.Name="翼缘构造筋";
                        a=0;b=0;c=0;
                        a=B+b1+b2-2*BHC;
                        // Type 4 uses H1-BHC and H2-2*BHC as its two legs, unlike the symmetric
                        // legs of type 3.
                        b=h1-BHC;
                        c=h2-2*BHC;
                        singleJ.Code="211|A="+a.ToString()+",B="+b.ToString()+",C="+c.ToString();
                        retJC.Add(singleJ); 
                    }
                }
                s=ico.GetParaValue("J_Gu1"); //异形3-2
                if(s!=""&&ico.Name=="KL截面类型3-2")
                {
                    int L=this.L-this.B2-this.B3-100;
                    PE.Format.clsTag gou=new PE.Format.clsTag(s);
                    GJ.clsSingleJ singleJ=new GJ.clsSingleJ(gou.TagJ);
                    singleJ.Dia=gou.TagJ.Dia;
                    singleJ.Rate=gou.TagJ.Rate;
                    // The 3-2 links carry the 'G' class suffix, unlike the J_Gu entries above.
                    singleJ.Class=Para_JClass+"G";
                    singleJ.Num=Project.clsPub.GetJNum(NumCalcKind+"+1",L,gou.TagJ.JMSpace);
                    int b1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int h1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    singleJ.Name="花篮筋";
                    int a=0;int b=0;
                    // J_Gu1 uses B1 and H1, while J_Gu2 below uses B2 and H3.
                    a=B+b1-2*BHC;
                    b=h1-2*BHC;
                    singleJ.Code="101|A="+a.ToString()+",B="+b.ToString();
                    retJC.Add(singleJ);
                }
                s=ico.GetParaValue("J_Gu2"); //异形3-2
                if(s!=""&&ico.Name=="KL截面类型3-2")
                {
                    int L=this.L-this.B2-this.B3-100;
                    PE.Format.clsTag gou=new PE.Format.clsTag(s);
                    GJ.clsSingleJ singleJ=new GJ.clsSingleJ(gou.TagJ);
                    singleJ.Dia=gou.TagJ.Dia;
                    singleJ.Rate=gou.TagJ.Rate;
                    singleJ.Class=Para_JClass+"G";
                    singleJ.Num=Project.clsPub.GetJNum(NumCalcKind+"+1",L,gou.TagJ.JMSpace);
                    int b2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int h3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    singleJ.Name="花篮筋";
                    int a=0;int b=0;
                    a=B+b2-2*BHC;
                    b=h3-2*BHC;
                    singleJ.Code="101|A="+a.ToString()+",B="+b.ToString();
                    retJC.Add(singleJ);
                }
                

            }
            return retJC;
        }

        /// <summary>
        /// 获得箍筋选筋串的根数（只能计算输入选筋已经按一定格式排列的情况，不排列的话，需要调用方法在外部计算）
        /// </summary>
        /// <returns></returns>
        private int GetNum_DownJ()
        {
            int num=0;
            // An explicit Num_DownJ wins. Otherwise the bars in J_D tagged Loc 0 or 2 are summed;
            // for example, tags of 4 (Loc 0) and 2 (Loc 2) give 6, and Loc 1 tags are skipped.
            if(Num_DownJ>0) return Num_DownJ;
            string strJ=J_D;
            string[] s0=strJ.Split(',');
            // With a comma, only the text before the first comma is parsed.
            if(s0.Length>1) //排除最后的可以修改的钢筋
            {
                strJ=s0[0];
            }
            PE.Format.clsTag gou=new PE.Format.clsTag(strJ);
            for(int i=0;i<gou.TagJList.Count;i++)
            {
                if(gou.TagJList[i].Loc==0)num=num+gou.TagJList[i].Num;
                else if(gou.TagJList[i].Loc==2)num=num+gou.TagJList[i].Num;
            }
            return num;
        }
        /// <summary>
        /// Returns the largest diameter among the Loc 0 and Loc 2 tags of J_D's first part, or 0 if
        /// there are none. The result feeds the inner stirrup width.
        /// </summary>
        private double GetDia_DownJ()
        {
            double dia=0;
            string strJ=J_D;
            string[] s0=strJ.Split(',');
            if(s0.Length>1) //排除最后的可以修改的钢筋
            {
                strJ=s0[0];
            }
            PE.Format.clsTag gou=new PE.Format.clsTag(strJ);
            for(int i=0;i<gou.TagJList.Count;i++)
            {
                if(gou.TagJList[i].Loc==0)
                {
                    if(gou.TagJList[i].Dia>dia)dia=gou.TagJList[i].Dia;
                }
                else if(gou.TagJList[i].Loc==2)
                {
                    if(gou.TagJList[i].Dia>dia)dia=gou.TagJList[i].Dia;
                }
            }
            return dia;
        }
        /// <summary>
        /// Top-bar count: Loc 0 and Loc 1 tags, read from J_D, or from J_UpGuanTong when J_D is
        /// empty. Unlike GetNum_DownJ, there is no Num_DownJ override.
        /// </summary>
        private int GetNum_TopJ()
        {
            int num=0;
            string strJ=J_D;
            if(strJ=="") strJ=J_UpGuanTong;
            string[] s0=strJ.Split(',');
            if(s0.Length>1) //排除最后的可以修改的钢筋
            {
                strJ=s0[0];
            }
            PE.Format.clsTag gou=new PE.Format.clsTag(strJ);
            for(int i=0;i<gou.TagJList.Count;i++)
            {
                if(gou.TagJList[i].Loc==0)num=num+gou.TagJList[i].Num;
                else if(gou.TagJList[i].Loc==1)num=num+gou.TagJList[i].Num;
            }
            return num;
        }
        /// <summary>
        /// Returns the largest diameter among the Loc 0 and Loc 1 tags of the same string that
        /// GetNum_TopJ reads.
        /// </summary>
        private double GetDia_TopJ()
        {
            double dia=0;
            string strJ=J_D;
            if(strJ=="") strJ=J_UpGuanTong;
            string[] s0=strJ.Split(',');
            if(s0.Length>1) //排除最后的可以修改的钢筋
            {
                strJ=s0[0];
            }
            PE.Format.clsTag gou=new PE.Format.clsTag(strJ);
            for(int i=0;i<gou.TagJList.Count;i++)
            {
                if(gou.TagJList[i].Loc==0)
                {
                    if(gou.TagJList[i].Dia>dia)dia=gou.TagJList[i].Dia;
                }
                else if(gou.TagJList[i].Loc==1)
                {
                    if(gou.TagJList[i].Dia>dia)dia=gou.TagJList[i].Dia;
                }
            }
            return dia;
        }
        /// <summary>
        /// Densified length per end. An evaluated Len_GuJ overrides everything. For Kind '框支梁' it
        /// is the largest of 0.2*L0, 1.5*H and 500, so L0 5800 and H 600 give 1160. Other kinds go
        /// by seismic grade.
        /// </summary>
        private int GetLen_JM()
        {
            int m=0;
            if(Len_GuJ!="")
            {
                return Project.clsPub.ToInt((Project.clsPub.CalExpression(Len_GuJ)));
            }
            if(Kind=="框支梁")
            {
                m=(int)(0.2*L0);
                if(m<1.5*H)m=(int)(1.5*H);
                if(m<500)m=500;	
            }
            else
            {
                m=GetLen_JMByWidth(H);			
            }
            return m;
        }
        /// <summary>
        /// '一级抗震' takes 2*p_H, the three other listed grades take 1.5*p_H truncated, and any other
        /// JKind takes 0. The result is then raised to at least 500, so p_H 600 gives 1200, 900 or
        /// 500.
        /// </summary>
        private int GetLen_JMByWidth(int p_H)
        {
            int m=0;
            if(JKind=="一级抗震")
            {
                m=p_H*2;
            }
            else if(JKind=="二级抗震"||JKind=="三级抗震"||JKind=="四级抗震")
            {
                m=(int)(p_H*1.5);
            }
            if(m<500)m=500;
            return m;
        }

        /// <summary>
        /// Left slanted length for a pattern. '折梁1' scales the right length by
        /// SIN(Angle2)/SIN(Angle1); '折梁2' is the hypotenuse of H and L1-B2. Any other name, or an
        /// empty pattern, gives 0.
        /// </summary>
        private int GetL_Left_WithPly() //获得图案专用左支座宽度（保证用在图案中）
        {
            int ret_ply=0;
            int L_All=L0;
            if(Ply_Str!="") //有图案
            {
                PE.Ico.clsIco ico_ply=new PE.Ico.clsIco(Ply_Str);
                if(ico_ply.Name=="折梁1") //按照钢梁情况进行计算（异形梁，现重新修改直线板不能用此算法）
                {
                    double angle=0;double angle2=0;
                    angle=Project.clsPub.ToDouble(ico_ply.GetParaValue("Angle1"));
                    angle2=Project.clsPub.ToDouble(ico_ply.GetParaValue("Angle2"));
                    ret_ply=Project.clsPub.ROUND(this.GetL_Right_WithPly()*Project.clsPub.SIN(angle2)/Project.clsPub.SIN(angle));
                }
                else if(ico_ply.Name=="折梁2") //计算跨度与右支座的折梁
                {
                    // H here is the pattern parameter, and it hides this.H inside this branch.
                    int H=Project.clsPub.ToInt(ico_ply.GetParaValue("H"));
                    int L1=Project.clsPub.ToInt(ico_ply.GetParaValue("L1"))-this.B2;
                    ret_ply=Project.clsPub.ROUND(Math.Sqrt(H*H+L1*L1));
                }
            }
            return ret_ply;
        }
        /// <summary>
        /// Right slanted length. For '折梁1', jj has the form of the sum formula for
        /// sin(Angle1+Angle2), so L0 is scaled by SIN(Angle1) over that sum. For '折梁2', it is the
        /// hypotenuse of H and the part of L0 left after L1-B2.
        /// </summary>
        private int GetL_Right_WithPly() //获得图案专用右支座宽度（保证用在图案中）
        {
            int ret_ply=0;
            int L_All=L0;
            if(Ply_Str!="") //有图案
            {
                PE.Ico.clsIco ico_ply=new PE.Ico.clsIco(Ply_Str);
                if(ico_ply.Name=="折梁1") //按照钢梁情况进行计算（异形梁，现重新修改直线板不能用此算法，更改异型梁B长度时范围变成最大值）
                {
                    double angle=0;double angle2=0;
                    angle=Project.clsPub.ToDouble(ico_ply.GetParaValue("Angle1"));
                    angle2=Project.clsPub.ToDouble(ico_ply.GetParaValue("Angle2"));
                    double jj=Project.clsPub.SIN(angle)*Project.clsPub.COS(angle2)
                        +Project.clsPub.SIN(angle2)*Project.clsPub.COS(angle);
                    ret_ply=Project.clsPub.ROUND(L_All*Project.clsPub.SIN(angle)/jj);
                }
                else if(ico_ply.Name=="折梁2") //计算跨度与右支座的折梁
                {
                    int H=Project.clsPub.ToInt(ico_ply.GetParaValue("H"));
                    int L1=Project.clsPub.ToInt(ico_ply.GetParaValue("L1"))-this.B2;
                    ret_ply=Project.clsPub.ROUND(Math.Sqrt(H*H+(L_All-L1)*(L_All-L1)));
                }
            }
            return ret_ply;
        }

        /// <summary>
        /// 获得图案的模板混凝土构成
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public clsCakeInfo GetCaleInfo_Mao_Ply(GJ.clsTagJ p_tagJ)
        {
            // Legs for a bar at the pattern bend. The angles come straight from the '折梁1'
            // parameters, or for '折梁2' as Math.Atan of H over each horizontal part, in radians. A
            // is H/sin(angle+angle2) rounded, less BHC. B is the evaluated WZ, with 'd' replaced
            // by the bar diameter.
            ArrayList al_PX=new ArrayList(); //用于位置表达式的替换
            PE.Para.clsBasePara bP=new clsBasePara();
            bP.Name="d";
            bP.Value=p_tagJ.Dia.ToString();
            al_PX.Add(bP);
            clsCakeInfo cakeInfo=new clsCakeInfo();
            if(Ply_Str!="") //有图案
            {
                PE.Ico.clsIco ico=new PE.Ico.clsIco(Ply_Str);
                double angle=0;double angle2=0;
                if(ico.Name=="折梁1") //按照钢梁情况进行计算（异形梁，现重新修改直线板不能用此算法）
                {
                    angle=Project.clsPub.ToDouble(ico.GetParaValue("Angle1"));
                    angle2=Project.clsPub.ToDouble(ico.GetParaValue("Angle2"));
                }
                else if(ico.Name=="折梁2") //计算跨度与右支座的折梁
                {
                    int H=Project.clsPub.ToInt(ico.GetParaValue("H"));
                    int L1=Project.clsPub.ToInt(ico.GetParaValue("L1"))-this.B2;
                    // Casting H to double keeps the ratio fractional: H 300 over L1 400 gives
                    // atan(0.75).
                    angle=Math.Atan((double)H/L1);
                    angle2=Math.Atan((double)H/(this.L0-L1));
                }
                string wz=ico.GetParaValue("WZ");
                wz=Project.clsPub.GetWffsBySwapPara(al_PX,wz); //计算位置表达式
                int ll=Project.clsPub.ROUND(this.H/Math.Sin(angle+angle2));
                cakeInfo.A=ll-BHC;
                cakeInfo.B=Project.clsPub.ToInt(Project.clsPub.CalExpression(wz));
                cakeInfo.Wffs=cakeInfo.A.ToString()+"+"+wz; 
            }
            return cakeInfo;
        }
        /// <summary>
        /// 获得图案中箍筋的加密长度
        /// </summary>
        /// <returns></returns>
        public int GetLen_JM_Ply()
        {
            // Densified length at the bend: H/tan(angle+angle2) rounded, plus the evaluated WZ,
            // with 'd' taken from the diameter of J_D's first tag. The angles are found as in
            // GetCaleInfo_Mao_Ply. With no pattern, the result is 0.
            PE.Format.clsTag gou=new PE.Format.clsTag(this.J_D);
            ArrayList al_PX=new ArrayList(); //用于替换
            PE.Para.clsBasePara bP=new clsBasePara();
            bP.Name="d";
            bP.Value=gou.TagJ.Dia.ToString();
            al_PX.Add(bP);
            int len=0;
            if(Ply_Str!="") //有图案
            {
                PE.Ico.clsIco ico=new PE.Ico.clsIco(Ply_Str);
                double angle=0;double angle2=0;
                if(ico.Name=="折梁1") //按照钢梁情况进行计算（异形梁，现重新修改直线板不能用此算法）
                {
                    angle=Project.clsPub.ToDouble(ico.GetParaValue("Angle1"));
                    angle2=Project.clsPub.ToDouble(ico.GetParaValue("Angle2"));
                }
                else if(ico.Name=="折梁2") //计算跨度与右支座的折梁
                {
                    int L1=Project.clsPub.ToInt(ico.GetParaValue("L1"))-this.B2;
                    int H=Project.clsPub.ToInt(ico.GetParaValue("H"));                    
                    angle=Math.Atan((double)H/L1);
                    angle2=Math.Atan((double)H/(this.L0-L1));
                }
                string wz=ico.GetParaValue("WZ");
                wz=Project.clsPub.GetWffsBySwapPara(al_PX,wz);
                len=Project.clsPub.ROUND(this.H/Math.Tan(angle+angle2))+Project.clsPub.ToInt(Project.clsPub.CalExpression(wz));
            }
            return len;
        }
        #endregion

        /// <summary>
        /// clsCakeL的克隆方法。
        /// </summary>
        /// <returns></returns>
        public clsCakeL Clone()
        {
            // Copies field by field into a new instance that shares the standard and the save
            // path. A field not assigned below, such as J_DiaoJin, J_UpGuanTong, J_JiaYe or
            // Num_DownJ, keeps the default of a fresh object, so a new field must be added here to
            // carry over. The pattern fields and the already adjusted L are copied as they are,
            // without going through SetPlyStr.
            clsCakeL ret=new clsCakeL(this.m_Standard,this.m_SavePath);
            ret.Code=this.Code;
            ret.L=this.L;
            ret.B=this.B;
            ret.H=this.H;
            ret.B1=this.B1;
            ret.B2=this.B2;
            ret.B3=this.B3;
            ret.B4=this.B4;
            ret.BH1=this.BH1;
            ret.BH2=this.BH2;
            ret.BHC=this.BHC;
            ret.BL=this.BL;
            ret.BL_Str=this.BL_Str;
            ret.BH_Str=this.BH_Str;
            ret.C1=this.C1;
            ret.C2=this.C2;
            ret.Elavation=this.Elavation;
            ret.Hc=this.Hc;
            ret.J_A=this.J_A;ret.J_B=this.J_B;ret.J_C=this.J_C;ret.J_D=this.J_D;
            ret.J_GuJin=this.J_GuJin;
            ret.J_GuJin_F=this.J_GuJin_F;
            ret.J_JiaLi=this.J_JiaLi;ret.J_LaJie=this.J_LaJie;
            ret.J_Yao=this.J_Yao;
            ret.Kind=this.Kind;ret.JKind=this.JKind;
            ret.JMKind_Str=this.JMKind_Str;
            ret.Len_GuJ=this.Len_GuJ;
            ret.DefineRow=this.DefineRow;
            ret.Len_MoreJM=this.Len_MoreJM;
            ret.Space_MoreJM=this.Space_MoreJM;
            ret.DocKind_Left=this.DocKind_Left;
            ret.DocKind_Right=this.DocKind_Right;
            ret.L_Extend=this.L_Extend;
            ret.Count_DaJie=this.Count_DaJie;
            ret.Len_DaJie=this.Len_DaJie;
            ret.MinSpace_GuJ=this.MinSpace_GuJ;
            ret.Ply_Str=this.Ply_Str;
            ret.L_Left_Ply=this.L_Left_Ply;
            ret.L_Right_Ply=this.L_Right_Ply;
            ret.CrossL=this.CrossL;
            ret.T_Concrete=this.T_Concrete;
            ret.T_Template=this.T_Template;
            ret.DE_Concrete=this.DE_Concrete;
            ret.DE_Template=this.DE_Template;
            ret.Para_WorkNumCaleKind=this.Para_WorkNumCaleKind;
            ret.Cale_JS=this.Cale_JS;
            ret.NumCalcKind=this.NumCalcKind;
            ret.Is_WM=this.Is_WM;
            return ret;
        }

        #region 混凝土相关函数
        /// <summary>
        /// 获得竖向混凝土字符串（壳量专用）
        /// </summary>
        /// <param name="p_caleKind_L">左支座计算方式</param>
        /// <param name="p_caleKind_R">右支座计算方式</param>
        /// <returns></returns>
        public string GetWffs_V(string p_caleKind_L,string p_caleKind_R)
        {
            // Concrete expression as text. If either support kind is '不计算', or L is not positive,
            // the result is an empty string. The base term is B times (H-BH1), or H minus the mean
            // of BH1 and BH2 when they differ, times the length from GetL_Calc minus the CrossL
            // parts, with every value divided by 1000. Special sections either add an area term s2
            // or replace the base term.
            string retStr="";
            if(p_caleKind_L=="不计算"||p_caleKind_R=="不计算")return ""; //不计算墙的情况
            if(this.L<=0)return ""; //不计算的情况
            double a=0;
            double b=0;
            double l=0;
            a=this.B/1000.0;
            if(this.BH1==this.BH2)
            {
                b=(this.H-this.BH1)/1000.0;
            }
            else
            { //使用均值
                // Taking the mean with 2.0 avoids integer halving: BH1 100 and BH2 151 give
                // H-125.5.
                b=(this.H-(this.BH1+this.BH2)/2.0)/1000;
            }
            // Example: B 200, H 500, BH1=BH2=120, L 6000, both kinds other than '轴线' and '至外边',
            // and B2=B3=200. The result is '0.2*0.38*5.6'.
            l=this.GetL_Calc(this.L,p_caleKind_L,p_caleKind_R)/1000.0; //按智能建筑模型中的方式
            int crossLen=GetCrossLen_L_V();
            if(crossLen>0) //扣除锐角长度
            {
                l-=(crossLen/1000.0);
            }
            
            string s=a.ToString()+"*"+b.ToString();
            string s2="";
            if(this.JMKind_Str != "") //加上异形部分面积
            {
                PE.Ico.clsIco ico=new PE.Ico.clsIco(this.JMKind_Str);
                if(ico.Name=="KL截面类型2")
                {
                    int a1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int b1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    // 'KL截面类型2' adds the integer mean of B1 and B2, times H1.
                    int c=(a1+a2)/2;
                    double cc=c/1000.0;
                    double bb=b1/1000.0;
                    s2=cc.ToString()+"*"+bb.ToString();
                }
                else if(ico.Name=="KL截面类型2-1")
                {
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int b1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    int c=a2;
                    double cc=c/1000.0;
                    double bb=b1/1000.0;
                    s2=cc.ToString()+"*"+bb.ToString()+"/2";
                }
                else if(ico.Name=="KL截面类型3")
                {
                    int B1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int B2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    double b1=B1/1000.0;
                    double b2=B2/1000.0;
                    double h1=H2/1000.0;
                    double h2=H3/1000.0;
                    // Type 3 adds two trapezoids of heights H2 and H3 over B1 and B2, rounded to 3
                    // places.
                    double s1=(h1+h2)*b1/2.0;
                    double s2_1=(h1+h2)*b2/2.0;
                    double s22=Math.Round(s1+s2_1,3);
                    s2=s22.ToString();
                }
                else if(ico.Name=="KL截面类型3-1")
                {
                    int B2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    double b2=B2/1000.0;
                    double h1=H2/1000.0;
                    double h2=H3/1000.0;
                    double s2_1=(h1+h2)*b2/2.0;
                    double s22=Math.Round(s2_1,3);
                    s2=s22.ToString();
                }
                else if(ico.Name=="KL截面类型3-2")
                {
                    int B1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int B2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int H1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    int H4=Project.clsPub.ToInt(ico.GetParaValue("H4"));
                    double b1=B1/1000.0;
                    double b2=B2/1000.0;
                    double h1=H1/1000.0;
                    double h2=H2/1000.0;
                    double h3=H3/1000.0;
                    double h4=H4/1000.0;
                    double s1=(h1+h2+h1)*b1/2.0;
                    double s2_1=(h3+h4+h3)*b2/2.0;
                    double s22=Math.Round(s1+s2_1,3);
                    s2=s22.ToString();
                }
                else if(ico.Name=="KL截面类型4" ||ico.Name=="KL截面类型5") 
                {
                    int B2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    double b2=B2/1000.0;
                    double h2=H2/1000.0;
                    double s2_1=(h2+b2+h2)*b2/2.0;
                    double s22=Math.Round(s2_1,3);
                    // Types 4 and 5 add a plain B2*H2 term as text.
                    s2=b2.ToString()+"*"+h2.ToString();
                }
                else if(ico.Name=="KL截面类型(梯形1)")
                {
                    int B_Up=Project.clsPub.ToInt(ico.GetParaValue("B_Up"));
                    double bb2=B_Up/1000.0;
                    // The trapezoid types replace the base term s rather than adding s2.
                    s="("+bb2.ToString()+"+"+a.ToString()+")*"+b.ToString()+"/2";
                }
                else if(ico.Name=="KL截面类型(梯形2)")
                {
                    int H_Right=Project.clsPub.ToInt(ico.GetParaValue("H_Right"));
                    double hh2=H_Right/1000.0;
                    s="("+hh2.ToString()+"+"+b.ToString()+")*"+a.ToString()+"/2";
                }
            }
            // A BH_Str with '(' and '/' after its first character describes segments such as
            // '120(2000)/150'. Each segment gets its own H-BH term and its own length, and the
            // support rules apply only at the two outer ends. In this case CrossL is not deducted,
            // and s is rebuilt as a*b for each segment.
            if(this.BH_Str !=""&&this.BH_Str.IndexOf('(')>0&&this.BH_Str.IndexOf('/')>0)
            {//输入连梁分段变截面的情况
                int ct=GetBHCount();
                retStr="";
                for(int m=0;m<ct;m++)
                {
                    int bhTmp=GetSplitBH(m);
                    int lTmp=GetSplitL(m);
                    if(m==0) //开头
                    {
                        l=GetL_Calc(lTmp,p_caleKind_L,"轴线");
                    }
                    else if(m==ct-1) //尾部
                    {
                        l=GetL_Calc(lTmp,"轴线",p_caleKind_R);
                    }
                    else
                    {
                        l=lTmp;
                    }
                    l=l/1000;
                    b=(this.H-bhTmp)/1000.0;
                    s=a.ToString()+"*"+b.ToString();
                    if(retStr=="")
                    {
                        if(s2!="")
                            retStr="("+s+"+"+s2+")*"+l.ToString();
                        else
                            retStr=s+"*"+l.ToString();
                    }
                    else
                    {
                        if(s2!="")
                            retStr=retStr+"+("+s+"+"+s2+")*"+l.ToString();
                        else
                            retStr=retStr+"+"+s+"*"+l.ToString();
                    }
                }
            }
            else
            {
                if(s2=="")
                {
                    retStr=s+"*"+l.ToString();
                }
                else
                {
                    retStr="("+s+"+"+s2+")*"+l.ToString();
                }
            }
            // T_Concrete is appended directly when IsOperator accepts its first character, and
            // after a '+' otherwise. The non-empty check protects the Substring(0,1) call.
            if(T_Concrete!="")
            {
                if(Project.clsCaleWorkNum.IsOperator(T_Concrete.Substring(0,1)))
                    retStr+=T_Concrete;
                else
                    retStr=retStr+"+"+T_Concrete;
            }
            return retStr;
        }
        /// <summary>
        /// 获得横向混凝土字符串（壳量专用）
        /// </summary>
        /// <param name="p_caleKind_L">左支座计算方式</param>
        /// <param name="p_caleKind_R">右支座计算方式</param>
        /// <param name="p_calePlace">计算部位（All：板底及两侧，Blow：板底，Side：两侧）</param>
        /// <returns></returns>
        public string GetWffs_M(string p_caleKind_L,string p_caleKind_R,string p_calePlace)
        {
            // Formwork expression as text: the bottom a=B times a bottom length, plus the two side
            // heights b and h times a side length, with the same early returns as GetWffs_V.
            // p_calePlace 'All' gives bottom plus sides, 'Blow' the bottom only, and 'Side' the
            // sides only.
            double a=0;
            double b=0;
            double h=0;
            double l=0;
            if(p_caleKind_L=="不计算"||p_caleKind_R=="不计算")return ""; //不计算墙的情况
            if(this.L<=0)return ""; //不计算的情况
            a=B/1000.0;
            b=H/1000.0;
            h=H/1000.0;
            // This l is only a starting value; both branches below assign it again.
            l=(L-B2-B3)/1000.0;
            int crossLen=GetCrossLen_L_M();

            string retStr="";
            if(this.JMKind_Str != "") //加上异形部分的长度
            {
                PE.Ico.clsIco ico=new PE.Ico.clsIco(this.JMKind_Str);
                if(ico.Name=="KL截面类型2")
                {
                    int a1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int b1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    // Type 2 lengthens each side by its slope length minus H1, so B1 300 and H1
                    // 400 add 100 to b.
                    int bb1=Project.clsPub.ROUND(Math.Sqrt(a1*a1+b1*b1)-b1);
                    int bb2=Project.clsPub.ROUND(Math.Sqrt(a2*a2+b1*b1)-b1);
                    b+=bb1/1000.0;h+=bb2/1000.0;
                }
                else if(ico.Name=="KL截面类型2-1")
                {
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int b1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    int bb2=Project.clsPub.ROUND(Math.Sqrt(a2*a2+b1*b1)-b1);
                    h+=bb2/1000.0;
                }
                else if(ico.Name=="KL截面类型3")
                {
                    int a1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    // Type 3 adds the full slope length between H2 and H3, over B1 and over B2.
                    int bb1=Project.clsPub.ToInt(Math.Sqrt((H3-H2)*(H3-H2)+a1*a1));
                    int bb2=Project.clsPub.ToInt(Math.Sqrt((H3-H2)*(H3-H2)+a2*a2));
                    b+=bb1/1000.0;h+=bb2/1000.0;
                }
                else if(ico.Name=="KL截面类型3-1")
                {
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int bb2=Project.clsPub.ToInt(Math.Sqrt((H3-H2)*(H3-H2)+a2*a2));
                    h+=bb2/1000.0;
                }
                else if(ico.Name=="KL截面类型3-2")
                {
                    int a1=Project.clsPub.ToInt(ico.GetParaValue("B1"));
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    int h1=Project.clsPub.ToInt(ico.GetParaValue("H1"));
                    int H2=Project.clsPub.ToInt(ico.GetParaValue("H2"));
                    int H3=Project.clsPub.ToInt(ico.GetParaValue("H3"));
                    int H4=Project.clsPub.ToInt(ico.GetParaValue("H4"));

                    int bb1=Project.clsPub.ToInt(Math.Sqrt(H2*H2+a1*a1));
                    int bb2=Project.clsPub.ToInt(Math.Sqrt(H4*H4+a2*a2));
                    b+=bb1/1000.0;h+=bb2/1000.0;
                }
                else if(ico.Name=="KL截面类型4"||ico.Name=="KL截面类型5") 
                {
                    int a2=Project.clsPub.ToInt(ico.GetParaValue("B2"));
                    // Types 4 and 5 widen the bottom by B2.
                    a+=a2/1000.0;
                }
                else if(ico.Name=="KL截面类型(梯形1)")
                {
                    int B_Up=Project.clsPub.ToInt(ico.GetParaValue("B_Up"));
                    // Trapezoid type 1 replaces side b with the slanted side built from the width
                    // difference and H.
                    b=Project.clsPub.ROUND(Math.Sqrt((B-B_Up)*(B-B_Up)+H*H))/1000.0;
                }
                else if(ico.Name=="KL截面类型(梯形2)")
                {
                    int H_Right=Project.clsPub.ToInt(ico.GetParaValue("H_Right"));
                    b=H_Right/1000.0;
                    // Trapezoid type 2 replaces side b with H_Right, and the bottom a with the
                    // slanted top built from the height difference and B.
                    a=Project.clsPub.ROUND(Math.Sqrt((H-H_Right)*(H-H_Right)+B*B))/1000.0;
                }
            }

            
            if(this.BH_Str !=""&&this.BH_Str.IndexOf('(')>0&&this.BH_Str.IndexOf('/')>0)
            {//输入连梁分段变截面的情况
                int ct=GetBHCount();
                retStr="";
                for(int m=0;m<ct;m++)
                {
                    int bhTmp=GetSplitBH(m);
                    int lTmp=GetSplitL(m);
                    if(m==0) //开头
                    {
                        l=GetL_Calc(lTmp,p_caleKind_L,"轴线");
                    }
                    else if(m==ct-1) //尾部
                    {
                        l=GetL_Calc(lTmp,"轴线",p_caleKind_R);
                    }
                    else
                    {
                        l=lTmp;
                    }
                    l=l/1000;
                    // Each segment subtracts its own BH from both sides. Side b is exempt when BL
                    // is 1, or when the segment text contains B or b after its first character.
                    double bNow=b-bhTmp/1000.0;
                    if(BL==1) //连梁的情况
                    {
                        bNow=b;
                    }
                    else
                    {
                        if(this.GetSplitBL(m)==1) //连梁的情况
                        {
                            bNow=b;
                        }
                    }
                    double hNow=h-bhTmp/1000.0;
                    if(retStr=="")
                    {
                        retStr="("+bNow.ToString()+"+"+hNow.ToString()+")*"+l.ToString();
                    }
                    else
                    {
                        retStr=retStr+"+("+bNow.ToString()+"+"+hNow.ToString()+")*"+l.ToString();
                    }
                }
                // The bottom over L-B2-B3 is added once for 'All', or replaces the side sum for
                // 'Blow'; 'Side' keeps only the sides.
                double blow=(L-B2-B3)/1000.0;
                if(p_calePlace=="All") //两边都算
                {
                    retStr=retStr+"+"+a.ToString()+"*"+blow.ToString();
                }
                else if(p_calePlace=="Blow") //算板底
                {
                    retStr=a.ToString()+"*"+blow.ToString();
                }
            }
            else
            {
                // Non-segmented case: the CrossL total comes off both the side length and the
                // bottom length.
                l=GetL_Calc(L,p_caleKind_L,p_caleKind_R)/1000.0; //按智能建筑模型中的方式（扣除了支座宽度）
                double blow=(L-B2-B3)/1000.0; //板底计算长度（扣除了支座宽度）

                if(crossLen>0) //扣除锐角长度
                {
                    l-=(crossLen/1000.0);
                    blow-=(crossLen/1000.0);
                }
                // With BL 1, only side h loses BH2; otherwise b loses BH1 and h loses BH2.
                if(BL==1) //连梁的情况
                {
                    h-=BH2/1000.0;
                }
                else
                {
                    b-=BH1/1000.0;
                    h-=BH2/1000.0;
                }
                // Equal lengths allow a single bracket. B 200, H 500, BH1=BH2=120 and 5.6 for both
                // lengths give '(0.2+0.38+0.38)*5.6' for 'All'.
                if(blow==l)
                {
                    if(p_calePlace=="All") //两边都算
                    {
                        retStr="("+a.ToString()+"+"+  //算板底的需要加
                            b.ToString()+"+"+h.ToString()+")*"+l.ToString();
                    }
                    else if(p_calePlace=="Blow") //算板底
                    {
                        retStr=a.ToString()+"*"+l.ToString();
                    }
                    else if(p_calePlace=="Side") //算两侧
                    {
                        retStr="("+b.ToString()+"+"+h.ToString()+")*"+l.ToString();
                    }
                }
                else
                {
                    if(p_calePlace=="All") //两边都算
                    {
                        retStr=a.ToString()+"*"+blow.ToString()+"+("+
                            b.ToString()+"+"+h.ToString()+")*"+l.ToString();
                    }
                    else if(p_calePlace=="Blow") //算板底
                    {
                        retStr=a.ToString()+"*"+blow.ToString();
                    }
                    else if(p_calePlace=="Side") //算两侧
                    {
                        retStr="("+b.ToString()+"+"+h.ToString()+")*"+l.ToString();
                    }
                }
                // BL above 1 with a non-empty BL_Str adds BH1 times a length based on BL. The last
                // letter of BL_Str, in any case, applies the left ('L') or right ('R') support
                // rule; any other letter takes BL as it is. The text ' @边梁增加' follows the added
                // term.
                if(this.BL>1&&this.BL_Str!=""&&(p_calePlace=="All"||p_calePlace=="Side")) //有边梁的情况
                {  
                    string key=BL_Str.Substring(BL_Str.Length-1).ToUpper();
                    if(key=="L")l=GetL_Calc(BL,p_caleKind_L,"轴线")/1000.0;
                    else if(key=="R")l=GetL_Calc(BL,"轴线",p_caleKind_R)/1000.0;
                    else l=BL/1000.0;
                    double b_bl=BH1/1000.0;
                    retStr=retStr+"+"+b_bl.ToString()+"*"+l.ToString()+" @边梁增加";
                }
            }
            // T_Template is appended by the same rule as T_Concrete in GetWffs_V.
            if(T_Template!="")
            {
                if(Project.clsCaleWorkNum.IsOperator(T_Template.Substring(0,1)))
                    retStr+=T_Template;
                else
                    retStr=retStr+"+"+T_Template;
            }
            return retStr;
        }
        /// <summary>
        /// 获得横向混凝土字符串（壳量专用,不计板底模板）
        /// </summary>
        /// <param name="p_caleKind_L">左支座计算方式</param>
        /// <param name="p_caleKind_R">右支座计算方式</param>
        /// <returns></returns>
        public string GetWffs_M_WithoutBlow(string p_caleKind_L,string p_caleKind_R)
        {
            // Sides only, with no handling of section types, segments, CrossL or BL: (H-BH1) and
            // (H-BH2) times a length built the way GetL_Calc builds it. For example, '轴线' on the
            // left and '至外边' on the right give (L+B4)/1000.
            double a=0;
            double b=0;
            double h=0;
            double l=0;
            if(p_caleKind_L=="不计算"||p_caleKind_R=="不计算")return ""; //不计算墙的情况
            if(this.L<=0)return ""; //不计算的情况
            a=B/1000.0;
            b=(H-BH1)/1000.0;
            h=(H-BH2)/1000.0;
            l=(L-B2-B3)/1000.0;
            if(p_caleKind_L=="轴线")l=L/1000.0;
            else if(p_caleKind_L=="至外边")l=(L+B1)/1000.0;
            else l=(L-B2)/1000.0;
            if(p_caleKind_R=="轴线")l=l;
            else if(p_caleKind_R=="至外边")l+=B4/1000.0;
            else l-=B3/1000.0;
            string retStr="";
            retStr="("+b.ToString()+"+"+h.ToString()+")*"+l.ToString();
            if(T_Template!="")
            {
                if(Project.clsCaleWorkNum.IsOperator(T_Template.Substring(0,1)))
                    retStr+=T_Template;
                else
                    retStr=retStr+"+"+T_Template;
            }
            return retStr;
        }
        /// <summary>
        /// 获得横向混凝土字符串（针对超高墙的，需要分段按整数计算模板）
        /// </summary>
        /// <param name="p_caleKind">总的计算模式（"板底" 或者 "(板底+板上）"）</param>
        /// <param name="p_caleKind_MB_Left">连梁左侧墙柱边混凝土计算方式（连板底时使用）</param>
        /// <param name="p_caleKind_MB_Right">连梁右侧墙柱边混凝土计算方式（连板底时使用）</param>
        /// <returns></returns>
        public string GetWffs_M_Superhigh(string p_caleKind,string p_caleKind_MB_Left,string p_caleKind_MB_Right)
        {
            if(L<=0)return ""; //不计算的情况
            string retStr="";
            double h=(this.Hc-this.H)/1000.0;
            if(p_caleKind.IndexOf("板底")>0)
            {
                h=(this.Hc-(this.BH1+this.BH2)/2)/1000.0;
            }
            double cakL=Project.clsPub.ToDouble(p_caleKind);

            if(h>cakL)
            {
                // num is JW applied to the excess divided by 3: h 5.0 and cakL 3.6 pass about
                // 0.467.
                int num=Project.clsPub.JW((h-cakL)/3);
                double tn=Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.GetWffs_M(p_caleKind_MB_Left,p_caleKind_MB_Right,"All")));
                tn=Math.Round(tn,3);
                retStr=tn.ToString()+"*"+num.ToString();
            }
            return retStr;
        }
        /// <summary>
        /// 获得分段混凝土字符串
        /// </summary>
        /// <param name="p_caleKind"></param>
        /// <returns></returns>
        public string GetWffs_Staging(string p_caleKind)
        {
            // Substitutes named values into the template p_caleKind. L and L0 are given in
            // thousandths, along with Hc. H0 and its alias 板底标高 are Hc less clsPub.Max of BH1 and
            // BH2, 梁底标高 is Hc-H, and 层高 is Hc. Hc 3000, BH1 120 and BH2 150 give H0 2.85.
            string retStr="";
            if(L<=0)return ""; //不计算的情况
            double l=L/(double)1000;
            double l0=(L-B2-B3)/(double)1000;
            // The local Hc hides this.Hc from here on, so the integer field is written as this.Hc
            // where it is needed.
            double Hc=this.Hc/(double)1000;
            if(Hc==0)
            {
                return "";
            }
            double h0=(this.Hc-Project.clsPub.Max(this.BH1,this.BH2))/(double)1000;
            double h=(this.Hc-this.H)/(double)1000;

            System.Collections.ArrayList al1=new System.Collections.ArrayList();
            PE.Para.clsBasePara bP=new clsBasePara();
            bP.Name="L";
            bP.Value=l.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="L0";
            bP.Value=l0.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="Hc";
            bP.Value=Hc.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="H0";
            bP.Value=h0.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="板底标高";
            bP.Value=h0.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="梁底标高";
            bP.Value=h.ToString();
            al1.Add(bP);
            bP=new clsBasePara();
            bP.Name="层高";
            bP.Value=Hc.ToString();
            al1.Add(bP);
            retStr=Project.clsPub.GetWffsBySwapPara(al1,p_caleKind);
            return retStr;
        }
        #endregion
 
        /// <summary>
        /// 获得工程量参数的值（复杂计算用，其它计算用也可以）
        /// </summary>
        /// <param name="p_paraCode"></param>
        /// <returns></returns>
        public double GetWorkNumParaValue(string p_paraCode)
        {
            // Returns a single value by code, with lengths in thousandths and the result rounded
            // to 3 places. An unknown code returns 0. L1_L adds both outer widths, B1 and B4.
            double L=this.L/1000.0;
            double L0=(this.L-this.B2-this.B3)/1000.0;
            double B=this.B/1000.0;
            double H=this.H/1000.0;
            double BH1=this.BH1/1000.0;
            double BH2=this.BH2/1000.0;

            double val=0;
            if(p_paraCode=="L_L")
            {
                val=L;
            }
            else if(p_paraCode=="L0_L")
            {
                val=L0;
            }
            else if(p_paraCode=="L1_L")
            {
                val=(this.L+this.B1+this.B4)/1000.0;
            }
            else if(p_paraCode=="S0_L") //高度取均值计算（不含支座）
            {
                val=B*L0;
            }
            else if(p_paraCode=="S1_L") //高度取均值计算（含支座）
            {
                // S1_L is set only when BL is 1; otherwise it stays 0.
                if(this.BL==1)
                {
                    val=H*L0;
                }
            }
            else if(p_paraCode=="S2_L") //高度取实际值计算（不含支座）
            {
                // S2_L with BL 1 is (H-BH2)*L0, for example 0.38*5.6=2.128. Otherwise it counts
                // both sides: (H-BH1)*L0+(H-BH2)*L0.
                if(this.BL==1)
                {
                    H=H-BH2;
                    val=H*L0;
                }
                else
                {
                    double b=H-BH1;
                    double h=H-BH2;
                    val=b*L0+h*L0;
                }
            }
            return Math.Round(val,3);
        }
        //以下为内部使用函数

        private int GetBHCount() //获得变化分割的段数
        {
            // The segment count is the number of '/'-separated parts: '120(2000)/150(3000)/100'
            // gives 3, and a string without '/' gives 1.
            string s=this.BH_Str;
            string[] s2=s.Split('/');
            return s2.Length;
        }
        private int GetSplitBH(int p_Index)
        {
            // The whole segment text goes through ToInt; an index past the end gives 0.
            int bh=0;
            string s=this.BH_Str;
            string[] s2=s.Split('/');
            if(p_Index<s2.Length)
            {
                bh=Project.clsPub.ToInt(s2[p_Index]);
            }
            return bh;
        }
        private int GetSplitBL(int p_Index) //获得值类型（连梁为1）
        {
            int bl=0;
            string s=this.BH_Str;
            string[] s2=s.Split('/');
            if(p_Index<s2.Length)
            {
                // The check is IndexOf>0, so a B or b as the very first character is not counted.
                if(s2[p_Index].IndexOf("B")>0||s2[p_Index].IndexOf("b")>0)
                {//连梁
                    bl=1;
                }
            }
            return bl;
        }
        private int GetSplitL(int p_Index)
        {
            int l=0;
            string s=this.BH_Str;
            string[] s2=s.Split('/');
            if(p_Index<s2.Length)
            {
                string s3=s2[p_Index];
                string[] s4=s3.Split('(');
                
                // The segment length is the text after '('. A segment without one takes what
                // remains of L after all the segments that have one, or 0 if nothing remains. For
                // example, L 6000 with 2000 and 3000 given leaves 1000.
                if(s4.Length>1)
                    l=Project.clsPub.ToInt(s4[1]);
                else
                {
                    int l_all=0;
                    for(int m=0;m<s2.Length;m++)
                    {
                        string s5=s2[m];
                        string[] s6=s5.Split('(');
                        if(s6.Length>1)
                        {
                            l_all+=Project.clsPub.ToInt(s6[1]);
                        }
                        
                    }
                    if(this.L-l_all>0)
                    {
                        l=this.L-l_all;
                    }
                }
            }
            return l;
        }
        private int GetL_Calc(int p_L,string p_caleKind_L,string p_caleKind_R)
        {
            int l=0;
            // Left side: '轴线' keeps p_L, '至外边' adds B1, and any other kind subtracts B2. The right
            // side likewise keeps, adds B4 or subtracts B3. p_L 6000 with '至外边' and a third kind,
            // B1 250 and B3 200, gives 6050.
            if(p_caleKind_L=="轴线")l=p_L;
            else if(p_caleKind_L=="至外边")l=p_L+this.B1;
            else l=p_L-B2;
            if(p_caleKind_R=="轴线")l=l;
            else if(p_caleKind_R=="至外边")l+=this.B4;
            else l-=B3;
            return l;
        }
        private int GetCrossLen_L_V()
        {//只计算不以负号开头的值
            // Sums the CrossL parts evaluated with CalExpression, skipping empty parts and any
            // part that begins with '-'.
            int len=0;
            if(this.CrossL!="")
            {
                string[] s=this.CrossL.Split('/');
                for(int m=0;m<s.Length;m++)
                {
                    string s2=s[m];
                    if(s2 !=""&&s2.Substring(0,1)!="-")
                    {
                        len+=Project.clsPub.ToInt(Project.clsPub.CalExpression(s2));
                    }
                }
            }
            return len;
        }
        private int GetCrossLen_L_M()
        {
            int len=0;
            if(this.CrossL!="")
            {
                string[] s=this.CrossL.Split('/');
                for(int m=0;m<s.Length;m++)
                {
                    string s2=s[m];
                    if(s2 !="")
                    {
                        // A leading '-' is dropped, so the part still counts here even though
                        // GetCrossLen_L_V skips it.
                        if(s2.Substring(0,1)=="-")s2=s2.Substring(1);
                        len+=Project.clsPub.ToInt(Project.clsPub.CalExpression(s2));
                    }
                }
            }
            return len;
        }
    }
}
