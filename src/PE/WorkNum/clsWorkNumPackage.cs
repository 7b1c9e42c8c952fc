/*
 * Holds one part's name, count and work-quantity parameters, together with its ordered list of
 * material packages. Packages can be added one at a time, inserted at an index, or parsed from a
 * setup string. They are then read back by index or found by their code.
 */
namespace PE.WorkNum
{
	/// <summary>
	/// 构件工作量包：一个构件的工料包集合
	/// </summary>
	public class clsWorkNumPackage
	{
		private string m_partsName="";
		private int m_partsNum=1;
		private clsWorkNumPara m_workNumPara=new clsWorkNumPara();
		private clsMatePackages m_matePackages=new clsMatePackages();

		public clsWorkNumPackage()
		{
		}

		/// <summary>
		/// 构件名称
		/// </summary>
		public string PartsName
		{
			get{return m_partsName;}
			set{m_partsName=value;}
		}

		/// <summary>
		/// 构件数量
		/// </summary>
		public int PartsNum
		{
			get{return m_partsNum;}
			set{m_partsNum=value;}
		}

		/// <summary>
		/// 工作量参数
		/// </summary>
		public clsWorkNumPara WorkNumPara
		{
			get{return m_workNumPara;}
			set{m_workNumPara=value;}
		}

		public int MateCount
		{
			get{return m_matePackages.Count;}
		}

		public clsMatePackage GetMatePackage(int p_index)
		{
			return m_matePackages[p_index];
		}

		public void AddMatePackage(clsMatePackage p_matePackage)
		{
			m_matePackages.Add(p_matePackage);
		}

		/// <summary>
		/// 按工作量设置串添加工料包，每项以','结尾，项内以'|'分隔
		/// </summary>
		public void AddMatePackage(string p_setupStr)
		{
			// A setup string that ends with ',' gives an empty last item: "a|b,c|d," splits into
			// three items. The empty check below skips that item, and each remaining item goes to
			// the clsMatePackage constructor.
			string[] items=p_setupStr.Split(',');
			for(int i=0;i<items.Length;i++)
			{
				if(items[i]!="")
					m_matePackages.Add(new clsMatePackage(items[i]));
			}
		}

		public void InsertMatePackage(int p_index,clsMatePackage p_matePackage)
		{
			m_matePackages.Inser(p_index,p_matePackage);
		}

		/// <summary>
		/// 取指定代码的第一个工料包的计算规则，没有时返回""
		/// </summary>
		public string GetMateCaleKind(string p_code)
		{
			for(int i=0;i<MateCount;i++)
			{
				if(GetMatePackage(i).Code==p_code)
					return GetMatePackage(i).CaleKind;
			}
			return "";
		}
	}
}
