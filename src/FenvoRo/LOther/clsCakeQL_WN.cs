/*
 * Turns a beam described in millimetres into quantity expressions in metres, returned as text such
 * as "0.24*0.28*(3-0.5)" for a caller to evaluate. The beam is given by lengths L and A1 to A4,
 * width, height, cover BH, section text JMStr and the two join kinds. The caller fills the public
 * fields and then calls a GetWffs_ method. Each method maps the left and right join kinds to a key
 * with GetJoinKey and adjusts L by the A offsets. It then subtracts crossing lengths, parsed from
 * the Cross_ strings by clsCaleWorkNum and from DK and GL_Size by GetCrossLen_DK, and shapes
 * height or area from the JMStr section parameters read through clsIco. Both constructors read the
 * L_Out part parameter into m_L_Out, and m_work is needed only when a crossing entry names a part
 * instead of giving a width.
 */
using System;
using PE;
using PE.Ico;
using PE.Work;
using PE.CaleWorkNum;
using PE.Parts;
using Project;

namespace FenvoRo.LOther
{
    /// <summary>
    /// 现浇剪力墙暗柱工程量
    /// </summary>
    public class clsCakeQL_WN {    
        /// <summary>
        /// A1 截面上边穿过最外侧筋的长度（单位：毫米）
        /// </summary>
        public int A1 = 0;
        /// <summary>
        /// A2 左边截面穿过最外侧筋的长度（单位：毫米）
        /// </summary>
        public int A2 = 0;
        /// <summary>
        /// A3 右边截面穿过最外侧筋的长度（单位：毫米）
        /// </summary>
        public int A3 = 0;
        /// <summary>
        /// A4 截面下边穿过最外侧筋的长度（单位：毫米）
        /// </summary>
        public int A4 = 0;
        /// <summary>
        /// L 体梁长度（单位：毫米）
        /// </summary>
        public int L = 0;
        /// <summary>
        /// L 体梁轴线长度（单位：毫米）
        /// </summary>
        public int L_Axis = 0;
        /// <summary>
        /// W 体梁宽度（单位：毫米）
        /// </summary>
        public int W = 0;
        /// <summary>
        /// H 体梁高度（单位：毫米）
        /// </summary>
        public int H = 0;

        /// <summary>
        /// Set only by the clsLOther constructor, which reads L_Out from its Parts; the
        /// strip-foundation constructor leaves it null.
        /// </summary>
        public clsLOther m_LOther;

        /// <summary>
        /// 体梁类型
        /// </summary>
        public string JMKind = "";
        /// <summary>
        /// 保护层（单位：毫米）
        /// </summary>
        public int BH = 0;

        /// <summary>
        /// 挑出体梁（1：是）
        /// </summary>
        public int OutQL = 0;


        /// <summary>
        /// 洞口　以“（洞口长/洞口高）/（洞口长/洞口高）”形式描述
        /// </summary>
        public string DK = "";
        /// <summary>
        /// 附加钢筋根数（单位：根）
        /// </summary>
        public string GL_Size = "";

        /// <summary>
        /// 十字交叉　以“HNT#*长度/MB±单边减补#*长度/GZ#*长度”形式描述
        /// </summary>
        public string Cross_HNT = "";
        /// <summary>
        /// 十字交叉　以“HNT#*长度/MB±单边减补#*长度/GZ#*长度”形式描述
        /// </summary>
        public string Cross_MB = "";
        /// <summary>
        /// 十字交叉　以“HNT#*长度/MB±单边减补#*长度/GZ#*长度”形式描述
        /// </summary>
        public string Cross_GZ = "";
        /// <summary>
        /// 连接形式（MB填写）
        /// </summary>
        public string JoinKind_Left = "";
        /// <summary>
        /// 连接形式（MB填写）
        /// </summary>
        public string JoinKind_Right = "";

        /// <summary>
        /// 体梁截面
        /// </summary>
        public string JMStr = "";
        /// <summary>
        /// 左支座体梁截面
        /// </summary>
        public string JMStr_Left = "";
        /// <summary>
        /// 右支座体梁截面
        /// </summary>
        public string JMStr_Right = "";
        /// <summary>
        /// +脚手架
        /// </summary>
        public string T_HNT = "";
        /// <summary>
        /// +木方
        /// </summary>
        public string T_MB = "";

        /// <summary>
        /// Supplies SavePath when GetCrossLen_DK looks up a named crossing through clsCakeMC. The
        /// strip-foundation constructor copies it from the strip part; after the clsLOther
        /// constructor it has to be assigned through Work before any named entry in DK or GL_Size
        /// is parsed.
        /// </summary>
        private PE.Work.clsWork m_work;
        public PE.Work.clsWork Work {
            get { return m_work; }
            set { m_work = value; }
        }

        /// <summary>
        /// Extension in millimetres added to each side of a crossing width in GetCrossLen_DK; an
        /// entry without bracket text gets twice this value.
        /// </summary>
        int m_L_Out = 0;

        /// <summary>
        /// Builds the object for a beam held by clsLOther; every dimension field starts at zero and
        /// is filled by the caller afterwards.
        /// </summary>
        public clsCakeQL_WN(clsLOther p_LOther) { 
            m_LOther = p_LOther;

            m_L_Out = clsPub.ToInt(m_LOther.Parts.GetParaValue("L_Out"));
        }

        /// <summary>
        /// The ring beam on top of a strip foundation: L_Out comes from the strip part, and Work is
        /// taken from it so that named crossings can be looked up.
        /// </summary>
        public clsCakeQL_WN(FenvoRo.Other.clsTJ p_TJ) {
            m_work = p_TJ.Work;
            m_L_Out = clsPub.ToInt(p_TJ.Parts.GetParaValue("L_Out"));
        }

        /// <summary>
        /// Shallow copy: value fields and string references are copied, while m_LOther and m_work
        /// still refer to the same objects as the source.
        /// </summary>
        public clsCakeQL_WN Clone() {
            return (clsCakeQL_WN)this.MemberwiseClone();
        }

        /// <summary>
        /// Maps a join-kind text to one of the keys "L", "T", "Join" or "Doc" used by every length
        /// calculation. Any text not listed, including an empty string, falls back to "T", so the
        /// callers' if-else chains always match one branch.
        /// </summary>
        private string GetJoinKey(string p_JoinKind) {
            string strJoinKey = "T";
            if (p_JoinKind == "L型连接") strJoinKey = "L";
            else if ((p_JoinKind == "T型连接") || (p_JoinKind == "T型连接(端部构造柱)")
                || (p_JoinKind == "T型连接(含转角加筋)") || (p_JoinKind == "外边减保护层")
                || (p_JoinKind == "L型连接(端部构造柱)") || (p_JoinKind == "独立构造柱")
                || (p_JoinKind == "对接(端部构造柱)")) {
                strJoinKey = "T";
            } else if ((p_JoinKind == "对接") || (p_JoinKind == "直锚固")) {
                strJoinKey = "Join";
            } else if ((p_JoinKind == "独立端")) {
                strJoinKey = "Doc";
            }

            return strJoinKey;
        }

        /// <summary>
        /// Elevation quantity: width times clear height (H minus BH) times the GetL_V length, with
        /// crossings subtracted from the length. Example: GetW 240, H 300, BH 20, GetL_V 3000 and
        /// 0.5 m of crossings give "0.24*0.28*(3-0.5)" before the T_HNT step.
        /// </summary>
        public string GetWffs_V(string p_caleKind) {
            string strWffs = "";
            double dRetWN = 0;
            double dW = GetW() / 1000.00;
            double dH = (H - BH) / 1000.00;
            string strL = "";
            int iL_V = GetL_V();
            dRetWN = iL_V / 1000.00;
            strL = dRetWN.ToString();

            // Crossings from Cross_HNT and Cross_GZ, plus openings from DK and from the widths
            // extracted from GL_Size, all in metres.
            double dCross_Wall = clsCaleWorkNum.GetCrossLen(Cross_HNT) + clsCaleWorkNum.GetCrossLen(Cross_GZ);
            double dCross_DK = GetCrossLen_DK(DK);
            string strGL_Size = GetDefineGL();
            if (strGL_Size != "") {
                dCross_DK += GetCrossLen_DK(strGL_Size);
            }
            if (dCross_DK > 0) {
                dCross_Wall += dCross_DK;
            }

            // When deductions use up the whole length, the empty string is returned and the
            // section and T_HNT steps below are skipped.
            if (dRetWN - dCross_Wall <= 0) return "";

            // The parentheses keep the subtraction grouped when the length is multiplied by width
            // and height.
            if (dCross_Wall > 0) {
                strL = "(" + strL + "-" + dCross_Wall + ")";
            }
            strWffs = dW + "*" + dH + "*" + strL;

            // Sections D and E replace the plain rectangle with two parts: W by H1, plus B1 by the
            // remaining height (H minus BH minus H1, never below zero). H1 and B1 come from JMStr
            // in millimetres.
            clsIco objIco = new clsIco(JMStr);
            if ((objIco.Name == "QL截面样式D") || (objIco.Name == "QL截面样式E")) {
                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dB1 = clsPub.ToInt(objIco.GetParaValue("B1")) / 1000.00;
                double dH_V = dH - dH1;
                if (dH_V < 0) dH_V = 0;
                strWffs = "(" + dW + "*" + dH1 + "+" + dB1 + "*" + dH_V + ")*" + strL;
            }

            // The finished expression goes through clsCaleWorkNum.GetWffs_WithT with T_HNT as the
            // last step, after any section D or E rewrite.
            strWffs = clsCaleWorkNum.GetWffs_WithT(strWffs, T_HNT);
            return strWffs;
        }

        /// <summary>
        /// 获取附加钢筋描述
        /// </summary>
        public string GetDefineGL() {
            // Collects the text inside the first pair of parentheses of each "/"-separated piece
            // of GL_Size, splits it on commas and joins everything with "/". For example
            // "2(1000*2,900)/3(800)" becomes "1000*2/900/800", the format GetCrossLen_DK parses.
            // Pieces with no "(" add nothing, and an empty GL_Size gives "".
            string v_defineGL = "";
            if (GL_Size != "") {
                string[] arArray = GL_Size.Split('/');
                for (int i = 0; i < arArray.Length; i++) {
                    string strV = arArray[i];
                    string[] arArray1;
                    arArray1 = strV.Split('(');
                    if (arArray1.Length > 1) {
                        string[] arArray2 = arArray1[1].Split(')')[0].Split(',');
                        for (int j = 0; j < arArray2.Length; j++) {
                            if (v_defineGL == "")
                            {
                                v_defineGL = arArray2[j];
                            }
                            else {
                                v_defineGL = v_defineGL + "/" + arArray2[j];
                            }
                        }
                    }
                }
            }

            return v_defineGL;
        }

        /// <summary>
        /// 墙宽度
        /// </summary>
        public int GetW() {
            // A nonzero W wins; only a W of 0 falls back to parameter B1 of the JMStr section.
            int iRetWN = W;
            if (iRetWN == 0) {
                clsIco objIco = new clsIco(JMStr);
                iRetWN = clsPub.ToInt(objIco.GetParaValue("B1"));
            }

            return iRetWN;
        }

        /// <summary>
        /// 体梁长度-立面
        /// </summary>
        public int GetL_V() {
            int iRetWN = 0;
            // The left join sets the base from L: "L" and "Join" keep L, "T" subtracts A2, and
            // "Doc" adds A1.
            string v_JoinKey = GetJoinKey(JoinKind_Left);
            if (v_JoinKey == "L") iRetWN = L;
            else if (v_JoinKey == "T") {
                iRetWN = L - A2;
            } else if (v_JoinKey == "Join") iRetWN = L;
            else if (v_JoinKey == "Doc") {
                iRetWN = L + A1;
            }

            // The right join then subtracts A3 for "T", adds A4 for "Doc" and leaves the value for
            // "L" and "Join". Example: L 3000, left "T" with A2 120 and right "Doc" with A4 100
            // give 3000 - 120 + 100 = 2980.
            v_JoinKey = GetJoinKey(JoinKind_Right);
            if (v_JoinKey == "L") iRetWN = iRetWN;
            else if (v_JoinKey == "T") {
                iRetWN -= A3;
            } else if (v_JoinKey == "Join") iRetWN = iRetWN;
            else if (v_JoinKey == "Doc") {
                iRetWN += A4;
            }

            return iRetWN;
        }

        /// <summary>
        /// 体梁长度-立面（按墙中）
        /// </summary>
        public int GetL_V_WithoutGZ() {
            int iRetWN = GetL_V();

            // Only Cross_HNT and Cross_GZ are removed here, not DK or GL_Size openings. The metre
            // value is scaled back to millimetres and truncated by the int cast, so 0.4995 m
            // removes 499 mm.
            double dCross_Wall = clsCaleWorkNum.GetCrossLen(Cross_HNT) + clsCaleWorkNum.GetCrossLen(Cross_GZ);
            iRetWN -= (int)(dCross_Wall * 1000);

            return iRetWN;
        }

        /// <summary>
        /// 体梁长度-平面
        /// </summary>
        public string GetWffs_M(string p_caleKind) {
            string strWffs = "";
            // Plan quantity over two faces: an inner length dRetWN with height dH and an outer
            // length dRetWNOut with height dHOut, all in metres. Both heights start at H minus BH;
            // OutQL of 1 lets the inner face use the full H.
            double dH = (H - BH) / 1000.00;
            double dHOut = (H - BH) / 1000.00;
            if (OutQL == 1) dH = H / 1000.00;
            double dRetWN = 0;
            double dRetWNOut = 0;
            // Left join: "L" makes the inner face L plus A1 and the outer face L minus A2. The
            // other keys give both faces the same start as GetL_V does.
            string v_JoinKey = GetJoinKey(JoinKind_Left);
            if (v_JoinKey == "L") {
                dRetWN = (L + A1) / 1000.00;
                dRetWNOut = (L - A2) / 1000.00;
            } else if (v_JoinKey == "T") {
                dRetWN = (L - A2) / 1000.00;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Join") {
                dRetWN = L / 1000.00;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Doc") {
                dRetWN = (L + A1) / 1000.00;
                dRetWNOut = dRetWN;
            }

            // Right join: "L" adds A4 to the inner face and subtracts A3 from the outer one; "T"
            // subtracts A3 from both, "Doc" adds A4 to both, and "Join" changes neither.
            v_JoinKey = GetJoinKey(JoinKind_Right);
            if (v_JoinKey == "L") {
                dRetWN += A4 / 1000.00;
                dRetWNOut -= A3 / 1000.00;
            } else if (v_JoinKey == "T") {
                dRetWN -= A3 / 1000.00;
                dRetWNOut -= A3 / 1000.00;
            } else if (v_JoinKey == "Join") {
                dRetWN = dRetWN;
                dRetWNOut = dRetWNOut;
            } else if (v_JoinKey == "Doc") {
                dRetWN += A4 / 1000.00;
                dRetWNOut += A4 / 1000.00;
            }

            // Openings from DK and GL_Size and the Cross_GZ crossings count against both faces.
            // For Cross_MB, GetCrossLen_Negative is added to the inner deduction and
            // GetCrossLen_Plus to the outer one.
            double dCross_GL = GetCrossLen_DK(DK);
            string strGL_Size = GetDefineGL();
            if (strGL_Size != "") {
                dCross_GL += GetCrossLen_DK(strGL_Size);
            }
            double dCross_Wall_GZ = clsCaleWorkNum.GetCrossLen(Cross_GZ);

            double dLen_Plus = dCross_GL + dCross_Wall_GZ + clsCaleWorkNum.GetCrossLen_Negative(Cross_MB);
            double dLen_Minus = dCross_GL + dCross_Wall_GZ + clsCaleWorkNum.GetCrossLen_Plus(Cross_MB);

            // Only the outer length is checked: a non-positive outer face returns "" before the
            // section and T_MB steps, whatever the inner face is.
            if (dRetWNOut <= 0) return "";

            // Sections B, B-1, B-2, C and C-1 lower the inner height by H1, F by H3 and F-1 by
            // twice H3, the same millimetre amounts GetByH_TY returns. Other sections keep the
            // height.
            clsIco objIco = new clsIco(JMStr);
            if ((objIco.Name == "QL截面样式B") || (objIco.Name == "QL截面样式B-1") || (objIco.Name == "QL截面样式B-2")
                || (objIco.Name == "QL截面样式C") || (objIco.Name == "QL截面样式C-1")) {
                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                dH = dH - dH1;
            } else if (objIco.Name == "QL截面样式F") {
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00;
                dH = dH - dH3;
            } else if (objIco.Name == "QL截面样式F-1") {
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00 * 2;
                dH = dH - dH3;
            }

            // Equal heights let both faces share one factor. With H 300, BH 0, L 3000, a section
            // outside the listed ones, left "L" with A1 and A2 of 120, right "Join" and all
            // deductions 0, the result is "0.3*(3.12+2.88)". The comparison is exact double
            // equality, so any height change from OutQL or the section sends the calculation to
            // the split form.
            if (dH == dHOut) {
                double dLen_Sum = dLen_Plus + dLen_Minus;
                if (dLen_Sum > 0) {
                    strWffs = dH + "*(" + dRetWN + "+" + dRetWNOut + "-" + dLen_Sum + ")";
                } else {
                    strWffs = dH + "*(" + dRetWN + "+" + dRetWNOut + ")";
                }
            } else {
                // Separate terms: each face subtracts only its own deduction, and a zero deduction
                // is left out of the text rather than written as "-0".
                if ((dLen_Plus > 0) && (dLen_Minus > 0)) {
                    strWffs = dH + "*(" + dRetWN + "-" + dLen_Plus + ")+" + dHOut + "*(" + dRetWNOut + "-" + dLen_Minus + ")";
                } else if (dLen_Plus > 0) {
                    strWffs = dH + "*(" + dRetWN + "-" + dLen_Plus + ")+" + dHOut + "*" + dRetWNOut;
                } else if (dLen_Minus > 0) {
                    strWffs = dH + "*" + dRetWN + "+" + dHOut + "*(" + dRetWNOut + "-" + dLen_Minus + ")";
                } else {
                    strWffs = dH + "*" + dRetWN + "+" + dHOut + "*" + dRetWNOut;
                }
            }

            // T_MB is applied through clsCaleWorkNum.GetWffs_WithT as the last step.
            strWffs = clsCaleWorkNum.GetWffs_WithT(strWffs, T_MB);
            return strWffs;
        }

        /// <summary>
        /// 不挑出梁时得到梁截面梁宽+梁和另一方向梁之间差值
        /// </summary>
        public int GetByH_TY() {
            // Returns, in millimetres, the height GetWffs_M removes from the inner face for this
            // section, and 0 for any section name not listed.
            int v_BH = 0;
            clsIco objIco = new clsIco(JMStr);
            if ((objIco.Name == "QL截面样式B") || (objIco.Name == "QL截面样式B-1") || (objIco.Name == "QL截面样式B-2")
                || (objIco.Name == "QL截面样式C") || (objIco.Name == "QL截面样式C-1")) {
                v_BH = clsPub.ToInt(objIco.GetParaValue("H1"));
            } else if (objIco.Name == "QL截面样式F") {
                v_BH = clsPub.ToInt(objIco.GetParaValue("H3"));
            } else if (objIco.Name == "QL截面样式F-1") {
                v_BH = clsPub.ToInt(objIco.GetParaValue("H3")) * 2;
            }
            return v_BH;
        }

        /// <summary>
        /// 不挑出梁时体梁长度-立面
        /// </summary>
        public string GetWffs_V_TL(string p_caleKind) {
            string strWffs = "";
            // Area times length: the length starts from GetL_V in metres. For the B and C family,
            // F and F-1, each side whose join key is "L" gains its A offset (A1 left, A4 right)
            // plus half the crossing beam width from GetB_TY of JMStr_Left or JMStr_Right.
            // Example: GetL_V 3000, left "L" with A1 120 and a left section width of 240 give 3 +
            // 0.12 + 0.12 = 3.24 m.
            double dRetWN = 0;
            string strL = "";
            int iL_V = GetL_V();
            dRetWN = iL_V / 1000.00;

            double dArea = 0;
            // Area in square metres from the JMStr parameters: H1 times B2 for the B and C family,
            // and (B1+B2)*H3 + H2*B2 + (B2+B3)*H1 for F. F-1 adds B4*H1 to the F area. Other
            // section names leave the area 0 and the length unextended. Example: H1 100 and B2 200
            // give 0.02.
            clsIco objIco = new clsIco(JMStr);
            string v_JoinKey_Left = GetJoinKey(JoinKind_Left);
            string v_JoinKey_Right = GetJoinKey(JoinKind_Right);
            if ((objIco.Name == "QL截面样式B") || (objIco.Name == "QL截面样式B-1") || (objIco.Name == "QL截面样式B-2")
                || (objIco.Name == "QL截面样式C") || (objIco.Name == "QL截面样式C-1")) {
                if (v_JoinKey_Left == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Left);
                    dRetWN = dRetWN + A1 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }
                if (v_JoinKey_Right == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Right);
                    dRetWN = dRetWN + A4 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }

                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                dArea = dH1 * dB2;
            } else if (objIco.Name == "QL截面样式F") {
                if (v_JoinKey_Left == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Left);
                    dRetWN = dRetWN + A1 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }
                if (v_JoinKey_Right == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Right);
                    dRetWN = dRetWN + A4 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }

                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dH2 = clsPub.ToInt(objIco.GetParaValue("H2")) / 1000.00;
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00;
                double dB1 = clsPub.ToInt(objIco.GetParaValue("B1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                double dB3 = clsPub.ToInt(objIco.GetParaValue("B3")) / 1000.00;
                dArea = (dB1 + dB2) * dH3 + dH2 * dB2 + (dB2 + dB3) * dH1;
            } else if (objIco.Name == "QL截面样式F-1") {
                if (v_JoinKey_Left == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Left);
                    dRetWN = dRetWN + A1 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }
                if (v_JoinKey_Right == "L") {
                    int v_BH_LY = GetB_TY(JMStr_Right);
                    dRetWN = dRetWN + A4 / 1000.00 + v_BH_LY / 1000.00 / 2;
                }

                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dH2 = clsPub.ToInt(objIco.GetParaValue("H2")) / 1000.00;
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00;
                double dB1 = clsPub.ToInt(objIco.GetParaValue("B1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                double dB3 = clsPub.ToInt(objIco.GetParaValue("B3")) / 1000.00;
                double dB4 = clsPub.ToInt(objIco.GetParaValue("B4")) / 1000.00;
                dArea = (dB1 + dB2) * dH3 + dH2 * dB2 + (dB2 + dB3) * dH1 + dB4 * dH1;
            }

            strL = dRetWN.ToString();

            // Only the area is rounded, to three decimals. Unlike GetWffs_V, a zero or negative
            // length still produces an expression here.
            dArea = System.Math.Round(dArea, 3);
            strWffs = dArea + "*" + strL;
            return strWffs;

            
        }

        /// <summary>
        /// 不挑出梁时体梁长度-平面
        /// </summary>
        public string GetWffs_M_TL(string p_caleKind) {
            string strWffs = "";
            double dRetWN = 0;
            double dRetWNOut = 0;
            // A left "L" join uses the crossing beam width B from GetB_TY: inner length L+A1+B/2,
            // outer L+A1+B. The halving is integer division in millimetres, so a width of 245 adds
            // 122. Other keys start both lengths as GetL_V does.
            string v_JoinKey = GetJoinKey(JoinKind_Left);
            if (v_JoinKey == "L") {
                int v_BH_LY = GetB_TY(JMStr_Left);
                dRetWN = (L + A1 + v_BH_LY / 2) / 1000.00;
                dRetWNOut = (L + A1 + v_BH_LY) / 1000.00;
            } else if (v_JoinKey == "T") {
                dRetWN = (L - A2) / 1000.00;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Join") {
                dRetWN = L / 1000.00;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Doc") {
                dRetWN = (L + A1) / 1000.00;
                dRetWNOut = dRetWN;
            }

            // On the right, only "L" keeps the two lengths apart, adding A4+B/2 inside and A4+B
            // outside. "T", "Join" and "Doc" adjust the inner length and copy it to the outer one,
            // so a left-side difference survives only when the right join is also "L".
            v_JoinKey = GetJoinKey(JoinKind_Right);
            if (v_JoinKey == "L") {
                int v_BH_LY = GetB_TY(JMStr_Right);
                dRetWN += (A4 + v_BH_LY / 2) / 1000.00;
                dRetWNOut += (A4 + v_BH_LY) / 1000.00;
            } else if (v_JoinKey == "T") {
                dRetWN -= A3 / 1000.00;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Join") {
                dRetWN = dRetWN;
                dRetWNOut = dRetWN;
            } else if (v_JoinKey == "Doc") {
                dRetWN += A4 / 1000.00;
                dRetWNOut = dRetWN;
            }

            // Widths that multiply each length, in metres: B2 and H1 for the B and C family, and
            // B1+B2 and B3+2*H1+2*H2+H3 for F and F-1. Any other section leaves both at 0.
            double dBH_Left = 0;
            double dBH_Right = 0;
            clsIco objIco = new clsIco(JMStr);
            if ((objIco.Name == "QL截面样式B") || (objIco.Name == "QL截面样式B-1") || (objIco.Name == "QL截面样式B-2")
                || (objIco.Name == "QL截面样式C") || (objIco.Name == "QL截面样式C-1")) {
                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                dBH_Left = dB2;
                dBH_Right = dH1;
                
            } else if (objIco.Name == "QL截面样式F") {
                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dH2 = clsPub.ToInt(objIco.GetParaValue("H2")) / 1000.00;
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00;
                double dB1 = clsPub.ToInt(objIco.GetParaValue("B1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                double dB3 = clsPub.ToInt(objIco.GetParaValue("B3")) / 1000.00;
                dBH_Left = dB1 + dB2;
                dBH_Right = dB3 + dH1 + dH2 + dH3 + dH1 + dH2;
            } else if (objIco.Name == "QL截面样式F-1") {
                double dH1 = clsPub.ToInt(objIco.GetParaValue("H1")) / 1000.00;
                double dH2 = clsPub.ToInt(objIco.GetParaValue("H2")) / 1000.00;
                double dH3 = clsPub.ToInt(objIco.GetParaValue("H3")) / 1000.00;
                double dB1 = clsPub.ToInt(objIco.GetParaValue("B1")) / 1000.00;
                double dB2 = clsPub.ToInt(objIco.GetParaValue("B2")) / 1000.00;
                double dB3 = clsPub.ToInt(objIco.GetParaValue("B3")) / 1000.00;
                double dB4 = clsPub.ToInt(objIco.GetParaValue("B4")) / 1000.00;
                dBH_Left = dB1 + dB2;
                dBH_Right = dB3 + dH1 + dH2 + dH3 + dH1 + dH2;
            }

            // Equal lengths merge into one product: B2 200, H1 200, both joins "Join" and L 3000
            // give "0.4*3". Otherwise the result is "left*inner+right*outer"; no crossing
            // deductions or T_ text apply here.
            if (dRetWN == dRetWNOut) {
                double dLen_Sum = dBH_Left + dBH_Right;
                strWffs = dLen_Sum + "*" + dRetWN;
            } else {
                strWffs = dBH_Left + "*" + dRetWN + "+" + dBH_Right + "*" + dRetWNOut;
            }

            return strWffs;
        }

        /// <summary>
        /// 获取+梸长度
        /// </summary>
        public double GetCrossLen_HNT() {
            // An empty Cross_HNT returns 0 directly without calling clsCaleWorkNum.
            if (Cross_HNT == "") return 0;

            return clsCaleWorkNum.GetCrossLen(Cross_HNT);
        }

        /// <summary>
        /// 获取梁轴线长度（米）
        /// </summary>
        public double GetL_Axis() {
            // Converts L_Axis from millimetres to metres.
            double dL_Axis = L_Axis / 1000.00;
            return dL_Axis;
        }

        public double GetWorkNumParaValue(string p_paraCode) {
            // "L_QL" returns the GetL_V length in metres, "St_QL" returns that length times W, and
            // any other code gives 0. St_QL uses the raw W field, not GetW, so a W of 0 yields 0
            // even when the section has B1. Example: GetL_V 2980 and W 240 give 2.98*0.24 =
            // 0.7152, rounded to 0.715.
            double dW = W / 1000.00;
            double dRet = 0;
            int iL_V = GetL_V();
            if (p_paraCode == "L_QL") {
                dRet = iL_V / 1000.00;
            } else if (p_paraCode == "St_QL") {
                dRet = (iL_V / 1000.00) * dW;
            }

            return System.Math.Round(dRet, 3);
        }

        private double GetCrossLen_DK(string p_Cross) {
            // Sums crossing or opening widths in millimetres and returns metres; an empty string
            // gives 0. Each "/" item is "spec" or "spec*count"; with any other number of "*" the
            // whole item is the spec and the count stays 1.
            if (p_Cross == "") return 0;

            string[] arArray;
            arArray = p_Cross.Split('/');

            int iCross_DK = 0;
            for (int i = 0; i < arArray.Length; i++) {
                string v_HNTStr = arArray[i];
                int v_ByNum = 1;
                string[] arArray1;
                arArray1 = arArray[i].Split('*');
                if (arArray1.Length == 2) {
                    v_HNTStr = arArray1[0];
                    v_ByNum = clsPub.ToInt(arArray1[1]);
                }
                // A spec that clsPub.ToInt turns into 0 is taken as a part name. Any text from a
                // "[" that is not its first character is cut off, and the width comes from the
                // clsCakeMC built with m_work.SavePath.
                int iWidth = clsPub.ToInt(v_HNTStr);
                if (iWidth == 0) {
                    if (v_HNTStr.IndexOf("[") > 0 && v_HNTStr.IndexOf("]") > 0) {
                        v_HNTStr = v_HNTStr.Split('[')[0];
                    }
                    clsCakeMC objCake = new clsCakeMC(m_work.SavePath, v_HNTStr);
                    iWidth = objCake.W;
                }

                // Each item is widened by twice m_L_Out when no bracket text is found, so "1000*2"
                // with m_L_Out 250 adds (1000+500)*2 = 3000, returned as 3. Bracket text "100-200"
                // replaces that default with 100+200.
                int v_CrossLen = m_L_Out * 2;
                string v_CrossLenStr = clsPub.GetMidstString("[", "]", arArray1[0]);
                if (v_CrossLenStr != "") {
                    int v_CrossLen_First = clsPub.ToInt(v_CrossLenStr.Split('-')[0]);
                    // With "[a]" only, the second side falls back to m_L_Out. The first side is
                    // the text before the first "-".
                    int v_CrossLen_Last = m_L_Out;
                    string[] arCross = v_CrossLenStr.Split('-');
                    if (arCross.Length > 1) {
                        v_CrossLen_Last = clsPub.ToInt(arCross[1]);
                    }
                    v_CrossLen = v_CrossLen_First + v_CrossLen_Last;
                }

                iWidth = iWidth + v_CrossLen;

                // The running sum stays an int in millimetres, and the division by 1000.00 happens
                // once at the end.
                iCross_DK = iCross_DK + iWidth * v_ByNum;
            }

            return iCross_DK / 1000.00;
        }

        /// <summary>
        /// 获取相交体梁截面宽度
        /// </summary>
        private int GetB_TY(string p_JMStr) {
            // Width in millimetres of the beam meeting this one at an "L" join: B2 for the B and C
            // family, and B1+B2 for F and F-1. An empty string or any other section gives 0.
            int v_BH_LY = 0;
            if (p_JMStr != "") {
                clsIco objIco = new clsIco(p_JMStr);
                if ((objIco.Name == "QL截面样式B") || (objIco.Name == "QL截面样式B-1") || (objIco.Name == "QL截面样式B-2")
                        || (objIco.Name == "QL截面样式C") || (objIco.Name == "QL截面样式C-1")) {
                    v_BH_LY = clsPub.ToInt(objIco.GetParaValue("B2"));
                } else if (objIco.Name == "QL截面样式F") {
                    v_BH_LY = clsPub.ToInt(objIco.GetParaValue("B1")) + clsPub.ToInt(objIco.GetParaValue("B2"));
                } else if (objIco.Name == "QL截面样式F-1") {
                    v_BH_LY = clsPub.ToInt(objIco.GetParaValue("B1")) + clsPub.ToInt(objIco.GetParaValue("B2"));
                }
            }

            return v_BH_LY;
        }
    }
}
