/*
 * Holds clsCellStr items and converts them to and from one string joined by '◆'. The string
 * constructor makes one cell per segment, and ToString joins each cell's own ToString with the
 * same separator.
 */
using System;
using System.Collections;

namespace PE.ViewCell
{
	/// <summary>
	/// clsCellStrs 的摘要说明。
	/// </summary>
	public class clsCellStrs
	{
		private ArrayList m_lst = new ArrayList();
		public clsCellStrs()
		{
		}
		public clsCellStrs(string p_Str)
		{
			// An empty string produces no cells. A non-empty string without the separator produces
			// one cell.
			if(p_Str != "")
			{
				string[] arrStr = p_Str.Split(('◆'));
				for(int i=0;i<arrStr.Length;i++)
				{
					clsCellStr cellStr = new clsCellStr(arrStr[i]);
					this.Add(cellStr);
				}
			}
		}
		/// <summary>
		/// The scan does not stop at a match, so when positions repeat, the last matching cell is
		/// returned; null means no match.
		/// </summary>
		public clsCellStr GetOneCell(int p_Row,int p_Col)
		{
			clsCellStr cellStr = null;
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Row == p_Row && this[i].Col ==p_Col)
				{
					cellStr = this[i];
				}
			}
			return cellStr;
		}
		/// <summary>
		/// Returns the last match's Str, or "" when no cell has this position.
		/// </summary>
		public string GetOneCellString(int p_Row,int p_Col)
		{
			string str = "";
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Row == p_Row && this[i].Col ==p_Col)
				{
					str = this[i].Str;
				}
			}
			return str;
		}
		public clsCellStr this[int index]
		{
			get{return (clsCellStr)m_lst[index];}
		}
		public int Count
		{
			get{return m_lst.Count;}
		}
		public void Add(clsCellStr p_Cell)
		{
			m_lst.Add(p_Cell);
		}
		public void Remove(clsCellStr p_Cell)
		{
			m_lst.Remove(p_Cell);
		}
		public void Remove(int p_index)
		{
			m_lst.Remove(this[p_index]);
		}
		public override string ToString()
		{
			string  _str= "";
			for(int i=0;i<this.Count;i++)
			{
				if(_str =="") _str += this[i].ToString();
				else				
					_str += "◆" + this[i].ToString();
			}
			return _str;
		}
	}
}
