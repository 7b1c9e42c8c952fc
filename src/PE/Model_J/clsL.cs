/*
 * Computes the reinforcing bars of a multi-span beam. Spans are held as an ordered list of
 * clsCakeL; optional left and right cantilever descriptors sit at the ends. Callers first set the
 * beam-level settings and call Add for each span from left to right. They then call the
 * GetJCollection_* methods with a clsTagJ bar spec and a clsCaleInfo to get clsSingleJ pieces.
 * Those methods choose a string anchor kind for each end and call GetCakeInfo_* helpers, which
 * evaluate rule formulas through clsPub.GetRulerValue with the parameters d, hc, la, BHC or Ln.
 * Several methods lower p_tagJ.Num as they discount bars that through bars or neighbouring
 * supports already supply, so the order of calls on one tag matters.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using App;
using Project;
using PE.Para;
using PE.Ico;
using PE.GJ;
using PE.Format;


namespace PE.Model_J
{
	/// <summary>
	/// 粱配筋类
	/// </summary>
	public class clsL:clsL_Base
	{
		/// <summary>
		/// Read only by GetCakeInfo_MaoInZ, in the "屋面框架梁" end-support branch under standard
		/// "图集03G101". "构造(一)" and "构造(二)" select the formula; any other value leaves that result
		/// as a freshly constructed clsCakeInfo.
		/// </summary>
		public string Para_MaoKind_WKL="";
		/// <summary>
		/// Bar spec string. GetSameNum_GuanTong compares each tag against it, so the A, B and C
		/// methods deduct bars it already supplies. A non-empty value also makes GetLen_DaJ_JiaLi
		/// use the "非抗震" lap rule. GetJCollection_JiaLi falls back to it when a span's J_B is
		/// empty.
		/// </summary>
		public string J_GuanTong_Up="";//最近的梁上部通长筋
		/// <summary>
		/// Used by GetJCollection_LaJie in place of a span's J_Yao when that J_Yao is empty.
		/// </summary>
		public string J_GuanTong_Yao="";//最近的梁腰部通长筋
        /// <summary>
        /// When non-empty and its clsIco name matches one of the "斜梁端部" left shapes, the left
        /// anchor of span 0 computed in GetCakeInfo_MaoInZ and GetCakeInfo_MaoInZ_Down is replaced
        /// by values derived from the icon's H, Angle and formula parameters.
        /// </summary>
        public string DocIcoStr_Left = "";//左端部斜梁信息串
        /// <summary>
        /// Right-end counterpart of DocIcoStr_Left. It applies only to the last span's right anchor
        /// and only when the icon name ends in "(右)".
        /// </summary>
        public string DocIcoStr_Right = "";//右端部斜梁信息串

		/// <summary>
		/// Spans in left-to-right order with index 0 first. The indexer casts every element to
		/// clsCakeL, so only spans added through Add should be stored here.
		/// </summary>
		private ArrayList m_lst=new ArrayList();
        /// <summary>
        /// Left cantilever. A positive L means a cantilever exists. XTKind "标高低" stops the methods
        /// from treating it as a continuation of the top bars: they anchor into the span instead.
        /// </summary>
        private clsCakeL_XT m_XT_Left = new clsCakeL_XT();//左悬挑图形信息串
        /// <summary>
        /// Right cantilever, read by the same rules as m_XT_Left but checked against the last span
        /// (Count - 1).
        /// </summary>
        private clsCakeL_XT m_XT_Right = new clsCakeL_XT();//右悬挑图形信息串

		#region constructor
		public clsL()
		{
		}

		/// <summary>
		/// Passes the standard and save path to the base class and also keeps them locally and in
		/// both cantilever descriptors. Rule lookups made by the descriptors then use the same
		/// standard as the spans. The parameterless constructor leaves all of these at their
		/// defaults.
		/// </summary>
		public clsL(string p_Standard,string p_SavePath):base(p_Standard,p_SavePath)
		{
            m_Standard = p_Standard;
            m_SavePath = p_SavePath;
			m_XT_Left.SavePath=p_SavePath;
			m_XT_Left.Standard=p_Standard;
			m_XT_Right.SavePath=p_SavePath;
			m_XT_Right.Standard=p_Standard;
		}
		#endregion

		#region properties

		/// <summary>
		/// Replacing the descriptor through this setter does not copy Standard or SavePath onto the
		/// new object. Only the constructor sets those.
		/// </summary>
		public clsCakeL_XT XT_Left
		{
			get{ return m_XT_Left; }
			set{ m_XT_Left=value; }
		}

		public clsCakeL_XT XT_Right
		{
			get{ return m_XT_Right; }
			set{ m_XT_Right=value; }
		}

		/// <summary>
		/// Zero-based span access. An index outside 0..Count-1 throws ArgumentOutOfRangeException
		/// from ArrayList.
		/// </summary>
		public clsCakeL this[int index]
		{
			get
			{
				return (clsCakeL)m_lst[index];
			}
		}

		/// <summary>
		/// Number of spans added so far. Many methods use Count - 1 to detect the last span and its
		/// right-end support.
		/// </summary>
		public int Count
		{
			get
			{
				return m_lst.Count;
			}
		}
		#endregion properties

        /// <summary>
        /// Stamps the beam-level Kind, BHC, JKind, Para_JClass, standard and path onto the span
        /// before storing it, so those values must be set before spans are added. Later changes to
        /// them are not passed on to spans already added. A span with Is_WM == 1 becomes "屋面框架梁",
        /// and the rule methods then read that span's own Kind instead of the beam Kind.
        /// </summary>
        public void Add(clsCakeL p_cakeL)
        {
            p_cakeL.Kind = Kind;
            if (p_cakeL.Is_WM == 1)
            {
                p_cakeL.Kind = "屋面框架梁";
            }
            p_cakeL.BHC = BHC;
            p_cakeL.JKind = JKind;
            p_cakeL.Para_JClass = Para_JClass;
            p_cakeL.Standard = m_Standard;
            p_cakeL.SavePath = m_SavePath;

            m_lst.Add(p_cakeL);
        }

        /// <summary>
        /// Sums L over every span in list order; an empty beam gives 0.
        /// </summary>
        public int GetLen()
        {
            int xL = 0;
            for (int i = 0; i < Count; i++)
            {
                xL += this[i].L;
            }
            return xL;
        }

        /// <summary>
        /// Range bounds are one-based and inclusive. For example 2..3 adds this[1].L and this[2].L.
        /// A start of 0 makes the first read this[-1], which throws. A start greater than the end
        /// returns 0.
        /// </summary>
        public int GetLen(int p_Range_S,int p_Range_E)
        {
            int xL = 0;
            for (int i = p_Range_S; i <= p_Range_E; i++)
            {
                xL += this[i - 1].L;
            }
            return xL;
        }

        #region 梁通长筋

        /// <summary>
        /// 获得上部贯通筋集合
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_UpGuanTong(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Turns the tag's one-based Range_S and Range_E into zero-based span indexes, where 0
            // means "from the first span" or "to the last span". Inside that range, every support
            // where GetJMKind_Top_Right reports an elevation step closes the current piece, and
            // the next piece starts at the following span. Example with 4 spans and a step to the
            // right of span 1: the pieces are spans 0..1 and 2..3. Each piece's anchors and length
            // come from the index overload.
            clsJCollection xJCollection = new clsJCollection();
            int xEndIndex;
            int xSIndex,xEIndex;

            xSIndex = 0;
            if (p_tagJ.Range_S > 0)
            {
                xSIndex = p_tagJ.Range_S - 1;
            }
            
            xEIndex=Count-1;
            // Range_E is used only when it is positive and not below Range_S; otherwise the range
            // runs to the last span.
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S)
            {
                xEIndex = p_tagJ.Range_E - 1;
            }

            // A range of a single span cannot be split, so one piece is built directly.
            if (xSIndex == xEIndex)
            {
                xJCollection.Add(GetJCollection_UpGuanTong(p_tagJ, p_CI, xSIndex, xEIndex));
            }
            else
            {
                for (int i = xSIndex; i <= xEIndex; i++)
                {
                    if (GetJMKind_Top_Right(i) != 0)
                    {
                        xEndIndex = i;
                        xJCollection.Add(GetJCollection_UpGuanTong(p_tagJ, p_CI, xSIndex, xEndIndex));
                        xSIndex = i + 1;
                        // After a cut, the end is reset to the last span of the beam, so the next
                        // piece and the loop itself run on to Count - 1.
                        xEIndex = Count - 1;
                        
                    }
                    // Reaching the end index closes the last open piece and stops the loop.
                    // Because GetJMKind_Top_Right returns 0 for the last span, no cut is ever made
                    // there.
                    if (i == xEIndex)
                    {
                        xJCollection.Add(GetJCollection_UpGuanTong(p_tagJ, p_CI, xSIndex, xEIndex));
                        break;
                    }
                }

            }
            return xJCollection;
        }

        /// <summary>
        /// Converts the range the same way as the first overload but never splits it. The caller
        /// supplies both anchor kinds, so the whole range becomes one piece.
        /// </summary>
        public clsJCollection GetJCollection_UpGuanTong(clsTagJ p_tagJ, clsCaleInfo p_CI,string p_LeftMaoKind,string p_RightMaoKind)
        {
            clsJCollection xJCollection = new clsJCollection();
            
            int xSIndex, xEIndex;
            clsSingleJ xSingleJ = new clsSingleJ();

            xSIndex = 0;
            if (p_tagJ.Range_S > 0)
            {
                xSIndex = p_tagJ.Range_S - 1;
            }

            xEIndex = Count - 1;
            if (p_tagJ.Range_E > 0 && p_tagJ.Range_E >= p_tagJ.Range_S)
            {
                xEIndex = p_tagJ.Range_E - 1;
            }

            xSingleJ = GetSingleJ_Mod(p_tagJ, xSIndex, xEIndex, p_LeftMaoKind, p_RightMaoKind, p_CI);
            // GetSingleJ_Mod sets Num to 0 and a generic name, so both are overwritten here for
            // the through bar.
            xSingleJ.Num = p_tagJ.Num;
            xSingleJ.Name = "上部贯通筋";
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;

            xJCollection.Add(xSingleJ);

            return xJCollection;
        }

        /// <summary>
        /// 获得上部贯通筋集合
        /// </summary>
        /// <param name="p_tagJ">筋的配置信息</param>
        /// <param name="p_CI">额外信息</param>
        /// <param name="p_startIndex">开始跨</param>
        /// <param name="p_endIndex">结束跨</param>
        /// <returns></returns>
        public clsJCollection GetJCollection_UpGuanTong(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_startIndex, int p_endIndex)
        {
            // Chooses the anchor kind for each end of the span range, then builds the piece with
            // GetSingleJ_Mod. The name, count and lap data set afterwards overwrite what
            // GetSingleJ_Mod returns.
            clsJCollection xJCollection = new clsJCollection();
            string xLeftMaoKind="", xRightMaoKind="";
            clsSingleJ xSingleJ = new clsSingleJ();
            // "悬挑" applies only when the piece starts at span 0, a left cantilever exists and is
            // not "标高低", and the tag has no explicit Range_S. A piece after a cut, or a ranged
            // bar, anchors inside the span instead.
            if (p_startIndex == 0 && m_XT_Left.L > 0 && m_XT_Left.XTKind != "标高低" && p_tagJ.Range_S == 0)
            {
                xLeftMaoKind = "悬挑";
            }
            else
            {
                if (p_startIndex == 0)
                {
                    xLeftMaoKind = "端部弯锚";
                }
                else
                {
                    if (p_startIndex > 0)
                    {
                        // At an interior start the sign of the top section change decides the
                        // kind. Negative gives "变截面直锚", positive gives "变截面弯锚", and zero (an
                        // elevation difference of no more than 1/6 of the support width hc) gives
                        // "跨支座直锚".
                        if (GetJMKind_Top_Left(p_startIndex) < 0)
                        {
                            xLeftMaoKind = "变截面直锚";
                        }
                        else if (GetJMKind_Top_Left(p_startIndex) > 0)
                        {
                            xLeftMaoKind = "变截面弯锚";
                        }
                        else
                        {
                            xLeftMaoKind = "跨支座直锚";
                        }
                    }
                }
            }

            // Mirrors the left-end rules at the right end, using the right cantilever, Count - 1
            // and GetJMKind_Top_Right.
            if (p_endIndex == Count - 1 && m_XT_Right.L > 0 && m_XT_Right.XTKind != "标高低" && p_tagJ.Range_E == 0)
            {
                xRightMaoKind = "悬挑";
            }
            else
            {
                if (p_endIndex == Count - 1)
                {
                    xRightMaoKind = "端部弯锚";
                }
                else
                {
                    if (GetJMKind_Top_Right(p_endIndex) > 0)
                    {
                        xRightMaoKind = "变截面弯锚";
                    }
                    else if (GetJMKind_Top_Right(p_endIndex) < 0)
                    {
                        xRightMaoKind = "变截面直锚";
                    }
                    else
                    {
                        xRightMaoKind = "跨支座直锚";
                    }
                }
 
            }
            xSingleJ = GetSingleJ_Mod(p_tagJ, p_startIndex, p_endIndex, xLeftMaoKind, xRightMaoKind, p_CI);
            xSingleJ.Num = p_tagJ.Num;
            xSingleJ.Name = "上部贯通筋";
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;

            xJCollection.Add(xSingleJ);

            return xJCollection;
        }

        /// <summary>
        /// Builds one bar from its span range and two anchor kinds. xI starts as the sum of L over
        /// the spans. Each end kind then either adds the outer support part (B1 on the left, B4 on
        /// the right) or removes the inner part (B2, B3), and it produces an end clsCakeInfo. Wffs
        /// is left formula + xI + right formula, and Code comes from GetJCode_Up. An unrecognised
        /// kind leaves that end's info as constructed and xI unchanged.
        /// </summary>
        private clsSingleJ GetSingleJ_Mod(clsTagJ p_tagJ, int p_leftIndex, int p_rightIndex, string p_leftMaoKind, string p_rightMaoKind, clsCaleInfo p_CI)
        {
            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            clsCakeInfo xENDcci = new clsCakeInfo();
            clsCakeInfo xMAOcci = new clsCakeInfo();
            int xI = 0;
            int i;
            ArrayList xParaList;
            string xFormula;
            xSingleJ.Name = "B位置筋";
            xSingleJ.Num = 0;
            xSingleJ.Rate = p_tagJ.Rate;
            xSingleJ.Dia = p_tagJ.Dia;

            // If the right index is below the left, this loop adds nothing and xI starts at 0.
            for (i = p_leftIndex; i <= p_rightIndex; i++)
            {
                xI += this[i].L;
            }

            // With the cantilever on the left, the end info comes from the cantilever descriptor
            // and B1 of the first span is added. Example: two spans of 6000 with B1 = 200 give xI
            // = 12200 before the right end is handled.
            if (p_leftMaoKind == "悬挑")
            {
                xENDcci = XT_Left.GetCakeInfo_End(p_tagJ);
                xI += this[p_leftIndex].B1;
            }
            else if (p_leftMaoKind == "端部弯锚")
            {
                xENDcci = GetCakeInfo_MaoInZ(p_tagJ, p_leftIndex, "Left", p_CI);
                // The bend anchorage is measured inside the support, so B2 is taken off the clear
                // length. Example: xI 12000 with B2 = 200 becomes 11800.
                xI -= this[p_leftIndex].B2;
            }
            else if (p_leftMaoKind == "变截面弯锚")
            {
                // A roof frame span uses the anchorage that includes the elevation step. Any other
                // kind uses the ordinary support anchorage, which at an interior index applies the
                // intermediate-support rules.
                if (this[p_leftIndex].Kind == "屋面框架梁")
                {
                    xENDcci = GetCakeInfo_ChangeJM_UpJ_MaoInZ_WKL(p_tagJ, p_leftIndex, "Left", p_CI);
                }
                else
                {
                    xENDcci = GetCakeInfo_MaoInZ(p_tagJ, p_leftIndex, "Left", p_CI);
                }
                xI -= this[p_leftIndex].B2;
            }
            else if (p_leftMaoKind == "跨支座直锚")
            {
                // The straight-through bar extends past the support into the neighbouring span.
                // The larger extension of span p_leftIndex-1 and span p_leftIndex is used, and B1
                // is added back.
                xENDcci = GetCakeInfo_StrideNode(p_tagJ, p_leftIndex - 1, p_leftIndex);
                xI += this[p_leftIndex].B1;
            }
            else if (p_leftMaoKind == "与加强筋搭接")
            {
                if (p_leftIndex > 0)
                {
                    xENDcci = GetCakeInfo_StrideNode(p_tagJ, p_leftIndex - 1, p_leftIndex);
                }
                else
                {
                    xENDcci = GetCakeInfo_StrideNode(p_tagJ, p_leftIndex);
                }
                if (this[p_leftIndex].Kind == "非框架梁")
                {
                    xENDcci.Wffs = "-" + xENDcci.Wffs + "+150";
                }
                else
                {
                    xENDcci.Wffs = "-" + xENDcci.Wffs + "+" + p_CI.DaJWffs;
                }
                xI -= this[p_leftIndex].B2;
            }
            else if (p_leftMaoKind == "变截面直锚")
            {
                xENDcci = GetCakeInfo_ChangeJM_orthoMao(p_tagJ, p_leftIndex, "Left", p_CI);
                xI -= this[p_leftIndex].B2;
            }
            else if (p_leftMaoKind.Length > 4 && p_leftMaoKind.Substring(0, 4) == "固定弯折")
            {
                xFormula = p_leftMaoKind.Substring(4);
                xParaList = new ArrayList();
                clsBasePara xPara = new clsBasePara();
                xPara.Name = "d";
                xPara.Value = p_tagJ.Dia.ToString();
                xParaList.Add(xPara);

                xFormula = clsPub.GetWffsBySwapPara(xParaList, xFormula);

                xENDcci.A = 0;
                xENDcci.B = clsPub.ToInt(clsPub.CalExpression(xFormula));
                xENDcci.Wffs = xFormula;
                xI = xI + this[p_leftIndex].B1 - BHC;
            }
            else if (p_leftMaoKind == "简单锚固")
            {
                xENDcci.Wffs = p_CI.MaoWffs;
                if (p_CI.MaoLen > this[p_leftIndex].B1 + this[p_leftIndex].B2 - BHC)
                {
                    xENDcci.A = this[p_leftIndex].B1 + this[p_leftIndex].B2 - BHC;
                    xENDcci.B = p_CI.MaoLen - (this[p_leftIndex].B1 + this[p_leftIndex].B2 - BHC);
                }
                else
                {
                    xENDcci.A = p_CI.MaoLen;
                    xENDcci.B = 0;
                }
                
                xI -= this[p_leftIndex].B2;
            }

            // The right end mirrors the left, using B3 and B4 and the next span (p_rightIndex + 1)
            // for straight-through extensions.
            if (p_rightMaoKind == "悬挑")
            {
                xMAOcci = XT_Right.GetCakeInfo_End(p_tagJ);
                xI += this[p_rightIndex].B4;
            }
            else if (p_rightMaoKind == "端部弯锚")
            {
                xMAOcci = GetCakeInfo_MaoInZ(p_tagJ, p_rightIndex, "Right", p_CI);
                xI -= this[p_rightIndex].B3;
            }
            else if (p_rightMaoKind == "变截面弯锚")
            {
                if (this[p_rightIndex].Kind == "屋面框架梁")
                {
                    xMAOcci = GetCakeInfo_ChangeJM_UpJ_MaoInZ_WKL(p_tagJ, p_rightIndex, "Right", p_CI);
                }
                else
                {
                    xMAOcci = GetCakeInfo_MaoInZ(p_tagJ, p_rightIndex, "Right", p_CI);
                }
                xI -= this[p_rightIndex].B3;
            }
            else if (p_rightMaoKind == "跨支座直锚")
            {
                xMAOcci = GetCakeInfo_StrideNode(p_tagJ, p_rightIndex, p_rightIndex + 1);
                xI += this[p_rightIndex].B4;
            }
            else if (p_rightMaoKind == "与加强筋搭接")
            {
                // At the last span there is no next span, so the single-span extension overload is
                // used.
                if (p_rightIndex < Count - 1)
                {
                    xMAOcci = GetCakeInfo_StrideNode(p_tagJ, p_rightIndex, p_rightIndex + 1);
                }
                else
                {
                    xMAOcci = GetCakeInfo_StrideNode(p_tagJ, p_rightIndex);
                }
                if (this[p_rightIndex].Kind == "非框架梁")
                {
                    xMAOcci.Wffs = "-" + xMAOcci.Wffs + "+150";
                }
                else
                {
                    xMAOcci.Wffs = "-" + xMAOcci.Wffs + "+" + p_CI.DaJWffs;
                }
                xI -= this[p_rightIndex].B3;
            }
            else if (p_rightMaoKind == "变截面直锚")
            {
                xMAOcci = GetCakeInfo_ChangeJM_orthoMao(p_tagJ, p_rightIndex, "Right", p_CI);
                xI -= this[p_rightIndex].B3;
            }
            else if (p_rightMaoKind.Length >= 4 && p_rightMaoKind.Substring(0, 4) == "固定弯折")
            {
                xFormula = p_rightMaoKind.Substring(4);
                xParaList = new ArrayList();
                clsBasePara xPara = new clsBasePara();
                xPara.Name = "d";
                xPara.Value = p_tagJ.Dia.ToString();
                xParaList.Add(xPara);

                xFormula = clsPub.GetWffsBySwapPara(xParaList, xFormula);

                xMAOcci.A = 0;
                xMAOcci.B = clsPub.ToInt(clsPub.CalExpression(xFormula));
                xMAOcci.Wffs = xFormula;
                xI = xI + this[p_rightIndex].B4 - BHC;
            }
            else if (p_rightMaoKind == "简单锚固")
            {
                // Same capping as the left "简单锚固" branch, with the room B3 + B4 - BHC.
                xMAOcci.Wffs = p_CI.MaoWffs;
                if (p_CI.MaoLen > this[p_rightIndex].B3 + this[p_rightIndex].B4 - BHC)
                {
                    xMAOcci.A = this[p_rightIndex].B3 + this[p_rightIndex].B4 - BHC;
                    xMAOcci.B = p_CI.MaoLen - (this[p_rightIndex].B3 + this[p_rightIndex].B4 - BHC);
                }
                else
                {
                    xMAOcci.A = p_CI.MaoLen;
                    xMAOcci.B = 0;
                }

                xI -= this[p_rightIndex].B3;
            }
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;
            // GetJCode_Up receives the clear length and both end infos; the kind strings let it
            // choose the bar shape.
            xSingleJ.Code = GetJCode_Up(xI, p_tagJ, p_leftMaoKind, p_rightMaoKind, xENDcci, xMAOcci);
            xSingleJ.Wffs = xENDcci.Wffs + "+" + xI.ToString() + "+" + xMAOcci.Wffs;
            return xSingleJ;
        }

        /// <summary>
        /// Anchors a top bar at a roof frame beam support where the elevation steps. xChaH is this
        /// span's Elavation minus the neighbour's, so it is positive when this span is higher. A
        /// comes from the intermediate-support minimum rule, and B is the bend rule plus xChaH.
        /// Example: bend 200 and xChaH 300 give B = 500. "Left" needs p_index &gt; 0 and "Right"
        /// needs p_index &lt; Count - 1, or the indexer throws.
        /// </summary>
        private clsCakeInfo GetCakeInfo_ChangeJM_UpJ_MaoInZ_WKL(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            int hc = 0;
            int xChaH = 0;
            ArrayList xParaList = new ArrayList();
            // Every rule formula here can refer to d (diameter), hc (support width sum), la
            // (p_CI.MaoWffs) and BHC.
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);
            clsCakeInfo xCCI = new clsCakeInfo();
            if (p_place == "Left")
            {
                hc = this[p_index].B1 + this[p_index].B2;
                xChaH = this[p_index].Elavation - this[p_index - 1].Elavation;
            }
            else
            {
                hc = this[p_index].B3 + this[p_index].B4;
                xChaH = this[p_index].Elavation - this[p_index + 1].Elavation;
            }

            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = hc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "BHC";
            xPara.Value = BHC.ToString();
            xParaList.Add(xPara);

            string xWffs = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋锚入支座内的最小长度", m_Standard, m_SavePath);

            int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

            string xWffs2 = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋最小弯折长度", m_Standard, m_SavePath);
            int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));

            xCCI.A = xA;
            xCCI.B = xB + xChaH;
            // The formula text keeps the raw step height between the two rule formulas, for
            // example "A-rule+300+B-rule", so the printed Wffs matches A + B.
            xCCI.Wffs = xWffs + "+" + xChaH.ToString() + "+" + xWffs2;
            return xCCI;

        }

        /// <summary>
        /// Computes a top bar's anchorage into a support. The kind comes from the beam unless the
        /// span has Is_WM. xIns marks an interior support: the left side of a span after the first,
        /// or the right side of a span before the last. A user-forced rule wins outright. Otherwise
        /// the kind and xIns choose among the rule sets. Last of all, the beam-end inclined icons
        /// may override the result.
        /// </summary>
        private clsCakeInfo GetCakeInfo_MaoInZ(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            string xLKind = Kind;
            bool xIns = false;

            // Only spans flagged Is_WM take their own Kind; all other spans use the beam Kind set
            // before Add.
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }

            //==========公共梁支座弯锚信息============//
            xIns = false;
            clsCakeInfo xCCI = new clsCakeInfo();

            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int hc = 0;
            if (p_place == "Left")
            {
                hc = this[p_index].B1 + this[p_index].B2;
                if (p_index > 0)
                {
                    xIns = true;
                }
            }
            else
            {
                hc = this[p_index].B3 + this[p_index].B4;
                if (p_index < Count - 1)
                {
                    xIns = true;
                }
            }

            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = hc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "BHC";
            xPara.Value = BHC.ToString();
            xParaList.Add(xPara);

            //取用户设置的梁纵筋值
            string xWffs = clsPub.GetRulerValue(xParaList, "梁锚入支座内的长度(用户设置的强制长度)", m_Standard, m_SavePath);
            // A non-empty forced length returns at once, with A only and B left as constructed.
            // This skips every kind rule and also the inclined-end overrides.
            if (xWffs != "")
            {
                xCCI.A = clsPub.ToInt(clsPub.CalExpression(xWffs));
                xCCI.Wffs = xWffs;
                return xCCI;
            }

            // An empty kind is treated like "框架梁".
            if (xLKind == "框架梁" || xLKind=="")
            {
                if (xIns)
                {
                    xWffs = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋锚入支座内的最小长度", m_Standard, m_SavePath);
                    int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

                    string xWffs2 = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));

                    xCCI.A = xA;
                    xCCI.B = xB;
                    xCCI.Wffs = xWffs + "+" + xWffs2;
                }
                else
                {
                    // Only JKind exactly "非抗震" selects the non-seismic critical value; every other
                    // JKind, including graded seismic names, uses the "抗震" key.
                    string xJKindStr = "抗震";
                    if (JKind == "非抗震") xJKindStr = "非抗震";

                    string xWffs_ValueA = clsPub.GetRulerValue(xParaList, "框架梁纵筋不弯锚的临界值." + xJKindStr, m_Standard, m_SavePath);
                    int xValueA = clsPub.ToInt(clsPub.CalExpression(xWffs_ValueA));

                    // hc == 0 means the support has no width, so the bar is taken straight at the
                    // critical length with no bend.
                    if (hc == 0)//说明是支座内梁端部主筋
                    {
                        xCCI.A = xValueA;
                        xCCI.B = 0;
                        xCCI.Wffs = xWffs_ValueA;
                    }
                    else
                    {
                        // End support of a frame beam: if the room in the support (hc less cover)
                        // reaches the critical straight length, the bar is straight at the
                        // critical length; otherwise it runs to the far face and bends. Example:
                        // hc=400, BHC=25, critical 850 gives 375 < 850, so it bends.
                        if (hc - BHC >= xValueA)
                        {
                            xCCI.A = xValueA;
                            xCCI.B = 0;
                            xCCI.Wffs = xWffs_ValueA;
                        }
                        else
                        {
                            string xWffs_B = clsPub.GetRulerValue(xParaList, "梁上部筋最小弯折长度", m_Standard, m_SavePath);
                            int xB = clsPub.ToInt(clsPub.CalExpression(xWffs_B));

                            xCCI.B = xB;
                            xCCI.A = hc - BHC;
                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC.ToString() + "+" + xWffs_B + ")";
                        }
                    }
                }
            }
            else if (xLKind == "屋面框架梁")
            {
                if (xIns)
                {
                    xWffs = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋锚入支座内的最小长度", m_Standard, m_SavePath);
                    int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

                    string xWffs2 = clsPub.GetRulerValue(xParaList, "梁中间支座上部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));
                    xCCI.A = xA;
                    xCCI.B = xB;
                    xCCI.Wffs = xWffs + "+" + xWffs2;
                }
                else
                {
                    string xWffs_B;
                    // For "图集00G101" the end bend runs down H - BHC, plus the rule "屋顶梁锚固加长" when
                    // JKind is "一级抗震" or plus C2 otherwise. Example: hc 500, BHC 30, H 700, C2 100
                    // gives A = 470 and B = 770 for a JKind other than "一级抗震".
                    if (m_Standard == "图集00G101")
                    {
                        if (JKind == "一级抗震")
                        {
                            xWffs_B = clsPub.GetRulerValue(xParaList, "屋顶梁锚固加长", m_Standard, m_SavePath);

                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC + "+" + this[p_index].H.ToString() + "-" + BHC.ToString() + "+" + xWffs_B + ")";

                            xCCI.A = hc - BHC;
                            xCCI.B = this[p_index].H - BHC + clsPub.ToInt(clsPub.CalExpression(xWffs_B));
                        }
                        else
                        {
                            int xValue = this[p_index].H + this[p_index].C2;
                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC + "+" + xValue.ToString() + "-" + BHC.ToString() + ")";

                            xCCI.A = hc - BHC;
                            xCCI.B = this[p_index].H - BHC + this[p_index].C2;
                        }
                    }
                    else if (m_Standard == "图集03G101")
                    {
                        if (Para_MaoKind_WKL == "构造(一)")
                        {
                            int xValue = this[p_index].H + this[p_index].C2;
                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC + "+" + xValue.ToString() + "-" + BHC.ToString() + ")";

                            xCCI.A = hc - BHC;
                            xCCI.B = xValue - BHC;
                        }
                        else if (Para_MaoKind_WKL == "构造(二)")
                        {
                            xWffs_B = clsPub.GetRulerValue(xParaList, "屋顶梁纵筋锚入柱内长度", m_Standard, m_SavePath);

                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC + "+" + xWffs_B + ")";

                            xCCI.A = hc - BHC;
                            xCCI.B = clsPub.ToInt(clsPub.CalExpression(xWffs_B));
                        }
                    }


                }
            }
            else if (xLKind == "非框架梁")
            {
                // A non-frame beam follows the same structure as a frame beam but uses the "非框架梁"
                // rule keys. The straight-or-bend threshold still comes from the frame-beam
                // critical value key.
                if (xIns)
                {
                    xWffs = clsPub.GetRulerValue(xParaList, "非框架梁中间支座上部筋锚入支座内的最小长度", m_Standard, m_SavePath);
                    int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

                    string xWffs2 = clsPub.GetRulerValue(xParaList, "非框架梁中间支座上部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));

                    xCCI.A = xA;
                    xCCI.B = xB;
                    xCCI.Wffs = xWffs + "+" + xWffs2;
                }
                else
                {
                    string xJKindStr = "抗震";
                    if (JKind == "非抗震") xJKindStr = "非抗震";

                    string xWffs_B = clsPub.GetRulerValue(xParaList, "非框架梁上部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs_B));

                    string xWffs_ValueA = clsPub.GetRulerValue(xParaList, "框架梁纵筋不弯锚的临界值." + xJKindStr, m_Standard, m_SavePath);
                    int xValueA = clsPub.ToInt(clsPub.CalExpression(xWffs_ValueA));

                    if (hc == 0)//说明是支座内梁端部主筋
                    {
                        xCCI.A = xValueA;
                        xCCI.B = 0;
                        xCCI.Wffs = xWffs_ValueA;
                    }
                    else
                    {
                        // Same test as the frame branch: the bar stays straight only when the room
                        // hc - BHC reaches the critical value, otherwise it runs to the far face
                        // and bends by the non-frame bend rule.
                        if (hc - BHC >= xValueA)
                        {
                            xCCI.A = xValueA;
                            xCCI.B = 0;
                            xCCI.Wffs = xWffs_ValueA;
                        }
                        else
                        {
                            xCCI.A = hc - BHC;
                            xCCI.B = xB;
                            xCCI.Wffs = "(" + hc.ToString() + "-" + BHC.ToString() + "+" + xWffs_B + ")";
                        }
                    }
                }
            }
            else if (xLKind == "框支梁")
            {
                string xWffs_B = p_CI.MaoWffs;
                xCCI.Wffs = "(" + hc.ToString() + "-" + BHC + "+" + this[p_index].H.ToString() + "-" + BHC.ToString() + "+" + xWffs_B + ")";

                xCCI.A = hc - BHC;
                xCCI.B = this[p_index].H - BHC + p_CI.MaoLen;
            }
            // The inclined-end icon is consulted only for the left side of span 0, and only when
            // its name matches exactly. It then replaces A, B and Wffs entirely; Wffs becomes the
            // plain numbers.
            if (p_index == 0 && p_place == "Left")
            {
                if (DocIcoStr_Left != "")
                {
                    clsIco xIco = new clsIco(DocIcoStr_Left);
                    // Shape 1 keeps A = hc - BHC and sets B to twice (H - 2*BHC) plus (hc -
                    // 2*BHC). Example: H 500, hc 400, BHC 25 give A = 375 and B = 450 + 350 + 450
                    // = 1250.
                    if (xIco.Name == "斜梁端部1(左)")
                    {
                        int H = clsPub.ToInt(xIco.GetParaValue("H"));
                        double xAngle = 90 - clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xCCI.A = hc - BHC;
                        xCCI.B = H - 2 * BHC + hc - 2 * BHC + H - 2 * BHC;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部2(左)")
                    {
                        int H = clsPub.ToInt(xIco.GetParaValue("H"));
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = H - 2 * BHC + hc - 2 * BHC + H - 2 * BHC + clsPub.ROUND((hc - 2 * BHC) / clsPub.TAN(xAngle));
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部3(左)")
                    {
                        string xWffs_Up = xIco.GetParaValue("WZ_Up");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs_Up)));
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                }
            }
            // Mirrors the left-end override for the right side of the last span, matching the
            // "(右)" icon names.
            if (p_index == Count - 1 && p_place == "Right")
            {
                if (DocIcoStr_Right != "")
                {
                    clsIco xIco = new clsIco(DocIcoStr_Right);

                    if (xIco.Name == "斜梁端部1(右)")
                    {
                        int H = clsPub.ToInt(xIco.GetParaValue("H"));

                        double xAngle = 90 - clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xCCI.A = hc - BHC;
                        xCCI.B = H - 2 * BHC + hc - 2 * BHC + H - 2 * BHC;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部2(右)")
                    {
                        int H = clsPub.ToInt(xIco.GetParaValue("H"));
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = H - 2 * BHC + hc - 2 * BHC + H - 2 * BHC + clsPub.ROUND((hc - 2 * BHC) / clsPub.TAN(xAngle));
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部3(右)")
                    {
                        string xWffs_Up = xIco.GetParaValue("WZ_Up");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs_Up)));
                        
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                }
            }

            return xCCI;
        }
        
        /// <summary>
        /// Gives a straight horizontal anchorage at a section change, with B always 0. The rule key
        /// depends on the kind. For "框支梁" or any other kind, no key is chosen and the key stays an
        /// empty string.
        /// </summary>
        private clsCakeInfo GetCakeInfo_ChangeJM_orthoMao(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            ArrayList xParaList = new ArrayList();

            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int hc = 0;
            if (p_place == "Left")
            {
                hc = this[p_index].B1 + this[p_index].B2;
            }
            else
            {
                hc = this[p_index].B3 + this[p_index].B4;
            }

            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = hc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "BHC";
            xPara.Value = BHC.ToString();
            xParaList.Add(xPara);

            clsCakeInfo xCCI = new clsCakeInfo();
            string xWffs = "";

            if (xLKind == "框架梁")
            {
                xWffs = "框架梁变截面上部筋水平锚入长度";
            }
            else if (xLKind == "屋面框架梁")
            {
                xWffs = "屋顶梁变截面上部筋水平锚入长度";
            }
            else if (xLKind == "非框架梁")
            {
                xWffs = "非框架梁变截面上部筋水平锚入长度";
            }

            string xValue = clsPub.GetRulerValue(xParaList, xWffs, m_Standard, m_SavePath);
            int xA = clsPub.ToInt(clsPub.CalExpression(xValue));

            xCCI.A = xA;
            xCCI.B = 0;
            xCCI.Wffs = xValue;

            return xCCI;
        }

        /// <summary>
        /// The bottom-bar counterpart of GetCakeInfo_ChangeJM_orthoMao. Here "框支梁" shares the
        /// frame-beam key, so only kinds outside the four listed leave the key empty.
        /// </summary>
        private clsCakeInfo GetCakeInfo_ChangeJM_orthoMao_Down(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            ArrayList xParaList = new ArrayList();

            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int hc = 0;
            if (p_place == "Left")
            {
                hc = this[p_index].B1 + this[p_index].B2;
            }
            else
            {
                hc = this[p_index].B3 + this[p_index].B4;
            }

            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = hc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "BHC";
            xPara.Value = BHC.ToString();
            xParaList.Add(xPara);

            clsCakeInfo xCCI = new clsCakeInfo();
            string xWffs = "";

            if (xLKind == "框架梁" || xLKind == "框支梁")
            {
                xWffs = "框架梁变截面下部筋水平锚入长度";
            }
            else if (xLKind == "屋面框架梁")
            {
                xWffs = "屋顶梁变截面下部筋水平锚入长度";
            }
            else if (xLKind == "非框架梁")
            {
                xWffs = "非框架梁变截面下部筋水平锚入长度";
            }

            string xValue = clsPub.GetRulerValue(xParaList, xWffs, m_Standard, m_SavePath);
            int xA = clsPub.ToInt(clsPub.CalExpression(xValue));

            xCCI.A = xA;
            xCCI.B = 0;
            xCCI.Wffs = xValue;

            return xCCI;
        }

        /// <summary>
        /// Returns how far a support bar extends past the support face. The chosen rule can use Ln
        /// = L - B2 - B3 of the span, for example L 6000, B2 200, B3 200 giving Ln 5600; a formula
        /// such as Ln/3 would then round to 1867. End-support keys apply only at span 0 with place
        /// "A" or at the last span with place "C"; otherwise the intermediate keys are used.
        /// </summary>
        private clsCakeInfo GetCakeInfo_StrideNode(clsTagJ p_tagJ, int p_index, string p_Place)
        {
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsCakeInfo xCCI = new clsCakeInfo();

            int xLn = this[p_index].L - this[p_index].B2 - this[p_index].B3;
            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "Ln";
            xPara.Value = xLn.ToString();
            xParaList.Add(xPara);

            string xWffs = "";
            if (xLKind == "非框架梁")
            {
                if ((p_index == 0 && p_Place == "A") || (p_index == Count - 1 && p_Place == "C"))
                {
                    // A tag placed in the "上排" row or as "上" uses the upper-row rule; every other
                    // Loc uses the lower-row rule.
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "非框架梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "非框架梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "非框架梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "非框架梁中间支座下排负筋外伸";
                    }
                }
            }
            else if (xLKind == "框支梁")
            {
                if ((p_index == 0 && p_Place == "A") || (p_index == Count - 1 && p_Place == "C"))
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "框支梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "框支梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "框支梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "框支梁中间支座下排负筋外伸";
                    }
                }
            }
            else
            {
                if ((p_index == 0 && p_Place == "A") || (p_index == Count - 1 && p_Place == "C"))
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "梁中间支座下排负筋外伸";
                    }
                }
            }

            string xValue = clsPub.GetRulerValue(xParaList, xWffs, m_Standard, m_SavePath);

            xCCI.Wffs = xValue;
            xCCI.A = clsPub.ROUND(clsPub.CalExpression(xValue));
            return xCCI;
        }

        /// <summary>
        /// Same lookup as the place-based overload, but any use on span 0 or the last span selects
        /// the end-support rule on whichever side. On a single-span beam the result is therefore
        /// always the end rule.
        /// </summary>
        private clsCakeInfo GetCakeInfo_StrideNode(clsTagJ p_tagJ, int p_index)
        {
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsCakeInfo xCCI = new clsCakeInfo();

            int xLn = this[p_index].L - this[p_index].B2 - this[p_index].B3;
            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "Ln";
            xPara.Value = xLn.ToString();
            xParaList.Add(xPara);

            string xWffs = "";
            if (xLKind == "非框架梁")
            {
                if (p_index == 0 || p_index == Count - 1)
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "非框架梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "非框架梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "非框架梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "非框架梁中间支座下排负筋外伸";
                    }
                }
            }
            else if (xLKind == "框支梁")
            {
                if (p_index == 0 || p_index == Count - 1)
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "框支梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "框支梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "框支梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "框支梁中间支座下排负筋外伸";
                    }
                }
            }
            else
            {
                if (p_index == 0 || p_index == Count - 1)
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "梁端支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "梁端支座下排负筋外伸";
                    }
                }
                else
                {
                    if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                    {
                        xWffs = "梁中间支座上排负筋外伸";
                    }
                    else
                    {
                        xWffs = "梁中间支座下排负筋外伸";
                    }
                }
            }

            string xValue = clsPub.GetRulerValue(xParaList, xWffs, m_Standard, m_SavePath);

            xCCI.Wffs = xValue;
            xCCI.A = clsPub.ROUND(clsPub.CalExpression(xValue));
            return xCCI;
        }

        /// <summary>
        /// 取大的伸出支座值
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_index1"></param>
        /// <param name="p_index2"></param>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_StrideNode(clsTagJ p_tagJ, int p_index1, int p_index2)
        {
            // Both spans are evaluated with the intermediate-support rule, and the result with the
            // larger A is returned. On a tie the second span's result wins. Example: extensions
            // 1500 and 1800 give the 1800 result.
            clsCakeInfo xCCI1 = GetCakeInfo_StrideNode_Mod(p_tagJ, p_index1);
            clsCakeInfo xCCI2 = GetCakeInfo_StrideNode_Mod(p_tagJ, p_index2);
            if (xCCI1.A > xCCI2.A)
            {
                return xCCI1;
            }
            else
            {
                return xCCI2;
            }
        }

        /// <summary>
        /// 中间支座伸出支座值
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_StrideNode_Mod(clsTagJ p_tagJ, int p_index)
        {

            // This lookup always uses the intermediate-support keys. Only "非框架梁" has its own keys
            // here, so "框支梁" and all other kinds share the generic beam keys.
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsCakeInfo xCCI = new clsCakeInfo();

            int xLn = this[p_index].L - this[p_index].B2 - this[p_index].B3;
            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "Ln";
            xPara.Value = xLn.ToString();
            xParaList.Add(xPara);

            string xWffs = "";
            if (xLKind == "非框架梁")
            {
                //中间支座
                if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                {
                    xWffs = "非框架梁中间支座上排负筋外伸";
                }
                else
                {
                    xWffs = "非框架梁中间支座下排负筋外伸";
                }


            }
            else
            {
                //中间支座
                if (p_tagJ.Loc == SpaceKind.上排 || p_tagJ.Loc == SpaceKind.上)
                {
                    xWffs = "梁中间支座上排负筋外伸";
                }
                else
                {
                    xWffs = "梁中间支座下排负筋外伸";
                }

            }


            string xValue = clsPub.GetRulerValue(xParaList, xWffs, m_Standard, m_SavePath);

            xCCI.Wffs = xValue;
            xCCI.A = clsPub.ROUND(clsPub.CalExpression(xValue));
            return xCCI;
        }

        #endregion


        #region 腰筋

        /// <summary>
        /// 获得贯通腰筋数据集合
        /// </summary>
        /// <returns></returns>
        public clsJCollection GetJCollection_GuanTongYao(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Splits the beam into runs of spans whose J_Yao is empty. A span with its own waist
            // bars ends the current run and is left out. Example: 5 spans with J_Yao set on span 2
            // give runs 0..1 and 3..4. Spans with their own J_Yao that sit next to each other
            // produce no empty run, because of the xeIndex >= xsIndex check.
            clsJCollection xJCollection = new clsJCollection();
            int xsIndex = 0,xeIndex=0;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].J_Yao != "")
                {
                    xeIndex = i - 1;
                    if (xeIndex >= xsIndex)
                    {
                        xJCollection.Add(GetJCollection_GuanTongYao(p_tagJ, xsIndex, xeIndex, p_CI));
                    }

                    xsIndex = i + 1;
                }
            }
            xeIndex = Count - 1;
            if (xeIndex >= xsIndex)
            {
                xJCollection.Add(GetJCollection_GuanTongYao(p_tagJ, xsIndex, xeIndex, p_CI));
            }

            return xJCollection;
        }

        /// <summary>
        /// 获得贯通筋数据集合
        /// </summary>
        /// <param name="p_startIndex">开始跨</param>
        /// <param name="p_endIndex">结束跨</param>
        /// <param name="p_CI">额外信息</param>
        /// <returns></returns>
        public clsJCollection GetJCollection_GuanTongYao(clsTagJ p_tagJ,int p_startIndex, int p_endIndex,clsCaleInfo p_CI)
        {
            // The clear length is the sum of L over the run, minus B2 of the first span and B3 of
            // the last. When the tag gives no positive Num, the count comes from GetNum_YaoJ using
            // the beam height.
            int xJLLen = 0;
            int xEndLen = 0;
            int xFirstLen = 0;
            int xCountLen = 0 ;

            clsJCollection xJCollection = new clsJCollection();
            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            xSingleJ.Name = "贯通腰筋";
            xSingleJ.Dia = p_tagJ.Dia;
            xSingleJ.Rate = p_tagJ.Rate;
            if (p_tagJ.Num > 0)
                xSingleJ.Num = p_tagJ.Num;
            else
                xSingleJ.Num = GetNum_YaoJ(H, p_tagJ);
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;

            int xLen;
            //计算纵向长度
            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int xS = p_startIndex;
            int xE = p_endIndex;

            xLen = 0;

            for (int i = p_startIndex; i <= p_endIndex; i++)
            {
                xLen += this[i].L;
            }
            xFirstLen = this[xS].B1 + this[xS].B2;
            xEndLen = this[xE].B3 + this[xE].B4;

            xLen = xLen - this[xS].B2 - this[xE].B3;
            // Only the beam-level Kind is checked here, not a span's own Kind. For "框支梁" both ends
            // anchor through GetCakeInfo_Mao_YaoJin_KZL with their full support widths. The total
            // length adds both A values. xEndLen is reused to carry the right-end bend into the
            // code.
            if (Kind == "框支梁")
            {
                string xWffs_WZJ = clsPub.GetRulerValue(xParaList, "框支梁腰筋最小弯折长度", m_Standard, m_SavePath);
                clsCakeInfo xccwz_FirstLen = GetCakeInfo_Mao_YaoJin_KZL(p_tagJ, p_CI, xFirstLen, BHC, xWffs_WZJ);
                clsCakeInfo xccwz_EndLen = GetCakeInfo_Mao_YaoJin_KZL(p_tagJ, p_CI, xEndLen, BHC, xWffs_WZJ);

                xCountLen = xLen + xccwz_FirstLen.A + xccwz_EndLen.A;

                xJLLen = xccwz_FirstLen.B;
                xEndLen = xccwz_EndLen.B;
                xSingleJ.Wffs = xLen.ToString() + "+" + xccwz_FirstLen.Wffs + "+" + xccwz_EndLen.Wffs;


                xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xCountLen, xJLLen, xEndLen);

            }
            else
            {
                string xValue = clsPub.GetRulerValue(xParaList, "梁构造腰筋锚固长度", m_Standard, m_SavePath);

                int hc;
                clsCakeInfo xLeftCCI=new clsCakeInfo(),xRightCCI = new clsCakeInfo();

                // A tag whose JKind is "G" gets the fixed rule "梁构造腰筋锚固长度" as a straight anchor at
                // both ends. Any other waist bar anchors like a bottom bar: by support rules at
                // the beam ends and straight at interior supports.
                if (p_tagJ.JKind == "G")
                {
                    xSingleJ.Name = "构造贯通腰筋";
                    hc = clsPub.ROUND(clsPub.CalExpression(xValue));
                    xLeftCCI.A = hc;
                    xLeftCCI.B = 0;
                    xLeftCCI.Wffs = xValue;
                    xRightCCI.A = hc;
                    xRightCCI.B = 0;
                    xRightCCI.Wffs = xValue;

                }
                else
                {
                    xSingleJ.Name = "抗扭贯通腰筋";
                    if (p_startIndex == 0)
                    {
                        xLeftCCI = GetCakeInfo_MaoInZ_Down(p_tagJ, p_startIndex, "Left", p_CI);
                    }
                    else
                    {
                        xLeftCCI = GetCakeInfo_OrthoMao_Down(p_tagJ, p_startIndex, "Left", p_CI);
                    }

                    if (p_endIndex == Count - 1)
                    {
                        xRightCCI = GetCakeInfo_MaoInZ_Down(p_tagJ, p_endIndex, "Right", p_CI);
                    }
                    else
                    {
                        xRightCCI = GetCakeInfo_OrthoMao_Down(p_tagJ, p_endIndex, "Right", p_CI);
                    }
                }

                // Wffs is built before the anchors are added to xLen, so the formula shows the
                // clear length and the code gets the full length.
                xSingleJ.Wffs = xLeftCCI.Wffs + "+" + xLen.ToString() + "+" + xRightCCI.Wffs;

                xLen = xLen + xLeftCCI.A + xRightCCI.A;
                xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xLen, xLeftCCI.B, xRightCCI.B);
            }

            xJCollection.Add(xSingleJ);
            return xJCollection;
        }

        /// <summary>
        /// Splits the beam into runs exactly as GetJCollection_GuanTongYao does, but builds each
        /// run with the _DL range overload.
        /// </summary>
        public clsJCollection GetJCollection_GuanTongYao_DL(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsJCollection xJCollection = new clsJCollection();
            int xsIndex = 0, xeIndex = 0;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].J_Yao != "")
                {
                    xeIndex = i - 1;
                    if (xeIndex >= xsIndex)
                    {
                        xJCollection.Add(GetJCollection_GuanTongYao_DL(p_tagJ, xsIndex, xeIndex, p_CI));
                    }

                    xsIndex = i + 1;
                }
            }
            xeIndex = Count - 1;
            if (xeIndex >= xsIndex)
            {
                xJCollection.Add(GetJCollection_GuanTongYao_DL(p_tagJ, xsIndex, xeIndex, p_CI));
            }

            return xJCollection;
        }

        /// <summary>
        /// Both ends default to the rule "基础梁腰筋锚固长度", evaluated with d, as a straight anchor. At a
        /// beam end with a cantilever whose J_Yao is empty or shares bars with the tag, the bar
        /// instead runs the support width plus the cantilever length minus BHC. Example: B1 + B2 =
        /// 500, cantilever L 1500, BHC 40 give A = 1960. B is never set, so the bends stay as
        /// constructed.
        /// </summary>
        public clsJCollection GetJCollection_GuanTongYao_DL(clsTagJ p_tagJ, int p_startIndex, int p_endIndex,clsCaleInfo p_CI)
        {
            int xEndLen = 0;
            int xFirstLen = 0;
            clsJCollection xJCollection = new clsJCollection();
            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            xSingleJ.Name = "贯通腰筋";
            xSingleJ.Dia = p_tagJ.Dia;
            xSingleJ.Rate = p_tagJ.Rate;
            if (p_tagJ.Num > 0)
                xSingleJ.Num = p_tagJ.Num;
            else
                xSingleJ.Num = GetNum_YaoJ(H, p_tagJ);
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;
            int xLen;
            //计算纵向长度
            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int xS = p_startIndex;
            int xE = p_endIndex;

            xLen = 0;

            for (int i = p_startIndex; i <= p_endIndex; i++)
            {
                xLen += this[i].L;
            }

            xFirstLen = this[xS].B1 + this[xS].B2;
            xEndLen = this[xE].B3 + this[xE].B4;

            xLen = xLen - this[xS].B2 - this[xE].B3;

            clsCakeInfo xLeftCCI = new clsCakeInfo();
            clsCakeInfo xRightCCI = new clsCakeInfo();

            string xValue = clsPub.GetRulerValue(xParaList, "基础梁腰筋锚固长度", m_Standard, m_SavePath);

            int hc = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xValue)));

            clsCakeInfo cciLSJ = new clsCakeInfo();
            clsCakeInfo cciRSJ = new clsCakeInfo();

            xSingleJ.Name = "贯通腰筋";

            xLeftCCI.Wffs = xValue;
            xLeftCCI.A = hc;
            xRightCCI.Wffs = xValue;
            xRightCCI.A = hc;
            if (xS == 0)
            {
                if (XT_Left.L > 0)
                {
                    if (clsPub.GetSameJCount(p_tagJ, XT_Left.J_Yao) > 0 || XT_Left.J_Yao == "")
                    {
                        cciLSJ = new clsCakeInfo();
                        xLeftCCI.A = xFirstLen + XT_Left.L - BHC;
                        xLeftCCI.Wffs = xFirstLen.ToString() + "+" + XT_Left.L.ToString() + "-" + BHC.ToString();
                    }
                }
            }
            if (xE == Count - 1)
            {
                if (XT_Right.L > 0)
                {
                    if (clsPub.GetSameJCount(p_tagJ, XT_Right.J_Yao) > 0 || XT_Right.J_Yao == "")
                    {
                        xRightCCI = new clsCakeInfo();
                        xRightCCI.A = xEndLen + XT_Right.L - BHC;
                        xRightCCI.Wffs = xEndLen.ToString() + "+" + XT_Right.L.ToString() + "-" + BHC.ToString();
                    }
                }
            }

            xSingleJ.Wffs = xLeftCCI.Wffs + "+" + xLen.ToString() + "+" + xRightCCI.Wffs;

            xLen = xLen + xLeftCCI.A + xRightCCI.A;

            xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xLen, xLeftCCI.B, xRightCCI.B);

            xJCollection.Add(xSingleJ);

            return xJCollection;
        }

        /// <summary>
        /// Splits the beam into runs exactly as GetJCollection_GuanTongYao does, passing the bend
        /// formula p_WZ to every run.
        /// </summary>
        public clsJCollection GetJCollection_GuanTongYao_FPF(clsTagJ p_tagJ, clsCaleInfo p_CI,string p_WZ)
        {
            clsJCollection xJCollection = new clsJCollection();

            int xsIndex, xeIndex;

            xsIndex = 0; xeIndex = 0;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].J_Yao != "")
                {
                    xeIndex = i - 1;
                    if (xeIndex >= xsIndex)
                    {
                        xJCollection.Add(GetJCollection_GuanTongYao_FPF(p_tagJ, xsIndex, xeIndex, p_CI,p_WZ));
                    }

                    xsIndex = i + 1;
                }
            }
            xeIndex = Count - 1;
            if (xeIndex >= xsIndex)
            {
                
                xJCollection.Add(GetJCollection_GuanTongYao_FPF(p_tagJ, xsIndex, xeIndex, p_CI,p_WZ));
            }
            return xJCollection;

        }

        /// <summary>
        /// Unlike the other waist-bar builders, the length starts from the full sum of L with
        /// nothing subtracted. At the first span of the beam it adds B1 - BHC, or B1 plus the
        /// cantilever L minus BHC when a left cantilever with empty J_Yao exists; the last span
        /// adds B4 in the same way. Example: spans 6000 and 6000, B1 = B4 = 300, BHC 25 and no
        /// cantilevers give 12550.
        /// </summary>
        public clsJCollection GetJCollection_GuanTongYao_FPF( clsTagJ p_tagJ, int p_startIndex, int p_endIndex, clsCaleInfo p_CI,string p_WZ)
        {
            clsJCollection xJCollection = new clsJCollection();

            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            xSingleJ.Name = "腰筋";
            xSingleJ.Dia = p_tagJ.Dia;
            xSingleJ.Rate = p_tagJ.Rate;
            if (p_tagJ.Num > 0)
                xSingleJ.Num = p_tagJ.Num;
            else
                xSingleJ.Num = GetNum_YaoJ(H, p_tagJ);
            xSingleJ.DaJKind = p_CI.JoinKind;
            xSingleJ.DaJLen = p_CI.JoinWffs;

            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int xS = p_startIndex;
            int xE = p_endIndex;

            int xLen = 0;

            for (int i = p_startIndex; i <= p_endIndex; i++)
            {
                xLen += this[i].L;
            }

            int xCountLen = xLen;
            // The bend formula p_WZ is evaluated once with d bound and used as the bend at both
            // ends of the code. Its text is appended to both sides of Wffs only when it is
            // non-empty.
            int hc=clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList,p_WZ)));

            string xValueLeft="", xValueRight="";
            if (p_startIndex == 0 )
            {
                if (XT_Left.L > 0 && XT_Left.J_Yao=="")
                {
                    xCountLen = xCountLen + this[0].B1 + XT_Left.L - BHC;
                    xValueLeft = "+" + this[0].B1.ToString() + "+" + XT_Left.L.ToString() + "-" + BHC.ToString();
                }
                else
                {
                    xCountLen = xCountLen + this[0].B1 - BHC;
                    xValueLeft = "+" + this[0].B1.ToString() + "-" + BHC.ToString();
                }
            }
            if (p_endIndex == Count - 1)
            {
                if (XT_Right.L > 0 && XT_Right.J_Yao == "")
                {
                    xCountLen = xCountLen + this[Count - 1].B4 + XT_Right.L - BHC;
                    xValueRight = "+" + this[Count - 1].B4.ToString() + "+" + XT_Right.L.ToString() + "-" + BHC.ToString();
                }
                else
                {
                    xCountLen = xCountLen + this[Count - 1].B4 - BHC ;
                    xValueRight = "+" + this[Count - 1].B4.ToString() + "-" + BHC.ToString();
                }
            }
            if (p_WZ != "")
            {
                xValueLeft = xValueLeft + "+" + p_WZ;
                xValueRight = xValueRight + "+" + p_WZ;
            }
            xSingleJ.Wffs = xLen.ToString() + xValueLeft + xValueRight;

            xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xCountLen,hc,hc);

            xJCollection.Add(xSingleJ);
            return xJCollection;
            
        }
        
        #endregion

        #region 贯通筋,A,B,C,D

        /// <summary>
        /// 支座上部非贯通筋集合（通常名称为A的总类筋）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_A(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // Builds the top bars at the left support of span p_index. p_tagJ.Num first loses the
            // bars the through bars supply, then the bars carried over this support from
            // neighbouring positions. Whatever remains becomes "A位置筋" pieces. p_tagJ is changed in
            // place, so the caller sees the reduced count afterwards.
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsJCollection xJCollection = new clsJCollection();
            clsSingleJ xSingleJ = new clsSingleJ();

            int xENDLen = 0;
            int xMAOLen = 0;
            int xLen = 0;
            int xSJNum;
            clsCakeInfo xCCI;

            xSJNum = 0;
            xENDLen = 0;
            xMAOLen = 0;
            xLen = this[p_index].L0;
            
            // At span 0 with a real cantilever, bars shared with the cantilever top (compared
            // without kind) and bars shared with the span's J_B each lose the through count and
            // are floored at 0. The larger of the two is removed. Example: Num 4, through 2,
            // cantilever 3, J_B 0 leave Num 1.
            if (p_index == 0)//左支座
            {
                if (m_XT_Left.L > 0 && m_XT_Left.XTKind != "标高低")//左边是悬挑
                {
                    string xJ = m_XT_Left.J_Top;

                    int xXT_SJNum = GetSameNum_GuanTong(p_tagJ, p_index, "A", J_GuanTong_Up);
                    p_tagJ.Num = p_tagJ.Num - xXT_SJNum;

                    int xSNum = clsPub.GetSameJCount_NoCompareKind(p_tagJ, xJ);

                    xSNum = xSNum - xXT_SJNum;
                    xSNum = clsPub.Max(0, xSNum);

                    int xSJNum2 = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B);

                    xSJNum2 = xSJNum2 - xXT_SJNum;
                    xSJNum2 = clsPub.Max(0, xSJNum2);

                    xSJNum = clsPub.Max(xSNum, xSJNum2);
                    if (xSJNum > 0)
                        p_tagJ.Num = p_tagJ.Num - xSJNum;
                }
                else
                {
                    // Without a cantilever only the span's own J_B overlap, less the through
                    // count, is removed, and only when it is positive.
                    int xXT_SJNum = GetSameNum_GuanTong(p_tagJ, p_index, "A", J_GuanTong_Up);
                    p_tagJ.Num = p_tagJ.Num - xXT_SJNum;

                    int xSJNum2 = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B);

                    xSJNum2 = xSJNum2 - xXT_SJNum;
                    if (xSJNum2 > 0)
                        p_tagJ.Num = p_tagJ.Num - xSJNum2;

                }
            }
            else
            {
                // At an interior support the bars already present are compared with the previous
                // span's J_B and J_C and this span's J_B, each less the through count.
                int xXT_SJNum = GetSameNum_GuanTong(p_tagJ, p_index, "A", J_GuanTong_Up);
                p_tagJ.Num = p_tagJ.Num - xXT_SJNum;

                int a = clsPub.GetSameJCount(p_tagJ, this[p_index - 1].J_B);

                a = a - xXT_SJNum;

                int a1 = clsPub.GetSameJCount(p_tagJ, this[p_index - 1].J_C);

                a1 = a1 - xXT_SJNum;

                int b = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B);
                b = b - xXT_SJNum;

                int xJMKind = GetJMKind_Top_Left(p_index);
                // With no section change, the largest overlap passes over this support and is
                // removed. Example: Num 5, through 1 leave 4; overlaps 1, 2 and -1 remove 2,
                // leaving 2.
                if (xJMKind == 0)
                {
                    xSJNum = clsPub.Max(a, a1, b);

                    if (xSJNum > 0)
                        p_tagJ.Num = p_tagJ.Num - xSJNum;

                }
                else if (xJMKind > 0)
                {
                    if (b > 0)
                        p_tagJ.Num = p_tagJ.Num - b;
                    //变截面弯锚
                    if (xLKind == "屋面框架梁")
                    {
                        xSingleJ = new clsSingleJ(p_tagJ);
                        xSingleJ.Name = "A位置筋(变截面弯锚)";
                        xSingleJ.Rate = p_tagJ.Rate;
                        xSingleJ.Dia = p_tagJ.Dia;
                        xSingleJ.Num = p_tagJ.Num;

                        xCCI = GetCakeInfo_StrideNode(p_tagJ, p_index, "A");
                        clsCakeInfo xCCI2 = GetCakeInfo_ChangeJM_UpJ_MaoInZ_WKL(p_tagJ, p_index, "Left", p_CI);

                        xSingleJ.Wffs = xCCI2.Wffs + "+" + xCCI.Wffs;
                        xENDLen = xCCI2.A + xCCI.A;
                        xMAOLen = xCCI2.B;

                        xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, xMAOLen, 0);
                        xSingleJ.DaJKind = p_CI.JoinKind;
                        xSingleJ.DaJLen = p_CI.JoinWffs;
                        xJCollection.Add(xSingleJ);
                        p_tagJ.Num = 0;
                    }
                }
                else if (xJMKind < 0)
                {
                    if (b > 0)
                        p_tagJ.Num = p_tagJ.Num - b;
                    //变截面直锚
                    xSingleJ = new clsSingleJ(p_tagJ);
                    xSingleJ.Name = "A位置筋(变截面)";
                    xSingleJ.Rate = p_tagJ.Rate;
                    xSingleJ.Dia = p_tagJ.Dia;
                    xSingleJ.Num = p_tagJ.Num;

                    xCCI = GetCakeInfo_StrideNode(p_tagJ, p_index, "A");
                    clsCakeInfo xCCI2 = GetCakeInfo_ChangeJM_orthoMao(p_tagJ, p_index, "Left", p_CI);

                    xSingleJ.Wffs = xCCI2.Wffs + "+" + xCCI.Wffs;
                    xENDLen = xCCI2.A + xCCI.A;
                    xMAOLen = xCCI2.B;

                    xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, xMAOLen, 0);
                    xSingleJ.DaJKind = p_CI.JoinKind;
                    xSingleJ.DaJLen = p_CI.JoinWffs;
                    xJCollection.Add(xSingleJ);
                    p_tagJ.Num = 0;
                }
            }

            // Remaining bars get an extension into the span from the "A" extension rule plus an
            // anchorage from GetCakeInfo_MaoInZ. At an interior support that anchorage uses the
            // intermediate-support rules.
            if (p_tagJ.Num > 0)
            {
                xSingleJ = new clsSingleJ(p_tagJ);
                xSingleJ.Name = "A位置筋";
                xSingleJ.Rate = p_tagJ.Rate;
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Num = p_tagJ.Num;

                xCCI = GetCakeInfo_StrideNode(p_tagJ, p_index, "A");
                clsCakeInfo xCCI2 = GetCakeInfo_MaoInZ(p_tagJ, p_index, "Left", p_CI);

                xSingleJ.Wffs = xCCI2.Wffs + "+" + xCCI.Wffs;
                xENDLen = xCCI2.A + xCCI.A;
                xMAOLen = xCCI2.B;

                xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, xMAOLen, 0);
                xSingleJ.DaJKind = p_CI.JoinKind;
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xJCollection.Add(xSingleJ);
            }
            return xJCollection;
        }

        /// <summary>
        /// 支座下部非贯通筋集合（通常名称为B的总类筋）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_B(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // Builds top bars that start at span p_index and may run on over the following
            // supports. After the through bars are deducted, the run extends right for as long as
            // the next span's J_A and J_B both hold the bar and its left support has no top
            // section change.
            clsJCollection xJCollection = new clsJCollection();
            string xLeftMaoKind="", xRightMaoKind="";
            clsSingleJ xSingleJ;  
            clsCakeInfo xLeftcci = new clsCakeInfo();//环向信息串
            clsCakeInfo xRightcci = new clsCakeInfo();//环向信息串

            int xXT_SJNum = GetSameNum_GuanTong(p_tagJ, p_index, "B",J_GuanTong_Up);
            p_tagJ.Num = p_tagJ.Num - xXT_SJNum;


            int xSIndex = p_index;
            int xSJNum2 = 0;
            // Example: starting at span 1, spans 2 and 3 both list the bar in J_A and J_B at equal
            // elevations while span 4 does not, so the run ends at span 3.
            for (int i = p_index + 1; i < Count; i++)
            {
                int a5 = clsPub.GetSameJCount(p_tagJ, this[i].J_A);

                xSJNum2 = clsPub.GetSameJCount(p_tagJ, this[i].J_B);
                if (xSJNum2 > 0 && a5 > 0)
                {
                    int xJMKind = GetJMKind_Top_Left(i);
                    if (xJMKind == 0)
                    {
                        xSIndex = i;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
            int xLen = 0;
            for (int i = p_index; i <= xSIndex; i++)
            {
                xLen += this[i].L;
            }

            // xTagJ is the matching bar beyond the run: the right cantilever's top when the run
            // reaches the last span and a real cantilever exists, otherwise the next span's J_A.
            // Its Num decides whether the right end continues into the cantilever, across the
            // support or through a section change, or ends with "端部弯锚".
            clsTagJ xTagJ=new clsTagJ();
            if (xSIndex == Count - 1)
            {
                if (m_XT_Right.L > 0 && m_XT_Right.XTKind != "标高低")
                {
                    xTagJ =Project.clsPub.GetSameTagJ(p_tagJ, m_XT_Right.J_Top);
                }
            }
            else
            {
                xTagJ = Project.clsPub.GetSameTagJ(p_tagJ, this[xSIndex + 1].J_A);
            }
            // At span 0 with a real cantilever, bars shared with the cantilever top (less the
            // through count and capped by Num) form a piece starting with "悬挑". All remaining bars
            // form a second piece starting with "端部弯锚".
            if (p_index == 0)
            {
                if (m_XT_Left.L > 0 && m_XT_Left.XTKind != "标高低")
                {
                    int a1 = clsPub.GetSameJCount(p_tagJ, m_XT_Left.J_Top);
                    a1 = a1 - xXT_SJNum;

                    if (a1 > 0)
                    {
                        a1 = clsPub.Min(a1, p_tagJ.Num);
                        p_tagJ.Num = p_tagJ.Num - a1;

                        xLeftMaoKind = "悬挑";
                        if (xSIndex == Count - 1)
                        {
                            if (xTagJ.Num > 0)
                            {
                                xRightMaoKind = "悬挑";
                                xTagJ.Num = xTagJ.Num - a1;
                            }
                            else
                            {
                                xRightMaoKind = "端部弯锚";
                            }
                        }
                        else
                        {
                            if (xTagJ.Num > 0)
                            {
                                int xJMKind = GetJMKind_Top_Right(xSIndex);
                                if (xJMKind == 0)
                                {
                                    xRightMaoKind = "跨支座直锚";
                                }
                                else if (xJMKind < 0)
                                {
                                    xRightMaoKind = "变截面直锚";
                                }
                                else if (xJMKind > 0)
                                {
                                    xRightMaoKind = "变截面弯锚";
                                }
                            }
                            else
                            {
                                xRightMaoKind = "端部弯锚";
                            }
                        }

                        xSingleJ = GetSingleJ_Mod(p_tagJ, p_index, xSIndex, xLeftMaoKind, xRightMaoKind, p_CI);
                        xSingleJ.Num = a1;
                        xJCollection.Add(xSingleJ);
                    }

                    if (p_tagJ.Num > 0)
                    {
                        xLeftMaoKind = "端部弯锚";
                        if (xSIndex == Count - 1)
                        {
                            if (xTagJ.Num > 0)
                            {
                                xRightMaoKind = "悬挑";
                            }
                            else
                            {
                                xRightMaoKind = "端部弯锚";
                            }
                        }
                        else
                        {
                            if (xTagJ.Num > 0)
                            {
                                int xJMKind = GetJMKind_Top_Right(xSIndex);
                                if (xJMKind == 0)
                                {
                                    xRightMaoKind = "跨支座直锚";
                                }
                                else if (xJMKind < 0)
                                {
                                    xRightMaoKind = "变截面直锚";
                                }
                                else if (xJMKind > 0)
                                {
                                    xRightMaoKind = "变截面弯锚";
                                }
                            }
                            else
                            {
                                xRightMaoKind = "端部弯锚";
                            }
                        }

                        xSingleJ = GetSingleJ_Mod(p_tagJ, p_index, xSIndex, xLeftMaoKind, xRightMaoKind, p_CI);
                        xSingleJ.Num = p_tagJ.Num;
                        xJCollection.Add(xSingleJ);

                    }
                }
                else
                {
                    // Without a cantilever, the left end bends at the support and the right end
                    // follows xTagJ. After that, each end becomes "与加强筋搭接" when this span's J_A
                    // (left) or the run's last J_C (right) does not contain the bar.
                    xLeftMaoKind = "端部弯锚";
                    if (xSIndex == Count - 1)
                    {
                        if (xTagJ.Num > 0)
                        {
                            xRightMaoKind = "悬挑";
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }
                    else
                    {
                        if (xTagJ.Num > 0)
                        {
                            int xJMKind = GetJMKind_Top_Right(xSIndex);
                            if (xJMKind == 0)
                            {
                                xRightMaoKind = "跨支座直锚";
                            }
                            else if (xJMKind < 0)
                            {
                                xRightMaoKind = "变截面直锚";
                            }
                            else if (xJMKind > 0)
                            {
                                xRightMaoKind = "变截面弯锚";
                            }
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[p_index].J_A) == 0)
                    {
                        xLeftMaoKind = "与加强筋搭接";
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[xSIndex].J_C) == 0)
                    {
                        xRightMaoKind = "与加强筋搭接";
                    }

                    xSingleJ = GetSingleJ_Mod(p_tagJ, p_index, xSIndex, xLeftMaoKind, xRightMaoKind, p_CI);
                    xSingleJ.Num = p_tagJ.Num;
                    xJCollection.Add(xSingleJ);
                }
            }
            else
            {
                // At an interior support, a1 counts bars shared with the previous span's J_C. b1
                // counts those shared with its J_B, but only when J_C also has the bar. Both lose
                // the through count, and both become 0 when the top section changes.
                int xJMKind = GetJMKind_Top_Left(p_index);

                int a1 = clsPub.GetSameJCount(p_tagJ, this[p_index - 1].J_C);
                a1 = a1 - xXT_SJNum;
                int b1 = clsPub.GetSameJCount(p_tagJ, this[p_index - 1].J_B);
                if (clsPub.GetSameJCount(p_tagJ, this[p_index - 1].J_C) == 0)
                {
                    b1 = 0;
                }
                b1 = b1 - xXT_SJNum;
                if (xJMKind != 0)
                {
                    b1 = 0;
                    a1 = 0;
                }
                // Bars counted by b1 already continue from the previous span's run, so they are
                // removed before this span's pieces are built.
                if (b1 > 0)
                {
                    b1 = clsPub.Min(b1, p_tagJ.Num);
                    p_tagJ.Num = p_tagJ.Num - b1;
                }

                a1 = clsPub.Min(a1, p_tagJ.Num);

                // A straight-across piece of a1 bars is made only when a1 exceeds b1. Example: b1
                // 1 and a1 2 after capping give a piece of 2 and reduce Num by 2.
                if (a1 > 0 && a1 > b1)
                {
                    p_tagJ.Num = p_tagJ.Num - a1;

                    xLeftMaoKind = "跨支座直锚";
                    if (xSIndex == Count - 1)
                    {
                        if (xTagJ.Num > 0)
                        {
                            xRightMaoKind = "悬挑";
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }
                    else
                    {
                        if (xTagJ.Num > 0)
                        {
                            xJMKind = GetJMKind_Top_Right(xSIndex);
                            if (xJMKind == 0)
                            {
                                xRightMaoKind = "跨支座直锚";
                            }
                            else if (xJMKind < 0)
                            {
                                xRightMaoKind = "变截面直锚";
                            }
                            else if (xJMKind > 0)
                            {
                                xRightMaoKind = "变截面弯锚";
                            }
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[p_index].J_A) == 0)
                    {
                        xLeftMaoKind = "与加强筋搭接";
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[xSIndex].J_C) == 0)
                    {
                        xRightMaoKind = "与加强筋搭接";
                    }

                    xSingleJ = GetSingleJ_Mod(p_tagJ, p_index, xSIndex, xLeftMaoKind, xRightMaoKind, p_CI);
                    xSingleJ.Num = a1;
                    xJCollection.Add(xSingleJ);

                }

                // Remaining bars start with "端部弯锚". At this interior index, GetCakeInfo_MaoInZ
                // applies the intermediate-support anchorage rules; the same lap overrides apply.
                if (p_tagJ.Num > 0)
                {
                    xLeftMaoKind = "端部弯锚";
                    if (xSIndex == Count - 1)
                    {
                        if (xTagJ.Num > 0)
                        {
                            xRightMaoKind = "悬挑";
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }
                    else
                    {
                        if (xTagJ.Num > 0)
                        {
                            xJMKind = GetJMKind_Top_Right(xSIndex);
                            if (xJMKind == 0)
                            {
                                xRightMaoKind = "跨支座直锚";
                            }
                            else if (xJMKind < 0)
                            {
                                xRightMaoKind = "变截面直锚";
                            }
                            else if (xJMKind > 0)
                            {
                                xRightMaoKind = "变截面弯锚";
                            }
                        }
                        else
                        {
                            xRightMaoKind = "端部弯锚";
                        }
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[p_index].J_A) == 0)
                    {
                        xLeftMaoKind = "与加强筋搭接";
                    }

                    if (clsPub.GetSameJCount(p_tagJ, this[xSIndex].J_C) == 0)
                    {
                        xRightMaoKind = "与加强筋搭接";
                    }

                    xSingleJ = GetSingleJ_Mod(p_tagJ, p_index, xSIndex, xLeftMaoKind, xRightMaoKind, p_CI);
                    xSingleJ.Num = p_tagJ.Num;
                    xJCollection.Add(xSingleJ);

                }
            }
            return xJCollection;
        }

        /// <summary>
        /// 支座上跨应力钢筋支座
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_C(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // Builds the top bars at the right support of span p_index. The through-bar deduction
            // uses place "C", whose range check reaches one span further left. Overlaps are
            // removed, and the rest become pieces that are straight across, section-change or bent
            // ("C位置筋(弯锚)").
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xCCInfo1 = new clsCakeInfo();
            clsCakeInfo xCCInfo2 = new clsCakeInfo();

            clsSingleJ xSingleJ;

            int xLen=0;
            int xENDLen = 0;
            int xMAOLen = 0;

            int xSJNum = 0;
            xENDLen = 0;
            xMAOLen = 0;
            xLen = this[p_index].L0;
            int xXT_SJNum = GetSameNum_GuanTong(p_tagJ, p_index, "C",J_GuanTong_Up);
            p_tagJ.Num = p_tagJ.Num - xXT_SJNum;

            // At the last span with a real cantilever, the larger overlap with the cantilever top
            // and with the span's J_B (each less the through count) is removed. Without a
            // cantilever only the J_B overlap is removed.
            if (p_index == Count - 1)
            {
                if (m_XT_Right.L > 0 && XT_Right.XTKind != "标高低")
                {
                    string xJ = m_XT_Right.J_Top;

                    int xNum = clsPub.GetSameJCount_NoCompareKind(p_tagJ, m_XT_Right.J_Top);

                    xNum = xNum - xXT_SJNum;

                    int xNum2 = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B);

                    xNum2 = xNum2 - xXT_SJNum;

                    xSJNum = clsPub.Max(xNum, xNum2);
                    if (xSJNum > 0)
                        p_tagJ.Num = p_tagJ.Num - xSJNum;
                }
                else
                {
                    int xNum2 = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B);

                    xNum2 = xNum2 - xXT_SJNum;
                    xSJNum = xNum2;
                    if (xSJNum > 0)
                        p_tagJ.Num = p_tagJ.Num - xSJNum;
                }
            }
            else
            {
                // xNum is this span's J_B overlap, xNum2 the next span's J_A overlap and xNum3 the
                // next span's J_B overlap, each less the through count and floored at 0.
                int xNum = clsPub.GetSameJCount(p_tagJ, this[p_index].J_B) - xXT_SJNum;
                if (xNum < 0) xNum = 0;
                int xNum2 = clsPub.GetSameJCount(p_tagJ, this[p_index + 1].J_A) - xXT_SJNum;
                if (xNum2 < 0) xNum2 = 0;

                int xNum3 = clsPub.GetSameJCount(p_tagJ, this[p_index + 1].J_B) - xXT_SJNum;
                if (xNum3 < 0) xNum3 = 0;

                int xJMKind = GetJMKind_Top_Right(p_index);
                // With no section change, bars running on as B bars (the larger of xNum and xNum3)
                // are removed. Bars in the next span's J_A beyond that, up to Num, become a
                // straight piece over the support. Example: Num 6, xNum 2, xNum3 1, xNum2 4 leave
                // Num 4 and xNum2 2, giving a piece of 2 with Num 2 left.
                if (xJMKind == 0)
                {
                    p_tagJ.Num = p_tagJ.Num - clsPub.Max(xNum, xNum3);

                    xNum2 = xNum2 - clsPub.Max(xNum, xNum3);

                    if (xNum2 > 0)
                    {
                        int xSCount = 0;
                        if (p_tagJ.Num > xNum2)
                        {
                            xSCount = xNum2;
                            p_tagJ.Num = p_tagJ.Num - xNum2;
                        }
                        else
                        {
                            xSCount = p_tagJ.Num;
                            p_tagJ.Num = 0;
                        }
                        xSingleJ = new clsSingleJ(p_tagJ);
                        xSingleJ.Name = "C位置筋(跨支座)";
                        xSingleJ.Dia = p_tagJ.Dia;
                        xSingleJ.Rate = p_tagJ.Rate;

                        xCCInfo1 = GetCakeInfo_StrideNode(p_tagJ, p_index, p_index + 1);
                        xCCInfo2 = GetCakeInfo_StrideNode(p_tagJ, p_index, p_index + 1);

                        // The across-support length is both extensions plus B3 and B4. Example:
                        // extensions 1800 each with B3 = B4 = 250 give 4100. The code prefix is
                        // "001" when GetJRate returns 1 and "000" otherwise.
                        xSingleJ.Wffs = xCCInfo1.Wffs + "+" + Convert.ToString(this[p_index].B3) + "+" + Convert.ToString(this[p_index].B4) + "+" + xCCInfo2.Wffs;
                        xENDLen = xCCInfo1.A + this[p_index].B3 + this[p_index].B4 + xCCInfo2.A;

                        xSingleJ.Num = xSCount;
                        xSingleJ.DaJLen = p_CI.JoinWffs;
                        xSingleJ.DaJKind = p_CI.JoinKind;
                        if (App.clsFunction.GetJRate(xSingleJ.Rate) == 1)
                            xSingleJ.Code = "001|A=" + xENDLen.ToString();
                        else
                            xSingleJ.Code = "000|A=" + xENDLen.ToString();

                        xJCollection.Add(xSingleJ);
                    }
                }
                else if (xJMKind < 0)
                {
                    p_tagJ.Num = p_tagJ.Num - xNum;
                    //变截面直锚
                    xSingleJ = new clsSingleJ(p_tagJ);
                    xSingleJ.Name = "C位置筋(变截面)";
                    xSingleJ.Dia = p_tagJ.Dia;
                    xSingleJ.Rate = p_tagJ.Rate;

                    xCCInfo1 = GetCakeInfo_StrideNode(p_tagJ, p_index, "C");
                    xCCInfo2 = GetCakeInfo_ChangeJM_orthoMao(p_tagJ, p_index, "Right", p_CI);

                    xSingleJ.Wffs = xCCInfo1.Wffs + "+" + xCCInfo2.Wffs;
                    xENDLen = xCCInfo1.A + xCCInfo2.A;
                    xMAOLen = xCCInfo2.B;

                    xSingleJ.Num = p_tagJ.Num;
                    xSingleJ.DaJLen = p_CI.JoinWffs;
                    xSingleJ.DaJKind = p_CI.JoinKind;

                    xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, xSJNum, xMAOLen);

                    xJCollection.Add(xSingleJ);
                    p_tagJ.Num = 0;
                }
                else if (xJMKind > 0)
                {
                    p_tagJ.Num = p_tagJ.Num - xNum;
                    //变截面弯锚
                    if (xLKind == "屋面框架梁")
                    {
                        xSingleJ = new clsSingleJ(p_tagJ);
                        xSingleJ.Name = "C位置筋(变截面弯锚)";
                        xSingleJ.Dia = p_tagJ.Dia;
                        xSingleJ.Rate = p_tagJ.Rate;

                        xCCInfo1 = GetCakeInfo_StrideNode(p_tagJ, p_index, "C");
                        xCCInfo2 = GetCakeInfo_ChangeJM_UpJ_MaoInZ_WKL(p_tagJ, p_index, "Right", p_CI);

                        xSingleJ.Wffs = xCCInfo1.Wffs + "+" + xCCInfo2.Wffs;
                        xENDLen = xCCInfo1.A + xCCInfo2.A;
                        xMAOLen = xCCInfo2.B;

                        xSingleJ.Num = p_tagJ.Num;
                        xSingleJ.DaJLen = p_CI.JoinWffs;
                        xSingleJ.DaJKind = p_CI.JoinKind;
                        xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, xSJNum, xMAOLen);

                        xJCollection.Add(xSingleJ);
                        p_tagJ.Num = 0;
                    }
                }
            }

            // Remaining bars extend into the span by the "C" extension rule and anchor by
            // GetCakeInfo_MaoInZ on the right side of this span.
            if (p_tagJ.Num > 0)
            {
                xSingleJ = new clsSingleJ(p_tagJ);
                xSingleJ.Name = "C位置筋(弯锚)";
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Rate = p_tagJ.Rate;

                xCCInfo1 = GetCakeInfo_StrideNode(p_tagJ, p_index, "C");
                xCCInfo2 = GetCakeInfo_MaoInZ(p_tagJ, p_index, "Right", p_CI);

                xSingleJ.Wffs = xCCInfo1.Wffs + "+" + xCCInfo2.Wffs;
                xENDLen = xCCInfo1.A + xCCInfo2.A;
                xMAOLen = xCCInfo2.B;

                xSingleJ.Num = p_tagJ.Num;
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xSingleJ.DaJKind = p_CI.JoinKind;
                xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Up", xENDLen, 0, xMAOLen);

                xJCollection.Add(xSingleJ);
            }


            return xJCollection;
        }

        /// <summary>
        /// 梁下部贯通筋集合（通常名称为D的总类筋）
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_D(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // A tag with a valid one-based range (Range_E > Range_S > 0) is sent to the range
            // overload and p_index is ignored. The end is clamped to the last span, so Range 2..9
            // on a 5-span beam covers indexes 1..4.
            if (p_tagJ.Range_E > p_tagJ.Range_S && p_tagJ.Range_S > 0 && p_tagJ.Range_E >0)
            {
                int xEnd = p_tagJ.Range_E - 1;

                if (xEnd > Count - 1) xEnd = Count - 1;

                return GetJCollection_D(p_tagJ, p_CI, p_tagJ.Range_S - 1, xEnd);
            }

            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xLeftcci = new clsCakeInfo();
            clsCakeInfo xRightcci = new clsCakeInfo();
            clsSingleJ xSingleJ = new clsSingleJ();
            int xLen = 0;
            int xEndLen = 0;

            xLen = this[p_index].L0;
            // Span 0 anchors its left end by the end-support rules. At an interior support, the
            // bottom section change decides: 0 gives straight anchorage, positive gives bend
            // anchorage under the intermediate rules, and negative gives a straight section-change
            // anchorage.
            if (p_index == 0)
            {
                xLeftcci = GetCakeInfo_MaoInZ_Down(p_tagJ, p_index, "Left", p_CI);
            }
            else
            {
                int xJMKind = GetJMKind_Down_Left(p_index);

                if (xJMKind == 0)
                {
                    xLeftcci = GetCakeInfo_OrthoMao_Down(p_tagJ, p_index, "Left", p_CI);
                }
                else if (xJMKind > 0)
                {
                    xLeftcci = GetCakeInfo_MaoInZ_Down(p_tagJ, p_index, "Left", p_CI);
                }
                else if (xJMKind < 0)
                {
                    xLeftcci = GetCakeInfo_ChangeJM_orthoMao_Down(p_tagJ, p_index, "Left", p_CI);
                }

            }

            // The right end is chosen in the same way, using the last span and
            // GetJMKind_Down_Right.
            if (p_index == Count - 1)
            {
                xRightcci = GetCakeInfo_MaoInZ_Down(p_tagJ, p_index, "Right", p_CI);
            }
            else
            {
                int xJMKind = GetJMKind_Down_Right(p_index);

                if (xJMKind == 0)
                {
                    xRightcci = GetCakeInfo_OrthoMao_Down(p_tagJ, p_index, "Right", p_CI);
                }
                else if (xJMKind > 0)
                {
                    xRightcci = GetCakeInfo_MaoInZ_Down(p_tagJ, p_index, "Right", p_CI);
                }
                else if (xJMKind < 0)
                {
                    xRightcci = GetCakeInfo_ChangeJM_orthoMao_Down(p_tagJ, p_index, "Right", p_CI);
                }
            }

            // A negative NoMaoCount gives the number of bars not anchored into supports. Their
            // length is xLen minus twice the rule value times xLen, truncated. Example: L0 6000
            // with a rule value of 0.1 gives 4800. They then leave the anchored count: Num 5 with
            // NoMaoCount -2 leaves 3.
            if (p_tagJ.NoMaoCount < 0)
            {
                xSingleJ = new clsSingleJ(p_tagJ);
                xSingleJ.Name = "D位置筋(不入支座)";
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Rate = p_tagJ.Rate;
                double xValue = clsPub.ToDouble(clsPub.CalExpression(clsPub.GetRulerValue("梁下部筋不锚入支座的比例", m_Standard, m_SavePath)));

                xSingleJ.Wffs = xLen.ToString() + "-2*" + xValue + "*" + xLen.ToString();

                xEndLen = (int)(xLen - (xValue * xLen) * 2);
                xSingleJ.Num = p_tagJ.NoMaoCount * -1;
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xSingleJ.DaJKind = p_CI.JoinKind;
                if (App.clsFunction.GetJRate(xSingleJ.Rate) == 1)
                {
                    xSingleJ.Code = "001|A=" + xEndLen.ToString();
                }
                else
                {
                    xSingleJ.Code = "000|A=" + xEndLen.ToString();
                }
                xJCollection.Add(xSingleJ);

                p_tagJ.Num = p_tagJ.Num + p_tagJ.NoMaoCount;
            }
            if (p_tagJ.Num > 0)
            {
                // When the span has Ply_Str, the anchored bars are split into a left and a right
                // piece. Each ends in the span's own GetCaleInfo_Mao_Ply anchorage and uses
                // L_Left_Ply or L_Right_Ply as its length.
                if (this[p_index].Ply_Str != "")
                {
                    clsCakeInfo xPlycci = this[p_index].GetCaleInfo_Mao_Ply(p_tagJ);

                    xSingleJ = new clsSingleJ(p_tagJ);
                    xSingleJ.Name = "D位置筋(左)";
                    xSingleJ.Dia = p_tagJ.Dia;
                    xSingleJ.Rate = p_tagJ.Rate;

                    xLen = this[p_index].L_Left_Ply;
                    xSingleJ.Wffs = xLeftcci.Wffs + "+" + xLen.ToString() + "+" + xPlycci.Wffs;
                    xEndLen = xLeftcci.A + xLen + xPlycci.A;
                    xSingleJ.Num = p_tagJ.Num;
                    xSingleJ.DaJLen = p_CI.JoinWffs;
                    xSingleJ.DaJKind = p_CI.JoinKind;
                    xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xEndLen, xLeftcci.B, xPlycci.B);

                    xJCollection.Add(xSingleJ);

                    xSingleJ = new clsSingleJ(p_tagJ);
                    xSingleJ.Name = "D位置筋(右)";
                    xSingleJ.Dia = p_tagJ.Dia;
                    xSingleJ.Rate = p_tagJ.Rate;

                    xLen = this[p_index].L_Right_Ply;
                    xSingleJ.Wffs = xRightcci.Wffs + "+" + xLen.ToString() + "+" + xPlycci.Wffs;
                    xEndLen = xRightcci.A + xLen + xPlycci.A;
                    xSingleJ.Num = p_tagJ.Num;
                    xSingleJ.DaJLen = p_CI.JoinWffs;
                    xSingleJ.DaJKind = p_CI.JoinKind;
                    xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xEndLen, xRightcci.B, xPlycci.B);

                    xJCollection.Add(xSingleJ);
                }
                else
                {
                    xSingleJ = new clsSingleJ(p_tagJ);
                    xSingleJ.Name = "D位置筋(入支座)";
                    xSingleJ.Dia = p_tagJ.Dia;
                    xSingleJ.Rate = p_tagJ.Rate;

                    xSingleJ.Wffs = xLeftcci.Wffs + "+" + xLen.ToString() + "+" + xRightcci.Wffs;
                    xEndLen = xLeftcci.A + xLen + xRightcci.A;
                    xSingleJ.Num = p_tagJ.Num;
                    xSingleJ.DaJLen = p_CI.JoinWffs;
                    xSingleJ.DaJKind = p_CI.JoinKind;
                    xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xEndLen, xLeftcci.B, xRightcci.B);

                    xJCollection.Add(xSingleJ);
                }
            }


            // Haunch bars for this span are added after the bottom bars. GetJCollection_JiaYe
            // returns an empty collection when the span lacks C1 or C2.
            xJCollection.Add(GetJCollection_JiaYe(p_tagJ, p_CI, p_index));

            return xJCollection;

        }

        /// <summary>
        /// Builds one bottom bar over spans p_startIndex..p_endIndex. The clear length is the sum
        /// of L minus the first B2 and the last B3, and the end anchors are chosen as in the
        /// single-span overload. Only the start span's haunch bars are added.
        /// </summary>
        public clsJCollection GetJCollection_D(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_startIndex, int p_endIndex)
        {
            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xLeftcci = new clsCakeInfo();
            clsCakeInfo xRightcci = new clsCakeInfo();
            clsSingleJ xSingleJ = new clsSingleJ();
            int xEndLen = 0;
            int xLen = 0;

            for (int i = p_startIndex; i <= p_endIndex; i++)
            {
                xLen += this[i].L;
            }
            xLen = xLen - this[p_startIndex].B2-this[p_endIndex].B3;

            if (p_startIndex == 0)
            {
                xLeftcci =GetCakeInfo_MaoInZ_Down(p_tagJ, p_startIndex, "Left", p_CI);
            }
            else
            {
                int xJMKind = GetJMKind_Down_Left(p_startIndex);

                if (xJMKind == 0)
                {
                    xLeftcci = GetCakeInfo_OrthoMao_Down(p_tagJ, p_startIndex, "Left", p_CI);
                }
                else if (xJMKind > 0)
                {
                    xLeftcci=GetCakeInfo_MaoInZ_Down(p_tagJ, p_startIndex, "Left", p_CI);
                }
                else if (xJMKind < 0)
                {
                    xLeftcci=GetCakeInfo_ChangeJM_orthoMao_Down(p_tagJ, p_startIndex, "Left", p_CI);
                }

            }

            if (p_endIndex == Count - 1)
            {
                xRightcci=GetCakeInfo_MaoInZ_Down(p_tagJ, p_endIndex, "Right", p_CI);
            }
            else
            {
                int xJMKind = GetJMKind_Down_Right(p_endIndex);

                if (xJMKind == 0)
                {
                    xRightcci = GetCakeInfo_OrthoMao_Down(p_tagJ, p_endIndex, "Right", p_CI);
                }
                else if (xJMKind > 0)
                {
                    xRightcci = GetCakeInfo_MaoInZ_Down(p_tagJ, p_endIndex, "Right", p_CI);
                }
                else if (xJMKind < 0)
                {
                    xRightcci = GetCakeInfo_ChangeJM_orthoMao_Down(p_tagJ, p_endIndex, "Right", p_CI);
                }
            }

            if (p_tagJ.NoMaoCount < 0)
            {
                xSingleJ = new clsSingleJ(p_tagJ);
                xSingleJ.Name = "D位置筋(不入支座)";
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Rate = p_tagJ.Rate;
                double xValue = clsPub.ToDouble(clsPub.CalExpression(clsPub.GetRulerValue("梁下部筋不锚入支座的比例", m_Standard, m_SavePath)));

                xSingleJ.Wffs = xLen.ToString() + "-2*" + xValue.ToString() + "*" + xLen.ToString();

                xEndLen = (int)(xLen - (xValue * xLen) * 2);
                xSingleJ.Num = p_tagJ.NoMaoCount * -1;
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xSingleJ.DaJKind = p_CI.JoinKind;
                if (App.clsFunction.GetJRate(xSingleJ.Rate) == 1)
                {
                    xSingleJ.Code = "001|A=" + xEndLen.ToString();
                }
                else
                {
                    xSingleJ.Code = "000|A=" + xEndLen.ToString();
                }

                xJCollection.Add(xSingleJ);

                p_tagJ.Num = p_tagJ.Num + p_tagJ.NoMaoCount;
            }
            if (p_tagJ.Num > 0)
            {
                xSingleJ = new clsSingleJ(p_tagJ);
                xSingleJ.Name = "D位置筋(入支座)";
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Rate = p_tagJ.Rate;

                xSingleJ.Wffs = xLeftcci.Wffs + "+" + xLen.ToString() + "+" + xRightcci.Wffs;
                xEndLen = xLeftcci.A + xLen + xRightcci.A;
                xSingleJ.Num = p_tagJ.Num;
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xSingleJ.DaJKind = p_CI.JoinKind;
                xSingleJ.Code = clsCaleJ.GetJCode_VerMao(xSingleJ.Rate, "Down", xEndLen, xLeftcci.B, xRightcci.B);

                xJCollection.Add(xSingleJ);
            }

            xJCollection.Add(GetJCollection_JiaYe(p_tagJ, p_CI, p_startIndex));

            return xJCollection;
        }

        /// <summary>
        /// 获得跨中架立筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_index"></param>
        public clsJCollection GetJCollection_JiaYe(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // Only spans with positive C1 and C2 get haunch bars, at least 2 per piece even when
            // the tag asks for fewer. The left piece is skipped when the previous span also has a
            // haunch, because that span's diagonal bar already spans the support. The right end
            // becomes one diagonal bar when the next span is haunched, and a single haunch bar
            // otherwise.
            clsJCollection xJCollection = new clsJCollection();
            clsSingleJ xSingleJ=new clsSingleJ();
            int xLen;
            if (this[p_index].C1 > 0 && this[p_index].C2 > 0)
            {
                xLen = p_tagJ.Num;
                if (xLen < 2)
                {
                    xLen = 2;
                }
                if (p_index == 0)
                {
                    //跨支座起点为第一跨的左边界限
                    int xhc = this[0].B1 + this[0].B2;

                    // Span 0 always gets its left haunch piece, because no previous span can cover
                    // the left support.
                    xSingleJ = GetSingleJ_Yie1(this[0].C1, this[0].C2, xhc, p_tagJ, "Left", p_CI);
                    xSingleJ.Num = xLen;
                    xJCollection.Add(xSingleJ);
                    if (p_index < Count - 1 && this[p_index + 1].C1 > 0 && this[p_index + 1].C2 > 0)
                    {
                        //跨支座终点为下一跨的右边界限
                        xhc = this[0].B3 + this[0].B4;
                        xSingleJ = GetSingleJ_Yie2(this[0].C1, this[0].C2, this[p_index + 1].C1, this[p_index + 1].C2, xhc, p_tagJ, p_CI);
                        xSingleJ.Num = xLen;
                        xJCollection.Add(xSingleJ);
                    }
                    else
                    {
                        //跨支座终点为下一跨的左边界限
                        xhc = this[0].B3 + this[0].B4;
                        xSingleJ = GetSingleJ_Yie1(this[0].C1, this[0].C2, xhc, p_tagJ, "Right", p_CI);
                        xSingleJ.Num = xLen;
                        xJCollection.Add(xSingleJ);

                    }

                }
                else
                {
                    // The last span always ends with a right haunch piece, since no next span
                    // exists to share a diagonal bar.
                    if (p_index == Count - 1)
                    {
                        //跨支座起点为最后一跨的左边界限
                        int xhc = 0;
                        if (p_index > 0 && this[p_index - 1].C1 > 0 && this[p_index - 1].C2 > 0)
                        {
                        }
                        else
                        {
                            xhc = this[p_index].B1 + this[p_index].B2;

                            xSingleJ =GetSingleJ_Yie1(this[p_index].C1, this[p_index].C2, xhc, p_tagJ, "Left", p_CI);
                            xSingleJ.Num = xLen;
                            xJCollection.Add(xSingleJ);
                        }

                        //跨支座终点为最后一跨的右边界限
                        xhc = this[p_index].B3 + this[p_index].B4;
                        xSingleJ = GetSingleJ_Yie1(this[p_index].C1, this[p_index].C2, xhc, p_tagJ, "Right", p_CI);
                        xSingleJ.Num = xLen;
                        xJCollection.Add(xSingleJ);

                    }
                    else
                    {
                        //跨支座起点为同跨的左边界限
                        int xhc = 0;
                        if (p_index > 0 && this[p_index - 1].C1 > 0 && this[p_index - 1].C2 > 0)
                        {
                        }
                        else
                        {
                            xhc = this[p_index].B1 + this[p_index].B2;

                            xSingleJ = GetSingleJ_Yie1(this[p_index].C1, this[p_index].C2, xhc, p_tagJ, "Left", p_CI);
                            xSingleJ.Num = xLen;
                            xJCollection.Add(xSingleJ);
                        }

                        if (p_index < Count - 1 && this[p_index + 1].C1 > 0 && this[p_index + 1].C2 > 0)
                        {
                            xhc = this[p_index].B3 + this[p_index].B4;

                            xSingleJ = GetSingleJ_Yie2(this[p_index].C1, this[p_index].C2, this[p_index + 1].C1, this[p_index + 1].C2, xhc, p_tagJ, p_CI);
                            xSingleJ.Num = xLen;
                            xJCollection.Add(xSingleJ);
                        }
                        else
                        {
                            xhc = this[p_index].B3 + this[p_index].B4;
                            xSingleJ = GetSingleJ_Yie1(this[p_index].C1, this[p_index].C2, xhc, p_tagJ, "Right", p_CI);
                            xSingleJ.Num = xLen;
                            xJCollection.Add(xSingleJ);
                        }

                    }
                }
            }
            return xJCollection;
        }

        /// <summary>
        /// 拉节点下方，上方伸出支座长度：300mm
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns></returns>
        public clsJCollection GetJCollection_LaJie(int p_index)
        {
            // The length is L0 plus L_Extend minus 100. The horizontal count xHX is half the total
            // waist bars, using integer division, so 5 bars give 2. A span with the "KL截面类型(梯形1)"
            // icon uses the rounded mean of B and the icon's B_Up as its width.
            string xLaJie = this[p_index].J_LaJie;
            string xGuJin = this[p_index].J_GuJin;
            int xLen = this[p_index].L0 + this[p_index].L_Extend - 100;
            string xYaoJ = this[p_index].J_Yao;
            if (xYaoJ == "")
                xYaoJ = J_GuanTong_Yao;

            clsTag ct=new clsTag(xYaoJ);

            int i;

            int xGTYao_SJNum=0;
            for (i = 0; i < ct.TagJList.Count; i++)
            {
                xGTYao_SJNum += ct.TagJList[i].Num;
            }
            int xHX = xGTYao_SJNum / 2;

            int xB = this[p_index].B;
            if (this[p_index].JMKind_Str != "")
            {
                clsIco xIco = new clsIco(this[p_index].JMKind_Str);
                if (xIco.Name == "KL截面类型(梯形1)")
                {
                    xB = clsPub.ROUND((xB + clsPub.ToInt(xIco.GetParaValue("B_Up")))/2);
                }
            }
            return GetJCollection_LaJie(xLaJie, xGuJin, xB, xLen, xHX);
        }

        /// <summary>
        /// 架立筋计算：跨中架立筋计算在exec_L已做，这里是指第一跨左支座和最后一跨的右支座的架立筋
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_CI"></param>
        /// <param name="p_Index"></param>
        public clsJCollection GetJCollection_JiaLi(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_index)
        {
            // The erection bar lies between the extensions of the upper-row support bars in this
            // span's J_A and J_C. When several upper-row entries exist, the last one decides.
            // Example: L0 6000 with extensions 1800 and 1800 leaves 2400, and a lap of 150 at each
            // end gives 2700. Nothing is produced when the gap is not positive.
            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xsScci = new clsCakeInfo();
            clsCakeInfo xeScci = new clsCakeInfo();
            int xLen = this[p_index].L0;
            clsTag ct = new clsTag(this[p_index].J_A);
            int i;
            for (i = 0; i < ct.TagJList.Count; i++)
            {
                if (ct.TagJList[i].Loc == SpaceKind.上排 || ct.TagJList[i].Loc == SpaceKind.上)
                {
                    if (p_index == 0)
                    {
                        xsScci = GetCakeInfo_StrideNode(ct.TagJList[i], p_index);
                    }
                    else
                    {
                        xsScci = GetCakeInfo_StrideNode(ct.TagJList[i], p_index, p_index - 1);
                    }
                }
            }

            ct = new clsTag(this[p_index].J_C);
            for (i = 0; i < ct.TagJList.Count; i++)
            {
                if (ct.TagJList[i].Loc == SpaceKind.上排 || ct.TagJList[i].Loc == SpaceKind.上)
                {
                    if (p_index < Count - 1)
                    {
                        xeScci = GetCakeInfo_StrideNode(ct.TagJList[i], p_index, p_index + 1);
                    }
                    else
                    {
                        xeScci = GetCakeInfo_StrideNode(ct.TagJList[i], p_index);
                    }
                }
            }

            int xLen2 = xLen - xsScci.A - xeScci.A;
            

            if (xLen2 > 0)
            {
                clsSingleJ xSingleJ = new clsSingleJ();
                xLen2 = xLen2 + 2 * clsPub.ToInt(clsPub.CalExpression(GetLen_DaJ_JiaLi(p_tagJ, p_CI, p_index)));
                xSingleJ.Wffs = xLen + "-" + xsScci.Wffs + "-" + xeScci.Wffs + "+" + GetLen_DaJ_JiaLi(p_tagJ, p_CI, p_index) + "*2";
                xSingleJ.Name = "架立筋";
                xSingleJ.Dia = p_tagJ.Dia;
                xSingleJ.Rate = p_tagJ.Rate;
                // Without a given count, the number is the larger leg count of the stirrup spec
                // minus the upper-row bars of the span's J_B, or of the through spec when J_B is
                // empty. Example: 4 legs and 2 upper bars give 2.
                if (p_tagJ.Num > 0)
                    xSingleJ.Num = p_tagJ.Num;
                else
                {
                    clsTag xTagC = new clsTag(this[p_index].J_GuJin);
                    clsTag xTagB = new clsTag(J_GuanTong_Up);
                    if (this[p_index].J_B != "")
                    {
                        xTagB = new clsTag(this[p_index].J_B);
                    }
                    int xJR = clsPub.Max(xTagC.TagJ.JMRamus, xTagC.TagJ.FJMRamus);

                    int xSJNum = 0;
                    for (int k = 0; k < xTagB.TagJList.Count; k++)
                    {
                        if (xTagB.TagJList[k].Loc == SpaceKind.上排 || xTagB.TagJList[k].Loc == SpaceKind.上)
                            xSJNum += xTagB.TagJList[k].Num;
                    }
                    
                    xSingleJ.Num = xJR - xSJNum;
                }
                xSingleJ.DaJLen = p_CI.JoinWffs;
                xSingleJ.DaJKind = p_CI.JoinKind;
                xSingleJ.Code = "000|A=" + xLen2.ToString();
                xJCollection.Add(xSingleJ);
            }
            return xJCollection;
        }
        
        /// <summary>
        /// Builds the left cantilever's top bars through XT_Left.GetSingleJ_Top. A "标高低" cantilever
        /// anchors all bars by the plain anchorage length. Otherwise the larger of the through
        /// overlap and span 0's J_B overlap is removed. Bars also in span 0's J_A extend over the
        /// support (B1 + B2 plus extension), and the rest anchor by the end-support rule.
        /// </summary>
        public clsJCollection GetJCollection_B_LXT(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xCAKINFO;
            clsSingleJ xSingleJ;
            int a, a1, a5, a6;

            if (XT_Left.XTKind == "标高低")
            {

                xCAKINFO = new clsCakeInfo();
                xCAKINFO.A = p_CI.MaoLen;
                xCAKINFO.Wffs = p_CI.MaoWffs;
                xSingleJ = XT_Left.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                xSingleJ.Num = p_tagJ.Num;
                xJCollection.Add(xSingleJ);

            }
            else
            {
                int xNum = GetSameNum_GuanTong(p_tagJ, -1, "B",J_GuanTong_Up);

                a = clsPub.GetSameJCount_NoCompareKind(p_tagJ, this[0].J_A);

                int xSJNum2 = clsPub.GetSameJCount_NoCompareKind(p_tagJ, this[0].J_B);
                a5 = clsPub.Max(xNum, xSJNum2);

                p_tagJ.Num = p_tagJ.Num - a5;


                if (p_tagJ.Num > 0)
                {
                    // a1 is the J_A overlap beyond the bars already removed, capped by what
                    // remains. Example: a 3, a5 1 and Num 1 give a1 = 1.
                    a1 = a - a5;
                    if (a1 > 0)
                    {
                        a1 = clsPub.Min(a1, p_tagJ.Num);

                        xCAKINFO = GetCakeInfo_StrideNode(p_tagJ, 0);

                        a6 = this[0].B1 + this[0].B2;
                        xCAKINFO.A = a6 + xCAKINFO.A;
                        xCAKINFO.Wffs = a6.ToString() + "+" + xCAKINFO.Wffs;

                        xSingleJ = XT_Left.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                        xSingleJ.Num = a1;
                        xJCollection.Add(xSingleJ);

                        p_tagJ.Num = p_tagJ.Num - a1;
                    }

                    if (p_tagJ.Num > 0)
                    {
                        xCAKINFO = GetCakeInfo_MaoInZ(p_tagJ, 0, "Left", p_CI);
                        xSingleJ = XT_Left.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                        xSingleJ.Num = p_tagJ.Num;
                        xJCollection.Add(xSingleJ);
                    }
                }
            }
            return xJCollection;
        }

        /// <summary>
        /// Mirrors GetJCollection_B_LXT at the right cantilever, using the last span's J_C and J_B,
        /// B3 + B4 and the right end-support anchorage.
        /// </summary>
        public clsJCollection GetJCollection_B_RXT(clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            clsJCollection xJCollection = new clsJCollection();
            clsCakeInfo xCAKINFO;
            clsSingleJ xSingleJ;
            int a, a1, a3, a6;

            if (XT_Right.XTKind == "标高低")
            {

                xCAKINFO = new clsCakeInfo();
                xCAKINFO.A = p_CI.MaoLen;
                xCAKINFO.Wffs = p_CI.MaoWffs;
                xSingleJ = XT_Right.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                xSingleJ.Num = p_tagJ.Num;
                xJCollection.Add(xSingleJ);

            }
            else
            {
                int xSJNum = GetSameNum_GuanTong(p_tagJ, -2, "B",J_GuanTong_Up);

                a = clsPub.GetSameJCount_NoCompareKind(p_tagJ, this[Count - 1].J_C);

                int xJNum2 = clsPub.GetSameJCount_NoCompareKind(p_tagJ, this[Count - 1].J_B);

                a3 = clsPub.Max(xSJNum, xJNum2);
                p_tagJ.Num = p_tagJ.Num - a3;

                if (p_tagJ.Num > 0)
                {
                    a1 = a - a3;
                    if (a1 > 0)
                    {
                        a1 = clsPub.Min(a1, p_tagJ.Num);

                        xCAKINFO = GetCakeInfo_StrideNode(p_tagJ, Count - 1);
                        a6 = this[Count - 1].B3 + this[Count - 1].B4;
                        xCAKINFO.A = a6 + xCAKINFO.A;
                        xCAKINFO.Wffs = a6.ToString() + "+" + xCAKINFO.Wffs;

                        xSingleJ = XT_Right.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                        xSingleJ.Num = a1;
                        xJCollection.Add(xSingleJ);

                        p_tagJ.Num = p_tagJ.Num - a1;
                    }

                    if (p_tagJ.Num > 0)
                    {
                        xCAKINFO = GetCakeInfo_MaoInZ(p_tagJ, Count - 1, "Right", p_CI);
                        xSingleJ = XT_Right.GetSingleJ_Top(p_tagJ, xCAKINFO, p_CI);
                        xSingleJ.Num = p_tagJ.Num;
                        xJCollection.Add(xSingleJ);
                    }
                }
            }
            return xJCollection;
        }

        #endregion//贯通筋,A,B,C,D

        #region 加腋筋

        /// <summary>
        /// 获得加腋钢筋信息(横)
        /// </summary>
        /// <param name="p_C1"></param>
        /// <param name="p_C2"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_hc"></param>
        /// <param name="p_place"></param>
        private clsSingleJ GetSingleJ_Yie1(int p_C1, int p_C2,  int p_hc, clsTagJ p_tagJ,string p_place, clsCaleInfo p_CI)
        {
            // A is the rounded diagonal from C1 and C2, so 300 and 400 give 500. When the support
            // room hc - BHC exceeds the anchorage length, both ends are straight. Otherwise one
            // end runs to the far face and bends by the shortfall. Example: hc 400, BHC 25, MaoLen
            // 600 give an end length of 375 + 500 + 600 = 1475 and a bend of 225. The side picks
            // code "121" or "122".
            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            xSingleJ.Rate = p_tagJ.Rate;
            xSingleJ.Name = "加腋筋";
            xSingleJ.Dia = p_tagJ.Dia;

            int A = clsPub.ROUND(Math.Sqrt(p_C1 * p_C1 + p_C2 * p_C2));
            int xSumLen;
            int xENDLen;
            int xMAOLen;
            if (p_hc - BHC > p_CI.MaoLen)
            {
                xSumLen = p_CI.MaoLen + A + p_CI.MaoLen;
                xSingleJ.Wffs = p_CI.MaoWffs + "+" + A + "+" + p_CI.MaoWffs;
                if (App.clsFunction.GetJRate(xSingleJ.Rate) == 1)
                {
                    xSingleJ.Code = clsPub.GetJCode("001", xSumLen);
                }
                else
                {
                    xSingleJ.Code = clsPub.GetJCode("000", xSumLen);
                }
            }
            else
            {
                xENDLen = p_hc - BHC + A  +p_CI.MaoLen;
                xMAOLen = p_CI.MaoLen - (p_hc - BHC);
                xSingleJ.Wffs = p_CI.MaoWffs + "+" + A + "+" + p_CI.MaoWffs;

                if (p_place == "Left")
                    xSingleJ.Code = clsPub.GetJCode("121", xENDLen, xMAOLen);
                else
                    xSingleJ.Code = clsPub.GetJCode("122", xENDLen, xMAOLen);

            }
            xSingleJ.DaJLen = p_CI.JoinWffs;
            xSingleJ.DaJKind = p_CI.JoinKind;

            return xSingleJ;
        }

        /// <summary>
        /// 获得加腋钢筋信息(斜)
        /// </summary>
        /// <param name="p_C1"></param>
        /// <param name="p_C2"></param>
        /// <param name="p_C3"></param>
        /// <param name="p_C4"></param>
        /// <param name="p_tagJ"></param>
        /// <param name="p_hc"></param>
        /// <returns></returns>
        private clsSingleJ GetSingleJ_Yie2(int p_C1, int p_C2,int p_C3,int p_C4, int p_hc, clsTagJ p_tagJ, clsCaleInfo p_CI)
        {
            // Diagonals are truncated rather than rounded. Code "206" receives hc and each
            // diagonal plus the anchorage length. Example: 300/400 and 600/800 with MaoLen 500
            // give 1000 and 1500. No lap data is set on this piece.
            clsSingleJ xSingleJ = new clsSingleJ(p_tagJ);
            xSingleJ.Rate = p_tagJ.Rate;
            xSingleJ.Name = "加腋筋";
            xSingleJ.Dia = p_tagJ.Dia;

            int A = (int)Math.Sqrt(p_C1 * p_C1 + p_C2 * p_C2);
            int B = (int)Math.Sqrt(p_C3 * p_C3 + p_C4 * p_C4);
            
            int C1 = p_hc;
            int C2 = A + p_CI.MaoLen;
            int C3 = B + p_CI.MaoLen;

            xSingleJ.Wffs = p_CI.MaoWffs + "+" + A + "+" + p_hc + "+" + B + "+" + p_CI.MaoWffs;
            xSingleJ.Code = clsPub.GetJCode("206",C1,C2,C3);
            return xSingleJ;

        }

        #endregion

        #region 其他

        /// <summary>
        /// Chooses the lap rule key. "非抗震" applies when JKind is "非抗震" and also whenever the beam
        /// has through top bars or this span has J_B; otherwise "抗震" is used. The formula may use d
        /// and le (p_CI.DaJWffs), and the caller evaluates it.
        /// </summary>
        private string GetLen_DaJ_JiaLi(clsTagJ p_tagJ, clsCaleInfo p_CI, int p_Index)
        {
            string xJKind = "抗震";

            if (JKind == "非抗震") xJKind = "非抗震";

            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "le";
            xPara.Value = p_CI.DaJWffs;
            xParaList.Add(xPara);

            if (J_GuanTong_Up != "" || this[p_Index].J_B != "")
            {
                xJKind = "非抗震";
            }


            string xWffs = clsPub.GetRulerValue(xParaList, "梁架立筋搭接长度." + xJKind, m_Standard, m_SavePath);

            return xWffs;
        }

        /// <summary>
        /// 下部负筋弯锚
        /// </summary>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_MaoInZ_Down(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            // Bottom-bar counterpart of GetCakeInfo_MaoInZ with the same order: a forced length
            // first, then rules by kind and interior or end support, then the inclined-end icons.
            // Only "非框架梁" has its own rules; all other kinds, "框支梁" and "屋面框架梁" included, use the
            // frame-beam rules.
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }

            //==========公共梁支座弯锚信息============//
            bool xIns = false;
            clsCakeInfo xCCI = new clsCakeInfo();

            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);

            int hc = 0;
            if (p_place == "Left")
            {
                hc = this[p_index].B1 + this[p_index].B2;
                if (p_index > 0)
                {
                    xIns = true;
                }
            }
            else
            {
                hc = this[p_index].B3 + this[p_index].B4;
                if (p_index < Count - 1)
                {
                    xIns = true;
                }
            }
            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = hc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "BHC";
            xPara.Value = BHC.ToString();
            xParaList.Add(xPara);

            //取用户设置的梁纵筋值
            string xWffs = clsPub.GetRulerValue(xParaList, "梁锚入支座内的长度(用户设置的强制长度)", m_Standard, m_SavePath);
            if (xWffs != "")
            {
                xCCI.A = clsPub.ToInt(clsPub.CalExpression(xWffs));
                xCCI.Wffs = xWffs;
                return xCCI;
            }

            if (xLKind == "非框架梁")
            {
                if (xIns)
                {
                    //中间支座
                    xWffs = clsPub.GetRulerValue(xParaList, "非框架梁中间支座下部筋锚入支座内的最小长度", m_Standard, m_SavePath);
                    int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

                    string xWffs2 = clsPub.GetRulerValue(xParaList, "非框架梁中间支座下部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));

                    // When the non-frame intermediate bend rule evaluates to 0 or less, the bend
                    // becomes whatever part of A does not fit in hc - BHC. Example: A 360, hc 300,
                    // BHC 25 give B = 85.
                    if (xB > 0)
                    {
                        xCCI.A = xA;
                        xCCI.B = xB;
                        xCCI.Wffs = xWffs + "+" + xWffs2;
                    }
                    else
                    {
                        xCCI.A = xA;
                        xCCI.B = xA - (hc - BHC);
                        xCCI.Wffs = xWffs;
                    }
                }
                else
                {
                    //梁下部主筋水平锚固长度
                    string xWffs_ValueA = clsPub.GetRulerValue(xParaList, "非框架梁底部主筋水平锚固长度", m_Standard, m_SavePath);
                    int xValueA = clsPub.ToInt(clsPub.CalExpression(xWffs_ValueA));

                    if (hc == 0)//说明是支座内梁端部主筋
                    {
                        xCCI.A = xValueA;
                        xCCI.B = 0;
                        xCCI.Wffs = xWffs_ValueA;
                    }
                    else
                    {
                        if (hc - BHC >= xValueA)
                        {
                            xCCI.A = xValueA;
                            xCCI.B = 0;
                            xCCI.Wffs = xWffs_ValueA;
                        }
                        else
                        {
                            string xWffs_B = clsPub.GetRulerValue(xParaList, "非框架梁下部筋最小弯折长度", m_Standard, m_SavePath);
                            // With no non-frame end bend rule defined, the bend is likewise the
                            // part of the straight value that exceeds the room. Wffs then shows
                            // only the straight-value formula.
                            if (xWffs_B != "")
                            {
                                int xB = clsPub.ToInt(clsPub.CalExpression(xWffs_B));

                                xCCI.A = hc - BHC;
                                xCCI.B = xB;
                                xCCI.Wffs = hc.ToString() + "-" + BHC.ToString() + "+" + xWffs_B;
                            }
                            else
                            {
                                xCCI.A = hc - BHC;
                                xCCI.B = xValueA - (hc - BHC);
                                xCCI.Wffs = xWffs_ValueA;
                            }
                        }
                    }
                }
            }
            else
            {
                if (xIns)
                {
                    //中间支座
                    xWffs = clsPub.GetRulerValue(xParaList, "梁中间支座下部筋锚入支座内的最小长度", m_Standard, m_SavePath);
                    int xA = clsPub.ToInt(clsPub.CalExpression(xWffs));

                    string xWffs2 = clsPub.GetRulerValue(xParaList, "梁中间支座下部筋最小弯折长度", m_Standard, m_SavePath);
                    int xB = clsPub.ToInt(clsPub.CalExpression(xWffs2));

                    xCCI.A = xA;
                    xCCI.B = xB;
                    xCCI.Wffs = xWffs + "+" + xWffs2;
                }
                else
                {
                    string xJKindStr = "抗震";
                    if (JKind == "非抗震") xJKindStr = "非抗震";

                    string xWffs_ValueA = clsPub.GetRulerValue(xParaList, "框架梁纵筋不弯锚的临界值." + xJKindStr, m_Standard, m_SavePath);
                    int xValueA = clsPub.ToInt(clsPub.CalExpression(xWffs_ValueA));

                    if (hc == 0)//说明是支座内梁端部主筋
                    {
                        xCCI.A = xValueA;
                        xCCI.B = 0;
                        xCCI.Wffs = xWffs_ValueA;
                    }
                    else
                    {
                        if (hc - BHC >= xValueA)
                        {
                            xCCI.A = xValueA;
                            xCCI.B = 0;
                            xCCI.Wffs = xWffs_ValueA;
                        }
                        else
                        {
                            string xWffs_B = clsPub.GetRulerValue(xParaList, "梁下部筋最小弯折长度", m_Standard, m_SavePath);
                            int xB = clsPub.ToInt(clsPub.CalExpression(xWffs_B));

                            xCCI.A = hc - BHC;
                            xCCI.B = xB;
                            xCCI.Wffs = hc.ToString() + "-" + BHC.ToString() + "+" + xWffs_B;
                        }
                    }
                }
            }
            // Inclined-end overrides for bottom bars take the bend from the icon's WZ formula
            // (shapes 1 and 2) or WZ_Down (shape 3). Shape 1 divides by the cosine of 90 minus
            // Angle, the others by the cosine of Angle.
            if (p_index == 0 && p_place == "Left")
            {
                if (DocIcoStr_Left != "")
                {
                    clsIco xIco = new clsIco(DocIcoStr_Left);
                    if (xIco.Name == "斜梁端部1(左)")
                    {

                        double xAngle = 90 - clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xWffs = xIco.GetParaValue("WZ");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));
                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部2(左)")
                    {
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xWffs = xIco.GetParaValue("WZ");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));
                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部3(左)")
                    {
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xWffs = xIco.GetParaValue("WZ_Down");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                }
            }
            if (p_index == Count - 1 && p_place == "Right")
            {
                if (DocIcoStr_Right != "")
                {
                    clsIco xIco = new clsIco(DocIcoStr_Right);

                    if (xIco.Name == "斜梁端部1(右)")
                    {
                        double xAngle = 90 - clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xWffs = xIco.GetParaValue("WZ");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));
                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部2(右)")
                    {
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));

                        xWffs = xIco.GetParaValue("WZ");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));
                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                    else if (xIco.Name == "斜梁端部3(右)")
                    {
                        double xAngle = clsPub.ToDouble(xIco.GetParaValue("Angle"));
                        xWffs = xIco.GetParaValue("WZ_Down");
                        int xValue = clsPub.ToInt(clsPub.CalExpression(clsPub.GetWffsBySwapPara(xParaList, xWffs)));

                        xCCI.A = clsPub.ROUND((hc - BHC) / clsPub.COS(xAngle));
                        xCCI.B = xValue;
                        xCCI.Wffs = xCCI.A.ToString() + "+" + xCCI.B.ToString();
                    }
                }
            }

            return xCCI;
        }

        /// <summary>
        /// 下部负筋直锚
        /// </summary>
        /// <returns></returns>
        private clsCakeInfo GetCakeInfo_OrthoMao_Down(clsTagJ p_tagJ, int p_index, string p_place, clsCaleInfo p_CI)
        {
            // Gives a straight anchorage of a bottom bar into a support. Non-frame beams use their
            // own rule. Other kinds use the plain p_CI anchorage when JKind is "非抗震" and the frame
            // rule otherwise. B stays as constructed, and BHC is not given to these formulas.
            string xLKind = Kind;
            if (this[p_index].Is_WM == 1)
            {
                xLKind = this[p_index].Kind;
            }
            clsCakeInfo xCCI = new clsCakeInfo();
            int xhc = 0;
            if (p_place == "Left")
                xhc = this[p_index].B1 + this[p_index].B2;
            else
                xhc = this[p_index].B3 + this[p_index].B4;

            ArrayList xParaList = new ArrayList();
            clsBasePara xPara = new clsBasePara();
            xPara.Name = "d";
            xPara.Value = p_tagJ.Dia.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "hc";
            xPara.Value = xhc.ToString();
            xParaList.Add(xPara);
            xPara = new clsBasePara();
            xPara.Name = "la";
            xPara.Value = p_CI.MaoWffs;
            xParaList.Add(xPara);

            if (xLKind == "非框架梁")
            {
                string xWffs = clsPub.GetRulerValue(xParaList, "非框架梁底部主筋水平锚固长度", m_Standard, m_SavePath);

                xCCI.Wffs = xWffs;
                xCCI.A = clsPub.ToInt(clsPub.CalExpression(xWffs));
            }
            else
            {
                if (JKind == "非抗震")
                {
                    xCCI.Wffs = p_CI.MaoWffs;
                    xCCI.A = p_CI.MaoLen;
                }
                else
                {
                    string xWffs = clsPub.GetRulerValue(xParaList, "梁底部主筋水平锚固长度", m_Standard, m_SavePath);

                    xCCI.Wffs = xWffs;
                    xCCI.A = clsPub.ToInt(clsPub.CalExpression(xWffs));
                }
            }
            return xCCI;
        }

        /// <summary>
        /// 返回相同的总数
        /// </summary>
        /// <param name="p_tagJ"></param>
        /// <param name="p_index"></param>
        /// <param name="p_place"></param>
        /// <returns></returns>
        protected int GetSameNum_GuanTong(clsTagJ p_tagJ, int p_index, string p_place, string p_J_GuanTong)
        {

            // Counts the tag's bars that the through spec already supplies. Index -1 and -2 stand
            // for the left and right cantilever: they count 0 when the through bar has a range and
            // otherwise compare without kind. For span indexes, a ranged through bar counts only
            // inside its range. For "A" and "B" that is Range_S-1..Range_E-1, and "C" reaches one
            // span lower. Example: Range 2..3 admits A and B at 1..2 and C at 0..2.
            int xNum = Project.clsPub.GetSameJCount(p_tagJ, p_J_GuanTong);
            clsTagJ xTagJ = Project.clsPub.GetSameTagJ(p_tagJ, p_J_GuanTong);
            if (p_index == -1 && xTagJ.Range_S > 0)
            {
                xNum = 0;
            }
            else if (p_index == -1)
            {
                xNum = Project.clsPub.GetSameJCount_NoCompareKind(p_tagJ, p_J_GuanTong);
            }
            else if (p_index == -2 && xTagJ.Range_S > 0)
            {
                xNum = 0;
            }
            else if (p_index == -2)
            {
                xNum = Project.clsPub.GetSameJCount_NoCompareKind(p_tagJ, p_J_GuanTong);
            }
            else if (xTagJ.Range_S > 0)
            {
                if (p_place == "A" || p_place == "B")
                {
                    if (p_index < xTagJ.Range_S - 1 || p_index > xTagJ.Range_E - 1)
                        xNum = 0;
                }
                else if (p_place == "C")
                {
                    if (p_index < xTagJ.Range_S - 2 || p_index > xTagJ.Range_E - 1)
                        xNum = 0;
                }
            }
            return xNum;
        }

        /// <summary>
        /// 获得上部钢筋与截面的关系
        /// </summary>
        /// <param name="p_index"></param>
        /// <returns>0--相等，大于0--变小，小于0--变大</returns>
        public int GetJMKind_Top_Left(int p_index)
        {
            // Compares elevations across the left support of this span. A step larger than 1/6 of
            // hc = B1 + B2 returns 1 when this span is higher, -1 when it is lower, and 0
            // otherwise. Example: hc 600 with a step of 150 gives 0.25, which is above 1/6. With
            // hc 0, double division gives infinity for any step or NaN for none, which returns 0.
            if (p_index == 0) return 0;

            int hc = this[p_index].B1 + this[p_index].B2;
            int xChaH = this[p_index].Elavation - this[p_index - 1].Elavation;

            double xValue = Math.Abs(xChaH) / (double)hc;
            double xValue2 = 1.0 / 6;

            if (xValue > xValue2)//梁截面变化
            {
                if (xChaH > 0)
                    return 1;
                else
                    return -1;

            }
            return 0;
        }

        /// <summary>
        /// Same test across the right support, using B3 + B4 and the next span. The last span
        /// returns 0.
        /// </summary>
        public int GetJMKind_Top_Right(int p_index)
        {
            if (p_index == Count - 1) return 0;

            int hc = this[p_index].B3 + this[p_index].B4;
            int xChaH = this[p_index].Elavation - this[p_index + 1].Elavation;
            double xValue = Math.Abs(xChaH) / (double)hc;
            double xValue2 = 1.0 / 6;

            if (xValue > xValue2)//梁截面变化
            {
                if (xChaH > 0)
                    return 1;
                else
                    return -1;

            }
            return 0;
        }

        /// <summary>
        /// The bottom-face test compares H minus Elavation of the two spans. Example: H 600 against
        /// 800 at equal elevation gives -200; with hc 500 the ratio is 0.4, so the result is -1.
        /// </summary>
        public int GetJMKind_Down_Left(int p_index)
        {
            if (p_index == 0) return 0;

            int hc = this[p_index].B1 + this[p_index].B2;
            int xChaH = (this[p_index].H - this[p_index].Elavation) - (this[p_index - 1].H - this[p_index - 1].Elavation);

            double xValue = Math.Abs(xChaH) / (double)hc;
            double xValue2 = 1.0 / 6;

            if (xValue > xValue2)//梁截面变化
            {
                if (xChaH > 0)
                    return 1;
                else
                    return -1;

            }
            return 0;
        }
        /// <summary>
        /// Right-side counterpart of GetJMKind_Down_Left, using B3 + B4 and the next span. The last
        /// span returns 0.
        /// </summary>
        public int GetJMKind_Down_Right(int p_index)
        {
            if (p_index == Count - 1) return 0;

            int hc = this[p_index].B3 + this[p_index].B4;
            int xChaH = (this[p_index].H - this[p_index].Elavation) - (this[p_index + 1].H - this[p_index + 1].Elavation);
            double xValue = Math.Abs(xChaH) / (double)hc;
            double xValue2 = 1.0 / 6;

            if (xValue > xValue2)//梁截面变化
            {
                if (xChaH > 0)
                    return 1;
                else
                    return -1;

            }
            return 0;
        }

        #endregion
    }
}
