/*
 * Plain record of four public fields, with State starting at 1.
 */
namespace PE.Work
{
	public class clsGJRecord
	{
		public string Code = "";
		public string GJ = "";
		public string SM = "";
		public int State = 1;
		public clsGJRecord()
		{
		}
	}
}
