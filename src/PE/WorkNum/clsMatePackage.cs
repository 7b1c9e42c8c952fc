/*
 * Holds a package's code, name, unit, DE and rule fields with an ordered list of clsWffs
 * expression lines whose evaluated values add up to the work quantity. WorkNum only holds the last
 * stored result, so CaleWorkNum has to run again after the lines change. A line starting with two
 * spaces continues the line before it.
 */
using System;
using System.Collections;

namespace PE.WorkNum
{
	/// <summary>
	/// 工料包
	/// </summary>
	public class clsMatePackage
	{
		private string m_code = "";
		private string m_name = "";
		private string m_DE = "";
		private string m_DEKey = "";
		private string m_unit = "";
		private string m_part = "";
		private string m_caleKind = "";
        private double m_workNum = 0;
		private bool m_enable = true;
		private int m_num;
		private string m_kind;
        private int m_class = 1;
        /// <summary>
        /// Order matters: continuation lines join the line before them.
        /// </summary>
        private ArrayList m_WffsList = new ArrayList();

		/// <summary>
		/// 代码
		/// </summary>
		public string Code
		{
			get
			{
				return m_code;
			}
			set
			{
				m_code = value;
			}
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// 单位
		/// </summary>
		public string Unit
		{
			get
			{
				return m_unit;
			}
			set
			{
				m_unit = value;
			}
		}

		/// <summary>
		/// 工程量
		/// </summary>
		public int Num
		{
			get
			{
				return m_num;
			}
			set
			{
				m_num = value;
			}
		}

		/// <summary>
		/// 种类(工，料)
		/// </summary>
		public string Kind
		{
			get
			{
				return m_kind;
			}
			set
			{
				m_kind = value;
			}
		}

		/// <summary>
		/// 工料包元素的个数：工程量的个数
		/// </summary>
		public int WffsCount
		{
			get
			{
				return m_WffsList.Count;
			}
		}

		/// <summary>
		/// 定额号
		/// </summary>
		public string DE
		{
			get
			{
				return m_DE;
			}
			set
			{
				m_DE = value;
			}
		}

		/// <summary>
		/// 定额唯一编号
		/// </summary>
		public string DEKey
		{
			get
			{
				return m_DEKey;
			}
			set
			{
				m_DEKey = value;
			}
		}

		/// <summary>
		/// 对应分部工程
		/// </summary>
		public string Part
		{
			get
			{
				return m_part;
			}
			set
			{
				m_part = value;
			}
		}

		/// <summary>
		/// 工程量计算规则
		/// </summary>
		public string CaleKind
		{
			get
			{
                // A stored "..." stands for the detailed setting, so the getter returns
                // CaleKindSetupStr instead.
                if (m_caleKind == "...")
                    return m_caleKindSetupStr;
                else
				    return m_caleKind;
			}
			set
			{
				m_caleKind = value;
			}
		}

        private string m_caleKindSetupStr = "";
        /// <summary>
        /// 详细工程量计算规则设置
        /// </summary>
        public string CaleKindSetupStr
        {
            get
            {
                return m_caleKindSetupStr;
            }
            set
            {
                m_caleKindSetupStr = value;
            }
        }

        /// <summary>
        /// 工作量 = ∑工程量（四舍五入）
        /// </summary>
        public double WorkNum
		{
			get
			{
                return m_workNum;
			}
			set
			{
                m_workNum = value;
			}
		}

		/// <summary>
		/// 是否参与计算
		/// </summary>
		public bool Enable
		{
			get
			{
				return m_enable;
			}
			set
			{
				m_enable = value;
			}
		}

		/// <summary>
		/// 计算类别（默认为1）
		/// </summary>
		public int Class
		{
			get
			{
				return m_class;
			}
			set
			{
				m_class = value;
			}
		} 

		public clsMatePackage()
		{
		}

		public clsMatePackage(string p_str)
		{
			// Positional fields: 0 code, 1 name, 2 unit, 3 DE, 4 enable ("是" gives true, anything
			// else false), then optional 5 rule, 6 part, 7 class, 8 detailed setting; fewer than
			// five fields throws at x[4].
			string[] x = p_str.Split('|');
			if(x[4] == "是")
				m_enable = true;
			else
				m_enable = false;
			m_code = x[0];
			m_name = x[1];
			m_unit = x[2];
			m_DE = x[3];
			if(x.Length > 5)
				m_caleKind = x[5];
			if(x.Length > 6)
				m_part = x[6];
            if(x.Length > 7)
                m_class = Project.clsPub.ToInt(x[7]);
            if (x.Length > 8)
                m_caleKindSetupStr = x[8];
		}

		public clsMatePackage(string p_code, string p_name, string p_unit, string p_DE, string p_caleKind, string p_part, bool p_enable)
		{
			m_code = p_code;
			m_name = p_name;
			m_unit = p_unit;
			m_DE = p_DE;
			m_caleKind = p_caleKind;
			m_part = p_part;
			m_enable = p_enable;
		}

		public clsMatePackage(string p_code, string p_name, string p_unit, string p_DE, string p_part)
		{
			m_code = p_code;
			m_name = p_name;
			m_unit = p_unit;
			m_DE = p_DE;
			m_part = p_part;
		}

		/// <summary>
		/// 取得表达式
		/// </summary>
		/// <param name="p_index"></param>
		/// <returns></returns>
		public clsWffs GetWffs(int p_index)
		{
			// An index at or past WffsCount gives null; a negative index throws.
			if(p_index < WffsCount)
				return (clsWffs)m_WffsList[p_index];
			else
				return null;
		}

		/// <summary>
		/// 删除表达式
		/// </summary>
		/// <param name="p_index"></param>
		public void RemoveWffs(int p_index)
		{
			if(p_index < WffsCount)
				m_WffsList.RemoveAt(p_index);
		}

		/// <summary>
		/// 增加表达式
		/// </summary>
		/// <param name="p_wffs"></param>
		public void AddWffs(clsWffs p_wffs)
		{
			m_WffsList.Add(p_wffs);
		}

        /// <summary>
        /// 计算工作量
        /// </summary>
        public void CaleWorkNum()
        {
            double x = 0;
            for (int i = 0; i < WffsCount; i++)
            {
                x += GetWorkNum(i);
            }
            // Rounds the sum to three decimals, e.g. 1.23449 + 2 stores 3.234.
            m_workNum = Math.Round(x, 3);
        }

		/// <summary>
		/// 根据表达式取得代入参数后的结果
		/// </summary>
		/// <returns></returns>
        public double GetWorkNum(int p_index)
		{
			double x = 0;

			// A missing line gives null here and throws; CaleWorkNum only passes valid indices.
			string str1 = GetWffs(p_index).Wffs;
            if (Project.clsCaleWorkNum.IsParaWffs(str1))
			{
				return x;
			}
			else if (str1.Length > 2 && str1.Substring(0, 2) == "  ")
			{
				// A continuation line counts 0 by itself because its text is already added to the
				// line above.
				x = 0;
			}
			else
			{
				// E.g. "2*3", "  +4", "5": index 0 evaluates "2*3+4", index 1 gives 0, index 2
				// evaluates "5"; a line of exactly two spaces is not treated as a continuation.
				for(int i=p_index+1; i<WffsCount; i++)
				{
					string str2 = GetWffs(i).Wffs;
					if(str2.Length > 2 && str2.Substring(0, 2) == "  ")
					{
						str1 += str2.Substring(2);
					}
					else
						break;
				}

				str1 = Project.clsPub.CalExpressionWithFun(str1);
				x = Project.clsPub.ToDouble(Project.clsPub.CalExpression(str1));
			}

			return x;
		}

		public clsMatePackage Clone()
		{
			// Copies scalar fields only; the expression lines and Num are not copied, so
			// CaleWorkNum on the clone sets WorkNum to 0.
			clsMatePackage mp = new clsMatePackage();
			mp.Code = this.Code;
			mp.Name = this.Name;
			mp.Kind = this.Kind;
			mp.DE = this.DE;
			mp.DEKey = this.DEKey;
			mp.Unit = this.Unit;
			mp.Part = this.Part;
			// Goes through the getter, so a stored "..." reaches the clone as the setup string
			// itself.
			mp.CaleKind = this.CaleKind;
            mp.CaleKindSetupStr = this.CaleKindSetupStr;
			mp.WorkNum = this.WorkNum;
			mp.Enable = this.Enable;
			mp.Class = this.Class;

			return mp;
		}
	}
}
