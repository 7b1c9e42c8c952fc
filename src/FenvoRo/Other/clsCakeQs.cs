/*
 * Builds an ordered list of clsCakeQ pieces from a clsIco's string parameters, the left and right
 * clsCorbeling widths and the clsCakeQL_WN joint data. The constructor adds the main piece first,
 * then a second main piece when p_TJ reports two QL and NoCalcNextQ is 0, with MainQCount counting
 * both. Each piece added after them is a lower step: one per '/'-separated entry of W, or a single
 * one when W is not positive. When p_CaleKind_TJ is "轴线长度", the lower pieces clear Cross_GZ and
 * carry a deducted volume in Del_V, computed from GetDelV_GZ and the L-joint formula.
 */
using System;
using System.Collections;
using PE;
using PE.Ico;
using PE.CaleWorkNum;
using FenvoRo.LOther;
using Ruler;

namespace FenvoRo.Other
{
    public class clsCakeQs
    {
        /// <summary>
        /// Backing store holding only clsCakeQ items; the indexer casts each item back to that
        /// type.
        /// </summary>
        private ArrayList m_lst = new ArrayList();
        /// <summary>
        /// Number of main pieces at the head of the list, 0 to 2 after the full constructor;
        /// GetHc_DownQ starts summing at this index.
        /// </summary>
        public int MainQCount = 0;


        public clsCakeQs()
        {
        }

        /// <summary>
        /// Order matters: the main piece must be added before the second main piece and both before
        /// any lower step, because MainQCount marks that boundary.
        /// </summary>
        public clsCakeQs(clsIco p_Ico, clsCorbeling p_Left_Corbe, clsCorbeling p_Right_Corbe, clsCakeQL_WN p_CakeQL, clsCakeQL_WN p_CakeQL_Next, clsTJ p_TJ,string p_CaleKind_TJ)
        {
            clsCakeQ m_Q = new clsCakeQ();
            clsCakeQ m_Q3 = new clsCakeQ();
            clsCakeQ m_Q2;
            // Main piece width comes from B_QL, and B1..B4 take the outer and inner Q widths of
            // the left corbel, then the inner and outer ones of the right corbel.
            m_Q.W = Project.clsPub.ToInt(p_Ico.GetParaValue("B_QL"));
            m_Q.B1 = p_Left_Corbe.B_Out_Q;
            m_Q.B2 = p_Left_Corbe.B_In_Q;
            m_Q.B3 = p_Right_Corbe.B_In_Q;
            m_Q.B4 = p_Right_Corbe.B_Out_Q;
            m_Q.GetLeftKind = p_CakeQL.JoinKind_Left;
            m_Q.GetRightKind = p_CakeQL.JoinKind_Right;

            // H_Z is H_Blow read as a whole. H_ZZ starts equal to it and is replaced by the part
            // after the '/' when one is present; only the second main piece uses H_ZZ.
            string S = p_Ico.GetParaValue("H_Blow");
            int H_Z = Project.clsPub.ToInt(S);
            int H_ZZ = H_Z;
            if (Project.clsPub.IsSplitByChar(S, '/')) H_ZZ = Project.clsPub.ToInt(Project.clsPub.GetSplitString(S, '/', 1));

            string H_Q_S = p_Ico.GetParaValue("H_Q");
            // H_Q is the H_Q value less the '/'-separated H_T values combined by GetSumValue. The
            // main piece's Hc is then H_Q minus H_Z.
            int H_Q = Project.clsPub.ToInt(H_Q_S) - Project.clsPub.GetSumValue(p_Ico.GetParaValue("H_T"), '/');
            // The '>' test ignores a '/' in the first position. With a '/' present, the part after
            // it becomes H_UpQL, which the second piece also copies.
            if (H_Q_S.IndexOf('/') > 0)
            {
                string[] HQ_S = H_Q_S.Split('/');
                m_Q.H_UpQL = Project.clsPub.ToInt(HQ_S[1]);
            }
            m_Q.Hc = H_Q - H_Z;
            m_Q.H_QL = p_CakeQL.H;
            m_Q.L_Mao =Project.clsPub.ToInt( p_TJ.Parts.GetParaValue("L_Mao"));
            m_Q.Cross_GZ = p_CakeQL.Cross_GZ;
            m_Q.H_JSJ = this.GetH_JSJ(p_Ico);
            m_Q.T_Len_FS = p_CakeQL.T_MB;
            this.Add(m_Q);
            MainQCount++;

            // The second main piece is built only when p_TJ reports two QL for this icon and
            // NoCalcNextQ is 0.
            if (p_TJ.HaveTwoQL(p_Ico) && Project.clsPub.ToInt( p_Ico.GetParaValue("NoCalcNextQ")) == 0)
            {
                // m_Q.W is switched to B1_QL after the main piece is added and before cloning, so
                // m_Q3 and every later step clone start from that width.
                m_Q.W = Project.clsPub.ToInt(p_Ico.GetParaValue("B1_QL"));
                m_Q3 = m_Q.Clone();
                // T_Len_FS is cleared so only the first main piece carries the template length.
                m_Q3.T_Len_FS = "";
                m_Q3.Hc = H_Q - H_ZZ;
                m_Q3.H_UpQL = m_Q.H_UpQL;
                m_Q3.B1 = p_Left_Corbe.B_Out_Q;
                m_Q3.B2 = p_Left_Corbe.B_In_Q;
                // The corbel's Next widths replace the normal ones only when their sum is nonzero;
                // otherwise the second piece keeps the same B1..B4 as the main piece.
                if (p_Left_Corbe.B_Out_Q_Next + p_Left_Corbe.B_In_Q_Next != 0)
                {
                    m_Q3.B1 = p_Left_Corbe.B_Out_Q_Next;
                    m_Q3.B2 = p_Left_Corbe.B_In_Q_Next;
                }
                m_Q3.B3 = p_Right_Corbe.B_In_Q;
                m_Q3.B4 = p_Right_Corbe.B_Out_Q;
                if (p_Right_Corbe.B_Out_Q_Next + p_Right_Corbe.B_In_Q_Next != 0)
                {
                    m_Q3.B3 = p_Right_Corbe.B_In_Q_Next;
                    m_Q3.B4 = p_Right_Corbe.B_Out_Q_Next;
                }
                m_Q3.GetLeftKind = p_CakeQL_Next.JoinKind_Left;
                m_Q3.GetRightKind = p_CakeQL_Next.JoinKind_Right;
                m_Q3.Cross_GZ = p_CakeQL_Next.Cross_GZ;
                m_Q3.W = Project.clsPub.ToInt( p_Ico.GetParaValue("B2_QL"));
                m_Q3.H_QL = p_CakeQL_Next.H;
                this.Add(m_Q3);
                MainQCount++;
            }
            // Lower steps are built from W only when ToInt of W is positive. Otherwise the else
            // branch builds one lower piece from the foundation width.
            string W_S = p_Ico.GetParaValue("W");
            if (Project.clsPub.ToInt(W_S) > 0)
            {
                string[] V_S = W_S.Split('/');
                for (int i = 0; i < V_S.Length; i++)
                {
                    int m = 0;
                    // m is the sum of this step's W entry and all entries after it, so the widths
                    // grow downward. Example: W "60/60" with main width 240 gives m 120 then 60,
                    // so the step widths are 480 and 360.
                    for (int j = i; j < V_S.Length; j++)
                    {
                        m += Project.clsPub.ToInt(V_S[j]);
                    }
                    double Vy = 0;
                    m_Q2 = m_Q.Clone();
                    m_Q2.B1 = p_Left_Corbe.GetB_Out_DownQ(i);
                    m_Q2.B2 = p_Left_Corbe.GetB_In_DownQ(i);
                    m_Q2.B3 = p_Right_Corbe.GetB_In_DownQ(i);
                    m_Q2.B4 = p_Right_Corbe.GetB_Out_DownQ(i);
                    // Step i takes its height from the i-th H_T part and gets 0 when H_T has fewer
                    // parts than W.
                    string[] H_Q_T_S = p_Ico.GetParaValue("H_T").Split('/');
                    if (i < H_Q_T_S.Length)
                    {
                        m_Q2.Hc = Project.clsPub.ToInt(H_Q_T_S[i]);
                    }
                    else
                    {
                        m_Q2.Hc = 0;
                    }
                    m_Q2.H_QL = 0;

                    // For an end-column L joint in "轴线长度" mode, the step's joint kind becomes
                    // plain "L型连接" and half a block volume is added to Vy. Example: corbel widths
                    // summing to 240, W 240, Hc 400 gives 0.3 × 0.3 × 0.4 / 2 = 0.018.
                    if(p_CakeQL.JoinKind_Left=="L型连接(端部构造柱)" || p_CakeQL.JoinKind_Left=="L1型连接(端部构造柱)")
                    {
                        if (p_CaleKind_TJ == "轴线长度")
                        {
                            m_Q2.GetLeftKind = "L型连接";
                            double ss = ((p_Left_Corbe.B_Out_Q + p_Left_Corbe.B_In_Q + 60) / 1000.0) * ((m_Q.W + 60) / 1000.0);
                            double zd = m_Q2.Hc / 1000.0;
                            Vy += System.Math.Round(ss * zd / 2, 3);
                        }
                    }
                    if (p_CakeQL.JoinKind_Right == "L型连接(端部构造柱)" || p_CakeQL.JoinKind_Right=="L1型连接(端部构造柱)")
                    {
                        if (p_CaleKind_TJ == "轴线长度")
                        {
                            m_Q2.GetRightKind = "L型连接";
                            double ss = ((p_Right_Corbe.B_Out_Q + p_Right_Corbe.B_In_Q + 60) / 1000.0) * ((m_Q.W + 60) / 1000.0);
                            double zd = m_Q2.Hc / 1000.0;
                            Vy += System.Math.Round(ss * zd / 2, 3);
                        }
                    }
                    int B_Mod = Project.clsPub.ToInt(p_Ico.GetParaValue("B_Mod"));
                    // With two QL, a zero B_Mod yields two separate steps, m_Q2 and m_Q4, one
                    // under each main piece. A nonzero B_Mod yields one combined step spanning
                    // both main pieces and the B_Mod gap between them.
                    if (p_TJ.HaveTwoQL(p_Ico))
                    {
                        if (B_Mod == 0)
                        {
                            m_Q2.W = m_Q.W + m * 2;
                            if (p_CaleKind_TJ != "轴线长度")
                            {
                                m_Q2.GetLeftKind = p_CakeQL.JoinKind_Left;
                                m_Q2.GetRightKind = p_CakeQL.JoinKind_Right;
                            }
                            m_Q2.Cross_KZ = m_Q.Cross_KZ;
                            m_Q2.Cross_GZ = m_Q.Cross_GZ;
                            if (p_CaleKind_TJ == "轴线长度")
                            {
                                m_Q2.Cross_GZ = "";
                                double ss = Vy + this.GetDelV_GZ(m_Q.Cross_GZ, m_Q.W, m_Q2.Hc);
                                if (ss > 0)
                                {
                                    m_Q2.Del_V = ss.ToString() + " @扣构造柱@";
                                }
                            }
                            this.Add(m_Q2);
                            // m_Q4 is cloned from m_Q2, so it inherits the step's B1..B4 and Hc,
                            // and its deduction starts from the same Vy.
                            clsCakeQ m_Q4 = m_Q2.Clone();
                            m_Q4.W = m_Q3.W + m * 2;
                            if (p_CaleKind_TJ != "轴线长度")
                            {
                                m_Q4.GetLeftKind = p_CakeQL_Next.JoinKind_Left;
                                m_Q4.GetRightKind = p_CakeQL_Next.JoinKind_Right;
                            }
                            m_Q4.Cross_GZ = m_Q3.Cross_GZ;
                            m_Q4.Cross_KZ = m_Q3.Cross_KZ;
                            if (p_CaleKind_TJ == "轴线长度")
                            {
                                m_Q4.Cross_GZ = "";
                                double ss = Vy + this.GetDelV_GZ(m_Q3.Cross_GZ, m_Q3.W, m_Q2.Hc);
                                if (ss > 0)
                                {
                                    m_Q4.Del_V = ss.ToString()+" @扣构造柱@";
                                }
                            }
                            this.Add(m_Q4);
                        }
                        else
                        {
                            // Combined width example: main pieces 240 and 240, B_Mod 120 and m 60
                            // give 240 + 120 + 240 + 120 = 720.
                            m_Q2.W = m_Q.W + B_Mod + m_Q3.W + m * 2;
                            if (p_CaleKind_TJ == "轴线长度")
                            {
                                m_Q2.Cross_GZ = "";
                                Vy += this.GetDelV_GZ(m_Q.Cross_GZ, m_Q.W, m_Q2.Hc);
                                // m_Q3 is filled in only in the two-QL branch; the Hc > 0 test
                                // decides whether the second main piece's columns are deducted as
                                // well.
                                if (m_Q3.Hc > 0) Vy += this.GetDelV_GZ(m_Q3.Cross_GZ, m_Q3.W, m_Q2.Hc);
                                if (Vy > 0)
                                {
                                    m_Q2.Del_V = Vy.ToString() + " @扣构造柱@";
                                }
                            }
                            this.Add(m_Q2);
                        }
                    }
                    else
                    {
                        m_Q2.W = m_Q.W + m * 2;

                        if (p_CaleKind_TJ == "轴线长度")
                        {
                            m_Q2.Cross_GZ = "";
                            Vy += this.GetDelV_GZ(m_Q.Cross_GZ, m_Q.W, m_Q2.Hc);
                            if (m_Q3.Hc > 0) Vy += this.GetDelV_GZ(m_Q3.Cross_GZ, m_Q3.W, m_Q2.Hc);
                            if (Vy > 0)
                            {
                                m_Q2.Del_V = Vy.ToString() + " @扣构造柱@";
                            }
                        }

                        this.Add(m_Q2);
                    }
                }
            }
            else
            {
                // Without W steps, the single lower piece gets its width from B_J minus twice each
                // of Out1..Out4 for "毛石条基剖面", and from B1_J for other icons. Its height is H_T
                // read as one value.
                m_Q2 = m_Q.Clone();
                if (p_Ico.Name == "毛石条基剖面") m_Q2.W=Project.clsPub.ToInt( p_Ico.GetParaValue("B_J"))- Project.clsPub.ToInt( p_Ico.GetParaValue("Out1"))*2- Project.clsPub.ToInt( p_Ico.GetParaValue("Out2"))*2- Project.clsPub.ToInt( p_Ico.GetParaValue("Out3"))*2- Project.clsPub.ToInt( p_Ico.GetParaValue("Out4"))*2;
                else m_Q2.W=Project.clsPub.ToInt( p_Ico.GetParaValue("B1_J"));
                m_Q2.B1 = p_Left_Corbe.GetB_Out_DownQ( 0);
                m_Q2.B2 = p_Left_Corbe.GetB_In_DownQ( 0);
                m_Q2.B3 = p_Right_Corbe.GetB_In_DownQ( 0);
                m_Q2.B4 = p_Right_Corbe.GetB_Out_DownQ( 0);
                m_Q2.Hc = Project.clsPub.ToInt(p_Ico.GetParaValue("H_T"));
                m_Q2.H_QL = 0;
                double ss1 = 0;
                if (p_CaleKind_TJ == "轴线长度")
                {
                    m_Q2.Cross_GZ = "";
                    if (p_CakeQL.JoinKind_Left=="L型连接(端部构造柱)" || p_CakeQL.JoinKind_Left=="L1型连接(端部构造柱)")
                    {
                        m_Q2.GetLeftKind = "L型连接";
                        double ss = ((p_Left_Corbe.B_Out_Q + p_Left_Corbe.B_In_Q + 60) / 1000.0) * ((m_Q.W + 60) / 1000.0);
                        double zd = m_Q2.Hc / 1000.0;
                        ss1 += System.Math.Round(ss * zd / 2, 3);
                    }
                    if (p_CakeQL.JoinKind_Right=="L型连接(端部构造柱)" || p_CakeQL.JoinKind_Right=="L1型连接(端部构造柱)")
                    {
                        m_Q2.GetRightKind = "L型连接";
                        double ss = ((p_Right_Corbe.B_Out_Q + p_Right_Corbe.B_In_Q + 60) / 1000.0) * ((m_Q.W + 60) / 1000.0);
                        double zd = m_Q2.Hc / 1000.0;
                        ss1 += System.Math.Round(ss * zd / 2, 3);
                    }
                    ss1 += this.GetDelV_GZ(m_Q.Cross_GZ, m_Q.W, m_Q2.Hc);
                    if (m_Q3.Hc > 0) ss1 += this.GetDelV_GZ(m_Q3.Cross_GZ, m_Q3.W, m_Q2.Hc);
                    if (ss1 > 0)
                    {
                        m_Q2.Del_V = ss1.ToString() + " @扣构造柱@";
                    }
                }
                this.Add(m_Q2);
            }

        }

        /// <summary>
        /// Returns the column volume to deduct for a '/'-separated Cross_GZ list, rounded to 3
        /// decimals; an empty string gives 0. In each entry, a part after '*' sets the count S, and
        /// a part after 'x' sets the height, which otherwise defaults to p_QH. Each side is
        /// enlarged by 60 and every value is divided by 1000. Example: "240" with p_QH 240 and p_Hc
        /// 500 gives 0.3 × 0.3 × 0.5 = 0.045.
        /// </summary>
        public double GetDelV_GZ(string p_CrossGZ, int p_QH, int p_Hc)
        {
            double rs = 0;
            if (p_CrossGZ == "") return 0;
            string[] value_S = p_CrossGZ.Split('/');
            for (int i = 0; i < value_S.Length; i++)
            {
                string D = value_S[i];
                int S = 1;
                string[] value_S1 = D.Split('*');
                if (value_S1.Length > 1) S = Project.clsPub.ToInt( value_S1[1]);
                int kqb_H = p_QH;
                value_S1 = D.Split('x');
                if (value_S1.Length == 2)
                {
                    kqb_H = Project.clsPub.ToInt(value_S1[1]);
                }
                // The width is ToInt of the whole entry, and an entry adds nothing unless both
                // width and height are positive.
                int kqb_W = Project.clsPub.ToInt(D);
                if (kqb_W > 0 && kqb_H>0)
                {
                    rs += ((kqb_W + 60) / 1000.0) * ((kqb_H + 60) / 1000.0) * p_Hc / 1000.0 * S;
                }
            }
            return System.Math.Round(rs, 3);
        }
        /// <summary>
        /// Returns the largest W, or 0 when the list is empty or every W is 0 or less.
        /// </summary>
        public int GetMaxW()
        {
            int W=0;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].W > W)
                {
                    W = this[i].W;
                }
            }
            return W;
        }
        /// <summary>
        /// True when some piece is wider than the first one, and false for an empty list.
        /// </summary>
        public bool HaveDownQ()
        {
            bool bh = false;
            int H = this.GetMaxW();
            if (this.Count > 0 && H > this[0].W)
            {
                bh = true;
            }
            return bh;
        }
        /// <summary>
        /// Returns the first piece with the largest W. It falls back to index 0 when no W is
        /// positive and throws on an empty list, since the ArrayList indexer rejects index 0 there.
        /// </summary>
        public clsCakeQ GetMaxWQ()
        {
            int I = 0;
            int W = 0;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].W > W)
                {
                    W = this[i].W;
                    I = i;
                }
            }
            return this[I];
        }
        /// <summary>
        /// Sums Hc over the lower pieces only, skipping the first MainQCount entries.
        /// </summary>
        public int GetHc_DownQ()
        {
            int rs=0;
            for (int i = MainQCount; i < this.Count; i++)
            {
                rs +=this[i].Hc;
            }
            return rs;
        }
        public int Count
        {
            get
            {
                return this.m_lst.Count;
            }
        }
        public clsCakeQ this[int p_index]
        {
            get
            {
                return (clsCakeQ)this.m_lst[p_index];
            }
        }
        public void Add( clsCakeQ p_Q)
        {
            this.m_lst.Add(p_Q);
        }
        /// <summary>
        /// Total height is H_Q plus extra height parameters chosen by icon name: H_J for the
        /// beam-type sections, H1 for the two rectangular ones, H1 to H3 with H_1 and H_2 for
        /// "毛石条基剖面", and H1 with H2 for every other icon.
        /// </summary>
        private int GetH_JSJ(clsIco p_Ico)
        {
            int rs = 0;
            if (p_Ico.Name == "有梁条基剖面" || p_Ico.Name == "有梁条基剖面-样式1" || p_Ico.Name == "有梁条基剖面(带变形缝)" || p_Ico.Name == "有梁条基剖面(双梁)" || p_Ico.Name == "矩形有梁条基剖面" || p_Ico.Name == "矩形有梁条基剖面(双梁)")
                rs = Project.clsPub.ToInt(p_Ico.GetParaValue("H_Q")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H_J"));
            else if (p_Ico.Name == "矩形条基剖面" || p_Ico.Name == "矩形条基剖面(砖基多步)")
                rs = Project.clsPub.ToInt(p_Ico.GetParaValue("H_Q")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H1"));
            else if (p_Ico.Name == "毛石条基剖面")
                rs = Project.clsPub.ToInt(p_Ico.GetParaValue("H_Q")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H1")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H2")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H3")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H_1")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H_2"));
            else
                rs = Project.clsPub.ToInt(p_Ico.GetParaValue("H_Q")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H1")) + Project.clsPub.ToInt(p_Ico.GetParaValue("H2"));
            return rs;
        }
    }
}
