/*
 * Wraps an ArrayList of clsWriteRecord objects and offers only append, count and indexed read, so
 * items keep their insertion order and cannot be removed.
 */
using System.Collections;
using System.Windows.Forms;
using PE.Work;
namespace PE.Work
{
	public class clsWriteRecords
	{
		/// <summary>
		/// 集合类，用于存储和管理书写模板
		/// </summary>
		private ArrayList m_lst=new ArrayList();
		public clsWriteRecords()
		{
		}

		/// <summary>
		/// 获取某一索引位置的书写模板
		/// </summary>
		public clsWriteRecord this [int p_index]
		{
			get
			{
				// An index outside 0..Count-1 throws from ArrayList before the cast.
				return (clsWriteRecord)m_lst[p_index];
			}
		}
        /// <summary>
        /// 添加一个新的书写模板到集合中
        /// </summary>
        /// <param name="p_value">要添加的书写模板对象</param>
        public void Add(clsWriteRecord p_value)
		{
			m_lst.Add(p_value);
		}
		public int Count
		{
			get
			{
				return m_lst.Count;
			}
		}
	}
}
