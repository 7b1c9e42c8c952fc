/*
 * Builds arithmetic expression strings for one wall segment from integer dimensions that every
 * formula divides by 1000. The outputs are a length×height×width volume with column, opening and
 * extra deductions, a plan area, layered and plain excavation terms, staging terms, and skirting
 * strip areas with their opening side walls. Callers fill the public fields, then call
 * SetB1–SetB4, GetLeftKind/GetRightKind and Work, and then the Get* builders; nothing is cached.
 * Shared length helpers turn L, the four end widths and the two join codes into a length. Opening
 * helpers parse DK and DK_C and resolve named openings through clsCakeMC under the work's
 * SavePath.
 */
using System;

namespace PE.CaleWorkNum
{
    /// <summary>
    /// Each Get* builder returns text, not a number; GetWorkNumParaValue and the skirting
    /// deductions are the places that turn that text into values with clsPub.CalExpression.
    /// </summary>
    public class clsCakeQ
    {
        /// <summary>
        /// End widths. Formulas add B1 or B4 at code 1 and 4 ends (and at code 3 in some helpers),
        /// subtract B2 or B3 at other ends, and skip them at code 10. SetB1–SetB4 fill them from
        /// text.
        /// </summary>
        public int B1;
        public int B2;
        public int B3;
        public int B4;
        /// <summary>
        /// Second widths taken from the text after '/' in SetB1–SetB4. Only GetL1_MH and GetL2_MH,
        /// and through them the TJ lengths, read them, and only when the matching IsB*_Q flag is 1.
        /// </summary>
        public int B1_Q;
        public int B2_Q;
        public int B3_Q;
        public int B4_Q;
        /// <summary>
        /// Segment length before end adjustments. GetWffs, GetWffs_VerArea and GetWffs_MH build
        /// their main term only when it is positive, while the staging and layered builders use it
        /// as it is.
        /// </summary>
        public int L;
        /// <summary>
        /// Upper level for every depth. GetWffs uses Hc-H_QL, or Hc-BH when H_QL is 0; excavation
        /// and staging use Hc-BH; GetWffs_FS_Ver uses Hc or Hc-H_QL.
        /// </summary>
        public int Hc;
        /// <summary>
        /// Besides entering depths, H_QL being exactly 0 is the switch that makes GetWffs use BH
        /// instead.
        /// </summary>
        public int H_QL;
        public int BH;
        /// <summary>
        /// Width. Divided by 1000, it multiplies the GetWffs volume, the GetWffs_VerArea area and
        /// the St_QT and Sc_QT values. It is also the value swapped for the W parameter inside
        /// InDK_TJ.
        /// </summary>
        public int W;

        /// <summary>
        /// Write-only; stores the work whose SavePath every clsCakeMC lookup uses. Until it is set,
        /// named openings in DK and DK_C are skipped by the area, width, height and joined-entry
        /// helpers and add nothing.
        /// </summary>
        public PE.Work.clsWork Work
        {
            set
            {
                this.m_work = value;
            }
        }
        
        #region 砖基础属性


        /// <summary>
        /// Set to 1 by SetB1–SetB4 when a second width after '/' was given. They are never reset to
        /// 0, so a later Set call without '/' leaves an earlier flag and second width in place.
        /// </summary>
        public int IsB1_Q=0;
        public  int IsB2_Q=0;
        public  int IsB3_Q=0;
        public  int IsB4_Q = 0;
        /// <summary>
        /// Alternate BH, used only by GetWffs_MH for side -1 when OutQ is 1.
        /// </summary>
        public int BH_WQ=0;
        /// <summary>
        /// Columns crossing the segment: '/'-separated entries, each an optional leading character,
        /// a length and an optional '*count'. Entries starting with K or '-' are handled apart from
        /// plain ones in GetWffs and GetWffs_FS_Ver.
        /// </summary>
        public string Cross_GZ="";
        /// <summary>
        /// Second column list. GetCrossLen_KZ sums it, and the result is taken off the GetWffs
        /// length and the staging lengths.
        /// </summary>
        public string Cross_KZ="";

        /// <summary>
        /// Openings: '/'-separated entries that are either names resolved through clsCakeMC
        /// (optionally with '*count') or numeric width*height*count text. An entry with exactly one
        /// '-' joins two parts; the first part feeds the _MLC_M helpers and the second part the
        /// _MLC_C helpers.
        /// </summary>
        public string DK="";
        /// <summary>
        /// Second opening list with the same entry forms. GetDKArea and the _C width, height and
        /// count helpers read it.
        /// </summary>
        public string DK_C="";
        public string DK_C_H = "";
        

        /// <summary>
        /// Extra text appended at the end of GetWffs. A missing leading '+' or '-' is added to the
        /// field itself.
        /// </summary>
        public string T_V="";
        /// <summary>
        /// Extra length text added inside the excavation length in GetWffs_MH. It gets a '+' prefix
        /// written back into the field when it starts without an operator.
        /// </summary>
        public string T_Len="";
        /// <summary>
        /// When not empty, evaluated with CalExpression and used as both excavation lengths in
        /// GetWffs_MH.
        /// </summary>
        public  string T_RealLen = "";
        /// <summary>
        /// Extra area expression in which the names L, L1 and L2 are replaced with computed lengths
        /// before GetWffs_MH appends it.
        /// </summary>
        public string T_Area="";
        /// <summary>
        /// Only the exact text "1", together with H_TJ above 0, makes GetWffs_MH subtract the
        /// skirting area.
        /// </summary>
        public string T_DelTJ="";
        /// <summary>
        /// Extra length text for the three staging builders; it receives a sign prefix in place.
        /// </summary>
        public string T_Len_JSJ="";
        /// <summary>
        /// Parsed as an int. For sides 1 and -1 in GetWffs_MH it gates the skirting deduction; for
        /// side 2 it is passed on as the side code to GetWffs_Plates.
        /// </summary>
        public string TJ_Kind = "";
        /// <summary>
        /// Extra length text for the skirting builders; they sign-prefix it in place.
        /// </summary>
        public string T_Len_TJ = "";
        /// <summary>
        /// When not empty, evaluated and used as both skirting lengths.
        /// </summary>
        public string T_RealLen_TJ = "";


        /// <summary>
        /// Strip height. Divided by 1000 it is the skirting height; 0 makes GetWffs_TJ fall back to
        /// a plain length and GetNum_TJ_DK to a door-count formula.
        /// </summary>
        public int H_TJ = 0;
        /// <summary>
        /// Join codes from GetCurrentJoinKind: 0, 1, 2, 3, 4 or 10. Every length helper branches on
        /// them, and any other value falls into each helper's final else.
        /// </summary>
        public int Kind_Left=0;
        public int Kind_Right = 0;
        /// <summary>
        /// Extra per-column length. It is added beside plain Cross_GZ entries and, halved with
        /// integer division, at code 2 and 3 ends in GetL_V and in the reserved-hole deduction.
        /// </summary>
        public int L_Mao = 0;

        /// <summary>
        /// Multiplier of the extra staging term; 0 drops that term entirely.
        /// </summary>
        public double Coe_JSJ = 0.0;
        /// <summary>
        /// When 1, excavation and staging switch to their one-sided forms, and GetWorkNumParaValue
        /// reports Lw_QT; otherwise Lw_QT is 0.
        /// </summary>
        public int OutQ = 0;    // 是否外墙

        public int CaleQT = 1;

        /// <summary>
        /// When positive, replaces Hc-BH as the staging height.
        /// </summary>
        public int H_JSJ = 0;

        /// <summary>
        /// Side-wall depth expression. W inside it is swapped for the field W, and the result
        /// divided by 1000 is the width unit in GetNum_TJ_DK.
        /// </summary>
        public string InDK_TJ = "";
        /// <summary>
        /// Checked only when the window sill height equals the strip height exactly; "是" then still
        /// adds the window width terms.
        /// </summary>
        public string InC = "是";

        /// <summary>
        /// '/'-separated lengths with an optional '*count'; GetWffs_FS_Ver subtracts each one from
        /// the inner length.
        /// </summary>
        public string T_Len_FS = "";
        #endregion


        /// <summary>
        /// Public backing field of Work; null means named openings cannot be looked up.
        /// </summary>
        public PE.Work.clsWork m_work = null;

        /// <summary>
        /// Text subtracted as it stands near the end of GetWffs, before T_V.
        /// </summary>
        public string Del_V = "";

        /// <summary>
        /// Used only when NotDelGZ is 1: it is the height of the column deduction tagged 扣构造柱. With
        /// NotDelGZ 0, column lengths instead come off the main length and GetMoreNum_ByCross is
        /// added.
        /// </summary>
        public int H_UpQL = 0;      // 砖基础上预留洞

        // 不扣构造柱侧
        public int NotDelGZ = 0;

        /// <summary>
        /// All state comes from field initializers; callers must set dimensions and join kinds
        /// afterwards.
        /// </summary>
        public clsCakeQ()
        { }

        #region 设置宽度
        /// <summary>
        /// Reads B1 from the whole text with ToInt. If the text splits into exactly two parts on
        /// '/', the second part becomes B1_Q and IsB1_Q becomes 1; text with no '/' or more than
        /// one leaves both untouched.
        /// </summary>
        public void SetB1(string p_str)
        {
            B1 = Project.clsPub.ToInt(p_str);
            if (p_str.Split(new char[] { '/' }).Length == 2)
            {
                 B1_Q = Project.clsPub.ToInt(p_str.Split(new char[] { '/' })[1]);
                IsB1_Q = 1;
            }

        }

        /// <summary>
        /// Same parsing as SetB1, for B2, B2_Q and IsB2_Q.
        /// </summary>
        public void SetB2(string p_str)
        {
            B2 = Project.clsPub.ToInt(p_str);
            if (p_str.Split(new char[] { '/'}).Length == 2)
            {
                B2_Q = Project.clsPub.ToInt(p_str.Split(new char[] { '/' })[1]);
                IsB2_Q = 1;
            }

        }

        /// <summary>
        /// Same parsing as SetB1, for B3, B3_Q and IsB3_Q.
        /// </summary>
        public void SetB3(string p_str)
        {
            B3 = Project.clsPub.ToInt(p_str);
            if (p_str.Split(new char[] { '/' }).Length == 2)
            {
                B3_Q = Project.clsPub.ToInt(p_str.Split(new char[] { '/' })[1]);
                IsB3_Q = 1;
            }

        }

        /// <summary>
        /// Same parsing as SetB1, for B4, B4_Q and IsB4_Q.
        /// </summary>
        public void SetB4(string p_str)
        {
            B4 = Project.clsPub.ToInt(p_str);
            if (p_str.Split(new char[] { '/'}).Length == 2)
            {
                B4_Q = Project.clsPub.ToInt(p_str.Split(new char[] { '/' })[1]);
                IsB4_Q = 1;
            }

        }
        #endregion

        #region 连接类型
        /// <summary>
        /// Write-only: assigning join text stores its numeric code in Kind_Left; the text itself is
        /// not kept.
        /// </summary>
        public string GetLeftKind
        {
            set
            {
                this.Kind_Left = GetCurrentJoinKind(value);
            }
        }

        /// <summary>
        /// Write-only: assigning join text stores its numeric code in Kind_Right.
        /// </summary>
        public string GetRightKind
        {
            set
            {
                this.Kind_Right = GetCurrentJoinKind(value);
            }
        }

        /// <summary>
        /// Maps join text to a code by exact comparison, tried in order. T型连接 gives 0; L and L1
        /// types give 1; the (端部构造柱) forms of T, 对接, 独立端 and 独立基础 give 2; the L and L1 (端部构造柱)
        /// forms give 3; 独立端 gives 4; 对接 gives 10. Prefixes are tried only after every exact match
        /// fails.
        /// </summary>
        private int GetCurrentJoinKind(string p_JoinKind)
        {
            int returnValue = 0;
            if (p_JoinKind == "T型连接")
                returnValue = 0;
            else if (p_JoinKind == "L型连接" || p_JoinKind == "L1型连接")
                returnValue = 1;
            else if (p_JoinKind == "T型连接(端部构造柱)" || p_JoinKind == "对接(端部构造柱)")
                returnValue = 2;
            else if (p_JoinKind == "L型连接(端部构造柱)" || p_JoinKind == "L1型连接(端部构造柱)")
                returnValue = 3;
            else if (p_JoinKind == "独立端")
                returnValue = 4;
            else if (p_JoinKind == "独立端(端部构造柱)")
                returnValue = 2;
            else if (p_JoinKind == "独立基础(端部构造柱)")
                returnValue = 2;
            else if (p_JoinKind == "对接")
                returnValue = 10;
            else if (p_JoinKind.Length > 4 && p_JoinKind.Substring(0, 4) == "T型连接")
            {
                // Longer text that merely starts with one of the three connection names gets 0, so
                // a suffixed L-type name does not get code 1. The length checks keep Substring in
                // range.
                returnValue = 0;
            }
            else if (p_JoinKind.Length > 4 && p_JoinKind.Substring(0, 4) == "L型连接")
            {
                returnValue = 0;
            }
            else if (p_JoinKind.Length > 5 && p_JoinKind.Substring(0, 5) == "L1型连接")
            {
                returnValue = 0;
            }
            
            
            // Unrecognised text, including empty text, gives 0, the same as an exact T型连接.
            return returnValue;
        }
        #endregion

        #region 砖基础计算式

        /// <summary>
        /// Builds the volume expression: adjusted length × depth × W/1000, then column adjustments,
        /// W/1000 × openings, Del_V and T_V. Example: L 3600, both ends code 0, B2=B3=120, Hc 1500,
        /// H_QL 300, W 240 and no extras give a length of 3.48-0.12=3.36 and the text
        /// length*1.2*0.24.
        /// </summary>
        public string GetWffs()
        {
            string mWffs = "";
            double mL_V = 0;
            // Depth is Hc-H_QL; when H_QL is 0 the next line replaces it with Hc-BH.
            double mH = (Hc - H_QL) / 1000.0;
            if (H_QL == 0) mH = (Hc - BH) / 1000.0;
            // A zero or negative depth returns an empty expression at once, which also skips
            // openings, Del_V and T_V.
            if (mH <= 0) return "";
            double mW = W / 1000.0;
            if (L > 0)
            {

                mL_V = GetL_V();

                string L_V = mL_V.ToString();


                double L_GZ_Area = 0.0;

                #region 构造柱减
                // Column deduction. An entry starting with K or '-' counts length×count only;
                // other entries count length×count plus L_Mao×count, and only while NotDelGZ is 0.
                // Example: 240*2 with L_Mao 60 adds 480+120=600, or 0.6 after division.
                if (Cross_GZ != "")
                {
                    
                    foreach (string mGZ in Cross_GZ.Split(new char[] { '/' }))
                    {
                        string mCross_GZ = mGZ;
                        int mGZ_Num = 1;
                        // The count after '*' applies only when the entry splits into exactly two
                        // parts; otherwise the count stays 1 and the whole entry is parsed.
                        if (mGZ.Split(new char[] { '*' }).Length == 2)
                        {
                            mCross_GZ = mGZ.Split(new char[] { '*' })[0];
                            mGZ_Num = Project.clsPub.ToInt(mGZ.Split(new char[] { '*' })[1]);
                        }
                        if (mCross_GZ != "")
                        {
                            string mCross_GZ_First = mCross_GZ.Substring(0, 1);
                            int mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ);
                            // When IsTagSign accepts the first character, the length is read from
                            // the remaining text instead of the whole entry.
                            if (Project.clsCaleWorkNum.IsTagSign(mCross_GZ_First))
                            {
                                mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ.Substring(1));
                            }

                            if (mCross_GZ_First.ToUpper() == "K" || mCross_GZ_First == "-")
                            {
                                L_GZ_Area += (double)(mCross_GZ_Len * mGZ_Num);
                            }
                            else if (NotDelGZ == 0) // 不扣构造柱侧
                            {
                                L_GZ_Area += (double)mCross_GZ_Len * (double)mGZ_Num + (double)L_Mao * (double)mGZ_Num;
                            }




                        }

                    }
                    // Division happens once after the loop. Cross_KZ is added after this, already
                    // divided by GetCrossLen_KZ, so both are on the same scale.
                    L_GZ_Area = L_GZ_Area / 1000.0;


                }
                #endregion

                #region 构造柱减(砖基础)
                if (Cross_KZ != "")
                {
                    L_GZ_Area += GetCrossLen_KZ(Cross_KZ);
                }

                #endregion

                #region 构造柱砖
                if (L_GZ_Area > 0)
                {
                    // The parentheses keep the subtraction inside the product, giving
                    // (length-columns)*depth*width.
                    L_V = "(" + L_V + "-" + L_GZ_Area.ToString() + ")";
                }
                #endregion

                mWffs = L_V + "*" + mH.ToString() + "*" + mW.ToString();
                if (Cross_GZ != "" && NotDelGZ ==0)
                {
                    // Extra column amount from GetMoreNum_ByCross, added only when positive and
                    // only in NotDelGZ 0 mode. It receives Hc-H_QL even when the depth above fell
                    // back to BH.
                    double South_Area = Project.clsCaleWorkNum.GetMoreNum_ByCross(W, this.Cross_GZ, Hc - H_QL, L_Mao);
                    if (South_Area > 0)
                    {
                        mWffs += "+" + South_Area.ToString();
                    }
                }
				
				// 给构造柱预留洞扣减
				if (Cross_GZ != ""&&NotDelGZ==1&&H_UpQL>0)
                {
                    // Reserved-hole deduction. Plain column entries add length×count plus
                    // L_Mao×count, while K and '-' entries add nothing here.
                    double mSouth_Area = 0.0;
					double n_GZ_Area = 0.0;

					foreach (string mGZ in Cross_GZ.Split(new char[] { '/' }))
                    {
                        string mCross_GZ = mGZ;
                        int mGZ_Num = 1;
                        if (mGZ.Split(new char[] { '*' }).Length == 2)
                        {
                            mCross_GZ = mGZ.Split(new char[] { '*' })[0];
                            mGZ_Num = Project.clsPub.ToInt(mGZ.Split(new char[] { '*' })[1]);
                        }
                        if (mCross_GZ != "")
                        {
                            string mCross_GZ_First = mCross_GZ.Substring(0, 1);
                            int mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ);
                            if (Project.clsCaleWorkNum.IsTagSign(mCross_GZ_First))
                            {
                                mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ.Substring(1));
                            }

                            if (mCross_GZ_First.ToUpper() == "K" || mCross_GZ_First == "-")
                            {
							}
                            else
							{
								n_GZ_Area += (double)mCross_GZ_Len * (double)mGZ_Num + (double)L_Mao * (double)mGZ_Num;
							}
						}
					}
					
					// 扣直墙体左右角上方棱体积
					if (Kind_Left == 3) n_GZ_Area += B2+ L_Mao/2;
					else if(Kind_Left == 2) n_GZ_Area += L_Mao/2;
					if (Kind_Right == 3) n_GZ_Area += B3 + L_Mao / 2;
					else if (Kind_Right == 2) n_GZ_Area += L_Mao / 2;

					// n_GZ_Area now also holds the end additions. Code 3 adds the inner width (B2
					// or B3) plus L_Mao/2, and code 2 adds L_Mao/2, halved with integer division.
					n_GZ_Area = n_GZ_Area / 1000.0;

					// Example: columns 600 plus a left code 2 end with L_Mao 60 give 630, so 0.63.
					// With W 240 and H_UpQL 300 this is 0.63×0.24×0.3=0.04536, rounded to 0.0454
					// and subtracted with the @扣构造柱@ tag.
					mSouth_Area = Math.Round(n_GZ_Area * mW * H_UpQL/1000.0,4);
                    if (mSouth_Area > 0)
                    {
                        mWffs += "-" + mSouth_Area.ToString() + " @扣构造柱@";
                    }

				}
            }
            // GetDKArea builds the opening text again here. When it is not empty, W/1000 times the
            // parenthesised areas is subtracted; if L was not positive, the expression starts with
            // this '-' term.
            if (GetDKArea() != "")
            {
                mWffs = mWffs + "-" + mW.ToString() + "*" + GetDKArea();
            }


            if (Del_V != "")
            {
                mWffs = mWffs + "-" + Del_V;
            }

            if (T_V != "")
            {
                // A T_V without a leading sign gets '+' written back into the field, so repeated
                // calls keep one prefix.
                if (T_V.Substring(0, 1) != "+" && T_V.Substring(0, 1) != "-")
                    T_V = "+" + T_V;
                mWffs += T_V;
            }
            return mWffs;
        }

        /// <summary>
        /// Plan-area expression: the same end rules as GetL_V without L_Mao or NotDelGZ handling,
        /// minus the Cross_GZ length from GetCrossLen, times W/1000, with no height. The result is
        /// empty when L is not positive.
        /// </summary>
        public string GetWffs_VerArea()
        {
            string mWffs = "";
            double mL_V = 0;
            double mW = W / 1000.0;
            
            if (L > 0)
            {
                // For code 1 the left length becomes L+B1-(B1+B2)/2, with integer halving: B1 240
                // and B2 370 give 3600+240-305. Codes 2, 3 and any unlisted code subtract B2, 4
                // adds B1, and 10 keeps L.
                if(Kind_Left == 1)
                    mL_V = (L + B1 - (B1 + B2) / 2) / 1000.0;
                else if (Kind_Left == 2 || Kind_Left == 3)
                    mL_V = (L - B2) / 1000.0;
                else if (Kind_Left == 4)
                    mL_V = (L + B1) / 1000.0;
                else if (Kind_Left == 10)
                    mL_V = ((double)L) / 1000.0;
                else
                    mL_V = (L - B2) / 1000.0;
                // The right end mirrors this with B3 and B4; code 10 leaves the length unchanged.
                if (Kind_Right == 1)
                    mL_V += (B4 - (B3 + B4) / 2) / 1000.0;
                else if (Kind_Right == 2 || Kind_Right == 3)
                    mL_V += (-B3) / 1000.0;
                else if (Kind_Right == 4)
                    mL_V += B4 / 1000.0;
                else if (Kind_Right == 10)
                    mL_V = mL_V;
                else
                    mL_V -= B3 / 1000.0;

                string L_V = mL_V.ToString();
                
                #region 构造柱减
                if (Cross_GZ != "")
                {
                    // The column length is subtracted inside parentheses only when positive.
                    double L_GZ_Area = Project.clsCaleWorkNum.GetCrossLen(Cross_GZ);
                    if (L_GZ_Area > 0)
                    {
                        L_V = "(" + L_V + "-" + L_GZ_Area.ToString() + ")";
                    }
                }

                #endregion

                mWffs = L_V + "*" + mW.ToString();
                


            }
            
            return mWffs;
        }
        /// <summary>
        /// 计算分层挖土(砖基础)的计算式
        /// </summary>
        /// <param name="p_DelQL"></param>
        /// <param name="p_DelZ"></param>
        /// <returns></returns>
        public string GetWffs_FS_Ver(bool p_DelQL,string p_DelZ)
        {
            // Builds (outer length + inner length [- columns]) × depth. The outer length is
            // GetL1_FS and the inner is GetL2_MH reduced by T_Len_FS. There is no L>0 check, so
            // any L gives a term.
            string mWffs = "";
            double mL1 = 0; //外墙边长
            double mL2 = 0; //内墙边长
            double mH = 0;  //挖土深度
            string mL = "";

            // p_DelQL false uses Hc as the depth; true uses Hc-H_QL.
            if (p_DelQL == false)
            {
                mH = Hc / 1000.0;
            }
            else
            {
                mH = (Hc - H_QL) / 1000.0;
            }
            mL = "";
            mL1 = GetL1_FS();//LW
            mL2 = GetL2_MH();//LN

            #region 设置墙内外放坡
            // Each T_Len_FS entry len*count subtracts len/1000×count from the inner length, with a
            // missing count taken as 1; for example, 300*2 removes 0.6.
            if (T_Len_FS != "")
            {
                foreach (string mT_Len in T_Len_FS.Split(new char[] { '/' }))
                {
                    string[] mTs = mT_Len.Split(new char[] { '*' });
                    int mNum = 1;
                    if (mTs.Length>1)
                        mNum = Project.clsPub.ToInt(mTs[1]);
                    mL2 -= Project.clsPub.ToDouble(mTs[0])/1000.0  *mNum;
                }
            }
            #endregion
            #region 构造柱减去
            // Columns are deducted only when p_DelZ is exactly "是".
            if (Cross_GZ != "" && p_DelZ == "是")
            {
                double mDel_W=0.0;
                foreach (string mGZ in Cross_GZ.Split(new char[] { '/' }))
                {
                    string mCross_GZ = mGZ;
                    int mGZ_Num = 1;
                    if (mGZ.Split(new char[] { '*' }).Length == 2)
                    {
                        mCross_GZ = mGZ.Split(new char[] { '*' })[0];
                        mGZ_Num = Project.clsPub.ToInt(mGZ.Split(new char[] { '*' })[1]);
                    }
                    // K or '-' entries read their length from the text after the first character.
                    // Plain entries keep ToInt of the whole text, or 0 when NotDelGZ is 1.
                    int mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ);

                    if (mCross_GZ.Length > 0 && (mCross_GZ.Substring(0, 1).ToUpper() == "K" || mCross_GZ.Substring(0, 1) == "-"))
                    {
                        mCross_GZ_Len = Project.clsPub.ToInt(mCross_GZ.Substring(1));
                    }
                    else if (NotDelGZ == 1)
                    {
                        mCross_GZ_Len = 0;
                    }
                    mDel_W += mCross_GZ_Len * mGZ_Num;

                }


                // The summed column length is doubled: K240*2 gives 480, deducted as 0.96.
                double mCross_Del_Area = mDel_W / 1000.0 * 2.0;
                if (mCross_Del_Area != 0)
                {
                    // A zero deduction takes the else branch, so no '-0' term appears.
                    mL = "(" + mL1.ToString() + "+" + mL2.ToString() +"-"+mCross_Del_Area.ToString()+ ")";
                }
                else
                {
                    mL = "(" + mL1.ToString() + "+" + mL2.ToString() + ")";
                }
            }
            else
            {
                mL = "(" + mL1.ToString() + "+" + mL2.ToString() + ")";
            }
            #endregion

         

            mWffs = mL + "*" + mH.ToString();


            return mWffs;
        }

        /// <summary>
        /// 计算挖土计算式
        /// </summary>
        /// <param name="p_caleKind">1内墙2外墙</param>
        /// <returns></returns>
        public string GetWffs_MH(int p_caleKind)
        {
            // Excavation expression by side: 1 uses the inner length GetL2_MH, -1 the outer
            // GetL1_MH, and 2 both. Openings, T_Area and the skirting deduction are appended even
            // when L is not positive, and an unlisted side code leaves the main term empty.
            string mWffs = "";
            double mL1 = 0; //外墙边长
            double mL2 = 0; //内墙边长
            double mH = (Hc - BH) / 1000.0; //挖土深度

            if (L > 0)
            {
                mL1 = GetL1_MH();
                mL2 = GetL2_MH();
                // T_RealLen is evaluated and used for both sides, replacing the computed lengths.
                if (T_RealLen != "")
                {
                    mL1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_RealLen));
                    mL2 = mL1;
                }
                // A T_Len without a leading operator gets '+' written back into the field, so
                // later calls see it already prefixed.
                if (T_Len != "")
                {
                    if (!Project.clsCaleWorkNum.IsOperator(T_Len.Substring(0, 1)))
                        T_Len = "+" + T_Len;
                }

                

                if (p_caleKind == 1)//内墙
                {
                    if (T_Len != "")
                    {
                        mWffs = "(" + mL2.ToString() + T_Len+")*" + mH.ToString();//(4.9+0.3)*0.95
                    }
                    else
                        mWffs = mL2.ToString() + "*" + mH.ToString();
                }
                else if (p_caleKind == -1)
                {
                    // Outer side: the depth is Hc-BH_WQ when OutQ is 1, otherwise Hc-BH.
                    double mH_W = 0;
                    if (OutQ == 1)
                        mH_W = (Hc - BH_WQ) / 1000.0;
                    else
                        mH_W = (Hc - BH) / 1000.0;
                    if (T_Len != "")
                    {
                        mWffs = "(" + mL1.ToString() + T_Len + ")*" + mH_W.ToString();//(4.9+0.3)*0.95
                    }
                    else
                        mWffs = mL1.ToString() + "*" + mH_W.ToString();
                }
                else if (p_caleKind == 2)
                {
                    // OutQ 1 splits the two sides: outer length × Hc/1000 and inner length ×
                    // (Hc-BH)/1000, with T_Len only on the outer part. Otherwise both lengths and
                    // T_Len share one depth.
                    if (OutQ == 1) //墙外不用留工作面
                    {
                        double h1 = Hc / 1000.0;//挖土深度
                        double h2 = (Hc - BH) / 1000.0;//挖土深度
                        if (T_Len != "")
                        {
                            mWffs = "(" + mL1.ToString() + T_Len + ")*" + h1.ToString() + "+" + mL2.ToString() + "*" + h2.ToString();
                        }
                        else
                        {
                            mWffs = mL1.ToString() + "*" + h1.ToString() + "+" + mL2.ToString() + "*" + h2.ToString();
                        }

                    }
                    else
                    {
                        mH = (Hc - BH) / 1000.0;//挖土深度
                        if (T_Len != "")
                        {
                            mWffs = "(" + mL1.ToString() + "+" + mL2.ToString() + T_Len + ")*" + mH.ToString();
                        }
                        else
                        {
                            mWffs = "(" + mL1.ToString() + "+" + mL2.ToString() + ")*" + mH.ToString();
                        }
                    }

                }
            }

            // Openings come off once for sides 1 and -1 and twice for side 2; other side codes
            // take no deduction.
            if (GetDKArea() != "")
            {
                if (p_caleKind == 1 || p_caleKind == -1)
                    mWffs = mWffs + "-" + GetDKArea();
                else if (p_caleKind == 2)
                {
                    mWffs = mWffs + "-" + "2*" + GetDKArea();
                }
            }

            // In T_Area, L and L2 become GetL2_MH and L1 becomes GetL1_MH, computed from the join
            // codes and not from T_RealLen. The substituted text gets '+' when it has no sign.
            if (T_Area != "")
            {
                System.Collections.ArrayList mAL = new System.Collections.ArrayList();
                PE.Para.clsBasePara mPara = null;

                mPara = new PE.Para.clsBasePara();
                mPara.Name = "L";
                mPara.Value = GetL2_MH().ToString();
                mAL.Add(mPara);

                mPara = new PE.Para.clsBasePara();
                mPara.Name = "L1";
                mPara.Value = GetL1_MH().ToString();
                mAL.Add(mPara);

                mPara = new PE.Para.clsBasePara();
                mPara.Name = "L2";
                mPara.Value = GetL2_MH().ToString();
                mAL.Add(mPara);


                string mExp = Project.clsPub.GetWffsBySwapPara(mAL, T_Area);
                if (mExp.Substring(0, 1) != "+" && mExp.Substring(0, 1) != "-")
                    mExp = "+" + mExp;
                mWffs += mExp;
            }

            // 扣踢脚
            if (T_DelTJ == "1" && Project.clsPub.ToDouble(H_TJ) > 0)
            {

                // Skirting deduction: the GetWffs_Plates area is evaluated, rounded to 3 places
                // and subtracted with an '@ 扣踢脚@' tag. Side 1 needs TJ_Kind 1 or 2, and side -1
                // needs -1 or 2; side 2 passes TJ_Kind itself as the Plates side code.
                double mTH = Project.clsPub.ToDouble(H_TJ) / 1000.0;
                double mDK_C_H = Project.clsPub.ToDouble(this.DK_C_H);
                int mTJKind = Project.clsPub.ToInt(this.TJ_Kind);
                double mW = Project.clsPub.ToDouble(Project.clsPub.CalExpression(this.T_Len));
                double mArea = 0;
                // 先计算踢脚
                if (p_caleKind == 1 && (mTJKind == 1 || mTJKind == 2))  // 内墙 单侧
                {
                    string mExpr = GetWffs_Plates(p_caleKind);
                    mArea = Project.clsPub.ToDouble(Project.clsPub.CalExpression(mExpr));
                    mArea = Math.Round(mArea, 3);
                }
                else if (p_caleKind == -1 && (mTJKind == -1 || mTJKind == 2))//外墙 单侧
                {
                    string mExpr = GetWffs_Plates(p_caleKind);
                    mArea = Project.clsPub.ToDouble(Project.clsPub.CalExpression(mExpr));
                    mArea = Math.Round(mArea, 3);
                }
                else if (p_caleKind == 2)    // 内墙双侧
                {
                    string mExpr = GetWffs_Plates(mTJKind);
                    mArea = Project.clsPub.ToDouble(Project.clsPub.CalExpression(mExpr));
                    mArea = Math.Round(mArea, 3);
                }

                // Only a positive area is subtracted, so a strip cancelled by its openings adds
                // nothing.
                if (mArea > 0.0)
                {
                    mWffs = mWffs + "-" + mArea.ToString() + "@ 扣踢脚@";
                }
            }



            return mWffs;
        }

        /// <summary>
        /// Length used by GetWffs and L_QT. Codes 2 and 3 depend on NotDelGZ: with 0 they subtract
        /// the inner width plus L_Mao/2; with 1, code 2 subtracts only the inner width and code 3
        /// uses the code 1 half-width formula. Example: left code 2, NotDelGZ 0, L 3600, B2 120 and
        /// L_Mao 60 give (3600-120-30)/1000=3.45.
        /// </summary>
        private double GetL_V()
        {
            double mValue = 0;
            if (Kind_Left == 1)
                mValue = (L + B1 - (B1 + B2) / 2) / 1000.0;
            else if (Kind_Left == 2 || Kind_Left == 3)
            {
				if (this.NotDelGZ == 0)
				{
					mValue = (L- B2 - L_Mao/2) / 1000.0;
				}
                else 
				{ 
               
				    if (Kind_Left == 2)
					    mValue = (L - B2) / 1000.0;
				    else if(Kind_Left == 3)
                        mValue = (L + B1 - (B1 + B2) / 2) / 1000.0;
				}
            }
            else if (Kind_Left == 4)
                mValue = (L + B1) / 1000.0;
            else if (Kind_Left == 10)
                mValue = ((double)L) / 1000.0;
            else
                mValue = (L - B2) / 1000.0;
            // Right end: code 1 adds B4-(B3+B4)/2 with integer halving, so B3 120 and B4 240 add
            // 60, or 0.06. Code 4 adds B4, code 10 leaves the value, and 0 or any unlisted code
            // subtracts B3.
            if (Kind_Right == 1)
                mValue += (B4 - (B3 + B4) / 2) / 1000.0;
            else if (Kind_Right == 2 || Kind_Right == 3)
            {
				if (this.NotDelGZ == 0)
				{
					mValue += (-B3 - L_Mao / 2) / 1000.0;
				}
                else
				{ 
                    if (Kind_Right == 2)
					    mValue -= B3 / 1000.0;
				    else if(Kind_Right == 3)
                        mValue += (B4 - (B3 + B4) / 2) / 1000.0;
				}
            }
            else if (Kind_Right == 4)
                mValue += B4 / 1000.0;
            else if (Kind_Right == 10)
                mValue = mValue;
            else
                mValue -= B3 / 1000.0;
            return mValue;
        }

        /// <summary>
        /// Length for St_QT. It resembles the GetWffs_VerArea length, but code 3 is grouped with 1
        /// (half-width formula) and code 2 with 0 (subtract the inner width); L_Mao and NotDelGZ
        /// play no part.
        /// </summary>
        private double GetL_T()
        {
            double mL_T = 0;
            if (Kind_Left == 1 || Kind_Left == 3)
                mL_T = (L + B1 - (B1 + B2) / 2) / 1000.0;
            else if (Kind_Left == 0 || Kind_Left == 2)
                mL_T = (L - B2) / 1000.0;
            else if (Kind_Left == 4)
                mL_T = (L + B1) / 1000.0;
            else if (Kind_Left == 10)
                mL_T = ((double)L) / 1000.0;
            else
                mL_T = (L - B2) / 1000.0; ;
            if (Kind_Right == 1 || Kind_Right == 3)
                mL_T += (B4 - (B3 + B4) / 2) / 1000.0;
            else if (Kind_Right == 0 || Kind_Right == 2)
                mL_T += (-B3) / 1000.0;
            else if (Kind_Right == 4)
                mL_T += B4 / 1000.0;
            else if (Kind_Right == 10)
                mL_T = mL_T;
            else
                mL_T -= B3 / 1000.0;
            return mL_T;
        }

        /// <summary>
        /// Outer length. Codes 1, 3 and 4 add the outer width (B1, B4), 10 changes nothing, and any
        /// other code subtracts the inner width (B2, B3); each width is replaced by its second
        /// width when the IsB*_Q flag is 1. Example: left 1 with B1 240, right 0 with B3 120 and L
        /// 3600 give 3.84-0.12=3.72.
        /// </summary>
        public double GetL1_MH()
        {
            double mValue = 0;
            if (Kind_Left == 1 || Kind_Left == 3)
            {
                if (IsB1_Q == 1)
                {
                    mValue = (L + B1_Q) / 1000.0;
                }
                else
                {
                    mValue = (L + B1) / 1000.0;
                }

            }
            else if (Kind_Left == 4)
            {
                if (IsB1_Q == 1)
                {
                    mValue = (L + B1_Q) / 1000.0;
                }
                else
                {
                    mValue = (L + B1) / 1000.0;
                }

            }
            else if (Kind_Left == 10)
            {
                mValue = ((double)L) / 1000.0;
            }
            else
            {
                if (IsB2_Q == 1)
                {
                    mValue = (L - B2_Q) / 1000.0;
                }
                else
                {
                    mValue = (L - B2) / 1000.0;
                }
            }
            if (Kind_Right == 1 || Kind_Right == 3)
            {
                if (IsB4_Q == 1)
                {
                    mValue += B4_Q / 1000.0;
                }
                else
                {
                    mValue += B4 / 1000.0;
                }
            }
            else if (Kind_Right == 4)
            {
                if (IsB4_Q == 1)
                {
                    mValue += B4_Q / 1000.0;
                }
                else
                {
                    mValue += B4 / 1000.0;
                }
            }
            else if (Kind_Right == 10)
                mValue = mValue;
            else
            {
                if (IsB3_Q == 1)
                {
                    mValue -= B3_Q / 1000.0;
                }
                else
                {
                    mValue -= B3 / 1000.0;
                }
            }
            return mValue;
        }

        /// <summary>
        /// Inner length. Only code 4 adds B1 or B4 and 10 keeps L; every other code subtracts B2 or
        /// B3. With the GetL1_MH example and B2 120 this gives 3.48-0.12=3.36, so code 1 and 3 ends
        /// differ from the outer length by whole widths.
        /// </summary>
        public double GetL2_MH()
        {
            double mValue = 0;

            if (Kind_Left == 4)
            {
                if (IsB1_Q == 1)
                {
                    mValue = (L + B1_Q) / 1000.0;
                }
                else
                {
                    mValue = (L + B1) / 1000.0;
                }
            }
            else if (Kind_Left == 10)
            {
                mValue = ((double)L) / 1000.0;
            }
            else
            {
                if (IsB2_Q == 1)
                {
                    mValue = (L - B2_Q) / 1000.0;
                }
                else
                {
                    mValue = (L - B2) / 1000.0;
                }
            }
            if (Kind_Right == 4)
            {
                if (IsB4_Q == 1)
                {
                    mValue += B4_Q / 1000.0;
                }
                else
                {
                    mValue += B4 / 1000.0;
                }
            }
            else if (Kind_Right == 10)
                mValue = mValue;
            else
            {
                if (IsB3_Q == 1)
                {
                    mValue -= B3_Q / 1000.0;
                }
                else
                {
                    mValue -= B3 / 1000.0;
                }
            }
            return mValue;
        }

        /// <summary>
        /// Outer length for layered excavation. Codes 1 and 4 add B1 or B4, and 10 keeps L. Code 3
        /// adds them only when NotDelGZ is 1, and anything else subtracts B2 or B3; second widths
        /// are not consulted.
        /// </summary>
        public double GetL1_FS()
        {
            double mValue = 0;
            if (Kind_Left == 1)
            {
                    mValue = (L + B1) / 1000.0;
            }
            else if (Kind_Left == 4)
            {
                    mValue = (L + B1) / 1000.0;
            }
            else if (Kind_Left == 10)
                mValue = ((double)L) / 1000.0;
            else
            {
                if (Kind_Left == 3 && NotDelGZ == 1)
                {
                    mValue = (L + B1) / 1000.0;
                }
                else
                    mValue = (L - B2) / 1000.0;
            }
            if (Kind_Right == 1)
            {
                    mValue += B4 / 1000.0;
            }
            else if (Kind_Right == 4)
            {
                    mValue += B4 / 1000.0;
            }
            else if (Kind_Right == 10)
                mValue = mValue;
            else
            {
                if (Kind_Right == 3 && NotDelGZ == 1)
                {
                    mValue += B4 / 1000.0;
                }
                else
                {
                    mValue -= B3 / 1000.0;
                }
            }
            return mValue;
        }


        /// <summary>
        /// Staging expression: straight length × height plus 2 × length × height × Coe_JSJ. The
        /// length is L minus B2 and B3 (each dropped at a code 10 end) minus GetCrossLen_KZ of
        /// Cross_KZ. With OutQ 1 only the single Coe_JSJ term is returned, which is empty when
        /// Coe_JSJ is 0.
        /// </summary>
        public string GetWffs_Staging()
        {
            string mWffs="";
            string mWf2 = "";
            double mL = 0;
            double mH = (Hc-BH)/1000.0;

            // A positive H_JSJ replaces Hc-BH as the height.
            if (H_JSJ > 0)
                mH = (double)H_JSJ/ 1000.0;

            int mB2 = B2;
            int mB3 = B3;
            if (Kind_Left == 10)
                mB2 = 0;
            if (Kind_Right == 10)
                mB3 = 0;
            // Example: L 4000, B2 and B3 120 and no Cross_KZ give 3.76. With height 1.2 and
            // Coe_JSJ 0.5 the result without OutQ is 3.76*1.2+2*3.76*1.2*0.5.
            mL = (L - mB2 - mB3) / 1000.0-GetCrossLen_KZ(Cross_KZ);
             mWffs = mL.ToString();

             // T_Len_JSJ is sign-prefixed in place and bracketed with the length, and that
             // bracketed text is reused in both terms.
             if (T_Len_JSJ != "")
             {
                 if (T_Len_JSJ.Substring(0, 1) != "+" && T_Len_JSJ.Substring(0, 1) != "-")
                 {
                     T_Len_JSJ = "+" + T_Len_JSJ;
                 }
                 mWffs = "(" + mL.ToString() + T_Len_JSJ +")";
             }

             string mWffs_ZD = mWffs + "*" + mH.ToString() +"*"+Coe_JSJ.ToString();
             if (Coe_JSJ == 0)
             {
                 mWffs_ZD = "";
             }

             if (OutQ == 1)

                   mWf2 = mWffs_ZD; // 暂时

             else
             {
                 if (mWffs_ZD != "")
                  mWffs_ZD = "+2*" + mWffs_ZD;


                mWf2 = mWffs + "*" + mH.ToString() + mWffs_ZD;
            }
            return mWf2;
        }

        /// <summary>
        /// Same length and height rules as GetWffs_Staging. Without OutQ, the result is only
        /// 2*length*height*Coe_JSJ with no plain term, and it is empty when Coe_JSJ is 0.
        /// </summary>
        public string GetWffs_Staging_MH()
        {
            string mWffs = "";
            string mWf2 = "";
            double mL = 0;
            double mH = (Hc - BH) / 1000.0;
            if (H_JSJ > 0)
                mH = (double)H_JSJ / 1000.0;
            int mB2 = B2;
            int mB3 = B3;
            if (Kind_Left == 10)
                mB2 = 0;
            if (Kind_Right == 10)
                mB3 = 0;
            mL = (L - mB2 - mB3) / 1000.0 - GetCrossLen_KZ(Cross_KZ);
            mWffs = mL.ToString();

            if (T_Len_JSJ != "")
            {
                if (T_Len_JSJ.Substring(0, 1) != "+" && T_Len_JSJ.Substring(0, 1) != "-")
                {

                    T_Len_JSJ = "+" + T_Len_JSJ;
                }
                mWffs = "(" + mL.ToString() + T_Len_JSJ + ")";
            }

            string mWffs_ZD = mWffs + "*" + mH.ToString() + "*" + Coe_JSJ.ToString();

            if (Coe_JSJ == 0)
            {
                mWffs_ZD = "";
            }

            if (OutQ == 1)

                mWf2 = mWffs_ZD; // 暂时

            else
            {
                if (mWffs_ZD != "")
                    mWffs_ZD = "2*" + mWffs_ZD;


                mWf2 = mWffs_ZD;
            }
            return mWf2;
        }

        /// <summary>
        /// Returns only length × height, using the same length, height and T_Len_JSJ rules; Coe_JSJ
        /// and OutQ have no effect.
        /// </summary>
        public string GetWffs_Staging_WithoutMH()
        {
            string mWffs = "";
            string mWf2 = "";
            double mL = 0;
            double mH = (Hc - BH) / 1000.0;
            if (H_JSJ > 0)
                mH = (double)H_JSJ / 1000.0;

            int mB2 = B2;
            int mB3 = B3;
            if (Kind_Left == 10)
                mB2 = 0;
            if (Kind_Right == 10)
                mB3 = 0;
            mL = (L - mB2 - mB3) / 1000.0 - GetCrossLen_KZ(Cross_KZ);
            mWffs = mL.ToString();

            if (T_Len_JSJ != "")
            {
                if (T_Len_JSJ.Substring(0, 1) != "+" && T_Len_JSJ.Substring(0, 1) != "-")
                {
                    T_Len_JSJ = "+" + T_Len_JSJ;
                }
                mWffs = "(" + mL.ToString() + T_Len_JSJ + ")";
            }

            mWf2 = mWffs + "*" + mH.ToString();
            return mWf2;
        }

        /// <summary>
        /// 计算踢脚实体面积
        /// </summary>
        /// <param name="p_caleKind">1、内墙2、外墙</param>
        /// <returns></returns>
        public string GetWffs_TJ(int p_caleKind)
        {
            // Skirting expression by side: 1 inner, -1 outer, 2 both. With H_TJ above 0 it is the
            // GetWffs_Plates strip area; at 0 it is a plain length minus door widths plus
            // T_Len_TJ. Either way GetNum_TJ_DK is added, doubled for side 2.
            string mWf = "";
            double mL1 = 0; //外墙边长
            double mL2 = 0; //内墙边长
            double mTH = H_TJ / 1000.0;
            mL1 = GetL1_TJ();
            mL2 = GetL2_TJ();

            if (T_Len_TJ != "")
            {
                if (!Project.clsCaleWorkNum.IsOperator(T_Len_TJ.Substring(0, 1)))
                    T_Len_TJ = "+" + T_Len_TJ;
                
            }

            // T_RealLen_TJ replaces both lengths. This only affects the zero-height branch,
            // because GetWffs_Plates reads the field again itself.
            if (T_RealLen_TJ != "")
            {
                mL1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(T_RealLen_TJ));
                mL2 = mL1;
            }

            if (mTH > 0)
            {
                mWf = GetWffs_Plates(p_caleKind);
            }
            else
            {
                // An unlisted side code leaves mExp empty, so the result starts with any width
                // deduction or T_Len_TJ.
                string mExp = "";
                
                if (p_caleKind == 1)//内墙
                {
                    mExp = mL2.ToString();

                }
                else if (p_caleKind == -1)
                {
                    mExp = mL1.ToString();
                }
                else if (p_caleKind == 2)
                {
                    mExp = mL1.ToString() + "+" + mL2.ToString();
                }
                // GetWidth_M sums DK widths × counts, so subtracting it removes door openings from
                // the running length.
                double mWidth_M = GetWidth_M();

                if (mWidth_M > 0.0)
                {
                    mExp = mExp + "-" + mWidth_M.ToString();
                }

                mWf = mExp + T_Len_TJ;
            }

            double mNum_DK = GetNum_TJ_DK();

            // Side 2 doubles the side-wall amount, one for each face.
            if (p_caleKind == 2)
                mNum_DK = mNum_DK*2;
            
            if (mNum_DK > 0)
                mWf = mWf + "+" + mNum_DK.ToString()+"@ 加侧壁@";

            return mWf;

        }

        /// <summary>
        /// 计算踢脚等的铺贴墙面面积
        /// </summary>
        /// <param name="p_caleKind"></param>
        /// <returns></returns>
        public string GetWffs_Plates(int p_caleKind)
        {
            // Strip area: length × H_TJ/1000 for side 1, -1 or 2, minus door and window parts
            // inside the strip, each doubled for side 2 and tagged. Door widths use the tallest
            // door height capped at the strip height. Window widths use the part of the strip
            // above DK_C_H, capped by the tallest window.
            string mWf = "";
            double mL1 = 0; //外墙边长
            double mL2 = 0; //内墙边长
            double mTH = H_TJ / 1000.0;
            mL1 = GetL1_TJ();
            mL2 = GetL2_TJ();
            string mT_RealLen = T_RealLen_TJ;
            if (mT_RealLen.Length > 0)
            {
                mL1 = Project.clsPub.ToDouble(Project.clsPub.CalExpression(mT_RealLen));
                mL2 = mL1;
            }

            if (T_Len_TJ != "")
            {
                if (!Project.clsCaleWorkNum.IsOperator(T_Len_TJ.Substring(0, 1)))
                    T_Len_TJ = "+" + T_Len_TJ;
            }

            // Example: inner length 3.36, H_TJ 150 and no T_Len_TJ give 3.36*0.15 for side 1. A
            // numeric DK entry 900 wide and 2100 high then appends -0.9*0.15@ 扣门洞@, since 2.1 is
            // capped to 0.15.
            if (p_caleKind == 1)//内墙
            {
                if (T_Len_TJ != "")
                {
                    mWf = "(" + mL2.ToString() + T_Len_TJ +")*" + mTH.ToString();//(4.9+0.3)*0.95

                }
                else
                     mWf = mL2.ToString() + "*" + mTH.ToString();
            }
            else if (p_caleKind == -1)
            {
                if (T_Len_TJ != "")
                {
                    mWf = "(" + mL1.ToString() + T_Len_TJ + ")*" + mTH.ToString();//(4.9+0.3)*0.95
                }
                else
                    mWf = mL1.ToString() + "*" + mTH.ToString();
            }
            else if (p_caleKind == 2)
            {
                if (T_Len_TJ != "")
                {
                    mWf = "(" + mL1.ToString() +"+"+ mL2.ToString() + T_Len_TJ + ")*" + mTH.ToString();
                }
                else
                {
                    mWf = "(" + mL1.ToString() + "+" + mL2.ToString()+")*" + mTH.ToString();
                }
            }

            double mWidth_M = GetWidth_M();

            // One capped height, from the tallest opening in DK, serves every door, so shorter
            // doors are deducted at that same height.
            double mHeight_M = GetMaxHeight_M();
            double mHeight_M_M = mHeight_M;
            if (mWidth_M > 0.0)
            {
                if (mHeight_M_M > mTH)
                {
                    mHeight_M_M = mTH;
                }
                if (p_caleKind == 2)
                    mWf = mWf + "-2*" + mWidth_M.ToString() + "*" + mHeight_M_M.ToString()+ "@ 扣门洞@";
                else
                    mWf = mWf + "-" + mWidth_M.ToString() + "*" + mHeight_M_M.ToString() + "@ 扣门洞@";
            }

            // Door parts of joined a-b entries are deducted with the same capped height.
            mWidth_M = GetWidth_MLC_M();
            if (mWidth_M > 0.0)
            {
                if (mHeight_M_M > mTH)
                {
                    mHeight_M_M = mTH;
                }
                if (p_caleKind == 2)
                    mWf = mWf + "-2*" + mWidth_M.ToString() + "*" + mHeight_M_M.ToString()+ "@ 扣门洞@";
                else
                    mWf = mWf + "-" + mWidth_M.ToString() + "*" + mHeight_M_M.ToString() + "@ 扣门洞@";
            }
            // Windows matter only when DK_C_H is below the strip height. The height inside the
            // strip is rounded to 3 places and capped by GetMaxHeight_C, which also scans the
            // window parts of DK.
            double mDK_C__H = Project.clsPub.ToDouble(this.DK_C_H);
            if (mDK_C__H < mTH)
            {
                double mHeight = Math.Round(mTH - mDK_C__H, 3);
                double mHeight_C = GetMaxHeight_C();
                if (mHeight > mHeight_C)
                    mHeight = mHeight_C;

                double mWidth_C = GetWidth_C();
                if (mWidth_C > 0.0 && mHeight > 0.0)
                {
                    if (p_caleKind == 2)
                        mWf = mWf + "-2*" + mWidth_C.ToString() + "*" + mHeight.ToString() + "@ 扣窗洞@";
                    else
                        mWf = mWf + "-" + mWidth_C.ToString() + "*" + mHeight.ToString() + "@ 扣窗洞@";
                }

                // Window parts of joined DK entries use the same height as DK_C windows.
                mWidth_C = GetWidth_MLC_C();
                if (mWidth_C > 0.0 && mHeight > 0.0)
                {
                    if (p_caleKind == 2)
                        mWf = mWf + "-2*" + mWidth_C.ToString() + "*" + mHeight.ToString() + "@ 扣窗洞@";
                    else
                        mWf = mWf + "-" + mWidth_C.ToString() + "*" + mHeight.ToString() + "@ 扣窗洞@";
                }

                
            }



            return mWf;
        }



        /// <summary>
        /// Side-wall amount for openings crossing the strip, measured in mW (InDK_TJ with W swapped
        /// in, evaluated, /1000). Windows wholly inside add height and width terms, and partly
        /// inside add the inside height per window on both sides plus width. A sill exactly at the
        /// strip top adds widths only when InC is "是". Doors taller than the strip add the strip
        /// height on both sides per door; otherwise their heights and widths are added. The result
        /// is rounded to 3 places.
        /// </summary>
        public double GetNum_TJ_DK()
        {
            double mValue = 0;
            double mTH = H_TJ / 1000.0;
            System.Collections.ArrayList mAL = new System.Collections.ArrayList();
            PE.Para.clsBasePara mPara = null;
            mPara = new PE.Para.clsBasePara();
            mPara.Name = "W";
            mPara.Value = this.W.ToString();
            mAL.Add(mPara);
            double mW = Project.clsPub.ToDouble(Project.clsPub.CalExpression(Project.clsPub.GetWffsBySwapPara(mAL, InDK_TJ)))/ 1000.0;
            


            if (mTH > 0)
            {
                double mDK_C__H = Project.clsPub.ToDouble(this.DK_C_H);
                double mMaxHeight_C = GetMaxHeight_C();
                // If DK_C_H plus the tallest window is at or below the strip height, every window
                // lies inside the strip.
                if (mDK_C__H + mMaxHeight_C <= mTH)
                {
                    mValue = GetHeight_C() * 2 * mW + GetWidth_C() * 2 * mW;
                    mValue = mValue + GetHeight_MLC_C() * mW + GetWidth_MLC_C() * 2 * mW;
                }
                else if (mDK_C__H < mTH && mDK_C__H + mMaxHeight_C > mTH)
                {
                    // Partial case example: strip 0.3, sill 0.2, 2 windows and mW 0.1 give
                    // 0.1×2×2×0.1=0.04 plus width×0.1.
                    int mNum_C = (int)GetCount_C();
                    mValue = (mTH - mDK_C__H) * mNum_C * 2 * mW + GetWidth_C() * mW;
                    int mNum_MLC = (int)GetCount_MLC();
                    if (mNum_MLC > 0)
                    {
                        mValue = mValue + (mTH - mDK_C__H) * mNum_MLC * mW + GetWidth_MLC_C() * mW;
                    }
                }
                else if (mDK_C__H == mTH && InC == "是")
                {
                    mValue = GetWidth_C() * mW;
                    mValue = mValue + GetWidth_MLC_C() * mW;
                }

                double mMaxHeight_M = GetMaxHeight_M();

                // Door example: strip 0.15, tallest door 2.1, 2 doors and mW 0.1 give
                // 0.15×2×2×0.1=0.06; joined entries add the same per count.
                if (mMaxHeight_M > mTH)
                {
                    int mNum_M = (int)GetCount_M();
                    mValue += mTH * mNum_M  * 2 * mW;
                    int mNum_MLC = (int)GetCount_MLC();
                    if (mNum_MLC > 0)
                    {
                        mValue += mTH * mNum_MLC * 2 * mW;
                     }
                }
                else if (mMaxHeight_M <= mTH)
                {
                    mValue = mValue + GetHeight_M() * 2 * mW + GetWidth_M() * mW;
                    mValue = mValue + GetHeight_MLC_M() * mW + GetWidth_MLC_M() * mW;
                }
            }
            else
                mValue = GetCount_M() * mW * 2;
            // With no strip height, only door count × mW × 2 is used and windows are ignored.
            return Math.Round(mValue,3);
        }

        /// <summary>
        /// Skirting outer length is the excavation outer length, second widths included.
        /// </summary>
        public double GetL1_TJ()
        {
            double mValue = GetL1_MH();
            return mValue;
        }

        /// <summary>
        /// Skirting inner length is the excavation inner length, second widths included.
        /// </summary>
        public double GetL2_TJ()
        {
            double mValue = GetL2_MH();
            return mValue;
        }

        #region 洞口加侧壁

        /// <summary>
        /// Combines DK and DK_C areas: both present gives (dk+dkc), one alone is returned as it is,
        /// and neither gives empty.
        /// </summary>
        private string GetDKArea()
        {
            string mValue = "";
            string mArea_DK = GetDKArea(this.DK);
            string mArea_DKC = GetDKArea(this.DK_C);

            string mDKArea = "";
            if (mArea_DK != "" && mArea_DKC != "")
                mDKArea = "(" + mArea_DK + "+" + mArea_DKC + ")";
            else if (mArea_DK != "")
                mDKArea = mArea_DK;
            else if (mArea_DKC != "")
                mDKArea = mArea_DKC;
            else
                mDKArea = mValue;

            mValue = mDKArea;

            return mValue;
        }
        /// <summary>
        /// Turns an opening list into a parenthesised sum. An entry whose ToInt is 0 is taken as a
        /// name: its clsCakeMC Wffs is evaluated, rounded to 3 places, multiplied by the count and
        /// tagged '@ name@'. Other entries give width*height[*count] divided by 1000, so
        /// 1000*2100*2 becomes (1*2.1*2).
        /// </summary>
        private string GetDKArea(string p_DK)
        {
            string mValue = "";
            if (p_DK == "")
                return mValue;
            string[] mCakeQ = p_DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                int mW = 0;
                int mH = 0;
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] {'*'});
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    string mQName = mTemp[0];
                    if (m_work != null)
                    {
                        string mStr = "";
                        // Names are resolved only when m_work is set; without it the entry
                        // contributes nothing.
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath,mQName);
                        if (mCakeMC.Wffs == "")
                        {
                            // A name with no formula that splits into two on '-' has both halves
                            // looked up and summed, bracketed when the count is above 1. A name
                            // not in two parts becomes a 0 term tagged with the name.
                            string[] mTemp1 = mQName.Split(new char[] { '-' });
                            if(mTemp1.Length==2)
                            {
                                clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mTemp1[0]);
                                clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mTemp1[1]);
                                if (mCakeMC1.Wffs != "" && mCakeMC2.Wffs != "")
                                {
                                    mStr = mCakeMC1.Wffs + "+" + mCakeMC2.Wffs;
                                    if(mNum>1)
                                        mStr = "(" + mCakeMC1.Wffs + "+" + mCakeMC2.Wffs+")*"+mNum.ToString();
                                    mStr = mStr + "@ " + mQName + "@";
                                }
                            }
                            else
                            {
                                mStr = "0@ " + mQName + "@";
                            }
                        }
                        else
                        {
                            double mValue_Num = Project.clsPub.ToDouble(Project.clsPub.CalExpression(mCakeMC.Wffs));
                            mValue_Num = Math.Round(mValue_Num, 3);
                            mStr = mValue_Num.ToString();
                            if(mNum>1)
                                mStr =  mStr+ "*" + mNum.ToString();
                            mStr = mStr + "@ " + mQName + "@";
                        }
                        if (mValue == "")
                            mValue += mStr;
                        else
                            mValue = mValue + "+" + mStr;
                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    // The count is the third '*' field of the text after the last '-', so in a
                    // joined numeric entry it comes from the second part.
                    string[] mTempN = mCakeQ[i].Substring(mCakeQ[i].LastIndexOf('-') + 1).Split(new char[] { '*' });
                    if (mTempN.Length > 2)
                        mNum = Project.clsPub.ToInt(mTempN[2]);
                    if (mTemp.Length > 1)
                         mH = Project.clsPub.ToInt(mTemp[1]);
                    mW = Project.clsPub.ToInt(mTemp[0]);
                    // Entries without a positive width and height are dropped.
                    if (mW > 0 && mH > 0)
                    {
                        double mWidth = mW / 1000.0;
                        double mHeight = mH / 1000.0;
                        string mW1 = "";
                        if (mNum > 1)
                            mW1 = "*" + mNum.ToString();

                        if (mValue != "")
                        {
                            mValue = mValue + "+" + mWidth.ToString() + "*" + mHeight.ToString() + mW1;
                        }
                        else
                            mValue = mWidth.ToString() + "*" + mHeight.ToString() + mW1;

                    }
                }



            }
            // Wrapping the sum in parentheses lets callers multiply or subtract it as one term.
            return mValue == "" ? mValue : "(" + mValue + ")";
        }

        /// <summary>
        /// 计算墙面洞口的宽的总和
        /// </summary>
        /// <returns></returns>
        private double GetWidth_M()
        {
            // Sums widths over DK, each /1000 × count: names use clsCakeMC.W and numeric entries
            // their first field. A joined name is looked up whole, not split.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                int mW = 0;
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    string mQName = mTemp[0];
                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        mValue += (double)mCakeMC.W / 1000.0 * (double)mNum;
                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    string[] mTempN = mCakeQ[i].Substring(mCakeQ[i].LastIndexOf('-') + 1).Split(new char[] { '*' });
                    if (mTempN.Length > 2)
                        mNum = Project.clsPub.ToInt(mTempN[2]);
                    mW = Project.clsPub.ToInt(mTemp[0]);
                    
                    mValue += (double)mW / 1000.0 * (double)mNum;

                }



            }
            return mValue;
        }

        /// <summary>
        /// 计算墙面洞口的高的总和
        /// </summary>
        /// <returns></returns>
        private double GetHeight_M()
        {
            // Same walk as GetWidth_M, but summing clsCakeMC.H or the second '*' field.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                int mH = 0;
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    string mQName = mTemp[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        mValue += (double)mCakeMC.H / 1000.0 * (double)mNum;

                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    string[] mTempN = mCakeQ[i].Substring(mCakeQ[i].LastIndexOf('-') + 1).Split(new char[] { '*' });
                    if (mTempN.Length > 2)
                        mNum = Project.clsPub.ToInt(mTempN[2]);
                    mH = 0;
                    if (mTemp.Length > 1)
                        mH = Project.clsPub.ToInt(mTemp[1]);
                    mValue += (double)mH / 1000.0 * (double)mNum;
                }



            }
            return mValue;
        }
        private double GetMaxHeight_M()
        {
            // Tallest single opening height in DK, divided by 1000 only at the end; counts are
            // ignored. A joined name whose own H is 0 takes its first part's height, provided both
            // parts have a positive height.
            int mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
               
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                   string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    string mQName = mTemp[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        if (mCakeMC.H == 0)
                        {
                            string[] mTemp1 = mQName.Split(new char[] { '-' });
                            if (mTemp1.Length >= 2)
                            {
                                clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mTemp1[0]);
                                clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mTemp1[1]);
                                if (mCakeMC1.H > 0 && mCakeMC2.H > 0)
                                {
                                    if (mCakeMC1.H > mValue)
                                        mValue = mCakeMC1.H;
                                }
                            }
                        }
                        else
                        {
                            if (mCakeMC.H > mValue)
                                mValue = mCakeMC.H;
                        }


                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    int mH = 0;
                    if(mTemp.Length>1)
                        mH = Project.clsPub.ToInt(mTemp[1]);
                     if (mH > mValue)
                            mValue = mH;
                }



            }
            return mValue / 1000.0;
        }
        private int GetCount_M()
        {
            // Counts DK openings. Names add their '*' count whether or not they resolve; numeric
            // entries add the count after the last '-', or 0 when the width parses to 0.
            int mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    string[] mTempN = mCakeQ[i].Substring(mCakeQ[i].LastIndexOf('-') + 1).Split(new char[] { '*' });
                    if (mTempN.Length > 2)
                        mNum = Project.clsPub.ToInt(mTempN[2]);
                    if (Project.clsPub.ToInt(mTemp[0]) == 0)
                        mNum = 0;
                }

                mValue += mNum;

            }
            return mValue;
        }

        /// <summary>
        /// 计算墙面洞口的宽的总和
        /// </summary>
        /// <returns></returns>
        private double GetWidth_C()
        {
            // Window width total over DK_C.
            return GetWidth_C(DK_C);
        }

        /// <summary>
        /// 计算墙面洞口的宽的总和
        /// </summary>
        /// <returns></returns>
        private double GetWidth_C(string p_DK)
        {
            // Like GetWidth_M, except that the numeric count is simply the third '*' field of the
            // entry, with no '-' handling.
            double mValue = 0;
            if (p_DK == "")
                return 0;
            string[] mCakeQ = p_DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                int mW = 0;
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    string mQName = mTemp[0];
                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        mValue += (double)mCakeMC.W / 1000.0 * (double)mNum;
                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 2)
                        mNum = Project.clsPub.ToInt(mTemp[2]);
                    mW = Project.clsPub.ToInt(mTemp[0]);

                    mValue += (double)mW / 1000.0 * (double)mNum;

                }



            }
            return mValue;
        }

        /// <summary>
        /// 计算墙面洞口的高的总和
        /// </summary>
        /// <returns></returns>
        private double GetHeight_C()
        {
            // Window height total over DK_C.
            return GetHeight_C(DK_C);
        }

        /// <summary>
        /// 计算墙面洞口的高的总和
        /// </summary>
        /// <returns></returns>
        private double GetHeight_C(string p_DK)
        {
            // Like GetHeight_M, with the numeric count taken from the third '*' field.
            double mValue = 0;
            if (p_DK == "")
                return 0;
            string[] mCakeQ = p_DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                int mH = 0;
                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    string mQName = mTemp[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        mValue += (double)mCakeMC.H / 1000.0 * (double)mNum;

                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 2)
                        mNum = Project.clsPub.ToInt(mTemp[2]);
                    mH = 0;
                    if (mTemp.Length > 1)
                        mH = Project.clsPub.ToInt(mTemp[1]);
                    mValue += (double)mH / 1000.0 * (double)mNum;
                }



            }
            return mValue;
        }
        private double GetMaxHeight_C()
        {
            // Tallest window height: first over DK_C entries, then over DK entries with exactly
            // one '-', using their second part by name or by its second '*' field. It returns
            // early only when both lists are empty.
            int mValue = 0;
            if (DK_C == "" && DK == "")
                return 0;
            string[] mCakeQ = DK_C.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {

                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    string mQName = mTemp[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName);
                        if (mCakeMC.H > mValue)
                            mValue = mCakeMC.H;
                    }
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    int mH = 0;
                    if (mTemp.Length > 1)
                        mH = Project.clsPub.ToInt(mTemp[1]);
                    if (mH > mValue)
                        mValue = mH;
                }

            }
            mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                if (mCakeQ[i].Split(new char[] { '-' }).Length == 2)
                {
                    string mQName = mCakeQ[i].Split(new char[] { '-' })[1];

                    if (Project.clsPub.ToInt(mQName) == 0)
                    {
                        if (m_work != null)
                        {
                            clsCakeMC mCakeMC = new clsCakeMC(this.m_work.SavePath, mQName.Split(new char[] { '*' })[0]);
                            if (mCakeMC.H > mValue)
                                mValue = mCakeMC.H;
                        }
                    }
                    else
                    {
                        mQName = mCakeQ[i].Split(new char[] { '-' })[1];
                        string[] mTemp = mQName.Split(new char[] { '*' });
                        int mH = 0;
                        if (mTemp.Length > 1)
                            mH = Project.clsPub.ToInt(mTemp[1]);
                        if (mH > mValue)
                            mValue = mH;
                    }
                }


            }
            return mValue / 1000.0;
        }
        private int GetCount_C()
        {
            // Counts DK_C windows; numeric entries whose width parses to 0 count as none.
            int mValue = 0;
            if (DK_C == "")
                return 0;
            string[] mCakeQ = DK_C.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                int mNum = 1;

                if (Project.clsPub.ToInt(mCakeQ[i]) == 0)
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 1)
                        mNum = Project.clsPub.ToInt(mTemp[1]);
                    mValue += mNum;
                }
                else
                {
                    string[] mTemp = mCakeQ[i].Split(new char[] { '*' });
                    if (mTemp.Length > 2)
                        mNum = Project.clsPub.ToInt(mTemp[2]);
                     if (Project.clsPub.ToInt(mTemp[0]) == 0)
                        mNum = 0;
                        mValue += mNum;

                }



            }
            return mValue;
        }

        /// <summary>
        /// 计算墙面洞口的高的总和
        /// </summary>
        /// <returns></returns>
        private double GetHeight_MLC_M()
        {
            // For each DK entry a-b with exactly one '-', adds (2×height of a − height of b) ×
            // count. For numeric 900*2100-1200*1500*2 that is (4.2-1.5)×2=5.4. Named pairs count
            // only when both heights are positive, with the count from b's second field.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                string[] mtmp = mCakeQ[i].Split(new char[] { '-' });
                if (mtmp.Length != 2)
                    continue;
                string mQName1 = mtmp[0];
                string mQName2 = mtmp[1];
                int mNum = 1;


                if (Project.clsPub.ToInt(mQName1) == 0)
                {


                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mQName2 = mQName2.Split(new char[] { '*' })[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mQName1);
                        clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mQName2);
                        if (mCakeMC1.H > 0 && mCakeMC2.H > 0)
                        {
                            mValue += ((double)mCakeMC1.H / 1000.0 * 2 - (double)mCakeMC2.H / 1000.0) * (double)mNum;
                        }

                    }
                }
                else
                {
                    if (mQName2.Split(new char[] { '*' }).Length > 2)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[2]);
                    }
                    int mTemp1 = 0;

                    if (mQName1.Split(new char[] { '*' }).Length > 1)
                    {
                        mTemp1 = Project.clsPub.ToInt(mQName1.Split(new char[] { '*' })[1]);
                    }
                    int mTemp2 = 0;

                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mTemp2 = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }
                    mValue += ((double)mTemp1 / 1000.0 * 2 - (double)mTemp2 / 1000.0) * (double)mNum;
                }



            }
            return mValue;
        }
        /// <summary>
        /// 计算墙面洞口的宽的总和
        /// </summary>
        /// <returns></returns>
        private double GetWidth_MLC_M()
        {
            // Adds the width of part a × count for each a-b entry. The numeric branch parses all
            // of a with ToInt, and named pairs need both widths positive.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                string[] mtmp = mCakeQ[i].Split(new char[] { '-' });
                if (mtmp.Length != 2)
                    continue;
                string mQName1 = mtmp[0];
                string mQName2 = mtmp[1];
                int mNum = 1;


                if (Project.clsPub.ToInt(mQName1) == 0)
                {


                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mQName2 = mQName2.Split(new char[] { '*' })[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mQName1);
                        clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mQName2);
                        if (mCakeMC1.W > 0 && mCakeMC2.W > 0)
                        {
                            mValue += ((double)mCakeMC1.W / 1000.0) * (double)mNum;
                        }

                    }
                }
                else
                {
                    if (mQName2.Split(new char[] { '*' }).Length > 2)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[2]);
                    }
                    int mTemp1 = 0;

                    mTemp1 = Project.clsPub.ToInt(mQName1);

                    mValue += ((double)mTemp1 / 1000.0 ) * (double)mNum;
                }



            }
            return mValue;
        }

        /// <summary>
        /// 计算窗洞口的高的总和
        /// </summary>
        /// <returns></returns>
        private double GetHeight_MLC_C()
        {
            // Adds the height of part b × count for each a-b entry in DK.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                string[] mtmp = mCakeQ[i].Split(new char[] { '-' });
                if (mtmp.Length != 2)
                    continue;
                string mQName1 = mtmp[0];
                string mQName2 = mtmp[1];
                int mNum = 1;


                if (Project.clsPub.ToInt(mQName1) == 0)
                {


                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mQName2 = mQName2.Split(new char[] { '*' })[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mQName1);
                        clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mQName2);
                        if (mCakeMC1.H > 0 && mCakeMC2.H > 0)
                        {
                            mValue += ((double)mCakeMC2.H / 1000.0) * (double)mNum;
                        }

                    }
                }
                else
                {
                    if (mQName2.Split(new char[] { '*' }).Length > 2)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[2]);
                    }
                    int mTemp2 = 0;

                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mTemp2 = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mValue += ((double)mTemp2 / 1000.0) * (double)mNum;
                }



            }
            return mValue;
        }
        /// <summary>
        /// 计算墙面洞口的宽的总和
        /// </summary>
        /// <returns></returns>
        private double GetWidth_MLC_C()
        {
            // Adds the width of part b × count. The numeric branch parses the whole b text with
            // ToInt, and named pairs need both widths positive.
            double mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                string[] mtmp = mCakeQ[i].Split(new char[] { '-' });
                if (mtmp.Length != 2)
                    continue;
                string mQName1 = mtmp[0];
                string mQName2 = mtmp[1];
                int mNum = 1;


                if (Project.clsPub.ToInt(mQName1) == 0)
                {


                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mQName2 = mQName2.Split(new char[] { '*' })[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mQName1);
                        clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mQName2);
                        if (mCakeMC1.W > 0 && mCakeMC2.W > 0)
                        {
                            mValue += ((double)mCakeMC2.W / 1000.0) * (double)mNum;
                        }

                    }
                }
                else
                {
                    if (mQName2.Split(new char[] { '*' }).Length > 2)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[2]);
                    }
                    int mTemp2 = 0;

                    mTemp2 = Project.clsPub.ToInt(mQName2);

                    mValue += ((double)mTemp2 / 1000.0) * (double)mNum;
                }



            }
            return mValue;
        }


        private int GetCount_MLC()
        {
            // Counts a-b entries with their counts; named pairs count only when m_work is set and
            // both heights are positive.
            int mValue = 0;
            if (DK == "")
                return 0;
            string[] mCakeQ = DK.Split(new char[] { '/' });
            for (int i = 0; i < mCakeQ.Length; i++)
            {
                string[] mtmp = mCakeQ[i].Split(new char[] { '-' });
                if (mtmp.Length != 2)
                    continue;
                string mQName1 = mtmp[0];
                string mQName2 = mtmp[1];
                int mNum = 1;


                if (Project.clsPub.ToInt(mQName1) == 0)
                {


                    if (mQName2.Split(new char[] { '*' }).Length > 1)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[1]);
                    }

                    mQName2 = mQName2.Split(new char[] { '*' })[0];

                    if (m_work != null)
                    {
                        clsCakeMC mCakeMC1 = new clsCakeMC(this.m_work.SavePath, mQName1);
                        clsCakeMC mCakeMC2 = new clsCakeMC(this.m_work.SavePath, mQName2);
                        if (mCakeMC1.H > 0 && mCakeMC2.H > 0)
                        {
                            mValue += mNum;
                        }

                    }
                }
                else
                {
                    if (mQName2.Split(new char[] { '*' }).Length > 2)
                    {
                        mNum = Project.clsPub.ToInt(mQName2.Split(new char[] { '*' })[2]);
                    }
                    mValue += mNum;
                }
             }
            return mValue;
        }

        #endregion

        /// <summary>
        /// 计算砖基础构造柱水平投影的构造柱长度
        /// </summary>
        /// <param name="p_Cross"></param>
        /// <returns></returns>
        public double GetCrossLen_KZ(string p_Cross)
        {
            // Each '/' entry adds ToInt of the whole entry times the count after its first '*',
            // and the total is divided by 1000 once. Empty input gives 0.
            int mValue = 0;
            if (p_Cross == "")
                return 0;
            string[] mCross = p_Cross.Split(new char[] { '/' });
            for (int i = 0; i < mCross.Length; i++)
            {
                int mNum = 1;

                string[] mC = mCross[i].Split(new char[] { '*' });
                if (mC.Length > 1)
                {
                    mNum = Project.clsPub.ToInt(mC[1]);
                }
                mValue += Project.clsPub.ToInt(mCross[i]) * mNum;
            }
            return (double)mValue / 1000.0;

        }
        public double GetWorkNumParaValue(string p_paraCode)
        {
            // Returns one value selected by code, rounded to 3 places; unknown codes return 0.
            double mWidth = W/1000.0;
            double mValue = 0;
            if (p_paraCode == "L_QT")//外墙
            {
                mValue = GetL_V();
            }
            else if (p_paraCode == "Lw_QT")//外墙
            {
                // Lw_QT stays 0 unless OutQ is 1.
                if (OutQ == 1)
                {
                    mValue = GetL1_MH();
                }
            }
            else if (p_paraCode == "Ln_QT")//内墙
            {
                // Ln_QT is the inner length for OutQ 1, and outer plus inner lengths otherwise.
                if (OutQ == 1)
                {
                    mValue = GetL2_MH();
                }
                else
                {
                    mValue = GetL1_MH();
                    mValue += GetL2_MH();
                }
            }
            else if (p_paraCode == "St_QT")//踢脚
            {
                // St_QT is GetL_T × W/1000.
                mValue = GetL_T() * mWidth;
            }
            else if (p_paraCode == "Sc_QT")
            {

                // Sc_QT is (Hc-H_QL)/1000 × W/1000, with no BH fallback.
                double mDepth = (Hc - H_QL) / 1000.0;
                mValue = mDepth * mWidth;
            }
            else if (p_paraCode == "V_QT")//
            {
                //部门计算式转换
                mValue = Project.clsPub.ToDouble(Project.clsPub.CalExpression(GetWffs()));
            }
   
            // Rounding is the last step, so V_QT is the evaluated GetWffs text rounded to 3
            // places.
            return Math.Round(mValue, 3);
        }
        #endregion

        public clsCakeQ Clone()
        {
            // Copies dimensions, join codes, opening lists and extra-text fields into a new
            // instance. The second widths and their flags, T_RealLen, TJ_Kind, T_RealLen_TJ, InC,
            // Del_V, H_UpQL, NotDelGZ and m_work are not assigned. The copy keeps defaults for
            // these and needs Work set again before named openings resolve.
            clsCakeQ rt= new clsCakeQ();
            rt.B1=B1;
            rt.B2 =B2;
            rt.B3 = B3;
            rt.B4 = B4;
            rt.L=L;
            rt.Hc =Hc;
            rt.H_QL =H_QL;
            rt.BH = BH;
            rt.BH_WQ = BH_WQ;
            rt.Cross_GZ = Cross_GZ;
            rt.Cross_KZ = Cross_KZ;


            rt.W = W;
            rt.DK = DK;
            rt.DK_C=DK_C;
            rt.DK_C_H = DK_C_H;
            rt.T_V =T_V;
            rt.T_Len =T_Len;
            rt.T_Area=T_Area;
            rt.T_DelTJ=T_DelTJ;
            rt.T_Len_JSJ=T_Len_JSJ;
            rt.T_Len_TJ=T_Len_TJ;


            rt.H_TJ =H_TJ;
            rt.Kind_Left =Kind_Left;
            rt.Kind_Right=Kind_Right;
            rt.L_Mao = L_Mao;

            rt.Coe_JSJ = Coe_JSJ;
            rt.OutQ = OutQ;

            rt.CaleQT = CaleQT;

            rt.H_JSJ = H_JSJ;

            rt.InDK_TJ = InDK_TJ;

            rt.T_Len_FS = T_Len_FS;
            
            return rt;

        }


    }
}
