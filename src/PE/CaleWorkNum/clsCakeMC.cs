/*
 * Works out the area formula of a door or window in metres, as a text expression such as
 * "1.5*2.1", and keeps its width and height in millimetres. One constructor reads a size
 * annotation through clsIco and chooses the formula by shape name. The other takes a code that is
 * either read directly as W*H with an optional count or looked up in the MC_* part tables under a
 * save path; rows outside the door table pass their size to the first constructor. When nothing
 * matches, W, H and Num stay 0 and Wffs stays empty.
 */
using System;
using System.IO;
using Project;
using PE.DE;
using PE.Work;
using PE.Parts;
using PE.WorkNum;


//计算门窗的面积
namespace  PE.CaleWorkNum
{
	//计算门窗的面积
	public class clsCakeMC
	{
		private int m_W;
		private int m_H;
		private string m_wffs="";
		private int m_num=0;

		public int W
		{
			set
			{
				m_W=value;
			}
			get
			{
				return m_W;
			}
		}
		public int H
		{
			set
			{
				m_H=value;
			}
			get
			{
				return m_H;
			}
		}

		public string Wffs
		{
			set
			{
				m_wffs=value;
			}
			get
			{
				return m_wffs;
			}
		}


		public int Num
		{
			set
			{
				m_num=value;
			}
			get
			{
				return m_num;
			}
		}

		public clsCakeMC()
		{
		}

		/// <summary>
		/// 计算门窗的面积
		/// </summary>
		/// <param name="p_size">尺寸标注</param>
		public clsCakeMC(string p_size)
		{
			// Sizes are millimetre expressions that are evaluated, converted to int and divided by
			// 1000 for the formula.
			int p_W=0;
			int p_H=0;

			PE.Ico.clsIco p_ico=new PE.Ico.clsIco(p_size);
			if(p_ico.Name=="矩形门窗")
			{
				p_W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H")));
				double dx=p_W/1000.0;
				double dy=p_H/1000.0;
				m_wffs=dx.ToString()+"*"+dy.ToString();				
			}
			else if(p_ico.Name=="半圆形+门")
			{
				p_W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H")));
				int x1=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("R")));
				double dx=p_W/1000.0;
				double dy=p_H/1000.0;
				double d=x1/1000.0;
				// Rectangle plus a half circle of radius R. Example: B=1000, H=2000, R=500 gives
				// "1*2+3.14*0.5*0.5/2".
				m_wffs=dx.ToString()+"*"+dy.ToString()+"+3.14*"+d.ToString()+"*"+d.ToString()+"/2";			
			}
			else if(p_ico.Name=="三角形门")
			{
				p_W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H")));
				int y1=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H1")));
				double dx=p_W/1000.0;
				double dy=p_H/1000.0;
				double d=y1/1000.0;
				// Rectangle plus a triangle with base B and height H1.
				m_wffs=dx.ToString()+"*"+dy.ToString()+"+"+dx.ToString()+"*"+d.ToString()+"/2";
			}
			else if(p_ico.Name=="弧形+门")
			{
				p_W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H1")));
				// The arc area comes from B and H1. H is then read again, so the H property ends
				// as the rectangle height, not H1.
				double area=Project.clsCaleWorkNum.GetArea_Arc(p_W,p_H);
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H")));
				double dx=p_W/1000.0;
				double dy=p_H/1000.0;
				m_wffs=dx.ToString()+"*"+dy.ToString()+"+"+area.ToString();
			}
			else if(p_ico.Name=="弧形窗")
			{
				p_W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("B")));
				p_H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_ico.GetParaValue("H")));
				double area=Project.clsCaleWorkNum.GetArea_Arc(p_W,p_H);
				
				m_wffs=area.ToString();
			}
			else
			{
				// Any other shape name is itself read as "W*H". A single value gives a square, so
				// "900" yields "0.9*0.9".
				string p_TagValue=p_ico.Name;
				string[] XyList=p_TagValue.Split('*');
				p_W=Project.clsPub.ToInt(XyList[0]);
				if(XyList.Length>1)
					p_H=Project.clsPub.ToInt(XyList[1]);
				else
					p_H=p_W;
				double p_x=p_W/1000.0;
				double p_y=p_H/1000.0;
				m_wffs=p_x.ToString()+"*"+p_y.ToString();
			}
			this.W=p_W;
			this.H=p_H;

		}

		/// <summary>
		/// 计算门窗的面积(从计算表中取出)
		/// </summary>
		/// <param name="p_savePath">路径</param>
		/// <param name="p_code">门窗编码</param>
		public clsCakeMC(string p_savePath,string p_code)
		{
			// A code whose ToInt is positive is read as W*H with an optional count: "1500*2100*2"
			// gives W 1500, H 2100, Num 2 and "1.5*2.1". Without a count, Num becomes 1 only when
			// both sizes are positive, and a lone width leaves H and Num at 0.
			if(Project.clsPub.ToInt(p_code)>0)//直接为门窗尺寸的
			{
				string[] strList=p_code.Split('*');
				if(strList.Length>1) this.H=clsPub.ToInt(strList[1]);
				this.W=clsPub.ToInt(strList[0]);
				
				double dx=this.W/1000.0;
				double dy=this.H/1000.0;
				if(strList.Length>2) this.Num=Project.clsPub.ToInt(strList[2]);
				else 
				{
					if(dy>0&&dx>0)
					{
						this.Num=1;
					}
				}

				this.m_wffs=dx.ToString()+"*"+dy.ToString();
				return;
			}
			
			string p_DE=p_code;
			// Only the text before the first '*' is matched as the code.
			string[] strList1=p_code.Split('*');
			if(strList1.Length>0)
			{
				p_DE=strList1[0];
			}
			
			string[] p_filesName=Directory.GetFiles(p_savePath,"MC_*");//获取表名
			for(int i=0;i<p_filesName.Length;i++)
			{
				string p_partsName=p_filesName[i];
				int p_ID=0;
				// The table ID is the text after the last underscore of the file path.
				for(int j=p_partsName.Length-1;j>0;j--)
				{
					if(p_partsName.Substring(j,1)=="_")
					{
						p_ID=Project.clsPub.ToInt(p_partsName.Substring(j+1));
						break;
					}
				}
				// p_savePath is joined by plain concatenation, so it must end with a directory
				// separator. Files whose ID has no node in the tree are skipped.
				PE.Component.clsTree p_tree=new PE.Component.clsTree(p_savePath+"worktree.xml",false);
				if(p_tree.GetNodeByID(p_ID)==null)
				{
					continue;
				}
				PE.Parts.clsParts p_parts=new PE.Parts.clsParts(p_savePath,p_ID);
				for(int j=0;j<p_parts.Table.Rows.Count;j++)
				{
					string p_Code=p_parts.GetOtherParaValue(j,"Code");
					// The first row whose Code matches, ignoring case, decides the result and ends
					// the search.
					if(p_Code.ToUpper()==p_DE.ToUpper())
					{
						if(p_parts.Name=="门窗表")
						{
							this.W=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_parts.GetOtherParaValue(j,"Size_W")));
							this.H=Project.clsPub.ToInt(Project.clsPub.CalExpression(p_parts.GetOtherParaValue(j,"Size_H")));

							double dx=this.W/1000.0;
							double dy=this.H/1000.0;											
							this.m_wffs=dx.ToString()+"*"+dy.ToString();
						}
						else
						{
							string p_size=p_parts.GetOtherParaValue(j,"Size");
							string p_size_str=p_parts.GetOtherParaValue(j,"Size_Str");
							if(p_size_str!="")
							{
								PE.Ico.clsIco p_ico=new PE.Ico.clsIco(p_size_str);
								// Size_Str replaces Size only when its parsed TagValue equals
								// Size.
								if(p_ico.TagValue==p_size)
								{
									p_size=p_size_str;
								}
							}
							clsCakeMC p_cakeMC=new clsCakeMC(p_size);
							this.W=p_cakeMC.W;
							this.H=p_cakeMC.H;
							this.m_wffs=p_cakeMC.Wffs;

						}
						return;

					}
				}
			}
		}
	}

}
