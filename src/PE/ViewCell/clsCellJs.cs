/*
 * Keeps an ordered list of clsCellJ items. The list is built by splitting a '◆'-separated string,
 * and ToString joins the items back into that form. DelCellGuJin removes every item whose
 * rectangle lies wholly inside a given area. GetCellJ and the HaveSameJ overloads scan the list in
 * order and stop at the first item whose rectangle and kind match exactly.
 */
using System;
using System.Collections;
using Project;
namespace PE.ViewCell
{
	/// <summary>
	/// CellJCollection 的摘要说明。
	/// </summary>
	public class clsCellJs
	{
		#region 构造函数
		public clsCellJs()
		{
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_Str"></param>
		public clsCellJs(string p_Str)
		{
			// An empty string gives an empty collection. Any other string gives at least one item,
			// and two separators in a row hand an empty piece to clsCellJ.
			if( p_Str!="")
			{
				string[] Jstr= p_Str.Split(new char[]{'◆'});
				for(int i=0;i<Jstr.Length;i++)
				{
					clsCellJ  cj = new clsCellJ(Jstr[i]);
					Add(cj);
				}
			}
		}
		

		#endregion

		#region 属性
		/// <summary>
		/// Backing list in insertion order, with duplicates allowed, since Add does no check.
		/// </summary>
		private ArrayList m_lst = new ArrayList();

        /// <summary>
        /// 下标
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public clsCellJ  this[int index]
		{
			get
			{
				return (clsCellJ)m_lst[index];
			}
		}

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get
            {
                return m_lst.Count;
            }
        }
		#endregion

		#region public 方法

		public void Add(clsCellJ p_CellJ)
		{
			m_lst.Add(p_CellJ);
		}

		public void Remove(clsCellJ p_CellJ)
		{
			m_lst.Remove(p_CellJ);
		}

		/// <summary>
		/// This goes through Remove(object), so the entry removed is the first one equal to
		/// this[p_index]. A bad index throws from the indexer before anything is removed.
		/// </summary>
		public void Remove(int p_index)
		{
			m_lst.Remove(this[p_index]);
		}


		public override string ToString()
		{
			string rel="";
			// The separator goes only between items, so three items give "a◆b◆c" and an empty list
			// gives "".
			for(int i=0;i<Count;i++)
			{
				if(rel=="") rel=this[i].ToString();
				else rel=rel+"◆"+this[i].ToString();
			}
			return rel;
		}

        /// <summary>
        /// 删除固定区域
        /// </summary>
        /// <param name="Row1"></param>
        /// <param name="Col1"></param>
        /// <param name="Row2"></param>
        /// <param name="Col2"></param>
		public void DelCellGuJin(int p_Row1,int p_Col1,int p_Row2,int p_Col2 )
		{
            int Row1 = p_Row1;
            int Col1 = p_Col1;
            int Row2 = p_Row2;
            int Col2 = p_Col2;
			int intTemp;

			// The corners are put in order, so they may be passed either way round: (5,3,2,1)
			// becomes rows 2 to 5 and columns 1 to 3.
			if(Row1 >Row2)
			{
				intTemp=Row1;
				Row1=Row2;
				Row2=intTemp;
			}
			if(Col1>Col2)
			{
				intTemp=Col1;
				Col1=Col2;
				Col2=intTemp;
			}

			for(int i=0;i<Count;i++)
			{
				// Only items lying wholly inside the area are removed, and items that overlap it
				// only in part stay.
				if(this[i].Row1>=Row1 && this[i].Row2<=Row2 && this[i].Col1>=Col1 && this[i].Col2<=Col2)
				{
					Remove(i);
					// Removal shifts the later items down by one, so the index steps back to test
					// the item that moved into slot i; without this that item would be skipped.
					i--;
				}
			}

		}


        /// <summary>
        /// 这是是否有该J
        /// </summary>
        /// <param name="Row1"></param>
        /// <param name="Col1"></param>
        /// <param name="Row2"></param>
        /// <param name="Col2"></param>
        /// <returns></returns>
        public clsCellJ GetCellJ(int p_Row1, int p_Col1, int p_Row2, int p_Col2,string p_JKind)
        {
            // Stays null when nothing matches, and the first match wins if several do.
            clsCellJ rel=null;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Row1 == p_Row1 && this[i].Col1 == p_Col1 &&  this[i].Row2 == p_Row2 && this[i].Col2 == p_Col2 && this[i].Kind == p_JKind)
                {
                    rel = this[i];
                    break;
                }
            }
		     return rel;
        }

        /// <param name="Row1"></param>
        /// <param name="Col1"></param>
        /// <param name="Row2"></param>
        /// <param name="Col2"></param>
        /// <param name="p_JKind"></param>
        /// <returns></returns>
        public bool HaveSameJ(int p_Row1, int p_Col1, int p_Row2, int p_Col2, string p_JKind)
        {
            bool rel = false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Row1 == p_Row1 && this[i].Col1 == p_Col1 && this[i].Row2 == p_Row2 && this[i].Col2 == p_Col2 && this[i].Kind == p_JKind)
                {
                    rel = true;
                    break;
                }
            }
            return rel;
        }

        /// <summary>
        /// Stricter form that also compares Num_ZJ and Num_In.
        /// </summary>
        public bool HaveSameJ(int p_Row1, int p_Col1, int p_Row2, int p_Col2, string p_JKind,int p_Num_ZJ,int p_Num_In)
        {
            bool rel = false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Row1 == p_Row1 && this[i].Col1 == p_Col1 && this[i].Row2 == p_Row2 && this[i].Col2 == p_Col2 && this[i].Kind == p_JKind && this[i].Num_ZJ == p_Num_ZJ && this[i].Num_In==p_Num_In)
                {
                    rel = true;
                    break;
                }
            }
            return rel;
        }
		#endregion

	}
}
