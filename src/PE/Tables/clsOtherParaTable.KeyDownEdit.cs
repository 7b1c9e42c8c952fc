/*
 * Handles key presses while a cell editor is open in a component's parameter grid m_f, where grid
 * column c edits parameter m_parts.OtherPara[c-1]. The single handler looks up the edited column's
 * parameter and then runs a chain of independent blocks. Some blocks depend on the component name
 * and some on the parameter's ParaKind. They copy or fill neighbouring cells, move Row or Col, add
 * rows, and open dialogs or pop-up lists. They set e.Handled to stop the grid's own handling, and
 * set the shared flag m_EnterKeyDown. Each block sees the Row, Col and editor text left by the
 * blocks before it, so their order matters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Project;
using PE.Component;

namespace PE.Tables
{
	/// <summary>
	/// 其他参数标签,注:一个标签的属性值的顺序必须与其他参数的顺序一致
	/// </summary>
	public partial class clsOtherParaTable
	{
		//参数编辑在显示了编辑框时,按键事件---------------------------------------
		private void m_f_KeyDownEdit(object sender,KeyEditEventArgs e)
		{
			// Only InputKind_B is read from these settings, to decide whether the SkipTo jump
			// below applies.
			PE.Sys.clsInputSetup _inputSetup = new PE.Sys.clsInputSetup(); //初始化输入设置类
			// The parameter is taken from the column as it is on entry; later blocks keep testing
			// this trace even after they have changed m_f.Col.
			Para.clsTablePara trace=(Para.clsTablePara)m_parts.OtherPara[m_f.Col-1];
			//部分参数按确定键时,自动跳入相关参数----
			if(e.KeyCode == Keys.Return) 
			{
				string Code=clsPub.GetStringByObject(m_f.Editor.Text);
				// Typing "*" in the Code column of this one component jumps straight to grid
				// column 5.
				if(Code=="*"&&trace.Name=="Code"&&this.Parts.Name=="剪力墙(新)")
				{
				
					e.Handled=true;
					m_EnterKeyDown=true;
					m_f.Col=5;
				}
				// AutoFillParaLst is a comma-separated list of parameter names. For each name, the
				// first column to the right with that name and an empty cell in this row gets the
				// editor text. The last grid column is never scanned, because it holds the row ID
				// (see the new-row step below).
				if(trace.AutoFillParaLst!="")//自动填充相关参数值
				{
					string[] v=trace.AutoFillParaLst.Split(',');
					for(int i=0;i<v.Length;i++)
					{
						string sa=v[i];
						for(int j=m_f.Col+1;j<m_f.Cols.Count-1;j++)
						{
							Para.clsTablePara c=(Para.clsTablePara)m_parts.OtherPara[j-1];
							if(c.Name==sa&& clsPub.GetStringByObject(m_f[m_f.Row,j])=="")
							{
								m_f[m_f.Row,j]=Code;
								break;
							}
						}
					}
				}
				// The jump goes to the first column to the right whose parameter is named SkipTo,
				// and only in SkipEnd input mode; if no such column exists, nothing moves.
				if(trace.SkipTo!=""&&_inputSetup.InputKind_B==Sys.InputKind.SkipEnd.ToString())//有跳转并且跳转方式为到尾跳转
				{
					for(int i=m_f.Col+1;i<m_f.Cols.Count-1;i++)
					{
						Para.clsTablePara c=(Para.clsTablePara)m_parts.OtherPara[i-1];
						if(c.Name==trace.SkipTo)
						{
							m_EnterKeyDown=true;
							e.Handled=true;
							m_f.Col=i;
							break;
						}
					}
				}
			}
			#region 引用图元----
			if(m_parts.Name=="整体楼板"||m_parts.Name=="整体楼板(单筋法)")
			{
				if(e.KeyCode == Keys.Return) 
				{
					if(trace.Name=="BJModel")
					{
						// The small code is turned into a model name. A name shorter than 7
						// characters is edited inline in an icon cell; a name of exactly 7 opens
						// the model selection dialog instead.
						string sss=Project.clsPub.GetModelNameBySmallCode(m_f.Editor.Text);
						if(sss!="" && sss.Length<7)
						{
							// Column Col+2 keeps the full icon string of the row. It is reused
							// only when its name matches the typed model, so earlier icon
							// parameters are kept.
							string icostr=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+2]);
							if(icostr!="")
							{
								Ico.clsIco cico= new PE.Ico.clsIco(icostr);
								if(cico.Name==sss)
									sss=icostr;
							}
							// Only one icon control lives in the grid at a time: the previous one
							// is removed and disposed before a new one is built.
							if(m_icoCell!=null)
							{
								if(m_f.Controls.Contains(m_icoCell.Cell))
								{
									m_f.Controls.Remove(m_icoCell.Cell);
									m_icoCell.Cell.Dispose();
								}
							}
							m_icoCell=new clsIcoCell(sss);
							if(!m_icoCell.ICO.IsNull)
							{
								m_icoCell.Visible=false;
								m_f.Controls.Add(m_icoCell.Cell);
								m_icoCell.State=IcoState.输入;
								m_icoCell.EndParaEnter +=new EventHandler(IcoEndParaEnter);
								// The row grows to the icon height plus 3 and the next column
								// widens to the icon width; neither is ever shrunk here.
								if(m_icoCell.ICO.Height>m_f.Rows[m_f.Row].Height)	m_f.Rows[m_f.Row].Height=m_icoCell.ICO.Height+3;
								if(m_icoCell.ICO.Width>m_f.Cols[m_f.Col+1].Width)	m_f.Cols[m_f.Col+1].Width=m_icoCell.ICO.Width;
								// The icon editor covers the column right after BJModel, inset by
								// 1 pixel and shrunk by 3 so that it sits inside the cell borders.
								m_f.Col=m_f.Col+1;
								Rectangle r=m_f.GetCellRect(m_f.Row,m_f.Col);
								m_icoCell.Move(r.Left+1,r.Top+1,r.Width-3,r.Height-3);
								m_icoCell.Visible=true;
								m_icoCell.ActiveEditPara();
							}							
						}
						else if(sss!=""&& sss.Length==7)
						{
							string bmod=Project.clsPub.GetBModelString(); //获取当前板配筋库
							string icostr=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+2]);
							if(icostr!="")
							{
								Ico.clsIco cico= new PE.Ico.clsIco(icostr);
								if(cico.Name==sss)
									sss=icostr;
							}
							// On OK the small code goes to Col+1 and the icon string to Col+2.
							// When the icon has a Tag, its TagValue replaces Col+1. The cursor
							// then moves to column 1 of the next row, unless this is the last row.
							Form.frmSelectModel f=new PE.Form.frmSelectModel(bmod,sss);
							f.DefaultRate=m_work.GetWorkParaValue("DefaultRate"); //输入默认文件中需要的缺省调整系数
							if(f.ShowDialog()==DialogResult.OK)
							{
								m_f[m_f.Row,m_f.Col+1]=f.SmallIcoCode;
								m_f[m_f.Row,m_f.Col+2]=f.IcoString;
								Ico.clsIco ic=new Ico.clsIco(f.IcoString);
								if(ic.Tag!="")
								{
									m_f[m_f.Row,m_f.Col+1]=ic.TagValue;
								}
								if(m_f.Row<m_f.Rows.Count-1)
								{
									m_f.Row=m_f.Row+1;
									m_f.Col=1;
								}
							}
							
						}
					}
					else if(trace.Name=="Code")
					{
						int currRow=m_f.Row;
						int currCol=m_f.Col;
						string code=m_f.Editor.Text;
						// Searches upward from the row above to the first non-fixed row. Only the
						// nearest row with the same code supplies the five named parameters before
						// the row model is refreshed.
						for(int r=m_f.Row-1;r>=m_f.Rows.Fixed;r--)
						{
							if(clsPub.GetStringByObject(m_f[r,currCol])==code)
							{
								CallGrideCellValue(currRow,r,"BJModel");
								CallGrideCellValue(currRow,r,"Ico_Str");
								CallGrideCellValue(currRow,r,"J");
								CallGrideCellValue(currRow,r,"J_FenBu");
								CallGrideCellValue(currRow,r,"Len_FenBuJ");
								RefreshRowModel(currRow);
								break;
							}
						}
					}
				}
			}
			else if(m_parts.Name=="整体楼板(单板分割法计算)")
			{
				if(e.KeyCode == Keys.Return) 
				{
					// This component uses fixed column numbers instead of parameter names.
					int currRow=m_f.Row;
					int currCol=m_f.Col;
					if(currCol==1)
					{
						string code=m_f.Editor.Text;
						// When the code equals the code of the row above, columns 2–13 are copied
						// from that row and the cursor jumps to column 14.
						if(code==clsPub.GetStringByObject(m_f[m_f.Row-1,1]))
						{
							m_f[m_f.Row,2]=clsPub.GetStringByObject(m_f[m_f.Row-1,2]);
							m_f[m_f.Row,3]=clsPub.GetStringByObject(m_f[m_f.Row-1,3]);
							m_f[m_f.Row,4]=clsPub.GetStringByObject(m_f[m_f.Row-1,4]);
							m_f[m_f.Row,5]=clsPub.GetStringByObject(m_f[m_f.Row-1,5]);
							m_f[m_f.Row,6]=clsPub.GetStringByObject(m_f[m_f.Row-1,6]);
							m_f[m_f.Row,7]=clsPub.GetStringByObject(m_f[m_f.Row-1,7]);
							m_f[m_f.Row,8]=clsPub.GetStringByObject(m_f[m_f.Row-1,8]);
							m_f[m_f.Row,9]=clsPub.GetStringByObject(m_f[m_f.Row-1,9]);
							m_f[m_f.Row,10]=clsPub.GetStringByObject(m_f[m_f.Row-1,10]);
							m_f[m_f.Row,11]=clsPub.GetStringByObject(m_f[m_f.Row-1,11]);
							m_f[m_f.Row,12]=clsPub.GetStringByObject(m_f[m_f.Row-1,12]);
							m_f[m_f.Row,13]=clsPub.GetStringByObject(m_f[m_f.Row-1,13]);
							e.Handled = true;
							m_f.Col=14;
						}
					}
					else if(currCol==14||currCol==16)
					{
						// Columns 14/15 and 16/17 are code/value pairs. The search starts at the
						// current row and goes up; the first row where either code column matches
						// supplies its value to currCol+1, and the cursor moves 2 columns.
						// Example: typing "A" in column 16, where row 5 has "A" in column 14,
						// copies row 5 column 15 into column 17.
						string strcot=m_f.Editor.Text;
						if(strcot!="")
						{
							for(int j=m_f.Row;j>=m_f.Rows.Fixed;j--)
							{
								if(clsPub.GetStringByObject(m_f[j,14])==strcot)
								{
									m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,15]);
									m_EnterKeyDown=true;
									e.Handled=true;
									m_f.Col=m_f.Col+2;
									break;
								}
								else if(clsPub.GetStringByObject(m_f[j,16])==strcot)
								{
									m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,17]);
									m_EnterKeyDown=true;
									e.Handled=true;
									m_f.Col=m_f.Col+2;
									break;
								}
							}
						}
					}
					else if(currCol==18||currCol==23||currCol==28||currCol==33)
					{
						// Columns 18, 23, 28 and 33 start four groups of five columns each, with
						// the code followed by three value columns. The rows above are searched
						// first in the same group only; a match copies its three values and moves
						// the cursor 5 columns to the next group.
						string strcot=m_f.Editor.Text;
						if(strcot!="")
						{
							bool b_edite=false;
							for(int j=m_f.Row-1;j>=m_f.Rows.Fixed;j--)
							{
								if(clsPub.GetStringByObject(m_f[j,currCol])==strcot)
								{	
									m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,currCol+1]);
									m_f[currRow,currCol+2]=clsPub.GetStringByObject(m_f[j,currCol+2]);
									m_f[currRow,currCol+3]=clsPub.GetStringByObject(m_f[j,currCol+3]);
									b_edite=true;
									m_EnterKeyDown=true;
									e.Handled=true;
									m_f.Col=m_f.Col+5;
									break;
								}
							}
							if(!b_edite)
							{
								// The fallback search includes the current row and checks all four
								// groups in order. Example: a code typed in column 23 that matches
								// column 18 of row j copies row j columns 19–21 into columns
								// 24–26.
								for(int j=m_f.Row;j>=m_f.Rows.Fixed;j--)
								{
									if(clsPub.GetStringByObject(m_f[j,18])==strcot)
									{
										m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,19]);
										m_f[currRow,currCol+2]=clsPub.GetStringByObject(m_f[j,20]);
										m_f[currRow,currCol+3]=clsPub.GetStringByObject(m_f[j,21]);
										e.Handled=true;
										m_f.Col=m_f.Col+5;
										m_EnterKeyDown=true;
										break;
									}
									else if(clsPub.GetStringByObject(m_f[j,23])==strcot)
									{
										m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,24]);
										m_f[currRow,currCol+2]=clsPub.GetStringByObject(m_f[j,25]);
										m_f[currRow,currCol+3]=clsPub.GetStringByObject(m_f[j,26]);
										e.Handled=true;
										m_f.Col=m_f.Col+5;
										m_EnterKeyDown=true;
										break;
									}
									else if(clsPub.GetStringByObject(m_f[j,28])==strcot)
									{
										m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,29]);
										m_f[currRow,currCol+2]=clsPub.GetStringByObject(m_f[j,30]);
										m_f[currRow,currCol+3]=clsPub.GetStringByObject(m_f[j,31]);
										e.Handled=true;
										m_f.Col=m_f.Col+5;
										m_EnterKeyDown=true;
										break;
									}
									else if(clsPub.GetStringByObject(m_f[j,33])==strcot)
									{
										m_f[currRow,currCol+1]=clsPub.GetStringByObject(m_f[j,34]);
										m_f[currRow,currCol+2]=clsPub.GetStringByObject(m_f[j,35]);
										m_f[currRow,currCol+3]=clsPub.GetStringByObject(m_f[j,36]);
										e.Handled=true;
										m_f.Col=m_f.Col+5;
										m_EnterKeyDown=true;
										break;
									}
								}
							}
						}
					}
				}
			}
			else if(m_parts.Name=="平法梁(多梁连输)")
			{
				if(e.KeyCode == Keys.Return) 
				{
					// Column 1 left empty or "*" skips straight to column 11. Enter in column 10
					// on a row that has a code moves to column 11 of the next row, adding a row
					// when on the last one.
					if(e.Col==1&&(m_f.Editor.Text==""||m_f.Editor.Text=="*"))
					{
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=11;
					}
					else if(e.Col==10&&clsPub.GetStringByObject(m_f[e.Row,1])!=""&&clsPub.GetStringByObject(m_f[e.Row,1])!="*")
					{
						if(e.Row<m_f.Rows.Count-1)
						{
							m_f.Row=e.Row+1;
						}
						else //当编辑的是最后一行 则新加一行 并把焦点树值最后一行
						{
							m_f.Rows.Count+=1;
							m_f.Row=e.Row+1;
						}
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=11;				
					}
					else if(e.Col==14&&m_f.Editor.Text=="")
					{
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=m_f.Col+2;
					}
				}
			}
			else if(m_parts.Name=="平法基础梁(多梁连输)")
			{
				if(e.KeyCode == Keys.Return) 
				{
					// Same navigation as the multi-beam case above, except that "*" in column 1
					// gets no special treatment here.
					if(e.Col==1&&m_f.Editor.Text=="")
					{
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=11;
					}
					else if(e.Col==10&&clsPub.GetStringByObject(m_f[e.Row,1])!="")
					{
						if(e.Row<m_f.Rows.Count-1)
						{
							m_f.Row=e.Row+1;
						}
						else //当编辑的是最后一行 则新加一行 并把焦点树值最后一行
						{
							m_f.Rows.Count+=1;
							m_f.Row=e.Row+1;
						}
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=11;				
					}
					else if(e.Col==14&&m_f.Editor.Text=="")
					{
						e.Handled=true;
						m_EnterKeyDown=true;
						m_f.Col=m_f.Col+2;
					}
				}
			}
			#endregion 
			//回车内容有变化，提示重新引用数据
			if(e.KeyCode == Keys.Return) 
			{
				if(m_f.Editor !=null)
				{
					string txt = m_f.Editor.Text;
					//管线表 如果是 "..." 表示 用上行数据,则退出判断
					if((m_parts.Name == "管线表") && ( txt.Length >=3 ) && (txt.Substring(0,3)=="..."))
					{
						//没有操作
					}
					else
					{
						// ".n" copies the value of this column from the nearby row whose column 0
						// holds n. Example: for ".3", the code walks up to the nearest row marked
						// 1 in column 0 and steps up one more row if the row above it is marked 0.
						// It then scans down from that row to the first row marked 3 and copies
						// that row's cell. Without a marked row the scan starts at row 1.
						if((txt.Length>1)&&(txt.Substring(0,1) ==".")) //当使用 .n 值时,用临近行 指定值
						{
							int cp= clsPub.ToInt(txt.Substring(1)); //要取的值
							int r0 = 1;
							int k=m_f.Row;
							while(k > 0)  //从当前往上找 找到起始点
							{
								if(clsPub.ToInt(m_f[k,0])== 1)
								{
									r0 = k;
									break;
								}
								k--;
							}
							if((r0 > m_f.Rows.Fixed)&&(clsPub.ToInt(m_f[r0-1,0])==0)) //明细项起点需要再 - 1
							{ r0 -=1;}
							//然后逐行往下搜 起始行 到 r0. r0 是明细项起点
							for(int i=r0;i<m_f.Rows.Count;i++)
							{
								if(clsPub.ToInt(m_f[i,0])==cp)
								{
									m_f.Editor.Text = clsPub.GetStringByObject(m_f[i,m_f.Col]); //替换
									
									// For this kind, the column after the edited one holds a fixed
									// name, so it is copied along with the value.
									if(trace.ParaKind==Project.ParaKind.柱箍筋图元.ToString())
									{
										m_f[m_f.Row,m_f.Col+1] = m_f[i,m_f.Col+1]; //柱子后面一列存固定编号的名称，同时需要补上
									}
									break;
								}
							}
						}
					}
									
					if(trace.ParaKind==ParaKind.定额.ToString()) 
					{
                        PE.Config.clsDEIndex DEIndex = new PE.Config.clsDEIndex();
						string DE_KEY = m_parts.GetParaValue("DEKind"); //显示定额库的关键字
						// The library key comes from the component's DEKind. For 计算式 it is
						// overridden by the row's own DEKey cell when that cell is not empty.
						string Key=DEIndex.GetDEKey(DE_KEY);
						if(m_parts.Name=="计算式")
						{
							string deKey=clsPub.GetStringByObject(m_f[m_f.Row,m_parts.GetOtherParaIndex("DEKey")]);
							if(deKey!="") 
							{
								Key=deKey;
							}
						}
						string code =m_f.Editor.Text;
						PE.DE.clsDEInfo dei=new PE.DE.clsDEInfo();
						//自动换定额库范围
						bool is_change=false;
						// GetDECode(Key) sets how many hyphen-separated parts a code needs: with
						// 2, one '-' is required; with 3, two are. While too few hyphens are
						// present, Enter only appends '-' and leaves the editor open with the
						// caret at the end. Example: "5" becomes "5-".
						if(clsPub.ToInt(code)>0&&clsPub.GetCharInStringCount(code,"-")<1&&DEIndex.GetDECode(Key)==2)
						{
							 m_f.Editor.Text=m_f.Editor.Text+"-";
                            TextBox tt=(TextBox)m_f.Editor;
                            tt.SelectionStart=m_f.Editor.Text.Length;
							e.Handled=true;
							return;
						}
						else if(clsPub.ToInt(code)>0&&clsPub.GetCharInStringCount(code,"-")<2&&DEIndex.GetDECode(Key)==3)
						{
							 m_f.Editor.Text=m_f.Editor.Text+"-";
                            TextBox tt=(TextBox)m_f.Editor;
                            tt.SelectionStart=m_f.Editor.Text.Length;
							e.Handled=true;
							return;
						}
						else if(clsPub.ToInt(code)>0&&clsPub.GetCharInStringCount(code,"-")>=1&&DEIndex.GetDECode(Key)==2)
						{
							is_change=true;
						}
						else if(clsPub.ToInt(code)>0&&clsPub.GetCharInStringCount(code,"-")>=2&&DEIndex.GetDECode(Key)==3)
						{
							is_change=true;
						}
						if(is_change)
						{
							code =m_f.Editor.Text;
							// A hyphen count equal to GetDECode is one more than required, so a
							// trailing '-' is stripped. The PBHS list is then shown, and "." plus
							// the default code is pre-selected so that typing replaces it.
							if(clsPub.GetCharInStringCount(code,"-")==DEIndex.GetDECode(Key)) //如果是单个定额，需要判断是否有附加 说明，
							{
								if(code.EndsWith("-")) //如果最后一位时减号，则去掉
								{
									code=code.Substring(0,code.Length-1);
									m_f.Editor.Text=code;
								}
								PE.DE.clsHSInfo hsInfo=new PE.DE.clsHSInfo("PBHS",code,Key);
								if(hsInfo.Count>0) //未选定,但超一个说明库时
								{
									e.Handled=true;
									ShowHSInfo(hsInfo);
									if(hsInfo.HSKind=="PBHS"&&!code.EndsWith(".")) //号属于说明库时，并且需要特殊操作时，直接选择，不用再进入
									{
                                        m_f.Editor.Text=code+"."+hsInfo.DefaultCode.ToString();
                                        TextBox tt=(TextBox)m_f.Editor;
                                        tt.SelectionStart=code.Length+1;
                                        tt.SelectionLength=hsInfo.DefaultCode.ToString().Length;
									}
									return;
								}
							}
							else //使用了DE式
							{
								//查有没有完整式
								if(clsPub.GetCharInStringCount(code,".")<=0)
								{
                                    PE.DE.clsHSInfo hsInfo=new PE.DE.clsHSInfo("DEHS",code,Key);
                                    if(hsInfo.Count>0) //未选定,但超一个说明库时
                                    {
                                        e.Handled=true;
                                        ShowHSInfo(hsInfo);
                                        if(hsInfo.HSKind=="DEHS"&&!code.EndsWith("-")) //号属于说明库时，并且需要特殊操作时，直接选择，不用再进入
                                        {
                                            m_f.Editor.Text=code+"-";
                                            TextBox tt=(TextBox)m_f.Editor;
                                            tt.SelectionStart=code.Length+1;
                                        }
                                        return;
                                    }
                                    hsInfo=new PE.DE.clsHSInfo("PBHS",code,Key);
                                    if(hsInfo.Count>0) //未选定,但超一个说明库时
                                    {
                                        e.Handled=true;
                                        ShowHSInfo(hsInfo);
                                        if(hsInfo.HSKind=="PBHS"&&!code.EndsWith(".")) //号属于说明库时，并且需要特殊操作时，直接选择，不用再进入
                                        {
                                            m_f.Editor.Text=code+"."+hsInfo.DefaultCode.ToString();
                                            TextBox tt=(TextBox)m_f.Editor;
                                            tt.SelectionStart=code.Length+1;
                                            tt.SelectionLength=hsInfo.DefaultCode.ToString().Length;
                                        }
                                        return;
                                    }
							    }
							}
						}							
						// When a multiplier dialog returns a nonzero factor, the text becomes code
						// + "/" + WithDE + any ".suffix" + "*" + factor. Example: "X.2" with 1.1
						// gives "X/" + WithDE + ".2*1.1".
						PE.DE.clsBSHS bsCode=new PE.DE.clsBSHS(code,Key); //倍数号(75605*1.1)
						if(bsCode.BaseNum>0)
						{
                            PE.DE.frmBSHS f=new PE.DE.frmBSHS();
							f.DEName =bsCode.DEName;
							f.Title = bsCode.Title;
							f.BaseNum = bsCode.BaseNum;
							f.NumScale = bsCode.NumScale;
							if(f.ShowDialog()==DialogResult.OK)
							{
								string val="";
								string[] v=code.Split('.');
								if(v.Length>1)
								{
									val="."+v[1];
								}
								double b=f.BS;
                                string s="";
								if(b!=0)
								{
									s =  "*" + b.ToString();
									m_f.Editor.Text = code +"/"+bsCode.WithDE+val+s;
								}
							}
						}
						// FillDEInfo gets the code as it stood before any multiplier rewrite of
						// the editor text.
						FillDEInfo(code,Key);
						//添加ZYJS计算式的定额库列----NEW 
						if(m_parts.Name=="计算式")
						{
							// The key used is stored in the row's DEKey cell. Codes starting with
							// QT or BC move one column; all others move three. Returning here
							// skips the new-row and link steps below.
							m_f[m_f.Row,m_parts.GetOtherParaIndex("DEKey")]=Key;
							if((code.Length>=2)&&(code.Substring(0,2).ToUpper()=="QT" || code.Substring(0,2).ToUpper()=="BC")) //下一行,测试除外
							{
								m_f.Col+=1;
							}
							else
							{
								m_f.Col=m_f.Col+3;
							}
							m_f.StartEditing();
							e.Handled=true;
							return;
						}
					}
					// A positive number n typed here is replaced by entry n of RefValue split on
					// '|'. Entry 0 can never be chosen, and numbers past the end leave the text as
					// typed. Example: "a|b|c" with "2" gives "c".
					if(m_parts.Name=="条形基础 v1"&&(trace.Name=="Kind_Left"||trace.Name=="Kind_Right"))
					{
						int i=clsPub.ToInt(txt);
						if(i>0)
						{
							string[] v= (trace.RefValue).Split('|');
							if(i<v.Length) m_f.Editor.Text=v[i];
						}
					}
					if(m_parts.Name=="计算式"&&trace.Name=="Wffs")
					{
						// Enter in Wffs jumps straight to the SM column and reopens the editor.
						m_f.Col=GetGrideColByParaName("SM");
						m_f.StartEditing();
						e.Handled=true;
						return;
					}
				}
				// Enter on the last editable column of the last row appends a row. Its hidden last
				// column gets the value from GetMaxRowID, and then the order codes are reloaded.
				if(m_f.Row==m_f.Rows.Count-1&&m_f.Col==m_f.Cols.Count-2)
				{
					int maxI=GetMaxRowID();
					m_f.Rows.Count+=1;	
					m_f[m_f.Rows.Count-1,m_f.Cols.Count-1]=maxI.ToString();
					LoadOrderCode();
				}
				#region 可调系数编号的链接操作----------
				// Linking runs only when every cell to the right of this one in the row is still
				// empty; the loop stops at the first non-empty cell.
				if(trace.ParaKind==Project.ParaKind.可调式编号.ToString()&&m_f.Editor!=null)
				{
					if(m_f.Editor.Text!="")
					{
						string s="";
						for(int i=m_f.Col+1;i<m_f.Cols.Count-1;i++)
						{
							s+=clsPub.GetStringByObject(m_f[m_f.Row,i]);
							if(s!="") break;
						}
						if(s=="")
						{
							// The first earlier row with the same code, ignoring case, is copied
							// in full over columns 1 to Cols.Count-2.
							for(int i=m_f.Rows.Fixed;i<m_f.Row;i++)
							{
								string ss=clsPub.GetStringByObject(m_f[i,m_f.Col]);
								if(ss.ToUpper()==m_f.Editor.Text.ToUpper())
								{
									for(int k=1;k<m_f.Cols.Count-1;k++)
									{
										m_f[m_f.Row,k]=m_f[i,k];
									}
									RefreshRowModel(m_f.Row);
									int currRow=m_f.Row;
									// Rows after the match that have an empty code belong to it.
									// Each one is inserted below the current row and copied,
									// stopping at the next row that has a code.
									for(int j=i+1;j<m_f.Row;j++)
									{
										if(clsPub.GetStringByObject(m_f[j,m_f.Col])=="") 
										{
											currRow=currRow+1;
											AddRow(currRow);
											for(int k=1;k<m_f.Cols.Count-1;k++)
											{
												m_f[currRow,k]=m_f[j,k];
											}
											RefreshRowModel(currRow);
										}
										else
											break;
									}
									s=m_f.Editor.Text;
									int location=0;
									// The selection starts at the first character that converts to
									// a positive integer, so typing replaces the number part of
									// the code.
									for(int j=0;j<s.Length;j++)
									{
										if(clsPub.ToInt(s.Substring(j,1))>0)
										{
											location=j;
											break;
										}
									}
									TextBox tt=(TextBox)m_f.Editor;
									tt.SelectionStart=location;
									tt.SelectionLength=s.Length;
									e.Handled = true;
									break;
								}
							}
						}
					}
				}
				#endregion
			}
			#region 编辑公式规格时按F6钮关联添加()供输入整体规格--all

			if(trace.ParaKind==Project.ParaKind.公式.ToString())
			{
				if(e.KeyCode==Keys.F6)
				{
					// F6 appends "()" and puts the caret between the brackets.
					m_f.Editor.Text=m_f.Editor.Text+"()";
                    TextBox tt=(TextBox)m_f.Editor;
                    tt.SelectionStart=m_f.Editor.Text.Length-1;
				}
			}
			#endregion
			#region  当输入时判断
			if(m_f.Editor != null)
			{
				// The two TextChanged handlers are on each editor once (taken off first, so that no
				// key press adds them again).
				m_f.Editor.TextChanged -=new EventHandler(m_f_TextChanged);
				m_f.Editor.TextChanged -=new EventHandler(m_f_TextChanged_GJ);
				m_f.Editor.TextChanged +=new EventHandler(m_f_TextChanged);
				m_f.Editor.TextChanged +=new EventHandler(m_f_TextChanged_GJ);
				CellRange r=m_f.GetCellRange(m_f.Row,m_f.Col,m_f.Row,m_f.Col);
				// Applies to drop-down cells whose list does not start with '|' and has at least
				// two entries. Keys 49–57 are the top-row digits 1–9 and 97–105 are the
				// numeric-pad digits 1–9, both mapped to a zero-based index. Example: "3" picks
				// the third entry.
				if(r.Style!=null&&r.Style.ComboList!=""&&r.Style.ComboList.Substring(0,1)!="|"&&r.Style.ComboList.IndexOf("|")>0)
				{
					int k=e.KeyValue;
					int j=-1;
					if(k>=49&&k<= 57)
					{
						j=k-49;
					}
					else if(k>=97&&k<=105)
					{
						j=k-97;
					}
					if(j>=0)
					{
						string combList=r.Style.ComboList;
						string[] v=combList.Split('|');
						if(j<v.Length)
						{
							m_f.StartEditing();
							if(m_f.Editor!=null)m_f.Editor.Text=v[j];
						}
						// The digit is consumed even when its index lies past the end of the list.
						e.Handled=true;
					}
				}
			}
			#endregion
			#region 刷新钢筋库的--全局用
			if(e.KeyCode == Keys.Up)
			{
				// While a reference list is visible, Up and Down move through it instead of the
				// grid; the J list is checked before the HS list.
				if(m_f_JInfo.Visible) //j
				{
					e.Handled=true;
					MoveRefJRow("Up");
				}
				else if(m_f_HSInfo.Visible) //Code
				{
					e.Handled=true;
					MoveHSInfoRow("Up");
				}
			}
			if(e.KeyCode == Keys.Down)
			{
				if(m_f_JInfo.Visible)
				{
					e.Handled=true;
					MoveRefJRow("Down");
				}
				else if(m_f_HSInfo.Visible)
				{
					e.Handled=true;
					MoveHSInfoRow("Down");
				}
			}
			#endregion
			#region 如果是参考图集需要在传递键盘0并进入编辑时不断进入图集参考对话框----
			// ProcessKey is included so that a 0 typed through an input method still opens the
			// dialogs.
			if(e.KeyCode == Keys.D0||e.KeyCode == Keys.NumPad0||e.KeyCode == Keys.ProcessKey) 
			{
				if(trace.ParaKind==Project.ParaKind.参考模型.ToString()) //打开参考图集界面---
				{
					// Col is saved before EndEdit and set back after it, so the dialog acts on the
					// cell being edited. e.Handled stays false.
					int currCol=this.m_f.Col;
					EndEdit();
					m_f.Col=currCol;
					CallRefIco();
					e.Handled = false;
				}
				else if(trace.ParaKind==ParaKind.工程量调整.ToString()) //工程量调整功能
				{
					int currCol=this.m_f.Col;
					EndEdit();
					m_f.Col=currCol;
					// The tune-up dialog starts from the result stored in the next column, or from
					// RefValue when that is empty.
					string v=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
					if(v=="")
					{
						v=trace.RefValue;
					}
					Form.frmWorkNumTuneUp f=new PE.Form.frmWorkNumTuneUp(v);
					DialogResult dr=f.ShowDialog();
					if(dr==DialogResult.OK)
					{
						m_f[m_f.Row,m_f.Col]=f.TagStr;
						m_f[m_f.Row,m_f.Col+1]=f.ResultStr;
					}
					m_f.StartEditing();
					e.Handled = false;
				}
				else if(trace.ParaKind==ParaKind.其他表.ToString()) //砌体墙系统设置 
				{
					if(trace.RefValue=="墙体设置表") //砌体墙系统设置
					{
						int currCol=this.m_f.Col;
						EndEdit();
						m_f.Col=currCol;
						string v=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
						PE.Form.frmSetup_QT f=new Form.frmSetup_QT(v);
						f.ShowDialog();
						if(f.ClickSure)
						{
							// A confirmed setup writes "1" into this cell and the setup string
							// into the next one.
							m_f[m_f.Row,m_f.Col]="1";
							m_f[m_f.Row,m_f.Col+1]=f.SetupStr;
						}
						m_f.StartEditing();
						e.Handled = false;
					}
					else if(trace.RefValue=="间隔墙设置表") //间隔墙系统设置
					{
						int currCol=this.m_f.Col;
						EndEdit();
						m_f.Col=currCol;
						string v=clsPub.GetStringByObject(m_f[m_f.Row,m_f.Col+1]);
						PE.Form.frmSetup_QT_Other f=new Form.frmSetup_QT_Other(v);
						DialogResult dr=f.ShowDialog();
						if(dr==DialogResult.OK)
						{
							m_f[m_f.Row,m_f.Col]="1";
							m_f[m_f.Row,m_f.Col+1]=f.SetupStr;
						}
						m_f.StartEditing();
						e.Handled = false;
					}
				}
			}
			#endregion
			#region 最后一列 按回车 下一空位 ------
			if(m_f.Row>=m_f.Rows.Fixed&&m_f.Col>0)
			{
				if(e.KeyCode == Keys.Return)
				{
					if(e.Col < m_f.Cols.Count-2) //还不是最后一列,如果累计宽度超出，则先滚动
					{
						int t_width=0;
						// Sums the widths from the first visible column through the column after
						// e.Col. If that exceeds the grid width less column 0, the grid scrolls 3
						// columns right. Example: widths 80+80+80 = 240 against 300-60 = 240 does
						// not scroll; one more pixel would.
						for(int i=m_f.LeftCol;i<=e.Col+1;i++)
						{
							t_width+= m_f.Cols[i].Width;
						}
						if(t_width>this.m_f.Width-m_f.Cols[0].Width)
						{
							m_f.LeftCol=m_f.LeftCol+3;
						}
					}
					m_EnterKeyDown=true;
				}
			}
			#endregion
			// Ctrl+Z does not undo here; it calls HideOrShowCol_L.
			if(e.Control&&e.KeyCode==Keys.Z)
			{
				HideOrShowCol_L();
			}
		}

	}

}
