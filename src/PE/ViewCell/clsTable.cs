/*
 * Holds column widths and row heights parsed from comma-separated strings, with a "0" entry put at
 * the front of each list so that index 1 is the first real column or row. A cell's left or top is
 * the sum of the sizes before it, and indices past the end add zero instead of throwing.
 */
using System;
using System.Collections;


namespace PE.ViewCell
{
	/// <summary>
	/// Table List Tag="0,100,100,200,200,200,......."
	/// </summary>
	public class clsTable
	{
		private ArrayList m_lst_Cols=new ArrayList();
		private ArrayList m_lst_Rows=new ArrayList();

		public clsTable()
		{
		}
		/// <summary>
		/// Example: "100,200" gives ["0","100","200"], so Cols is 3; an empty string splits into
		/// one empty entry, so Cols becomes 2.
		/// </summary>
		public clsTable(string p_Str_Cols,string p_Str_Rows)
		{
			//第一格
			m_lst_Cols.Add("0");
			m_lst_Rows.Add("0");
			string[] Str_Cols=p_Str_Cols.Split(new Char[]{','});
			for(int i=0;i<Str_Cols.Length;i++)
			{
				m_lst_Cols.Add(Str_Cols[i]);
			}
			string[] Str_Rows=p_Str_Rows.Split(new Char[]{','});
			for(int i=0;i<Str_Rows.Length;i++)
			{
				m_lst_Rows.Add(Str_Rows[i]);
			}
		}

		#region 属性
		public int Rows
		{
			get
			{
				return this.m_lst_Rows.Count;
			}
		}
		public int Cols
		{
			get
			{
				return this.m_lst_Cols.Count;
			}
		}
		#endregion
		#region 函数
		public int GetRectLeft(int p_Col)
		{
			// Sums columns 1..p_Col-1: with "100,200", GetRectLeft(2) is 100, and GetRectLeft(1)
			// is 0 because the loop never runs.
			return this.GetWidth(1,p_Col-1);
		}
		public int GetRectTop(int p_Row)
		{
			return this.GetHeight(1,p_Row-1);
		}
		public int GetWidth(int p_Col)
		{
			int w=0;
			if(p_Col<m_lst_Cols.Count)
			{
				// Entries are kept as strings and converted again on every call.
				w=Project.clsPub.ToInt((string)(this.m_lst_Cols[p_Col]));
			}
			return w;
		}
		public int GetWidth(int p_StartCol,int p_EndCol)
		{
			int w=0;
			// The range is inclusive, and indices at or past Count are skipped, so the sum stops
			// growing after the last column.
			for(int i=p_StartCol;i<=p_EndCol;i++)
			{
				if(i<m_lst_Cols.Count)
				{
					w=w+Project.clsPub.ToInt((string)(this.m_lst_Cols[i]));
				}
			}
			return w;
		}
		public int GetHeight(int p_Row)
		{
			int h=0;
			if(p_Row<m_lst_Rows.Count)
			{
				h=Project.clsPub.ToInt((string)(this.m_lst_Rows[p_Row]));
			}
			return h;
		}
		public int GetHeight(int p_StartRow,int p_EndRow)
		{
			int h=0;
			for(int i=p_StartRow;i<=p_EndRow;i++)
			{
				if(i<m_lst_Rows.Count)
				{
					h=h+Project.clsPub.ToInt((string)(this.m_lst_Rows[i]));
				}
			}
			return h;
		}
		#endregion
	}
}
