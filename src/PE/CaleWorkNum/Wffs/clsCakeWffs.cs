/*
 * Builds the quantity package for one item of a part: the item's first row plus the following rows
 * whose DE and Name are both empty. The work's base values and any "name=expr" lines become a
 * parameter list that is substituted into each row's formula. Each D(code) reference is replaced
 * by the total of the nearest earlier row with that DE, found by building another instance
 * recursively. The resulting formulas form one material package, which the DE method code may keep
 * whole or split into several packages, one per '/'-separated code. GetTotlaNum evaluates only the
 * first package.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

//计算工程量包
namespace  PE.CaleWorkNum.Wffs
{
	//计算某个部位的工程量包
	public class clsCakeWffs
	{
		private PE.Work.clsWork m_work;//工作
		private PE.Parts.clsParts m_parts;//部位
        /// <summary>
        /// Other instances read this while resolving D(code) references, to get a referenced row's
        /// computed total.
        /// </summary>
        public PE.WorkNum.clsWorkNumPackage WorkNumPackage { get { return m_WorkNumPackage; } }

		public string M_DE="";
		public string M_Name="";
		public string M_Unit="";
		public int M_Num=1;
		/// <summary>
		/// The constructor replaces this with the key for the part's DEKind, or with the row's own
		/// DEKey when that is set. It is then passed to every material package and to DE name
		/// lookups.
		/// </summary>
		private string m_DEKey="EB";
		private PE.WorkNum.clsWorkNumPackage m_WorkNumPackage=new PE.WorkNum.clsWorkNumPackage();//工程量包
		
		//计算某个部位的工程量包
		public clsCakeWffs(PE.Work.clsWork p_work,PE.Parts.clsParts p_parts,int p_row)
		{
			m_work=p_work;
			m_parts=p_parts;
			// Name, Num, DE and Unit come from the item's first row; a Num that converts to 0 is
			// treated as 1.
			M_Name=p_parts.GetOtherParaValue(p_row,"Name");
			int p_num=Project.clsPub.ToInt(p_parts.GetOtherParaValue(p_row,"Num"));
			if(p_num==0) p_num=1;
			string p_DE=p_parts.GetOtherParaValue(p_row,"DE");
			string p_DE_Method=p_DE;
			// A non-empty DE that converts to 0 and does not start with Q or B (either case) is
			// mapped to a method code through the part's WaysKind; any other DE is used as its own
			// method code. Testing p_DE against "" first keeps Substring(0,1) off an empty string.
			if(p_DE!=""&&Project.clsPub.ToInt(p_DE)==0&&p_DE.Substring(0,1).ToUpper()!="Q"&&p_DE.Substring(0,1).ToUpper()!="B")
			{
				p_DE_Method=Project.clsCaleWorkNum.GetMethodWithDE(p_DE,m_parts.GetParaValue("WaysKind"));
			}
			string p_Unit=p_parts.GetOtherParaValue(p_row,"Unit");
			// The row's DEKey, when present, takes precedence over the part-level DEKind key.
			m_DEKey=Project.clsCaleWorkNum.GetDEKey(m_parts.GetParaValue("DEKind"));
			if(p_parts.GetOtherParaValue(p_row,"DEKey")!="")
			{
				m_DEKey=p_parts.GetOtherParaValue(p_row,"DEKey");
			}

			//求基数值
			ArrayList p_paraList=new ArrayList();//参数对列
			int i;
			// Every work base value with a non-empty name becomes a parameter. A value of two or
			// more characters that starts with '@' is resolved through GetBaseValueNum; any other
			// value is taken from GetValue by index. Values are stored as number strings.
			for(i=0;i<m_work.BaseValueCollection.Count;i++)
			{
				if(m_work.BaseValueCollection[i].Name!="")
				{
					PE.Para.clsBasePara p_para=new PE.Para.clsBasePara();
					p_para.Name=m_work.BaseValueCollection[i].Name;
					string p_str=m_work.BaseValueCollection[i].Value;
					double p_B=0;
					if(p_str.Length>1&&p_str.Substring(0,1)=="@")
					{
						p_B=m_work.GetBaseValueNum(p_para.Name,p_str);
					}
					else
					{
						p_B=m_work.BaseValueCollection.GetValue(i);
					}
					p_para.Value=p_B.ToString();
					p_para.SM=m_work.BaseValueCollection[i].SM;
					p_paraList.Add(p_para);
				}
			}

			m_WorkNumPackage=new PE.WorkNum.clsWorkNumPackage();
            // PartsName holds the DE code, not the row name.
            m_WorkNumPackage.PartsName = p_DE;
            m_WorkNumPackage.PartsNum = p_num;

			//考虑进行无定额的计算（类似墙体结构的计算）
            PE.WorkNum.clsMatePackage p_MatePackage = new PE.WorkNum.clsMatePackage();
            p_MatePackage.Name = M_Name;
            p_MatePackage.Unit = p_Unit;
            p_MatePackage.Num = 1;
            p_MatePackage.DE = p_DE;
            p_MatePackage.DEKey = m_DEKey;
            p_MatePackage.Part = "计算式";
			// Walks from the item's row down to the next row that has a DE or a Name; the first
			// row is included even when it has both. Example: DE on row 5, rows 6 and 7 blank,
			// Name on row 8 gives rows 5 to 7.
			for(i=p_row;i<p_parts.Table.Rows.Count;i++)
			{
				string p_PartsName=p_parts.GetOtherParaValue(i,"DE")+p_parts.GetOtherParaValue(i,"Name");
				if(i>p_row&&p_PartsName!="")
				{
					break;
				}
				string p_wffs=p_parts.GetOtherParaValue(i,"Wffs");
				// Full-width parentheses become ASCII and "d(" becomes "D(", so the reference
				// search and expression evaluation see one spelling.
				p_wffs=Project.clsPub.GetStringBySwapString(p_wffs,"（","(");
				p_wffs=Project.clsPub.GetStringBySwapString(p_wffs,"）",")");
				p_wffs=Project.clsPub.GetStringBySwapString(p_wffs,"d(","D(");
				// A "name=expr" line adds a parameter whose value is evaluated to a number at
				// once, provided both sides are non-empty after trimming. It is appended after the
				// base values, and the line itself still becomes a formula below.
				if(p_wffs.IndexOf("=")>=0)
				{
					string[] oStrList=p_wffs.Split('=');
					string p_name=oStrList[0].Trim();
					string p_value=oStrList[1].Trim();
					if(p_name.Length>0&&p_value.Length>0)
					{
						PE.Para.clsBasePara p_para=new PE.Para.clsBasePara();
						p_para.Name=p_name;
						p_para.Value=Project.clsPub.ToDouble(Project.clsPub.CalExpression(p_value)).ToString();
						p_para.SM=p_parts.GetOtherParaValue(i,"SM");
						p_paraList.Add(p_para);
					}
				}

				// Rows above the item are searched for a DE equal to the code, nearest first. A
				// new instance is built for the matching row and its first package's computed
				// total replaces the reference. If no row matches, the reference becomes an empty
				// string.
				while(p_wffs.IndexOf("D(")>=0)
				{
					string p_key=Project.clsCaleWorkNum.GetCallPara(p_wffs.IndexOf("D("),p_wffs);//D(编码)
					string p_Value="";//D(编码)的工程量
					for(int j=p_row-1;j>=0;j--)
					{
						//按编码
						string p_Code=p_parts.GetOtherParaValue(j,"DE");//编码
						if(p_Code==p_key)
						{
							clsCakeWffs p_cakeWffs=new clsCakeWffs(m_work,m_parts,j);//计算某个部位的工程量
							p_cakeWffs.WorkNumPackage.GetMatePackage(0).CaleWorkNum();//计算
							p_Value=p_cakeWffs.WorkNumPackage.GetMatePackage(0).WorkNum.ToString();
							break;
						}
					}
					string p_prevWffs=p_wffs;
					p_wffs=Project.clsPub.GetStringBySwapString(p_wffs,"D("+p_key+")",p_Value);
					// If the swap leaves the text unchanged, the same D( would be found again, so
					// the loop stops.
					if(p_wffs==p_prevWffs) break;
				}
                // This is built from the formula before parameter values are swapped in, so the
                // user-facing text keeps the parameter names and their SM.
                string p_wffs_SM_ = Project.clsPub.GetWffsBySwapParaAndSM(p_paraList, p_wffs);
                p_wffs = Project.clsPub.GetWffsBySwapPara(p_paraList, p_wffs);
                // The stored formula is the numeric one, and its SM comes from the current row.
                PE.WorkNum.clsWffs p_Wffs = new PE.WorkNum.clsWffs(p_wffs, p_parts.GetOtherParaValue(i, "SM"));
                p_Wffs.Wffs_User = Project.clsPub.GetWffsBySwapParaAndSM(p_paraList, p_wffs);
                // Wffs_User ends up holding the text built before substitution.
                p_Wffs.Wffs_User = p_wffs_SM_;
                p_MatePackage.AddWffs(p_Wffs);
			}
            // With an empty method code the single package is kept as built. A code starting with
            // Q or B also keeps it and returns.
            if (p_DE_Method != "")
            {
                if (p_DE_Method.Substring(0, 1).ToUpper() == "Q" || p_DE_Method.Substring(0, 1).ToUpper() == "B")
                {
                    m_WorkNumPackage.AddMatePackage(p_MatePackage);
                    return;
                }
                // Each '/'-separated entry yields one package. An entry may carry an "X" factor
                // after its code; an X at position 0 is not read as a factor.
                string[] p_DE_Method_List = p_DE_Method.Split('/');
                for (i = 0; i < p_DE_Method_List.Length; i++)
                {
                    PE.WorkNum.clsMatePackage p_MatePackage_New = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_New.Name = M_Name;
                    p_MatePackage_New.Unit = p_Unit;
                    p_MatePackage_New.Num = 1;
                    p_MatePackage_New.DE = p_DE_Method_List[i];
                    p_MatePackage_New.DEKey = m_DEKey;
                    p_MatePackage_New.Part = "计算式";
                    if (i == 0)
                    {
                        // For a first entry with a factor, the formulas are copied into a new
                        // package, each one wrapped and multiplied: entry "A1X2" turns formula
                        // "3*4" into "(3*4)*2". The original package is not added, but later
                        // entries still evaluate it.
                        if (p_DE_Method_List[i].IndexOf("X") > 0)
                        {
                            string[] strList = p_DE_Method_List[i].Split('X');
                            double num = Project.clsPub.ToDouble(strList[1]);

                            p_MatePackage_New.DE = strList[0];
                            // A blank name is filled from the DE lookup under m_DEKey.
                            if (p_MatePackage_New.Name == "")
                            {
                                PE.DE.clsDEInfo p_deInfo = new PE.DE.clsDEInfo(p_MatePackage_New.DE, m_DEKey);
                                p_MatePackage_New.Name = p_deInfo.DEName;
                            }
                            for (int j = 0; j < p_MatePackage.WffsCount; j++)
                            {
                                PE.WorkNum.clsWffs p_Wffs = new PE.WorkNum.clsWffs();
                                p_Wffs.SM = p_MatePackage.GetWffs(j).SM;
                                p_Wffs.Wffs = "(" + p_MatePackage.GetWffs(j).Wffs + ")*" + num.ToString();
                                p_MatePackage_New.AddWffs(p_Wffs);
                            }
                            m_WorkNumPackage.AddMatePackage(p_MatePackage_New);
                        }
                        else
                        {
                            // A first entry without a factor reuses the original package under
                            // that entry's DE.
                            p_MatePackage.DE = p_DE_Method_List[i];
                            if (p_MatePackage.Name == "")
                            {
                                PE.DE.clsDEInfo p_deInfo = new PE.DE.clsDEInfo(p_MatePackage.DE, m_DEKey);
                                p_MatePackage.Name = p_deInfo.DEName;
                            }
                            m_WorkNumPackage.AddMatePackage(p_MatePackage);
                        }
                    }
                    else
                    {
                        // Later entries take the first package's computed total as a fixed number
                        // and keep no link to its formulas. Example: a total of 10 with entry
                        // "A2X0.5" gives "10*0.5".
                        p_MatePackage.CaleWorkNum();
                        if (p_DE_Method_List[i].IndexOf("X") > 0)
                        {
                            string[] strList = p_DE_Method_List[i].Split('X');
                            double num = Project.clsPub.ToDouble(strList[1]);

                            p_MatePackage_New.DE = strList[0];
                            if (p_MatePackage_New.Name == "")
                            {
                                PE.DE.clsDEInfo p_deInfo = new PE.DE.clsDEInfo(p_MatePackage_New.DE, m_DEKey);
                                p_MatePackage_New.Name = p_deInfo.DEName;
                            }
                            PE.WorkNum.clsWffs p_Wffs = new PE.WorkNum.clsWffs();
                            p_Wffs.Wffs = p_MatePackage.WorkNum.ToString() + "*" + num.ToString();
                            p_MatePackage_New.AddWffs(p_Wffs);
                            m_WorkNumPackage.AddMatePackage(p_MatePackage_New);
                        }
                        else
                        {
                            if (p_MatePackage_New.Name == "")
                            {
                                PE.DE.clsDEInfo p_deInfo = new PE.DE.clsDEInfo(p_MatePackage_New.DE, m_DEKey);
                                p_MatePackage_New.Name = p_deInfo.DEName;
                            }
                            PE.WorkNum.clsWffs p_Wffs = new PE.WorkNum.clsWffs();
                            p_Wffs.Wffs = p_MatePackage.WorkNum.ToString();
                            p_MatePackage_New.AddWffs(p_Wffs);
                            m_WorkNumPackage.AddMatePackage(p_MatePackage_New);
                        }
                    }
                }
                return;
            }
            m_WorkNumPackage.AddMatePackage(p_MatePackage);
		}

		/// <summary>
		/// 获取总计工程量
		/// </summary>
		/// <returns></returns>
		public double GetTotlaNum()
		{
			// Only the first material package is evaluated, so with a split method code the other
			// packages' totals are not included.
			m_WorkNumPackage.GetMatePackage(0).CaleWorkNum();
			return m_WorkNumPackage.GetMatePackage(0).WorkNum;
		}
	}
}
