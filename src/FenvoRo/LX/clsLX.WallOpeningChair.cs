/*
 * Builds rebar entries from the rows of m_parts.Table for three layouts: per-row bar sets in three
 * shapes, a longitudinal-bar-plus-stirrup set, and chair bars. Each CaleJ_ method calls
 * m_JPackages.AddNewPackage(m_name) and sets the package count. It then reads each row, parses the
 * "J" text into a clsTag and fills clsSingleJ objects with name, count, grade, diameter, length
 * formula (Wffs) and shape Code. Every entry is appended to m_JPackages[0].JCollection, and the
 * methods rely on the shared fields m_parts, m_work, m_CoeMao, m_CoeDaJ, m_BHC and m_JClass. The
 * two GetLJJ overloads only build and return a single bar labelled 拉接筋 and add nothing to any
 * package.
 */
using System;
using PE;
using PE.GJ;
using GJ = PE.GJ;
using App;
using Project;

namespace FenvoRo.LX {
	public partial class clsLX {

		/// <summary>
		/// The bar count per row is jnum: the tag's Num, or 2 when the tag has none, times the row
		/// Num. Kind 0 adds two bars, each jnum*2; kind 1 adds one bar at jnum*4; kind 2 adds one
		/// bar at jnum*6. For example, a tag Num of 0 and a row Num of 3 give jnum 6, so kind 1
		/// yields 24 bars.
		/// </summary>
		public void CaleJ_DKBJ() {
			string gjname = "洞口补强筋";
			string bh = m_parts.GetParaValue("BH_Q");
			// JPackages
			m_JPackages.AddNewPackage(m_name);
			m_JPackages[0].Num = clsPub.ToInt(m_parts.GetParaValue("Num"));
			for (int rowIndex = 0; rowIndex < m_parts.Table.Rows.Count; rowIndex++) {
				int TagJRowID = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "RowID"));
				// A zero, negative or blank Num is forced to 1, so the row still counts once and
				// never multiplies counts to zero.
				int num = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Num")); if (num <= 0) num = 1;
				int kind = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Kind"));
				string size = m_parts.GetOtherParaValue(rowIndex, "Size");
				string j = m_parts.GetOtherParaValue(rowIndex, "J");
				PE.Format.clsTag TagJ = new PE.Format.clsTag(j);
				//配筋边距及搭接信息
				PE.Format.clsCaleInfo m_caleInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, TagJ.TagJ, bh, m_CoeMao, m_CoeDaJ);
				GJ.clsSingleJ jj = new GJ.clsSingleJ(TagJ.TagJ);
				string name = m_parts.GetOtherParaValue(rowIndex, "Name");
				int jnum = 2; if (TagJ.TagJ.Num > 0) { jnum = TagJ.TagJ.Num; }
				jnum = jnum * num;

				if (kind == 0) {
					// Kind 0 reads two sizes from the text on either side of '*', and each size
					// becomes the straight length of its own bar.
					int m_L1 = clsPub.GetNumberByString(size, '*', 0);
					int m_L2 = clsPub.GetNumberByString(size, '*', 1);
					jj.Name = name;
					jj.Num = jnum * 2;
					jj.Rate = TagJ.TagJ.Rate;
					jj.Dia = TagJ.TagJ.Dia;
					jj.DaJKind = m_caleInfo.JoinKind;
					jj.DaJLen = m_caleInfo.JoinWffs;
					// Wffs is a text formula of the straight length plus twice the anchorage
					// formula, while the shape code below receives only the straight length.
					jj.Wffs = m_L1.ToString() + "+2*" + m_caleInfo.MaoWffs;
					// A grade that GetJRate maps to 1 uses shape code "001", and any other grade
					// uses "000". The same choice recurs in every branch.
					if (clsFunction.GetJRate(jj.Rate) == 1) jj.Code = clsPub.GetJCode("001", m_L1);
					else jj.Code = clsPub.GetJCode("000", m_L1);
					jj.SetID(gjname, "筋1", TagJ.TagJ, TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
					jj = new GJ.clsSingleJ(TagJ.TagJ);
					jj.Name = name;
					jj.Num = jnum * 2;
					jj.Rate = TagJ.TagJ.Rate;
					jj.Dia = TagJ.TagJ.Dia;
					jj.DaJKind = m_caleInfo.JoinKind;
					jj.DaJLen = m_caleInfo.JoinWffs;
					jj.Wffs = m_L2.ToString() + "+2*" + m_caleInfo.MaoWffs;
					if (clsFunction.GetJRate(jj.Rate) == 1) jj.Code = clsPub.GetJCode("001", m_L2);
					else jj.Code = clsPub.GetJCode("000", m_L2);
					jj.SetID(gjname, "筋2", TagJ.TagJ, TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
				}
				else if (kind == 1) {
					int m_L1 = clsPub.ToInt(size);
					jj.Name = name;
					jj.Num = jnum * 4;
					jj.Rate = TagJ.TagJ.Rate;
					jj.Dia = TagJ.TagJ.Dia;
					jj.DaJKind = m_caleInfo.JoinKind;
					jj.DaJLen = m_caleInfo.JoinWffs;
					jj.Wffs = m_L1.ToString() + "+2*" + m_caleInfo.MaoWffs;
					if (clsFunction.GetJRate(jj.Rate) == 1) jj.Code = clsPub.GetJCode("001", m_L1);
					else jj.Code = clsPub.GetJCode("000", m_L1);
					jj.SetID(gjname, "筋1", TagJ.TagJ, TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
				}
				else if (kind == 2) {
					int m_L1 = clsPub.ToInt(size);
					// m_L1 / 2 is integer division, so odd sizes drop the half before the 2/√3
					// scaling. For example, a size of 1000 gives 500 and then about 577.
					m_L1 = clsPub.ROUND(2 / System.Math.Sqrt(3) * (m_L1 / 2));
					jj.Name = name;
					jj.Num = jnum * 6;
					jj.Rate = TagJ.TagJ.Rate;
					jj.Dia = TagJ.TagJ.Dia;
					jj.DaJKind = m_caleInfo.JoinKind;
					jj.DaJLen = m_caleInfo.JoinWffs;
					jj.Wffs = m_L1.ToString() + "+2*" + m_caleInfo.MaoWffs;
					if (clsFunction.GetJRate(jj.Rate) == 1) jj.Code = clsPub.GetJCode("001", m_L1);
					else jj.Code = clsPub.GetJCode("000", m_L1);
					jj.SetID(gjname, "筋2", TagJ.TagJ, TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
				}
			}
		}

		/// <summary>
		/// For each row, every entry in the J tag list gives a longitudinal bar, and one stirrup
		/// entry comes from J_GuJ. Longitudinal counts come from the tag-based clsSingleJ times the
		/// row Num.
		/// </summary>
		public void CaleJ_DKAL() {
			string gjname = "洞口暗梁";
			string bh = m_parts.GetParaValue("BH_Q");
			int BHC = clsPub.ToInt(m_parts.GetParaValue("BHC_Q"));
			// JPackages
			m_JPackages.AddNewPackage(m_name);
			m_JPackages[0].Num = clsPub.ToInt(m_parts.GetParaValue("Num"));
			// Both lengths are declared outside the loop and reassigned for each bar. LJLen first
			// holds the longitudinal length and is later overwritten with h for the stirrup shape.
			int LJLen = 0;
			int GJLen = 0;
			for (int rowIndex = 0; rowIndex < m_parts.Table.Rows.Count; rowIndex++) {
				int TagJRowID = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "RowID"));
				string name = m_parts.GetOtherParaValue(rowIndex, "Name");
				int num = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Num")); if (num <= 0) num = 1;
				int b = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "B"));
				int h = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "H"));
				int L0 = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "L0"));
				string j = m_parts.GetOtherParaValue(rowIndex, "J");
				string jgj = m_parts.GetOtherParaValue(rowIndex, "J_GuJ");
				//纵筋
				PE.Format.clsTag TagJ_LJ = new PE.Format.clsTag(j);
				//配筋边距及搭接信息
				for (int rowindex = 0; rowindex < TagJ_LJ.TagJList.Count; rowindex++) {
					// Anchorage data is fetched for each tag entry, so bars in one list can get
					// different anchorage lengths.
					PE.Format.clsCaleInfo m_caleInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, TagJ_LJ.TagJList[rowindex], bh, m_CoeMao, m_CoeDaJ);
					GJ.clsSingleJ jj = new GJ.clsSingleJ(TagJ_LJ.TagJList[rowindex], m_caleInfo);
					jj.Name = name + "纵筋";
					jj.Num = jj.Num * num;
					jj.Wffs = L0.ToString() + "+2*" + m_caleInfo.MaoWffs;
					// The length is the clear span plus two anchorage lengths. For example, an L0
					// of 1200 with a MaoLen of 300 gives 1800.
					LJLen = L0 + m_caleInfo.MaoLen * 2;
					if (clsFunction.GetJRate(jj.Rate) == 1) {
						jj.Code = clsPub.GetJCode("001", LJLen);
					}
					else {
						jj.Code = clsPub.GetJCode("000", LJLen);
					}
					jj.SetID(gjname, "纵筋", TagJ_LJ.TagJList[rowindex], TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
				}
				//箍筋
				PE.Format.clsTag TagJ_GJ = new PE.Format.clsTag(jgj);
				//配筋边距及搭接信息
				PE.Format.clsCaleInfo m_caleInfo_GJ = clsCaleJ.GetCaleInfo(m_work, m_parts, TagJ_GJ.TagJ, bh, m_CoeMao, m_CoeDaJ);
				GJ.clsSingleJ jj_GJ = new GJ.clsSingleJ(TagJ_GJ.TagJ, m_caleInfo_GJ);
				jj_GJ.Name = name + "箍筋";
				// The stirrup width side comes from b, the BHC_Q cover and the stirrup diameter.
				// The height side is the raw h assigned on the next line.
				GJLen = clsPub.GetLen_rectangleGuJ(b, BHC, TagJ_GJ.TagJ.Dia);
				LJLen = h;
				// Stirrups get their own class, m_JClass with "G" appended, and an empty group
				// name in SetID, unlike the longitudinal bars.
				jj_GJ.Class = m_JClass + "G";
				// The count is spread over L0 minus 100 at the tag's spacing using the 进位+1 mode,
				// then multiplied by the row Num.
				jj_GJ.Num = clsPub.GetJNum("进位+1", L0 - 100, TagJ_GJ.TagJ.JMSpace);
				jj_GJ.Num = jj_GJ.Num * num;
				jj_GJ.Code = clsPub.GetJCode("300", GJLen, LJLen);
				jj_GJ.SetID("", "箍筋", TagJ_GJ.TagJ, TagJRowID);
				m_JPackages[0].JCollection.Add(jj_GJ);
			}
		}

		/// <summary>
		/// The package count is fixed at 1. Each row and each tag entry gives one chair bar whose
		/// count is Area times the tag Num (when above 0) times the row Num.
		/// </summary>
		public void CaleJ_MD() {
			string gjname = "马凳筋";
			//JPackages
			m_JPackages.AddNewPackage(m_name);
			m_JPackages[0].Num = 1;
			for (int rowIndex = 0; rowIndex < m_parts.Table.Rows.Count; rowIndex++) {
				int TagJRowID = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "RowID"));
				string code = m_parts.GetParaValue("Code");
				int num = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Num")); if (num <= 0) num = 1;
				// Area is evaluated as an expression before conversion, so a formula in that cell
				// yields its computed value.
				int area = clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(rowIndex, "Area")));
				int d = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "D"));
				int h = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "H"));
				int size_a = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Size_A"));
				int size_b = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Size_B"));
				int size_c = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Size_C"));
				string j = m_parts.GetOtherParaValue(rowIndex, "J");
				int p_kind = clsPub.ToInt(m_parts.GetOtherParaValue(rowIndex, "Kind"));
				if (p_kind == 0) {
					// The kind 0 defaults are used only for zero sizes. For example, h 200, m_BHC
					// 15 and d 12 give a default size_b of 173.
					if (size_a == 0) size_a = 150;
					if (size_b == 0) size_b = h - m_BHC - d;
					if (size_c == 0) size_c = 100;
				}
				else {
					// For other kinds, size_c acts as an angle and defaults to 60. size_a becomes
					// the rise h − m_BHC − d divided by COS of half that angle.
					if (size_c == 0) size_c = 60;
					if (size_a == 0) size_a = clsPub.ROUND((h - m_BHC - d) / clsPub.COS(size_c / 2.0));
					if (size_b == 0) size_b = 100;
				}
				PE.Format.clsTag TagJ = new PE.Format.clsTag(j);
				for (int rowindex = 0; rowindex < TagJ.TagJList.Count; rowindex++) {
					GJ.clsSingleJ jj = new GJ.clsSingleJ(TagJ.TagJList[rowindex]);
					jj.Name = m_parts.GetOtherParaValue(rowIndex, "Code");
					if (TagJ.TagJList[rowindex].Num > 0) jj.Num = area * TagJ.TagJList[rowindex].Num * num;
					else jj.Num = area * num;
					jj.Rate = TagJ.TagJList[rowindex].Rate;
					jj.Dia = TagJ.TagJList[rowindex].Dia;
					// Kind 0 uses three-size shape "435", and every other kind uses two-size shape
					// "354".
					if (p_kind == 0) jj.Code = clsPub.GetJCode("435", size_a, size_b, size_c);
					else jj.Code = clsPub.GetJCode("354", size_a, size_b);
					jj.SetID(gjname, "马凳筋", TagJ.TagJList[rowindex], TagJRowID);
					m_JPackages[0].JCollection.Add(jj);
				}
			}
		}

		#region GJAdd

		/// <summary>
		/// The count is p_num times the tag Num, or, when the tag has no Num, p_num times the
		/// spacing count over p_HC using 进位-1. The Code string is built directly rather than
		/// through GetJCode. For example, an L1 of 200, b of 240, L0 of 0, DL1 of 600 and m_BHC of
		/// 15 give "200+600-15" and a length of 785.
		/// </summary>
		public GJ.clsSingleJ GetLJJ(GJ.clsTagJ p_tagJ, int p_num, int p_L1, int p_L0, int p_DL1, int p_b, int p_HC) {
			GJ.clsSingleJ jj = new GJ.clsSingleJ(p_tagJ);
			int len = 0; //长度
			jj.Name = "拉接筋";
			if (p_tagJ.Num > 0) jj.Num = p_num * p_tagJ.Num;
			else jj.Num = p_num * clsPub.GetJNum("进位-1", p_HC, p_tagJ.JMSpace);
			jj.Rate = p_tagJ.Rate;
			jj.Dia = p_tagJ.Dia;
			// An L1 at or beyond the width is cut to width minus cover. For example, an L1 of 300
			// with b 240 and m_BHC 15 becomes 225.
			if (p_L1 >= p_b) p_L1 = p_b - m_BHC;
			// A positive L0 shorter than DL1 replaces the DL1 − cover leg. A zero L0 or one at or
			// above DL1 falls to the else branch.
			if (p_L0 < p_DL1 && p_L0 > 0) {
				jj.Wffs = p_L1.ToString() + "+" + p_L0.ToString();
				len = p_L0 + p_L1;
			}
			else {
				jj.Wffs = p_L1.ToString() + "+" + p_DL1.ToString() + "-" + m_BHC;
				len = p_L1 + p_DL1 - m_BHC;
			}
			if (clsFunction.GetJRate(jj.Rate) == 1) {
				jj.Code = "001|A=" + len.ToString();
			}
			else {
				jj.Code = "000|A=" + len.ToString();
			}
			return jj;
		}

		/// <summary>
		/// Each end independently takes L0 when it is positive and below that end's DL, and
		/// otherwise takes DL minus cover. p_b spans between the two ends. For example, L0 500, DL1
		/// 800, DL2 400, b 240 and m_BHC 15 give "500+240+385" and a length of 1125.
		/// </summary>
		public GJ.clsSingleJ GetLJJ(GJ.clsTagJ p_tagJ, int p_num, int p_L1, int p_L0, int p_DL1, int p_DL2, int p_b, int p_HC) {
			GJ.clsSingleJ jj = new GJ.clsSingleJ(p_tagJ);
			int len = 0; //长度
			jj.Name = "拉接筋";
			if (p_tagJ.Num > 0) jj.Num = p_num * p_tagJ.Num;
			else jj.Num = p_num * clsPub.GetJNum("进位-1", p_HC, p_tagJ.JMSpace);
			jj.Rate = p_tagJ.Rate;
			jj.Dia = p_tagJ.Dia;
			int l1 = 0;
			int l2 = 0;
			if (p_L0 < p_DL1 && p_L0 > 0)
				l1 = p_L0;
			else
				l1 = p_DL1 - m_BHC;
			if (p_L0 < p_DL2 && p_L0 > 0)
				l2 = p_L0;
			else
				l2 = p_DL2 - m_BHC;
			len = l1 + l2 + p_b;
			jj.Wffs = l1.ToString() + "+" + p_b.ToString() + "+" + l2.ToString();
			if (clsFunction.GetJRate(jj.Rate) == 1) {
				jj.Code = "001|A=" + len.ToString();
			}
			else {
				jj.Code = "000|A=" + len.ToString();
			}
			return jj;
		}

		#endregion
	}
}
