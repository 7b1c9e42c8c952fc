/*
 * Turns the rows stored for one area member into work-quantity packages. The constructor loads the
 * member's row table through clsParts. GetWorkNumPackages walks that table in groups, building one
 * package per group with a single "面积" material package whose formulas come from clsCakeArea, one
 * per row.
 */
using System.Windows.Forms;
using Project;
using PE.Work;
using PE.WorkNum;
using PE.Parts;



namespace PE.CaleWorkNum
{
	/// <summary>
	/// 面积构件
	/// </summary>
	public class clsArea
	{
	  
		#region 私有字段
		
		private string m_name="";						//	 构件名称
		private int m_ID=0;								//	 构件ID
		private clsWork m_work=null;					//	 工程对象
		private PE.Parts.clsParts m_parts=null;			//	 牌号对象
		private string m_icoKind= "";					//	 构件类型
		#endregion
		
		#region 构造函数
		public clsArea( string p_name, string p_icoKind,int p_ID, PE.Work.clsWork p_work)
		{
			m_name =p_name;
			m_ID = p_ID;
			m_work = p_work;
			m_icoKind = p_icoKind;
			// Rows are looked up by member kind, the project's save path and the member ID.
			m_parts = new PE.Parts.clsParts( p_icoKind, p_work.SavePath, p_ID);
		}
		#endregion
		#region 公共方法	

		/// <summary>
		/// 获取工程量包集合
		/// </summary>
		/// <returns></returns>
		public clsWorkNumPackages GetWorkNumPackages()
		{
			clsWorkNumPackages lib_WNPS = new clsWorkNumPackages();
			for (int i = 0;i<m_parts.Table.Rows.Count;i++)
			{
				clsWorkNumPackage lib_WNP = new clsWorkNumPackage();
				string partsName = m_parts.GetOtherParaValue(i,"Name");
				string partsPlace = m_parts.GetOtherParaValue(i,"Place");
				// Name, Place and Num are read from the first row of a group only; Name and Place
				// joined by a space form the package label.
				int partsNum  = clsPub.ToInt(m_parts.GetOtherParaValue(i,"Num")) ;
				clsMatePackage lib_MP1 = new clsMatePackage();
				lib_WNP.PartsName=partsName+" "+partsPlace;
				lib_WNP.PartsNum=partsNum;
				lib_MP1.Name="面积";
				lib_MP1.Unit="平方";
				lib_MP1.Num=1;
				lib_MP1.DE=m_parts.GetOtherParaValue(i,"DE");							//	备注
                int k = i;
				// A group starts at row i and takes following rows while their Name and Num are
				// both empty; the first later row with either filled ends it. Row i itself is
				// always taken, even if blank.
				for(int j=i; j <m_parts.Table.Rows.Count;j++)
				{
					
					string lblName=m_parts.GetOtherParaValue(j,"Name") + m_parts.GetOtherParaValue(j,"Num") ;
					if (j>i && lblName != "")
					{
						break;
					}
					clsCakeArea lib_cake = new clsCakeArea();
					// Length and width are evaluated as expressions; the deduction fields are only
					// converted to integers.
					lib_cake.L=clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(j,"L")));			//	长度
					lib_cake.W=clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(j,"W")));			//	宽度
					lib_cake.K_L=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_L"));						//	扣除长度
					lib_cake.K_W=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_W"));						//	扣除宽度
					lib_cake.K_Num=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_Num"));					//	扣除个数	
					PE.WorkNum.clsWffs lib_Wffs_v = new PE.WorkNum.clsWffs(lib_cake.GetWffs(),m_parts.GetOtherParaValue(j,"SM"));
					lib_MP1.AddWffs(lib_Wffs_v);
                    k = j;
				}
                // k holds the last row used, so after the loop's i++ scanning resumes at the next
                // group: rows 0 (named), 1 (blank), 2 (named) give a group of rows 0 and 1, then i
                // becomes 2.
                i = k;
				lib_WNP.AddMatePackage(lib_MP1);
				lib_WNPS.Add(lib_WNP);	
			}
			return lib_WNPS;

		}
		#endregion
	}
}
