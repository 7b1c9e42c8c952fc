/*
 * Holds one cell's integers and converts them to and from a nine-field comma-separated string.
 * ToString writes the fields in the same order that the string constructor reads them, so the two
 * round-trip.
 */
using System;
using System.Windows.Forms;

namespace PE.ViewCell
{
	public class clsCell_Z
	{
		public clsCell_Z()
		{
		}

		public clsCell_Z(string p_Str)
		{
			string[] str=p_Str.Split(new char[1]{','});
			// With fewer than nine fields, every field stays 0, so "1,2" gives all zeros. Fields
			// after the ninth are ignored.
			if(str.Length > 8)
			{
				Row=Project.clsPub.ToInt(str[0]);
				Col=Project.clsPub.ToInt(str[1]);
				B=Project.clsPub.ToInt(str[2]);
				H=Project.clsPub.ToInt(str[3]);
				YQ=Project.clsPub.ToInt(str[4]);
				MB[1]=Project.clsPub.ToInt(str[5]);
				MB[2]=Project.clsPub.ToInt(str[6]);
				MB[3]=Project.clsPub.ToInt(str[7]);
				MB[4]=Project.clsPub.ToInt(str[8]);
			}
		}
		public int Row=0;
		public int Col=0;
		public int B=0;
		public int H=0;
		public int YQ=0;
		/// <summary>
		/// Only slots 1 to 4 are read and written, so slot 0 stays 0.
		/// </summary>
		public int[] MB=new int[5];
		/// <summary>
		/// 获取字符串表示
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string str;
			str=Row.ToString() + ","
				+ Col.ToString() + ","
				+ B.ToString() + ","
				+ H.ToString() + ","
				+ YQ.ToString() + ","
				+ MB[1].ToString() + ","
				+ MB[2].ToString() + ","
				+ MB[3].ToString() + ","
				+ MB[4].ToString();
			return str;
		}
	}
}
