using System;
using System.Windows.Forms;

namespace PE.WorkNum
{
	/// <summary>
	/// 工程量计算表达式参数类
	/// 变量名=表达式
	/// 如：H1=100，H1是变量名，100是表达式
	/// </summary>
	public class clsWorkNumParaUnit
	{
		/// <summary>
		/// 编码
		/// </summary>
		public string Code
		{
			get{return m_code;}
			set{m_code=value;}
		}

		/// <summary>
		/// 名字
		/// </summary>
		public string Name
		{
			get{return m_name;}
			set{m_name=value;}
		}

		/// <summary>
		/// 单位
		/// </summary>
		public string Unit
		{
			get{return m_unit;}
			set{m_unit=value;}
		}

		/// <summary>
		/// 部位
		/// </summary>
		public string Part
		{
			get{return m_part;}
			set{m_part=value;}
		}

		/// <summary>
		/// 算式
		/// </summary>
		public string SM
		{
			get{return m_SM;}
			set{m_SM=value;}
		}

		/// <summary>
		/// 参数值
		/// </summary>
		public double Value
		{
			get{return m_value;}
			set{m_value=value;}
		}

		/// <summary>
		/// 1表示机械，0表示人工
		/// </summary>
		public Int32 Kind
		{
			get{return m_kind;}
			set{m_kind=value;}
		}
		/// <summary>
		/// 在原来的数据上累加数据
		/// </summary>
		/// <param name="p_num"></param>
		public void AddValue(double p_num)
		{
			this.m_value+=p_num;
		}

		#region 字段
		private string m_code="";
		private string m_name="";
		private string m_SM="";
		private double m_value=0;
		private string m_unit="";
		private string m_part="";
		private Int32 m_kind=0;
		#endregion

		public clsWorkNumParaUnit()
		{
		}
	}
}
