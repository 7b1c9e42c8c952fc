/*
 * Holds public fields for one item: text values, counts and sizes. The write-only properties Size
 * and NodeLen parse text into integer pairs and overwrite those fields.
 */
using System;
using Project;
namespace PE.InfoCake {
	/// <summary>
	/// clsInfo_KL 的摘要说明。
	/// </summary>
	public class clsInfo_KL {
		public string Para_Name1="";
		public string Para_Name2="";
		public string Para_Num="";//顺序号
		public int Para_KCount=0;//构件个数
		public string Para_Kind="";//构件名称
		public string Para_Size = "";
		/// <summary>
		/// Splits on '*': "300*600" gives Para_B=300 and Para_H=600, while "300" gives both 300.
		/// </summary>
		public string Size{
			set { 
				Para_Size=value;
				string[] tAry=Para_Size.Split('*');
				if (tAry.Length>1) {
					Para_B=clsPub.ToInt(tAry[0]);
					Para_H=clsPub.ToInt(tAry[1]);
				} else {
					Para_B=clsPub.ToInt(tAry[0]);
					Para_H=Para_B;
				}
			 }
		}
		public string Para_J_Up="";
		public string Para_J_Down="";
		public string Para_J_Gu="";
		public int Para_Ramus=2;
		public string Para_J_Yao="";
		public string Para_J_LaJie="";
		public string Para_J_JiaLi="";
		public int Para_KLen=0;
		public int Para_B=0;
		public int Para_H=0;
		public int Para_B1=0;
		public int Para_B2=0;
		/// <summary>
		/// Uses the same scheme on '/': "100/120" gives Para_B1=100 and Para_B2=120, and a single
		/// value fills both.
		/// </summary>
		public string NodeLen{
			set {
				string[] tAry=value.Split('/');
				if (tAry.Length>1) {
					Para_B1=clsPub.ToInt(tAry[0]);
					Para_B2=clsPub.ToInt(tAry[1]);
				} else {
					Para_B1=clsPub.ToInt(tAry[0]);
					Para_B2=Para_B1;
				}
			}
		}
		public int Para_BH=0;

		public clsInfo_KL() {
		}
	}
}
