/*
 * Builds the reinforcement lists for strip foundations, one package per row of the parts table.
 * CaleJ_TJ walks the rows and splits each row's comma-separated section codes into runs of
 * consecutive codes whose sections compare equal. For each run it sums the matching segment
 * lengths from "L" and adjusts the ends for overhangs and joint kinds. It then calls CaleJ_TJ and
 * CaleJ_TJ_Up for foundation bars, CaleJ_JCL for foundation beams and CaleJ_QL for ring beams.
 * Every calculator appends clsSingleJ entries to the last package in m_JPackages, which
 * GetGangJPackages returns after tagging bar classes.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Ruler;
using Project;
using App;
using PE;
using PE.Ico;
using PE.GJ;
using PE.Format;

namespace FenvoRo.Other
{
	/// <summary>
	/// 基础条基钢筋计算.
	/// </summary>
	public class clsTJ
	{
		/// <summary>
		/// Source of every section lookup and every table and parameter read; the constructor
		/// builds it from the section kind, the save path and the ID.
		/// </summary>
		private PE.Parts.clsParts m_parts = null;
		private PE.Work.clsWork m_work = null;
		private string m_name = "";
		/// <summary>
		/// Concrete cover for foundation bars, from "BHC_J". GetLf_TJ, the distribution-bar lengths
		/// and the stirrup end lengths in CaleJ_JCL subtract it; ring beams and beam bars read
		/// their own covers.
		/// </summary>
		private int m_BHC = 0;
		private string m_BH = "";
		private string m_JClass = "";
		private clsCakeDJs m_DJs = null;

		public PE.Parts.clsParts Parts
		{
			get { return this.m_parts; }
		}

		public PE.Work.clsWork Work
		{
			get { return this.m_work; }
		}

		public string ConcreteTab
		{
			get { return m_BH; }
		}

		/// <summary>
		/// Read fresh from the parts on every access, unlike ConcreteTab, which is cached in the
		/// constructor.
		/// </summary>
		public string ConcreteTab_QL
		{
			get { return m_parts.GetParaValue("BH_QL"); }
		}
        
		/// <summary>
		/// These two coefficients are passed unchanged to every Project.clsCaleJ.GetCaleInfo call,
		/// together with m_KZRate and m_BH, so they shape all anchorage and lap values.
		/// </summary>
		private string m_CoeMao = "1";
		private string m_CoeDaJ = "1";
		/// <summary>
		/// Grade key passed to GetCaleInfo; it comes from the part's "JKind", or from the work's
		/// JRate when that is empty.
		/// </summary>
		private string m_KZRate="";

		/// <summary>
		/// Built once with the object and never cleared here, so each CaleJ_TJ run appends more
		/// packages to the ones already present.
		/// </summary>
		private PE.GJ.clsJPackages m_JPackages = new clsJPackages();

		/// <summary>
		/// Base count-rounding mode; callers append "+1" or "-1" to form the mode strings passed to
		/// GetJNum and GetNumWffs. The constructor overwrites this default with the work parameter.
		/// </summary>
		private string m_NumCalcKind = "进位";

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_name">构件名称(条基).</param>
		/// <param name="p_icoKind">图元名称.</param>
		/// <param name="p_ID">图元ID(从0开始).</param>
		/// <param name="p_work">工程.</param>
		public clsTJ( string p_name , 
			string p_icoKind , int p_ID , PE.Work.clsWork p_work )
		{
			// Sets a static path on Ruler.clsFunction, so the assignment affects every user of
			// that class and not just this instance.
			Ruler.clsFunction.PATH = Project.clsPub.Path;
			m_name = p_name;
			m_work = p_work;
			// The work must be assigned to the parts right after construction, because later
			// parameter and table reads go through m_parts.
			m_parts = new PE.Parts.clsParts( p_icoKind , p_work.SavePath , p_ID);
			m_parts.Work = m_work;
			m_BHC = Project.clsPub.ToInt( m_parts.GetParaValue("BHC_J") );
			m_BH = m_parts.GetParaValue("BH_J");

			m_CoeMao = m_parts.GetParaValue("Coe_Mao");
			m_CoeDaJ = m_parts.GetParaValue("Coe_DaJ");

			string partsKind = m_parts.GetParaValue("PartsKind");
			PE.Config.clsPartsKind pk = new PE.Config.clsPartsKind();
			// Bar class for every entry this object creates, derived from the part's "PartsKind";
			// GetGangJPackages applies it again to the whole package set.
			m_JClass = pk.GetGangJClass(partsKind);

			m_DJs = new clsCakeDJs(this.m_work.SavePath);

			m_KZRate = m_parts.GetParaValue("JKind");
			// An empty per-part grade falls back to the work-wide rate.
			if(m_KZRate == "") m_KZRate = m_parts.Work.WorkInfo.JRate;

			// The work-level setting replaces the "进位" default, so an empty setting leaves the
			// base mode empty and only "+1"/"-1" remain in the mode strings.
			m_NumCalcKind = m_work.GetWorkParaValue("基础部分钢筋根数计算方式");
		}
        
		/// <summary>
		/// 获得钢筋.
		/// </summary>
		/// <returns></returns>
		public PE.GJ.clsJPackages GetGangJPackages()
		{
			// Runs the full calculation first, so each call adds a fresh set of packages to the
			// shared list before it is returned.
			CaleJ_TJ();
			
			// FillJClass fills the bar class across the packages after every calculator has added
			// its entries.
			Project.clsPub.FillJClass( m_JPackages , m_JClass );
			return m_JPackages;
		}


		/// <summary>
		/// Returns the first comma-separated token, e.g. "A,B,C" gives "A"; a string with no comma
		/// is returned whole, and "" returns "".
		/// </summary>
		public string GetStartCode( string p_Code )
		{
			if( p_Code == "" ) return "";
			else
			{
				string t=p_Code;
				string[] tags =t.Split(',');
				return tags[0];
			}
		}

		/// <summary>
		/// Returns the last comma-separated token, e.g. "A,B,C" gives "C"; with one code the start
		/// and end codes are the same.
		/// </summary>
		public string GetEndCode( string p_Code )
		{
			if( p_Code == "" ) return "";
			else
			{
				string t=p_Code;
				string[] tags =t.Split(',');
				return tags[tags.Length-1];
			}
		}

		/// <summary>
		/// 计算条基钢筋.
		/// </summary>
		public void CaleJ_TJ()
		{
			// Main loop: one pass per table row, with progress shown through LoadStatusForm.
			// Within a row, the foundation, foundation-beam and ring-beam blocks each run their
			// own grouping of the code list, because each uses a different equality test.
			string p_Kind = "";

			int i = 0;
			int RowID = 0;
			int num = 0;

			string p_Time = m_parts.GetParaValue("SFY");

			// Progress uses the row index, so skipped rows still advance the bar through the
			// values set in later rows.
			Project.clsPub.LoadStatusForm.SetMaxValue1( m_parts.Table.Rows.Count );
			for( int n = 0 ; n < m_parts.Table.Rows.Count ; n ++ )
			{
				RowID = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "RowID") );
				p_Kind = m_parts.GetOtherParaValue( n , "CalcKind");
				// Rows whose CalcKind starts with "2" are skipped before a package is created, so
				// they produce no package at all.
				if(p_Kind.Length >= 1 && p_Kind.Substring(0,1) == "2")
				{
					//独立基础
					continue;
				}
				// The per-row setup string switches off individual groups: a zero state for "基础",
				// "基梁" or "圈梁" clears the flag for foundation bars, foundation beams or ring
				// beams. All three default to on.
				string sqState= m_parts.GetOtherParaValue( n , "SetupCalcResult_Str");

				bool flag_WJC = true;
				bool flag_J = true;
				bool flag_L = true ;

				if(Project.clsPub.GetSetupCalcState_J(sqState,"基础") == 0)
				{
					flag_J = false;
				}
				if(Project.clsPub.GetSetupCalcState_J(sqState,"基梁") == 0)
				{
					flag_L = false;
				}
				if(Project.clsPub.GetSetupCalcState_J(sqState,"圈梁") == 0)
				{
					flag_WJC = false;
				}

				// The package name is the row Name, with "(Place)" appended when Place is set,
				// e.g. "TJ1" and "A" give "TJ1(A)".
				string name = m_parts.GetOtherParaValue( n , "Name");

				string place = m_parts.GetOtherParaValue( n , "Place");
				if(place != "") name += "(" + place + ")";

				Project.clsPub.LoadStatusForm.SetSM1("计算：" + name);
				Project.clsPub.LoadStatusForm.SetValue1( n );
				Project.clsPub.LoadStatusForm.Refresh();
				//------构件个数
				num = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "Num") );
				// A missing or zero count is treated as one piece.
				if(num == 0) num = 1;

				// The new package is always the last one, and every later call for this row writes
				// into m_JPackages[Count - 1]; adding another package mid-row would redirect those
				// bars.
				this.m_JPackages.AddNewPackage( name );
				this.m_JPackages[ this.m_JPackages.Count - 1 ].Num			= num;
				
				// Initial value only; inside the guarded block tmpLen is recomputed for every run
				// from the split "L" list.
				int tmpLen = Project.clsPub.ToInt( Project.clsPub.CalExpression( m_parts.GetOtherParaValue( n , "L") ) );
				string tmpCode = m_parts.GetOtherParaValue( n , "Code");
				string kind_L = m_parts.GetOtherParaValue( n , "Kind_Left");
				string kind_R = m_parts.GetOtherParaValue( n , "Kind_Right");
				string code_L = m_parts.GetOtherParaValue( n , "Code_Left");
				string code_R = m_parts.GetOtherParaValue( n , "Code_Right");
				string tmpCross = m_parts.GetOtherParaValue( n , "Cross");
				// Parts named "条形基础 v1" take their foundation crossings from "Cross_HNT" instead
				// of "Cross".
				if(m_parts.Name == "条形基础 v1")
				{
					tmpCross = m_parts.GetOtherParaValue( n , "Cross_HNT");
				}
				string tmpCross_GZ = m_parts.GetOtherParaValue( n , "Cross_GZ");
				string tmpCross_DJ = m_parts.GetOtherParaValue( n , "Cross_DJ");

				// A row with no codes or without both end kinds keeps its empty package and gets
				// no bars.
				if( tmpCode != "" && kind_L != "" && kind_R != "" )
				{
					// ss, szZ and the cross arrays are parallel: index k describes segment k, its
					// length in "L", and what crosses it. Shorter arrays are tolerated by the
					// bounds checks in the loops below.
					string[] ss = tmpCode.Split(',');
					string[] szZ = m_parts.GetOtherParaValue( n , "L").Split(',');

					string[] szCross = tmpCross.Split(',');
					string[] szCross_GZ = tmpCross_GZ.Split(',');
					string[] szCross_DJ = tmpCross_DJ.Split(',');

					// B1..B4 are the row's overhang widths at the two ends; B1+B2 and B3+B4 being
					// zero means that end has no overhang adjustment.
					int B1 = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "B1") );
					int B2 = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "B2") );
					int B3 = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "B3") );
					int B4 = Project.clsPub.ToInt( m_parts.GetOtherParaValue( n , "B4") );
					
					// Both corbels take their widths in the same order: left gets B2 then B1,
					// right gets B3 then B4, so the widths subtracted at the ends below (B2, B3)
					// come first.
					clsCorbeling clsLeftCorbel = new clsCorbeling( m_parts , this.m_work,
						kind_L , code_L , GetStartCode(tmpCode) , this , B2 , B1 );

					clsCorbeling clsRightCorbel = new clsCorbeling( m_parts , this.m_work , 
						kind_R , code_R , GetEndCode(tmpCode) , this , B3 , B4 );

					// When an end has overhang widths, its foundation inner and outer widths are
					// both replaced by half their sum, e.g. B1=600 and B2=400 give 500 for both.
					if(B1+B2 != 0)
					{
						clsLeftCorbel.B_Out_J = Project.clsPub.ToInt( (B1+B2)/2 );
						clsLeftCorbel.B_In_J = clsLeftCorbel.B_Out_J;
					}

					if(B3+B4 != 0)
					{
						clsRightCorbel.B_Out_J = Project.clsPub.ToInt( (B3+B4)/2 );
						clsRightCorbel.B_In_J = clsRightCorbel.B_Out_J;
					}

					// Foundation pass. The loop variable i is advanced inside the body to the end
					// of each run, so each run is handled once.
					for( i = 0 ; i < ss.Length ; i ++ )
					{
						int SPos = i;//起始位置
						int EPos = i;//结束位置

						string Code = ss[i];
						// Codes with no matching section are skipped; that segment contributes no
						// bars and is not part of any run.
						clsIco ico_j=Project.clsPub.GetIcoFormPartsByTagValue( m_parts , Code ); 
						if(ico_j==null)
						{
							continue;
						}

						//看哪一段位置相同
						for( int k = i + 1 ; k < ss.Length ; k ++ )
						{
							// Each following code whose section ComparingJM_J reports equal
							// extends the run and moves i with it; the first mismatch ends the
							// run. For "A,A,B" with A sections equal, the runs are 0..1 and 2..2.
							string tmpStr = ss[k];
							if(ComparingJM_J(Code,tmpStr))
							{
								EPos = k;
								i = k;
							}
							else
								break;
						}

						// Run length is the sum of the evaluated "L" entries for the run, e.g.
						// "3000,2000,1500" gives 5000 for run 0..1; missing entries add nothing.
						tmpLen = 0;
						for( int k = SPos ; k <= EPos ; k ++ )
						{
							if(k < szZ.Length) tmpLen += Project.clsPub.ToInt( Project.clsPub.CalExpression(szZ[k]) );
						}

						// At the row's first segment an overhang end swaps its inner width for the
						// averaged one: with B1=600 and B2=400, 5000 - 400 + 500 = 5100.
						if(SPos == 0)
						{
							//端点
							if(B1 + B2 != 0)
							{
								//有挑出
								tmpLen = tmpLen - B2 + clsLeftCorbel.B_In_J;
							}
						}
						
						// The same adjustment at the row's last segment uses B3 and the right
						// corbel.
						if(EPos == ss.Length -1)
						{
							//端点
							if(B3 + B4 != 0)
							{
								//有挑出
								tmpLen = tmpLen - B3 + clsRightCorbel.B_In_J;
							}
						}

						// Run end values start from the corbels and are zeroed below for ends
						// inside the row.
						int tmpB_Out1 = clsLeftCorbel.B_Out_J;
						int tmpB_In1 = clsLeftCorbel.B_In_J;
						int tmpB_In2 = clsRightCorbel.B_In_J;
						int tmpB_Out2 = clsRightCorbel.B_Out_J;
						
						int tmpB_Out_Up1 = clsLeftCorbel.B_Out_J_Up;
						int tmpB_In_Up1 = clsLeftCorbel.B_In_J_Up;
						int tmpB_In_Up2 = clsRightCorbel.B_In_J_Up;
						int tmpB_Out_Up2 = clsRightCorbel.B_Out_J_Up;

						string tmp_LeftCorbelKind = kind_L;
						string tmp_RightCorbelKind = kind_R;
						// A run that does not start the row meets the previous run end to end, so
						// its left side gets no overhang and the kind "对接".
						if(SPos > 0)
						{
							tmpB_Out1 = 0;
							tmpB_In1 = 0;

							tmpB_Out_Up1 = 0;
							tmpB_In_Up1 = 0;

							tmp_LeftCorbelKind = "对接";
						}
						// Likewise, a run that stops before the last code gets a "对接" right end
						// with zero widths.
						if(EPos < ss.Length -1)
						{
							tmpB_In2 = 0;
							tmpB_Out2 = 0;
							
							tmpB_In_Up2 = 0;
							tmpB_Out_Up2 = 0;

							tmp_RightCorbelKind = "对接";
						}

						// The crossings of every segment in the run are joined with "/", skipping
						// empty entries, e.g. "X", "" and "Y*2" give "X/Y*2", the form the cross
						// parsers split.
						string GuJ_CrossGZ = "";
						string DJ_CrossGZ = "";
						int n_Cross = 0;
						for( n_Cross = SPos ; n_Cross <= EPos ; n_Cross ++ )
						{
							if(n_Cross < szCross.Length && szCross[n_Cross] != "")
							{
								if(GuJ_CrossGZ == "") GuJ_CrossGZ = szCross[n_Cross];
								else
								{
									GuJ_CrossGZ += "/" + szCross[n_Cross];
								}
							}
							if(n_Cross < szCross_DJ.Length && szCross_DJ[n_Cross] != "")
							{
								if(DJ_CrossGZ == "") DJ_CrossGZ = szCross_DJ[n_Cross];
								else
								{
									DJ_CrossGZ += "/" + szCross_DJ[n_Cross];
								}
							}
						}
						
						if(flag_J)
						{
							// The ID passed is 1000 * i + RowID; i equals the run's last index
							// here, e.g. RowID 7 and a run ending at index 2 give 2007.
							CaleJ_TJ( 
								this.m_JPackages[ this.m_JPackages.Count - 1 ] ,
								ss[SPos] , 								tmpLen , 
								tmpB_Out1 , 
								tmpB_In1 , 
								tmpB_In2 , 
								tmpB_Out2 , 
								tmp_LeftCorbelKind , 
								tmp_RightCorbelKind , 
								GuJ_CrossGZ ,
								DJ_CrossGZ , 1000 * i + RowID );

							// The upper bars receive the row's original end kinds, the whole row
							// Cross strings rather than the run's joined values, and the upper
							// widths zeroed for inner ends.
							CaleJ_TJ_Up( 
								this.m_JPackages[ this.m_JPackages.Count - 1 ] ,
								ss[SPos] , 								tmpLen , 
								tmpB_Out_Up1 , 
								tmpB_In_Up1 , 
								tmpB_In_Up2 , 
								tmpB_Out_Up2 , 
								kind_L , 
								kind_R , 
								tmpCross ,
								tmpCross_DJ , 1000 * i + RowID );
						}
					}

					//检查基础梁
					if(flag_L)
					{
						// Foundation-beam pass: kk 1 uses beam 1's fields and kk 2 beam 2's fields
						// (suffix "1"), with grouping redone per pass through ComparingJM_JL.
						for( int kk = 1 ; kk <= 2 ; kk ++ )
						{
							for( i = 0 ; i < ss.Length ; i ++ )
							{
								int SPos = i;//起始位置
								int EPos = i;//结束位置

								string Code = ss[i];
								clsIco ico_jl = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , Code ); 
								if(ico_jl==null)
								{
									continue;
								}

								// Beam end widths come from the corbels' JL values and may be
								// replaced below for "to end" corners or zeroed for inner ends.
								int tmp_B_Out1 = clsLeftCorbel.B_Out_JL;
								int tmp_B_In1 = clsLeftCorbel.B_In_JL;
								int tmp_B_In2 = clsRightCorbel.B_In_JL;
								int tmp_B_Out2 = clsRightCorbel.B_Out_JL;

								//看哪一段位置相同
								for( int k = i + 1 ; k < ss.Length ; k ++ )
								{
									string tmpStr = ss[k];
									if(ComparingJM_JL(Code,tmpStr,kk))
									{
										EPos = k;
										i = k;
									}
									else
										break;
								}

								// Same run-length sum as the foundation pass, recomputed because
								// the beam grouping can give different runs.
								tmpLen = 0;
								for( int k = SPos ; k <= EPos ; k ++ )
								{
									if(k < szZ.Length) tmpLen += Project.clsPub.ToInt( Project.clsPub.CalExpression(szZ[k]) );
								}

								// These flags and crossing widths reach CaleJ_JCL, where a T-joint
								// end marked "to end" has its crossing beam taken out of the
								// stirrup length.
								bool flag_ToEnd_Left = false;
								bool flag_ToEnd_Right = false;
								
								int tmp_LeftB_CrossJL = 0;
								int tmp_RightB_CrossJL = 0;

								// At the row start the beam length gets the same overhang
								// adjustment as the foundation, then loses the corbel's eccentric
								// length for the beam.
								if(SPos == 0)
								{
									//端点
									if(B1 + B2 != 0)
									{
										//有挑出
										tmpLen = tmpLen - B2 + clsLeftCorbel.B_In_J;
									}

									tmpLen -= clsLeftCorbel.ExcenricLen_JL;

									// When the left corbel both runs "to end" and has two beams,
									// its End widths are used and the sum of its beam widths is
									// passed as the crossing width.
									if(clsLeftCorbel.ToEnd && clsLeftCorbel.HaveTwoJL)
									{
										//布到头
										tmp_B_Out1 = clsLeftCorbel.B_In_JL_End;
										tmp_B_In1 = clsLeftCorbel.B_Out_JL_End;
										flag_ToEnd_Left = true;

										tmp_LeftB_CrossJL = clsLeftCorbel.B_In_JL + clsLeftCorbel.B_Out_JL;
									}
								}
						
								// The right end mirrors the left: overhang adjustment with B3,
								// eccentric length, then the "to end" widths.
								if(EPos == ss.Length -1)
								{
									//端点
									if(B3 + B4 != 0)
									{
										//有挑出
										tmpLen = tmpLen - B3 + clsRightCorbel.B_In_J;
									}

									tmpLen -= clsRightCorbel.ExcenricLen_JL;

									if(clsRightCorbel.ToEnd && clsRightCorbel.HaveTwoJL)
									{
										//布到头
										tmp_B_In2 = clsRightCorbel.B_In_JL_End;
										tmp_B_Out2 = clsRightCorbel.B_Out_JL_End;
										flag_ToEnd_Right = true;

										tmp_RightB_CrossJL = clsRightCorbel.B_In_JL + clsRightCorbel.B_Out_JL;
									}
								}

								// Inner run ends get zero widths and "对接", the same rule as the
								// foundation pass.
								string tmp_LeftCorbelKind = kind_L;
								string tmp_RightCorbelKind = kind_R;
								if(SPos > 0)
								{
									tmp_B_Out1 = 0;
									tmp_B_In1 = 0;
									tmp_LeftCorbelKind = "对接";
								}
								if(EPos < ss.Length -1)
								{
									tmp_B_In2 = 0;
									tmp_B_Out2 = 0;
									tmp_RightCorbelKind = "对接";
								}

								// Beam stirrups use the "Cross_GZ" crossings joined across the
								// run.
								string GuJ_CrossGZ = "";
								for( int n_Cross = SPos ; n_Cross <= EPos ; n_Cross ++ )
								{
									if(n_Cross < szCross_GZ.Length && szCross_GZ[n_Cross] != "")
									{
										if(GuJ_CrossGZ == "") GuJ_CrossGZ = szCross_GZ[n_Cross];
										else
										{
											GuJ_CrossGZ += "/" + szCross_GZ[n_Cross];
										}
									}
								}

								// Height comes from GetH_JL by section name, and HaveAL marks
								// sections whose beams get the corner bars in CaleJ_JCL.
								int H_JL = GetH_JL(ico_jl);
								bool flag_AL = HaveAL(ico_jl);
								// Pass 1 always calculates beam 1, reading "B_JL" and the
								// unsuffixed bar fields.
								if(kk == 1)
								{
									int B_JL = Project.clsPub.ToInt( ico_jl.GetParaValue("B_JL") );//梁的宽度

									CaleJ_JCL( this.m_JPackages[ this.m_JPackages.Count - 1 ] , 
										B_JL , H_JL , tmpLen , 
										tmp_B_Out1 , 
										tmp_B_In1 , 
										tmp_B_In2 , 
										tmp_B_Out2 , 
										ico_jl.GetParaValue("J_Up_JL"),
										ico_jl.GetParaValue("J_Down_JL"),
										ico_jl.GetParaValue("J_Yao"),
										ico_jl.GetParaValue("GuJ_JL"),
										ico_jl.GetParaValue("LaJ_JL"),
										tmp_LeftCorbelKind , 
										tmp_RightCorbelKind , 
										tmpCross,
										flag_ToEnd_Left,
										flag_ToEnd_Right,
										tmp_LeftB_CrossJL,
										tmp_RightB_CrossJL,
										flag_AL,
										GuJ_CrossGZ
										, 1000 * kk + RowID);
								}
								else
								{
									// Pass 2 calculates the second beam only when the section
									// gives it a positive width "B_JL1"; otherwise the pass adds
									// nothing.
									int B_JL = Project.clsPub.ToInt( ico_jl.GetParaValue("B_JL1") );//梁的宽度
									if(B_JL > 0)
									{
										CaleJ_JCL( this.m_JPackages[ this.m_JPackages.Count - 1 ] , 
											B_JL , H_JL , tmpLen , 
											tmp_B_Out1 , 
											tmp_B_In1 , 
											tmp_B_In2 , 
											tmp_B_Out2 , 
											ico_jl.GetParaValue("J_Up_JL1"),
											ico_jl.GetParaValue("J_Down_JL1"),
											ico_jl.GetParaValue("J_Yao1"),
											ico_jl.GetParaValue("GuJ_JL1"),
											ico_jl.GetParaValue("LaJ_JL1"),
											tmp_LeftCorbelKind , 
											tmp_RightCorbelKind , 
											tmpCross,
											flag_ToEnd_Left,
											flag_ToEnd_Right,
											tmp_LeftB_CrossJL,
											tmp_RightB_CrossJL,
											flag_AL,
											GuJ_CrossGZ
											, 1000 * kk + RowID);
									}
								}
							}
						}
					}

					//检查圈梁
					if(flag_WJC)
					{
						// Ring-beam pass, again split by kk, with grouping through ComparingJM_QL.
						for( int kk = 1 ; kk <= 2 ; kk ++ )
						{
							for( i = 0 ; i < ss.Length ; i ++ )
							{
								int SPos = i;//起始位置
								int EPos = i;//结束位置

								string Code = ss[i];
								clsIco ico_QL=Project.clsPub.GetIcoFormPartsByTagValue( m_parts , Code ); 
								if(ico_QL==null) continue;
								//看哪一段位置相同
								for( int k = i + 1 ; k < ss.Length ; k ++ )
								{
									string tmpStr = ss[k];

									if(ComparingJM_QL(Code,tmpStr,kk))
									{
										EPos = k;
										i = k;
									}
									else
										break;
								}

								tmpLen = 0;
								for( int k = SPos ; k <= EPos ; k ++ )
								{
									if(k < szZ.Length) tmpLen += Project.clsPub.ToInt( Project.clsPub.CalExpression( szZ[k]) );
								}

								// The overhang adjustment at the row start applies only when the
								// corbel has no DocOutLen1 and does not have two ring beams.
								if(SPos == 0)
								{
									//端点
									if(B1 + B2 != 0 && clsLeftCorbel.DocOutLen1 == 0 && !clsLeftCorbel.HaveTwoQL)
									{
										//有挑出
										tmpLen = tmpLen - B2 + clsLeftCorbel.B_In_J;
									}
								}
						
								if(EPos == ss.Length -1)
								{
									//端点
									if(B3 + B4 != 0 && clsRightCorbel.DocOutLen1 == 0 && !clsRightCorbel.HaveTwoQL)
									{
										//有挑出
										tmpLen = tmpLen - B3 + clsRightCorbel.B_In_J;
									}
								}

								// Ring-beam end widths come from the corbels' QL values.
								int tmp_B_Out1 = clsLeftCorbel.B_Out_QL;
								int tmp_B_In1 = clsLeftCorbel.B_In_QL;
								int tmp_B_In2 = clsRightCorbel.B_In_QL;
								int tmp_B_Out2 = clsRightCorbel.B_Out_QL;

								string tmp_LeftCorbelKind = kind_L;
								string tmp_RightCorbelKind = kind_R;

								string DJ_CrossGZ = "";
								string GuJ_CrossGZ = "";
								for( int n_Cross = SPos ; n_Cross <= EPos ; n_Cross ++ )
								{
									if(n_Cross < szCross_GZ.Length && szCross_GZ[n_Cross] != "")
									{
										if(GuJ_CrossGZ == "") GuJ_CrossGZ = szCross_GZ[n_Cross];
										else
										{
											GuJ_CrossGZ += "/" + szCross_GZ[n_Cross];
										}
									}
								}
								for( int n_Cross = SPos ; n_Cross <= EPos ; n_Cross ++ )
								{
									if(n_Cross < szCross_DJ.Length && szCross_DJ[n_Cross] != "")
									{
										if(DJ_CrossGZ == "") DJ_CrossGZ = szCross_DJ[n_Cross];
										else
										{
											DJ_CrossGZ += "/" + szCross_DJ[n_Cross];
										}
									}
								}

								// Inner run ends are zeroed and set to "对接" after the crossings
								// are joined; the order does not matter because the joining does
								// not read the widths.
								if(SPos > 0)
								{
									tmp_B_Out1 = 0;
									tmp_B_In1 = 0;
									tmp_LeftCorbelKind = "对接";
								}
								if(EPos < ss.Length -1)
								{
									tmp_B_In2 = 0;
									tmp_B_Out2 = 0;
									tmp_RightCorbelKind = "对接";
								}
								// Sections with two ring beams calculate beam 1 on pass 1 and beam
								// 2 on pass 2; other sections only on pass 1.
								if(HaveTwoQL(ico_QL))
								{
									//两个圈梁
									string J_QL = GuJ_CrossGZ;
									// For two ring beams, a "Cross_GZ" string of the form
									// "left+right" is split so beam 1 gets the left part and beam
									// 2 the right; any other shape gives both the whole string.
									string J_QL_Left = GuJ_CrossGZ;
									string[] szGuJ = GuJ_CrossGZ.Split('+');
									if(szGuJ.Length == 2)
									{
										J_QL_Left = szGuJ[0];
										J_QL = szGuJ[1];
									}

									if(kk == 1)
									{
										// The height field may also hold "width*height", e.g.
										// "240*300" sets B to 240 and H to 300. The "*" must not
										// be the first character.
										int B_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("B1_QL") );
										int H_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("H1_QL") );
										string tmp = ico_QL.GetParaValue("H1_QL");
										if(tmp.IndexOf("*") > 0)
										{
											string[] sizeParts = tmp.Split('*');
											B_QL = Project.clsPub.ToInt( sizeParts[0] );
											H_QL = Project.clsPub.ToInt( sizeParts[1] );
										}
										string tmpJ = ico_QL.GetParaValue("J1_QL");//纵筋
										string tmpGuJ = ico_QL.GetParaValue("GuJ1_QL");//箍筋

										CaleJ_QL( 
											m_JPackages[ m_JPackages.Count - 1 ] , 
											B_QL , 
											H_QL , 
											tmpLen , 
											tmp_B_Out1 , 
											tmp_B_In1 , 
											tmp_B_In2 , 
											tmp_B_Out2 , 
											tmpJ , 
											tmpGuJ , 
											tmp_LeftCorbelKind , 
											tmp_RightCorbelKind , 
											J_QL_Left , 
											DJ_CrossGZ,
											1000 * kk + RowID);

										//补充单独跑
										if(tmpJ != "")
										{
											// Corner bars use half of each corbel's ring-beam
											// width for both of that end's lengths, so A1 + A2 is
											// the corbel's full B_QL.
											AddSingleJ_QL_MoreJ( m_JPackages[ m_JPackages.Count - 1 ] ,tmpJ,
												tmp_LeftCorbelKind,tmp_RightCorbelKind,B_QL,
												clsLeftCorbel.B_QL/2,clsLeftCorbel.B_QL/2,
												clsRightCorbel.B_QL/2,clsRightCorbel.B_QL/2);
											// FillSingleID tags only entries that still have no
											// ID, so it marks just the corner bars added above.
											m_JPackages[ m_JPackages.Count - 1 ].JCollection.FillSingleID("" , "转角加筋-#圈梁1" , 1000 * kk + RowID );
										}
									}
									else
									{
										//1号圈梁的特殊情况　不算钢筋
										if(Project.clsPub.ToInt(ico_QL.GetParaValue("NoCalcNextQ")) == 0)
										{
											// Beam 2 is calculated only when "NoCalcNextQ" is zero
											// or missing; its size can also come in "width*height"
											// form.
											int B_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("B2_QL") );
											int H_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("H2_QL") );
											string tmp = ico_QL.GetParaValue("H2_QL");
											if(tmp.IndexOf("*") > 0)
											{
												string[] sizeParts = tmp.Split('*');
												B_QL = Project.clsPub.ToInt( sizeParts[0] );
												H_QL = Project.clsPub.ToInt( sizeParts[1] );
											}

											string tmpJ = ico_QL.GetParaValue("J2_QL");//纵筋
											string tmpGuJ = ico_QL.GetParaValue("GuJ2_QL");//箍筋

											// At the row's ends beam 2 uses the corbel's "_Next"
											// widths whenever the corbel reports a non-empty
											// DocKind_Next.
											if(SPos == 0 && clsLeftCorbel.DocKind_Next != "")
											{
												tmp_B_Out1 = clsLeftCorbel.B_Out_QL_Next;
												tmp_B_In1 = clsLeftCorbel.B_In_QL_Next;
											}
											if(EPos == ss.Length - 1 && clsRightCorbel.DocKind_Next != "")
											{
												tmp_B_In2 = clsRightCorbel.B_In_QL_Next;
												tmp_B_Out2 = clsRightCorbel.B_Out_QL_Next;
											}

											// Beam 2 takes the right part of the split Cross_GZ
											// string and the run's DJ crossings.
											CaleJ_QL( 
												m_JPackages[ m_JPackages.Count - 1 ] , 
												B_QL , 
												H_QL , 
												tmpLen , 
												tmp_B_Out1 , 
												tmp_B_In1 , 
												tmp_B_In2 , 
												tmp_B_Out2 , 
												tmpJ , 
												tmpGuJ , 
												tmp_LeftCorbelKind , 
												tmp_RightCorbelKind , 
												J_QL , 
												DJ_CrossGZ
												, 1000 * kk + RowID );
											//补充单独跑
											if(tmpJ != "")
											{
												AddSingleJ_QL_MoreJ( 
													m_JPackages[ m_JPackages.Count - 1 ] ,tmpJ,
													tmp_LeftCorbelKind,
													tmp_RightCorbelKind,
													B_QL,
													clsLeftCorbel.B_QL/2,
													clsLeftCorbel.B_QL/2,
													clsRightCorbel.B_QL/2,
													clsRightCorbel.B_QL/2);

												m_JPackages[ m_JPackages.Count - 1 ].JCollection.FillSingleID(
													"" , "转角加筋-#圈梁2" , 1000 * kk + RowID );
											}
										}
									}
								}
								else
								{
									// For single ring-beam sections only pass 1 adds bars; pass 2
									// groups the codes and adds nothing.
									if(kk == 1)
									{
										int B_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("B_QL") );
										int H_QL = Project.clsPub.ToInt( ico_QL.GetParaValue("H_QL") );
										string tmp = ico_QL.GetParaValue("H_QL");
										if(tmp.IndexOf("*") > 0)
										{
											string[] sizeParts = tmp.Split('*');
											B_QL = Project.clsPub.ToInt( sizeParts[0] );
											H_QL = Project.clsPub.ToInt( sizeParts[1] );
										}
										string tmpJ = ico_QL.GetParaValue("J_QL");//纵筋
										string tmpGuJ = ico_QL.GetParaValue("GuJ_QL");//箍筋

										CaleJ_QL( m_JPackages[ m_JPackages.Count - 1 ] , B_QL , H_QL , tmpLen , 
											tmp_B_Out1 , 
											tmp_B_In1 , 
											tmp_B_In2 , 
											tmp_B_Out2 , 
											tmpJ , 
											tmpGuJ , 
											tmp_LeftCorbelKind , 
											tmp_RightCorbelKind , 
											GuJ_CrossGZ , 
											DJ_CrossGZ,
											1000 * kk + RowID);
										//补充单独跑
										if(tmpJ != "")
										{
											AddSingleJ_QL_MoreJ( m_JPackages[ m_JPackages.Count - 1 ] ,tmpJ,
												tmp_LeftCorbelKind,tmp_RightCorbelKind,B_QL,
												clsLeftCorbel.B_QL/2,clsLeftCorbel.B_QL/2,
												clsRightCorbel.B_QL/2,clsRightCorbel.B_QL/2);
											m_JPackages[ m_JPackages.Count - 1 ].JCollection.FillSingleID("" , "转角加筋-#圈梁3" , 1000 * kk + RowID );
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 是否有暗梁.
		/// </summary>
		/// <param name="p_Ico"></param>
		/// <returns></returns>
		private bool HaveAL(PE.Ico.clsIco p_Ico)
		{
			// True for exactly four section names, all from the "暗梁" family; any other name,
			// including "暗梁" names not listed here, returns false.
			bool flag = false;

			if(p_Ico.Name == "暗梁条基剖面")
			{
				flag = true;
			}
			else if(p_Ico.Name == "暗梁条基剖面(带变形缝)")
			{
				flag = true;
			}
			else if(p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝)")
			{
				flag = true;
			}
			else if(p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)")
			{
				flag = true;
			}

			return flag;
		}

		public int GetGZWidth_Doc( string p_GZ )
		{
			// Returns the sum of the first two "+" parts of the first "/" segment that has a "+",
			// e.g. "300/240+120" gives 360; no such segment gives 0.
			int w = 0;

			string[] szQJ = p_GZ.Split('/');
			for( int i = 0 ; i < szQJ.Length ; i ++ )
			{
				string[] szp = szQJ[i].Split('+');
				if(szp.Length > 1)
				{
					w = Project.clsPub.ToInt(szp[0] ) + Project.clsPub.ToInt(szp[1]);
					break;
				}
			}

			return w;
		}

		public int GetGZWidth_Doc_W1( string p_GZ )
		{
			// Same scan as GetGZWidth_Doc, returning only the first "+" part, e.g. "240+120" gives
			// 240.
			int w = 0;

			string[] szQJ = p_GZ.Split('/');
			for( int i = 0 ; i < szQJ.Length ; i ++ )
			{
				string[] szp = szQJ[i].Split('+');
				if(szp.Length > 1)
				{
					w = Project.clsPub.ToInt(szp[0] );
					break;
				}
			}

			return w;
		}

		public int GetGZWidth_Doc_W2( string p_GZ )
		{
			// Same scan, returning only the second "+" part, e.g. "240+120" gives 120.
			int w = 0;

			string[] szQJ = p_GZ.Split('/');
			for( int i = 0 ; i < szQJ.Length ; i ++ )
			{
				string[] szp = szQJ[i].Split('+');
				if(szp.Length > 1)
				{
					w = Project.clsPub.ToInt(szp[1] );
					break;
				}
			}

			return w;
		}


		private bool ComparingTwoJ( string p_J1 , string p_J2 )
		{
			// Two bar strings are equal when they parse to the same number of tags and each tag
			// matches its counterpart at the same index in every listed field. The order of the
			// tags matters.
			bool re = false;

			PE.Format.clsTag t1 = new PE.Format.clsTag( p_J1 );
			PE.Format.clsTag t2 = new PE.Format.clsTag( p_J2 );

			// Two strings that both parse to no tags count as equal, so two empty fields do not
			// break a run.
			if(t1.TagJList.Count == t2.TagJList.Count && t1.TagJList.Count == 0)
			{
				return true;
			}

			// Different tag counts leave re false. Grades are compared through GetJRate, so two
			// rate texts that map to the same grade still match.
			if(t1.TagJList.Count == t2.TagJList.Count)
			{
				for( int m = 0 ; m < t1.TagJList.Count ; m ++ )
				{
					if(t1.TagJList[m].Num == t2.TagJList[m].Num
						&& App.clsFunction.GetJRate(t1.TagJList[m].Rate) == App.clsFunction.GetJRate(t2.TagJList[m].Rate)
						&& t1.TagJList[m].Dia == t2.TagJList[m].Dia
						&& t1.TagJList[m].AddNum == t2.TagJList[m].AddNum
						&& t1.TagJList[m].BHeight == t2.TagJList[m].BHeight
						&& t1.TagJList[m].Code == t2.TagJList[m].Code
						&& t1.TagJList[m].DelNum == t2.TagJList[m].DelNum
						&& t1.TagJList[m].EndLevel == t2.TagJList[m].EndLevel
						&& t1.TagJList[m].FJMRamus == t2.TagJList[m].FJMRamus
						&& t1.TagJList[m].FJMSpace == t2.TagJList[m].FJMSpace
						&& t1.TagJList[m].GuJNum == t2.TagJList[m].GuJNum
						&& t1.TagJList[m].Index == t2.TagJList[m].Index
						&& t1.TagJList[m].JKind == t2.TagJList[m].JKind
						&& t1.TagJList[m].JMRamus == t2.TagJList[m].JMRamus
						&& t1.TagJList[m].JMSpace == t2.TagJList[m].JMSpace
						&& t1.TagJList[m].Len == t2.TagJList[m].Len
						&& t1.TagJList[m].Loc == t2.TagJList[m].Loc
						&& t1.TagJList[m].Name == t2.TagJList[m].Name
						&& t1.TagJList[m].NextLen == t2.TagJList[m].NextLen
						&& t1.TagJList[m].NoMaoCount == t2.TagJList[m].NoMaoCount
						&& t1.TagJList[m].Range_E == t2.TagJList[m].Range_E
						&& t1.TagJList[m].Range_S == t2.TagJList[m].Range_S
						&& t1.TagJList[m].Style1 == t2.TagJList[m].Style1
						&& t1.TagJList[m].Style2 == t2.TagJList[m].Style2)
					{
						re = true;
					}
					else
					{
						re = false;
						break;
					}
				}
			}
			return re;
		}
		/// <summary>
		/// 比较基础两个
		/// </summary>
		/// <returns></returns>
		private bool ComparingJM_J( string p_Code1 , string p_Code2 )
		{
			// Two codes belong to one foundation run when both sections exist, share the same
			// section name, have the same integer "B_J", and have matching main ("J_J") and
			// distribution ("FBJ_J") bars.
			bool re = false;

			clsIco ico1 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code1 ); 
			clsIco ico2 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code2 ); 

			if(ico1 != null && ico2 != null 
				&& ico1.Name == ico2.Name
			    && Project.clsPub.ToInt(ico1.GetParaValue("B_J")) ==  Project.clsPub.ToInt(ico2.GetParaValue("B_J"))
				&& ComparingTwoJ( ico1.GetParaValue("J_J") , ico2.GetParaValue("J_J")) 
				&& ComparingTwoJ( ico1.GetParaValue("FBJ_J") , ico2.GetParaValue("FBJ_J")) 
				)
			{
				re = true;
			}
			return re;
		}

		/// <summary>
		/// 比较基础梁
		/// </summary>
		/// <param name="p_Code1"></param>
		/// <param name="p_Code2"></param>
		/// <param name="p_LIndex"></param>
		/// <returns></returns>
		private bool ComparingJM_JL( string p_Code1 , string p_Code2 , int p_LIndex)
		{
			// A missing section on either side returns false. Heights come from GetH_JL, so two
			// unlisted section kinds both give 0 and compare equal on height.
			bool re = false;
			clsIco ico1 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code1 ); 
			clsIco ico2 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code2 ); 

			// Pass 1 compares beam 1's width and bar fields. Pass 2 compares beam 2's, read from
			// the fields ending in "1".
			if(p_LIndex == 1)
			{
				if(ico1 != null && ico2 != null )
				{
					int h1 = GetH_JL( ico1 );
					int h2 = GetH_JL( ico2 );

					int w1 = Project.clsPub.ToInt( ico1.GetParaValue("B_JL") );
					int w2 = Project.clsPub.ToInt( ico2.GetParaValue("B_JL") );


					if(h1 == h2 && w1 == w2
						&& ComparingTwoJ( ico1.GetParaValue("J_Up_JL") , ico2.GetParaValue("J_Up_JL")) 
						&& ComparingTwoJ( ico1.GetParaValue("J_Down_JL") , ico2.GetParaValue("J_Down_JL")) 
						&& ComparingTwoJ( ico1.GetParaValue("GuJ_JL") , ico2.GetParaValue("GuJ_JL")) 
						&& ComparingTwoJ( ico1.GetParaValue("J_Yao") , ico2.GetParaValue("J_Yao")) 
						&& ComparingTwoJ( ico1.GetParaValue("LaJ_JL") , ico2.GetParaValue("LaJ_JL")) 
						)
					{
						re = true;
					}
				}
			}
			else
			{
				if(ico1 != null && ico2 != null )
				{
					int h1 = GetH_JL( ico1 );
					int h2 = GetH_JL( ico2 );

					int w1 = Project.clsPub.ToInt( ico1.GetParaValue("B_JL1") );
					int w2 = Project.clsPub.ToInt( ico2.GetParaValue("B_JL1") );


					if(h1 == h2 && w1 == w2
						&& ComparingTwoJ( ico1.GetParaValue("J_Up_JL1") , ico2.GetParaValue("J_Up_JL1")) 
						&& ComparingTwoJ( ico1.GetParaValue("J_Down_JL1") , ico2.GetParaValue("J_Down_JL1")) 
						&& ComparingTwoJ( ico1.GetParaValue("GuJ_JL1") , ico2.GetParaValue("GuJ_JL1")) 
						&& ComparingTwoJ( ico1.GetParaValue("J_Yao1") , ico2.GetParaValue("J_Yao1")) 
						&& ComparingTwoJ( ico1.GetParaValue("LaJ_JL1") , ico2.GetParaValue("LaJ_JL1")) 
						)
					{
						re = true;
					}
				}
			}

			return re;
		}

		/// <summary>
		/// 比较圈梁
		/// </summary>
		/// <returns></returns>
		private bool ComparingJM_QL( string p_Code1 , string p_Code2 , int p_QLIndex)
		{
			// Ring-beam fields are compared as raw parameter text, not converted numbers, unlike
			// the width check in ComparingJM_J.
			bool re = false;

			clsIco ico1 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code1 ); 
			clsIco ico2 = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , p_Code2 ); 
						
			if(p_QLIndex == 1)
			{
				// Pass 1 compares both the single-beam fields and beam 1's "1" fields, so it also
				// serves sections with two ring beams.
				if(ico1 != null && ico2 != null 
					&& ico1.GetParaValue("B_QL") == ico2.GetParaValue("B_QL")
					&& ico1.GetParaValue("B1_QL") == ico2.GetParaValue("B1_QL")
					&& ico1.GetParaValue("H_QL") == ico2.GetParaValue("H_QL")
					&& ico1.GetParaValue("H1_QL") == ico2.GetParaValue("H1_QL")
					&& ComparingTwoJ( ico1.GetParaValue("J_QL") , ico2.GetParaValue("J_QL")) 
					&& ComparingTwoJ( ico1.GetParaValue("J1_QL") , ico2.GetParaValue("J1_QL")) 
					&& ComparingTwoJ( ico1.GetParaValue("GuJ_QL") , ico2.GetParaValue("GuJ_QL")) 
					&& ComparingTwoJ( ico1.GetParaValue("GuJ1_QL") , ico2.GetParaValue("GuJ1_QL")) 
					)
				{
					re = true;
				}
			} 
			else
			{
				if(ico1 != null && ico2 != null 
					&& ico1.GetParaValue("B2_QL") == ico2.GetParaValue("B2_QL")
					&& ico1.GetParaValue("H2_QL") == ico2.GetParaValue("H2_QL")
					&& ComparingTwoJ( ico1.GetParaValue("J2_QL") , ico2.GetParaValue("J2_QL")) 
					&& ComparingTwoJ( ico1.GetParaValue("GuJ2_QL") , ico2.GetParaValue("GuJ2_QL"))
					)
				{
					re = true;
				}
			}

			return re;
		}

		/// <summary>
		/// 是否有两个圈梁
		/// </summary>
		/// <param name="p_Ico"></param>
		/// <returns></returns>
		public bool HaveTwoQL(PE.Ico.clsIco p_Ico)
		{
			// The listed section names carry two ring beams; CaleJ_TJ uses this to choose the
			// "B1_QL"/"B2_QL" field sets and the split Cross_GZ string.
			bool flag = false;
	
			if( p_Ico.Name == "无梁条基剖面(带变形缝)"	        )
			{
				flag = true;
			}
			else if( p_Ico.Name == "暗梁条基剖面(带变形缝)"	)
			{
				flag = true;
			}
			else if( p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝)"	)
			{
				flag = true;
			}
			else if( p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)"	)
			{
				flag = true;
			}
			else if( p_Ico.Name == "无梁条基剖面(双排筋-带变形缝)")
			{
				flag = true;
			}
			else if( p_Ico.Name == "有梁条基剖面(双梁)")
			{
				flag = true;
			}
			else if( p_Ico.Name == "矩形有梁条基剖面(双梁)")
			{
				flag = true;
			}
			else if( p_Ico.Name == "矩形条基剖面(双墙)")
			{
				flag = true;
			}
			else if( p_Ico.Name == "有梁条基剖面(带变形缝)")
			{
				flag = true;
			}
	
			return flag;
		}
		/// <summary>
		/// 是否有两个基础梁
		/// </summary>
		/// <param name="p_Ico"></param>
		/// <returns></returns>
		public bool HaveTwoJL(PE.Ico.clsIco p_Ico)
		{
			// True for the four section names with two foundation beams; the beam pass relies on
			// the corbel's own HaveTwoJL value for its "to end" widths.
			bool flag = false;

			if(p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝)"	)
			{
				flag = true;
			}
			else if(p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)")
			{
				flag = true;
			}
			else if(p_Ico.Name == "有梁条基剖面(双梁)")
			{
				flag = true;
			}
			else if(p_Ico.Name == "矩形有梁条基剖面(双梁)")
			{
				flag = true;
			}

			return flag;
		}

		private int GetH_JL( PE.Ico.clsIco p_Ico )
		{
			// Beam height by section family: beam sections use "H_J"; the four "暗梁" sections use
			// "H_AL", falling back to H1 + H2 when it is not positive; "台阶条基剖面" uses "H_AL" alone;
			// any other name gives 0.
			int H_JL = 0;
			if(p_Ico.Name == "有梁条基剖面" || p_Ico.Name == "有梁条基剖面-样式1" 
				|| p_Ico.Name == "有梁条基剖面(带变形缝)" || p_Ico.Name == "有梁条基剖面(双梁)"
				|| p_Ico.Name == "矩形有梁条基剖面" || p_Ico.Name == "矩形有梁条基剖面(双梁)"  
				)
			{
				H_JL = Project.clsPub.ToInt( p_Ico.GetParaValue( "H_J" ) );
			}
			else if(p_Ico.Name == "暗梁条基剖面" || p_Ico.Name == "暗梁条基剖面(带变形缝)" 
				|| p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝)" 
				|| p_Ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)"
				)
			{
				H_JL = Project.clsPub.ToInt( p_Ico.GetParaValue( "H_AL" ) );
				// Example fallback: H_AL empty with H1 300 and H2 200 gives 500.
				if(H_JL <= 0)
				{
					H_JL = Project.clsPub.ToInt( p_Ico.GetParaValue( "H1" ) ) + Project.clsPub.ToInt( p_Ico.GetParaValue( "H2" ) );
				}
			}
			else if(p_Ico.Name == "台阶条基剖面")
			{
				H_JL = Project.clsPub.ToInt( p_Ico.GetParaValue( "H_AL" ) );
			}

			return H_JL;
		}
		
		/// <summary>
		/// 添加单独跑
		/// </summary>
		/// <param name="p_package"></param>
		/// <param name="p_J_QL"></param>
		/// <param name="p_LeftKind"></param>
		/// <param name="p_RightKind"></param>
		/// <param name="p_B"></param>
		/// <param name="p_A1"></param>
		/// <param name="p_A2"></param>
		/// <param name="p_A3"></param>
		/// <param name="p_A4"></param>
		public void AddSingleJ_QL_MoreJ( PE.GJ.clsJPackage p_package ,
			string p_J_QL , string p_LeftKind , string p_RightKind , 
			int p_B , int p_A1 , int p_A2 , int p_A3 , int p_A4)
		{
			// Adds ring-beam corner bars at each end whose kind starts with "L" or "T", with
			// counts from the part parameters "Num_MoreJ_L" and "Num_MoreJ". A zero count adds
			// nothing for that end.
			string Mao_MoreJ = m_parts.GetParaValue("Mao_MoreJ");
			int BHC = Project.clsPub.ToInt( m_parts.GetParaValue("BHC_QL") );
			// The leg length uses the ring-beam cover: with A1 = A2 = 120 and BHC_QL 25, Len is
			// 215. Width is B less two covers, e.g. 240 gives 190.
			int Len = p_A1 + p_A2 - BHC;
			int Width = p_B - 2 * BHC;
			
			PE.Format.clsTag t = new PE.Format.clsTag( p_J_QL);
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				t.TagJ, m_KZRate, m_BH, m_CoeMao,m_CoeDaJ);

			// Kinds starting with "L" include "L1型连接". Ends turned into "对接" for inner runs match
			// neither prefix, so only the row's real ends get corner bars.
			if(p_LeftKind.Length > 1 && p_LeftKind.Substring(0,1) == "L")
			{
				int num = Project.clsPub.ToInt( m_parts.GetParaValue("Num_MoreJ_L") );
				if(num > 0)
				{
					clsSingleJ ico = Project.clsCaleJ.GetSingleJQLMoreJ( t.TagJ , 
						Mao_MoreJ , Len , Width , info );
					ico.Num = num;
					ico.Class = this.m_JClass;
					p_package.JCollection.Add( ico );
				}
			}
			else
			{

				if(p_LeftKind.Length > 1 && p_LeftKind.Substring(0,1) == "T")
				{
					int num = Project.clsPub.ToInt( m_parts.GetParaValue("Num_MoreJ") );
					if(num > 0)
					{
						clsSingleJ ico = Project.clsCaleJ.GetSingleJQLMoreJ( t.TagJ , 
							Mao_MoreJ , Len , Width , info );
						ico.Num = num;
						ico.Class = this.m_JClass;
						p_package.JCollection.Add( ico );
					}
				}
			}

			// The right end repeats the rule with A3 and A4; Width is the same for both ends.
			Len = p_A3 + p_A4 - BHC;
			Width = p_B - 2 * BHC;

			if(p_RightKind.Length > 1 && p_RightKind.Substring(0,1) == "L")
			{
				int num = Project.clsPub.ToInt( m_parts.GetParaValue("Num_MoreJ_L") );
				if(num > 0)
				{
					clsSingleJ ico = Project.clsCaleJ.GetSingleJQLMoreJ( t.TagJ , 
						Mao_MoreJ , Len , Width , info );
					ico.Num = num;
					ico.Class = this.m_JClass;
					p_package.JCollection.Add( ico );
				}
			}
			else
			{

				if(p_RightKind.Length > 1 && p_RightKind.Substring(0,1) == "T")
				{
					int num = Project.clsPub.ToInt( m_parts.GetParaValue("Num_MoreJ") );
					if(num > 0)
					{
						clsSingleJ ico = Project.clsCaleJ.GetSingleJQLMoreJ( t.TagJ , 
							Mao_MoreJ , Len , Width , info );
						ico.Num = num;
						ico.Class = this.m_JClass;
						p_package.JCollection.Add( ico );
					}
				}
			}
		}

		/// <summary>
		/// 获得条基纵筋长度.
		/// </summary>
		/// <param name="p_L"></param>
		/// <param name="p_A1"></param>
		/// <param name="p_A2"></param>
		/// <param name="p_A3"></param>
		/// <param name="p_A4"></param>
		/// <param name="p_LeftKind"></param>
		/// <param name="p_RightKind"></param>
		/// <param name="p_FBJ"></param>
		/// <returns></returns>
		private int GetLf_TJ(
			int p_L , int p_A1 , int p_A2 , int p_A3 , int p_A4 , 
			string p_LeftKind , 
			string p_RightKind , string p_FBJ)
		{
			// Main bar length along the strip: starts from the centreline length and adjusts each
			// end by its joint key from GetJoinKey. "L" and "Doc" add the outer width less cover;
			// "T" and "L1" replace the inner width with an extension; "Join" removes one cover;
			// "DJ" removes the inner width and 50.
			int Lf = p_L;

			// Example: L 6000, left "L型连接" with A1 500 and cover 40 gives 6460; a "对接" right end
			// then gives 6420.
			string tmp = GetJoinKey(p_LeftKind);
			if(tmp == "L")
			{
				Lf = Lf + p_A1 - this.m_BHC;
			}
			else if(tmp == "T")
			{
				// T ends replace the inner width with GetFBC_T over the full end width A1 + A2; L1
				// ends use GetFBC_L the same way.
				Lf = Lf - p_A2 + GetFBC_T(p_A1 + p_A2,p_FBJ);
			}
			else if(tmp == "L1")
			{
				Lf = Lf - p_A2 + GetFBC_L(p_A1 + p_A2,p_FBJ);
			}
			else if(tmp == "Join")
			{
				Lf = Lf - this.m_BHC;
			}
			else if(tmp == "Doc")
			{
				Lf = Lf + p_A1 - this.m_BHC;
			}
			else if(tmp == "DJ")
			{
				Lf = Lf - p_A2 - 50;
			}
			
			// Unrecognised kinds map to "L" in GetJoinKey, so they are treated as L ends here.
			tmp = GetJoinKey(p_RightKind);
			if(tmp == "L")
			{
				Lf = Lf + p_A4 - this.m_BHC;
			}
			else if(tmp == "T")
			{
				Lf = Lf - p_A3 + GetFBC_T(p_A3 + p_A4,p_FBJ);
			}
			else if(tmp == "L1")
			{
				Lf = Lf - p_A3 + GetFBC_L(p_A3 + p_A4,p_FBJ);
			}
			else if(tmp == "Join")
			{
				Lf = Lf - this.m_BHC;
			}
			else if(tmp == "Doc")
			{
				Lf = Lf + p_A4 - this.m_BHC;
			}
			else if(tmp == "DJ")
			{
				Lf = Lf - p_A3 - 50;
			}
			return Lf;
		}

		//获得图元宽度(B_J)
		public int GetB_J( clsIco p_Ico )
		{
			// "台阶条基剖面" width is the sum of its step widths B0..B4; every other section reads "B_J"
			// directly.
			int B_J = 0;
			if(p_Ico.Name == "台阶条基剖面")
			{
				B_J = Project.clsPub.ToInt(p_Ico.GetParaValue("B1"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B2"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B0"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B3"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B4"));
			}
			else
			{
				B_J = Project.clsPub.ToInt( p_Ico.GetParaValue("B_J"));
			}

			return B_J;
		}
		
		/// <summary>
		/// 计算条基基础钢筋.
		/// </summary>
		/// <param name="p_package">包.</param>
		/// <param name="p_Code">基础图元.</param>
		/// <param name="p_L">条基中线长度.</param>
		/// <param name="p_A1">左侧挑出长(外侧).</param>
		/// <param name="p_A2">左侧挑出长(内侧).</param>
		/// <param name="p_A3">右侧挑出长(内侧).</param>
		/// <param name="p_A4">右侧挑出长(外侧).</param>
		/// <param name="p_LeftKind">左侧图元类型.</param>
		/// <param name="p_RightKind">右侧图元类型.</param>
		/// <param name="p_Cross">基础图元[纵向用'/'分割,纵向用'*'表示个数].</param>
		/// <param name="p_Cross_DJ">独基图元[横向用'/'分割,横向用'*'表示个数].</param>
		/// <param name="p_RowID">表格ID.</param>
		public void CaleJ_TJ( PE.GJ.clsJPackage p_package , string p_Code , int p_L ,
			int p_A1 , int p_A2 , int p_A3 , int p_A4 , 
			string p_LeftKind , 
			string p_RightKind , string p_Cross , string p_Cross_DJ, int p_RowID )
		{
			// Adds the bottom main bars, then the bottom distribution bars, for one run. A code
			// with no section adds nothing.
			PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , p_Code );
			if(ico== null) return;

			int nn = p_RowID;

			int B_J = GetB_J(ico);

			//------有冒的长
			int B_Up = GetB_Up(ico);

			int B_JL = Project.clsPub.ToInt(ico.GetParaValue("B_JL"));
			string p_Time = m_parts.GetParaValue("SFY");

			string Top = ico.GetParaValue("J_J");
			string Up = ico.GetParaValue("J_J_Up");
			string FBJ = ico.GetParaValue("FBJ_J");
			//获得条基纵筋长度
			int Lf = GetLf_TJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,
				p_LeftKind , 
				p_RightKind , FBJ );
			
			// A crossing string wrapped as "[...]" is dropped for the main bar count but unwrapped
			// for the distribution bars, so bracketed crossings cut only the distribution bars.
			string tmpCross = p_Cross;
			if(p_Cross != "" && p_Cross.Substring(0,1) == "[" && p_Cross.EndsWith("]"))
			{
				tmpCross = "";
			}

			// Main bars span the foundation width, and their count runs along Lf less the
			// crossings.
			clsSingleJ ico_Q = GetSingleJ_TJ_ZJ( B_J , Top , Lf , FBJ , tmpCross , p_Cross_DJ );
			ico_Q.SetID( "条基" , "主筋" , new clsTagJ() , nn);
			p_package.JCollection.Add( ico_Q );

			tmpCross = p_Cross;
			if(p_Cross != "" && p_Cross.Substring(0,1) == "[" && p_Cross.EndsWith("]"))
			{
				tmpCross = p_Cross.Substring( 1 , p_Cross.Length - 2 );
			}

			// When "SFY" is "是", the distribution bar count covers B_J less two covers, and only
			// the count formula text is set here.
			if(p_Time == "是")
			{
				ico_Q = GetSingleJ_TJ_FBJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
					p_LeftKind , 
					p_RightKind , FBJ , 
					B_J - 2 * m_BHC , tmpCross , p_Cross_DJ , "Down");

				clsTag tTag = new clsTag(FBJ);
				// NumWffs records the formula text, e.g. B_J 2000 and cover 40 give "2000-2*40"
				// with the tag spacing.
				ico_Q.NumWffs = Project.clsPub.GetNumWffs( m_NumCalcKind + "+1" , B_J + "-2*" + m_BHC,tTag.TagJ.JMSpace);
			}
			else
			{
				//分布筋
				int B_JL1 = Project.clsPub.ToInt(ico.GetParaValue("B_JL1"));
				// Lf is passed as 0 here because the count is always replaced below from the beam
				// layout.
				ico_Q = GetSingleJ_TJ_FBJ(p_L, p_A1, p_A2, p_A3, p_A4, p_LeftKind , p_RightKind , FBJ , 0 , tmpCross , p_Cross_DJ , "Down");
				clsTag tTag = new clsTag(FBJ);

				if(B_JL1 > 0)
				{
					//双梁
					int B_Mod_JL = Project.clsPub.ToInt(ico.GetParaValue("B_Mod_JL"));//模数墙宽度
					// Double beam: each side strip is (B_J - 2*cover - both beams - module wall) /
					// 2, e.g. (2400 - 80 - 400 - 400 - 300) / 2 = 610. It is counted twice, plus
					// the bars over the 300 module wall.
					int w = (B_J - 2*m_BHC - B_JL - B_JL1 - B_Mod_JL)/2;
					ico_Q.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , w , tTag.TagJ.JMSpace) * 2;
					ico_Q.Num = ico_Q.Num + Project.clsPub.GetJNum( m_NumCalcKind + "+1" , B_Mod_JL , tTag.TagJ.JMSpace);
					ico_Q.NumWffs = Project.clsPub.GetNumWffs( m_NumCalcKind + "+1" , w.ToString() , tTag.TagJ.JMSpace);
					ico_Q.NumWffs = Project.clsPub.GetNumWffs_WithSameNum( ico_Q.NumWffs , 2 );
					
					ico_Q.NumWffs = ico_Q.NumWffs + "+" + Project.clsPub.GetNumWffs( m_NumCalcKind + "+1" , B_Mod_JL.ToString() , tTag.TagJ.JMSpace);
				}
				else
				{
					if(B_JL > 0)
					{
						//单梁
						int w = Project.clsPub.ROUND((double)((B_J - 2*m_BHC - B_JL)/2));
						ico_Q.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , w , tTag.TagJ.JMSpace);
						ico_Q.Num = ico_Q.Num * 2;
						ico_Q.NumWffs = Project.clsPub.GetNumWffs( m_NumCalcKind + "+1" , w.ToString() , tTag.TagJ.JMSpace);
						ico_Q.NumWffs = Project.clsPub.GetNumWffs_WithSameNum( ico_Q.NumWffs , 2 );
					}
					else
					{
						//单条基
						ico_Q.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , B_J - 2*m_BHC , tTag.TagJ.JMSpace);
						// No beam: bars are counted across the whole width less two covers, the
						// same base as the "SFY" branch.
						ico_Q.NumWffs = Project.clsPub.GetNumWffs( m_NumCalcKind + "+1" , B_J + "-2*" + m_BHC,tTag.TagJ.JMSpace);
					}
				}
			}
			ico_Q.SetID( "条基" , "分布筋" , new clsTagJ() , nn);
			p_package.JCollection.Add( ico_Q );			
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_package"></param>
		/// <param name="p_Code"></param>
		/// <param name="p_L"></param>
		/// <param name="p_A1"></param>
		/// <param name="p_A2"></param>
		/// <param name="p_A3"></param>
		/// <param name="p_A4"></param>
		/// <param name="p_LeftKind"></param>
		/// <param name="p_RightKind"></param>
		/// <param name="p_Cross"></param>
		/// <param name="p_Cross_DJ"></param>
		/// <param name="p_RowID"></param>
		public void CaleJ_TJ_Up( PE.GJ.clsJPackage p_package , string p_Code , int p_L ,
			int p_A1 , int p_A2 , int p_A3 , int p_A4 , 
			string p_LeftKind , 
			string p_RightKind , string p_Cross , string p_Cross_DJ, int p_RowID )
		{
			// Adds the upper mat for sections that have "J_J_Up". It builds the upper main and
			// distribution bars by section name, then the support bars ("马凳筋") and their braces.
			// Sections not named in the branches get only the support bars.
			double maxDia = 0;
			
			PE.Ico.clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , p_Code );
			if(ico== null) return;

			int nn = p_RowID;

			//------有冒的长
			int B_J = Project.clsPub.ToInt(ico.GetParaValue("B_J"));
			int B_Up = GetB_Up(ico);

			int B_JL = Project.clsPub.ToInt(ico.GetParaValue("B_JL"));
			int B_JL1 = Project.clsPub.ToInt(ico.GetParaValue("B_JL1"));
			int B_Mod_JL = Project.clsPub.ToInt(ico.GetParaValue("B_Mod_JL"));//模数墙宽度

			int H1 = Project.clsPub.ToInt(ico.GetParaValue("H1"));
			string p_Time = m_parts.GetParaValue("SFY");
			string Top = ico.GetParaValue("J_J");//顶部筋
			string Up = ico.GetParaValue("J_J_Up");//顶部筋
			string FBJ = ico.GetParaValue("FBJ_J");//半个
			string FBJ_Up = ico.GetParaValue("FBJ_J_Up");

			// A separate upper distribution spec, when set, replaces the bottom one for everything
			// below.
			if(FBJ_Up != "") FBJ = FBJ_Up;

			// Without an upper bar spec nothing is added, not even support bars.
			if(Up == "") 
				return;

			// As in CaleJ_TJ, bracketed crossings are dropped for the main bar count but unwrapped
			// for the distribution bars.
			string tmpCross = p_Cross;
			if(p_Cross != "" && p_Cross.Substring(0,1) == "[" && p_Cross.EndsWith("]"))
			{
				tmpCross = "";
			}

			string tmpCross_Up = p_Cross;
			if(p_Cross != "" && p_Cross.Substring(0,1) == "[" && p_Cross.EndsWith("]"))
			{
				tmpCross_Up = p_Cross.Substring(1,p_Cross.Length-2);
			}

			//获得条基纵筋长度
			int Lf = GetLf_TJ( p_L ,
				p_A1 , p_A2 , p_A3 , p_A4 , 
				p_LeftKind , 
				p_RightKind , FBJ );

			clsSingleJ ico_Q ;

			// These three section names place the upper main bars across B_Up with hooks from
			// "WZ", and distribution bars counted over B_Up less two covers.
			if(ico.Name == "无梁条基剖面(双排)" || ico.Name == "无梁条基剖面(双排筋-带变形缝)"
				|| ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)")
			{
				string WZ = ico.GetParaValue("WZ");
				ico_Q = GetSingleJ_TJ_ZJ( B_Up , Up , Lf , WZ , FBJ , tmpCross , p_Cross_DJ );
				ico_Q.SetID("条基" ,"主筋(上部)", new clsTagJ() , nn);
				maxDia = ico_Q.Dia;
				ico_Q.Name = "条基上部主筋";
				p_package.JCollection.Add( ico_Q );

				//上部分布筋
				ico_Q = GetSingleJ_TJ_FBJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
					p_LeftKind , 
					p_RightKind , FBJ , 
					B_Up - 2 * m_BHC , tmpCross_Up , p_Cross_DJ , "Up");
				ico_Q.SetID( "条基" , "分布筋-#上部" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );
			}
			else if(ico.Name == "无梁条基剖面(双排-1)")
			{
				string WZ = ico.GetParaValue("WZ");
				// The slope length combines the width difference and H1 under a square root and is
				// rounded; the upper bar then gets shape "443" or "442" by grade, with W = B_Up
				// and both legs BB less cover.
				int BB = Project.clsPub.ROUND( 
					System.Math.Sqrt( ( B_J-B_Up ) / 2*( B_J-B_Up ) / 2 + H1 * H1) );
				ico_Q = GetSingleJ_TJ_ZJ( B_Up , Up , Lf , WZ , FBJ , tmpCross , p_Cross_DJ );
				ico_Q.Name = "条基上部主筋";
				ico_Q.SetID("条基" ,"主筋(上部)", new clsTagJ() , nn);
				maxDia = ico_Q.Dia;
                                                
				//----------设置上部筋的包含角度
				ico_Q.Wffs="";
				int W = B_Up ;
				int H = BB - m_BHC;
				int WZ1 = Project.clsPub.ToInt( WZ );
				if(App.clsFunction.GetJRate(ico_Q.Rate) == 1) 
				{
					ico_Q.Code = Project.clsPub.GetJCode("443" , W , H , H , WZ1 ,WZ1 );
				}
				else
				{
					ico_Q.Code = Project.clsPub.GetJCode("442" , W , H , H , WZ1 ,WZ1 );
				}

				p_package.JCollection.Add( ico_Q );

				//上部分布筋
				Lf = B_Up + BB * 2 - 2 * m_BHC;
				// Upper distribution bars here are counted over B_Up plus two slope lengths less
				// two covers.
				ico_Q = GetSingleJ_TJ_FBJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
					p_LeftKind , 
					p_RightKind , FBJ , 
					Lf , 
					tmpCross_Up , p_Cross_DJ , "Up");
				ico_Q.SetID( "条基" , "分布筋-#上部" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );
			}
			else if(ico.Name == "有梁条基剖面(双梁)" || ico.Name == "矩形有梁条基剖面(双梁)")
			{
				// Double-beam sections span half of each beam plus the module wall, e.g. 400/2 +
				// 400/2 + 200 = 600. A length written in the bar tag overrides it; otherwise the
				// length is appended to Up, which also fixes the support-bar length below.
				int Len = B_JL/2 + B_JL1/2 + B_Mod_JL;
				string WZ = ico.GetParaValue("WZ");
				clsTag tTagUp = new clsTag(Up);
				if(tTagUp.TagJ.Len == 0)
				{
					Up = Up + "-" + Len.ToString();
				}
				else
				{
					Len = tTagUp.TagJ.Len;
				}

				ico_Q = GetSingleJ_TJ_ZJ( Len , Up , Lf , WZ , FBJ , tmpCross , p_Cross_DJ );
				maxDia = ico_Q.Dia;
				ico_Q.Name = "条基上部主筋";
				ico_Q.SetID( "条基" , "主筋(上部)" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );

				//上部分布筋
				ico_Q = GetSingleJ_TJ_FBJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
					p_LeftKind , 
					p_RightKind , FBJ , 
					Len,
					tmpCross_Up , p_Cross_DJ , "Up");
				ico_Q.SetID( "条基" , "分布筋-#上部" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );
			}
			else if(ico.Name == "矩形条基剖面(双墙)")
			{
				// Double-wall sections span B_J less two covers, with the same tag override and
				// append as the double-beam branch.
				int Len = B_J - 2 * m_BHC;
				string WZ = ico.GetParaValue("WZ");
				clsTag tTagUp = new clsTag(Up);
				if(tTagUp.TagJ.Len == 0)
				{
					Up = Up + "-" + Len.ToString();
				}
				else
				{
					Len = tTagUp.TagJ.Len;
				}
				ico_Q = GetSingleJ_TJ_ZJ( Len , Up , Lf , WZ , FBJ , tmpCross , p_Cross_DJ );
				maxDia = ico_Q.Dia;
				ico_Q.Name = "条基上部主筋";
				ico_Q.SetID( "条基" , "主筋(上部)" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );

				//上部分布筋
				ico_Q = GetSingleJ_TJ_FBJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
					p_LeftKind , 
					p_RightKind , FBJ , 
					Len,
					tmpCross_Up , p_Cross_DJ , "Up");
				ico_Q.SetID( "条基" , "分布筋-#上部" , new clsTagJ() , nn);
				p_package.JCollection.Add( ico_Q );
			}

			//获得条基纵筋长度
			Lf = GetLf_TJ( p_L , p_A1 , p_A2 , p_A3 , p_A4 ,  
				p_LeftKind , 
				p_RightKind , FBJ );
			// Support bars read their spec from the part's "J_MD"; their count comes from
			// GetJNum_TJ_Up along the strip.
			string Code_MDJ = m_parts.GetParaValue("J_MD");
			clsTag t1 = new clsTag( Code_MDJ );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work,
				this.m_parts,
				t1.TagJ , m_KZRate, m_BH , m_CoeMao , m_CoeDaJ);
			clsSingleJ ico_MD = new clsSingleJ( t1.TagJ ,info);
			ico_MD.Num = GetJNum_TJ_Up( Code_MDJ , Lf , FBJ , p_Cross ,p_Cross_DJ);
			int MDLen = 0;

			// The support length is the Up tag length when set, including a length appended above;
			// otherwise B_Up less two covers.
			clsTag t_Up = new clsTag( Up );
			if(t_Up.TagJ.Len > 0) MDLen = t_Up.TagJ.Len;
			else MDLen = B_Up - 2 * m_BHC;
			ico_MD.Code = Project.clsPub.GetJCode("000",MDLen);
			ico_MD.Name = "马凳筋";
			ico_MD.SetID( "条基" , "马凳筋" , new clsTagJ() , nn);
			p_package.JCollection.Add( ico_MD );

			//马凳支撑钢筋
			int BH1 = Project.clsPub.ToInt(ico.GetParaValue("H1"));
			int BH2 = Project.clsPub.ToInt(ico.GetParaValue("H2"));
			int BH_TJ = BH1 + BH2;

			// Braces use the foundation height H1 + H2, the cover, the largest upper bar diameter
			// (0 when no upper main bar was made) and "MD_Angle".
			PE.Model_J.clsMD md = new PE.Model_J.clsMD();
			md.Para_L1 = "";
			md.Para_L2 = "";
			md.Para_BH = BH_TJ;
			md.Para_BHC = m_BHC;
			md.Para_Kind = "顶部夹角";
			md.Para_UpDia = (int)maxDia;
			md.Para_Angle = Project.clsPub.ToInt( m_parts.GetParaValue("MD_Angle") );
			string code_Blow = m_parts.GetParaValue("J_MD_Blow");
			t1 = new PE.Format.clsTag( code_Blow );
			// Brace count is the count along one support bar at the "J_MD_Blow" spacing, times the
			// number of support bars.
			int mdJ_Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , MDLen , t1.TagJ.JMSpace);
			mdJ_Num *= ico_MD.Num;
			ico_MD = md.GetSingleJ( code_Blow , mdJ_Num );
			ico_MD.Name = "马凳筋支撑";
			ico_MD.SetID( "条基" , "马凳筋支撑" , new clsTagJ() , nn);
			p_package.JCollection.Add( ico_MD );
		}


		/// <summary>
		/// 获得条基纵筋.
		/// </summary>
		/// <param name="p_W"></param>
		/// <param name="p_J"></param>
		/// <param name="p_Lf"></param>
		/// <returns></returns>
		private PE.GJ.clsSingleJ GetSingleJ_TJ_ZJ( int p_W , string p_J , int p_Lf , string p_FBJ,string p_Cross,string p_Cross_DJ)
		{
			// Bottom main bars. The count comes from the tag when it gives Num, otherwise from the
			// spacing along Lf with three crossing modes set by "DoubleSpace_Cross". This overload
			// reads the rounding mode from the part's own "NumCalcKind".
			string NumCalcKind = this.m_parts.GetParaValue("NumCalcKind");
			int L_Spacing = Project.clsPub.ToInt( m_parts.GetParaValue("L_Spacing") );
			double Coe_Spacing = Project.clsPub.ToDouble( m_parts.GetParaValue("Coe_Spacing") );
			int iWidth = 0;

			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				t.TagJ, m_KZRate, m_BH, m_CoeMao,m_CoeDaJ);

			ico.Name = "条基主筋";
				
			// An explicit count in the tag overrides all the crossing logic.
			if(t.TagJ.Num > 0) ico.Num = t.TagJ.Num;
			else
			{
				// Each isolated-foundation crossing removes its width plus 100 per crossing, e.g.
				// one 1200 crossing removes 1300, and one bar per crossing is added back.
				int len = GetCrossLen_DJ( p_Cross_DJ );
				if(len > 0)
				{
					//有独基截去.接+
					len += 100 * GetCrossNodeCount( p_Cross_DJ );
				}

				// "是": foundation crossings are counted separately at double spacing with the base
				// rounding mode, after their width is taken out of the main count.
				if(m_parts.GetParaValue("DoubleSpace_Cross") == "是")
				{
					int dH = GetCrossLen_J( p_Cross );
					ico.Num = Project.clsPub.GetJNum( NumCalcKind , p_Lf - dH - len , t.TagJ.JMSpace );
					ico.Num = ico.Num + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );
					ico.Num = ico.Num + Project.clsPub.GetJNum( m_NumCalcKind , dH , t.TagJ.JMSpace * 2 );

					ico.NumWffs = Project.clsPub.GetNumWffs( NumCalcKind , p_Lf + "-" + dH + "-" + len, t.TagJ.JMSpace );
					ico.NumWffs = ico.NumWffs + "+" + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ ).ToString();
					ico.NumWffs = ico.NumWffs + "+" + Project.clsPub.GetNumWffs( m_NumCalcKind , dH.ToString(), t.TagJ.JMSpace * 2 );
				}
				else if(m_parts.GetParaValue("DoubleSpace_Cross") == "按双T型")
				{
					// "按双T型": the crossing width is removed but GetCrossFBC adds back the T
					// extensions, and one bar is added per crossing.
					int FBC = GetCrossFBC( p_FBJ , p_Cross );
					int dH = GetCrossLen_J( p_Cross );
					ico.Num = Project.clsPub.GetJNum( NumCalcKind , p_Lf - dH + FBC - len , t.TagJ.JMSpace);
					ico.Num = ico.Num + GetCrossNodeCount(p_Cross);
					ico.Num = ico.Num + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );

					ico.NumWffs = Project.clsPub.GetNumWffs( NumCalcKind , p_Lf + "-" + dH + "+" + FBC + "-" + len , t.TagJ.JMSpace );
					ico.NumWffs = ico.NumWffs + "+" + GetCrossNodeCount(p_Cross).ToString();
					ico.NumWffs = ico.NumWffs + "+" + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ ).ToString();
				}
				else
				{
					// Default: only the isolated-foundation crossings are removed; foundation
					// crossings stay in the count.
					ico.Num = Project.clsPub.GetJNum( NumCalcKind , p_Lf - len , t.TagJ.JMSpace );
					ico.Num = ico.Num + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );

					ico.NumWffs = Project.clsPub.GetNumWffs( NumCalcKind , p_Lf + "-" + len , t.TagJ.JMSpace );
					ico.NumWffs = ico.NumWffs + "+" + Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ ).ToString();
				}
			}
			ico.Rate = t.TagJ.Rate;
			ico.Dia = t.TagJ.Dia;
			ico.DaJKind = info.JoinKind;
			ico.DaJLen = info.JoinWffs;
			ico.Class = this.m_JClass;

			// Bar width: a tag length wins. Otherwise widths above "L_Spacing" are scaled by
			// "Coe_Spacing" and rounded (2000 with 0.9 gives 1800), and smaller widths lose two
			// covers.
			if(t.TagJ.Len > 0)
			{
				ico.Wffs = t.TagJ.Len.ToString();
				iWidth = t.TagJ.Len;
			}
			else
			{
				if(p_W > L_Spacing)
				{
					ico.Wffs = p_W + "*" + Coe_Spacing;
					iWidth = Project.clsPub.ROUND(p_W * Coe_Spacing);
				}
				else
				{
					ico.Wffs = p_W + "-2*" + m_BHC;
					iWidth = p_W - 2 * m_BHC;
				}
			}
			// Grade 1 bars get shape "001", others "000", with A set to the width.
			if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = "001|A=" + iWidth;
			else ico.Code = "000|A=" + iWidth;
			
			return ico;
		}

		private int GetJNum_TJ_Up( string p_J , int p_Lf , string p_FBJ , string p_Cross ,string p_Cross_DJ)
		{
			// Count of upper bars along the strip, with the same three "DoubleSpace_Cross" modes
			// as the bottom bars but measured on upper widths (GetCrossLen_J_Up, GetCrossFBC_Up).
			string NumCalcKind = this.m_parts.GetParaValue("NumCalcKind");

			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			if(t.TagJ.Num > 0) return t.TagJ.Num;
			else
			{
				int re = 0;
				// Unlike the bottom main bars, no 100 per isolated-foundation crossing is added to
				// the width removed here.
				if(m_parts.GetParaValue("DoubleSpace_Cross") == "是")
				{
					int L_Cross = GetCrossLen_J_Up( p_Cross );
					int len = GetCrossLen_DJ( p_Cross_DJ );
					re = Project.clsPub.GetJNum( NumCalcKind , p_Lf - L_Cross - len , t.TagJ.JMSpace);
					re += Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );
					re += Project.clsPub.GetJNum( m_NumCalcKind , L_Cross , t.TagJ.JMSpace*2);
				}
				else if(m_parts.GetParaValue("DoubleSpace_Cross") == "按双T型")
				{
					int FBC_Up = GetCrossFBC_Up( p_FBJ , p_Cross );
					int L_Cross = GetCrossLen_J_Up( p_Cross );
					int len = GetCrossLen_DJ( p_Cross_DJ );

					re = Project.clsPub.GetJNum( NumCalcKind , p_Lf - L_Cross + FBC_Up - len , t.TagJ.JMSpace);
					re += GetCrossNodeCount(p_Cross);
					re += Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );
				}
				else
				{
					// Default mode removes only the isolated-foundation crossings and adds one bar
					// per crossing back.
					int L_Cross = GetCrossLen_DJ( p_Cross_DJ );
					re = Project.clsPub.GetJNum( NumCalcKind , p_Lf - L_Cross , t.TagJ.JMSpace);
					re += Project.clsCaleJ.GetCrossNodeCount( p_Cross_DJ );
				}
				return re;
			}
		
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="p_W"></param>
		/// <param name="p_J"></param>
		/// <param name="p_Lf"></param>
		/// <param name="p_WZ"></param>
		private PE.GJ.clsSingleJ GetSingleJ_TJ_ZJ( int p_W , string p_J , int p_Lf , string p_WZ , string p_FBJ , string p_Cross , string p_Cross_DJ)
		{
			// Upper main bars with end hooks: the count comes from GetJNum_TJ_Up, the width from
			// the tag length or p_W less two covers, and the hooks from the "WZ" expression.
			int iWidth = 0;

			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				t.TagJ, m_KZRate,m_BH , m_CoeMao,m_CoeDaJ);

			System.Collections.ArrayList al = new System.Collections.ArrayList();

			PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
			cPara.Name = "d";
			cPara.Value = t.TagJ.Dia.ToString();
			al.Add( cPara );
			// "d" is bound to the bar diameter before the WZ expression is evaluated, so hook
			// lengths written in terms of d follow the bar size.
			int iWZ = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , p_WZ ) ));
			
			ico.Name = "条基主筋";
			ico.Num = GetJNum_TJ_Up(p_J , p_Lf , p_FBJ , p_Cross,p_Cross_DJ);
			ico.Rate = t.TagJ.Rate;
			ico.Dia = t.TagJ.Dia;
			ico.DaJKind = info.JoinKind;
			ico.DaJLen = info.JoinWffs;
			ico.Class = this.m_JClass;
			// The default width is set before the tag check so the length override can replace it.
			iWidth = p_W - 2 * m_BHC;

			if(t.TagJ.Len > 0)
			{
				iWidth = t.TagJ.Len;
				ico.Wffs = iWidth.ToString();
			}
			else
			{
				ico.Wffs = p_W + "-2*" + m_BHC;
			}
			
			// A positive hook length gives shape "250" or "210" by grade, with the same hook at
			// both ends, and adds "+2*WZ" to the formula text; otherwise the bar is straight.
			if(iWZ > 0) 
			{
				ico.Wffs = ico.Wffs + "+2*" + p_WZ;
				if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = Project.clsPub.GetJCode("250",iWidth, iWZ,iWZ);
				else ico.Code = Project.clsPub.GetJCode("210",iWidth , iWZ,iWZ);
			}
			else 
			{
				if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = Project.clsPub.GetJCode("001",iWidth);
				else ico.Code = Project.clsPub.GetJCode("000",iWidth);
			}
			return ico;
		}
		/// <summary>
		/// 横向基础梁腰筋的计算
		/// </summary>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		public int GetCrossLen_J( string p_Cross )
		{
			// Sums crossing widths from "name*count/name..." text: a name that resolves to a
			// section adds its "B_J", any other text adds its numeric value. E.g. "A*2/300" with
			// A's B_J 800 gives 1900.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				// A segment without exactly one "*" counts once under its full text.
				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				// A name that is neither a section nor a number adds 0.
				if(ico != null)
					re += Project.clsPub.ToInt(ico.GetParaValue( "B_J" )) * tmpNum;
				else
					re += Project.clsPub.ToInt(tmpName) * tmpNum;
			}
        
			return re;
		}
		public int GetCrossLen_J_Up( string p_Cross )
		{
			// Same parsing as GetCrossLen_J, but sections contribute their upper width from
			// GetB_Up.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				if(ico != null)
				{
					re += GetB_Up(ico) * tmpNum;
				}
				else
					re += Project.clsPub.ToInt(tmpName) * tmpNum;
			}
        
			return re;
		}

		public int GetCrossLen_DJ( string p_Cross )
		{
			// Isolated-foundation crossing widths: sections add "B_J", numbers add themselves, and
			// other names are looked up in the isolated-foundation list by name.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				// When the text after "(" converts to a positive number, only the part before "("
				// is used as the name.
				string[] szJXN = tmpName.Split('(');
				if(szJXN.Length > 1 && Project.clsPub.ToInt(szJXN[1]) > 0 )
				{
					tmpName = szJXN[0];
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( this.m_parts , tmpName ); 
				if(ico != null)
				{
					re += Project.clsPub.ToInt( ico.GetParaValue("B_J") ) * tmpNum;
				}
				else
				{
					// A zero numeric value sends the name to clsCakeDJs, built from the work's
					// save path for each such segment.
					int iDaJ = Project.clsPub.ToInt(tmpName);
					if(iDaJ == 0)
					{
						//独基宽度
						clsCakeDJs DJs = new clsCakeDJs(this.Work.SavePath);
						iDaJ = DJs.GetWidth(tmpName);
					}
					re += iDaJ * tmpNum;
				}
			}
        
			return re;
		}

		/// <summary>
		/// 获得横向构件所占的根数
		/// </summary>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		public int GetCrossNodeCount( string p_Cross )
		{
			// Counts crossing pieces: each "/" segment counts its "*" count or 1, e.g. "A*2/B"
			// gives 3; an empty string gives 0.
			int re = 0;

			if(p_Cross == "") 
				re = 0;
			else
			{
				//工字钢/1*2+工字钢
				string[] szE = p_Cross.Split('/');
				for( int i = 0 ; i < szE.Length ; i ++ )
				{
					string tmpName = szE[i];
					int tmpNum = 1;

					string[] ee = szE[i].Split('*');
					if(ee.Length == 2)
					{
						tmpName = ee[0];
						tmpNum = Project.clsPub.ToInt( ee[1] );
					}
					re += tmpNum;
				}
			}
			return re;
		}


		/// <summary>
		/// 横向基础梁的长度
		/// 作圈梁上面的箍筋用
		/// </summary>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		public int GetCrossLen_JL( string p_Cross )
		{
			// Crossing beam widths for stirrup lengths: each section adds its "B_JL" plus 100,
			// times its count; unknown names add nothing.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				if(ico != null)
					re += (Project.clsPub.ToInt(ico.GetParaValue( "B_JL" )) + 100) * tmpNum;
			}
        
			return re;
		}

		/// <summary>
		/// 横向圈梁的长度
		/// </summary>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		public int GetCrossLen_QL( string p_Cross )
		{
			// Same as GetCrossLen_JL but with the ring-beam width "B_QL" plus 100.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				if(ico != null)
					re += (Project.clsPub.ToInt(ico.GetParaValue( "B_QL" )) + 100) * tmpNum;
			}
        
			return re;
		}

		/// <summary>
		/// 横向圈梁的长度.
		/// 无100
		/// </summary>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		public int GetCrossLen_QL_WN( string p_Cross )
		{
			// Ring-beam crossing widths without the extra 100 per piece.
			int re = 0;

			if(p_Cross == "") return 0;
			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				if(ico != null)
					re += Project.clsPub.ToInt(ico.GetParaValue( "B_QL" )) * tmpNum;
			}
        
			return re;
		}
		/// <summary>
		/// 条基分布筋
		/// </summary>
		/// <param name="p_L"></param>
		/// <param name="p_A1"></param>
		/// <param name="p_A4"></param>
		/// <param name="p_J"></param>
		/// <param name="p_Lf"></param>
		/// <returns></returns>
		private PE.GJ.clsSingleJ GetSingleJ_TJ_FBJ( int p_L , int p_A1 , int p_A4 , 
			string p_J , int p_Lf)
		{
			// Simple distribution bar: length L + A1 + A4 less two covers, e.g. 6000 + 300 + 300 -
			// 80 = 6520, and count from the tag or from Lf at the tag spacing.
			int len = 0;

			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );

			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				t.TagJ, m_KZRate,m_BH , m_CoeMao,m_CoeDaJ);

			ico.Name = "分布筋";
			if(t.TagJ.Num > 0) ico.Num = t.TagJ.Num;
			else ico.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , p_Lf , t.TagJ.JMSpace );
			ico.Rate = t.TagJ.Rate;
			ico.Dia = t.TagJ.Dia;
			ico.DaJKind = info.JoinKind;
			ico.DaJLen = info.JoinWffs;
			ico.Class = this.m_JClass;
			ico.Wffs = p_L + "+" + p_A1 + "+" + p_A4 + "-2*" + m_BHC;
			len = p_L + p_A1 + p_A4 - 2 * m_BHC;
			ico.Len = len;

			if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = "001|A=" + len;
			else ico.Code = "000|A=" + len;

			return ico;
		}

		/// <summary>
		/// 底部分布筋.
		/// </summary>
		/// <param name="p_L">条基中线.</param>
		/// <param name="p_A1">左侧外侧挑出长.</param>
		/// <param name="p_A2">左侧内侧挑出长.</param>
		/// <param name="p_A3">右侧内侧挑出长.</param>
		/// <param name="p_A4">右侧外侧挑出长.</param>
		/// <param name="p_LeftKind">左侧图元类型.</param>
		/// <param name="p_RightKind">右侧图元类型.</param>
		/// <param name="p_J">钢筋.</param>
		/// <param name="p_Lf">分布筋长度.</param>
		/// <param name="p_Cross">图元种类.</param>
		/// <param name="p_Cross_DJ">独基.</param>
		/// <param name="p_Place">分布筋位置(上部/下部)</param>
		/// <returns></returns>
		private PE.GJ.clsSingleJ GetSingleJ_TJ_FBJ( int p_L , int p_A1 ,int p_A2 , int p_A3 , int p_A4 , 
			string p_LeftKind , 
			string p_RightKind , string p_J , int p_Lf , string p_Cross , string p_Cross_DJ , string p_Place )
		{
			// Distribution bars along the strip for one run: the length starts from the
			// centreline, each end is adjusted by its joint key, then crossings are cut out with
			// extensions added back.
			int len = 0;

			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.GJ.clsTagJ nowTagJ = t.TagJ;

			// For the bottom mat, a bar string with two or more tags uses the second tag for size,
			// grade and count.
			if(p_Place == "Down" && t.TagJList.Count > 1)
			{
				//双排的时候下面用第二个
				nowTagJ = t.TagJList[1];
			}

			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				nowTagJ, m_KZRate,m_BH , m_CoeMao,m_CoeDaJ);

			ico.Name = "分布筋";

			// The tag count wins; otherwise bars are counted over p_Lf with "+1" rounding.
			if(nowTagJ.Num > 0) ico.Num = nowTagJ.Num;
			else 
			{
				ico.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , p_Lf , nowTagJ.JMSpace);
			}
			
			ico.Rate = nowTagJ.Rate;
			ico.Dia = nowTagJ.Dia;
			ico.DaJKind = info.JoinKind;
			ico.DaJLen = info.JoinWffs;
			ico.Class = this.m_JClass;

			// GetJoinKey always returns one of the six keys handled below, so each end always sets
			// a length.
			string tmp = GetJoinKey( p_LeftKind );
			if(tmp == "Doc")
			{
				ico.Wffs = p_L + "+" + p_A1 + "-" + this.m_BHC;
				len = p_L + p_A1 - this.m_BHC;
			}
			else if(tmp == "Join")
			{
				// "Join" ends add the anchorage length for this bar's tag.
				int L_Mao = info.MaoLen;
				ico.Wffs = p_L + "+" + L_Mao;
				len = p_L + L_Mao;
			}
			else if(tmp == "DJ")
			{
				// DJ, T and L ends replace the inner width with an extension over the full end
				// width. The extension helpers parse p_J again and read its first tag.
				int tmp2 = GetFBJMoreLen_DJ(p_A1+p_A2,p_J);
				ico.Wffs = p_L + "-" + p_A2 + "+" + tmp2;
				len = p_L - p_A2 + tmp2;
			}
			else if(tmp == "T")
			{
				int tmp2 = 0 ;
				tmp2 = GetFBJMoreLen_T(p_J , p_A1 + p_A2);
				ico.Wffs = p_L + "-" + p_A2 + "+" + tmp2;
				len = p_L - p_A2 + tmp2;
			}
			else if(tmp == "L" || tmp == "L1")
			{
				int tmp2 = 0 ;
				tmp2 = GetFBJMoreLen_L(p_J , p_A1 + p_A2 );
				ico.Wffs = p_L + "-" + p_A2 + "+" + tmp2;
				len = p_L - p_A2 + tmp2;
			}


			// The right end adds to the left result, so both ends must be applied in this order
			// for the formula text to stay in step with len.
			tmp = GetJoinKey( p_RightKind );
			if(tmp == "Doc")
			{
				ico.Wffs = ico.Wffs + "+" + p_A4 + "-" + this.m_BHC;
				len = len + p_A4 - this.m_BHC;
			}
			else if(tmp == "Join")
			{
				int L_Mao = info.MaoLen;
				ico.Wffs = ico.Wffs + "+" + L_Mao;
				len += L_Mao;
			}
			else if(tmp == "DJ")
			{
				int tmp2 = GetFBJMoreLen_DJ(p_A3+p_A4,p_J);
				ico.Wffs = ico.Wffs + "-" + p_A3 + "+" + tmp2;
				len = len - p_A3 + tmp2;
			}
			else if(tmp == "T")
			{
				int tmp2 = 0 ;
				tmp2 = GetFBJMoreLen_T(p_J , p_A3 + p_A4);
				ico.Wffs = ico.Wffs + "-" + p_A3 + "+" + tmp2;
				len = len - p_A3 + tmp2;
			}
			else if(tmp == "L" || tmp == "L1")
			{
				int tmp2 = 0 ;
				tmp2 = GetFBJMoreLen_L(p_J , p_A3 + p_A4 );
				ico.Wffs = ico.Wffs + "-" + p_A3 + "+" + tmp2;
				len = len - p_A3 + tmp2;
			}
			
			// Crossing widths use upper widths for the upper mat and B_J widths for the bottom,
			// plus isolated-foundation widths in both cases.
			int Cross_Len = 0;

			if(p_Place == "Up")
			{
				Cross_Len = GetCrossLen_J_Up(p_Cross) + GetCrossLen_DJ(p_Cross_DJ);
			}
			else
			{
				Cross_Len = GetCrossLen_J(p_Cross) + GetCrossLen_DJ(p_Cross_DJ);
			}

			// The cut-out is replaced by per-crossing extensions, e.g. one 800 crossing with a 300
			// extension gives -800 + 600.
			if(Cross_Len > 0)
			{
				int tmp2 = 0 ;
				tmp2 = GetCrossFBJMoreLen( p_J , p_Cross );
				tmp2 += GetCrossFBJMoreLen_DJ(p_J , p_Cross_DJ);

				// Grade 1 bars also add two hooks per crossing piece, each the "WG180_1" factor
				// times the diameter.
				if(App.clsFunction.GetJRate(ico.Rate) == 1) 
				{
					int cross_Count = GetCrossNodeCount(p_Cross) + GetCrossNodeCount(p_Cross_DJ);
					cross_Count *= 2;
					tmp2 += (int)(cross_Count * Project.clsPub.ToDouble( m_work.GetWorkParaValue("WG180_1") ) * ico.Dia);
				}

				ico.Wffs = ico.Wffs + "-" + Cross_Len + "+" + tmp2;
				len = len - Cross_Len + tmp2;
			}
			
			ico.Len = len;
			// A negative length drops the bar count to zero instead of producing bars.
			if(ico.Len < 0 ) ico.Num = 0;

			if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = "001|A=" + len;
			else ico.Code = "000|A=" + len;

			return ico;
		}

		/// <summary>
		/// 获得加工分布筋界面与上面底部的交接处为L形的时候　底部交接处各加的长度
		/// </summary>
		/// <param name="p_J"></param>
		/// <param name="p_W">整体条基的宽度</param>
		/// <returns></returns>
		private int GetFBJMoreLen_L( string p_J , int p_W)
		{
			// Extension at an L end: empty "FBJMoreLen_L" returns the anchorage length; otherwise
			// the expression is evaluated with "d" = diameter and "B" = end width.
			int re = 0;
			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,t.TagJ,
				m_KZRate , m_BH , m_CoeMao , m_CoeDaJ);
			string ss=m_parts.GetParaValue("FBJMoreLen_L");
			// The empty-parameter case returns before the expression path, so MaoLen alone decides
			// it.
			if(ss == "")
			{
				ss = info.MaoWffs;
				return info.MaoLen;
			}
			else
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();

				PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
				cPara.Name = "d";
				cPara.Value = t.TagJ.Dia.ToString();
				al.Add( cPara );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "B";
				cPara.Value = p_W.ToString();
				al.Add( cPara );
				re = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , ss ) ));

				// An expression that is exactly "B" gives the width less cover, e.g. 800 - 40 =
				// 760.
				if(ss == "B")
				{
					re = p_W - this.m_BHC;
				}
				return re;
			}
		}
		
		private int GetFBJMoreLen_T( string p_J , int p_W)
		{
			// T-end version of GetFBJMoreLen_L, reading "FBJMoreLen" instead.
			int re = 0;
			PE.Format.clsTag t = new PE.Format.clsTag( p_J );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,t.TagJ,
				m_KZRate , m_BH , m_CoeMao  , m_CoeDaJ);
			string ss=m_parts.GetParaValue("FBJMoreLen");
			if(ss == "")
			{
				ss = info.MaoWffs;
				return info.MaoLen;
			}
			else
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();

				PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
				cPara.Name = "d";
				cPara.Value = t.TagJ.Dia.ToString();
				al.Add( cPara );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "B";
				cPara.Value = p_W.ToString();
				al.Add( cPara );
				re = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , ss ) ));

				if(ss == "B")
				{
					re = p_W - this.m_BHC;
				}
				return re;
			}
		}

		/// <summary>
		/// 得到分布筋某个节点的额外几分
		/// </summary>
		/// <param name="p_J"></param>
		/// <param name="p_Cross"></param>
		/// <returns></returns>
		private int GetCrossFBJMoreLen( string p_J , string p_Cross )
		{
			// For each foundation crossing the two-sided extension is twice GetFBJMoreLen_T,
			// capped at the crossing width: width 800 with 300 gives 600, and with 450 gives 800.
			if(p_Cross == "") return 0;

			int totalW = 0;

			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				int tmpWidth = 0;

				if(ico != null) tmpWidth = Project.clsPub.ToInt( ico.GetParaValue("B_J") );
				else tmpWidth = Project.clsPub.ToInt( tmpName );

				int w = GetFBJMoreLen_T( p_J , tmpWidth );
				if(w * 2 >= tmpWidth) w = tmpWidth;
				else w *= 2;
				
				totalW += w * tmpNum;
			}
			return  totalW;
		}

		private int GetCrossFBJMoreLen_DJ( string p_J , string p_Cross )
		{
			// Isolated-foundation version: widths come from numbers or from the
			// isolated-foundation list, and extensions from GetFBJMoreLen_DJ, with the same cap.
			if(p_Cross == "") return 0;

			int totalW = 0;

			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				int tmpWidth = Project.clsPub.ToInt( tmpName );
				if(tmpWidth == 0)
				{
					clsCakeDJs DJs = new clsCakeDJs(this.Work.SavePath);
					tmpWidth = DJs.GetWidth(tmpName);
				}

				int w = GetFBJMoreLen_DJ( tmpWidth , p_J );
				if(w * 2 >= tmpWidth) w = tmpWidth;
				else w *= 2;
				
				totalW += w * tmpNum;
			}
			return  totalW;
		}

		private int GetFBC_T( int p_B , string p_FBJ)
		{
			// T-end extension for main bar lengths: empty "FBC_T" returns the anchorage length of
			// the distribution bar spec; otherwise the expression is evaluated with "B" and "BHC".
			string tmpFBC = m_parts.GetParaValue("FBC_T");
			int re = 0;
			if(tmpFBC == "")
			{
				PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
					new clsTag(p_FBJ).TagJ, m_KZRate,m_BH  , m_CoeMao , m_CoeDaJ);
				return info.MaoLen;
			}
			else
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
				cPara.Name = "B";
				cPara.Value = p_B.ToString();
				al.Add( cPara );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "BHC";
				cPara.Value = m_BHC.ToString();

				al.Add( cPara );
				// An expression of exactly "B" gives the width less cover.
				re = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , tmpFBC ) ));

				if(tmpFBC == "B")
				{
					re = p_B - this.m_BHC;
				}
				return re;
			}
		}

		private int GetFBC_L( int p_B , string p_FBJ)
		{
			// L1-end version reading "FBC_L", with the same fallback and "B" rule.
			string tmpFBC = m_parts.GetParaValue("FBC_L");
			int re = 0;
			if(tmpFBC == "")
			{
				PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
					new clsTag(p_FBJ).TagJ, m_KZRate,m_BH  , m_CoeMao , m_CoeDaJ);
				return info.MaoLen;
			}
			else
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
				cPara.Name = "B";
				cPara.Value = p_B.ToString();
				al.Add( cPara );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "BHC";
				cPara.Value = m_BHC.ToString();

				al.Add( cPara );
				re = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , tmpFBC ) ));

				if(tmpFBC == "B")
				{
					re = p_B - this.m_BHC;
				}
				return re;
			}
		}
        
		private int GetCrossFBC( string p_J , string p_Cross )
		{
			// Main-bar extension added back per foundation crossing in "按双T型" mode: twice
			// GetFBC_T, capped at the crossing width.
			if(p_Cross == "") return 0;

			int totalW = 0;

			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				int tmpWidth = 0;
				if(ico != null) tmpWidth = Project.clsPub.ToInt( ico.GetParaValue("B_J") );
				else tmpWidth = Project.clsPub.ToInt( tmpName );

				int w = GetFBC_T( tmpWidth , p_J );
				if(w * 2 >= tmpWidth) w = tmpWidth;
				else w *= 2;
				
				totalW += w * tmpNum;
			}
			return  totalW;
		}

		private int GetCrossFBC_Up( string p_J , string p_Cross )
		{
			// Upper-mat version of GetCrossFBC, with section widths from GetB_Up.
			if(p_Cross == "") return 0;

			int totalW = 0;

			//工字钢/1*2+工字钢
			string[] szE = p_Cross.Split('/');
			for( int i = 0 ; i < szE.Length ; i ++ )
			{
				string tmpName = szE[i];
				int tmpNum = 1;

				string[] ee = szE[i].Split('*');
				if(ee.Length == 2)
				{
					tmpName = ee[0];
					tmpNum = Project.clsPub.ToInt( ee[1] );
				}

				clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , tmpName ); 
				int tmpWidth = 0;
				if(ico != null) tmpWidth = GetB_Up( ico );
				else tmpWidth = Project.clsPub.ToInt( tmpName );

				int w = GetFBC_T( tmpWidth , p_J );
				if(w * 2 >= tmpWidth) w = tmpWidth;
				else w *= 2;
				
				totalW += w * tmpNum;
			}
			return  totalW;
		}


		//获得图元宽度(B_Up)
		public int GetB_Up( clsIco p_Ico )
		{
			// Upper width by section name: double-beam sections sum both beams and the module
			// wall; the double-wall section uses "B_J"; beam sections use "B_JL"; the stepped
			// section uses "B0"; every other section uses "B1_J".
			int B_Up = 0;
			if(p_Ico.Name == "有梁条基剖面(双梁)" || p_Ico.Name == "矩形有梁条基剖面(双梁)")
			{
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B_JL"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B_JL1"))
					+ Project.clsPub.ToInt(p_Ico.GetParaValue("B_Mod_JL"));
			}
			else if(p_Ico.Name == "矩形条基剖面(双墙)")
			{
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B_J"));
			}
			else if(p_Ico.Name == "毛石条基剖面")
			{
				// Rubble sections lose twice each offset, e.g. 1200 - 2*100 - 2*100 = 800.
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B_J"))-
					Project.clsPub.ToInt(p_Ico.GetParaValue("Out1")) * 2 - 
					Project.clsPub.ToInt(p_Ico.GetParaValue("Out2")) * 2 - 
					Project.clsPub.ToInt(p_Ico.GetParaValue("Out3")) * 2 - 
					Project.clsPub.ToInt(p_Ico.GetParaValue("Out4")) * 2 
					;
			}
			else if(p_Ico.Name == "有梁条基剖面" || p_Ico.Name == "有梁条基剖面-样式1" 
					||  p_Ico.Name == "有梁条基剖面(带变形缝)"
					|| p_Ico.Name == "矩形有梁条基剖面"
					)
			{
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B_JL"));
			}
			else if(p_Ico.Name == "台阶条基剖面")
			{
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B0"));
			}
			else
			{
				B_Up = Project.clsPub.ToInt(p_Ico.GetParaValue("B1_J"));
			}

			return B_Up;
		}
		
		private int GetFBJMoreLen_DJ( int p_B , string p_FBJ)
		{
			// Main-bar extension into an isolated foundation: empty "FBJInDJ" gives the anchorage
			// length; otherwise it is evaluated with "B", "BHC" and "d". There is no special "B"
			// rule here.
			string tmpFBC = m_parts.GetParaValue("FBJInDJ");
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				new clsTag(p_FBJ).TagJ, m_KZRate,m_BH  , m_CoeMao , m_CoeDaJ);
			int re = 0;
			if(tmpFBC == "")
			{
				return info.MaoLen;
			}
			else
			{
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				PE.Para.clsBasePara cPara = new PE.Para.clsBasePara();
				cPara.Name = "B";
				cPara.Value = p_B.ToString();
				al.Add( cPara );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "BHC";
				cPara.Value = m_BHC.ToString();
				al.Add( cPara );

				PE.Format.clsTag tJ = new PE.Format.clsTag( p_FBJ );

				cPara = new PE.Para.clsBasePara();
				cPara.Name = "d";
				cPara.Value = tJ.TagJ.Dia.ToString();
				al.Add( cPara );

				re = Project.clsPub.ToInt(Project.clsPub.CalExpression( Project.clsPub.GetWffsBySwapPara( al , tmpFBC ) ));
				return re;
			}
		}

		/// <summary>
		/// 计算圈梁的钢筋.
		/// </summary>
		/// <param name="p_package">包.</param>
		/// <param name="p_B">宽度.</param>
		/// <param name="p_H">高度.</param>
		/// <param name="p_L">长度.</param>
		/// <param name="p_ZJ">主筋.</param>
		/// <param name="p_GuJ">箍筋.</param>
		private void CaleJ_QL( PE.GJ.clsJPackage p_package , 
			int p_B , int p_H , int p_L , 
			string p_ZJ , string p_GuJ )
		{
			// Short form: all four end widths are half the beam width, both kinds empty (treated
			// as T joints), no crossings, and ID 0.
			int A = Project.clsPub.ROUND( p_B/2 );

			int A1=A , A2=A , A3=A , A4=A;
			string tmpLeftKind = "" , tmpRightKind = "";

			CaleJ_QL( 
				p_package , 
				p_B , 
				p_H , 
				p_L , 
				A1 , A2 , A3 , A4 , 
				p_ZJ , 
				p_GuJ , 
				tmpLeftKind , 
				tmpRightKind , 
				"" , 
				""
				, 0);
		}


		/// <summary>
		/// 计算圈梁的钢筋.
		/// </summary>
		/// <param name="p_package">包.</param>
		/// <param name="p_B">宽度.</param>
		/// <param name="p_H">高度.</param>
		/// <param name="p_L">长度.</param>
		/// <param name="p_A1"></param>
		/// <param name="p_A2"></param>
		/// <param name="p_A3"></param>
		/// <param name="p_A4"></param>
		/// <param name="p_ZJ">主筋.</param>
		/// <param name="p_GuJ">箍筋.</param>
		/// <param name="p_LeftKind"></param>
		/// <param name="p_RightKind"></param>
		/// <param name="p_Cross_GZ"></param>
		/// <param name="p_Cross_DJ"></param>
		private void CaleJ_QL( 
			PE.GJ.clsJPackage p_package , 
			int p_B , int p_H , int p_L , 
			int p_A1 , int p_A2 , int p_A3 , int p_A4 ,
			string p_ZJ , string p_GuJ , 
			string p_LeftKind , 
			string p_RightKind , 
			string p_Cross_GZ , string p_Cross_DJ,
			int p_RowID)
		{
			// Ring-beam bars: one longitudinal bar entry per tag in p_ZJ, then stirrups with a
			// length and count derived from the end kinds and crossings. Cover is "BHC_QL" and
			// hooks come from "L_WZ".
			int nn = p_RowID;
			int BHC = Project.clsPub.ToInt( m_parts.GetParaValue("BHC_QL") );
			PE.Format.clsTag t = new PE.Format.clsTag( p_ZJ );
			clsSingleJ ico = new clsSingleJ( t.TagJ );
			PE.Format.clsCaleInfo info ;
			// ll, passed to AddGuJ, stays 4 unless the bar string lists several tags, in which
			// case it becomes the first tag's Num.
			int ll = 4;

			double maxDia = 0;

			string WZ = m_parts.GetParaValue("L_WZ");

			// For longitudinal bars only an exact "对接" becomes "外边减保护层" and an exact "独立端" is
			// kept; every other kind, including longer texts, is sent as "T型连接".
			string tmpLeftKind = "T型连接";
			string tmpRightKind = "T型连接";

			if(p_LeftKind == "对接")
				tmpLeftKind = "外边减保护层";
			else if(p_LeftKind == "独立端")
			{
				tmpLeftKind = p_LeftKind;
			}

			if(p_RightKind == "对接")
				tmpRightKind = "外边减保护层";
			else if(p_RightKind == "独立端")
			{
				tmpRightKind = p_RightKind;
			}

			// maxDia tracks the largest longitudinal diameter for AddGuJ.
			for( int i = 0 ; i < t.TagJList.Count ; i ++ )
			{
				info = Project.clsCaleJ.GetCaleInfo(this.m_work, 
					this.m_parts,
					t.TagJList[i], 
					m_KZRate,m_BH , m_CoeMao , m_CoeDaJ
					);

				ico = Project.clsCaleJ.GetSingleJ_QL( 
					t.TagJList[i] , 
					BHC , 
					p_A1 , 
					p_A2 , 
					p_A3 , 
					p_A4 , 
					p_L , 
					tmpLeftKind , 
					tmpRightKind , 
					info , WZ, "");
				ico.Class = this.m_JClass;

			
				ico.SetID( "圈梁" , "纵筋" , t.TagJList[i] , nn);
				p_package.JCollection.Add( ico );

				if(i == 0 && t.TagJList.Count > 1) ll = t.TagJList[i].Num;

				if(t.TagJList[i].Dia > maxDia) maxDia = t.TagJList[i].Dia;
			}
			
			t = new PE.Format.clsTag( p_GuJ );
			ico = new clsSingleJ(t.TagJ);
			info = Project.clsCaleJ.GetCaleInfo(this.m_work, 
				this.m_parts,
				t.TagJ, 
				m_KZRate,m_BH , m_CoeMao , m_CoeDaJ
				);
			ico.Name = "圈梁箍筋";

			//箍筋

			int L_JM = Project.clsPub.ToInt( m_parts.GetParaValue("L_JM") );
			// L_JM and Space_JM describe a denser stirrup zone at columns; L_JM of 0 turns it off.
			int Space_JM = Project.clsPub.ToInt( m_parts.GetParaValue("Space_JM") );
			// nCount counts column ends: a kind containing "端部构造柱" after its first character, or a
			// kind of exactly two space-separated words such as "T型连接 X".
			int nCount = 0;
			int tmpLen = 0;

			//判断有几个
			if(p_LeftKind.IndexOf("端部构造柱") > 0)
			{
				nCount ++;
			}
			else
			{
				string[] szTmp = p_LeftKind.Split(' ');
				if(szTmp.Length == 2)
				{
					nCount ++;
				}
			}

			if(p_RightKind.IndexOf("端部构造柱") > 0)
			{
				nCount ++;
			}
			else
			{
				string[] szTmp = p_RightKind.Split(' ');
				if(szTmp.Length == 2)
				{
					nCount ++;
				}
			}
            
			// Stirrup length, left end: an exact "对接" removes half a spacing; an exact "独立端" adds
			// A1 less cover; other kinds remove A2 and 50.
			if(p_LeftKind.Length >= 2 && p_LeftKind.Substring(0,2) == "对接")
			{
				if(p_LeftKind == "对接") tmpLen = p_L - t.TagJ.JMSpace/2;
				else tmpLen = p_L - p_A2 - 50;
			}
			else if(p_LeftKind.Length >= 3 && p_LeftKind.Substring(0,3) == "独立端")
			{
				if(p_LeftKind == "独立端") tmpLen = p_L + p_A1 - BHC;
				else tmpLen = p_L - p_A2 - 50;
			}
			else
			{
				tmpLen = p_L - p_A2 - 50;
			}

			// Right end: e.g. L 6000 with two T ends and A2 = A3 = 120 gives 6000 - 170 - 170 =
			// 5660.
			if(p_RightKind.Length >= 2 && p_RightKind.Substring(0,2) == "对接")
			{
				if(p_RightKind == "对接") tmpLen -= t.TagJ.JMSpace/2;
				else tmpLen = tmpLen - p_A3 - 50;
			}
			else if(p_RightKind.Length >= 3 && p_RightKind.Substring(0,3) == "独立端")
			{
				if(p_RightKind == "独立端") tmpLen = tmpLen + p_A4 - BHC;
				else tmpLen = tmpLen - p_A3 - 50;
			}
			else
			{
				tmpLen = tmpLen - p_A3 - 50;
			}

			
			// Isolated-foundation crossings remove their width plus 100 per piece; one stirrup per
			// piece is added back later.
			int DJ_CrossLen = GetZWidth_DJ( p_Cross_DJ );
			if(DJ_CrossLen > 0)
			{
				tmpLen = tmpLen - DJ_CrossLen - GetCrossNodeCount(p_Cross_DJ) * 100;
			}
        
			
			
			int num1 = 0;
			if(L_JM > 0)
			{
				// The rounding mode depends on column ends: none uses "+1", one the base mode, two
				// "-1".
				string s_JS = m_NumCalcKind + "-1";
				if(nCount == 0) s_JS = m_NumCalcKind + "+1";
				else
				{
					if(nCount == 1) s_JS = m_NumCalcKind;
				}

				if(p_Cross_GZ != "")
				{
					int Count_Cross = Project.clsCaleJ.GetCrossNodeCount( p_Cross_GZ );
					// With column crossings, the middle length loses 100, the end zones, the
					// crossing widths and two dense zones per crossing. One stirrup per crossing
					// is removed from it, and dense stirrups are added for two zones per crossing.
					int tmpW = tmpLen - 100 - (L_JM - 50) * nCount - Project.clsCaleJ.GetCrossLen(p_Cross_GZ)
                    -  Count_Cross * (L_JM - 50) * 2;
					num1 = Project.clsPub.GetJNum( s_JS , 
						tmpW, 
						t.TagJ.JMSpace) - Count_Cross;

                    num1 += Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
                        (L_JM - 50), 
                        Space_JM) * nCount;

					num1 += Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
						(L_JM - 50), 
						Space_JM) * 2 * Count_Cross;
				}
				else
				{
					num1 = Project.clsPub.GetJNum( s_JS , 
						tmpLen - 100 - (L_JM - 50) * nCount, 
						t.TagJ.JMSpace);
                    
					num1 += Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
						(L_JM - 50), 
						Space_JM) * nCount;
				}
			}
			else
			{
				// Without dense zones the crossing widths are removed and one stirrup per crossing
				// piece is added back.
				if(p_Cross_GZ != "") tmpLen -= Project.clsCaleJ.GetCrossLen(p_Cross_GZ);
				num1 = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
					tmpLen, 
					t.TagJ.JMSpace) + Project.clsCaleJ.GetCrossNodeCount(p_Cross_GZ);
			}

			if(DJ_CrossLen > 0)
			{
				num1 += GetCrossNodeCount(p_Cross_DJ);
			}

			// AddGuJ builds the stirrup entries from the count, section size, cover, ll, maxDia
			// and the tag's leg count. The FillSingleID call that follows tags only the entries
			// still without an ID.
			Project.clsPub.AddGuJ( p_package , 
				num1 , 
				p_B , 
				p_H , 
				BHC , 
				ll , maxDia , t.TagJ.JMRamus ,t.TagJ ,this.m_JClass);
			p_package.JCollection.FillSingleID( "" , "箍筋-#圈梁" , nn );
		}


		/// <summary>
		/// 基础梁.
		/// </summary>
		/// <param name="p_package"></param>
		/// <param name="p_B"></param>
		/// <param name="p_H"></param>
		/// <param name="p_L"></param>
		/// <param name="p_A1"></param>
		/// <param name="p_A2"></param>
		/// <param name="p_A3"></param>
		/// <param name="p_A4"></param>
		/// <param name="p_J_Top"></param>
		/// <param name="p_J_Down"></param>
		/// <param name="p_J_Yao"></param>
		/// <param name="p_J_GuJ"></param>
		/// <param name="p_J_LaJ"></param>
		/// <param name="p_LeftKind"></param>
		/// <param name="p_RightKind"></param>
		/// <param name="p_Cross"></param>
		/// <param name="p_ToEnd_Left"></param>
		/// <param name="p_ToEnd_Right"></param>
		/// <param name="p_B_CrossJL_Left"></param>
		/// <param name="p_B_CrossJL_Right"></param>
		/// <param name="p_IsAL"></param>
		/// <param name="p_Cross_GZ"></param>
		/// <param name="p_RowID"></param>
		private void CaleJ_JCL( 
			PE.GJ.clsJPackage p_package , 
			int p_B , int p_H , int p_L , 
			int p_A1 , int p_A2 , int p_A3 , int p_A4 ,
			string p_J_Top , string p_J_Down , string p_J_Yao , string p_J_GuJ , string p_J_LaJ
			, string p_LeftKind 
			, string p_RightKind , string p_Cross , 
			bool p_ToEnd_Left , bool p_ToEnd_Right , int p_B_CrossJL_Left , int p_B_CrossJL_Right , bool p_IsAL , string p_Cross_GZ, int p_RowID)
		{
			// Foundation beam bars: top and bottom bars with hooked ends, side bars, stirrups,
			// corner bars for "暗梁" sections, and tie bars. Beam bars use cover "BHC_L", but the
			// stirrup end lengths use the foundation cover m_BHC.
			int nn = p_RowID;

			int jA1 = p_A1;
			int jA2 = p_A2;
			int jA3 = p_A3;
			int jA4 = p_A4;
        
			// SWZ and XWZ are the hook expressions for the top and bottom bars.
			string SWZ = m_parts.GetParaValue("SWZ");
			string XWZ = m_parts.GetParaValue("XWZ");
			int BHC = Project.clsPub.ToInt( m_parts.GetParaValue("BHC_L") );

			PE.Format.clsTag t;
			PE.GJ.clsSingleJ ico;
			PE.Format.clsCaleInfo info;

			//上部筋
			int len = 0;
			// Each tag in the top string yields its own entry, built by GetSingleJWithVerMao from
			// the end widths and cover.
			t = new PE.Format.clsTag( p_J_Top );
			for( int i = 0 ; i < t.TagJList.Count ; i ++ )
			{
				info = Project.clsCaleJ.GetCaleInfo(this.m_work, 
					this.m_parts,
					t.TagJList[i], 
					m_KZRate,m_BH , m_CoeMao  , m_CoeDaJ
					);

				ico = Project.clsCaleJ.GetSingleJWithVerMao( 
					SWZ , 
					BHC , 
					p_L , 
					jA1 , 
					jA2 , 
					jA3 , 
					jA4 , 
					t.TagJList[i] ,
					info , 
					"Up"
					);
                
				ico.Name = "梁上部筋";
				ico.Class = this.m_JClass;
				ico.SetID( "条基基础梁" , "上部筋" , t.TagJList[i] , nn);
				p_package.JCollection.Add( ico );
			}
			//**********腰筋
			int jls = 0;
			// Side bars run the full length L + A1 + A4 less two covers; their count comes from
			// the tag or from GetLevel_Yao over the beam height.
			t = new PE.Format.clsTag( p_J_Yao );
			for( int i = 0 ; i < t.TagJList.Count ; i ++ )
			{
				ico = new clsSingleJ( t.TagJList[i] );
				info = Project.clsCaleJ.GetCaleInfo(this.m_work, 
					this.m_parts,
					t.TagJList[i], 
					m_KZRate,m_BH , m_CoeMao , m_CoeDaJ
					);

				ico.Name = "梁腰筋";

				if(t.TagJList[i].Num > 0) ico.Num = t.TagJList[i].Num;
				else ico.Num = Project.clsPub.GetLevel_Yao( p_H , t.TagJList[i] );
				ico.Rate = t.TagJList[i].Rate;
				ico.Dia = t.TagJList[i].Dia;
				ico.DaJKind = info.JoinKind;
				ico.DaJLen = info.JoinWffs;
				ico.Class = this.m_JClass;
				ico.Wffs = p_L + "+" + p_A1 + "+" + p_A4 + "-2*" + BHC;
				len = p_L + p_A1 + p_A4 - 2 * BHC;
				if(App.clsFunction.GetJRate(ico.Rate) == 1) ico.Code = "001|A=" + len;
				else ico.Code = "000|A=" + len;

				ico.SetID( "条基基础梁" , "腰筋" , t.TagJList[i] , nn);

				p_package.JCollection.Add( ico );
				// Each side bar pair adds one tie row, e.g. Num 4 gives 2 and Num 3 gives 1.
				jls += ico.Num/2;
			}
			//**********下部筋
			double j1f = 0;
			int jMD = 0;
			// Bottom bars also set jMD, the summed Num of tags at Loc 0 or 2, and j1f, the largest
			// diameter; both go to AddGuJ.
			t = new PE.Format.clsTag( p_J_Down );
			for( int i = 0 ; i < t.TagJList.Count ; i ++ )
			{
				info = Project.clsCaleJ.GetCaleInfo(this.m_work, 
					this.m_parts,
					t.TagJList[i], 
					m_KZRate,m_BH , m_CoeMao , m_CoeDaJ
					);

				ico = Project.clsCaleJ.GetSingleJWithVerMao( 
					XWZ , 
					BHC , 
					p_L , 
					jA1 , 
					jA2 , 
					jA3 , 
					jA4 , 
					t.TagJList[i] ,
					info , 
					"Down"
					);
                
				ico.Name = "梁下部筋";
				ico.Class = this.m_JClass;
				ico.SetID( "条基基础梁" , "下部筋" , t.TagJList[i] , nn);
				p_package.JCollection.Add( ico );

				if(t.TagJList[i].Loc == 0 || t.TagJList[i].Loc == 2) jMD += t.TagJList[i].Num;
				if(t.TagJList[i].Dia > j1f ) j1f = t.TagJList[i].Dia;
			}

			//箍筋
			int L_GuJ = 0;

			t = new PE.Format.clsTag( p_J_GuJ );
      
			// Stirrup length by end key: L, L1 and Doc add the outer width less cover; T and DJ
			// remove the inner width and 50; Join removes half a spacing.
			string tmpType = GetJoinKey(p_LeftKind);
			if(tmpType == "L" || tmpType == "L1")
			{
				L_GuJ = p_L + jA1 - this.m_BHC;
			}
			else if(tmpType == "T")
			{
				L_GuJ = p_L - jA2 - 50;
			}
			else if(tmpType == "Join")
			{
				L_GuJ = p_L-t.TagJ.JMSpace / 2;
			}
			else if(tmpType == "Doc")
			{
				L_GuJ = p_L + jA1 - this.m_BHC;
			}
			else if(tmpType == "DJ")
			{
				L_GuJ = p_L - jA2 - 50;
			}
            
			tmpType = GetJoinKey(p_RightKind);
			if(tmpType == "L" || tmpType == "L1")
			{
				L_GuJ = L_GuJ + jA4 - this.m_BHC;
			}
			else if(tmpType == "T")
			{
				L_GuJ = L_GuJ - jA3 - 50;
			}
			else if(tmpType == "Join")
			{
				L_GuJ -= t.TagJ.JMSpace / 2;
			}
			else if(tmpType == "Doc")
			{
				L_GuJ = L_GuJ + jA4 - this.m_BHC;
			}
			else if(tmpType == "DJ")
			{
				L_GuJ = L_GuJ - jA3 - 50;
			}

			// Crossing beams remove their width plus 100 each from the stirrup length.
			if(p_Cross != "")
			{
				L_GuJ -= GetCrossLen_JL( p_Cross );
			}
			
			//梁两端的连接节点问题
			int bb4 = 0;
			// A T-joint end that runs "to end" with a crossing beam also removes that beam plus
			// 100, and bb4 adds one stirrup back per such end.
			if(p_ToEnd_Left && p_B_CrossJL_Left > 0 
				&& p_LeftKind.Length >= 4 && p_LeftKind.Substring(0,4) == "T型连接")
			{
				L_GuJ = L_GuJ - p_B_CrossJL_Left - 100;
				bb4 ++;
			}

			if(p_ToEnd_Right && p_B_CrossJL_Right > 0 
				&& p_RightKind.Length >= 4 && p_RightKind.Substring(0,4) == "T型连接")
			{
				L_GuJ = L_GuJ - p_B_CrossJL_Right - 100;
				bb4 ++;
			}
			//------

			int L_JM = Project.clsPub.ToInt( m_parts.GetParaValue("L_JM_JL") );
			int Space_JM = Project.clsPub.ToInt( m_parts.GetParaValue("Space_JM_JL") );
			// Dense zones apply only when both "L_JM_JL" and "Space_JM_JL" are positive. Column
			// ends are kinds containing "构造柱" or "框架柱" after the first character, or of exactly
			// two words.
			int nCount = 0;
			int num1 = 0;
			if(L_JM > 0 && Space_JM > 0)
			{
				//判断有几个
                if(p_LeftKind.IndexOf("构造柱")>0 || p_LeftKind.IndexOf("框架柱")>0)
                {
                    nCount ++;
                }
                else
                {
                    string[] szTmp = p_LeftKind.Split(' ');
                    if(szTmp.Length == 2)
                    {
                        nCount ++;
                    }
                }

			    if(p_RightKind.IndexOf("构造柱")>0 || p_RightKind.IndexOf("框架柱")>0)
                {
                    nCount ++;
                }
                else
                {
                    string[] szTmp = p_RightKind.Split(' ');
                    if(szTmp.Length == 2)
                    {
                        nCount ++;
                    }
                }
			
				// The rounding mode follows the same column rule as the ring beams: "+1", base, or
				// "-1" for 0, 1 or 2 column ends.
				string s_JS = m_NumCalcKind + "-1";
				if(nCount == 0) s_JS = m_NumCalcKind + "+1";
				else
				{
					if(nCount == 1) s_JS = m_NumCalcKind;
				}

				if(p_Cross_GZ != "")
				{
					int Count_Cross =  Project.clsCaleJ.GetCrossNodeCount( p_Cross_GZ );
                    
					// Each column crossing removes two full L_JM zones from the middle, while the
					// dense counts use L_JM - 50 per zone.
					num1 = Project.clsPub.GetJNum( s_JS , 
						L_GuJ - (L_JM - 50) * nCount 
						- L_JM * Count_Cross * 2 , 
						t.TagJ.JMSpace);
					 
					num1 += Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
						(L_JM - 50), 
						Space_JM) * ( nCount + Count_Cross * 2 );

                    num1 += bb4;
				}
				else
				{
					num1 = Project.clsPub.GetJNum( s_JS , 
						L_GuJ - (L_JM - 50) * nCount , t.TagJ.JMSpace);

					num1 += Project.clsPub.GetJNum( m_NumCalcKind + "+1" , 
						(L_JM - 50), 
						Space_JM) * nCount;
                    num1 += bb4;
				}
			}
			else
			{
				// Without dense zones, the count runs over the whole length, plus one per crossing
				// piece and the bb4 extras.
				num1 = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , L_GuJ , 
					t.TagJ.JMSpace) + GetCrossNodeCount(p_Cross);
				num1 += bb4;
			}
            
			Project.clsPub.AddGuJ( p_package , num1 , 
				p_B , p_H , BHC ,
				jMD , j1f , t.TagJ.JMRamus ,t.TagJ ,this.m_JClass);

			p_package.JCollection.FillSingleID( "" , "箍筋-#基础梁" , nn);

			// Corner bars are added only for "暗梁" sections, using "MoreJCount_L_JL" at L and L1
			// ends and "MoreJCount_T_JL" at T ends. A1 + A2 or A3 + A4 serves as their height.
			int nMoreJ_L = Project.clsPub.ToInt(m_parts.GetParaValue("MoreJCount_L_JL"));
			int nMoreJ_T = Project.clsPub.ToInt(m_parts.GetParaValue("MoreJCount_T_JL"));
			string LeftJoinKind = GetJoinKey(p_LeftKind);
			if((LeftJoinKind == "L" || LeftJoinKind == "L1") && nMoreJ_L > 0 && p_IsAL)
			{
				AddMoreJ_AL(p_package , nMoreJ_L , p_J_Top , p_B , p_A1 + p_A2);
			}
			else if(LeftJoinKind == "T" && nMoreJ_T > 0 && p_IsAL)
			{
				AddMoreJ_AL(p_package , nMoreJ_T , p_J_Top , p_B , p_A1 + p_A2);
			}
			
			string RightJoinKind = GetJoinKey(p_RightKind);
			if((RightJoinKind == "L" || RightJoinKind == "L1") && nMoreJ_L > 0 && p_IsAL)
			{
				AddMoreJ_AL(p_package , nMoreJ_L , p_J_Top , p_B , p_A3 + p_A4);
			}
			else if(RightJoinKind == "T" && nMoreJ_T > 0 && p_IsAL)
			{
				AddMoreJ_AL(p_package , nMoreJ_T , p_J_Top , p_B , p_A3 + p_A4);
			}

			// The FillSingleID call tags only the corner bars just added, since earlier entries
			// already carry IDs.
			p_package.JCollection.FillSingleID( "" , "转角加筋-#基础梁" , nn );

			//拉筋
			if(jls > 0)
			{
				// Tie bars appear only when side bars exist.
				t = new PE.Format.clsTag( p_J_LaJ );
				ico = new PE.GJ.clsSingleJ( t.TagJ );
				ico.Name = "拉筋";
				ico.Num = Project.clsPub.GetJNum( m_NumCalcKind + "+1" , L_GuJ , 
					t.TagJ.JMSpace) + GetCrossNodeCount(p_Cross ) + bb4;
				// The tie count is the stirrup count along the length, including crossing pieces
				// and bb4, times the number of tie rows, e.g. 30 positions and 2 rows give 60.
				ico.Num=ico.Num * jls;
				ico.Rate = t.TagJ.Rate;
				ico.Dia = t.TagJ.Dia;
				// Tie bars take the class with "G" appended and a length from GetLen_rectangleGuJ
				// over the beam width.
				ico.Class = this.m_JClass + "G";
				len = Project.clsPub.GetLen_rectangleGuJ(p_B,BHC,t.TagJ);
				ico.Code="001|A=" + len;
				ico.SetID( "" , "拉筋" , t.TagJ , nn);
				p_package.JCollection.Add( ico );
			}
			
		}
        
		/// <summary>
		/// 追加暗梁转角加筋
		/// </summary>
		/// <param name="p_JPackage"></param>
		/// <param name="p_num"></param>
		/// <param name="p_tagStr"></param>
		/// <param name="p_W"></param>
		/// <param name="p_H"></param>
		private void AddMoreJ_AL( PE.GJ.clsJPackage p_JPackage , 
			int p_num , string p_tagStr , int p_W , int p_H )
		{
			// Adds one entry of "暗梁" corner bars with leg BH = p_H less cover and width p_W less
			// two covers. p_H receives A1 + A2 from CaleJ_JCL. "BH_J" is read again here, the same
			// key that fills m_BH.
			string Mao_MoreJ = m_parts.GetParaValue("Mao_MoreJ");

			string parts_BH = m_parts.GetParaValue("BH_J");

			int BH = p_H - m_BHC;
			int Width = p_W - 2 * m_BHC;

			PE.Format.clsTag t = new PE.Format.clsTag( p_tagStr );
			PE.Format.clsCaleInfo info = Project.clsCaleJ.GetCaleInfo(this.m_work, this.m_parts,
				t.TagJ, m_KZRate, parts_BH , m_CoeMao,m_CoeDaJ);

			clsSingleJ ico = Project.clsCaleJ.GetSingleJQLMoreJ( t.TagJ , 
				Mao_MoreJ , BH , Width , info );
			ico.Num = p_num;
			ico.Name = "暗梁转角加强筋";
			ico.Class = this.m_JClass;
			p_JPackage.JCollection.Add( ico );
		}

        
		public int GetZWidth_DJ(string p_CrossDJ)
		{
			// Widths of the items crossing a ring beam: sections add "B_QL", numbers add
			// themselves or the number after "(", and other names add the column width from
			// clsCakeDJs.
			clsCakeDJs DJs = new clsCakeDJs(this.Work.SavePath);

			int re=0;

			if(p_CrossDJ == "")
			{
				return  0;
			}
			else
			{
				//工字钢/1*2+工字钢
				string[] szDJ = p_CrossDJ.Split('/');
				for( int i = 0 ; i < szDJ.Length ; i ++ )
				{
					int tmpNum = 1;

					// A count after "*" multiplies the item; without "*" it counts once.
					string[] ee = szDJ[i].Split('*');
					if(ee.Length > 1)
					{
						tmpNum = Project.clsPub.ToInt( ee[1] );
					}

					// A name that matches a section adds that section's ring-beam width, e.g.
					// "A*2" with B_QL 240 adds 480.
					clsIco ico = Project.clsPub.GetIcoFormPartsByTagValue( m_parts , ee[0] ); 
					if(ico != null) 
					{
						re+=Project.clsPub.ToInt(ico.GetParaValue("B_QL")) * tmpNum;
					}
					else
					{
						//并不是图元
						if(Project.clsPub.ToInt(ee[0]) > 0)
						{
							//直接写的宽度
							string[] szJXN = ee[0].Split('(');
							// For a numeric entry like "500(400)", the value after "(" is used; a
							// bare "500" is used as is.
							if(szJXN.Length > 1)
							{
								re += Project.clsPub.ToInt(szJXN[1]) * tmpNum;
							}
							else
							{
								re += Project.clsPub.ToInt(ee[0]) * tmpNum;
							}
						}
						else 
						{
							// Non-numeric names with "(" use the number after it; plain names are
							// treated as columns.
							string[] szJXN = ee[0].Split('(');
							if(szJXN.Length > 1)
							{
								re += Project.clsPub.ToInt(szJXN[1]) * tmpNum;
							}
							else
							{
								//是柱
								re += DJs.GetWidth_Z(ee[0]) * tmpNum;
							}
						}
					}
				}
			}
        
			return re;
		}

		/// <summary>
		/// 获得YS衔接处类型.
		/// </summary>
		/// <param name="p_JoinKind">衔接类型.</param>
		/// <returns></returns>
		private string GetJoinKey( string p_JoinKind )
		{
			// Maps a joint kind to a key by its leading characters: "L型连接" gives L, "T型连接" T,
			// "L1型连接" L1, "对接" Join, "独立端" Doc, "独立基础" DJ. Empty or other text falls back to L.
			string re = "L";
			if(p_JoinKind.Length >= 4 && p_JoinKind.Substring(0,4) == "L型连接")
			{
				re = "L";
			}
			else if(p_JoinKind.Length >= 4 && p_JoinKind.Substring(0,4) == "T型连接")
			{
				re = "T";
			}
			else if(p_JoinKind.Length >= 5 && p_JoinKind.Substring(0,5) == "L1型连接")
			{
				re = "L1";
			}
			else if(p_JoinKind.Length >= 2 && p_JoinKind.Substring(0,2) == "对接")
			{
				re = "Join";
			}
			else if(p_JoinKind.Length >= 3 && p_JoinKind.Substring(0,3) == "独立端")
			{
				re = "Doc";
			}
			else if(p_JoinKind.Length >= 4 && p_JoinKind.Substring(0,4) == "独立基础")
			{
				re = "DJ";
			}
			return re;
		}

		/// <summary>
		/// 通过图元代码获得图元.
		/// </summary>
		/// <param name="p_code">代码.</param>
		/// <returns></returns>
		public PE.Ico.clsIco GetIcoByJoinCode( string p_code)
		{
			// Resolves a joint code of the form "code" or "code R". With "R", the section's side
			// parameters are rewritten on the object returned by the lookup before it is returned.
			string code=p_code;
			string[] codes=code.Split(' ');
			bool AlreadyRev=false;
			if(codes.Length==2)
			{
				code=codes[0];
				if(codes[1].ToUpper()=="R")
				{
					AlreadyRev=true;
				}
			}

			// A missing section returns null whether or not "R" is present.
			PE.Ico.clsIco ico=Project.clsPub.GetIcoFormPartsByTagValue( m_parts , code ); 
			if(AlreadyRev && ico != null)
			{
				//在configform.cs中已经替换过了．左右两侧的钢筋，如果被镜像了．
				//需要再替他镜像回去．
				if(ico.Name == "有梁条基剖面")
				{
					// A width of the form "a(b)" becomes "a(W - b - a)", with W the beam width:
					// B_JL 400 and "240(100)" give "240(60)". Values without "(" are left
					// unchanged.
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_JL"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}
				}
				else if(ico.Name == "有梁条基剖面-样式1")
				{
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_JL"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}
				}
				else if(ico.Name == "有梁条基剖面(带变形缝)")
				{
					// Sections with two ring beams swap the "B1_QL" and "B2_QL" values.
					string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);
				}
				else if(ico.Name == "有梁条基剖面(双梁)")
				{
					string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					string wff3=ico.GetParaValue("B_JL");
					string wff4=ico.GetParaValue("B_JL1");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);
					ico.SetParaValue("B_JL",wff3);
					ico.SetParaValue("B_JL1",wff4);
				}
				else if(ico.Name == "无梁条基剖面" || ico.Name == "无梁条基剖面(双排)"
					|| ico.Name == "无梁条基剖面(双排-1)")
				{
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B1_J"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}
				}
				else if(ico.Name == "无梁条基剖面(带变形缝)")
				{
					string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);
				}
                else if(ico.Name == "暗梁条基剖面")
                {
                    string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B1_J"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}
					string tmp_jl=ico.GetParaValue("B_JL");
					string[] sss2=tmp_jl.Split('(');
					if(sss2.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_J"))-Project.clsPub.ToInt(sss2[1])-Project.clsPub.ToInt(tmp_jl);
						tmp_jl=Project.clsPub.ToInt(tmp_jl).ToString()+"("+n+")";
						ico.SetParaValue("B_JL",tmp_jl);
					}
                }
                else if(ico.Name == "暗梁条基剖面(带变形缝)")
                {
                    string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);

                    string tmp_jl=ico.GetParaValue("B_JL");
					string[] sss2=tmp_jl.Split('(');
					if(sss2.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_J"))-Project.clsPub.ToInt(sss2[1])-Project.clsPub.ToInt(tmp_jl);
						tmp_jl=Project.clsPub.ToInt(tmp_jl).ToString()+"("+n+")";
						ico.SetParaValue("B_JL",tmp_jl);
					}

                }
                else if(ico.Name == "暗梁条基剖面(双暗梁 带变形缝)" 
                    || ico.Name == "暗梁条基剖面(双暗梁 带变形缝 带上排筋)" )
                {
                    string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);

                    string wff3=ico.GetParaValue("B_JL");
					string wff4=ico.GetParaValue("B_JL1");
					ico.SetParaValue("B_JL",wff3);
					ico.SetParaValue("B_JL1",wff4);
                }
				else if(ico.Name == "矩形条基剖面" || ico.Name == "矩形条基剖面(砖基多步)")
				{
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_J"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}
				}
				else if(ico.Name == "矩形有梁条基剖面")
				{
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_JL"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}

					string tmp_JL=ico.GetParaValue("B_JL");
					string[] sss2=tmp_JL.Split('(');
					if(sss2.Length==2)
					{
						int n=Project.clsPub.ToInt(ico.GetParaValue("B_J"))-Project.clsPub.ToInt(sss2[1])-Project.clsPub.ToInt(tmp_JL);
						tmp_JL=Project.clsPub.ToInt(tmp_JL).ToString()+"("+n+")";
						ico.SetParaValue("B_JL",tmp_JL);
					}
				}
				else if(ico.Name == "矩形有梁条基剖面(双梁)")
				{
					string wff1=ico.GetParaValue("B1_QL");
					string wff2=ico.GetParaValue("B2_QL");
					ico.SetParaValue("B1_QL",wff2);
					ico.SetParaValue("B2_QL",wff1);

					string wff3=ico.GetParaValue("B_JL");
					string wff4=ico.GetParaValue("B_JL1");
					ico.SetParaValue("B_JL",wff3);
					ico.SetParaValue("B_JL1",wff4);
				}
				else if(ico.Name == "台阶条基剖面")
				{
					string tmp=ico.GetParaValue("B_QL");
					string[] ssss=tmp.Split('(');
					if(ssss.Length==2)
					{
						// The stepped section uses "B0" as the reference width for the "(n)"
						// rewrite.
						int n=Project.clsPub.ToInt(ico.GetParaValue("B0"))-Project.clsPub.ToInt(ssss[1])-Project.clsPub.ToInt(tmp);
						tmp=Project.clsPub.ToInt(tmp).ToString()+"("+n+")";
						ico.SetParaValue("B_QL",tmp);
					}

					// The step widths are reversed, B1 with B4 and B2 with B3, so the section
					// reads mirrored.
					string tmp_B1=ico.GetParaValue("B1");
					string tmp_B2=ico.GetParaValue("B2");
					string tmp_B3=ico.GetParaValue("B3");
					string tmp_B4=ico.GetParaValue("B4");
					ico.SetParaValue("B1",tmp_B4);
					ico.SetParaValue("B2",tmp_B3);
					ico.SetParaValue("B3",tmp_B2);
					ico.SetParaValue("B4",tmp_B1);
				}
			}
			return ico;
		}
	}

}
