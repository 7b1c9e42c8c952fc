/*
 * Groups a named set of single bars into one package that also carries a count Num (default 1), a
 * floor code and a parts kind. Both Add overloads put every bar into the package's clsJCollection;
 * the collection overload does this by passing each item to the single-bar overload in index
 * order.
 */
using System.Windows.Forms;

namespace PE.GJ
{
	/// <summary>
	/// clsJ_BaoZhuang 的摘要说明。
	/// 当被称作Package时，该钢筋的6个宽度与高度属性、类属性将代表楼层钢筋的属性
    /// 2007-01-08 加入构件类型 PartsKind 供工程量生成判断
	/// 2007-04-27 新增属性：1.楼层编码  2.钢筋配筋类型
	/// </summary>
	public class clsJPackage
	{
		//数据
		private clsJCollection m_JCollection=new clsJCollection();
		private string m_name="";
        private string m_partsKind = "";

		private int m_num=1;
		//2007-04-27
		private string m_floorCode="";

		public string PartsKind
		{
            get { return m_partsKind; }
            set { m_partsKind = value;}
		}

		/// <summary>
		/// The setter replaces the collection outright, so bars added before a swap stay only in
		/// the old collection and are not carried over.
		/// </summary>
		public clsJCollection JCollection
		{
			get{return m_JCollection;}
			set{m_JCollection=value;}
		}

		//构造函数
		public clsJPackage()
		{
		}
		public clsJPackage(string p_name)
		{
			m_name=p_name;
		}
		public clsJPackage(string p_name,int p_num)
		{
			m_name=p_name;
			m_num=p_num;
		}


		//属性：名称
		public string Name
		{
			get{return m_name;}
			set{m_name = value;}
		}

		//属性：m_num
		public int Num
		{
			get{return m_num;}
			set{m_num = value;}
		}
		//属性：FloorCode
		public string FloorCode
		{
			get{return m_floorCode;}
			set{m_floorCode = value;}
		}

		//方法：添加钢筋（重载）
		public void Add(clsSingleJ p_sj)
		{
			JCollection.Add(p_sj);
		}
		/// <summary>
		/// Adds the bars of p_JC one by one into this package's own collection rather than storing
		/// p_JC itself, so an empty p_JC leaves the package unchanged.
		/// </summary>
		public void Add(clsJCollection p_JC)
		{
			for(int i=0;i<p_JC.Count;i++)
			{
				Add(p_JC[i]);
			}
		}

	}
}
