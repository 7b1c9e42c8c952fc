/*
 * Holds a clsJPackages instance and a clsWorkNumPackages instance. Each is created empty when the
 * object is built, and its settable property replaces it outright.
 */
using System.Windows.Forms;
using Project;
using PE.WorkNum;
using PE.GJ;

namespace PE.Work
{
	public class clsCalePackage
	{
		public clsCalePackage()
		{
		}

		#region 属性

		public PE.GJ.clsJPackages JPackages
		{
			get{return m_JPackages;}
			set{m_JPackages=value;}
		}

		public PE.WorkNum.clsWorkNumPackages WorkNumPackages
		{
			get{return m_WorkNumPackages;}
			set{m_WorkNumPackages=value;}
		}

		#endregion
		#region 字段

		private PE.GJ.clsJPackages m_JPackages=new PE.GJ.clsJPackages();
		private PE.WorkNum.clsWorkNumPackages m_WorkNumPackages=new PE.WorkNum.clsWorkNumPackages();
		#endregion
	}
}
