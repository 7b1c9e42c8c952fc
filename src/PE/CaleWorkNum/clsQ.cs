/*
 * Builds the quantity packages for one wall part. The constructor loads the part's table, the
 * floor height for its floor code and the part-level count. GetWorkNumPackages then splits the
 * rows into groups: each group starts at a row and ends before the next row with a positive Num,
 * and gives one package. Every row in a group adds five material packages (masonry, plaster,
 * masonry scaffold, plaster scaffold, skirting). Their formulas come from a clsCakeQ that GetCakeQ
 * builds from the row carrying a length L, or from the nearest such row above. Certain part names
 * switch off masonry or force scaffolding.
 */
using Project;
using PE.DE;
using PE.Work;
using PE.Parts;
using PE.WorkNum;

//计算墙体的工程量包
namespace  PE.CaleWorkNum
{
	/// <summary>
	/// 墙
	/// </summary>
	public class clsQ
	{
		private PE.Work.clsWork m_work;//工作
		private PE.Parts.clsParts m_parts;//部位
		
		private string m_name;//名称
		private int m_ID;//节点ID
		private string m_icoKind;//节点的符号类型
		private int m_Hc=0;//层高
		private int m_Num = 1;//次数

		public clsQ(string p_name,string p_icoKind,int p_ID,PE.Work.clsWork p_work)
		{
			m_name=p_name;
			m_ID=p_ID;
			m_work=p_work;
			m_icoKind=p_icoKind;
			m_parts=new PE.Parts.clsParts(p_icoKind,p_work.SavePath,p_ID);
			// The floor height is the default wall height for rows whose H evaluates to 0.
			m_Hc=m_work.GetFloorHeightByFloorCode(m_parts.GetFloorCode());
			// The whole-part Num multiplies every row's count. A missing value keeps the
			// default of 1.
			string p_NumPara=m_parts.GetParaValue("Num");
			if(p_NumPara.Trim()!="") m_Num=Project.clsPub.ToInt(p_NumPara);
		}

		/// <summary>
		/// 获取工程量包
		/// </summary>
		/// <returns></returns>
        public PE.WorkNum.clsWorkNumPackages GetWorkNumPackages()
		{
            // A package's PartsNum is the group head's Num times the part-level Num, so 3 and 2
            // give 6; the material packages carry only the head's Num.
            PE.WorkNum.clsWorkNumPackages p_WorkNumPackages = new PE.WorkNum.clsWorkNumPackages();
			for(int i=0;i<m_parts.Table.Rows.Count;i++)
			{
                PE.WorkNum.clsWorkNumPackage p_WorkNumPackage = new PE.WorkNum.clsWorkNumPackage();

				string p_name=m_parts.GetOtherParaValue(i,"Name");
				string p_area=m_parts.GetOtherParaValue(i,"Place");                
				int p_num=Project.clsPub.ToInt(m_parts.GetOtherParaValue(i,"Num"));

                p_WorkNumPackage.PartsName = p_name;
                p_WorkNumPackage.PartsNum = p_num * m_Num;
				
				int p_row=i;//当前砌体的最后索引
				// Rows after the head belong to its group until one has a positive Num. Example:
				// Num values 2, blank and 1 on rows 0 to 2 give a group of rows 0-1 and a group of
				// row 2, because i jumps to the group's last row before the loop increments it.
				for(int j=i;j<m_parts.Table.Rows.Count;j++)
				{
					if(j>i&&Project.clsPub.ToInt(m_parts.GetOtherParaValue(j,"Num"))>0)
					{
						break;
					}

                    // The five packages are created anew for each row of the group, so each row
                    // adds its own set. Their DEs come from the head row and fall back to the
                    // part-level settings.
                    PE.WorkNum.clsMatePackage p_MatePackage_QS = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_QS.Name = "砌筑";
                    p_MatePackage_QS.Unit = "立方";
                    p_MatePackage_QS.Num = p_num;
                    //砌墙的定额
                    p_MatePackage_QS.DE = m_parts.GetOtherParaValue(i, "DE");
                    if (p_MatePackage_QS.DE == "") p_MatePackage_QS.DE = m_parts.GetParaValue("DE_QT");

                    PE.WorkNum.clsMatePackage p_MatePackage_MH = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_MH.Name = "抹灰";
                    p_MatePackage_MH.Unit = "平方";
                    p_MatePackage_MH.Num = p_num;
                    //抹灰的定额
                    p_MatePackage_MH.DE = m_parts.GetOtherParaValue(i, "MH_DE");
                    if (p_MatePackage_MH.DE == "") p_MatePackage_MH.DE = m_parts.GetParaValue("DE_MH");
                    
                    PE.WorkNum.clsMatePackage p_MatePackage_JSJ_QS = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_JSJ_QS.Name = "砌筑脚手架";
                    p_MatePackage_JSJ_QS.Unit = "平方";
                    p_MatePackage_JSJ_QS.Num = p_num;
                    //脚手架的定额
                    p_MatePackage_JSJ_QS.DE = m_parts.GetOtherParaValue(i, "JSJ_DE");
                    if (p_MatePackage_JSJ_QS.DE == "") p_MatePackage_JSJ_QS.DE = m_parts.GetParaValue("DE_JSJ");
                                       
                    PE.WorkNum.clsMatePackage p_MatePackage_JSJ_MH = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_JSJ_MH.Name = "抹灰脚手架";
                    p_MatePackage_JSJ_MH.Unit = "平方";
                    p_MatePackage_JSJ_MH.Num = p_num;
                    //脚手架的定额
                    p_MatePackage_JSJ_MH.DE = m_parts.GetOtherParaValue(i, "JSJ_MHDE");
                    if (p_MatePackage_JSJ_MH.DE == "") p_MatePackage_JSJ_MH.DE = m_parts.GetParaValue("DE_JSJ_MH");

                    PE.WorkNum.clsMatePackage p_MatePackage_TJ = new PE.WorkNum.clsMatePackage();
                    p_MatePackage_TJ.Name = "踢角板或踢角线";
                    p_MatePackage_TJ.Unit = "平方/米";
                    p_MatePackage_TJ.Num = p_num;
                    //踢角板或踢角线的定额
                    p_MatePackage_TJ.DE = m_parts.GetOtherParaValue(i, "TJ_DE");
                    if (p_MatePackage_TJ.DE == "") p_MatePackage_TJ.DE = m_parts.GetParaValue("DE_TJ");
                    
                    //获得墙的砌筑部分
					clsCakeQ p_cakeQ=new clsCakeQ();
					// A row with a length is a main wall (CaleQT 1) built from its own columns.
					if(m_parts.GetOtherParaValue(j,"L")!="")
					{		
						p_cakeQ=GetCakeQ(j);
						p_cakeQ.CaleQT=1;//主墙
					}
					else
					{
						// A row without a length is a connecting wall. Its geometry comes from the
						// nearest row above that has a length, and this row's length, area,
						// thickness, skirting, plaster and skirting DE columns override it. If no
						// row above has a length, the blank clsCakeQ is used.
						for(int k=j-1;k>=0;k--)
						{
                            //找墙的起点
							if(m_parts.GetOtherParaValue(k,"L")!="")
							{
                                p_cakeQ = GetCakeQ(k);
								p_cakeQ.CaleQT=0;//连墙
								p_cakeQ.T_Len=m_parts.GetOtherParaValue(j,"T_Len");
								p_cakeQ.T_Area=m_parts.GetOtherParaValue(j,"T_Area");
								int p_BH=Project.clsPub.ToInt(m_parts.GetOtherParaValue(j,"BH"));
								// A positive BH replaces the thickness, while BH_WQ takes the row
								// value even when it is 0.
								if(p_BH>0) p_cakeQ.BH=p_BH;
								p_cakeQ.BH_WQ=p_BH;

                                p_cakeQ.T_DelTJ = m_parts.GetOtherParaValue(j, "T_DelTJ");
                                p_cakeQ.TJ_Kind = m_parts.GetOtherParaValue(j, "TJ_Kind");
                                p_cakeQ.T_Len_TJ = m_parts.GetOtherParaValue(j, "T_Len_TJ");
                                p_cakeQ.H_TJ = Project.clsPub.ToInt(m_parts.GetOtherParaValue(j, "H_TJ"));
                                p_MatePackage_MH.DE = m_parts.GetOtherParaValue(j, "MH_DE");
                                if (p_MatePackage_MH.DE == "") p_MatePackage_MH.DE = m_parts.GetParaValue("DE_MH");
                                p_MatePackage_TJ.DE = m_parts.GetOtherParaValue(j, "TJ_DE");
                                if (p_MatePackage_TJ.DE == "") p_MatePackage_TJ.DE = m_parts.GetParaValue("DE_TJ");

								break;
							}
						}
					}

					// Plastering by axis never produces masonry volume and measures skirting on
					// T_Len. Plastering by bay only switches skirting to T_Len.
					if(m_parts.Name=="墙体抹灰(按轴线计算)")
					{
					    p_cakeQ.CaleQT=0;
                        p_cakeQ.T_Len_TJ = p_cakeQ.T_Len;
					}
					else if(m_parts.Name=="墙体抹灰(按开间计算)")
					{
                        p_cakeQ.T_Len_TJ = p_cakeQ.T_Len;
					}


					string p_Place=m_parts.GetOtherParaValue(j,"Place");


                    //墙的工程量表达式
                    PE.WorkNum.clsWffs p_Wffs = new PE.WorkNum.clsWffs();
					// Only main walls add a masonry formula and set the calculation parameters.
					// The parameters are assigned anew for each main row, so a group keeps those
					// of its last main row.
					if(p_cakeQ.CaleQT==1)//墙的工程量表达式
					{
						//计算工程量参数填入列表
                        p_WorkNumPackage.WorkNumPara = new PE.WorkNum.clsWorkNumPara(m_parts.Name);
                        p_WorkNumPackage.WorkNumPara.PartsNum = p_WorkNumPackage.PartsNum;
						for(int k=0;k<p_WorkNumPackage.WorkNumPara.Count;k++)
						{
                            // Each parameter defined for the part name is filled from the wall by
                            // its code.
                            p_WorkNumPackage.WorkNumPara[k].AddValue(p_cakeQ.GetWorkNumParaValue(p_WorkNumPackage.WorkNumPara[k].Code));
						}

                        p_Wffs = new PE.WorkNum.clsWffs(p_cakeQ.GetWffs(),p_Place);                        
                        p_MatePackage_QS.AddWffs(p_Wffs);
					}

					//是否需要抹灰
					int p_MH_Kind=Project.clsPub.ToInt(m_parts.GetOtherParaValue(j,"MH_Kind"));
					if(p_MH_Kind!=0)
					{
                        PE.WorkNum.clsWffs p_Wffs_;
                        p_Wffs_ = new PE.WorkNum.clsWffs(p_cakeQ.GetWffs_MH(p_MH_Kind),p_Place);
                        p_MatePackage_MH.AddWffs(p_Wffs_);
					}

					//脚手架方式
					int p_JSJ_Kind=Project.clsPub.ToInt(m_parts.GetOtherParaValue(j,"JSJ_Kind"));
					// The masonry part always gets scaffolding, whatever JSJ_Kind says.
					if(m_parts.Name=="墙体(砌筑部分)")
					{
						p_JSJ_Kind=1;
					}
					if(p_JSJ_Kind!=0)
					{
						// Masonry scaffold is added only when OutQ is 0, but plaster scaffold is
						// added whenever scaffolding is on.
						if(p_cakeQ.OutQ==0)
						{
                            PE.WorkNum.clsWffs p_Wffs_;
                            p_Wffs_ = new PE.WorkNum.clsWffs(p_cakeQ.GetWffs_Staging_WithoutMH(), p_Place);
                            p_MatePackage_JSJ_QS.AddWffs(p_Wffs_);
						}
                        PE.WorkNum.clsWffs p_Wffs_2;
                        p_Wffs_2 = new PE.WorkNum.clsWffs(p_cakeQ.GetWffs_Staging_MH(), p_Place);
                        p_MatePackage_JSJ_MH.AddWffs(p_Wffs_2);
					}

					//踢角线或踢脚板的设置方式
					int p_TJ_Kind=Project.clsPub.ToInt(m_parts.GetOtherParaValue(j,"TJ_Kind"));
					if(p_TJ_Kind!=0)
					{
						// A positive skirting height means a board measured by area; otherwise it
						// is a line measured in metres.
						if(p_cakeQ.H_TJ>0)
						{
                            p_MatePackage_TJ.Name = "踢角板";
                            p_MatePackage_TJ.Unit = "平方";
						}
						else
						{
                            p_MatePackage_TJ.Name = "踢角线";
                            p_MatePackage_TJ.Unit = "米";
						}

                        PE.WorkNum.clsWffs p_Wffs_;
                        p_Wffs_ = new PE.WorkNum.clsWffs(p_cakeQ.GetWffs_TJ(p_TJ_Kind), p_Place);
                        p_MatePackage_TJ.AddWffs(p_Wffs_);
					}


                    // All five packages are added even when no formula was put into them.
                    p_WorkNumPackage.AddMatePackage(p_MatePackage_QS);
                    p_WorkNumPackage.AddMatePackage(p_MatePackage_MH);
                    p_WorkNumPackage.AddMatePackage(p_MatePackage_JSJ_QS);
                    p_WorkNumPackage.AddMatePackage(p_MatePackage_JSJ_MH);
                    p_WorkNumPackage.AddMatePackage(p_MatePackage_TJ);
					
					p_row=j;
				}

				// The outer loop resumes after the group's last row.
				i=p_row;
                p_WorkNumPackages.Add(p_WorkNumPackage);
			}
			return p_WorkNumPackages;
		}

		/// <summary>
		/// 获取墙的砌筑部分
		/// </summary>
		private clsCakeQ GetCakeQ(int p_index)
		{
			clsCakeQ p_cakeQ=new clsCakeQ();
			// Each value is read from the given row. Blank row values for height, dado height and
			// thickness fall back to the floor height or to the part-level settings.
			p_cakeQ.InC=m_parts.GetParaValue("InC");

			p_cakeQ.Work=m_work;
			string p_B1=m_parts.GetOtherParaValue(p_index,"B1");
			string p_B2=m_parts.GetOtherParaValue(p_index,"B2");
			string p_B3=m_parts.GetOtherParaValue(p_index,"B3");
			string p_B4=m_parts.GetOtherParaValue(p_index,"B4");
			p_cakeQ.SetB1(p_B1);
			p_cakeQ.SetB2(p_B2);
			p_cakeQ.SetB3(p_B3);
			p_cakeQ.SetB4(p_B4);


			// L and H may be expressions, and they are evaluated before conversion to int.
			p_cakeQ.L=Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index,"L")));//长度
			p_cakeQ.Hc=Project.clsPub.ToInt(Project.clsPub.CalExpression(m_parts.GetOtherParaValue(p_index,"H")));//高度

			if(p_cakeQ.Hc==0) p_cakeQ.Hc=m_Hc;
			p_cakeQ.H_QL=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"K_QL"));//墙裙
			if(p_cakeQ.H_QL==0) p_cakeQ.H_QL=Project.clsPub.ToInt(m_parts.GetParaValue("H_QL"));//墙裙(全局设定)
			p_cakeQ.Cross_GZ=m_parts.GetOtherParaValue(p_index,"K_GZ");//构造柱
			p_cakeQ.Cross_KZ=m_parts.GetOtherParaValue(p_index,"K_KZ");
			p_cakeQ.W=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"W"));//宽度
			p_cakeQ.DK=m_parts.GetOtherParaValue(p_index,"DK");//洞口
			p_cakeQ.DK_C=m_parts.GetOtherParaValue(p_index,"DK_C");//窗形
			p_cakeQ.DK_C_H=m_parts.GetOtherParaValue(p_index,"DK_C_H");//窗台高

			p_cakeQ.T_V=m_parts.GetOtherParaValue(p_index,"T_V");//体积(扣除窗门面积的)
			p_cakeQ.T_Len=m_parts.GetOtherParaValue(p_index,"T_Len");//净长度计算
			p_cakeQ.T_RealLen=m_parts.GetOtherParaValue(p_index,"T_RealLen");//实际工程量长度
			p_cakeQ.T_Area=m_parts.GetOtherParaValue(p_index,"T_Area");//面积
						
			p_cakeQ.T_DelTJ=m_parts.GetOtherParaValue(p_index,"T_DelTJ");//扣除踢角线或踢角板的长度

			p_cakeQ.BH=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"BH"));//墙厚
			if(p_cakeQ.BH==0) p_cakeQ.BH=Project.clsPub.ToInt(m_parts.GetParaValue("BH"));//墙厚
			
			p_cakeQ.OutQ=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"OutQ"));//墙体的方向

			p_cakeQ.Kind_Left=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"Kind_Left"));//脚手架类型（左侧）
			p_cakeQ.Kind_Right=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"Kind_Right"));//脚手架类型（右侧）
			p_cakeQ.L_Mao=Project.clsPub.ToInt(m_parts.GetParaValue("L_Mao"));//出檐

			p_cakeQ.T_Len_JSJ=m_parts.GetOtherParaValue(p_index,"T_Len_JSJ");

			p_cakeQ.Coe_JSJ=Project.clsPub.ToDouble(m_parts.GetParaValue("Coe_JSJ"));//脚手架系数

			p_cakeQ.TJ_Kind=m_parts.GetOtherParaValue(p_index,"TJ_Kind");//踢角线或踢角板设置
			p_cakeQ.T_Len_TJ=m_parts.GetOtherParaValue(p_index,"T_Len_TJ");//扣除后的净长度（用以计算踢角线或踢角板的长度）
			p_cakeQ.T_RealLen_TJ=m_parts.GetOtherParaValue(p_index,"T_RealLen_TJ");//实际踢角线或踢角板的长度
			p_cakeQ.H_TJ=Project.clsPub.ToInt(m_parts.GetOtherParaValue(p_index,"H_TJ"));//踢角板高度
			p_cakeQ.InDK_TJ=m_parts.GetParaValue("L_TJInDK");//是否内墙计入扣除踢角线(踢角板)
			return p_cakeQ;
		}
	}
}
