/*
 * Builds work-quantity packages for the circular and semicircular slab parts of a clsB.
 * GetWorkNumPackages chooses a builder from the part's Name. Each builder walks every row of the
 * part's table and makes one package per row, loading its materials from the part-level
 * WorkNumSetup. For concrete, formwork and super-high formwork codes it appends expression
 * records, and it passes any other code to clsCaleWorkNum.CaleOtherWorkNum. The two builders
 * differ only in which clsB_Circle expression methods they call.
 */
using Project;
using PE.WorkNum;
using PE.Parts;
using PE.Model_J;

namespace FenvoRo.CircleB
{
    /// <summary>
    /// 工程量
    /// </summary>
	public class clsWorkNum
	{
		/// <summary>
		/// This is the only state, and every method reads its Parts.
		/// </summary>
		clsB m_B;
		public clsWorkNum(clsB p_B)
		{
			m_B=p_B;
		}
		/// <summary>
		/// 获取工作包(一个构件)
		/// </summary>
		public clsWorkNumPackages GetWorkNumPackages()
		{
			clsWorkNumPackages vWorkNumPackages;
			//*********************************圆形板********************//
			//圆	形	板
			if(m_B.Parts.Name=="圆形板") 
			{
				// The match is exact. A Name that matches neither branch falls through to the last
				// branch, which returns an empty collection.
				return GetWorkNumPackages_Circle();
			}
			//*********************************半圆形板********************//
			//圆形板(区域布筋1)、圆形板(区域布筋2)、半圆形板
			else if(m_B.Parts.Name=="圆形板(区域布筋1)"||m_B.Parts.Name=="圆形板(区域布筋2)" || m_B.Parts.Name=="半圆形板") 
			{
				// The two area-reinforcement variants of the circular slab share the semicircular
				// builder.
				return GetWorkNumPackages_Circle_Half();
			}
			//*********************************空/未知********************//
			else
			{
				vWorkNumPackages=new clsWorkNumPackages();
				return vWorkNumPackages;
			}
		}
		public clsWorkNumPackages GetWorkNumPackages_Circle()
		{
			clsWorkNumPackages vWorkNumPackages=new clsWorkNumPackages();
			clsParts vParts=m_B.Parts;
			int vH=clsPub.ToInt(vParts.GetParaValue("H"));
			//结构板工作量定额
			string vWorkNumSetup=vParts.GetParaValue("WorkNumSetup");
			for(int i=0;i<vParts.Table.Rows.Count;i++)
			{
				clsWorkNumPackage vWorkNumPackage=new clsWorkNumPackage();
				// Each row gets a fresh package whose material list comes from the same part-level
				// setup string, so every row starts with the same material codes.
				vWorkNumPackage.AddMatePackage(vWorkNumSetup);//添加钢筋和混凝土规格
				
				//设置工作包构件名称及数量
				string vPartsName=vParts.GetOtherParaValue(i,"Name");
				vWorkNumPackage.PartsName=vPartsName;
				int PartsNum=clsPub.ToInt(vParts.GetOtherParaValue(i,"Num"));
				vWorkNumPackage.PartsNum=PartsNum;

				//**********计算构件指标*************//
				clsB_Circle v=new clsB_Circle();
				// clsB_Circle holds the row's diameter, BH, storey height and type codes, and it
				// produces the expressions below from them.
				v.D=clsPub.ToInt(vParts.GetOtherParaValue(i,"Dia"));
				v.BH=clsPub.ToInt(vParts.GetOtherParaValue(i,"BH"));
				//楼层层高
				int vHc=clsPub.ToInt(vParts.GetOtherParaValue(i,"Hc"));
				// A positive row value wins, for example Hc=3200 is used as is. Zero or a negative
				// value falls back to the storey height looked up by the part's floor code.
				if(vHc>0) v.Hc=vHc;
				else v.Hc=m_B.Parts.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
				//*********************************************************//
				string vRowWorkNumSetup=vParts.GetOtherParaValue(i,"WorkNumSetup");
				// Only the literal "0" skips a row. Skipped rows are never added, so the result
				// can hold fewer packages than the table has rows.
				if(vRowWorkNumSetup=="0")
				{
					//单个构件没有计算工作量
				}
				else
				{
					//混凝土标号
					v.T_Concrete=vParts.GetOtherParaValue(i,"T_Concrete");
					//模板编码
					v.T_Template=vParts.GetOtherParaValue(i,"T_Template");

					//*****************计算构件工作量*********************//
					for(int k=0;k<vWorkNumPackage.MateCount;k++)
					{
						//*******混凝土工作量*********//
						if(vWorkNumPackage.GetMatePackage(k).Code=="HNT")
						{
							//拼接板标号&&获取工作量
							string vBH=m_B.Parts.GetParaValue("BH_B");
							// The part-level BH_B grade is prepended to the concrete material
							// name. The package is new for each row, so the prefix is applied once
							// per package.
							vWorkNumPackage.GetMatePackage(k).Name=vBH+vWorkNumPackage.GetMatePackage(k).Name;
							//获得计算表达式
							string v_str=v.GetWffs_V();
							// All records here are created with an empty bill ID.
							string BillID="";
							//增加记录
							clsWffs vWffs=new clsWffs(v_str,BillID);
							vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
						}
						//**********模板工作量************//
						else if(vWorkNumPackage.GetMatePackage(k).Code=="MB")
						{
							string v_strMB=v.GetWffs_M();
							string BillID="";
							clsWffs vWffs=new clsWffs(v_strMB,BillID);
							vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
						}
						//**********超高模板工作量**********//
						else if(vWorkNumPackage.GetMatePackage(k).Code=="MBCG")
						{
							//模板超高比例
							string vCaleKind=vWorkNumPackage.GetMatePackage(k).CaleKind;
							//模板超高工作量
							string v_strMBCG=v.GetWffs_M_Superhigh(vCaleKind);
							// An empty super-high expression adds no record. Concrete and formwork
							// records are added whatever their expression is.
							if(v_strMBCG!="")
							{
								string BillID="";
								clsWffs vWffs=new clsWffs(v_strMBCG,BillID);
								vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
							}
						}
						//*****************计算其它工作量*********************//
						else
						{
							// Every code other than HNT, MB and MBCG goes to the shared handler,
							// which gets the package and the material index.
							clsCaleWorkNum.CaleOtherWorkNum(vWorkNumPackage,k);
						}
					}//k-

					//添加构件
					vWorkNumPackages.Add(vWorkNumPackage);
					//*********************************************************//
				}				
			}//i-
			return vWorkNumPackages;
		}
		/// <summary>
		/// This builder follows the same row and material flow as GetWorkNumPackages_Circle but
		/// calls the _Half expression methods.
		/// </summary>
		public clsWorkNumPackages GetWorkNumPackages_Circle_Half()
		{
			clsWorkNumPackages vWorkNumPackages=new clsWorkNumPackages();
			clsParts vParts=m_B.Parts;
			int vH=clsPub.ToInt(vParts.GetParaValue("H"));
			//结构板工作量定额
			string vWorkNumSetup=vParts.GetParaValue("WorkNumSetup");
			for(int i=0;i<vParts.Table.Rows.Count;i++)
			{
				clsWorkNumPackage vWorkNumPackage=new clsWorkNumPackage();
				vWorkNumPackage.AddMatePackage(vWorkNumSetup);//添加钢筋和混凝土规格
				
				//设置工作包构件名称及数量
				string vPartsName=vParts.GetOtherParaValue(i,"Name");
				vWorkNumPackage.PartsName=vPartsName;
				int PartsNum=clsPub.ToInt(vParts.GetOtherParaValue(i,"Num"));
				vWorkNumPackage.PartsNum=PartsNum;

				//**********计算构件指标*************//
				clsB_Circle v=new clsB_Circle();
				v.D=clsPub.ToInt(vParts.GetOtherParaValue(i,"Dia"));
				v.BH=clsPub.ToInt(vParts.GetOtherParaValue(i,"BH"));
				//楼层层高
				int vHc=clsPub.ToInt(vParts.GetOtherParaValue(i,"Hc"));
				// Uses the same storey-height fallback as the circular builder.
				if(vHc>0) v.Hc=vHc;
				else v.Hc=m_B.Parts.Work.GetFloorHeightByFloorCode(m_B.Parts.GetFloorCode());
				//*********************************************************//
				string vRowWorkNumSetup=vParts.GetOtherParaValue(i,"WorkNumSetup");
				// A row marked "0" is skipped and left out of the result.
				if(vRowWorkNumSetup=="0")
				{
					//单个构件没有计算工作量
				}
				else
				{					
					//混凝土标号
					v.T_Concrete=vParts.GetOtherParaValue(i,"T_Concrete");
					//模板编码
					v.T_Template=vParts.GetOtherParaValue(i,"T_Template");

					//*****************计算构件工作量*********************//
					for(int k=0;k<vWorkNumPackage.MateCount;k++)
					{
						//*******混凝土工作量*********//
						if(vWorkNumPackage.GetMatePackage(k).Code=="HNT")
						{
							//拼接板标号&&获取工作量
							string vBH=m_B.Parts.GetParaValue("BH_B");
							vWorkNumPackage.GetMatePackage(k).Name=vBH+vWorkNumPackage.GetMatePackage(k).Name;
							//获得计算表达式
							string v_str=v.GetWffs_V_Half();
							string BillID="";
							//增加记录
							clsWffs vWffs=new clsWffs(v_str,BillID);
							vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
						}
						//**********模板工作量************//
						else if(vWorkNumPackage.GetMatePackage(k).Code=="MB")
						{
							// Formwork uses the semicircular formwork expression.
							string v_strMB=v.GetWffs_M_Half();
							string BillID="";
							clsWffs vWffs=new clsWffs(v_strMB,BillID);
							vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
						}
						//**********超高模板工作量**********//
						else if(vWorkNumPackage.GetMatePackage(k).Code=="MBCG")
						{
							//模板超高比例
							string vCaleKind=vWorkNumPackage.GetMatePackage(k).CaleKind;
							//模板超高工作量
							string v_strMBCG=v.GetWffs_M_Superhigh_Half(vCaleKind);
							// A super-high record is added only when the half-slab expression is
							// non-empty.
							if(v_strMBCG!="")
							{
								string BillID="";
								clsWffs vWffs=new clsWffs(v_strMBCG,BillID);
								vWorkNumPackage.GetMatePackage(k).AddWffs(vWffs);
							}
						}
						//*****************计算其它工作量*********************//
						else
						{
							// Other material codes go to the same shared handler.
							clsCaleWorkNum.CaleOtherWorkNum(vWorkNumPackage,k);
						}
					}//k-

					//添加构件
					vWorkNumPackages.Add(vWorkNumPackage);
					//*********************************************************//
				}				
			}//i-
			// The result holds one package per row that was not skipped, in table order.
			return vWorkNumPackages;
		}



	}
}
