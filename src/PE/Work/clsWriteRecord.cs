/*
 * Holds one record's fields in public members, and Clone returns a new instance with all five of
 * them copied.
 */
using System.Windows.Forms;

namespace PE.Work
{
	/// <summary>
	/// 写申请书类
	/// </summary>
	public class clsWriteRecord
	{
		public clsWriteRecord()
		{
		
		}

		#region "写内容数据"
		public string M_DE="";
		public string m_DEKey="EB";
		public string M_Name="";
		public double M_Num =0;
		public string M_Unit="";

		public clsWriteRecord Clone()
		{
			clsWriteRecord oClone=new clsWriteRecord();
			oClone.M_DE=this.M_DE;
			oClone.m_DEKey=this.m_DEKey;
			oClone.M_Name =this.M_Name ;
			oClone.M_Num =this.M_Num ;
			oClone.M_Unit=this.M_Unit; 
			return oClone;
		}

		#endregion

	}
}
