/*
 * Works out the rebar items and the quantity formulas for a cantilever beam (悬挑), building on the
 * inherited beam data in clsL_Base: L, B, H, BHC, BH1, BH2, Hc, Kind, m_Standard and m_SavePath.
 * Each bar method gets its lengths by naming a rule, passing a parameter list (d, and sometimes
 * BHC and H0) to clsPub.GetRulerValue, and evaluating the returned text with clsPub.CalExpression.
 * Each resulting clsSingleJ carries two things: a numeric shape Code, and a Wffs formula text that
 * mixes numbers with the raw rule text. The top-bar methods chain into GetCakeInfo_End for the
 * free end. The stirrup methods parse J_GuJin and read bar counts and diameters from J_Top or
 * J_Down through the private helpers. The region at the end turns the same dimensions, converted
 * from mm to m, into concrete-volume and formwork-area formula strings.
 */
using System;
using System.Collections;
using Project;
using PE.GJ;
using PE.Para;
using PE.Format;
using PE;
using PE.Model_J;
using App;

namespace PE.Model_J
{
    /// <summary>
    /// 悬挑
    /// </summary>
    public class clsCakeL_XT : clsL_Base
    {
		/// <summary>
        /// 檩根部宽度
        /// </summary>
        public int     B0 = 0;

		/// <summary>
        /// 檩根部高度
        /// </summary>
        public int     H0 = 0;
        
        /// <summary>
        /// 带悬挑的梁的宽度（外侧表面到原梁边的长度）B=W+200
        /// </summary>
        public int W = 0;
        
        /// <summary>
        /// 梁根部外侧截面宽度
        /// </summary>
        public int B1 = 0;
        
        /// <summary>
        /// 梁内侧截面宽度
        /// </summary>
        public int B2 = 0;

		/// <summary>
        ///特殊配筋
        /// </summary>
        public string L_MoreLen_TopJ = "";

		/// <summary>
        /// 挑梁上部筋
        /// </summary>
        public string J_Top = "";

		/// <summary>
        /// 挑梁下部筋
        /// </summary>
        public string J_Down = "";

		/// <summary>
        /// 原梁上部筋
        /// </summary>
        public string J_Top_InL = "";

		/// <summary>
        /// 原梁下部筋
        /// </summary>
        public string J_Down_InL = "";

		/// <summary>
        /// 腰筋
        /// </summary>
        public string J_Yao = "";

		/// <summary>
        /// 箍筋
        /// </summary>
        public string J_GuJin = "";

        /// <summary>
        /// 拉条
        /// </summary>
        public string J_LaJie = "";

		/// <summary>
        /// 工程数目之计算公式(=1换行，=2同行并列，=3附加置位筋)
        /// </summary>
        public int CalcWorkNum = 1;
		
		/// <summary>
        /// 悬挑类别
        /// </summary>
        public string XTKind = "";

        /// <summary>
        /// Placed in front of "+1" to form the calculation kind passed to the stirrup-count
        /// helpers, giving "进位+1" by default.
        /// </summary>
        public string NumCalcKind = "进位";

		/// <summary>
        /// 计算精度：0=不处理,1=四舍五入，2=进位，3=舍去
        /// </summary>
        public int Cale_JS = 0;

        public string DE_Concrete = "";

        public string DE_Template = "";

        /// <summary>
        /// Sets no fields, so B0, H0, W and the tag strings keep their zero or empty defaults until
        /// the caller assigns them.
        /// </summary>
        public clsCakeL_XT()
        {
        }

        /// <summary>
        /// Passes the standard and the save path to the base; every rule lookup in this class sends
        /// m_Standard and m_SavePath with it.
        /// </summary>
        public clsCakeL_XT(string p_Standard, string p_SavePath)
            : base(p_Standard, p_SavePath){
        }

        /// <summary>
        /// 获取两端支座处连续筋的锚入长度 
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <returns></returns>
        public clsCakeInfo GetCakeInfo_End(PE.GJ.clsTagJ p_tagJ)
        {
            // Describes the free end of a bar as segment lengths A to E, a shape Kind and a
            // formula Wffs. The parameter list gives d, BHC and H0 to the rule expressions.
            clsCakeInfo rtn = new clsCakeInfo();
            ArrayList paraList = new ArrayList();
            clsBasePara paraItem = new clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            paraItem = new clsBasePara();
            paraItem.Name = "BHC";
            paraItem.Value = this.BHC.ToString();
            paraList.Add(paraItem);

            paraItem = new clsBasePara();
            paraItem.Name = "H0";
            paraItem.Value = this.H0.ToString();
            paraList.Add(paraItem);
            // Loc 2 marks a bottom-position bar. Its end length is either a literal count or a
            // rule multiple of L; both cases have no bend (B = 0).
            if (p_tagJ.Loc == 2)
            {
                // A NoMaoCount above 100 is taken as a length in mm and used as it stands.
                if (p_tagJ.NoMaoCount > 100)
                {
                    rtn.Wffs = p_tagJ.NoMaoCount.ToString();
                    rtn.A = p_tagJ.NoMaoCount;
                    rtn.B = 0;
                }
                else
                {
                    //张力端部长度
                    string strL1;
                    strL1 = clsPub.GetRulerValue(paraList, "挑梁下排筋长度倍数", this.m_Standard, this.m_SavePath);
                    // The rule text is multiplied by the span. For example, a rule "0.8" with L =
                    // 1500 gives Wffs "0.8*1500" and A = 1200.
                    rtn.Wffs = strL1 + "*" + this.L.ToString();
                    rtn.A = clsPub.ToInt(clsPub.CalExpression(rtn.Wffs));
                    rtn.B = 0;
                }
            }
            else
            {
                // For other positions, NoMaoCount 0 to 3 chooses the end shape and is copied into
                // Kind. Any other value returns the default clsCakeInfo with no lengths set.
                if (p_tagJ.NoMaoCount == 0)
                {
                    //张力端部长度
                    string strL11;
                    strL11 = clsPub.GetRulerValue(paraList, "挑梁主筋端部弯折长度", this.m_Standard, this.m_SavePath);
                    // Shape 0 is a straight run to the cover plus a rule bend; for example, L =
                    // 2000 and BHC = 25 give A = 1975.
                    rtn.A = this.L - this.BHC;
                    rtn.B = clsPub.ToInt(clsPub.CalExpressionWithFun(strL11));
                    rtn.Wffs = strL11 + "+" + this.L.ToString() + "-" + this.BHC.ToString();
                    rtn.Kind = 0; ;
                }
                else if (p_tagJ.NoMaoCount == 1)
                {
                    rtn.A = this.L - this.BHC;
                    // Shape 1 drops through the depth at the root less two covers; with H0 = 400
                    // and BHC = 25, B = 350. C is the run across the widened part, W + 50.
                    rtn.B = this.H0 - 2 * this.BHC;
                    rtn.C = this.W + 50;

                    double dbJiaoDu;
                    dbJiaoDu = clsPub.ToDouble(clsPub.GetRulerValue(paraList, "挑梁主筋端部弯折角度", this.m_Standard, this.m_SavePath));

                    //sin @alpha
                    double sin_jiaodu = clsPub.SIN(dbJiaoDu);

                    //余带斜筋长度(要求超过Wbl/2)
                    rtn.D = (int)((this.H0 - 2 * this.BHC) / sin_jiaodu);


                    //(H0-2*B)+Wbl+50+余带斜筋长度+吊筋水平段长度
                    string strResult1;
                    strResult1 = clsPub.GetRulerValue(paraList, "吊筋水平段长度", this.m_Standard, this.m_SavePath);
                    rtn.E = clsPub.ToInt(clsPub.CalExpression(strResult1));
                    // Wffs keeps the hanger-bar rule text as written, while E holds only its
                    // evaluated number.
                    rtn.Wffs = "(" + this.H0.ToString() + "-2*" + this.BHC.ToString() + "+" + W.ToString() + "+50+" + rtn.D.ToString() + "+" + strResult1 + ")+" + this.L.ToString() + "-" + this.BHC.ToString();
                    rtn.Kind = 1;
                }
                else if (p_tagJ.NoMaoCount == 2)
                {
                    rtn.A = this.L - this.BHC;
                    rtn.B = this.H0 - 2 * this.BHC;
                    rtn.C = this.W + 50;
                    // Shape 2 uses the same segments as shape 1, but D is the plain vertical drop
                    // H0 - 2*BHC with no angle, so no angle rule is read.
                    rtn.D = H0 - 2 * this.BHC;


                    //(H0-2*B)+Wbl+50+余带斜筋长度+吊筋水平段长度
                    string strResult1;
                    strResult1 = clsPub.GetRulerValue(paraList, "吊筋水平段长度", this.m_Standard, this.m_SavePath);
                    rtn.E = clsPub.ToInt(clsPub.CalExpression(strResult1));
                    rtn.Wffs = "(" + this.H0.ToString() + "-2*" + this.BHC.ToString() + "+" + W.ToString() + "+50+" + rtn.D.ToString()
                        + "+" + strResult1 + ")+" + this.L.ToString() + "-" + this.BHC.ToString();
                    rtn.Kind = 2;
                }
                else if (p_tagJ.NoMaoCount == 3)
                {
                    //sin @alpha
                    double sin_jiaodu;
                    double dbJiaoDu;
                    dbJiaoDu = clsPub.ToDouble(clsPub.GetRulerValue(paraList, "挑梁主筋端部弯折角度", this.m_Standard, this.m_SavePath));
                    //余带斜筋为锚固 B-3*mbc
                    sin_jiaodu = clsPub.SIN(dbJiaoDu);
                    // Shape 3 subtracts three covers for the sloped tail D, while B, the main
                    // sloped leg, uses two covers.
                    rtn.D = (int)((this.H0 - 3 * this.BHC) / sin_jiaodu);


                    //水平弯折段长度到水平端点距离为la,所以要减去
                    string strResult1;
                    strResult1 = clsPub.GetRulerValue(paraList, "挑梁主筋端部水平弯折长度", this.m_Standard, this.m_SavePath);
                    rtn.B = (int)((this.H0 - 2 * this.BHC) / clsPub.SIN(dbJiaoDu));

                    // A is the horizontal bend length from the rule.
                    rtn.A = clsPub.ToInt(clsPub.CalExpression(strResult1));
                    //L - BHC - 50wh斜筋
                    rtn.C = (int)(-rtn.A * 2 - (this.H0 - 2 * this.BHC) / clsPub.TAN(dbJiaoDu));
                    // C is still negative here, so its own "-" sign makes this text read as L
                    // minus that offset, for example "...+2000-950".
                    rtn.Wffs = rtn.B.ToString() + "+" + strResult1 + "+" + this.L.ToString() + rtn.C.ToString();
                    // C becomes the actual straight length; in the example above, 2000 - 950 =
                    // 1050.
                    rtn.C = this.L + rtn.C;
                    rtn.Kind = 3;
                }
            }

            return rtn;
        }
        
        /// <summary>
        /// 获取挑梁上部筋 
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Top(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI) {
            // Builds the right (anchored) end of a top bar and then hands it to the overload that
            // adds the free end.
            clsCakeInfo cakeInfo_Right = new clsCakeInfo();
            ArrayList paraList = new ArrayList();
            clsBasePara paraItem = new clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            // A non-empty L_MoreLen_TopJ replaces the computed end: d is put in for its parameter,
            // it is evaluated into A, and it has no bend.
            if (this.L_MoreLen_TopJ != "") {
                cakeInfo_Right.A = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(paraList, this.L_MoreLen_TopJ)));
                cakeInfo_Right.B = 0;
                cakeInfo_Right.Wffs = this.L_MoreLen_TopJ;
            }
            else {
                int iSum_B;
                string strResult1;
                int iResult1;

                // B1 + B2 is the width the bar crosses before it bends down at the support.
                iSum_B = B1 + B2;
                strResult1 = clsPub.GetRulerValue(paraList, "纯悬挑梁上部筋最小弯折长度", this.m_Standard, this.m_SavePath);
                iResult1 = clsPub.ToInt(clsPub.CalExpression(strResult1));
                // The bend is whichever is larger: the rule minimum, or what is still needed to
                // reach MaoLen. For example, B1 = 200, B2 = 300, BHC = 25 and MaoLen = 800 leave
                // 325. A rule value of 240 gives B = 325 with p_CI.MaoWffs as the text. A rule
                // value of 400 (or exactly 325) takes the else branch and gives B equal to the
                // rule value.
                if (iResult1 < p_CI.MaoLen - iSum_B + this.BHC) {
                    cakeInfo_Right.A = iSum_B - this.BHC;
                    cakeInfo_Right.B = p_CI.MaoLen - iSum_B + this.BHC;
                    cakeInfo_Right.Wffs = p_CI.MaoWffs;
                }
                else {
                    cakeInfo_Right.A = iSum_B - this.BHC;
                    cakeInfo_Right.B = iResult1;
                    cakeInfo_Right.Wffs = iSum_B.ToString() + "-" + this.BHC.ToString() + "+" + strResult1;
                }
            }

            return GetSingleJ_Top(p_tagJ, cakeInfo_Right, p_CI);
        }

        /// <summary>
        /// 获取挑梁上部筋 
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Top(PE.GJ.clsTagJ p_tagJ, clsCakeInfo p_cakeInfo_Right, PE.Format.clsCaleInfo p_CI) {
            PE.GJ.clsSingleJ rtn_SinItem = new PE.GJ.clsSingleJ(p_tagJ);
            // The left, free end always comes from GetCakeInfo_End, so its shape follows the tag's
            // Loc and NoMaoCount.
            PE.Model_J.clsCakeInfo cakeInfo_Left = this.GetCakeInfo_End(p_tagJ);
            PE.Model_J.clsCakeInfo cakeInfo_Right = p_cakeInfo_Right;
            // A positive Len on the tag overrides the right end with a straight length of that
            // value and no bend.
            if (p_tagJ.Len > 0) {
                cakeInfo_Right.Wffs = p_tagJ.Len.ToString();
                cakeInfo_Right.A = p_tagJ.Len;
                cakeInfo_Right.B = 0;
            }

            rtn_SinItem.Name = "B位置筋";
            rtn_SinItem.Num = p_tagJ.Num;
            rtn_SinItem.Rate = p_tagJ.Rate;
            rtn_SinItem.Dia = p_tagJ.Dia;
            rtn_SinItem.Wffs = cakeInfo_Left.Wffs + "+" + cakeInfo_Right.Wffs;
            // The shape code is built by the inherited GetJCode_Up from both end descriptions,
            // with "悬挑" and "锚固" as the end kinds.
            rtn_SinItem.Code = this.GetJCode_Up(0, p_tagJ, "悬挑", "锚固", cakeInfo_Left, cakeInfo_Right);

            return rtn_SinItem;
        }

        /// <summary>
        /// 获取挑梁下部筋(位置筋)
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Down_WZ(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, clsCakeInfo p_cakeInfo_Right)
        {
            // The rule parameter named "H" is given H0, the root depth, not H.
            ArrayList paraList = new ArrayList();
            clsBasePara paraItem = new clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            paraItem = new clsBasePara();
            paraItem.Name = "H";
            paraItem.Value = this.H0.ToString();
            paraList.Add(paraItem);

            paraItem = new clsBasePara();
            paraItem.Name = "BHC";
            paraItem.Value = this.BHC.ToString();
            paraList.Add(paraItem);

            string strWz = "";
            strWz = clsPub.GetRulerValue(paraList, "下部筋外伸端弯锚长度", this.m_Standard, this.m_SavePath);
            // The rule text goes to the overload without being evaluated; that overload puts in d
            // and evaluates it.
            return this.GetSingleJ_Down_WZ(p_tagJ, p_CI, p_cakeInfo_Right, strWz);
        }

        /// <summary>
        /// 获取挑梁下部筋(位置筋)
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <param name="p_WZ">下部筋外伸端弯锚长度</param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Down_WZ(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, clsCakeInfo p_cakeInfo_Right, string p_WZ) {
            PE.GJ.clsSingleJ rtn = new PE.GJ.clsSingleJ(p_tagJ);
            ArrayList paraList = new ArrayList();
            clsBasePara paraItem = new clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            // d is put into the bend text before it goes into the formula, so Wffs shows numbers
            // rather than the symbol.
            string strResult1 = clsPub.GetWffsBySwapPara(paraList, p_WZ);
            PE.Model_J.clsCakeInfo cakeInfo_Left = new PE.Model_J.clsCakeInfo();
            int len_L = this.L;
            // For Kind "端部外伸(三)" the bar follows the sloped bottom, so its length is the
            // hypotenuse of L and H - H0. For example, L = 1500, H = 600 and H0 = 400 give
            // sqrt(2290000), about 1513.
            if (this.Kind == "端部外伸(三)") {
                len_L = clsPub.ROUND(Math.Sqrt((double)(len_L * len_L + (this.H - this.H0) * (this.H - this.H0))));
            }
            cakeInfo_Left.Wffs = len_L.ToString() + "-" + this.BHC.ToString() + "+" + strResult1;
            cakeInfo_Left.A = len_L - this.BHC;
            cakeInfo_Left.B = clsPub.ToInt(clsPub.CalExpression(strResult1));
            PE.Model_J.clsCakeInfo cakeInfo_Right = p_cakeInfo_Right;

            rtn.Name = "底部筋";
            rtn.Num = p_tagJ.Num;
            rtn.Rate = p_tagJ.Rate;
            rtn.Dia = p_tagJ.Dia;
            rtn.Wffs = cakeInfo_Left.Wffs + "+" + cakeInfo_Right.Wffs;
            // The code gets the total straight length of both ends plus each end's bend; lap kind
            // and length are then copied from p_CI.
            rtn.Code = clsCaleJ.GetJCode_VerMao(rtn.Rate, "Down", cakeInfo_Left.A + cakeInfo_Right.A, cakeInfo_Left.B, cakeInfo_Right.B);
            rtn.DaJLen = p_CI.JoinWffs;
            rtn.DaJKind = p_CI.JoinKind;

            return rtn;
        }

        /// <summary>
        /// 获取挑梁下部筋(正交)
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_cakeInfo_Right"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Down_Ortho(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, clsCakeInfo p_cakeInfo_Right) {
            // Same as GetSingleJ_Down_WZ, including the sloped length, but the outer end is
            // straight (B = 0) and no rule is read.
            PE.GJ.clsSingleJ rtn = new PE.GJ.clsSingleJ(p_tagJ);

            PE.Model_J.clsCakeInfo cakeInfo_Left = new PE.Model_J.clsCakeInfo();
            int len_L = this.L;
            if (this.Kind == "端部外伸(三)") {
                len_L = clsPub.ROUND(Math.Sqrt((double)(len_L * len_L + (this.H - this.H0) * (this.H - this.H0))));
            }
            cakeInfo_Left.Wffs = len_L.ToString() + "-" + this.BHC.ToString();
            cakeInfo_Left.A = len_L - this.BHC;
            cakeInfo_Left.B = 0;
            PE.Model_J.clsCakeInfo cakeInfo_Right = p_cakeInfo_Right;

            rtn.Name = "底部筋";
            rtn.Num = p_tagJ.Num;
            rtn.Rate = p_tagJ.Rate;
            rtn.Dia = p_tagJ.Dia;
            rtn.Wffs = cakeInfo_Left.Wffs + "+" + cakeInfo_Right.Wffs;
            rtn.Code = clsCaleJ.GetJCode_VerMao(rtn.Rate, "Down", cakeInfo_Left.A + cakeInfo_Right.A, cakeInfo_Left.B, cakeInfo_Right.B);
            rtn.DaJLen = p_CI.JoinWffs;
            rtn.DaJKind = p_CI.JoinKind;

            return rtn;
        }

        /// <summary>
        /// 获取挑梁下部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_Down(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI){
            // Wraps the single straight bottom bar from GetSingleJ_Down in a collection of one.
            clsJCollection rtn = new clsJCollection();
            clsSingleJ jItem = this.GetSingleJ_Down(p_tagJ, p_CI);
            rtn.Add(jItem);

            return rtn;
        }

        /// <summary>
        /// 获取下部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public PE.GJ.clsSingleJ GetSingleJ_Down(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // A straight bar from the outer end, less cover, into the support by the rule
            // anchorage.
            ArrayList paraList = new ArrayList();
            PE.GJ.clsSingleJ rtn = new PE.GJ.clsSingleJ(p_tagJ);
            
            PE.Para.clsBasePara paraItem = new PE.Para.clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            string strLa = "";
            strLa = clsPub.GetRulerValue(paraList, "挑梁底部筋锚固长度", this.m_Standard, this.m_SavePath);

            rtn.Name = "下部筋";
            rtn.Rate = p_tagJ.Rate;
            rtn.Dia = p_tagJ.Dia;
            rtn.Num = p_tagJ.Num;
            rtn.DaJKind = p_CI.JoinKind;
            rtn.DaJLen = p_CI.JoinWffs;
            // For example, L = 2000, BHC = 25 and an anchorage that evaluates to 700 give A =
            // 2675.
            int len_Low = this.L - this.BHC + clsPub.ToInt(clsPub.CalExpression(strLa));
            rtn.Wffs = this.L.ToString() + "-" + this.BHC.ToString() + "+" + strLa;
            // The shape-code prefix depends on GetJRate of the rate: "001" when it returns 1,
            // "000" otherwise.
            if (App.clsFunction.GetJRate(rtn.Rate) == 1)
                rtn.Code = "001|A=" + len_Low.ToString();
            else
                rtn.Code = "000|A=" + len_Low.ToString();

            return rtn;
        }

        /// <summary>
        /// 获取挑梁上部筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_kind"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_Top_DL(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI, string p_kind){
            // Makes one top bar: its outer end is chosen by Loc, and its inner anchorage comes
            // from a rule whose name starts with p_kind.
            PE.GJ.clsJCollection rtn = new PE.GJ.clsJCollection();
            ArrayList paraList = new ArrayList();

            PE.Para.clsBasePara paraItem = new PE.Para.clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);

            int len_L = this.L;
            // Uses the same sloped length as the bottom bars when Kind is "端部外伸(三)".
            if (this.Kind == "端部外伸(三)") {
                len_L = clsPub.ROUND(Math.Sqrt((double)(len_L * len_L + (this.H - this.H0) * (this.H - this.H0))));
            }
            clsCakeInfo cakeInfo_Left = new clsCakeInfo();
            // Loc 0 or 1 bends down at the outer end by the rule length; other Loc values end
            // straight at the cover.
            if (p_tagJ.Loc == 0 || p_tagJ.Loc == 1) {
                string strWz = clsPub.GetRulerValue(paraList, "上部筋外伸端弯锚长度", this.m_Standard, this.m_SavePath);
                cakeInfo_Left.Wffs = strWz + "+" + len_L.ToString() + "-" + this.BHC.ToString();
                cakeInfo_Left.A = len_L - this.BHC;
                cakeInfo_Left.B = clsPub.ToInt(clsPub.CalExpression(strWz));
            }
            else {
                cakeInfo_Left.Wffs = len_L.ToString() + "-" + this.BHC.ToString();
                cakeInfo_Left.A = len_L - this.BHC;
                cakeInfo_Left.B = 0;
            }

            // The rule name is p_kind followed by the fixed suffix, so each kind needs its own
            // rule entry.
            string strRs = clsPub.GetRulerValue(paraList, p_kind + "端部外伸上部筋锚固长度", this.m_Standard, this.m_SavePath);

            PE.GJ.clsSingleJ rtn_SinItem = new PE.GJ.clsSingleJ(p_tagJ);
            rtn_SinItem.Name = "上部筋";
            rtn_SinItem.Rate = p_tagJ.Rate;
            rtn_SinItem.Dia = p_tagJ.Dia;
            rtn_SinItem.Num = p_tagJ.Num;
            rtn_SinItem.DaJKind = p_CI.JoinKind;
            rtn_SinItem.DaJLen = p_CI.JoinWffs;
            // The anchorage is added straight onto A, and the last code argument is 0, so the
            // inner end has no bend.
            int iSumA = cakeInfo_Left.A + clsPub.ToInt(clsPub.CalExpression(strRs));
            rtn_SinItem.Wffs = cakeInfo_Left.Wffs + "+" + strRs;
            rtn_SinItem.Code = clsCaleJ.GetJCode_VerMao(rtn_SinItem.Rate, "Up", iSumA, cakeInfo_Left.B, 0);
            rtn.Add(rtn_SinItem);

            return rtn;
        }
        
        /// <summary>
        /// 获取腰筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_Yao(PE.GJ.clsTagJ p_tagJ, PE.Format.clsCaleInfo p_CI)
        {
            // A waist bar runs L - BHC plus the rule anchorage; its count comes from the tag, or
            // else from the depth.
            clsJCollection rtn = new clsJCollection();
            ArrayList paraList = new ArrayList();
            PE.Para.clsBasePara paraItem = new PE.Para.clsBasePara();
            paraItem.Name = "d";
            paraItem.Value = p_tagJ.Dia.ToString();
            paraList.Add(paraItem);
            string strResult = clsPub.GetRulerValue(paraList, "挑梁腰筋锚固长度", this.m_Standard, this.m_SavePath);

            int len_Low = this.L - this.BHC + clsPub.ToInt(clsPub.CalExpression(strResult));
            PE.GJ.clsSingleJ rtn_SinItem = new PE.GJ.clsSingleJ(p_tagJ);
            rtn_SinItem.Name = "腰筋";
            rtn_SinItem.Dia = p_tagJ.Dia;
            rtn_SinItem.Rate = p_tagJ.Rate;
            // With no count on the tag, the inherited GetNum_YaoJ works one out from the root
            // depth H0.
            if (p_tagJ.Num > 0)
                rtn_SinItem.Num = p_tagJ.Num;
            else
                rtn_SinItem.Num = this.GetNum_YaoJ(this.H0, p_tagJ);

            rtn_SinItem.Wffs = this.L.ToString() + "-" + this.BHC.ToString() + "+" + strResult;


            if (App.clsFunction.GetJRate(rtn_SinItem.Rate) == 1)
                rtn_SinItem.Code = clsPub.GetJCode("001", len_Low);
            else
                rtn_SinItem.Code = clsPub.GetJCode("000", len_Low);

            rtn.Add(rtn_SinItem);

            return rtn;
        }

        /// <summary>
        /// 获取箍筋
        /// </summary>
        /// <param name="p_In"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_GuJ(int p_In)
        {
            // Makes the stirrup items from J_GuJin; p_In = 1 selects one outer hoop plus separate
            // inner hoops instead of repeated identical hoops.
            clsJCollection rtn = new clsJCollection();

            // The bottom-bar count and largest diameter set the width of multi-leg hoops in
            // GetB_GuJ.
            int iNumArm = this.GetNum_DownJ();
            double dDiaArm = this.GetDia_DownJ();
            

            //出 箍筋 *************************************************
            PE.Format.clsTag tag_GuJin = new clsTag(this.J_GuJin);

            //数目
            string strCalcNum = this.NumCalcKind + "+1";
            PE.GJ.clsSingleJ sinItem = new clsSingleJ(tag_GuJin.TagJ);
            int B = 0;
            int H = 0;

            // The count span is L less 50 and the cover; the count comes from this span, the
            // spacing JMSpace and the "+1" calculation kind.
            string numWffs = this.L.ToString() + "-50-" + this.BHC.ToString();
            string strN = clsPub.GetNumWffs(strCalcNum, numWffs, tag_GuJin.TagJ.JMSpace);
            
            int add_num = clsPub.ToInt(clsPub.CalExpressionWithFun(strN));

            // A count written on the tag replaces the spaced formula text, and add_num, which sets
            // Num, follows the same value.
            if (tag_GuJin.TagJ.Num > 0)
            {
                strN = tag_GuJin.TagJ.Num.ToString();
                add_num = tag_GuJin.TagJ.Num;
            }
            // An AddNum on the tag wins. Only when it is absent is a Len between 1 and 49 taken as
            // an extra count rather than a length.
            if (tag_GuJin.TagJ.AddNum > 0)
            {
                strN = strN + "+" + tag_GuJin.TagJ.AddNum.ToString();
                add_num = add_num + tag_GuJin.TagJ.AddNum;
            }
            else if (tag_GuJin.TagJ.Len > 0 && tag_GuJin.TagJ.Len < 50)
            {
                strN = strN + "+" + tag_GuJin.TagJ.Len.ToString();
                add_num = add_num + tag_GuJin.TagJ.Len;
            }

            
            //箍筋肢 数
            int iRamus = tag_GuJin.TagJ.JMRamus;
            
            // The section tapers, so the hoop uses the mean of end and root sizes, with integer
            // division. For example, B = 300 and B0 = 200 give Bm = 250.
            int Bm = (this.B + this.B0) / 2;
            int Hm = (this.H + this.H0) / 2;
            int iRamus_Row = 1;

            // One or two legs make a single rectangle that goes around the whole mean section.
            if (iRamus <= 2)
            {
                //计算 箍筋长宽度
                B = clsPub.GetLen_rectangleGuJ(Bm, this.BHC, tag_GuJin.TagJ);
                H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);
            }
            else
            {
                
                // An odd leg count gives one leg as a tie bar pulled across the hoop, leaving an
                // even count. For example, 5 legs give one tie bar, then 4 legs and iRamus_Row =
                // 2.
                if (iRamus % 2 == 1)
                {
                    iRamus--;
                    sinItem = clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(Hm, this.BHC, tag_GuJin.TagJ);
                    sinItem.NumWffs = strN;
                    sinItem.Num = add_num;
                    sinItem.Class = this.Para_JClass + "G";
                    rtn.Add(sinItem);
                }
                
                //计算 箍筋长宽度
                B = clsPub.GetB_GuJ(Bm, this.BHC, iRamus, iNumArm, dDiaArm, tag_GuJin.TagJ.Dia);
                H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);
                iRamus_Row = iRamus / 2;
            }
            

            // Mode 1 resets the size to the full rectangle for the outer hoop. Inner hoops then
            // number (legs - 2)/2; 4 legs give 1, and 2 or fewer give 0.
            if (p_In == 1)
            {
                //计算 箍筋长宽度
                B = clsPub.GetLen_rectangleGuJ(Bm, this.BHC, tag_GuJin.TagJ);
                H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);

                //外箍
                sinItem = new clsSingleJ(tag_GuJin.TagJ);
                sinItem.Name = "箍筋";
                sinItem.Rate = tag_GuJin.TagJ.Rate;
                sinItem.Dia = tag_GuJin.TagJ.Dia;
                sinItem.Code = clsPub.GetJCode("300", B, H);
                sinItem.Num = add_num;
                sinItem.NumWffs = strN;
                sinItem.Class = this.Para_JClass + "G";
                rtn.Add(sinItem);

                iRamus_Row = (iRamus - 2) / 2;
                if (iRamus_Row > 0)
                {
                    //内箍
                    PE.Format.clsTag tag_Insert_GuJin = new clsTag(this.J_Top);

                    sinItem = new clsSingleJ(tag_GuJin.TagJ);
                    sinItem.Name = "内箍筋";
                    sinItem.Rate = tag_GuJin.TagJ.Rate;
                    sinItem.Dia = tag_GuJin.TagJ.Dia;
                    sinItem.Num = add_num * iRamus_Row;
                    // Num is multiplied by the row count, and NumWffs shows the same product as
                    // text, for example "(12)*2".
                    sinItem.NumWffs = "(" + strN + ")*" + iRamus_Row.ToString();

                    B = clsPub.GetB_GuJ_Inset(Bm, this.BHC, iRamus, tag_Insert_GuJin.TagJ.Num, tag_Insert_GuJin.TagJ.Dia, tag_GuJin.TagJ.Dia);
                    H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);

                    sinItem.Code = clsPub.GetJCode("300", B, H);
                    sinItem.Class = this.Para_JClass + "G";
                    rtn.Add(sinItem);
                }
            }

            else
            {
                // Without mode 1, every leg pair is the same hoop of width B from the branch
                // above; Num is multiplied by iRamus_Row, and the text gets "*n" only when n > 1.
                sinItem = new clsSingleJ(tag_GuJin.TagJ);
                sinItem.Name = "箍筋";
                sinItem.Rate = tag_GuJin.TagJ.Rate;
                sinItem.Dia = tag_GuJin.TagJ.Dia;
                sinItem.Code = clsPub.GetJCode("300", B, H);
                sinItem.Num = add_num * iRamus_Row;
                sinItem.NumWffs = strN;
                if (iRamus_Row > 1)
                {
                    sinItem.NumWffs = "(" + sinItem.NumWffs + ")*" + iRamus_Row.ToString();
                }
                sinItem.Class = this.Para_JClass + "G";
                rtn.Add(sinItem);

            }
            return rtn;
        }

        /// <summary>
        /// 获取吊筋外筋筋
        /// </summary>
        /// <returns></returns>
        public clsJCollection GetJCollection_GuJ_DL()
        {
            // Like GetJCollection_GuJ but for the part outside the widened end: it uses top bars
            // for the inner hoop width and gives only numeric counts, with no NumWffs.
            clsJCollection rtn = new clsJCollection();
            //挑梁上部筋根数
            int iNumArm = this.GetNum_TopJ();
            //挑梁上部筋直径
            double dDiaArm = this.GetDia_TopJ();
            PE.Format.clsTag tag_GuJin = new clsTag(this.J_GuJin);
            string strCalcNum = this.NumCalcKind + "+1";
            PE.GJ.clsSingleJ sinItem = new clsSingleJ(tag_GuJin.TagJ);
            int B = 0;
            int H = 0;
            // The count span is L - W - 100, the length beyond the widened part; GetJNum returns
            // the number directly.
            int add_num = clsPub.GetJNum(strCalcNum, this.L - this.W - 100, tag_GuJin.TagJ.JMSpace);
            if (tag_GuJin.TagJ.Num > 0)
                add_num = tag_GuJin.TagJ.Num;
            if (tag_GuJin.TagJ.AddNum > 0)
                add_num = add_num + tag_GuJin.TagJ.AddNum;
            else
            {
                // In this method Len is added, as GetJCollection_GuJ adds it.
                if (tag_GuJin.TagJ.Len > 0 && tag_GuJin.TagJ.Len < 50)
                    add_num = add_num + tag_GuJin.TagJ.Len;
            }
            
            int iRamus = tag_GuJin.TagJ.JMRamus;
            int Bm = (this.B + this.B0) / 2;
            int Hm = (this.H + this.H0) / 2;
            // Two or fewer legs give one rectangular hoop around the mean section.
            if (iRamus <= 2)
            {
                //计算 箍筋长宽度
                B = clsPub.GetLen_rectangleGuJ(Bm, this.BHC, tag_GuJin.TagJ);
                H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);

                //外箍
                sinItem = new clsSingleJ(tag_GuJin.TagJ);
                sinItem.Name = "箍筋";
                sinItem.Rate = tag_GuJin.TagJ.Rate;
                sinItem.Dia = tag_GuJin.TagJ.Dia;
                sinItem.Code = clsPub.GetJCode("300", B, H);
                sinItem.Num = add_num;
                sinItem.Class = this.Para_JClass + "G";
                rtn.Add(sinItem);
            }
            else
            {
                // An odd leg count turns one leg into a tie-bar hoop, as in GetJCollection_GuJ.
                if (iRamus % 2 == 1)
                {
                    iRamus--;
                    sinItem = clsCaleJ.GetSingleJ_LaJieJin_PullGuJin(Hm, this.BHC, tag_GuJin.TagJ);
                    sinItem.Num = add_num;
                    sinItem.Class = this.Para_JClass + "G";
                    rtn.Add(sinItem);
                }

                //计算 箍筋长宽度
                B = clsPub.GetLen_rectangleGuJ(Bm, this.BHC, tag_GuJin.TagJ);
                H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);

                //外箍
                sinItem = new clsSingleJ(tag_GuJin.TagJ);
                sinItem.Name = "外箍筋";
                sinItem.Rate = tag_GuJin.TagJ.Rate;
                sinItem.Dia = tag_GuJin.TagJ.Dia;
                sinItem.Num = add_num;
                sinItem.Code = clsPub.GetJCode("300", B, H);
                sinItem.Class = this.Para_JClass + "G";
                rtn.Add(sinItem);

                // After any decrement, four or more legs give (legs - 2)/2 inner hoop rows; for
                // example, 6 legs give 2 rows.
                if (iRamus > 3)
                {
                    int iRow = (iRamus - 2) / 2;
                    sinItem = new clsSingleJ(tag_GuJin.TagJ);
                    sinItem.Name = "内箍筋";
                    sinItem.Rate = tag_GuJin.TagJ.Rate;
                    sinItem.Dia = tag_GuJin.TagJ.Dia;
                    sinItem.Num = add_num * iRow;

                    B = clsPub.GetB_GuJ_Inset(Bm, this.BHC, iRamus, iNumArm, dDiaArm, tag_GuJin.TagJ.Dia);
                    H = clsPub.GetLen_rectangleGuJ(Hm, this.BHC, tag_GuJin.TagJ);

                    sinItem.Code = clsPub.GetJCode("300", B, H);
                    sinItem.Class = this.Para_JClass + "G";
                    rtn.Add(sinItem);
                }

            }
            return rtn;
        }

        /// <summary>
        /// 获取拉筋
        /// </summary>
        /// <returns></returns>
        public clsJCollection GetJCollection_LaJie()
        {
            // Tie bars are paired with the waist bars: the total waist-bar count is halved with
            // integer division, so 2 + 3 = 5 gives 2 rows.
            clsJCollection rtn = new clsJCollection();

            PE.Format.clsTag tag_Yao = new clsTag(this.J_Yao);

            int sum_num = 0;
            for (int i = 0; i < tag_Yao.TagJList.Count; i++)
            {
                sum_num = sum_num + tag_Yao.TagJList[i].Num;
            }
            sum_num = sum_num / 2;
            // With no waist bars the empty collection is returned; otherwise the inherited
            // overload gets the tie and stirrup tags, the width B and the span L - W - 100.
            if (sum_num > 0)
            {
                rtn = this.GetJCollection_LaJie(this.J_LaJie, this.J_GuJin, this.B, this.L - this.W - 100, sum_num);
            }
            return rtn;
        }

        /// <summary>
        /// 获取拉筋
        /// </summary>
        /// <param name="p_J_Yao">腰筋</param>
        /// <returns></returns>
        public clsJCollection GetJCollection_LaJie(string p_J_Yao)
        {
            // Same as the parameterless overload, but counts waist bars from the given tag text
            // instead of J_Yao.
            clsJCollection rtn = new clsJCollection();

            PE.Format.clsTag tag_Yao = new clsTag(p_J_Yao);

            int sum_num = 0;
            for (int i = 0; i < tag_Yao.TagJList.Count; i++)
            {
                sum_num = sum_num + tag_Yao.TagJList[i].Num;
            }
            sum_num = sum_num / 2;
            if (sum_num > 0)
            {
                rtn = this.GetJCollection_LaJie(this.J_LaJie, this.J_GuJin, this.B, this.L - this.W - 100, sum_num);
            }
            return rtn;
        }
        
        /// <summary>
        /// 获取上部筋的根数
        /// </summary>
        /// <returns></returns>
        private int GetNum_TopJ()
        {
            // Counts top bars at Loc 0 or 1; it reads J_Top, or J_Top_InL when J_Top is empty.
            int rtn = 0;

            string strResult = this.J_Top;
            if (strResult == "")
                strResult = this.J_Top_InL;
            string[] arrResult = strResult.Split(',');
            // Only the first comma-separated part of the tag is parsed.
            if (arrResult.Length > 1)
            {
                strResult = arrResult[0];
            }

            PE.Format.clsTag tag_Top = new clsTag(strResult);
            for (int i = 0; i < tag_Top.TagJList.Count; i++)
            {
                if (tag_Top.TagJList[i].Loc == 0)
                    rtn = rtn + tag_Top.TagJList[i].Num;
                else if (tag_Top.TagJList[i].Loc == 1)
                    rtn = rtn + tag_Top.TagJList[i].Num;
            }
            return rtn;
        }

        /// <summary>
        /// 获取上部筋最大直径
        /// </summary>
        /// <returns></returns>
        private double GetDia_TopJ()
        {
            // Returns the largest diameter among the Loc 0 and Loc 1 items from the same source as
            // GetNum_TopJ, or 0 when there are none.
            double rtn = 0;

            string strResult = this.J_Top;
            if (strResult == "")
                strResult = this.J_Top_InL;
            string[] arrResult = strResult.Split(',');
            if (arrResult.Length > 1)
            {
                strResult = arrResult[0];
            }
            PE.Format.clsTag tag_Top = new clsTag(strResult);
            for (int i = 0; i < tag_Top.TagJList.Count; i++)
            {
                if (tag_Top.TagJList[i].Loc == 0)
                {
                    if (tag_Top.TagJList[i].Dia > rtn)
                        rtn = tag_Top.TagJList[i].Dia;
                }
                else if (tag_Top.TagJList[i].Loc == 1)
                {
                    if (tag_Top.TagJList[i].Dia > rtn)
                        rtn = tag_Top.TagJList[i].Dia;
                }
            }
            return rtn;
        }

        /// <summary>
        /// 获取下部筋的根数
        /// </summary>
        /// <returns></returns>
        private int GetNum_DownJ()
        {
            // Counts bottom bars at Loc 0 or 2; it reads J_Down, or J_Down_InL when J_Down is
            // empty, first comma part only.
            int rtn = 0;


            string strResult = this.J_Down;
            if (strResult == "")
                strResult = this.J_Down_InL;
            string[] arrResult = strResult.Split(',');
            if (arrResult.Length > 1)
            {
                strResult = arrResult[0];
            }
            PE.Format.clsTag tag_Top = new clsTag(strResult);
            for (int i = 0; i < tag_Top.TagJList.Count; i++)
            {
                if (tag_Top.TagJList[i].Loc == 0)
                    rtn = rtn + tag_Top.TagJList[i].Num;
                else if (tag_Top.TagJList[i].Loc == 2)
                    rtn = rtn + tag_Top.TagJList[i].Num;
            }
            return rtn;
        }

        /// <summary>
        /// 获取下部筋最大直径
        /// </summary>
        /// <returns></returns>
        private double GetDia_DownJ()
        {
            // Returns the largest diameter among the Loc 0 and Loc 2 items, or 0 when there are
            // none.
            double rtn = 0;

            string strResult = this.J_Down;
            if (strResult == "")
                strResult = this.J_Down_InL;
            string[] arrResult = strResult.Split(',');
            if (arrResult.Length > 1)
            {
                strResult = arrResult[0];
            }
            PE.Format.clsTag tag_Top = new clsTag(strResult);
            for (int i = 0; i < tag_Top.TagJList.Count; i++)
            {
                if (tag_Top.TagJList[i].Loc == 0)
                {
                    if (tag_Top.TagJList[i].Dia > rtn)
                        rtn = tag_Top.TagJList[i].Dia;
                }
                else if (tag_Top.TagJList[i].Loc == 2)
                {
                    if (tag_Top.TagJList[i].Dia > rtn)
                        rtn = tag_Top.TagJList[i].Dia;
                }
            }
            return rtn;
        }

        #region 计算砼量
        /// <summary>
        /// 计算结构砼量公式(V)
        /// </summary>
        /// <returns></returns>
        public string GetWffs_V()
        {
            // Dimensions are turned from mm to m so the formula gives volume in cubic metres.
            double dbB = this.B / 1000.0;
            double dbB0 = this.B0 / 1000.0;

            double dbH1 = 0;
            double dbH1_0 = 0;
            // The slab thickness is taken off the depth: one value when BH1 equals BH2, their mean
            // otherwise.
            if (this.BH1 == this.BH2)
                dbH1 = (this.H - this.BH1) / 1000.0;
            else
                dbH1 = (this.H - (this.BH1 + this.BH2) / 2.0) / 1000.0;

            if (this.BH1 == this.BH2)
                dbH1_0 = (this.H0 - this.BH1) / 1000.0;
            else
                dbH1_0 = (this.H0 - (this.BH1 + this.BH2) / 2.0) / 1000.0;

            double dbW = this.W / 1000.0;
            double dbL = this.L / 1000.0;

            string rtn = "";
            // An unchanging section gives a plain prism. A tapered one uses the frustum rule (A1 +
            // A2 + sqrt(A1*A2))*L/3; for example, 0.3*0.5 and 0.3*0.3 give areas 0.15 and 0.09
            // with a root term of 0.116.
            if (dbB == dbB0 && dbH1 == dbH1_0)
                rtn = dbB.ToString() + "*" + dbH1.ToString() + "*" + dbL.ToString();
            else
            {
                double s_Rect = Math.Round(Math.Sqrt(dbH1 * dbB * dbH1_0 * dbB0), 3);
                rtn = "(" + dbB.ToString() + "*" + dbH1.ToString() + "+" + dbB0.ToString() + "*" + dbH1_0.ToString()
                            + "+" + s_Rect.ToString() + ")*" + dbL.ToString() + "/3";
            }
            return rtn;
        }

        /// <summary>
        /// 获取板的混凝土模板工程量的工程量计算公式
        /// </summary>
        /// <param name="p_Place">外侧=Side,底部=Blow,全部=All</param>
        /// <returns></returns>
        public string GetWffs_M(string p_Place)
        {
            // Side A deducts BH1, side B deducts BH2, and each side is a trapezoid less the W by
            // H0 part. M_OC is the sloped bottom.
            double dbL = this.L / 1000.0;
            double dbB = this.B / 1000.0;
            double dbB0 = this.B0 / 1000.0;

            double dbH_OA = (this.H - this.BH1) / 1000.0;
            double dbH0_OA = (this.H0 - this.BH1) / 1000.0;
            // When BL is 1, side A keeps the full depths; side B still deducts BH2.
            if (this.BL == 1)
            {
                dbH_OA = this.H / 1000.0;
                dbH0_OA = this.H0 / 1000.0;
            }
            // For example, depths of 0.5 and 0.3 after deduction, L = 1.5 and W = 0.2 give 0.6 -
            // 0.06 = 0.54.
            double M_OA = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - (this.W / 1000.0 * dbH0_OA), 3);

            dbH_OA = (this.H - this.BH2) / 1000.0;
            dbH0_OA = (this.H0 - this.BH2) / 1000.0;
            double M_OB = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - (this.W / 1000.0 * dbH0_OA), 3);

            // The bottom length is the slope length less the end width B, in metres; it is
            // multiplied by the mean width.
            double s_H = Math.Sqrt((double)(this.L * this.L) + (double)((this.H - this.H0) * (this.H - this.H0))) / 1000.0 - dbB;
            double M_OC = Math.Round((dbB + dbB0) * s_H / 2.0, 3);

            string strRtn = M_OA.ToString() + "+" + M_OB.ToString() + "+" + M_OC.ToString();

            // "Side" returns both sides, "Blow" returns only the bottom, and any other value
            // returns all three terms.
            if (p_Place == "Side")
            {
                strRtn = M_OA.ToString() + "+" + M_OB.ToString();
            }
            else if (p_Place == "Blow")
            {
                strRtn = M_OC.ToString();
            }
            return strRtn;
        }

        /// <summary>
        /// 获取板的混凝土模板工程量的工程量计算公式(不计算板底模工程量)
        /// </summary>
        /// <returns></returns>
        public string GetWffs_M_WithoutBlow()
        {
            // Repeats the side terms of GetWffs_M, so it returns the same text as
            // GetWffs_M("Side").
            double dbL = this.L / 1000.0;
            double dbB = this.B / 1000.0;
            double dbB0 = this.B0 / 1000.0;

            double dbH_OA = (this.H - this.BH1) / 1000.0;
            double dbH0_OA = (this.H0 - this.BH1) / 1000.0;
            if (this.BL == 1)
            {
                dbH_OA = this.H / 1000.0;
                dbH0_OA = this.H0 / 1000.0;
            }
            double M_OA = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - (this.W / 1000.0 * dbH0_OA), 3);

            dbH_OA = (this.H - this.BH2) / 1000.0;
            dbH0_OA = (this.H0 - this.BH2) / 1000.0;
            double M_OB = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - (this.W / 1000.0 * dbH0_OA), 3);


            string strRtn = M_OA.ToString() + "+" + M_OB.ToString();

            return strRtn;
        }

        #endregion

        /// <summary>
        /// 获得超高部分的模板公式
        /// </summary>
        /// <param name="p_caleKind">计算公式：大于某值应超过3m情况的那个值</param>
        /// <returns>工程量公式</returns>
        public string GetWffs_M_Superhigh(string p_caleKind)
        {
            string rtn = "";
            // The height above the beam is Hc less the mean beam depth, in metres; the mean uses
            // integer division in mm.
            double SuperHigh = (this.Hc - (this.H + this.H0) / 2) / 1000.0;
            
            double dbSH = clsPub.ToDouble(p_caleKind);
            // Nothing is returned unless the height is above the threshold parsed from p_caleKind.
            if (SuperHigh > dbSH)
            {
                // The excess over the threshold is divided into 3 m steps through clsPub.JW; the
                // full formwork area is then multiplied by that count.
                int iAdds = clsPub.JW((SuperHigh - dbSH) / 3.0);
                double dbH = clsPub.ToDouble(clsPub.CalExpression(this.GetWffs_M("All")));
                dbH = Math.Round(dbH, 3);

                rtn = dbH.ToString() + "*" + iAdds.ToString();
            }
            return rtn;
        }

        /// <summary>
        /// 获取分阶梁的混凝土模板工程量的工程量计算公式
        /// </summary>
        /// <param name="p_caleKind">面积计算公式：H0=Hc-分阶处宽度Max(BH1,BH2)</param>
        /// <returns>工程量公式</returns>
        public string GetWffs_Staging(string p_caleKind)
        {
            string rtn = "";
            double dbL = this.L / 1000.0;
            double dbL0 = this.L / 1000.0;
            double dbHc = this.Hc / 1000.0;
            // The height used is the clear height Hc less the larger of the two slab thicknesses,
            // in metres.
            double dbH0 = (this.Hc - clsPub.Max(BH1, BH2)) / 1000.0;

            // L, L0, Hc and H0 are put into the caller's formula only when that height is
            // positive; otherwise an empty string is returned. L0 is given the same value as L.
            if (dbH0 > 0)
            {
                ArrayList tempList = new ArrayList();
                clsBasePara item = new clsBasePara();
                item.Name= "L";
                item.Value = dbL.ToString();
                tempList.Add(item);

                item= new clsBasePara();
                item.Name = "L0";
                item.Value = dbL0.ToString();
                tempList.Add(item);

                item = new clsBasePara();
                item.Name = "Hc";
                item.Value = dbHc.ToString();
                tempList.Add(item);
                
                item = new clsBasePara();
                item.Name = "H0";
                item.Value = dbH0.ToString();
                tempList.Add(item);

                rtn = clsPub.GetWffsBySwapPara(tempList, p_caleKind);
            }
            return rtn;
        }

        /// <summary>
        /// 获得梁工程量计算参数值
        /// </summary>
        /// <param name="p_paraCode">参数代码</param>
        /// <returns></returns>
        public double GetWorkNumParaValue(string p_paraCode)
        {
            // Gives the same areas as GetWffs_M as numbers, chosen by code. Side A always deducts
            // BH1 here, because BL is not checked.
            double dbL = this.L / 1000.0;
            double dbB = this.B / 1000.0;
            double dbB0 = this.B0 / 1000.0;

            double dbH_OA = (this.H - this.BH1) / 1000.0;
            double dbH0_OA = (this.H0 - this.BH1) / 1000.0;
            double w = (double)this.W / 1000.0;
            double M_OA = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - w * dbH0_OA, 3);

            dbH_OA = (this.H - this.BH2) / 1000.0;
            dbH0_OA = (this.H0 - this.BH2) / 1000.0;
            double M_OB = Math.Round(((dbH_OA + dbH0_OA) * dbL / 2.0) - w * dbH0_OA, 3);

            double s_H = Math.Sqrt((double)(this.L * this.L) + (double)((this.H - this.H0) * (this.H - this.H0))) / 1000.0 - dbB;
            double M_OC = Math.Round((dbB + dbB0) * s_H / 2.0, 3);

            double rtn = 0;
            // L_L and L1_L give the span, L0_L gives the span less W, S0_L the bottom area, S1_L
            // zero, and S2_L both sides. An unknown code gives 0.
            if (p_paraCode == "L_L")
                rtn = dbL;
            else if (p_paraCode == "L0_L")
                rtn = dbL-w;
            else if (p_paraCode == "L1_L")
                rtn = dbL;
            else if (p_paraCode == "S0_L")
                rtn = M_OC;
            else if (p_paraCode == "S1_L")
                rtn = 0;
            else if (p_paraCode == "S2_L")
                rtn = M_OA + M_OB;


            return Math.Round(rtn, 3);
        }

    }
}
