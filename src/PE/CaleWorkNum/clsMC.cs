/*
 * Builds quantity packages for a door and window schedule in one of two table layouts.
 * GetWorkNumPackages picks the old row-grouped layout when the part's Name is 门窗表 and the newer
 * layout otherwise. Both read rows through the clsParts instance loaded in the constructor and
 * return packages named by each item's Code. Widths and heights are given in millimetres and
 * become metre area formulas.
 */
using System;

namespace PE.CaleWorkNum
{
	/// <summary>
	/// 门窗类
	/// </summary>
	public class clsMC
	{
		private string m_name;
		private int m_ID;
		private PE.Work.clsWork m_work;
		private PE.Parts.clsParts m_parts;
		private string m_icoKind;

		public clsMC(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
		{
			m_name = p_name;
			m_ID = p_ID;
			m_work = p_work;
			m_icoKind = p_icoKind;
			m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
		}

		/// <summary>
		/// 获取工程量计算器
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
			if(m_parts.Name == "门窗表")
			{
				return GetWorkNumPackages_Old();
			}
			else
			{
				return GetWorkNumPackages_New();
			}
		}

		/// <summary>
		/// 获取工程量计算器
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_Old()
		{
			PE.WorkNum.clsWorkNumPackages l_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
				PE.WorkNum.clsWorkNumPackage l_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
				string l_sCode = m_parts.GetOtherParaValue(i, "Code");
				int l_iNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "Num"));//数量
				l_WorkNumPackage.PartsName = l_sCode;
				l_WorkNumPackage.PartsNum = l_iNum;
				// l_k ends at the last row of the current item, and the outer index jumps there so
				// continuation rows are not read again as new items.
				int l_k = i;
				for(int j=i;j<m_parts.Table.Rows.Count;j++)
				{
					string l_MCID = m_parts.GetOtherParaValue(j, "Code") + m_parts.GetOtherParaValue(j, "Num");
					// A later row with a non-empty Code or Num begins the next item. The rows in
					// between carry extra materials for the same item.
					if(j > i && l_MCID != "")
						break;

					PE.WorkNum.clsMatePackage l_MatePackage = new PE.WorkNum.clsMatePackage();
					l_MatePackage.Name = m_parts.GetOtherParaValue(j, "Name");
					l_MatePackage.Unit = "平方";
					l_MatePackage.Num = l_iNum;
					l_MatePackage.DE = m_parts.GetOtherParaValue(j, "DE");
					string l_sPlace = "";
					// Every material row of an item uses the size of the item's first row, e.g.
					// Size_W 1500 and Size_H 2100 give the formula 1.5*2.1.
					int l_WIDTH = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Size_W")));
					int l_HEIGHT = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Size_H")));
					double l_width = l_WIDTH / 1000.0;
					double l_height = l_HEIGHT / 1000.0;
					string l_sWffs = l_width.ToString()+"*"+ l_height.ToString();
					PE.WorkNum.clsWffs l_wffs = new PE.WorkNum.clsWffs(l_sWffs, l_sPlace);
					l_MatePackage.AddWffs(l_wffs);

					l_WorkNumPackage.AddMatePackage(l_MatePackage);
					l_k = j;
				}
				i = l_k;
				l_WorkNumPackages.Add(l_WorkNumPackage);
			}
			return l_WorkNumPackages;
		}

		/// <summary>
		/// 获取工程量计算器
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages_New()
		{
			PE.WorkNum.clsWorkNumPackages l_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
			// Left, top and right widths are stored in millimetres and converted to metres. They
			// are used only for rows marked IsProduct.
			double l_left  = Project.clsPub.ToDouble(m_parts.GetParaValue("W_Left"))/1000;
			double l_top   = Project.clsPub.ToDouble(m_parts.GetParaValue("W_Top"))/1000;
			double l_right = Project.clsPub.ToDouble(m_parts.GetParaValue("W_Right"))/1000;
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
				PE.WorkNum.clsWorkNumPackage l_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
				string l_sCode = m_parts.GetOtherParaValue(i, "Code");
				int l_iNum = Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(i, "Num")));//数量
				l_WorkNumPackage.PartsName = l_sCode;
				l_WorkNumPackage.PartsNum = l_iNum;
				string l_SM = m_parts.GetOtherParaValue(i, "SM");
				string l_Size_Str = m_parts.GetOtherParaValue(i, "Size_Str");
				string l_Size = m_parts.GetOtherParaValue(i, "Size");
				//面积算量公式
				if(l_Size_Str == "")
					l_Size_Str = l_Size;
				else
				{
					// A stored size string is kept only while its parsed TagValue still matches
					// the Size column; otherwise the plain Size is used.
					PE.Ico.clsIco l_Ico = new PE.Ico.clsIco(l_Size_Str);
					if(l_Ico.TagValue != l_Size)
					{
						l_Size_Str = l_Size;
					}
				}
				string l_wffs = "";
				if(l_Size_Str == "" && l_iNum > 0)
				{
					l_wffs = l_iNum.ToString();
					l_WorkNumPackage.PartsNum = 1;	//有工程量式子是按个数的，数量设置为1
				}
				else
				{
					PE.CaleWorkNum.clsCakeMC l_cakeMC = new PE.CaleWorkNum.clsCakeMC(l_Size_Str);
					l_wffs = l_cakeMC.Wffs;
					if(Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "IsProduct")) > 0)//门窗表中涉及预制板的的嵌入墙体尺寸扣减
					{
						// The clsCakeMC H value feeds the width and its W value feeds the height
						// used for the strips below.
						double l_width_C  = l_cakeMC.H/1000.0;
						double l_height_C = l_cakeMC.W/1000.0;
						string l_left_MJ = "";
						if(l_left > 0)
						{
							l_left_MJ = "-" + l_left.ToString() + "*" + l_width_C.ToString();
						}
						string l_top_MJ = "";
						if(l_top > 0)
						{
							// The top strip spans the height minus both side strips, so the
							// corners are not subtracted twice.
							double l_middle = l_height_C - l_left - l_right;
							l_top_MJ = "-" + l_top.ToString() + "*" + l_middle.ToString();
						}
						string l_right_MJ = "";
						if(l_right > 0)
						{
							l_right_MJ = "-" + l_right.ToString() + "*" + l_width_C.ToString();
						}

						// Equal widths collapse into one term, e.g. 0.2 on every side with H 2100
						// and W 1500 appends -0.2*(2.1*2+1.1).
						if(l_left == l_top && l_top == l_right)
						{
							double l_middle = l_height_C - l_left - l_right;
							l_left_MJ = "-" + l_left + "*(" + l_width_C.ToString() + "*2" + "+" + l_middle.ToString() + ")";
							l_top_MJ = "";
							l_right_MJ = "";
						}
						l_wffs = l_wffs + l_left_MJ + l_top_MJ + l_right_MJ;
					}
				}

				PE.WorkNum.clsWffs l_wffsClass = new PE.WorkNum.clsWffs(l_wffs, l_SM);
				//为保证单价的一致性，取表格中同项目最近的一个
				string l_deIndex = "";
				for(int j=i; j>=0; j--)
				{
					if(m_parts.GetOtherParaValue(j, "DE") != "")
					{
						l_deIndex = m_parts.GetOtherParaValue(j, "DE");
						break;
					}
				}

				// A NoCale row is skipped after the DE lookup and adds no package. Its DE column
				// can still be found by the upward DE search of later rows.
				int l_noCale = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i, "NoCale"));
				if(l_noCale > 0)	//是否计算造价，不是门窗的不计算造价，不加材料
				{
					continue;
				}

				// A row whose count evaluates to 0 produces no package.
				if(l_iNum != 0)
				{
					// Each '/'-separated DE code becomes its own material on the same package, and
					// all of them share the one formula object.
					string[] wffsList = l_deIndex.Split('/');
					for(int j=0; j<wffsList.Length; j++)
					{
						//为保证单价的一致性，按‘/’分割
						PE.WorkNum.clsMatePackage l_MatePackage = new PE.WorkNum.clsMatePackage();
						PE.Config.clsDEIndex l_clsDEIndex = new PE.Config.clsDEIndex();
						string l_DEKey = l_clsDEIndex.GetDEKey(m_work.GetWorkParaValue("WithDE"));
						PE.DE.clsDEInfo l_deInfo = new PE.DE.clsDEInfo(wffsList[j], l_DEKey);
						if(l_deInfo.DEName != "")
						{
							l_MatePackage.Name = l_deInfo.DEName;
							l_MatePackage.Unit = l_deInfo.DEUnit;
							l_MatePackage.DE = wffsList[j];
						}
						else
						{
							// When clsDEInfo finds no name for the code, the row's SM text becomes
							// the material name with unit m2 and is cleared from the formula's SM.
							l_MatePackage.Name = l_SM;
							l_MatePackage.Unit = "m2";
							l_MatePackage.DE = wffsList[j];
							l_wffsClass.SM = "";
						}
						l_MatePackage.Num = l_iNum;
						l_MatePackage.AddWffs(l_wffsClass);
						l_WorkNumPackage.AddMatePackage(l_MatePackage);
					}


					l_WorkNumPackages.Add(l_WorkNumPackage);
				}
			}
			return l_WorkNumPackages;
		}
	}
}
