/*
 * Turns the rows stored for one volume member into work-quantity packages. The constructor loads
 * the member's rows through clsParts. GetWorkNumPackages groups them as the area member does and
 * gives each group one "体积" material package, with one clsCakeVolume formula per row.
 */
using System.Windows.Forms;
using Project;
using PE.Work;
using PE.WorkNum;

namespace PE.CaleWorkNum
{
	/// <summary>
	/// 体积构件
	/// </summary>
	public class clsVolume
	{
	  
		#region 私有字段
		
		private string m_name="";						//	 构件名称
		private int m_ID=0;								//	 构件ID
		private clsWork m_work=null;					//	 工程对象
		private PE.Parts.clsParts m_parts=null;			//	 牌号对象	
		private string m_icoKind= "";					//	 构件类型
		#endregion
		
		#region 构造函数
		public clsVolume( string p_name, string p_icoKind,int p_ID, PE.Work.clsWork p_work)
		{
			m_name =p_name;
			m_ID = p_ID;
			m_work = p_work;
			m_icoKind = p_icoKind;
			// Rows are keyed by member kind, the project's save path and the member ID.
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
				// Name, Place and Num come from the first row of a group only; Name and Place
				// joined by a space form the package label.
				int partsNum  = clsPub.ToInt(m_parts.GetOtherParaValue(i,"Num")) ;
				clsMatePackage lib_MP1 = new clsMatePackage();
				lib_WNP.PartsName=partsName+" "+partsPlace;
				lib_WNP.PartsNum=partsNum;
				lib_MP1.Name="体积";
				lib_MP1.Unit="立方";
				lib_MP1.Num=1;
				lib_MP1.DE=m_parts.GetOtherParaValue(i,"DE");							//	备注
				int k=i;
				// Following rows join the group while Name and Num are both empty; a later row
				// with either set ends it, and row i is always included.
				for(int j=i; j <m_parts.Table.Rows.Count;j++)
				{
					string lblName=m_parts.GetOtherParaValue(j,"Name") + m_parts.GetOtherParaValue(j,"Num") ;
					if (j>i && lblName != "")
					{
						break;
					}
					clsCakeVolume lib_cakeV = new clsCakeVolume();
					clsCakeArea lib_cakeA = new clsCakeArea();
					// L, W and H are evaluated as expressions; the deduction fields K_L, K_W, K_H
					// and K_Num are only converted to integers.
					lib_cakeV.L=clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(j,"L")));			//	长度
					lib_cakeV.W=clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(j,"W")));			//	宽度
					lib_cakeV.H=clsPub.ToInt(clsPub.CalExpression(m_parts.GetOtherParaValue(j,"H")));			//	高度
					lib_cakeV.K_L=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_L"));						//	扣除长度
					lib_cakeV.K_W=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_W"));						//	扣除宽度
					lib_cakeV.K_H=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_H"));						//	扣除高度
					lib_cakeV.K_Num=clsPub.ToInt(m_parts.GetOtherParaValue(j,"K_Num"));					//	扣除个数
					PE.WorkNum.clsWffs lib_Wffs_v = new PE.WorkNum.clsWffs(lib_cakeV.GetWffs(),m_parts.GetOtherParaValue(j,"SM"));
					lib_MP1.AddWffs(lib_Wffs_v);
					k=j;
				}
				// Scanning continues after the last row taken, so rows 0 (named), 1 and 2 (blank)
				// and 3 (named) yield the groups 0 to 2 and 3.
				i=k;
				lib_WNP.AddMatePackage(lib_MP1);
				lib_WNPS.Add(lib_WNP);
			}
			return lib_WNPS;

		}


		#endregion
	}
}
