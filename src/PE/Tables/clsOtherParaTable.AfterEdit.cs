/*
 * Event handlers and a sync routine for a C1FlexGrid `m_f` whose grid column j (j ≥ 1) maps to
 * parameter `m_parts.OtherPara[j-1]`. When the selected cell changes, the handler decides whether
 * the cell is editable, builds per-column combo lists and shows the side button `m_button` for
 * some parameter kinds. It also moves the divider `m_lie` and, if `m_EnterKeyDown` is set, opens
 * the editor with a prefilled value. After an edit, input is normalized: rebar shorthand codes are
 * replaced and a default steel grade is inserted, metre columns are converted to mm, and
 * framed-column offset columns are filled. Then order codes and `m_parts.TableRow` are refreshed.
 * `SpanTable` writes the grid back into `m_parts.Table`, saving column widths and the largest row
 * ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;
using Project;
using PE.Para;
using PE.Parts;
using PE.Work;
using PE.Config;
using PE.Format;
using PE.Ico;
using PE.Sys;

namespace PE.Tables
{
	/// <summary>
	/// 构件信息表格
	/// </summary>
	public partial class clsOtherParaTable
	{

		///<doc path="//D[@Name='FlexCell_AfterRowColChange' and @Type='M']/*" />
		private void m_f_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			//防止输入法错误
			clsAPI.ChangeHalfKey(m_f.Handle);
			

			//如果打开帮助窗口
			if(clsPub.ShowHelpViewState==1)
			{
				// A `ShowHelpViewState` of 1 forces the help window visible, so the next check
				// loads help text for the current column.
				clsPub.HelpView.Visible=true;
			}
			//如果帮助窗口打开
			if(clsPub.HelpView.Visible==true && m_f.Col>0)
			{
				// The grid's column 0 is the row header, so parameter index is `Col-1`; the
				// `Col>0` guard keeps the index from going negative.
				PE.Para.clsBasePara p_Para=(PE.Para.clsBasePara)m_parts.OtherPara[m_f.Col-1];
				clsPub.HelpView.LoadText(clsPub.GetHelpInfo(m_parts.Name,p_Para.Name,"Col"));
			}

			// The button is hidden on every cell change; only the branches below show it again, so
			// it never stays beside a cell of another kind.
			m_button.Visible=false;
			
			if(m_f.Row>0 && m_f.Col>0)
			{
				//所有单元格都允许编辑
				this.m_f.AllowEditing=true;

				//准备适用于当前单元格的样式
				if(m_f.Row>0 && m_f.Col>0)
				{
					// Applies the style named "Style" plus the column number, e.g. "Style3" for
					// column 3, which the combo-list branches below create or replace.
					CellRange range_CurCell=this.m_f.GetCellRange(m_f.Row,m_f.Col,m_f.Row,m_f.Col);
					range_CurCell.Style=this.m_f.Styles["Style"+m_f.Col.ToString()];
				}

				//获取当前参数的属性
				PE.Para.clsTablePara p_TablePara=(PE.Para.clsTablePara)m_parts.OtherPara[m_f.Col-1];
				//设置该列的ComboList
				if(p_TablePara.ParaKind==Project.ParaKind.集中标注值.ToString())
				{
					// `RefValue` is a '|'-separated list of parameter names. Each non-empty value
					// from `GetParaValue` is parsed by `clsIco` and its `TagValue` appended after
					// a '|'. Tags x and y give "|x|y"; empty values are skipped.
					string strRefValue=p_TablePara.RefValue;
					string[] aRefPara= strRefValue.Split('|');
					string strNewComboList="";
					for(int i=0;i<aRefPara.Length;i++)
					{
						string strValue=m_parts.GetParaValue(aRefPara[i]);
						if(strValue!="")
						{
							clsIco p_Ico=new PE.Ico.clsIco(strValue);
							strValue=p_Ico.TagValue;
							strNewComboList=strNewComboList+"|"+strValue;
						}
					}
					//准备适用于当前单元格的样式
					CellStyle p_CellStyle_CurCell=this.m_f.Styles.Add("Style"+m_f.Col.ToString());
					//设置可编辑
					p_CellStyle_CurCell.DataType=typeof(string);
					//设置该列可以选择的ComboList
					p_CellStyle_CurCell.ComboList=strNewComboList;
					//准备适用于当前单元格的样式
					CellRange range_CurCell=this.m_f.GetCellRange(m_f.Row,m_f.Col,m_f.Row,m_f.Col);
					range_CurCell.Style=this.m_f.Styles["Style"+m_f.Col.ToString()];
				}

				//如果是模型参数
				if(p_TablePara.ParaKind==Project.ParaKind.模型.ToString())
				{
					
				}
				//如果是柱箍筋图元参数
				else if(p_TablePara.ParaKind==Project.ParaKind.柱箍筋图元.ToString())
				{
					//在弹出按钮
					Rectangle p_Rect_CurCell=this.m_f.GetCellRect(this.m_f.Row,this.m_f.Col);
					// Right-aligns the button inside the current cell rectangle at the cell's top,
					// 2 pixels shorter than the cell.
					m_button.Left=p_Rect_CurCell.Left+p_Rect_CurCell.Width-m_button.Width;
					m_button.Top=p_Rect_CurCell.Top;
					m_button.Height=p_Rect_CurCell.Height-2;
					m_button.Visible=true;
				}	
				//如果是参考模型
				//如果是工程量调整
				//如果是其他表
				//如果是计算结果设置
				else if(p_TablePara.ParaKind==Project.ParaKind.参考模型.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.工程量调整.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.其他表.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.计算结果设置.ToString()
					)
				{
					//显示选择按钮
					Rectangle p_Rect_CurCell=this.m_f.GetCellRect(this.m_f.Row,this.m_f.Col);
					m_button.Left=p_Rect_CurCell.Left+p_Rect_CurCell.Width-m_button.Width;
					m_button.Top=p_Rect_CurCell.Top;
					m_button.Height=p_Rect_CurCell.Height-2;
					m_button.Visible=true;
				}
				//如果是门窗
				else if(p_TablePara.ParaKind==Project.ParaKind.门窗.ToString())
				{
					CellRange p_Range=this.m_f.GetCellRange(m_f.Row,m_f.Col,m_f.Row,m_f.Col);
					p_Range.Style.ComboList="";
					//在弹出按钮
					Rectangle p_Rect_CurCell=this.m_f.GetCellRect(this.m_f.Row,this.m_f.Col);
					m_button.Left=p_Rect_CurCell.Left+p_Rect_CurCell.Width-m_button.Width;
					m_button.Top=p_Rect_CurCell.Top;
					m_button.Height=p_Rect_CurCell.Height-2;
					m_button.Visible=true;
				}
				//如果参数种类不作特殊处理
				else
				{
					//刷新构件工作区
					m_parts.PartsCell.RefreshViewWindows(false);	
				}

				/********特殊处理: 金属构件表 规格 显示列表 ******/
				//如果是金属构件表
				if(m_parts!=null && m_parts.Name=="金属构件表")
				{
					//如果是当前参数是规格
					if(p_TablePara.Name=="Spec")
					{
						//获取格式类
						clsMetal p_Metal=new clsMetal();
						//判断构件种类
						string strKind=clsPub.GetStringByObject(this.m_f[m_f.Row,m_f.Col-1]);
						//生成该构件种类的规格列表
						string strComboList=p_Metal.GetStr_Size(strKind);
						//如果生成的规格列表为空
						if(strComboList.IndexOf("|")<0)
						{
							// A size list with no '|' is treated as having no choices, so an empty
							// combo list is set. The metal kind is read from the column just left
							// of Spec.
							strComboList="";
						}
						//准备适用于当前单元格的样式
						CellStyle p_CellStyle_CurCell=this.m_f.Styles.Add("Style"+m_f.Col.ToString());
						//设置可编辑
						p_CellStyle_CurCell.DataType=typeof(string);
						//设置该列可以选择的ComboList
						p_CellStyle_CurCell.ComboList=strComboList;
						//准备适用于当前单元格的样式
						CellRange range_CurCell=this.m_f.GetCellRange(m_f.Row,m_f.Col,m_f.Row,m_f.Col);
						range_CurCell.Style=this.m_f.Styles["Style"+m_f.Col.ToString()];
					}
				}
				//如果是计算式
				else if(m_parts!=null && m_parts.Name=="计算式")
				{
					//如果是当前参数是计算式
					if(p_TablePara.Name=="Wffs")
					{
						//获取当前参数列的单元格区域位置
						Rectangle p_Rect_CurCell=this.m_f.GetCellRect(this.m_f.Row,this.m_f.Col);
						//在单元格右侧显示选标记
						m_button.Left=p_Rect_CurCell.Left+p_Rect_CurCell.Width-m_button.Width;
						m_button.Top=p_Rect_CurCell.Top;
						m_button.Height=p_Rect_CurCell.Height-2;
						m_button.Visible=true;
					}
				}
				else if(m_parts!=null && m_parts.Name=="平法梁(多梁连输)")
				{
					//如果是输入了构件名称的行 并且是第10列以后
					if(Project.clsPub.GetStringByObject(this.m_f[m_f.Row,1])!=""
						&& Project.clsPub.GetStringByObject(this.m_f[m_f.Row,1])!="*"
						&& m_f.Col>10)
					{
						//不允许修改
						this.m_f.AllowEditing=false;
					}
					else
					{
						// In the multi-beam table, a row whose column 1 holds a name other than
						// "*" is read-only beyond column 10; rows with an empty or "*" name stay
						// editable.
						this.m_f.AllowEditing=true;
					}
					
				}
			}
			//如果选择行列不可以编辑
			else
			{
				//不允许单元格被编辑
				this.m_f.AllowEditing=false;
			}
			

			//隐藏提示窗口1
			this.m_f_JInfo.Visible=false;
		
			//隐藏提示窗口2
			this.m_f_HSInfo.Visible=false;

			//如果选择行列可以编辑
			if(m_f.Col>0 && m_f.Row>=m_f.Rows.Fixed)
			{
				//显示竖直分割线
				Rectangle p_Rect_CurCell1=this.m_f.GetCellRect(this.m_f.Row,this.m_f.Col);
				// Lays the divider along the bottom edge of the current cell, starting after the
				// row-header column, with a fixed width of 1200.
				this.m_lie.Top=p_Rect_CurCell1.Top+p_Rect_CurCell1.Height-1;
				this.m_lie.Left=this.m_f.Cols[0].Width;
				this.m_lie.Width=1200;
				this.m_lie.Visible=true;
			}
			

			//如果按回车 可以编辑
			if(this.m_EnterKeyDown==true && m_f.Col>0 && m_f.Row>=m_f.Rows.Fixed)
			{
				// The editor opens on its own only when `m_EnterKeyDown` is set. The column
				// qualifies if it has no `RefValue` or is one of the listed kinds, but never for
				// 楼层 or 异型柱截面. The flag is reset below, so it acts on one cell change only.
				PE.Para.clsTablePara p_TablePara=(PE.Para.clsTablePara)m_parts.OtherPara[m_f.Col-1];
				//如果该列可以直接编辑
				if((p_TablePara.RefValue=="" 
					|| p_TablePara.ParaKind==Project.ParaKind.含参考值.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.更多列.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.参考模型.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.工程量调整.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.其他表.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.建筑做法.ToString()
					|| p_TablePara.ParaKind==Project.ParaKind.计算结果设置.ToString())
					&& p_TablePara.ParaKind!=Project.ParaKind.楼层.ToString()
					&& p_TablePara.ParaKind!=Project.ParaKind.异型柱截面.ToString())
				{
					//开始显示输入框
					this.m_f.StartEditing();

					//如果是名称
					if(p_TablePara.ParaKind==Project.ParaKind.位置.ToString()  && this.m_f.Editor.Text=="")
					{
						//添加位置标志
						clsInputSetup p_InputSetup=new clsInputSetup();
						// An empty 位置 cell starts with the `PlaceChar` from `clsInputSetup`
						// already typed.
						this.m_f.Editor.Text=p_InputSetup.PlaceChar;	
					}

					//如果是整层计算单板分割法 并且是编号列
					if(m_parts.Name=="整体楼板(单板分割法计算)" && m_f.Col==1)
					{
						//如果原来就有输入
						if(this.m_f.Editor.Text!="")
						{
						}
						//否则如果原来没有输入
						else
						{
							// An empty code in column 1 of the slab table is filled with `BCode`
							// plus the row number from `GetBCode`, with only the number selected.
							// `BCode` "B" and 7 give "B7" with "7" selected, so typing replaces
							// just the number.
							clsInputSetup p_InputSetup=new clsInputSetup();
							TextBox txt_Editor=(TextBox)this.m_f.Editor;
							string strRowNO=GetBCode(m_f.Row).ToString();
							txt_Editor.Text=p_InputSetup.BCode+strRowNO;
							txt_Editor.SelectionStart=p_InputSetup.BCode.Length;
							txt_Editor.SelectionLength=strRowNO.Length;
						}
					}
				}

				//恢复回车键的状态
				this.m_EnterKeyDown=false;

			}
			
			//如果禁止编辑 就把当前行列 不允许编辑
			if(m_Lock)
				this.m_f.AllowEditing=false;
						
		}

		///<doc path="//D[@Name='FlexCell_AfterEdit' and @Type='M']/*" />
		private void m_f_AfterEdit(object sender, RowColEventArgs e)
		{
			// Maps the edited grid column to its parameter the same way as the row/column-change
			// handler (`Col-1`).
			PE.Para.clsBasePara p_Para=(PE.Para.clsBasePara)m_parts.OtherPara[e.Col-1];
			
			//如果是钢筋信息
			if(p_Para.ParaKind==Project.ParaKind.钢筋信息.ToString())
			{
				string strNewValue=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]);
				
				//查找简码下标
				for(int i=0;i<this.Parts.Work.GJIndex.Count;i++)
				{
					// Every `GJIndex` record whose `Code` matches case-insensitively, has `State`
					// 1 and a non-empty `GJ` overwrites the cell. The loop does not stop, so the
					// last matching record wins.
					PE.Work.clsGJRecord p_Record=(PE.Work.clsGJRecord)this.Parts.Work.GJIndex[i];
					//如果匹配
					if(p_Record.Code.ToUpper()==strNewValue.ToUpper()
						&& p_Record.State==1
						&& p_Record.GJ!="")
					{
						//内容替换
						this.m_f[e.Row,e.Col]=p_Record.GJ;
						strNewValue=p_Record.GJ;
					}
				}

				//如果包含没有级别的钢筋
				if(strNewValue.Length>1 && strNewValue.IndexOf(m_sys.WithStr_A)<0
					&& strNewValue.IndexOf(m_sys.WithStr_B)<0
					&& strNewValue.IndexOf(m_sys.WithStr_C)<0
					&& strNewValue.IndexOf(m_sys.WithStr_L)<0 )
				{
					//获取默认级别
					string strDefaultRate=this.Parts.Work.GetWorkParaValue("DefaultRate");
					//如果是一级钢
					if(strDefaultRate=="一级钢")
						strDefaultRate=m_sys.WithStr_A;
					//如果是二级钢
					else if(strDefaultRate=="二级钢")
						strDefaultRate=m_sys.WithStr_B;
					//如果是三级钢
					else if(strDefaultRate=="三级钢")
						strDefaultRate=m_sys.WithStr_C;
					//如果是冷轧扭
					else if(strDefaultRate=="冷轧扭")
						strDefaultRate=m_sys.WithStr_L;

					//将输入的内容按+分割 在分割后的局部加上默认级别
					string[] aTemp=strNewValue.Split('+');
					// Each '+' part whose first character and remainder both convert to positive
					// integers gets the grade inserted after the first character. With grade g,
					// "420+316" becomes "4g20+3g16"; other parts are kept as typed. An
					// unrecognized `DefaultRate` is inserted as its raw text.
					string strOut="";
					for(int i=0;i<aTemp.Length;i++)
					{
						if(aTemp[i].Length>1 && Project.clsPub.ToInt(aTemp[i].Substring(0,1))>0 && Project.clsPub.ToInt(aTemp[i].Substring(1))>0)
							aTemp[i]=aTemp[i].Substring(0,1)+strDefaultRate+aTemp[i].Substring(1);

						if(strOut!="")
							strOut=strOut+"+"+aTemp[i];
						else
							strOut=aTemp[i];
					}
					
					//重组成新内容
					strNewValue=strOut;

					//内容值更改
					this.m_f[e.Row,e.Col]=strNewValue;
				}
				
				//格式验证
				clsTag p_Tag=new clsTag(strNewValue);
				// Empty values skip validation. An invalid value shows a warning, sets `e.Cancel`
				// and returns, so order codes and `TableRow` are not updated for that edit.
				if(strNewValue!="" && p_Tag.isValidate(strNewValue)==false)
				{
					clsPub.ShowWarning("输入的钢筋格式无效！");
					e.Cancel=true;
					return;
				}		
			}
			else
			{
				//处理计量列
				string strNewValue=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]);
				//如果是计量列
				if(strNewValue!="" && this.m_work.GetState_HaveMetreCol(this.m_parts.Name,e.Col))
				{
					//转换成 mm 为单位
					double d32N=Project.clsPub.ToDouble(Project.clsPub.CalExpression(strNewValue))*1000;
					//这里需要转换单位
					this.m_f[e.Row,e.Col]=d32N.ToString();
				}
			}

			//如果是框架柱 处理偏心尺寸
			if(m_parts.Name=="框架柱" || m_parts.Name=="框架柱(非平法)" 
				|| m_parts.Name=="框架柱连输" || m_parts.Name=="非平法框架柱连输" )
			{
				// The framed-column branches assume a fixed layout: B at column c, B1 at c+2, B2
				// at c+3; H at column c, H1 at c+3, H2 at c+4. Entering B with B1 and B2 both
				// empty splits B with integer division, so 401 gives 200 and 200.
				if(p_Para.Name=="B")
				{
					//获取参数值
					string strPara1=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col+2]);
					string strPara2=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col+3]);
					if(strPara1=="" && strPara2=="")
					{
						//获取值
						int iNewB=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
						if(iNewB>0)
						{
							//整理值
							int iValue1=iNewB/2;
							int iValue2=iNewB/2;
							//设置回当前表格
							this.m_f[e.Row,e.Col+2]=iValue1.ToString();
							this.m_f[e.Row,e.Col+3]=iValue2.ToString();
						}
					}
				}
				else if(p_Para.Name=="H")
				{
					//获取参数值
					string strPara1=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col+3]);
					// Same split for H into H1 and H2, which sit three and four columns to its
					// right.
					string strPara2=Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col+4]);
					if(strPara1=="" && strPara2=="")
					{
						//获取值
						int iNewH=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
						if(iNewH>0)
						{
							//整理值
							int iValue1=iNewH/2;
							int iValue2=iNewH/2;
							//设置回当前表格
							this.m_f[e.Row,e.Col+3]=iValue1.ToString();
							this.m_f[e.Row,e.Col+4]=iValue2.ToString();
						}
					}
				}
				//处理B1的偏离信息
				else if(p_Para.Name=="B1")
				{
					//获取输入参数值
					int iInputValue=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
					// A positive B1 with a positive B gives B2 = B − B1, e.g. B 500 and B1 200
					// write 300. The difference is written even when B1 exceeds B.
					if(iInputValue>0)
					{
						//获取B值
						int iB=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col-2]));
						if(iB>0)
						{
							//计算B2值
							int iB2=iB-iInputValue;
							//显示在B2 列
							this.m_f[e.Row,e.Col+1]=iB2.ToString();
						}
					}
				}
				//处理B2的偏离信息
				else if(p_Para.Name=="B2")
				{
					//获取输入参数值
					int iInputValue=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
					// Mirror of B1: B sits three columns left of B2, and B1 = B − B2 is written
					// one column to the left.
					if(iInputValue>0)
					{
						//获取B值
						int iB=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col-3]));
						if(iB>0)
						{
							//计算B1值
							int iB1=iB-iInputValue;
							//显示在B1 列
							this.m_f[e.Row,e.Col-1]=iB1.ToString();
						}
					}
				}
				//处理H1的偏离信息
				else if(p_Para.Name=="H1")
				{
					//获取输入参数值
					int iInputValue=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
					// H sits three columns left of H1; H2 = H − H1 is written one column to the
					// right.
					if(iInputValue>0)
					{
						//获取H值
						int iH=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col-3]));
						if(iH>0)
						{
							//计算H2值
							int iH2=iH-iInputValue;
							//显示在H2 列
							this.m_f[e.Row,e.Col+1]=iH2.ToString();
						}
					}
				}
				//处理H2的偏离信息
				else if(p_Para.Name=="H2")
				{
					//获取输入参数值
					int iInputValue=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col]));
					// H sits four columns left of H2; H1 = H − H2 is written one column to the
					// left.
					if(iInputValue>0)
					{
						//获取H值
						int iH=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(this.m_f[e.Row,e.Col-4]));
						if(iH>0)
						{
							//计算H1值
							int iH1=iH-iInputValue;
							//显示在H1 列
							this.m_f[e.Row,e.Col-1]=iH1.ToString();
						}
					}
				}
			}

			//更新序号列
			LoadOrderCode();

			//指向当前行
			int iCurRow=e.Row-this.m_f.Rows.Fixed;

			//确定构件工作区在指向行
			this.m_parts.TableRow=iCurRow;

			//处理计算式多行重设的情况
			if(m_parts.Name=="计算式")
			{
				// Receives the grid row, while `TableRow` above holds the zero-based data row
				// (grid row minus fixed rows).
				this.WorkOutOneRowWffs(e.Row);
			}


			
		}

		///<doc path="//D[@Name='FlexCell_ComboDropDown' and @Type='M']/*" />
		private void m_f_ComboDropDown(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			//处理下拉框时 光标停留在最后面
			if(this.m_f.Editor!=null)
			{
				//如果是下拉框内容 或者 是 |ture|false  格式
				PE.Para.clsTablePara p_TablePara=(PE.Para.clsTablePara)m_parts.OtherPara[e.Col-1];
				// A `RefValue` starting with '|' marks a fixed choice list. The editor is then
				// cast to a `ComboBox` and the caret is put after the text with nothing selected.
				if(p_TablePara.RefValue.Length>1 && p_TablePara.RefValue.Substring(0,1)=="|" )
				{
					ComboBox p_ComboBox=(ComboBox)this.m_f.Editor;
					p_ComboBox.SelectionStart=m_f.Editor.Text.Length;
					p_ComboBox.SelectionLength=0;
				}

				//编辑内容为空 选择列表中的第一个
				if(m_f.Editor.Text=="")
				{
					// An empty editor preselects the first list item.
					m_f.ComboBoxEditor.SelectedIndex=0;
				}
			}
		}

		///<doc path="//D[@Name='FlexCell_AfterScroll' and @Type='M']/*" />
		private void m_f_AfterScroll(object sender, RangeEventArgs e)
		{
			//当前行改变 隐藏分割线
			if(e.NewRange.r1!=e.OldRange.r1)
				this.m_lie.Visible=false;
		}


		///<doc path="//M[@Name='确定表格内容']/*" />
		public void SpanTable()
		{
			//如果没有构件
			if(this.m_parts==null)
				return;

			//如果没有列
			if(m_parts.Table.Columns.Count==0)
				return;

			//清空表格内容
			m_parts.Table.Rows.Clear();

			// Holds the largest ID found in the grid's last column among kept rows; it stays 0
			// when no row is kept.
			int iMaxRowID=0;
			
			//遍历表格行
			for(int i=m_f.Rows.Fixed;i<m_f.Rows.Count;i++)
			{

				//如果不是全空行
				bool bFindContent=false;

				DataRow drContent=m_parts.Table.NewRow();
				// Column 0 is the row header and is skipped; grid column j is stored in table
				// column "C"+(j−1).
				for(int j=1;j<m_f.Cols.Count;j++)
				{
					int iColIndex=j-1;
					
					string strValue=Project.clsPub.GetStringByObject(m_f[i,j]);
					// The last column is excluded from the content test, so a row whose only value
					// is in that column is dropped.
					if(strValue!="" && j<m_f.Cols.Count-1)
					{
						bFindContent=true;
					}	
					
					drContent["C"+iColIndex.ToString()]=strValue;
				}
				//找到内容
				if(bFindContent){
					// Only rows that are kept contribute to `iMaxRowID`; the last column is
					// converted with `ToInt` before comparing.
					m_parts.Table.Rows.Add(drContent);
					//确定最大行号
					int iCurRow=Project.clsPub.ToInt(Project.clsPub.GetStringByObject(m_f[i,m_f.Cols.Count-1]));
					if(iCurRow>iMaxRowID)
						iMaxRowID=iCurRow;
				}
				
			}

			//重新获取列宽度
			for(int j=1;j<m_f.Cols.Count-1;j++)
			{
				// Widths are copied back for parameter columns only; the last grid column is left
				// out.
				int iColIndex=j-1;
				PE.Para.clsTablePara p_Para=(PE.Para.clsTablePara)m_parts.OtherPara[iColIndex];
				p_Para.Width=m_f.Cols[j].Width;
			}



			// `MaxRowID` is set after the rows are rebuilt, since `m_parts.Table` was cleared at
			// the start.
			m_parts.MaxRowID=iMaxRowID;
		}
		

	}
}
