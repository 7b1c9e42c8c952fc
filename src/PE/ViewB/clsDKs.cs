/*
 * Stores clsDK items in an ArrayList. Add replaces the first item with the same Row and Col and
 * appends otherwise. GetSingleDK returns the first item at a position, or null. Both scan the list
 * from the start.
 */
using System.Collections;
namespace PE.ViewB
{
	/// <summary>
	/// clsDKs 的摘要说明。
	/// </summary>
	public class clsDKs
	{
		private ArrayList m_lst = new ArrayList();
		public clsDKs()
		{
		}
		public clsDK GetSingleDK(int p_Row,int p_Col)
		{
			clsDK xDK = null;
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Row == p_Row && this[i].Col ==p_Col)
				{
					xDK = this[i];
					break;
				}
			}
			return xDK;
		}
		public clsDK this[int index]
		{
			set{m_lst[index] = value;}
			get{return (clsDK)m_lst[index];}
		}

		public void Add(clsDK p_DK)
		{
			//先判断是否有相同坐标，若有相同坐标，则更新，否则添加
			for(int i=0;i<this.Count;i++)
			{
				if(this[i].Row == p_DK.Row && this[i].Col ==p_DK.Col)
				{
					// The replacement takes the old item's index, so the list order is kept.
					this[i] = p_DK;
					return;
				}
			}
			m_lst.Add(p_DK);
		}
		public void Remove(clsDK p_DK)
		{
			m_lst.Remove(p_DK);
		}
		public int Count
		{
			get{return m_lst.Count;}
		}
		public void Clear()
		{
			m_lst.Clear();
		}
	}
}
