using System.Collections;

namespace PE.WorkNum
{
    /// <summary>
    /// 材料包集合类，用于管理多个材料包对象
    /// </summary>
	public class clsMatePackages
	{

        /// <summary>
        /// 内部数组列表，用于存储材料包对象
        /// </summary>
		private ArrayList m_lst=new ArrayList();
        /// <summary>
        /// 构造函数
        /// </summary>
		public clsMatePackages()
		{
		}

        /// <summary>
        /// 获取集合中指定位置的材料包
        /// </summary>
        /// <param name="p_index">索引位置</param>
        /// <returns>指定位置的材料包对象</returns>
        public clsMatePackage this [int p_index]
		{
			get
			{
				//获取值,需要强制转换
				return (clsMatePackage)m_lst[p_index];
			}
		}
		/// <summary>
		/// 获取集合中材料包的数量
		/// </summary>
		public int Count
		{
			get
			{
				return m_lst.Count;
			}
		}
        /// <summary>
        /// 向集合中添加一个材料包
        /// </summary>
        /// <param name="p_matePackage">要添加的材料包对象</param>
        public void Add(clsMatePackage p_matePackage)
		{
			m_lst.Add(p_matePackage);
		}
        /// <summary>
        /// 在指定位置插入一个材料包
        /// </summary>
        /// <param name="p_index">插入位置的索引</param>
        /// <param name="p_matePackage">要插入的材料包对象</param>
        public void Inser(int p_index,clsMatePackage p_matePackage)
		{
			// p_index may equal Count, which appends; a negative or larger index throws
			// ArgumentOutOfRangeException. Items from p_index on shift up by one.
			m_lst.Insert(p_index,p_matePackage);
		}
        /// <summary>
        /// 从集合中移除指定位置的材料包
        /// </summary>
        /// <param name="p_index">要移除的材料包的索引位置</param>
        public void Remove(int p_index)
		{
			// Later items shift down by one, so any index held beyond p_index now points at a
			// different package.
			m_lst.RemoveAt(p_index);
		}

	}
}
