/*
 * Shows work-quantity packages in a C1FlexGrid as a tree of component rows, material rows and
 * formula rows, and exports what it shows. Append and Load turn packages into rows, and hidden
 * columns store each row's kind, DE, code, DEKey and original formula. GroupByDE reads those
 * hidden columns back into new packages, merging material rows that match, and reloads the grid
 * with them. GetWriteRecords multiplies the grid's counts and results into records, which
 * SaveDEAndCallApplication writes to a text file before starting an external program on it.
 */
using System;

namespace PE.Tables
{
	public class clsWorkNumList
	{
		/// <summary>
		/// The only grid; every method reads and writes it directly, so the grid's rows are the
		/// class's whole state.
		/// </summary>
		C1.Win.C1FlexGrid.C1FlexGrid m_f;

		public System.Windows.Forms.Control Table{
			get{
				return m_f;
			}
		}

		/// <summary>
		/// Column indexes 1 to 6 are visible; 7 to 12 get width 0 in RefreshF and carry the data
		/// that GroupByDE and GetWriteRecords read back.
		/// </summary>
		int m_col_name=1;
		int m_col_num=2;
		int m_col_wffs=3;
		int m_col_unit=4;
		int m_col_result=5;
		int m_col_sm=6;
		int m_col_kind=7;
		int m_col_part=8;
		int m_col_DE=9;
		int m_col_code=10;
		int m_col_DEKey=11;
		int m_col_wffs_Bak=12;

		/// <summary>
		/// RefreshF must follow InitializeComponent because it sizes and labels columns on the grid
		/// created there.
		/// </summary>
		public clsWorkNumList()
		{
			InitializeComponent();
			RefreshF();
		}

		/// <summary>
		/// Column 0 is both the fixed column and the tree column, and Enter moves across cells;
		/// RefreshF later raises the column count to 14.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_f = (new C1.Win.C1FlexGrid.C1FlexGrid()); 
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.m_f.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			this.m_f.ExtendLastCol = true;
			this.m_f.Cols.Fixed = 1;
			this.m_f.Styles.Fixed.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.Flat;
			this.m_f.Styles.Fixed.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
			this.m_f.Left=0;
			this.m_f.Top=0;
			this.m_f.Visible=true;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.m_f.Tree.Column = 0;
			this.m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
		}

		/// <summary>
		/// Leaves only the header row, so any earlier data rows are dropped; column 13 is a
		/// 10-pixel spacer and columns 7 to 12 are hidden.
		/// </summary>
		void RefreshF()
		{
			this.m_f.Cols.Count=14;
			this.m_f.Rows.Count=1;
			this.m_f.Rows.MinSize=22;
			this.m_f.Cols.MinSize=0;
			this.m_f.Rows[0].Height=20;
			this.m_f.Cols[0].Width=20;
			this.m_f.Cols[m_col_name ].Width=120;
			this.m_f.Cols[m_col_num].Width=60;
			this.m_f.Cols[m_col_wffs].Width=200;
			this.m_f.Cols[m_col_unit].Width=60;
			this.m_f.Cols[m_col_result].Width=60;
			this.m_f.Cols[m_col_sm].Width=80;
			this.m_f.Cols[m_col_kind].Width=0;
			this.m_f.Cols[m_col_part].Width=0;
			this.m_f.Cols[m_col_DE].Width=0;
			this.m_f.Cols[m_col_code].Width=0;
			this.m_f.Cols[m_col_DEKey].Width=0;
			this.m_f.Cols[m_col_wffs_Bak].Width=0;
			this.m_f.Cols[13].Width=10;

			this.m_f[0,m_col_name ]="构件名称";
			this.m_f[0,m_col_num]="数量";
			this.m_f[0,m_col_wffs]="工程量明细";
			this.m_f[0,m_col_unit]="单位";
			this.m_f[0,m_col_result]="工程量";
			this.m_f[0,m_col_sm]="说明";
			// Every header cell is centred, including the hidden ones.
			for(int i=0;i<this.m_f.Cols.Count;i++)
			{
				this.m_f.Cols[i].TextAlignFixed=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			}
			this.m_f.Cols[m_col_name].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			this.m_f.Cols[m_col_num].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			this.m_f.Cols[m_col_wffs].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			this.m_f.Cols[m_col_unit].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			this.m_f.Cols[m_col_result].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
			this.m_f.Cols[m_col_sm].TextAlign=C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
		}
		
		/// <summary>
		/// Row 0 is the header, so a count of 1 empties the table.
		/// </summary>
		public void ClearRows()
		{
			this.m_f.Rows.Count=1;
		}

		/// <summary>
		/// Each package adds a row with its name and count, and the first material kept reuses that
		/// same row. Each later material adds a new row, and each non-empty formula adds a row
		/// under its material. A package that keeps no material has its row removed again. The
		/// progress form tracks packages on bar 2 and materials on bar 1.
		/// </summary>
		public void Append(PE.WorkNum.clsWorkNumPackages p_WorkNumPackages)
		{
			PE.Form.frmLoadStatus fStatus=new PE.Form.frmLoadStatus();
			fStatus.SetSM("","");
			fStatus.SetMaxValue2(p_WorkNumPackages.Count);
			fStatus.Show();
			fStatus.Refresh();
			for(int i=0;i<p_WorkNumPackages.Count;i++)
			{
				fStatus.SetSM2("装载构件："+p_WorkNumPackages[i].PartsName);
				fStatus.SetValue2(i);
				fStatus.Refresh();
				PE.WorkNum.clsWorkNumPackage pWorkNumPackage=p_WorkNumPackages[i];
				
				this.m_f.Rows.Count=this.m_f.Rows.Count+1;
				int rowIndex=this.m_f.Rows.Count-1;
				this.m_f[rowIndex,m_col_name]=pWorkNumPackage.PartsName;
				this.m_f[rowIndex,m_col_num]=pWorkNumPackage.PartsNum;
				int all_Mate_Count=0;
				fStatus.SetSM1("装载公式明细...");
				fStatus.SetMaxValue1(pWorkNumPackage.MateCount);
				for(int j=0;j<pWorkNumPackage.MateCount;j++)
				{
					PE.WorkNum.clsMatePackage pMatePackage=pWorkNumPackage.GetMatePackage(j);
					fStatus.SetValue1(j);
					fStatus.Refresh();
					// Computed before the filter below, so WorkNum is current when the 0.0001
					// threshold is tested.
					pMatePackage.CaleWorkNum();
					if(!pMatePackage.Enable || pMatePackage.WffsCount<=0 || Math.Abs(pMatePackage.WorkNum)<=0.0001)
						continue;

					// The first material shares the package row; only later materials need a row
					// of their own.
					if(all_Mate_Count>0)
					{
						this.m_f.Rows.Count=this.m_f.Rows.Count+1;
						rowIndex=this.m_f.Rows.Count-1;
					}
					this.m_f[rowIndex,m_col_wffs]=pMatePackage.Name;
					this.m_f[rowIndex,m_col_unit]=pMatePackage.Unit;
					this.m_f[rowIndex,m_col_part]=pMatePackage.Part;
					this.m_f[rowIndex,m_col_kind]="Mate";	//记录此行数据的属性
					this.m_f[rowIndex,m_col_DE]=pMatePackage.DE;
					this.m_f[rowIndex,m_col_code]=pMatePackage.Code;
					this.m_f[rowIndex,m_col_DEKey]=pMatePackage.DEKey;
					
					this.m_f[rowIndex,0]="●";
	
					double mate_Wffs_result_Sum=0;
					for(int k=0;k<pMatePackage.WffsCount;k++)
					{
						string all_Wffs=pMatePackage.GetWffs(k).Wffs;
						if(all_Wffs!="")
						{
							this.m_f.Rows.Count=this.m_f.Rows.Count+1;
							int WffsRowIndex=this.m_f.Rows.Count-1;
							// The user's text wins for display; otherwise the stored formula is
							// shown after passing it through GetStringBySwapString with "@" and
							// "", and the raw formula goes into the hidden backup column.
							if(pMatePackage.GetWffs(k).Wffs_User!="")
							{
								this.m_f[WffsRowIndex,m_col_wffs]=pMatePackage.GetWffs(k).Wffs_User;
							}
							else
							{
								this.m_f[WffsRowIndex,m_col_wffs]=Project.clsPub.GetStringBySwapString(all_Wffs,"@","");
							}
							this.m_f[WffsRowIndex,m_col_wffs_Bak]=all_Wffs;
							this.m_f[WffsRowIndex,m_col_sm]=pMatePackage.GetWffs(k).SM;

							double oValue=0;
							oValue=pMatePackage.GetWorkNum(k);
							// For example, 1.2345 rounds to 1.235 and shows "1.235", 2.5 shows
							// "2.50", and zero shows blank.
							if(oValue!=0)
								this.m_f[WffsRowIndex,m_col_result]=String.Format("{0:0.00#}", Math.Round(oValue,3));
							else
								this.m_f[WffsRowIndex,m_col_result]="";
							this.m_f[WffsRowIndex,m_col_kind]="Wffs";	//记录此行数据的属性
							mate_Wffs_result_Sum=mate_Wffs_result_Sum+oValue;
						}
					}
					
					// The material total adds the unrounded formula values, so 1.0004 plus 1.0004
					// shows "2.001".
					if(mate_Wffs_result_Sum!=0)
						this.m_f[rowIndex,m_col_result]=String.Format("{0:0.000}", Math.Round(mate_Wffs_result_Sum,3));
					else
						this.m_f[rowIndex,m_col_result]="";
					all_Mate_Count++;
				}
				if(all_Mate_Count==0)
				{
					this.m_f.Rows.Count=this.m_f.Rows.Count-1;		//删除未添加明细的行
				}
			}
			fStatus.Close();
			fStatus.Dispose();
		}

		/// <summary>
		/// Only rows marked "Mate" are shaded, so call this after rows are loaded.
		/// </summary>
		public void RefreshBackColor()
		{
			for(int i=1;i<this.m_f.Rows.Count;i++)
			{
				if(Project.clsPub.GetStringByObject(this.m_f[i,m_col_kind])=="Mate")
				{
					this.m_f.Rows[i].Style.BackColor=System.Drawing.Color.FromArgb(240,240,240);
				}
			}
		}

		/// <summary>
		/// Padding to 31 rows leaves blank rows; their empty kind and DE cells make the other
		/// methods skip them.
		/// </summary>
		public void Load(PE.WorkNum.clsWorkNumPackages p_WorkNumPackages)
		{
			this.m_f.Rows.Count=1;
			Append(p_WorkNumPackages);
			if(this.m_f.Rows.Count<31)this.m_f.Rows.Count=31;
		}
		

		
		/// <summary>
		/// The grid must be read into packages before Load, because Load resets the rows it reads
		/// from.
		/// </summary>
		public void GroupByDE()
		{
			PE.WorkNum.clsWorkNumPackages pWorkNumPackages=GetWorkNumPackagesGroupByDE();
			
			Load(pWorkNumPackages);
		}

		/// <summary>
		/// Each "Mate" row not yet used starts a new package named by its DE text with count 1. The
		/// scan from that row finds rows with the same DE, name, kind and DEKey and appends all the
		/// formula rows below each one. The component count is folded into each formula, so the
		/// merged quantity is not multiplied again.
		/// </summary>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackagesGroupByDE()
		{
			//对相同的定额编号进行分条

			PE.Sys.clsSystemSetup pSetup=new PE.Sys.clsSystemSetup();

			int[] iUsed=new int[this.m_f.Rows.Count];
			PE.WorkNum.clsWorkNumPackages pWorkNumPackages_Sum=new PE.WorkNum.clsWorkNumPackages();
			for(int i=1;i<this.m_f.Rows.Count;i++)
			{
				int iPartNum=Project.clsPub.ToInt(this.m_f[i,m_col_num]);
				if(Project.clsPub.GetStringByObject(this.m_f[i,m_col_kind])=="Mate" && iUsed[i]==0)
				{
					//选择已经有明细记录的行
					string DECode=Project.clsPub.GetStringByObject(this.m_f[i,m_col_code]);
					string WffsSum=Project.clsPub.GetStringByObject(this.m_f[i,m_col_wffs]);
					string Unit=Project.clsPub.GetStringByObject(this.m_f[i,m_col_unit]);
					string PartName=Project.clsPub.GetStringByObject(this.m_f[i,m_col_part]);
					string PNum=Project.clsPub.GetStringByObject(this.m_f[i,m_col_DE]);

					PE.WorkNum.clsWorkNumPackage pWorkNumPackage=new PE.WorkNum.clsWorkNumPackage();
					pWorkNumPackage.PartsName=PNum;
					pWorkNumPackage.PartsNum=1;

					PE.WorkNum.clsMatePackage pMatePackage=new PE.WorkNum.clsMatePackage(DECode,WffsSum,Unit,PNum,PartName);
					pMatePackage.DEKey=Project.clsPub.GetStringByObject(this.m_f[i,m_col_DEKey]);

					// The scan starts at i itself, so row i always matches and is marked used on
					// the first pass.
					for(int j=i;j<this.m_f.Rows.Count;j++)
					{
						if(PNum==Project.clsPub.GetStringByObject(this.m_f[j,m_col_DE])
							&& WffsSum==Project.clsPub.GetStringByObject(this.m_f[j,m_col_wffs]) 
							&& Project.clsPub.GetStringByObject(this.m_f[j,m_col_kind])=="Mate"
							&& pMatePackage.DEKey==Project.clsPub.GetStringByObject(this.m_f[j,m_col_DEKey])
							&& iUsed[j]==0)
						{
							//判断是否为同一材料

							//1.对相同的材料名进行合并
							string n_DECode=Project.clsPub.GetStringByObject(this.m_f[j,m_col_code]);
							int n_iPartNum=1;
							iUsed[j]=1;
							string PartName1="";
							// Searches up from the matched row to the nearest row with a positive
							// count, which is its component row, for the multiplier and the name
							// used in the note.
							for(int k=j;k>0;k--)
							{
								if(Project.clsPub.ToInt(this.m_f[k,m_col_num])>0)
								{
									n_iPartNum=Project.clsPub.ToInt(this.m_f[k,m_col_num]);
									PartName1=Project.clsPub.GetStringByObject(this.m_f[k,m_col_name]);
									break;
								}
							}

							// Formula rows follow their material row without a gap, so the first
							// row of any other kind ends this material's formulas.
							for(int k=j+1;k<this.m_f.Rows.Count;k++)
							{
								if(Project.clsPub.GetStringByObject(this.m_f[k,m_col_kind])=="Wffs")
								{
									string PartName2=Project.clsPub.GetStringByObject(this.m_f[k,m_col_sm]);
									if(PartName1.IndexOf(PNum)>=0)
									{
									}
									else
									{
										if(PartName1!="" && PartName2!="")
											PartName2=PartName1+":"+PartName2;
										else
										{
											if(PartName1!="")
												PartName2=PartName1;
									
										}
									}
									string wffs=Project.clsPub.GetStringByObject(this.m_f[k,m_col_wffs_Bak]);
									PE.WorkNum.clsWffs pWffs=new PE.WorkNum.clsWffs();
									// With count 4 and formula "2*3", the stored formula becomes
									// "[2*3]*4" and the user text becomes "4|2*3".
									if(n_iPartNum==1)
									{
										pWffs.Wffs=wffs;
										pWffs.Wffs_User=Project.clsPub.GetStringByObject(this.m_f[k,m_col_wffs]);
									}
									else
									{
										pWffs.Wffs="["+wffs+"]*"+n_iPartNum;
										pWffs.Wffs_User=n_iPartNum+"|"+Project.clsPub.GetStringByObject(this.m_f[k,m_col_wffs]);
									}
									pWffs.SM=PartName2;

									//对于合成圬工需要特殊处理
									if(n_DECode.Length>=5 && (n_DECode.Substring(0,5)=="HNTJB" || n_DECode.Substring(0,5)=="HNTYS"))
									{
										//已有计算式时，则合并
										if(pMatePackage.WffsCount>0)
										{
											// For these two code prefixes the first formula holds
											// a running total: the new formula is appended with
											// "+", evaluated by CalExpression, rounded to 3
											// places, and stored back as that total.
											string xwffs=pMatePackage.GetWffs(0).Wffs+"+"+pWffs.Wffs;
											double xResult=Project.clsPub.ToDouble(Project.clsPub.CalExpression(xwffs));
											xResult=Math.Round(xResult,3);
											pMatePackage.GetWffs(0).Wffs=xResult.ToString();
											pMatePackage.GetWffs(0).Wffs_User=xResult.ToString();
										}
										else
										{
											pMatePackage.AddWffs(pWffs);
										}
									}
									else
									{
										pMatePackage.AddWffs(pWffs);
									}
								}
								else
								{
									break;
								}
							}
						}

						//判断是否为指定章不合并
						if(pSetup.WorkNumSumKind=="指定章不合并")
						{
							bool flg=true;
							string[] strs=pSetup.DefineChart.Split(',');
							for(int n=0;n<strs.Length;n++)
							{
								if(Project.clsPub.ToInt(PNum)==Project.clsPub.ToInt(strs[n]))
								{
									flg=false;
									break;
								}
							}
							if(!flg)
							{
								break;
							}
						}
					}
					pWorkNumPackage.AddMatePackage(pMatePackage);
					pWorkNumPackages_Sum.Add(pWorkNumPackage);
				}
			
			}
			return pWorkNumPackages_Sum;
		}


		public void SaveDEAndCallApplication(PE.Work.clsWork p_work)
		{
			// The file is overwritten each time and written in the system's default encoding; the
			// header line holds the work name, work unit and edit unit, each followed by a comma.
			string fileNameWithDE=Project.clsPub.Path+"Temp\\WithDE.TXT";
			System.Text.Encoding e=System.Text.Encoding.Default;
			System.IO.StreamWriter sw4withDe=new System.IO.StreamWriter(fileNameWithDE,false,e,255);
			//输出标题行

			string str="";
			str=p_work.WorkInfo.WorkName+","+p_work.WorkInfo.WorkUnit+","+p_work.WorkInfo.EditUnit+",";
				
			sw4withDe.WriteLine(str);

			//输出列
			PE.Work.clsWriteRecords pWriteRecords=GetWriteRecords();
			for(int i=0;i<pWriteRecords.Count;i++)
			{
				string strInfor="";
				string DEKey1=pWriteRecords[i].m_DEKey;
				if(DEKey1!="")
				{
					// Each line is DE, quantity, name, unit and DEKey with a trailing comma, and
					// "EB" stands in the key field when DEKey is empty.
					strInfor=pWriteRecords[i].M_DE+","+pWriteRecords[i].M_Num+","+pWriteRecords[i].M_Name+","+pWriteRecords[i].M_Unit+","+DEKey1+",";
				}
				else
				{
					strInfor=pWriteRecords[i].M_DE+","+pWriteRecords[i].M_Num+","+pWriteRecords[i].M_Name+","+pWriteRecords[i].M_Unit+",EB,";
				}

				sw4withDe.WriteLine(strInfor);
			}
			
			//输出临时工程量表格
			pWriteRecords=p_work.WorkEditor.JTable_Sum.GetWriteRecords();
			for(int i=0;i<pWriteRecords.Count;i++)
			{
				string strInfor="";
				string DEKey1=pWriteRecords[i].m_DEKey;
				if(DEKey1!="")
				{
					strInfor=pWriteRecords[i].M_DE+","+pWriteRecords[i].M_Num+","+pWriteRecords[i].M_Name+","+pWriteRecords[i].M_Unit+","+DEKey1+",";
				}
				else
				{
					strInfor=pWriteRecords[i].M_DE+","+pWriteRecords[i].M_Num+","+pWriteRecords[i].M_Name+","+pWriteRecords[i].M_Unit+",EB,";
				}

				sw4withDe.WriteLine(strInfor);
				
			}
			sw4withDe.Close();

			//打开统计数量格式
			string fileN=Project.clsPub.WithDEPath+"LBZJ.exe";
			// Nothing is launched if the program is missing; its argument is the file path in
			// quotes.
			if(System.IO.File.Exists(fileN))
			{
				System.Diagnostics.Process myProcess=new System.Diagnostics.Process();

				myProcess.StartInfo.FileName=fileN;
				myProcess.StartInfo.Arguments="\""+fileNameWithDE+"\"";
				myProcess.Start();
				
				if(myProcess.HasExited)  myProcess.Kill();
			}


			
		}
		/// <summary>
		/// Only material rows carry a DE value, so one record comes from each such row, or several
		/// when the code is split.
		/// </summary>
		public PE.Work.clsWriteRecords GetWriteRecords()
		{
			PE.Work.clsWriteRecords pWriteRecords=new PE.Work.clsWriteRecords();
			for(int i=1;i<this.m_f.Rows.Count;i++)
			{
				if(Project.clsPub.GetStringByObject(this.m_f[i,m_col_DE])!="")
				{
					PE.Work.clsWriteRecord pWriteRecord=new PE.Work.clsWriteRecord();
					// For example, count 3 and result "2.500" give 7.5. When the product comes out
					// zero, the nearest row above with a positive count supplies the multiplier.
					pWriteRecord.M_Num=Math.Round(Project.clsPub.ToDouble(this.m_f[i,m_col_num])*Project.clsPub.ToDouble(this.m_f[i,m_col_result]),4);
					if(pWriteRecord.M_Num==0)
					{
						for(int m=i-1;m>0;m--)
						{
							if(Project.clsPub.ToDouble(this.m_f[m,m_col_num])>0)
							{
								pWriteRecord.M_Num=Math.Round(Project.clsPub.ToDouble(this.m_f[m,m_col_num])*Project.clsPub.ToDouble(this.m_f[i,m_col_result]),4);
								break;
							}
						}
					}
					pWriteRecord.M_Name=Project.clsPub.GetStringByObject(this.m_f[i,3]);
					pWriteRecord.M_Unit=Project.clsPub.GetStringByObject(this.m_f[i,4]);
					
					pWriteRecord.M_DE=Project.clsPub.GetStringByObject(this.m_f[i,m_col_DE]);
					// Text from the first "(" onward is dropped, so "ABC(x)" becomes "ABC".
					string[] strofM_DE=pWriteRecord.M_DE.Split('(');
					if(strofM_DE.Length>1)
					{
						pWriteRecord.M_DE=strofM_DE[0];
					}

					pWriteRecord.m_DEKey=Project.clsPub.GetStringByObject(this.m_f[i,m_col_DEKey]);

					#region 处理双定额的情况
					// A code such as "A/B" yields two cloned records, "A" and "B", each with the
					// full quantity.
					string[] ss=pWriteRecord.M_DE.Split('/');
					if(ss.Length>1)
					{
						for(int m=0;m<ss.Length;m++)
						{
							PE.Work.clsWriteRecord pWriteRecord1=pWriteRecord.Clone();
							pWriteRecord1.M_DE=ss[m];
							pWriteRecords.Add(pWriteRecord1);
						}
					}
					else
					{
						pWriteRecords.Add(pWriteRecord);
					}
					#endregion
				}
			}
			return pWriteRecords;
		}
	}
}
