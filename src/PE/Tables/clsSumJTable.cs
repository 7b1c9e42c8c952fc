/*
 * Builds a printable rebar summary table on a C1FlexGrid. The constructor creates the grid and
 * lays out eleven columns: fixed column 0, five visible data columns (1–5), a narrow column 6, and
 * hidden columns 7–10 holding class, sort key, upper-cased rate and diameter. Load adds one row
 * per item with nonzero weight, sorts on the hidden columns, then calls SumJ to insert group
 * subtotals and a grand total, each tagged "XJ" in column 7. GetWriteRecords reads the data rows
 * back, so it is only meaningful after Load.
 */
using System;

namespace PE.Tables
{
	/// <summary>
	/// 钢筋汇总表，集成有窗体打印功能。各方法目的请参见成员名称。
	/// </summary>
	public class clsSumJTable
	{
		/// <summary>
		/// Row 0 is the header. Column 7 holds either an item's class or the marker "XJ", which
		/// SumJ and GetWriteRecords use to tell subtotal and total rows from data rows.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;
		/// <summary>
		/// 返回表格控件
		/// </summary>
		public System.Windows.Forms.Control Table
		{
			get{return m_f;}
		}

		/// <summary>
		/// 返回需打印的各列
		/// </summary>
		public PE.Preview.clsPreCols PreCols
		{
			get
			{
				// Only the five visible data columns are printed, in this order; column 6 and
				// hidden columns 7–10 are left out.
				PE.Preview.clsPreCols cols = new PE.Preview.clsPreCols();
				cols.Add(m_col_kind);
				cols.Add(m_col_rate);
				cols.Add(m_col_weight1);
				cols.Add(m_col_waste);
				cols.Add(m_col_weight2);
				return cols;
			}
		}
		/// <summary>
		/// Looked up once per data row in Load to get its waste factor.
		/// </summary>
		private PE.Config.clsGangJ m_GangJ = new PE.Config.clsGangJ();

		/// <summary>
		/// 以下为表格列号
		/// </summary>
		private int m_col_kind = 1;
		private int m_col_rate = 2;
		private int m_col_weight1 = 3;
		private int m_col_waste = 4;
		private int m_col_weight2 = 5;
		/// <summary>
		/// 构造函数
		/// </summary>
		public clsSumJTable()
		{
			// RefreshF configures m_f, so the grid must be created first.
			InitializeComponent();
			RefreshF();
		}
		/// <summary>
		/// 控件生成
		/// </summary>
		private void InitializeComponent()
		{
			this.m_f = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.m_f)).BeginInit();
			// 
			// m_f
			// 
			this.m_f.BackColor = System.Drawing.SystemColors.Window;
			this.m_f.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.m_f.ExtendLastCol = true;
			this.m_f.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.m_f.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_f.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.m_f.Location = new System.Drawing.Point(0, 0);
			this.m_f.Name = "m_f";
			this.m_f.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.m_f.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.m_f.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
			this.m_f.Cols.Fixed = 2;
			this.m_f.Left = 0;
			this.m_f.Top = 0;
			this.m_f.Visible = true;
			this.m_f.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			this.m_f.Tree.Column = 0;
			this.m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.m_f.Styles.Fixed.BackColor = System.Drawing.SystemColors.Control;
			this.m_f.Tree.Column = 0;
			this.m_f.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();

		}
		/// <summary>
		/// 清除表格
		/// </summary>
		public void ClearRows()
		{
			// Keeps header row 0 and drops every other row, including subtotals and padding.
			m_f.Rows.Count = 1;
		}
		/// <summary>
		/// 初始化列名、行高、宽等
		/// </summary>
		private void RefreshF()
		{
			m_f.Cols.Count = 11;
			m_f.Rows.Count = 1;
			m_f.Rows.MinSize = 23;
			m_f.Cols.MinSize = 0;
			m_f.Rows[0].Height = 20;
			m_f.Cols[0].Width = 20;
			m_f.Cols[m_col_kind].Width = 180;
			m_f.Cols[m_col_rate].Width = 80;
			m_f.Cols[m_col_weight1].Width = 80;
			m_f.Cols[m_col_waste].Width = 80;
			m_f.Cols[m_col_weight2].Width = 80;
			// Narrow column between the data and the hidden columns 7–10.
			m_f.Cols[6].Width = 10;
			m_f.Cols[7].Visible = false;
			m_f.Cols[8].Visible = false;
			m_f.Cols[9].Visible = false;
			m_f.Cols[10].Visible = false;
			m_f[0,m_col_kind] = "钢筋类型" ;
			m_f[0,m_col_rate] = "规格" ;
			m_f[0,m_col_weight1] = "理论重量(kg)" ;
			m_f[0,m_col_waste] = "损耗系数" ;
			m_f[0,m_col_weight2] = "实际重量(t)" ;

			// Centres header text in all eleven columns; data alignment is set per column below.
			for (int i=0;i<m_f.Cols.Count;i++)
			{
				m_f.Cols[i].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			}

			m_f.Cols[m_col_kind].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			m_f.Cols[m_col_rate].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			m_f.Cols[m_col_weight1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
			m_f.Cols[m_col_waste].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
			m_f.Cols[m_col_weight2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;

		}
		/// <summary>
		/// Rebuilds the grid from p_Js. The progress form is shown only when p_showProgress is true,
		/// but it is always closed at the end.
		/// </summary>
		public void Load(PE.GJ.clsJCollection p_Js,bool p_showProgress)
		{
			Project.frmLoadState load = new Project.frmLoadState();
			if (p_showProgress){load.Caption = "汇总钢筋...";
				load.ItemCount = p_Js.Count;
				load.Show();load.Refresh();}
			// Drops rows from any earlier Load so the grid is rebuilt from scratch.
			m_f.Rows.Count = 1;
			//先处理N、G,去除重量为0的
			PE.Sys.clsSystemSetup rateDb = new PE.Sys.clsSystemSetup();
			PE.Config.clsGangJClass jClassDb = new PE.Config.clsGangJClass();
			PE.Config.clsGangJRate jRateDb = new PE.Config.clsGangJRate();
			PE.Config.clsPartsKind partKindDb = new PE.Config.clsPartsKind();
			int rowTemp = 0;
			for (int i=0;i<p_Js.Count;i++)
			{
				load.ItemValue = i + 1;
				

				// Items with zero weight get no row, so they appear in no subtotal or record.
				if (p_Js[i].Weight!=0)
				{
					m_f.Rows.Count = m_f.Rows.Count + 1;
					rowTemp = m_f.Rows.Count - 1;
					m_f[rowTemp,m_col_kind] = jClassDb.Name(p_Js[i].Class) + jRateDb.Name(p_Js[i].Rate);
					// Spec text is the display string for the upper-cased rate followed by the
					// diameter.
					m_f[rowTemp,m_col_rate] = rateDb.GetRateWithStr(p_Js[i].Rate.ToUpper()) + p_Js[i].Dia.ToString();
					m_f[rowTemp,m_col_weight1] = System.Math.Round(p_Js[i].Weight,3);
					//计算损耗系数
					string tempRate = p_Js[i].Rate;
					//钢筋的损耗系数需要在韦重对话框中维护
					//if TagClass=0,钢筋类型配置损耗，TagClass=1铁件配置损耗
					if (p_Js[i].TagClass==1)
					{
						tempRate = "TJ";
						m_f[rowTemp,m_col_kind] = jClassDb.Name(p_Js[i].Class) + jRateDb.Name(p_Js[i].Rate) + "(铁件)";
					}
					// Iron-part items look up their waste factor under "TJ" instead of their own
					// rate.
					double wasteTemp = m_GangJ.Waste(p_Js[i].Dia.ToString(),tempRate, p_Js.WasteName, partKindDb.GetGangJKind(p_Js[i].Class));
					m_f[rowTemp,m_col_waste] = wasteTemp.ToString();
					// Theoretical kg times waste factor, divided by 1000 for tonnes: 1234.5 kg ×
					// 1.02 / 1000 = 1.25919, rounded to 1.2592.
					double weightTemp = System.Math.Round(p_Js[i].Weight * wasteTemp / 1000, 4); 
					m_f[rowTemp,m_col_weight2] = weightTemp.ToString();

					// Fixed-width key so that text sorting orders by diameter: Dia 8 gives 1080,
					// Dia 12 gives 1120, Dia 25 gives 1250.
					int rateBig = (int)(1000 + p_Js[i].Dia * 10);
					m_f[rowTemp,7] = p_Js[i].Class;
					m_f[rowTemp,8] = App.clsFunction.GetOldRate(p_Js[i].Rate) + rateBig.ToString();
					m_f[rowTemp,9] = p_Js[i].Rate.ToUpper();
					m_f[rowTemp,10] = p_Js[i].Dia.ToString();
				}
			}
			// Sorts by hidden columns 7 and 8, grouping rows by class and then by rate and
			// diameter, which SumJ relies on to find group boundaries.
			m_f.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending,7,8);

			//试用版处理,超过10种钢筋时隐藏重量
			if (Project.clsPub.UserPower == "TryOut" && m_f.Rows.Count > 11)
			{
				for (int i = 1; i < m_f.Rows.Count; i++)
				{
					m_f[i, m_col_weight1] = "***";
					m_f[i, m_col_weight2] = "***";
					
				}
			}

			//添加合计
			SumJ();
			load.Close();load.Dispose();
		}
		/// <summary>
		/// 添加小计、合计等功能
		/// </summary>
		private void SumJ()
		{
			double unionSum = 0;
			for (int i=1;i<m_f.Rows.Count;i++)
			{
				// A row's group key is its class plus the first character of its sort key, passed
				// through GetOldRate.
				string classTemp =Project.clsPub.GetStringByObject(m_f[i,7]);
				string rateTemp = Project.clsPub.GetStringByObject(m_f[i,8]);
				if (rateTemp.Length>=1)
					rateTemp = rateTemp.Substring(0,1);
				rateTemp = App.clsFunction.GetOldRate(rateTemp);

				string classTemp1 = Project.clsPub.GetStringByObject(m_f[i - 1,7]);
				string rateTemp1 = Project.clsPub.GetStringByObject(m_f[i - 1,8]);
				if (rateTemp1.Length >= 1)
					rateTemp1 = rateTemp1.Substring(0,1);
				rateTemp1 = App.clsFunction.GetOldRate(rateTemp1);

				// The i > 1 test stops a subtotal from being inserted between the header and the
				// first data row.
				if ((classTemp + rateTemp) != (classTemp1 + rateTemp1) && i > 1)
				{
					unionSum = 0;
					// Sums actual weights upward until the previous subtotal row or the header,
					// giving the total of the group that just ended.
					for (int k = (i-1); k > 0; k--)
					{
						if (Project.clsPub.GetStringByObject(m_f[k,7]) == "XJ")
							break;
						unionSum += Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[k,m_col_weight2]));
					}
					m_f.Rows.Insert(i);
					m_f[i,1] = "  小 计";
					if (unionSum != 0)
						m_f[i,m_col_weight2] = System.Math.Round(unionSum,4);
					else
						m_f[i,m_col_weight2] = "";
					m_f[i,7] = "XJ";//7列隐藏,为了识别小计行
					// Steps past the data row that the insert pushed down to i+1; comparing it
					// with the new "XJ" row would otherwise start another subtotal.
					i++;
				}
			}
			// The loop only closes a group when the next one starts, so the last group's subtotal
			// is added here; with no data rows nothing is added.
			if (m_f.Rows.Count > 1)
			{
				unionSum = 0;
				for (int k = m_f.Rows.Count - 1; k > 0; k--)
				{
					if (Project.clsPub.GetStringByObject(m_f[k,7]) == "XJ")
						break;
					unionSum += Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[k,m_col_weight2]));
				}
				m_f.Rows.Count = m_f.Rows.Count + 1;
				m_f[m_f.Rows.Count - 1,1] = "  小 计";
				if (unionSum!= 0)
					m_f[m_f.Rows.Count - 1,m_col_weight2] = System.Math.Round(unionSum,4);
				else
					m_f[m_f.Rows.Count - 1,m_col_weight2] = "";
				m_f[m_f.Rows.Count - 1,7] = "XJ";//7列隐藏,为了识别小计行
			}
			//合计-->加到最后一行
			if (m_f.Rows.Count > 1)
			{
				double total = 0;
				for (int i = 1; i < m_f.Rows.Count; i++)
				{
					// Skips "XJ" rows so subtotals are not counted twice in the grand total.
					if (m_f[i,7].ToString() != "XJ")
					{
						total += Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[i,m_col_weight2]));
					}
				}
				m_f.Rows.Count = m_f.Rows.Count + 1;
				m_f[m_f.Rows.Count - 1,1] = "  合 计";
				if (total != 0)
					m_f[m_f.Rows.Count - 1,m_col_weight2] = System.Math.Round(total,4);
				else
					m_f[m_f.Rows.Count - 1,m_col_weight2] = "";
				// Tagging the total "XJ" keeps it out of GetWriteRecords.
				m_f[m_f.Rows.Count - 1,7] = "XJ";//7列隐藏,为了识别小计行
			}
			//至少生成50行
			if(m_f.Rows.Count < 50)
			{
				// Padding rows have an empty column 7, so GetWriteRecords skips them.
				m_f.Rows.Count = 50;
			}
		}



		/// <summary>
		/// 返回钢筋汇总记录
		/// </summary>
		/// <returns></returns>
		public PE.Work.clsWriteRecords GetWriteRecords()
		{
			PE.Work.clsWriteRecords _Records = new PE.Work.clsWriteRecords();
	
			// Starts at 1 to skip the header row.
			for(int i = 1;i<m_f.Rows.Count;i++)
			{
				//以类型为"XJ",类别为空方式为判断无效记录方式
				if (Project.clsPub.GetStringByObject(m_f[i,7]) != "" && Project.clsPub.GetStringByObject(m_f[i,7]) != "XJ")
				{
					PE.Work.clsWriteRecord temp = new PE.Work.clsWriteRecord();
				
					// Quantity is the actual weight in tonnes from column 5.
					temp.M_Num = Project.clsPub.ToDouble(m_f[i,m_col_weight2]);
					temp.M_Name = m_f[i,1].ToString() + m_f[i,m_col_rate].ToString();
					int rateTemp = App.clsFunction.GetJRate(Project.clsPub.GetStringByObject(m_f[i,9]));
					double dKed = Project.clsPub.ToDouble(Project.clsPub.GetStringByObject(m_f[i,10]));
					string typeTemp = Project.clsPub.GetStringByObject(m_f[i,7]);
					// The quota value is derived from the numeric rate, the diameter and the class
					// stored in hidden columns 9, 10 and 7.
					temp.M_DE = Project.clsCaleWorkNum.GetWithDE(rateTemp, dKed, typeTemp);
					_Records.Add(temp);
				}
			}
			return _Records;
		}
	}
}
