/*
 * Turns a pipe-line part table into quantity packages, one per group of rows that share a Size.
 * The constructor loads the rows and looks up the DE key from the part's DEKind parameter.
 * GetWorkNumPackages claims rows through a per-row flag list, so each row joins at most one group.
 * GetResultWffs fills empty or '...' formulas from earlier rows before each formula is multiplied
 * by its row Num.
 */
using System;
using System.Collections;
namespace PE.CaleWorkNum
{
	/// <summary>
	/// 管线
	/// </summary>
	public class clsLine
	{
		private string m_name;
		private int m_ID;
		private PE.Work.clsWork m_work;
		private PE.Parts.clsParts m_parts;
		private string m_icoKind = "";
		private string m_DEKey = "FB";

		public clsLine(string p_name, string p_icoKind, int p_ID, PE.Work.clsWork p_work)
		{
			m_name = p_name;
			m_ID = p_ID;
			m_work = p_work;
			m_icoKind = p_icoKind;
			m_parts = new PE.Parts.clsParts(p_icoKind, p_work.SavePath, p_ID);
			PE.Config.clsDEIndex l_clsDEIndex = new PE.Config.clsDEIndex();
			m_DEKey = l_clsDEIndex.GetDEKey(m_parts.GetParaValue("DEKind"));
		}

		/// <summary>
		/// 获取工程量计算器
		/// </summary>
		/// <returns></returns>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
			PE.WorkNum.clsWorkNumPackages l_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
			System.Collections.ArrayList l_Flag = new ArrayList();
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
				l_Flag.Add(0);
			}
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
				string DE = m_parts.GetOtherParaValue(i, "DE");
				string l_Size = m_parts.GetOtherParaValue(i, "Size");
				// A group starts only at an unclaimed row that has both a Size and a DE.
				if(l_Size != "" && DE != "" && (int)l_Flag[i] == 0)
				{
					PE.WorkNum.clsWorkNumPackage l_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();
					l_WorkNumPackage.PartsName = DE;
					// The count comes from the part-level Num, not the row's Num, and falls back
					// to 1 when it parses to 0.
					l_WorkNumPackage.PartsNum = Project.clsPub.ToInt(m_parts.GetParaValue("Num"));
					if(l_WorkNumPackage.PartsNum == 0)
						l_WorkNumPackage.PartsNum = 1;

					PE.WorkNum.clsMatePackage l_MatePackage = new PE.WorkNum.clsMatePackage();
					l_MatePackage.Name = l_Size;
					l_MatePackage.Unit = "m";
					l_MatePackage.Num = 1;
					l_MatePackage.DE = DE;
					l_MatePackage.DEKey = m_DEKey;
					// Claims unclaimed rows with the same Size from here on. A later such row that
					// carries its own DE starts a separate group, so the scan stops there.
					for(int j=i; j<m_parts.Table.Rows.Count; j++)
					{
						if(m_parts.GetOtherParaValue(j, "Size") == l_Size && (int)l_Flag[j] == 0)
						{
							if(j > i && m_parts.GetOtherParaValue(j, "DE") != "")
								break;
							int l_iNum = Project.clsPub.ToInt(m_parts.GetOtherParaValue(j, "Num"));
							string l_sWffs = m_parts.GetOtherParaValue(j, "Wffs");
							l_sWffs = GetResultWffs(j, l_sWffs);
							if(l_sWffs != "")
							{
								string l_sPlace = m_parts.GetOtherParaValue(j, "Place");
								// Text that IsWffs accepts is wrapped in parentheses so the count
								// multiplies the whole formula, e.g. 2+3 with Num 4 gives (2+3)*4.
								// Other text gets *Num appended directly.
								if(Project.clsCaleWorkNum.IsWffs(l_sWffs))l_sWffs = "(" + l_sWffs + ")" + "*" + l_iNum.ToString();
								else l_sWffs = l_sWffs + "*" + l_iNum.ToString();
								PE.WorkNum.clsWffs l_wffs = new PE.WorkNum.clsWffs(l_sWffs, l_sPlace);
								l_MatePackage.AddWffs(l_wffs);
							}
							l_Flag[j] = 1;
						}
					}
					l_WorkNumPackage.AddMatePackage(l_MatePackage);
					l_WorkNumPackages.Add(l_WorkNumPackage);
				}
			}
			return l_WorkNumPackages;
		}

		/// <summary>
		/// 获取结果式子
		/// </summary>
		/// <param name="p_row"></param>
		/// <param name="p_wffs"></param>
		/// <returns></returns>
		private string GetResultWffs(int p_row, string p_wffs)
		{
			// A formula containing '...' takes the nearest earlier row whose formula is non-empty
			// and free of '...'. It evaluates that formula, rounds it to 3 places and puts the
			// value in place of '...', so 2*3 above turns ...*0.5 into 6*0.5. An empty formula
			// instead reuses the nearest earlier non-empty one, resolved the same way.
			string l_wffs = p_wffs;
			if(l_wffs.IndexOf("...") >= 0)
			{
				string l_prewffs = "";
				for(int i=p_row-1;i>=0;i--)
				{
					string l_wffsCurrent = m_parts.GetOtherParaValue(i, "Wffs");
					if(l_wffsCurrent != "" && l_wffsCurrent.IndexOf("...", 0) < 0)
					{
						l_prewffs = l_wffsCurrent;
						break;
					}
				}
				double l_resultVaule = System.Math.Round(Project.clsPub.ToDouble(Project.clsPub.CalExpression(l_prewffs)), 3);
				l_wffs = Project.clsPub.GetStringBySwapString(p_wffs, "...", l_resultVaule.ToString());
			}
			else
			{
				if(l_wffs == "")
				{
					for(int i=p_row-1;i>=0;i--)
					{
						string l_wffsCurrent = m_parts.GetOtherParaValue(i, "Wffs");
						if(l_wffsCurrent != "")
						{
							l_wffs = GetResultWffs(i, l_wffsCurrent);
							break;
						}
					}
				}
			}
			return l_wffs;
		}
	}
}
