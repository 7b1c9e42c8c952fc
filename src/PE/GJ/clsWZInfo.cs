/*
 * Plain holder of one bar end's values; Wffs and Way start as null.
 */
namespace PE.GJ
{
	/// <summary>
	/// 端部锚固信息：A水平长度，B弯折长度，Wffs算式，Way弯折方向("In"/"Out")
	/// </summary>
	public class clsWZInfo
	{
		public int A=0;
		public int B=0;
		public string Wffs;
		public string Way;

		public clsWZInfo()
		{
		}
	}
}
