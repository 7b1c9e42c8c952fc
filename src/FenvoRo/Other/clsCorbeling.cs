using System;
using PE.Ico;
using Project;

namespace FenvoRo.Other
{
	/// <summary>
	/// 条基端部节点: how far each layer of the member met at one end of a strip foundation reaches
	/// past the joint axis (Out, beyond the strip's end) and back over the strip (In). The
	/// strip's lengths are measured to that axis, so a corner bar runs on by Out and a tee bar
	/// stops at In.
	/// </summary>
	public class clsCorbeling
	{
		/// <summary>基础底板</summary>
		public int B_Out_J, B_In_J;
		/// <summary>基础上排筋所在的宽度(GetB_Up)</summary>
		public int B_Out_J_Up, B_In_J_Up;
		/// <summary>基础梁(双梁时为第一道梁)</summary>
		public int B_Out_JL, B_In_JL;
		/// <summary>基础梁全宽(双梁时含两梁与模数墙)</summary>
		public int B_Out_JL_End, B_In_JL_End;
		/// <summary>圈梁宽度</summary>
		public int B_QL;
		/// <summary>圈梁(双墙时为里侧一道)</summary>
		public int B_Out_QL, B_In_QL;
		/// <summary>双墙时外侧一道圈梁,给本条基的第二道圈梁用</summary>
		public int B_Out_QL_Next, B_In_QL_Next;
		/// <summary>墙体</summary>
		public int B_Out_Q, B_In_Q;
		public int B_Out_Q_Next, B_In_Q_Next;
		/// <summary>端部构造柱伸入墙内的部分,墙长扣减用</summary>
		public int B_Lessen;
		/// <summary>端部构件两墙间模数墙宽</summary>
		public int B_Mod;
		/// <summary>端部构造柱外伸长度</summary>
		public int DocOutLen1;
		/// <summary>端部基础梁偏心: 梁中线偏向里侧的距离</summary>
		public int ExcenricLen_JL;

		public bool HaveTwoQL = false;
		public bool HaveTwoJL = false;
		/// <summary>基础梁布到头(端部为双梁时穿过第一道梁)</summary>
		public bool ToEnd = false;

		/// <summary>圈梁连接形式的改写("…(端部构造柱)"),空为不改</summary>
		public string DocKind = "";
		/// <summary>第二道圈梁的连接形式,空为同第一道</summary>
		public string DocKind_Next = "";

		private string m_W = "";

		/// <summary>
		/// p_Kind is the end kind (L型连接, T型连接, 对接, 独立端, 独立基础…), p_JoinCode the member
		/// met there (a section code of this part, optionally "code R" for a mirrored one; an
		/// isolated-footing name; a width "w" or "out/in"; an end column "out+in"), p_Code the
		/// strip's own section at this end, and p_B_In/p_B_Out the footing overhangs typed on the
		/// row (B2/B1 on the left, B3/B4 on the right).
		/// </summary>
		public clsCorbeling(PE.Parts.clsParts p_Parts, PE.Work.clsWork p_Work, string p_Kind, string p_JoinCode, string p_Code, clsTJ p_TJ, int p_B_In, int p_B_Out)
		{
			clsIco ico_s = clsPub.GetIcoFormPartsByTagValue(p_Parts, p_Code);
			clsIco ico = p_TJ.GetIcoByJoinCode(p_JoinCode);
			// An empty code matches an unused (empty) section slot, which is no member at all.
			if (ico != null && ico.Name == "") ico = null;
			if (ico_s != null && ico_s.Name == "") ico_s = null;
			// An end column "out+in": the wall and ring beam stop at it, the footing layers are
			// taken as for no code.
			string[] szCol = p_JoinCode.Split('+');
			bool isCol = ico == null && szCol.Length == 2;
			// A corner or tee without a code meets the same section; a free end is its own section.
			if (ico == null && (p_JoinCode == "" || isCol) && p_Kind.Length > 1 && (p_Kind.Substring(0, 1) == "L" || p_Kind.Substring(0, 1) == "T" || p_Kind.StartsWith("独立端")))
				ico = ico_s;

			if (p_Kind.StartsWith("独立基础"))
			{
				// The strip runs into an isolated footing: its base, its upper step and its column.
				clsCakeDJ dj = new clsCakeDJs(p_Work.SavePath).GetCakeDJ(p_JoinCode);
				int w = dj.L1_1, w_Up = dj.L1_2, w_Z = dj.B_Z;
				if (dj.Align == "Y")
				{
					w = dj.L2_1;
					w_Up = dj.L2_2;
					w_Z = dj.H_Z;
				}
				if (w_Up == 0) w_Up = w;
				Half(w, out B_Out_J, out B_In_J);
				Half(w_Up, out B_Out_J_Up, out B_In_J_Up);
				Half(w_Z, out B_Out_QL, out B_In_QL);
				B_QL = w_Z;
			}
			else if (ico != null)
			{
				int B_J = p_TJ.GetB_J(ico);
				int B_Up = p_TJ.GetB_Up(ico);
				Half(B_J, out B_Out_J, out B_In_J);
				Half(B_Up, out B_Out_J_Up, out B_In_J_Up);

				HaveTwoJL = p_TJ.HaveTwoJL(ico);
				if (HaveTwoJL)
				{
					int B_JL = clsPub.ToInt(ico.GetParaValue("B_JL"));
					Half(B_JL, out B_Out_JL, out B_In_JL);
					Half(B_JL + clsPub.ToInt(ico.GetParaValue("B_Mod_JL")) + clsPub.ToInt(ico.GetParaValue("B_JL1")), out B_Out_JL_End, out B_In_JL_End);
					// The strip's own beam passes the first beam and anchors in the pair.
					ToEnd = ico_s != null && clsPub.ToInt(ico_s.GetParaValue("B_JL")) > 0;
				}
				else
				{
					Split(ico.GetParaValue("B_JL"), B_J, out B_Out_JL, out B_In_JL);
					B_Out_JL_End = B_Out_JL;
					B_In_JL_End = B_In_JL;
					// An eccentric beam "w(n)" moves the beam's centre off the axis, so the strip's
					// beam is that much shorter (or longer when it leans outward).
					ExcenricLen_JL = (B_In_JL - B_Out_JL) / 2;
				}

				HaveTwoQL = p_TJ.HaveTwoQL(ico);
				if (HaveTwoQL)
				{
					// Two walls with the module wall between, centred on the axis: B1_QL on the
					// strip's side, B2_QL beyond. A joint inside the pair has a negative reach.
					int B1_QL = clsPub.ToInt(ico.GetParaValue("B1_QL"));
					int B2_QL = clsPub.ToInt(ico.GetParaValue("B2_QL"));
					B_Mod = clsPub.ToInt(ico.GetParaValue("B_Mod"));
					int T = B1_QL + B_Mod + B2_QL;
					B_In_QL = T / 2;
					B_Out_QL = B1_QL - B_In_QL;
					B_QL = B1_QL;
					// At a corner the strip's second ring beam (and wall) meets the far wall; at a
					// tee both stop at the near one.
					if (p_Kind.StartsWith("L"))
					{
						B_Out_QL_Next = T - T / 2;
						B_In_QL_Next = B2_QL - B_Out_QL_Next;
						DocKind_Next = p_Kind;
					}
				}
				else
				{
					string s_QL = ico.GetParaValue("B_QL");
					string s_H = ico.GetParaValue("H_QL");
					// "B*H" in H_QL gives the width, as clsTJ reads it.
					if (s_H.IndexOf("*") > 0) s_QL = s_H.Split('*')[0] + (s_QL.IndexOf("(") >= 0 ? s_QL.Substring(s_QL.IndexOf("(")) : "");
					Split(s_QL, B_Up, out B_Out_QL, out B_In_QL);
					B_QL = B_Out_QL + B_In_QL;
				}
				m_W = ico.GetParaValue("W");
			}
			else if (p_JoinCode != "" && !isCol)
			{
				// A plain width reaches half each way; "out/in" gives the two reaches.
				string[] strs = p_JoinCode.Split('/');
				if (strs.Length >= 2)
				{
					B_Out_J = clsPub.ToInt(strs[0]);
					B_In_J = clsPub.ToInt(strs[1]);
				}
				else
				{
					Half(clsPub.ToInt(p_JoinCode), out B_Out_J, out B_In_J);
				}
				B_Out_J_Up = B_Out_J;
				B_In_J_Up = B_In_J;
				B_Out_QL = B_Out_J;
				B_In_QL = B_In_J;
				B_QL = B_Out_QL + B_In_QL;
			}

			if (p_B_In + p_B_Out != 0)
			{
				B_In_J = p_B_In;
				B_Out_J = p_B_Out;
			}

			// The walls stand on the ring beams.
			B_Out_Q = B_Out_QL;
			B_In_Q = B_In_QL;
			B_Out_Q_Next = B_Out_QL_Next;
			B_In_Q_Next = B_In_QL_Next;

			// A free end: the strip's own section turns no corner here, so nothing of it lies
			// back over the strip; it runs on past the axis by half its width.
			if (p_Kind.StartsWith("独立端"))
			{
				B_In_J = B_In_J_Up = B_In_JL = B_In_JL_End = B_In_QL = B_In_Q = 0;
				ExcenricLen_JL = 0;
			}

			if (isCol)
			{
				B_Out_QL = clsPub.ToInt(szCol[0]);
				B_In_QL = clsPub.ToInt(szCol[1]);
				B_QL = B_Out_QL + B_In_QL;
				B_Out_Q = B_Out_QL;
				B_In_Q = B_In_QL;
				HaveTwoQL = false;
				DocKind_Next = "";
				B_Out_QL_Next = B_In_QL_Next = B_Out_Q_Next = B_In_Q_Next = 0;
				DocOutLen1 = B_Out_QL;
				B_Lessen = B_In_QL;
				DocKind = GetKindHead(p_Kind) + "(端部构造柱)";
				if (p_Kind.StartsWith("独立端")) DocKind = "独立构造柱";
			}
		}

		/// <summary>
		/// 第p_index步大放脚(下部墙): the wall widened by the offsets W ("60/40/30") from this step
		/// down, as clsCakeQs builds the steps; without W, the base course (GetB_Up).
		/// </summary>
		public int GetB_Out_DownQ(int p_index)
		{
			if (clsPub.ToInt(m_W) > 0) return B_Out_Q + GetSumW(p_index);
			return B_Out_J_Up;
		}

		public int GetB_In_DownQ(int p_index)
		{
			if (clsPub.ToInt(m_W) > 0) return B_In_Q + GetSumW(p_index);
			return B_In_J_Up;
		}

		private int GetSumW(int p_index)
		{
			int m = 0;
			string[] V_S = m_W.Split('/');
			for (int j = p_index; j < V_S.Length; j++)
			{
				m += clsPub.ToInt(V_S[j]);
			}
			return m;
		}

		/// <summary>
		/// "w" is centred on the axis; "w(n)" lies n from the outer face of the width p_W_All the
		/// axis halves. For example "240(380)" in 1000 reaches 500 - 380 = 120 out and 120 in.
		/// </summary>
		private static void Split(string p_value, int p_W_All, out int p_Out, out int p_In)
		{
			int w = clsPub.ToInt(p_value);
			string[] s = p_value.Split('(');
			if (s.Length == 2)
			{
				p_Out = p_W_All / 2 - clsPub.ToInt(s[1]);
				p_In = w - p_Out;
			}
			else
			{
				Half(w, out p_Out, out p_In);
			}
		}

		private static void Half(int p_W, out int p_Out, out int p_In)
		{
			p_In = p_W / 2;
			p_Out = p_W - p_In;
		}

		/// <summary>
		/// The join kind without any "(…)" note, e.g. "T型连接" for "T型连接(含转角加筋)".
		/// </summary>
		private static string GetKindHead(string p_Kind)
		{
			int k = p_Kind.IndexOf("(");
			if (k > 0) return p_Kind.Substring(0, k);
			return p_Kind;
		}
	}
}
