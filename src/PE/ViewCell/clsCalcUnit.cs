/*
 * Two string slots; LinkPara1WithWffs appends to Para1 joined by "+", e.g. "a" then "a+b".
 */
using App;


namespace PE.ViewCell
{
	public class clsCalcUnit
	{
		public string Para1 = "";
		public string Para2 = "";
		public clsCalcUnit()
		{
		}
		public void LinkPara1WithWffs(string p_wffs)
		{
			if(Para1 == "")
				Para1 = p_wffs;
			else
				Para1 = Para1 + "+" + p_wffs;
		
		}
	}
}
