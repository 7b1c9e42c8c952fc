/*
 * Tallies joints by kind in a grid whose row 0 holds headers, column 1 holds a kind key and column
 * 2 a running count. Both SumJoin overloads reset the grid to the header row, split each joint's
 * Doc on commas and pass one key per piece to FillOneDoc. FillOneDoc adds the count to a matching
 * row or appends a new row. Table exposes the grid for hosting, and PreCols names columns 1 and 2.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PE.Floor;
using PE.Preview;
using PE.GJ;

namespace PE.Tables
{
	public class clsSumJoinTable
	{
		private C1.Win.C1FlexGrid.C1FlexGrid m_f;

		public System.Windows.Forms.Control Table
		{
			get{return m_f;}
		}
        public clsPreCols PreCols
        {
            get
            {
                // A new list is built on each read, so callers can change it without touching the
                // table.
                clsPreCols cols = new clsPreCols();
                cols.Add(1);
                cols.Add(2);
                return cols;
            }
        }
		/// <summary>
		/// The grid must exist before RefreshF sizes it and writes headers into it.
		/// </summary>
		public clsSumJoinTable()
		{
			this.InitializeComponent();
			RefreshF();
		}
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
				 this.m_f.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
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
				 this.m_f.Tree.Style = (C1.Win.C1FlexGrid.TreeStyleFlags.Symbols);
				 this.m_f.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
				((System.ComponentModel.ISupportInitialize)(this.m_f)).EndInit();
		}
		/// <summary>
		/// Sets up four columns with only the header row. Column 0 is the fixed column at width 20,
		/// and column 3 is kept at width 10.
		/// </summary>
		private void RefreshF()
		{
			m_f.Cols.Count = 4;
			m_f.Rows.Count = 1;
			m_f.Rows.MinSize = 23;
			m_f.Cols.MinSize = 0;
			m_f.Rows[0].Height = 20;
			m_f.Cols[0].Width = 20;
			m_f.Cols[1].Width = 180;
			m_f.Cols[2].Width = 80;
			m_f.Cols[3].Width = 10;
			m_f[0, 1] = "接头类型";
			m_f[0,2] = "数量";
			for(int col = 0; col < m_f.Cols.Count; col ++)
			{
				m_f.Cols[col].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			}
			
			m_f.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
			
			m_f.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
		}

		public void ClearRows()
		{
			m_f.Rows.Count = 1;
		}

		/// <summary>
		/// Each key is a Doc piece, a space, then Rate and Dia appended as text. For example, Doc
		/// "A,B" with Num 3 adds 3 to key "A" plus the suffix and 3 to key "B" plus the suffix.
		/// Joints with an empty Doc are skipped.
		/// </summary>
		public void SumJoin(PE.GJ.clsJCollection p_Js)
		{
            m_f.Rows.Count = 1;
            for (int i = 0; i < p_Js.Count; i++)
            {
                if (p_Js[i].Doc != "")
                {
                    string[] strs = p_Js[i].Doc.Split(',');
                    for (int j = 0; j < strs.Length; j++)
                    {
                        FillOneDoc(strs[j] + " " + p_Js[i].Rate + p_Js[i].Dia, p_Js[i].Num);
                    }

                }
			}
			// Pads with blank rows to 31 in all, so short lists still fill the visible grid.
			if(m_f.Rows.Count < 31)
				m_f.Rows.Count = 31;
		}

		/// <summary>
		/// Differs from the other overload by counting TotalNum rather than Num and by not padding
		/// rows.
		/// </summary>
		public void SumJoin(PE.GJ.clsJPackages p_JPackages)
		{
			m_f.Rows.Count = 1;
			for(int i = 0; i < p_JPackages.Count; i ++)
			{
				for(int j=0; j < p_JPackages[i].JCollection.Count; j++)
				{
					PE.GJ.clsSingleJ single = p_JPackages[i].JCollection[j];
					string strs = single.Doc;
					if(strs!="")
					{
						string[] strsl = strs.Split(',');
                        for (int k = 0; k < strsl.Length; k++)
                        {
                            FillOneDoc(strsl[k] + " " + single.Rate + single.Dia, single.TotalNum);
						}

					}
				}
			}
		}

		/// <summary>
		/// Matches the key by exact string comparison in a linear scan from row 1. Only the first
		/// match is updated.
		/// </summary>
		private void FillOneDoc(string p_kind, int p_num)
		{
		
			bool find = false;
			for(int i =1 ; i< m_f.Rows.Count; i++)
			{
				if(p_kind==Project.clsPub.GetStringByObject(m_f[i,1].ToString()))
				{
					find = true; 
					int total = Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[i,2]));
					total+=p_num;
					m_f[i,2] = total;
					break;
				}
			}
			if(!find)
			{
				m_f.Rows.Count = m_f.Rows.Count + 1;
				m_f[m_f.Rows.Count -1 , 1] = p_kind;
				m_f[m_f.Rows.Count -1 , 2] = p_num;
				
			}
		}
	}
}
