using System.Collections;
using System.Windows.Forms;
using PE.Tables;

namespace PE.Work
{
    /// <summary>
    /// 手动列部件类，用于存储部件名称及其按米计算的列
    /// </summary>
	internal class clsHandParts
	{
		/// <summary>
        /// 部件名称
        /// </summary>
		private string m_Name="";

        /// <summary>
        /// 存储按米计算的列的索引，用于某一部件的计算
        /// </summary>
        private ArrayList m_colLst_ByMetre = new ArrayList();
        /// <summary>
        /// 构造函数，初始化手动列部件对象
        /// </summary>
		public clsHandParts()
		{
		}

        /// <summary>
        /// 获取或设置部件的名称
        /// </summary>
        public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		

        /// <summary>
        /// 添加按米计算的列的索引
        /// </summary>
        /// <param name="p_Col">要添加的列索引</param>
        public void AddCol_Metre(int p_Col)
		{
			#region 查找，如果已经存在，则返回

			// Keeps each column in the list at most once; adding a column already present does
			// nothing.
			for (int i=0;i < m_colLst_ByMetre.Count;i++)
			{
				if((int)m_colLst_ByMetre[i] == p_Col)
				{
					return;
				}
			}
			#endregion
			m_colLst_ByMetre.Add(p_Col);

		}

        /// <summary>
        /// 删除按米计算的列的索引
        /// </summary>
        /// <param name="p_Col">要删除的列索引</param>
        /// <remarks>
        /// 查找并删除指定的列索引，如果找到则从列表中移除
        /// </remarks>
        public void DelCol_Metre(int p_Col)
		{
			// Removes entries equal to p_Col; a column not in the list is ignored.
			for(int i=0;i < m_colLst_ByMetre.Count;i++)
			{
				if((int)m_colLst_ByMetre[i] == p_Col)
				{
					m_colLst_ByMetre.Remove(m_colLst_ByMetre[i]);
				}
			}
		}

        /// <summary>
        /// 获取指定列是否按米计算的状态
        /// </summary>
        /// <param name="p_Col">要检查的列索引</param>
        /// <returns>如果列按米计算返回true，否则返回false</returns>
        /// <remarks>
        /// 遍历按米计算的列集合，检查指定的列是否在其中
        /// </remarks>
        public bool GetState_IsMetre(int p_Col)
		{
			// True when p_Col is in the list. The loop does not stop early, so it always walks the
			// whole list.
			bool b = false;
			for(int i=0;i< m_colLst_ByMetre.Count;i++)
			{
				if((int)m_colLst_ByMetre[i]==p_Col)
				{
					b=true;
				}
			}
			return b;
		}


	}
}
