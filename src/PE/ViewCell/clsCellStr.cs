using System;
using Project;
namespace PE.ViewCell
{
	/// <summary>
	/// clsCellStr 的摘要说明。
	/// </summary>
	public class clsCellStr
	{
		public int Row=0;
		public int Col=0;
		public string Str="";

        /// <summary>
        /// 构造函数
        /// </summary>
		public clsCellStr()
		{
		}


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_Str">信息串，串形式为:行号,列号,信息串</param>
        public clsCellStr(string p_Str)
        {
            // Split into at most three parts, so any comma inside the text stays in the third part.
            string[] strs =p_Str.Split(new char[]{','}, 3);
            if (strs.Length > 2)
            {
                Row = clsPub.ToInt(strs[0]);
                Col = clsPub.ToInt(strs[1]);
                Str = strs[2];
            }
        }

        /// <summary>
        /// 获得该对象串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Same "row,col,text" form that the string constructor reads.
            string rel = Row.ToString() + "," + Col.ToString() + "," + Str;
            return rel;
        }


	}
}
