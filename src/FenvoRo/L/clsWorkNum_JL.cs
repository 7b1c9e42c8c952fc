/*
 * Builds quantity-takeoff packages for foundation beams: the part's name picks either a single
 * beam model that is already built or a multi-beam table that is parsed row by row into new beam
 * models. For each package, material entries come from the part's "WorkNumSetup" parameter.
 * Entries coded "HNT" or "MB" get one calculation formula per span and per cantilever, each built
 * from start and end measuring rules chosen per span. Every other entry is handed to
 * Project.clsCaleWorkNum.CaleOtherWorkNum. Both builders return a package collection that the
 * caller consumes.
 */
namespace FenvoRo.L
{
	/// <summary>
	/// 基础梁工程量
	/// </summary>
	public class clsWorkNum_JL
	{
		/// <summary>
		/// The beam part whose parameters, beam model and concrete label feed every package built
		/// here; it is set once by the constructor and never replaced.
		/// </summary>
		private clsJL m_JL;
		public clsWorkNum_JL(clsJL p_JL)
		{
			this.m_JL = p_JL;
		}
		/// <summary>
		/// Chooses a builder by exact match on Parts.Name: the two single-beam names go to
		/// GetWorkNumPackages_L and the multi-beam name goes to GetWorkNumPackages_L_DL. Any other
		/// name yields an empty collection instead of an error.
		/// </summary>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
            if (this.m_JL.Parts.Name == "基础梁(平法)" || this.m_JL.Parts.Name == "基础梁(非平法)")
            {
                return this.GetWorkNumPackages_L();
            }
            else if (this.m_JL.Parts.Name == "平法基础梁(多梁连输)")
            {
                return this.GetWorkNumPackages_L_DL();
            }
            return new PE.WorkNum.clsWorkNumPackages();
		}
		
		/// <summary>
		/// Produces a collection holding exactly one package, for the beam model m_JL.JL, named and
		/// counted from m_JL.Name and m_JL.Num.
		/// </summary>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_L()
		{
			PE.WorkNum.clsWorkNumPackages v_PackageList = new PE.WorkNum.clsWorkNumPackages();
			int v_Num = this.m_JL.Num;
			string v_s = this.m_JL.Parts.GetParaValue("WorkNumSetup");
			
			PE.WorkNum.clsWorkNumPackage v_Package = new PE.WorkNum.clsWorkNumPackage();
			
			v_Package.PartsName = this.m_JL.Name;
			v_Package.PartsNum = this.m_JL.Num;
            // The material entries are created from the "WorkNumSetup" string, so MateCount and
            // each entry's Code and CaleKind depend entirely on that parameter.
            v_Package.AddMatePackage(v_s);
            PE.Model_J.clsJL v_JL = this.m_JL.JL;
            for (int i = 0; i < v_Package.MateCount; i++)
            {
                string v_CaleKind = v_Package.GetMatePackage(i).CaleKind;
                if (v_Package.GetMatePackage(i).Code == "HNT")
                {
                    // The concrete label is prepended to the entry's name only for concrete
                    // entries; template ("MB") entries keep their name.
                    v_Package.GetMatePackage(i).Name = this.m_JL.ConcreteTab + v_Package.GetMatePackage(i).Name;
                    for (int k = 0; k < v_JL.Count; k++)
                    {

                        // Each span starts with "轴线" at both ends, and the checks below may
                        // override that; order matters because a later check wins. Example with
                        // CaleKind "" on a three-span main beam with both DocKind flags 0: span 1
                        // gets (至外边, 轴线), span 2 gets (轴线, 轴线), span 3 gets (轴线, 至外边); a single
                        // span gets 至外边 at both ends.
                        string v_QD = "轴线";
                        string v_ZD = "轴线";
                        if (v_CaleKind == "净跨")
                        {
                            v_QD = "净跨";
                            v_ZD = "净跨";
                        }
                        // An empty CaleKind is treated the same as "至外边", so only the outermost
                        // ends of the first and last spans measure to the outer edge.
                        if (k == 0 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                        {
                            v_QD = "至外边";
                        }
                        if (k == v_JL.Count - 1 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                        {
                            v_ZD = "至外边";
                        }
                        // A "基础次梁" beam overrides every earlier choice and measures each span net
                        // at both ends, whatever CaleKind says.
                        if (this.m_JL.Kind == "基础次梁")
                        {
                            v_QD = "净跨";
                            v_ZD = "净跨";
                        }
                        // A DocKind flag of 1 on a span's side forces net-span measuring at that
                        // end only, and it also overrides the secondary-beam rule.
                        if (v_JL[k].DocKind_Left == 1)
                        {
                            v_QD = "净跨";
                        }
                        if (v_JL[k].DocKind_Right == 1)
                        {
                            v_ZD = "净跨";
                        }
                        string v__Wffs = v_JL[k].GetWffs_V(v_QD, v_ZD);
                       
                        // Span formulas are titled by 1-based position, for example "1跨" and "2跨",
                        // in the same order as the spans in the model.
                        string v_WffsTitle = (k + 1).ToString() + "跨";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v__Wffs, v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    
                    }
                    // A cantilever formula is added only when its length is positive, and it comes
                    // after all span formulas. Cantilevers take no measuring-rule arguments.
                    if (v_JL.XT_Left.L > 0)
                    {
                        string v_WffsTitle = "左悬挑";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_JL.XT_Left.GetWffs_V(), v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    }
                    if (v_JL.XT_Right.L > 0)
                    {
                        string v_WffsTitle = "右悬挑";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_JL.XT_Right.GetWffs_V(), v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    }

                    PE.WorkNum.clsMatePackage v_MatePackage = v_Package.GetMatePackage(i);
                    v_MatePackage = Project.clsCaleWorkNum.GetMatePackageByGroup(v_MatePackage);
               }
                else if (v_Package.GetMatePackage(i).Code == "MB")
                {
                    // Same measuring-rule selection as the concrete branch, but each formula comes
                    // from GetWffs_M_WithoutBlow.
                    for (int k = 0; k < v_JL.Count; k++)
                    {
                        string v_QD = "轴线";
                        string v_ZD = "轴线";
                        if (v_CaleKind == "净跨")
                        {
                            v_QD = "净跨";
                            v_ZD = "净跨";
                        }
                        if (k == 0 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                        {
                            v_QD = "至外边";
                        }
                        if (k == v_JL.Count - 1 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                        {
                            v_ZD = "至外边";
                        }
                        if (this.m_JL.Kind == "基础次梁")
                        {
                            v_QD = "净跨";
                            v_ZD = "净跨";
                        }
                        if (v_JL[k].DocKind_Left == 1)
                        {
                            v_QD = "净跨";
                        }
                        if (v_JL[k].DocKind_Right == 1)
                        {
                            v_ZD = "净跨";
                        }
                        string v__Wffs = v_JL[k].GetWffs_M_WithoutBlow(v_QD, v_ZD);
                        
                        string v_WffsTitle = (k + 1).ToString() + "跨";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v__Wffs, v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    
                    }
                    if (v_JL.XT_Left.L > 0)
                    {
                        string v_WffsTitle = "左悬挑";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_JL.XT_Left.GetWffs_M_WithoutBlow(), v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    }
                    if (v_JL.XT_Right.L > 0)
                    {
                        string v_WffsTitle = "右悬挑";
                        PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_JL.XT_Right.GetWffs_M_WithoutBlow(), v_WffsTitle);
                        v_Package.GetMatePackage(i).AddWffs(v_Wffs);
                    }

                    PE.WorkNum.clsMatePackage v_MatePackage = v_Package.GetMatePackage(i);
                    v_MatePackage = Project.clsCaleWorkNum.GetMatePackageByGroup(v_MatePackage);
               }
                else
                {//计算其它类
                    // Any material code other than "HNT" and "MB" is computed by the shared
                    // routine, which receives the whole package and the entry index rather than
                    // span data.
                    Project.clsCaleWorkNum.CaleOtherWorkNum(v_Package, i);

                }
            }
			
			v_PackageList.Add(v_Package);
			
			return v_PackageList;
		}
		/// <summary>
		/// Reads the part's table, where a row with a non-empty Code starts a new beam and the rows
		/// after it without a Code describe that beam's spans and cantilevers. Returns one package
		/// per coded row; rows before the first coded row never become packages.
		/// </summary>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_L_DL()
		{
			PE.WorkNum.clsWorkNumPackages v_PackageList = new PE.WorkNum.clsWorkNumPackages();
			// The setup string is read once, and each package builds its own material entries from
			// it at AddMatePackage.
			string v_s = this.m_JL.Parts.GetParaValue("WorkNumSetup");
			for (int i = 0; i < this.m_JL.Parts.Table.Rows.Count; i++)
			{
				string v_Code = this.m_JL.Parts.GetOtherParaValue(i, "Code");
				// Rows with an empty Code are detail rows. They are consumed by the inner loop of
				// the coded row above them and are skipped here.
				if (v_Code != "")
				{
					PE.WorkNum.clsWorkNumPackage v_Package = new PE.WorkNum.clsWorkNumPackage();
					v_Package.PartsName = v_Code;
					v_Package.PartsNum = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(i, "Num"));
					v_Package.AddMatePackage(v_s);
					
					#region 1--构造基础梁
					// A fresh beam model is built for each coded row from the work's standard and
					// save path, so spans from different beams never mix.
					PE.Model_J.clsJL v_CakeJL = new PE.Model_J.clsJL(this.m_JL.Parts.Work.WorkInfo.Standard, this.m_JL.Parts.Work.SavePath);
					
					int v_Kind = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(i, "Kind"));
					// Kind 0 on the coded row means a main beam; any other value, including an
					// unparseable one that ToInt turns into something nonzero, makes it a
					// secondary beam and so forces net-span measuring later.
					if (v_Kind == 0) v_CakeJL.Kind = "基础主梁";
					else v_CakeJL.Kind = "基础次梁";
					
					
					string v_Size = this.m_JL.Parts.GetOtherParaValue(i, "Size");
					v_CakeJL.Size = v_Size;
					
					// The inner loop walks detail rows until the next coded row.
					int j = i + 1;
					for (j = i + 1; j < this.m_JL.Parts.Table.Rows.Count; j++)
					{
						if (this.m_JL.Parts.GetOtherParaValue(j, "Code") != "")
						{
							// Setting i to one less than the next coded row lets the outer loop's
							// i++ land exactly on it. For example, with code rows 0 and 3 and
							// detail rows 1 and 2, the loop reads rows 1 and 2, sets i = 2, and
							// the outer loop resumes at 3. If no coded row follows, i is left
							// alone and the remaining detail rows are skipped by the empty-Code
							// check.
							i = j - 1;
							break;
						}
						else
						{
							v_Kind = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "Kind"));
							// On detail rows, Kind -1 marks the left cantilever and -2 the right
							// one; any other value adds an ordinary span. A second row with the
							// same cantilever kind replaces the earlier one.
							if (v_Kind == -1 || v_Kind == -2)
							{
								PE.Model_J.clsCakeL_XT v_CakeL_XT = new PE.Model_J.clsCakeL_XT(this.m_JL.Parts.Work.WorkInfo.Standard, this.m_JL.Parts.Work.SavePath);
								
								// The length cell may hold an expression; it is evaluated first
								// and then converted to an integer.
								v_CakeL_XT.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_JL.Parts.GetOtherParaValue(j, "L")));
								
								string v_CakeSize = this.m_JL.Parts.GetOtherParaValue(j, "Size");
								v_CakeL_XT.B0 = Project.clsCaleWorkNum.GetSize_B(v_CakeSize);
								v_CakeL_XT.H0 = Project.clsCaleWorkNum.GetSize_H(v_CakeSize);
								
								if(v_Kind == -1)
								{
									v_CakeJL.XT_Left = v_CakeL_XT;
								}
								else
								{
									v_CakeJL.XT_Right = v_CakeL_XT;
								}
							}
							else
							{
								PE.Model_J.clsCakeL v_CakeL = new PE.Model_J.clsCakeL(this.m_JL.Parts.Work.WorkInfo.Standard, this.m_JL.Parts.Work.SavePath);
								
								v_CakeL.L = Project.clsPub.ToInt(Project.clsPub.CalExpression(this.m_JL.Parts.GetOtherParaValue(j, "L")));
								// Every span copies the beam-level B and H instead of reading its
								// own, while its Size and other values come from its own row.
								v_CakeL.B = v_CakeJL.B;
								v_CakeL.H = v_CakeJL.H;
								v_CakeL.Size = this.m_JL.Parts.GetOtherParaValue(j, "Size");
								v_CakeL.B1 = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "B1"));
								v_CakeL.B2 = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "B2"));
								v_CakeL.B3 = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "B3"));
								v_CakeL.B4 = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "B4"));
								v_CakeL.Y = this.m_JL.Parts.GetOtherParaValue(j, "Y");
								v_CakeL.BH = this.m_JL.Parts.GetOtherParaValue(j, "BH");
								v_CakeL.T_Concrete = this.m_JL.Parts.GetOtherParaValue(j, "T_Concrete");
								v_CakeL.T_Template = this.m_JL.Parts.GetOtherParaValue(j, "T_Template");
								v_CakeL.DocKind_Left = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "DocKind_Left"));
								v_CakeL.DocKind_Right = Project.clsPub.ToInt(this.m_JL.Parts.GetOtherParaValue(j, "DocKind_Right"));
								
								v_CakeJL.Add(v_CakeL);
							}
						}
					}
					
					// Each span's right-end B3 and B4 are replaced by the next span's left-end B1
					// and B2, so adjacent spans agree on their shared support. The last span keeps
					// the values from its own row.
					for (j = 0; j < v_CakeJL.Count; j++)
					{
						if (j < v_CakeJL.Count - 1)
						{
							v_CakeJL[j].B3 = v_CakeJL[j + 1].B1;
							v_CakeJL[j].B4 = v_CakeJL[j + 1].B2;
						}
					}
					// Cantilevers are finished only when at least one span exists, because they
					// take their values from the first or last span; with no spans they keep the
					// raw row values.
					if (v_CakeJL.XT_Left.L > 0 && v_CakeJL.Count > 0)
					{
						v_CakeJL.XT_Left.BH1 = v_CakeJL[0].BH1;
						v_CakeJL.XT_Left.BH2 = v_CakeJL[0].BH2;
						// The entered cantilever length is reduced by the first span's B1. For
						// example, an entered 1500 with B1 = 300 leaves 1200.
						v_CakeJL.XT_Left.L = v_CakeJL.XT_Left.L - v_CakeJL[0].B1;
						v_CakeJL.XT_Left.B = v_CakeJL[0].B;
						v_CakeJL.XT_Left.H = v_CakeJL[0].H;
						// A non-positive H0 (no usable size on the cantilever row) falls back to
						// the span's section, which then makes the height test below pick the
						// first kind.
						if (v_CakeJL.XT_Left.H0 <= 0)
						{
							v_CakeJL.XT_Left.H0 = v_CakeJL[0].H;
							v_CakeJL.XT_Left.B0 = v_CakeJL[0].B;
						}
						// Equal root and end heights classify the cantilever as "端部外伸(一)"; any
						// difference gives "端部外伸(二)".
						if (v_CakeJL.XT_Left.H == v_CakeJL.XT_Left.H0)
						{
							v_CakeJL.XT_Left.Kind = "端部外伸(一)";
						}
						else
						{
							v_CakeJL.XT_Left.Kind = "端部外伸(二)";
						}

					}
					if (v_CakeJL.XT_Right.L > 0 && v_CakeJL.Count > 0)
					{
						v_CakeJL.XT_Right.BH1 = v_CakeJL[v_CakeJL.Count - 1].BH1;
						v_CakeJL.XT_Right.BH2 = v_CakeJL[v_CakeJL.Count - 1].BH2;
						// The right cantilever is trimmed by the last span's B4, which at this
						// point is that span's own row value, since the adjacent-span copy never
						// touches the last span.
						v_CakeJL.XT_Right.L = v_CakeJL.XT_Right.L - v_CakeJL[v_CakeJL.Count - 1].B4;
						v_CakeJL.XT_Right.B = v_CakeJL[v_CakeJL.Count - 1].B;
						v_CakeJL.XT_Right.H = v_CakeJL[v_CakeJL.Count - 1].H;
						if (v_CakeJL.XT_Right.H0 <= 0)
						{
							v_CakeJL.XT_Right.B0 = v_CakeJL[v_CakeJL.Count - 1].B;
							v_CakeJL.XT_Right.H0 = v_CakeJL[v_CakeJL.Count - 1].H;
						}
						if (v_CakeJL.XT_Right.H == v_CakeJL.XT_Right.H0)
						{
							v_CakeJL.XT_Right.Kind = "端部外伸(一)";
						}
						else
						{
							v_CakeJL.XT_Right.Kind = "端部外伸(二)";
						}
					}
					#endregion
					
                    // From here on the material loop matches the single-beam builder, but it works
                    // on the beam just built. Secondary-beam handling uses that beam's own Kind
                    // rather than m_JL.Kind, so each table beam follows its own setting.
                    for (int k = 0; k < v_Package.MateCount; k++)
                    {
                        string v_CaleKind = v_Package.GetMatePackage(k).CaleKind;
                        if (v_Package.GetMatePackage(k).Code == "HNT")
                        {
                            // The prefix is added to a name belonging to this package's own
                            // material entries, so it is applied once per package.
                            v_Package.GetMatePackage(k).Name = this.m_JL.ConcreteTab + v_Package.GetMatePackage(k).Name;
                            for (int j1 = 0; j1 < v_CakeJL.Count; j1++)
                            {
                                string v_QD = "轴线";
                                string v_ZD = "轴线";
                                if (v_CaleKind == "净跨")
                                {
                                    v_QD = "净跨";
                                    v_ZD = "净跨";
                                }
                                if (j1 == 0 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                                {
                                    v_QD = "至外边";
                                }
                                if (j1 == v_CakeJL.Count - 1 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                                {
                                    v_ZD = "至外边";
                                }
                                if (v_CakeJL.Kind == "基础次梁")
                                {
                                    v_QD = "净跨";
                                    v_ZD = "净跨";
                                }
                                if (v_CakeJL[j1].DocKind_Left == 1)
                                {
                                    v_QD = "净跨";
                                }
                                if (v_CakeJL[j1].DocKind_Right == 1)
                                {
                                    v_ZD = "净跨";
                                }
                                string v__Wffs = v_CakeJL[j1].GetWffs_V(v_QD, v_ZD);
                               
                                string v_WffsTitle = (j1 + 1).ToString() + "跨";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v__Wffs, v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);
                            }
                            if (v_CakeJL.XT_Left.L > 0)
                            {
                                string v_WffsTitle = "左悬挑";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_CakeJL.XT_Left.GetWffs_V(), v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);
                            }
                            if (v_CakeJL.XT_Right.L > 0)
                            {
                                string v_WffsTitle = "右悬挑";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_CakeJL.XT_Right.GetWffs_V(), v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);
                            }

                            PE.WorkNum.clsMatePackage v_MatePackage = v_Package.GetMatePackage(k);
                            v_MatePackage = Project.clsCaleWorkNum.GetMatePackageByGroup(v_MatePackage);
                        }
                        else if (v_Package.GetMatePackage(k).Code == "MB")
                        {
                            for (int j1 = 0; j1 < v_CakeJL.Count; j1++)
                            {
                                string v_QD = "轴线";
                                string v_ZD = "轴线";
                                if (v_CaleKind == "净跨")
                                {
                                    v_QD = "净跨";
                                    v_ZD = "净跨";
                                }
                                if (j1 == 0 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                                {
                                    v_QD = "至外边";
                                }
                                if (j1 == v_CakeJL.Count - 1 && (v_CaleKind == "" || v_CaleKind == "至外边"))
                                {
                                    v_ZD = "至外边";
                                }
                                if (v_CakeJL.Kind == "基础次梁")
                                {
                                    v_QD = "净跨";
                                    v_ZD = "净跨";
                                }
                                if (v_CakeJL[j1].DocKind_Left == 1)
                                {
                                    v_QD = "净跨";
                                }
                                if (v_CakeJL[j1].DocKind_Right == 1)
                                {
                                    v_ZD = "净跨";
                                }
                                string v__Wffs = v_CakeJL[j1].GetWffs_M_WithoutBlow(v_QD, v_ZD);

                                string v_WffsTitle = (j1 + 1).ToString() + "跨";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v__Wffs, v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);

                            }
                            if (v_CakeJL.XT_Left.L > 0)
                            {
                                string v_WffsTitle = "左悬挑";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_CakeJL.XT_Left.GetWffs_M_WithoutBlow(), v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);
                            }
                            if (v_CakeJL.XT_Right.L > 0)
                            {
                                string v_WffsTitle = "右悬挑";
                                PE.WorkNum.clsWffs v_Wffs = new PE.WorkNum.clsWffs(v_CakeJL.XT_Right.GetWffs_M_WithoutBlow(), v_WffsTitle);
                                v_Package.GetMatePackage(k).AddWffs(v_Wffs);
                            }

                            PE.WorkNum.clsMatePackage v_MatePackage = v_Package.GetMatePackage(k);
                            v_MatePackage = Project.clsCaleWorkNum.GetMatePackageByGroup(v_MatePackage);
                        }
                        else
                        {//计算其它类
                            // The shared routine receives the package and the entry index, exactly
                            // as in the single-beam path.
                            Project.clsCaleWorkNum.CaleOtherWorkNum(v_Package, k);

                        }
                    }
					
					
					// A package is added only for coded rows, in table order, so the output order
					// follows the order of the beams in the table.
					v_PackageList.Add(v_Package);
				}
			}
			
			
			return v_PackageList;
		}
	}
}
