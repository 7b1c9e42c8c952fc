/*
 * Carries the values parsed from a tag for one bar, on top of clsJ. They are public fields that
 * start at zero or empty, except JMRamus, which starts at 2. Clone gives a field-by-field copy.
 */
namespace PE.GJ
{
	/// <summary>
	/// 标注钢筋：clsTag 从标注文本中解析出的一项钢筋
	/// </summary>
	public class clsTagJ:clsJ
	{
		public clsTagJ()
		{
		}
		#region 字段
		public int Loc=0;			//排位（1第一排，2第二排）
		public int Index=0;			//"+"连接的第几组
		public int EndLevel=0;
		public int Range_S=0;		//[起-止]范围
		public int Range_E=0;
		public int NoMaoCount=0;
		public int Style1=0;
		public int Style2=0;
		public int JMSpace=0;		//加密区间距
		public int FJMSpace=0;		//非加密区间距
		public int JMRamus=2;		//加密区肢数(缺省双肢)
		public int FJMRamus=0;		//非加密区肢数
		public int DelNum=0;
		public int Len=0;
		public int NextLen=0;
		public int AddNum=0;
		public int BHeight=0;
		public int GuJNum=0;
		public string TagClass="";
		public string JKind="";		//"G"构造筋,"N"抗扭筋
		#endregion

		public clsTagJ Clone()
		{
			// MemberwiseClone is shallow. The int and string fields declared here can be changed
			// on the copy without touching the original; fields inherited from clsJ are copied the
			// same shallow way.
			return (clsTagJ)this.MemberwiseClone();
		}
	}
}
