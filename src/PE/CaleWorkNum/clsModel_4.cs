/*
 * Formats metre formulas for a box given in millimetres. GetWffs_V gives X*Y*H and GetWffs_M gives
 * the side area (X+Y)*2*H, so 1000, 2000, 500 give 1*2*0.5.
 */
namespace PE.CaleWorkNum
{
	/// <summary>
	/// 4方体计算
	/// </summary>
	public class clsModel_4
	{
		public int X;
		public int Y;
		public int H;

		public clsModel_4()
		{
			
		}

		public string GetWffs_V()
		{
			double l_X = X/1000.0;
			double l_Y = Y/1000.0;
			double l_H = H/1000.0;
			string l_wffs = l_X.ToString()+"*"+ l_Y.ToString() +"*"+l_H.ToString();
			return l_wffs;
		}

		public string GetWffs_M()
		{
			double l_X = X/1000.0;
			double l_Y = Y/1000.0;
			double l_H = H/1000.0;
			string l_wffs = "("+ l_X.ToString()+"+"+ l_Y.ToString() +")*2*"+l_H.ToString();
			return l_wffs;
		}
	}
}
