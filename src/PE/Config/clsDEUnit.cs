/*
 * Holds one editable record of a name, a key string and an integer code; the parameterless
 * constructor keeps the defaults of an empty name, key "EB" and code 2.
 */
using System.Windows.Forms;
using System.Collections; //引用ArrayList集合
using System.Drawing; //引用Bitmap类


namespace PE.Config
{
	public class clsDEUnit
	{
		private string m_name="";
		private string m_DEKey="EB";
		private int m_code=2;//信息代码
		public clsDEUnit()
		{
		}
		public clsDEUnit(string p_name,string p_DEKey,int p_code)
		{
			m_name=p_name;
			m_DEKey=p_DEKey;
			m_code=p_code;
		}
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name=value;
			}
		}
		public string DEKey
		{
			get
			{
				return m_DEKey;
			}
			set
			{
				m_DEKey=value;
			}
		}
		public int Code
		{
			get
			{
				return m_code;
			}
			set
			{
				m_code=value;
			}
		}
	}
}
