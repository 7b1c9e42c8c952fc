/*
 * Builds a DataTable from a system setup string of the form "#rows@columns" and writes the edited
 * values back in the same form. The column part defines each column by a one-character key, a
 * caption and reference values, and the row part gives the default cell values. The two-string
 * constructor then lays a work string's row part over those defaults, matching rows by position.
 * SetupStr joins the current cell values with the unchanged column part of the system string.
 */
using System;
using System.Data;
using System.Collections;


namespace PE.WorkNum
{
	/// <summary>
	/// clsCaleKindTable 的摘要说明。
	///依据configClass中的统计计量分类格式构成统计计量分类表
	/// </summary>
	public class clsCaleKindTable
	{
		public clsCaleKindTable(string p_setupStr)
		{
			m_setupStr_sys = p_setupStr;
			SplitString(m_setupStr_sys);
		}
		public clsCaleKindTable(string p_caleKindSetupStr_work,string p_caleKindSetupStr_sys)
		{
			m_setupStr_work = p_caleKindSetupStr_work;
			m_setupStr_sys = p_caleKindSetupStr_sys;
			SplitString(m_setupStr_sys);
			FillValue(m_setupStr_work);
		}
		private DataTable m_table = new DataTable();
		private ArrayList  m_colRefValue = new  ArrayList ();

		private string m_setupStr_work = "";
		private string m_setupStr_sys = "";

		public string SetupStr
		{
			get
			{
				return "#"+SetupStr_Value+"@"+SetupStr_Struct;
			}
		}
		public string SetupStr_Struct
		{
			get
			{
				// Text between the first and second '@' of the system string; the column part is
				// never rebuilt from the table.
				string[] structs = m_setupStr_sys.Split('@');

				return structs[1];

			}
		}
		public string SetupStr_Value
		{
			get
			{
				string setupStr = "";

				// Every cell is written as key plus text, with cells joined by '$' and rows by
				// ';'; columns A and B holding "x" and "" give "Ax$B", and FillValue later skips
				// the bare "B".
				for (int row = 0;row<this.RowCount;row++)
				{
					string rowStr = "";
					for (int col = 0;col<this.ColCount;col++)
					{
						if (rowStr == "")
							rowStr =this.GetColKey(col) + GetCellText(row,col);
						else
							rowStr = rowStr + "$" +this.GetColKey(col) + GetCellText(row,col);;
					}
					if (setupStr == "")
						setupStr  = rowStr;
					else
						setupStr  = setupStr +";" +rowStr;
				}

				return setupStr;
			}
		}
		public int RowCount
		{
			get
			{
				return m_table.Rows.Count;
			}
		}
		public int ColCount
		{
			get
			{
				return m_table.Columns.Count;
			}
		}

		/// <summary>
		/// A row past the end gives "" instead of throwing.
		/// </summary>
		public string GetCellText(int p_row,string p_colKey)
		{
			if(p_row<this.RowCount)
			   return m_table.Rows[p_row][p_colKey].ToString();
			else
				return "";
		}
		public string GetCellText(int p_row,int p_col)
		{
			if(p_row<this.RowCount)
				return m_table.Rows[p_row][p_col].ToString();
			else
				return "";
		}
		public void SetCellText(int p_row,int p_col,string p_str)
		{
			m_table.Rows[p_row][p_col] = p_str;
		}
		public string GetHeadName(string p_colKey)
		{
			return m_table.Columns[p_colKey].Caption;
		}
		public string GetHeadName(int p_index)
		{
			return m_table.Columns[p_index].Caption;
		}
		public string GetRefValue(string p_colKey)
		{
			// m_colRefValue is filled in column order, so the column index also indexes it; an
			// unknown key gives -1, which the ArrayList indexer rejects.
			int index = (int)m_table.Columns.IndexOf(p_colKey);
			return (string)(m_colRefValue[index]);
		}
		public string GetRefValue(int p_colIndex)
		{
			return (string)(m_colRefValue[p_colIndex]);
		}
		public string GetColKey(int p_colIndex)
		{
			return m_table.Columns[p_colIndex].ColumnName;
		}
		private void SplitString(string p_str)
		{
			string[] parameters = p_str.Split('@');
			string[] headArray;
			string[] refValueArray;

			// Substring(1) drops the leading character, the '#' that SetupStr writes.
			string m_caleKindStr = parameters[0].Substring(1);
			string m_caleKindRef = parameters[1];

			headArray = m_caleKindStr.Split(';');
			refValueArray = m_caleKindRef.Split(';');
			string colKey;
			//创建分类列
			for (int index = 0;index<refValueArray.Length;index++)
			{
				string[] colArray = refValueArray[index].Split(':');
				// An entry "Kname:v1$v2" gives key K, caption "name" and reference value "v1|v2";
				// keys must be distinct, because Columns.Add rejects a repeated name.
				colKey = colArray[0].Substring(0,1);
				m_table.Columns.Add( colKey );
				m_table.Columns[colKey].Caption = colArray[0].Substring(1);
				m_colRefValue.Add(colArray[1].Replace("$","|"));				
			}
			for (int index = 0;index<headArray.Length;index++)
			{
				DataRow rowItem = m_table.NewRow();
				string[] cellArray = headArray[index].Split('$');
				for (int index1 = 0;index1<cellArray.Length;index1++)
				{
					// Each cell's first character picks its column; a key that the column part
					// does not define throws.
					colKey = cellArray[index1].Substring(0,1);
					rowItem[colKey] = cellArray[index1].Substring(1);
				}
				m_table.Rows.Add(rowItem);
			}
		}

		public void FillValue(string p_str)
		{
			string[] parameters;
			string rowStr;
			if(p_str=="") return;
			parameters = p_str.Split('@');

			rowStr = parameters[0].Substring(1);

			parameters = rowStr.Split(';');
			for(int r = 0;r<parameters.Length;r++)
			{
				// Rows are matched by position, so a work string with more rows than the system
				// string throws.
				DataRow row = m_table.Rows[r];
				string[] cellStr = parameters[r].Split('$');
				for (int c = 0;c<cellStr.Length;c++)
				{
					// A cell holding only its key is skipped, so an empty saved value keeps the
					// default.
					if(cellStr[c].Length>1)
                      row[cellStr[c].Substring(0,1)] = cellStr[c].Substring(1);
				}
			}
		}
	}
}
