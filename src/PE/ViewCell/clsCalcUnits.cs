/*
 * Wraps an untyped ArrayList as a list of clsCalcUnit, casting each entry when it is read.
 */
using System.Collections;

namespace PE.ViewCell {
	/// <summary>
	/// 由钢筋算量单元类对象构成的集合
	/// </summary>
	public class clsCalcUnits {
		private ArrayList m_lst = new ArrayList();

		#region 属性
		public clsCalcUnit this[int index] {
			get {
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
				return (clsCalcUnit) m_lst[index];
			}
		}

		public int Count {
			get {
				return m_lst.Count;
			}
		}
		#endregion

		#region 函数
		/// <summary>
		/// 添加一个钢筋算量单元
		/// </summary>
		/// <param name="p_Unit">算量单元类对象</param>
		public void Add( clsCalcUnit p_Unit ) {
			m_lst.Add( p_Unit );
		}

		/// <summary>
		/// 移除一个钢筋算量单元
		/// </summary>
		/// <param name="p_Unit">算量单元类对象</param>
		public void Remove( clsCalcUnit p_Unit ) {
			m_lst.Remove( p_Unit );
		}
		public void Remove( int p_index ) {
			// Removes by value: the item at p_index is fetched, then the first entry equal to it
			// is removed from the list.
			m_lst.Remove( this[p_index] );
		}

		#endregion
	}
}
