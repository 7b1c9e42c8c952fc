using System;
using App;
using Project;
using PE.GJ;
using PE.Format;

namespace FenvoRo.Other
{
	public partial class clsOtherParts
	{
		#region===直壁下井=================
		/// <summary>
		/// 集水井(二): the straight-walled counterpart of 集水井(一). The top bars are lapped over
		/// the pit as in CaleJ_JSJ1; the bottom bars turn up the vertical walls to the slab above
		/// (wall depth H plus anchorage); the wall bars run round the four walls. All groups go to
		/// m_JPackages[0].
		/// </summary>
		private void CaleJ_JSJ2()
		{
			string CaleKind = m_parts.GetParaValue("CaleKind");

			int L1 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L1")));
			int L2 = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("L2")));
			int H = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetIcoParaValue("H")));

			this.m_JPackages.AddNewPackage(m_name);
			this.m_JPackages[0].Num = m_num;

			// 上层筋: spread across the other side, lapped at both ends by the DaJie expression.
			AddSingleJ_JSJ2_Up(m_parts.GetIcoParaValue("J_Up1"), "上层横向筋", CaleKind, L1, L2);
			AddSingleJ_JSJ2_Up(m_parts.GetIcoParaValue("J_Up2"), "上层纵向筋", CaleKind, L2, L1);

			// 底筋: straight across the bottom less two covers, both ends turned up the walls.
			AddSingleJ_JSJ2_Down(m_parts.GetIcoParaValue("J_Down1"), "横向底筋", CaleKind, L1, L2, H);
			AddSingleJ_JSJ2_Down(m_parts.GetIcoParaValue("J_Down2"), "纵向底筋", CaleKind, L2, L1, H);

			// 井壁筋: a wall is a sloped face with no run, so its bars are spaced over the depth.
			clsTag tmpTag = new clsTag(m_parts.GetIcoParaValue("J_Side"));
			FillSingleJ_X_TwoSize(this.m_JPackages[0], tmpTag.TagJ, 2, 0, 0, L1, H, "井壁横向筋");
			FillSingleJ_X_TwoSize(this.m_JPackages[0], tmpTag.TagJ, 2, 0, 0, L2, H, "井壁纵向筋");
		}

		private void AddSingleJ_JSJ2_Up(string p_J, string p_name, string p_CaleKind, int p_L, int p_W)
		{
			clsTag tmpTag = new clsTag(p_J);
			clsSingleJ singlej = new clsSingleJ(tmpTag.TagJ);
			clsCaleInfo caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
			singlej.Name = p_name;
			singlej.Num = Project.clsPub.GetJNum(p_CaleKind, p_W, tmpTag.TagJ.JMSpace);
			singlej.Dia = tmpTag.TagJ.Dia;
			singlej.Rate = tmpTag.TagJ.Rate;
			singlej.Class = this.m_JClass;
			singlej.DaJKind = caleinfo.JoinKind;
			singlej.DaJLen = caleinfo.JoinWffs;
			System.Collections.ArrayList txt = new System.Collections.ArrayList();
			PE.Para.clsBasePara wpara = new PE.Para.clsBasePara();
			wpara.Name = "d";
			wpara.Value = tmpTag.TagJ.Dia.ToString();
			txt.Add(wpara);
			wpara = new PE.Para.clsBasePara();
			wpara.Name = "M";
			wpara.Value = caleinfo.MaoWffs;
			txt.Add(wpara);
			// Swapped twice: M brings the anchorage text, whose d the second pass fills in.
			string w = Project.clsPub.GetWffsBySwapPara(txt, Project.clsPub.GetWffsBySwapPara(txt, m_parts.GetIcoParaValue("DaJie")));
			int l = Project.clsPub.ToInt(Project.clsPub.CalExpression(w));
			int len = p_L + 2 * l;
			singlej.Wffs = p_L.ToString() + "+2*" + w;
			if (App.clsFunction.GetJRate(tmpTag.TagJ.Rate) == 1)
				singlej.Code = Project.clsPub.GetJCode("001", len);
			else
				singlej.Code = Project.clsPub.GetJCode("000", len);
			this.m_JPackages[0].JCollection.Add(singlej);
		}

		private void AddSingleJ_JSJ2_Down(string p_J, string p_name, string p_CaleKind, int p_L, int p_W, int p_H)
		{
			clsTag tmpTag = new clsTag(p_J);
			clsSingleJ singlej = new clsSingleJ(tmpTag.TagJ);
			clsCaleInfo caleinfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, tmpTag.TagJ, m_BH, this.m_CoeMao, this.m_CoeDaJ);
			singlej.Name = p_name;
			singlej.Num = Project.clsPub.GetJNum(p_CaleKind, p_W - 2 * m_BHC, tmpTag.TagJ.JMSpace);
			singlej.Dia = tmpTag.TagJ.Dia;
			singlej.Rate = tmpTag.TagJ.Rate;
			singlej.Class = this.m_JClass;
			singlej.DaJKind = caleinfo.JoinKind;
			singlej.DaJLen = caleinfo.JoinWffs;
			int len = p_L - 2 * m_BHC;
			// Each leg climbs the wall depth and anchors in the slab above. For example, H = 800
			// and MaoLen = 350 give 1150.
			int mao = p_H + caleinfo.MaoLen;
			singlej.Wffs = p_L.ToString() + "-2*" + m_BHC.ToString() + "+2*(" + p_H.ToString() + "+" + caleinfo.MaoWffs + ")";
			if (App.clsFunction.GetJRate(singlej.Rate) == 1)
				singlej.Code = Project.clsPub.GetJCode("202", len, mao, mao);
			else
				singlej.Code = Project.clsPub.GetJCode("200", len, mao, mao);
			this.m_JPackages[0].JCollection.Add(singlej);
		}
		#endregion

		#region===坡面筋=================
		/// <summary>
		/// Bars laid along a sloped face whose bottom edge is p_L long and which widens by p_C at
		/// each end over a run p_C and a rise p_H. p_mult is the number of such faces.
		/// </summary>
		private void FillSingleJ_X(clsJPackage p_package, clsTagJ p_tagJ, int p_mult, int p_C, int p_L, int p_H, string p_name)
		{
			AddSingleJ_X(p_package, p_tagJ, p_mult, p_C, p_C, p_C, p_L, p_H, p_name);
		}

		/// <summary>
		/// A face sloped at one end only (run p_C); at the other end the bars run on straight for
		/// p_L_Add, as on a pit beside the raft edge.
		/// </summary>
		private void FillSingleJ_X(clsJPackage p_package, clsTagJ p_tagJ, int p_mult, int p_C, int p_L, int p_L_Add, int p_H, string p_name)
		{
			AddSingleJ_X(p_package, p_tagJ, p_mult, p_C, 0, p_C, p_L + p_L_Add, p_H, p_name);
		}

		/// <summary>
		/// A face that widens by p_C1 at each end (the run of the two end faces) while its own run
		/// is p_C2.
		/// </summary>
		private void FillSingleJ_X_TwoSize(clsJPackage p_package, clsTagJ p_tagJ, int p_mult, int p_C1, int p_C2, int p_L, int p_H, string p_name)
		{
			AddSingleJ_X(p_package, p_tagJ, p_mult, p_C1, p_C1, p_C2, p_L, p_H, p_name);
		}

		/// <summary>
		/// As clsCakeJD.GetSingleJ_Side_1: the bars are spaced up the slant length less one cover,
		/// less the bottom bar already placed at the foot, and all take the mean length of the
		/// face less two covers. For example, L = 2000, runs of 300 at both ends, H = 400, cover 40
		/// and spacing 200: slant 500 - 40 = 460, 3 - 1 = 2 bars a face at 2300 - 80 = 2220.
		/// </summary>
		private void AddSingleJ_X(clsJPackage p_package, clsTagJ p_tagJ, int p_mult, int p_C_Left, int p_C_Right, int p_C, int p_L, int p_H, string p_name)
		{
			string CaleKind = m_parts.GetParaValue("CaleKind");
			clsCaleInfo caleinfo = clsCaleJ.GetCaleInfo(m_work, m_parts, p_tagJ, m_BH, m_CoeMao, m_CoeDaJ);
			int L_Side = (int)Math.Sqrt((double)p_C * p_C + (double)p_H * p_H) - m_BHC;
			int num = Project.clsPub.GetJNum(CaleKind, L_Side, p_tagJ.JMSpace) - 1;
			if (num <= 0) return;

			clsSingleJ singlej = new clsSingleJ(p_tagJ, caleinfo);
			singlej.Name = p_name;
			singlej.Num = num * p_mult;
			singlej.Class = this.m_JClass;
			int len = (p_L + p_L + p_C_Left + p_C_Right) / 2 - 2 * m_BHC;
			if (App.clsFunction.GetJRate(p_tagJ.Rate) == 1)
				singlej.Code = Project.clsPub.GetJCode("001", len);
			else
				singlej.Code = Project.clsPub.GetJCode("000", len);
			p_package.JCollection.Add(singlej);
		}
		#endregion

		#region===综合=================
		/// <summary>
		/// 集水井、电梯井、基敦、基坑综合: one package per row. The row's Kind_Str names the model
		/// (基敦-1..5, 电梯井-1..3, as GetWorkNumPackages_ZH reads them) with its sizes, its bar
		/// marks (J_X, J_Y bottom; J_X_Up, J_Y_Up top; J_Side sides; J_LaJ ties) and its bend
		/// expressions (WZ_Blow, WZ_Up, WZ_Side). A mark left empty adds no bars.
		/// </summary>
		private void CaleJ_ZH()
		{
			for (int i = 0; i < m_parts.Table.Rows.Count; i++)
			{
				int RowID = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "RowID"));
				m_JPackages.AddNewPackage(m_parts.GetOtherParaValue(i, "Name"));
				m_JPackages[i].Num = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));
				string Kind_Str = m_parts.GetOtherParaValue(i, "Kind_Str");
				if (Kind_Str == "") continue;

				PE.Ico.clsIco m_Ico = new PE.Ico.clsIco(Kind_Str);
				clsJPackage pkg = m_JPackages[i];
				string J_X = m_Ico.GetParaValue("J_X");
				string J_Y = m_Ico.GetParaValue("J_Y");
				string J_X_Up = m_Ico.GetParaValue("J_X_Up");
				string J_Y_Up = m_Ico.GetParaValue("J_Y_Up");
				string J_Side = m_Ico.GetParaValue("J_Side");

				if (m_Ico.Name == "基敦-1" || m_Ico.Name == "基敦-2" || m_Ico.Name == "基敦-3" || m_Ico.Name == "基敦-4" || m_Ico.Name == "基敦-5")
				{
					PE.Model_J.clsCakeJD jd = new PE.Model_J.clsCakeJD();
					jd.X = Project.clsPub.ToInt(m_Ico.GetParaValue("X"));
					jd.Y = Project.clsPub.ToInt(m_Ico.GetParaValue("Y"));
					jd.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
					jd.Y1 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y1"));
					// Sizes as GetWorkNumPackages_ZH reads them: types 1-4 are symmetric (types 3
					// and 4 have no slope on the X1 side); type 5 has no X2 slope and its own Y2.
					if (m_Ico.Name == "基敦-5")
					{
						jd.X2 = 0;
						jd.Y2 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y2"));
					}
					else
					{
						jd.X2 = jd.X1;
						jd.Y2 = jd.Y1;
						if (m_Ico.Name == "基敦-3" || m_Ico.Name == "基敦-4") jd.X1 = 0;
					}
					jd.H_B = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B"));
					jd.H_J = Project.clsPub.ToInt(m_Ico.GetParaValue("H_J"));
					jd.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));
					jd.BHC = m_BHC;
					jd.Para_JClass = m_JClass;
					jd.Para_WZ_Blow = m_Ico.GetParaValue("WZ_Blow");
					jd.Para_WZ_Up = m_Ico.GetParaValue("WZ_Up");
					jd.Para_WZ_Side = m_Ico.GetParaValue("WZ_Side");

					AddSingleJ_ZH(pkg, J_X, "基敦-横向底筋", RowID, jd.GetSingleJ_X);
					AddSingleJ_ZH(pkg, J_Y, "基敦-纵向底筋", RowID, jd.GetSingleJ_Y);
					AddSingleJ_ZH(pkg, J_Side, "基敦-坡边筋1", RowID, jd.GetSingleJ_Side_1);
					AddSingleJ_ZH(pkg, J_Side, "基敦-坡边筋2", RowID, jd.GetSingleJ_Side_2);
					AddSingleJ_ZH(pkg, J_Side, "基敦-坡边筋3", RowID, jd.GetSingleJ_Side_3);
					AddSingleJ_ZH(pkg, J_Side, "基敦-坡边筋4", RowID, jd.GetSingleJ_Side_4);
				}
				else if (m_Ico.Name == "电梯井-1")
				{
					PE.Model_J.clsCakeDTJ dtj = new PE.Model_J.clsCakeDTJ();
					// X may be written "width*depth"; a single value means a square plan.
					string[] XX_Arr = m_Ico.GetParaValue("X").Split('*');
					dtj.X = Project.clsPub.ToInt(XX_Arr[0]);
					dtj.Y = dtj.X;
					if (XX_Arr.Length > 1) dtj.Y = Project.clsPub.ToInt(XX_Arr[1]);
					dtj.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
					dtj.X2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X2"));
					dtj.X_D1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X_D1"));
					dtj.X_D2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X_D2"));
					dtj.Y1 = dtj.X1;
					dtj.Y2 = dtj.X2;
					dtj.Y_D1 = dtj.X_D1;
					dtj.Y_D2 = dtj.X_D2;
					dtj.H = Project.clsPub.ToInt(m_Ico.GetParaValue("H"));
					dtj.H_B_Up = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B_Up"));
					dtj.H_B_Blow = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B_Blow"));
					dtj.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));
					dtj.BHC = m_BHC;
					dtj.Para_JClass = m_JClass;
					dtj.Para_WZ_Blow = m_Ico.GetParaValue("WZ_Blow");
					dtj.Para_WZ_Up = m_Ico.GetParaValue("WZ_Up");

					AddSingleJ_ZH(pkg, J_X, "电梯井-横向筋(下排)", RowID, dtj.GetSingleJ_X__Blow);
					AddSingleJ_ZH(pkg, J_Y, "电梯井-纵向筋(下排)", RowID, dtj.GetSingleJ_Y_Blow);
					AddSingleJ_ZH(pkg, J_X_Up, "电梯井-横向筋(上排)", RowID, dtj.GetSingleJ_X_Up);
					AddSingleJ_ZH(pkg, J_Y_Up, "电梯井-纵向筋(上排)", RowID, dtj.GetSingleJ_Y_Up);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-横向筋(侧壁)", RowID, dtj.GetSingleJ_X_Side);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-纵向筋(侧壁)", RowID, dtj.GetSingleJ_Y_Side);
					string J_LaJ = m_Ico.GetParaValue("J_LaJ");
					AddSingleJ_ZH(pkg, J_LaJ, "电梯井-拉接筋1", RowID, (t, c) => dtj.GetSingleJ_LaJie1(t));
					AddSingleJ_ZH(pkg, J_LaJ, "电梯井-拉接筋2", RowID, (t, c) => dtj.GetSingleJ_LaJie2(t));
					AddSingleJ_ZH(pkg, J_LaJ, "电梯井-拉接筋3", RowID, (t, c) => dtj.GetSingleJ_LaJie3(t));
					AddSingleJ_ZH(pkg, J_LaJ, "电梯井-拉接筋4", RowID, (t, c) => dtj.GetSingleJ_LaJie4(t));
				}
				else if (m_Ico.Name == "电梯井-2" || m_Ico.Name == "电梯井-3")
				{
					clsCakeDTJ_1 dtj1 = new clsCakeDTJ_1();
					dtj1.X = Project.clsPub.ToInt(m_Ico.GetParaValue("X"));
					dtj1.X1 = Project.clsPub.ToInt(m_Ico.GetParaValue("X1"));
					dtj1.X2 = Project.clsPub.ToInt(m_Ico.GetParaValue("X2"));
					dtj1.Y = Project.clsPub.ToInt(m_Ico.GetParaValue("Y"));
					dtj1.Y1 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y1"));
					dtj1.Y2 = Project.clsPub.ToInt(m_Ico.GetParaValue("Y2"));
					dtj1.H_B = Project.clsPub.ToInt(m_Ico.GetParaValue("H_B"));
					dtj1.H_J = Project.clsPub.ToInt(m_Ico.GetParaValue("H_J"));
					dtj1.H_D = Project.clsPub.ToInt(m_Ico.GetParaValue("H_D"));
					dtj1.H_K = Project.clsPub.ToInt(m_Ico.GetParaValue("H_K"));
					dtj1.BHC = m_BHC;
					dtj1.Para_JClass = m_JClass;
					dtj1.Para_WZ_Blow = m_Ico.GetParaValue("WZ_Blow");
					dtj1.Para_WZ_Up = m_Ico.GetParaValue("WZ_Up");
					dtj1.Para_WZ_Side = m_Ico.GetParaValue("WZ_Side");

					AddSingleJ_ZH(pkg, J_X, "电梯井-横向底筋", RowID, dtj1.GetSingleJ_X_Blow);
					AddSingleJ_ZH(pkg, J_Y, "电梯井-纵向底筋", RowID, dtj1.GetSingleJ_Y_Blow);
					AddSingleJ_ZH(pkg, J_X_Up, "电梯井-横向筋", RowID, dtj1.GetSingleJ_X_Up);
					AddSingleJ_ZH(pkg, J_Y_Up, "电梯井-纵向筋", RowID, dtj1.GetSingleJ_Y_Up);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-坡边筋1", RowID, dtj1.GetSingleJ_Side_1);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-坡边筋2", RowID, dtj1.GetSingleJ_Side_2);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-坡边筋3", RowID, dtj1.GetSingleJ_Side_3);
					AddSingleJ_ZH(pkg, J_Side, "电梯井-坡边筋4", RowID, dtj1.GetSingleJ_Side_4);
				}
			}
		}

		/// <summary>
		/// Builds one bar group of a 综合 row from its mark through the model's builder.
		/// </summary>
		private void AddSingleJ_ZH(clsJPackage p_package, string p_J, string p_JName, int p_RowID, Func<clsTagJ, clsCaleInfo, clsSingleJ> p_GetSingleJ)
		{
			if (p_J == "") return;
			clsTag tag = new clsTag(p_J);
			clsCaleInfo CaleInfo = clsCaleJ.GetCaleInfo(m_work, m_parts, tag.TagJ, m_BH, m_CoeMao, m_CoeDaJ);
			clsSingleJ singleJ = p_GetSingleJ(tag.TagJ, CaleInfo);
			singleJ.SetID("综合", p_JName, tag.TagJ, p_RowID);
			p_package.JCollection.Add(singleJ);
		}
		#endregion
	}
}
