/*
 * Turns each row of a clsParts table into rebar packages and into work-quantity packages. The
 * constructor loads the parts and reads part-level parameters (BHC_Z, BH_Z, the two coefficients,
 * the steel class and the count rule) into fields that every later method reads. GetGangJPackages
 * walks the rows and fills a clsCakeZD for each one. It makes longitudinal bars through clsCaleJ
 * and GetSingleJ_ZJ, then calls the private GetJCollection_GuJ and GetJCollection_LaJ overloads
 * for hoops and ties. Those helpers turn each segment of a tag into a count expression through
 * clsPub.GetNumWffs. GetWorkNumPackages separately turns each row into material packages driven by
 * the WorkNumSetup parameter.
 */
namespace FenvoRo.Z
{
	using Editor;
	using PE;
	using PE.Config;
	using PE.Format;
	using PE.GJ;
	using PE.Parts;
	using PE.Work;
	using PE.WorkNum;
	using Project;
	using Ruler;
	using System;
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// Holds one loaded part set plus its shared parameters; callers construct it once and then ask
	/// for rebar packages or work-number packages, both of which re-read the whole row table on
	/// each call.
	/// </summary>
	public class clsZD
	{
		/// <summary>
		/// Work object given to the constructor; it supplies the save path and the count rule, and
		/// it is passed to every clsCaleJ.GetCaleInfo call.
		/// </summary>
		private clsWork m_work;
		
		private int m_ID;
		
		/// <summary>
		/// Integer from BHC_Z; it is copied onto each clsCakeZD and subtracted as the last term of
		/// every remaining-height expression.
		/// </summary>
		private int m_BHC;
		
		/// <summary>
		/// Raw BH_Z value; passed to GetCaleInfo and also prefixed to the name of each HNT material
		/// package.
		/// </summary>
		private string m_BH;
		
		private PE.Parts.clsParts m_parts;
		
		private string m_name = "";
		
		/// <summary>
		/// Default "1" is replaced in the constructor by Coe_Mao; it stays a string and is handed
		/// unchanged to GetCaleInfo.
		/// </summary>
		private string m_CoeMao = "1";
		
		/// <summary>
		/// Default "1" is replaced in the constructor by Coe_DaJ and passed to GetCaleInfo
		/// alongside m_CoeMao.
		/// </summary>
		private string m_CoeDaJ = "1";
		
		/// <summary>
		/// Set from the PartsKind parameter through GetGangJClass; it is copied onto every shape
		/// object and applied to all packages at the end of GetGangJPackages.
		/// </summary>
		private string m_JClass = "X";

        /// <summary>
        /// Count rule passed as the first argument of clsPub.GetNumWffs; several calls append "+1"
        /// to it. The constructor overwrites this default with the work parameter value.
        /// </summary>
        private string m_NumCalcKind = "进位";
		
		public clsZD(string p_name, string p_icoKind, int p_ZID, clsWork p_work)
		{
			// PATH is assigned through the type name, so it is a static value shared by every user
			// of clsFunction, and it is set before the parts are loaded.
			clsFunction.PATH = clsPub.Path;
			this.m_name = p_name;
			this.m_ID = p_ZID;
			this.m_work = p_work;
			// Parts are loaded by kind, save path and ID; Work is attached right after so that the
			// parts object can reach the work before any parameter is read.
			this.m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ZID);
			this.m_parts.Work = this.m_work;
			// clsPub.ToInt turns the text parameter into the integer used in arithmetic and in the
			// remaining-height strings.
			this.m_BHC = clsPub.ToInt(this.m_parts.GetParaValue("BHC_Z"));
			this.m_BH = this.m_parts.GetParaValue("BH_Z");
			this.m_CoeMao = this.m_parts.GetParaValue("Coe_Mao");
			this.m_CoeDaJ = this.m_parts.GetParaValue("Coe_DaJ");
			string paraValue = this.m_parts.GetParaValue("PartsKind");
			clsPartsKind clsPartsKind = new clsPartsKind();
            // The steel class depends only on the PartsKind parameter, so one value serves every
            // row of this part.
            this.m_JClass = clsPartsKind.GetGangJClass(paraValue);
            // Replaces the "进位" default with whatever the work returns for this parameter, so all
            // hoop and tie counts follow the work-level setting.
            this.m_NumCalcKind = p_work.GetWorkParaValue("柱箍筋根数计算方式");
		}
		
		/// <summary>
		/// Returns one package per table row, named by the Name column and multiplied by Num. Each
		/// package holds longitudinal bars, full-height hoops and ties, and optionally extra hoops
		/// and ties with a fixed count. The steel class is stamped on everything at the end.
		/// </summary>
		public clsJPackages GetGangJPackages()
		{
			clsJPackages clsJPackages = new clsJPackages();
			for (int row = 0; row < this.m_parts.Table.Rows.Count; row++)
			{
				// RowID becomes the id in every SetID and FillSingleID call for this row, so each
				// bar can be traced back to its row.
				int id = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "RowID"));
				clsCakeZD clsCakeZD = new clsCakeZD();
				string otherParaValue = this.m_parts.GetOtherParaValue(row, "Name");
				int num = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Num"));
				// The package is appended first and then reached by Count - 1. Every later Add in
				// this iteration also targets Count - 1, so this package must remain the last one
				// while the row is processed.
				clsJPackages.AddNewPackage(otherParaValue);
				clsJPackages[clsJPackages.Count - 1].Num = num;
				clsCakeZD.BHC = this.m_BHC;
				clsCakeZD.B = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B"));
				clsCakeZD.H = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H"));
				clsCakeZD.B1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B1"));
				clsCakeZD.H1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H1"));
				clsCakeZD.B2 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B2"));
				clsCakeZD.H2 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H2"));
				clsCakeZD.H_D = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H_D"));
				clsCakeZD.H_J = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H_J"));
				clsCakeZD.Kind = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Kind"));
				clsCakeZD.J = this.m_parts.GetOtherParaValue(row, "J");
				clsCakeZD.J_GuJ = this.m_parts.GetOtherParaValue(row, "J_GuJ");
				// L_GuJ may hold an expression; CalExpression evaluates it before the integer
				// conversion. A positive result replaces H_D as the height used by the hoop and
				// tie helpers.
				clsCakeZD.L_GuJ = clsPub.ToInt(clsPub.CalExpression(this.m_parts.GetOtherParaValue(row, "L_GuJ")));
				clsCakeZD.Kind_GuJ = this.m_parts.GetOtherParaValue(row, "Kind_GuJ");
				clsCakeZD.Kind_LaJin = this.m_parts.GetOtherParaValue(row, "Kind_LaJin");
				clsCakeZD.Para_WZ_Blow = this.m_parts.GetOtherParaValue(row, "WZ_Blow");
				clsCakeZD.Para_WZ_Top = this.m_parts.GetOtherParaValue(row, "WZ_Top");
				clsCakeZD.Para_JClass = this.m_JClass;
				// Only the part named 钢结构柱脚 gets anchorage defaults: an empty top becomes "12*d".
				// For the bottom, empty becomes "W10*d", "M" in any case clears it, and any other
				// value gains a leading W unless it already has one, so "15*d" becomes "W15*d".
				if (this.m_parts.Name == "钢结构柱脚")
				{
					if (clsCakeZD.Para_WZ_Top == "")
					{
						clsCakeZD.Para_WZ_Top = "12*d";
					}
					if (clsCakeZD.Para_WZ_Blow == "")
					{
						clsCakeZD.Para_WZ_Blow = "W10*d";
					}
					else if (clsCakeZD.Para_WZ_Blow.ToUpper() == "M")
					{
						clsCakeZD.Para_WZ_Blow = "";
					}
					else if (clsCakeZD.Para_WZ_Blow.Substring(0, 1).ToUpper() != "W")
					{
						clsCakeZD.Para_WZ_Blow = "W" + clsCakeZD.Para_WZ_Blow;
					}
				}
				clsTag clsTag = new clsTag(clsCakeZD.J);
				clsJCollection clsJCollection = new clsJCollection();
				// Each parsed segment of the longitudinal tag becomes one single bar with its own
				// calculation info, all labelled 柱脚/纵筋 with this row's id.
				for (int i = 0; i < clsTag.TagJList.Count; i++)
				{
					clsCaleInfo p_otherInfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, clsTag.TagJList[i], this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
					clsSingleJ clsSingleJ = clsCakeZD.GetSingleJ_ZJ(clsTag.TagJList[i], p_otherInfo);
					clsSingleJ.SetID("柱脚", "纵筋", clsTag.TagJList[i], id);
					clsJPackages[clsJPackages.Count - 1].Add(clsSingleJ);
				}
				// Full-height hoops and ties are added as two separate collections labelled 箍筋 and
				// 拉筋. The variable created above is simply replaced here.
				clsJCollection = GetJCollection_GuJ(clsCakeZD);
				clsJCollection.FillSingleID("", "箍筋", id);
				clsJPackages[clsJPackages.Count - 1].Add(clsJCollection);
				clsJCollection = GetJCollection_LaJ(clsCakeZD);
				clsJCollection.FillSingleID("", "拉筋", id);
				clsJPackages[clsJPackages.Count - 1].Add(clsJCollection);
				// A positive Num_GuJ adds one more hoop collection and one more tie collection
				// whose count is that literal number, labelled with the -@基础内 suffix; zero or less
				// adds nothing.
				int num2 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Num_GuJ"));
				if (num2 > 0)
				{
					clsJCollection = GetJCollection_GuJ(clsCakeZD, num2.ToString());
					clsJCollection.FillSingleID("", "箍筋-@基础内", id);
					clsJPackages[clsJPackages.Count - 1].Add(clsJCollection);
					clsJCollection = GetJCollection_LaJ(clsCakeZD, num2);
					clsJCollection.FillSingleID("", "拉筋-@基础内", id);
					clsJPackages[clsJPackages.Count - 1].Add(clsJCollection);
				}
			}
			// The class is applied once across all packages after every row has been built.
			clsPub.FillJClass(clsJPackages, this.m_JClass);
			return clsJPackages;
		}
		
		/// <summary>
		/// Builds the full-height hoop collection for one row. It reads the hoop tag for spacing
		/// and segments and the longitudinal tag for the bar count and diameter. It then branches
		/// on Kind and on how many segments the hoop tag has.
		/// </summary>
		private clsJCollection GetJCollection_GuJ(clsCakeZD p_ZD)
		{
			clsJCollection result;
			clsJCollection clsJCollection = new clsJCollection();
			clsSingleJ singleJ = new clsSingleJ();
			clsTag clsTag = new clsTag(p_ZD.J_GuJ);
			clsTag clsTag2 = new clsTag(p_ZD.J);
			// The total longitudinal bar count is divided by 4 with integer division and used as
			// both per-side counts in the rectangular overload; 12 bars give 3 and 14 bars also
			// give 3.
			int num = 0;
			for (int i = 0; i < clsTag2.TagJList.Count; i++)
			{
				num += ((clsJ)clsTag2.TagJList[i]).Num;
			}
			num /= 4;
			// The hoop height defaults to H_D, but a positive L_GuJ overrides it. Only the count
			// expressions use h_D; Hc below still receives H_D.
			int h_D = p_ZD.H_D;
			if (p_ZD.L_GuJ > 0)
			{
				h_D = p_ZD.L_GuJ;
			}
			// For Kind 1 the shape is set through D and J_D and the five-argument
			// GetJCollection_GuJ with calculation info. D is B1, or (B1 + B2) / 2 when tapered; B1
			// = 400 and B2 = 600 give 500.
			if (p_ZD.Kind == 1)
			{
				clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
				clsCakeZ_Rectangle.D = p_ZD.B1;
				// Either B2 > B1 or H2 > H1 triggers the average, but in this branch only the B
				// values enter D.
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.D = (p_ZD.B2 + p_ZD.B1) / 2;
				}
				clsCakeZ_Rectangle.BHC = p_ZD.BHC;
				clsCakeZ_Rectangle.J_D = p_ZD.J;
				clsCakeZ_Rectangle.Hc = p_ZD.H_D;
				clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
				// Kind_GuJ "L" in any case selects 类型11 with a single collection of count "1". It
				// reads only the first segment, and the zone lengths are stored on the shape
				// instead of becoming count expressions.
				if (p_ZD.Kind_GuJ.ToUpper() == "L")
				{
					clsCakeZ_Rectangle.Kind_GuJ = "类型11";
					clsCakeZ_Rectangle.Define_GuJ = "类型11";
					clsCaleInfo p_otherInfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, clsTag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
					if (clsTag.TagJ.Num > 0)
					{
						// The top length spans the gaps between Num hoops; Num = 5 at JMSpace 100
						// gives 400.
						clsCakeZ_Rectangle.Para_Len_JM_Top = (clsTag.TagJ.Num - 1) * clsTag.TagJ.JMSpace;
					}
					else if (clsTag.TagJ.Len > 0)
					{
						int len = clsTag.TagJ.Len;
						int num2 = 0;
						if (clsTag.TagJ.NextLen > 0)
						{
							num2 = clsTag.TagJ.NextLen;
						}
						clsCakeZ_Rectangle.Para_Len_JM_Top = len;
						clsCakeZ_Rectangle.Para_Len_JM_Blow = num2;
					}
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ("1", clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
				}
				else
				{
					clsCakeZ_Rectangle.Kind_GuJ = "类型7";
					clsCakeZ_Rectangle.Define_GuJ = "类型7";
					// With several segments, num3 accumulates the height already covered so that a
					// trailing segment can take the remainder.
					if (clsTag.TagJList.Count > 1)
					{
						int num3 = 0;
						for (int i = 0; i < clsTag.TagJList.Count; i++)
						{
							clsCaleInfo p_otherInfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, clsTag.TagJList[i], this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
							if (((clsJ)clsTag.TagJList[i]).Num > 0)
							{
								clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ("" + ((clsJ)clsTag.TagJList[i]).Num, clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJList[i], p_otherInfo));
								// The first counted segment covers (Num - 1) gaps plus a 50 start
								// offset, and later segments cover Num full gaps; Num = 4 then Num
								// = 3 at 100 give 350 + 300 = 650.
								if (i == 0)
								{
									num3 += (((clsJ)clsTag.TagJList[i]).Num - 1) * clsTag.TagJList[i].JMSpace + 50;
								}
								else
								{
									num3 += ((clsJ)clsTag.TagJList[i]).Num * clsTag.TagJList[i].JMSpace;
								}
							}
							else if (clsTag.TagJList[i].Len > 0)
							{
								string numWffs = "";
								string p_expJA = "";
								if (i > 0)
								{
									numWffs = this.m_NumCalcKind;
									p_expJA = "" + clsTag.TagJList[i].Len;
									num3 += clsTag.TagJList[i].Len;
								}
								else
								{
									numWffs = this.m_NumCalcKind + "+1";
									p_expJA = "" + clsTag.TagJList[i].Len + "-50";
									num3 += clsTag.TagJList[i].Len;
								}
                                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsPub.GetNumWffs(numWffs,
                                    p_expJA, clsTag.TagJList[i].JMSpace), clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJList[i], p_otherInfo));
							}
                            else if (i == clsTag.TagJList.Count - 1)
                            {
                                string numWffs = m_NumCalcKind;
                                string p_expJA = String.Format("{0}-{1}-{2}", h_D, num3, m_BHC);
                                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsPub.GetNumWffs(numWffs,
                                    p_expJA, clsTag.TagJList[i].JMSpace), clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJList[i], p_otherInfo));
                            }
						}
					}
					else
					{
						// With a single segment, one of three layouts follows: a literal count, a
						// length zone, or a uniform run over the whole height.
						clsCaleInfo p_otherInfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, clsTag.TagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
						if (((clsJ)clsTag.TagJ).Num > 0)
						{
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ("" + ((clsJ)clsTag.TagJ).Num, clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
							// The remainder after Num dense hoops is counted at FJMSpace; h_D =
							// 1000 with Num = 3 at 100 covers 250 and yields "1000-250-BHC".
							int num3 = (((clsJ)clsTag.TagJ).Num - 1) * clsTag.TagJ.JMSpace + 50;
							string p_expJA = String.Format("{0}-{1}-{2}", h_D, num3, m_BHC);
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsPub.GetNumWffs(m_NumCalcKind,
                                p_expJA, clsTag.TagJ.FJMSpace), clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
						}
						else if (clsTag.TagJ.Len > 0)
						{
							int len = clsTag.TagJ.Len;
							int num2 = 0;
							string p_expJA = "" + len + "-50";
                            string numWffs = clsPub.GetNumWffs(m_NumCalcKind,
                                p_expJA, clsTag.TagJ.JMSpace);
							if (clsTag.TagJ.NextLen > 0)
							{
								num2 = clsTag.TagJ.NextLen;
								p_expJA = "" + num2 + "-" + m_BHC;
                                numWffs = numWffs + "+" + clsPub.GetNumWffs(m_NumCalcKind,
                                    p_expJA, clsTag.TagJ.JMSpace);
							}
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(numWffs, 
                                clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
							p_expJA = h_D + "-" + len;
							if (num2 > 0)
							{
                                p_expJA = p_expJA + "-" + num2;
							}
							else
							{
                                p_expJA = p_expJA + "-" + m_BHC;
							}
                            numWffs = clsPub.GetNumWffs(m_NumCalcKind + "+1", 
                                p_expJA, clsTag.TagJ.FJMSpace);
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(numWffs, 
                                clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
						}
						else
						{
							// With neither a count nor a length, the whole height less the 50
							// offset and BHC is counted at JMSpace with "+1".
							string p_expJA = h_D + "-50-" + m_BHC;
							string numWffs = clsPub.GetNumWffs(m_NumCalcKind + "+1", 
                                p_expJA, clsTag.TagJ.JMSpace);
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(numWffs, 
                                clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTag.TagJ, p_otherInfo));
						}
					}
				}
			}
			else
			{
				// For other kinds B and H start at B1 and H1; when tapered both become averages,
				// so B1 = 400, B2 = 600, H1 = H2 = 500 give 500 by 500.
				clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
				clsCakeZ_Rectangle.B = p_ZD.B1;
				clsCakeZ_Rectangle.H = p_ZD.H1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.H1 + p_ZD.H2) / 2;
				}
				clsCakeZ_Rectangle.BHC = p_ZD.BHC;
				clsCakeZ_Rectangle.Hc = p_ZD.H_D;
				clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
				if (clsTag.TagJList.Count > 1)
				{
					int num3 = 0;
					for (int i = 0; i < clsTag.TagJList.Count; i++)
					{
						if (((clsJ)clsTag.TagJList[i]).Num > 0)
						{
							// The rectangular overload takes B, H, the count, the per-side bar
							// number twice, the diameter of the first longitudinal segment and
							// Kind_GuJ; no calculation info is passed.
							clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, clsCakeZ_Rectangle.H, "" + ((clsJ)clsTag.TagJList[i]).Num, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJList[i]));
							if (i == 0)
							{
								num3 += (((clsJ)clsTag.TagJList[i]).Num - 1) * clsTag.TagJList[i].JMSpace + 50;
							}
							else
							{
								num3 += ((clsJ)clsTag.TagJList[i]).Num * clsTag.TagJList[i].JMSpace;
							}
						}
						else if (clsTag.TagJList[i].Len > 0)
						{
							string numWffs = "";
							string p_expJA = "";
							if (i > 0)
							{
								numWffs = this.m_NumCalcKind;
								p_expJA = "" + clsTag.TagJList[i].Len;
								num3 += clsTag.TagJList[i].Len;
							}
							else
							{
								numWffs = this.m_NumCalcKind + "+1";
								p_expJA = "" + clsTag.TagJList[i].Len + "-50";
								num3 += clsTag.TagJList[i].Len;
							}
                            clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                                clsCakeZ_Rectangle.H, clsPub.GetNumWffs(numWffs, p_expJA, clsTag.TagJList[i].JMSpace), 
                                num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJList[i]));
						}
                        else if (i == clsTag.TagJList.Count - 1)
                        {
                            string numWffs = m_NumCalcKind;
                            string p_expJA = String.Format("{0}-{1}-{2}", h_D, num3, m_BHC);
                            clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                                clsCakeZ_Rectangle.H, clsPub.GetNumWffs(numWffs, p_expJA, clsTag.TagJList[i].JMSpace), 
                                num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJList[i]));
                        }
					}
				}
				else if (((clsJ)clsTag.TagJ).Num > 0)
				{
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, clsCakeZ_Rectangle.H, "" + ((clsJ)clsTag.TagJ).Num, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJ));
					int num3 = (((clsJ)clsTag.TagJ).Num - 1) * clsTag.TagJ.JMSpace + 50;
					string p_expJA = String.Format("{0}-{1}-{2}", h_D, num3, m_BHC);
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                        clsCakeZ_Rectangle.H, clsPub.GetNumWffs(m_NumCalcKind, 
                        p_expJA, clsTag.TagJ.FJMSpace), num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJ));
				}
				else if (clsTag.TagJ.Len > 0)
				{
					int len = clsTag.TagJ.Len;
					int num2 = 0;
					string p_expJA = "" + len + "-50";
                    string numWffs = clsPub.GetNumWffs(m_NumCalcKind,
                        p_expJA, clsTag.TagJ.JMSpace);
					if (clsTag.TagJ.NextLen > 0)
					{
						num2 = clsTag.TagJ.NextLen;
						p_expJA = "" + num2 + "-" + m_BHC;
                        numWffs = numWffs + "+" + clsPub.GetNumWffs(m_NumCalcKind,
                            p_expJA, clsTag.TagJ.JMSpace);
					}
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                        clsCakeZ_Rectangle.H, numWffs, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJ));
                    p_expJA = h_D + "-" + len;
                    if (num2 > 0)
                    {
                        p_expJA = p_expJA + "-" + num2;
                    }
                    else
                    {
                        p_expJA = p_expJA + "-" + m_BHC;
                    }
                    numWffs = clsPub.GetNumWffs(m_NumCalcKind + "+1", 
                        p_expJA, clsTag.TagJ.FJMSpace);
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                        clsCakeZ_Rectangle.H, numWffs, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJ));
				}
				else
				{
					string p_expJA = h_D + "-50-" + m_BHC;
					string numWffs = clsPub.GetNumWffs(m_NumCalcKind + "+1", 
                        p_expJA, clsTag.TagJ.JMSpace);
					clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, 
                        clsCakeZ_Rectangle.H, numWffs, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTag.TagJ));
				}
			}
			result = clsJCollection;
			return result;
		}
		
		/// <summary>
		/// Builds a hoop collection whose count is the given string instead of a height-derived
		/// expression. Kind 1 always uses 类型7 here, with no check for "L".
		/// </summary>
		private clsJCollection GetJCollection_GuJ(clsCakeZD p_ZD, string p_numWffs)
		{
			clsJCollection result;
			clsJCollection clsJCollection = new clsJCollection();
			clsSingleJ clsSingleJ = new clsSingleJ();
			clsTag clsTag = new clsTag(p_ZD.J_GuJ);
			clsTag clsTag2 = new clsTag(p_ZD.J);
			int num = 0;
			for (int i = 0; i < clsTag2.TagJList.Count; i++)
			{
				num += ((clsJ)clsTag2.TagJList[i]).Num;
			}
			num /= 4;
			clsTagJ clsTagJ = new clsTagJ();
			// With several hoop segments the second one supplies spacing and size; otherwise the
			// only segment is used.
			if (clsTag.TagJList.Count > 1)
			{
				clsTagJ = clsTag.TagJList[1];
			}
			else
			{
				clsTagJ = clsTag.TagJ;
			}
			if (p_ZD.Kind == 1)
			{
				clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
				clsCakeZ_Rectangle.D = p_ZD.B1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.D = (p_ZD.B2 + p_ZD.B1) / 2;
				}
				clsCakeZ_Rectangle.BHC = p_ZD.BHC;
				clsCakeZ_Rectangle.J_D = p_ZD.J;
				clsCakeZ_Rectangle.Hc = p_ZD.H_D;
				clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
				clsCakeZ_Rectangle.Kind_GuJ = "类型7";
				clsCakeZ_Rectangle.Define_GuJ = "类型7";
				clsCaleInfo p_otherInfo = clsCaleJ.GetCaleInfo(this.m_work, this.m_parts, clsTagJ, this.m_BH, this.m_CoeMao, this.m_CoeDaJ);
                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(p_numWffs,
                    clsCakeZ_Rectangle.Kind_GuJ, clsCakeZ_Rectangle.Define_GuJ, clsTagJ, p_otherInfo));
			}
			else
			{
				clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
				clsCakeZ_Rectangle.B = p_ZD.B1;
				clsCakeZ_Rectangle.H = p_ZD.H1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.H1 + p_ZD.H2) / 2;
				}
				clsCakeZ_Rectangle.BHC = p_ZD.BHC;
				clsCakeZ_Rectangle.Hc = p_ZD.H_D;
				clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
				clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_GuJ(clsCakeZ_Rectangle.B, clsCakeZ_Rectangle.H, p_numWffs, num, num, ((clsJ)clsTag2.TagJ).Dia, p_ZD.Kind_GuJ, clsTagJ));
			}
			result = clsJCollection;
			return result;
		}
		
		/// <summary>
		/// Builds the full-height tie collection with the same segment and remainder rules as the
		/// hoops. It goes through GetJCollection_LaJ_WithRamus with Kind_LaJin and passes no
		/// calculation info.
		/// </summary>
		private clsJCollection GetJCollection_LaJ(clsCakeZD p_ZD)
		{
			clsJCollection result;
			clsJCollection clsJCollection = new clsJCollection();
			clsTag clsTag = new clsTag(p_ZD.J_GuJ);
			clsSingleJ clsSingleJ = new clsSingleJ();
			clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
			if (p_ZD.Kind == 1)
			{
				clsCakeZ_Rectangle.B = p_ZD.B1;
				// For Kind 1 both sides are taken from B, giving a square of B1, or of (B1 + B2) /
				// 2 when tapered.
				clsCakeZ_Rectangle.H = p_ZD.B1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.B1 + p_ZD.B2) / 2;
				}
			}
			else
			{
				clsCakeZ_Rectangle.B = p_ZD.B1;
				clsCakeZ_Rectangle.H = p_ZD.H1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.H1 + p_ZD.H2) / 2;
				}
			}
			clsCakeZ_Rectangle.BHC = p_ZD.BHC;
			clsCakeZ_Rectangle.Hc = p_ZD.H_D;
			clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
			// As for hoops, a positive L_GuJ replaces H_D as the height the tie counts are spread
			// over.
			int num = p_ZD.H_D;
			if (p_ZD.L_GuJ > 0)
			{
				num = p_ZD.L_GuJ;
			}
			if (clsTag.TagJList.Count > 1)
			{
				int num2 = 0;
				for (int i = 0; i < clsTag.TagJList.Count; i++)
				{
					if (((clsJ)clsTag.TagJList[i]).Num > 0)
					{
						clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus("" + ((clsJ)clsTag.TagJList[i]).Num, p_ZD.Kind_LaJin, clsTag.TagJList[i]));
						if (i == 0)
						{
							// The first counted tie segment adds (Num - 1) gaps plus the 50
							// offset, and later ones add Num gaps; this total feeds the trailing
							// remainder.
							num2 += (((clsJ)clsTag.TagJList[i]).Num - 1) * clsTag.TagJList[i].JMSpace + 50;
						}
						else
						{
							num2 += ((clsJ)clsTag.TagJList[i]).Num * clsTag.TagJList[i].JMSpace;
						}
					}
					else if (clsTag.TagJList[i].Len > 0)
					{
						string numWffs = "";
						string p_expJA = "";
						if (i > 0)
						{
							numWffs = this.m_NumCalcKind;
							p_expJA = "" + clsTag.TagJList[i].Len;
							num2 += clsTag.TagJList[i].Len;
						}
						else
						{
							numWffs = this.m_NumCalcKind + "+1";
							p_expJA = "" + clsTag.TagJList[i].Len + "-50";
							num2 += clsTag.TagJList[i].Len;
						}
                        clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(clsPub.GetNumWffs(numWffs, p_expJA, clsTag.TagJList[i].JMSpace), p_ZD.Kind_LaJin, clsTag.TagJList[i]));
					}
                    else if (i == clsTag.TagJList.Count - 1)
                    {
                        string numWffs = this.m_NumCalcKind;
                        string p_expJA = String.Format("{0}-{1}-{2}", num, num2, m_BHC);
                        clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(clsPub.GetNumWffs(numWffs, p_expJA, clsTag.TagJList[i].JMSpace), p_ZD.Kind_LaJin, clsTag.TagJList[i]));
                    }
				}
			}
			else if (((clsJ)clsTag.TagJ).Num > 0)
			{
				clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus("" + ((clsJ)clsTag.TagJ).Num, p_ZD.Kind_LaJin, clsTag.TagJ));
				// The remainder after the counted ties uses FJMSpace, matching the hoop layout
				// above.
				int num2 = (((clsJ)clsTag.TagJ).Num - 1) * clsTag.TagJ.JMSpace + 50;
				string p_expJA = String.Format("{0}-{1}-{2}", num, num2, m_BHC);
                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(clsPub.GetNumWffs(m_NumCalcKind,
                    p_expJA, clsTag.TagJ.FJMSpace), p_ZD.Kind_LaJin, clsTag.TagJ));
			}
			else if (clsTag.TagJ.Len > 0)
			{
				// A length zone plus an optional NextLen zone form one count string, and the
				// middle height is counted at FJMSpace with "+1".
				int len = clsTag.TagJ.Len;
				int num3 = 0;
				string p_expJA = "" + len + "-50";
                string numWffs = clsPub.GetNumWffs(m_NumCalcKind,  
                    p_expJA, clsTag.TagJ.JMSpace);
				if (clsTag.TagJ.NextLen > 0)
				{
					num3 = clsTag.TagJ.NextLen;
					p_expJA = "" + num3 + "-" + m_BHC;
                    numWffs = numWffs + "+" + clsPub.GetNumWffs(m_NumCalcKind,
                        p_expJA, clsTag.TagJ.JMSpace);
				}
                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(numWffs,
                    p_ZD.Kind_LaJin, clsTag.TagJ));
                p_expJA = num + "-" + len;
                if (num3 > 0)
                {
                    p_expJA = p_expJA + "-" + num3;
                }
                else
                {
                    p_expJA = p_expJA + "-" + m_BHC;
                }
                numWffs = clsPub.GetNumWffs(m_NumCalcKind + "+1", 
                    p_expJA, clsTag.TagJ.FJMSpace);
                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(numWffs, 
                    p_ZD.Kind_LaJin, clsTag.TagJ));
			}
			else
			{
                string p_expJA = num + "-50-" + m_BHC;
                // This fallback passes the literal "进位+1" as the rule, so m_NumCalcKind does not
                // affect this case.
                string numWffs = clsPub.GetNumWffs("进位+1",
                    p_expJA, clsTag.TagJ.JMSpace);
                clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(numWffs,
                    p_ZD.Kind_LaJin, clsTag.TagJ));
			}
			result = clsJCollection;
			return result;
		}
		
		/// <summary>
		/// Builds a tie collection with the literal count p_num, using the second tie segment when
		/// present. Unlike the full-height version, Hc is not set on the shape.
		/// </summary>
		private clsJCollection GetJCollection_LaJ(clsCakeZD p_ZD, int p_num)
		{
			clsJCollection result;
			clsJCollection clsJCollection = new clsJCollection();
			clsTag clsTag = new clsTag(p_ZD.J_GuJ);
			clsSingleJ clsSingleJ = new clsSingleJ();
			clsCakeZ_Rectangle clsCakeZ_Rectangle = new clsCakeZ_Rectangle();
			if (p_ZD.Kind == 1)
			{
				clsCakeZ_Rectangle.B = p_ZD.B1;
				clsCakeZ_Rectangle.H = p_ZD.B1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.B1 + p_ZD.B2) / 2;
				}
			}
			else
			{
				clsCakeZ_Rectangle.B = p_ZD.B1;
				clsCakeZ_Rectangle.H = p_ZD.H1;
				if (p_ZD.B2 > p_ZD.B1 || p_ZD.H2 > p_ZD.H1)
				{
					clsCakeZ_Rectangle.B = (p_ZD.B1 + p_ZD.B2) / 2;
					clsCakeZ_Rectangle.H = (p_ZD.H1 + p_ZD.H2) / 2;
				}
			}
			clsCakeZ_Rectangle.BHC = p_ZD.BHC;
			clsCakeZ_Rectangle.Para_JClass = this.m_JClass;
			clsTagJ clsTagJ = new clsTagJ();
			if (clsTag.TagJList.Count > 1)
			{
				clsTagJ = clsTag.TagJList[1];
			}
			else
			{
				clsTagJ = clsTag.TagJ;
			}
			clsJCollection.Add(clsCakeZ_Rectangle.GetJCollection_LaJ_WithRamus(p_num.ToString(), p_ZD.Kind_LaJin, clsTagJ));
			result = clsJCollection;
			return result;
		}
		
		/// <summary>
		/// Builds one work-number package per row, carrying the row's name and count. The
		/// WorkNumSetup value is read once and gives every row the same material list.
		/// </summary>
		public clsWorkNumPackages GetWorkNumPackages()
		{
			clsWorkNumPackages clsWorkNumPackages = new clsWorkNumPackages();
			string paraValue = this.m_parts.GetParaValue("WorkNumSetup");
			for (int row = 0; row < this.m_parts.Table.Rows.Count; row++)
			{
				clsCakeZD clsCakeZD = new clsCakeZD();
				string otherParaValue = this.m_parts.GetOtherParaValue(row, "Name");
				int num = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Num"));
				clsCakeZD.B = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B"));
				clsCakeZD.H = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H"));
				clsCakeZD.B1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B1"));
				clsCakeZD.H1 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H1"));
				clsCakeZD.B2 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "B2"));
				clsCakeZD.H2 = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H2"));
				clsCakeZD.H_D = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "H_D"));
				clsCakeZD.Kind = clsPub.ToInt(this.m_parts.GetOtherParaValue(row, "Kind"));
				clsCakeZD.Cross_Left = this.m_parts.GetOtherParaValue(row, "Cross_Left");
				clsCakeZD.Cross_Top = this.m_parts.GetOtherParaValue(row, "Cross_Top");
				clsCakeZD.Cross_Right = this.m_parts.GetOtherParaValue(row, "Cross_Right");
				clsCakeZD.Cross_Down = this.m_parts.GetOtherParaValue(row, "Cross_Down");
				clsCakeZD.T_Concrete = this.m_parts.GetOtherParaValue(row, "T_Concrete");
				clsCakeZD.T_Template = this.m_parts.GetOtherParaValue(row, "T_Template");
				clsWorkNumPackage clsWorkNumPackage = new clsWorkNumPackage();
				clsWorkNumPackage.PartsName = otherParaValue;
				clsWorkNumPackage.PartsNum = num;
				// AddMatePackage expands the setup string into the material entries walked by
				// MateCount below.
				clsWorkNumPackage.AddMatePackage(paraValue);
				for (int i = 0; i < clsWorkNumPackage.MateCount; i++)
				{
					// HNT gets the m_BH prefix on its name and the expression from GetWffs_V, and
					// MB gets GetWffs_M; both use an empty unit.
					if (clsWorkNumPackage.GetMatePackage(i).Code == "HNT")
					{
						// The package is new for each row, so the prefix is applied once per
						// material entry and never stacks.
						clsWorkNumPackage.GetMatePackage(i).Name = this.m_BH + clsWorkNumPackage.GetMatePackage(i).Name;
						string p_whz = "";
						p_whz = clsCakeZD.GetWffs_V();
						string p_unit = "";
						clsWorkNumPackage.GetMatePackage(i).AddWffs(new clsWffs(p_whz, p_unit));
					}
					else if (clsWorkNumPackage.GetMatePackage(i).Code == "MB")
					{
						string p_whz = "";
						p_whz = clsCakeZD.GetWffs_M();
						string p_unit = "";
						clsWorkNumPackage.GetMatePackage(i).AddWffs(new clsWffs(p_whz, p_unit));
					}
					else
					{
						// Any other material code is handed to clsCaleWorkNum with the package and
						// the entry index.
						clsCaleWorkNum.CaleOtherWorkNum(clsWorkNumPackage, i);
					}
				}
				clsWorkNumPackages.Add(clsWorkNumPackage);
			}
			return clsWorkNumPackages;
		}
	}
}
