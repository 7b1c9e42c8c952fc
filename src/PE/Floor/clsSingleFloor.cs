/*
 * Holds one entry of a floor list: its name, the count of identical floors it stands for, its
 * height and the single code currently picked from the name. The owning list is kept by reference.
 */
namespace PE.Floor
{
	/// <summary>
	/// 单个楼层（clsFloors 的元素）。Name 可为以','分隔的多个相同楼层名，如"2,3,4"
	/// </summary>
	public class clsSingleFloor
	{
		private clsFloors m_floors;
		private string m_name="";
		/// <summary>
		/// Starts at 1, so a floor never set otherwise counts once when CaleJ multiplies bar counts
		/// by it.
		/// </summary>
		private int m_sameCount=1;
		private double m_floorHeight=0;
		private string m_curCode="";

		public clsSingleFloor(clsFloors p_floors)
		{
			m_floors=p_floors;
		}

		/// <summary>
		/// 楼层名称
		/// </summary>
		public string Name
		{
			get{return m_name;}
			set{m_name=value;}
		}

		/// <summary>
		/// 相同层数
		/// </summary>
		public int SameCount
		{
			get{return m_sameCount;}
			set{m_sameCount=value;}
		}

		/// <summary>
		/// 层高（米）
		/// </summary>
		public double FloorHeight
		{
			get{return m_floorHeight;}
			set{m_floorHeight=value;}
		}

		/// <summary>
		/// 当前楼层编号（按楼层展开时取 Name 中的一个）
		/// </summary>
		public string CurCode
		{
			get{return m_curCode;}
			set{m_curCode=value;}
		}

		/// <summary>
		/// Copies every value field; the copy keeps the same owning list reference.
		/// </summary>
		public clsSingleFloor Clone()
		{
			clsSingleFloor f=new clsSingleFloor(m_floors);
			f.Name=m_name;
			f.SameCount=m_sameCount;
			f.FloorHeight=m_floorHeight;
			f.CurCode=m_curCode;
			return f;
		}

		/// <summary>
		/// 工程树上楼层结点的文字
		/// </summary>
		public override string ToString()
		{
			return "楼层[ "+m_name+" ]";
		}
	}
}
