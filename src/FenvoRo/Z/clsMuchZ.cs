/*
 * Splits a combined column-input table into single column members and runs each one through clsZ,
 * gathering its results. A member is a row with a non-empty Name plus the rows after it that have
 * an empty Name. Each member is copied into a scratch parts object with ID 30000 in the work's
 * save path. It is saved, and then a clsZ is built on that ID. GetGangJPackages collects rebar
 * packages and shows progress. GetWorkNumPackages collects work-number packages.
 */
using System;

namespace FenvoRo.Z
{
	public class clsMuchZ
	{
		/// <summary>
		/// Source table loaded from the ID given to the constructor; every grouping step reads from
		/// it.
		/// </summary>
		private PE.Parts.clsParts m_parts;
		private PE.Work.clsWork m_work;

		/// <summary>
		/// Created once per instance, and GetGangJPackages appends to it on every call, so a second
		/// call returns the results of both calls.
		/// </summary>
		private PE.GJ.clsJPackages m_JPackages = new PE.GJ.clsJPackages();
		private string m_name = "";
		public clsMuchZ(string p_name, string p_icoKind,int p_ZID, PE.Work.clsWork p_work)
		{
			// Ruler.clsFunction.PATH is set before the source table is loaded.
			Ruler.clsFunction.PATH = Project.clsPub.Path;
			m_parts = new PE.Parts.clsParts(p_icoKind,p_work.SavePath,p_ZID);
			
			m_work = p_work;
			m_name = p_name;
			
		}

		public PE.GJ.clsJPackages GetGangJPackages()
		{
			
			string l_icoKind ="";
			
			// Maps the combined-input name to the single-member kind used for every scratch object
			// and clsZ; any other name leaves the kind empty, and it is passed on as it is.
			if(m_parts.Name == "框架柱连输")
				l_icoKind = "框架柱";
			else if(m_parts.Name == "非平法框架柱连输")
				l_icoKind = "框架柱(非平法)";
			else if(m_parts.Name == "异型柱连输")
				l_icoKind = "异型柱";
			else if(m_parts.Name == "非平法异型柱连输")
				l_icoKind = "异型柱(非平法)";
			else if(m_parts.Name == "剪力墙墙肢连输")
				l_icoKind = "剪力墙墙肢";
			else if(m_parts.Name == "构造柱连输")
				l_icoKind = "构造柱";
			else if(m_parts.Name == "圆形柱连输")
				l_icoKind = "圆形柱";

			// Holds the last-column value of the member's first row; it is later stamped onto
			// every package of that member.
			int l_zid = 0;

			// The progress maximum is the row count, and the current value is the index of each
			// named row.
			Project.clsPub.LoadStatusForm.SetMaxValue1(m_parts.Table.Rows.Count);

			for(int i = 0; i < m_parts.Table.Rows.Count; i ++)
			{					
				string l_name = m_parts.GetOtherParaValue(i,"Name");

				if(l_name != "")
				{				

					Project.clsPub.LoadStatusForm.SetSM1("计算：" + l_name);
					Project.clsPub.LoadStatusForm.SetValue1( i);
					Project.clsPub.LoadStatusForm.Refresh();
					// The scratch file for ID 30000 is deleted before each member is built, so
					// every member writes it afresh.
					if(System.IO.File.Exists(m_work.SavePath + "30000.xml"))
					{
						System.IO.File.Delete(m_work.SavePath + "30000.xml");
					}

					PE.Parts.clsParts l_parts = new PE.Parts.clsParts(l_icoKind,m_work.SavePath,30000);
					l_parts.Work = m_work;
					// All main values are copied from the source first; Num and Kind are then
					// overwritten from the member's first row.
					l_parts.SetMainParaValue(m_parts.MainPara);

					l_zid = Project.clsPub.ToInt(m_parts.Table.Rows[i][m_parts.Table.Columns.Count - 1]);

					l_parts.SetMainParaValue("Num",m_parts.GetOtherParaValue(i,"Num"));

					l_parts.SetMainParaValue("Kind",m_parts.GetOtherParaValue(i,"BlowKind_Str"));

					// Place codes 0 to 3 become labels; any other code keeps the Place copied from
					// the source.
					int l_place = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"Place"));

					if(l_place == 0)
						l_parts.SetMainParaValue("Place","中柱");
					else if(l_place == 1)
						l_parts.SetMainParaValue("Place","b边柱");
					else if(l_place == 2)
						l_parts.SetMainParaValue("Place","h边柱");
					else if(l_place == 3)
						l_parts.SetMainParaValue("Place","角柱");

					// Only code 1 sets ZKind; otherwise the copied value stays.
					int l_zKind = Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"ZKind"));

					//是否计算钢筋
					if(l_zKind == 1)
					{
						l_parts.SetMainParaValue("ZKind","是");
					}

					// Gathers the member's rows: with rows 0 named, 1 and 2 unnamed and 3 named,
					// rows 0 to 2 are added and the loop breaks with i at 2.
					for(int j = i; j < m_parts.Table.Rows.Count; j ++)
					{
						
						System.Collections.ArrayList l_paras = m_parts.GetParaList(j);


						l_parts.AddNewOtherParaRow(l_paras);
						i = j;

						//检查是否是同一构件
						if(j < m_parts.Table.Rows.Count - 1)
						{
							string l_ZName = m_parts.GetOtherParaValue(j + 1,"Name");
							if(l_ZName != "")
							{
								// Setting i to j lets the outer loop's i++ resume at the next
								// named row. When the column runs to the end of the table, i is
								// left at the last row, and the outer loop then ends.
								i = j;
								break;
							}
						}	

					}
					// TopKind is read from row i, which is the column's last row after the
					// gathering loop.
					if(Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"TopKind")) == 1)
					{
						
						// Looks for the floor after the member's last C_End; if C_End matches
						// Floors[2], Floors[3] is used. If it is not found or is the top floor,
						// the same floor is used, and one extra row spanning it is added.
						string l_strFloor = l_parts.GetOtherParaValue(l_parts.Table.Rows.Count - 1,"C_End");
						string l_strLastFloor = l_strFloor;
						int l_floorNum = -1;
						for(int j = 0; j < m_work.Floors.Count; j ++)
						{
							if(m_work.Floors[j].Name == l_strFloor)
							{
								l_floorNum = j;
								break;
							}
						}

						if(l_floorNum >= 0 && (l_floorNum + 1) < m_work.Floors.Count)
						{
							l_strLastFloor = m_work.Floors[l_floorNum + 1].Name;
						}
						l_parts.SetMainParaValue("CaleToFloor",l_strFloor);

						System.Collections.ArrayList l_paras = new System.Collections.ArrayList();

						PE.Para.clsBasePara l_para = new PE.Para.clsBasePara();
						l_para.Name = "C_Start";
						l_para.Value = l_strLastFloor;
						l_paras.Add(l_para);

						l_para = new PE.Para.clsBasePara();
						l_para.Name = "C_End";
						l_para.Value = l_strLastFloor;
						l_paras.Add(l_para);


						l_para = new PE.Para.clsBasePara();
						l_para.Name = "Hl";
						l_para.Value = m_parts.GetOtherParaValue(i,"Hl");
						l_paras.Add(l_para);

						l_para = new PE.Para.clsBasePara();
						l_para.Name = "DaJKind";
						l_para.Value = m_parts.GetOtherParaValue(i,"DaJKind");
						l_paras.Add(l_para);


					
						l_parts.AddNewOtherParaRow(l_paras);
					}

					// The scratch data is saved before clsZ is created on the same ID and save
					// path.
					l_parts.SaveCake();
					FenvoRo.Z.clsZ l_Z = new FenvoRo.Z.clsZ(l_name,l_icoKind,30000,m_work);
					PE.GJ.clsJPackages l_jPackages = l_Z.GetGangJPackages();
					for(int j = 0; j < l_jPackages.Count; j ++)
					{
						// Stamps the member's l_zid onto each package collection.
						l_jPackages[j].JCollection.FillSingleID_WithCode(l_zid);
					}

					m_JPackages.Add(l_jPackages);
				}
			}			
			return m_JPackages;

		}

		/// <summary>
		/// Uses the same grouping without progress, Place, ZKind or TopKind, and builds a new
		/// collection on each call.
		/// </summary>
		public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
			PE.WorkNum.clsWorkNumPackages l_packages = new PE.WorkNum.clsWorkNumPackages();
			string l_icoKind ="";
			
			if(m_parts.Name == "框架柱连输")
				l_icoKind = "框架柱";
			else if(m_parts.Name == "非平法框架柱连输")
				l_icoKind = "框架柱(非平法)";
			else if(m_parts.Name == "异型柱连输")
				l_icoKind = "异型柱";
			else if(m_parts.Name == "非平法异型柱连输")
				l_icoKind = "异型柱(非平法)";
			else if(m_parts.Name == "剪力墙墙肢连输")
				l_icoKind = "剪力墙墙肢";
			else if(m_parts.Name == "构造柱连输")
				l_icoKind = "构造柱";
			else if(m_parts.Name == "圆形柱连输")
				l_icoKind = "圆形柱";

			for(int i = 0; i < m_parts.Table.Rows.Count; i ++)
			{					
				string l_name = m_parts.GetOtherParaValue(i,"Name");
				if(l_name != "")
				{				

					if(System.IO.File.Exists(m_work.SavePath + "30000.xml"))
					{
						System.IO.File.Delete(m_work.SavePath + "30000.xml");
					}
					PE.Parts.clsParts l_parts = new PE.Parts.clsParts(l_icoKind,m_work.SavePath,30000);
					l_parts.Work = m_work;
					l_parts.SetMainParaValue(m_parts.MainPara);

					l_parts.SetMainParaValue("Num",m_parts.GetOtherParaValue(i,"Num"));
					l_parts.SetMainParaValue("Kind",m_parts.GetOtherParaValue(i,"BlowKind_Str"));

					for(int j = i; j < m_parts.Table.Rows.Count; j ++)
					{
						System.Collections.ArrayList l_paras = m_parts.GetParaList(j);
						l_parts.AddNewOtherParaRow(l_paras);

						//检查是否是同一构件
						if(j < m_parts.Table.Rows.Count - 1)
						{
							string l_ZName = m_parts.GetOtherParaValue(j + 1,"Name");
							if(l_ZName != "")
							{
								// i moves only on a break; if the member runs to the table's end,
								// every later row has an empty Name, and the outer loop skips
								// those rows.
								i = j;
								break;
							}
						}	
					}
					l_parts.SaveCake();
					FenvoRo.Z.clsZ l_Z = new FenvoRo.Z.clsZ(l_name,l_icoKind,30000,m_work);
					FenvoRo.Z.clsWorkNum l_workNum = new FenvoRo.Z.clsWorkNum(l_Z);
					l_packages.Add(l_workNum.GetWorkNumPackages());
					
				}
			}
			

			return l_packages;
		}
	}
}
