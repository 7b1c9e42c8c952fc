/*
 * Builds a grid of work quantities from quantity packages and rebar records, and exports its rows
 * as comma-separated text. The constructor creates the grid and lays out its nine columns. Load
 * then fills it: it merges items that have the same name and quota number, sorts them by a code
 * from GetDEOrderCode, appends the rebar rows, drops rows whose quantity is zero, and pads the
 * grid to at least thirty data rows. GetWriteRecords reads back every row that has a quota number,
 * and both save methods write those records in the same layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace PE.Tables
{
	/// <summary>
	/// 计算工程量列表
	/// </summary>
	public class clsWorkNumSum
	{
		/// <summary>
		/// The grid is created in InitializeComponent, so it exists before RefreshF or any other
		/// member uses it.
		/// </summary>
		C1.Win.C1FlexGrid.C1FlexGrid m_f;
		/// <summary>
		/// 表格控件
		/// </summary>
		public Control Table{get{return m_f;}}

		/// <summary>
		/// Column indices into the grid; column 0 is the fixed column, which holds the row numbers
		/// and the tree symbols.
		/// </summary>
		int m_col_name=1;
		int m_col_unit=2;
		int m_col_num=3;
		int m_col_DE = 4;
		int m_col_part=5;
		/// <summary>
		/// The sort-code and quota-key columns are kept at width 0, which Cols.MinSize = 0 in
		/// RefreshF allows.
		/// </summary>
		int m_col_order=6;
		int m_col_DEKey=7;

		/// <summary>
		/// 初始化
		/// </summary>
		public clsWorkNumSum()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because RefreshF sizes and labels the grid that
			// call creates.
			RefreshF();
		}

		#region Number
		private void InitializeComponent() 
		{    
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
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
			this.m_f.Left = 0;
			this.m_f.Top = 0;
			this.m_f.Visible = true;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.m_f.Tree.Column = 0;
			this.m_f.Tree.Style =C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross ;

			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();	
		}
		#endregion
		private void RefreshF()
		{
			// Nine columns: the fixed column, the seven data columns and a narrow trailing column
			// 8.
			this.m_f.Cols.Count=9;
			this.m_f.Rows.Count=1;
			this.m_f.Rows.MinSize=22;
			this.m_f.Cols.MinSize=0;

			m_f.Rows[0].Height = 20;
			m_f.Cols[0].Width=40;
			m_f.Cols[m_col_name].Width=160;
			m_f.Cols[m_col_unit].Width=60;
			m_f.Cols[m_col_num].Width=100;
			m_f.Cols[m_col_DE].Width=100;
			m_f.Cols[m_col_part].Width=80;
			m_f.Cols[m_col_order].Width=0;
			m_f.Cols[m_col_DEKey].Width=0;
			// Column 8 has no header and stays empty; with ExtendLastCol it fills the width left
			// after the data columns.
			m_f.Cols[8].Width=10;

			m_f[0,m_col_name]="名称";
			m_f[0,m_col_unit]="单位";
			m_f[0,m_col_num]="工程量";
			m_f[0,m_col_DE]="对应定额号";
			m_f[0,m_col_part]="部位";

			for(int i=0;i<m_f.Cols.Count;i++)
			{
				m_f.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter ;
			}

			m_f.Cols[0].TextAlign =  TextAlignEnum.CenterCenter ;
			m_f.Cols[m_col_name].TextAlign =  TextAlignEnum.LeftCenter ;
			m_f.Cols[m_col_unit].TextAlign =  TextAlignEnum.CenterCenter ;
			m_f.Cols[m_col_num].TextAlign =  TextAlignEnum.RightCenter ;
			m_f.Cols[m_col_DE].TextAlign =  TextAlignEnum.LeftCenter ;
			m_f.Cols[m_col_part].TextAlign =  TextAlignEnum.CenterCenter ;
		}

		/// <summary>
		/// 把编辑器里备份的表格删了
		/// </summary>
		public void ClearRows()
		{
			// Keeps only the header row.
			m_f.Rows.Count = 1;
		}

		/// <summary>
		/// 装载计算工程量的结果
		/// </summary>
		/// <param name="p_matePackages">要素集合</param>
		/// <param name="p_wr">钢筋</param>
		public void Load(PE.WorkNum.clsMatePackages p_matePackages,PE.Work.clsWriteRecords p_wr)
		{
			// The merge mode and the list of excluded chapters are read from these settings once
			// per Load.
			PE.Sys.clsSystemSetup tSetup = new PE.Sys.clsSystemSetup();
			m_f.Rows.Count = 1;
			for(int i=0;i<p_matePackages.Count;i++)
			{
				m_f.Rows.Count = m_f.Rows.Count + 1;
				int tRowNum = m_f.Rows.Count - 1;
				m_f[tRowNum,m_col_name] = p_matePackages[i].Name;
				m_f[tRowNum,m_col_unit] = p_matePackages[i].Unit;
				// Only the text before the first '(' is kept, so a quota number such as 1-2(a) is
				// shown as 1-2.
				string[] tDEes = p_matePackages[i].DE.Split('(');
				if(tDEes.Length >1)
					m_f[tRowNum,m_col_DE] = tDEes[0];
				else m_f[tRowNum,m_col_DE] = p_matePackages[i].DE;
				m_f[tRowNum,m_col_part] = p_matePackages[i].Part;
				m_f[tRowNum,m_col_order] = this.GetDEOrderCode(Project.clsPub.GetStringByObject(m_f[tRowNum,m_col_DE].ToString()));
				m_f[tRowNum,m_col_DEKey] = p_matePackages[i].DEKey;

				// A row's quantity is Num times WorkNum. For example, Num 2 and WorkNum 1.5 give
				// 3, shown as 3.000.
				double tNumSum=p_matePackages[i].Num*p_matePackages[i].WorkNum;

				// Later items with the same Name and DE are summed into this row and removed from
				// p_matePackages, so the caller's collection shrinks. Because of the removal, j
				// advances only when nothing was removed.
				int j=i+1;
				while(j<p_matePackages.Count)
				{
					// In the "do not merge same items" mode the merge scan stops at once.
					if(tSetup.WorkNumSumKind == "相同项不合并")break;
					if(tSetup.WorkNumSumKind == "指定章不合并")
					{
						string[] defines = tSetup.DefineChart.Split(',');
						bool find=true;
						for(int k=0;k<defines.Length;k++)
						{
							// If the item's quota number has the same leading integer as any
							// listed chapter, no merging is done for this item.
							if(Project.clsPub.ToInt(p_matePackages[i].DE) ==Project.clsPub.ToInt(defines[k]) )
							{
								find = false;
								break;
							}
						}
						if(find == false) break;
					}
					if(p_matePackages[j].Name == p_matePackages[i].Name && p_matePackages[j].DE == p_matePackages[i].DE)
					{
						tNumSum = tNumSum +p_matePackages[j].Num*p_matePackages[j].WorkNum;
						p_matePackages.Remove(j);
					}
					else j++;
				}
				m_f[tRowNum,m_col_num] = string.Format("{0:0.000}",System.Math.Round(tNumSum,3));
			}

			// Sorting happens before the rebar rows are added, so rebar rows stay at the end in
			// their input order and get no sort code.
			m_f.Sort(SortFlags.Ascending,m_col_order);
			//追加钢筋工程量
			for(int i=0;i<p_wr.Count;i++)
			{
				m_f.Rows.Count = m_f.Rows.Count + 1;
				int tRowNum = m_f.Rows.Count - 1;
				m_f[tRowNum,m_col_name] = p_wr[i].M_Name;
				m_f[tRowNum,m_col_DE] = p_wr[i].M_DE;
				m_f[tRowNum,m_col_unit] = "t";
				m_f[tRowNum,m_col_num] = string.Format("{0:0.000}",  p_wr[i].M_Num);
				m_f[tRowNum,m_col_part] = "钢筋";
				// Rebar rows always carry the key EB, the unit t and the part 钢筋.
				m_f[tRowNum,m_col_DEKey] = "EB";


			}
			// Removes every row whose quantity parses to 0. The index advances only when a row is
			// kept, because Remove shifts the later rows up.
			for (int i=1;i<m_f.Rows.Count;)
			{
				string tDouble=Project.clsPub.GetStringByObject(m_f[i,m_col_num]);
				if(Project.clsPub.ToDouble(tDouble) == 0)
				{
					m_f.Rows.Remove(i);
				}
				else
				{
					i = i+1;
				}
			}

			// The row count includes the header, so the quantities are masked once there are more
			// than 19 data rows.
			if(Project.clsPub.UserPower == "TryOut" && m_f.Rows.Count >20)
			{
				for(int i=1;i<m_f.Rows.Count;i++)
				{
					m_f[i,m_col_num] = "***";
				}
			}
			// 31 rows means the header plus 30 data rows. The blank padding rows have no quota
			// number, so GetWriteRecords skips them.
			if(m_f.Rows.Count < 31)
				m_f.Rows.Count = 31;

			this.LoadOrderCode();

		}

		private void LoadOrderCode()
		{
			for(int i=1;i<m_f.Rows.Count;i++)
			{
				// Numbers every row below the header, padding rows included, in display order.
				m_f[i,0] = i.ToString();
			}
		}

		/// <summary>
		/// 把定额号转换为排序码
		/// </summary>
		/// <param name="p_Code"></param>
		public long GetDEOrderCode(string p_Code)
		{
			// The code packs the three dash-separated parts of a quota number into one number. For
			// example, if the parts read as 3, 12 and 5, the code is 3*1000000 + 12*1000 + 5 =
			// 3012005.
			long tReturn=0;

			int tDnum = Project.clsPub.ToInt(p_Code);
			int tDpart = 0;
			int tDrow = 0;

			int iPart=0;
			for(int i=0;i<p_Code.Length;i++)
			{
				if(p_Code.Substring(i,1) == "-")
				{
					iPart ++;
					// Each part is parsed from the text after its dash. The second dash's segment
					// still contains any later dashes.
					if(iPart ==1)tDpart = Project.clsPub.ToInt(p_Code.Substring(i+1));
					else if(iPart==2) tDrow = Project.clsPub.ToInt(p_Code.Substring(i+1));
				}
			}

			// When all parts read as zero, the code 99000000 is used so that such rows sort after
			// the numbered ones.
			if(tDnum+tDpart+tDrow==0)tReturn = 99000000;
			else tReturn = tDnum*1000000 + tDpart*1000 + tDrow;

			return tReturn;
		}

		/// <summary>
		/// 导出定额文件
		/// </summary>
		/// <param name="p_work">工作</param>
		public void SaveDEFile(PE.Work.clsWork p_work)
		{
			string Hints="演示版无法导出定额，请与供应商联系！";

			// A Normal user is downgraded to TryOut if no lock ID is found or the lock check
			// returns 0. The downgrade is stored in the shared UserPower, so it also affects later
			// calls, including the masking in Load.
			if(Project.clsPub.UserPower == "Normal")
			{
				PE.Lock.clsLocalLock tLock=new PE.Lock.clsLocalLock();
				int tID = tLock.GetLockID();
				if(tID == 0)
				{
					Project.clsPub.UserPower = "TryOut";
					Hints = "软件没有找到加密锁，无法导出定额！";
				}
				else
				{
					if(tLock.BeRightFullLock() == 0)Project.clsPub.UserPower = "TryOut";
				}

			}

			if(Project.clsPub.UserPower == "TryOut")
			{
				Project.clsPub.ShowWarning(Hints);
			}
			else
			{
				SaveFileDialog tFile = new SaveFileDialog();
				tFile.Filter  ="文本文件(*.txt)|*.txt" ;
				tFile.FileName="xx工程.txt" ;
				DialogResult tResult = tFile.ShowDialog();
				if(tResult == DialogResult.OK )
				{
					string tFilePath = tFile.FileName;
					// The .txt extension is added only when the chosen name does not already end
					// in .txt, ignoring case.
					if(!tFilePath.ToUpper().EndsWith(".TXT")) tFilePath += ".txt";

					System.Text.Encoding e = System.Text.Encoding.Default;
					System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(tFilePath, false, e, 255);
					// The first line is the work name, work unit and edit unit, each followed by a
					// comma.
					string tInfo=p_work.WorkInfo.WorkName+","+p_work.WorkInfo.WorkUnit+","+p_work.WorkInfo.EditUnit+",";
					fileWriter.WriteLine(tInfo);

					PE.Work.clsWriteRecords wrs = this.GetWriteRecords();

					for(int i=0;i<wrs.Count;i++)
					{
						string tLine="";
						string DEKey=wrs[i].m_DEKey;
						// Each record line is DE, Num, Name, Unit and key, with EB used when the
						// row has no key.
						if(DEKey!="")
							tLine =wrs[i].M_DE+","+wrs[i].M_Num+","+wrs[i].M_Name+","+wrs[i].M_Unit+","+DEKey+",";
						else 
							tLine =wrs[i].M_DE+","+wrs[i].M_Num+","+wrs[i].M_Name+","+wrs[i].M_Unit+",EB,";


						fileWriter.WriteLine(tLine);
					}

					fileWriter.Close();

					Project.clsPub.ShowWarning("导出 " + wrs.Count.ToString() + " 项工程量");

				}

			}
		}

		/// <summary>
		/// 保存数据并调用定额应用软件
		/// </summary>
		/// <param name="p_work">工作</param>
		public void SaveDEAndCallApplication(PE.Work.clsWork p_work)
		{
			// Writes the same layout as SaveDEFile to a fixed temp file, overwriting any earlier
			// content.
			string tFilePath = Project.clsPub.Path +@"Temp\WithDE.TXT";
			System.Text.Encoding e = System.Text.Encoding.Default;
			System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(tFilePath, false, e, 255);
			string tInfo=p_work.WorkInfo.WorkName+","+p_work.WorkInfo.WorkUnit+","+p_work.WorkInfo.EditUnit+",";
			fileWriter.WriteLine(tInfo);

			PE.Work.clsWriteRecords wrs = this.GetWriteRecords();

			for(int i=0;i<wrs.Count;i++)
			{
				string tLine="";
				string DEKey=wrs[i].m_DEKey;
				if(DEKey!="")
					tLine =wrs[i].M_DE+","+wrs[i].M_Num+","+wrs[i].M_Name+","+wrs[i].M_Unit+","+DEKey+",";
				else 
					tLine =wrs[i].M_DE+","+wrs[i].M_Num+","+wrs[i].M_Name+","+wrs[i].M_Unit+",EB,";


				fileWriter.WriteLine(tLine);
			}

			fileWriter.Close();

			// The external program is started only if it exists, and the temp file path is passed
			// to it in quotes as its only argument.
			string FilePath = Project.clsPub.WithDEPath +"LBZJ.exe";
			if(System.IO.File.Exists(FilePath))
			{
				System.Diagnostics.Process p = new System.Diagnostics.Process();
				p.StartInfo.FileName = FilePath;
				p.StartInfo.Arguments = "\"" + tFilePath + "\"";
				p.Start();

				if(p.HasExited) p.Kill();
			}

		}

		/// <summary>
		/// 调用接口
		/// </summary>
		/// <returns></returns>
		public PE.Work.clsWriteRecords GetWriteRecords()
		{
			PE.Work.clsWriteRecords wrs=new PE.Work.clsWriteRecords();

			for(int i=1;i<m_f.Rows.Count;i++)
			{
				// Rows without a quota number, such as the blank padding rows, are left out.
				if(Project.clsPub.GetStringByObject(m_f[i,m_col_DE])!="")
				{
					PE.Work.clsWriteRecord tWR=new PE.Work.clsWriteRecord();
					tWR.M_Num=Project.clsPub.ToDouble(m_f[i,m_col_num]);
					tWR.M_Name=Project.clsPub.GetStringByObject(m_f[i,m_col_name]);
					tWR.M_Unit=Project.clsPub.GetStringByObject(m_f[i,m_col_unit]);
					tWR.M_DE=Project.clsPub.GetStringByObject(m_f[i,m_col_DE]);
					tWR.m_DEKey = Project.clsPub.GetStringByObject(m_f[i,m_col_DEKey]);
					wrs.Add(tWR);
				}
			}
			return wrs;
		}
	}
}
