/*
 * Reads text out of a C1FlexGrid and loads it cell by cell into a Pre.clsPre_MainClass print
 * engine, then previews or prints it. Preview picks a layout key and a cell mapping from the table
 * kind; for "MX" it also uses the system setup's print kind and style. It counts the grid's
 * leading non-empty rows and writes each cell through set_GetPrintRecordText with a 1-based print
 * row and column. If a clsWork was supplied, it also copies the work's header details. Some
 * layouts first write or copy per-row gif files into the PrintData folder and reference them from
 * a cell.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Project;
using PE.Work;
using PE.Ico;
using PE.GJ;
using PE.WorkNum;
using PE.Preview;
namespace PE.Work
{
	public class clsPrintTable
	{
		#region 字段

		/// <summary>
		/// Optional source of header details; it stays null after the parameterless constructor,
		/// and then no work code, name, dates or people are passed to the print engine.
		/// </summary>
		clsWork m_work;
		/// <summary>
		/// Fixed grid column positions read by the "MX" layouts; they must match the grid's column
		/// order.
		/// </summary>
		int m_col_name=4,m_col_num=5,m_col_rate=6,m_col_dia=7,m_col_wffs=10,m_col_DaJ=11,m_col_len=13,m_col_totalNum=14,m_col_weight=15,m_col_rowKind=18,m_col_icoCode=21,m_col_TLen=27;

		#endregion
		#region 构造

		public clsPrintTable(clsWork p_work)
		{
			m_work=p_work;
		}
		public clsPrintTable()
		{
		}

		#endregion
		#region 方法

		/// <summary>
		/// p_tableKind selects the layout and p_state selects preview, full print or print by
		/// selected pages. p_table must be a C1FlexGrid, or the cast below throws. An unknown table
		/// kind returns without output, and an unknown state leaves the engine loaded but shows
		/// nothing.
		/// </summary>
		public void Preview(string p_tableKind,string p_part,string p_state,object p_table)
		{	
			View.clsMainClass vMain;
			C1.Win.C1FlexGrid.C1FlexGrid t_table=(C1.Win.C1FlexGrid.C1FlexGrid)p_table;
			// Folder that receives the per-row image files named by print row number, such as
			// 3.gif.
			string t_path=Project.clsPub.Path+@"PrintData\",t_text,t_text1,t_text2,t_text3,t_text4,t_text5;
			PE.Sys.clsSystemSetup ps;
			PE.Preview.clsPreCols pc;
			clsPrintIndex t_printIndex;
			Pre.clsPre_MainClass pm;
			Image icoImg;
			int t_count;
			// These counters are short because they are passed by ref as row, column and kind to
			// the engine's set methods.
			short i,j,k=0;
			PE.Ico.clsIco Ico;
			string t_icoPath,t_newPath;
			bool t_isSMRow;
			int t_row;
			short t_kind;
			string[] a_text;
			// Created on demand so the image saves and copies below have a target folder.
			if(!System.IO.Directory.Exists(t_path))
				System.IO.Directory.CreateDirectory(t_path);
			ps=new PE.Sys.clsSystemSetup();
			pc=new clsPreCols();
			pm=new Pre.clsPre_MainClass();
			pm.GetAppName="LBGJ";
			pm.GetSystemPath=Project.clsPub.Path+@"System\PrintSetup\";
			pm.GetPart="";
			// For this user power value, the engine is told not to check the lock.
			if(Project.clsPub.UserPower=="NetLock")
			{
				pm.SetCheckLock="NotCheckLock";
			}
			// Six grid columns map one-to-one onto print columns. When a row's first column
			// repeats the row above, print columns 1 and 2 are blanked, so a group's label prints
			// once. For example, rows 1 and 2 both "A" print as "A" then "".
			if(p_tableKind=="Parts")
			{
				pm.GetTablesKey="GJ";
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				pm.GetPrintRecordCount=(short)t_count;
				for(i=1;i<=t_count;i++)
				{
					t_text=Project.clsPub.GetStringByObject(t_table[i,1]);
					t_text1=Project.clsPub.GetStringByObject(t_table[i,2]);
					t_text2=Project.clsPub.GetStringByObject(t_table[i,3]);
					t_text3=Project.clsPub.GetStringByObject(t_table[i,4]);
					t_text4=Project.clsPub.GetStringByObject(t_table[i,5]);
					t_text5=Project.clsPub.GetStringByObject(t_table[i,6]);
					// The i>1 guard keeps row 0, the header, out of the comparison.
					if(i>1&&t_text==Project.clsPub.GetStringByObject(t_table[i-1,1]))
					{
						t_text="";
						t_text1="";
					}
					j=1;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
					j=2;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text1);
					j=3;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text2);
					j=4;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text3);
					j=5;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text4);
					j=6;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text5);
				}
			}
			else if(p_tableKind=="MX")
			{
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				// "Standard" uses style A, B or C below; any other print kind uses the sectioned
				// layout further down.
				if(ps.MXBPrintKind=="Standard")						//标准格式
				{
					pm.GetPrintRecordCount=(short)t_count;
					if(ps.MXBPrintStyle=="A")						//标准
					{
						pm.GetTablesKey="MX1";
						for(i=1;i<=t_count;i++)
						{					
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_icoCode]);
							Ico=new clsIco(t_text);					//构造钢筋代码
							// An empty Ico.Name means no image is saved, and print column 4 is
							// left blank.
							if(Ico.Name!="")						//如果代码不为空则新建图片
							{
								icoImg=Ico.Img;						//取代码图片
								icoImg.Save(t_path+"//"+i+".gif",ImageFormat.Gif);
							}
							k=0;
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_name]);
							k=1;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_num]);
							k=2;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							// The rate text from GetRateWithStr is followed directly by the
							// diameter cell's text.
							t_text=ps.GetRateWithStr(Project.clsPub.GetStringByObject(t_table[i,m_col_rate]))+Project.clsPub.GetStringByObject(t_table[i,m_col_dia]);
							k=3;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							if(Ico.Name!="")						//如果钢筋代码不为空代码图片形式输出
								t_text=@"@!"+t_path+i+".gif";
							else
								t_text="";
							k=4;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_wffs]);
							k=5;
							// A non-empty TLen cell changes the wffs text. If IsOperator accepts
							// its first character, TLen is appended, so "A" and "+100" give
							// "A+100". Otherwise TLen replaces the wffs text entirely.
							t_text4=Project.clsPub.GetStringByObject(t_table[i,m_col_TLen]);		//构式
							if(t_text4!="")
							{
								if(clsCaleWorkNum.IsOperator(t_text4.Substring(0,1)))
								{
									t_text+=t_text4;
								}
								else
								{
									t_text=t_text4;
								}
							}
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_DaJ]);
							k=6;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_len]);
							k=7;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_totalNum]);
							k=8;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_weight]);
							k=9;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
						}
					}
					else if(ps.MXBPrintStyle=="B")					//单件
					{
						pm.GetTablesKey="MX2";
						for(i=1;i<=t_count;i++)
						{					
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_icoCode]);
							Ico=new clsIco(t_text);					//构造钢筋代码
							t_icoPath=Project.clsPub.Path+@"System\ProjectIco\SingleJ\"+Ico.Name+".gif";
							t_newPath=t_path+i+".gif";
							// If the source image is missing, nothing is copied, yet print column
							// 4 still points at the row's file whenever Ico.Name is non-empty.
							if(System.IO.File.Exists(t_icoPath))		//单件钢筋图片位置与标准位置不同，所以3.0又一次复制到预览数据文件中
								System.IO.File.Copy(t_icoPath,t_newPath,true);
							k=0;
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_name]);
							k=1;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_num]);
							k=2;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=ps.GetRateWithStr(Project.clsPub.GetStringByObject(t_table[i,m_col_rate]))+Project.clsPub.GetStringByObject(t_table[i,m_col_dia]);
							k=3;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							// Uses a different marker prefix from style A before the image path.
							if(Ico.Name!="")						//如果钢筋代码不为空代码图片形式输出
								t_text=@"!!"+t_path+i+".gif";
							else
								t_text="";
							k=4;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_wffs]);
							k=5;
							t_text4=Project.clsPub.GetStringByObject(t_table[i,m_col_TLen]);			//构式
							if(t_text4!="")
							{
								if(clsCaleWorkNum.IsOperator(t_text4.Substring(0,1)))
								{
									t_text+=t_text4;
								}
								else
								{
									t_text=t_text4;
								}
							}
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_DaJ]);
							k=6;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_len]);
							k=7;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_totalNum]);
							k=8;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_weight]);
							k=9;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
						}
					}
					else if(ps.MXBPrintStyle=="C")					//丈量
					{
						pm.GetTablesKey="MX3";
						for(i=1;i<=t_count;i++)
						{						
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_name]);
							k=1;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_num]);
							k=2;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=ps.GetRateWithStr(Project.clsPub.GetStringByObject(t_table[i,m_col_rate]))+Project.clsPub.GetStringByObject(t_table[i,m_col_dia]);
							k=3;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							k=3;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_wffs]);
							k=4;
							t_text4=Project.clsPub.GetStringByObject(t_table[i,m_col_TLen]);
							if(t_text4!="")									//构式
							{
								if(clsCaleWorkNum.IsOperator(t_text4.Substring(0,1)))
								{
									t_text+=t_text4;
								}
								else
								{
									t_text=t_text4;
								}
							}
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_DaJ]);
							k=5;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_len]);
							k=6;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_totalNum]);
							k=7;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[i,m_col_weight]);
							k=8;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
						}
					}
				}
				else									//独立格式
				{
					t_count=this.GetPrintRowCount(t_table);
					ArrayList t_rowKindList=new ArrayList();
					pm.GetTablesKey="MX4";
					for(i=1;i<=t_count;i++)
					{
						if(Project.clsPub.GetStringByObject(t_table[i,m_col_rowKind])=="SM")
						{
							t_printIndex=new clsPrintIndex();
							t_printIndex.M_Kind="SM";
							t_printIndex.M_WithRow=i;
							t_rowKindList.Add(t_printIndex);
							int k1=0;
							for(j=(short)(i+1);j<=t_count;j++)
							{
								if(Project.clsPub.GetStringByObject(t_table[j,m_col_rowKind])=="SM")
									break;
								k1++;
								int k2=k1%2;
								if(k2>0)
								{
									t_printIndex=new clsPrintIndex();
									t_printIndex.M_Kind="J";
									t_printIndex.M_WithRow=j;
									t_rowKindList.Add(t_printIndex);
								}
								// Moving i forward lets the outer loop continue after the section
								// just scanned, so detail rows are not checked again as possible
								// "SM" rows.
								i=j;
							}
						}
					}
					// The record count is the list length, not the grid row count.
					pm.GetPrintRecordCount=(short)t_rowKindList.Count;
					for(j=0;j<t_rowKindList.Count;j++)
					{
						// The print row is the list position plus one, while t_row is the grid row
						// the record points to.
						i=(short)(j+1);
						clsPrintIndex t_printRow=(clsPrintIndex)t_rowKindList[j];
						t_row=t_printRow.M_WithRow;
						if(t_printRow.M_Kind=="SM")
						{
							t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_name]);
							t_text1=Project.clsPub.GetStringByObject(t_table[t_row,m_col_num]);
							k=1;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							k=2;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text1);
							// "SM" records fill only name and number and are flagged with kind -1.
							t_kind=-1;
							pm.set_GetPrintRecordKind(ref i,ref t_kind);
						}
						else
						{
							// Cells 1–5 take the record's own grid row, and cells 6–10 take the
							// next grid row.
							t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_name]);					//左侧单元格
							k=1;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_totalNum]);
							k=2;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=ps.GetRateWithStr(Project.clsPub.GetStringByObject(t_table[t_row,m_col_rate]))+Project.clsPub.GetStringByObject(t_table[t_row,m_col_dia]);
							k=3;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_len]);
							k=4;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_weight]);
							k=5;
							pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							t_row++;
							// The right half is skipped past the last counted row or when the next
							// row is an "SM" row, so a section with an odd number of detail rows
							// ends with a blank right half.
							if(t_row<=t_count&&Project.clsPub.GetStringByObject(t_table[t_row,m_col_rowKind])!="SM")	//右侧单元格，判斷是否是“小计”行
							{
								t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_name]);
								k=6;
								pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
								t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_totalNum]);
								k=7;
								pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
								t_text=ps.GetRateWithStr(Project.clsPub.GetStringByObject(t_table[t_row,m_col_rate]))+Project.clsPub.GetStringByObject(t_table[t_row,m_col_dia]);
								k=8;
								pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
								t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_len]);
								k=9;
								pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
								t_text=Project.clsPub.GetStringByObject(t_table[t_row,m_col_weight]);
								k=10;
								pm.set_GetPrintRecordText(ref i,ref k,ref t_text);
							}
						}
					}
				}
				// GetPart is set only for "MX", "HZ", "Join" and "WorkNumList"; "Parts" and
				// "WorkNumSum" keep the empty value set earlier.
				pm.GetPart=p_part;
			}
			else if(p_tableKind=="HZ")
			{	
				// Grid columns 1–5 are copied unchanged into print columns 1–5.
				pm.GetTablesKey="HZ";
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				pm.GetPrintRecordCount=(short)t_count;
				for(i=1;i<=t_count;i++)
				{
					j=1;
					while(j<6)
					{
						t_text=Project.clsPub.GetStringByObject(t_table[i,j]);
						pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
						j++;
					}
				}
				pm.GetPart=p_part;
			}
			else if(p_tableKind=="Join")
			{
				// Grid columns 1–2 are copied unchanged into print columns 1–2.
				pm.GetTablesKey="Join";
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				pm.GetPrintRecordCount=(short)t_count;
				for(i=1;i<=t_count;i++)
				{
					j=1;
					while(j<3)
					{
						t_text=Project.clsPub.GetStringByObject(t_table[i,j]);
						pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
						j++;
					}
				}
				pm.GetPart=p_part;
			}
			else if(p_tableKind=="WorkNumList")
			{
				// A row with "Wffs" in grid column 7 is a summary row. It gets a record kind equal
				// to k, the running count of non-summary rows before it. k is never reset, so rows
				// 1 and 2 normal and row 3 summary give kind 2 for record 3.
				pm.GetTablesKey="WorkNumList";
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				pm.GetPrintRecordCount=(short)t_count;
				t_isSMRow=false;
				k=0;
				for(i=1;i<=t_count;i++)
				{		
					t_isSMRow=false;
					if(Project.clsPub.GetStringByObject(t_table[i,7])=="Wffs")			//是否为钢筋构式统计行
					{
						t_isSMRow=true;
						pm.set_GetPrintRecordKind(ref i,ref k);
					}
					else
						k++;
					for(j=1;j<6;j++)
					{
						t_text=Project.clsPub.GetStringByObject(t_table[i,j]);
						// On summary rows, column 3 has "*" turned into "×", a marker prefix added
						// and "=" plus column 5 appended. For example, "2*3" with column 5 "6"
						// gives the marker then "2×3=6". Column 5 is blanked so the result is not
						// shown twice.
						if(t_isSMRow&&j==3)												//3单元格
						{
							t_text=t_text.Replace("*","×");
							t_text=@"!@"+t_text+"="+Project.clsPub.GetStringByObject(t_table[i,5]);
						}
						else if(t_isSMRow&&j==5)
							t_text="";
						// A non-empty grid column 6 replaces column 1's text, indented by two
						// spaces.
						if(j==1)
						{
							t_text1=Project.clsPub.GetStringByObject(t_table[i,6]);
							if(t_text1!="")
							{
								t_text=@"  "+t_text1;
							}
						}
						pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
					}
				}
				pm.GetPart=p_part;

			}
			else if(p_tableKind=="WorkNumSum")
			{

				vMain=new View.clsMainClass();
				vMain.DEKey="EB";
				vMain.PublicPath=Project.clsPub.WithDEPath;
				pm.GetTablesKey="WorkNumSum";
				t_count=GetPrintRowCount(t_table);
				if(t_count==0)
				{
					Project.clsPub.ShowWarning("没有打印记录");
					return;
				}
				pm.GetPrintRecordCount=(short)t_count;
				for(i=1;i<=t_count;i++)
				{
					j=1;
					// Print column 1 takes grid column 4 cut at its first "(": "abc(x)" gives
					// "abc", and text without "(" is kept whole. Grid columns 1–3 then fill print
					// columns 2–4.
					t_text=Project.clsPub.GetStringByObject(t_table[i,4]);
					a_text=t_text.Split(new char[1]{'('});
					if(a_text.Length>1)
						t_text=a_text[0];
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
					
					t_text=Project.clsPub.GetStringByObject(t_table[i,1]);
					t_text1=Project.clsPub.GetStringByObject(t_table[i,2]);
					j=2;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
					j=3;
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text1);
					j=4;
					t_text=Project.clsPub.GetStringByObject(t_table[i,3]);
					pm.set_GetPrintRecordText(ref i,ref j,ref t_text);
				}
			}
			else
				return;
			// Header details are copied only when a work object was supplied to the constructor.
			if(m_work!=null)
			{
				pm.GetWorkCode=m_work.Code;
				pm.GetWorkName=m_work.WorkInfo.WorkName;
				pm.GetEditDate=m_work.WorkInfo.EditDate;
				pm.GetEditMan=m_work.WorkInfo.EditMan;
				pm.GetCheckMan=m_work.WorkInfo.CheckMan;
				pm.GetWorkArea=m_work.WorkInfo.Area;
			}
			if(p_state=="Preview")
				pm.LoadPreview();
			else if(p_state=="Printer")
				pm.PrintAllPageToPrinter();
			else if(p_state=="PrinterBySelectPage")
				pm.PrintBySelectPage();
			return;
		}
		/// <summary>
		/// Counts rows from row 1, skipping header row 0. A row counts when the text of its columns
		/// from 1 up, joined together, is non-empty. Counting stops at the first empty row, so with
		/// rows 1–2 filled, row 3 empty and row 4 filled the result is 2. Column 0 is never read.
		/// </summary>
		private int GetPrintRowCount(C1.Win.C1FlexGrid.C1FlexGrid p_grid)
		{
			int t_rowCount=0,i,j;
			string t_line;
			for(i=1;i<p_grid.Rows.Count;i++)
			{
				t_line="";
				for(j=1;j<p_grid.Cols.Count;j++)
				{
					t_line+=Project.clsPub.GetStringByObject(p_grid[i,j]);
				}
				if(t_line!="")
					t_rowCount++;
				else
					break;
			}
			return t_rowCount;
		}
		#endregion
	}
}
