/*
 * A list of clsJPackage that can be read by index and counted. AddNewPackage builds a package from
 * a name, and optionally a number, then appends it. Add with another collection appends that
 * collection's items in their order.
 */
using System.Collections;

namespace PE.GJ
{
	/// <summary>
	/// clsJPackage 的摘要说明。
	/// </summary>
	public class clsJPackages
	{
		private ArrayList m_list=new ArrayList();

		public clsJPackages()
		{
		}
		#region 属性
		public clsJPackage this[int p_index]
		{
			get{return (clsJPackage)m_list[p_index];}
		}
		public int Count
		{
			get{return m_list.Count;}
		}
		#endregion

		#region 方法
		public void AddNewPackage(string p_name)
		{
			clsJPackage JPackage=new clsJPackage(p_name);
			Add(JPackage);
		}
		public void AddNewPackage(string p_name,int p_num)
		{
			clsJPackage JPackage=new clsJPackage(p_name,p_num);
			Add(JPackage);
		}
		public void Add(clsJPackage p_JPackage)
		{
			m_list.Add(p_JPackage);
		}
		public void Add(clsJPackages p_JPackages)
		{
			for(int i=0;i<p_JPackages.Count;i++)
			{
				m_list.Add(p_JPackages[i]);
			}
		}
		/// <summary>
		/// Later items shift down by one index; an out-of-range index throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void ReMove(int p_index)
		{
			m_list.RemoveAt(p_index);
		}
		#endregion
	}
}
