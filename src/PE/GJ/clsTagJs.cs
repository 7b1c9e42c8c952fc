/*
 * Keeps an ordered ArrayList of clsTagJ items with add, insert at an index, a count and a
 * read-only indexer that casts each item back to clsTagJ.
 */
using System.Windows.Forms;
using System.Collections; //引用ArrayList集合
using System.Drawing; //引用Bitmap类


namespace PE.GJ
{
	//标注集合
	public class clsTagJs
	{
		private ArrayList m_list=new ArrayList();
		public clsTagJs()
		{
		}
		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}
		public clsTagJ this[int p_index]
		{
			get
			{
				return (clsTagJ)m_list[p_index];
			}
		}
		public void Add(clsTagJ p_tagJ)
		{
			m_list.Add(p_tagJ);
		}
		public void Instert(int p_index,clsTagJ p_tagJ)
		{
			m_list.Insert(p_index,p_tagJ);
		}
	}
}
